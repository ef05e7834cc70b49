/*
 * Tests project work through the main window's private handlers. It covers creating a project,
 * setting its source, importing a deck with the helper programs, opening from the command line or
 * the File menu, closing and cleaning. It also covers refusing an old file version and using the
 * load case and configurator tools. NewImported copies a deck into a new temp folder, so each fact
 * writes into its own project, and long steps run under the watchdog, pumping the message loop
 * until a state is reached or the turns run out. Project and Session are static and shared, so
 * some facts empty them when done.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TorsaNor.Ds;
using TorsaNor.Gr;
using TorsaNor.Sys;
using TorsaNor.Tools;
using TorsaNor.Tools.ZenroNia;
using RalnoVio.ZenroNia;
using Xunit;

namespace RalnoVio.Tests
{
    /// <summary>
    /// Projects through the main window's handlers: new, source model and import with the
    /// helper stand-in, open from the command line, close and clean.
    /// </summary>
    public class ProjectTests
    {
        /// <summary>
        /// The search walks up from the test base folder through each parent until
        /// tests/Importers.Tests/decks exists, so it works from any output depth. If it reaches the
        /// top without finding the folder, it throws.
        /// </summary>
        private static string Decks
        {
            get
            {
                for (var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
                {
                    string h = Path.Combine(d.FullName, "tests", "Importers.Tests", "decks");
                    if (Directory.Exists(h)) return h;
                }
                throw new DirectoryNotFoundException("decks");
            }
        }

        private static MainForm Shown()
        {
            Ui.Start();
            // Three levels up from decks is the folder that holds tests, so the helpers are looked
            // for in bin/RalnoVio/HApps beside it.
            Global.ApplicationHelperExecutableFolder = Path.Combine(Decks, "..", "..", "..", "bin", "RalnoVio", "HApps");
            return Ui.ShowMain();
        }

        /// <summary>
        /// A new project in a temporary folder with the deck as its source, imported and drawn.
        /// </summary>
        public static string NewImported(MainForm mf, string deck)
        {
            // A new GUID-named folder keeps each fact's project files apart.
            string dir = Path.Combine(Path.GetTempPath(), "rv-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string src = Path.Combine(dir, deck);
            File.Copy(Path.Combine(Decks, deck), src);
            // NewProject takes the project file path, so part.ptpro gives the project the name
            // part, as asserted later.
            Ui.Call(mf, "NewProject", Path.Combine(dir, "part.ptpro"));
            Project.SetSourceFileName(src);
            // The import window is opened from the ribbon, and its Import button is then pressed
            // inside the watchdog.
            Ui.Click(mf, "tsbHomeSourceImport");
            HomeImpFrm imp = Ui.Open<HomeImpFrm>();
            Ui.WithWatchdog(() =>
            {
                Ui.Field<ToolStripItem>(imp, "tsbImport").PerformClick();
                // The loop waits up to 300 turns of 50 ms, about 15 seconds, for the import window
                // to close, and takes that as the end of the import.
                Ui.PumpUntil(() => HomeImpFrm.IsNull, 300);
            });
            return dir;
        }

        [Fact]
        public void NewAndImport_ModelStateAndModelPartDrawn()
        {
            MainForm mf = Shown();
            string dir = NewImported(mf, "tiny.inp");
            // After import, the session state, the triangle count and the draw type together show
            // that the model was built and drawn.
            Assert.True(Session.IsStateModeledMin());
            Assert.True(GEngine.PartMod.NumTriangles > 0);
            Assert.Equal(GEngine.DrawPartTypes.Model, GEngine.DrawPartType);
            Assert.True(GEngine.ModelMetricsScale > 0);
            Assert.Equal("part", Ui.Field<ProjectTreeView>(mf, "tvProject").Nodes[0].Text);
            Assert.True(Ui.Field<ToolStripItem>(mf, "tsbHomeSession").Enabled);
            // the drawn model is what the draw toolbar's snapshot and XOBJ save write
            DrawerCon gdc = Ui.Field<DrawerCon>(mf, "gdcMain");
            // Both files are written from what gdcMain currently draws, and the XOBJ is checked
            // for a face line starting with "f ".
            gdc.CaptureCurrentToPNG(Path.Combine(dir, "shot.png"));
            Assert.True(gdc.SaveCurrentToXobj(Path.Combine(dir, "part.xobj")));
            Assert.True(File.Exists(Path.Combine(dir, "shot.png")));
            Assert.Contains(File.ReadLines(Path.Combine(dir, "part.xobj")), l => l.StartsWith("f "));
            Ui.CloseMain(mf);
            // Closing saves the project file, whose State line must now read Modeled.
            Assert.Contains("State=Modeled", File.ReadAllLines(Path.Combine(dir, "part.ptpro")));
        }

        [Fact]
        public void CommandLineProject_OpensAtStart_CloseAndCleanReset()
        {
            MainForm mf = Shown();
            // The project built here is closed and the static data emptied, so the second start
            // can load it only through the command line path.
            string dir = NewImported(mf, "tiny.dat");
            Ui.CloseMain(mf);
            Project.Empty();
            Session.Empty();

            // CommandLineInputFile is read while the window starts. It is cleared in finally so
            // later facts start without it.
            Global.CommandLineInputFile = Path.Combine(dir, "part.ptpro");
            try
            {
                mf = Shown();
            }
            finally
            {
                Global.CommandLineInputFile = string.Empty;
            }
            Assert.Equal("part", Project.ProjectName);
            Assert.True(GEngine.PartMod.NumTriangles > 0);

            Ui.Click(mf, "tsbMenuFileCloseProject");
            // Closing the project must empty its state and the tree and turn off the session
            // button.
            Assert.False(Project.IsStateNotEmpty());
            Assert.Empty(Ui.Field<ProjectTreeView>(mf, "tvProject").Nodes);
            Assert.False(Ui.Field<ToolStripItem>(mf, "tsbHomeSession").Enabled);

            // open again by the handler the File menu uses, then clean: results go, the state resets
            Ui.Call(mf, "OpenProject", Path.Combine(dir, "part.ptpro"));
            Assert.True(Session.IsStateModeledMin());
            // The clean question is answered Yes. The loop then waits until IsStateNotEmpty turns
            // false, at most 40 turns or about 2 seconds.
            Ui.WithWatchdog(() =>
            {
                Ui.Click(mf, "tsbMenuFileCleanProject");
                Ui.PumpUntil(() => !Project.IsStateNotEmpty(), 40);
            }, DialogResult.Yes);
            Assert.False(Project.IsStateNotEmpty());
            // After cleaning, the saved file's State line goes back to Created.
            Assert.Contains("State=Created", File.ReadAllLines(Path.Combine(dir, "part.ptpro")));
            Ui.CloseMain(mf);
        }

        [Fact]
        public void OpenProject_UnacceptedVersion_RefusedAndOpenProjectKept()
        {
            MainForm mf = Shown();
            string dir = Path.Combine(Path.GetTempPath(), "rv-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Ui.Call(mf, "NewProject", Path.Combine(dir, "good.ptpro"));
            // A minimal project file that declares version 5.2.
            File.WriteAllLines(Path.Combine(dir, "old.ptpro"), new[] { "Version=5.2", "State=Created" });
            // The refusal box is answered OK and its text collected, while good.ptpro, the project
            // opened before, must stay open.
            var boxes = Ui.WithWatchdog(() => Ui.Call(mf, "OpenProject", Path.Combine(dir, "old.ptpro")), DialogResult.OK);
            Assert.Contains(boxes, b => b.Contains("Project file version [5.2] is not supported"));
            Assert.Equal("good", Project.ProjectName);
            Ui.CloseMain(mf);
            Project.Empty();
            Session.Empty();
        }

        /// <summary>
        /// An imported model has imported load cases and no working one: Load cases opens
        /// editable, Add new makes LC1 from the imported case and OK saves it in the session.
        /// </summary>
        [Fact]
        public void LoadCases_ImportedModel_FirstCaseAddedAndSaved()
        {
            MainForm mf = Shown();
            NewImported(mf, "tiny.dat");
            // The imported model starts with no working load cases.
            Assert.Empty(Session.DsMain.LCases);
            // The load cases button is on the FEA model tab, which is selected first.
            Ui.Field<TabControl>(mf, "tabControlTools").SelectedTab = Ui.Field<TabPage>(mf, "tabPageFeaModel");
            Ui.Click(mf, "tsbFeaLCases");
            FeaLCaseFrm lc = Ui.Open<FeaLCaseFrm>();
            Assert.True(Ui.Field<Panel>(lc, "pnlWork").Enabled);
            // Add new sits on the CmdGrid inside the load case window, which is reached through
            // two private fields.
            Ui.Field<ToolStripItem>(Ui.Field<CmdGrid>(lc, "cmg"), "tsbAddNew").PerformClick();
            Ui.WithWatchdog(() => Ui.Field<Button>(lc, "btnOK").PerformClick());

            // The saved session.ptses is read into a new data set, so the check covers what was
            // written to disk, not only what is in memory.
            SDataSetEx saved = new SDataSetEx();
            saved.ReadXml(Path.Combine(Session.SessionDirectory, "session.ptses"));
            SDataSet.LCasesRow lc1 = saved.LCases.Single();
            Assert.Equal("LC1", lc1.IdKey);
            // LC1 takes the first imported case as its first component, with factor 1.
            Assert.Equal(Session.DsMain.LCasesImp[0].Id, lc1.Id_1);
            Assert.Equal(1, lc1.Fac_1);
            Ui.CloseMain(mf);
        }

        /// <summary>
        /// A Solid configurator's data window runs the preview: pt_spp, pt_sppcfg and pt_sppg in
        /// the session, then the main window shows the configuration part.
        /// </summary>
        [Fact]
        public void ConfiguratorData_Preview_RunsChainAndHostShowsConfiguration()
        {
            MainForm mf = Shown();
            NewImported(mf, "tiny.dat");
            // A volume region VR1 with MFlags 1 is added and saved first, because the Solid
            // configuration below refers to it.
            SDataSet.VRegionsRow vr = Session.DsMain.VRegions.NewVRegionsRow();
            vr.IdKey = "VR1";
            vr.MFlags = 1;
            Session.DsMain.VRegions.AddVRegionsRow(vr);
            Session.DsShrani();
            Ui.Field<TabControl>(mf, "tabControlTools").SelectedTab = Ui.Field<TabPage>(mf, "tabPageOptModel");
            Ui.Click(mf, "tsbOptConfig");
            OptCfgFrm cfg = Ui.Open<OptCfgFrm>();
            Ui.Field<ToolStripItem>(Ui.Field<CmdGrid>(cfg, "cmg"), "tsbAddNew").PerformClick();
            SDataSet.ConfigsRow row = Session.DsMain.Configs.Single();
            row.Type = "Solid";
            // VReg gets the region's key from IdKeyIme, and PreveriStatusConfigs is called on the
            // data set before the data window opens.
            row.VReg = Session.DsMain.IdKeyIme(vr);
            Session.DsMain.PreveriStatusConfigs();
            Ui.Field<Button>(cfg, "btnCfgData").PerformClick();
            OptCfgSolidFrm data = Ui.Open<OptCfgSolidFrm>();

            // The draw type is reset to None, so reaching PartCfg shows that the preview set it.
            GEngine.DrawPartType = GEngine.DrawPartTypes.None;
            // btnPreview is declared on the base type OptCfgDataFrm, so it is fetched from that
            // type. The loop then waits up to 300 turns for PartCfg.
            Ui.WithWatchdog(() =>
            {
                ((Button)typeof(OptCfgDataFrm).GetField("btnPreview", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(data)).PerformClick();
                Ui.PumpUntil(() => GEngine.DrawPartType == GEngine.DrawPartTypes.PartCfg, 300);
            });
            Assert.Equal(GEngine.DrawPartTypes.PartCfg, GEngine.DrawPartType);
            Assert.Equal("Configuration", Ui.Field<TreeView>(mf, "tvGraphics").SelectedNode.Text);
            // Each tool in the chain leaves its _log.txt in the session folder, and the tool name
            // serves as the assertion message.
            foreach (string tool in new[] { "pt_spp", "pt_sppcfg", "pt_sppg" })
                Assert.True(File.Exists(Path.Combine(Session.SessionDirectory, tool + "_log.txt")), tool);
            Ui.CloseMain(mf);
        }
    }
}
