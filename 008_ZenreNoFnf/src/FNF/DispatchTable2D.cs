/*
 * Works like DispatchTable1D but is keyed by id pairs, held in two parallel lists that are always
 * appended together so index i describes one pair. A pair is new unless both ids match an existing
 * entry, so (10, 1) and (10, 2) get dispatch ids 1 and 2. GetSourceIds takes a 0-based index.
 */
using System;
using System.Collections.Generic;

namespace ZenreNo.Fnf.FNF
{
    class DispatchTable2D
    {
        private List<int> idList1 = new List<int>();
        private List<int> idList2 = new List<int>();

        internal DispatchTable2D()
        {
            idList1 = new List<int>();
            idList2 = new List<int>();
        }

        internal void CreateDispatchId(int id1, int id2)
        {
            for (int i = 0; i < idList1.Count; i++)
            {
                if ((id1 == idList1[i]) & (id2 == idList2[i])) { return; }
            }

            idList1.Add(id1);
            idList2.Add(id2);
        }

        internal int GetDispatchId(int id1, int id2)
        {
            for (int i = 0; i < idList1.Count; i++)
            {
                if ((id1 == idList1[i]) & (id2 == idList2[i])) { return i + 1; }
            }
            throw new Exception("Dispatch table inquiry error.");
        }

        internal void GetSourceIds(int inx, out int id1, out int id2)
        {
            id1 = idList1[inx];
            id2 = idList2[inx];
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
