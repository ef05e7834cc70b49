/*
 * Splits one text line into key=value pairs and returns values by key, either as strings or parsed
 * with the invariant culture. The constructor keeps only the text between the first '{' and the
 * first '}' when both exist in that order, and otherwise the whole line. It splits that text on
 * ';' and strips every space from each piece, so "#SEFaces {Num=4; MaxSurfaceId=3}  // Inx" yields
 * "Num=4" and "MaxSurfaceId=3", and the trailing comment is dropped. Each lookup then scans these
 * pieces in order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ZenreNo.Femm
{
    /// <summary>
    /// Parses one attribute line of "key=value" pairs separated by ';'. Used to read header lines
    /// such as "#SEFaces {...}" back from saved files.
    /// </summary>
    class AttributeReader
    {
        /// <summary>
        /// Pairs in line order, each already free of spaces; a value keeps any '=' that comes after
        /// the first one.
        /// </summary>
        private List<String> attribList;


        private static char[] Separators = new char[] { ';' };

        internal AttributeReader(string dataline)
        {
            attribList = new List<string>();
            int zav1 = dataline.IndexOf("{");
            int zav2 = dataline.IndexOf("}");
            string[] sitems;
            // If there are no braces, or the first '}' comes before the first '{', the whole line
            // is split, header tag included.
            if ((zav1 >= 0) & (zav2 > zav1))
            {
                //obdelajmo znotraj zaviti oklepaj
                sitems = dataline.Substring(zav1 + 1, zav2 - zav1 - 1).Split(Separators, StringSplitOptions.RemoveEmptyEntries);
                foreach (string item in sitems)
                {
                    // All spaces are removed, not only the outer ones, so a value written as "My
                    // model" is read back as "Mymodel".
                    attribList.Add(item.Trim().Replace(" ", String.Empty));
                }
            }
            else
            {
                sitems = dataline.Split(Separators, StringSplitOptions.RemoveEmptyEntries);
                foreach (string item in sitems)
                {
                    attribList.Add(item.Trim().Replace(" ", String.Empty));
                }
            }

        }

        /// <summary>
        /// Matches by the prefix "key=", so key "Num" finds "Num=4" but not "NumX=1"; a key counts
        /// as present only when '=' follows it directly.
        /// </summary>
        internal bool HasKey(string key)
        {
            foreach (string pair in attribList)
            {
                if (pair.StartsWith(key + "="))
                {
                    return true;
                }
            }
            return false;

        }

        /// <summary>
        /// With duplicate keys the first pair wins. The value is everything after the first '=', so
        /// "A=b=c" gives "b=c". A missing key throws a plain Exception that names the key.
        /// </summary>
        internal string GetValueByKey(string key)
        {
            foreach (string pair in this.attribList)
            {
                if (pair.StartsWith(key + "="))
                {
                    int ist = pair.IndexOf("=");
                    return pair.Substring(ist + 1).Trim();
                }
            }
            throw new Exception("Missing attribute key: " + key);
        }

        /// <summary>
        /// Same lookup, but a missing key returns defvalue instead of throwing.
        /// </summary>
        internal string GetValueByKey(string key, string defvalue)
        {
            foreach (string pair in this.attribList)
            {
                if (pair.StartsWith(key + "="))
                {
                    int ist = pair.IndexOf("=");
                    return pair.Substring(ist + 1).Trim();
                }
            }
            return defvalue;
         
        }

        internal int GetIntValueByKey(string key)
        {
            string mdata = GetValueByKey(key);
            return System.Convert.ToInt32(mdata, (IFormatProvider)CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The default is a string and goes through the same parse, so GetIntValueByKey("Num", "0")
        /// gives 0 when Num is absent, and a non-numeric default throws a FormatException.
        /// </summary>
        internal int GetIntValueByKey(string key, string defvalue)
        {
            string mdata = GetValueByKey(key, defvalue);
            return System.Convert.ToInt32(mdata, (IFormatProvider)CultureInfo.InvariantCulture);
        }

        internal long GetLongValueByKey(string key)
        {
            string mdata = GetValueByKey(key);
            return System.Convert.ToInt64(mdata, (IFormatProvider)CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Parsing with the invariant culture matches the '.' decimal point that NumberFormat
        /// writes, whatever the machine's locale.
        /// </summary>
        internal double GetDblValueByKey(string key)
        {
            string mdata = GetValueByKey(key);
            return System.Convert.ToDouble(mdata, (IFormatProvider)CultureInfo.InvariantCulture);
        }
        internal float GetFltValueByKey(string key, string defvalue)
        {
            string mdata = GetValueByKey(key, defvalue);
            return System.Convert.ToSingle(mdata, (IFormatProvider)CultureInfo.InvariantCulture);
        }

        internal double GetDblValueByKey(string key, string defvalue)
        {
            string mdata = GetValueByKey(key, defvalue);
            return System.Convert.ToDouble(mdata, (IFormatProvider)CultureInfo.InvariantCulture);
        }

    }
}
