using System.Windows.Forms;

using PTFieldView.Gr;

namespace PTFieldView.Gr {
    /// <summary>
    /// Event data sent by the field viewer; only the fields that match RequestType carry meaning.
    /// </summary>
    public class GEventArgs
        {
            public enum RequestTypes
            {
                ChangedField = 0,
                ChangedCustomScale = 1,
                NewRange = 2,
            };

            public RequestTypes RequestType;
            public int         FieldId;
            public bool        CustomScale;
            public float       RangeValueMin;
            public float       RangeValueMax;

            public GEventArgs()
            {
                RequestType = RequestTypes.ChangedField;
                FieldId     = 0;
                CustomScale = false;
                RangeValueMin = 0.0f;
                // Default range is 0 to 1 for events built without a range.
                RangeValueMax = 1.0f;
            }

            public static GEventArgs ChangedField(int fieldid)
            {
                return new GEventArgs
                { RequestType = GEventArgs.RequestTypes.ChangedField,
                  FieldId = fieldid
                };

            }

            public static GEventArgs ChangedCustomScale(bool custom)
            {
                return new GEventArgs
                { RequestType = GEventArgs.RequestTypes.ChangedCustomScale, CustomScale = custom };

            }

            /// <summary>
            /// The two values are stored as given, with no check that min is below max.
            /// </summary>
            public static GEventArgs NewRange(float rangemin, float rangemax)
            {
                return new GEventArgs
                { RequestType = GEventArgs.RequestTypes.NewRange, RangeValueMin = rangemin, RangeValueMax = rangemax };

            }

            public bool IsChangedField()
            {
                return RequestType == RequestTypes.ChangedField;
            }

            public bool IsChangedCustomScale()
            {
                return RequestType == RequestTypes.ChangedCustomScale;

            }

            public bool IsNewRange()
            {
                return RequestType == RequestTypes.NewRange;
            }


        }

    /// <summary>
    /// Shared state for the one drawing window; all zero until Set first succeeds.
    /// </summary>
    static class DrawWin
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
        internal static bool Set(int width, int height)
        {
            winWidth = width;
            winHeight = height;
            // Width and height are stored before the check, so a rejected size still shows through
            // Width and Height while NorW and NorH keep the last valid values.
            if (winWidth < 1 | winHeight < 1) {
                return false;
            }

            // Both sides are at least one here, so the division cannot be by zero. The shorter
            // side maps to 1.0: 800x400 gives aspect 2.0, NorW 2.0 and NorH 1.0; 400x800 gives
            // NorW 1.0 and NorH 2.0.
            winAspect = (float)winWidth / (float)winHeight;
            // A square window falls to the else branch and gets 1.0 by 1.0.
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

        internal static int Width {
            get { return winWidth; }
        }

        internal static int  Height {
            get { return winHeight; }
        }

        internal static float NorW {
            get { return normalWidth; }
        }

        internal static float NorH {
            get { return normalHeight; }
        }

    }
}
