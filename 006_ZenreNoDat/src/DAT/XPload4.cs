using System;
using System.Collections.Generic;
using ZenreNo.Dat.Util;

namespace ZenreNo.Dat.DAT
{
    /// <summary>
    /// Holds one PLOAD4 record. Only the form that names a single element is read, and the pressure
    /// is stored as the constant P1.
    /// </summary>
    class XPload4
    {
        // Fields
        private int _SID;
        private int _EID; // TRI or QUAD element to which the pressure is applied.
        private int _EID1; // Not used
        private int _EID2; // Not used
        private double _P1; // Geometry dependent load intensity
        private double _P2; // Geometry dependent load intensity. Not used
        private double _P3; // Geometry dependent load intensity. Not used
        private double _P4; // Geometry dependent load intensity. Not used
        private int _G1; // Corner of the triangle
        private int _G34; // Corner at the TRI or the opposit corner to the triangle corner on QUAD
        private string _THRU;
        private int _CID;
        private double _N1; // Vector using for the CID to define the load direction vector
        private double _N2;
        private double _N3;

        // Helpers
        private bool isTraction; // false=Pressure, true=Traction
        private bool notSupported;

        // Properties
        public int SID { get { return _SID; } }
        public int EID { get { return _EID; } }
        public double P1 { get { return _P1; } }
        public int G1 { get { return _G1; } set { _G1 = value; } } // This could be set if the Coord element is used.
        public int G34 { get { return _G34; } set { _G34 = value; } }
        public int CID { get { return _CID; } }
        public double N1 { get { return _N1; } }
        public double N2 { get { return _N2; } }
        public double N3 { get { return _N3; } }

        // Constructor
        public XPload4 (DataRecord record)
        {
            isTraction = false;

            // The THRU form, or a record ending before field 7, is logged as an error, and every
            // field then stays at its default.
            if (record.NumFields > 7 && record.Field(7) != "THRU")    // If the "THRU" variant then EID2 will come instead of G1
            {
                _SID = record.FieldToInt(1);
                _EID = record.FieldToInt(2);
                _P1 = record.FieldToDbl(3);
                _P2 = record.FieldToDbl(4);
                _P3 = record.FieldToDbl(5);
                _P4 = record.FieldToDbl(6);
                _G1 = record.FieldToInt(7);
                _G34 = record.FieldToInt(8);

                // CID and N1 to N3 are read only when the record goes beyond field 10. Otherwise
                // the load stays a normal pressure.
                if (record.NumFields > 10)
                {
                    _CID = record.FieldToInt(9);
                    _N1 = record.FieldToDbl(10);
                    _N2 = record.FieldToDbl(11);
                    _N3 = record.FieldToDbl(12);

                    // Any nonzero component of the direction vector turns the load into traction,
                    // and an all-zero vector keeps it as pressure.
                    if (_N1 != 0 || _N2 != 0 || _N3 != 0)
                    {
                        isTraction = true;
                    }

                    Vec3D direction = new Vec3D(_N1, _N2, _N3);
                    // Only the direction is kept here. The length is thrown away because P1 is
                    // taken as the load intensity.
                    direction.Normalize();
                    _N1 = direction.x;
                    _N2 = direction.y;
                    _N3 = direction.z;
                }
            }
            else
            {
                ImpLog.AddErrorEx("The alternative form of the PLOAD4 record is not supported.");
            }

            notSupported = false;

            // A corner value that is present and differs from P1 marks the load as non-constant. A
            // blank corner value is treated as equal to P1.
            if (record.FieldNotEmpty(4) && _P2 != _P1)
            {
                notSupported = true;
            }

            if (record.FieldNotEmpty(5) && _P3 != _P1)
            {
                notSupported = true;
            }

            if (record.FieldNotEmpty(6) && _P4 != _P1)
            {
                notSupported = true;
            }
        }

        private void CheckData()
        {
            // Notice 2425 - non-constant load value
            if (notSupported)
            {
                ImpLog.AddNotSupNoticeEx("PLOAD4: Non-constant element surface load.");
            }

            // Notice 2508 - local coordinate system.
            if (_CID > 0)
            {
                ImpLog.AddNotSupNoticeEx("PLOAD4: Use of local coordinate system.");
            }
        }

        /// <summary>
        /// Gets the load direction normalized vector in WCS.
        /// </summary>
        /// <param name="systems">The coordinate systems in the FEM model.</param>
        /// <returns>The direction vector in WCS.</returns>
        public Vec3D GetDirectionVectorInWCS(Dictionary<int, XCSystem> systems)
        {
            // The notices are logged on every call, and the systems argument is not read.
            CheckData();

            Vec3D directioninWCS = new Vec3D(_N1, _N2, _N3);
            
            return directioninWCS;
        }

        /// <summary>
        /// Gets the FEMM load type integer code.
        /// </summary>
        /// <returns>1 when normal surface load; 3 when surface tranction load.</returns>
        public int GetFEMMIntCode()
        {
            if (isTraction)
            {
                return 3;
            }
            else
            {
                return 1;
            }
        }
    }
}
