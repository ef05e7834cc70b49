/*
 * Collects import messages in static lists shared by the whole process and writes them to a text
 * log next to the input file. SetFileName sets the log path and clears all lists, which starts a
 * new log. Every notice and warning lands in messagesList, which WriteToFile writes out, replacing
 * any existing file. Warnings are also kept in a separate list that is returned to callers.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace ZenreNo.Fnf
{
    static class ImpLog
    {
        private static string implogFileName = string.Empty;

        private static List<string> messagesList = new List<string>();
        private static List<string> warningKeysList = new List<string>();  //export warnings are unique by key

        private static List<string> exportWarningsList = new List<string>();

        internal static void SetFileName(string impfilename)
        {
            implogFileName = impfilename + ".implog.txt";

            messagesList = new List<string>();
            warningKeysList = new List<string>();
            exportWarningsList = new List<string>();
        }

        internal static void AddInfo(string msg)
        {
            messagesList.Add(msg);
        }

        internal static void AddSkipNotice(string msg)
        {
            messagesList.Add("Skipped. " + msg);
        }

        internal static void AddIgnoreNotice(string msg)
        {
            messagesList.Add("Ignored. " + msg);
        }

        internal static void AddWarning(string msg)
        {
            messagesList.Add("WARNING. " + msg);
            exportWarningsList.Add("Warning<Msg:" + msg + ">");
        }

        /// <summary>
        /// Only the first warning for a key is recorded; later calls with the same key are dropped,
        /// even if their message differs.
        /// </summary>
        internal static void AddWarningOnce(string key, string msg)
        {
            foreach (string wk in warningKeysList)
            {
                if (wk == key)
                {
                    return;
                }
            }

            warningKeysList.Add(key);
            AddWarning(msg);
        }

        /// <summary>
        /// These two log nothing themselves: they throw, and the message reaches the log only if a
        /// caller such as Engine.ImportToFemm catches and logs it.
        /// </summary>
        internal static void AddNotSupNoticeEx(string msg)
        {
            throw new Exception("Not supported. " + msg + " Check for importer updates.");
        }

        internal static void AddErrorEx(string msg)
        {
            throw new Exception("ERROR. " + msg);
        }

        internal static void WriteToFile()
        {
            File.WriteAllLines(implogFileName, messagesList.ToArray());
        }

        internal static List<string> WarningMessages()
        {
            // Returns the live list, each entry formatted as Warning<Msg:...>.
            return exportWarningsList;
        }

    }
}
