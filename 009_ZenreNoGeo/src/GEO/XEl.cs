/*
 * Parses an EL record into an element made of a label, primitive kind, geometry label, a node list
 * of variable length and up to six face associations. The node count in Data[4] decides where the
 * node ids end and where the optional associations begin. The supported element type is derived
 * from the primitive kind and the node count, and Model later assigns the material number through
 * MP.
 */
using ZenreNo.Geo.Util;
using System;
using System.Globalization;

namespace ZenreNo.Geo.GEO
{
    ///<summary>
    /// FEMM-Code: various
    ///</summary>
    ///<remarks>
    /// NASTRAN Keyword: EL
    /// NASTRAN Link: https://docs.plm.automation.siemens.com/tdoc/nxnastran/2306/quick_reference_bk_pdf/bk/09_rom/EL.pdf
    /// ND Record Format:
    ///                      1    2    3    4    5    6    7    8    9    10
    ///                |----|----|----|----|----|----|----|----|----|----|
    /// EL                   N1   N2   N3   N4   NS1  NS2  NS3  NS4  NS5  NS6
    ///      Continue 
    /// ELL               NODE  GS1  GS2  GS3  GS4  GS5  GS6               
    ///       Example:
    ///EL                     5   VL     2     1     2     3     4     6     7     8
    ///ELL         10    12    13    14    15    16    17    
    /// </remarks>
    internal class XEl
    {
        #region Fields

        private int _label;

        private PrimitiveName _primitiveName;

        private int _primitiveGeomLabel;

        private int _numNodes;

        private int[] _nodeIds;

        private int[] _geomElFaceAssociation;

        /// <summary>
        /// Left at 0 by the constructor; Model sets it from the active MP when it stores the
        /// element.
        /// </summary>
        private int _MP;

        private FemmElType _femmElType;

        #endregion

        #region Properties

        public int Label
        {
            get
            {
                return this._label;
            }
        }

        public PrimitiveName PrimitiveName
        {
            get
            {
                return this._primitiveName;
            }
        }

        public int NumNodes
        {
            get
            {
                return this._numNodes;
            }
        }

        public int[] NodeIds
        {
            get
            {
                return this._nodeIds;
            }
        }

        public int MP
        {
            get
            {
                return this._MP;
            }
            set
            {
                this._MP = value;
            }
        }

        public FemmElType FemmElType
        {
            get
            {
                return this._femmElType;
            }
        }
        #endregion

        public XEl(DataRecord record)
        {
            this._label = Convert.ToInt32(record.Data[1], CultureInfo.InvariantCulture);
            this._primitiveName = GetEnumPrimitiveName(record.Data[2]);
            this._primitiveGeomLabel = Convert.ToInt32(record.Data[3], CultureInfo.InvariantCulture);
            this._numNodes = Convert.ToInt32(record.Data[4], CultureInfo.InvariantCulture);
            // The n node ids sit in Data[5] to Data[4 + n], and a record shorter than that throws.
            // Example: n = 4 reads Data[5..8].
            this._nodeIds = new int[_numNodes];
            for (int i = 0; i < _numNodes; i++)
            {
                this._nodeIds[i] = Convert.ToInt32(record.Data[5 + i], CultureInfo.InvariantCulture);
            }
            // Association entries follow the nodes from Data[5 + n] onward, and any missing at the
            // end stay 0. Example: n = 4 uses Data[9..14].
            this._geomElFaceAssociation = new int[6];
            for (int i = 0; i < 6; i++)
            {
                int index = 5 + _numNodes + i;
                if (record.Data.Length > index)
                {
                    this._geomElFaceAssociation[i] = Convert.ToInt32(record.Data[index], CultureInfo.InvariantCulture);
                }
            }

            // Only VL elements with 4 or 10 nodes map to a supported type (TTH4S or TTH10S); every
            // other combination stays NOTSUPPORTED, and Model then skips the element.
            this._femmElType = FemmElType.NOTSUPPORTED;
            if (this._primitiveName == PrimitiveName.VL)
            {
                if (this._numNodes == 4)
                {
                    this._femmElType = FemmElType.TTH4S;
                }
                else if (this._numNodes == 10)
                {
                    this._femmElType = FemmElType.TTH10S;
                }
            }            
        }

        /// <summary>
        /// Exact, case-sensitive match on the code; unknown codes give NOTSUPPORTED rather than an
        /// exception.
        /// </summary>
        private PrimitiveName GetEnumPrimitiveName(string data)
        {
            switch (data)
            {
                case("PT"):
                    return PrimitiveName.PT;
                case ("CR"):
                    return PrimitiveName.CR;
                case ("SF"):
                    return PrimitiveName.SF;
                case ("VL"):
                    return PrimitiveName.VL;
                default:
                    return PrimitiveName.NOTSUPPORTED;
            }
        }
    }
}
