/*
 * Holds one coordinate system: its id, name, type code, three axis vectors and origin. Each vector
 * and the origin is a three-element array allocated in the constructor, which
 * Engine.ProcessCSystems copies component by component.
 */
namespace ZenreNo.Geo.GEO
{
    /// <summary>
    /// ANSYS CoordinateSystem.
    /// </summary>
    class CoordinateSystem
    {
        internal int Id;
        internal string Name;
        internal int TypeId; //see FEMM
        internal float[] XVec;
        internal float[] YVec;
        internal float[] ZVec;
        internal float[] Origin;

        internal CoordinateSystem()
        {
            XVec = new float[3];
            YVec = new float[3];
            ZVec = new float[3];
            Origin = new float[3];
        }
    }
}
