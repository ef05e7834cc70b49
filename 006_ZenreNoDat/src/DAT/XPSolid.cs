using ZenreNo.Dat.Util;

namespace ZenreNo.Dat.DAT
{
    /// <summary>
    /// Class for storing Nastran PSOLID related to isotropic materials. 
    /// Supported since version: 20220629
    /// </summary>
    class XPsolid
    {
        // Fields
        private int _PID;
        private int _MID;
        private int _CORDM;
        private string _IN;
        private string _STRESS;
        private string _ISOP;
        private string _FCTN;

        // Properties
        public int PID { get { return _PID; } }
        public int MID { get { return _MID; } }

        // Constructor
        public XPsolid(DataRecord record)
        {
            // Only PID and MID have properties, and the other fields are kept as raw text.
            _PID = record.FieldToInt(1);
            _MID = record.FieldToInt(2);
            _CORDM = record.FieldToInt(3);
            _IN = record.Field(4);
            _STRESS = record.Field(5);
            _ISOP = record.Field(6);
            _FCTN = record.Field(7);
        }

        /// <summary>
        /// Sets the new material id - used for filtering valid hex elements
        /// </summary>
        /// <param name="id"></param>
        internal void SetNewMatId(int id)
        {
            // Replaces the material id read from the record.
            _MID = id;
        }
    }
}
