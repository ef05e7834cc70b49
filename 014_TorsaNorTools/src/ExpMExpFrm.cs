/*
 * Lets the user pick which model parts to export (mesh, materials, temperature fields, supports,
 * loads) and runs external helper tools through PrcMng to write Abaqus INP files. Static fields
 * hold the single open form and its status, so the static window commands act on it only while it
 * is live; Null status means no open form. On Load the form registers itself, restores its saved
 * position and calls OnLoadSettings to share the session and start the process manager. The export
 * click runs the "pt_spp" tool at most once per form instance, then "pt_mexp" with the chosen
 * options. NastaviStatus drives the status bar and control enabling, and closing is refused while
 * the status is Running.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using TorsaNor.Sys;
using TorsaNor.Ds;
using TorsaNor.Uti;


namespace TorsaNor.Tools {
  public partial class ExpMExpFrm : Form {

    //
    // Fields
    //

    private static ToolStatus toolStatus = ToolStatus.Null;          // status flag
    /// <summary>
    /// Set on Load and cleared in OnClosingAction; static so MoveToOrigin and HideToggle can reach
    /// the open window.
    /// </summary>
    private static Form toolFormInstance = null;                     // handle to the form object
    /// <summary>
    /// Key for the saved window position in Config and for the help dialog.
    /// </summary>
    private static string toolName = "ExpMExpFrm";                   // for registry

    /// <summary>
    /// Per instance: once "pt_spp" has succeeded, later exports from the same form skip it; a new
    /// form starts over at false.
    /// </summary>
    private bool flagAnalysisFinished;                               // true when finished


    /// <summary>
    /// Null doubles as "no form open": OnClosingAction resets to it and IsNull tests for it.
    /// </summary>
    private enum ToolStatus {
      Null = 0,
      Ready = 1,
      Running = 2,
      Warning = 3,
      Error = 4,
      Finished = 5,
      Aborting = 6
    }


    //
    // Properties
    //

    public static bool IsNull {get {return(toolStatus == ToolStatus.Null);}}


    //
    // Static window commands
    //

    public static void MoveToOrigin() {
      // Both guards are needed because status and instance are set at different moments, in
      // NastaviStatus and in Load.
      if (toolStatus == ToolStatus.Null) return;
      if (toolFormInstance == null) return;
      toolFormInstance.Location = new System.Drawing.Point(0, 0);
    }

    public static void HideToggle() {
      if (toolStatus == ToolStatus.Null) return;
      if (toolFormInstance == null) return;
      // Any state other than Minimized, Normal included, goes to Minimized; a minimized form is
      // restored to Normal.
      if (toolFormInstance.WindowState == FormWindowState.Minimized) {
        toolFormInstance.WindowState = FormWindowState.Normal;
        return;
      }
      toolFormInstance.WindowState = FormWindowState.Minimized;
    }


    //
    // Events and delegates & declared
    //

    public event EventHandler<TEventArgs> RequestAction;

    protected virtual void OnRequestAction(TEventArgs e) {
      EventHandler<TEventArgs> handler = RequestAction;
      if (handler != null) {
        handler(this, e);
      }
    }



    //
    // Methods
    //

    #region Constructor

    public ExpMExpFrm() {
      // Must come first: LocalizeComponent writes to the controls that InitializeComponent
      // creates.
      InitializeComponent();
      LocalizeComponent();

      // register event handlers
      Load += thisForm_Load;
      FormClosing += thisForm_FormClosing;
      FormClosed += thisForm_FormClosed;
    }

    #endregion



    #region Event handlers - the Form, LocationChanged, GotFocus, LostFocus & UserAction

    /// <summary>
    /// The instance is registered here rather than in the constructor, so static commands see only
    /// a loaded form.
    /// </summary>
    private void thisForm_Load(object sender, EventArgs e) {
      toolFormInstance = this;
      System.Drawing.Point fp = Config.ToolWindowPosition(toolName);
      // The stored X/Y and the form size are passed to Sistem.TotalScreenWinLocation, and its
      // result becomes the form location.
      Location = Sistem.TotalScreenWinLocation(fp.X, fp.Y, Width, Height);
      NastaviStatus(ToolStatus.Ready);

      // Subscribed only after the restored location is set, so restoring does not write the
      // position back to Config.
      LocationChanged += thisForm_LocationChanged;
      OnLoadSettings();
    }

    private void thisForm_FormClosing(object sender, FormClosingEventArgs e) {
      // A true result cancels the close, which keeps the form open during an export.
      e.Cancel=OnClosingAction();
    }

    private void thisForm_FormClosed(object sender, FormClosedEventArgs e) {
      GC.Collect();
    }

    private void thisForm_LocationChanged(object sender, EventArgs e) {
      // Minimized or maximized coordinates are not saved, only a normal window position.
      if (WindowState == FormWindowState.Normal) {
        Config.SetToolWindowPosition(toolName, Location.X, Location.Y);
      }
    }

    #endregion


    #region Localization

    // localization

    private void LocalizeComponent() {
      // Index 1 switches to Japanese text; any other value keeps the English text set by
      // InitializeComponent.
      if (Config.UiLocalizationIndex == 1) LocalizeComponentJp();
    }


    private void LocalizeComponentEn() {
      labelSign.Text = "Sign";
      labelMessage.Text = "Message";
      btnClose.Text = "Close";
      btnHelp.Text = "Help";


      chbExpLoads.DescriptionText = "Check to export the loads of each load case.";
      chbExpLoads.Text = "Loads";
      chbExpSupp.DescriptionText = "Check to export the supports of each load case.";
      chbExpSupp.Text = "Supports";
      chbExpTemp.DescriptionText = "Check to export the temperature field of each load case.";
      chbExpTemp.Text = "Temerature fields";
      chbExpMesh.DescriptionText = "Check to export the mesh data of the model.";
      chbExpMesh.Text = "Mesh";
      chbExpMats.DescriptionText = "Check to export the materials data of the model.";
      chbExpMats.Text = "Materials";

      label1.Text = "Export boundary conditions";
      labelExpOpt.Text = "Export part";

      tsbModelExp.Text = "Export ...";
      tsbModelExp.ToolTipText = "Export";
      Text = "Model export";


    }


    private void LocalizeComponentJp() {
      labelSign.Text = "符号";
      labelMessage.Text = "メッセージ";
      btnClose.Text = "閉じる";
      btnHelp.Text = "ヘルプ";


      chbExpLoads.DescriptionText = "荷重のエクスポートをチェック";
      chbExpLoads.Text = "荷重";
      chbExpSupp.DescriptionText = "拘束のエクスポートをチェック";
      chbExpSupp.Text = "拘束";
      chbExpTemp.DescriptionText = "温度場のエクスポートをチェック";
      chbExpTemp.Text = "温度場";
      chbExpMesh.DescriptionText = "メッシュデータのエクスポートをチェック";
      chbExpMesh.Text = "メッシュ";
      chbExpMats.DescriptionText = "材料のエクスポートをチェック";
      chbExpMats.Text = "材料";

      label1.Text = "境界条件をエクスポート";
      labelExpOpt.Text = "パートをエクスポート";

      tsbModelExp.Text = "エクスポート…";
      tsbModelExp.ToolTipText = "エクスポート";
      Text = "モデルエクスポート";
    }


    #endregion




    #region Loading settings, Button Help/Close, Closing, Status

    // load data from registry and runetime global
    private void OnLoadSettings() {

      // share session instance DsShrani();
      Session.DsShrani();

      // hookup the process manger responding events
      PrcMng.Startup(Global.ApplicationHelperExecutableFolder);

      // export data options
      chbExpMesh.Checked = true;
      // All five options start checked each time settings load.
      chbExpMats.Checked = true;
      chbExpTemp.Checked = true;
      chbExpSupp.Checked = true;
      chbExpLoads.Checked = true;

      NastaviStatus(ToolStatus.Ready);

    }



    private bool OnClosingAction() {
      // While Running the close is refused; any other status, Aborting included, clears the static
      // state so IsNull becomes true.
      if (toolStatus == ToolStatus.Running) return true;

      toolStatus = ToolStatus.Null;
      toolFormInstance = null;

      return false;
    }




    /// <summary>
    /// Sets the status and, for each non-Null status, the cursor, icon and message; Null has no
    /// branch, so the bar keeps its last look.
    /// </summary>
    private void NastaviStatus(ToolStatus status) {
      toolStatus = status;


      if (toolStatus == ToolStatus.Ready) {
        Cursor = Cursors.Default;
        labelSign.Image = Properties.Resources.StatusToolReady;
        labelMessage.Text = "Ready";
      }
      else if (toolStatus == ToolStatus.Running) {
        Cursor = Cursors.AppStarting;
        labelSign.Image = Properties.Resources.StatusToolRunning;
        labelMessage.Text = "Running ...";
      }
      else if (toolStatus == ToolStatus.Warning) {
        Cursor = Cursors.Default;
        labelSign.Image = Properties.Resources.StatusToolWarning;
        labelMessage.Text = "Warnings were raised. See the logger for details.";
      }
      else if (toolStatus == ToolStatus.Error) {
        Cursor = Cursors.Default;
        labelSign.Image = Properties.Resources.StatusToolError;
        labelMessage.Text = "Errors were encountered. See the logger for details.";
      }
      else if (toolStatus == ToolStatus.Finished) {
        Cursor = Cursors.Default;
        labelSign.Image = Properties.Resources.StatusToolSuccess;
        labelMessage.Text = "Success";
      }
      else if (toolStatus == ToolStatus.Aborting) {
        Cursor = Cursors.AppStarting;
        labelSign.Image = Properties.Resources.StatusToolPendingQuit;
        labelMessage.Text = "Abort request pending ...";
      }


      // Running and Aborting disable the options panel, the export button and Close, so a second
      // export cannot start; e.g. Warning re-enables all three.
      bool flgDisable = (toolStatus == ToolStatus.Running || toolStatus == ToolStatus.Aborting) ? true : false;
      pnlWork.Enabled = !flgDisable;
      tsbModelExp.Enabled = !flgDisable;
      btnClose.Enabled = !flgDisable;
    }


    // Button Help click
    private void btnHelp_Click(object sender, EventArgs e) {
      // Shown modeless, owned by this form, so the dialog stays above it without blocking it.
      Form frmDlg = new DDlgViewFrm(toolName);
      frmDlg.Show(this);
    }

    // Button Close click
    private void btnClose_Click(object sender, EventArgs e) {
      Close();
    }

    #endregion



    #region Commands buttons - Export1

    /// <summary>
    /// Async void handler: every failure after the dialog is caught below, because nothing awaits
    /// this method.
    /// </summary>
    private async void tsbModelExp_Click(object sender, EventArgs e) {
      // select the export file
      string exportfile = string.Empty;

      using (SaveFileDialog fileDialog = new SaveFileDialog()) {
        fileDialog.Title = "Export FEA Model";
        fileDialog.Filter = "Abaqus INP Files (*.inp)|*.inp";
        fileDialog.InitialDirectory = Session.SessionDirectory;
        fileDialog.FileName = Project.ProjectName + ".inp";
        // The extension is dropped: choosing "beam.inp" in a folder gives folder\beam, and the
        // exporter builds the numbered .inp names from that base.
        if (fileDialog.ShowDialog() == DialogResult.OK) {
          string mexdir = Path.GetDirectoryName(fileDialog.FileName);
          string mexfna = Path.GetFileNameWithoutExtension(fileDialog.FileName);
          exportfile = Path.Combine(mexdir, mexfna);
        }
        else {
          // A cancelled dialog returns before any status change or tool run.
          return;
        }
      }

      try {
        NastaviStatus(ToolStatus.Running);
        // Cleared so only warnings logged during this export decide the final status.
        Logger.AnyNewWarnings = false;
        Logger.AddInfoRecord("Start of FEA model export.");


        PrcMng.SetWorkFolder(Session.SessionDirectory);
        PrcMng.ClearFlags();
        Exception exc;

        // The "pt_spp" tool runs only until it has once succeeded on this form.
        if (!flagAnalysisFinished) {
          PrcMng.Initialize("pt_spp", false);
          PrcMng.AddArgument(Session.SessionDirectory);
          PrcMng.WriteCmdListToFile(Session.DsMain.SppToolCmd());
          exc = await PrcMng.RunToolAsync();
          Logger.AddRecords(PrcMng.ToolLoggerRecords);
          // RunToolAsync returns its failure instead of throwing it; tool log records are added
          // first so they survive the rethrow.
          if (exc != null) throw exc;
          // Set only after the tool returned no exception, so a failed run is retried on the next
          // export.
          flagAnalysisFinished = true;
        }


        // set up the abaqus-inp exporting tool
        PrcMng.Initialize("pt_mexp");
        PrcMng.AddArgument(Session.SessionDirectory);
        // One Set.* line per option, with each check box value sent as the string from
        // CheckedIntStr.
        PrcMng.AddToCmdList("Set.MexFileName="  + exportfile);
        PrcMng.AddToCmdList("Set.ExportMesh="   + chbExpMesh.CheckedIntStr());
        PrcMng.AddToCmdList("Set.ExportMats="   + chbExpMats.CheckedIntStr());
        PrcMng.AddToCmdList("Set.ExportTemp="   + chbExpTemp.CheckedIntStr());
        PrcMng.AddToCmdList("Set.ExportSupp="   + chbExpSupp.CheckedIntStr());
        PrcMng.AddToCmdList("Set.ExportLoads="  + chbExpLoads.CheckedIntStr());
        PrcMng.WriteCmdListToFile();

        // run the abaqus-inp exporting tool
        exc = await PrcMng.RunToolAsync();
        Logger.AddRecords(PrcMng.ToolLoggerRecords);
        if (exc!=null) throw exc;


        Logger.AddInfoRecord("End of FEA model export.");

        // True if either tool or this method logged a warning since the flag was cleared.
        if (Logger.AnyNewWarnings) {
          NastaviStatus(ToolStatus.Warning);
          MessageBox.Show(
              "The FEA model was exported with warnings. See the logger for details."
            , "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Warning
          );
        }
        else {
          // Success returns to Ready rather than Finished, leaving the form ready for another
          // export.
          NastaviStatus(ToolStatus.Ready);
          MessageBox.Show(
              "The FEA model was exported to  "
            + Path.GetFileName(exportfile) + "[_nnnn].inp  files."
            , "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Information
          );
        }

      }
      catch (ExceptionAbort exa) {
        // An abort is reported as a warning, with its abort message logged.
        NastaviStatus(ToolStatus.Warning);
        Logger.AddWarRecord(exa.AbortMessage);
        Logger.AddInfoRecord("Export process was aborted.");
      }
      catch (Exception exc) {
        // Any other failure, rethrown tool exceptions included, sets Error and logs the exception.
        NastaviStatus(ToolStatus.Error);
        Logger.AddErrRecord(exc);
        Logger.AddInfoRecord("Export process was aborted.");
      }
    }


    #endregion

  }
}
