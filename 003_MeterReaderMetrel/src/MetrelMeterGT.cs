/*
 * Reads stored PAT test records from a serial-connected Metrel instrument and turns each record
 * into a string-keyed dictionary. SearchMeterOnPort opens a named port, sends "MWH" and accepts
 * the device when the reply starts with "SWH" and contains "GT-Plus". A download runs
 * ReadMeasurePointDataThred, which reopens the port and calls GetDatas: it sends "MSS", repeats
 * "MRE" until a reply isn't a long enough "SRE" frame, then sends "MEX" and raises the end event.
 * Every reply passes through FillData, and SRE frames go to ParseData, which walks NUL-terminated
 * fields with the shared position cursor and writes into the shared dic field before the result is
 * added to dics. Each wait polls the port until a one-shot System.Timers.Timer clears breakTime,
 * the shared abort flag is set, or enough data has arrived.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO.Ports;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;

namespace MeterReader.Metrel
{
    public class MetrelMeterGT : Meter, IMeterPat, IMeterName
    {
        /// <summary>
        /// Set to true by SetTimer and StartTimer and cleared by the timer's Elapsed handler; the
        /// polling loops in SendMessageAndReadDatas and WaitForMessage stop once it is false. The
        /// handler runs on a thread-pool thread, so this flag is written from outside the reading
        /// thread.
        /// </summary>
        private bool breakTime = true;
        /// <summary>
        /// One-shot timer (SetTimer sets AutoReset to false) that bounds each wait; StartTimer
        /// rewrites its Interval before every wait.
        /// </summary>
        private System.Timers.Timer timer = new System.Timers.Timer();
        private string _ObrazPamieci;
        private string _ObrazPamieciMOC;
        /// <summary>
        /// Gets one dictionary per parsed SRE frame during GetDatas, which clears it at the start
        /// of each read; ExportMeasurePointDataToListDictionary hands out this same list instance.
        /// </summary>
        private List<Dictionary<string, string>> dics = new List<Dictionary<string, string>>();

        /// <summary>
        /// Read cursor into the frame being parsed; ParseData resets it to 0 and each Parse step
        /// returns the index where the next field starts.
        /// </summary>
        private int position;
        /// <summary>
        /// Function codes are compared against the raw char value at index 1 of an F result token,
        /// so the frame carries the chars with values 1 to 14, not the digit chars '1' to '14'.
        /// </summary>
        private enum FunctionCode
        {
            VisualTest = 1,
            EarthBondTest = 2,
            InsulationTest = 3,
            SubLeakageTest = 4,
            FlashTest = 5,
            LeakageTest = 6,
            TouchLeakageTest = 7,
            IecCordTest = 8,
            Power = 9,
            ClampCurrentTest = 10,
            EarthBondTest1 = 11,
            RCDt = 12,
            InsulationTestProbe = 13,
            SubLeakageTestProbe = 14
        }

        /// <summary>
        /// Unit codes are matched against the raw char value at index 2 of an R result token;
        /// SwitchUnit has text for Two to Seven and Nine to Eleven only, so Zero, One and Eight
        /// yield an empty unit.
        /// </summary>
        private enum Unit
        {
            Zero = 0,
            One = 1,
            Two = 2,
            Three = 3,
            Four = 4,
            Five = 5,
            Six = 6,
            Seven = 7,
            Eight = 8,
            Nine = 9,
            Ten = 10,
            Eleven = 11
        }

        /// <summary>
        /// Pass and Pass2 both map to "True" in SwitchStatusPassFail and Fail maps to "False".
        /// Nothing, or any other code, gives an empty string, which callers treat as no verdict.
        /// </summary>
        private enum StatusPassFail
        {
            Nothing = 0,
            Pass = 1,
            Fail = 2,
            Pass2 = 3
        }

        /// <summary>
        /// Dictionary of the measurement currently being parsed. ParseData replaces it with a new
        /// instance, and every DictAddValue call and the lookup in GetRetestPeriod go through this
        /// field, so only one frame can be parsed at a time.
        /// </summary>
        private Dictionary<string, string> dic;

        /// <summary>
        /// Raised with OK, CANCELL or ERROR by EndReadDatasByEvent, EndReadDataByEvent and the
        /// catch block in ReadMeasurePointDataThred.
        /// </summary>
        public override event EventEndReadDataHandler OnEndReadData;

        /// <summary>
        /// Raised by VisualizeProgresReadDataByEvent with the number read so far and a total taken
        /// from _meterInfo.
        /// </summary>
        public override event EventProgresReadDataHandler OnProgresReadData;

        public override event EventSearchComHandler OnSearchCom;

        /// <summary>
        /// Raised by SetStatusByEvent; ReadMeasurePointDataThred sends "PREPARING" before the
        /// download starts.
        /// </summary>
        public override event EventStatusChangeHandler OnStatusChange;


        /// <summary>
        /// Fixes the serial speed at 115200 and prepares the timer. The 1000 ms interval set here
        /// is overwritten by StartTimer on every wait.
        /// </summary>
        public MetrelMeterGT()
        {
            _meterName = "MetrelGT+";
            _meterModel = "Omega/Beta PAT";
            _assemblyPath = System.Reflection.Assembly.GetExecutingAssembly().Location;            
            _hasDataLogger = false;
            _hasPassiveMode = true;

            base.SetBaudRate(115200);

            // SetTimer adds the Elapsed handler, so it runs here once per instance; each further
            // call would add another subscription to Timer_Tick.
            this.SetTimer(1000);

            dic = new Dictionary<string, string>();

            this.position = 0;
        }

        /// <summary>
        /// Returns the live list, not a copy. The next read clears and refills the same instance,
        /// so a caller holding this reference sees its contents change.
        /// </summary>
        public override List<Dictionary<string, string>> ExportMeasurePointDataToListDictionary()
        {
            return this.dics;
        }

        /// <summary>
        /// Routes a reply by the command that produced it, because GetData passes the command text
        /// here, not the reply header. "MSS", "MRE" and "MNU" each go to their own handler. Any
        /// other command, such as "MEX", and a null or empty one are ignored.
        /// </summary>
        public override void FillData(string flameType, string frameData)
        {
            if (flameType != null && flameType != "")
            {
                if (flameType == "MSS")
                {
                    this.GetDataSelectTheFirstMeasurement(frameData);
                }
                else
                {
                    if (flameType == "MRE")
                    {
                        this.GetDataGetOneMeasurementAndSelectTheNextOne(frameData);                                                
                    }
                    else
                    {
                        if (flameType == "MNU")
                        {
                            this.GetDataGetNumberOfMeasurementsInInstrument(frameData);
                        }
                    }
                }
            }    
        }


        /// <summary>
        /// Decodes an "SNU" reply. The char at index 3 gives how many digit chars follow, and the
        /// numeric char value of each one is appended as decimal text. For example, chars with
        /// values 3, then 1, 2 and 5 give "125" and a count of 125. A value above 9 adds two
        /// digits, so 1 followed by 12 gives 112. A length of zero leaves the count at 0. The frame
        /// must hold at least 4 + length chars or indexing throws, and more than ten digits can
        /// overflow Convert.ToInt32.
        /// </summary>
        private void GetDataGetNumberOfMeasurementsInInstrument(string frameData)
        {
            if (frameData != null && frameData.StartsWith("SNU"))
            {
                this._meterInfo.MeasurementCount = 0;
                string readedMeasurements = "";
                int memorySize = (int)frameData[3];

                for (int i = 0; i < memorySize; i++)
                {
                    readedMeasurements += ((int)frameData[4 + i]).ToString();
                }

                if (readedMeasurements != null && readedMeasurements.Length > 0)
                {
                    this._meterInfo.MeasurementCount = Convert.ToInt32(readedMeasurements);
                }
                else
                {
                    this._meterInfo.MeasurementCount = 0;
                }
            }
        }

        /// <summary>
        /// Accepts only frames that start with "SRE" and are longer than 7 chars. ParseData returns
        /// null on any parse error and otherwise always holds at least the "Miernik" entry, so a
        /// frame that fails to parse is skipped without stopping the download.
        /// </summary>
        private void GetDataGetOneMeasurementAndSelectTheNextOne(string frameData)
        {
            if (frameData != null && frameData.StartsWith("SRE") && frameData.Length > 7)
            {
                this.dic = this.ParseData(frameData);

                if (this.dic != null && this.dic.Count > 0)
                {
                    this.dics.Add(this.dic);              
                }
            }
        }

        private void GetDataSelectTheFirstMeasurement(string frameData)
        {
            if (frameData != null && frameData.StartsWith("SER"))
            {
            }
        }

        /// <summary>
        /// Probes one port for the instrument while holding a lock on base.SerialPortCom, so a
        /// probe can't interleave with a download on the same port object. It returns false with
        /// odp empty on abort, a null port object, an empty port name or a failed Open. On success
        /// odp holds _meterInfo.GetFormatMeterInfo().
        /// </summary>
        public override bool SearchMeterOnPort(string port, out string odp)
        {
            lock (base.SerialPortCom)
            {
                bool result = false;
                odp = "";

                if (Meter._AbortThread)
                {
                    return result;
                }

                if (base.SerialPortCom == null)
                {
                    return result;
                }

                if (port == null || port == "")
                {
                    return result;
                }

                string readedPortData = "";

                if (!Meter._AbortThread)
                {
                    // Tells listeners which port is being tried before the port is reopened.
                    this.SearchComByEvent(port);            

                    this.MeterPort = null;                    

                    // The port is closed before PortName changes, since System.IO.Ports throws
                    // when PortName is set on an open port.
                    if (base.SerialPortCom.IsOpen)
                    {
                        base.SerialPortCom.Close();
                    }

                    base.SerialPortCom.PortName = port;

                    try
                    {
                        if (!base.SerialPortCom.IsOpen)
                        {
                            base.SerialPortCom.Open();
                        }
                    }
                    catch
                    {
                        base.SerialPortCom.Close();

                        return result;
                    }
                }

                if (!Meter._AbortThread)
                {
                    readedPortData = this.SendMessageAndReadDatas("MWH", 4000);

                  
                    if (readedPortData != null && readedPortData != "" && !Meter._AbortThread)
                    {
                        // The identity reply is split on NUL. With six or more parts, parts 3 and
                        // 5 joined by a space replace _meterName, which changes the "Miernik"
                        // value written by ParseData and the resource name built in GetImage. This
                        // renaming also happens for a reply that fails the check below.
                        string[] answer = readedPortData.Split('\0');

                        if (answer.Length > 5)
                        {
                            _meterName = answer[3] + " " + answer[5];
                        }

                        // Acceptance needs both the "SWH" header and the text "GT-Plus"; any other
                        // reply leaves result false.
                        if (readedPortData.StartsWith("SWH") && readedPortData.Contains("GT-Plus"))
                        {
                            result = true;
                            odp = _meterInfo.GetFormatMeterInfo();
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Runs a full download. The lock on base.SerialPortCom keeps SearchMeterOnPort off the
        /// port meanwhile, and the port is closed and reopened so the read starts on a fresh
        /// connection. Any exception closes the port and reports ERROR, except
        /// ThreadAbortException, for which no end event is raised.
        /// </summary>
        protected override void ReadMeasurePointDataThred()
        {
            try
            {
                lock (base.SerialPortCom)
                {
                    this.MeterPort = null;                    

                    if (base.SerialPortCom.IsOpen)
                    {
                        base.SerialPortCom.Close();
                    }

                    if (!base.SerialPortCom.IsOpen)
                    {
                        base.SerialPortCom.Open();
                    }

                    this.SetStatusByEvent("PREPARING");

                    this.GetDatas();
                }
            }
            catch (Exception ex)
            {
                base.SerialPortCom.Close();

                if (ex.GetType() != typeof(ThreadAbortException) && this.OnEndReadData != null)
                {
                    this.OnEndReadData(MeterReadResult.ERROR);
                }
            }
        }

        /// <summary>
        /// Drives the download. It clears dics and sends "MSS", then sends "MRE" once per stored
        /// record until GetData returns false or the abort flag is set, then sends "MEX" and
        /// reports OK or CANCELL. The loop body runs at least once. Progress is reported after each
        /// MRE with i before its increment, so the first report carries 0.
        /// </summary>
        private void GetDatas()
        {
            bool command = false;

            int i = 0;

            this.dics.Clear();

            // This result isn't checked: command is overwritten by the first MRE, so the loop runs
            // whatever MSS returned.
            command = this.GetData("MSS");
            do
            {
                command = this.GetData("MRE");

                this.VisualizeProgresReadDataByEvent(i, false);

                i++;
            } while (!Meter._AbortThread && command != false);
            
            // MEX is sent after the loop whatever ended it. Its reply is logged and passed to
            // FillData, where no handler matches it.
            command = this.GetData("MEX");

            this.EndReadDatasByEvent();
        }


        /// <summary>
        /// Sends one command, waits up to 4000 ms and logs the raw reply with
        /// KlasaLog.ZapiszBinaryData. A non-empty reply goes to FillData, keyed by the command.
        /// True is returned only for an "SRE" reply longer than 7 chars, which is what keeps the
        /// MRE loop in GetDatas going. An empty reply, an abort or any other header gives false.
        /// </summary>
        private bool GetData(string meterCommandData)
        {            
            bool result = false;
            string dotAll;


            dotAll = this.SendMessageAndReadDatas(meterCommandData, 4000, true);

            KlasaLog.ZapiszBinaryData("MetrelGT: sent command " + meterCommandData +
                ", got data: ", dotAll);

            if (!Meter._AbortThread && (dotAll != null && dotAll != ""))
            {
                this.FillData(meterCommandData, dotAll);

                if (dotAll.StartsWith("SRE") && dotAll.Length > 7)
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Sends a command and collects the reply by polling. ClosePort runs first, then
        /// SendToComChain. Reading happens only when the send returned true, no abort is pending
        /// and timeToWait is positive; otherwise the result is empty. Every 200 ms the loop appends
        /// the output of ReadExisting, and it stops when the timer fires, the abort flag is set, or
        /// more than three chars have arrived. With 4000 ms that is about twenty polls at most, and
        /// the method returns whatever had arrived by the poll that ended the loop. The progresBar
        /// argument isn't read.
        /// </summary>
        public override string SendMessageAndReadDatas(string command, int timeToWait, bool progresBar)
        {            
            StringBuilder result = new StringBuilder();
            
            try
            {
                this.ClosePort();

                bool returnVal = base.SendToComChain(command);

                if (!Meter._AbortThread)
                {
                    if (returnVal)
                    {
                        if (timeToWait > 0)
                        {                            
                            // ReadTimeout applies to blocking reads, and ReadExisting returns at
                            // once with what is buffered, so the loop is bounded by the timer and
                            // the char count.
                            serialPort.ReadTimeout = timeToWait;
                            
                            this.StartTimer(timeToWait);
                            
                            try
                            {
                                string tempstatus = "";
                                do
                                {
                                    System.Threading.Thread.Sleep(200);
                                    string tempData = serialPort.ReadExisting();

                                    if (tempData.Length > 0)
                                    {
                                        tempstatus += tempData;
                                    }                                                                        
                                } 
                                while (!Meter._AbortThread && this.breakTime && tempstatus.Length <= 3);


                                result.Append(tempstatus);
                                this.ClosePort();
                            }
                            catch (System.TimeoutException)
                            {
                                this.ClosePort();
                            }
                            catch (System.IO.IOException IOExval)
                            {
                                // An IOException counts as a lost connection. The base class is
                                // told through ConnectionError and the shared abort flag is set,
                                // which ends the loop in GetDatas and makes EndReadDatasByEvent
                                // report CANCELL.
                                base.ConnectionError(IOExval);
                                Meter._AbortThread = true;                                    
                            }
                            catch (Exception)
                            {
                                this.ClosePort();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                this.ClosePort();
            }

            // The timer is stopped on every path, including when no wait was started.
            this.StopTimer();

            return result.ToString();
        }

        /// <summary>
        /// Makes a string printable. Chars 0 and 1 become a space, chars 2 to 31 become their code
        /// between underscores, and every other char is kept. For example, 'A', char 5, 'B' gives
        /// "A_5_B". Null or empty input gives an empty string.
        /// </summary>
        private string EncodThis(string wholeString)
        {
            string result = "";

            if (wholeString != null && wholeString != "")
            {
                for (int i = 0; i < wholeString.Length; i++)
                {
                    int character = wholeString[i];
                    char characterChar = wholeString[i];

                    string temp = Char.ConvertFromUtf32(character);

                    if (character == 0 || character == 1)
                    {
                        result += " ";
                    }
                    else
                    {
                        if (character >= 2 && character < 32)
                        {
                            result += "_" + character + "_";
                        }
                        else
                        {
                            result += characterChar;
                        }
                    }
                }
            }

            return result;
        }
        
        /// <summary>
        /// Stopping a timer that isn't running has no effect.
        /// </summary>
        private void StopTimer()
        {
            if (this.timer != null)
            {
                this.timer.Stop();
            }
        }

        /// <summary>
        /// Elapsed handler for the one-shot timer. It runs on a thread-pool thread and only ends
        /// the current wait through ChangeBreakTimer.
        /// </summary>
        public void Timer_Tick(Object sender, System.Timers.ElapsedEventArgs eArgs)
        {
            this.ChangeBreakTimer();
        }

        protected override void EndReadDataByEvent(MeterReadResult result)
        {
            if (this.OnEndReadData != null)
            {
                this.OnEndReadData(result);
            }
        }

        protected override void SearchComByEvent(string port)
        {
            if (this.OnSearchCom != null)
            {
                this.OnSearchCom(port);
            }
        }
        //Przesyla wartosci na masywe progresbara
        protected override void VisualizeProgresReadDataByEvent(int readMesurments, bool procent)
        {
            // When procent is true the total is _meterInfo.MemoryFlameSize, otherwise
            // _meterInfo.MeasurementCount, which in this class only the MNU reply handler writes.
            if (this.OnProgresReadData != null)
            {
                if (procent)
                {
                    this.OnProgresReadData(readMesurments, this._meterInfo.MemoryFlameSize, true);
                }
                else
                {
                    this.OnProgresReadData(readMesurments, this._meterInfo.MeasurementCount, false);
                }
            }
        }

        /// <summary>
        /// Clearing breakTime ends the current polling loop at its next check. Disabling the timer
        /// keeps it from counting again until StartTimer starts it.
        /// </summary>
        private void ChangeBreakTimer()
        {
            this.breakTime = false;
            this.timer.Enabled = false;
        }
        //Wysyla wiadomosc do comx przy zakonczeniu pobierania danych
        private void EndReadDatasByEvent()
        {
            // With no subscriber nothing is reported. Otherwise a set abort flag gives CANCELL and
            // anything else gives OK, even when no record was parsed.
            if (this.OnEndReadData != null)
            {
                if (Meter._AbortThread)
                {
                    this.OnEndReadData(MeterReadResult.CANCELL);
                    return;
                }

                this.OnEndReadData(MeterReadResult.OK);
                return;
            }
        }





        private void SetStatusByEvent(string statusString)
        {
            if (this.OnStatusChange != null)
            {
                this.OnStatusChange(statusString);
            }
        }

        /// <summary>
        /// Collects data until "END OF DATA" appears, the timer fires or the abort flag is set. The
        /// loop polls ReadExisting without pausing. A TimeoutException ends the wait and keeps what
        /// was already read.
        /// </summary>
        protected override string WaitForMessage(int counter)
        {
            string result = "";                                  
            string value = "";

            this.StartTimer(counter);
            try
            {
                do
                {
                    result = serialPort.ReadExisting();
                    if (result != "")
                    {
                        value += result;
                    }
                }
                while (this.breakTime && !value.Contains("END OF DATA") && !Meter._AbortThread);
            }
            catch (TimeoutException)
            {
            }
            this.StopTimer();

            return value;
        }

        /// <summary>
        /// Prepares the one-shot timer and subscribes Timer_Tick. Because += adds a handler each
        /// time, this is meant for the single call in the constructor.
        /// </summary>
        private void SetTimer(int counter)
        {
            this.breakTime = true;
            this.timer.Interval = (double)counter;
            this.timer.AutoReset = false;
            this.timer.Elapsed += new System.Timers.ElapsedEventHandler(this.Timer_Tick);
        }

        /// <summary>
        /// Resets breakTime before starting, so a flag cleared by the previous wait doesn't end the
        /// new one at once. Start begins a fresh count with the new Interval.
        /// </summary>
        private void StartTimer(int counter)
        {
            this.breakTime = true;
            this.timer.Interval = (double)counter;
            this.timer.Start();
        }

        /// <summary>
        /// Parses one SRE frame into a fresh dic. Fields are read in a fixed order, and each step
        /// returns where the next one starts: a 4-char header, one skipped length char, the
        /// appliance status, five NUL-terminated text fields, the date-time field, the test code
        /// field, the retest date, nine more text fields, and then result tokens to the end.
        /// "Miernik" is always added first. Any exception is logged and null is returned, so one
        /// bad field drops the whole record.
        /// </summary>
        public Dictionary<string, string> ParseData(string result)
        {
            try
            {
                KlasaLog.ZapiszBinaryData("Got measurement from MetrelGT: ", result);

                 this.dic = new Dictionary<string, string>();

                this.DictAddValue("Miernik", "METREL " + _meterName);

                this.position = 0;

                // Frames passed on by GetDataGetOneMeasurementAndSelectTheNextOne always start
                // with "SRE", so this step yields 4.
                this.position = this.ParseHeader(result, this.position);
                this.position = this.ParseLen(result, this.position);
                this.position = this.ParseStatusPassFailAppliance(result, this.position);
                this.position = this.ParseTextResult(result, this.position, "NameBuilding");
                this.position = this.ParseTextResult(result, this.position, "Location");
                this.position = this.ParseTextResult(result, this.position, "ApplianceNo");
                this.position = this.ParseTextResult(result, this.position, "NameAppliance");
                this.position = this.ParseTextResult(result, this.position, "NameUser");
                // ParseDate must run before ParseRetestDate, which reads the "Date" entry stored
                // here.
                this.position = this.ParseDate(result, this.position);
                this.position = this.ParseTestCode(result, this.position);
                this.position = this.ParseRetestDate(result, this.position, "RetestDate");
                this.position = this.ParseTextResult(result, this.position, "RepairingCode");
                this.position = this.ParseTextResult(result, this.position, "TextComment");
                this.position = this.ParseTextResult(result, this.position, "TextSite");
                this.position = this.ParseTextResult(result, this.position, "UniqueCode");
                this.position = this.ParseTextResult(result, this.position, "Appliance2No");
                this.position = this.ParseTextResult(result, this.position, "NameAppliace2");
                this.position = this.ParseTextResult(result, this.position, "TextMake");
                this.position = this.ParseTextResult(result, this.position, "TextModel");
                this.position = this.ParseTextResult(result, this.position, "TextSerNoAppliance");
                this.ParseResults(result, this.position);

                return dic;
            }
            catch (Exception exr)
            {
                KlasaLog.ZapiszBinaryData("MetrelMeterGT.ParseData:Can not parse measurement\r\n", result);
                KlasaLog.ZapiszERROR(exr.Message);

                return null;
            }
        }

        /// <summary>
        /// Stores the retest period in months under ResultCell instead of the raw date, then skips
        /// past the field and its NUL. An empty or unterminated field gives an empty value and a
        /// one-char advance.
        /// </summary>
        private int ParseRetestDate(string result, int position, string ResultCell)
        {
            string rawDate = this.GetTextResult(result, position);
            string formattedRetestDate = this.GetRetestPeriod(rawDate);
            this.DictAddValue(ResultCell, formattedRetestDate);

            return position + rawDate.Length + 1;
        }

        //Dodaje okres przypomnienia, wynik to differenca Retest Date - Date w miesiacach
        private string GetRetestPeriod(string rawDate)
        {
            // The raw retest date comes as dd/MM/yyyy and the stored Date as dd.MM.yy. The gap in
            // days is divided by 30 and truncated toward zero, so 365 days gives 12, 59 days gives
            // 1 and -45 days gives -1. A missing Date gives an empty period. A date that doesn't
            // match its pattern throws FormatException, which ParseData turns into a null record.
            string retestPeriod = "";

            if (rawDate != null && rawDate != "")
            {                
                string date = "";
                dic.TryGetValue("Date", out date);

                if (date != null && date != "")
                {
                    DateTime dzienDaty = DateTime.ParseExact(date, "dd.MM.yy", null);

                    TimeSpan dif = DateTime.ParseExact(rawDate.Replace('/', '.'), "dd.MM.yyyy", null).Subtract(dzienDaty);
                    retestPeriod = ((int)(dif.TotalDays / 30)).ToString();
                }
            }

            return retestPeriod;
        }

        /// <summary>
        /// Accepts "SRE" followed by NUL, or "SRE" followed by any one char; both advance by 4.
        /// Anything else returns -1.
        /// </summary>
        private int ParseHeader(string result, int position)
        {
            string token = "SRE" + Convert.ToChar(0);
            if (result.StartsWith(token))
            {
                return position + token.Length;
            }
            token = "SRE";
            if (result.StartsWith(token))
            {
                return position + token.Length + 1;
            }
            return -1;
        }

        /// <summary>
        /// Skips the single length char without reading it; the parser relies on NUL terminators
        /// instead.
        /// </summary>
        private int ParseLen(string result, int position)
        {
            return position + 1;
        }

        /// <summary>
        /// Reads the status as the raw char value at position (1 or 3 give "True", 2 gives "False",
        /// anything else is empty). It then moves to just past the next NUL, so any further chars
        /// in the status field are ignored.
        /// </summary>
        private int ParseStatusPassFailAppliance(string result, int position)
        {
            string ResultCell = "StatusPassFailAppliance";
            string ResultValue = "";

            int statusCode = result[position];
            ResultValue = this.SwitchStatusPassFail(statusCode);
            this.DictAddValue(ResultCell, ResultValue);

            return this.NextZeroCharPosition(result, position) + 1;
        }

        /// <summary>
        /// Empty keys are skipped, and a repeated key is ignored by swallowing ArgumentException,
        /// so the first value stored under a key wins. That is why the two-argument ParseRetestDate
        /// and ParseTextComment, which pass an empty key, only move the cursor.
        /// </summary>
        private void DictAddValue(string ResultCell, string ResultValue)
        {
            try
            {
                if (ResultCell != "")
                {
                    this.dic.Add(ResultCell, ResultValue);
                }
            }
            catch (System.ArgumentException)
            {
            }
        }

        /// <summary>
        /// Stores the text up to the next NUL and returns the index after that NUL; for "ab\0cd" at
        /// 0 it stores "ab" and returns 3. With no NUL ahead, Substring gets a negative length and
        /// throws, and the catch returns the position unchanged with nothing stored.
        /// </summary>
        private int ParseTextResult(string result, int position, string ResultCell)
        {
            try
            {
                string ResultValue = "";
                int nextZeroChar = this.NextZeroCharPosition(result, position);
                ResultValue = result.Substring(position, nextZeroChar - position);
                this.DictAddValue(ResultCell, ResultValue);

                return position + ResultValue.Length + 1;
            }
            catch (Exception)
            {
                return position;
            }
        }

        /// <summary>
        /// Uses the same scan as ParseTextResult but stores nothing. It returns an empty string
        /// when no NUL follows.
        /// </summary>
        private string GetTextResult(string result, int position)
        {
            string ResultValue = "";

            try
            {
                int nextZeroChar = this.NextZeroCharPosition(result, position);
                ResultValue = result.Substring(position, nextZeroChar - position);
            }
            catch (Exception)
            {
                ResultValue = "";
            }

            return ResultValue;
        }


        /// <summary>
        /// Returns the index of the first NUL at or after position, or -1 when there is none.
        /// </summary>
        private int NextZeroCharPosition(string result, int position)
        {
            for (int i = position; i < result.Length; i++)
            {
                if (result[i] == Convert.ToChar(0))
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Splits the trimmed field on spaces. The first part plus ":00" is stored as Time, so
        /// 10:30 becomes 10:30:00. The second part, with the two chars at index 6 and 7 removed, is
        /// stored as Date, which turns dd.MM.yyyy into the dd.MM.yy form that GetRetestPeriod
        /// parses. If any step fails, the cursor advances by one char only, and Time may already be
        /// stored without Date.
        /// </summary>
        private int ParseDate(string result, int position)
        {
            string ResultValue;
            string rawDate;
            string ResultToken;
            int newPosition;

            try
            {                
                ResultValue = "";
                rawDate = this.GetTextResult(result, position).Trim();

                ResultToken = "Time";
                ResultValue = rawDate.Split(' ').GetValue(0) + ":00";

                this.DictAddValue(ResultToken, ResultValue);

                ResultToken = "Date";
                ResultValue = rawDate.Split(' ').GetValue(1).ToString();
                ResultValue = ResultValue.Remove(6, 2);
                this.DictAddValue(ResultToken, ResultValue);

                newPosition = this.NextZeroCharPosition(result, position) + 1;
            }
            catch (Exception )
            {
                newPosition = position + 1;
            }

            return newPosition;
        }

        /// <summary>
        /// Every limit comes from a fixed offset into one test code field: earth bond (and
        /// EarthBond1) at +1 and +2, insulation +3, sub leakage +4, flash +5, leakage +6, touch
        /// leakage +7, clamp current +21, insulation probe +24, sub leakage probe +27 and power
        /// time +30. The frame must have a char at position + 30, or the read throws and ParseData
        /// drops the record. These keys go through dic.Add directly, so unlike DictAddValue a
        /// duplicate key would throw. The cursor then moves past the next NUL.
        /// </summary>
        private int ParseTestCode(string result, int position)
        {
            string TestName = "";

            TestName = this.ParseEarthBondLimits(result, position);
            this.dic.Add("EarthBondLimit", TestName);

            TestName = this.ParseInsulationLimits(result, position);
            this.dic.Add("InsulationLimit", TestName);

            TestName = this.ParseSubLeakageLimits(result, position);
            this.dic.Add("SubLeakageLimits", TestName);

            TestName = this.ParseLeakageLimits(result, position);
            this.dic.Add("LeakageLimits", TestName);

            TestName = this.ParseTouchLeakageLimits(result, position);
            this.dic.Add("TouchLeakageLimits", TestName);

            TestName = this.ParseFlashLimits(result, position);
            this.dic.Add("FlashLimits", TestName);
            
            TestName = this.ParseClampCurrentLimits(result, position);
            this.dic.Add("ClampCurrentLimits", TestName);

            TestName = this.ParseEarthBond1Limits(result, position);
            this.dic.Add("EarthBond1Limits", TestName);

            TestName = this.ParseInsulationTestProbeLimits(result, position);
            this.dic.Add("InsulationTestProbeLimits", TestName);

            TestName = this.ParseSubLeakageTestProbeLimits(result, position);
            this.dic.Add("SubLeakageTestProbeLimits", TestName);

            TestName = this.ParsePowerTime(result, position);
            this.dic.Add("PowerTime", TestName);

            return this.NextZeroCharPosition(result, position) + 1;
        }

        /// <summary>
        /// Maps '1' to '6' to fixed durations in HH:mm:ss form; any other char, including '0',
        /// gives an empty string.
        /// </summary>
        private string ParsePowerTime(string result, int position)
        {
            string TestName = "";

            switch (result[position + 30])
            {
                case '1':
                    TestName = "00:00:05";
                    break;
                case '2':
                    TestName = "00:00:10";
                    break;
                case '3':
                    TestName = "00:00:30";
                    break;
                case '4':
                    TestName = "00:01:00";
                    break;
                case '5':
                    TestName = "00:02:00";
                    break;
                case '6':
                    TestName = "00:03:00";
                    break;
                default:
                    TestName = "";
                    break;
            }

            return TestName;
        }

        /// <summary>
        /// Digits '0' to '8' map to limits. '9' and any other char give only the unit, so the
        /// stored value is "&lt;mA".
        /// </summary>
        private string ParseSubLeakageTestProbeLimits(string result, int position)
        {
            string TestName = "";

            switch (result[position + 27])
            {
                case '0':
                    TestName = "0.25mA";
                    break;
                case '1':
                    TestName = "0.50mA";
                    break;
                case '2':
                    TestName = "0.75mA";
                    break;
                case '3':
                    TestName = "1mA";
                    break;
                case '4':
                    TestName = "1.5mA";
                    break;
                case '5':
                    TestName = "2mA";
                    break;
                case '6':
                    TestName = "2.5mA";
                    break;
                case '7':
                    TestName = "3mA";
                    break;
                case '8':
                    TestName = "3.5mA";
                    break;
                case '9':
                    TestName = "mA";
                    break;
                default:
                    TestName = "mA";
                    break;
            }

            return ("<" + TestName);
        }


        /// <summary>
        /// Codes '9' to 'G' repeat the values of '0' to '7'. '8', 'H' and unknown chars give only
        /// the unit, stored as "&gt;Ω". The prefix is '&gt;' here, where the current limits use
        /// '&lt;'.
        /// </summary>
        private string ParseInsulationTestProbeLimits(string result, int position)
        {
            string TestName = "";

            switch (result[position + 24])
            {
                case '0':
                    TestName = "0.1MΩ";
                    break;
                case '1':
                    TestName = "0.25MΩ";
                    break;
                case '2':
                    TestName = "0.5MΩ";
                    break;
                case '3':
                    TestName = "1MΩ";
                    break;
                case '4':
                    TestName = "2MΩ";
                    break;
                case '5':
                    TestName = "4MΩ";
                    break;
                case '6':
                    TestName = "7MΩ";
                    break;
                case '7':
                    TestName = "10MΩ";
                    break;
                case '8':
                    TestName = "Ω";
                    break;
                case '9':
                    TestName = "0.1MΩ";
                    break;
                case 'A':
                    TestName = "0.25MΩ";
                    break;
                case 'B':
                    TestName = "0.5MΩ";
                    break;
                case 'C':
                    TestName = "1MΩ";
                    break;
                case 'D':
                    TestName = "2MΩ";
                    break;
                case 'E':
                    TestName = "4MΩ";
                    break;
                case 'F':
                    TestName = "7MΩ";
                    break;
                case 'G':
                    TestName = "10MΩ";
                    break;
                case 'H':
                    TestName = "Ω";
                    break;
                default:
                    TestName = "Ω";
                    break;
            }

            return (">" + TestName);
        }



        /// <summary>
        /// '0' to 'A' map to limits; 'B' and unknown chars give "&lt;mA".
        /// </summary>
        private string ParseClampCurrentLimits(string result, int position)
        {
            string TestName = "";

            switch (result[position + 21])
            {
                case '0':
                    TestName = "0.25mA";
                    break;
                case '1':
                    TestName = "0.50mA";
                    break;
                case '2':
                    TestName = "0.75mA";
                    break;
                case '3':
                    TestName = "1mA";
                    break;
                case '4':
                    TestName = "1.5mA";
                    break;
                case '5':
                    TestName = "2.25mA";
                    break;
                case '6':
                    TestName = "2.5mA";
                    break;
                case '7':
                    TestName = "3mA";
                    break;
                case '8':
                    TestName = "3.5mA";
                    break;
                case '9':
                    TestName = "5mA";
                    break;
                case 'A':
                    TestName = "9.9mA";
                    break;
                case 'B':
                    TestName = "mA";
                    break;
                default:
                    TestName = "mA";
                    break;
            }

            return ("<" + TestName);
        }


        /// <summary>
        /// Only '0' to '5' have values; any other char gives "&lt;mA".
        /// </summary>
        private string ParseTouchLeakageLimits(string result, int position)
        {
            string TestName = "";

            switch (result[position + 7])
            {                
                case '0':
                    TestName = "0.25mA";
                    break;
                case '1':
                    TestName = "0.50mA";
                    break;
                case '2':
                    TestName = "0.75mA";
                    break;
                case '3':
                    TestName = "1mA";
                    break;
                case '4':
                    TestName = "1.5mA";
                    break;
                case '5':
                    TestName = "2mA";
                    break;
                default:
                    TestName = "mA";
                    break;
            }

            return ("<" + TestName);
        }

        /// <summary>
        /// '4' to '7' repeat the values of '0' to '3'; unknown chars give "&lt;mA".
        /// </summary>
        private string ParseFlashLimits(string result, int position)
        {
            string TestName = "";

            switch (result[position + 5])
            {
                case '0':
                    TestName = "1mA";
                    break;
                case '1':
                    TestName = "1.5mA";
                    break;
                case '2':
                    TestName = "2mA";
                    break;
                case '3':
                    TestName = "2.25mA";
                    break;
                case '4':
                    TestName = "1mA";
                    break;
                case '5':
                    TestName = "1.5mA";
                    break;
                case '6':
                    TestName = "2mA";
                    break;
                case '7':
                    TestName = "2.25mA";
                    break;
                default:
                    TestName = "mA";
                    break;
            }

            return ("<" + TestName);
        }


        /// <summary>
        /// Uses the same table as ParseSubLeakageLimits but reads offset +6. '0' to 'E' map to
        /// limits and other chars give "&lt;mA".
        /// </summary>
        private string ParseLeakageLimits(string result, int position)
        {
            string TestName = "";

            switch (result[position + 6])
            {
                case '0':
                    TestName = "0.25mA";
                    break;
                case '1':
                    TestName = "0.50mA";
                    break;
                case '2':
                    TestName = "0.75mA";
                    break;
                case '3':
                    TestName = "1mA";
                    break;
                case '4':
                    TestName = "1.5mA";
                    break;
                case '5':
                    TestName = "2.5mA";
                    break;
                case '6':
                    TestName = "3.5mA";
                    break;
                case '7':
                    TestName = "4mA";
                    break;
                case '8':
                    TestName = "4.5mA";
                    break;
                case '9':
                    TestName = "5mA";
                    break;
                case 'A':
                    TestName = "5.5mA";
                    break;
                case 'B':
                    TestName = "6mA";
                    break;
                case 'C':
                    TestName = "7mA";
                    break;
                case 'D':
                    TestName = "8mA";
                    break;
                case 'E':
                    TestName = "9mA";
                    break;
                default:
                    TestName = "mA";
                    break;
            }

            return ("<" + TestName);
        }


        /// <summary>
        /// '0' to 'E' map to limits and other chars give "&lt;mA"; the table matches
        /// ParseLeakageLimits.
        /// </summary>
        private string ParseSubLeakageLimits(string result, int position)
        {
            string TestName = "";

            switch (result[position + 4])
            {
                case '0':
                    TestName = "0.25mA";
                    break;
                case '1':
                    TestName = "0.50mA";
                    break;
                case '2':
                    TestName = "0.75mA";
                    break;
                case '3':
                    TestName = "1mA";
                    break;
                case '4':
                    TestName = "1.5mA";
                    break;
                case '5':
                    TestName = "2.5mA";
                    break;
                case '6':
                    TestName = "3.5mA";
                    break;
                case '7':
                    TestName = "4mA";
                    break;
                case '8':
                    TestName = "4.5mA";
                    break;
                case '9':
                    TestName = "5mA";
                    break;
                case 'A':
                    TestName = "5.5mA";
                    break;
                case 'B':
                    TestName = "6mA";
                    break;
                case 'C':
                    TestName = "7mA";
                    break;
                case 'D':
                    TestName = "8mA";
                    break;
                case 'E':
                    TestName = "9mA";
                    break;
                default:
                    TestName = "mA";
                    break;
            }

            return ("<" + TestName);
        }
     

        /// <summary>
        /// Works like ParseInsulationTestProbeLimits, except that '1' and 'A' give 0.3MΩ instead of
        /// 0.25MΩ. '8', 'H' and unknown chars give "&gt;Ω".
        /// </summary>
        private string ParseInsulationLimits(string result, int position)
        {
            string TestName = "";

            switch (result[position + 3])
            {
                case '0':
                    TestName = "0.1MΩ";
                    break;
                case '1':
                    TestName = "0.3MΩ";
                    break;
                case '2':
                    TestName = "0.5MΩ";
                    break;
                case '3':
                    TestName = "1MΩ";
                    break;
                case '4':
                    TestName = "2MΩ";
                    break;
                case '5':
                    TestName = "4MΩ";
                    break;
                case '6':
                    TestName = "7MΩ";
                    break;
                case '7':
                    TestName = "10MΩ";
                    break;
                case '8':
                    TestName = "Ω";
                    break;
                case '9':
                    TestName = "0.1MΩ";
                    break;
                case 'A':
                    TestName = "0.3MΩ";
                    break;
                case 'B':
                    TestName = "0.5MΩ";
                    break;
                case 'C':
                    TestName = "1MΩ";
                    break;
                case 'D':
                    TestName = "2MΩ";
                    break;
                case 'E':
                    TestName = "4MΩ";
                    break;
                case 'F':
                    TestName = "7MΩ";
                    break;
                case 'G':
                    TestName = "10MΩ";
                    break;
                case 'H':
                    TestName = "Ω";
                    break;
                default:
                    TestName = "Ω";
                    break;
            }

            return (">" + TestName);
        }

        /// <summary>
        /// Multiplies the base value from the char at +1 by the factor from the char at +2; for '4'
        /// and '3', 0.005 × 100 gives "&lt;0.5Ω". An unknown char on either side gives 0, so the
        /// text becomes "&lt;0Ω". float.ToString uses the current culture, so the decimal separator
        /// can vary.
        /// </summary>
        private string ParseEarthBondLimits(string result, int position)
        {
            float endValue = this.GetEarthBondLimit(result[position + 1]);
            int endMultiplier = this.GetEarthBondMultiplier(result[position + 2]);

            float res = endValue * endMultiplier;

            return ("<" + res.ToString() + "Ω");
        }

        /// <summary>
        /// Reads the same offsets as ParseEarthBondLimits, so EarthBond1Limits always equals
        /// EarthBondLimit.
        /// </summary>
        private string ParseEarthBond1Limits(string result, int position)
        {
            return ParseEarthBondLimits(result, position);
        }

        /// <summary>
        /// '2', 'B' and 'F' give 10; '3', 'C' and 'G' give 100; '4', 'D' and 'H' give 1000. Any
        /// other char gives 0, which zeroes the limit.
        /// </summary>
        private int GetEarthBondMultiplier(char value)
        {
            int result = 0;

            switch (value)
            {
                case '2':
                    result = 10;
                    break;
                case '3':
                    result = 100;
                    break;
                case '4':
                    result = 1000;
                    break;
                case 'B':
                    result = 10;

                    break;
                case 'C':
                    result = 100;
                    break;
                case 'D':
                    result = 1000;
                    break;
                case 'F':
                    result = 10;
                    break;
                case 'G':
                    result = 100;
                    break;
                case 'H':
                    result = 1000;
                    break;
                default:
                    result = 0;
                    break;
            }

            return result;
        }

        /// <summary>
        /// '0' to '8' give 0.001 to 0.009 in steps of 0.001; any other char gives 0.
        /// </summary>
        private float GetEarthBondLimit(char value)
        {
            float result = 0;

            switch (value)
            {
                case '0':
                    result = 0.001f;                    
                    break;
                case '1':
                    result = 0.002f;
                    break;
                case '2':
                    result = 0.003f;
                    break;
                case '3':
                    result = 0.004f;
                    break;
                case '4':
                    result = 0.005f;
                    break;
                case '5':
                    result = 0.006f;
                    break;
                case '6':
                    result = 0.007f;
                    break;
                case '7':
                    result = 0.008f;
                    break;
                case '8':
                    result = 0.009f;
                    break;
                default:
                    result = 0;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Passes an empty key, so DictAddValue stores nothing and only the cursor moves past one
        /// NUL-terminated field.
        /// </summary>
        private int ParseRetestDate(string result, int position)
        {
            string ResultCell = "";

            return this.ParseTextResult(result, position, ResultCell);
        }

        /// <summary>
        /// Like the two-argument ParseRetestDate, this skips one NUL-terminated field without
        /// storing it.
        /// </summary>
        private int ParseTextComment(string result, int position)
        {
            string ResultCell = "";

            return this.ParseTextResult(result, position, ResultCell);
        }

        /// <summary>
        /// Walks the rest of the frame as tokens that each run up to the next 'F' or 'R'. TestName
        /// carries over from token to token, so an F token without a verdict names the test under
        /// which later R tokens are stored. A token of a single NUL is skipped by one char. Any
        /// other token is handed to ParseResultToken, which ignores tokens that don't start with
        /// 'F' or 'R'.
        /// </summary>
        private void ParseResults(string result, int position)
        {
            string TestName = "";
         
            while(position < result.Length)
            {
                string token = GetResultToken(result, position);

                if (token != null && token != "" && token != "\0")
                {
                    ParseResultToken(token, ref TestName);
                    position = position + token.Length;
                }
                else
                {
                    position = position + 1;
                }

            }                        
        }

        /// <summary>
        /// Takes the char at position whatever it is, then appends chars until the next 'F' or 'R'
        /// or the end of the frame. So a token never holds 'F' or 'R' after its first char, and any
        /// such byte inside a value starts a new token.
        /// </summary>
        private string GetResultToken(string result, int position)
        {
            string token = "";

            token = token + result[position].ToString();
            position++;

            for (int i = position; i < result.Length; i++)
            {
                char character;
                character = result[i];

                switch (character)
                {
                    case 'F':
                    case 'R':
                        return (token);
                }

                token = token + result[i].ToString();
            }

            return (token);
        }

        /// <summary>
        /// Dispatches on the first char; tokens starting with any other char are dropped.
        /// </summary>
        private void ParseResultToken(string token, ref string TestName)
        {
            char tokenFlag;
            tokenFlag = token[0];

            if (tokenFlag.ToString() == "F")
            {
                ParseResultsF(token, ref TestName);
            }
            else
            {
                if (token[0].ToString() == "R")
                {
                    ParseResultsR(token, TestName);
                }
            }
        }

        /// <summary>
        /// Reads the raw function code at index 1 and the status code at index 2. A known verdict
        /// is stored under the test name as "True" or "False"; otherwise the test name becomes
        /// TestName for the R tokens that follow. For example, an F token with chars 3 and 0 sets
        /// TestName to "InsulationTest". An unknown function code gives an empty name, so neither
        /// its verdict nor its later R values are stored. A token shorter than 3 chars throws,
        /// which drops the record.
        /// </summary>
        private void ParseResultsF(string token, ref string TestName)
        {
            string tempString = "";
            string tempPassFail = "";
            string ResultCell = "";

            char functionCode = token[1];
            tempString = this.SwitchFunctionCode(functionCode);

            char passFail = token[2];
            tempPassFail = this.SwitchStatusPassFail(passFail);

            if (tempPassFail != "")
            {
                ResultCell = tempString;
                this.DictAddValue(ResultCell, tempPassFail);
            }
            else
            {
                TestName = tempString;
            }
        }

        /// <summary>
        /// Takes the text from index 3 up to its NUL and appends the unit named by the raw code at
        /// index 2; index 1 isn't read. Continuing the example above, an R token with unit code 3
        /// and the text 12.5 followed by NUL stores "12.5MΩ" under InsulationTest. Without a NUL in
        /// the token the text is empty, so only the unit is stored. The value goes under
        /// ResultCell, the current TestName, and is dropped if that name is empty or already holds
        /// a value.
        /// </summary>
        private void ParseResultsR(string token, string ResultCell)
        {
            string tempString = "";
            string ResultValue = "";

            tempString = this.GetTextResult(token.Substring(3), 0);

            char unit = token[2];
            string unitString = this.SwitchUnit(unit);

            ResultValue = tempString + unitString;

            this.DictAddValue(ResultCell, ResultValue);
        }

        /// <summary>
        /// Compares the raw char value with the FunctionCode numbers; values outside 1 to 14 return
        /// an empty string.
        /// </summary>
        private string SwitchFunctionCode(char functionCode)
        {
            string functionCodeString = "";

            switch (functionCode)
            {
                case (char)FunctionCode.VisualTest:
                    functionCodeString = "VisualTest";
                    break;
                case (char)FunctionCode.TouchLeakageTest:
                    functionCodeString = "TouchLeakageTest";
                    break;
                case (char)FunctionCode.SubLeakageTest:
                    functionCodeString = "SubLeakageTest";
                    break;
                case (char)FunctionCode.Power:
                    functionCodeString = "Power";
                    break;
                case (char)FunctionCode.LeakageTest:
                    functionCodeString = "LeakageTest";
                    break;
                case (char)FunctionCode.InsulationTest:
                    functionCodeString = "InsulationTest";
                    break;
                case (char)FunctionCode.IecCordTest:
                    functionCodeString = "IecCordTest";
                    break;
                case (char)FunctionCode.FlashTest:
                    functionCodeString = "FlashTest";
                    break;
                case (char)FunctionCode.EarthBondTest:
                    functionCodeString = "EarthBondTest";
                    break;
                case (char)FunctionCode.ClampCurrentTest:
                    functionCodeString = "ClampCurrentTest";
                    break;
                case (char)FunctionCode.EarthBondTest1:
                    functionCodeString = "EarthBondTest1";
                    break;
                case (char)FunctionCode.RCDt:
                    functionCodeString = "RCDt";
                    break;
                case (char)FunctionCode.InsulationTestProbe:
                    functionCodeString = "InsulationTestProbe";
                    break;
                case (char)FunctionCode.SubLeakageTestProbe:
                    functionCodeString = "SubLeakageTestProbe";
                    break;
                default:
                    break;
            }

            return functionCodeString;
        }

        /// <summary>
        /// Verdict texts come from bool.ToString, so stored verdicts read "True" or "False".
        /// </summary>
        private string SwitchStatusPassFail(int code)
        {
            string resultString = "";

            switch (code)
            {
                case (int)StatusPassFail.Pass:
                    resultString = (true).ToString();
                    break;
                case (int)StatusPassFail.Fail:
                    resultString = (false).ToString();
                    break;
                case (int)StatusPassFail.Pass2:
                    resultString = (true).ToString();
                    break;
                default:
                    break;
            }

            return resultString;
        }

        /// <summary>
        /// Codes 4 to 7 all map to "mA".
        /// </summary>
        private string SwitchUnit(int unit)
        {
            string resultString = "";

            switch (unit)
            {
                case (int)Unit.Two:
                    resultString = "Ω";
                    break;
                case (int)Unit.Three:
                    resultString = "MΩ";
                    break;
                case (int)Unit.Four:
                    resultString = "mA";
                    break;
                case (int)Unit.Five:
                    resultString = "mA";
                    break;
                case (int)Unit.Six:
                    resultString = "mA";
                    break;
                case (int)Unit.Seven:
                    resultString = "mA";
                    break;
                case (int)Unit.Nine:
                    resultString = "KVA";
                    break;
                case (int)Unit.Ten:
                    resultString = "A";
                    break;
                case (int)Unit.Eleven:
                    resultString = "ms";
                    break;

                default:
                    break;
            }

            return resultString;
        }
        //Zwraca nazwe miernika
        public string GetMeterName()
        {
            // The result changes after SearchMeterOnPort renames the meter from the identity
            // reply.
            return this._meterName + " " + this._meterModel;
        }
        //Zwraca Miernik GT Metrel
        public Meter GetMeter()
        {
            return this;
        }
        //Zwraca obraz miernika GT Metrel
        public Image GetImage()
        {
            // The resource name is built from the lowercase _meterName, which starts as
            // "MetrelGT+" and can be replaced in SearchMeterOnPort. The name that is looked up
            // therefore follows the detected model.
            Image image = base.GetBitmapFromAssemby("MeterReader.Metrel.Metrel." + this._meterName.ToLower() + ".png");
            return image;
        }
        
        public string ObrazPamieci
        {
            get
            {
                return this._ObrazPamieci;
            }
        }
        public string ObrazPamieciMOC
        {
            get
            {
                return this._ObrazPamieciMOC;
            }
        }
    }
}
