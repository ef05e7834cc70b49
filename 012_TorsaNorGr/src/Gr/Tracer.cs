/*
 * Finds which candidate point lies farthest along a pick ray, keeping the result in static state
 * shared by all callers. Initialize sets the ray from the far point toward the near point and
 * derives a tolerance from the view scale. TestObject is then called once per candidate point, and
 * HaveHit, ObjectIndex and ObjectId read the winner. A candidate wins when its perpendicular
 * distance from the ray is within the tolerance and its projection along the ray is at least that
 * of the current winner.
 */
using System;





namespace TorsaNor.Gr
{
    public static class Tracer
    {

        private static int objectindex = invalidObjectIndex;

        private static int objectid = invalidObjectId;



        private const int invalidObjectIndex = -1;

        private const int invalidObjectId = -1;

        private const float relativeTolerance = 0.03F;



        private static float tolerance;

        private static float toleranceSquare;



        // farpoint P

        private static float ax;

        private static float ay;

        private static float az;



        // direction N

        private static float nx;

        private static float ny;

        private static float nz;



        // AP

        private static float pax;

        private static float pay;

        private static float paz;



        // AHd

        private static float dist;



        // PH

        private static float papx;

        private static float papy;

        private static float papz;



        private static float objectdist;



        public static void Clear()
        {

            objectindex = invalidObjectIndex;

            objectid = invalidObjectId;

        }



        public static void Initialize(double[] farpoint, double[] nearpoint, float viewScale)
        {

            // For example, viewScale 1.5 gives a tolerance of 0.02 and a square of 0.0004.
            tolerance = relativeTolerance / viewScale;
            toleranceSquare = tolerance * tolerance;

            ax = Convert.ToSingle(farpoint[0]);

            ay = Convert.ToSingle(farpoint[1]);

            az = Convert.ToSingle(farpoint[2]);

            nx = Convert.ToSingle(nearpoint[0] - farpoint[0]);

            ny = Convert.ToSingle(nearpoint[1] - farpoint[1]);

            nz = Convert.ToSingle(nearpoint[2] - farpoint[2]);

            double nmag = Math.Sqrt(nx * nx + ny * ny + nz * nz);



            // When the two points coincide, N stays zero, so every dist is 0 and only the
            // perpendicular test decides.
            if (nmag > 0)

            {

                nx = Convert.ToSingle(nx / nmag);

                ny = Convert.ToSingle(ny / nmag);

                nz = Convert.ToSingle(nz / nmag);

            }



            objectindex = invalidObjectIndex;

            objectid = invalidObjectId;

            // Starting at the lowest float lets the first point inside the tolerance win.
            objectdist = Single.MinValue;

        }





        public static void TestObject(int inx, int id, float px, float py, float pz)
        {

            pax = px - ax;

            pay = py - ay;

            paz = pz - az;



            // AHd = AP . N

            dist = (pax * nx + pay * ny + paz * nz);



            // Equal dist is not rejected, so of two points at the same depth the later one wins.
            if (dist < objectdist) return;



            // PH = AP - AH

            papx = pax - dist * nx;



            // Per-axis checks reject most points before the squared length is computed. For
            // example, A at the origin, N = (0,0,1) and P = (0.01,0,5) give dist 5 and PH =
            // (0.01,0,0); 0.0001 ≤ 0.0004, so P is a hit.
            if (Math.Abs(papx) > tolerance) return;



            papy = pay - dist * ny;



            if (Math.Abs(papy) > tolerance) return;



            papz = paz - dist * nz;



            if (Math.Abs(papz) > tolerance) return;



            if (papx * papx + papy * papy + papz * papz > toleranceSquare)

            {

                return;

            }

            objectindex = inx;

            objectid = id;

            objectdist = dist;

        }





        /// <summary>
        /// Requires both the index and the id to be non-negative.
        /// </summary>
        public static bool HaveHit()
        {

            return ((objectindex > invalidObjectIndex) & (objectid > invalidObjectId));

        }





        public static int ObjectIndex => objectindex;

        public static int ObjectId => objectid;
    }

}
