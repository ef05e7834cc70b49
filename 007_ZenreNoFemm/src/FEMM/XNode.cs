/*
 * Stores a node's id and coordinates and exchanges them as the four-field comma line Id, X, Y, Z.
 * It also supplies the bit arithmetic that maps 1-based dof numbers onto an integer fix code.
 * CompareXNodes orders nodes by ascending Id for sorting.
 */
using System.Linq;

namespace ZenreNo.Femm.FEMM
    {
    public class XNode
        {
        public int Id;
        public double X;
        public double Y;
        public double Z;

        public int NodeCsId;


        public XNode()
            {
            this.Z = 0;
            this.NodeCsId = 0;
            }

        // make a deep copy of the node
        public XNode Clone()
            {
            XNode el = new XNode();
            el.Id = this.Id;
            el.X = this.X;
            el.Y = this.Y;
            el.Z = this.Z;
            return el;
            }

        internal void Vcitaj(string dataline)
            {
            // Z is read like the other fields, so every line needs four values; the constructor's
            // Z = 0 applies only to nodes that are not read from a line.
            LineReader lr = new LineReader(dataline);
            this.Id = lr.GetIntValueByInx(0);
            this.X = lr.GetDblValueByInx(1);
            this.Y = lr.GetDblValueByInx(2);
            this.Z = lr.GetDblValueByInx(3);
            }

        // create string from attributes for the working file
        internal string DataString()
            {
            return NumberFormat.Str(this.Id) + "," + NumberFormat.Str(this.X) + "," + NumberFormat.Str(this.Y) + "," + NumberFormat.Str(this.Z);
            }

        /// <summary>
        /// Compares by Id only; equal ids compare as equal.
        /// </summary>
        internal static int CompareXNodes(XNode n1, XNode n2)
            {
            if (n1.Id > n2.Id) return 1;
            if (n1.Id < n2.Id) return -1;
            return 0;
            }

        /// <summary>
        /// Dof idof maps to bit idof-1: code 5 (binary 101) has dofs 1 and 3 set and dof 2 clear.
        /// idof is expected to be at least 1.
        /// </summary>
        public static bool IsDofBitSet(int code, int idof)
            {
            return ((code & (1 << (idof - 1))) != 0);
            }

        /// <summary>
        /// Returns the single-bit mask for one dof, so 3 gives 4. OR several masks together to
        /// build a code, for example 1|2|4 = 7.
        /// </summary>
        public static int NodeFixCodeForDofId(int idof)
            {
            return (1 << (idof - 1));
            }
        }
    }
