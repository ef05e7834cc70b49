/*
 * Maps distinct integer ids to dense 1-based dispatch ids in order of first registration.
 * Duplicates are ignored, lookup is a linear search that throws for unregistered ids, and
 * GetSourceId reverses the mapping from a 0-based index. For example, registering 7, 3, 7 makes
 * GetDispatchId(3) return 2.
 */
using System;
using System.Collections.Generic;

namespace ZenreNo.Fnf.FNF
{
    class DispatchTable1D
    {
        private List<int> idList1 = new List<int>();

        internal DispatchTable1D()
        {
            idList1 = new List<int>();
        }

        internal void CreateDispatchId(int id1)
        {
            for (int i = 0; i < idList1.Count; i++)
            {
                 if (id1 == idList1[i]) { return; }
            }

            idList1.Add(id1);
        }

        internal int GetDispatchId(int id1)
        {
            for (int i = 0; i < idList1.Count; i++)
            {
                if (id1 == idList1[i]) { return i + 1; }
            }
            throw new Exception("Dispatch table inquiry error.");
        }

        internal void GetSourceId(int inx, out int id1)
        {
            id1 = idList1[inx];
        }

        internal int NumberOfEntries
        {
            get
            {
                return idList1.Count;
            }
        }
    }
}
