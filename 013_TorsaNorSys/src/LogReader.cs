/*
 * Parses text log records where each line starts with a record type such as Error or Data followed
 * by '<', and carries fields written as '<Tag:value>', e.g. 'Data<Key:count><Value:12>'. Type
 * checks test the line prefix, the getters extract one field through GetTagValue, and the list
 * helpers scan records in order and act on the first match. Numbers are parsed with the invariant
 * culture, so a dot is the decimal separator.
 */
namespace TorsaNor.Sys
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;

    /// <summary>
    /// Term 'table' used in all file entries refers to the object that stores the data row/tuple.
    /// </summary>
    public class LogReader
    {
        const string TableError   = "Error";
        const string TableWarning = "Warning";
        const string TableData    = "Data";
        const string TableNote    = "Note";
        const string TableInfo    = "Info";
        const string ColumnKey    = "Key";
        const string ColumnValue  = "Value";
        const string ColumnMessage  = "Msg";
        const char Left           = '<';
        const char Right          = '>';
        const char Delim          = ':';

        /// <summary>
        /// Appends to the caller's list without clearing it and skips lines of type Info; a missing
        /// file leaves the list unchanged.
        /// </summary>
        public static void LoadNonInfoRecords (string filename, List<string> records)
        {
            if (File.Exists(filename))
            {
                using (StreamReader sr = File.OpenText(filename))
                {
                    string id = string.Empty;
                    while((id = sr.ReadLine()) != null)
                    {
                        if (!IsTableInfo(id)) { records.Add(id); }
                    }                
                }
            }
        }

        /// <summary>
        /// Prefix tests need the type name followed directly by '&lt;', so 'Info &lt;' or a leading
        /// space does not match.
        /// </summary>
        public static bool IsTableInfo(string rec)
        {
            return (rec.StartsWith(TableInfo + Left));
        }

        public static bool IsTableNote(string rec)
        {
            return (rec.StartsWith(TableNote + Left));
        }

        public static bool IsTableData(string rec)
        {
            return (rec.StartsWith(TableData + Left));
        }

        public static bool IsTableWarning(string rec)
        {
            return (rec.StartsWith(TableWarning + Left));
        }

        public static bool IsTableError(string rec)
        {
            return (rec.StartsWith(TableError + Left));
        }

        public static string GetMessage(string rec)
        {
            return GetTagValue(rec, ColumnMessage);
        }

        public static string GetKey(string rec)
        {
            return GetTagValue(rec, ColumnKey);
        }

        public static string GetValue(string rec)
        {
            return GetTagValue(rec, ColumnValue);
        }

        /// <summary>
        /// InvariantCulture makes '1.5' parse as 1.5 even where the system locale uses a comma.
        /// </summary>
        public static float GetValueFlt(string rec)
        {
            return Convert.ToSingle(GetTagValue(rec, ColumnValue), CultureInfo.InvariantCulture);
        }

        public static int GetValueInt(string rec)
        {
            return Convert.ToInt32(GetTagValue(rec, ColumnValue), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Checks the Key field of one record of any type; callers that want only Data records test
        /// the type separately.
        /// </summary>
        public static bool ContainsKey(string rec, string key)
        {
            return (GetTagValue(rec, ColumnKey) == key);
        }

        /// <summary>
        /// Stops at the first Error or Warning record; an empty list yields true.
        /// </summary>
        public static bool NoErrorsOrWarnings(List<string> records)
        {
            foreach (string rec in records)
            {
                if (IsTableError(rec)) { return false; }
                if (IsTableWarning(rec)) { return false; }
            }
            return true;
        }

        public static bool AnyWarnings(List<string> records)
        {
            foreach (string rec in records)
            {
                if (IsTableWarning(rec)) { return true; }
            }
            return false;
        }

        /// <summary>
        /// Returns the Msg field of the first Error record, or an empty string when there is none.
        /// </summary>
        public static string GetFirstErrorMessage(List<string> records)
        {
            foreach (string rec in records)
            {
                if (IsTableError(rec)) { return GetMessage(rec); }
            }
            return string.Empty;
        }

        /// <summary>
        /// Only Data records are searched and the first with a matching Key wins, so duplicate keys
        /// resolve to the earliest line; a missing key throws, while the OrZero variants below
        /// return 0 instead.
        /// </summary>
        public static int GetValueByKeyInt(List<string> records, string key)
        {
            foreach(string rec in records)
            {
                if (IsTableData(rec) && GetTagValue(rec, ColumnKey) == key) 
                    { return Convert.ToInt32(GetTagValue(rec, ColumnValue), CultureInfo.InvariantCulture); }
            }
            throw new Exception("Missing key: " + key);
        }

        public static int GetValueByKeyOrZeroInt(List<string> records, string key)
        {
            foreach (string rec in records)
            {
                if (IsTableData(rec) && GetTagValue(rec, ColumnKey) == key)
                { return Convert.ToInt32(GetTagValue(rec, ColumnValue), CultureInfo.InvariantCulture); }
            }
            return 0;
        }

        public static Int64 GetValueByKeyInt8(List<string> records, string key)
        {
            foreach (string rec in records)
            {
                if (IsTableData(rec) && GetTagValue(rec, ColumnKey) == key) 
                    { return Convert.ToInt64(GetTagValue(rec, ColumnValue), CultureInfo.InvariantCulture); }
            }
            throw new Exception("Missing key: " + key);
        }
       
        public static float GetValueByKeyFlt(List<string> records, string key)
        {
            foreach (string rec in records)
            {
                if (IsTableData(rec) && GetTagValue(rec, ColumnKey) == key) 
                    { return Convert.ToSingle(GetTagValue(rec, ColumnValue), CultureInfo.InvariantCulture); }
            }
            throw new Exception("Missing key: " + key);
        }

        public static float GetValueByKeyOrZeroFlt(List<string> records, string key)
        {
            foreach (string rec in records)
            {
                if (IsTableData(rec) && GetTagValue(rec, ColumnKey) == key)
                    { return Convert.ToSingle(GetTagValue(rec, ColumnValue), CultureInfo.InvariantCulture); }
            }
            return 0;
        }

        /// <summary>
        /// A field value cannot contain '&gt;', because the value ends at the first '&gt;' after
        /// its tag.
        /// </summary>
        static string GetTagValue(string rec, string tag)
        {
            // Builds the opening marker, e.g. '<Key:'; in 'Data<Key:count><Value:12>' it is found
            // at index 4.
            int leftIndex = rec.IndexOf(Left + tag + Delim);
            // Skips the '<', the tag and the ':' (tag length plus 2), so for Key the value starts
            // at 4 + 5 = 9.
            leftIndex += tag.Length + 2;
            int rightIndex = rec.IndexOf(Right, leftIndex);
            // The closing '>' sits at 14, giving the 5 characters 'count'; surrounding spaces are
            // trimmed, so '<Key: count >' also yields 'count'.
            return rec.Substring(leftIndex, rightIndex - leftIndex).Trim();
        }
    }
}
