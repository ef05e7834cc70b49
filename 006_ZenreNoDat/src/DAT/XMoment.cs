/*
 * Holds a MOMENT bulk entry as a load set ID, a grid, a coordinate system, a magnitude and
 * direction components.
 */
using ZenreNo.Dat.Util;
using System;
using System.Collections.Generic;

namespace ZenreNo.Dat.DAT
{
    /// <summary>
    /// Class representing NASTRAN MOMENT
    /// </summary>
    class XMoment
    {
        //MOMENT              1       2       0      1.0       0.      1.      0. 
        private int _SID;
        private int _G;
        private int _CID;
        private double _M;
        private double _N1;
        private double _N2;
        private double _N3;

        public int SID { get { return _SID; } }
        public int G { get { return _G; } set { _G = value; } }
        public int CID { get { return _CID; } }
        public double F { get { return _M; } }
        public double N1 { get { return _N1; } }
        public double N2 { get { return _N2; } }
        public double N3 { get { return _N3; } }

        public XMoment(DataRecord record)
        {
            _SID = record.FieldToInt(1);
            _G = record.FieldToInt(2);
            _CID = record.FieldToInt(3);
            _M = record.FieldToDbl(4);
            _N1 = record.FieldToDbl(5);
            _N2 = record.FieldToDbl(6);
            _N3 = record.FieldToDbl(7);

            // The direction is replaced by its normalized components and the magnitude is
            // multiplied by what Normalize returns. When that value is the vector's length, M 2
            // with N (0, 3, 4) becomes M 10 with N (0, 0.6, 0.8).
            Vec3D vector = new Vec3D(_N1, _N2, _N3);
            double m = vector.Normalize();
            _N1 = vector.x;
            _N2 = vector.y;
            _N3 = vector.z;
            _M *= m;
        }
        private void CheckData()
        {
            if (_CID > 0)
            {
                ImpLog.AddNotSupNoticeEx("MOMENT: Use of local coordinate system.");
            }
        }

        /// <summary>
        /// Returns the stored components without using systems; a positive CID only produces a
        /// not-supported notice from CheckData.
        /// </summary>
        public Vec3D GetDirectionVectorInWCS(Dictionary<int, XCSystem> systems)
        {
            CheckData();
            Vec3D v = new Vec3D(_N1, _N2, _N3);
            return v;
        }
    }
}
