/*
 * Shows a borderless splash form that fades in, runs three startup stages in order (environment
 * setup, license acquisition, command-line check), then fades out and closes itself. Each stage is
 * announced by fading a status message in on the bottom label and fading it out afterwards.
 * Background stages return an Exception instead of throwing, and the caller rethrows it on the UI
 * thread so that one catch block handles every failure. Any failure clears
 * Global.StartupSuccessfulFlag and shows an error dialog, and the form closes on every path.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using TorsaNor.Ds.LM;
using TorsaNor.Sys;

using System.Threading.Tasks;

namespace RalnoVio.Frm
{
  public class StartupFrm : System.Windows.Forms.Form
  {
    private delegate void SetOpacityDelegate(double opacity);
    private delegate void DisplayDialogDelegate(String msg);
    private delegate DialogResult DisplayRetDialogDelegate(String msg);

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label lbTitle;
    private System.Windows.Forms.Label labelVersion;
    private System.Windows.Forms.Label labelCopyright;
    private RalnoVio.ZenroNia.FadingLabel msgActivity;
    private System.Windows.Forms.Panel pnlTop;
    private System.Windows.Forms.Panel pnlBottom;
    private System.Windows.Forms.PictureBox pbMain;
    private Label labWww;

    public StartupFrm()
    {
      InitializeComponent();
      Load += new EventHandler(StartupFrm_Load);

      // The form starts fully transparent, and the fade-in loop in StartupProcessAsync makes it
      // visible.
      this.Opacity = 0.0;
      this.lbTitle.Text = "DORVAVEL RalnoVio";
      this.labelVersion.Text = "Version " + TorsaNor.Sys.Global.AppVersionDisplay;
      this.labelVersion.ForeColor = Color.MediumVioletRed;
      this.msgActivity.Initialize(Color.FromArgb(32, 64, 96), Color.White);
      this.UseWaitCursor = true;
    }

    private void StartupFrm_Load(object sender, EventArgs e)
    {
      ChooseFigure();
      // This is an async void call that is not awaited, so Load returns at once and the sequence
      // runs on the UI thread between awaits; its exceptions are caught inside it.
      StartupProcessAsync();
    }

    private async void StartupProcessAsync()
    {
      try
      {
        // The flag is set optimistically and only the catch block sets it back to false.
        TorsaNor.Sys.Global.StartupSuccessfulFlag = true;

        // 1/2 sekunde prelazak u postojanje
        for (int i = 1; i <= 20; i++)
        {
          // Twenty steps of 20 ms raise the opacity from 0.05 to 1.0; for example, i = 10 gives
          // 0.5.
          this.Opacity = i / 20.0;
          await Task.Delay(20);
        }

        // Postavljanje okruzjenja
        this.msgActivity.BeginFadeIn(20, "Setting environment ...");
        while (msgActivity.NextInStepNeeded()) await Task.Delay(40);
        // The work runs on the thread pool, and a returned Exception is rethrown here on the UI
        // context so that control jumps to the catch block.
        Exception exp = await Task.Run(() => SetEnvironment());
        if (exp != null) throw exp;
        this.msgActivity.BeginFadeOut(10);
        while (msgActivity.NextOutStepNeeded()) await Task.Delay(10);

        // Preuzimanje dozvole za licencu
        this.msgActivity.BeginFadeIn(20, "Acquiring license ...");
        while (msgActivity.NextInStepNeeded()) await Task.Delay(40);
        // The license calls run directly on the UI thread, so the dialog below needs no Invoke.
        LMCMng.Inicializiraj();
        exp = LMCMng.CreateActivateTicket();
        // A license failure does not stop startup: OK opens the license form modally, Cancel
        // switches to evaluation mode, and both paths continue to the next stage.
        if (exp != null)
        {
          if (DisplayOKCancelWarningDialog(exp.Message + " Use the DORVAVEL license service manager to check the license service status." + Environment.NewLine + Environment.NewLine + "Click OK to get license options or CANCEL to continue in evaluation mode.") == DialogResult.OK)
          {
            LicenseFrm aboutFrm = new LicenseFrm();
            aboutFrm.ShowDialog();
          }
          else
          {
            // Standardni continue evaluation sesija
            TorsaNor.Sys.Config.TemporaryEvaluationLicense = true;
          }
        }
        this.msgActivity.BeginFadeOut(10);
        while (msgActivity.NextOutStepNeeded()) await Task.Delay(10);

        // Procesiranje komandne linije
        this.msgActivity.BeginFadeIn(20, "Processing command line ...");
        while (msgActivity.NextInStepNeeded()) await Task.Delay(40);
        exp = await Task.Run(() => ProcessCommandLine());
        if (exp != null) throw exp;
        this.msgActivity.BeginFadeOut(10);
        while (msgActivity.NextOutStepNeeded()) await Task.Delay(10);

        // Pola sekunde iscezavanje
        for (int i = 21; i > 0; i--)
        {
          // The loop counts down from 21/20 to 1/20, so the last opacity applied before Close is
          // 0.05.
          this.Opacity = i / 20.0;
          await Task.Delay(20);
        }
      }
      catch (Exception ex)
      {
        Global.StartupSuccessfulFlag = false;
        DisplayErrorDialog(ex.Message);
      }
      finally
      {
        // Close runs after success and after failure alike, so the splash never stays open.
        GC.Collect();
        this.Close();
      }
    }

    /// <summary>
    /// Machine info, screen info and config are loaded in that order. A failure keeps only the
    /// message with a prefix, for example "x" becomes "Error during environment setting. x", and no
    /// inner exception is attached.
    /// </summary>
    private Exception SetEnvironment()
    {
      try
      {
        Sistem.InitializeMachineInfo();
        Sistem.InitializeScreenInfo();
        Config.Load();
        return null;
      }
      catch (Exception ex)
      {
        return new Exception("Error during environment setting. " + ex.Message);
      }
    }

    private Exception ProcessCommandLine()
    {
      try
      {
        String fil = Global.CommandLineArgument;
        // File.Exists returns false for a null, empty or missing path, so an absent argument is
        // not an error.
        if (!File.Exists(fil)) return null; // nema komandne linije, sve je ok

        // Kopiranje file path u CommandLineInputFile
        Global.CommandLineInputFile = fil;
        return null;
      }
      catch (Exception ex)
      {
        return new Exception("Error during command line processing. " + ex.Message);
      }
    }

    /// <summary>
    /// When called off the UI thread, the call re-enters itself through Invoke on the form's thread
    /// before showing the box.
    /// </summary>
    private void DisplayWarningDialog(String msg)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new DisplayDialogDelegate(DisplayWarningDialog), new object[] { msg });
        return;
      }

      MessageBox.Show(this, msg, "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }
    
    private DialogResult DisplayOKCancelWarningDialog(String msg)
    {
      if (this.InvokeRequired)
      {
        // Invoke returns the DialogResult as object, so it is cast back here.
        return (DialogResult)this.Invoke(new DisplayRetDialogDelegate(DisplayOKCancelWarningDialog), new object[] { msg });
      }

      return MessageBox.Show(this, msg, "RalnoVio", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
    }

    private DialogResult DisplayRetWarningDialog(String msg)
    {
      if (this.InvokeRequired)
      {
        return (DialogResult)this.Invoke(new DisplayRetDialogDelegate(DisplayRetWarningDialog), new object[] { msg });
      }

      return MessageBox.Show(this, msg, "RalnoVio", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);
    }

    private void DisplayErrorDialog(String msg)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new DisplayDialogDelegate(DisplayErrorDialog), new object[] { msg });
        return;
      }

      MessageBox.Show(this, msg, "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    private void ChooseFigure()
    {
      System.Random rnd = new System.Random();
      int numFigs = 4;

      // The upper bound of Next is exclusive, so this yields 1 to 4; adding a figure means raising
      // numFigs and adding a case.
      int fig = rnd.Next(1, numFigs + 1);
      switch (fig)
      {
        case 1:
          pbMain.BackgroundImage = RalnoVio.Properties.Resources.StartupFig01;
          break;
        case 2:
          pbMain.BackgroundImage = RalnoVio.Properties.Resources.StartupFig02;
          break;
        case 3:
          pbMain.BackgroundImage = RalnoVio.Properties.Resources.StartupFig03;
          break;
        case 4:
          pbMain.BackgroundImage = RalnoVio.Properties.Resources.StartupFig04;
          break;
        // The default branch falls back to the first figure.
        default:
          pbMain.BackgroundImage = RalnoVio.Properties.Resources.StartupFig01;
          break;
      }
    }


    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.lbTitle = new System.Windows.Forms.Label();
      this.labelVersion = new System.Windows.Forms.Label();
      this.labelCopyright = new System.Windows.Forms.Label();
      this.pnlTop = new System.Windows.Forms.Panel();
      this.labWww = new System.Windows.Forms.Label();
      this.pnlBottom = new System.Windows.Forms.Panel();
      this.msgActivity = new RalnoVio.ZenroNia.FadingLabel();
      this.pbMain = new System.Windows.Forms.PictureBox();
      this.pnlTop.SuspendLayout();
      this.pnlBottom.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbMain)).BeginInit();
      this.SuspendLayout();
      // 
      // lbTitle
      // 
      this.lbTitle.AutoSize = true;
      this.lbTitle.BackColor = System.Drawing.Color.Transparent;
      this.lbTitle.Font = new System.Drawing.Font("Segoe UI Semilight", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.lbTitle.ForeColor = System.Drawing.Color.FromArgb(32, 64, 96);
      this.lbTitle.Location = new System.Drawing.Point(16, 1);
      this.lbTitle.Name = "lbTitle";
      this.lbTitle.Size = new System.Drawing.Size(68, 40);
      this.lbTitle.TabIndex = 0;
      this.lbTitle.Text = "Title";
      // 
      // labelVersion
      // 
      this.labelVersion.AutoSize = true;
      this.labelVersion.BackColor = System.Drawing.Color.Transparent;
      this.labelVersion.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.labelVersion.Location = new System.Drawing.Point(23, 38);
      this.labelVersion.Name = "labelVersion";
      this.labelVersion.Size = new System.Drawing.Size(48, 15);
      this.labelVersion.TabIndex = 0;
      this.labelVersion.Text = "Version";
      // 
      // labelCopyright
      // 
      this.labelCopyright.AutoSize = true;
      this.labelCopyright.BackColor = System.Drawing.Color.Transparent;
      this.labelCopyright.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.labelCopyright.ForeColor = System.Drawing.Color.LightSlateGray;
      this.labelCopyright.Location = new System.Drawing.Point(23, 36);
      this.labelCopyright.Name = "labelCopyright";
      this.labelCopyright.Size = new System.Drawing.Size(244, 15);
      this.labelCopyright.TabIndex = 0;
      this.labelCopyright.Text = "Copyright © DORVAVEL d.o.o. All rights reserved.";
      // 
      // pnlTop
      // 
      this.pnlTop.BackColor = System.Drawing.Color.White;
      this.pnlTop.BackgroundImage = global::RalnoVio.Properties.Resources.HeadBlank;
      this.pnlTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.pnlTop.Controls.Add(this.lbTitle);
      this.pnlTop.Controls.Add(this.labWww);
      this.pnlTop.Controls.Add(this.labelVersion);
      this.pnlTop.Dock = DockStyle.Top;
      this.pnlTop.Location = new System.Drawing.Point(1, 1);
      this.pnlTop.Name = "pnlTop";
      this.pnlTop.Size = new System.Drawing.Size(420, 60);
      this.pnlTop.TabIndex = 3;
      // 
      // labWww
      // 
      this.labWww.AutoSize = true;
      this.labWww.BackColor = System.Drawing.Color.Transparent;
      this.labWww.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.labWww.ForeColor = System.Drawing.Color.LightSlateGray;
      this.labWww.Location = new System.Drawing.Point(313, 38);
      this.labWww.Name = "labWww";
      this.labWww.Size = new System.Drawing.Size(81, 15);
      this.labWww.TabIndex = 0;
      this.labWww.Text = "www.dorvavel.example";
      // 
      // pnlBottom
      // 
      this.pnlBottom.BackColor = System.Drawing.Color.White;
      this.pnlBottom.BackgroundImage = global::RalnoVio.Properties.Resources.FootBlank;
      this.pnlBottom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.pnlBottom.Controls.Add(this.msgActivity);
      this.pnlBottom.Controls.Add(this.labelCopyright);
      this.pnlBottom.Dock = DockStyle.Bottom;
      this.pnlBottom.Location = new System.Drawing.Point(1, 461);
      this.pnlBottom.Name = "pnlBottom";
      this.pnlBottom.Size = new System.Drawing.Size(420, 60);
      this.pnlBottom.TabIndex = 4;
      // 
      // msgActivity
      // 
      this.msgActivity.AutoSize = true;
      this.msgActivity.BackColor = System.Drawing.Color.Transparent;
      this.msgActivity.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.msgActivity.ForeColor = System.Drawing.Color.FromArgb(32, 64, 96);
      this.msgActivity.Location = new System.Drawing.Point(23, 13);
      this.msgActivity.Name = "msgActivity";
      this.msgActivity.Size = new System.Drawing.Size(48, 17);
      this.msgActivity.TabIndex = 2;
      this.msgActivity.Text = "Activity";
      // 
      // pbMain
      // 
      this.pbMain.BackColor = System.Drawing.Color.White;
      this.pbMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.pbMain.Dock = DockStyle.Fill;
      this.pbMain.Location = new System.Drawing.Point(1, 61);
      this.pbMain.Name = "pbMain";
      this.pbMain.Size = new System.Drawing.Size(420, 400);
      this.pbMain.TabIndex = 1;
      this.pbMain.TabStop = false;
      // 
      // StartupFrm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackColor = System.Drawing.Color.SteelBlue;
      this.ClientSize = new System.Drawing.Size(422, 522);
      this.Controls.Add(this.pbMain);
      this.Controls.Add(this.pnlBottom);
      this.Controls.Add(this.pnlTop);
      this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.FormBorderStyle = FormBorderStyle.None;
      this.Name = "StartupFrm";
      this.Padding = new System.Windows.Forms.Padding(1);
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "StartupFrm";
      this.pnlTop.ResumeLayout(false);
      this.pnlTop.PerformLayout();
      this.pnlBottom.ResumeLayout(false);
      this.pnlBottom.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbMain)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion
  }
}
