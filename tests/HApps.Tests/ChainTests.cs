/*
 * Drives each tool form end to end, with Model's helpers first bringing a session to the state the
 * tool needs. Ui.Show opens the form, Ui.Run calls a handler by name and returns a status string.
 * The test then checks the events the form reported, the session's counts and the files or GEngine
 * stages the tool produced. Ui.Events is cleared before a run wherever only that run's events may
 * count. Dispose calls Ui.CloseAll, and xUnit disposes the class after every test.
 */
using System.IO;
using TorsaNor.Ds;
using TorsaNor.Gr;
using TorsaNor.Sys;
using TorsaNor.Tools;
using Xunit;

// Each tool's chain through its own code and the HApps stand-in, to the outcome the tool reports.
public class ChainTests : System.IDisposable
{
    public void Dispose() => Ui.CloseAll();

    [Fact]
    public void HomeImport_ModelsTheDeckAndPartModelShowsItsFaces()
    {
        string root = Model.NewDir(), deck = Path.Combine(root, "tiny.inp");
        // Line ends are normalised to LF, whatever the source file uses.
        File.WriteAllText(deck, Model.TinyInp.Replace("\r\n", "\n"));
        Project.New(Path.Combine(root, "tiny.ptpro"), deck);
        Global.ApplicationHelperExecutableFolder = Model.HAppsDir;
        var f = Ui.Show<HomeImpFrm>();
        // Import ends in "Finished", while most tools below end in "Ready".
        Assert.Equal("Finished", Ui.Run(f, "btnImport_Click"));
        Assert.True(Ui.Reported(e => e.IsSuccess()));
        Assert.Contains("State=Modeled", File.ReadAllText(Path.Combine(root, "tiny.ptpro")));
        Assert.True(Session.IsStateModeledMin());
        Assert.Equal(4, Session.NumNodes);
        Assert.Equal(1, Session.DsMain.Materials.Count);
        // The deck has two steps, yet only one imported load case is expected.
        Assert.Equal(1, Session.DsMain.LCasesImp.Count);
        Assert.Equal(2, Session.DsMain.Surfaces.Count);
        GEngine.PartModLoad(Session.SessionDirectory);
        // These are the tetrahedron's four faces.
        Assert.Equal(4, GEngine.PartMod.NumTriangles);
        GEngine.LoadMetrics(Session.SessionDirectory);
        // 0.5 is the midpoint of the nodes' x range 0..1; their mean would be 0.25.
        Assert.Equal(0.5f, GEngine.ModelMetricsCx);
    }

    [Fact]
    public void FeaConvert_TurnsQuadraticIntoLinearTetrahedra()
    {
        Model.ModeledSession(Model.QuadInp);
        // QuadInp's one C3D10 element counts as TTH10 before the conversion and as one TTH4 after
        // it.
        Assert.Equal(1, Session.NumElemTTH10);
        var f = Ui.Show<FeaCnvFrm>();
        Assert.Equal("Finished", Ui.Run(f, "tsbConvert_Click"));
        Assert.True(Ui.Reported(e => e.IsSuccess()));
        Assert.Equal(0, Session.NumElemTTH10);
        Assert.Equal(1, Session.NumElemTTH4);
    }

    [Fact]
    public void FeaCut_RemovesTheSelectedRegionsElements()
    {
        Model.ModeledSession();
        var f = Ui.Show<FeaCutFrm>();
        ((System.Windows.Forms.CheckedListBox)Ui.Get(f, "chbMaterials")).SetItemChecked(0, true);
        // The first material is checked, and it holds the deck's only element, so removal leaves
        // no TTH4.
        Assert.Equal("Ready", Ui.Run(f, "tsbRemove_Click"));
        Assert.True(Ui.Reported(e => e.IsSuccess()));
        Assert.Equal(1, Ui.Prop(Ui.Get(f, "results"), "NumRemTTH4"));
        Assert.Equal(0, Session.NumElemTTH4);
    }

    [Fact]
    public void FeaImprove_AnalyzeImproveThenCloseFinalizes()
    {
        Model.ModeledSession();
        var f = Ui.Show<FeaImproveFrm>();
        Assert.Equal("Ready", Ui.Run(f, "tsbAnalyze_Click"));
        Assert.Equal(1, Ui.Prop(Ui.Get(f, "results"), "NumActElem"));
        Assert.Equal("Ready", Ui.Run(f, "tsbImprove_Click"));
        Assert.True(Ui.Reported(e => e.IsSuccess()));
        // The test waits for the status "Null" before checking that the form is disposed.
        f.Close();
        Ui.Until(() => Ui.Status(f) == "Null");
        Assert.True(f.IsDisposed);
    }

