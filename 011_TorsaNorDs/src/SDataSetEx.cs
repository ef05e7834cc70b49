using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;

namespace TorsaNor.Ds
{
    /// <summary>
    /// The session DataSet with what the tools need on top of the tables: status checks, keys,
    /// material classes, the files and command lists the helper programs read.
    /// </summary>
    public class SDataSetEx : SDataSet
    {
        public enum AnalysisTypes { StaticLinear, StaticEigenfreq }
        public enum CSystemTypes { General, Cylindrical, Spherical }
        public enum CfgTypes { Solid, Shell, Lattice }
        public enum CfgCellTypes { Octa }
        public enum CfgCellRotate { RQuarter0 }
        public enum DispComps { Magnitude, Ux, Uy, Uz }
        public enum MatModTypes { Linear, NonLinear }
        public enum MatRegTypes { Shapable, ElasticForShape, Fixed, Contact, Excluded }
        public enum TConTypes { Unidirect, RestZsupp, Periodic, PeriodicEQ }

        /// <summary>
        /// The world coordinate system: the CSys value of rows that name no system of their own.
        /// </summary>
        public const string WcsIdKey = "WCS";

        // Status bits, as the grids show them.
        public const int StatusOk = 0;
        public const int StatusEdit = 1;
        public const int StatusWarning = 2;
        public const int StatusError = 4;
        public const int StatusSuppress = 8;

        // Files of the session folder the helper programs read.
        private const string MxCSystemsFileName = "mx.csys";
        private const string MxMaterialsFileName = "mx.mats";
        private const string MxMaterialsFlagsFileName = "mx.mflags";

        public SDataSetEx()
        {
            DataSetName = "SDataSetEx";
        }

        // ---------- single records ----------

        public RunCmnRow RunCmnRec
        {
            get
            {
                if (RunCmn.Count == 0) RunCmn.AddRunCmnRow(RunCmn.NewRunCmnRow());
                return RunCmn[0];
            }
        }

        public ConfigsCmnRow ConfigsCmnRec
        {
            get
            {
                if (ConfigsCmn.Count == 0) ConfigsCmn.AddConfigsCmnRow(ConfigsCmn.NewConfigsCmnRow());
                return ConfigsCmn[0];
            }
        }

        // ---------- material classes ----------

        public bool IsFreeMaterial(MaterialsRow row) => row.RegType == MatRegTypes.Shapable.ToString();
        public bool IsFixedMaterial(MaterialsRow row) =>
            row.RegType == MatRegTypes.Fixed.ToString() || row.RegType == MatRegTypes.ElasticForShape.ToString();
        public bool IsContactMaterial(MaterialsRow row) => row.RegType == MatRegTypes.Contact.ToString();
        public bool IsExcludedMaterial(MaterialsRow row) => row.RegType == MatRegTypes.Excluded.ToString();

        /// <summary>
        /// True when a material that takes part in the FEA (not suppressed, not excluded) has no
        /// mass density.
        /// </summary>
        public bool AnyZeroDensityMaterial()
        {
            foreach (MaterialsRow r in Live(Materials))
                if (!IsSuppressed(r) && !IsExcludedMaterial(r) && r.MasDen <= 0f) return true;
            return false;
        }

        // ---------- keys ----------

        /// <summary>
        /// The key part of a "key (name)" text that IdKeyIme gives and combo boxes store.
        /// </summary>
        public string IdKljuc(string idkeyime)
        {
            if (idkeyime == null) return string.Empty;
            string s = idkeyime.Trim();
            int i = s.IndexOf(' ');
            return i < 0 ? s : s.Substring(0, i);
        }

        public string IdKeyIme(KeyRow row)
        {
            return string.IsNullOrWhiteSpace(row.Name) ? row.IdKey : row.IdKey + " (" + row.Name.Trim() + ")";
        }

        public CSystemsRow CSystemsFindByIdKey(string idkey)
        {
            foreach (CSystemsRow r in Live(CSystems))
                if (r.IdKey == idkey) return r;
            return null;
        }

        /// <summary>
        /// WCS first, then every coordinate system as IdKeyIme.
        /// </summary>
        public List<string> CSystemsComboList()
        {
            List<string> list = new List<string> { WcsIdKey };
            foreach (CSystemsRow r in Live(CSystems)) list.Add(IdKeyIme(r));
            return list;
        }

        public string GetCSystemsIdKey() => NewIdKey(CSystems, "CS");
        public string GetConfigsIdKey() => NewIdKey(Configs, "CF");
        public string GetLCasesIdKey() => NewIdKey(LCases, "LC");
        public string GetRNodesIdKey() => NewIdKey(RNodes, "RN");
        public string GetSRegionsIdKey() => NewIdKey(SRegions, "SR");
        public string GetTecConIdKey() => NewIdKey(TecCon, "TC");
        public string GetVRegionsIdKey() => NewIdKey(VRegions, "VR");

