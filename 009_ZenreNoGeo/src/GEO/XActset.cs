using ZenreNo.Geo.Util;
using System;
using System.Globalization;

namespace ZenreNo.Geo.GEO
{
    ///<summary>
    /// Keyword: ACTSET
    ///</summary>
    ///<remarks>
    /// Activeset source: https://docs.plm.automation.siemens.com/tdoc/nxnastran/2306/quick_reference_bk_pdf/bk/09_rom/ACTSET.pdf
    /// Id | Description                                                       | NSIS | Output | Info/Source
    /// ---------------------------------------------------------------------------------------------------
    /// CS:  Active coordinate system                                          No     Yes     
    /// EG:  Active element group number                                       No     Yes     MSC Vol 4.5.131
    /// FR:  Active frame number                                               No     Yes   
    /// LC:  Active load set number                                            No     Yes     CELLVIEW - 0300-LOADCASE - LOAD/CONSTRAINT DEFINITION - ActiveLoadSet\NSIS Help\Current\Data Transfer NASTRAN.htm
    /// MO:  Active motion number                                              No     Yes   
    /// LI:  Active lift number                                                No     Yes   
    /// MP:  Active material property number                                   No     Yes     CELLVIEW - 0100-PROPERTY - MATERIAL PROPERTIES
    /// MR:  Active material record number                                     No     Yes   
    /// NC:  Active nodal constraint set number                                No     Yes   
    /// NS:  Active named selection for loads and constraints                  No     Yes     CELLVIEW - 5200-NAMED SELECTION - NAMED SELECTION DEFINITION - Note: Add "ACTSET, ’NS’" input
    /// NSD: Active named selection for displacements around crack front       Yes    Yes     CELLVIEW - 6300-FRACTURE MECHANICS - CRACK DEFINITION - Displacement Gauge
    /// NSE: Active named selection for export inhibition                      Yes    Yes   
    /// ODM: Not known                                                         No     Yes   
    /// PN:  Active phase lag number                                           No     Yes   
    /// RC:  Active rotor count                                                Yes    Yes   
    /// RP:  Active replication control number                                 No     Yes   
    /// SPD: Indicator that point of interest is speed                         Yes    Yes  
    /// SYM: Active symmetry case                                              No     Yes   
    /// TC:  Active thermal load set number                                    No     Yes   
    /// TP:  Active temperature filed set no.                                  Yes    Yes   
    /// UF:  UGMESH/UGAUGMES facet data indicator                              Yes    Yes
    /// </remarks>
    internal class XActset
    {
        #region Fields

        /// <summary>
        /// Current ACTSET state. Every label starts at 0 and keeps its value until another ACTSET
        /// for the same label is read, so it applies to all following records.
        /// </summary>
        private int _CS;

        private int _EG;

        private int _MP;

        private int _RC;

        private int _ECS;

        private int _LC;

        private int _TC;

        private int _TP;

        #endregion

        #region Properties

        public int CS
        {
            get
            {
                return this._CS;
            }
        }

        public int EG
        {
            get
            {
                return this._EG;
            }
        }

        public int MP
        {
            get
            {
                return this._MP;
            }
        }

        public int RC
        {
            get
            {
                return this._RC;
            }
        }

        public int ECS
        {
            get
            {
                return this._ECS;
            }
        }

        public int LC
        {
            get
            {
                return this._LC;
            }
        }

        public int TC
        {
            get
            {
                return this._TC;
            }
        }

        public int TP
        {
            get
            {
                return this._TP;
            }
        }
        #endregion

        /// <summary>
        /// Zero is the state before any ACTSET is seen, and after Model.Clear.
        /// </summary>
        public XActset()
        {
            this._CS = this._EG = this._MP = this._RC =
                this._ECS = this._LC = this._TC = this._TP = 0;
        }

        /// <summary>
        /// Data[1] is the label and Data[2] the integer value. The value is converted before the
        /// label is checked, so a non-integer value throws FormatException even for an unsupported
        /// label.
        /// </summary>
        public void SetActiveSetLabelValue(DataRecord record)
        {
            int actsetVal = Convert.ToInt32(record.Data[2], CultureInfo.InvariantCulture);
            this.AddActsetValue(record.Data[1], actsetVal);
        }

        private void AddActsetValue(string label, int value)
        {
            // Labels match exactly and case-sensitively, so "cs" falls to the default branch.
            switch (label)
            {
                case("CS"):
                    this._CS = value;
                    break;
                case ("EG"):                
                    this._EG = value;
                    break;
                case ("MP"):
                    this._MP = value;
                    break;
                case ("RC"):
                    this._RC = value;
                    break;
                case ("ECS"):
                    this._ECS = value;
                    break;
                case ("LC"):
                    this._LC = value;
                    break;
                case ("TC"):
                    this._TC = value;
                    break;
                case ("TP"):
                    this._TP = value;
                    break;
                default:
                    // An unsupported label is logged and its value is discarded, leaving every
                    // stored value unchanged.
                    ImpLog.AddIgnoreNotice("The following active set data is not supported and was ignored: ACTSET, '" + label + "'.");
                    break;
            }
        }

    }
}
