/*
 * Record types for boundary conditions, concentrated loads, coordinate systems and body loads,
 * each turning its public fields into one saved text line through DataString. XBCDisp, XCLoad and
 * XDBLoad write comma-separated values, while XCSystem and XDBLoadType write a braced "Key=value;
 * ..." record that AttributeReader can parse. The coordinate system constructors set CSysId to 0,
 * and XCSystem also offers in-place 3-vector normalization and a cross product.
 */
using System;

namespace ZenreNo.Femm.FEMM
{
    public class XBCDisp
    {
        public int Id;
        public int NodId;
        public int CSysId;
        public int NodeFixCode;
        public double Disp;

        public XBCDisp()
        {
            this.CSysId = 0;
        }

        /// <summary>
        /// Example: Id 1, NodId 7, CSysId 0, NodeFixCode 3 and Disp 0.5 give "1,7,0,3,0.5".
        /// </summary>
        public String DataString()
        {
            return NumberFormat.Str(Id) + "," + NumberFormat.Str(NodId) + "," + NumberFormat.Str(CSysId) +
                "," + NumberFormat.Str(NodeFixCode) + "," + NumberFormat.Str(Disp);
        }
    }
    public class XCLoad
    {
        public int Id;
        public int NodId;
        public int CSysId;
        public double[] FVec;

        public XCLoad()
        {
            CSysId = 0;
            // FVec adds three comma-separated values, so each load line has six fields.
            FVec = new double[3] { 0, 0, 0 };
        }
        public String DataString()
        {
            return NumberFormat.Str(Id) + "," + NumberFormat.Str(NodId) + "," + NumberFormat.Str(CSysId) +
                "," + NumberFormat.Str(FVec);
        }
    }
    public class XCSystem
    {
        public int Id;
        public String Name = string.Empty;
        public int CsType = 0;
        /// <summary>
        /// The default axes are the global unit vectors, so a new system equals the global one
        /// until its fields are set.
        /// </summary>
        public double[] Origin = new double[3] { 0, 0, 0 };
        public double[] E1 = new double[3] { 1, 0, 0 }; //novi X
        public double[] E2 = new double[3] { 0, 1, 0 }; //novi Y
        public double[] E3 = new double[3] { 0, 0, 1 };//novi Z

        /// <summary>
        /// The vectors are written with StrF in single precision, and their inner commas are safe
        /// because the pairs are separated by ';'. Example of a default system: "{Id=1; Name=;
        /// Type=0; Origin=0,0,0; E1=1,0,0; E2=0,1,0; E3=0,0,1}".
        /// </summary>
        public string DataString()
        {
            return "{" +
            "Id=" + NumberFormat.Str(Id) +
            "; Name=" + Name +
            "; Type=" + NumberFormat.Str(CsType) +
            "; Origin=" + NumberFormat.StrF(Origin) +
            "; E1=" + NumberFormat.StrF(E1) +
            "; E2=" + NumberFormat.StrF(E2) +
            "; E3=" + NumberFormat.StrF(E3) + "}";
        }

        internal void Vcitaj(string dataline)
        {
            throw new Exception("Metoda še ni implementirana");
        }

        /// <summary>
        /// Scales the array in place to unit length, so (3,4,0) becomes (0.6,0.8,0); a zero vector
        /// is left unchanged instead of dividing by zero.
        /// </summary>
        public static void NormalizeV3(ref double[] vec)
        {
            double n = 0;
            for (int i = 0; i < vec.Length; i++)
            {
                n += vec[i] * vec[i];
            }
            n = Math.Sqrt(n);
            if (n > 0)
            {
                for (int i = 0; i < vec.Length; i++)
                {
                    vec[i] = vec[i] / n;
                }
            }
        }

        /// <summary>
        /// Writes a×b into c, so a=(1,0,0) and b=(0,1,0) give c=(0,0,1). c must be a different
        /// array from a and b, because c[0] is written before a[0] and b[0] are read for c[1].
        /// </summary>
        public static void CrossProductV3(double[] a, double[] b, ref double[] c)
        {
            c[0] = a[1] * b[2] - b[1] * a[2];
            c[1] = a[2] * b[0] - b[2] * a[0];
            c[2] = a[0] * b[1] - b[0] * a[1];
        }
    }
    public class XDBLoad
    {
        public int Id;
        public int TypId;
        public int ElemId;
        public int NodeId;
        public int CSysId;
        public double Value;
        public double[] DVec;
        public double[] Point;

        public XDBLoad()
        {
            CSysId = 0;
            // Both targets start at -1 so DataString can tell which one was set.
            ElemId = -1;
            NodeId = -1;
            Value = 0;
            DVec = new double[3] { 0, 0, 0 };
            Point = new double[3] { 0, 0, 0 };
        }
        public string DataString()
        {
            // If one of the Ids is -1, Max picks the other, so ElemId -1 and NodeId 12 write 12;
            // if both are set, the larger one is written.
            int ie = Math.Max(ElemId, NodeId); //eden od njiju je -1, drug poljubno

            // A positive TypId writes only Id, TypId and the target Id. Otherwise the load carries
            // its own data, giving 11 fields: Id, TypId, target, CSysId, Value, three DVec and
            // three Point values.
            if (TypId > 0)
            {
                return NumberFormat.Str(Id) + "," + NumberFormat.Str(TypId) + "," + NumberFormat.Str(ie);
            }
            return NumberFormat.Str(Id) + "," + NumberFormat.Str(TypId) + "," + NumberFormat.Str(ie) +
                "," + NumberFormat.Str(CSysId) + "," + NumberFormat.Str(Value) + "," + NumberFormat.Str(DVec)
                + "," + NumberFormat.Str(Point);
        }

        public void SetDVec(double x, double y, double z)
        {
            DVec[0] = x;
            DVec[1] = y;
            DVec[2] = z;
        }
    }

    public class XDBLoadType
    {
        /// <summary>
        /// Numbered 1 to 5 from Acc onward; Code below is a plain string that is written as it is.
        /// </summary>
        public enum Codes { Acc = 1, AngVel, AngAcc, Body, NodAcc }
        public int Id;

        public string Code;
        public int CSysId;
        public double Value;
        public double[] DVec; //smer sile
        public double[] Point;

        public XDBLoadType()
        {
            CSysId = 0;
            Point = new double[3] { 0, 0, 0 };
            DVec = new double[3] { 0, 0, 0 };
        }
        /// <summary>
        /// DVec and Point are written at full double precision with Str, unlike the
        /// single-precision vectors of XCSystem.
        /// </summary>
        public String DataString()
        {
            return "{" +
                "Id=" + NumberFormat.Str(Id) +
                "; Code=" + Code +
                "; CSysId=" + NumberFormat.Str(CSysId) +
                "; Value=" + NumberFormat.Str(Value) +
                "; DVec=" + NumberFormat.Str(DVec) +
                "; Point=" + NumberFormat.Str(Point)
                + "}";
        }

        public void SetDVec(double x, double y, double z)
        {
            DVec[0] = x;
            DVec[1] = y;
            DVec[2] = z;
        }

    }
}