        /// <summary>
        /// Prefix and one more than the highest number among the table's keys of that form, e.g.
        /// CS1, CS4 give CS5.
        /// </summary>
        private static string NewIdKey(DataTable table, string prefix)
        {
            int max = 0;
            foreach (DataRow r in table.Rows)
            {
                DataRowVersion v = r.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current;
                string key = r["IdKey", v] as string;
                if (key != null && key.StartsWith(prefix) && int.TryParse(key.Substring(prefix.Length), out int n))
                    max = Math.Max(max, n);
            }
            return prefix + (max + 1).ToString();
        }

        // ---------- status checks ----------

        public int PreveriStatusCSystems() => Preveri(CSystems, r =>
        {
            var c = (CSystemsRow)r;
            if (!Enum.IsDefined(typeof(CSystemTypes), c.Type)) return StatusEdit;
            float[] e1 = { c.E1x, c.E1y, c.E1z }, e2 = { c.E2x, c.E2y, c.E2z }, e3 = { c.E3x, c.E3y, c.E3z };
            if (Len(e1) == 0f || Len(e2) == 0f || Len(e3) == 0f) return StatusError;
            if (Math.Abs(Cos(e1, e2)) > 1e-3f || Math.Abs(Cos(e1, e3)) > 1e-3f || Math.Abs(Cos(e2, e3)) > 1e-3f) return StatusWarning;
            return StatusOk;
        });

        public int PreveriStatusMaterials() => Preveri(Materials, r =>
        {
            var m = (MaterialsRow)r;
            if (m.ModType != MatModTypes.Linear.ToString() && m.ModType != MatModTypes.NonLinear.ToString()) return StatusEdit;
            if (!Enum.IsDefined(typeof(MatRegTypes), m.RegType)) return StatusEdit;
            if (IsExcludedMaterial(m)) return StatusOk;
            float ela = (float)m["ElaMod"], nu = (float)m["PoissR"];
            if (ela <= 0f) return StatusEdit;
            if (nu <= -1f || nu >= 0.5f) return StatusError;
            if (!CSysExists(m.CSys)) return StatusError;
            if (m.ModType == MatModTypes.NonLinear.ToString() && (float)m["YStress"] <= 0f) return StatusEdit;
            if (m.MasDen <= 0f) return StatusWarning;
            return StatusOk;
        });

        public int PreveriStatusLCases() => Preveri(LCases, r =>
        {
            var l = (LCasesRow)r;
            if (!Enum.IsDefined(typeof(AnalysisTypes), l.AnaType)) return StatusEdit;
            if (l.Id_1 <= 0) return StatusEdit;
            bool anyFac = false;
            for (int k = 1; k <= MaxLCaseTerms; k++)
            {
                int id = (int)l["Id_" + k];
                if (id == 0) continue;
                if (!LCaseImpExists(id)) return StatusError;
                if ((float)l["Fac_" + k] != 0f) anyFac = true;
            }
            return anyFac ? StatusOk : StatusWarning;
        });

        public int PreveriStatusVRegions() => Preveri(VRegions, r => ((VRegionsRow)r).MFlags == 0 ? StatusEdit : StatusOk);

        public int PreveriStatusSRegions() => Preveri(SRegions, r =>
        {
            var s = (SRegionsRow)r;
            if (s.SFlags == 0) return StatusEdit;
            if (s.MFlags == 0) return StatusWarning;
            return StatusOk;
        });

        public int PreveriStatusRNodes() => Preveri(RNodes, r =>
        {
            var n = (RNodesRow)r;
            return (n.VtxInx < 0 || n.NodeId < 0) ? StatusEdit : StatusOk;
        });

        public int PreveriStatusConfigs() => Preveri(Configs, r =>
        {
            var c = (ConfigsRow)r;
            if (!Enum.IsDefined(typeof(CfgTypes), c.Type)) return StatusEdit;
            if (string.IsNullOrEmpty(c.VReg)) return StatusEdit;
            if (!KeyExists(VRegions, IdKljuc(c.VReg))) return StatusError;
            if (!string.IsNullOrEmpty(c.SReg) && !KeyExists(SRegions, IdKljuc(c.SReg))) return StatusError;
            if (!CSysExists(c.CSys)) return StatusError;
            if (c.Type == CfgTypes.Shell.ToString() && (c.ThickMin <= 0f || c.ThickMin > c.ThickMax)) return StatusError;
            if (c.Type == CfgTypes.Lattice.ToString() && (c.LaCellDx <= 0f || c.LaCellDy <= 0f || c.LaCellDz <= 0f)) return StatusError;
            return StatusOk;
        });

