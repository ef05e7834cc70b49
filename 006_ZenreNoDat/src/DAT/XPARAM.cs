using ZenreNo.Dat.Util;

namespace ZenreNo.Dat.DAT
{
    /// <summary>
    /// Class for reading and storing PARAM cards.
    /// Supported since version: R25.3
    /// </summary>
    class XParam
    {
        // Fields
        private string _N;
        private string _V1;
        private string _V2;

        // Constructor
        public XParam(DataRecord record)
        {
            // The fields are taken by index from 0, and the values are stored without any parsing.
            _N = record.OptionalField(0);
            _V1 = record.OptionalField(1);
            _V2 = record.OptionalField(2);
        }
    }
}
