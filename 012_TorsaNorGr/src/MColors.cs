/*
 * Holds the renderer's shared colour settings as mutable static float arrays: RGB values for the
 * background, axes, solid region classes, boundary conditions and field-viewer faces. It also
 * holds a 12-step colour scale whose palette is switched between two tables. The arrays are handed
 * out by reference, so a caller that fills one with PushColor changes that colour for every later
 * reader.
 */
using System.Drawing;

namespace TorsaNor.Gr;

public static class MColors
{
    public static float[] BgColorTop = { 0.96f, 0.97f, 0.98f };
    public static float[] BgColorMid = { 0.84f, 0.86f, 0.88f };
    public static float[] BgColorBottom = { 0.96f, 0.97f, 0.98f };

    public static float[] GridColor = { 0f, 0f, 0f };

    public static readonly float[] AxisColorX = { 0.70f, 0.10f, 0.10f };
    public static readonly float[] AxisColorY = { 0.10f, 0.70f, 0.10f };
    public static readonly float[] AxisColorZ = { 0.20f, 0.40f, 0.80f };

    public static float[] SolidFree = { 0f, 0f, 0f };
    public static float[] SolidFixed = { 0f, 0f, 0f };
    public static float[] SolidContact = { 0f, 0f, 0f };
    public static float[] SolidExcluded = { 0f, 0f, 0f };
    public static float[] SolidInner = { 0f, 0f, 0f };
    public static float[] SolidStripped = { 0f, 0f, 0f };
    public static float[] SolidCut = { 0f, 0f, 0f };
    public static float[] SolidSelected = { 0f, 0f, 0f };
    public static float[] SolidChanged = { 0f, 0f, 0f };

    public static float[] BCSupp = { 0f, 0f, 0f };
    public static float[] BCLoad = { 0f, 0f, 0f };
    public static float[] ConnAct = { 0.60f, 0.10f, 0.10f };

    public static float[] ReferencePoint = { 0f, 0f, 0f };

    public static float[] SolidHighlight = { 0f, 0f, 0f };

    /// <summary>
    /// The fourth entry is alpha.
    /// </summary>
    public static float[] Wireframe = { 0f, 0f, 0f, 1f };

    public static float[] White = { 1f, 1f, 1f };

    // Field viewer (005) surface colours by region class of the XOBJ faces, and the wire colour
    // whose alpha is the wire opacity.
    public static float[] SoColorCad = { 0.70f, 0.70f, 0.72f };
    public static float[] SoColorFree = { 0.27f, 0.43f, 0.71f };
    public static float[] SoColorFixed = { 0.43f, 0.47f, 0.55f };
    public static float[] SoColorContact = { 0.20f, 0.20f, 0.31f };
    public static float[] SoColorExcluded = { 0.35f, 0.31f, 0.27f };
    public static float[] SoColorStripped = { 0.27f, 0.55f, 0.51f };
    public static float[] SoColorCut = { 0.82f, 0.43f, 0.16f };
    public static float[] SoColorInner = { 0.27f, 0.24f, 0.27f };
    public static float[] SoColorWire = { 0f, 0f, 0f, 0.15f };

    /// <summary>
    /// Reads and writes the alpha slot of SoColorWire in place.
    /// </summary>
    public static float WireOpacity
    {
        get { return SoColorWire[3]; }
        set { SoColorWire[3] = value; }
    }

    /// <summary>
    /// Swaps the table that scaleColors points at; the change is global and applies to every later
    /// GetScaleColor and GetScaleColorArray call.
    /// </summary>
    public static void SetScaleMode(ScaleColorModes mode)
    {
        switch (mode)
        {
            case ScaleColorModes.Asymmetric:
                scaleColors = barveAsymmetric;
                break;

            case ScaleColorModes.Symmetric:
                scaleColors = barveSymmetric;
                break;
        }
    }

    /// <summary>
    /// Both palettes have this many entries, so valid scale indices run from 0 to 11.
    /// </summary>
    public const int NumberScale = 12;

