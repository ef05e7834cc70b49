/*
 * Picks the object nearest the viewer along a pick ray that runs from a far point toward a near
 * point. Initialize stores the ray and a scale-dependent tolerance and clears the result.
 * TestObject is called for each candidate point and keeps the one inside the tolerance tube with
 * the largest distance along the ray. HaveHit, ObjectIndex and ObjectId then read the winner. All
 * state is static and serves one pick at a time.
 */
using System;

namespace TorsaNor.Gr;

internal static class Tracer
{
    private const int invalidObjectIndex = -1;
    private const int invalidObjectId = -1;

    private const float relativeTolerance = 0.04f;

    private static float tolerance;
    private static float toleranceSquare;

    private static float ax; // absolute coord. of start (far) point
    private static float ay;
    private static float az;

    private static float nx; // normalized (unit) vector
    private static float ny;
    private static float nz;

    private static int objectindex = invalidObjectIndex;
    private static int objectid = invalidObjectId;
    private static float pax;
    private static float pay;
    private static float paz;
    private static float dist;
    private static float papx;
    private static float papy;
    private static float papz;
    private static float objectdist;

    internal static void Initialize(double[] farpoint, double[] nearpoint)
    {
        // For example, a View.Scale of 2 gives a tolerance of 0.02 and a square of 0.0004.
        tolerance = relativeTolerance / View.Scale;
        toleranceSquare = tolerance * tolerance;

        ax = Convert.ToSingle(farpoint[0]);
        ay = Convert.ToSingle(farpoint[1]);
        az = Convert.ToSingle(farpoint[2]);

        nx = Convert.ToSingle(nearpoint[0] - farpoint[0]);
        ny = Convert.ToSingle(nearpoint[1] - farpoint[1]);
        nz = Convert.ToSingle(nearpoint[2] - farpoint[2]);

        double d = Math.Sqrt(nx * nx + ny * ny + nz * nz);
        // A zero-length ray leaves n at zero, so every dist is 0 and only points within tolerance
        // of the far point can hit.
        if (d > 0)
        {
            nx = Convert.ToSingle(nx / d);
            ny = Convert.ToSingle(ny / d);
            nz = Convert.ToSingle(nz / d);
        }

        objectindex = invalidObjectIndex;
        objectid = invalidObjectId;
        objectdist = float.MinValue;
    }

    internal static void TestObject(int inx, int id, float px, float py, float pz)
    {
        pax = px - ax;
        pay = py - ay;
        paz = pz - az;
        dist = pax * nx + pay * ny + paz * nz;

        // objectdist starts at float.MinValue so the first passing point wins; an equal distance
        // replaces the earlier hit.
        if (dist < objectdist)
        {
            return;
        }

        // The per-axis checks reject cheaply before the exact squared test. With the far point at
        // the origin, n=(0,0,1) and tolerance 0.02, point (0.01,0,5) gives dist 5 and offset
        // (0.01,0,0), so it is kept.
        papx = pax - dist * nx;
        if (Math.Abs(papx) > tolerance)
        {
            return;
        }

        papy = pay - dist * ny;
        if (Math.Abs(papy) > tolerance)
        {
            return;
        }

        papz = paz - dist * nz;
        if (Math.Abs(papz) > tolerance)
        {
            return;
        }

        if (papx * papx + papy * papy + papz * papz > toleranceSquare)
        {
            return;
        }

        objectindex = inx;
        objectid = id;
        objectdist = dist;
    }

    internal static bool HaveHit()
    {
        // An id of -1 passed to TestObject also reads as no hit.
        return (objectindex > invalidObjectIndex) & (objectid > invalidObjectId);
    }

    internal static int ObjectIndex => objectindex;
    internal static int ObjectId => objectid;
}
