/*
 * Turns one DND record into a prescribed-displacement entry covering a range of node ids. The
 * constructor reads the start node, first label, value, optional end node and increment, and any
 * extra labels. Each label, through GetDisplacementLabel, both yields a DisplacementLabel and adds
 * its degree-of-freedom numbers 1 to 6 to a set. GenerateFemmFixCode folds that set into a six-bit
 * mask, IsFixed is derived from the mask, and the coordinate system active in Model is stored with
 * the entry.
 */
using ZenreNo.Geo.Util;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ZenreNo.Geo.GEO
{

    ///<Summary>
    /// FEMM-Code: Dnd
    ///</Summary>
    ///<remarks>
    /// NASTRAN Keyword: DND
    /// NASTRAN Link: https://docs.plm.automation.siemens.com/tdoc/nxnastran/2306/quick_reference_bk_pdf/bk/09_rom/DND.pdf
    /// DND Record Format:
    ///                      1    2    3    4    5    6    7    8    9    10
    ///                 |----|----|----|----|----|----|----|----|----|----|
    ///DND             1000             UX     0.   31002.     1.
    ///                2000             UX     0.   32002.     1.
    ///                1000             UY     0.   31002.     1.
    ///                2000             UY     0.   32002.     1.
    /// </remarks>    
    internal class XDnd
    {
        #region Fields

        /// <summary>
        /// _nodeId1, _nodeId2 and _increment describe the range that the constructor expands into
        /// _nodeIds.
        /// </summary>
        private int _nodeId1;

        private List<DisplacementLabel> _dispLabels;

        private double _value;

        private int _nodeId2;

        private int _increment;

        private int[] _nodeIds;

        private bool _isFixed;

        /// <summary>
        /// DOF numbers 1 to 6 (UX to UZ map to 1 to 3, RX to RZ to 4 to 6); a set, so labels that
        /// overlap count each DOF once.
        /// </summary>
        private HashSet<int> _fixedDOFs;

        /// <summary>
        /// Bit n-1 is set for each DOF n in _fixedDOFs, so the value lies between 0 and 63.
        /// </summary>
        private int _femmFixCode;

        private int _csysId;
        #endregion

        #region Properties

        public int[] NodeIds
        {
            get
            {
                return this._nodeIds;
            }
        }

        public double Value
        {
            get
            {
                return this._value;
            }
        }

        public bool IsFixed
        {
            get
            {
                return this._isFixed;
            }
        }

        public int FemmFixCode
        {
            get
            {
                return this._femmFixCode;
            }
        }

        public int CSysId
        {
            get
            {
                return this._csysId;
            }
        }
        #endregion

        public XDnd(DataRecord record, int csysid)
        {
            // Created before any label is parsed, because GetDisplacementLabel writes into it.
            this._fixedDOFs = new HashSet<int>();
            this._nodeId1 = Convert.ToInt32(record.Data[1], CultureInfo.InvariantCulture);
            this._nodeId2 = this._nodeId1;
            this._increment = 1;            
            this._dispLabels = new List<DisplacementLabel>();            
            this._dispLabels.Add(this.GetDisplacementLabel(record.Data[2]));
            this._value = Convert.ToDouble(record.Data[3], CultureInfo.InvariantCulture);
            // Fields 4 and 5 are parsed as double and then converted to int, so values written
            // with a decimal point such as "31002." are accepted; Convert.ToInt32 rounds rather
            // than truncates.
            if (record.Data.Length > 4)
            {
                this._nodeId2 = Convert.ToInt32(Convert.ToDouble(record.Data[4], CultureInfo.InvariantCulture));
            }
            if (record.Data.Length > 5)
            {
                this._increment = Convert.ToInt32(Convert.ToDouble(record.Data[5], CultureInfo.InvariantCulture));
            }
            // Every entry from Data[6] on is taken as a further label and adds its DOFs.
            for (int i = 6; i < record.Data.Length; i++)
            {
                this._dispLabels.Add(this.GetDisplacementLabel(record.Data[i]));
            }

            // An increment of 0, whether from the record or from rounding, would never advance the
            // loop below, so it becomes 1.
            if (this._increment == 0)
            {
                this._increment = 1;
            }
            if (this._nodeId1 == this._nodeId2)
            {
                this._nodeIds = new int[] { this._nodeId1 };
            }
            else
            {
                // The size is floor((id2 - id1) / increment) + 1, which equals the number of
                // values the loop writes. Example: 1000 to 1005 with step 2 gives floor(2.5) + 1 =
                // 3 ids: 1000, 1002, 1004.
                this._nodeIds = new int[(int)Math.Floor((float)(this._nodeId2 - this._nodeId1) / this._increment) + 1];
                int i = 0;
                for (int x = this._nodeId1; x <= this._nodeId2; x = x + this._increment)
                {
                    this._nodeIds[i++] = x;
                }
            }
            this._femmFixCode = this.GenerateFemmFixCode();
            // IsFixed needs a zero value and all three translation bits set (code % 8 == 7);
            // rotation bits do not matter. Example: UX, UY, UZ with value 0. give code 7, so
            // IsFixed is true; SX gives 1 + 16 + 32 = 49, and 49 % 8 = 1, so it is false.
            this._isFixed = this._value == 0 && this._femmFixCode % 8 == 7;            
            this._csysId = csysid;
        }

        /// <summary>
        /// Composite labels add several DOFs: AL all six, AU 1 to 3, AR 4 to 6. SX, SY and SZ add
        /// one translation and two rotations, and AX, AY and AZ add two translations and one
        /// rotation. Unknown labels are reported through ImpLog.AddNotSupNoticeEx and add no DOFs.
        /// </summary>
        private DisplacementLabel GetDisplacementLabel(string data)
        {
            int i;
            switch (data)
            {
                case("UX"):
                    this._fixedDOFs.Add(1);
                    return DisplacementLabel.UX;
                case ("UY"):
                    this._fixedDOFs.Add(2);
                    return DisplacementLabel.UY;
                case ("UZ"):
                    this._fixedDOFs.Add(3);
                    return DisplacementLabel.UZ;
                case ("RX"):
                    this._fixedDOFs.Add(4);
                    return DisplacementLabel.RX;
                case ("RY"):
                    this._fixedDOFs.Add(5);
                    return DisplacementLabel.RY;
                case ("RZ"):
                    this._fixedDOFs.Add(6);
                    return DisplacementLabel.RZ;
                case ("AL"):
                    for (i = 1; i <= 6; i++)
                    {
                        this._fixedDOFs.Add(i);
                    }
                    return DisplacementLabel.AL;
                case ("AU"):
                    this._fixedDOFs.Add(1);
                    this._fixedDOFs.Add(2);
                    this._fixedDOFs.Add(3);
                    return DisplacementLabel.AU;
                case ("AR"):
                    this._fixedDOFs.Add(4);
                    this._fixedDOFs.Add(5);
                    this._fixedDOFs.Add(6);
                    return DisplacementLabel.AR;
                case ("SX"):
                    this._fixedDOFs.Add(1);
                    this._fixedDOFs.Add(5);
                    this._fixedDOFs.Add(6);
                    return DisplacementLabel.SX;
                case ("SY"):
                    this._fixedDOFs.Add(2);
                    this._fixedDOFs.Add(4);
                    this._fixedDOFs.Add(6);
                    return DisplacementLabel.SY;
                case ("SZ"):
                    this._fixedDOFs.Add(3);
                    this._fixedDOFs.Add(4);
                    this._fixedDOFs.Add(5);
                    return DisplacementLabel.SZ;
                case ("AX"):
                    this._fixedDOFs.Add(2);
                    this._fixedDOFs.Add(3);
                    this._fixedDOFs.Add(4);
                    return DisplacementLabel.AX;
                case ("AY"):
                    this._fixedDOFs.Add(1);
                    this._fixedDOFs.Add(3);
                    this._fixedDOFs.Add(5);
                    return DisplacementLabel.AY;
                case ("AZ"):
                    this._fixedDOFs.Add(1);
                    this._fixedDOFs.Add(2);
                    this._fixedDOFs.Add(6);
                    return DisplacementLabel.AZ;
                default:
                    ImpLog.AddNotSupNoticeEx("The displacement label '" + data + "' is not supported.");
                    return DisplacementLabel.NOTSUPPORTED;

            }
        }

        /// <summary>
        /// Each DOF number n adds 2^(n-1), and the set ensures no bit is added twice. Throws when
        /// the set is empty, which happens when every label in the record was unsupported.
        /// </summary>
        private int GenerateFemmFixCode()
        {
            int code = 0;
            if (this._fixedDOFs != null && this._fixedDOFs.Count > 0)
            {
                foreach (int dofNum in this._fixedDOFs)
                {
                    if (dofNum == 1)
                    {
                        code += 1;  // 000 001
                    }
                    else if (dofNum == 2)
                    {
                        code += 2;  // 000 010
                    }
                    else if (dofNum == 3)
                    {
                        code += 4;  // 000 100
                    }
                    else if (dofNum == 4)
                    {
                        code += 8;  // 001 000
                    }
                    else if (dofNum == 5)
                    {
                        code += 16; // 010 000
                    }
                    else if (dofNum == 6)
                    {
                        code += 32; // 100 000             
                    }
                }
            }
            else
            {
                throw new Exception("Unknown component number for SPC dataline keyword.");
            }
            return code;
        }
    }
}
