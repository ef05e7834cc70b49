/*
 * Parses a CGLOC record into a point whose X, Y and Z come from Data[1], Data[2] and Data[3];
 * Model keeps only the last such record.
 */
using ZenreNo.Geo.Util;
using System;
using System.Globalization;

namespace ZenreNo.Geo.GEO
{
    ///<Summary>
    /// FEMM-Code: Cgrav
    ///</Summary>
    ///<remarks>
    /// NASTRAN Keyword: CGLOC
    /// NASTRAN Link: https://docs.plm.automation.siemens.com/tdoc/nxnastran/2306/quick_reference_bk_pdf/bk/09_rom/CGLOC.pdf
    /// CGLOC Format:
    ///                      1    2    3    4    5    6    7    8    9    10
    ///                |----|----|----|----|----|----|----|----|----|----|
    /// CGLOC                  X    Y    Z                                  
    ///        Example:
    ///CGLOC                0.    0.    0.
    /// </remarks>
    internal class XCgloc
    {
        #region Fields

        private double _X;

        private double _Y;

        private double _Z;

        #endregion

        #region Properties

        public double X
        {
            get
            {
                return this._X;
            }
        }

        public double Y
        {
            get
            {
                return this._Y;
            }
        }

        public double Z
        {
            get
            {
                return this._Z;
            }
        }
        #endregion

        /// <summary>
        /// Parsing uses invariant culture, so "0." reads as 0.0 on any locale; a Data array with
        /// fewer than four entries throws an index exception.
        /// </summary>
        public XCgloc(DataRecord record)
        {
            this._X = Convert.ToDouble(record.Data[1], CultureInfo.InvariantCulture);
            this._Y = Convert.ToDouble(record.Data[2], CultureInfo.InvariantCulture);
            this._Z = Convert.ToDouble(record.Data[3], CultureInfo.InvariantCulture);            
        }
    }
}
