namespace TorsaNor.Gr
{
    /// <summary>
    /// Shell triangle with its 0-based material id and flag word, as read from the solver's shell
    /// files (mxm.mshell, mxp.shell, rep_mxp.shell, mxr.shell). The low byte holds the flags of
    /// the file; the feature bits from 256 up are set and cleared by PartModel.
    /// </summary>
    public class ETFace : TFace
    {
        // flags of the shell file (low byte)
        internal const short F_Interface = 1;
        internal const short F_FirstInterface = 2;
        internal const short F_Stripped = 4;
        internal const short F_Cut = 16;
        // feature flags (PartModel)
        internal const short F_BCSupp = 256;
        internal const short F_BCLoad = 512;
        internal const short F_InVolRegion = 1024;
        internal const short F_VSPatch = 2048;

        public short matid;
        public short flags;

        public ETFace(short matid, short flags, int i1, int i2, int i3) : base(i1, i2, i3)
        {
            this.matid = matid;
            this.flags = flags;
        }

        // face between two material regions, present once for each side
        public bool IsInterface() { return (flags & F_Interface) != 0; }
        // the first face of such a pair; the second follows it in the file
        public bool IsFirstInterface() { return (flags & F_FirstInterface) != 0; }
        public bool IsStripped() { return (flags & F_Stripped) != 0; }
        public bool IsCut() { return (flags & F_Cut) != 0; }
        public bool IsBCSupp() { return (flags & F_BCSupp) != 0; }
        public bool IsBCLoad() { return (flags & F_BCLoad) != 0; }
        public bool IsRegion() { return (flags & F_InVolRegion) != 0; }
        public bool IsRegionSkip() { return (flags & F_VSPatch) != 0; }
    }
}
