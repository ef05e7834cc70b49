/*
 * Gathers the parameter values of one material set from a series of data records. In each record,
 * Data[2] names the parameter and Data[3] holds its value, which is parsed with the invariant
 * culture. The constructor reads the set number from Data[1] and stores the first parameter.
 * AddMatProperty then adds further parameters. CompareXMat1 orders materials by set number for
 * sorting, and SetNewMatId renumbers a set afterwards.
 */
using System;
using System.Globalization;
using ZenreNo.Geo.Util;

namespace ZenreNo.Geo.GEO
{
    internal class XMprop
    {
        public int MatSetNum => _matSetNum;
        public double EX => _EX;
        public double NUXY => _NUXY;
        public double DENS => _DENS;
        public double ALPX => _ALPX;
        public double SIGYLD => _SIGYLD;

        private int _matSetNum;
        private double _EX;
        private double _NUXY;
        private double _GXY;
        private double _DENS;
        private double _SIGXT;
        private double _SIGYLD;
        private double _ALPX;
        private double _KX;
        private double _C;

        public XMprop(DataRecord record)
        {
            // Each parameter starts at -1, so a parameter that no record supplied reads as -1.
            _EX = _NUXY = _GXY = _DENS = _SIGXT = _SIGYLD = _ALPX = _KX = _C = -1;
            // The record must have at least four Data entries, otherwise indexing throws; text
            // that is not numeric makes Convert throw FormatException.
            _matSetNum = Convert.ToInt32(record.Data[1], CultureInfo.InvariantCulture);
            var value = Convert.ToDouble(record.Data[3], CultureInfo.InvariantCulture);
            AddMatParameterValue(record.Data[2], value);
        }

        /// <summary>
        /// Data[1] is not read here, so the caller must pass only records that belong to this
        /// material set.
        /// </summary>
        public void AddMatProperty(DataRecord record)
        {
            var value = Convert.ToDouble(record.Data[3], CultureInfo.InvariantCulture);
            AddMatParameterValue(record.Data[2], value);
        }

        private void AddMatParameterValue(string data, double value)
        {
            // Names are matched exactly and are case-sensitive. A repeated name overwrites the
            // earlier value, so the last record wins.
            switch (data)
            {
                case "EX":
                    _EX = value;
                    break;
                case "NUXY":
                    _NUXY = value;
                    break;
                case "GXY":
                    _GXY = value;
                    break;
                case "DENS":
                    _DENS = value;
                    break;
                case "SIGXT":
                    _SIGXT = value;
                    break;
                case "SIGYLD":
                    _SIGYLD = value;
                    break;
                case "ALPX":
                    _ALPX = value;
                    break;
                case "KX":
                    _KX = value;
                    break;
                case "C":
                    _C = value;
                    break;
                default:
                    // Unknown names are logged and dropped without changing any field.
                    ImpLog.AddIgnoreNotice($"The following material data is not supported and was ignored: '{data}'.");
                    break;
            }
        }

        /// <summary>
        /// Has the Comparison&lt;XMprop&gt; shape, so it can be passed to List.Sort; set numbers 3
        /// and 7 give -1, and equal set numbers give 0.
        /// </summary>
        internal static int CompareXMat1(XMprop m1, XMprop m2)
        {
            if (m1.MatSetNum > m2.MatSetNum)
            {
                return 1;
            }
            if (m1.MatSetNum < m2.MatSetNum)
            {
                return -1;
            }
            return 0;
        }

        internal void SetNewMatId(int id)
        {
            _matSetNum = id;
        }
    }
}