        public int PreveriStatusTecCon() => Preveri(TecCon, r =>
        {
            var t = (TecConRow)r;
            if (!Enum.IsDefined(typeof(TConTypes), t.Type)) return StatusEdit;
            if (string.IsNullOrEmpty(t.VReg)) return StatusEdit;
            if (!KeyExists(VRegions, IdKljuc(t.VReg))) return StatusError;
            if (!CSysExists(t.CSys)) return StatusError;
            if ((t.Type == TConTypes.Periodic.ToString() || t.Type == TConTypes.PeriodicEQ.ToString()) && t.Period <= 0f) return StatusEdit;
            if (t.DraftAng < 0f || t.DraftAng > 15f) return StatusError;
            return StatusOk;
        });

        /// <summary>
        /// Sets every live row's status from its check (an empty or repeated IdKey is an error)
        /// and keeps its suppress bit; returns the worst status of the rows not suppressed,
        /// Error over Warning over Edit over Ok.
        /// </summary>
        private static int Preveri(DataTable table, Func<KeyRow, int> check)
        {
            int worst = StatusOk;
            HashSet<string> keys = new HashSet<string>();
            foreach (KeyRow r in Live(table))
            {
                int st = check(r);
                if (string.IsNullOrEmpty(r.IdKey) || !keys.Add(r.IdKey)) st = StatusError;
                int suppress = r.Status & StatusSuppress;
                if (r.Status != (st | suppress)) r.Status = st | suppress;
                if (suppress == 0 && Rank(st) > Rank(worst)) worst = st;
            }
            return worst;
        }

        private static int Rank(int status) => status == StatusError ? 3 : status == StatusWarning ? 2 : status == StatusEdit ? 1 : 0;

        internal static bool IsSuppressed(KeyRow r) => (r.Status & StatusSuppress) != 0;

        private static IEnumerable<DataRow> Live(DataTable table)
        {
            foreach (DataRow r in table.Rows)
                if (r.RowState != DataRowState.Deleted && r.RowState != DataRowState.Detached) yield return r;
        }

        private bool KeyExists(DataTable table, string idkey)
        {
            foreach (KeyRow r in Live(table)) if (r.IdKey == idkey) return true;
            return false;
        }

        private bool CSysExists(string csys)
        {
            string key = IdKljuc(csys);
            return key == string.Empty || key == WcsIdKey || CSystemsFindByIdKey(key) != null;
        }

        private bool LCaseImpExists(int id)
        {
            foreach (LCasesImpRow r in Live(LCasesImp)) if (r.Id == id) return true;
            return false;
        }

        private static float Len(float[] v) => (float)Math.Sqrt(v[0] * v[0] + v[1] * v[1] + v[2] * v[2]);
        private static float Cos(float[] a, float[] b) => (a[0] * b[0] + a[1] * b[1] + a[2] * b[2]) / (Len(a) * Len(b));

        // ---------- files for the helper programs ----------

        /// <summary>
        /// mx.csys: int32 count, then per system int32 type (0 general, 1 cylindrical,
        /// 2 spherical) and 12 floats Ox Oy Oz E1x..E3z. WCS is not written; it is number 0 for
        /// the files that refer to systems.
        /// </summary>
        public void SaveMxCSystems()
        {
            List<CSystemsRow> rows = new List<CSystemsRow>();
            foreach (CSystemsRow r in Live(CSystems)) rows.Add(r);
            using (BinaryWriter bw = new BinaryWriter(File.Create(Path.Combine(Session.SessionDirectory, MxCSystemsFileName))))
            {
                bw.Write(rows.Count);
                foreach (CSystemsRow r in rows)
                {
                    bw.Write(Enum.IsDefined(typeof(CSystemTypes), r.Type) ? (int)Enum.Parse(typeof(CSystemTypes), r.Type) : 0);
                    foreach (string c in new[] { "Ox", "Oy", "Oz", "E1x", "E1y", "E1z", "E2x", "E2y", "E2z", "E3x", "E3y", "E3z" })
                        bw.Write((float)r[c]);
                }
            }
        }

        private static readonly string[] matValues =
        {
            "ElaMod", "PoissR", "MasDen", "YStress", "YHarden", "TheExp", "TenComRat", "PStrain1", "PStrain2", "PStrain3",
            "E1", "E2", "E3", "Nu12", "Nu13", "Nu23", "G12", "G13", "G23", "A1", "A2", "A3"
        };

