using System;
using System.Collections.Generic;
using System.IO;

namespace ZenreNo.Geo
{
    /// <summary>
    /// A message and notification container class.
    /// </summary>
    static class ImpLog
    {
        /// <summary>
        /// The message log file name. 
        /// </summary>
        static string implogFileName = string.Empty;


        /// <summary>
        /// The list of messages of all kinds.
        /// </summary>
        static List<string> messagesList = new List<string>();


        /// <summary>
        /// To be sure not to repeat the same warrning message and not to spam.
        /// </summary>
        static List<string> warningKeysList = new List<string>();


        /// <summary>
        /// List of warning messages for log purposes.
        /// </summary>
        static List<string> exportWarningsList = new List<string>();





        #region LOG UTILITY METHODS





        /// <summary>
        /// Sets the intended name of the message log file.
        /// </summary>
        /// <param name="impfilename"></param>
        internal static void SetFileName(string impfilename)
		{
            // E.g. model.geo gives model.geo.implog.txt; all lists are reset at this point.
            ImpLog.implogFileName = impfilename + ".implog.txt";
            ImpLog.messagesList = new List<string>();
            ImpLog.warningKeysList = new List<string>();
            ImpLog.exportWarningsList = new List<string>();
        }


        /// <summary>
        /// Add a general log message. 
        /// </summary>
        /// <param name="msg">The message to log.</param>
        internal static void AddInfo(string msg)
        {
            ImpLog.messagesList.Add(msg);
        } 


        /// <summary>
        /// Add a notification for skipping some part of code.
        /// </summary>
        /// <param name="msg">The message to log.</param>
        internal static void AddSkipNotice(string msg)
        {
            ImpLog.messagesList.Add("Skipped. " + msg);
        }


        /// <summary>
        /// Add a notification of inhibited action but is not problemotic.
        /// </summary>
        /// <param name="msg">The message to log.</param>
        internal static void AddIgnoreNotice(string msg)
        {
            ImpLog.messagesList.Add("Ignored. " + msg);
        }


        /// <summary>
        /// Add a non-critical warning.
        /// </summary>
        /// <param name="msg">The message to log.</param>
        internal static void AddWarning(string msg)
        {
            ImpLog.messagesList.Add("WARNING. " + msg);
            // The second list holds wrapped copies of the warnings for the caller, separate from
            // the log lines.
            ImpLog.exportWarningsList.Add("Warning<Msg:" + msg + ">");
        }


        /// <summary>
        /// Add a non-critical warning only once, not repeating.
        /// </summary>
        /// <param name="key">A key for the message - anything that is unique to a message to avoid repeating.</param>
        /// <param name="msg">The message to log.</param>
        internal static void AddWarningOnce(string key, string msg)
        {
            // A linear search; keys are compared by exact string equality.
            foreach (string s in ImpLog.warningKeysList)
            {
                if (s == key)
                {
                    return;
                }
            }
            ImpLog.warningKeysList.Add(key);
            AddWarning(msg);
        }


        /// <summary>
        /// Throw an exception for unsupported data.
        /// </summary>
        /// <param name="msg">The message to log.</param>
        internal static void AddNotSupNoticeEx(string msg)
        {
            // Always throws; nothing is added to the log by this call.
            throw new System.Exception("Not supported. " + msg + " Check for importer updates.");
        }


        /// <summary>
        /// Add a critical error message.
        /// </summary>
        /// <param name="msg">The message to log.</param>
        internal static void AddErrorEx(string msg)
        {
            // Always throws; the message only reaches the log if a catch writes it, as
            // ImportToFemm does.
            throw new System.Exception("ERROR. " + msg);
        }


        /// <summary>
        /// Write all messages into a file.
        /// </summary>
        internal static void WriteToFile()
		{
            // Overwrites any existing log file.
            File.WriteAllLines(ImpLog.implogFileName, ImpLog.messagesList.ToArray());
        }


        /// <summary>
        /// Returns a list of warning messages with log purposes.
        /// </summary>
        /// <returns></returns>
        internal static List<string> WarningMessages()
        {
            return ImpLog.exportWarningsList;
        }





        #endregion LOG UTILITY METHODS
    }
}
