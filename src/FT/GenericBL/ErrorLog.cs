using System;
using System.IO;

namespace FT.GenericBL
{
    /// <summary>
    /// Appends dated entries to ErrorLog.txt in the application's App_Data.
    /// </summary>
    public static class ErrorLog
    {
        #region Method

        /// <summary>
        /// Log an exception's message, followed by its stack trace when bStackTrace is on.
        /// </summary>
        public static void WriteLog(string strPage, string strMethod, bool bStackTrace, Exception ex)
        {
            WriteLog(strPage, strMethod, bStackTrace ? ex.Message + Environment.NewLine + ex.StackTrace : ex.Message);
        }

        /// <summary>
        /// Log a message.
        /// </summary>
        public static void WriteLog(string strPage, string strMethod, string strMessage)
        {
            string strLogFile = Path.Combine((string)AppDomain.CurrentDomain.GetData("DataDirectory"), "ErrorLog.txt");
            File.AppendAllText(strLogFile, string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} {2}: {3}{4}", DateTime.Now, strPage, strMethod, strMessage, Environment.NewLine));
        }

        #endregion
    }
}