    [Fact]
    public void FeaMerge_AnalyzeFindsOneRegionSoNoMergeIsNeeded()
    {
        Model.ModeledSession();
        var f = Ui.Show<FeaMergeFrm>();
        Assert.Equal("Ready", Ui.Run(f, "tsbAnalyze_Click"));
        // MergeNeeded is read by reflection on the results object; with one region it is false,
        // and merging still ends Ready.
        Assert.False((bool)Ui.Get(f, "results").GetType().GetMethod("MergeNeeded").Invoke(Ui.Get(f, "results"), null));
        Assert.Equal("Ready", Ui.Run(f, "tsbMerge_Click"));
    }

    [Fact]
    public void FeaSurfaces_ToggleReloadsTheModelAndRedrawsTheSurface()
    {
        Model.ModeledSession();
        var f = Ui.Show<FeaSrfFrm>();
        var grid = ((TorsaNor.Tools.ZenroNia.CmdGrid)Ui.Get(f, "cmg")).Grid;
        grid.ClearSelection();
        grid.Rows[0].Selected = true;
        // Cleared after the first row is selected, so only the toggle's events are checked; the
        // toggle must ask for a redraw with command code 1.
        Ui.Events.Clear();
        Assert.Equal("Ready", Ui.Run(f, "btnToggle_Click"));
        Assert.True(Ui.Reported(e => e.IsUpdateDrawNeeded() && e.CommandCode == 1));
        Assert.Equal(4, GEngine.PartMod.NumTriangles);
    }

    [Fact]
    public void OptConfig_PreviewWritesTheConfiguratorShell()
    {
        Model.ModeledSession();
        var vreg = Session.DsMain.VRegions.NewVRegionsRow();
        vreg.IdKey = "VR1";
        // A variable region, plus a configuration that points at it by IdKey, gives the
        // configurator something to show.
        vreg.MFlags = 1;
        Session.DsMain.VRegions.AddVRegionsRow(vreg);
        var cfg = Session.DsMain.Configs.NewConfigsRow();
        cfg.IdKey = Session.DsMain.GetConfigsIdKey();
        cfg.VReg = vreg.IdKey;
        Session.DsMain.Configs.AddConfigsRow(cfg);
        var f = Ui.Show<OptCfgFrm>();
        Ui.Events.Clear();
        Assert.Equal("Ready", Ui.Run(f, "ShowCurrentConfigurator"));
        Assert.True(Ui.Reported(e => e.IsCommand()));
        GEngine.PartCfgLoad(Session.SessionDirectory);
        // The configurator shell covers the tetrahedron's four faces.
        Assert.Equal(4, GEngine.PartCfg.NumTriangles());
    }

    [Fact]
    public void RunClean_CleansWithoutRestore()
    {
        Model.ModeledSession();
        var f = Ui.Show<RunCleanFrm>();
        Assert.Equal("Ready", Ui.Run(f, "tsbClean_Click"));
        Assert.True(Ui.Reported(e => e.IsSuccess()));
        // No messages are expected, and the shortest edge of the unit tetrahedron is 1; its other
        // edges are 1 or the square root of 2.
        Assert.Empty(Ui.Messages);
        Assert.Equal(1f, Ui.Prop(Ui.Get(f, "results"), "MinEdgeLength"));
    }

    [Fact]
    public void RunCut_AnalyzeInNewSessionThenStrip()
    {
        Model.ModeledSession();
        var f = Ui.Show<RunCutFrm>();
        Assert.Equal("Ready", Ui.Run(f, "tsbAnalyze_Click"));
        // Analysis moves to a new session, whose folder ends in S002.
        Assert.EndsWith("S002", Session.SessionDirectory);
        Assert.Equal("Finished", Ui.Run(f, "tsbStripp_Click"));
        Assert.True(Ui.Reported(e => e.IsSuccess()));
        // Nothing is removed from this model.
        Assert.Equal(0, Ui.Prop(Ui.Get(f, "results"), "NumRemElements"));
    }

    [Fact]
    public void RunRefine_AnalyzeReportsEdgesThenRefines()
    {
        Model.ModeledSession();
        var f = Ui.Show<RunRefineFrm>();
        Assert.Equal("Ready", Ui.Run(f, "tsbAnalyze_Click"));
        Assert.Equal(1f, Ui.Prop(Ui.Get(f, "results"), "MinEdgeLength"));
        Assert.Equal("Ready", Ui.Run(f, "tsbRefine_Click"));
        Assert.True(Ui.Reported(e => e.IsSuccess()));
        Assert.Empty(Ui.Messages);
    }

