using System;

namespace ZenreNo.Femm
    {
    public class Vec3D
        {
        /// <summary>
        /// Only the first three elements are used; the target array must already be allocated.
        /// </summary>
        public static void Copy(double[] vec1, ref double[] vec)
            {
            vec[0] = vec1[0];
            vec[1] = vec1[1];
            vec[2] = vec1[2];
            }

        public static void CopyNormalize(double[] vec1, ref double[] vec)
            {
            vec[0] = vec1[0];
            vec[1] = vec1[1];
            vec[2] = vec1[2];
            Normalize(ref vec);
            }

        public static void Normalize(ref double[] vec)
            {
            double v = Math.Sqrt(vec[0] * vec[0] + vec[1] * vec[1] + vec[2] * vec[2]);
            // A zero vector is left unchanged instead of dividing by zero, so callers may get
            // (0,0,0).
            if(v>0)
                {
                vec[0] = vec[0]/v;
                vec[1] = vec[1]/v;
                vec[2] = vec[2]/v;
                }
            }

        /// <summary>
        /// Unit vector from p1 towards p2. Example: (0,0,0) to (3,4,0) gives (0.6,0.8,0); equal
        /// points give zero.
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
