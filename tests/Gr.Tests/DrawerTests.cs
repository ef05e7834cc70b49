using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using TorsaNor.Gr;
using Xunit;

namespace Gr.Tests
{
    public class DrawerTests
    {
        // Display frames (solid + wire, section, grid, a preset view) run through DrawerCon on the
        // shown model stage without an error, and the PNG capture writes the control's size.
        [Fact]
        public void DisplayFrame_DrawsShownStageAndCapturesPng()
        {
            var dir = Files.NewDir();
            GEngine.Empty();
            Files.Metrics(dir, 0f, 0f, 0f, 1f);
            Files.Model(dir, new[] { new[] { 1, 0, 1, 2, 3 } },
                new[] { new[] { 0f, 0f, 0f }, new[] { 1f, 0f, 0f }, new[] { 0f, 1f, 0f } });
            GEngine.LoadMetrics(dir);
            GEngine.PartModLoad(dir);

            Exception error = null;
            ThreadExceptionEventHandler onError = (s, e) => error = e.Exception;
            Application.ThreadException += onError;
            try
            {
                using (var form = new Form { ClientSize = new Size(320, 240) })
                {
                    var drawer = new DrawerCon { Dock = DockStyle.Fill };
                    form.Controls.Add(drawer);
                    form.Show();
                    drawer.InitialSettings("1.0.0");
                    drawer.DrawerSetGridParams(true, 0.5f, 1, 30f, Color.Gray);
                    drawer.DrawerShowCrossSec(1);
                    drawer.RefreshDisplay();
                    Application.DoEvents();
                    drawer.DrawerTopView();
                    Application.DoEvents();
                    Assert.Null(error);

                    var png = Path.Combine(dir, "frame.png");
                    drawer.CaptureCurrentToPNG(png);
                    using (var bmp = new Bitmap(png))
                        Assert.Equal(new Size(320, 240), bmp.Size);
                }
            }
            finally
            {
                Application.ThreadException -= onError;
            }

            // The scale panel stays hidden until the user shows it: the field and range set
            // before then are what it shows when it loads.
            using (var form = new Form())
            {
                var panel = new TorsaNor.Gr.ZenroNia.ScalePanelCon();
                panel.SetFieldAndRange(0f, 100f, 10f, 90f);
                form.Controls.Add(panel);
                form.Show();
                Assert.Equal("1.000e+02", panel.Controls.Find("labMaxScale", true)[0].Text);
                Assert.Equal(10f, ((TorsaNor.Gr.ZenroNia.EngNumBoxFlt)panel.Controls.Find("numMin", true)[0]).Value);
            }
        }
    }
}
