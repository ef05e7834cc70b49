/*
 * Tests the main window by showing a real MainForm and reaching its private controls and handlers
 * by name through the Ui helper. Each fact that needs the window starts from Shown, which sets
 * folders and version, empties the project and session data and then shows the window. Each of
 * those facts ends with Ui.CloseMain, which closes child windows and saves the config. Config
 * values and the config folder are static and shared between facts, so some facts put them back,
 * in finally blocks or at the end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RalnoVio.Frm;
using TorsaNor.Gr;
using TorsaNor.Sys;
using TorsaNor.Uti;
using Xunit;

namespace RalnoVio.Tests
{
    /// <summary>
    /// The main window's own jobs: the draw toolbar's windows, preferences, the logger, and the
    /// rules the ribbons follow.
    /// </summary>
    public class MainWindowTests
    {
        /// <summary>
        /// Project and session are emptied before the window is built, so a fact does not start
        /// with data left by an earlier fact in the same process.
        /// </summary>
        private static MainForm Shown()
        {
            Ui.Start();
            TorsaNor.Ds.Project.Empty();
            TorsaNor.Ds.Session.Empty();
            return Ui.ShowMain();
        }

        [Fact]
        public void DrawToolbar_GridAndBackgroundWindows_ApplyToDrawer()
        {
            MainForm mf = Shown();
            // gdcMain is the drawing control, and its private flags show whether the toolbar
            // windows' choices reached it.
            DrawerCon gdc = Ui.Field<DrawerCon>(mf, "gdcMain");
            Ui.Click(mf, "tsbDrawGrid");
            DrawGridFrm grid = Ui.Open<DrawGridFrm>();
            Assert.False(DrawGridFrm.IsNull);
            // The grid window's settings are static, so they are set on the type. Apply copies
            // them into the drawer: RasterShow true becomes flagShowGrid and 2.5 becomes
            // gridRaster.
            DrawGridFrm.RasterShow = true;
            DrawGridFrm.RasterSize = 2.5f;
            Ui.Field<Button>(grid, "btnApply").PerformClick();
            Assert.True(Ui.Field<bool>(gdc, "flagShowGrid"));
            Assert.Equal(2.5f, Ui.Field<float>(gdc, "gridRaster"));

            // the background window starts from Config and writes its choice back to it
            Config.UiWhiteBackground = false;
            Ui.Click(mf, "tsbDrawBackground");
            BackgroundFrm bg = Ui.Open<BackgroundFrm>();
            BackgroundFrm.WhiteBackground = true;
            Ui.Field<Button>(bg, "btnApply").PerformClick();
            Assert.True(Config.UiWhiteBackground);
            Assert.True(Ui.Field<bool>(gdc, "flagWhiteBackground"));
            // Closing the main window also closes both toolbar windows, and their static IsNull
            // flags must then both read true.
            Ui.CloseMain(mf);
            Assert.True(DrawGridFrm.IsNull && BackgroundFrm.IsNull);
        }

        [Fact]
        public void Preferences_Japanese_CaptionsFollow()
        {
            MainForm mf = Shown();
            try
            {
                // The preferences handler shows a dialog and waits for it, so the work runs in the
                // watchdog's tick. Once the dialog is visible, the Language property of its
                // properties object is set to index 1 by reflection and OK is pressed. Any message
                // box is answered Cancel.
                Ui.WithWatchdog(() => Ui.Call(mf, "tsbMenuFilePreferences_Click", null, EventArgs.Empty), DialogResult.Cancel, () =>
                {
                    PreferencesFrm pf = Ui.Open<PreferencesFrm>();
                    if (pf == null || !pf.Visible) return;
                    object p = Ui.Field<object>(pf, "properties");
                    var lang = p.GetType().GetProperty("Language");
                    // Enum.ToObject builds a value of whatever enum type Language has, so the test
                    // needs no reference to that type.
                    lang.SetValue(p, Enum.ToObject(lang.PropertyType, 1));
                    Ui.Field<Button>(pf, "btnOK").PerformClick();
                });
                Assert.Equal(1, Config.UiLocalizationIndex);
                // The File menu caption must now hold the index-1 text.
                Assert.Equal("ファイル", Ui.Field<ToolStripItem>(mf, "tsbMenuFile").Text);
                Config.UiLocalizationIndex = 0;
                // LocalizeComponent is called after the index is reset, so the captions are read
                // again for index 0.
                Ui.Call(mf, "LocalizeComponent");
                Assert.Equal("File", Ui.Field<ToolStripItem>(mf, "tsbMenuFile").Text);
            }
            finally
            {
                // The index is reset here too, so a failed assertion does not leave later facts
                // running in the other language.
                Config.UiLocalizationIndex = 0;
                Ui.CloseMain(mf);
            }
        }

        [Fact]
        public void PostError_NotifiesAndLoggerShowsIt()
        {
            MainForm mf = Shown();
            // PostError is invoked by reflection with an exception. Its message must reach both
            // the status label and the logger grid.
            Ui.Call(mf, "PostError", new Exception("Import failed: no nodes."));
            Assert.Equal("Import failed: no nodes.", Ui.Field<ToolStripItem>(mf, "tsLabelNotify").Text);
            Ui.Click(mf, "tsbMenuLogger");
            // The logger grid is searched across every open form, and Single requires exactly one
            // such grid to exist.
            DataGridViewLogger grid = Application.OpenForms.Cast<Form>()
                .SelectMany(f => f.Controls.OfType<DataGridViewLogger>()).Single();
            // Status is compared as an int with the Error member of Logger.MessageTypes.
            Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells["Message"].Value == "Import failed: no nodes."
                                                                   && (int)r.Cells["Status"].Value == (int)Logger.MessageTypes.Error);
            Ui.CloseMain(mf);
        }

        [Fact]
        public void Ribbons_FollowStateAndLockWhileBusy()
        {
            MainForm mf = Shown();
            // no project: the source and session buttons and every model tool are off
            TabControl tabs = Ui.Field<TabControl>(mf, "tabControlTools");
            // With no project, the source button is off while New stays on.
            Assert.False(Ui.Field<ToolStripItem>(mf, "tsbHomeSource").Enabled);
            tabs.SelectedTab = Ui.Field<TabPage>(mf, "tabPageFeaModel");
            // DoEvents lets the tab change run its handlers before the model tools' states are
            // read.
            Application.DoEvents();
            Assert.False(Ui.Field<ToolStripItem>(mf, "tsbFeaMaterials").Enabled);
            Assert.True(Ui.Field<ToolStripItem>(mf, "tsbHomeNew").Enabled);

            // busy: the tools and the File menu's New/Open are locked until idle again
            Ui.Call(mf, "SetLockedToolState");
            // tsbMenuFileNew is read while the File drop-down is open, and the menu is hidden
            // again before the tools are unlocked.
            ToolStripDropDownItem file = Ui.Field<ToolStripDropDownItem>(mf, "tsbMenuFile");
            file.ShowDropDown();
            Assert.False(tabs.Enabled);
            Assert.False(Ui.Field<ToolStripItem>(mf, "tsbMenuFileNew").Enabled);
            file.HideDropDown();
            // Unlocking must bring the tab control back on.
            Ui.Call(mf, "SetUnLockedToolState");
            Assert.True(tabs.Enabled);
            Ui.CloseMain(mf);
        }

        [Fact]
        public void PanelToggles_KeptInConfigAtExit()
        {
            MainForm mf = Shown();
            // The panel starts visible, so the toggle has to hide it.
            Config.UiPanelProjectVisible = true;
            Ui.Click(mf, "tsbMenuSource");
            Assert.False(Ui.Field<Panel>(mf, "panelProject").Visible);
            Ui.CloseMain(mf);
            // The config is saved when the main window closes. The line is read back from the file
            // in the application config folder, where a hidden panel is written as 0.
            Assert.Contains("Ui.PanelProjectVisible=0", System.IO.File.ReadAllLines(System.IO.Path.Combine(Global.ApplicationConfigFolder, Global.ConfigFileName)));
            // The value is restored because later facts share Config.
            Config.UiPanelProjectVisible = true;
        }

        /// <summary>
        /// Help's General and Dialogs documentation open on the Help folder the build ships beside
        /// the exe: no error box, and the dialogs tree has a topic for every tool window.
        /// </summary>
        [Fact]
        public void HelpMenus_ShippedContent_TopicForEveryTool()
        {
            MainForm mf = Shown();
            // Both help items are clicked under the watchdog, and any error box would show up in
            // the returned texts.
            var boxes = Ui.WithWatchdog(() =>
            {
                Ui.Click(mf, "tsbMenuHelpDoc");
                Ui.Click(mf, "tsbMenuHelpDlg");
                Application.DoEvents();
            });
            Assert.Empty(boxes);
            // Topics are the second-level nodes of each viewer's content tree. Each Tag holds a
            // form type name followed by a slash.
            var links = Application.OpenForms.OfType<DialogViewForm>()
                .SelectMany(v => Ui.Field<TreeView>(v, "tvContent").Nodes.Cast<TreeNode>())
                .SelectMany(root => root.Nodes.Cast<TreeNode>()).Select(n => (string)n.Tag).ToList();
            // Every concrete Form type in the tools assembly, written as its name plus a slash,
            // must match a topic. Except leaves only the types that have none.
            var tools = typeof(TorsaNor.Tools.TEventArgs).Assembly.GetTypes()
                .Where(t => typeof(Form).IsAssignableFrom(t) && !t.IsAbstract).Select(t => t.Name + "/").ToList();
            // This guards against an empty type list, which would let the Except check pass
            // without testing anything.
            Assert.NotEmpty(tools);
            Assert.Empty(tools.Except(links));
            // Zoom works before a topic is chosen.
            foreach (var viewer in Application.OpenForms.OfType<DialogViewForm>().ToList())
                Ui.Click(viewer, "tsbZoomIn");
            Ui.CloseMain(mf);
        }

        /// <summary>
        /// The first start has no config file: a colour set then and saved at exit is still there
        /// after the next start's Load.
        /// </summary>
        [Fact]
        public void Config_FirstSavedFile_KeepsColoursAtNextLoad()
        {
            // Config keeps its values in a private static dictionary named Dic. A copy is kept so
            // the finally block can restore it.
            var store = (Dictionary<string, string>)typeof(Config).GetField("Dic", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            var kept = new Dictionary<string, string>(store);
            string folder = Global.ApplicationConfigFolder;
            // A fresh temp folder has no config file in it, which matches a first start.
            Global.ApplicationConfigFolder = Path.Combine(Path.GetTempPath(), "rv-" + Guid.NewGuid().ToString("N"));
            try
            {
                // Clearing the store before Load matches a process that has read nothing yet.
                store.Clear();
                Config.Load();
                Config.UiColorBgwTop = Color.FromArgb(255, 0, 0);
                Config.Save();
                // the next start: a new store read from the file
                store.Clear();
                Config.Load();
                // ToArgb compares only the colour channels, since Color equality also looks at how
                // a colour was made.
                Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), Config.UiColorBgwTop.ToArgb());
            }
            finally
            {
                store.Clear();
                // Every original key and value is put back into the same dictionary instance.
                foreach (var kv in kept) store[kv.Key] = kv.Value;
                Global.ApplicationConfigFolder = folder;
            }
        }
    }
}
