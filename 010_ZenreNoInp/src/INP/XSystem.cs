/*
 * Builds a local Cartesian coordinate system from the data rows that follow a keyword, and maps
 * local point coordinates into global ones. The constructor starts from the global axes at the
 * global origin. Vcitaj reads up to two rows and rebuilds orthonormal axes from them. ConvertToWCS
 * then applies the rotation and the translation, so it should be called after Vcitaj.
 */
namespace ZenreNo.Inp.INP
{
    internal class XSystem
    {
        private Vec3D origin;
        private Vec3D e1;
        private Vec3D e2;
        private Vec3D e3;
        
        internal XSystem()
        {
            origin = new Vec3D(0.0, 0.0, 0.0);
            e1 = new Vec3D( 1.0, 0.0, 0.0 );
            e2 = new Vec3D( 0.0, 1.0, 0.0 );
            e3 = new Vec3D( 0.0, 0.0, 1.0 );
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

                // The first row gives the origin in fields 0 to 2. When it has more than five
                // fields, fields 3 to 5 give a point on the local x axis. The second row gives a
                // point used for e2, made relative to the origin; any later rows are read but
                // ignored.
                if( count == 1 )
                {
                    lineR.SplitLine( FileReader.CurrentLine() );
                    lineR.GetVec3DAtInx( 0, ref origin );
                    if (lineR.Length > 5 )
                    {
                        lineR.GetVec3DAtInx( 3, ref e1 );
                        e1.Sub( origin );
                        e1.Normalize();
                    }
                }
                else if( count == 2 )
                {
                    lineR.SplitLine( FileReader.CurrentLine() );
                    lineR.GetVec3DAtInx( 0, ref e2 );
                    e2.Sub( origin );
                    e2.Normalize();
                }
            }
            // The counter also counted the read that ended the loop, so it is reduced to the
            // number of data rows; with no rows the axes stay global.
            count--;

            // With one row, z stays global and e2 and then e1 are rebuilt from cross products,
            // which keeps e1 perpendicular to z. With two rows, e3 comes from e1 and e2, then e2
            // is rebuilt from e3 and e1.
            if( count == 1 )
            {
                Vec3D.CrossProduct( e3, e1, ref e2 );
                e2.Normalize();
                Vec3D.CrossProduct( e2, e3, ref e1 );
                e1.Normalize();
            }
            else if( count == 2 )
            {
                Vec3D.CrossProduct( e1, e2, ref e3 );
                e3.Normalize();
                Vec3D.CrossProduct( e3, e1, ref e2 );
                e2.Normalize();
            }
        }

        /// <summary>
        /// Example: with origin (10, 0, 0) and global axes, the point (1, 2, 3) becomes (11, 2, 3).
        /// </summary>
        internal void ConvertToWCS( ref double x, ref double y, ref double z )
        {
            double xw = e1.x * x + e2.x * y + e3.x * z;
            double yw = e1.y * x + e2.y * y + e3.y * z;
            double zw = e1.z * x + e2.z * y + e3.z * z;

            x = xw + origin.x;
            y = yw + origin.y;
            z = zw + origin.z;
        }
    }
}
