/*
 * Tests the session manager and the surface export window. Both are opened and closed through
 * ToolWindowTests.OpensAndCloses. The manager creates and reopens sessions, and the export builds
 * its request from the chosen format and a file name. Private fields and methods are reached by
 * reflection, and each window's RequestAction event is counted or captured to see what the window
 * asks of its host.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TorsaNor.Ds;
using TorsaNor.Tools;
using Xunit;

namespace Tools.Tests
{
    /// <summary>
    /// The session manager and the surface export, through their own buttons and methods.
    /// </summary>
    public class SessionAndSurfaceExportTests
    {
        /// <summary>
        /// The as cast returns null instead of throwing when the field holds a value of another
        /// type.
        /// </summary>
        private static T Field<T>(object owner, string name) where T : class
        {
            return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner) as T;
        }

        [Fact]
        public void SessionManagerAndSurfaceExport_OpenAndClose()
        {
            ToolWindowTests.OpensAndCloses(() => new HomeSMngFrm(), () => new ExpSExpFrm());
        }

        [Fact]
        public void SessionManager_ClonesAndOpensSessions()
        {
            ToolSession.Prepare();
            string projectDir = Path.Combine(Path.GetTempPath(), "ToolsTests", "Project");
            // A new project under the temp folder provides the sessions, and its first session,
            // kept as s1, shows up later as S001.
            Project.New(Path.Combine(projectDir, "P.ptpro"), "model.inp");
            string s1 = Session.SessionDirectory;
            try
            {
                var form = new HomeSMngFrm();
                int updates = 0;
                form.RequestAction += (s, e) => { if (e.IsUpdateNeeded()) updates++; };
                List<string> rows = null;
                var boxes = ToolSession.OpenAndClose(form, () =>
                {
                    ListView lv = Field<ListView>(form, "lvSessions");
                    Field<ToolStripButton>(form, "tsbNew").PerformClick();
                    // New makes S002 the current session and raises exactly one update request.
                    Assert.Equal(Path.Combine(projectDir, "Sessions", "S002"), Session.SessionDirectory);
                    Assert.Equal(1, updates);
                    rows = lv.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text).ToList();

                    // Selecting the first row, S001, and pressing Open brings back the first
                    // session and raises a second update.
                    lv.Items[0].Selected = true;
                    Field<ToolStripButton>(form, "tsbOpen").PerformClick();
                    Assert.Equal(s1, Session.SessionDirectory);
                    Assert.Equal(2, updates);
                });
                Assert.Empty(boxes);
                Assert.Equal(new[] { "S001 Created", "S002 Created" }, rows);
            }
            finally
            {
                // The project is emptied even when an assertion fails, since it is static and
                // shared.
                Project.Empty();
            }
        }

        [Fact]
        public void SurfaceExport_RequestCarriesFormatAndName()
        {
            ToolSession.Prepare();
            var form = new ExpSExpFrm();
            TEventArgs request = null;
            form.RequestAction += (s, e) => request = e;
            var boxes = ToolSession.OpenAndClose(form, () =>
            {
                // The file dialog's result goes through the form's own method.
                Field<ComboBox>(form, "cbFormat").SelectedIndex = 1;
                // IzvoziPovrsino is given the path directly, as if the file dialog had returned
                // it, so no dialog opens.
                typeof(ExpSExpFrm).GetMethod("IzvoziPovrsino", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form, new object[] { "/tmp/part.stl.zip" });
            });
            Assert.Empty(boxes);
            Assert.True(request.IsExportSurface());
            // Format index 1 arrives as CommandIndex 2, one higher than the combo box index.
            Assert.Equal(2, request.CommandIndex);
            Assert.Equal("/tmp/part.stl.zip", request.CommandFileName);
        }
    }
}
