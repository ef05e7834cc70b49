/*
 * Holds a temperature value tied to one node and exchanges it as the three-field comma line Id,
 * NodId, Value, in the same order when reading and writing.
 */
using System.Linq;

namespace ZenreNo.Femm.FEMM
    {
    public class XFTemp
        {
        public int Id;
        public int NodId;
        public double Value;

        public XFTemp() { }

        // create string from attributes for working file
        public string DataString()
            {
            return NumberFormat.Str(Id) + "," + NumberFormat.Str(NodId) + "," + NumberFormat.Str(Value);
            }

        /// <summary>
        /// Copies all three fields into a new instance.
        /// </summary>
        public XFTemp Clone()
            {
            XFTemp ft = new XFTemp();
            ft.Id = this.Id;
            ft.NodId = this.NodId;
            ft.Value = this.Value;
            return ft;
            }

        internal void Vcitaj(string dataline)
            {
            // Fields are read by position after empty entries are dropped, so a line with fewer
            // than three values throws.
            LineReader lr = new LineReader(dataline);

            this.Id = lr.GetIntValueByInx(0);
            this.NodId = lr.GetIntValueByInx(1);
            this.Value = lr.GetDblValueByInx(2);
            }
        }
    }
