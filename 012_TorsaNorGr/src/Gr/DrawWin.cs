/*
 * Stores a window size in pixels and derives normalized extents with the shorter side at 1. Set
 * fills the shared static state that the read-only properties return.
 */
namespace TorsaNor.Gr
{
    public static class DrawWin
    {
        private static int   winWidth;
        private static int   winHeight;
        private static float winAspect;
        private static float normalWidth;
        private static float normalHeight;

        //
        // input size in pixels
        // output okay for things are okay
        //
        public static bool Set(int width, int height)
        {
            winWidth = width;
            winHeight = height;
            // Width and height are stored before this check, so on failure they change while the
            // aspect and normal extents keep their earlier values.
            if (winWidth < 1 | winHeight < 1) {
                return false;
            }

            winAspect = (float)winWidth / (float)winHeight;
            // For example, 800x600 gives aspect 1.333, so NorW is 1.333 and NorH is 1. 600x800
            // gives aspect 0.75, so NorW is 1 and NorH is 1.333.
            if (winAspect > 1.0f) {
                normalWidth  = winAspect;
                normalHeight = 1.0f;
            }
            else {
                normalWidth  = 1.0f;
                normalHeight = 1.0f / winAspect;
            }
            return true;
        }

        public static int Width {
            get { return winWidth; }
        }

        public static int  Height {
            get { return winHeight; }
        }

        public static float NorW {
            get { return normalWidth; }
        }

        public static float NorH {
            get { return normalHeight; }
        }

    }
}
