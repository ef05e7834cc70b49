/*
 * Pairs an id with the Plac text and exchanges the pair as a braced attribute list. Vcitaj reads
 * the keys Id and Plac, and DataString writes the same keys, so a written entry reads back with
 * the same values.
 */
using System.Linq;

namespace ZenreNo.Femm.FEMM
    {
    internal class XFTempType
        {
        public int Id;
        public string Plac;

        public XFTempType() { }

        // create string from attributes for the working file
        public string DataString()
            {
            return "{Id=" + NumberFormat.Str(Id) + "; Plac=" + this.Plac + "}";
            }

        /// <summary>
        /// Copies both fields; the copy shares the same Plac string.
        /// </summary>
        public XFTempType Clone()
            {
            XFTempType ft = new XFTempType();
            ft.Id = this.Id;
            ft.Plac = this.Plac;
            return ft;
            }

        internal void Vcitaj(string dataline)
            {
            AttributeReader ar = new AttributeReader(dataline);
            this.Id = ar.GetIntValueByKey("Id");
            this.Plac = ar.GetValueByKey("Plac");
            }
        }
    }
