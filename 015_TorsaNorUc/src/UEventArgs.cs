/*
 * Holds one request kind plus a checked flag, both set through one of two constructors.
 */
namespace TorsaNor.Uc
{
    public class UEventArgs
    {
        public enum RequestTypes
        {
            Refresh = 0,
            InitialView = 1,
            CrossSectionViewToggle = 2,
            SelectPartMod = 3,
            SelectPartCfg = 4,
            SelectPartAna = 5,
            SelectPartOpt = 6,
            SelectPartExp = 7
        }
        public RequestTypes RequestType;
        /// <summary>
        /// Stays false when the one-argument constructor is used; only the two-argument constructor
        /// assigns it.
        /// </summary>
        public bool ControlChecked;
        public UEventArgs(RequestTypes rt)
        {
            this.RequestType = rt;
        }
        public UEventArgs(RequestTypes rt, bool checkedstate)
        {
            this.RequestType = rt;
            this.ControlChecked = checkedstate;
        }
    }
}
