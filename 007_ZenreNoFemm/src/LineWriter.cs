/*
 * Builds one comma-separated line in a reusable buffer. Ini clears the buffer and writes the first
 * field, each Append adds a comma and one more field, and Text returns the line so far. Numbers
 * use the invariant culture so that LineReader can parse them: Ini(5), Append(2), Append(1.5)
 * gives "5,2,1.5".
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace ZenreNo.Femm
    {
    class LineWriter
        {
        StringBuilder sb = new StringBuilder(128);

        internal LineWriter() { }
        
        internal void Ini(int i)
            {
            this.sb.Clear();
            this.sb.Append(Convert.ToString(i, CultureInfo.InvariantCulture));
            }

        internal void Ini(double d)
            {
            this.sb.Clear();
            this.sb.Append(Convert.ToString(d, CultureInfo.InvariantCulture));
            }

        internal void Append(int i)
            {
            this.sb.Append("," + Convert.ToString(i, CultureInfo.InvariantCulture));
            }

        internal void Append(double d)
            {
            this.sb.Append("," + Convert.ToString(d, CultureInfo.InvariantCulture));
            }

        /// <summary>
        /// Text leaves the buffer as it is, so calling Append without a new Ini extends the same
        /// line.
        /// </summary>
        internal string Text()
            {
            return (this.sb.ToString());
            }
        }
    }
