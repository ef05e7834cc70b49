using System;
using System.Linq;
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
            DrawerCon gdc = Ui.Field<DrawerCon>(mf, "gdcMain");
            Ui.Click(mf, "tsbDrawGrid");
            DrawGridFrm grid = Ui.Open<DrawGridFrm>();
            Assert.False(DrawGridFrm.IsNull);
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
            Ui.CloseMain(mf);
            Assert.True(DrawGridFrm.IsNull && BackgroundFrm.IsNull);
        }

        [Fact]
        public void Preferences_Japanese_CaptionsFollow()
        {
            MainForm mf = Shown();
            try
            {
                Ui.WithWatchdog(() => Ui.Call(mf, "tsbMenuFilePreferences_Click", null, EventArgs.Empty), DialogResult.Cancel, () =>
                {
                    PreferencesFrm pf = Ui.Open<PreferencesFrm>();
                    if (pf == null || !pf.Visible) return;
                    object p = Ui.Field<object>(pf, "properties");
                    var lang = p.GetType().GetProperty("Language");
                    lang.SetValue(p, Enum.ToObject(lang.PropertyType, 1));
                    Ui.Field<Button>(pf, "btnOK").PerformClick();
                });
                Assert.Equal(1, Config.UiLocalizationIndex);
                Assert.Equal("ファイル", Ui.Field<ToolStripItem>(mf, "tsbMenuFile").Text);
                Config.UiLocalizationIndex = 0;
                Ui.Call(mf, "LocalizeComponent");
                Assert.Equal("File", Ui.Field<ToolStripItem>(mf, "tsbMenuFile").Text);
            }
            finally
            {
                Config.UiLocalizationIndex = 0;
                Ui.CloseMain(mf);
            }
        }

        [Fact]
        public void PostError_NotifiesAndLoggerShowsIt()
        {
            MainForm mf = Shown();
            Ui.Call(mf, "PostError", new Exception("Import failed: no nodes."));
            Assert.Equal("Import failed: no nodes.", Ui.Field<ToolStripItem>(mf, "tsLabelNotify").Text);
            Ui.Click(mf, "tsbMenuLogger");
            DataGridViewLogger grid = Application.OpenForms.Cast<Form>()
                .SelectMany(f => f.Controls.OfType<DataGridViewLogger>()).Single();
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
            Assert.False(Ui.Field<ToolStripItem>(mf, "tsbHomeSource").Enabled);
            tabs.SelectedTab = Ui.Field<TabPage>(mf, "tabPageFeaModel");
            Application.DoEvents();
            Assert.False(Ui.Field<ToolStripItem>(mf, "tsbFeaMaterials").Enabled);
            Assert.True(Ui.Field<ToolStripItem>(mf, "tsbHomeNew").Enabled);

            // busy: the tools and the File menu's New/Open are locked until idle again
            Ui.Call(mf, "SetLockedToolState");
            ToolStripDropDownItem file = Ui.Field<ToolStripDropDownItem>(mf, "tsbMenuFile");
            file.ShowDropDown();
            Assert.False(tabs.Enabled);
            Assert.False(Ui.Field<ToolStripItem>(mf, "tsbMenuFileNew").Enabled);
            file.HideDropDown();
            Ui.Call(mf, "SetUnLockedToolState");
            Assert.True(tabs.Enabled);
            Ui.CloseMain(mf);
        }

        [Fact]
        public void PanelToggles_KeptInConfigAtExit()
        {
            MainForm mf = Shown();
            Config.UiPanelProjectVisible = true;
            Ui.Click(mf, "tsbMenuSource");
            Assert.False(Ui.Field<Panel>(mf, "panelProject").Visible);
            Ui.CloseMain(mf);
            Assert.Contains("Ui.PanelProjectVisible=0", System.IO.File.ReadAllLines(System.IO.Path.Combine(Global.ApplicationConfigFolder, Global.ConfigFileName)));
            Config.UiPanelProjectVisible = true;
        }
    }
}
