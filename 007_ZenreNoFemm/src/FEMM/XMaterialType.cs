/*
 * Holds a material type as an id and a code string, exchanged as a braced attribute list with the
 * keys Id and Code.
 */
using System.Linq;

namespace ZenreNo.Femm.FEMM
    {
    public class XMaterialType
        {
        public int Id;
        public string Code;

        public XMaterialType() 
            {
            // A new instance starts with "Hook". Vcitaj replaces it with the Code attribute, and
            // Clone replaces it with the source's Code.
            this.Code = "Hook";
            }

        // create string from attributes for the working file
        public string DataString()
            {
            return "{Id=" + this.Id + "; Code=" + this.Code + "}";
            }

        // make a deep copy of the entity
        public XMaterialType Clone()
            {
            XMaterialType mt = new XMaterialType();
            mt.Id = this.Id;
            mt.Code = this.Code;
            return mt;
            }

        internal void Vcitaj(string dataline)
            {
            AttributeReader ar = new AttributeReader(dataline);

            this.Id = ar.GetIntValueByKey("Id");
            // Code is taken as the attribute text, without checking it against known values.
            this.Code = ar.GetValueByKey("Code");
            }
        }
    }
