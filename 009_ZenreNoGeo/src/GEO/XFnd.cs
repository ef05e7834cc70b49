/*
 * Turns one FND record into a nodal force entry spanning a range of node ids. GetForceLabel
 * resolves the label in Data[2] and, as a side effect, fills the force and moment direction
 * vectors. The magnitude, optional end node, increment and phase angle follow in the record. The
 * node range is expanded the same way as in XDnd, and the coordinate system active in Model is
 * kept with the entry.
 */
using ZenreNo.Geo.Util;
using System;
using System.Globalization;

namespace ZenreNo.Geo.GEO
{
    ///<summary>
    /// FEMM-Code: Fnd
    ///</summary>
    ///<remarks>
    /// NASTRAN Keyword: FND
    /// NASTRAN Link: https://docs.plm.automation.siemens.com/tdoc/nxnastran/2306/quick_reference_bk_pdf/bk/09_rom/FND.pdf
    /// FND Record Format:
    ///                       1    2    3    4    5    6    7    8    9      10
    ///                 |----|----|----|----|----|----|----|----|----|10----|
    /// FND             SID   FL    F   NID1   NID2   NINC     P
    /// SFND            SID   FL    F    NID   NID         
    /// 
    /// Example: Finite element model force record
    ///     FND              1     FZ-1.0E+0   1001    1002       1
    /// </remarks>
    internal class XFnd
    {
        #region Fields

        private int _nodeId1;

        private ForceLabel _forceLabel;

        private double _value;

        private int _nodeId2;

        private int _increment;

        private double _phaseAngle;

        private int[] _nodeIds;

        /// <summary>
        /// Holds 1 on each axis the label applies to and 0 elsewhere; AL and AF set all three force
        /// axes.
        /// </summary>
        private ZenreNo.Geo.Util.Vec3D _forceDirection;

        private ZenreNo.Geo.Util.Vec3D _momentDirection;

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

        public Vec3D ForceDir
        {
            get
            {
                return this._forceDirection;
            }
        }

        public Vec3D MomentDir
        {
            get
            {
                return this._momentDirection;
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

        public XFnd(DataRecord record, int csysid)
        {
            // Both ends start at the same node, so a record without Data[4] covers one node.
            this._nodeId1 = this._nodeId2 = Convert.ToInt32(record.Data[1], CultureInfo.InvariantCulture);
            this._forceLabel = this.GetForceLabel(record.Data[2]);
            this._value = Convert.ToDouble(record.Data[3], CultureInfo.InvariantCulture);
            if (record.Data.Length > 4)
            {
                this._nodeId2 = Convert.ToInt32(record.Data[4], CultureInfo.InvariantCulture);
            }
            // Data[4] and Data[5] are parsed directly as integers here, so a value written with a
            // decimal point throws FormatException.
            if (record.Data.Length > 5)
            {
                this._increment = Convert.ToInt32(record.Data[5], CultureInfo.InvariantCulture);
            }
            if (record.Data.Length > 6)
            {
                this._phaseAngle = Convert.ToDouble(record.Data[6], CultureInfo.InvariantCulture);
            }
            // _increment is 0 when Data[5] is absent or zero, and it becomes 1 so the loop below
            // advances.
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
                // The count is floor((id2 - id1) / increment) + 1. Example: 1001 to 1002 with
                // increment 1 gives 2 ids, 1001 and 1002.
                this._nodeIds = new int[(int)Math.Floor((float)(this._nodeId2 - this._nodeId1) / this._increment) + 1];
                int i = 0;
                for (int x = this._nodeId1; x <= this._nodeId2; x = x + this._increment)
                {
                    this._nodeIds[i++] = x;
                }
            }

            // MX, MY, MZ, AL and AM set a nonzero moment direction. When Normalize on that vector
            // returns a positive value, the moment part is logged as ignored, while the force
            // direction stays as set.
            if (this._momentDirection.Normalize() > 0)
            {
                ImpLog.AddIgnoreNotice("Nodal moments are not supported and were ignored: " + this._forceLabel.ToString());
            }
            this._csysId = csysid;
        }

        /// <summary>
        /// Unrecognised labels return NOTSUPPORTED without assigning either direction vector.
        /// </summary>
        private ForceLabel GetForceLabel(string data)
        {
            switch (data)
            {
                case ("FX"):
                    this._forceDirection = new Vec3D(1, 0, 0);
                    this._momentDirection = new Vec3D(0, 0, 0);
                    return ForceLabel.FX;
                case ("FY"):
                    this._forceDirection = new Vec3D(0, 1, 0);
                    this._momentDirection = new Vec3D(0, 0, 0);
                    return ForceLabel.FY;
                case ("FZ"):
                    this._forceDirection = new Vec3D(0, 0, 1);
                    this._momentDirection = new Vec3D(0, 0, 0);
                    return ForceLabel.FZ;
                case ("MX"):
                    this._forceDirection = new Vec3D(0, 0, 0);
                    this._momentDirection = new Vec3D(1, 0, 0);
                    return ForceLabel.MX;
                case ("MY"):
                    this._forceDirection = new Vec3D(0, 0, 0);
                    this._momentDirection = new Vec3D(0, 1, 0);
                    return ForceLabel.MY;
                case ("MZ"):
                    this._forceDirection = new Vec3D(0, 0, 0);
                    this._momentDirection = new Vec3D(0, 0, 1);
                    return ForceLabel.MZ;
                case ("AL"):
                    this._forceDirection = new Vec3D(1, 1, 1);
                    this._momentDirection = new Vec3D(1, 1, 1);
                    return ForceLabel.AL;
                case ("AF"):
                    this._forceDirection = new Vec3D(1, 1, 1);
                    this._momentDirection = new Vec3D(0, 0, 0);
                    return ForceLabel.AF;
                case ("AM"):
                    this._forceDirection = new Vec3D(0, 0, 0);
                    this._momentDirection = new Vec3D(1, 1, 1);
                    return ForceLabel.AM;               
                default:
                    return ForceLabel.NOTSUPPORTED;

            }
        }
    }
}
