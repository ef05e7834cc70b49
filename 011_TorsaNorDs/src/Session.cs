using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using TorsaNor.Sys;

namespace TorsaNor.Ds
{
    /// <summary>
    /// The open session of the project: its folder, its model data (DsMain), the working load
    /// cases (DsLCases), the state reached, the mesh figures and the current results. Session
    /// files are the ones the helper programs read and write in the session folder.
    /// </summary>
    public static class Session
    {
        public enum FeaCodes { All, Stress, EigenFrequency }
        public enum SessionModes { FolderDylibService }

        /// <summary>
        /// Steps of a session; each one needs the one before.
        /// </summary>
        private enum States { Empty = 0, Created = 1, Modeled = 2, Preprocessed = 3, Analyzed = 4 }

        private const string DataFileName = "session.ptses";         // DsMain
        public const string PropertiesFileName = "session.ptpros";  // state, counters, box
        public const string CyclesFileName = "cycles.txt";
        private const string SurfaceName = "mxr.surface";

        // Helper programs the session runs (HApps).
        private const string ToolPreprocess = "pt_spp";
        private const string ToolGraphics = "pt_sppg";
        private const string ToolFea = "pt_fea";
        private const string ToolSOpParameters = "pt_sopprm";

        private static string sessionDirectory = string.Empty;
        private static SDataSetEx dsMain = new SDataSetEx();
        private static SLcDataSetEx dsLCases = new SLcDataSetEx();
        private static States state = States.Empty;
        private static int animCounter;
        private static SessionModes consoleMode;
        private static bool consoleManualFea;

        public static string SessionDirectory => sessionDirectory;
        public static string ReportingDirectory => sessionDirectory == string.Empty ? string.Empty : Path.Combine(sessionDirectory, "Rep");
        public static string TemporaryDirectory => sessionDirectory == string.Empty ? string.Empty : Path.Combine(sessionDirectory, "Tmp");

        public static SDataSetEx DsMain => dsMain;
        public static SLcDataSetEx DsLCases => dsLCases;

        // Counters and current results.
        public static int TotalCyclesCount { get; private set; }
        public static TimeSpan TotalCyclesTime { get; private set; }
        public static int SolverModeFlags { get; private set; }
        public static float CurrentMassTotal { get; private set; }
        public static float CurrentVolumeTotal { get; private set; }
        public static float VolumePartCurrent { get; private set; }
        public static float CurrentMaxRBStress { get; private set; }
        public static float CurrentMaxUppDisp { get; private set; }
        public static float CurrentMaxSEner { get; private set; }
        public static float CurrentMinLowEigFrq { get; private set; }
        private static float BoxWcsCx, BoxWcsCy, BoxWcsCz;

        // Mesh figures, from mx.data by UpdateMxProperties.
        public static int NumNodes => MxData.NumNodes;
        public static int NumElemTTH4 => MxData.NumElemTTH4;
        public static int NumElemHXH8 => MxData.NumElemHXH8;
        public static int NumElemTTH10 => MxData.NumElemTTH10;
        public static float MinEdgeLen => MxData.MinEdgeLen;
        public static float AveEdgeLen => MxData.AveEdgeLen;
        public static float MinElemQua => MxData.MinElemQua;
        public static float AveElemQua => MxData.AveElemQua;

        public static class Properties
        {
            public static float AveEdgeLen => MxData.AveEdgeLen;
        }

        // ---------- open, create, empty ----------

        /// <summary>
        /// Makes the folder the open session: creates it and its reporting and temporary folders
        /// when missing, reads its data and properties when present.
        /// </summary>
        public static void Open(string directory)
        {
            Empty();
            sessionDirectory = directory;
            Directory.CreateDirectory(directory);
            Directory.CreateDirectory(ReportingDirectory);
            Directory.CreateDirectory(TemporaryDirectory);
            dsMain = new SDataSetEx();
            string dataFile = Path.Combine(directory, DataFileName);
            if (File.Exists(dataFile)) dsMain.ReadXml(dataFile, XmlReadMode.IgnoreSchema);
            NewRecords();
            state = States.Created;
            ReadProperties();
            UpdateMxProperties();
            CreateWorkingLoadCases();
        }

