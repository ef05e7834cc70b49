/*
 * Represents one member of a face set: a surface id paired with an element and one of that
 * element's faces. It exchanges the four fields Id, SurfaceId, ElemId, EFaceId as a comma line in
 * the same order both ways, so a written line reads back into equal values.
 */
using System.Linq;

namespace ZenreNo.Femm.FEMM
    {
    public class XEFaceSetItem
        {
        public int Id;
        public int SurfaceId;
        public int ElemId;
        public int EFaceId;
        public float SortValue;

        public XEFaceSetItem() { }

        internal void Vcitaj(string dataline)
            {
            // Fields are taken by position after LineReader drops empty entries, so a line with
            // fewer than four values throws. SortValue is not part of the line.
            LineReader lr = new LineReader(dataline);

            this.Id = lr.GetIntValueByInx(0);
            this.SurfaceId = lr.GetIntValueByInx(1);
            this.ElemId = lr.GetIntValueByInx(2);
            this.EFaceId = lr.GetIntValueByInx(3);
            }

        // create string from attributes for the working file
        internal string DataString()
            {
            return NumberFormat.Str(this.Id) + "," + NumberFormat.Str(this.SurfaceId) + "," + NumberFormat.Str(this.ElemId) + "," + NumberFormat.Str(this.EFaceId);
            }
        }
    }
