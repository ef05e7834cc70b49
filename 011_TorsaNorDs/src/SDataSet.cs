/*
 * Holds one session's model data as twelve typed DataTables that the constructor creates, each
 * table adding its own columns. The typed accessors find each table by name, so every accessor
 * string must equal the name its table passes to the base constructor. STable<TRow> gives typed
 * indexing and enumeration and the helpers that add columns with default values. Its subclasses
 * override NewRowFromBuilder so that NewRow builds the table's own row class. KeyRow carries the
 * Status, IdKey, Name and Notes properties for tables that call KeyCols; ConfigsCmn and RunCmn
 * rows derive from DataRow directly. Row properties unbox column values with direct casts, which
 * works for new rows because every column is given a non-null default.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace TorsaNor.Ds
{
    /// <summary>
    /// Session model data: one typed table per kind of record the tools edit. Grids bind the
    /// tables and columns by name; code reads the rows typed. Every column has a default value,
    /// because new rows set only some of them.
    /// </summary>
    public class SDataSet : DataSet
    {
        public SDataSet()
        {
            // DataSetName becomes the root element name when the set is written as XML.
            DataSetName = "SDataSet";
            // The accessors below look tables up by name, so the order of these Add calls only
            // fixes the order of the Tables collection.
            Tables.Add(new CSystemsDataTable());
            Tables.Add(new MaterialsDataTable());
            Tables.Add(new SurfacesDataTable());
            Tables.Add(new LCasesImpDataTable());
            Tables.Add(new LCasesDataTable());
            Tables.Add(new VRegionsDataTable());
            Tables.Add(new SRegionsDataTable());
            Tables.Add(new RNodesDataTable());
            Tables.Add(new ConfigsDataTable());
            Tables.Add(new ConfigsCmnDataTable());
            Tables.Add(new TecConDataTable());
            Tables.Add(new RunCmnDataTable());
        }

        /// <summary>
        /// Tables[name] is looked up on each call; an unknown name gives null, and the cast passes
        /// that null on, so a mismatched table name shows up only where the result is used.
        /// </summary>
        public CSystemsDataTable CSystems => (CSystemsDataTable)Tables["CSystems"];
        public MaterialsDataTable Materials => (MaterialsDataTable)Tables["Materials"];
        public SurfacesDataTable Surfaces => (SurfacesDataTable)Tables["Surfaces"];
        public LCasesImpDataTable LCasesImp => (LCasesImpDataTable)Tables["LCasesImp"];
        public LCasesDataTable LCases => (LCasesDataTable)Tables["LCases"];
        public VRegionsDataTable VRegions => (VRegionsDataTable)Tables["VRegions"];
        public SRegionsDataTable SRegions => (SRegionsDataTable)Tables["SRegions"];
        public RNodesDataTable RNodes => (RNodesDataTable)Tables["RNodes"];
        public ConfigsDataTable Configs => (ConfigsDataTable)Tables["Configs"];
        public ConfigsCmnDataTable ConfigsCmn => (ConfigsCmnDataTable)Tables["ConfigsCmn"];
        public TecConDataTable TecCon => (TecConDataTable)Tables["TecCon"];
        public RunCmnDataTable RunCmn => (RunCmnDataTable)Tables["RunCmn"];

        // ---------- common table and row base ----------

        /// <summary>
        /// A DataTable whose rows enumerate and index typed. Columns are added by name lists,
        /// all of one type and one default value.
        /// </summary>
        public abstract class STable<TRow> : DataTable, IEnumerable<TRow> where TRow : DataRow
        {
            /// <summary>
            /// The name given here becomes TableName, the key the SDataSet accessors use.
            /// </summary>
            protected STable(string name) : base(name) { }

            /// <summary>
            /// Counts rows, not columns.
            /// </summary>
            public int Count => Rows.Count;
            /// <summary>
            /// The cast holds for rows built through NewRow, because each subclass's
            /// NewRowFromBuilder creates the TRow class.
            /// </summary>
            public TRow this[int index] => (TRow)Rows[index];

            public IEnumerator<TRow> GetEnumerator()
            {
                // Iterates the live Rows collection, so rows marked Deleted but not yet accepted
                // are yielded as well; reading a column of such a row throws.
                foreach (DataRow r in Rows) yield return (TRow)r;
            }
            /// <summary>
            /// The non-generic enumerator forwards to the typed one, so both yield the same
            /// sequence.
            /// </summary>
            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

            /// <summary>
            /// DataTable uses this type when it creates arrays of its rows, for example for Select
            /// results.
            /// </summary>
            protected override Type GetRowType() => typeof(TRow);

            /// <summary>
            /// Names are separated by spaces, and empty entries are dropped, so repeated spaces do
            /// nothing. Every column gets the same type and default. For example, "Ox Oy Oz" gives
            /// three float columns, each defaulting to 0. A name already in the table makes
            /// Columns.Add throw.
            /// </summary>
            protected void Cols(Type type, object def, string names)
            {
                foreach (string n in names.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    DataColumn c = new DataColumn(n, type);
                    // The default fills this column in rows made by NewRow, which is why the row
                    // properties can cast without a DBNull check.
                    c.DefaultValue = def;
                    Columns.Add(c);
                }
            }

            /// <summary>
            /// Status, IdKey, Name and Notes, which every edited table starts with.
            /// </summary>
            protected void KeyCols()
            {
                // Status defaults to 0, which is the Ok value in KeyRow's list.
                Cols(typeof(int), 0, "Status");
                Cols(typeof(string), string.Empty, "IdKey Name Notes");
            }

            /// <summary>
            /// Each helper fixes the column type by its parameter type. L's int literal 0 is
            /// converted to long, so the boxed default matches the column type exactly.
            /// </summary>
            protected void F(string names, float def = 0f) => Cols(typeof(float), def, names);
            protected void I(string names, int def = 0) => Cols(typeof(int), def, names);
            protected void S(string names, string def = "") => Cols(typeof(string), def, names);
            protected void B(string names, bool def = false) => Cols(typeof(bool), def, names);
            protected void L(string names, long def = 0) => Cols(typeof(long), def, names);
        }

        /// <summary>
        /// Row with the common Status bit set (Ok 0, Edit 1, Warning 2, Error 4, Suppress 8),
        /// IdKey, Name and Notes.
        /// </summary>
        public class KeyRow : DataRow
        {
            protected internal KeyRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// Holds the bits listed above combined; for example, Edit plus Warning is 1 | 2 = 3.
            /// </summary>
            public int Status { get => (int)this["Status"]; set => this["Status"] = value; }
            public string IdKey { get => (string)this["IdKey"]; set => this["IdKey"] = value; }
            public string Name { get => (string)this["Name"]; set => this["Name"] = value; }
            public string Notes { get => (string)this["Notes"]; set => this["Notes"] = value; }
            /// <summary>
            /// These are unboxing casts, so the boxed value must have exactly the column's type.
            /// (float) on an int column throws InvalidCastException, so use Flt only on columns
            /// made by F, Int only on I, and so on.
            /// </summary>
            protected float Flt(string c) => (float)this[c];
            protected int Int(string c) => (int)this[c];
            protected string Str(string c) => (string)this[c];
            protected bool Bool(string c) => (bool)this[c];
            protected long Lng(string c) => (long)this[c];
        }

        // ---------- CSystems ----------

        public class CSystemsDataTable : STable<CSystemsRow>
        {
            /// <summary>
            /// A new row is the identity system at the origin: E1x, E2y and E3z default to 1 and
            /// the rest to 0. This gives axes E1 = (1,0,0), E2 = (0,1,0) and E3 = (0,0,1) at origin
            /// (0,0,0), with Type General.
            /// </summary>
            public CSystemsDataTable() : base("CSystems")
            {
                KeyCols();
                S("Type", SDataSetEx.CSystemTypes.General.ToString());
                F("Ox Oy Oz E1y E1z E2x E2z E3x E3y");
                F("E1x E2y E3z", 1f);
            }
            /// <summary>
            /// The row is detached and carries the defaults; it belongs to Rows only after
            /// AddCSystemsRow.
            /// </summary>
            public CSystemsRow NewCSystemsRow() => (CSystemsRow)NewRow();
            public void AddCSystemsRow(CSystemsRow row) => Rows.Add(row);
            /// <summary>
            /// Every row this table creates is a CSystemsRow, which makes the casts in STable and
            /// NewCSystemsRow hold.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder rb) => new CSystemsRow(rb);
        }

        /// <summary>
        /// One typed property per column added by the table above.
        /// </summary>
        public class CSystemsRow : KeyRow
        {
            internal CSystemsRow(DataRowBuilder rb) : base(rb) { }
            public string Type { get => Str("Type"); set => this["Type"] = value; }
            public float Ox { get => Flt("Ox"); set => this["Ox"] = value; }
            public float Oy { get => Flt("Oy"); set => this["Oy"] = value; }
            public float Oz { get => Flt("Oz"); set => this["Oz"] = value; }
            public float E1x { get => Flt("E1x"); set => this["E1x"] = value; }
            public float E1y { get => Flt("E1y"); set => this["E1y"] = value; }
            public float E1z { get => Flt("E1z"); set => this["E1z"] = value; }
            public float E2x { get => Flt("E2x"); set => this["E2x"] = value; }
            public float E2y { get => Flt("E2y"); set => this["E2y"] = value; }
            public float E2z { get => Flt("E2z"); set => this["E2z"] = value; }
            public float E3x { get => Flt("E3x"); set => this["E3x"] = value; }
            public float E3y { get => Flt("E3y"); set => this["E3y"] = value; }
            public float E3z { get => Flt("E3z"); set => this["E3z"] = value; }
        }

        // ---------- Materials ----------

        public class MaterialsDataTable : STable<MaterialsRow>
        {
            /// <summary>
            /// A new material is Shapable, Linear, refers to the world system by WcsIdKey, and has
            /// every numeric property at 0 until edited.
            /// </summary>
            public MaterialsDataTable() : base("Materials")
            {
                KeyCols();
                S("RegType", SDataSetEx.MatRegTypes.Shapable.ToString());
                S("ModType", SDataSetEx.MatModTypes.Linear.ToString());
                S("CSys", SDataSetEx.WcsIdKey);
                // The trailing space before + is needed; without it "PStrain3" and "E1" would join
                // into the single column name "PStrain3E1".
                F("ElaMod PoissR MasDen YStress YHarden TheExp TenComRat PStrain1 PStrain2 PStrain3 " +
                  "E1 E2 E3 Nu12 Nu13 Nu23 G12 G13 G23 A1 A2 A3");
            }
            public MaterialsRow NewMaterialsRow() => (MaterialsRow)NewRow();
            public void AddMaterialsRow(MaterialsRow row) => Rows.Add(row);
            protected override DataRow NewRowFromBuilder(DataRowBuilder rb) => new MaterialsRow(rb);
        }

        /// <summary>
        /// Typed properties cover only some columns; the other material constants are read and
        /// written by name through the row indexer or bound grids.
        /// </summary>
        public class MaterialsRow : KeyRow
        {
            internal MaterialsRow(DataRowBuilder rb) : base(rb) { }
            public string RegType { get => Str("RegType"); set => this["RegType"] = value; }
            public string ModType { get => Str("ModType"); set => this["ModType"] = value; }
            public string CSys { get => Str("CSys"); set => this["CSys"] = value; }
            public float MasDen { get => Flt("MasDen"); set => this["MasDen"] = value; }
        }

        // ---------- Surfaces ----------

        public class SurfacesDataTable : STable<SurfacesRow>
        {
            /// <summary>
            /// Surfaces rows carry only the four key columns.
            /// </summary>
            public SurfacesDataTable() : base("Surfaces") { KeyCols(); }
            public SurfacesRow NewSurfacesRow() => (SurfacesRow)NewRow();
            public void AddSurfacesRow(SurfacesRow row) => Rows.Add(row);
            protected override DataRow NewRowFromBuilder(DataRowBuilder rb) => new SurfacesRow(rb);
        }

        public class SurfacesRow : KeyRow
        {
            internal SurfacesRow(DataRowBuilder rb) : base(rb) { }
        }

        // ---------- LCasesImp (load cases of the source model) ----------

        public class LCasesImpDataTable : STable<LCasesImpRow>
        {
            public LCasesImpDataTable() : base("LCasesImp") { KeyCols(); I("Id"); }
            public LCasesImpRow NewLCasesImpRow() => (LCasesImpRow)NewRow();
            public void AddLCasesImpRow(LCasesImpRow row) => Rows.Add(row);
            protected override DataRow NewRowFromBuilder(DataRowBuilder rb) => new LCasesImpRow(rb);
        }

        public class LCasesImpRow : KeyRow
        {
            internal LCasesImpRow(DataRowBuilder rb) : base(rb) { }
            public int Id { get => Int("Id"); set => this["Id"] = value; }
        }

        // ---------- LCases (working load cases: up to 48 imported cases with factors) ----------

        public const int MaxLCaseTerms = 48;

        /// <summary>
        /// A working load case combines up to MaxLCaseTerms imported cases, the k-th by its Id_k
        /// and factor Fac_k, with k counted from 1.
        /// </summary>
        public class LCasesDataTable : STable<LCasesRow>
        {
            public LCasesDataTable() : base("LCases")
            {
                KeyCols();
                S("AnaType", SDataSetEx.AnalysisTypes.StaticLinear.ToString());
                // The two loops add all 48 Id columns first and then all 48 Fac columns, so the
                // pairs are not adjacent in column order. For k = 1 the names are Id_1 and Fac_1.
                for (int k = 1; k <= MaxLCaseTerms; k++) I("Id_" + k);
                for (int k = 1; k <= MaxLCaseTerms; k++) F("Fac_" + k);
            }
            public LCasesRow NewLCasesRow() => (LCasesRow)NewRow();
            public void AddLCasesRow(LCasesRow row) => Rows.Add(row);
            protected override DataRow NewRowFromBuilder(DataRowBuilder rb) => new LCasesRow(rb);
        }

        public class LCasesRow : KeyRow
        {
            internal LCasesRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// Only the first term has typed properties; other terms are reached by name, for
            /// example row["Fac_" + k].
            /// </summary>
            public string AnaType { get => Str("AnaType"); set => this["AnaType"] = value; }
            public int Id_1 { get => Int("Id_1"); set => this["Id_1"] = value; }
            public float Fac_1 { get => Flt("Fac_1"); set => this["Fac_1"] = value; }
        }

        // ---------- VRegions ----------

        public class VRegionsDataTable : STable<VRegionsRow>
        {
            /// <summary>
            /// MFlags is a 64-bit long column with default 0, so a new region has no bits set.
            /// </summary>
            public VRegionsDataTable() : base("VRegions") { KeyCols(); L("MFlags"); }
            public VRegionsRow NewVRegionsRow() => (VRegionsRow)NewRow();
            public void AddVRegionsRow(VRegionsRow row) => Rows.Add(row);
            protected override DataRow NewRowFromBuilder(DataRowBuilder rb) => new VRegionsRow(rb);
        }

        public class VRegionsRow : KeyRow
        {
            internal VRegionsRow(DataRowBuilder rb) : base(rb) { }
            public long MFlags { get => Lng("MFlags"); set => this["MFlags"] = value; }
        }

        // ---------- SRegions ----------

        public class SRegionsDataTable : STable<SRegionsRow>
        {
            /// <summary>
            /// Invert defaults to false and both flag words to 0.
            /// </summary>
            public SRegionsDataTable() : base("SRegions") { KeyCols(); B("Invert"); L("MFlags SFlags"); }
            public SRegionsRow NewSRegionsRow() => (SRegionsRow)NewRow();
            public void AddSRegionsRow(SRegionsRow row) => Rows.Add(row);
            protected override DataRow NewRowFromBuilder(DataRowBuilder rb) => new SRegionsRow(rb);
        }

        public class SRegionsRow : KeyRow
        {
            internal SRegionsRow(DataRowBuilder rb) : base(rb) { }
            public bool Invert { get => Bool("Invert"); set => this["Invert"] = value; }
            public long MFlags { get => Lng("MFlags"); set => this["MFlags"] = value; }
            public long SFlags { get => Lng("SFlags"); set => this["SFlags"] = value; }
        }

        // ---------- RNodes (reference nodes) ----------

        public class RNodesDataTable : STable<RNodesRow>
        {
            /// <summary>
            /// NodeId and VtxInx both default to -1 rather than 0, so a new row carries no index
            /// until one is set.
            /// </summary>
            public RNodesDataTable() : base("RNodes") { KeyCols(); I("NodeId VtxInx", -1); }
            public RNodesRow NewRNodesRow() => (RNodesRow)NewRow();
            public void AddRNodesRow(RNodesRow row) => Rows.Add(row);
            protected override DataRow NewRowFromBuilder(DataRowBuilder rb) => new RNodesRow(rb);
        }

        public class RNodesRow : KeyRow
        {
            internal RNodesRow(DataRowBuilder rb) : base(rb) { }
            public int NodeId { get => Int("NodeId"); set => this["NodeId"] = value; }
            public int VtxInx { get => Int("VtxInx"); set => this["VtxInx"] = value; }
        }

        // ---------- Configs (part configurators) ----------

        public class ConfigsDataTable : STable<ConfigsRow>
        {
            /// <summary>
            /// Besides the key columns, the defaults are Solid type, the world system, Octa cells
            /// with RQuarter0 rotation, and one subdivision. Numbers are 0, the range limit flag is
            /// off, and the region references are empty strings.
            /// </summary>
            public ConfigsDataTable() : base("Configs")
            {
                KeyCols();
                S("Type", SDataSetEx.CfgTypes.Solid.ToString());
                // Both region references start as empty strings, not null.
                S("VReg SReg");
                S("CSys", SDataSetEx.WcsIdKey);
                F("IniTPar ThickMin ThickMax ShChamFac ShFilletFac");
                S("LaCellType", SDataSetEx.CfgCellTypes.Octa.ToString());
                S("LaCellRot", SDataSetEx.CfgCellRotate.RQuarter0.ToString());
                // LaCellSubdiv is the only numeric column here whose default is not 0.
                I("LaCellSubdiv", 1);
                F("LaCellDx LaCellDy LaCellDz LaCellTx LaCellTy LaCellTz");
                // The six LaR limits that follow default to 0, as does every F column without an
                // explicit default.
                B("LaRLim");
                F("LaRLowX LaRLowY LaRLowZ LaRUppX LaRUppY LaRUppZ");
            }
            public ConfigsRow NewConfigsRow() => (ConfigsRow)NewRow();
            public void AddConfigsRow(ConfigsRow row) => Rows.Add(row);
            protected override DataRow NewRowFromBuilder(DataRowBuilder rb) => new ConfigsRow(rb);
        }

        /// <summary>
        /// As with Materials, only part of the columns have typed properties; the rest go through
        /// the indexer.
        /// </summary>
        public class ConfigsRow : KeyRow
        {
            internal ConfigsRow(DataRowBuilder rb) : base(rb) { }
            public string Type { get => Str("Type"); set => this["Type"] = value; }
            public string VReg { get => Str("VReg"); set => this["VReg"] = value; }
            public string SReg { get => Str("SReg"); set => this["SReg"] = value; }
            public string CSys { get => Str("CSys"); set => this["CSys"] = value; }
            public float IniTPar { get => Flt("IniTPar"); set => this["IniTPar"] = value; }
            public float ThickMin { get => Flt("ThickMin"); set => this["ThickMin"] = value; }
            public float ThickMax { get => Flt("ThickMax"); set => this["ThickMax"] = value; }
            public string LaCellType { get => Str("LaCellType"); set => this["LaCellType"] = value; }
            public string LaCellRot { get => Str("LaCellRot"); set => this["LaCellRot"] = value; }
            public float LaCellDx { get => Flt("LaCellDx"); set => this["LaCellDx"] = value; }
            public float LaCellDy { get => Flt("LaCellDy"); set => this["LaCellDy"] = value; }
            public float LaCellDz { get => Flt("LaCellDz"); set => this["LaCellDz"] = value; }
        }

        // ---------- ConfigsCmn (one record of settings common to all configurators) ----------

        public class ConfigsCmnDataTable : STable<ConfigsCmnRow>
        {
            /// <summary>
            /// There are no key columns here, so there is no Status, IdKey, Name or Notes. BcFixed
            /// defaults to true.
            /// </summary>
            public ConfigsCmnDataTable() : base("ConfigsCmn") { B("BcFixed", true); }
            public ConfigsCmnRow NewConfigsCmnRow() => (ConfigsCmnRow)NewRow();
            public void AddConfigsCmnRow(ConfigsCmnRow row) => Rows.Add(row);
            protected override DataRow NewRowFromBuilder(DataRowBuilder rb) => new ConfigsCmnRow(rb);
        }

        /// <summary>
        /// The row derives from DataRow, not KeyRow, because this table has no key columns;
        /// KeyRow's properties would throw on it.
        /// </summary>
        public class ConfigsCmnRow : DataRow
        {
            internal ConfigsCmnRow(DataRowBuilder rb) : base(rb) { }
            public bool BcFixed { get => (bool)this["BcFixed"]; set => this["BcFixed"] = value; }
        }

        // ---------- TecCon (technological constraints) ----------

        public class TecConDataTable : STable<TecConRow>
        {
            /// <summary>
            /// A new constraint is Unidirect in the world system, its direction is the text "Z",
            /// and DraftAng and Period are 0.
            /// </summary>
            public TecConDataTable() : base("TecCon")
            {
                KeyCols();
                S("Type", SDataSetEx.TConTypes.Unidirect.ToString());
                S("VReg");
                S("CSys", SDataSetEx.WcsIdKey);
                // The direction is kept as text, not as a vector of numbers.
                S("DirVec", "Z");
                F("DraftAng Period");
            }
            public TecConRow NewTecConRow() => (TecConRow)NewRow();
            public void AddTecConRow(TecConRow row) => Rows.Add(row);
            protected override DataRow NewRowFromBuilder(DataRowBuilder rb) => new TecConRow(rb);
        }

        public class TecConRow : KeyRow
        {
            internal TecConRow(DataRowBuilder rb) : base(rb) { }
            public string Type { get => Str("Type"); set => this["Type"] = value; }
            public string VReg { get => Str("VReg"); set => this["VReg"] = value; }
            public string CSys { get => Str("CSys"); set => this["CSys"] = value; }
            public string DirVec { get => Str("DirVec"); set => this["DirVec"] = value; }
            public float DraftAng { get => Flt("DraftAng"); set => this["DraftAng"] = value; }
            public float Period { get => Flt("Period"); set => this["Period"] = value; }
        }

        // ---------- RunCmn (one record of run settings; defaults as RunSetupFrm shows them) ----------

        public class RunCmnDataTable : STable<RunCmnRow>
        {
            /// <summary>
            /// Several columns start from non-zero defaults: OpActBandWidth 1, OpConvToler 0.1,
            /// OpContinueFailed 3, OpRecInterval 5, the Fea and StrYStress factors 1, FeaConnFading
            /// 0.5, EigDumpFac 0.8, EigModalBalance 0.5, SoMtxPerturb 1e-6 and SoProcPriority -1.
            /// All others are 0 or false.
            /// </summary>
            public RunCmnDataTable() : base("RunCmn")
            {
                I("OpActBandWidth", 1); F("OpActTParLimit OpTcIntensity"); F("OpConvToler", 0.1f);
                I("OpContinueFailed", 3); I("OpRecInterval", 5); B("RuTcOnTPLow");
                // One helper call gives all four Fea factors the same default of 1.
                F("FeaMatSlopeFac FeaSuppStiffnessFac FeaConnStiffnessFac FeaVoidPerturbFac", 1f); F("FeaConnFading", 0.5f);
                F("StrDumpFac StrBStressMaxFac"); B("StrDisablePlastic"); F("StrYStressFac", 1f); I("StrTCriteriaCode");
                F("EigDumpFac", 0.8f); F("EigModalBalance", 0.5f);
                // SoMtxPerturb is stored as float, so 1e-6 is kept in single precision.
                I("SoCompMode SoToleranceInx SoMaxInstances"); F("SoMtxPerturb", 1e-6f); I("SoProcPriority", -1);
            }
            public RunCmnRow NewRunCmnRow() => (RunCmnRow)NewRow();
            public void AddRunCmnRow(RunCmnRow row) => Rows.Add(row);
            protected override DataRow NewRowFromBuilder(DataRowBuilder rb) => new RunCmnRow(rb);
        }

        /// <summary>
        /// RunCmnRow derives from DataRow because the table has no key columns. KeyRow's helpers
        /// are not reachable from this class, so it declares its own below.
        /// </summary>
        public class RunCmnRow : DataRow
        {
            internal RunCmnRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// These follow the same exact-type unboxing rule as KeyRow's helpers.
            /// </summary>
            float Flt(string c) => (float)this[c];
            int Int(string c) => (int)this[c];
            bool Bool(string c) => (bool)this[c];
            public int OpActBandWidth { get => Int("OpActBandWidth"); set => this["OpActBandWidth"] = value; }
            public float OpActTParLimit { get => Flt("OpActTParLimit"); set => this["OpActTParLimit"] = value; }
            public float OpConvToler { get => Flt("OpConvToler"); set => this["OpConvToler"] = value; }
            public float OpTcIntensity { get => Flt("OpTcIntensity"); set => this["OpTcIntensity"] = value; }
            public int OpContinueFailed { get => Int("OpContinueFailed"); set => this["OpContinueFailed"] = value; }
            public int OpRecInterval { get => Int("OpRecInterval"); set => this["OpRecInterval"] = value; }
            public bool RuTcOnTPLow { get => Bool("RuTcOnTPLow"); set => this["RuTcOnTPLow"] = value; }
            public float FeaMatSlopeFac { get => Flt("FeaMatSlopeFac"); set => this["FeaMatSlopeFac"] = value; }
            public float FeaSuppStiffnessFac { get => Flt("FeaSuppStiffnessFac"); set => this["FeaSuppStiffnessFac"] = value; }
            public float FeaConnStiffnessFac { get => Flt("FeaConnStiffnessFac"); set => this["FeaConnStiffnessFac"] = value; }
            public float FeaConnFading { get => Flt("FeaConnFading"); set => this["FeaConnFading"] = value; }
            public float FeaVoidPerturbFac { get => Flt("FeaVoidPerturbFac"); set => this["FeaVoidPerturbFac"] = value; }
            public float StrDumpFac { get => Flt("StrDumpFac"); set => this["StrDumpFac"] = value; }
            public float StrBStressMaxFac { get => Flt("StrBStressMaxFac"); set => this["StrBStressMaxFac"] = value; }
            public bool StrDisablePlastic { get => Bool("StrDisablePlastic"); set => this["StrDisablePlastic"] = value; }
            public float StrYStressFac { get => Flt("StrYStressFac"); set => this["StrYStressFac"] = value; }
            public int StrTCriteriaCode { get => Int("StrTCriteriaCode"); set => this["StrTCriteriaCode"] = value; }
            public float EigDumpFac { get => Flt("EigDumpFac"); set => this["EigDumpFac"] = value; }
            public float EigModalBalance { get => Flt("EigModalBalance"); set => this["EigModalBalance"] = value; }
            public int SoCompMode { get => Int("SoCompMode"); set => this["SoCompMode"] = value; }
            public int SoToleranceInx { get => Int("SoToleranceInx"); set => this["SoToleranceInx"] = value; }
            public float SoMtxPerturb { get => Flt("SoMtxPerturb"); set => this["SoMtxPerturb"] = value; }
            public int SoMaxInstances { get => Int("SoMaxInstances"); set => this["SoMaxInstances"] = value; }
            /// <summary>
            /// SoProcPriority reads -1 until it is set, not 0.
            /// </summary>
            public int SoProcPriority { get => Int("SoProcPriority"); set => this["SoProcPriority"] = value; }
        }
    }
}
