/*
 * Describes a load type by coordinate-system id, scalar value and three-component direction.
 * DataString writes it as a braced list of key=value pairs joined by "; ", with Code inserted
 * as-is and the numbers passed through NumberFormat.Str.
 */
namespace ZenreNo.Femm.FEMM
    {
    public class XDSLoadType
        {
        public enum Codes { P = 1, PP = 2, T = 3, TP = 4, RFT = 5 };
        public int Id;
        public string Code;
        public int CSysId;
        public double Value;
        public double[] DVec;

        public XDSLoadType()
            {
            this.CSysId = 0;
            // Three components; Value stays at the default 0 until it is set.
            this.DVec = new double[3];
            }
        public string DataString()
            {
            return "{Id=" + NumberFormat.Str(this.Id) + 
                "; Code=" + this.Code + 
                "; CSysId=" + NumberFormat.Str(this.CSysId) +
                "; Value=" + NumberFormat.Str(this.Value)+ 
                "; DVec=" + NumberFormat.Str(this.DVec) + 
                "}";
            }
        }
    }
