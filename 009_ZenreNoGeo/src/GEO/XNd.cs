/*
 * Parses an ND record into a node label and X, Y, Z coordinates, plus up to six optional integer
 * references read in order from Data[5] to Data[10].
 */
using ZenreNo.Geo.Util;
using System;
using System.Globalization;

namespace ZenreNo.Geo.GEO
{
    /// <summary>
    /// With no access modifier the class is internal to the assembly; only Label and the
    /// coordinates are exposed.
    /// </summary>
    class XNd
    {
        #region Fields

        private int _label;

        private double _X;

        private double _Y;

        private double _Z;

        private int _keypoint;

        private int _curve;

        private int _surface;

        private int _volume;

        private int _contour;

        private int _region;

        #endregion

        #region Properties

        public int Label
        {
            get
            {
                return this._label;
            }
        }

        public double X
        {
            get
            {
                return this._X;
            }
        }

        public double Y
        {
            get
            {
                return this._Y;
            }
        }

        public double Z
        {
            get
            {
                return this._Z;
            }
        }
        #endregion

        public XNd(DataRecord record)
        {
            this._label = Convert.ToInt32(record.Data[1], CultureInfo.InvariantCulture);
            // Coordinates are parsed with invariant culture, and Model stores them without
            // transforming them.
            this._X = Convert.ToDouble(record.Data[2], CultureInfo.InvariantCulture);
            this._Y = Convert.ToDouble(record.Data[3], CultureInfo.InvariantCulture);
            this._Z = Convert.ToDouble(record.Data[4], CultureInfo.InvariantCulture);
            // Each optional field is read only when the record is long enough, so a record ending
            // after Z leaves keypoint, curve, surface, volume, contour and region at 0, while a
            // partly filled record reads the entries that are present.
            if (record.Data.Length > 5)
            {
                this._keypoint = Convert.ToInt32(record.Data[5], CultureInfo.InvariantCulture);
            }
            if (record.Data.Length > 6)
            {
                this._curve = Convert.ToInt32(record.Data[6], CultureInfo.InvariantCulture);
            }
            if (record.Data.Length > 7)
            {
                this._surface = Convert.ToInt32(record.Data[7], CultureInfo.InvariantCulture);
            }
            if (record.Data.Length > 8)
            {
                this._volume = Convert.ToInt32(record.Data[8], CultureInfo.InvariantCulture);
            }
            if (record.Data.Length > 9)
            {
                this._contour = Convert.ToInt32(record.Data[9], CultureInfo.InvariantCulture);
            }
            if (record.Data.Length > 10)
            {
                this._region = Convert.ToInt32(record.Data[10], CultureInfo.InvariantCulture);
            }
        }
    }
}
