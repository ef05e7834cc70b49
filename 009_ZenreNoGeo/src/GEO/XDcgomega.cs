using System;
using System.Globalization;
using ZenreNo.Geo.Util;

namespace ZenreNo.Geo.GEO
{
    /// <summary>
    /// Rotational acceleration.
    /// </summary>
    class XDcgomega
    {
        /// <summary>
        /// X-Component
        /// </summary>
        private double _X;
        public double X
        {
            get
            {
                return _X;
            }
        }

        /// <summary>
        /// Y-Component
        /// </summary>
        private double _Y;
        public double Y
        {
            get
            {
                return _Y;
            }
        }

        /// <summary>
        /// Z-Component
        /// </summary>
        private double _Z;
        public double Z
        {
            get
            {
                return _Z;
            }
        }

		/// <summary>
		/// Expects the command followed by at least three numeric fields; fewer fields throw
		/// IndexOutOfRangeException.
		/// </summary>
		public XDcgomega(DataRecord record)
        {
            // Invariant culture so that "." is the decimal point on any system locale.
            _X = Convert.ToDouble(record.Data[1], CultureInfo.InvariantCulture);
            _Y = Convert.ToDouble(record.Data[2], CultureInfo.InvariantCulture);
            _Z = Convert.ToDouble(record.Data[3], CultureInfo.InvariantCulture);
        }


        /// <summary>
        /// Is used for gravity model
        /// </summary>
        /// <returns></returns>
        public string GetFEMMCode()
        {
            // This code becomes the load type code for rotational acceleration.
            return "AngAcc";
        }
    }
}
