/*
 * Tests that the main window's tool ribbons open their tools and that the main window answers the
 * tools' requests. Each test builds a modeled session and shows the main window through Shown. It
 * clicks a tab's buttons through OpenTab. It then feeds TEventArgs to the main window's private
 * tool_RequestAction handler through Ask. The checks read static state that outlives a test: the
 * Session, GEngine's draw mode and part type, the static IsNull properties of the tools, and
 * Application.OpenForms. That is why every test ends with CloseAll in a finally block, so the next
 * Shown starts from an empty session with no windows left open.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TorsaNor.Ds;
using TorsaNor.Gr;
using TorsaNor.Sys;
using TorsaNor.Tools;
using Xunit;

namespace RalnoVio.Tests
{
    /// <summary>
    /// The FEA Model, OPT Model, Optimization and Export ribbons: each button opens its tool
    /// owned by the main window, and the main window answers what the tools ask.
    /// </summary>
    public class ToolRibbonTests
    {
        /// <summary>
        /// A modeled session with one valid record in every table the tools edit (as the tools'
        /// own tests prepare it), and the main window shown on it.
        /// </summary>
        private static MainForm Shown()
        {
            // Ui.Start sets the folders and version the program would set, before any session is
            // opened.
            Ui.Start();
            string dir = Path.Combine(Path.GetTempPath(), "RalnoVioToolRibbons");
            // The session is emptied before its folder is deleted, so each test gets a fresh
            // folder under the same fixed path.
            Session.Empty();
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Session.Open(dir);
            foreach (DataTable t in Session.DsMain.Tables)
            {
                // Every table except these two gets exactly one row.
                if (t.TableName == "RunCmn" || t.TableName == "ConfigsCmn") continue;
                DataRow r = t.NewRow();
                // The key is the table name's first two letters upper-cased plus "1", so a table
                // named "CSystems" gets "CS1". The table name needs at least two characters.
                if (t.Columns.Contains("IdKey")) r["IdKey"] = t.TableName.Substring(0, 2).ToUpper() + "1";
                if (t.Columns.Contains("Name")) r["Name"] = t.TableName;
                if (t.Columns.Contains("Id")) r["Id"] = 1;
                foreach (string c in new[] { "MFlags", "SFlags", "NodeId", "Id_1", "Fac_1", "ElaMod", "PoissR", "MasDen" })
                    if (t.Columns.Contains(c)) r[c] = Convert.ChangeType(1, t.Columns[c].DataType);
                t.Rows.Add(r);
            }
            // The rows are saved, the working load cases are made from them, and the state is set
            // to modeled. OpenTab then asserts that every button it clicks is enabled.
            Session.DsShrani();
            Session.CreateWorkingLoadCases();
            Session.SetStateModeled();
            return Ui.ShowMain();
        }

        /// <summary>
        /// Used in every test's finally block. Ui.CloseMain answers No to any unsaved-changes
        /// question, and emptying the session leaves nothing for the next test.
        /// </summary>
        private static void CloseAll(MainForm mf)
        {
            Ui.CloseMain(mf);
            Session.Empty();
        }

        /// <summary>
        /// Shows the tab, clicks each button and returns the tools it opened, each owned by the
        /// main window and each once. A tool's question on its model data ("continue anyway?")
        /// is answered OK.
        /// </summary>
        private static Form[] OpenTab(MainForm mf, string page, params (string button, Type tool)[] buttons)
        {
            // DoEvents lets the tab change's events run before any button is looked up and
            // clicked.
            Ui.Field<TabControl>(mf, "tabControlTools").SelectedTab = Ui.Field<TabPage>(mf, page);
            Application.DoEvents();
            Form[] opened = new Form[buttons.Length];
            // The watchdog answers every message box raised by a click with OK.
            Ui.WithWatchdog(() =>
            {
                for (int i = 0; i < buttons.Length; i++)
                {
                    ToolStripItem item = Ui.Field<ToolStripItem>(mf, buttons[i].button);
                    Assert.True(item.Enabled, buttons[i].button);
                    // Each button is clicked twice. The count check below then proves that a
                    // second click brings back the same tool rather than opening another.
                    item.PerformClick();
                    Application.DoEvents();
                    item.PerformClick();
                    Application.DoEvents();
                    // Matching uses the exact type, so a form of a derived type is not counted.
                    Form[] tools = Application.OpenForms.Cast<Form>().Where(f => f.GetType() == buttons[i].tool).ToArray();
                    Assert.True(tools.Length == 1, buttons[i].button);
                    Assert.Same(mf, tools[0].Owner);
                    opened[i] = tools[0];
                }
            }, DialogResult.OK);
            return opened;
        }

        /// <summary>
        /// Calls the main window's private handler directly, as if the tool had raised its request.
        /// Any message box gets the watchdog's default Cancel.
        /// </summary>
        private static void Ask(MainForm mf, object tool, TEventArgs e) =>
            Ui.WithWatchdog(() => Ui.Call(mf, "tool_RequestAction", tool, e));

        /// <summary>
        /// Reads the status strip label that the main window writes its notices into.
        /// </summary>
        private static string Notified(MainForm mf) => Ui.Field<ToolStripItem>(mf, "tsLabelNotify").Text;

        [Fact]
        public void FeaModel_ButtonsOpenTools_DrawHighlightsTheirObject()
        {
            MainForm mf = Shown();
            try
            {
                Form[] t = OpenTab(mf, "tabPageFeaModel",
                    ("tsbFeaCoordSys", typeof(FeaCSysFrm)), ("tsbFeaMaterials", typeof(FeaMatFrm)), ("tsbFeaSurfaces", typeof(FeaSrfFrm)),
                    ("tsbFeaLCases", typeof(FeaLCaseFrm)), ("tsbFeaConvert", typeof(FeaCnvFrm)), ("tsbFeaCut", typeof(FeaCutFrm)),
                    ("tsbFeaRefine", typeof(FeaRefineFrm)), ("tsbFeaImprove", typeof(FeaImproveFrm)));
                // Each tool's static IsNull is false while its window is open; checked here for
                // the first and last tools of the tab.
                Assert.False(FeaCSysFrm.IsNull || FeaImproveFrm.IsNull);

                // a coordinate system row, a material's flags, a load case: the model shows each
                Ask(mf, t[0], TEventArgs.UpdateDrawNeeded(Session.DsMain.CSystems.Rows[0]));
                Assert.Equal(GEngine.DrawPartModModes.CSystem, GEngine.DrawPartModMode);
                // A request with no row but with material flags set switches the model to
                // volume-region mode.
                TEventArgs mat = TEventArgs.UpdateDrawNeeded(null);
                mat.CommandMFlags = 1;
                Ask(mf, t[1], mat);
                Assert.Equal(GEngine.DrawPartModModes.VRegion, GEngine.DrawPartModMode);
                Ask(mf, t[3], new TEventArgs(TEventArgs.RequestTypes.UpdateDrawNeeded) { CommandId = 1, CommandCode = 3 });
                Assert.Equal(GEngine.DrawPartModModes.LCase, GEngine.DrawPartModMode);
                // All three requests leave the Model part drawn and its node selected in the
                // graphics tree.
                Assert.Equal(GEngine.DrawPartTypes.Model, GEngine.DrawPartType);
                Assert.Equal("Model", Ui.Field<TreeView>(mf, "tvGraphics").SelectedNode.Text);

                // a finished step (the conversion) is notified and the model reloaded
                Ask(mf, t[4], TEventArgs.ReportSuccess());
                // The notice is the asking tool's window title followed by " finished.".
                Assert.Equal(t[4].Text + " finished.", Notified(mf));
            }
            finally
            {
                CloseAll(mf);
            }
            // Checked after CloseAll, outside the finally block: closing the main window closed
            // the tools too.
            Assert.True(FeaCSysFrm.IsNull && FeaImproveFrm.IsNull);
        }

        [Fact]
        public void OptModel_ButtonsOpenTools_EditRequestsOpenTheirEditors()
        {
            MainForm mf = Shown();
            try
            {
                Form[] t = OpenTab(mf, "tabPageOptModel",
                    ("tsbOptConfig", typeof(OptCfgFrm)), ("tsbOptTechCon", typeof(OptTConFrm)), ("tsbOptRNodes", typeof(OptRNodFrm)));

                // the constraints ask for the volume region and coordinate system editors, the
                // configuration for the design analysis
                Ask(mf, t[1], TEventArgs.EditVReg());
                // An edit request opens the editor even when it belongs to another tab: the
                // coordinate system editor is an FEA tool asked for from an OPT tool.
                Ask(mf, t[1], TEventArgs.EditCSys());
                Ask(mf, t[0], TEventArgs.EditSReg());
                Ask(mf, t[0], TEventArgs.DesignAna());
                Assert.False(OptVRegFrm.IsNull || FeaCSysFrm.IsNull || OptSRegFrm.IsNull || OptDsgFrm.IsNull);
                // Ui.Open returns the first open window of that type. Editors opened on request
                // are owned by the main window too.
                Assert.Same(mf, Ui.Open<OptDsgFrm>().Owner);

                // a surface region is drawn by its flags; the configuration preview shows the
                // configuration part
                Ask(mf, Ui.Open<OptSRegFrm>(), TEventArgs.UpdateDrawNeeded(Session.DsMain.SRegions.Rows[0]));
                Assert.Equal(GEngine.DrawPartModModes.SRegion, GEngine.DrawPartModMode);
                // A command carrying a configuration row switches the drawn part to the
                // configuration part and selects its tree node.
                Ask(mf, t[0], TEventArgs.Command(Session.DsMain.Configs.Rows[0]));
                Assert.Equal(GEngine.DrawPartTypes.PartCfg, GEngine.DrawPartType);
                Assert.Equal("Configuration", Ui.Field<TreeView>(mf, "tvGraphics").SelectedNode.Text);

                // the other buttons of the tab
                OpenTab(mf, "tabPageOptModel", ("tsbOptVolReg", typeof(OptVRegFrm)), ("tsbOptSurReg", typeof(OptSRegFrm)),
                    ("tsbOptDesignAna", typeof(OptDsgFrm)));
            }
            finally
            {
                CloseAll(mf);
            }
        }

        [Fact]
        public void Optimization_ButtonsOpenTools_RunsRecordEachCycle()
        {
            MainForm mf = Shown();
            try
            {
                Form[] t = OpenTab(mf, "tabPageOptimization",
                    ("tsbRunTop", typeof(RunTOpFrm)), ("tsbRunCut", typeof(RunCutFrm)), ("tsbRunRefine", typeof(RunRefineFrm)),
                    ("tsbRunClean", typeof(RunCleanFrm)), ("tsbRunShape", typeof(RunSOpFrm)));

                // the topology run's setup and load cases
                Ask(mf, t[0], TEventArgs.EditSetup());
                Ask(mf, t[0], TEventArgs.ViewLCases());
                // Both windows are opened from the topology run's requests, not from ribbon
                // buttons.
                Assert.False(RunSetupFrm.IsNull || RunLCasesFrm.IsNull);
                Assert.Same(mf, Ui.Open<RunLCasesFrm>().Owner);

                // a cycle done: the optimization part is shown and the design recorded
                File.WriteAllText(Session.SurfaceFileName(), "surface");
                Ask(mf, t[0], TEventArgs.UpdateNeeded());
                Assert.Equal(GEngine.DrawPartTypes.Optimization, GEngine.DrawPartType);
                Assert.Equal("Optimization", Ui.Field<TreeView>(mf, "tvGraphics").SelectedNode.Text);
                // The first recorded cycle is copied into the reporting folder as
                // design_0000.surface.
                Assert.True(File.Exists(Path.Combine(Session.ReportingDirectory, "design_0000.surface")));

                // the response fields follow the analysed state; their window (on a solved load
                // case) answers through resfrm_RequestAction
                Assert.False(Ui.Field<ToolStripItem>(mf, "tsbRunResponse").Enabled);
                // These are the same two files, with the same contents, that ToolSession.Prepare
                // writes for its solved load case.
                using (var w = new BinaryWriter(File.Create(Path.Combine(Session.SessionDirectory, "mxr.lcflags"))))
                {
                    w.Write(1); w.Write(3); w.Write(1.0f);
                }
                using (var w = new BinaryWriter(File.Create(Path.Combine(Session.SessionDirectory, "mxr.rnval.0001"))))
                {
                    w.Write(1); w.Write(1);
                    foreach (float f in new[] { 0.1f, 0.2f, 0.3f, 0.37f, 50.0f }) w.Write(f);
                }
                // The draw part is reset so the check below can only pass through the response
                // window's own request.
                GEngine.DrawPartType = GEngine.DrawPartTypes.None;
                // The click handler is called directly: PerformClick does nothing on a disabled
                // ToolStripItem, and the button's state is not refreshed here.
                Ui.WithWatchdog(() => Ui.Call(mf, "tsbRunResponse_Click", null, EventArgs.Empty), DialogResult.OK);
                Assert.False(RunRespFrm.IsNull);
                // Raising the response window's request reaches the main window's
                // resfrm_RequestAction, which shows the Optimization part again.
                Ui.Call(Ui.Open<RunRespFrm>(), "OnRequestAction", TEventArgs.UpdateNeeded());
                Assert.Equal(GEngine.DrawPartTypes.Optimization, GEngine.DrawPartType);
            }
            finally
            {
                CloseAll(mf);
            }
        }

        [Fact]
        public void Export_ButtonsOpenTools_SurfaceExportWritesTheFile()
        {
            MainForm mf = Shown();
            try
            {
                Form[] t = OpenTab(mf, "tabPageExport",
                    ("tsbExpModel", typeof(ExpMExpFrm)), ("tsbExpRegion", typeof(ExpRegFrm)),
                    ("tsbExpSmooth", typeof(RunSmoothFrm)), ("tsbExpSurface", typeof(ExpSExpFrm)));

                // the surface export window's request reaches expefrm_RequestAction
                string file = Path.Combine(Session.SessionDirectory, "part.stl");
                // A format is selected before the export, since the export writes in the selected
                // format.
                Ui.Field<ComboBox>(t[3], "cbFormat").SelectedIndex = 2;
                // The export method is called with the target path; the watchdog answers any box
                // it raises.
                Ui.WithWatchdog(() => Ui.Call(t[3], "IzvoziPovrsino", file));
                Assert.True(File.Exists(file));

                // a created surface shows the export part; a failed one the message
                Ask(mf, t[1], TEventArgs.UpdateNeeded());
                Assert.Equal(GEngine.DrawPartTypes.PartExp, GEngine.DrawPartType);
                Assert.Equal("Export", Ui.Field<TreeView>(mf, "tvGraphics").SelectedNode.Text);
                Ask(mf, t[1], TEventArgs.ReportError());
                Assert.Equal(t[1].Text + " failed. See the log.", Notified(mf));
            }
            finally
            {
                CloseAll(mf);
            }
        }

        [Fact]
        public void Requests_NotifyLogAndOpenTheMeshTools()
        {
            MainForm mf = Shown();
            try
            {
                Form[] t = OpenTab(mf, "tabPageFeaModel", ("tsbFeaCut", typeof(FeaCutFrm)));
                // A warning notice adds " See the log." to the status text. The logged record has
                // the message without that suffix.
                Ask(mf, t[0], TEventArgs.ReportWarning());
                Assert.Equal(t[0].Text + " finished with warnings. See the log.", Notified(mf));
                Assert.Contains(Logger.GetRecords(), r => r.Message == t[0].Text + " finished with warnings.");

                // the mesh requests open their tools; the log request the logger
                Ask(mf, t[0], TEventArgs.MeshClean());
                Ask(mf, t[0], TEventArgs.MeshImprove());
                Ask(mf, t[0], TEventArgs.MeshRefine());
                Ask(mf, t[0], TEventArgs.MeshSmooth());
                Assert.False(RunCleanFrm.IsNull || FeaImproveFrm.IsNull || RunRefineFrm.IsNull || RunSmoothFrm.IsNull);
                Ask(mf, t[0], TEventArgs.ViewLog());
                // The log viewer is found by its window title.
                Assert.Contains(Application.OpenForms.Cast<Form>(), f => f.Text == "Logger");

                // Exit closes the asking tool
                Ask(mf, t[0], TEventArgs.Exit());
                // DoEvents lets the close finish before IsNull is checked.
                Application.DoEvents();
                Assert.True(FeaCutFrm.IsNull);
            }
            finally
            {
                CloseAll(mf);
            }
        }
    }
}
