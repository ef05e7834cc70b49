/*
 * Splits one comma-separated data line once and hands out its fields by index. Each field is
 * converted with the invariant culture, so decimals use a point and cannot clash with the comma
 * separator.
 */
using System;
using System.Globalization;

namespace ZenreNo.Femm
    {
    class LineReader
        {
        private static char DataSeparator = ',';
        private static char[] Separators = new char[] { DataSeparator };
        private string[] lineSplit;

        internal LineReader(string dataline)
            {
            // RemoveEmptyEntries drops empty fields, so "1,,2" yields two fields and every later
            // index shifts. An index past the end throws.
            this.lineSplit = dataline.Split(Separators, StringSplitOptions.RemoveEmptyEntries);
            }

        internal int NumberOfData()
            {
            return (this.lineSplit.Length);
            }

        internal string GetStrValueByInx(int inx)
            {
            return (this.lineSplit[inx]);
            }

        internal int GetIntValueByInx(int inx)
            {
            // Text that is not an integer makes Convert throw a FormatException.
            return Convert.ToInt32(this.lineSplit[inx], CultureInfo.InvariantCulture);
            }

        internal float GetFltValueByInx(int inx)
            {
            return Convert.ToSingle(this.lineSplit[inx], CultureInfo.InvariantCulture);
            }

        internal double GetDblValueByInx(int inx)
            {
            return Convert.ToDouble(this.lineSplit[inx], CultureInfo.InvariantCulture);
            }
        }
    }
