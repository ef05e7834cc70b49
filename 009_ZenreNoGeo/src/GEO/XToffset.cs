/*
 * Reads a single temperature offset value from the record's second field, Data[1], parsed with
 * invariant culture; Data[0] is the command itself.
 */
using System;
using System.Globalization;
using ZenreNo.Geo.Util;

namespace ZenreNo.Geo.GEO
{
    /// <summary>
    /// TOFFSET command.
    /// Same as TREF.
    /// </summary>
    class XToffset
    {
        double _value;
        public double Value
        {
            get
            {
                return _value;
            }
        }


        public XToffset(DataRecord record)
        {
            this._value = Convert.ToDouble(record.Data[1], CultureInfo.InvariantCulture);
        }
    }
}
