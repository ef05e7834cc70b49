/*
 * Holds the reference temperature from Data[1]; Engine.ProcessTemperature subtracts it from every
 * nodal temperature, or uses 0 when none is given.
 */
using System;
using System.Globalization;
using ZenreNo.Geo.Util;

namespace ZenreNo.Geo.GEO
{
    /// <summary>
    /// TREF command.
    /// </summary>
    class XTref
    {
        double _value;
        public double Value
        {
            get
            {
                return _value;
            }
        }


        public XTref(DataRecord record)
        {
            this._value = Convert.ToDouble(record.Data[1], CultureInfo.InvariantCulture);
        }
    }
}
