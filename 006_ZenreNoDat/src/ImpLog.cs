/*
 * Collects import messages in process-wide static lists and writes them as text lines to a log
 * file named after the DAT file. SetFileName must run first: it sets the path and replaces all
 * three lists, which discards earlier messages. Warnings are stored twice, with a prefix in the
 * log and wrapped as Warning<Msg:...> for callers. The two Ex methods log nothing and throw
 * instead, leaving the catching code to record the message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ZenreNo.Dat
{
    internal static class ImpLog
    {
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
        /// Later calls with the same key are dropped after a linear scan, so only the first message
        /// for a key is recorded.
        /// </summary>
        internal static void AddWarningOnce(string key, string msg)
        {
            foreach (string item in warningKeysList)
            {
                if(item == key) { return; }
            }

            warningKeysList.Add(key);
            AddWarning(msg);

        }

        internal static void AddNotSupNoticeEx(string msg)
        {
            string str = "Not supported. " + msg + " Check for importer updates.";
            throw new Exception(str);
        }

        internal static void AddErrorEx(string msg)
        {
            throw new Exception("ERROR. " + msg);
        }

        internal static void WriteToFile()
        {
            // File.WriteAllLines replaces any existing log, and only messagesList is written.
            File.WriteAllLines(implogFileName, messagesList.ToArray());
        }

        internal static List<string> WarningMessages()
        {
            return exportWarningsList;
        }


        static string implogFileName = string.Empty;
        static List<string> messagesList = new List<string>();
        static List<string> warningKeysList = new List<string>();
        static List<string> exportWarningsList = new List<string>();

    }
}
