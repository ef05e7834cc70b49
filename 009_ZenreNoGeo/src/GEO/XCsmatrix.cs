/*
 * Copies one CSMATRX record into a CoordinateSystem supplied by the caller: id, generated name,
 * type number, three axis vectors and origin.
 */
using ZenreNo.Geo.Util;
using System;
using System.Globalization;

namespace ZenreNo.Geo.GEO
{

    ///<remarks>
    /// NASTRAN Keyword: CSMATRX
    /// NASTRAN Link: https://docs.plm.automation.siemens.com/tdoc/nxnastran/2306/quick_reference_bk_pdf/bk/09_rom/CSMATRX.pdf
    /// CSYSDEF Record Format:
    ///                      1    2    3    4    5    6    7    8    9   10
    ///                |----|----|----|----|----|----|----|----|----|----|
    /// CSMATRX           CS   CST   X1X  X1Y  X1Z  Y1X  Y1Y  Y1Z  Z1X  Z1Y  
    ///                   Z1Z              ORI1 ORI2 ORI3                  
    ///        Example:
    ///CSMATRX         1       1     1.     2.     3.     4.     5.     6.     7.     8.     9.
    ///                     10.    11.    12.
    /// </remarks>
    internal static class XCsmatrix
    {
        /// <summary>
        /// Needs at least 15 entries in Data and three writable slots in each vector, and narrows
        /// values to float. With the example record, Id 1 gives Name "CSys_1", TypeId 1, XVec
        /// (1,2,3), YVec (4,5,6), ZVec (7,8,9) and Origin (10,11,12).
        /// </summary>
        internal static void ReadInCSys(DataRecord record, CoordinateSystem cs)
        {
            cs.Id = Convert.ToInt32(record.Data[1], CultureInfo.InvariantCulture);
            cs.Name = "CSys_" + cs.Id.ToString();
            cs.TypeId = Convert.ToInt32(record.Data[2], CultureInfo.InvariantCulture);
            for (int j = 0; j < 3; j++)
            {
                cs.XVec[j] = Convert.ToSingle(record.Data[j + 3], CultureInfo.InvariantCulture);
                cs.YVec[j] = Convert.ToSingle(record.Data[j + 6], CultureInfo.InvariantCulture);
                cs.ZVec[j] = Convert.ToSingle(record.Data[j + 9], CultureInfo.InvariantCulture);
            }
            for (int j = 0; j < 3; j++)
            {
                cs.Origin[j] = Convert.ToSingle(record.Data[j + 12], CultureInfo.InvariantCulture);
            }
        }
    }
}
