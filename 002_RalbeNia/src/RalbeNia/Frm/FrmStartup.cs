/*
 * Shows a borderless splash form while application setup runs on a background task, then closes
 * it. The constructor starts the form fully transparent, and the Load event starts the async flow.
 * That flow runs StartupProcess on a worker thread: fade in, prepare directories and files, load
 * license data, fade out. The worker changes the UI only through helpers that marshal back with
 * Invoke. State.StartupSuccessfulFlag records whether every step finished, and the form closes
 * either way.
 */
using RalbeNia.Properties;
using System;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RalbeNia.Frm
{
    public class FrmStartup : Form
    {
        public FrmStartup()
        {
            this.InitializeComponent();
            this.Load += (new EventHandler(this.StartupFrm_Load));
            // Starts invisible so that BlendIn can raise the opacity gradually from zero.
            this.Opacity = 0.0;
            this.lbTitle.Text = State.AppLogo;
            this.lbVersion.Text = ("Version " + State.AssemVersion);
            this.lbStatus.Text = "Initializing ...";
            this.pbMain.BackgroundImage = Resources.LicServer;
            this.UseWaitCursor = true;
        }

        private void StartupFrm_Load(object sender, EventArgs e)
        {
            this.StartupProcessAsync();
        }
        /// <summary>
        /// The flag is set to true before the work starts and is cleared only when an exception
        /// comes back. StartupProcess returns its exception instead of throwing it, so the await
        /// itself never throws. After the await, the code resumes on the UI thread through the
        /// WinForms synchronization context, so the error dialog opens directly. Close runs on
        /// success and on failure alike.
        /// </summary>
        private async void StartupProcessAsync()
        {
            Exception ex = null;

            State.StartupSuccessfulFlag = true;
            // Runs the sleeps and the file work on a pool thread, which keeps the UI thread free
            // to service the Invoke calls made by the helpers.
            Exception e = await Task.Factory.StartNew<Exception>(this.StartupProcess);
            ex = e;
            if (ex != null)
            {
                State.StartupSuccessfulFlag = false;
                this.DisplayErrorDialog(ex.Message);
            }
            this.Close();
        }

        /// <summary>
        /// An exception from any step lands here. BlendOut is then skipped, so the form stays
        /// visible behind the error dialog.
        /// </summary>
        private Exception StartupProcess()
        {
            try
            {
                this.BlendIn();
                this.FadeStatus("Setting environment ...");
                this.SetEnvironment();
                this.FadeStatus("Checking licenses ...");
                this.CheckLicenses();
                this.FadeStatus(string.Empty);
                this.BlendOut();
                return null;
            }
            catch (Exception e)
            {
                this.FadeStatus("Resolving errors ...");
                return e;
            }
        }

        /// <summary>
        /// SetDirectoryPaths must run first, because every path read below comes from State. The
        /// lic directory, log file and config file are created only when they are missing.
        /// </summary>
        private void SetEnvironment()
        {
            State.SetDirectoryPaths(Path.GetDirectoryName(Application.ExecutablePath));
            if (!Directory.Exists(State.ServiceLicDirectory))
            {
                Directory.CreateDirectory(State.ServiceLicDirectory);
            }
            if (!File.Exists(State.ManagerLogFile))
            {
                File.WriteAllText(State.ManagerLogFile, ("DORVAVEL License Manager Log" + Environment.NewLine), System.Text.Encoding.UTF8);
                // Access is changed only on a newly created file; a file that already exists keeps
                // its current permissions.
                Mng.LowerFileAccessSecurity(State.ManagerLogFile);
            }
            if (!File.Exists(State.ServiceConfigFile))
            {
                Config.Write(State.ServiceConfigFile, Config.ServerIPName, Config.ServerPort, Config.ServiceUsesWinAuth(), Config.HideActTokensList());
                Mng.LowerFileAccessSecurity(State.ServiceConfigFile);
            }
            // Runs whether the file was just written with the current Config values or already
            // existed, so the file on disk decides the loaded settings.
            Config.Load(State.ServiceConfigFile);
            ServiceMng.ServiceName = "VelbeZo";
            ServiceMng.ServiceExecutable = State.ServiceExeFile;
        }

        private void CheckLicenses()
        {
            // The non-short-circuit | evaluates both File.Exists calls. If either file is missing,
            // the initial files are created, and the content is loaded in both cases.
            if (!File.Exists(State.ServiceLicFile) | !File.Exists(State.ServiceLicWFile))
            {
                Mng.KreirajZacetneLicDatoteke();
            }
            Mng.NaloziVsebinoLicDatoteke();
        }

        private void DisplayWarningDialog(string msg)
        {
            // Invoke is synchronous, so a worker thread calling here waits until the user
            // dismisses the message box.
            if (this.InvokeRequired)
            {
                this.Invoke(new DisplayDialogDelegate(this.DisplayWarningDialog), new object[] { msg });
            }
            else
            {
                MessageBox.Show(this, msg, State.AppLogo, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void DisplayErrorDialog(string msg)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new DisplayDialogDelegate(this.DisplayErrorDialog), new object[] { msg });
            }
            else
            {
                MessageBox.Show(this, msg, State.AppLogo, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void BlendIn()
        {
            // Thirty steps take opacity from 1/30 up to 30/30, with a 16 ms pause each, so the
            // fade takes roughly half a second.
            for (int i = 1; i < 0x1f; i++)
            {
                this.SetOpacity(((double)i) / 30.0);
                this.Sleep(0x10);
            }
        }

        private void BlendOut()
        {
            // Mirrors BlendIn from 30/30 down to 1/30. The form never reaches opacity zero here;
            // Close removes it afterwards.
            for (int i = 0x1e; i > 0; i--)
            {
                this.SetOpacity(((double)i) / 30.0);
                this.Sleep(0x10);
            }
        }

        private void SetOpacity(double opacity)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SetOpacityDelegate(this.SetOpacity), new object[] { opacity });
            }
            else
            {
                this.Opacity = opacity;
            }
        }

        private void WriteStatus(string msg)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new WriteStatusDelegate(this.WriteStatus), new object[] { msg });
            }
            else
            {
                this.lbStatus.Text = msg;
            }
        }

        /// <summary>
        /// Maps a level to a grey text colour. 0 is white and 8 is the darkest, nearly matching the
        /// black background. Levels 6 and 9 have no case, so the previous colour stays.
        /// </summary>
        private void ColorStatus(int color)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ColorStatusDelegate(this.ColorStatus), new object[] { color });
            }
            else
            {
                switch (color)
                {
                    case 8:
                        this.lbStatus.ForeColor = System.Drawing.Color.FromArgb(0x10, 0x10, 0x10);
                        break;

                    case 7:
                        this.lbStatus.ForeColor = System.Drawing.Color.FromArgb(0x20, 0x20, 0x20);
                        break;

                    case 5:
                        this.lbStatus.ForeColor = System.Drawing.Color.FromArgb(0x40, 0x40, 0x40);
                        break;

                    case 4:
                        this.lbStatus.ForeColor = System.Drawing.Color.FromArgb(0x60, 0x60, 0x60);
                        break;

                    case 3:
                        this.lbStatus.ForeColor = System.Drawing.Color.FromArgb(0x80, 0x80, 0x80);
                        break;

                    case 2:
                        this.lbStatus.ForeColor = System.Drawing.Color.FromArgb(160, 160, 160);
                        break;

                    case 1:
                        this.lbStatus.ForeColor = System.Drawing.Color.FromArgb(0xc0, 0xc0, 0xc0);
                        break;

                    case 0:
                        this.lbStatus.ForeColor = System.Drawing.Color.White;
                        break;
                }
            }
        }

        /// <summary>
        /// Darkens through levels 1 to 8 (8 × 50 ms = 400 ms), swaps the text while it is nearly
        /// invisible, then brightens from 9 back to 0 (10 × 30 ms = 300 ms). The text always ends
        /// white.
        /// </summary>
        private void FadeStatus(string msg)
        {
            for (int i = 1; i < 9; i++)
            {
                this.ColorStatus(i);
                this.Sleep(50);
            }
            this.WriteStatus(msg);
            for (int j = 9; j > -1; j--)
            {
                this.ColorStatus(j);
                this.Sleep(30);
            }
        }

        /// <summary>
        /// Blocks the calling thread. It is reached only from StartupProcess, so the UI thread is
        /// not blocked.
        /// </summary>
        private void Sleep(int milisec)
        {
            System.Threading.Thread.Sleep(milisec);
        }

        /// <summary>
        /// Disposes the designer container, if one exists, before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.components != null)))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The constructor later replaces the title, version text and picture set
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbStatus = new System.Windows.Forms.Label();
            this.lbTitle = new System.Windows.Forms.Label();
            this.lbVersion = new System.Windows.Forms.Label();
            this.pbMain = new System.Windows.Forms.PictureBox();
            this.labelCopy = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbMain)).BeginInit();
            this.SuspendLayout();
            this.lbStatus.AutoSize = true;
            this.lbStatus.ForeColor = System.Drawing.Color.White;
            this.lbStatus.Location = new System.Drawing.Point(0x1d, 0xd5);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(0x27, 13);
            this.lbStatus.TabIndex = 0;
            this.lbStatus.Text = "Status";
            this.lbTitle.AutoSize = true;
            this.lbTitle.Font = new System.Drawing.Font("Segoe UI", 15.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0xee)));
            this.lbTitle.ForeColor = System.Drawing.Color.White;
            this.lbTitle.Location = new System.Drawing.Point(0x1b, 0x18);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(0x133, 30);
            this.lbTitle.TabIndex = 0;
            this.lbTitle.Text = "DORVAVEL License Service Manager";
            this.lbVersion.AutoSize = true;
            this.lbVersion.ForeColor = System.Drawing.Color.White;
            this.lbVersion.Location = new System.Drawing.Point(0x1d, 60);
            this.lbVersion.Name = "lbVersion";
            this.lbVersion.Size = new System.Drawing.Size(0x40, 13);
            this.lbVersion.TabIndex = 0;
            this.lbVersion.Text = "Version 2.0";
            this.pbMain.BackColor = System.Drawing.Color.Black;
            this.pbMain.BackgroundImage = Properties.Resources.LicServer;
            this.pbMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pbMain.Location = new System.Drawing.Point(0xae, 0x60);
            this.pbMain.Name = "pbMain";
            this.pbMain.Size = new System.Drawing.Size(290, 0x90);
            this.pbMain.TabIndex = 1;
            this.pbMain.TabStop = false;
            this.labelCopy.AutoSize = true;
            this.labelCopy.ForeColor = System.Drawing.Color.Gray;
            this.labelCopy.Location = new System.Drawing.Point(0x1d, 0xf3);
            this.labelCopy.Name = "labelCopy";
            this.labelCopy.Size = new System.Drawing.Size(0xed, 13);
            this.labelCopy.TabIndex = 0;
            this.labelCopy.Text = "Copyright © DORVAVEL d.o.o. All rights reserved.";
            this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(480, 280);
            this.Controls.Add(this.lbStatus);
            this.Controls.Add(this.lbVersion);
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.labelCopy);
            this.Controls.Add(this.pbMain);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0xee)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmStartup";
            this.Padding = new System.Windows.Forms.Padding(0x18);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "StartUpFrm";
            ((System.ComponentModel.ISupportInitialize)(this.pbMain)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private IContainer components = null;
        private Label lbStatus;
        private Label lbTitle;
        private Label lbVersion;
        private PictureBox pbMain;
        private Label labelCopy;

        /// <summary>
        /// Delegate types used to marshal the helper calls onto the UI thread through Invoke.
        /// </summary>
        private delegate void ColorStatusDelegate(int color);
        private delegate void DisplayDialogDelegate(string msg);
        private delegate void SetOpacityDelegate(double opacity);
        private delegate void WriteStatusDelegate(string text);
    }
}
