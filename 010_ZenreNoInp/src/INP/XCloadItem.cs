/*
 * A *CLOAD data row; IsMatchTo treats two rows as the same target when set reference and DOF
 * agree, whatever their values.
 */
namespace ZenreNo.Inp.INP
{
    class XCloadItem
    {
        internal string NodeSetRef;
        internal int DofId;
        internal double Value;

        internal bool IsMatchTo(XCloadItem cli)
        {
            return ((NodeSetRef == cli.NodeSetRef) && (DofId == cli.DofId));
        }
    }
}
