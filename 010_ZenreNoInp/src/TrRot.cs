/*
 * Stores a translation and an axis rotation and applies them to coordinates. SetTraslation and
 * SetAxisRotationDeg fill the state; the latter builds a rotation matrix from an axis through two
 * points and an angle in degrees. TranslateAndRotate then moves a point by the translation and
 * rotates it about the axis point, and AnyTransformation lets callers skip the work when neither
 * setter was called.
 */
using System;

namespace ZenreNo.Inp
{
    class TrRot
    {
        /// <summary>
        /// dr is the translation, er the point on the rotation axis, and e1 to e3 the rows of the
        /// rotation matrix, which start as the identity.
        /// </summary>
        Vec3D dr;
        Vec3D er;
        Vec3D e1;
        Vec3D e2;
        Vec3D e3;

        bool anytransformation;

        internal TrRot()
        {
            dr = new Vec3D(0, 0, 0);
            er = new Vec3D(0, 0, 0);
            e1 = new Vec3D(1, 0, 0);
            e2 = new Vec3D(0, 1, 0);
            e3 = new Vec3D(0, 0, 1);
            anytransformation = false;
        }

        internal void SetTraslation(Vec3D tr)
        {
            anytransformation = true;
            dr.x = tr.x;
            dr.y = tr.y;
            dr.z = tr.z;
        }

        static double DegToRad = 2.0 * Math.PI / 360.0;

        /// <summary>
        /// The rotation vector is the unit axis from pa to pb scaled by the angle in radians; a
        /// later call replaces the earlier rotation rather than composing with it.
        /// </summary>
        internal void SetAxisRotationDeg(Vec3D pa, Vec3D pb, double angle)
        {
            anytransformation = true;
            er = new Vec3D(pa.x, pa.y, pa.z);
            Vec3D tvec = new Vec3D(pb.x, pb.y, pb.z);
            tvec.Sub(pa);
            tvec.Normalize();
            tvec.MultBy(angle * DegToRad);
            RotMatFromRotVec(tvec.x, tvec.y, tvec.z);
        }

        internal bool AnyTransformation
        {
            get { return anytransformation; }
        }

        /// <summary>
        /// Translation is applied first, then rotation about er; the second and third temporaries
        /// hold the y and z components. Example: axis (0,0,0) to (0,0,1) at 90 degrees with no
        /// translation maps (1,0,0) to about (0,1,0).
        /// </summary>
        internal void TranslateAndRotate(ref double rx, ref double ry, ref double rz)
        {
            double trx = rx + dr.x;
            double trz = ry + dr.y;
            double try_ = rz + dr.z;

            trx -= er.x;
            trz -= er.y;
            try_ -= er.z;

            rx = e1.x * trx + e1.y * trz + e1.z * try_;
            ry = e2.x * trx + e2.y * trz + e2.z * try_;
            rz = e3.x * trx + e3.y * trz + e3.z * try_;

            rx = rx + er.x;
            ry = ry + er.y;
            rz = rz + er.z;
        }

        /// <summary>
        /// Rodrigues' formula: sn is sin(angle)/angle and sq_cs equals (1 - cos(angle))/angle
        /// squared, giving R = I + sn[t]x + sq_cs[t]x squared. A zero vector gets a tiny length to
        /// avoid dividing by zero; every term then vanishes and the identity results.
        /// </summary>
        void RotMatFromRotVec(double t1, double t2, double t3)
        {
            double angle = Math.Sqrt(t1 * t1 + t2 * t2 + t3 * t3);
            if (angle == 0.0) angle = 1e-30;
            double sn = Math.Sin(angle) / angle;
            double sq_cs = 2.0 * Math.Pow(Math.Sin(angle / 2.0) / angle, 2);

            e1.x = sq_cs * (-t2 * t2 - t3 * t3) + 1;
            e1.y = sq_cs * t1 * t2 - sn * t3;
            e1.z = sn * t2 + sq_cs * t1 * t3;
            e2.x = sq_cs * t1 * t2 + sn * t3;
            e2.y = sq_cs * (-t1 * t1 - t3 * t3) + 1.0;
            e2.z = -sn * t1 + sq_cs * t2 * t3;
            e3.x = -sn * t2 + sq_cs * t1 * t3;
            e3.y = sn * t1 + sq_cs * t2 * t3;
            e3.z = sq_cs * (-t1 * t1 - t2 * t2) + 1.0;
        }
    }
}
