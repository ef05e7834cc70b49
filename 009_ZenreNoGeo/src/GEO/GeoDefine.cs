/*
 * Labels for geometry primitives, element kinds, element type codes, force entries and
 * displacement entries. Every enum here starts with NOTSUPPORTED.
 */
namespace ZenreNo.Geo.GEO
{
    internal enum PrimitiveName
    {
        /// <summary>
        /// NOTSUPPORTED has the value zero, so it is the default for any unassigned field of these
        /// enum types.
        /// </summary>
        NOTSUPPORTED,
        PT,
        CR,
        SF,
        VL
    }

    internal enum ElementName
    {
        NOTSUPPORTED,
        SOLID,
        TETRA4,
        TETRA10
    }

    internal enum FemmElType
    {
        NOTSUPPORTED,
        HXH8S,
        TTH4S,
        TTH10S
    }

    internal enum ForceLabel
    {
        NOTSUPPORTED,
        FX,
        FY,
        FZ,
        MX,
        MY,
        MZ,
        AL,
        AF,
        AM
    }

    internal enum DisplacementLabel
    {
        NOTSUPPORTED,
        UX,
        UY,
        UZ,
        RX,
        RY,
        RZ,
        AL,
        AU,
        AR,
        SX,
        SY,
        SZ,
        AX,
        AY,
        AZ
    }
}
