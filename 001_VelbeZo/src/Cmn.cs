/*
 * Reads required or optional values from the lines of a plain key=value configuration file, and
 * formats the local time for log lines and the service identity string. A line matches when its
 * trimmed text starts with the key, so the first matching line decides the value.
 */
using System;


namespace VelbeZo
{
    class Cmn
    {
        /// <summary>
        /// Returns the trimmed text after the first '=' on the first matching line. For example, "
        /// SvcPort = 8080 " gives "8080". A matching line throws if it has no '=', starts with '=',
        /// or has nothing after it. If no line matches, this overload throws as well.
        /// </summary>
        public static string PreveriBeriKey(string[] vrstice, string key)
        {
            string val = String.Empty;

            foreach (string s in vrstice)
            {
                string ts = s.Trim();
                if (ts.StartsWith(key))
                {
                    int idx = ts.IndexOf("=");
                    if (idx < 1 || idx + 2 > ts.Length) throw new Exception("Bad configuration file at key: " + key);
                    string sval = (ts.Substring(idx + 1)).Trim();
                    if (sval.Length == 0) throw new Exception("Bad configuration file at key: " + key);
                    val = sval;
                    break;
                }
            }

            if (val == String.Empty) throw new Exception("Bad configuration file. Missing key: " + key);

            return val;
        }



        /// <summary>
        /// Works the same way, but returns defaultvalue when no line starts with the key. A
        /// matching line that is malformed still throws instead of falling back to the default.
        /// </summary>
        public static string PreveriBeriKey(string[] vrstice, string key, string defaultvalue)
        {
            string val = String.Empty;

            foreach (string s in vrstice)
            {
                string ts = s.Trim();
                if (ts.StartsWith(key))
                {
                    int idx = ts.IndexOf("=");
                    if (idx < 1 || idx + 2 > ts.Length) throw new Exception("Bad configuration file at key: " + key);
                    string sval = (ts.Substring(idx + 1)).Trim();
                    if (sval.Length == 0) throw new Exception("Bad configuration file at key: " + key);
                    val = sval;
                    break;
                }
            }

            if (val == String.Empty) return defaultvalue;

            return val;
        }


        /// <summary>
        /// Uses local time in a fixed 24-hour, sortable form, such as "2000-01-31 13:05:09".
        /// </summary>
        public static string DatumUra()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }


    }

}
