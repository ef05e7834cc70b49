using System;
using System.Collections.Generic;
using System.Linq;
using ZenreNo.Dat.Util;

namespace ZenreNo.Dat.DAT
{
    /// <summary>
    /// Holds one ACCEL1 record, with the direction reduced to a unit vector and its length moved
    /// into the scale factor.
    /// </summary>
    class XAccel1
    {
        // Fields
        private int _SID;
        private int _CID;
        private double _A;  // scale factor
        private double _N1; // vector direction x
        private double _N2; // vector direction y
        private double _N3; // vector direction z

        private int[] _gridIds;

        // Properties
        public int SID { get { return _SID; } }
        public int CID { get { return _CID; } }
        public double A { get { return _A; } }
        public double N1 { get { return _N1; } }
        public double N2 { get { return _N2; } }
        public double N3 { get { return _N3; } }
        public int[] GridIds { get { return _gridIds; } }

        // Constructor
        public XAccel1(DataRecord record)
        {
            _SID = record.FieldToInt(1);
            _CID = record.FieldToInt(2);
            _A = record.FieldToDbl(3);
            _N1 = record.FieldToDbl(4);
            _N2 = record.FieldToDbl(5);
            _N3 = record.FieldToDbl(6);

            // Read the grid point ids
            int _;  // unused
            // Grid ids start at field 9, and the count of fields consumed is not needed here.
            _gridIds = record.GetGridPoints(9, out _).ToArray();

            // Normalize the direction vector.
            Vec3D direction = new Vec3D(_N1, _N2, _N3);
            // Normalize returns the original length, which is folded into A so that A times the
            // unit vector still equals the input. For example, direction (0, 3, 4) with A = 2
            // becomes (0, 0.6, 0.8) with A = 10.
            double length = direction.Normalize();
            _N1 = direction.x;
            _N2 = direction.y;
            _N3 = direction.z;
            _A *= length;
        }

        /// <summary>
        /// Checks whether the ACCEL1 load definition has problems that means the data has to be checked.
        /// </summary>
        private void CheckData()
        {
            // Notice 2508 - externally made acceleration field local coordinate system.
            if (_CID > 0)
            {
                ImpLog.AddNotSupNoticeEx("ACCEL1: Use of local coordinate system.");
            }
        }

        /// <summary>
        /// Gets the normalized direction vector in WCS for the acceleration field.
        /// </summary>
        /// <param name="systems">The coordinate systems in the FEM model.</param>
        /// <returns>The direction vector in WCS.</returns>
        public Vec3D GetDirectionVectorInWCS(Dictionary<int, XCSystem> systems)
        {
            // Logs the notices on every call, so each caller that asks for the direction adds them
            // again.
            CheckData();

            // The systems argument is not read, so a vector given in a local CID is returned
            // unchanged and only the notice marks it.
            Vec3D directioninWCS = new Vec3D(_N1, _N2, _N3);

            return directioninWCS;
        }

        /// <summary>
        /// Gets the FEMM acceleration field textcode.
        /// </summary>
        /// <returns>The code string without new line characters.</returns>
        public string GetFEMMCode()
        {
            return "NodAcc";
        }
    }
}