        public static void Empty()
        {
            sessionDirectory = string.Empty;
            dsMain = new SDataSetEx();
            NewRecords();
            dsLCases = new SLcDataSetEx();
            state = States.Empty;
            animCounter = 0;
            TotalCyclesCount = 0;
            TotalCyclesTime = TimeSpan.Zero;
            SolverModeFlags = 0;
            BoxWcsCx = BoxWcsCy = BoxWcsCz = 0f;
            ClearCurrentResults();
            consoleManualFea = false;
            ZeroMx();
        }

        /// <summary>
        /// The single records exist from the start, so reading them is no change to save.
        /// </summary>
        private static void NewRecords()
        {
            _ = dsMain.RunCmnRec;
            _ = dsMain.ConfigsCmnRec;
            dsMain.AcceptChanges();
        }

        // ---------- state ----------

        public static bool IsStateModeledMin() => state >= States.Modeled;
        public static bool IsStatePreprocessedMin() => state >= States.Preprocessed;
        public static bool IsStateAnalyzedMin() => state >= States.Analyzed;

        public static void SetStateModeled()
        {
            state = States.Modeled;
            WriteProperties();
        }

        private static void SetState(States s)
        {
            state = s;
            WriteProperties();
        }

        /// <summary>
        /// Lowers the state to at most s (clearing results never raises it).
        /// </summary>
        private static void LowerState(States s)
        {
            if (state > s) SetState(s);
        }

        // ---------- DataSet editing ----------

        public static void DsShrani()
        {
            if (sessionDirectory == string.Empty) return;
            dsMain.WriteXml(Path.Combine(sessionDirectory, DataFileName), XmlWriteMode.IgnoreSchema);
            dsMain.AcceptChanges();
            WriteProperties();
        }

        public static bool DsImaSpremembe() => dsMain.HasChanges();

        public static void DsZavrniSpremembe() => dsMain.RejectChanges();

        /// <summary>
        /// True when the status asks for an edit or holds an error.
        /// </summary>
        public static bool DsDataStatusEditError(int status) =>
            (status & (SDataSetEx.StatusEdit | SDataSetEx.StatusError)) != 0;

        /// <summary>
        /// The number of working load cases (load cases not suppressed).
        /// </summary>
        public static int DsLCasesCount()
        {
            int n = 0;
            foreach (SDataSet.LCasesRow r in dsMain.LCases)
                if (r.RowState != DataRowState.Deleted && !SDataSetEx.IsSuppressed(r)) n++;
            return n;
        }

        /// <summary>
        /// Fills DsLCases with the load cases that are not suppressed, in row order; their case
        /// ids in the solver files are their positions + 1.
        /// </summary>
        public static void CreateWorkingLoadCases()
        {
            SLcDataSet.LCasesActDataTable act = dsLCases.LCasesAct;
            act.Clear();
            foreach (SDataSet.LCasesRow r in dsMain.LCases)
            {
                if (r.RowState == DataRowState.Deleted || SDataSetEx.IsSuppressed(r)) continue;
                SLcDataSet.LCasesActRow a = act.NewLCasesActRow();
                a.Status = r.Status;
                a.IdKey = r.IdKey;
                a.Name = r.Name;
                a.Notes = r.Notes;
                a.AnaType = r.AnaType;
                act.AddLCasesActRow(a);
            }
            dsLCases.AcceptChanges();
        }

        // ---------- clearing and refreshing ----------

        /// <summary>
        /// Deletes the results (mxr.*); the session is preprocessed at most.
        /// </summary>
        public static void ClearMxr()
        {
            DeleteFiles(sessionDirectory, "mxr.*");
            ClearCurrentResults();
            LowerState(States.Preprocessed);
        }

        /// <summary>
        /// Deletes the preprocessed data and the results (mxp.*, mxq.*, mxr.*) and the reporting
        /// copies; the session is modeled at most.
        /// </summary>
        public static void ClearMxpqr()
        {
            DeleteFiles(sessionDirectory, "mxp.*");
            DeleteFiles(sessionDirectory, "mxq.*");
            DeleteFiles(sessionDirectory, "mxr.*");
            DeleteFiles(ReportingDirectory, "rep_*");
            ClearCurrentResults();
            LowerState(States.Modeled);
        }

        /// <summary>
        /// Deletes the whole model of the session (mx.*, mxm.*) with everything made from it.
        /// </summary>
        public static void ClearMxAll()
        {
            ClearMxpqr();
            DeleteFiles(sessionDirectory, "mx.*");
            DeleteFiles(sessionDirectory, "mxm.*");
            ZeroMx();
            LowerState(States.Created);
        }

