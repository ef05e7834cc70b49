/*
 * Holds a session's working load cases in one table, LCasesAct, with the key columns plus an
 * analysis type and an importance factor. Session fills it from the load cases that are not
 * suppressed and sets each row's importance factor after an FEA.
 */
using System.Data;

namespace TorsaNor.Ds
{
    /// <summary>
    /// The working load cases of a session: the load cases that are not suppressed, in the order
    /// that gives their case ids (row position + 1) in the solver files.
    /// </summary>
    public class SLcDataSet : DataSet
    {
        public SLcDataSet()
        {
            DataSetName = "SLcDataSet";
            // LCasesAct looks the table up by this name, so without this line it would return
            // null.
            Tables.Add(new LCasesActDataTable());
        }

        public LCasesActDataTable LCasesAct => (LCasesActDataTable)Tables["LCasesAct"];

        public class LCasesActDataTable : SDataSet.STable<LCasesActRow>
        {
            public LCasesActDataTable() : base("LCasesAct")
            {
                KeyCols();
                S("AnaType", SDataSetEx.AnalysisTypes.StaticLinear.ToString());
                F("ImpFac");
            }
            public LCasesActRow NewLCasesActRow() => (LCasesActRow)NewRow();
            public void AddLCasesActRow(LCasesActRow row) => Rows.Add(row);
            /// <summary>
            /// Makes NewRow build LCasesActRow objects, so the cast in NewLCasesActRow holds.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder rb) => new LCasesActRow(rb);
        }

        public class LCasesActRow : SDataSet.KeyRow
        {
            internal LCasesActRow(DataRowBuilder rb) : base(rb) { }
            public string AnaType { get => (string)this["AnaType"]; set => this["AnaType"] = value; }
            public float ImpFac { get => (float)this["ImpFac"]; set => this["ImpFac"] = value; }
        }
    }

    public class SLcDataSetEx : SLcDataSet
    {
        /// <summary>
        /// Exact text match: an AnaType outside the enum counts as neither stress nor
        /// eigenfrequency.
        /// </summary>
        public static bool IsStressFea(LCasesActRow row) => row.AnaType == SDataSetEx.AnalysisTypes.StaticLinear.ToString();
        public static bool IsEigFrqFea(LCasesActRow row) => row.AnaType == SDataSetEx.AnalysisTypes.StaticEigenfreq.ToString();
        /// <summary>
        /// Tests the suppress bit of Status, which CreateWorkingLoadCases copies from the source
        /// row.
        /// </summary>
        public static bool IsSuppressed(LCasesActRow row) => SDataSetEx.IsSuppressed(row);
    }
}
