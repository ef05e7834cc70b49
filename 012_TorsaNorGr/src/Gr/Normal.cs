/*
 * Computes a unit normal as the normalised cross product of two vectors between vertices and keeps
 * it in nx, ny and nz. The four-vertex overload crosses the diagonals v1→v3 and v2→v4 of a quad.
 * The three-vertex overload crosses the edges v1→v2 and v1→v3.
 */
using System;





namespace TorsaNor.Gr
{
    public class Normal

    {

        public float nx;

        public float ny;

        public float nz;



        public Normal()

        {



        }





        public void Compute(Vertex v1, Vertex v2, Vertex v3, Vertex v4)

        {

            float x1 = v3.x - v1.x;

            float y1 = v3.y - v1.y;

            float z1 = v3.z - v1.z;



            float x2 = v4.x - v2.x;

            float y2 = v4.y - v2.y;

            float z2 = v4.z - v2.z;



            Compute(x1, y1, z1, x2, y2, z2);

        }



        public void Compute(Vertex v1, Vertex v2, Vertex v3)

        {

            float x1 = v2.x - v1.x;

            float y1 = v2.y - v1.y;

            float z1 = v2.z - v1.z;



            float x2 = v3.x - v1.x;

            float y2 = v3.y - v1.y;

            float z2 = v3.z - v1.z;



            Compute(x1, y1, z1, x2, y2, z2);

        }



        /// <summary>
        /// Computes a × b: for example, a = (1,0,0) and b = (0,1,0) give (0,0,1), which already has
        /// length 1. Swapping the vertex order flips the sign.
        /// </summary>
        private void Compute(float ax, float ay, float az, float bx, float by, float bz)

        {

            nx = ay * bz - by * az;

            ny = bx * az - ax * bz;

            nz = ax * by - bx * ay;



            float m1 = (float)Math.Sqrt(nx * nx + ny * ny + nz * nz);



            nx /= m1;

            ny /= m1;

            nz /= m1;

        }

    }

}
