using System;
using System.Globalization;
using ZenreNo.Geo.Util;

namespace ZenreNo.Geo.GEO
{
    /// <summary>
    /// Rotational acceleration.
    /// </summary>
    ///<remarks>
    /// NASTRAN Keyword: DCGOMEGA
    /// NASTRAN Link: https://docs.plm.automation.siemens.com/tdoc/nxnastran/2306/quick_reference_bk_pdf/bk/09_rom/DCGOMEGA.pdf
    /// DCGOMEGA Format:
    ///                      1    2    3    4    5    6    7    8    9   10
    ///                |----|----|----|----|----|----|----|----|----|----|
    /// DCGOMEGA              ALFAX ALFAY ALFAZ                             
    ///         Example:
    ///DCGOMEGA          10.1    0.0    0.0
    /// </remarks>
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
