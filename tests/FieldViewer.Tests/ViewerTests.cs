/*
 * Drives the field viewer's DrawerCon, GEngine and main form from xUnit, loading the xobj text of
 * ImporterXobjTests into a fresh drawer and then checking counts, legend labels, colour levels,
 * picking, view scale, rotation and the options and help forms. Private event handlers are reached
 * by reflection through Handler with a null sender, so no real mouse or button input is needed.
 * GEngine's view, range and markers are read through static members, so each test loads a drawer
 * first and then checks that shared state.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PTFieldView;
using PTFieldView.Gr;
using TorsaNor.Gr;
using Xunit;
using GEngine = PTFieldView.Gr.GEngine;
using DrawerCon = PTFieldView.Gr.DrawerCon;

namespace FieldViewer.Tests
{
    // The viewer's jobs through DrawerCon, GEngine and the forms: load chain with the legend, the
    // pick, the view steps of mouse and wheel, Options apply and Help.
    public class ViewerTests
    {
        /// <summary>
        /// Finds a non-public instance method by name and calls it as an event would, with a null
        /// sender and the given args; a name that is not found gives null and the call throws.
        /// </summary>
        static void Handler(object target, string name, object args) =>
            target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new[] { null, args });

        /// <summary>
        /// Runs the drawer's set-up, the load of a file that ImporterXobjTests.Write makes from the
        /// text, and the after-load step, in that order.
        /// </summary>
        static DrawerCon LoadedDrawer(string text)
        {
            var drw = new DrawerCon();
            drw.InitialSettings();
            drw.LoadXobjFile(ImporterXobjTests.Write("part.xobj", text));
            drw.UpdateAfterLoad();
            return drw;
        }

        /// <summary>
        /// Searches nested controls and takes the first match's text; a name with no match throws
        /// on the index.
        /// </summary>
        static string Label(Control c, string name) => c.Controls.Find(name, true)[0].Text;

        [Fact]
        public void LoadXobjFile_CountsDefaultViewAndLegend()
        {
            var drw = LoadedDrawer(ImporterXobjTests.Xobj);
            Assert.Equal("Vtx = 4   |   Fac = 2", drw.ModelData());
            Assert.True(drw.HaveField);
            Assert.Equal(2f / 3f, GEngine.View.Scale);

            // field 1..7: legend steps of 0.6, colour bands below/1..10/above
            Assert.Equal(new[] { "1.600e+00", "4.000e+00", "6.400e+00" }, new[] { Label(drw, "labC12"), Label(drw, "labC56"), Label(drw, "labC910") });
            // Range 1..7 in ten bands of 0.6: 0.5 is below, giving 0; 1.3 lies in 1..1.6, giving
            // 1; (4.3 - 1) / 0.6 = 5.5, giving 6; 7 is the top of band 10; 7.5 is above, giving
            // 11.
            Assert.Equal(new[] { 0, 1, 6, 10, 11 }, new[] { 0.5f, 1.3f, 4.3f, 7f, 7.5f }.Select(GEngine.ScaleLevel));
            GEngine.UpdateScaleRange(3f, 5f);
            // With 3..5 the bands are 0.2 wide: (4.1 - 3) / 0.2 = 5.5 gives 6, while 2.9 and 5.1
            // fall outside and give 0 and 11.
            Assert.Equal(new[] { 0, 6, 11 }, new[] { 2.9f, 4.1f, 5.1f }.Select(GEngine.ScaleLevel));

            // geometry only, then a malformed file: the loader's message, nothing kept
            Assert.False(LoadedDrawer(ImporterXobjTests.Xobj.Replace(" 7.000000E+00\n", "\n")).HaveField);
            // The failed load throws before anything replaces the loaded model; Clear then empties
            // the counts.
            var err = Assert.Throws<InvalidDataException>(() => drw.LoadXobjFile(ImporterXobjTests.Write("bad.xobj", "v 1 2 x\n")));
            Assert.Equal("Invalid number 'x' in xobj line 1.", err.Message);
            drw.Clear();
            Assert.Equal("Vtx = 0   |   Fac = 0", drw.ModelData());

            // the legend first shown after the load: an edited minimum keeps the loaded maximum
            drw = LoadedDrawer(ImporterXobjTests.Xobj);
            drw.ShowPanels(true);
            using (var form = new Form())
            {
                form.Controls.Add(drw);
                form.Show();
                Control panel = drw.Controls.Find("scalePanel", true)[0];
                ((TorsaNor.Gr.ZenroNia.EngNumBoxFlt)panel.Controls.Find("numMin", true)[0]).Value = 3f;
                // The handler reads the edited minimum; with the loaded maximum 7 kept, the bands
                // are (7 - 3) / 10 = 0.4 wide, so (5.1 - 3) / 0.4 = 5.25 gives 6, 2.9 is below and
                // 7.5 is above.
                Handler(panel, "numMin_NewValueFinished", EventArgs.Empty);
                Assert.Equal(new[] { 0, 6, 11 }, new[] { 2.9f, 5.1f, 7.5f }.Select(GEngine.ScaleLevel));
            }
        }

        [Fact]
        public void Pick_KnownTriangle_MarkerAndRotationCentre()
        {
            LoadedDrawer(ImporterXobjTests.Xobj);
            GEngine.View.LeftView();                  // identity: looking along -z at the xy plane
            GEngine.View.TestVisibility = true;

            // vertex 3 (4, 2, 0) lies at (1, 0.5, 0) normalised: centre (2, 1, 0), span 4 -> 2
            Assert.True(GEngine.TryGetClickedObject(new[] { 1.0, 0.5, -2.0 }, new[] { 1.0, 0.5, 2.0 }));
            // Passing true adds the hit as a marker and makes it the rotation centre; false, as
            // below, clears both.
            GEngine.AddClearMarker(true);
            GEngine.SetClearRotationCenter(true);
            Marker m = GEngine.LastMarker();
            // The marker keeps model coordinates and the field value, while the rotation centre
            // checked next is in normalised coordinates.
            Assert.Equal(new[] { 4f, 2f, 0f, 5f }, new[] { m.x, m.y, m.z, m.value });
            Assert.Equal(new[] { 1.0, 0.5, 0.0 }, new[] { GEngine.View.RotCenX, GEngine.View.RotCenY, GEngine.View.RotCenZ });

            // a miss clears the markers and the centre
            Assert.False(GEngine.TryGetClickedObject(new[] { 5.0, 5.0, -2.0 }, new[] { 5.0, 5.0, 2.0 }));
            GEngine.AddClearMarker(false);
            GEngine.SetClearRotationCenter(false);
            Assert.False(GEngine.HaveMarkers());
            Assert.Equal(0.0, GEngine.View.RotCenX);

            // seen from behind, the face's vertices are hidden
            GEngine.View.RightView();
            Assert.False(GEngine.TryGetClickedObject(new[] { 1.0, 0.5, -2.0 }, new[] { 1.0, 0.5, 2.0 }));
        }

        [Fact]
        public void ViewSteps_WheelZoomsTenPercentDragRotates()
        {
            var drw = LoadedDrawer(ImporterXobjTests.Xobj);
            // One wheel step forward scales by 0.9, so 2/3 × 0.9 = 0.6; one step back scales by
            // 1.1, so 0.6 × 1.1 = 0.66, and the two steps do not cancel.
            Handler(drw, "openGLControl_MouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, drw.MouseWheelThicks));
            Assert.Equal(0.6f, GEngine.View.Scale, 5);
            Handler(drw, "openGLControl_MouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, -drw.MouseWheelThicks));
            Assert.Equal(0.66f, GEngine.View.Scale, 5);

            // one inch of left drag turns 22.5 degrees
            drw.ShowLeftView();
            // The move goes ScreenResolution pixels right of the press point, one inch, and the
            // release at the same point ends the drag.
            Handler(drw, "openGLControl_MouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
            Handler(drw, "openGLControl_MouseMove", new MouseEventArgs(MouseButtons.Left, 0, 10 + drw.ScreenResolution, 10, 0));
            Handler(drw, "openGLControl_MouseUp", new MouseEventArgs(MouseButtons.Left, 1, 10 + drw.ScreenResolution, 10, 0));
            Assert.Equal(22.5, GEngine.View.RotAngle, 6);
        }

        [Fact]
        public void OptionsApply_CopiesIntoMColors_HelpOpens()
        {
            // MColors is static, so its values are saved here and restored in finally, even when
            // an assertion fails.
            float[] free = MColors.SoColorFree;
            float opacity = MColors.WireOpacity;
            var main = new MainForm();
            Handler(main, "MainForm_Load", EventArgs.Empty);      // seeds the dialog from MColors
            Assert.Equal(opacity, OptionsFrm.WireOpacity);
            try
            {
                // Opens the options form; Single below fails unless exactly one OptionsFrm is
                // open.
                Handler(main, "tsbOptions_Click", EventArgs.Empty);
                using (var opt = Application.OpenForms.OfType<OptionsFrm>().Single())
                {
                    Assert.False(OptionsFrm.IsNull);
                    OptionsFrm.WireOpacity = 0.5f;
                    OptionsFrm.SoColorFree = Color.FromArgb(255, 0, 0);
                    ((Button)opt.Controls.Find("btnApply", true)[0]).PerformClick();
                    Assert.Equal(new[] { 1f, 0f, 0f, 0.5f }, new[] { MColors.SoColorFree[0], MColors.SoColorFree[1], MColors.SoColorFree[2], MColors.SoColorWire[3] });
                    opt.Close();
                    // IsNull turns true only once the form is closed.
                    Assert.True(OptionsFrm.IsNull);
                }
            }
            finally
            {
                MColors.SoColorFree = free;
                MColors.WireOpacity = opacity;
            }

            Handler(main, "tsbHelp_Click", EventArgs.Empty);
            // The help form is found among the open forms and disposed when the check ends.
            using (var help = Application.OpenForms.OfType<HelpForm>().Single())
                Assert.True(help.Visible);
        }
    }
}
