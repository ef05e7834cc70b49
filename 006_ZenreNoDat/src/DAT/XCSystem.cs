/*
 * Builds an axis system from a CORD2R, CORD2C or CORD2S record. It stores an origin and three axis
 * vectors derived from the origin and two further points in the record, and keeps the kind as a
 * numeric type code.
 */
using System;
using ZenreNo.Dat.Util;

namespace ZenreNo.Dat.DAT
{
    /// <summary>
    /// NASTRAN Coordinate System
    /// Only CORD2R, CORD2C and CORD2S types supported, making our life little bit easier
    /// </summary>
    class XCSystem
    {
        internal int Id;
        internal string Name;
        internal int TypeId; // 0 - R, 1 - C, 3=S
        public double[] Origin;
        public double[] E1;
        public double[] E2;
        public double[] E3;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="typeid">0-CORD2R,1-CORD2C, 3-CORD2S</param>
        /// <param name="record">Data record</param>
        internal XCSystem(int typeid, DataRecord record)
        {
            Origin = new double[3];
            E1 = new double[3];
            E2 = new double[3];
            E3 = new double[3];

            Id = record.FieldToInt(1);
            // A positive reference system is only reported; the three points are still used as if
            // they were given in the global system.
            int ixRefCS = record.FieldToInt(2); // Reference coordinate system
            if (ixRefCS > 0)
            {
                ImpLog.AddNotSupNoticeEx("Non-WCS reference coordinate system in CS definition is not yet supported.");
            }
            Name = "CSys_" + Id.ToString();
            TypeId = typeid;

            double ox = record.FieldToDbl(3);
            double oy = record.FieldToDbl(4);
            double oz = record.FieldToDbl(5);
            double[] origin = new double[3] { ox, oy, oz };

            double px = record.FieldToDbl(6);
            double py = record.FieldToDbl(7);
            double pz = record.FieldToDbl(8);
            double[] pt1 = new double[3] { px, py, pz };

            double p2x = record.FieldToDbl(9);
            double p2y = record.FieldToDbl(10);
            double p2z = record.FieldToDbl(11);
            double[] pt2 = new double[3] { p2x, p2y, p2z };

            Vec3D.Copy(origin, ref Origin);
            // E3 points from the origin toward the first point, and E1 starts as the direction
            // toward the second point.
            Vec3D.GetNorDirVec(origin, pt1, ref E3);
            Vec3D.GetNorDirVec(origin, pt2, ref E1);
            
            // E2 = E3 × E1 is perpendicular to both. E1 is then rebuilt as E2 × E3 so it is
            // perpendicular to E3 even when the second point's direction was not, which leaves E1,
            // E2 and E3 mutually perpendicular.
            Vec3D.CrossProduct(E3, E1, ref E2);
            Vec3D.Normalize(ref E2);
            
            Vec3D.CrossProduct(E2, E3, ref E1);
            Vec3D.Normalize(ref E1);
        }
    }
}
