/*
 * Keeps an in-memory list of timestamped log records shared by the whole process, with every add
 * and read after Initialize guarded by one lock object. Records come from direct calls, from
 * exceptions carrying text attached with AddExceptionData, or from tool log lines converted by
 * AddRecords. Each added warning raises a flag that stays set until a caller clears it through
 * AnyNewWarnings.
 */
namespace TorsaNor.Sys
{
    using System;
    using System.Collections.Generic;    

    public class LoggerRec
    {
        public LoggerRec(int sta, string msg)
        {
            Status   = sta;
            // Local time of creation in 24-hour form, e.g. '14:05:09', with no date.
            TimeMark = System.DateTime.Now.ToString("HH:mm:ss");
            Message  = msg;
        }

        public int    Status;
        public string TimeMark;
        public string Message; 
    }

    /// <summary>
    /// Term 'table' used in all file entries refers to the object that stores the data row/tuple which is 
    /// in fact a logger record in this case.
    /// </summary>
    public static class Logger
    {
        static List<LoggerRec> loggerRecords = new List<LoggerRec>();
        static bool anyNewWarnings           = false;

        public enum MessageTypes { Information = 0, Note = 1, Warning = 2, Error = 3 }
        private const string ExcKeyInfo = "pt_ex_info";

        static object threadsLock = new object();

        public static void Initialize()
        {
            // The first record carries the full date and time, since record stamps hold only the
            // time of day.
            loggerRecords.Add(new LoggerRec((int)MessageTypes.Information, "RalnoVio logger initialized at: " + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
        }

        public static void AddExceptionData(Exception ex, string newdata)
        {
            lock (threadsLock)
            {
                // Extra text accumulates under one key, space-separated: tagging with 'a' and then
                // 'b' leaves 'a b', which AddErrRecord(Exception) appends to the message.
                if (ex.Data.Contains(ExcKeyInfo))
                {
                    ex.Data[ExcKeyInfo] = ex.Data[ExcKeyInfo]?.ToString() + " " + newdata;
                }
                else
                {
                    ex.Data.Add(ExcKeyInfo, newdata);
                }
            }
        }

        public static bool AnyNewWarnings { get { return anyNewWarnings; } set { lock (threadsLock) { anyNewWarnings = value; } } }

        public static List<LoggerRec> GetRecords()
        {
            lock (threadsLock)
            { 
                // Returns a copy, so callers can iterate while other threads keep adding.
                return new List<LoggerRec>(loggerRecords); 
            }
        }

        public static int GetRecordsCount()
        {
            lock (threadsLock)
            {
                return loggerRecords.Count;
            }
        }

        public static void AddInfoRecord(string rec)
        {
            lock (threadsLock)
            {
                loggerRecords.Add(new LoggerRec((int)MessageTypes.Information, rec));
            }
        }

        public static void AddNoteRecord(string rec)
        {
            lock (threadsLock)
            {
                loggerRecords.Add(new LoggerRec((int)MessageTypes.Note, rec));
            }
        }

        public static void AddWarRecord(string rec)
        {
            lock (threadsLock)
            {
                anyNewWarnings = true;
                loggerRecords.Add(new LoggerRec((int)MessageTypes.Warning, rec));
            }
        }

        public static void AddErrRecord(string rec)
        {
            lock (threadsLock)
            {
                loggerRecords.Add(new LoggerRec((int)MessageTypes.Error, rec));
            }
        }

        public static void AddErrRecord(string rec, Exception ex)
        {
            lock (threadsLock)
            {
                loggerRecords.Add(new LoggerRec((int)MessageTypes.Error, rec + " " + ex.Message));
            }
        }

        public static void AddErrRecord(Exception ex)
        {
            string m = ex.Message;
            if (ex.Data.Contains(ExcKeyInfo)) { m += " " + ex.Data[ExcKeyInfo]?.ToString(); }
            // Ensures a final period: message 'Disk full' with extra data '[x.exe]' becomes 'Disk
            // full [x.exe].', while 'Done.' stays as is.
            if (!m.Trim().EndsWith(".")) { m = m.Trim() + "."; }
            lock (threadsLock)
            {
                loggerRecords.Add(new LoggerRec((int)MessageTypes.Error, m));
            }
        }

        public static void AddRecords(List<string> logrecords)
        {
            lock (threadsLock)
            {
                // The lock is held for the whole batch and the nested adders take it again, which
                // a C# lock allows on the owning thread, so the batch stays contiguous. Data and
                // Info lines are skipped.
                foreach (string rec in logrecords)
                {
                    if (LogReader.IsTableError(rec))
                    {
                        AddErrRecord(LogReader.GetMessage(rec));
                    }
                    else if (LogReader.IsTableWarning(rec))
                    {
                        AddWarRecord(LogReader.GetMessage(rec));
                    }
                    else if (LogReader.IsTableNote(rec))
                    {
                        AddNoteRecord(LogReader.GetMessage(rec));
                    }
                }
            }
        }
    }
}
