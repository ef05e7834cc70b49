/*
 * Represents one member of a node set: a surface id and a node id. Reading and writing use the
 * same comma line, Id, SurfaceId, NodeId.
 */
using System.Linq;

namespace ZenreNo.Femm.FEMM
    {
    public class XNSetItem
        {
        public int Id;
        public int SurfaceId;
        public int NodeId;
        public float SortValue;

        public XNSetItem() { }

        internal void Vcitaj(string dataline)
            {
            // Fields are read by position; SortValue is not part of the line and is not touched
            // here.
            LineReader lr = new LineReader(dataline);

            this.Id = lr.GetIntValueByInx(0);
            this.SurfaceId = lr.GetIntValueByInx(1);
            this.NodeId = lr.GetIntValueByInx(2);
            }

        // create string from attributes for the working file
        internal string DataString()
            {
            return NumberFormat.Str(this.Id) + "," + NumberFormat.Str(this.SurfaceId) + "," + NumberFormat.Str(this.NodeId);
            }
        }
    }
