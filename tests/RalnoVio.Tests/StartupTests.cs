using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RalnoVio.Frm;
using TorsaNor.Sys;
using Xunit;

namespace RalnoVio.Tests
{
    public class StartupTests
    {
        /// <summary>
        /// The start as Program.Main joins it (the version step needs the exe as entry assembly
        /// and is left out here): the splash, the licence step refused (no licence service
        /// listens), Cancel to evaluation, then the main window, which is closed again.
        /// </summary>
        [Fact]
        public void Startup_LicenceRefused_CancelGoesOnInEvaluationToMainWindow()
        {
            Ui.Start();
            Config.TemporaryEvaluationLicense = false;
            var boxes = Ui.WithWatchdog(() => Application.Run(new StartupFrm()));
            Assert.Contains(boxes, b => b.Contains("CANCEL to continue in evaluation mode"));
            Assert.True(Config.TemporaryEvaluationLicense);
            Assert.True(Global.StartupSuccessfulFlag);

            MainForm shown = null;
            Ui.WithWatchdog(() => Application.Run(new MainForm()), DialogResult.Cancel, () =>
            {
                MainForm mf = Ui.Open<MainForm>();
                if (mf == null || !mf.Visible) return;
                shown = mf;
                mf.Close();
            });
            Assert.NotNull(shown);
            Assert.Equal("File", Ui.Field<ToolStripItem>(shown, "tsbMenuFile").Text);
        }
    }
}
