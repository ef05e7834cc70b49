/*
 * Describes a material by id, type id, name and six numeric properties, and exchanges it as a
 * braced list of key=value pairs. The constructor defaults match the fallback strings Vcitaj
 * passes for the four optional keys: YHarden is 0.001 and the others are 0. Clone returns a
 * separate instance whose name is normalised.
 */
using System;
using System.Linq;

namespace ZenreNo.Femm.FEMM
    {
    public class XMaterial
        {
        public int Id;
        public int TypId;

        public string Name;
        public double ElaM;
        public double PoissR;
        public double MasDen;
        public double YStress;
        public double YHarden;
        public double ThExp;

        public XMaterial()
            {
            // TypId 1 is the default until Vcitaj reads the TypId attribute.
            this.TypId = 1;
            this.Name = String.Empty;
            this.ElaM = 0;
            this.PoissR = 0;
            this.MasDen = 0;
            this.YStress = 0;
            this.YHarden = 0.001;
            this.ThExp = 0;
            }

        // make a deep copy of the entity
        public XMaterial Clone()
            {
            XMaterial mat = new XMaterial();
            mat.Id = this.Id;
            mat.TypId = this.TypId;
            // The copy's name is upper-cased with the invariant culture and trimmed, so " steel "
            // becomes "STEEL" and the copy's Name can differ from the original's.
            mat.Name = this.Name.ToUpperInvariant().Trim();
            mat.ElaM = this.ElaM;
            mat.PoissR = this.PoissR;
            mat.MasDen = this.MasDen;
            mat.YStress = this.YStress;
            mat.YHarden = this.YHarden;
            mat.ThExp = this.ThExp;
            return mat;
            }

        internal void Vcitaj(string dataline)
            {
            AttributeReader ar = new AttributeReader(dataline);

            // Id, TypId, Name, ElaM and PoissR are read without a fallback argument; only MasDen,
            // YStress, YHarden and ThExp pass one.
            this.Id = ar.GetIntValueByKey("Id");
            this.TypId = ar.GetIntValueByKey("TypId");
            this.Name = ar.GetValueByKey("Name");
            this.ElaM = ar.GetDblValueByKey("ElaM");
            this.PoissR = ar.GetDblValueByKey("PoissR");
            this.MasDen = ar.GetDblValueByKey("MasDen", "0");
            this.YStress = ar.GetDblValueByKey("YStress", "0");
            this.YHarden = ar.GetDblValueByKey("YHarden", "0.001");
            this.ThExp = ar.GetDblValueByKey("ThExp", "0");
            }

        // create string from attributes for the working file
        public string DataString()
            {
            // The ids are written with Str and every double with StrF; Name is inserted as read.
            return "{Id=" + NumberFormat.Str(this.Id) +
                "; TypId=" + NumberFormat.Str(this.TypId) +
                "; Name=" + this.Name +
                "; ElaM=" + NumberFormat.StrF(this.ElaM) +
                "; PoissR=" + NumberFormat.StrF(this.PoissR) +
                "; MasDen=" + NumberFormat.StrF(this.MasDen) +
                "; YStress=" + NumberFormat.StrF(this.YStress) +
                "; YHarden=" + NumberFormat.StrF(this.YHarden) +
                "; ThExp=" + NumberFormat.StrF(this.ThExp) +
                "}";
            }
        }
    }