        /// <summary>
        /// mx.mats: int32 count, then per material (in row order, which is the model's material
        /// id order) int32 class flag (as in mx.mflags), int32 model (0 linear, 1 nonlinear),
        /// int32 coordinate system (0 WCS, n = n-th row of mx.csys) and 22 floats ElaMod..A3.
        /// Also writes mx.mflags.
        /// </summary>
        public void SaveMxMaterials()
        {
            List<MaterialsRow> rows = new List<MaterialsRow>();
            foreach (MaterialsRow r in Live(Materials)) rows.Add(r);
            using (BinaryWriter bw = new BinaryWriter(File.Create(Path.Combine(Session.SessionDirectory, MxMaterialsFileName))))
            {
                bw.Write(rows.Count);
                foreach (MaterialsRow r in rows)
                {
                    bw.Write(MaterialFlag(r));
                    bw.Write(r.ModType == MatModTypes.NonLinear.ToString() ? 1 : 0);
                    bw.Write(CSysNumber(r.CSys));
                    foreach (string c in matValues) bw.Write((float)r[c]);
                }
            }
            UpdateMxMaterialsFlags();
        }

        /// <summary>
        /// mx.mflags: int32 count, then one int32 per material: 0 suppressed, 1 free (shapable),
        /// 2 fixed, 3 contact, 4 excluded from the FEA.
        /// </summary>
        public void UpdateMxMaterialsFlags()
        {
            List<int> flags = new List<int>();
            foreach (MaterialsRow r in Live(Materials)) flags.Add(MaterialFlag(r));
            using (BinaryWriter bw = new BinaryWriter(File.Create(Path.Combine(Session.SessionDirectory, MxMaterialsFlagsFileName))))
            {
                bw.Write(flags.Count);
                foreach (int f in flags) bw.Write(f);
            }
        }

        private int MaterialFlag(MaterialsRow r)
        {
            if (IsSuppressed(r)) return 0;
            if (IsExcludedMaterial(r)) return 4;
            if (IsContactMaterial(r)) return 3;
            if (IsFixedMaterial(r)) return 2;
            return 1;
        }

        private int CSysNumber(string csys)
        {
            string key = IdKljuc(csys);
            int n = 0;
            foreach (CSystemsRow r in Live(CSystems))
            {
                n++;
                if (r.IdKey == key) return n;
            }
            return 0;
        }

        // ---------- command lists for pt_spp and pt_sppcfg ----------

        /// <summary>
        /// Set.Key=Value lines for pt_spp: the run settings, then the load cases, surface regions,
        /// reference nodes, configurators and technological constraints that are not suppressed,
        /// each record as Set.&lt;Table&gt;.&lt;n&gt;.&lt;Column&gt;=value.
        /// </summary>
        public List<string> SppToolCmd()
        {
            List<string> cmd = RunCmnToolCmd();
            foreach (DataColumn c in ConfigsCmn.Columns) cmd.Add("Set.ConfigsCmn." + c.ColumnName + "=" + Val(ConfigsCmnRec[c]));
            foreach (DataTable t in new DataTable[] { LCases, VRegions, SRegions, RNodes, Configs, TecCon })
                AddRecords(cmd, t, null);
            return cmd;
        }

        /// <summary>
        /// The run settings as Set.RunCmn.&lt;Column&gt;=value lines.
        /// </summary>
        internal List<string> RunCmnToolCmd()
        {
            List<string> cmd = new List<string>();
            foreach (DataColumn c in RunCmn.Columns) cmd.Add("Set.RunCmn." + c.ColumnName + "=" + Val(RunCmnRec[c]));
            return cmd;
        }

        /// <summary>
        /// The lines of one configurator for pt_sppcfg, in the same form as SppToolCmd.
        /// </summary>
        public List<string> SppCfgToolCmd(string cfgIdKey)
        {
            List<string> cmd = new List<string>();
            AddRecords(cmd, Configs, IdKljuc(cfgIdKey));
            return cmd;
        }

        private void AddRecords(List<string> cmd, DataTable t, string onlyKey)
        {
            int n = 0;
            foreach (KeyRow r in Live(t))
            {
                if (IsSuppressed(r)) continue;
                if (onlyKey != null && r.IdKey != onlyKey) continue;
                n++;
                foreach (DataColumn c in t.Columns)
                {
                    if (c.ColumnName == "Status" || c.ColumnName == "Notes") continue;
                    object v = r[c];
                    // References to other records go as their keys.
                    if (c.ColumnName == "CSys" || c.ColumnName == "VReg" || c.ColumnName == "SReg") v = IdKljuc((string)v);
                    cmd.Add("Set." + t.TableName + "." + n + "." + c.ColumnName + "=" + Val(v));
                }
            }
            cmd.Add("Set." + t.TableName + ".Count=" + n);
        }

        private static string Val(object v)
        {
            if (v is bool b) return b ? "1" : "0";
            if (v is IFormattable f) return f.ToString(null, CultureInfo.InvariantCulture);
            return Convert.ToString(v);
        }
    }
}
