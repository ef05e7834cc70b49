using System;
using System.Linq;
using ZenreNo.Dat.Util;

namespace ZenreNo.Dat.DAT
{
    /// <summary>
    /// Holds one SPC1 record, where one component string applies to every grid listed.
    /// </summary>
    class XSpc1
    {
        // Fields
        private int _SID;
        private string _C; // Component numbers.
        private int[] _G; // Grid ids, up to 7 allowed on the same line

        // Properties
        public int SID { get { return _SID; } }
        public string C { get { return _C; } }
        public int[] G { get { return _G; } }

        // Constructor
        public XSpc1(DataRecord record)
        {
            _SID = record.FieldToInt(1);
            _C = record.Field(2);
            int _;
            // Grid ids start at field 3, and the count of fields consumed is not needed here.
            _G = record.GetGridPoints(3, out _).ToArray();
        }

        /// <summary>
        /// The bit code is UX = 1, UY = 2 and UZ = 4, and rotational digits are ignored. An empty C
        /// throws.
        /// </summary>
        public int GetFemmFixCode()
        {
            int FixCode = 0;
            // Create a fix code number from the displacement constraints
            if (_C != string.Empty)
            {
                if (_C.Contains("1")) { FixCode += 1; }
                if (_C.Contains("2")) { FixCode += 2; }
                if (_C.Contains("3")) { FixCode += 4; }
            }
            else
            {
                throw new Exception("Unknown component number for SPC dataline keyword.");
            }

            return FixCode;
        }

    }
}
