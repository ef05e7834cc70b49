/*
 * Card names the reader recognises; NOTSUPPORTED, the zero value, marks any name matching none.
 */
namespace ZenreNo.Dat.Util
{
    internal enum DataRecordType
    {
        NOTSUPPORTED,

        PARAM,

        CORD2R, CORD2C, CORD2S,
        GRID,

        CTETRA, CHEXA, PSOLID,
        MAT1,

        SPC, SPC1, SPCADD, SPCD,
        FORCE, PLOAD4, ACCEL1, GRAV, LOAD, RFORCE,
        RBE2, RBE3,

        ENDDATA
    }
}
