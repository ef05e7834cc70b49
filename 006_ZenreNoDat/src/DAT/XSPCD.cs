using System;
using System.Linq;
using ZenreNo.Dat.Util;

namespace ZenreNo.Dat.DAT
{
    /// <summary>
    /// Holds one SPCD record with up to two grid, component and value triples.
    /// </summary>
    class XSpcd
    {
        // Fields
        private int _SID;
        private int _G1; // Grid point
        private string _C1; // Component numbers.
        private double _D1;    // single value
        private int _G2; // Grid point
        private string _C2; // Component numbers, ignored
        private double _D2;

        // Properties
        public int SID { get { return _SID; } }
        public int G1 { get { return _G1; } set { _G1 = value; } } // This could be set if the Coord element is used.
        public string C1 { get { return _C1; } }
        public double D1 { get { return _D1; } }    // single value
        public int G2 { get { return _G2; } set { _G2 = value; } } // This could be set if the Coord element is used.
        public string C2 { get { return _C2; } }
        public double D2 { get { return _D2; } }

        // Constructor
        public XSpcd (DataRecord record)
        {
            _SID = record.FieldToInt(1);
            _G1 = record.FieldToInt(2);
            _C1 = record.Field(3);
            _D1 = record.FieldToDbl(4);
            _G2 = record.FieldToInt(5);
            _C2 = record.Field(6);
            _D2 = record.FieldToDbl(7);
        }

        
        /// <summary>
        /// Throws when C1 is empty.
        /// </summary>
        public int GetC1FemmFixCode()
        {
            return GetFemmFixCode(_C1);
        }

        /// <summary>
        /// Throws when C2 is empty, so an SPCD with only the first triple fails here.
        /// </summary>
        public int GetC2FemmFixCode()
        {
            return GetFemmFixCode(_C2);
        }

        /// <summary>
        /// The bit code is UX = 1, UY = 2 and UZ = 4, and rotational digits 4 to 6 are ignored. An
        /// empty string throws instead of returning 0.
        /// </summary>
        private int GetFemmFixCode(string nodeSpc)
        {
            int FixCode = 0;
            // Create a fix code number from the displacement constraints
            if (nodeSpc != string.Empty)
            {
                if (nodeSpc.Contains("1")) { FixCode += 1; }
                if (nodeSpc.Contains("2")) { FixCode += 2; }
                if (nodeSpc.Contains("3")) { FixCode += 4; }
            }
            else
            {
                throw new Exception("Unknown component number for SPC dataline keyword.");
            }

            return FixCode;
        }

    }
}
