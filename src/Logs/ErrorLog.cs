namespace watermarkit.Logs
{
    using System;
    using System.IO;

    /// <summary>
    /// Writes caught failures to the log file in the program folder.
    /// </summary>
    public static class ErrorLog
    {
        private static readonly object _LogLock = new object();

        /// <summary>
        /// Appends the message with the current time to ErrorLog.txt; a failure to write is ignored
        /// so that logging never breaks the caller.
        /// </summary>
        public static void CreateLogFile(string strMessage)
        {
            try
            {
                lock (_LogLock)
                {
                    File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "ErrorLog.txt", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + strMessage + Environment.NewLine);
                }
            }
            catch
            {
            }
        }
    }
}
