/*
 * Reads an SPCADD record into its own set id from field 1 and the constraint set ids listed in the
 * fields after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenreNo.Dat.Util;

namespace ZenreNo.Dat.DAT
{
    class XSpcAdd
    {
        // Fields
        private int _SID;
        private int[] _Si; // Single point constraint poitner (SID)

        // Properties
        public int SID { get { return _SID; } }
        public int[] Si { get { return _Si; } }

        // Constructor
        public XSpcAdd(DataRecord record)
        {
            _SID = record.FieldToInt(1);

            List<int> _spcids = new List<int>();
            // Empty fields are skipped instead of ending the scan, so ids after a gap are still
            // read; duplicates are kept.
            for (int i = 2; i < record.NumFields; i++)
            {
                if (record.FieldNotEmpty(i))
                {
                    _spcids.Add(record.FieldToInt(i));
                }
            }
            _Si = _spcids.ToArray();
        }
    }
}
