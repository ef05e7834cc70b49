/*
 * Supplies small 3D vector operations in two forms: instance methods that change a Vec3D in place,
 * and static helpers on three-element double arrays that write into an array the caller passes.
 * Normalising leaves a zero-length vector unchanged rather than dividing by zero. GetNorDirVec
 * combines subtraction with that normalisation to give the unit direction from one point to
 * another.
 */
using System;

namespace ZenreNo.Femm
    {
    public class Vec3D
        {
        public double x;
        public double y;
        public double z;

        public Vec3D()
            {
            }

        public Vec3D(double x, double y, double z)
            {
            this.x = x;
            this.y = y;
            this.z = z;
            }

        /// <summary>
        /// Makes the vector unit length and returns its original length; a zero vector stays zero.
        /// </summary>
        public double Normalize()
            {
            double v = Math.Sqrt(x * x + y * y + z * z);
            if(v>0)
                {
                x /= v;
                y /= v;
                z /= v;
                }
            return v;
            }

        /// <summary>
        /// Changes this vector and leaves vec untouched.
        /// </summary>
        public void Sub(Vec3D vec)
            {
            x -= vec.x;
            y -= vec.y;
            z -= vec.z;
            }

        public void MultBy(double f)
            {
            x *= f;
            y *= f;
            z *= f;
            }

        public static double DotProduct(Vec3D a, Vec3D b)
            {
            return a.x * b.x + a.y * b.y + a.z * b.z;
            }

        /// <summary>
        /// The components go to locals before c is written, so c may be the same object as a or b.
        /// Example: (1,0,0) × (0,1,0) gives (0,0,1).
        /// </summary>
        public static void CrossProduct(Vec3D a, Vec3D b, ref Vec3D c)
            {
            double cx = a.y * b.z - a.z * b.y;
            double cy = a.z * b.x - a.x * b.z;
            double cz = a.x * b.y - a.y * b.x;
            c.x = cx;
            c.y = cy;
            c.z = cz;
            }

        /// <summary>
        /// Same component order as the Vec3D version. c may alias a or b, and every array needs at
        /// least three elements.
        /// </summary>
        public static void CrossProduct(double[] a, double[] b, ref double[] c)
            {
            double cx = a[1] * b[2] - a[2] * b[1];
            double cy = a[2] * b[0] - a[0] * b[2];
            double cz = a[0] * b[1] - a[1] * b[0];
            c[0] = cx;
            c[1] = cy;
            c[2] = cz;
            }

        public static void Copy(double[] vec1, ref double[] vec)
            {
            vec[0] = vec1[0];
            vec[1] = vec1[1];
            vec[2] = vec1[2];
            }

        /// <summary>
        /// Copies the first three values, then normalises the copy; vec1 is left unchanged.
        /// </summary>
        public static void CopyNormalize(double[] vec1, ref double[] vec)
            {
            vec[0] = vec1[0];
            vec[1] = vec1[1];
            vec[2] = vec1[2];
            Normalize(ref vec);
            }

        /// <summary>
        /// Array form of Normalize. It returns nothing, so the original length is not kept.
        /// </summary>
        public static void Normalize(ref double[] vec)
            {
            double v = Math.Sqrt(vec[0] * vec[0] + vec[1] * vec[1] + vec[2] * vec[2]);
            if(v>0)
                {
                vec[0] = vec[0]/v;
                vec[1] = vec[1]/v;
                vec[2] = vec[2]/v;
                }
            }

        /// <summary>
        /// Unit vector pointing from p1 to p2: p1 = (0,0,0) and p2 = (3,4,0) give (0.6,0.8,0),
        /// while coincident points give (0,0,0).
        /// </summary>
        public static void GetNorDirVec(double[] p1, double[] p2, ref double[] vec)
            {
            vec[0] = p2[0] - p1[0];
            vec[1] = p2[1] - p1[1];
            vec[2] = p2[2] - p1[2];
            Normalize(ref vec);
            }
        }
    }
