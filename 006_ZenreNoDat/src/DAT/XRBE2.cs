using System;
using System.Linq;
using ZenreNo.Dat.Util;

namespace ZenreNo.Dat.DAT
{
    /// <summary>
    /// Holds one RBE2 record with a dependent DOF code and its connected grids.
    /// </summary>
    class XRbe2
    {
        // Fields
        private int _GN; // Grid point identification number at which the motion at the connected degrees-of-freedom is specified.
        private int _DofCode; // Component numbers, i.e. dof code representing the component displacements of a grid point.
        private int[] _G; // Independent grid point identification numbers. This list shall include all connected grids to this rigid element

        // Properties
        public int GN { get { return _GN; } }
        public int DofCode { get { return _DofCode; } }
        public int[] G { get { return _G; } }

        // Constructor
        public XRbe2(DataRecord record)
        {
            // Field 1 is not read, and the grid is taken from field 2.
            _GN = record.FieldToInt(2);
            _DofCode = GetFemmDofCode(record.Field(3));
            int fieldCount;
            _G = record.GetGridPoints(4, out fieldCount).ToArray();

            // A code above 7 means one of the digits 4 to 6 was present.
            if (_DofCode > 7)
            {
                ImpLog.AddWarning("RBE2 elements with rotational DOFs are not supported. See the documentation for more information.");
            }
            // Warns when the grid list stopped before the last field of the record.
            if (fieldCount < record.NumFields - 1)
            {
                ImpLog.AddWarning("Some RBE2 element data fields were ignored.");
            }            
        }

        /// <summary>
        /// Get the sum code for the DOF components in the model.
        /// </summary>
        /// <param name="dofcodestr">The Nastran DOF components</param>
        /// <returns>FEMM DOF code, i.e. 1 means UX, 2 means UY, 4 means UZ etc. </returns>
        private int GetFemmDofCode(string dofcodestr)
        {
            // The bit code is UX = 1, UY = 2, UZ = 4, RX = 8, RY = 16 and RZ = 32, so "123456"
            // gives 63. An empty string throws.
            int dofCodeX = 0;
            // Create the dof code number from the dof components.
            if (dofcodestr != string.Empty)
            {
                if (dofcodestr.Contains("1")) { dofCodeX += 1; }
                if (dofcodestr.Contains("2")) { dofCodeX += 2; }
                if (dofcodestr.Contains("3")) { dofCodeX += 4; }
                if (dofcodestr.Contains("4")) { dofCodeX += 8; }
                if (dofcodestr.Contains("5")) { dofCodeX += 16; }
                if (dofcodestr.Contains("6")) { dofCodeX += 32; }
            }
            else
            {
                throw new Exception("Unknown component number for RBE2 dataline keyword.");
            }
            return dofCodeX;
        }
    }
}
