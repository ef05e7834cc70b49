/*
 * One *BOUNDARY data row: node set reference, DOF bit mask and prescribed value.
 */
namespace ZenreNo.Inp.INP
{
    class XBoundaryItem
    {
        internal string NodeSetRef;
        internal int FixCode;
        internal double Value;
    }
}
