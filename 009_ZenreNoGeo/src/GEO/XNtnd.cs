/*
 * Parses one nodal temperature record into a value and the node labels it applies to.
 * Engine.ProcessTemperature expands these into one temperature entry per node.
 */
using System;
using System.Globalization;
using ZenreNo.Geo.Util;

namespace ZenreNo.Geo.GEO
{
    /// <summary>
    /// Thermal boundary condition on a node.
    /// </summary>
    class XNtnd
    {
        int _nodeId1;
        double _value;
        int _nodeId2;
        int _increment;

        int[] _nodeIds;
        public int[] NodeIds
        {
            get
            {
                return _nodeIds;
            }
        }


        public double Value
        {
            get
            {
                return _value;
            }
        }


        public XNtnd(DataRecord record)
        {
            // Fields are read with invariant culture: Data[1] is the first node and Data[2] the
            // temperature.
            _nodeId1 = Convert.ToInt32(record.Data[1], CultureInfo.InvariantCulture);
            _value = Convert.ToDouble(record.Data[2], CultureInfo.InvariantCulture);
            _nodeId2 = _nodeId1;
            _increment = 1;

            // Optional Data[3] and Data[4] give the last node and the step; without them the
            // record covers a single node.
            if (record.Data.Length > 3)
            {
                _nodeId2 = Convert.ToInt32(record.Data[3], CultureInfo.InvariantCulture);
            }

            if (record.Data.Length > 4)
            {
                _increment = Convert.ToInt32(record.Data[4], CultureInfo.InvariantCulture);
            }

            if (_increment == 0) //zero is not acceptible...
            {
                _increment = 1;
            }

            if (_nodeId1 != _nodeId2)
            {
                // The array size is the step count plus one; for example, nodes 10 to 20 by 3 give
                // floor(10/3)+1 = 4 entries: 10, 13, 16, 19.
                _nodeIds = new int[(int)Math.Floor((float)(_nodeId2 - _nodeId1) / _increment) + 1];
                int cnt = 0;
                for (int i = _nodeId1; i <= _nodeId2; i += _increment)
                {
                    _nodeIds[cnt++] = i;
                }
            }
            else
            {
                _nodeIds = new int[] { _nodeId1 };
            }
        }
    }
}