        /// <summary>
        /// Brings the tables in line with the model: one material row per model material, one
        /// imported load case per mx.lcase.NNNN, one surface per patch of mxm.mpatch (rows are
        /// only added, never removed); then the working load cases and the Mx files.
        /// </summary>
        public static void UpdateDsProperties()
        {
            if (sessionDirectory == string.Empty) return;
            UpdateMxProperties();
            while (dsMain.Materials.Count < MxData.NumMat)
            {
                SDataSet.MaterialsRow m = dsMain.Materials.NewMaterialsRow();
                m.IdKey = "M" + (dsMain.Materials.Count + 1);
                m.Status = SDataSetEx.StatusEdit;
                dsMain.Materials.AddMaterialsRow(m);
            }
            List<int> ids = new List<int>();
            foreach (string f in Directory.GetFiles(sessionDirectory, "mx.lcase.*"))
                if (int.TryParse(Path.GetExtension(f).TrimStart('.'), out int id)) ids.Add(id);
            ids.Sort();
            foreach (int id in ids)
            {
                bool have = false;
                foreach (SDataSet.LCasesImpRow r in dsMain.LCasesImp) if (r.RowState != DataRowState.Deleted && r.Id == id) have = true;
                if (have) continue;
                SDataSet.LCasesImpRow li = dsMain.LCasesImp.NewLCasesImpRow();
                li.Id = id;
                li.IdKey = "LI" + id;
                li.Name = "LC_" + id.ToString("0000");
                dsMain.LCasesImp.AddLCasesImpRow(li);
            }
            AddSurfaces();
            CreateWorkingLoadCases();
            if (dsMain.HasChanges()) DsShrani();
        }

        /// <summary>
        /// Reads the mesh figures of mx.data; no file gives zeros.
        /// </summary>
        public static void UpdateMxProperties()
        {
            if (sessionDirectory != string.Empty && File.Exists(Path.Combine(sessionDirectory, "mx.data")))
                MxData.Load(sessionDirectory);
            else
                ZeroMx();
        }

        public static void UpdateBoxWCS(float cx, float cy, float cz)
        {
            BoxWcsCx = cx;
            BoxWcsCy = cy;
            BoxWcsCz = cz;
            WriteProperties();
        }

        /// <summary>
        /// True when the mesh has only linear tetrahedra (no TTH10 or HXH8 to convert).
        /// </summary>
        public static bool HaveOnlyLinTTH() => MxData.NumElemTTH10 == 0 && MxData.NumElemHXH8 == 0;

        /// <summary>
        /// After a strip that added surface patches: a surface row per new patch and one surface
        /// region over the new surfaces and all materials.
        /// </summary>
        public static void AddSurfaceAndSRegion()
        {
            int before = dsMain.Surfaces.Count;
            AddSurfaces();
            if (dsMain.Surfaces.Count == before) return;
            long sflags = 0, mflags = 0;
            for (int p = before; p < dsMain.Surfaces.Count && p < 64; p++) sflags |= 1L << p;
            for (int m = 0; m < dsMain.Materials.Count && m < 64; m++) mflags |= 1L << m;
            SDataSet.SRegionsRow sr = dsMain.SRegions.NewSRegionsRow();
            sr.IdKey = dsMain.GetSRegionsIdKey();
            sr.Name = "Stripped";
            sr.SFlags = sflags;
            sr.MFlags = mflags;
            dsMain.SRegions.AddSRegionsRow(sr);
        }

        private static void AddSurfaces()
        {
            string f = Path.Combine(sessionDirectory, "mxm.mpatch");
            if (!File.Exists(f)) return;
            int npatch = 0;
            using (BinaryReader br = new BinaryReader(File.OpenRead(f)))
            {
                br.ReadInt32();
                int n = br.ReadInt32();
                for (int i = 0; i < n; i++)
                {
                    npatch = Math.Max(npatch, br.ReadInt32());
                    br.ReadInt32();
                }
            }
            while (dsMain.Surfaces.Count < npatch)
            {
                SDataSet.SurfacesRow s = dsMain.Surfaces.NewSurfacesRow();
                s.IdKey = "S" + (dsMain.Surfaces.Count + 1);
                dsMain.Surfaces.AddSurfacesRow(s);
            }
        }

        // ---------- files and records ----------

        public static string SurfaceFileName() => Path.Combine(sessionDirectory, SurfaceName);

