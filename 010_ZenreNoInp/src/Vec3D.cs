// The reader's vector is the common one of ZenreNo.Femm.
global using Vec3D = ZenreNo.Femm.Vec3D;
