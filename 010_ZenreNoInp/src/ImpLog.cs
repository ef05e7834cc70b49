/*
 * Collects import messages in static lists: every message goes to messagesList, which WriteToFile
 * writes to the log file, while warnings also go to a separate list handed back to callers.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ZenreNo.Inp
{
  internal static class ImpLog
  {
    private static string implogFileName = string.Empty;
    private static List<string> messagesList = new List<string>();
    private static List<string> warningKeysList = new List<string>();
    private static List<string> exportWarningsList = new List<string>();

    /// <summary>
    /// Resets all three lists along with the file name, so each call starts a fresh log.
    /// </summary>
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
    /// Later calls with a key already seen are ignored, even if their message differs.
    /// </summary>
    internal static void AddWarningOnce(string key, string msg)
    {
      foreach (string k in warningKeysList)
        if (k == key)
          return;
      warningKeysList.Add(key);
      AddWarning(msg);
    }

    /// <summary>
    /// These two throw instead of recording, so the text reaches the log only if a caller logs the
    /// exception message, as Engine's catch does.
    /// </summary>
    internal static void AddNotSupNoticeEx(string msg)
    {
      string str = "Not supported. " + msg + " Check for importer updates.";
      throw new Exception(str);
    }

    internal static void AddErrorEx(string msg)
    {
      string str = "ERROR. " + msg;
      throw new Exception(str);
    }

    internal static void WriteToFile()
    {
      File.WriteAllLines(implogFileName, messagesList.ToArray());
    }

    internal static List<string> WarningMessages()
    {
      return exportWarningsList;
    }
  }
}
