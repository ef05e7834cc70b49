using System;
using System.Linq;
using ZenreNo.Dat.Util;

namespace ZenreNo.Dat.DAT
{
    /// <summary>
    /// Holds one RBE3 record with a reference grid, a DOF code and the grids it reads from.
    /// </summary>
    class XRbe3
    {
        // Fields
        private int _GN; // Grid Ref point identification number
        private int _DofCode; // Component numbers, i.e. dof code representing the component displacements of a grid point.
        private int[] _G; // Reading grids.

        // Properties
        public int GN { get { return _GN; } }
        public int DofCode { get { return _DofCode; } }
        public int[] G { get { return _G; } }

        // Constructor
        public XRbe3(DataRecord record)
        {
            // The reference grid is at field 3, the components at field 4, and the grid list
            // starts at field 7.
            _GN = record.FieldToInt(3);
            _DofCode = GetFemmDofCode(record.Field(4));
            int fieldCount;
            _G = record.GetGridPoints(7, out fieldCount).ToArray();

            // A code above 7 means a rotational component was requested.
            if (_DofCode > 7)
            {
                ImpLog.AddWarning("RBE3 elements with rotational DOFs are not supported. See the documentation for more information.");
            }
            // Warns when the grid list stopped before the last field of the record.
            if (fieldCount < record.NumFields - 1)
            {
                ImpLog.AddWarning("Some RBE3 element data fields were ignored.");
            }
        }

        /// <summary>
        /// Get the sum code for the DOF components in the model.
        /// </summary>
        /// <param name="dofcodestr">The Nastran DOF components</param>
        /// <returns>FEMM DOF code, i.e. 1 means UX, 2 means UY, 4 means UZ etc. </returns>
        private int GetFemmDofCode(string dofcodestr)
        {
            // Same bit code as RBE2, from UX = 1 up to RZ = 32. An empty string throws.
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
