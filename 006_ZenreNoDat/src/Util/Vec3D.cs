namespace ZenreNo.Dat.Util
    {
    /// <summary>
    /// The reader's vector is the common one of ZenreNo.Femm.
    /// </summary>
    public class Vec3D : ZenreNo.Femm.Vec3D
        {
        public Vec3D(double x, double y, double z) : base(x, y, z)
            {
            }
        }
    }
