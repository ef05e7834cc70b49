/*
 * Kinds a data record can be tagged with; NOTSUPPORTED is zero, the default.
 */
namespace ZenreNo.Geo.Util
{
    internal enum DataRecordType
    {
        NOTSUPPORTED,
        ACTSET,
        EGROUP,
        CSMATRIX,
        MPROP,
        ND,
        EL,
        DND,
        FND,
        ACEL,
        CGLOC,
        CGOMEGA,
        DCGOMEGA,
        TREF,
        TOFFSET,
        NTND
    }
}
