using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TorsaNor.Ds;
using TorsaNor.Gr;
using TorsaNor.Sys;
using TorsaNor.Tools;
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
            Global.ApplicationHelperExecutableFolder = Path.Combine(Decks, "..", "..", "..", "bin", "RalnoVio", "HApps");
            return Ui.ShowMain();
        }

        /// <summary>
        /// A new project in a temporary folder with the deck as its source, imported and drawn.
        /// </summary>
        public static string NewImported(MainForm mf, string deck)
        {
            string dir = Path.Combine(Path.GetTempPath(), "rv-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string src = Path.Combine(dir, deck);
            File.Copy(Path.Combine(Decks, deck), src);
            Ui.Call(mf, "NewProject", Path.Combine(dir, "part.ptpro"));
            Project.SetSourceFileName(src);
            Ui.Click(mf, "tsbHomeSourceImport");
            HomeImpFrm imp = Ui.Open<HomeImpFrm>();
            Ui.WithWatchdog(() =>
            {
                Ui.Field<ToolStripItem>(imp, "tsbImport").PerformClick();
                for (int i = 0; i < 300 && !HomeImpFrm.IsNull; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
            });
            return dir;
        }

        [Fact]
        public void NewAndImport_ModelStateAndModelPartDrawn()
        {
            MainForm mf = Shown();
            string dir = NewImported(mf, "tiny.inp");
            Assert.True(Session.IsStateModeledMin());
            Assert.True(GEngine.PartMod.NumTriangles > 0);
            Assert.Equal(GEngine.DrawPartTypes.Model, GEngine.DrawPartType);
            Assert.True(GEngine.ModelMetricsScale > 0);
            Assert.Equal("part", Ui.Field<ProjectTreeView>(mf, "tvProject").Nodes[0].Text);
            Assert.True(Ui.Field<ToolStripItem>(mf, "tsbHomeSession").Enabled);
            // the drawn model is what the draw toolbar's snapshot and XOBJ save write
            DrawerCon gdc = Ui.Field<DrawerCon>(mf, "gdcMain");
            gdc.CaptureCurrentToPNG(Path.Combine(dir, "shot.png"));
            Assert.True(gdc.SaveCurrentToXobj(Path.Combine(dir, "part.xobj")));
            Assert.True(File.Exists(Path.Combine(dir, "shot.png")));
            Assert.Contains(File.ReadLines(Path.Combine(dir, "part.xobj")), l => l.StartsWith("f "));
            Ui.CloseMain(mf);
            Assert.Contains("State=Modeled", File.ReadAllLines(Path.Combine(dir, "part.ptpro")));
        }

        [Fact]
        public void CommandLineProject_OpensAtStart_CloseAndCleanReset()
        {
            MainForm mf = Shown();
            string dir = NewImported(mf, "tiny.dat");
            Ui.CloseMain(mf);
            Project.Empty();
            Session.Empty();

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
            Assert.False(Project.IsStateNotEmpty());
            Assert.Empty(Ui.Field<ProjectTreeView>(mf, "tvProject").Nodes);
            Assert.False(Ui.Field<ToolStripItem>(mf, "tsbHomeSession").Enabled);

            // open again by the handler the File menu uses, then clean: results go, the state resets
            Ui.Call(mf, "OpenProject", Path.Combine(dir, "part.ptpro"));
            Assert.True(Session.IsStateModeledMin());
            Ui.WithWatchdog(() =>
            {
                Ui.Click(mf, "tsbMenuFileCleanProject");
                for (int i = 0; i < 40 && Project.IsStateNotEmpty(); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
            }, DialogResult.Yes);
            Assert.False(Project.IsStateNotEmpty());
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
            File.WriteAllLines(Path.Combine(dir, "old.ptpro"), new[] { "Version=5.2", "State=Created" });
            var boxes = Ui.WithWatchdog(() => Ui.Call(mf, "OpenProject", Path.Combine(dir, "old.ptpro")), DialogResult.OK);
            Assert.Contains(boxes, b => b.Contains("Project file version [5.2] is not supported"));
            Assert.Equal("good", Project.ProjectName);
            Ui.CloseMain(mf);
            Project.Empty();
            Session.Empty();
        }
    }
}