        /// <summary>
        /// Copies the current surface into the reporting folder as design_NNNN.surface, NNNN the
        /// cycle count.
        /// </summary>
        public static void RecordCurrentDesign()
        {
            if (File.Exists(SurfaceFileName()))
                File.Copy(SurfaceFileName(), RecordBaseName() + ".surface", true);
        }

        public static string RecordGraphicsFileName() => RecordBaseName() + ".png";

        private static string RecordBaseName() => Path.Combine(ReportingDirectory, "design_" + TotalCyclesCount.ToString("0000"));

        /// <summary>
        /// The next free frame name Rep/Anim/anim_NNNN.png.
        /// </summary>
        public static string AnimGraphicsFileName()
        {
            string dir = Path.Combine(ReportingDirectory, "Anim");
            Directory.CreateDirectory(dir);
            string f;
            do f = Path.Combine(dir, "anim_" + (++animCounter).ToString("0000") + ".png");
            while (File.Exists(f));
            return f;
        }

        /// <summary>
        /// Appends one line to the reporting folder's cycles file.
        /// </summary>
        public static void RecordCyclesData(string line)
        {
            File.AppendAllText(Path.Combine(ReportingDirectory, CyclesFileName), line + Environment.NewLine);
        }

        public static void AddCycleTime(TimeSpan t)
        {
            TotalCyclesTime += t;
            WriteProperties();
        }

        public static void IncrementCycleCount()
        {
            TotalCyclesCount++;
            WriteProperties();
        }

        /// <summary>
        /// After an FEA: the solved flags and importance factors of the working load cases
        /// (mxr.lcflags) and the current results (mxr.comval.NNNN).
        /// </summary>
        public static void UpdateFeaLCaseData()
        {
            int n = dsLCases.LCasesAct.Count;
            LoadCaseFlags.Initialize(n);
            LoadCaseFlags.Load(sessionDirectory);
            for (int i = 1; i <= n; i++) dsLCases.LCasesAct[i - 1].ImpFac = LoadCaseFlags.ImpFac(i);
            dsLCases.AcceptChanges();
            MxrComval.Initialize(n);
            MxrComval.LoadAndCompute(sessionDirectory, dsLCases);
            CurrentMassTotal = MxrComval.MassTotal;
            CurrentVolumeTotal = MxrComval.VolumeTotal;
            VolumePartCurrent = MxrComval.VolumePart;
            CurrentMaxRBStress = MxrComval.MaxRBStress;
            CurrentMaxUppDisp = MxrComval.MaxDisp;
            CurrentMaxSEner = MxrComval.MaxSener;
            CurrentMinLowEigFrq = MxrComval.MinLowEigFrq;
        }

        /// <summary>
        /// Keeps the response of the first analysed design: copies mxp.shell and the field files
        /// mxr.ndis/nams/negm that exist into the reporting folder as rep_*.
        /// </summary>
        public static void CheckCopyRepFeaResponseFiles()
        {
            foreach (string f in new[] { "mxp.shell", "mxr.ndis", "mxr.nams", "mxr.negm" })
            {
                string src = Path.Combine(sessionDirectory, f);
                if (File.Exists(src)) File.Copy(src, Path.Combine(ReportingDirectory, "rep_" + f), true);
            }
        }

        /// <summary>
        /// Before a cycle's FEA: every working load case active; with auto skip allowed, a solved
        /// case whose importance factor came out 0 is paused. Written to mxr.lcflags.
        /// </summary>
        public static void UpdateAutoSkipLCaseData(bool allowAutoSkip)
        {
            int n = dsLCases.LCasesAct.Count;
            LoadFlagsOrInitialize(n);
            for (int i = 1; i <= n; i++)
            {
                LoadCaseFlags.MarkActive(i, true);
                LoadCaseFlags.MarkPaused(i, allowAutoSkip && LoadCaseFlags.IsFeaSolved(i) && LoadCaseFlags.ImpFac(i) == 0f);
            }
            LoadCaseFlags.Write(sessionDirectory);
        }

        /// <summary>
        /// Flags for n working load cases: those of mxr.lcflags when it holds n cases, else none
        /// set.
        /// </summary>
        private static void LoadFlagsOrInitialize(int n)
        {
            LoadCaseFlags.Initialize(n);
            string f = Path.Combine(sessionDirectory, "mxr.lcflags");
            if (!File.Exists(f)) return;
            int count;
            using (BinaryReader br = new BinaryReader(File.OpenRead(f))) count = br.ReadInt32();
            if (count == n) LoadCaseFlags.Load(sessionDirectory);
        }

        // ---------- console and runs ----------

