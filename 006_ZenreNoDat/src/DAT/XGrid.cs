using System;
using System.Linq;
using ZenreNo.Dat.Util;

namespace ZenreNo.Dat.DAT
{
    /// <summary>
    /// Holds one grid point, with a fixity code built from the permanent constraint field.
    /// </summary>
    class XGrid
    {
        // Fields
        public int ID;              // Type I: Grid point identification number.
        // Separated real values
        public double X1;          // Type RS : Location of the grid point in coordinate system CD.         
        public double X2;          // Type RS : Location of the grid point in coordinate system CD.         
        public double X3;          // Type RS : Location of the grid point in coordinate system CD.         
        public int CD;             // Type I : Coordinate system for grid point location.
        public int NodeFixCode;

        // Extensions
        // CP - Coordinate system in which the grid point location is defined: Type I,
        // NSID - Superelement number for nodal geometry: Type I

        // Constructor
        public XGrid(DataRecord record)
        {
            NodeFixCode = 0;
            ID = record.FieldToInt(1);
            int CP = record.FieldToInt(2);
            X1 = record.FieldToDbl(3);
            X2 = record.FieldToDbl(4);
            X3 = record.FieldToDbl(5);
            CD = record.FieldToInt(6);
            string PS = record.Field(7);

            int NSID = record.FieldToInt(8);

            // Create a fix code number from the displacement constraints
            if (PS != string.Empty)
            {
                // The bit code is UX = 1, UY = 2 and UZ = 4, so "123" gives 7 and "13" gives 5.
                // Rotational digits are ignored.
                if (PS.Contains("1")) { NodeFixCode += 1; }
                if (PS.Contains("2")) { NodeFixCode += 2; }
                if (PS.Contains("3")) { NodeFixCode += 4; }
            }

            // The early returns mean a grid with a nonzero CP or CD never reaches the NSID check.
            if (CP != 0)
            {
                ImpLog.AddNotSupNoticeEx("Node position in local coordinate system is not yet supported.");
                return;
            }

            if (CD != 0)
            {
                return;
            }

            if (NSID != 0)
            {
                ImpLog.AddNotSupNoticeEx("Nodal superelement referencing is not yet supported.");
            }
        }

        /// <summary>
        /// Orders grids by ascending ID, and equal IDs compare as equal.
        /// </summary>
        internal static int CompareXGrids(XGrid n1, XGrid n2)
        {
            if (n1.ID > n2.ID)
            {
                return 1;
            }
            else if (n1.ID < n2.ID)
            {
                return -1;
            }

            return 0;
        }
    }
}
