/*
 * Holds one angular velocity record as X, Y and Z components. Engine.ProcessCgomega turns each
 * record into an AngVel body-load type that applies to every element and uses the model's rotation
 * centre.
 */
using System;
using System.Globalization;
using ZenreNo.Geo.Util;

namespace ZenreNo.Geo.GEO
{
    /// <summary>
    /// Rotational velocity.
    /// </summary>
    class XCgomega
    {
        /// <summary>
        /// X-Velocity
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
        /// Y-Velocity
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
        /// Z-Velocity
        /// </summary>
        private double _Z;
        public double Z
        {
            get
            {
                return _Z;
            }
        }

		public XCgomega(DataRecord record)
        {
            // Data[0] is the command; Data[1] to Data[3] are parsed with invariant culture, so
            // decimals use a point, and a record shorter than four fields throws.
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
            // This string becomes the load type's code in the FEMM load-case file.
            return "AngVel";
        }
    }
}
