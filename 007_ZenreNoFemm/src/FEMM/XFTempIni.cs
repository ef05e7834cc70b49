/*
 * Holds one node-value pair with the same members and the same three-field comma line (Id, NodId,
 * Value) as XFTemp, as a separate type.
 */
using System.Linq;

namespace ZenreNo.Femm.FEMM
    {
    public class XFTempIni
        {
        public int Id;
        public int NodId;
        public double Value;

        public XFTempIni() { }

        // create string from attributes for working file
        public string DataString()
            {
            return NumberFormat.Str(Id) + "," + NumberFormat.Str(NodId) + "," + NumberFormat.Str(Value);
            }

        /// <summary>
        /// Copies all three fields into a new instance.
        /// </summary>
        public XFTempIni Clone()
            {
            XFTempIni ft = new XFTempIni();
            ft.Id = this.Id;
            ft.NodId = this.NodId;
            ft.Value = this.Value;
            return ft;
            }

        internal void Vcitaj(string dataline)
            {
            // Fields are read by position, so the value must be the third non-empty entry; a
            // shorter line throws.
            LineReader lr = new LineReader(dataline);

            this.Id = lr.GetIntValueByInx(0);
            this.NodId = lr.GetIntValueByInx(1);
            this.Value = lr.GetDblValueByInx(2);
            }
        }
    }
