/*
 * Drives a measuring instrument over a serial port with three-letter text commands and turns its
 * replies into one string dictionary per stored measurement. SearchMeterOnPort probes a port with
 * MWH and accepts it when the reply starts with SWH. ReadMeasurePointDataThred then holds the port
 * object's lock while GetDatas sends MSS, repeats MRE until a reply is no longer a measurement
 * frame, and finishes with MEX. Every command goes through SendMessageAndReadDatas, whose polling
 * loop is cut short by a one-shot timer that clears breakTime. FillData routes each reply by its
 * command: MRE replies go to ParseData, which walks the '\0'-separated frame with a moving
 * position and fills the shared dic, and the result is appended to dics, while progress, status
 * and the end result go out through the four event handlers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO.Ports;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;
using System.Timers;
using System.Runtime.CompilerServices;

using System.Text.RegularExpressions;

namespace MeterReader.Metrel
{
    /// <summary>
    /// Command codes sent as plain text. Replies are matched by prefix elsewhere: SWH answers MWH,
    /// SRE answers MRE and SNU answers MNU.
    /// </summary>
    public struct MetrelMeterCommandData
    {
        public const string None = "";
        public const string IsInstrumentReady = "MRD";
        public const string ExitFromCommunication = "MEX";
        public const string SelectTheFirstMeasurement = "MSS";
        public const string GetInstrumentData = "MWH";
        public const string GetOneMeasurementAndSelectTheNextOne = "MRE";
        public const string GetNumberOfMeasurementsInInstrument = "MNU";
    }

    public class MetrelMeter : MeterReader.Meter, IMeterPat, IMeterName
    {
        #region "Fields"
        /// <summary>
        /// Returned as they stand by ObrazPamieci and ObrazPamieciMOC.
        /// </summary>
        private string _ObrazPamieci;
        private string _ObrazPamieciMOC;
        /// <summary>
        /// Parse cursor into the current frame. ParseData resets it to 0 and reassigns it after
        /// each field, while the helper methods work only on the value passed to them.
        /// </summary>
        private int position;
        /// <summary>
        /// Dictionary of the measurement being parsed. DictAddValue and ParseTestCode write into
        /// whichever instance this holds, so ParseData puts a fresh one here before each frame.
        /// </summary>
        private Dictionary<String, String> dic;
        /// <summary>
        /// Backing delegates for the four events; each raising method checks for null before
        /// calling.
        /// </summary>
        private EventEndReadDataHandler endReadDataHandler;
        private EventProgresReadDataHandler progresReadDataHandler;
        private EventSearchComHandler searchComHandler;
        private EventStatusChangeHandler statusChangeHandler;
        /// <summary>
        /// True while a reply wait may continue. StartTimer sets it and the timer's Elapsed handler
        /// clears it, which ends the wait loops in SendMessageAndReadDatas and WaitForMessage.
        /// </summary>
        private bool breakTime = true;
        /// <summary>
        /// One timer reused for every wait; SetTimer makes it one-shot and each StartTimer sets a
        /// new interval.
        /// </summary>
        private System.Timers.Timer timer = new System.Timers.Timer();
        /// <summary>
        /// Every measurement parsed in the current read, in the order the instrument returned them;
        /// GetDatas clears it at the start of each read.
        /// </summary>
        private List<Dictionary<String, String>> dics = new List<Dictionary<String, String>>();
        #endregion "Fields"

        #region "Constructors"
        /// <summary>
        /// Sets the fixed identity and capabilities and 115200 baud, and wires the timer once
        /// through SetTimer. The 1000 ms given here is replaced by every StartTimer call, and
        /// _meterName may be replaced by the name the MWH reply reports.
        /// </summary>
        public MetrelMeter()
        {
            _meterName = "Metrel";
            _meterModel = "Omega/Beta PAT";

            _assemblyPath = Assembly.GetExecutingAssembly().Location;
            _hasDataLogger = false;
            _hasPassiveMode = true;
            SetBaudRate(115200);
            SetTimer(1000);

            dic = new Dictionary<String, String>();
            position = 0;
        }
        #endregion"Constructors"

        #region "Events"
        /// <summary>
        /// The accessors keep the delegates in private fields; Synchronized locks the instance for
        /// each add or remove, so two subscriptions made at once cannot overwrite each other's
        /// combined delegate.
        /// </summary>
        public override event EventEndReadDataHandler OnEndReadData
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { endReadDataHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { endReadDataHandler -= value; }
        }
        public override event EventProgresReadDataHandler OnProgresReadData
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { progresReadDataHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { progresReadDataHandler -= value; }
        }
        public override event EventSearchComHandler OnSearchCom
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { searchComHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { searchComHandler -= value; }
        }
        public override event EventStatusChangeHandler OnStatusChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { statusChangeHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { statusChangeHandler -= value; }
        }
        #endregion "Events"

        #region"Abstract Methodes"
        /// <summary>
        /// Returns the live list, not a copy, so its contents change when the next read clears and
        /// refills it.
        /// </summary>
        public override List<Dictionary<String, String>> ExportMeasurePointDataToListDictionary()
        {
            return dics;
        }
        /// <summary>
        /// Routes a reply to its parser by the command that produced it. A null or empty command
        /// code and any code other than the three below are ignored.
        /// </summary>
        public override void FillData(string flameType, string frameData)
        {
            if (flameType != null && flameType != "")
            {
                if (flameType == MetrelMeterCommandData.SelectTheFirstMeasurement)
                {
                    GetDataSelectTheFirstMeasurement(frameData);
                    return;
                }

                if (flameType == MetrelMeterCommandData.GetOneMeasurementAndSelectTheNextOne)
                {
                    GetDataGetOneMeasurementAndSelectTheNextOne(frameData);
                    return;
                }

                if (flameType == MetrelMeterCommandData.GetNumberOfMeasurementsInInstrument)
                {
                    GetDataGetNumberOfMeasurementsInInstrument(frameData);
                    return;
                }
            }
        }
        /// <summary>
        /// Reads a count from an SNU reply: the character after the prefix gives how many digit
        /// characters follow, and each following character's numeric code is appended as decimal
        /// text. Example: "SNU" + (char)2 + (char)1 + (char)5 gives "15", so MeasurementCount
        /// becomes 15; a declared length of zero leaves the count at 0. A frame shorter than its
        /// declared length throws out of this method.
        /// </summary>
        private void GetDataGetNumberOfMeasurementsInInstrument(string frameData)
        {
            if (frameData != null && frameData.StartsWith("SNU"))
            {
                _meterInfo.MeasurementCount = 0;
                string wholeNumber = "";
                int numberOfDigits = (int)frameData[3];
                for (int i = 0; i < numberOfDigits; i++)
                    wholeNumber += ((int)frameData[4 + i]).ToString();
                if (wholeNumber != null && wholeNumber.Length > 0)
                {
                    _meterInfo.MeasurementCount = Convert.ToInt32(wholeNumber);
                }
                else
                {
                    _meterInfo.MeasurementCount = 0;
                }
            }
        }
        /// <summary>
        /// Accepts only SRE frames longer than seven characters, the same test GetData uses to keep
        /// the download going. A frame ParseData cannot parse comes back as null and is dropped, as
        /// is an empty dictionary.
        /// </summary>
        private void GetDataGetOneMeasurementAndSelectTheNextOne(string frameData)
        {
            if (frameData != null && frameData.StartsWith("SRE") && frameData.Length > 7)
            {
                dic = this.ParseData(frameData);
                if (dic != null && dic.Count > 0)
                {
                    dics.Add(dic);
                }
            }
        }
        private void GetDataSelectTheFirstMeasurement(string frameData)
        {
            if (frameData != null)
            {
                if (frameData.StartsWith("SER"))
                {

                }
            }
        }
        /// <summary>
        /// Probes one port: under the port object's lock it reopens the port with the new name,
        /// sends MWH with a 4000 ms wait and reports success when the reply starts with SWH and
        /// lacks the excluded model string. On success odp receives the formatted meter info. An
        /// abort flag seen at any of the checks ends the probe with false.
        /// </summary>
        public override bool SearchMeterOnPort(string port, out string odp)
        {
            // ReadMeasurePointDataThred locks the same object, so a probe and a download cannot
            // use the port at once; each exit path below has to release this lock.
            System.Threading.Monitor.Enter(SerialPortCom);

            bool foundOnPort = false;
            odp = "";

            if (_AbortThread)
            {
                System.Threading.Monitor.Exit(SerialPortCom);
                return foundOnPort;
            }

            if (SerialPortCom == null)
                return foundOnPort;

            if (port == null || port == "")
            {
                System.Threading.Monitor.Exit(SerialPortCom);
                return foundOnPort;
            }
            string result = "";
            #region "Open port"
            if (!_AbortThread)
            {
                // Reports the port being tried to OnSearchCom subscribers before it is opened.
                SearchComByEvent(port);
                MeterPort = null;

                // SerialPort refuses a new PortName while it is open, so the port is closed first.
                if (SerialPortCom.IsOpen)
                {
                    SerialPortCom.Close();
                }

                SerialPortCom.PortName = port;

                try
                {
                    if (!SerialPortCom.IsOpen)
                        SerialPortCom.Open();
                }
                catch
                {
                    // A port that will not open ends the probe for this port with false.
                    SerialPortCom.Close();
                    System.Threading.Monitor.Exit(SerialPortCom);
                    return foundOnPort;
                }
            }
            #endregion

            #region "Send command if is instrument"
            if (!_AbortThread)
            {
                result = SendMessageAndReadDatas(MetrelMeterCommandData.GetInstrumentData, 4000);
                if (result != null && result != "")
                {
                    if (!_AbortThread)
                    {
                        // Reply fields are separated by '\0'. With more than five fields the name
                        // becomes fields 3 and 5 joined by a space, e.g. fields A,B,C,D,E,F give
                        // "D F"; ParseData writes this name into every measurement and GetImage
                        // builds the image resource name from it.
                        string[] tokens = result.Split(new char[] { '\0' });
                        //0 - SWH
                        //1 - number
                        //2 - 0
                        //3 - Omega
                        //4 - #

                        if (tokens.Length > 5)
                            _meterName = tokens[3] + " " + tokens[5];

                        // A reply containing the excluded model string is rejected even when it
                        // starts with SWH.
                        if (result.StartsWith("SWH") && !result.Contains("GT-Plus"))
                        {
                            foundOnPort = true;
                            odp = _meterInfo.GetFormatMeterInfo();
                        }
                    }
                }
            }
            #endregion
            System.Threading.Monitor.Exit(SerialPortCom);
            return foundOnPort;
        }
        /// <summary>
        /// Thread body for a full download: takes the port lock, reopens the port, raises PREPARING
        /// and runs GetDatas, which raises the final result itself. If the port cannot be opened,
        /// the lock is released and Error is raised; any other exception releases the lock, closes
        /// the port and raises Error unless it is a thread abort.
        /// </summary>
        protected override void ReadMeasurePointDataThred()
        {
            try
            {
                System.Threading.Monitor.Enter(SerialPortCom);
                #region "Open port"
                MeterPort = null;

                if (SerialPortCom.IsOpen)
                {
                    SerialPortCom.Close();
                }
                try
                {
                    if (!SerialPortCom.IsOpen)
                        SerialPortCom.Open();
                }
                catch
                {
                    // The lock is released here and the read ends with an error.
                    System.Threading.Monitor.Exit(SerialPortCom);
                    if (endReadDataHandler != null) endReadDataHandler(MeterReadResult.Error);
                    return;
                }
                #endregion"Open port"

                SetStatusByEvent("PREPARING");
                GetDatas();
                System.Threading.Monitor.Exit(SerialPortCom);
            }
            catch (Exception ex)
            {
                if (SerialPortCom != null)
                    System.Threading.Monitor.Exit(SerialPortCom);
                SerialPortCom.Close();
                // A ThreadAbortException means the thread was aborted, so no Error result is sent
                // for it.
                if (ex.GetType() != typeof(ThreadAbortException))
                {
                    if (endReadDataHandler != null) endReadDataHandler(MeterReadResult.Error);
                }
            }
        }
        /// <summary>
        /// Download sequence: MSS selects the first stored measurement, each MRE returns one
        /// measurement and moves on, and MEX ends the session. The loop stops at the first reply
        /// that is not a measurement frame, or on abort. Example: with three stored measurements
        /// MRE is sent four times and progress 1 to 4 is reported, the fourth for the reply that
        /// stops the loop.
        /// </summary>
        private void GetDatas()
        {
            bool foundMemoryFlame;

            dics.Clear();

            foundMemoryFlame = GetData(MetrelMeterCommandData.SelectTheFirstMeasurement);

            int counter = 1;
            do
            {
                foundMemoryFlame = GetData(MetrelMeterCommandData.GetOneMeasurementAndSelectTheNextOne);
                VisualizeProgresReadDataByEvent(counter, false);
                counter++;
            }
            while (!Meter._AbortThread && foundMemoryFlame != false);
            // MEX is still sent after an abort; SendMessageAndReadDatas sends it but skips waiting
            // for a reply while the abort flag is set.
            foundMemoryFlame = GetData(MetrelMeterCommandData.ExitFromCommunication);

            // Raises Succes or ReadInterruptedByUser depending on the abort flag.
            EndReadDatasByEvent();
        }
        /// <summary>
        /// Sends one command with a 4000 ms wait, logs the exchange and, unless aborted, hands a
        /// non-empty reply to FillData. Returns true only for an SRE reply longer than seven
        /// characters, which is what keeps the GetDatas loop going.
        /// </summary>
        private bool GetData(string meterCommandData)
        {
            string result;
            bool foundMemoryFlame = false;

            result = this.SendMessageAndReadDatas(meterCommandData, 4000, true);

            KlasaLog.ZapiszBinaryData("Metrel: sent command " + meterCommandData +
                ", got data: ", result);
            if (!_AbortThread && result != null && result != "")
            {
                FillData(meterCommandData, result);
                if (result.StartsWith("SRE") && result.Length > 7)
                {
                    foundMemoryFlame = true;
                }
            }
            return foundMemoryFlame;
        }

        /// <summary>
        /// Sends a command and collects whatever arrives within timeToWait milliseconds. The result
        /// is empty when sending fails, when timeToWait is zero or negative, or when the abort flag
        /// is set after sending. A timeout or other error while reading also gives an empty result
        /// and closes the port, because the collected text is appended only after the loop ends
        /// normally.
        /// </summary>
        public override String SendMessageAndReadDatas(String command, Int32 timeToWait, bool progresBar)
        {
            StringBuilder sbOdp = new StringBuilder();
            try
            {
                ClosePort();
                bool sentBitResult = SendToComChain(command);

                if (!_AbortThread)
                {
                    if (sentBitResult && timeToWait > 0)
                    {
                        this.serialPort.ReadTimeout = timeToWait;

                        // Arms the one-shot timer; when it elapses breakTime turns false and the
                        // loop ends with what it has. Example: with 4000 ms at most about twenty
                        // 200 ms polls run.
                        StartTimer(timeToWait);
                        try
                        {
                            var message = "";
                            var block = "";
                            do
                            {
                                // Polling every 200 ms collects the reply in pieces; the loop ends
                                // once more than three characters have arrived and a poll brings
                                // nothing new, on abort, or when the timer clears breakTime.
                                // Only pending data is read: Mono's ReadExisting waits for data.
                                Thread.Sleep(200);
                                block = this.serialPort.BytesToRead > 0 ? this.serialPort.ReadExisting() : "";
                                if (block.Length > 0)
                                {
                                    message = message + block;
                                }
                            }
                            while (!_AbortThread && breakTime && (message.Length <= 3 || block.Length > 0));
                            sbOdp.Append(message);

                            ClosePort();
                        }
                        catch (TimeoutException)
                        {
                            ClosePort();
                        }

                        catch (IOException ioex)
                        {
                            base.ConnectionError(ioex);
                            // The abort flag is shared with the download loop, so a broken
                            // connection also ends GetDatas after this command.
                            _AbortThread = true;
                        }

                        catch (Exception)
                        {
                            ClosePort();
                        }
                    }
                }
            }
            catch (Exception)
            {
                ClosePort();
            }
            // Stopped on every path so the timer cannot fire after this wait has ended.
            StopTimer();
            return sbOdp.ToString();
        }
        /// <summary>
        /// Makes control characters visible: codes 0 and 1 become a space, codes 2 to 31 become
        /// their decimal code between underscores, and all other characters stay. Example: "A" +
        /// (char)0 + (char)5 + "B" gives "A _5_B". Null or empty input gives an empty string.
        /// </summary>
        private String EncodThis(String wholeString)
        {
            String encodedString = "";
            if (wholeString != null && wholeString != "")
            {
                for (int i = 0; i < wholeString.Length; i++)
                {
                    int nr = (int)wholeString[i];
                    char c = wholeString[i];
                    String tt = Char.ConvertFromUtf32(nr);

                    if (nr == 0 || nr == 1)
                    {
                        encodedString += " ";
                    }
                    else
                    {
                        if (nr >= 2 && nr < 32)
                        {
                            encodedString = encodedString + "_" + nr + "_";
                        }
                        else
                        {
                            encodedString += c;
                        }
                    }
                }
            }
            return encodedString;
        }
        #endregion"Abstract Methodes"

        #region "Timer"
        private void StopTimer()
        {
            if (timer != null)
            {
                timer.Stop();
            }
        }
        /// <summary>
        /// Elapsed handler added once in SetTimer. Without a SynchronizingObject it runs on a
        /// thread-pool thread, so breakTime is changed from outside the thread that is waiting.
        /// </summary>
        public void Timer_Tick(object sender, ElapsedEventArgs eArgs)
        {
            ChangeBreakTimer();
        }
        #endregion"Timer"

        #region"Send Events"
        protected override void EndReadDataByEvent(MeterReadResult result)
        {
            if (endReadDataHandler != null)
                endReadDataHandler(result);
        }
        protected override void SearchComByEvent(string port)
        {
            if (searchComHandler != null)
                searchComHandler(port);
        }
        /// <summary>
        /// Raises progress with the count read so far and a total: MemoryFlameSize when procent is
        /// true, otherwise MeasurementCount, which is filled from an SNU reply. GetDatas passes
        /// false.
        /// </summary>
        protected override void VisualizeProgresReadDataByEvent(int readMesurments, bool procent)
        {
            if (progresReadDataHandler != null)
            {
                if (procent)
                    progresReadDataHandler(readMesurments, _meterInfo.MemoryFlameSize, true);
                else
                    progresReadDataHandler(readMesurments, _meterInfo.MeasurementCount, false);
            }
        }
        /// <summary>
        /// Clearing breakTime is what ends the wait loops; disabling the timer keeps it from
        /// running on.
        /// </summary>
        private void ChangeBreakTimer()
        {
            breakTime = false;
            timer.Enabled = false;
        }
        /// <summary>
        /// The result depends only on the abort flag: ReadInterruptedByUser after an abort,
        /// otherwise Succes, even when no measurement was read.
        /// </summary>
        private void EndReadDatasByEvent()
        {
            if (endReadDataHandler != null)
            {
                if (_AbortThread)
                    endReadDataHandler(MeterReadResult.ReadInterruptedByUser);
                else
                    endReadDataHandler(MeterReadResult.Succes);
            }
        }
        /// <summary>
        /// Sends a status text such as PREPARING to OnStatusChange subscribers.
        /// </summary>
        private void SetStatusByEvent(string statusString)
        {
            if (statusChangeHandler != null)
                statusChangeHandler(statusString);
        }
        #endregion"Send Events"

        #region "GERS"
        /// <summary>
        /// Accumulates serial text until it contains END OF DATA, the timer elapses or the thread
        /// is aborted; counter is the wait in milliseconds. It reads without sleeping between
        /// calls, and a TimeoutException ends the wait but keeps the text gathered so far.
        /// </summary>
        protected override String WaitForMessage(Int32 counter)
        {
            String message = "";
            String messageToEvale = "";
            StartTimer(counter);
            try
            {
                do
                {
                    message = serialPort.ReadExisting();
                    if (message != "")
                    {
                        messageToEvale += message;
                    }
                }
                while (breakTime && !messageToEvale.Contains("END OF DATA") && !_AbortThread);
            }
            catch (TimeoutException)
            {

            }
            StopTimer();
            return messageToEvale;
        }
        /// <summary>
        /// One-time setup: AutoReset false makes each Start fire once, and the Elapsed handler is
        /// added here, so calling this a second time would add the handler twice.
        /// </summary>
        private void SetTimer(int counter)
        {
            breakTime = true;
            timer.Interval = counter;
            timer.AutoReset = false;
            timer.Elapsed += new ElapsedEventHandler(Timer_Tick);
        }
        /// <summary>
        /// breakTime is set before Start, so the wait loop sees true until this run elapses.
        /// </summary>
        private void StartTimer(int counter)
        {
            breakTime = true;
            timer.Interval = counter;
            timer.Start();
        }
        #endregion "GERS"
        #region "ParsingDatasMetrel"
        /// <summary>
        /// Parses one SRE frame into a fresh dic in field order: the 'SRE' plus '\0' header, one
        /// skipped length character, the appliance status, five '\0'-terminated text fields, date
        /// and time, test code, retest date, repair code and comment, then result tokens up to the
        /// end. Each step returns the position just past what it consumed, so the calls must stay
        /// in this order. Any exception, such as a missing '\0', an index past the end or a
        /// duplicate key, is logged and gives null.
        /// </summary>
        public Dictionary<String, String> ParseData(String result)
        {
            try
            {
                KlasaLog.ZapiszBinaryData("Got measurement from Metrel: ", result);

                dic = new Dictionary<String, String>();
                // Every measurement records the meter name, which SearchMeterOnPort may have
                // replaced with the name from the MWH reply.
                this.DictAddValue("Miernik", "METREL " + _meterName);

                position = 0;
                #region "Parsing"
                // A frame without the expected header yields -1 here, which ParseLen turns into 0,
                // so parsing then starts at the frame's first character.
                position = ParseHeader(result, position);
                position = ParseLen(result, position);
                position = ParseStatusPassFailAppliance(result, position);
                position = ParseTextResult(result, position, "NameBuilding");
                position = ParseTextResult(result, position, "Location");
                position = ParseTextResult(result, position, "ApplianceNo");
                position = ParseTextResult(result, position, "NameAppliance");
                position = ParseTextResult(result, position, "NameUser");
                position = ParseDate(result, position);
                position = ParseTestCode(result, position);
                position = ParseRetestDate(result, position, "RetestDate");
                position = ParseTextResult(result, position, "RepairingCode");
                position = ParseTextResult(result, position, "TextComment");
                // Result tokens run to the end of the frame, so nothing is returned.
                ParseResults(result, position);
                #endregion

                return dic;
            }
            catch (Exception ex)
            {
                KlasaLog.ZapiszBinaryData("MetrelMeter.ParseData:Can not parse measurement\r\n", result);
                KlasaLog.ZapiszERROR(ex);
                return null;
            }
        }
        /// <summary>
        /// Function codes arrive as raw character values 1 to 9, not as digit characters;
        /// SwitchFunctionCode casts these values to char to compare them.
        /// </summary>
        enum FunctionCode
        {

            VisualTest = 1,

            EarthBondTest = 2,

            InsulationTest = 3,

            SubLeakageTest = 4,

            FlashTest = 5,

            LeakageTest = 6,

            TouchLeakageTest = 7,

            IecCordTest = 8,

            Power = 9
        }
        /// <summary>
        /// Raw status values. SwitchStatusPassFail maps 1 and 3 to "True", 2 to "False", and 0 or
        /// any other value to an empty string.
        /// </summary>
        enum StatusPassFail
        {

            Nothing = 0,

            Pass = 1,

            Fail = 2,

            Pass2 = 3
        }
        /// <summary>
        /// Raw unit codes read by SwitchUnit; only 2, 3, 4 to 7 and 9 produce a unit text.
        /// </summary>
        enum Unit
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

            Nine = 9
        }
        /// <summary>
        /// Stores only the digits of the retest field, e.g. "x1-2y3" becomes "123", but moves past
        /// the field's '\0' using the length before stripping.
        /// </summary>
        private int ParseRetestDate(string result, int position, string ResultCell)
        {
            String date = GetTextResult(result, position);
            String justNumbers = ExtractNumbers(date);
            DictAddValue(ResultCell, justNumbers);
            return position + date.Length + 1;
        }
        /// <summary>
        /// Splitting on every non-digit leaves runs of digits and empty pieces; joining with a null
        /// separator concatenates them.
        /// </summary>
        private string ExtractNumbers(string expr)
        {
            return string.Join(null, System.Text.RegularExpressions.Regex.Split(expr, "[^\\d]"));
        }
        /// <summary>
        /// The header is the three letters plus '\0', so a valid frame moves the position from 0 to
        /// 4.
        /// </summary>
        private int ParseHeader(String result, int position)
        {
            String header = "SRE" + (char)0;
            if (result.StartsWith(header))
            {
                return position + header.Length;
            }
            else
            {
                return -1;
            }
        }
        /// <summary>
        /// Skips one character without reading it; after a valid header this moves from 4 to 5.
        /// </summary>
        private int ParseLen(String result, int position)
        {
            return position + 1;
        }
        /// <summary>
        /// The status is the raw character value at the position; an unrecognised value stores an
        /// empty string.
        /// </summary>
        private int ParseStatusPassFailAppliance(String result, int position)
        {
            string ResultCell = "StatusPassFailAppliance";
            string ResultValue = "";
            int nr = result[position];
            ResultValue = SwitchStatusPassFail(nr);
            DictAddValue(ResultCell, ResultValue);
            return position + 1;
        }
        /// <summary>
        /// An empty key means the field is skipped, which is how unknown function codes and R
        /// values with no test name yet are dropped. Dictionary.Add throws on a repeated key, and
        /// ParseData turns that into a null result.
        /// </summary>
        private void DictAddValue(string ResultCell, string ResultValue)
        {
            if (ResultCell != "")
            {
                dic.Add(ResultCell, ResultValue);
            }
        }
        /// <summary>
        /// Takes the text up to the next '\0' and returns the position just after it. Example: at
        /// position 6 with the next '\0' at 8 it stores two characters and returns 9. Without a
        /// '\0' the end index is -1 and Substring throws.
        /// </summary>
        private int ParseTextResult(String result, int position, string ResultCell)
        {
            String resultString = "";
            int FZP = NextZeroCharPosition(result, position);

            resultString = result.Substring(position, FZP - position);

            DictAddValue(ResultCell, resultString);
            return position + resultString.Length + 1;
        }
        /// <summary>
        /// Same extraction without storing or advancing; callers work out the next position
        /// themselves.
        /// </summary>
        private String GetTextResult(String result, int position)
        {
            String resultString = "";
            int FZP = NextZeroCharPosition(result, position);

            resultString = result.Substring(position, FZP - position);

            return resultString;
        }
        /// <summary>
        /// Index of the first '\0' at or after position, or -1 if there is none.
        /// </summary>
        private int NextZeroCharPosition(String result, int position)
        {
            for (int i = position; i < result.Length; i++)
            {
                if ((int)result[i] == 0)
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// The field holds a time and a date separated by a space. Time gets ":00" appended, e.g.
        /// "hh:mm" becomes "hh:mm:00"; Date loses two characters from index 6, so "ab.cd.efgh"
        /// becomes "ab.cd.gh". A field with no space, or a date part shorter than eight characters,
        /// throws.
        /// </summary>
        private int ParseDate(String result, int position)
        {
            String value;
            String valueString = GetTextResult(result, position).Trim();

            string ResultCell = "Time";
            value = valueString.Split(' ').GetValue(0) + ":00";//seconds are not important here
            DictAddValue(ResultCell, value);

            ResultCell = "Date";
            value = valueString.Split(' ').GetValue(1).ToString();
            value = value.Remove(6, 2);
            DictAddValue(ResultCell, value);

            return NextZeroCharPosition(result, position) + 1;
        }
        /// <summary>
        /// The test-code field is read as single characters at fixed offsets from its start: 1 and
        /// 2 for the earth bond limit and its multiplier, 3 for insulation, 5 for both SubLeakage
        /// and Flash, 6 for leakage and 7 for touch leakage; offsets 0 and 4 are not read. The six
        /// limits go straight into dic, and the position then moves past the field's '\0'.
        /// </summary>
        private int ParseTestCode(String result, int position)
        {
            String str = "";

            str = this.ParseEarthBondLimits(result, position);
            dic.Add("EarthBondLimit", str);

            str = this.ParseInsulationLimits(result, position);
            dic.Add("InsulationLimit", str);

            str = this.ParseSubLeakageLimits(result, position);
            dic.Add("SubLeakageLimits", str);

            str = this.ParseLeakageLimits(result, position);
            dic.Add("LeakageLimits", str);

            str = this.ParseTouchLeakageLimits(result, position);
            dic.Add("TouchLeakageLimits", str);

            str = this.ParseFlashLimits(result, position);
            dic.Add("FlashLimits", str);

            return NextZeroCharPosition(result, position) + 1;
        }
        /// <summary>
        /// Digits 0 to 2 select a limit, e.g. '1' gives "&lt;0.50mA"; any other character gives
        /// "&lt;mA".
        /// </summary>
        private string ParseTouchLeakageLimits(string result, int position)
        {
            String ret = "";
            switch (result[position + 7])
            {
                case '0':
                    ret = "0.25mA";
                    break;
                case '1':
                    ret = "0.50mA";
                    break;
                case '2':
                    ret = "1mA";
                    break;
                default:
                    ret = "mA";
                    break;
            }
            return "<" + ret;
        }
        /// <summary>
        /// Digits 4 to 7 repeat the values of 0 to 3, so '1' and '5' both give "&lt;1.5mA"; any
        /// other character gives "&lt;mA".
        /// </summary>
        private string ParseFlashLimits(string result, int position)
        {
            String ret = "";
            switch (result[position + 5])
            {
                case '0':
                    ret = "1mA";
                    break;
                case '1':
                    ret = "1.5mA";
                    break;
                case '2':
                    ret = "2mA";
                    break;
                case '3':
                    ret = "2.25mA";
                    break;

                case '4':
                    ret = "1mA";
                    break;
                case '5':
                    ret = "1.5mA";
                    break;
                case '6':
                    ret = "2mA";
                    break;
                case '7':
                    ret = "2.25mA";
                    break;
                default:
                    ret = "mA";
                    break;
            }
            return "<" + ret;
        }
        /// <summary>
        /// Each digit 0 to 9 selects one limit, e.g. '4' gives "&lt;1.5mA"; any other character
        /// gives "&lt;mA".
        /// </summary>
        private string ParseLeakageLimits(string result, int position)
        {
            String ret = "";
            switch (result[position + 6])
            {
                case '0':
                    ret = "0.25mA";
                    break;
                case '1':
                    ret = "0.50mA";
                    break;
                case '2':
                    ret = "0.75mA";
                    break;
                case '3':
                    ret = "1mA";
                    break;
                case '4':
                    ret = "1.5mA";
                    break;
                case '5':
                    ret = "2.25mA";
                    break;
                case '6':
                    ret = "2.5mA";
                    break;
                case '7':
                    ret = "3mA";
                    break;
                case '8':
                    ret = "3.5mA";
                    break;
                case '9':
                    ret = "9.9mA";
                    break;
                default:
                    ret = "mA";
                    break;
            }
            return "<" + ret;
        }
        /// <summary>
        /// Reads the same offset as ParseFlashLimits but maps it through its own table, e.g. '7'
        /// gives "&lt;7mA"; any other character gives "&lt;mA".
        /// </summary>
        private string ParseSubLeakageLimits(string result, int position)
        {
            String ret = "";
            switch (result[position + 5])
            {
                case '0':
                    ret = "0.25mA";
                    break;
                case '1':
                    ret = "0.50mA";
                    break;
                case '2':
                    ret = "0.75mA";
                    break;
                case '3':
                    ret = "1mA";
                    break;
                case '4':
                    ret = "1.5mA";
                    break;
                case '5':
                    ret = "2.5mA";
                    break;
                case '6':
                    ret = "3.5mA";
                    break;
                case '7':
                    ret = "7mA";
                    break;
                case '8':
                    ret = "9.9mA";
                    break;
                case '9':
                    ret = "15mA";
                    break;
                default:
                    ret = "mA";
                    break;
            }
            return "<" + ret;
        }
        /// <summary>
        /// A lower bound, hence the "&gt;" prefix. '0' to '6' select seven values and '7' to '9'
        /// then 'A' to 'D' repeat them in the same order, so '2' and '9' both give "&gt;2MΩ"; any
        /// other character gives "&gt;Ω".
        /// </summary>
        private string ParseInsulationLimits(string result, int position)
        {
            String ret = "";
            switch (result[position + 3])
            {
                case '0':
                    ret = "0.5MΩ";
                    break;
                case '1':
                    ret = "1MΩ";
                    break;
                case '2':
                    ret = "2MΩ";
                    break;
                case '3':
                    ret = "4MΩ";
                    break;
                case '4':
                    ret = "7MΩ";
                    break;
                case '5':
                    ret = "10MΩ";
                    break;
                case '6':
                    ret = "50MΩ";
                    break;

                case '7':
                    ret = "0.5MΩ";
                    break;
                case '8':
                    ret = "1MΩ";
                    break;
                case '9':
                    ret = "2MΩ";
                    break;
                case 'A':
                    ret = "4MΩ";
                    break;
                case 'B':
                    ret = "7MΩ";
                    break;
                case 'C':
                    ret = "10MΩ";
                    break;
                case 'D':
                    ret = "50MΩ";
                    break;
                default:
                    ret = "Ω";
                    break;
            }
            return ">" + ret;
        }
        /// <summary>
        /// The limit is the base value from the first character times the factor from the second,
        /// formatted with the current culture. Example: '0' and '4' give 0.001 × 1000 = 1, so
        /// "&lt;1Ω"; an unknown character in either place makes the product 0 and gives "&lt;0Ω".
        /// </summary>
        private string ParseEarthBondLimits(string result, int position)
        {
            float limit = this.GetEarthBondLimit(result[position + 1]);
            int multiplier = this.GetEarthBondMultiplier(result[position + 2]);

            float retVal = limit * multiplier;

            return "<" + retVal.ToString() + "Ω";
        }
        /// <summary>
        /// Four groups of three characters, '2'-'4', '6'-'8', 'B'-'D' and 'F'-'H', each map to 10,
        /// 100 and 1000; anything else gives 0.
        /// </summary>
        private int GetEarthBondMultiplier(Char value)
        {
            Int32 retVal = 0;
            switch (value)
            {
                case '2':
                    retVal = 10;
                    break;
                case '3':
                    retVal = 100;
                    break;
                case '4':
                    retVal = 1000;
                    break;
                case '6':
                    retVal = 10;
                    break;
                case '7':
                    retVal = 100;
                    break;
                case '8':
                    retVal = 1000;
                    break;
                case 'B':
                    retVal = 10;
                    break;
                case 'C':
                    retVal = 100;
                    break;
                case 'D':
                    retVal = 1000;
                    break;
                case 'F':
                    retVal = 10;
                    break;
                case 'G':
                    retVal = 100;
                    break;
                case 'H':
                    retVal = 1000;
                    break;
                default:
                    retVal = 0;
                    break;
            }
            return retVal;
        }
        /// <summary>
        /// Digits '0' to '8' map to 0.001 up to 0.009 in steps of 0.001; anything else gives 0.
        /// </summary>
        private float GetEarthBondLimit(Char value)
        {
            float retVal = 0;
            switch (value)
            {
                case '0':
                    retVal = 0.001f;
                    break;
                case '1':
                    retVal = 0.002f;
                    break;
                case '2':
                    retVal = 0.003f;
                    break;
                case '3':
                    retVal = 0.004f;
                    break;
                case '4':
                    retVal = 0.005f;
                    break;
                case '5':
                    retVal = 0.006f;
                    break;
                case '6':
                    retVal = 0.007f;
                    break;
                case '7':
                    retVal = 0.008f;
                    break;
                case '8':
                    retVal = 0.009f;
                    break;
                default:
                    retVal = 0;
                    break;
            }
            return retVal;
        }
        /// <summary>
        /// With an empty key DictAddValue stores nothing, so this only moves past one
        /// '\0'-terminated field.
        /// </summary>
        private int ParseRetestDate(String result, int position)
        {
            string ResultCell = "";

            return ParseTextResult(result, position, ResultCell);
        }
        /// <summary>
        /// Like the two-argument ParseRetestDate, it skips one field without storing it.
        /// </summary>
        private int ParseTextComment(String result, int position)
        {
            string ResultCell = "";

            return ParseTextResult(result, position, ResultCell);
        }
        /// <summary>
        /// Splits the rest of the frame into tokens that begin at an 'F' or 'R' and handles them in
        /// order; the test name set by an F token carries over to the R tokens after it. A token
        /// always holds at least its first character, so the position grows on every pass and the
        /// loop ends at the frame's end.
        /// </summary>
        private void ParseResults(String result, int position)
        {
            string TestName = "";
            String token;
            while (position < result.Length)
            {
                token = this.GetResultToken(result, position);
                if (token != "")
                {
                    ParseResultToken(token, ref TestName);
                    position += token.Length;
                }
                else
                {
                    position++;
                }
            }
        }
        /// <summary>
        /// Takes the first character whatever it is, then every character up to but not including
        /// the next 'F' or 'R'. Any 'F' or 'R' character, even one inside a value, starts a new
        /// token. Example: from "Fab" followed by "Rcd" it returns "Fab".
        /// </summary>
        private String GetResultToken(String result, int position)
        {
            string token = "";
            token += result[position];
            position++;

            int i;

            for (i = position; i < result.Length; i++)
            {
                char nr = result[i];
                switch (nr)
                {
                    case 'F':
                    case 'R':
                        {
                            return token;
                        }
                }
                token += result[i];
            }
            return token;
        }
        /// <summary>
        /// Tokens that start with neither 'F' nor 'R' are passed over without effect.
        /// </summary>
        private void ParseResultToken(String token, ref String TestName)
        {
            if (token[0] == 'F')
            {
                this.ParseResultsF(token, ref TestName);
            }
            else
            {
                if (token[0] == 'R')
                {
                    this.ParseResultsR(token, TestName);
                }
            }
        }
        /// <summary>
        /// Character 1 is the function code and character 2 its status. With a pass or fail status
        /// the result is stored under the function name; with status 0 or an unknown one nothing is
        /// stored and the name becomes the key for the R values that follow. Example: 'F', (char)2,
        /// (char)1 stores EarthBondTest = "True". A token shorter than three characters throws.
        /// </summary>
        private void ParseResultsF(String token, ref String TestName)
        {
            string ResultCell = "";
            String resultValue = "";

            Char nr = token[1];
            ResultCell = SwitchFunctionCode(nr);

            nr = token[2];
            resultValue = SwitchStatusPassFail(nr);
            if (resultValue != "")
            {
                this.DictAddValue(ResultCell, resultValue);
            }
            else
            {
                TestName = ResultCell;
            }
        }
        /// <summary>
        /// Character 2 is the unit code and the value text runs from character 3 to the next '\0';
        /// character 1 is not read. The unit text is appended and the result stored under the
        /// current test name, e.g. 'R', any character, (char)3 and "12.5" plus '\0' store "12.5MΩ".
        /// A token without a '\0' after character 3 throws.
        /// </summary>
        private void ParseResultsR(String token, String ResultCell)
        {
            string number = "";
            number = GetTextResult(token.Substring(3), 0);

            Char nr = token[2];
            number += SwitchUnit(nr);

            this.DictAddValue(ResultCell, number);
        }
        /// <summary>
        /// An unknown code gives an empty name, which DictAddValue then skips.
        /// </summary>
        private String SwitchFunctionCode(Char functionCode)
        {
            String ret = "";
            switch (functionCode)
            {
                case (char)FunctionCode.VisualTest:
                    {
                        ret = "VisualTest";
                        break;
                    }
                case (char)FunctionCode.TouchLeakageTest:
                    {
                        ret = "TouchLeakageTest";
                        break;
                    }
                case (char)FunctionCode.SubLeakageTest:
                    {
                        ret = "SubLeakageTest";
                        break;
                    }
                case (char)FunctionCode.Power:
                    {
                        ret = "Power";
                        break;
                    }
                case (char)FunctionCode.LeakageTest:
                    {
                        ret = "LeakageTest";
                        break;
                    }
                case (char)FunctionCode.InsulationTest:
                    {
                        ret = "InsulationTest";
                        break;
                    }
                case (char)FunctionCode.IecCordTest:
                    {
                        ret = "IecCordTest";
                        break;
                    }
                case (char)FunctionCode.FlashTest:
                    {
                        ret = "FlashTest";
                        break;
                    }
                case (char)FunctionCode.EarthBondTest:
                    {
                        ret = "EarthBondTest";
                        break;
                    }
            }
            return ret;
        }
        /// <summary>
        /// Pass and Pass2 both give "True"; Fail gives "False".
        /// </summary>
        private String SwitchStatusPassFail(int code)
        {
            String ret = "";
            switch (code)
            {
                case (int)StatusPassFail.Pass:
                    {
                        ret = true.ToString();
                        break;
                    }
                case (int)StatusPassFail.Fail:
                    {
                        ret = false.ToString();
                        break;
                    }
                case (int)StatusPassFail.Pass2:
                    {
                        ret = true.ToString();
                        break;
                    }
            }
            return ret;
        }
        /// <summary>
        /// Receives the raw unit character as its numeric value. Codes 4 to 7 all give "mA"; 0, 1,
        /// 8 and any other value give an empty string, so the number is stored without a unit.
        /// </summary>
        private String SwitchUnit(int unit)
        {
            String ret = "";
            switch (unit)
            {
                case (int)Unit.Two:
                    {
                        ret = "Ω";
                        break;
                    }
                case (int)Unit.Three:
                    {
                        ret = "MΩ";
                        break;
                    }
                case (int)Unit.Four:
                    {
                        ret = "mA";
                        break;
                    }
                case (int)Unit.Five:
                    {
                        ret = "mA";
                        break;
                    }
                case (int)Unit.Six:
                    {
                        ret = "mA";
                        break;
                    }
                case (int)Unit.Seven:
                    {
                        ret = "mA";
                        break;
                    }

                case (int)Unit.Nine:
                    {
                        ret = "KVA";
                        break;
                    }
            }
            return ret;
        }
        #endregion "ParsingDatasMetrel"
        /// <summary>
        /// After a successful probe _meterName holds the reported name, so the text joins that with
        /// the fixed model string.
        /// </summary>
        public string GetMeterName()
        {
            return _meterName + " " + _meterModel;
        }
        public Meter GetMeter()
        {
            return this;
        }
        public System.Drawing.Image GetImage()
        {
            // The lowercased meter name is placed before ".png" in the resource name, e.g. "Ab"
            // contributes "ab.png"; a name taken from the MWH reply carries its space into the
            // resource name.
            Image obrazek = GetBitmapFromAssemby("MeterReader.Metrel.Metrel." + _meterName.ToLower() + ".png");
            return obrazek;
        }

        public string ObrazPamieci
        {
            get { return _ObrazPamieci; }
        }

        public string ObrazPamieciMOC
        {
            get { return _ObrazPamieciMOC; }
        }
    }

}
