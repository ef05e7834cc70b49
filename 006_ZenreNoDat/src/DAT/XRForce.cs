using System;
using System.Collections.Generic;
using System.Linq;
using ZenreNo.Dat.Util;

namespace ZenreNo.Dat.DAT
{
    /// <summary>
    /// Holds one RFORCE record, with the rotation axis reduced to a unit vector and its length
    /// moved into both A and RACC.
    /// </summary>
    class XRforce
    {
        // Fields
        private int _SID;
        private int _G;
        private int _CID;
        private double _A;  // magnitude factor for A1 AA, A2, A3 and RACC.
        private double _R1;
        private double _R2;
        private double _R3; // Magnitude of the angular velocity = sqrt(R1^2 + R2^2 + R3^2)
        private int _METHOD;
        private double _RACC;    // angular acceleration
        private int _MB; // iteration from basic coordinate sys. to local coordinate sys., default = 0

        // Properties
        public int SID { get { return _SID; } }
        public int G { get { return _G; } set { _G = value; } } // This could be set if the Coord element is used.
        public int CID { get { return _CID; } }
        public double A { get { return _A; } }
        public double R1 { get { return _R1; } }
        public double R2 { get { return _R2; } }
        public double R3 { get { return _R3; } }
        public int METHOD { get { return _METHOD; } } // The method for computing grid W2 (angular velocity)
        public double RACC { get { return _RACC; } }
        public int MB { get { return _MB; } }

        // Constructor
        public XRforce(DataRecord record)
        {
            _SID = record.FieldToInt(1);
            _G = record.FieldToInt(2);  // point.
            _CID = record.FieldToInt(3);
            _A = record.FieldToDbl(4);  // magnitude factor
            _R1 = record.FieldToDbl(5);
            _R2 = record.FieldToDbl(6);
            _R3 = record.FieldToDbl(7);
            _METHOD = record.FieldToInt(8);
            _RACC = record.FieldToDbl(9);

            // MB is read only when the record reaches field 10, and otherwise it keeps the default
            // of 0.
            if (record.NumFields >= 11)
            {
                _MB = record.FieldToInt(10);
            }

            // Normalize the direction vector.
            Vec3D direction = new Vec3D(_R1, _R2, _R3);
            // The axis length scales both the angular velocity factor A and the angular
            // acceleration RACC. For example, axis (2, 0, 0) with A = 5 and RACC = 1 becomes (1,
            // 0, 0) with A = 10 and RACC = 2.
            double length = direction.Normalize();
            _R1 = direction.x;
            _R2 = direction.y;
            _R3 = direction.z;
            _A *= length;
            _RACC *= length;
        }

        /// <summary>
        /// Checks whether the RFORCE load definition has problems that means the data has to be checked.
        /// </summary>
        private void CheckData()
        {
            // Notice 2512 - non-default MB value, unsupported by PTImporter
            if (_MB != 0)
            {
                ImpLog.AddNotSupNoticeEx("RFORCE: The non-default MB setting.");
            }

            // Notice 2508 - externally made acceleration field local coordinate system.
            if (_CID > 0)
            {
                ImpLog.AddNotSupNoticeEx("RFORCE: Use of local coordinate system.");
            }
        }

        /// <summary>
        /// Gets the normalized rotation orientation vector in WCS, which is the axis vector around which the rotation happens.
        /// </summary>
        /// <param name="systems">The coordinate systems in the FEM model.</param>
        /// <returns>The direction vector in WCS.</returns>
        public Vec3D GetDirectionVectorInWCS(Dictionary<int, XCSystem> systems)
        {
            // Logs the notices on every call, so repeated calls repeat them.
            CheckData();

            // The systems argument is not read, so the axis is returned exactly as stored from the
            // record.
            Vec3D directioninWCS = new Vec3D(_R1, _R2, _R3);

            return directioninWCS;
        }

        /// <summary>
        /// Gets the FEMM angular velocity field textcode.
        /// </summary>
        /// <returns>The code string without new line characters.</returns>
        public string GetFEMMCodeA()
        {
            return "AngVel";
        }

        /// <summary>
        /// Gets the FEMM angular acceleration field textcode.
        /// </summary>
        /// <returns>The code string without new line characters.</returns>
        public string GetFEMMCodeRACC()
        {
            return "AngAcc";
        }
    }
}
