/*
 * Holds one load applied to an element face and writes it as a comma-separated line for the
 * working file. TypId decides how long that line is: a positive value gives only the identifying
 * fields, and otherwise the load's own coordinate system, value and direction follow them.
 */
using System.Linq;

namespace ZenreNo.Femm.FEMM
    {
    public class XDSLoad
        {
        public int Id;
        public int TypId;

        public int ElemId; // element id
        public int FaceId; // element face id
        public int CSysId;
        public double Value;
        /// <summary>
        /// Three-component vector, allocated by the constructor and written by NumberFormat.Str as
        /// one trailing part of the line.
        /// </summary>
        public double[] DVec;

        public XDSLoad()
            {
            this.CSysId = 0;
            this.Value = 0;
            this.Value = 0;
            this.DVec = new double[3];
            }

        // create string from properties for working file
        public string DataString()
            {
            // In both branches the first four fields are always Id, TypId, ElemId, FaceId, in that
            // order. CSysId, Value and DVec come after them only when TypId is zero or negative.
            if(this.TypId > 0)
                {
                return NumberFormat.Str(this.Id) + "," + NumberFormat.Str(this.TypId) + "," + NumberFormat.Str(this.ElemId) + "," + NumberFormat.Str(this.FaceId);
                }
            else
                {
                return NumberFormat.Str(this.Id) + "," + NumberFormat.Str(this.TypId) + "," + NumberFormat.Str(this.ElemId) + "," + NumberFormat.Str(this.FaceId) + "," + NumberFormat.Str(this.CSysId) + "," + NumberFormat.Str(this.Value) + "," + NumberFormat.Str(this.DVec);
                }
            }
        }
    }