        public static void ConsoleStartUp(SessionModes mode)
        {
            consoleMode = mode;
            consoleManualFea = false;
            Directory.CreateDirectory(ReportingDirectory);
            Directory.CreateDirectory(TemporaryDirectory);
        }

        public static void ConsoleShutdown()
        {
            WriteProperties();
        }

        public static void SetConsoleManualFea(bool manual) => consoleManualFea = manual;

        private static List<string> ConsoleCmd()
        {
            return new List<string>
            {
                "Set.SessionMode=" + consoleMode.ToString(),
                "Set.ManualFea=" + (consoleManualFea ? "1" : "0"),
            };
        }

        /// <summary>
        /// Preprocesses the session for shape optimisation: the Mx files, the working load cases
        /// (all active, none solved) and pt_spp on the session data, then pt_sppg -cfg -ini for
        /// the configured part. Returns the error instead of throwing it.
        /// </summary>
        public static Task<Exception> PreprocessShpAsync()
        {
            List<string> cmd;
            try
            {
                dsMain.SaveMxCSystems();
                dsMain.SaveMxMaterials();
                CreateWorkingLoadCases();
                int n = dsLCases.LCasesAct.Count;
                LoadCaseFlags.Initialize(n);
                for (int i = 1; i <= n; i++) LoadCaseFlags.MarkActive(i, true);
                LoadCaseFlags.Write(sessionDirectory);
                cmd = ConsoleCmd();
                cmd.AddRange(dsMain.SppToolCmd());
            }
            catch (Exception ex)
            {
                return Task.FromResult(ex);
            }
            return Task.Run(() =>
            {
                try
                {
                    Exception e = RunTool(ToolPreprocess, cmd);
                    if (e != null) return e;
                    e = RunTool(ToolGraphics, null, "-cfg", "-ini");
                    if (e != null) return e;
                    SetState(States.Preprocessed);
                    return null;
                }
                catch (Exception ex)
                {
                    return ex;
                }
            });
        }

        /// <summary>
        /// Runs the FEA of the working load cases of the code's kind (all, stress, eigenfrequency)
        /// as parallel solver images through PrcMngX; the solver mode comes from the run settings
        /// and PrcMngX's suggestion. Returns the error instead of throwing it.
        /// </summary>
        public static Task<Exception> FeaAnalysisSOpAsync(FeaCodes feacode)
        {
            int n = dsLCases.LCasesAct.Count;
            SDataSet.RunCmnRow cmn = dsMain.RunCmnRec;
            int compMode = cmn.SoCompMode, maxInstances = cmn.SoMaxInstances, priority = cmn.SoProcPriority;
            List<string> cmd = ConsoleCmd();
            cmd.AddRange(dsMain.RunCmnToolCmd());
            try
            {
                if (n == 0) return Task.FromResult(new Exception("No active load cases to analyse."));
                LoadFlagsOrInitialize(n);
                for (int i = 1; i <= n; i++)
                {
                    SLcDataSet.LCasesActRow r = dsLCases.LCasesAct[i - 1];
                    bool run = feacode == FeaCodes.All
                        || (feacode == FeaCodes.Stress && SLcDataSetEx.IsStressFea(r))
                        || (feacode == FeaCodes.EigenFrequency && SLcDataSetEx.IsEigFrqFea(r));
                    LoadCaseFlags.MarkActive(i, run);
                }
                LoadCaseFlags.MarkAllNotSolved();
                LoadCaseFlags.Write(sessionDirectory);
            }
            catch (Exception ex)
            {
                return Task.FromResult(ex);
            }
            return Task.Run(() =>
            {
                try
                {
                    SolverModeFlags = PrcMngX.SuggestSolverMode(compMode);
                    int images = maxInstances > 0 ? Math.Min(maxInstances, n) : n;
                    PrcMngX.Initialize(images, ToolFea, SolverModeFlags == 1 ? "_it" : string.Empty);
                    PrcMngX.SetLowerPriority(priority < 0);
                    PrcMngX.AddArgument(sessionDirectory);
                    cmd.Add("Set.FeaCode=" + feacode.ToString());
                    cmd.Add("Set.SolverMode=" + SolverModeFlags.ToString(CultureInfo.InvariantCulture));
                    cmd.Add("Set.NumSessionLCases=" + n.ToString(CultureInfo.InvariantCulture));
                    PrcMngX.WriteCmdListToFile(cmd);
                    Exception e = PrcMngX.RunToolSync(true);
                    Logger.AddRecords(PrcMngX.ToolLoggerRecords);
                    if (e != null) return e;
                    SetState(States.Analyzed);
                    return null;
                }
                catch (Exception ex)
                {
                    return ex;
                }
            });
        }

