/*
 * Holds the process-wide switch that decides whether RBE3 elements are imported as RBE2-style
 * bars.
 */
namespace ZenreNo.Dat
{
    public class Global
    {
        static Global()
        {
        }


        public static bool ConvertRbe3ToRbe2;
    }
}
