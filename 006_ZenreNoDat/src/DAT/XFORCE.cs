/*
 * Reads a concentrated force record into a set id, grid point id, coordinate system id, magnitude
 * and direction. The constructor then makes the direction unit length and moves its scale into the
 * magnitude. The G setter lets callers replace the grid point id after construction.
 */
using System;
using ZenreNo.Dat.Util;

namespace ZenreNo.Dat.DAT
{
    class XForce
    {
        // Fields
        private int _SID;
        private int _G;
        private int _CID;
        private double _F;
        private double _N1;
        private double _N2;
        private double _N3;

        // Properties
        public int SID { get { return _SID; } }
        public int G { get { return _G; } set { _G = value; } } // This could be set if the Coord element is used.
        public int CID { get { return _CID; } }
        public double F { get { return _F; } } // concentrated force value
        public double N1 { get { return _N1; } }
        public double N2 { get { return _N2; } }
        public double N3 { get { return _N3; } }

        // Constructor
        public XForce (DataRecord record)
        {
            _SID = record.FieldToInt(1);
            _G = record.FieldToInt(2);  // point.
            _CID = record.FieldToInt(3);
            _F = record.FieldToDbl(4);  // force magnitude
            _N1 = record.FieldToDbl(5);
            _N2 = record.FieldToDbl(6);
            _N3 = record.FieldToDbl(7);

            // Normalize the direction vector.
            Vec3D direction = new Vec3D(_N1, _N2, _N3);
            double length = direction.Normalize();
            _N1 = direction.x;
            _N2 = direction.y;
            _N3 = direction.z;
            // F is multiplied by the value Normalize returned, so F·N stays the same when that
            // value is the former vector length; e.g. F=10, N=(3,0,4) gives N=(0.6,0,0.8) and
            // F=50.
            _F *= length;
        }
    }
}
