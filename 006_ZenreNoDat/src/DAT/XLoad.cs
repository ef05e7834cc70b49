/*
 * Parses a LOAD combination record. Field 1 is the set id and field 2 an overall factor, followed
 * by alternating scale factor and load set id fields that are collected into a dictionary keyed by
 * load set id.
 */
using System.Collections.Generic;
using ZenreNo.Dat.Util;

namespace ZenreNo.Dat.DAT
{
    class XLoad
    {
        // Fields
        private int _SID;
        private double _S; // Overall scale factor, must be 1.0.
        private Dictionary<int, double> _loadSetScaleFactor;

        // Properties
        public int SID { get { return _SID; } }
        public double S { get { return _S; } }
        public Dictionary<int, double> LoadSetScaleFactorPairs { get { return _loadSetScaleFactor; } }

        // Constructor
        public XLoad (DataRecord record)
        {
            int field = 1;
            _SID = record.FieldToInt(field++);
            _S = record.FieldToDbl(field++); // Overall scale factor
            _loadSetScaleFactor = new Dictionary<int, double>();

            // Reading stops at the first pair with an empty field or one that would run past
            // NumFields. A repeated load set id makes Dictionary.Add throw.
            while ((field + 1 < record.NumFields) && (record.FieldNotEmpty(field) && record.FieldNotEmpty(field + 1)))
            {
                double loadSetSF = record.FieldToDbl(field++);
                int loadSetId = record.FieldToInt(field++);
                _loadSetScaleFactor.Add(loadSetId, loadSetSF);
            }
        }
    }
}
