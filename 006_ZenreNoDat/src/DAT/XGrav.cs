using System;
using System.Collections.Generic;
using System.Linq;
using ZenreNo.Dat.Util;

namespace ZenreNo.Dat.DAT
{
    /// <summary>
    /// Holds one GRAV record, with the direction reduced to a unit vector and its length moved into
    /// the scale factor.
    /// </summary>
    class XGrav
    {
        // Fields
        private int _SID;
        private int _CID;
        private double _A;  // scale factor
        private double _N1; // vector direction x
        private double _N2; // vector direction y
        private double _N3; // vector direction z
        private int _MB; // iteration from basic coordinate sys. to local coordinate sys., default = 0

        // Properties
        public int SID { get { return _SID; } }
        public int CID { get { return _CID; } }
        public double A { get { return _A; } }
        public double N1 { get { return _N1; } }
        public double N2 { get { return _N2; } }
        public double N3 { get { return _N3; } }
        public int MB { get { return _MB; } }

        // Constructor
        public XGrav (DataRecord record)
        {
            _SID = record.FieldToInt(1);
            _CID = record.FieldToInt(2);
            _A = record.FieldToDbl(3);
            _N1 = record.FieldToDbl(4);
            _N2 = record.FieldToDbl(5);
            _N3 = record.FieldToDbl(6);
            _MB = record.FieldToInt(7);

            // Normalize the direction vector.
            Vec3D direction = new Vec3D(_N1, _N2, _N3);
            // The returned length is folded into A so that the product of A and the direction is
            // kept. For example, (0, 0, -9.81) with A = 1 becomes (0, 0, -1) with A = 9.81.
            double length = direction.Normalize();
            _N1 = direction.x;
            _N2 = direction.y;
            _N3 = direction.z;
            _A *= length;
        }

        /// <summary>
        /// Checks whether the GRAV load definition has problems that means the data has to be checked.
        /// </summary>
        private void CheckData()
        {
            // Notice 2512 - non-default MB value, unsupported by PTImporter
            if (_MB != 0)
            {
                ImpLog.AddNotSupNoticeEx("GRAV: The non-default MB setting.");
            }

            // Notice 2508 - externally made acceleration field local coordinate system.
            if (_CID > 0)
            {
                ImpLog.AddNotSupNoticeEx("GRAV: Use of local coordinate system.");
            }
        }

        /// <summary>
        /// Gets the normalized direction vector in WCS for the GRAV defined acceleration field.
        /// </summary>
        /// <param name="systems">The coordinate systems in the FEM model.</param>
        /// <returns>The direction vector in WCS.</returns>
        public Vec3D GetDirectionVectorInWCS(Dictionary<int, XCSystem> systems)
        {
            // Logs the MB and CID notices on every call.
            CheckData();

            // The systems argument is not read, so the vector is returned in the frame the record
            // gave.
            Vec3D directioninWCS = new Vec3D(_N1, _N2, _N3);

            return directioninWCS;
        }

        /// <summary>
        /// Gets the FEMM acceleration field textcode.
        /// </summary>
        /// <returns>The code string without new line characters.</returns>
        public string GetFEMMCode()
        {
            return "Acc";
        }
    }
}
