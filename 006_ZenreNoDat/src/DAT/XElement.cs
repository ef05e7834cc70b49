/*
 * Common shape of the solid elements stored in Model.Elements: IDs, node list, element type string
 * and a face lookup from two grid IDs.
 */
namespace ZenreNo.Dat.DAT
{
    abstract class XElement
    {
        public abstract int EID { get; }
        public abstract int PID { get; }
        public abstract int NumNodes { get; }
        public abstract int[] Nodes { get; }

        public abstract string FemmElType { get; }

        public abstract int GetFaceIdFromNodeIds(int nodeId1, int nodeId2);
    }
}