        /// <summary>
        /// One shape-update step of the optimiser with the given intensity and localisation.
        /// </summary>
        public static Task<Exception> UpdateSOpParametersAsync(float intensity, float localization)
        {
            List<string> cmd = ConsoleCmd();
            cmd.Add("Set.IntensityFactor=" + intensity.ToString(CultureInfo.InvariantCulture));
            cmd.Add("Set.LocalizationFactor=" + localization.ToString(CultureInfo.InvariantCulture));
            cmd.AddRange(dsMain.SppToolCmd());
            return Task.Run(() => RunTool(ToolSOpParameters, cmd));
        }

        private static Exception RunTool(string tool, List<string> cmd, params string[] args)
        {
            try
            {
                PrcMng.SetWorkFolder(sessionDirectory);
                PrcMng.Initialize(tool, true);
                PrcMng.AddArgument(sessionDirectory);
                foreach (string a in args) PrcMng.AddArgument(a);
                if (cmd != null) PrcMng.WriteCmdListToFile(cmd);
                Exception e = PrcMng.RunToolSync();
                Logger.AddRecords(PrcMng.ToolLoggerRecords);
                return e;
            }
            catch (Exception ex)
            {
                return ex;
            }
        }

        // ---------- helpers ----------

        private static void ZeroMx()
        {
            MxData.NumMat = MxData.NumNodes = MxData.NumElemTTH4 = MxData.NumElemHXH8 = MxData.NumElemTTH10 = 0;
            MxData.MinEdgeLen = MxData.MaxEdgeLen = MxData.AveEdgeLen = 0f;
            MxData.MinElemQua = MxData.MaxElemQua = MxData.AveElemQua = 0f;
        }

        private static void ClearCurrentResults()
        {
            CurrentMassTotal = CurrentVolumeTotal = VolumePartCurrent = 0f;
            CurrentMaxRBStress = CurrentMaxUppDisp = CurrentMaxSEner = CurrentMinLowEigFrq = 0f;
        }

        internal static void DeleteFiles(string dir, string pattern)
        {
            if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir)) return;
            foreach (string f in Directory.GetFiles(dir, pattern)) File.Delete(f);
        }

        /// <summary>
        /// session.ptpros: key=value lines (State, TotalCyclesCount, TotalCyclesTime in ticks,
        /// BoxWcsCx/Cy/Cz), invariant culture.
        /// </summary>
        private static void WriteProperties()
        {
            if (sessionDirectory == string.Empty || !Directory.Exists(sessionDirectory)) return;
            CultureInfo ci = CultureInfo.InvariantCulture;
            File.WriteAllLines(Path.Combine(sessionDirectory, PropertiesFileName), new[]
            {
                "State=" + state.ToString(),
                "TotalCyclesCount=" + TotalCyclesCount.ToString(ci),
                "TotalCyclesTime=" + TotalCyclesTime.Ticks.ToString(ci),
                "BoxWcsCx=" + BoxWcsCx.ToString("R", ci),
                "BoxWcsCy=" + BoxWcsCy.ToString("R", ci),
                "BoxWcsCz=" + BoxWcsCz.ToString("R", ci),
            });
        }

        private static void ReadProperties()
        {
            string f = Path.Combine(sessionDirectory, PropertiesFileName);
            if (!File.Exists(f)) return;
            CultureInfo ci = CultureInfo.InvariantCulture;
            foreach (string line in File.ReadAllLines(f))
            {
                int i = line.IndexOf('=');
                if (i < 0) continue;
                string k = line.Substring(0, i).Trim(), v = line.Substring(i + 1).Trim();
                if (k == "State") state = (States)Enum.Parse(typeof(States), v);
                else if (k == "TotalCyclesCount") TotalCyclesCount = int.Parse(v, ci);
                else if (k == "TotalCyclesTime") TotalCyclesTime = new TimeSpan(long.Parse(v, ci));
                else if (k == "BoxWcsCx") BoxWcsCx = float.Parse(v, ci);
                else if (k == "BoxWcsCy") BoxWcsCy = float.Parse(v, ci);
                else if (k == "BoxWcsCz") BoxWcsCz = float.Parse(v, ci);
            }
        }
    }
}