    [Fact]
    public void RunSmooth_AnalyzeThenSmoothCycles()
    {
        Model.ModeledSession();
        var f = Ui.Show<RunSmoothFrm>();
        Assert.Equal("Ready", Ui.Run(f, "tsbAnalyze_Click"));
        // The unit right tetrahedron's volume is 1/6, compared to five decimals; two smoothing
        // cycles are expected to leave it unchanged.
        Assert.Equal(1f / 6, (float)Ui.Prop(Ui.Get(f, "results"), "VolumeIni"), 5);
        ((System.Windows.Forms.NumericUpDown)Ui.Get(f, "spCycles")).Value = 2;
        Assert.Equal("Ready", Ui.Run(f, "tsbSmooth_Click"));
        Assert.Equal(2f, Ui.Prop(Ui.Get(f, "results"), "NumCycles"));
        Assert.Equal(0f, Ui.Prop(Ui.Get(f, "results"), "VolumeDelta"));
    }

    [Fact]
    public void RunResponse_ShowsReferenceNodeOfSelectedCaseAndApplies()
    {
        Model.AnalysedSession();
        var f = Ui.Show<RunRespFrm>();
        // the host answers an update with the scale it draws (RunRespFrm sends -1 for "automatic")
        f.RequestAction += (s, e) => { if (e.IsUpdateNeeded() && RunRespFrm.ScaleFactor < 0) RunRespFrm.ScaleFactor = 1f; };
        ((System.Windows.Forms.RadioButton)Ui.Get(f, "rbSelected")).Checked = true;
        // The test waits until load case 1 is current and the form is back to Ready.
        Ui.Until(() => RunRespFrm.LoadCaseId == 1 && Ui.Status(f) == "Ready");
        // Node 4 is the reference node that AddLoadCaseAndRNode adds.
        Assert.Equal(4, ((System.Data.DataTable)Ui.Get(f, "rnTable")).Rows[0]["NodeId"]);
        Ui.Events.Clear();
        Assert.Equal("Ready", Ui.Run(f, "tsbApply_Click"));
        Assert.True(Ui.Reported(e => e.IsUpdateNeeded()));
        // Applying writes mxr.shell into the session folder.
        Assert.True(File.Exists(Path.Combine(Session.SessionDirectory, "mxr.shell")));
    }

    [Fact]
    public void RunShapeOptimization_PreprocessesAnalysesAndRunsACycle()
    {
        Model.ModeledSession();
        Model.AddLoadCaseAndRNode();
        // Machine info is initialised before the run, as AnalysedSession does before its FEA.
        Sistem.InitializeMachineInfo();
        var f = Ui.Show<RunSOpFrm>();
        ((System.Windows.Forms.NumericUpDown)Ui.Get(f, "spCycles")).Value = 1;
        Assert.Equal("Ready", Ui.Run(f, "tsbRun_ButtonClick"));
        Assert.True(Session.IsStateAnalyzedMin());
        Assert.Equal(1, Session.TotalCyclesCount);
        // One cycle gives a cycles file of two lines and a volume of 1/6.
        Assert.Equal(2, File.ReadAllLines(Path.Combine(Session.ReportingDirectory, Session.CyclesFileName)).Length);
        Assert.Equal(1f / 6, Session.CurrentVolumeTotal, 5);
    }

    [Fact]
    public void ExportModel_WritesTheInpFile()
    {
        Model.ModeledSession();
        // Set before the form runs; the test then reads the exported deck from that path.
        Ui.SaveFileName = Path.Combine(Session.SessionDirectory, "out.inp");
        var f = Ui.Show<ExpMExpFrm>();
        Assert.Equal("Ready", Ui.Run(f, "tsbModelExp_Click"));
        Assert.Contains(Ui.Messages, m => m.Contains("exported to"));
        Assert.Contains("*NODE", File.ReadAllText(Ui.SaveFileName));
    }

    [Fact]
    public void ExportRegion_CreatesTheSurfaceForPartExport()
    {
        Model.ModeledSession();
        var f = Ui.Show<ExpRegFrm>();
        ((System.Windows.Forms.CheckedListBox)Ui.Get(f, "chbMats")).SetItemChecked(0, true);
        Ui.Events.Clear();
        // The first material is checked, and PartExpLoad reads the created surface back as four
        // triangles.
        Assert.Equal("Ready", Ui.Run(f, "tsbCreate_Click"));
        Assert.True(Ui.Reported(e => e.IsUpdateNeeded()));
        GEngine.PartExpLoad(Session.SessionDirectory);
        Assert.Equal(4, GEngine.PartExp.NumTriangles);
    }

    [Fact]
    public void ToolOnSessionWithoutModel_ReportsTheHelpersError()
    {
        string root = Model.NewDir();
        // The deck path is never written and nothing is imported, so the helper fails and its
        // error reaches the logger.
        Project.New(Path.Combine(root, "empty.ptpro"), Path.Combine(root, "none.inp"));
        Global.ApplicationHelperExecutableFolder = Model.HAppsDir;
        var f = Ui.Show<FeaMergeFrm>();
        Assert.Equal("Error", Ui.Run(f, "tsbAnalyze_Click"));
        Assert.Contains(Logger.GetRecords(), r => r.Message.Contains("Missing model files"));
    }
}