    public static Color GetScaleColor(int inx)
    {
        // An inx outside 0–11 throws IndexOutOfRangeException.
        return Color.FromArgb(scaleColors[inx].r, scaleColors[inx].g, scaleColors[inx].b);
    }

    public static float[] GetScaleColorArray(int inx)
    {
        // Returns the palette's own array, not a copy.
        return scaleColors[inx].rgb;
    }

    private class Barva
    {
        public int r;
        public int g;
        public int b;
        public float[] rgb;

        /// <summary>
        /// Keeps the 0–255 ints for Color and floats for GL, so (255, 140, 10) stores rgb ≈ {1.0,
        /// 0.549, 0.039}.
        /// </summary>
        public Barva(int ir, int ig, int ib)
        {
            r = ir;
            g = ig;
            b = ib;
            rgb = new float[3];
            rgb[0] = ir / 255f;
            rgb[1] = ig / 255f;
            rgb[2] = ib / 255f;
        }
    }

    private static readonly Barva[] barveAsymmetric = 
    {
        new(255, 255, 255), //RGBABMin
        new( 50, 100, 190),
        new( 30, 130, 255),
        new( 10, 180, 255),
        new( 10, 255, 255),
        new( 30, 200, 120),
        new(130, 255,  60),
        new(255, 255,  10),
        new(240, 190,  10),
        new(250, 140,  10),
        new(255,  10,  10),
        new(200, 100, 190), //RGBABMax
    };

    /// <summary>
    /// The middle two entries are both white, so values near the centre of the symmetric range
    /// share one colour.
    /// </summary>
    private static readonly Barva[] barveSymmetric = 
    {
        new( 30,  30, 150), //RGBABMin
        new( 30,  80, 255),
        new( 10, 140, 255),
        new( 30, 180, 170),
        new(120, 255, 210),
        new(255, 255, 255),
        new(255, 255, 255),
        new(255, 255, 120),
        new(255, 175,   0),
        new(240, 120,  20),
        new(255,   0,   0),
        new(150,  30,  30), //RGBABMax
    };

    /// <summary>
    /// Starts on the asymmetric palette until SetScaleMode chooses otherwise.
    /// </summary>
    private static Barva[] scaleColors = barveAsymmetric;

    public enum ScaleColorModes
    {
        Asymmetric,
        Symmetric
    }

    /// <summary>
    /// Classes 1 to 4 have their own colours; every other value, including 0 and the 5 and 6 that
    /// ExporterXOBJ uses for stripped and cut faces, returns SolidStripped.
    /// </summary>
    public static float[] SolidByMatInx(int matid)
    {
        switch (matid)
        {
            case 1: return SolidFree;
            case 2: return SolidFixed;
            case 3: return SolidContact;
            case 4: return SolidExcluded;
        }

        return SolidStripped;
    }

    /// <summary>
    /// Indices 0 to 5 map directly; anything else falls back to SolidChanged.
    /// </summary>
    public static float[] SolidByExpInx(int expinx)
    {
        switch (expinx)
        {
            case 0: return SolidInner;
            case 1: return SolidFree;
            case 2: return SolidFixed;
            case 3: return SolidStripped;
            case 4: return SolidCut;
            case 5: return SolidSelected;
        }

        return SolidChanged;
    }

    /// <summary>
    /// Writes only the first three slots and leaves any alpha untouched; a channel of 128 gives
    /// about 0.502.
    /// </summary>
    public static void PushColor(Color c, float[] rgba)
    {
        rgba[0] = c.R / (float)255.0;
        rgba[1] = c.G / (float)255.0;
        rgba[2] = c.B / (float)255.0;
    }

    /// <summary>
    /// The target array needs at least four slots.
    /// </summary>
    public static void PushColor4f(Color c, float opacity, float[] rgba)
    {
        rgba[0] = c.R / (float)255.0;
        rgba[1] = c.G / (float)255.0;
        rgba[2] = c.B / (float)255.0;
        rgba[3] = opacity;
    }
}
