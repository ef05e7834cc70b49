/*
 * Tests two tool windows on their own, each on a session set up by ToolSession.Prepare. One fact
 * opens each window, presses Help and closes it. Another adds a volume region in the editor and
 * reads it back from the saved session. Private members are reached by reflection with the Any
 * flags, and ToolSession.OpenAndClose runs the given steps while the window is open and returns
 * the message box texts, which must be empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TorsaNor.Ds;
using TorsaNor.Tools;
using TorsaNor.Tools.ZenroNia;
using TorsaNor.Uti;
using Xunit;

namespace Tools.Tests
{
    /// <summary>
    /// The volume regions editor and the current design window: each opens, shows its Help and
    /// closes; a volume region added in the editor is saved with the session data.
    /// </summary>
    public class OptVRegDsgTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic;

        [Fact]
        public void VolumeRegionsAndCurrentDesign_OpenShowHelpAndClose()
        {
            foreach (Form form in new Form[] { new OptVRegFrm(), new OptDsgFrm() })
            {
                string name = form.GetType().Name;
                ToolSession.Prepare();
                // IsNull is a static property on each window type, read by reflection so one loop
                // serves both windows.
                Func<bool> isNull = () => (bool)form.GetType().GetProperty("IsNull").GetValue(null);
                bool open = false, helpShown = false;
                var boxes = ToolSession.OpenAndClose(form, () =>
                {
                    open = !isNull();
                    ToolSession.ClickHelp(form);
                    Application.DoEvents();
                    // Help counts as shown if any DDlgViewFrm is open after the click.
                    helpShown = Application.OpenForms.OfType<DDlgViewFrm>().Any();
                });
                Assert.Empty(boxes);
                Assert.True(open && helpShown, name);
                // IsNull must be true again once the window has closed.
                Assert.True(isNull(), name + " closed");
            }
        }

        [Fact]
        public void VolumeRegion_AddedWithItsMaterialAndSaved()
        {
            ToolSession.Prepare();
            var form = new OptVRegFrm();
            var drawn = new List<object>();
            // This records the object each draw update request carries, and the last one must be
            // the new region.
            form.RequestAction += (s, e) => { if (e.IsUpdateDrawNeeded()) drawn.Add(e.CommandObject); };
            var boxes = ToolSession.OpenAndClose(form, () =>
            {
                // The grid's add handler is invoked directly, and the test expects the new row to
                // get the key VR2.
                typeof(OptVRegFrm).GetMethod("cmg_AddNewRow", Any).Invoke(form, new object[] { form, EventArgs.Empty });
                Application.DoEvents();
                ((BitFlaggedCheckedListBox)typeof(OptVRegFrm).GetField("chbMats", Any).GetValue(form)).SetItemChecked(0, true);
                ((Button)typeof(OptVRegFrm).GetField("btnOK", Any).GetValue(form)).PerformClick();
            });
            Assert.Empty(boxes);

            // The session is read again from its folder, so MFlags 1 from the first ticked
            // material is checked as saved, not only as held in memory.
            Session.Open(Session.SessionDirectory);
            SDataSet.VRegionsRow added = Session.DsMain.VRegions.Single(r => r.IdKey == "VR2");
            Assert.Equal(1L, added.MFlags);
            Assert.Equal("VR2", (drawn.Last() as SDataSet.VRegionsRow)?.IdKey);
        }
    }
}
