using ZenreNo.Dat.Util;
using System.Collections.Generic;

namespace ZenreNo.Dat.DAT
{
    /// <summary>
    /// Class for storing Nastran material property data related to isotropic materials. 
    /// Supported since version: 20220629
    /// </summary>
    class XMat1
    {
        // Fields
        private int _MID;
        /// <summary>
        /// G, TREF, GE and the fields read after them are stored but have no properties.
        /// </summary>
        private double _E;
        private double _G;
        private double _NU;
        private double _RHO;
        private double _A;
        private double _TREF;
        private double _GE;
        private double _ST;
        private double _SC;
        private double _SS;
        private int _MCSID;

        // Properties
        public int MID { get { return _MID; } }
        public double E { get { return _E; } }
        public double NU { get { return _NU; } }
        public double RHO { get { return _RHO; } }
        public double A { get { return _A; } }
        public double ST { get { return _ST; } }

        // Constructor
        public XMat1(DataRecord record)
        {
            _MID = record.FieldToInt(1);
            _E = record.FieldToDbl(2);
            _G = record.FieldToDbl(3);
            _NU = record.FieldToDbl(4);
            _RHO = record.FieldToDbl(5);
            _A = record.FieldToDbl(6);
            _TREF = record.FieldToDbl(7);
            _GE = record.FieldToDbl(8);
            _ST = record.FieldToDbl(9);

            // SC, SS and MCSID are read only when the record reaches field 10, and otherwise they
            // keep their defaults.
            if (record.NumFields > 10)
            {
                _SC = record.FieldToDbl(10);
                _SS = record.FieldToDbl(11);
                _MCSID = record.FieldToInt(12);
            }
        }

        /// <summary>
        /// Comparer function for sorting material list per matId
        /// </summary>
        /// <param name="n1"></param>
        /// <param name="n2"></param>
        /// <returns></returns>
        internal static int CompareXMat1(XMat1 n1, XMat1 n2)
        {
            // Orders materials by ascending MID.
            if (n1.MID > n2.MID)
            {
                return 1;
            }                
            else if (n1.MID < n2.MID)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Sets a new material id
        /// </summary>
        /// <param name="id"></param>
        internal void SetNewMatId(int id)
        {
            // Replaces the id read from the record, so callers that already hold the old MID stop
            // matching.
            _MID = id;
        }
    }
}
