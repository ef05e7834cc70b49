/*
 * A tool window lets the user pick material regions and build a surface by running three external
 * helper tools in turn, or load an existing surface file into the session instead. A static status
 * and form reference track whether the window is open and whether work is running, and the static
 * helpers act only while that status is not Null. Loading restores the saved position, wires the
 * close and move handlers, fills the checklist and starts the process manager. The host learns of
 * results and failures through RequestAction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using TorsaNor.Sys;
using TorsaNor.Ds;
using TorsaNor.Uti;
using TorsaNor.Gr;
using TorsaNor.Tools.Frm;

namespace TorsaNor.Tools
{
  public class ExpRegFrm : Form
  {
    #region components

    /// <summary>
    /// Checklist of materials whose ListCheckFlags value is a long bit mask of the checked items;
    /// zero means none is checked.
    /// </summary>
    private TorsaNor.Tools.ZenroNia.BitFlaggedCheckedListBox chbMats;
    private Label label2;
    private Panel pnlWork;
    private Panel pnlCmd;
    private ZenroNia.ToolStripEng tsMain;
    private ToolStripButton tsbCreate;
    private ToolStripDropDownButton tsbAdditional;
    private ToolStripMenuItem tsbOpen;

    private void LocalizeComponentEn()
    {
      this.labelSign.Text = "Sign";
      this.labelMessage.Text = "Message";
      this.btnClose.Text = "Close";
      this.btnHelp.Text = "Help";
      this.label2.Text = "Select material regions to include";
      this.tsbCreate.Text = "Create";
      this.tsbAdditional.Text = "Additional";
      this.tsbAdditional.ToolTipText = "Additional options and commands";
      this.tsbOpen.Text = "Load existing surface ...";
      this.Text = "Create surface";
    }
    /// <summary>
    /// Replaces the designer texts with Japanese ones; LocalizeComponent calls it when the
    /// localization index is 1.
    /// </summary>
    private void LocalizeComponentJp()
    {
      this.labelSign.Text = "符号";
      this.labelMessage.Text = "メッセージ";
      this.btnClose.Text = "閉じる";
      this.btnHelp.Text = "ヘルプ";
      this.label2.Text = "材料領域を選択";
      this.tsbCreate.Text = "作成";
      this.tsbAdditional.Text = "追加";
      this.tsbAdditional.ToolTipText = "追加のオプションとコマンド";
      this.tsbOpen.Text = "既存サーフェスを読込み";
      this.Text = "サーフェスを作成";
    }

    #endregion

    #region private tool single instance variables

    /// <summary>
    /// Null means no window is open; Running blocks closing and disables the work panel and both
    /// commands.
    /// </summary>
    private enum ToolStatus { Null, Ready, Running, Warning, Error };
    /// <summary>
    /// Static, so one value is shared by every instance; it is Null before the first Load and again
    /// after a permitted close.
    /// </summary>
    private static ToolStatus toolStatus = ToolStatus.Null;
    /// <summary>
    /// Set in Load and cleared in OnClosingAction, so the static helpers do nothing while no window
    /// is shown.
    /// </summary>
    private static Form toolFormInstance = null;
    /// <summary>
    /// Key for the stored window position and for the help dialog.
    /// </summary>
    private static string toolName = "ExpRegFrm";

    public static bool IsNull { get { return toolStatus == ToolStatus.Null; } }
    public static void MoveToOrigin()
    {
      if (toolStatus == ToolStatus.Null) return;
      if (toolFormInstance == null) return;
      toolFormInstance.Location = new Point(0, 0);
    }
    public static void HideToggle()
    {
      if (toolStatus == ToolStatus.Null) return;
      if (toolFormInstance == null) return;
      // Any state other than Minimized, Maximized included, becomes Minimized.
      if (toolFormInstance.WindowState == FormWindowState.Minimized) 
        toolFormInstance.WindowState = FormWindowState.Normal;
      else
        toolFormInstance.WindowState = FormWindowState.Minimized;
    }

    #endregion

    #region Interfejs konzole

    /// <summary>
    /// Raised with UpdateNeeded after a successful create or open, and with ReportError after a
    /// failure.
    /// </summary>
    public event EventHandler<TEventArgs> RequestAction = null;
    protected virtual void OnRequestAction(TEventArgs e)
    {
      // Copies the delegate to a local so it cannot become null between the check and the call.
      var handler = this.RequestAction;
      if (handler != null) handler(this, e);
    }

    #endregion

    #region konstruktor i inicijalizacija

    public ExpRegFrm()
    {
      this.InitializeComponent();
      this.LocalizeComponent();
      this.Load += new EventHandler(thisForm_Load);
    }
    private void thisForm_Load(object sender, EventArgs e)
    {
      toolFormInstance = this;
      Point pTWP = Config.ToolWindowPosition(toolName);
      this.Location = Sistem.TotalScreenWinLocation(pTWP.X, pTWP.Y, this.Width, this.Height);
      // These handlers are attached only after Location is restored, so restoring it does not
      // write the position straight back through LocationChanged.
      this.FormClosing += new FormClosingEventHandler(thisForm_FormClosing);
      this.FormClosed += new FormClosedEventHandler(thisForm_FormClosed);
      this.LocationChanged += new EventHandler(thisForm_LocationChanged);
      this.OnLoadSettings();
    }

    private void thisForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      e.Cancel = this.OnClosingAction();
    }
    private void thisForm_FormClosed(object sender, FormClosedEventArgs e)
    {
      GC.Collect();
    }
    private void thisForm_LocationChanged(object sender, EventArgs e)
    {
      // Saves only in Normal state, so coordinates of a minimized or maximized window are never
      // stored.
      if (this.WindowState == FormWindowState.Normal)
        Config.SetToolWindowPosition(toolName, this.Location.X, this.Location.Y);
    }

    private void LocalizeComponent()
    {
      // Any other index keeps the English texts set by the designer.
      if (Config.UiLocalizationIndex == 1)
      {
        this.LocalizeComponentJp();
      }
    }

    private void OnLoadSettings()
    {
      // Adds one checked item per material, so Create starts enabled whenever at least one
      // material exists.
      foreach (var r in Session.DsMain.Materials)
        chbMats.Items.Add(Session.DsMain.IdKeyIme(r), true);
      PrcMng.Startup(Global.ApplicationHelperExecutableFolder);
      PrcMng.SetWorkFolder(Session.SessionDirectory);
      this.NastaviStatus(ToolStatus.Ready);
      // Attached after the list is filled, so the initial adds do not fire the handler.
      this.chbMats.CheckedStateChanged += new EventHandler(chbMats_CheckedStateChanged);
    }
    private void chbMats_CheckedStateChanged(object sender, EventArgs e)
    {
      tsbCreate.Enabled = chbMats.ListCheckFlags != 0;
    }
    private bool OnClosingAction()
    {
      // Returning true cancels the close while tools run; otherwise the static state is reset so a
      // new window can be opened.
      if (toolStatus == ToolStatus.Running) return true;
      toolStatus = ToolStatus.Null;
      toolFormInstance = null;
      return false;
    }
    private void NastaviStatus(ToolStatus status)
    {
      toolStatus = status;
      if (toolStatus == ToolStatus.Ready)
      {
        this.Cursor = Cursors.Default;
        this.labelSign.Image = Properties.Resources.StatusToolReady;
        this.labelMessage.Text = "Ready";
      }
      else if (toolStatus == ToolStatus.Running)
      {
        this.Cursor = Cursors.AppStarting;
        this.labelSign.Image = Properties.Resources.StatusToolRunning;
        this.labelMessage.Text = "Running ...";
      }
      else if (toolStatus == ToolStatus.Warning)
      {
        this.Cursor = Cursors.Default;
        this.labelSign.Image = Properties.Resources.StatusToolWarning;
        this.labelMessage.Text = "Warnings were raised. See the logger for details.";
      }
      else if (toolStatus == ToolStatus.Error)
      {
        this.Cursor = Cursors.Default;
        this.labelSign.Image = Properties.Resources.StatusToolError;
        this.labelMessage.Text = "Errors were encountered. See the logger for details.";
      }
      // The panel and both commands are disabled only while Running; every other status enables
      // them.
      bool jeRunning = toolStatus == ToolStatus.Running;
      this.pnlWork.Enabled = !jeRunning;
      this.tsbCreate.Enabled = !jeRunning;
      this.tsbOpen.Enabled = !jeRunning;
    }

    #endregion

    #region upravljanje

    private void btnHelp_Click(object sender, EventArgs e)
    {
      DDlgViewFrm dlg = new DDlgViewFrm(toolName);
      dlg.Show(this);
    }
    private void btnClose_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    /// <summary>
    /// Runs three tool stages in order, each with Initialize, arguments, command file and an
    /// awaited run. Each stage appends its log records before its error check, so the logs survive
    /// a failure, and any error goes to the single catch.
    /// </summary>
    private async void tsbCreate_Click(object sender, EventArgs e)
    {
      // The mask is read before any work starts; the work panel is disabled during the run, so the
      // selection cannot change.
      long matregFlags = this.chbMats.ListCheckFlags;
      PrcMng.ClearFlags();
      try
      {
        this.NastaviStatus(ToolStatus.Running);
        // 1 Dsc-->xda i Sec->GDB (spp)
        PrcMng.Initialize("pt_spp", true);
        PrcMng.AddArgument(Session.SessionDirectory);
        PrcMng.WriteCmdListToFile(Session.DsMain.SppToolCmd());
        Exception exlog = await PrcMng.RunToolAsync();
        Logger.AddRecords(PrcMng.ToolLoggerRecords);
        if (exlog != null)
        {
          throw exlog;
        }
        // 2 uklapanje regiona i generisanje preseka  (expg: read xdat->Dsc, Sec, DataBase ; write to Dsc, Tri)
        PrcMng.Initialize("pt_expg");
        PrcMng.AddArgument(Session.SessionDirectory);
        // Only this stage receives the selected regions, as the mask in decimal text.
        PrcMng.AddToCmdList("Set.MatRegFlags=" + matregFlags.ToString());
        PrcMng.WriteCmdListToFile();
        exlog = await PrcMng.RunToolAsync();
        Logger.AddRecords(PrcMng.ToolLoggerRecords);
        if (exlog != null)
        { 
          throw exlog;
        }
        // 3 Tri, Sec -->gst -->tri -->gdb-->view (sppg -exp)
        PrcMng.Initialize("pt_sppg");
        PrcMng.AddArgument(Session.SessionDirectory);
        PrcMng.AddArgument("-exp");
        PrcMng.AddArgument("-cur");
        PrcMng.WriteCmdListToFile();
        exlog = await PrcMng.RunToolAsync();
        Logger.AddRecords(PrcMng.ToolLoggerRecords);
        if (exlog != null)
        {
          throw exlog;
        }
        // The host is told to update only after all three stages succeed.
        this.OnRequestAction(TEventArgs.UpdateNeeded());
        this.NastaviStatus(ToolStatus.Ready);
      }
      catch (Exception ex)
      {
        // Any exception from a stage or from setup ends in Error status, a logged record and a
        // ReportError request.
        this.NastaviStatus(ToolStatus.Error);
        Logger.AddErrRecord(ex);
        this.OnRequestAction(TEventArgs.ReportError());
      }
    }
    private async void tsbOpen_Click(object sender, EventArgs e)
    {
      OpenSessionSurfaceDialog dlg = new OpenSessionSurfaceDialog();
      // Nothing happens and the status is left unchanged when no file is chosen.
      if (dlg.FileWasSelected(Session.ReportingDirectory))
      {
        try
        {
          this.NastaviStatus(ToolStatus.Running);
          await WaitMng.WaitAsync();
          // Overwrites the session surface file with the chosen file.
          File.Copy(dlg.FileName, Session.SurfaceFileName(), true);
          this.OnRequestAction(TEventArgs.UpdateNeeded());
          this.NastaviStatus(ToolStatus.Ready);
        }
        catch (Exception ex)
        {
          this.NastaviStatus(ToolStatus.Error);
          Logger.AddErrRecord("Error during session surface opening.", ex);
          this.OnRequestAction(TEventArgs.ReportError());
        }
      }
    }

    #endregion

    #region component designer code

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.StatusStrip statusStripMain;
    private System.Windows.Forms.ToolStripStatusLabel labelSign;
    private System.Windows.Forms.ToolStripStatusLabel labelMessage;
    private System.Windows.Forms.Button btnClose;
    private System.Windows.Forms.Button btnHelp;
    
    /// <summary>
    /// Designer layout. Docked controls are laid out in reverse order of adding, so pnlWork, added
    /// first with Fill, takes the space left by the status strip, command panel and toolbar.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExpRegFrm));
      this.statusStripMain = new System.Windows.Forms.StatusStrip();
      this.labelSign = new System.Windows.Forms.ToolStripStatusLabel();
      this.labelMessage = new System.Windows.Forms.ToolStripStatusLabel();
      this.btnClose = new System.Windows.Forms.Button();
      this.btnHelp = new System.Windows.Forms.Button();
      this.label2 = new System.Windows.Forms.Label();
      this.pnlWork = new System.Windows.Forms.Panel();
      this.chbMats = new TorsaNor.Tools.ZenroNia.BitFlaggedCheckedListBox();
      this.tsMain = new TorsaNor.Tools.ZenroNia.ToolStripEng();
      this.tsbCreate = new System.Windows.Forms.ToolStripButton();
      this.tsbAdditional = new System.Windows.Forms.ToolStripDropDownButton();
      this.tsbOpen = new System.Windows.Forms.ToolStripMenuItem();
      this.pnlCmd = new System.Windows.Forms.Panel();
      this.statusStripMain.SuspendLayout();
      this.pnlWork.SuspendLayout();
      this.tsMain.SuspendLayout();
      this.pnlCmd.SuspendLayout();
      this.SuspendLayout();
      // 
      // statusStripMain
      // 
      this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labelSign,
            this.labelMessage});
      this.statusStripMain.Location = new System.Drawing.Point(0, 348);
      this.statusStripMain.Name = "statusStripMain";
      this.statusStripMain.Size = new System.Drawing.Size(462, 22);
      this.statusStripMain.TabIndex = 3;
      this.statusStripMain.Text = "statusStripMain";
      // 
      // labelSign
      // 
      this.labelSign.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.labelSign.Image = global::TorsaNor.Tools.Properties.Resources.StatusToolReady;
      this.labelSign.Margin = new System.Windows.Forms.Padding(5, 3, 5, 2);
      this.labelSign.Name = "labelSign";
      this.labelSign.Size = new System.Drawing.Size(16, 17);
      this.labelSign.Text = "Sign";
      // 
      // labelMessage
      // 
      this.labelMessage.Name = "labelMessage";
      this.labelMessage.Size = new System.Drawing.Size(53, 17);
      this.labelMessage.Text = "Message";
      // 
      // btnClose
      // 
      this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnClose.BackColor = System.Drawing.SystemColors.Control;
      this.btnClose.Location = new System.Drawing.Point(367, 13);
      this.btnClose.Margin = new System.Windows.Forms.Padding(20, 12, 20, 12);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(75, 23);
      this.btnClose.TabIndex = 1;
      this.btnClose.Text = "Close";
      this.btnClose.UseVisualStyleBackColor = true;
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // btnHelp
      // 
      this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnHelp.BackColor = System.Drawing.SystemColors.Control;
      this.btnHelp.Location = new System.Drawing.Point(20, 13);
      this.btnHelp.Margin = new System.Windows.Forms.Padding(20, 12, 20, 12);
      this.btnHelp.Name = "btnHelp";
      this.btnHelp.Size = new System.Drawing.Size(75, 23);
      this.btnHelp.TabIndex = 0;
      this.btnHelp.Text = "Help";
      this.btnHelp.UseVisualStyleBackColor = true;
      this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.label2.Location = new System.Drawing.Point(17, 20);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(179, 13);
      this.label2.TabIndex = 5;
      this.label2.Text = "Select material regions to include";
      // 
      // pnlWork
      // 
      this.pnlWork.Controls.Add(this.chbMats);
      this.pnlWork.Controls.Add(this.label2);
      this.pnlWork.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlWork.Location = new System.Drawing.Point(0, 48);
      this.pnlWork.Name = "pnlWork";
      this.pnlWork.Size = new System.Drawing.Size(462, 252);
      this.pnlWork.TabIndex = 2;
      // 
      // chbMats
      // 
      this.chbMats.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)  
            | System.Windows.Forms.AnchorStyles.Right)));
      this.chbMats.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(251)))), ((int)(((byte)(255)))));
      this.chbMats.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.chbMats.CheckOnClick = true;
      this.chbMats.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.chbMats.ForeColor = System.Drawing.Color.SteelBlue;
      this.chbMats.FormattingEnabled = true;
      this.chbMats.HorizontalExtent = 400;
      this.chbMats.HorizontalScrollbar = true;
      this.chbMats.IntegralHeight = false;
      this.chbMats.Location = new System.Drawing.Point(20, 36);
      this.chbMats.Name = "chbMats";
      this.chbMats.Size = new System.Drawing.Size(422, 194);
      this.chbMats.TabIndex = 0;
      // 
      // tsMain
      // 
      this.tsMain.AutoSize = false;
      this.tsMain.BackgroundImage = global::TorsaNor.Tools.Properties.Resources.BgToolstrip;
      this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbCreate,
            this.tsbAdditional});
      this.tsMain.Location = new System.Drawing.Point(0, 0);
      this.tsMain.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.tsMain.Name = "tsMain";
      this.tsMain.Padding = new System.Windows.Forms.Padding(8, 4, 8, 4);
      this.tsMain.ShowItemToolTips = false;
      this.tsMain.Size = new System.Drawing.Size(462, 48);
      this.tsMain.TabIndex = 1;
      this.tsMain.TabStop = true;
      this.tsMain.Text = "tsMain";
      // 
      // tsbCreate
      // 
      this.tsbCreate.Image = global::TorsaNor.Tools.Properties.Resources.ToolsRun;
      this.tsbCreate.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbCreate.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbCreate.Margin = new System.Windows.Forms.Padding(12, 1, 0, 2);
      this.tsbCreate.Name = "tsbCreate";
      this.tsbCreate.Size = new System.Drawing.Size(78, 37);
      this.tsbCreate.Text = " Create  ";
      this.tsbCreate.Click += new System.EventHandler(this.tsbCreate_Click);
      // 
      // tsbAdditional
      // 
      this.tsbAdditional.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbOpen});
      this.tsbAdditional.Image = global::TorsaNor.Tools.Properties.Resources.ToolsExtras;
      this.tsbAdditional.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbAdditional.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbAdditional.Margin = new System.Windows.Forms.Padding(12, 1, 0, 2);
      this.tsbAdditional.Name = "tsbAdditional";
      this.tsbAdditional.Size = new System.Drawing.Size(108, 37);
      this.tsbAdditional.Text = " Additional  ";
      this.tsbAdditional.ToolTipText = "Additional options and commands";
      // 
      // tsbOpen
      // 
      this.tsbOpen.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
      this.tsbOpen.Name = "tsbOpen";
      this.tsbOpen.Size = new System.Drawing.Size(196, 22);
      this.tsbOpen.Text = "Load existing surface ...";
      this.tsbOpen.Click += new System.EventHandler(this.tsbOpen_Click);
      // 
      // pnlCmd
      // 
      this.pnlCmd.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.pnlCmd.Controls.Add(this.btnClose);
      this.pnlCmd.Controls.Add(this.btnHelp);
      this.pnlCmd.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlCmd.Location = new System.Drawing.Point(0, 300);
      this.pnlCmd.Name = "pnlCmd";
      this.pnlCmd.Size = new System.Drawing.Size(462, 48);
      this.pnlCmd.TabIndex = 0;
      // 
      // ExpRegFrm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(462, 370);
      this.Controls.Add(this.pnlWork);
      this.Controls.Add(this.tsMain);
      this.Controls.Add(this.pnlCmd);
      this.Controls.Add(this.statusStripMain);
      this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimumSize = new System.Drawing.Size(400, 400);
      this.Name = "ExpRegFrm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Create surface";
      this.statusStripMain.ResumeLayout(false);
      this.statusStripMain.PerformLayout();
      this.pnlWork.ResumeLayout(false);
      this.pnlWork.PerformLayout();
      this.tsMain.ResumeLayout(false);
      this.tsMain.PerformLayout();
      this.pnlCmd.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    
    #endregion
  }
}
