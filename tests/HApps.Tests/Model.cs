using System;
using System.Collections.Generic;
using System.IO;
using TorsaNor.Ds;
using TorsaNor.Sys;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// A small deck imported by the real Abaqus importer into a fresh folder, and the helpers run as
// the tools run them: through PrcMng, from bin/RalnoVio/HApps.
static class Model
{
    // one linear tetrahedron, one load case and one surface-export step (TOP_EXPGEO)
    public const string TinyInp = @"*NODE
1, 0., 0., 0.
2, 1., 0., 0.
3, 0., 1., 0.
4, 0., 0., 1.
*ELEMENT, TYPE=C3D4, ELSET=EALL
1, 1, 2, 3, 4
*NSET, NSET=FIX
1, 2, 3
*SURFACE, NAME=TOP, TYPE=ELEMENT
EALL, S1
*SOLID SECTION, ELSET=EALL, MATERIAL=STEEL
*MATERIAL, NAME=STEEL
*ELASTIC
210000., 0.3
*DENSITY
7.85E-9
*STEP, NAME=LC1
*STATIC
*BOUNDARY
FIX, 1, 3
*CLOAD
4, 3, -100.
*END STEP
*STEP, NAME=TOP_EXPGEO
*STATIC
*DSLOAD
TOP, P, 1.0
*END STEP
";

    // the same with a quadratic tetrahedron (mid-edge nodes 5-10)
    public static string QuadInp => TinyInp.Replace("\r\n", "\n").Replace("4, 0., 0., 1.\n", "4, 0., 0., 1.\n5, .5, 0., 0.\n6, .5, .5, 0.\n7, 0., .5, 0.\n8, 0., 0., .5\n9, .5, 0., .5\n10, 0., .5, .5\n")
        .Replace("C3D4", "C3D10").Replace("1, 1, 2, 3, 4\n", "1, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10\n");

    public static string HAppsDir
    {
        get
        {
            for (var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
            {
                string h = Path.Combine(d.FullName, "bin", "RalnoVio", "HApps");
                if (Directory.Exists(h)) return h;
            }
            throw new DirectoryNotFoundException("bin/RalnoVio/HApps");
        }
    }

    public static string NewDir()
    {
        string dir = Path.Combine(Path.GetTempPath(), "happs-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    public static Exception Run(string dir, string tool, string[] cmd)
    {
        PrcMng.Startup(HAppsDir);
        PrcMng.SetWorkFolder(dir);
        PrcMng.Initialize(tool);
        PrcMng.AddArgument(dir);
        if (cmd != null) { PrcMng.AddToCmdList(new List<string>(cmd)); PrcMng.WriteCmdListToFile(); }
        return PrcMng.RunToolSync();
    }

    // A project on the deck and its session brought to the modeled state the way HomeImpFrm's
    // import does it (importer, pt_mpp, pt_mppg, pt_mppreg, pt_mppq, push to the session).
    public static void ModeledSession(string deckText = TinyInp)
    {
        string root = NewDir(), deck = Path.Combine(root, "tiny.inp");
        File.WriteAllText(deck, deckText.Replace("\r\n", "\n"));
        Project.New(Path.Combine(root, "tiny.ptpro"), deck);
        Global.ApplicationHelperExecutableFolder = HAppsDir;
        string dir = Project.ModelDirectory;
        new ZenreNo.Inp.Engine(deck, dir).ImportToFemm();
        Assert0(Run(dir, "pt_mpp", new[] { "Set.AutoGenLoadSurfaces=0", "Set.AutoGenSuppSurfaces=0" }));
        Assert0(Run(dir, "pt_mppg", null));
        Assert0(Run(dir, "pt_mppreg", new[] { "Set.OperationMode=0", "Set.RelToleranceFac=1.0" }));
        Assert0(Run(dir, "pt_mppq", null));
        Project.SetStateModeled();
        Project.PushModelToSession(Session.SessionDirectory);
        Session.SetStateModeled();
        Session.UpdateDsProperties();
    }

    // A modeled session with working load cases (static linear) and reference node 4, brought
    // through preprocessing and one FEA by Session's own runs.
    public static void AnalysedSession(int numLCases = 1)
    {
        ModeledSession();
        AddLoadCaseAndRNode(numLCases);
        Sistem.InitializeMachineInfo();
        PrcMngX.Startup(Global.ApplicationHelperExecutableFolder, Session.SessionDirectory, 5);
        Assert0(Session.PreprocessShpAsync().Result);
        Assert0(Session.FeaAnalysisSOpAsync(Session.FeaCodes.All).Result);
        Session.UpdateFeaLCaseData();
    }

    public static void AddLoadCaseAndRNode(int numLCases = 1)
    {
        for (int i = 0; i < numLCases; i++)
        {
            var lc = Session.DsMain.LCases.NewLCasesRow();
            lc.IdKey = Session.DsMain.GetLCasesIdKey();
            lc.Id_1 = 1;
            lc.Fac_1 = 1f;
            Session.DsMain.LCases.AddLCasesRow(lc);
        }
        var rn = Session.DsMain.RNodes.NewRNodesRow();
        rn.IdKey = "RN1";
        rn.NodeId = 4;
        rn.VtxInx = 3;
        Session.DsMain.RNodes.AddRNodesRow(rn);
        Session.CreateWorkingLoadCases();
    }

    static void Assert0(Exception e) { if (e != null) throw e; }
}
