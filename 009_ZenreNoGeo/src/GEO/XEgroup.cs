/*
 * Parses an EGROUP record into a group number from Data[1] and an ElementName chosen from Data[2];
 * Model stores it by number and checks the elements of the active group against it.
 */
using ZenreNo.Geo.Util;
using System;
using System.Globalization;

namespace ZenreNo.Geo.GEO
{

    ///<summary>
    /// Keyword: EGROUP
    ///</summary>
    internal class XEgroup
    {
        #region Fields

        private int _elementGroupNum;

        private ElementName _elementName;

        private string _femmElType;
        #endregion

        #region Properties

        public int ElementGroupNumber
        {
            get
            {
                return this._elementGroupNum;
            }
        }

        public ElementName ElementName
        {
            get
            {
                return this._elementName;
            }
        }

        #endregion

        public XEgroup(DataRecord record)
        {
            this._elementGroupNum = Convert.ToInt32(record.Data[1], CultureInfo.InvariantCulture);
            // Only SOLID, TETRA4 and TETRA10 are recognised; the match is exact and
            // case-sensitive, and any other text becomes NOTSUPPORTED.
            switch (record.Data[2])
            {
                case("SOLID"):
                    this._elementName = ElementName.SOLID;                    
                    break;
                case ("TETRA4"):
                    this._elementName = ElementName.TETRA4;                    
                    break;
                case ("TETRA10"):
                    this._elementName = ElementName.TETRA10;                    
                    break;
                default:
                    this._elementName = ElementName.NOTSUPPORTED;                    
                    break;
            }
        }
    }
}
