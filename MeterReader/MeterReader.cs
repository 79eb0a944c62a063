using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Threading;

namespace MeterReader
{
    /// <summary>
    /// Outcome of a read. The readers use two spellings for the same outcomes, so each pair shares
    /// one value and the host's test against OK also accepts Succes.
    /// </summary>
    public enum MeterReadResult
    {
        OK,
        Succes = OK,
        ERROR,
        Error = ERROR,
        CANCELL,
        ReadInterruptedByUser = CANCELL,
        ComNotExist,
        DataNotReceived,
        EmptyLog,
        ReceivedDataEror,
        DataUnComplete
    }

    public delegate void EventEndReadDataHandler(MeterReadResult result);
    public delegate void EventProgresReadDataHandler(int number, int countNumber, bool procent);
    public delegate void EventSearchComHandler(string port);
    public delegate void EventStatusChangeHandler(string status);
    public delegate void EventEndSearchHandler(bool meterWasFound, string comPortName, string meterReply);

    public interface IMeterName
    {
        string GetMeterName();
    }

    /// <summary>
    /// Marks a meter plug-in; the host finds plug-ins by this interface's name.
    /// </summary>
    public interface IMeterPat
    {
        string ObrazPamieci { get; }
        string ObrazPamieciMOC { get; }
    }

    /// <summary>
    /// Base of the serial meter readers: owns the port, runs the search and the read on background
    /// threads and reports the end of a search. It implements neither IMeterPat nor IMeterName, so
    /// the host never takes it for a meter.
    /// </summary>
    public abstract class Meter : IDisposable
    {
        public class MeterInfo
        {
            private readonly Meter meter;

            public MeterInfo(Meter meter)
            {
                this.meter = meter;
            }

            public int MeasurementCount { get; set; }
            public int MemoryFlameSize { get; set; }

            public string GetFormatMeterInfo()
            {
                return meter._meterName + " " + meter._meterModel;
            }
        }

        protected static bool _AbortThread;

        protected string _meterName;
        protected string _meterModel;
        protected string _assemblyPath;
        protected bool _hasDataLogger;
        protected bool _hasPassiveMode;
        protected MeterInfo _meterInfo;
        protected SerialPort serialPort = new SerialPort();
        private volatile bool searchEnded;

        protected Meter()
        {
            _meterInfo = new MeterInfo(this);
        }

        public abstract event EventEndReadDataHandler OnEndReadData;
        public abstract event EventProgresReadDataHandler OnProgresReadData;
        public abstract event EventSearchComHandler OnSearchCom;
        public abstract event EventStatusChangeHandler OnStatusChange;
        public event EventEndSearchHandler OnEndSearch;

        public string MeterName
        {
            get { return _meterName; }
        }

        /// <summary>
        /// The port the last search found the meter on.
        /// </summary>
        public string MeterPort { get; protected set; }

        /// <summary>
        /// The port object; also the lock that keeps a probe and a download apart.
        /// </summary>
        protected SerialPort SerialPortCom
        {
            get { return serialPort; }
        }

        public abstract List<Dictionary<string, string>> ExportMeasurePointDataToListDictionary();
        public abstract void FillData(string flameType, string frameData);
        public abstract bool SearchMeterOnPort(string port, out string odp);
        protected abstract void ReadMeasurePointDataThred();
        public abstract string SendMessageAndReadDatas(string command, int timeToWait, bool progresBar);
        protected abstract void EndReadDataByEvent(MeterReadResult result);
        protected abstract void SearchComByEvent(string port);
        protected abstract void VisualizeProgresReadDataByEvent(int readMesurments, bool procent);
        protected abstract string WaitForMessage(int counter);

        public string SendMessageAndReadDatas(string command, int timeToWait)
        {
            return SendMessageAndReadDatas(command, timeToWait, false);
        }

        protected void SetBaudRate(int baudRate)
        {
            serialPort.BaudRate = baudRate;
        }

        public void AllowConnection()
        {
            _AbortThread = false;
        }

        public void AbortConnection()
        {
            _AbortThread = true;
        }

        /// <summary>
        /// Stops a running search before the next port; the stopped search reports nothing.
        /// </summary>
        public void EndSearch()
        {
            searchEnded = true;
        }

        /// <summary>
        /// Probes every serial port in turn on a background thread and raises OnEndSearch.
        /// </summary>
        public void AutoSearch()
        {
            StartSearch(SerialPort.GetPortNames());
        }

        public void ManualSearch(string port)
        {
            StartSearch(new string[] { port });
        }

        private void StartSearch(string[] ports)
        {
            searchEnded = false;
            new Thread(() => Search(ports)) { IsBackground = true }.Start();
        }

        private void Search(string[] ports)
        {
            string odp;
            foreach (string port in ports)
            {
                if (searchEnded || _AbortThread)
                    break;
                if (SearchMeterOnPort(port, out odp))
                {
                    MeterPort = port;
                    EndSearchByEvent(true, port, odp);
                    return;
                }
            }
            if (!searchEnded)
                EndSearchByEvent(false, null, "");
        }

        private void EndSearchByEvent(bool meterWasFound, string port, string odp)
        {
            EventEndSearchHandler handler = OnEndSearch;
            if (handler != null)
                handler(meterWasFound, port, odp);
        }

        /// <summary>
        /// Downloads the records on a background thread; the reader reports the end by OnEndReadData.
        /// </summary>
        public void ReadMeasurePointData()
        {
            new Thread(ReadMeasurePointDataThred) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Opens the port (the name set by the search) and writes the command as plain ASCII.
        /// </summary>
        protected bool SendToComChain(string command)
        {
            try
            {
                if (!serialPort.IsOpen)
                    serialPort.Open();
                serialPort.Write(command);
                return true;
            }
            catch (Exception ex)
            {
                KlasaLog.ZapiszERROR(ex);
                return false;
            }
        }

        protected void ClosePort()
        {
            if (serialPort.IsOpen)
                serialPort.Close();
        }

        protected void ConnectionError(IOException ex)
        {
            KlasaLog.ZapiszERROR(ex);
        }

        protected Image GetBitmapFromAssemby(string resourceName)
        {
            using (Stream stream = GetType().Assembly.GetManifestResourceStream(resourceName))
                return stream == null ? null : new Bitmap(stream);
        }

        public void Dispose()
        {
            searchEnded = true;
            _AbortThread = true;
            serialPort.Dispose();
        }
    }

    /// <summary>
    /// Log of the meter exchange, MeterReader.log beside this library.
    /// </summary>
    public static class KlasaLog
    {
        private static readonly string plik = Path.Combine(Path.GetDirectoryName(typeof(KlasaLog).Assembly.Location), "MeterReader.log");

        /// <summary>
        /// Writes the data with every control character shown as its code in angle brackets.
        /// </summary>
        public static void ZapiszBinaryData(string opis, string dane)
        {
            var sb = new System.Text.StringBuilder(opis);
            foreach (char c in dane ?? "")
            {
                if (c < ' ')
                    sb.Append("<" + (int)c + ">");
                else
                    sb.Append(c);
            }
            Zapisz(sb.ToString());
        }

        public static void ZapiszERROR(Exception ex)
        {
            Zapisz("ERROR: " + ex);
        }

        public static void ZapiszERROR(string tekst)
        {
            Zapisz("ERROR: " + tekst);
        }

        private static void Zapisz(string tekst)
        {
            try
            {
                lock (plik)
                    File.AppendAllText(plik, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + tekst + Environment.NewLine);
            }
            catch (Exception)
            {
            }
        }
    }
}
