using System.Linq;

namespace ZenreNo.Femm.FEMM
    {
    public class XRBar
        {
        public int Id;
        public int DofCode; // binary: 1-u1; 2-u2; 4-u3; 7-u1u2u3; ...

        public int MasterId; // master node id
        public int SlaveId; // slave node id

        public XRBar() { }

        // create string from attributes for working file
        internal string DataString()
            {
            // Field order is id, DOF mask, master, slave; DofCode is written as its integer, e.g.
            // 7 for u1u2u3.
            return NumberFormat.Str(this.Id) + "," + NumberFormat.Str(this.DofCode) + "," + NumberFormat.Str(this.MasterId) + "," + NumberFormat.Str(this.SlaveId);
            }
        }
    }
