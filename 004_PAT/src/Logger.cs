/*
 * Appends timestamped lines to program.log in the product folder above
 * Application.CommonAppDataPath. The file is opened and closed on every write, and its permissions
 * are reapplied through ApplicationDataAndAccesInSystem.SetFileAttributes. The error, info and
 * session-header methods all pass a prefixed line to WriteLog, and the Display variants also show
 * a message box. A failed write is shown in a message box rather than thrown.
 */
using System;
using System.Text;
using System.IO;
using System.Diagnostics;


internal static class Logger
{
    static string logFilename = "program.log";
    public static bool silentMode = false;
    #region obsługa pliku
    /// <summary>
    /// Same folder as ApplicationDataAndAccesInSystem.CurrentPublicDataDirectory, but without its
    /// explicit trailing-backslash check.
    /// </summary>
    static string pathToErrorCatalog
    {
        get
        {
            return Path.GetFullPath(System.Windows.Forms.Application.CommonAppDataPath + "\\..\\");
        }
    }

    static string pathToErrorLog
    {
        get { return pathToErrorCatalog + logFilename; }
    }

    public static string PathToLogFile
    {
        get
        {
            return pathToErrorCatalog;
        }
    }
    #endregion
    public static void BreakInDebugMode()
    {
    }

    /// <summary>
    /// Logs the stack trace as a separate INFO line, whereas WriteError(Exception) logs it as a
    /// Details line.
    /// </summary>
    public static void LogError(Exception e)
    {
        WriteError(e.Message);
        if (e.StackTrace != null)
            LogInfo(e.StackTrace.ToString());
    }

    public static void LogError(string errorText)
    {
        WriteError(errorText);
    }

    public static void LogAndDisplayError(Exception ex)
    {
        WriteError(ex);
        System.Windows.Forms.MessageBox.Show(ex.Message);
    }

    public static void LogAndDisplayExErrorMessage(Exception ex)
    {
        WriteError(ex);
        System.Windows.Forms.MessageBox.Show(ex.Message);
    }

    public static void LogAndDisplayError(string ErrorMessageName, Exception ex)
    {
        WriteError(ex);
        System.Windows.Forms.MessageBox.Show(ErrorMessageName + "\n" + ex.Message);
    }

    public static void ShowErrorWindow(string ErrorMessageName)
    {
        if (String.IsNullOrEmpty(ErrorMessageName))
            ErrorMessageName = "Error";
        System.Windows.Forms.MessageBox.Show(ErrorMessageName);
    }

    /// <summary>
    /// Empties the log by reopening it without append once it is larger than the limit. A limit of
    /// 5 gives 5 * 1024 * 1024 = 5,242,880 bytes. The product is int arithmetic, so only limits up
    /// to 2047 avoid wrapping.
    /// </summary>
    public static void CleanupLog(int maxSizeInMegabytes)
    {
        try
        {
            if (File.Exists(pathToErrorLog))
            {
                FileInfo fi = new FileInfo(pathToErrorLog);
                if (fi.Length > maxSizeInMegabytes * 1024 * 1024)
                {
                    TextWriter writer = new StreamWriter(pathToErrorLog, false);
                    writer.Close();
                }
            }
        }
        catch (Exception e)
        {
            WriteError(e);
        }
    }

    internal static void StartLogSession(string ProgramName, string ProgramVersion)
    {
        WriteLog("\n\n\n=============================================================");
        WriteLog("Application: " + ProgramName);
        WriteLog("Version: " + ProgramVersion);
    }

    #region Informacje niespodżądane
    internal static void LogInfo(string MessageText)
    {
        WriteLog("INFO: " + MessageText);
    }
    #endregion 
    public static void WriteError(Exception ex)
    {
        WriteLog("ERROR: " + ex.Message);
        WriteLog("\r\nDetails: " + ex.StackTrace);
    }

    public static void WriteError(string text)
    {
        WriteLog("ERROR: " + text);
    }

    /// <summary>
    /// Each call opens in append mode and writes one line prefixed with DateTime.Now in the current
    /// culture's format.
    /// </summary>
    private static void WriteLog(string text)
    {
        if (pathToErrorLog != null)
        {
            try
            {
                TextWriter writer = new StreamWriter(pathToErrorLog, true);
                writer.WriteLine(System.DateTime.Now.ToString() + ": " + text);
                writer.Close();
                ApplicationDataAndAccesInSystem.SetFileAttributes(pathToErrorLog);
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.Message + "\r\n" + exc.StackTrace);
            }
        }
    }

    /// <summary>
    /// Writes data as raw Encoding.Default bytes between an INFO line holding the prefix and an End
    /// of binary data line. OpenOrCreate plus a seek to the end appends without truncating.
    /// </summary>
    public static void LogBinaryData(string prefix, string data)
    {
        FileStream stream = null;
        LogInfo(prefix);
        if (pathToErrorLog != null)
        {
            try
            {
                stream = new FileStream(pathToErrorLog, FileMode.OpenOrCreate, FileAccess.Write);
                BinaryWriter writer = new BinaryWriter(stream);
                writer.Seek(0, System.IO.SeekOrigin.End);
                writer.Write(Encoding.Default.GetBytes(data + Environment.NewLine));

                writer.Close();
                stream.Close();
                stream.Dispose();
                ApplicationDataAndAccesInSystem.SetFileAttributes(pathToErrorLog);
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.Message + "\r\n" + exc.StackTrace);
                if (stream != null) stream.Dispose();
            }
        }
        LogInfo("End of binary data");
    }
}
