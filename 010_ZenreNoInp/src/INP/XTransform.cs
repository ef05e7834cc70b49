/*
 * Describes a rotated nodal coordinate system for a node set and converts directions and
 * constraints from it into global terms. The constructor reads the set name and the system type.
 * Vcitaj reads the axis row, orthonormalizes the axes and records which global axis each local
 * axis lines up with. The WCSVector overloads and SingleDofFixCodeValue use those results, so they
 * rely on Vcitaj having run first.
 */
using System;
using System.Collections.Generic;

namespace ZenreNo.Inp.INP
{
    internal class XTransform
    {
        internal string NsetName;

        private string csType;
        private Vec3D e1;
        private Vec3D e2;
        private Vec3D e3;
        /// <summary>
        /// Holds a signed global axis id for each local axis: 1 to 3 for x, y and z, negative when
        /// the axis points the opposite way, and 0 when no global axis is close.
        /// </summary>
        private int[] dofids;

        /// <summary>
        /// This is the dot-product threshold for treating two unit vectors as parallel, which
        /// allows at most about 2.6 degrees between them.
        /// </summary>
        private static double productEps = 0.999;
        private static Vec3D g1 = new Vec3D( 1.0, 0.0, 0.0 );
        private static Vec3D g2 = new Vec3D( 0.0, 1.0, 0.0 );
        private static Vec3D g3 = new Vec3D( 0.0, 0.0, 1.0 );

        internal XTransform( string attrib )
        {
            List<string> aList = AttributeReader.Split( attrib );
            NsetName = AttributeReader.GetValueByKey( aList, "NSET" );

            csType = AttributeReader.GetValueOrEmptyByKey( aList, "TYPE" );
            if (csType == string.Empty)
                csType = "R";
            // Types other than R only raise a notice, and the data is still read as rectangular
            // axes.
            if (csType != "R")
                ImpLog.AddNotSupNoticeEx( "C and S local coordinate systems in keyword *TRANSFORM are not yet supported." );

            e1 = new Vec3D( 1.0, 0.0, 0.0 );
            e2 = new Vec3D( 0.0, 1.0, 0.0 );
            e3 = new Vec3D( 0.0, 0.0, 1.0 );

            dofids = new int[3];
        }

        internal void Vcitaj()
        {
            int nextSymb;
            int count = 0;
            LineReader lineR = new LineReader();

            while (true)
            {
                nextSymb = FileReader.CheckGetNextLine();
                count++;

                if( nextSymb == FileReader.NEW_KEYWORD )
                {
                    FileReader.MarkCurrentLineNotConsumed();
                    break;
                }
                if( nextSymb != FileReader.NEW_DATAROW )
                    break;

                // Only the first row is used: fields 0 to 2 give the local x direction and fields
                // 3 to 5 a vector in the local x-y plane. Later rows are skipped.
                if( count == 1 )
                {
                    lineR.SplitLine( FileReader.CurrentLine() );
                    lineR.GetVec3DAtInx( 0, ref e1 );
                    e1.Normalize();
                    lineR.GetVec3DAtInx( 3, ref e2 );
                    e2.Normalize();
                }
            }

            // e3 is built from e1 and e2, and then e2 is rebuilt from e3 and e1, so the input e2
            // need not be exactly perpendicular to e1.
            Vec3D.CrossProduct( e1, e2, ref e3 );
            e3.Normalize();
            Vec3D.CrossProduct( e3, e1, ref e2 );
            e2.Normalize();

            dofids[0] = WCSDof( e1 );
            dofids[1] = WCSDof( e2 );
            dofids[2] = WCSDof( e3 );
        }

        internal void WCSVector( int dof, double val, ref double[] v )
        {
            double vx = 0.0;
            double vy = 0.0;
            double vz = 0.0;

            // A dof outside 1 to 3 leaves the local vector at zero, so v becomes zero.
            if (dof == 1)
                vx = val;
            if (dof == 2)
                vy = val;
            if (dof == 3)
                vz = val;

            v[0] = e1.x * vx + e2.x * vy + e3.x * vz;
            v[1] = e1.y * vx + e2.y * vy + e3.y * vz;
            v[2] = e1.z * vx + e2.z * vy + e3.z * vz;
        }

        /// <summary>
        /// Rotates v in place from local to global components.
        /// </summary>
        internal void WCSVector( ref double[] v )
        {
            double vx = v[0];
            double vy = v[1];
            double vz = v[2];

            v[0] = e1.x * vx + e2.x * vy + e3.x * vz;
            v[1] = e1.y * vx + e2.y * vy + e3.y * vz;
            v[2] = e1.z * vx + e2.z * vy + e3.z * vz;
        }

        /// <summary>
        /// Example: e1 = (0, -1, 0) gives dofids[0] = -2, so for dof 1 a value of 5 becomes -5 and
        /// the returned bit mask is 1 &lt;&lt; 1 = 2. dof must be 1 to 3.
        /// </summary>
        internal int SingleDofFixCodeValue( int dof, ref double value )
        {
            if (dofids[dof - 1] == 0)
                ImpLog.AddNotSupNoticeEx(  "Unsupported nodal coordinate system.");

            if (dofids[dof - 1] < 0)
                value = -value;

            return 1 << (Math.Abs( dofids[dof - 1] ) - 1);
        }

        /// <summary>
        /// The global axes are tried in the order x, y, z, and the first near-parallel match gives
        /// the id.
        /// </summary>
        private int WCSDof( Vec3D vec )
        {
            int wcsId = DirectionId( vec, g1, 1 );
            if (wcsId != 0)
                return wcsId;

            wcsId = DirectionId( vec, g2, 2 );
            if (wcsId != 0)
                return wcsId;

            wcsId = DirectionId( vec, g3, 3 );
            if (wcsId != 0)
                return wcsId;

            return 0;
        }

        /// <summary>
        /// Returns wcsId with the sign of the dot product when the two vectors are nearly parallel,
        /// and 0 otherwise.
        /// </summary>
        private int DirectionId( Vec3D e, Vec3D wcse, int wcsId )
        {
            double aDotb = Vec3D.DotProduct( e, wcse );
            if (Math.Abs( aDotb ) > productEps)
                return wcsId * Math.Sign( aDotb );
            
            return 0;
        }
    }
}
