/*
 * The main window of a Windows Forms program that creates, opens, cleans and closes projects
 * through the static Project and Session objects, keeps the static GEngine drawing state in step
 * with them, and opens single-instance tool windows whose RequestAction events it answers. Control
 * runs from a file dialog or the command line into NewProject or OpenProject, then into
 * LoadProjectParts, which empties GEngine, reloads the model part when the session is modeled, and
 * rebuilds the trees, ribbons and drawing. Tool events return through tool_RequestAction, which
 * reloads whichever part the tool has rewritten and redraws it. Colours and panel visibility are
 * read from Config at load and written back at closing, before Config.Save. The open project is
 * saved before another one replaces it.
 */
using RalnoVio.ZenroNia;
using RalnoVio.Frm;
using TorsaNor.Ds;
using TorsaNor.Gr;
using TorsaNor.Sys;
using TorsaNor.Tools;
using TorsaNor.Uti;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RalnoVio
{
  public partial class MainForm : Form
  {
    /// <summary>
    /// Set up and switched through IniTicketTimer, StartTicketTimer and StopTicketTimer. The form
    /// calls them at load, around the modal license dialog and at closing.
    /// </summary>
    private System.Windows.Forms.Timer ticketTimer;

    /// <summary>
    /// The designer builds the controls. Tab switching is wired here afterwards.
    /// </summary>
    public MainForm()
    {
      this.InitializeComponent();
      // Every tab switch recomputes the enabled state of the newly shown ribbon, so its buttons
      // always match the current project and session state.
      this.tabControlTools.Selected += new TabControlEventHandler(this.tabControlTools_Selected);
    }

    /// <summary>
    /// The drawer's mouse handlers are attached once here. Colours, background and the panel
    /// layout come from Config, where the last session left them.
    /// </summary>
    private void MainForm_Load(object sender, EventArgs e)
    {
      // Texts are localized before anything else reads or shows them.
      this.LocalizeComponent();
      this.gdcMain.InitialSettings(Global.AppVersion);
      // The saved part colours go into GEngine before any part is loaded or drawn.
      this.PullColorConfiguration();
      // The background settings come from the same Config values that bgfrm_ApplyChanges writes
      // back.
      this.gdcMain.DrawerSetBgwParams(TorsaNor.Sys.Config.UiWhiteBackground, TorsaNor.Sys.Config.UiColorBgwTop, TorsaNor.Sys.Config.UiColorBgwMiddle, TorsaNor.Sys.Config.UiColorBgwBottom);
      this.panelProject.Visible = TorsaNor.Sys.Config.UiPanelProjectVisible;
      this.panelGraphics.Visible = TorsaNor.Sys.Config.UiPanelGraphicsVisible;
      // No project is open yet, so this leaves both trees empty and clears the notification label.
      this.ResetInterface();
      // With no project open, both Home buttons come out disabled.
      this.SetToolRibbons(this.tabPageHome);
      // The timer is initialised before it is started. StopTicketTimer and StartTicketTimer later
      // rely on it existing.
      this.IniTicketTimer();
      this.StartTicketTimer();
      // A project named on the command line is opened as the window starts.
      if (Global.CommandLineInputFile != string.Empty)
        this.OpenProject(Global.CommandLineInputFile);
    }

    /// <summary>
    /// A save dialog is used because Project.New takes the path of a project file that does not
    /// exist yet. Cancelling leaves the open project untouched.
    /// </summary>
    private void tsbMenuFileNew_Click(object sender, EventArgs e)
    {
      using (SaveFileDialog sfd = new SaveFileDialog())
      {
        sfd.Title = "New Project As ...";
        sfd.Filter = Global.FilterProjectFile;
        // The starting folder comes from Config, not from the last project used.
        sfd.InitialDirectory = TorsaNor.Sys.Config.SystemGetNewProjectFolder();
        if (sfd.ShowDialog() != DialogResult.OK)
          return;
        this.NewProject(sfd.FileName);
      }
    }

    /// <summary>
    /// CheckFileExists makes the dialog accept only existing files, so OpenProject is given a real
    /// path from here. The command-line path at load gets no such check.
    /// </summary>
    private void tsbMenuFileOpen_Click(object sender, EventArgs e)
    {
      using (OpenFileDialog ofd = new OpenFileDialog())
      {
        ofd.Title = "Open Project ...";
        ofd.Filter = Global.FilterProjectFile;
        ofd.CheckFileExists = true;
        if (ofd.ShowDialog() != DialogResult.OK)
          return;
        this.OpenProject(ofd.FileName);
      }
    }

    /// <summary>
    /// The open project is saved first; the new one starts with its first session and no source
    /// model, which Select model then names.
    /// </summary>
    private void NewProject(string projectfile)
    {
      try
      {
        // The current project is saved before Project.New replaces the static project state. With
        // no project open, this does nothing.
        this.SaveProjectAndSession();
        // The empty second argument is the source model, which tsbHomeSourceSelect_Click sets
        // later.
        TorsaNor.Ds.Project.New(projectfile, string.Empty);
        Logger.AddInfoRecord("New project:  " + TorsaNor.Ds.Project.ProjectName);
        // The new project has no modeled session, so only the trees, ribbons and drawing are
        // reset.
        this.LoadProjectParts();
      }
      catch (Exception ex)
      {
        // Any failure in saving, creating or loading is logged and shown only in the status label,
        // unlike OpenProject, which also shows a message box.
        this.PostError(ex);
      }
    }

    /// <summary>
    /// A project that Project.Open refuses (an unaccepted version) leaves the open one as it was.
    /// </summary>
    private void OpenProject(string projectfile)
    {
      try
      {
        // The open project is saved first. If this throws, Project.Open is never reached.
        this.SaveProjectAndSession();
        TorsaNor.Ds.Project.Open(projectfile);
        Logger.AddInfoRecord("Opening project:  " + TorsaNor.Ds.Project.ProjectName);
        this.LoadProjectParts();
      }
      catch (Exception ex)
      {
        this.PostError(ex);
        // The same message is shown twice: in the status label through PostError, and in a modal
        // box.
        MessageBox.Show(ex.Message, "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      }
    }

    /// <summary>
    /// The metrics are read before the model part, which is scaled by them; the trees, the
    /// ribbons and the drawing follow the open session.
    /// </summary>
    private void LoadProjectParts()
    {
      // Parts of the previous project are dropped first. A project without a model then shows
      // nothing left over from the old one.
      GEngine.Empty();
      GEngine.SetProjectName(TorsaNor.Ds.Project.ProjectName);
      this.ResetInterface();
      // Without at least a modeled session, no metrics or parts are loaded, and the graphics tree
      // stays as ResetInterface left it.
      if (TorsaNor.Ds.Session.IsStateModeledMin())
      {
        GEngine.LoadMetrics(TorsaNor.Ds.Project.ModelDirectory);
        GEngine.PartModLoad(TorsaNor.Ds.Session.SessionDirectory);
        // The graphics tree is rebuilt for the loaded part before that part is selected in it.
        this.tvGraphics.UpdatePartMod();
        this.tvGraphics.SelectPartMod();
        // The camera is reset to frame the newly loaded model.
        this.gdcMain.DrawerDefaultView();
      }
      this.SetProjectPanelSelected();
      // The ribbon recomputed is the one on the tab that happens to be shown, not always Home.
      this.SetToolRibbons(this.tabControlTools.SelectedTab);
      this.gdcMain.RefreshDisplay();
    }

    /// <summary>
    /// Only the file name is stored in the project here. Nothing is read or imported until the
    /// import tool runs. The button is disabled while no project is open.
    /// </summary>
    private void tsbHomeSourceSelect_Click(object sender, EventArgs e)
    {
      using (OpenFileDialog ofd = new OpenFileDialog())
      {
        ofd.Title = "Select Source Model ...";
        ofd.Filter = Global.FilterSourceFile;
        ofd.CheckFileExists = true;
        if (ofd.ShowDialog() != DialogResult.OK)
          return;
        TorsaNor.Ds.Project.SetSourceFileName(ofd.FileName);
        Logger.AddInfoRecord("Source model:  " + ofd.FileName);
      }
    }

    private void tsbHomeSourceImport_Click(object sender, EventArgs e)
    {
      // If the import window is already open, it is brought forward and no second one is made.
      if (this.BringToolForward<HomeImpFrm>(HomeImpFrm.IsNull))
        return;
      HomeImpFrm homeImpFrm = new HomeImpFrm();
      // The import window reports success, error or a log request. Every other kind of event it
      // raises is ignored by impfrm_RequestAction.
      homeImpFrm.RequestAction += new EventHandler<TEventArgs>(this.impfrm_RequestAction);
      homeImpFrm.Show(this);
    }

    /// <summary>
    /// Success is raised after the model is pushed to the session and before the tool reads the
    /// box centre, so the metrics loaded here are the ones it takes.
    /// </summary>
    private void impfrm_RequestAction(object sender, TEventArgs e)
    {
      // Success rebuilds everything through LoadProjectParts, because the import has produced a
      // new model for the session.
      if (e.IsSuccess())
        this.LoadProjectParts();
      else if (e.IsError())
        this.PostError(new Exception("Source model import failed. See the log."));
      else if (e.IsViewLog())
        this.tsbMenuLogger_Click(this, EventArgs.Empty);
    }

    private void tsbHomeSession_Click(object sender, EventArgs e)
    {
      // The session manager is single-instance, like the tools.
      if (this.BringToolForward<HomeSMngFrm>(HomeSMngFrm.IsNull))
        return;
      HomeSMngFrm homeSMngFrm = new HomeSMngFrm();
      homeSMngFrm.RequestAction += new EventHandler<TEventArgs>(this.smngfrm_RequestAction);
      homeSMngFrm.Show(this);
    }

    private void smngfrm_RequestAction(object sender, TEventArgs e)
    {
      // The session manager may have switched or changed the session, so the whole project view is
      // reloaded rather than one part.
      if (e.IsUpdateNeeded())
        this.LoadProjectParts();
      else if (e.IsError())
        this.PostError(new Exception("Session manager failed. See the log."));
    }

    /// <summary>
    /// The open project and session are saved, and the colours and layout are kept in Config for
    /// the next start.
    /// </summary>
    private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      // The timer is stopped before anything else in shutdown runs.
      this.StopTicketTimer();
      try
      {
        // A failed save is only logged, so closing is never blocked, and the colours and Config
        // are still written below.
        this.SaveProjectAndSession();
      }
      catch (Exception ex)
      {
        Logger.AddErrRecord(ex);
      }
      // Colours are copied out of GEngine before Config.Save. Reversing these two calls would lose
      // colour changes made during this run.
      this.PushColorConfiguration();
      TorsaNor.Sys.Config.Save();
    }

    /// <summary>
    /// The reverse of PushColorConfiguration: the saved colours are given to each part type.
    /// </summary>
    private void PullColorConfiguration()
    {
      // Model part colours: besides the common set, it also has highlight, loads, supports and
      // reference-node colours. Each line here must have its counterpart in
      // PushColorConfiguration, or a colour would stop being remembered between runs.
      GEngine.PartMod.ColorFree = TorsaNor.Sys.Config.UiColorModelFree;
      GEngine.PartMod.ColorFixed = TorsaNor.Sys.Config.UiColorModelFixed;
      GEngine.PartMod.ColorExcluded = TorsaNor.Sys.Config.UiColorModelExcluded;
      GEngine.PartMod.ColorContact = TorsaNor.Sys.Config.UiColorModelContact;
      GEngine.PartMod.ColorInner = TorsaNor.Sys.Config.UiColorModelInner;
      GEngine.PartMod.ColorHighlight = TorsaNor.Sys.Config.UiColorModelHighlight;
      GEngine.PartMod.ColorLoads = TorsaNor.Sys.Config.UiColorModelLoads;
      GEngine.PartMod.ColorSupports = TorsaNor.Sys.Config.UiColorModelSupports;
      GEngine.PartMod.ColorReferenceNode = TorsaNor.Sys.Config.UiColorModelRNodes;
      GEngine.PartMod.ColorWire = TorsaNor.Sys.Config.UiColorModelWire;
      GEngine.PartMod.OpacityWire = TorsaNor.Sys.Config.UiColorModelOpacityWire;
      // Configuration, analysis and optimization parts share one set: free, fixed, excluded,
      // contact, stripped, cut, inner, wire and wire opacity.
      GEngine.PartCfg.ColorFree = TorsaNor.Sys.Config.UiColorCfgFree;
      GEngine.PartCfg.ColorFixed = TorsaNor.Sys.Config.UiColorCfgFixed;
      GEngine.PartCfg.ColorExcluded = TorsaNor.Sys.Config.UiColorCfgExcluded;
      GEngine.PartCfg.ColorContact = TorsaNor.Sys.Config.UiColorCfgContact;
      GEngine.PartCfg.ColorStripped = TorsaNor.Sys.Config.UiColorCfgStripped;
      GEngine.PartCfg.ColorCut = TorsaNor.Sys.Config.UiColorCfgCut;
      GEngine.PartCfg.ColorInner = TorsaNor.Sys.Config.UiColorCfgInner;
      GEngine.PartCfg.ColorWire = TorsaNor.Sys.Config.UiColorCfgWire;
      GEngine.PartCfg.OpacityWire = TorsaNor.Sys.Config.UiColorCfgOpacityWire;
      GEngine.PartAna.ColorFree = TorsaNor.Sys.Config.UiColorAnaFree;
      GEngine.PartAna.ColorFixed = TorsaNor.Sys.Config.UiColorAnaFixed;
      GEngine.PartAna.ColorExcluded = TorsaNor.Sys.Config.UiColorAnaExcluded;
      GEngine.PartAna.ColorContact = TorsaNor.Sys.Config.UiColorAnaContact;
      GEngine.PartAna.ColorStripped = TorsaNor.Sys.Config.UiColorAnaStripped;
      GEngine.PartAna.ColorCut = TorsaNor.Sys.Config.UiColorAnaCut;
      GEngine.PartAna.ColorInner = TorsaNor.Sys.Config.UiColorAnaInner;
      GEngine.PartAna.ColorWire = TorsaNor.Sys.Config.UiColorAnaWire;
      GEngine.PartAna.OpacityWire = TorsaNor.Sys.Config.UiColorAnaOpacityWire;
      GEngine.PartOpt.ColorFree = TorsaNor.Sys.Config.UiColorOptFree;
      GEngine.PartOpt.ColorFixed = TorsaNor.Sys.Config.UiColorOptFixed;
      GEngine.PartOpt.ColorExcluded = TorsaNor.Sys.Config.UiColorOptExcluded;
      GEngine.PartOpt.ColorContact = TorsaNor.Sys.Config.UiColorOptContact;
      GEngine.PartOpt.ColorStripped = TorsaNor.Sys.Config.UiColorOptStripped;
      GEngine.PartOpt.ColorCut = TorsaNor.Sys.Config.UiColorOptCut;
      GEngine.PartOpt.ColorInner = TorsaNor.Sys.Config.UiColorOptInner;
      GEngine.PartOpt.ColorWire = TorsaNor.Sys.Config.UiColorOptWire;
      GEngine.PartOpt.OpacityWire = TorsaNor.Sys.Config.UiColorOptOpacityWire;
      // The export part has no excluded or contact colour, but it adds selected and changed
      // colours.
      GEngine.PartExp.ColorFree = TorsaNor.Sys.Config.UiColorExpFree;
      GEngine.PartExp.ColorFixed = TorsaNor.Sys.Config.UiColorExpFixed;
      GEngine.PartExp.ColorStripped = TorsaNor.Sys.Config.UiColorExpStripped;
      GEngine.PartExp.ColorCut = TorsaNor.Sys.Config.UiColorExpCut;
      GEngine.PartExp.ColorInner = TorsaNor.Sys.Config.UiColorExpInner;
      GEngine.PartExp.ColorSelected = TorsaNor.Sys.Config.UiColorExpSelected;
      GEngine.PartExp.ColorChanged = TorsaNor.Sys.Config.UiColorExpChanged;
      GEngine.PartExp.ColorWire = TorsaNor.Sys.Config.UiColorExpWire;
      GEngine.PartExp.OpacityWire = TorsaNor.Sys.Config.UiColorExpOpacityWire;
    }

    private void LocalizeComponent()
    {
      // Index 1 picks the Japanese texts. Any other value, including 0 and out-of-range numbers,
      // falls back to English.
      if (TorsaNor.Sys.Config.UiLocalizationIndex == 1)
        this.LocalizeComponentJp();
      else
        this.LocalizeComponentEn();
    }

    /// <summary>
    /// Only Project.Save is called here. It is skipped when no project is open, so New, Open, Close
    /// and form closing work from an empty state.
    /// </summary>
    private void SaveProjectAndSession()
    {
      if (TorsaNor.Ds.Project.IsStateNotEmpty())
        TorsaNor.Ds.Project.Save();
    }

    /// <summary>
    /// The error is logged and shown in the notification label until the next message.
    /// </summary>
    private void PostError(Exception ex)
    {
      // The exception is logged first; only its message reaches the label.
      Logger.AddErrRecord(ex);
      this.PostNotification(ex.Message, RalnoVio.Properties.Resources.StatusMsgError);
    }

    /// <summary>
    /// The trees and the drawing follow the open project; with none they are empty.
    /// </summary>
    private void ResetInterface()
    {
      // With no project, UpdateProject yields an empty project tree. ResetParts empties the
      // graphics tree in every case.
      this.tvProject.UpdateProject();
      this.tvGraphics.ResetParts();
      // The notification label goes back to its idle look, with no text, no image and a
      // transparent background.
      this.tsLabelNotify.Text = string.Empty;
      this.tsLabelNotify.Image = null;
      this.tsLabelNotify.BackColor = Color.Transparent;
      this.gdcMain.RefreshDisplay();
    }

    private void SetLockedToolState()
    {
      // Disabling the whole tab control disables every ribbon button at once.
      // tsbMenuFile_DropDownOpening also reads this flag to disable New and Open while busy.
      this.tabControlTools.Enabled = false;
    }

    private void SetUnLockedToolState()
    {
      // On unlocking, the ribbon is recomputed, because the work done while locked may have
      // changed the project or session state.
      this.tabControlTools.Enabled = true;
      this.SetToolRibbons(this.tabControlTools.SelectedTab);
    }

    private void tabControlTools_Selected(object sender, TabControlEventArgs e)
    {
      // Only the tab being shown is recomputed. Other tabs are recomputed when they are selected.
      this.SetToolRibbons(e.TabPage);
    }

    /// <summary>
    /// Enables the buttons of the shown ribbon by the state the project and session have reached:
    /// a project for the source model and sessions, a model for the FEA, OPT and export tools,
    /// analysis results for the response fields.
    /// </summary>
    private void SetToolRibbons(TabPage page)
    {
      // Both flags are read once, before the ribbon is chosen.
      bool project = TorsaNor.Ds.Project.IsStateNotEmpty();
      bool modeled = TorsaNor.Ds.Session.IsStateModeledMin();
      // The Home ribbon has just two state-driven buttons, and the method returns before the model
      // checks below.
      if (page == this.tabPageHome)
      {
        this.tsbHomeSource.Enabled = project;
        this.tsbHomeSession.Enabled = project;
        return;
      }
      // Any tab other than Home, FEA Model, OPT Model and Optimization falls through to the export
      // strip.
      ToolStrip strip = page == this.tabPageFeaModel ? this.toolStripFea : page == this.tabPageOptModel ? this.toolStripOpt : page == this.tabPageOptimization ? this.toolStripRun : this.toolStripExp;
      // Every item on the chosen strip follows the modeled flag. The next two lines then override
      // two buttons. For example, with a project open but no model, all items go off, the session
      // manager button comes back on, and the response button stays off.
      foreach (ToolStripItem item in strip.Items)
        item.Enabled = modeled;
      this.tsbSessionManager.Enabled = project;
      // Response fields need analysis results, a later state than modeled.
      this.tsbRunResponse.Enabled = TorsaNor.Ds.Session.IsStateAnalyzedMin();
    }

    /// <summary>
    /// The response window's settings choose the load case, the deformation scale and the domain
    /// wire of the optimization part; the scale found by the load is handed back to the window.
    /// </summary>
    private void resfrm_RequestAction(object sender, TEventArgs e)
    {
      if (e.IsUpdateNeeded())
      {
        // The response window's static settings are copied into GEngine before loading, because
        // the load reads them.
        GEngine.DrawLoadCaseId = RunRespFrm.LoadCaseId;
        GEngine.PartOpt.ShowDomainWire = RunRespFrm.DrawDomainWire;
        GEngine.PartOpt.DeformScaleFactor = RunRespFrm.ScaleFactor;
        // The optimization part is reloaded from the session directory with the new load case and
        // scale.
        GEngine.PartOptLoadDefault(TorsaNor.Ds.Session.SessionDirectory);
        // The scale factor is read back after the load, so the response window shows the value
        // GEngine actually used.
        RunRespFrm.ScaleFactor = GEngine.PartOpt.DeformScaleFactor;
        this.gdcMain.RefreshDisplay();
      }
      else if (e.IsError())
      {
        // A failure is only posted here; nothing is reloaded.
        this.PostError(new Exception("Response fields failed. See the log."));
      }
    }

    private void tsbMenuRestore_Click(object sender, EventArgs e)
    {
      // HideToggle is called on each tool class listed here, through static members. It works
      // whether or not a window of that class is open.
      HomeSMngFrm.HideToggle();
      HomeImpFrm.HideToggle();
      FeaCSysFrm.HideToggle();
      FeaMatFrm.HideToggle();
      FeaSrfFrm.HideToggle();
      FeaLCaseFrm.HideToggle();
      FeaCnvFrm.HideToggle();
      FeaCutFrm.HideToggle();
      FeaRefineFrm.HideToggle();
      FeaImproveFrm.HideToggle();
      OptVRegFrm.HideToggle();
      OptSRegFrm.HideToggle();
      OptCfgFrm.HideToggle();
      OptTConFrm.HideToggle();
      OptDsgFrm.HideToggle();
      RunTOpFrm.HideToggle();
      RunSetupFrm.HideToggle();
      RunCutFrm.HideToggle();
      RunRefineFrm.HideToggle();
      RunCleanFrm.HideToggle();
      RunSOpFrm.HideToggle();
      RunRespFrm.HideToggle();
      ExpMExpFrm.HideToggle();
      ExpRegFrm.HideToggle();
      RunSmoothFrm.HideToggle();
      ExpSExpFrm.HideToggle();
    }

    /// <summary>
    /// The log records of this run in a window of their own.
    /// </summary>
    private void tsbMenuLogger_Click(object sender, EventArgs e)
    {
      // A new logger window is made on each call, so several can be open at once.
      Form loggerFrm = new Form();
      loggerFrm.Text = "Logger";
      loggerFrm.Size = new System.Drawing.Size(800, 400);
      DataGridViewLogger dgvLogger = new DataGridViewLogger();
      dgvLogger.Dock = DockStyle.Fill;
      dgvLogger.ReadOnly = true;
      dgvLogger.AllowUserToAddRows = false;
      // The narrow first column holds each record's status image.
      dgvLogger.Columns.Add(new DataGridViewImageColumn() { Name = "Status", HeaderText = string.Empty, Width = 24 });
      dgvLogger.Columns.Add("TimeMark", "Time");
      dgvLogger.Columns.Add("Message", "Message");
      // The message column fills the width left over by the image and time columns.
      dgvLogger.Columns["Message"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      // The rows are a snapshot of the records at the moment the window opens. Records logged
      // later do not appear in it.
      foreach (LoggerRec rec in Logger.GetRecords())
        dgvLogger.Rows.Add(rec.Status, rec.TimeMark, rec.Message);
      loggerFrm.Controls.Add(dgvLogger);
      loggerFrm.Show(this);
    }

    /// <summary>
    /// The reverse of PullColorConfiguration, group for group. It is called only at closing, before
    /// Config.Save.
    /// </summary>
    private void PushColorConfiguration()
    {
      TorsaNor.Sys.Config.UiColorModelFree = GEngine.PartMod.ColorFree;
      TorsaNor.Sys.Config.UiColorModelFixed = GEngine.PartMod.ColorFixed;
      TorsaNor.Sys.Config.UiColorModelExcluded = GEngine.PartMod.ColorExcluded;
      TorsaNor.Sys.Config.UiColorModelContact = GEngine.PartMod.ColorContact;
      TorsaNor.Sys.Config.UiColorModelInner = GEngine.PartMod.ColorInner;
      TorsaNor.Sys.Config.UiColorModelHighlight = GEngine.PartMod.ColorHighlight;
      TorsaNor.Sys.Config.UiColorModelLoads = GEngine.PartMod.ColorLoads;
      TorsaNor.Sys.Config.UiColorModelSupports = GEngine.PartMod.ColorSupports;
      TorsaNor.Sys.Config.UiColorModelRNodes = GEngine.PartMod.ColorReferenceNode;
      TorsaNor.Sys.Config.UiColorModelWire = GEngine.PartMod.ColorWire;
      TorsaNor.Sys.Config.UiColorModelOpacityWire = GEngine.PartMod.OpacityWire;
      TorsaNor.Sys.Config.UiColorCfgFree = GEngine.PartCfg.ColorFree;
      TorsaNor.Sys.Config.UiColorCfgFixed = GEngine.PartCfg.ColorFixed;
      TorsaNor.Sys.Config.UiColorCfgExcluded = GEngine.PartCfg.ColorExcluded;
      TorsaNor.Sys.Config.UiColorCfgContact = GEngine.PartCfg.ColorContact;
      TorsaNor.Sys.Config.UiColorCfgStripped = GEngine.PartCfg.ColorStripped;
      TorsaNor.Sys.Config.UiColorCfgCut = GEngine.PartCfg.ColorCut;
      TorsaNor.Sys.Config.UiColorCfgInner = GEngine.PartCfg.ColorInner;
      TorsaNor.Sys.Config.UiColorCfgWire = GEngine.PartCfg.ColorWire;
      TorsaNor.Sys.Config.UiColorCfgOpacityWire = GEngine.PartCfg.OpacityWire;
      TorsaNor.Sys.Config.UiColorAnaFree = GEngine.PartAna.ColorFree;
      TorsaNor.Sys.Config.UiColorAnaFixed = GEngine.PartAna.ColorFixed;
      TorsaNor.Sys.Config.UiColorAnaExcluded = GEngine.PartAna.ColorExcluded;
      TorsaNor.Sys.Config.UiColorAnaContact = GEngine.PartAna.ColorContact;
      TorsaNor.Sys.Config.UiColorAnaStripped = GEngine.PartAna.ColorStripped;
      TorsaNor.Sys.Config.UiColorAnaCut = GEngine.PartAna.ColorCut;
      TorsaNor.Sys.Config.UiColorAnaInner = GEngine.PartAna.ColorInner;
      TorsaNor.Sys.Config.UiColorAnaWire = GEngine.PartAna.ColorWire;
      TorsaNor.Sys.Config.UiColorAnaOpacityWire = GEngine.PartAna.OpacityWire;
      TorsaNor.Sys.Config.UiColorOptFree = GEngine.PartOpt.ColorFree;
      TorsaNor.Sys.Config.UiColorOptFixed = GEngine.PartOpt.ColorFixed;
      TorsaNor.Sys.Config.UiColorOptExcluded = GEngine.PartOpt.ColorExcluded;
      TorsaNor.Sys.Config.UiColorOptContact = GEngine.PartOpt.ColorContact;
      TorsaNor.Sys.Config.UiColorOptStripped = GEngine.PartOpt.ColorStripped;
      TorsaNor.Sys.Config.UiColorOptCut = GEngine.PartOpt.ColorCut;
      TorsaNor.Sys.Config.UiColorOptInner = GEngine.PartOpt.ColorInner;
      TorsaNor.Sys.Config.UiColorOptWire = GEngine.PartOpt.ColorWire;
      TorsaNor.Sys.Config.UiColorOptOpacityWire = GEngine.PartOpt.OpacityWire;
      TorsaNor.Sys.Config.UiColorExpFree = GEngine.PartExp.ColorFree;
      TorsaNor.Sys.Config.UiColorExpFixed = GEngine.PartExp.ColorFixed;
      TorsaNor.Sys.Config.UiColorExpStripped = GEngine.PartExp.ColorStripped;
      TorsaNor.Sys.Config.UiColorExpCut = GEngine.PartExp.ColorCut;
      TorsaNor.Sys.Config.UiColorExpInner = GEngine.PartExp.ColorInner;
      TorsaNor.Sys.Config.UiColorExpSelected = GEngine.PartExp.ColorSelected;
      TorsaNor.Sys.Config.UiColorExpChanged = GEngine.PartExp.ColorChanged;
      TorsaNor.Sys.Config.UiColorExpWire = GEngine.PartExp.ColorWire;
      TorsaNor.Sys.Config.UiColorExpOpacityWire = GEngine.PartExp.OpacityWire;
    }

    /// <summary>
    /// The tools are locked and the wait cursor set on the UI thread. The short pool-thread delay
    /// gives the caller something to await, so the message loop can run and show the locked state
    /// before the synchronous work that follows.
    /// </summary>
    private Task SetFormBusyAsync()
    {
      this.SetLockedToolState();
      this.UseWaitCursor = true;
      return Task.Run(() => Thread.Sleep(30));
    }

    /// <summary>
    /// Same as SetFormBusyAsync in reverse: the tools are unlocked and the ribbon recomputed before
    /// the short awaited delay.
    /// </summary>
    private Task SetFormIdleAsync()
    {
      this.SetUnLockedToolState();
      this.UseWaitCursor = false;
      return Task.Run(() => Thread.Sleep(30));
    }

    /// <summary>
    /// The synchronous form of SetFormIdleAsync, used from catch and finally blocks, where the
    /// awaited idle step may have been skipped.
    /// </summary>
    private void SetFormIdle()
    {
      this.SetUnLockedToolState();
      this.UseWaitCursor = false;
    }

    private void RecordOptimizationStep()
    {
      try
      {
        // The design is recorded even when the window is minimized; only the picture capture below
        // is skipped then.
        Session.RecordCurrentDesign();
        if (this.WindowState == FormWindowState.Minimized)
          return;
        // The picture file name comes from the session, so each recorded step gets its own file.
        this.gdcMain.CaptureCurrentToPNG(Session.RecordGraphicsFileName());
      }
      catch
      {
      }
    }

    /// <summary>
    /// A modeled session is selected in the project tree; otherwise the project node is selected.
    /// </summary>
    private void SetProjectPanelSelected()
    {
      if (Session.IsStateModeledMin())
        this.tvProject.SelectSession();
      else
        this.tvProject.SelectProject();
    }

    private void tvGraphics_RequestAction(object sender, UEventArgs e)
    {
      // Selecting the model part needs no load: the part loaded by LoadProjectParts is drawn with
      // all of its modes.
      if (e.RequestType == UEventArgs.RequestTypes.SelectPartMod)
      {
        GEngine.DrawPartType = GEngine.DrawPartTypes.Model;
        GEngine.DrawPartModMode = GEngine.DrawPartModModes.All;
      }
      else if (e.RequestType == UEventArgs.RequestTypes.SelectPartCfg)
      {
        // The configuration, optimization and export parts come from the session directory; the
        // analysis part comes from the reporting directory.
        GEngine.PartCfgLoad(Session.SessionDirectory);
      }
      else if (e.RequestType == UEventArgs.RequestTypes.SelectPartAna)
      {
        GEngine.PartAnaLoad(Session.ReportingDirectory);
      }
      else if (e.RequestType == UEventArgs.RequestTypes.SelectPartOpt)
      {
        GEngine.PartOptLoadDefault(Session.SessionDirectory);
      }
      else if (e.RequestType == UEventArgs.RequestTypes.SelectPartExp)
      {
        GEngine.PartExpLoad(Session.SessionDirectory);
      }
      // The display is refreshed for every request, including request types that match no branch.
      this.gdcMain.RefreshDisplay();
    }

    private void gdcMain_DisplayFieldChanged(object sender, EventArgs e)
    {
      // A changed display field affects only the analysis and optimization parts; for any other
      // part, nothing is reloaded or redrawn.
      if (GEngine.DrawPartType == GEngine.DrawPartTypes.Analysis)
      {
        GEngine.PartAnaLoad(Session.ReportingDirectory);
        this.gdcMain.RefreshDisplay();
      }
      else
      {
        if (GEngine.DrawPartType != GEngine.DrawPartTypes.Optimization)
          return;
        // With no response window open, the optimization part is reloaded with default settings.
        // With one open, its load case, scale and domain-wire settings are applied through
        // resfrm_RequestAction.
        if (RunRespFrm.IsNull)
        {
          GEngine.PartOptLoadDefault(Session.SessionDirectory);
          this.gdcMain.RefreshDisplay();
        }
        else
        {
          this.resfrm_RequestAction(this, TEventArgs.UpdateNeeded());
        }
      }
    }

    private void gdcMain_ObjectClicked(object sender, EventArgs e)
    {
      // A clicked node goes to the coordinate-system tool if it is open, and only otherwise to the
      // reference-node tool. With both open, only a coordinate system is added. With neither open,
      // the click does nothing.
      if (!FeaCSysFrm.IsNull)
        FeaCSysFrm.AddCSysAtClickedNode();
      else if (!OptRNodFrm.IsNull)
        OptRNodFrm.AddRNodeAtClickedNode();
    }

    private void tsbDrawScalePanel_Click(object sender, EventArgs e)
    {
      // The button's checked state is flipped first and then passed to the drawer, so the two
      // cannot drift apart.
      this.tsbDrawScalePanel.Checked = !this.tsbDrawScalePanel.Checked;
      this.gdcMain.DrawerShowScalePanel(this.tsbDrawScalePanel.Checked);
    }

    private void tsbDrawBackground_Click(object sender, EventArgs e)
    {
      // An already open background window is left as it is; it is not brought forward, unlike the
      // tools.
      if (!BackgroundFrm.IsNull)
        return;
      // The window's static properties are seeded from Config before it is created, so it opens
      // showing the current settings.
      BackgroundFrm.WhiteBackground = TorsaNor.Sys.Config.UiWhiteBackground;
      BackgroundFrm.TopColor = TorsaNor.Sys.Config.UiColorBgwTop;
      BackgroundFrm.MiddleColor = TorsaNor.Sys.Config.UiColorBgwMiddle;
      BackgroundFrm.BottomColor = TorsaNor.Sys.Config.UiColorBgwBottom;
      BackgroundFrm backgroundFrm = new BackgroundFrm();
      backgroundFrm.ApplyChanges += new EventHandler(this.bgfrm_ApplyChanges);
      backgroundFrm.Show(this);
    }

    private void bgfrm_ApplyChanges(object sender, EventArgs e)
    {
      // Config takes the new values at once. They are written to disk only by Config.Save at
      // closing.
      TorsaNor.Sys.Config.UiWhiteBackground = BackgroundFrm.WhiteBackground;
      TorsaNor.Sys.Config.UiColorBgwTop = BackgroundFrm.TopColor;
      TorsaNor.Sys.Config.UiColorBgwMiddle = BackgroundFrm.MiddleColor;
      TorsaNor.Sys.Config.UiColorBgwBottom = BackgroundFrm.BottomColor;
      this.gdcMain.DrawerSetBgwParams(BackgroundFrm.WhiteBackground, BackgroundFrm.TopColor, BackgroundFrm.MiddleColor, BackgroundFrm.BottomColor);
      this.gdcMain.RefreshDisplay();
    }

    private void tsbDrawGrid_Click(object sender, EventArgs e)
    {
      // Like the background window, the grid window is opened once.
      if (!DrawGridFrm.IsNull)
        return;
      DrawGridFrm drawGridFrm = new DrawGridFrm();
      drawGridFrm.ApplyChanges += new EventHandler(this.dgfrm_ApplyChanges);
      drawGridFrm.Show(this);
    }

    private void dgfrm_ApplyChanges(object sender, EventArgs e)
    {
      // The grid settings go to the drawer only; none of them is stored in Config.
      this.gdcMain.DrawerSetGridParams(DrawGridFrm.RasterShow, DrawGridFrm.RasterSize, DrawGridFrm.RasterThickness, DrawGridFrm.RasterAngle, DrawGridFrm.RasterColor);
      this.gdcMain.RefreshDisplay();
    }

    /// <summary>
    /// Each view button calls one drawer preset. DrawerDefaultView is also the view
    /// LoadProjectParts sets after loading a model.
    /// </summary>
    private void tsbDrawViewDefault_Click(object sender, EventArgs e)
    {
      this.gdcMain.DrawerDefaultView();
    }

    private void tsbDrawViewFront_Click(object sender, EventArgs e)
    {
      this.gdcMain.DrawerFrontView();
    }

    private void tsbDrawViewBack_Click(object sender, EventArgs e)
    {
      this.gdcMain.DrawerBackView();
    }

    private void tsbDrawViewLeft_Click(object sender, EventArgs e)
    {
      this.gdcMain.DrawerLeftView();
    }

    private void tsbDrawViewRight_Click(object sender, EventArgs e)
    {
      this.gdcMain.DrawerRightView();
    }

    private void tsbDrawViewTop_Click(object sender, EventArgs e)
    {
      this.gdcMain.DrawerTopView();
    }

    private void tsbDrawViewBottom_Click(object sender, EventArgs e)
    {
      this.gdcMain.DrawerBottomView();
    }

    private void tsbDrawNoCrossSec_Click(object sender, EventArgs e)
    {
      // The two show buttons below pass 1 and 2 for the part and screen variants; hiding has its
      // own call.
      this.gdcMain.DrawerHideCrossSec();
    }

    private void tsbDrawPartCrossSec_Click(object sender, EventArgs e)
    {
      this.gdcMain.DrawerShowCrossSec(1);
    }

    private void tsbDrawScreenCrossSec_Click(object sender, EventArgs e)
    {
      this.gdcMain.DrawerShowCrossSec(2);
    }

    private void tsbDrawSize800x600_Click(object sender, EventArgs e)
    {
      // Docking is turned off first, because a filled dock would override the fixed size set next.
      this.gdcMain.Dock = DockStyle.None;
      this.gdcMain.Size = new System.Drawing.Size(800, 600);
    }

    private void tsbDrawSize1280x720_Click(object sender, EventArgs e)
    {
      this.gdcMain.Dock = DockStyle.None;
      this.gdcMain.Size = new System.Drawing.Size(1280, 720);
    }

    private void tsbDrawSize1920x1080_Click(object sender, EventArgs e)
    {
      this.gdcMain.Dock = DockStyle.None;
      this.gdcMain.Size = new System.Drawing.Size(1920, 1080);
    }

    /// <summary>
    /// Filling again stretches the drawing back to its container and discards the fixed size.
    /// </summary>
    private void tsbDrawSizeRestore_Click(object sender, EventArgs e)
    {
      this.gdcMain.Dock = DockStyle.Fill;
    }

    private void tsbRecordSnapshot_Click(object sender, EventArgs e)
    {
      using (SaveFileDialog saveFileDialog = new SaveFileDialog())
      {
        saveFileDialog.Title = "Save Model Graphics As ...";
        saveFileDialog.Filter = "Portable Network Graphics (*.png)|*.png";
        // Snapshots are offered in the session's reporting directory.
        saveFileDialog.InitialDirectory = Session.ReportingDirectory;
        if (saveFileDialog.ShowDialog() != DialogResult.OK)
          return;
        try
        {
          this.gdcMain.CaptureCurrentToPNG(saveFileDialog.FileName);
          MessageBox.Show("Graphics has been captured to PNG file: " + Path.GetFileName(saveFileDialog.FileName), "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        catch (Exception ex)
        {
          // Export errors are shown in a box only; they are not logged.
          MessageBox.Show("Error during PNG export. " + ex.Message, "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
      }
    }

    /// <summary>
    /// TrySaveXobjFile is async void, so this click returns before the export finishes.
    /// </summary>
    private void tsbSaveToXobj_Click(object sender, EventArgs e)
    {
      this.TrySaveXobjFile();
    }

    private async void TrySaveXobjFile()
    {
      using (SaveFileDialog sfd = new SaveFileDialog())
      {
        sfd.Title = "Save Xobj Model As ...";
        // Two filters: a zipped form and a plain form.
        sfd.Filter = "Xobj Zip Files (*.xobj.zip)|*.xobj.zip|Xobj Files (*.xobj)|*.xobj";
        sfd.InitialDirectory = Session.ReportingDirectory;
        // Needed so that a name typed in the zipped form is treated as having the two-part
        // extension .xobj.zip.
        sfd.SupportMultiDottedExtensions = true;
        if (sfd.ShowDialog() != DialogResult.OK)
            return;
        try
        {
            // The save runs on the UI thread between the busy and idle steps, so the tools stay
            // locked while it writes.
            await SetFormBusyAsync();
            // False means there was nothing to save. The user is told, and the viewer is not
            // offered.
            bool success = gdcMain.SaveCurrentToXobj(sfd.FileName);
            await SetFormIdleAsync();
            if (success)
            {
                if (MessageBox.Show("Model state has been saved to XOBJ file. Do you want to run the viewer?", "RalnoVio", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    TryRunXobyViewer(sfd.FileName);
            }
            else
            {
                MessageBox.Show("Nothing to export. Operation was canceled.", "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        catch (Exception ex)
        {
            // An exception skips the awaited idle step, so the form is unlocked here before the
            // message.
            SetFormIdle();
            MessageBox.Show("Error during XOBJ export. " + ex.Message, "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
      }
    }

    private void tsbRunXobjViewer_Click(object sender, EventArgs e)
    {
      // An empty name starts the viewer with no file argument.
      this.TryRunXobyViewer(string.Empty);
    }

    private void TryRunXobyViewer(string xobjfile)
    {
      try
      {
        // The viewer is looked for in the same folder as this executable.
        string fileName = Path.Combine(Global.ApplicationExecutableFolder, Global.FieldViewerFileName);
        Process process = new Process();
        process.StartInfo.FileName = fileName;
        if (xobjfile != string.Empty)
          process.StartInfo.Arguments = "\"" + xobjfile + "\"";
        process.Start();
      }
      catch (Exception ex)
      {
        MessageBox.Show("Field viewer start failed. " + ex.Message, "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      }
    }

    private void tsbRecordAnimation_Click(object sender, EventArgs e)
    {
      // The animation window is opened once; while it is open, a second click does nothing.
      if (!AnimateFrm.IsNull)
        return;
      AnimateFrm animateFrm = new AnimateFrm();
      animateFrm.AnimationEvent += new EventHandler(this.dgfrm_AnimationEvent);
      animateFrm.Show(this);
    }

    private async void dgfrm_AnimationEvent(object sender, EventArgs e)
    {
      AnimateFrm animfrm = sender as AnimateFrm;
      // The rotation axis is read once at the start; AnimDirection is read again on every step.
      float tx = AnimateFrm.Rx;
      float ty = AnimateFrm.Ry;
      float tz = AnimateFrm.Rz;
      // The angle per step is the total angle over the step count, signed by the direction. For
      // example, 360 over 36 steps with direction 1 gives 10 per step; direction -1 gives -10.
      float dang = AnimateFrm.TotalAngle / AnimateFrm.NumberSteps * AnimateFrm.AnimDirection;
      // The total zoom is a percentage: 50 over 10 steps gives 5, which becomes 0.05 per step
      // after the division by 100.
      float dzoom = AnimateFrm.TotalZoom / AnimateFrm.NumberSteps / 100f * AnimateFrm.AnimDirection;
      animfrm.SetCurrentStep(0);
      await WaitMng.WaitAsync();
      // When frames are recorded, one is taken before any move, so N steps give N+1 pictures.
      if (AnimateFrm.RecordFrames)
        this.gdcMain.CaptureCurrentToPNG(Session.AnimGraphicsFileName());
      for (int i = 0; i < AnimateFrm.NumberSteps; ++i)
      {
        // Steps are reported counting from 1, after the step 0 reported before the loop.
        animfrm.SetCurrentStep(i + 1);
        this.gdcMain.AnimRotateZoom(tx, ty, tz, dang, dzoom);
        await WaitMng.WaitAsync(0);
        if (AnimateFrm.RecordFrames)
          this.gdcMain.CaptureCurrentToPNG(Session.AnimGraphicsFileName());
        // A direction of 0 ends the loop after the current step, so setting AnimDirection to 0
        // while running stops the animation.
        if (AnimateFrm.AnimDirection == 0)
          break;
      }
      // Called however the loop ended: after all steps, or early on direction 0.
      animfrm.FlagFinished();
    }

    private void tsbDrawSolid_Click(object sender, EventArgs e)
    {
      this.tsbDrawSolid.Checked = !this.tsbDrawSolid.Checked;
      this.gdcMain.DrawerShowSolid(this.tsbDrawSolid.Checked);
      this.gdcMain.RefreshDisplay();
    }

    private void tsbDrawWireframe_Click(object sender, EventArgs e)
    {
      this.tsbDrawWireframe.Checked = !this.tsbDrawWireframe.Checked;
      this.gdcMain.DrawerShowWire(this.tsbDrawWireframe.Checked);
      this.gdcMain.RefreshDisplay();
    }

    private void tsbDrawWireSkipp_Click(object sender, EventArgs e)
    {
      this.tsbDrawWireSkipp.Checked = !this.tsbDrawWireSkipp.Checked;
      this.gdcMain.DrawerWireFast(this.tsbDrawWireSkipp.Checked);
      this.gdcMain.RefreshDisplay();
    }

    private void tsbDrawWireTransform_Click(object sender, EventArgs e)
    {
      this.tsbDrawWireTransform.Checked = !this.tsbDrawWireTransform.Checked;
      // Unlike the solid and wire toggles, the wire-transform and set-center toggles do not
      // refresh the display here.
      this.gdcMain.DrawerWireTransform(this.tsbDrawWireTransform.Checked);
    }

    private void tsbDrawSetCenter_Click(object sender, EventArgs e)
    {
      this.tsbDrawSetCenter.Checked = !this.tsbDrawSetCenter.Checked;
      this.gdcMain.DrawerSetCenter(this.tsbDrawSetCenter.Checked);
    }

    private void tsbMenuFile_DropDownOpening(object sender, EventArgs e)
    {
            // New and Open follow the tab control, so they are disabled while the tools are locked
            // for busy work.
            this.tsbMenuFileNew.Enabled = this.tabControlTools.Enabled;
      this.tsbMenuFileOpen.Enabled = this.tabControlTools.Enabled;
      // Cleaning needs an open project with at least a modeled session; closing needs only an open
      // project.
      this.tsbMenuFileCleanProject.Enabled = TorsaNor.Ds.Project.IsStateNotEmpty() & TorsaNor.Ds.Session.IsStateModeledMin() & this.tabControlTools.Enabled;
      this.tsbMenuFileCloseProject.Enabled = TorsaNor.Ds.Project.IsStateNotEmpty() & this.tabControlTools.Enabled;
    }

    private async void tsbMenuFileCleanProject_Click(object sender, EventArgs e)
    {
      // The default button is the second one, No, so pressing Enter does not delete anything.
      if (MessageBox.Show("This command will DELETE ALL project results. Do you want to proceed?", "RalnoVio", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.No)
        return;
      try
      {
        await this.SetFormBusyAsync();
        Logger.AddInfoRecord("Deleting all project results.");
        // After the sessions are cleaned and the project is cleared, the project is also closed,
        // not reopened.
        TorsaNor.Ds.Project.CleanSessions();
        Logger.AddInfoRecord("Updating project data.");
        TorsaNor.Ds.Project.Clear(true);
        Logger.AddInfoRecord("Closing project:  " + TorsaNor.Ds.Project.ProjectName);
        // Project, Session and GEngine are emptied in the same order as in
        // tsbMenuFileCloseProject_Click.
        TorsaNor.Ds.Project.Empty();
        TorsaNor.Ds.Session.Empty();
        GEngine.Empty();
        this.ResetInterface();
        // The Home tab is selected and its ribbon set, which, with no project, disables both Home
        // buttons.
        this.tabControlTools.SelectedTab = this.tabPageHome;
        this.SetToolRibbons(this.tabPageHome);
      }
      catch (Exception ex)
      {
        this.PostError(ex);
      }
      finally
      {
        // Runs after success and after failure alike, so the tools are never left locked.
        this.SetFormIdle();
      }
    }

    private void tsbMenuFileCloseProject_Click(object sender, EventArgs e)
    {
      // The project is saved before it is emptied, outside the try block below.
      this.SaveProjectAndSession();
      try
      {
        Logger.AddInfoRecord("Closing project:  " + TorsaNor.Ds.Project.ProjectName);
        TorsaNor.Ds.Project.Empty();
        TorsaNor.Ds.Session.Empty();
        GEngine.Empty();
        // The interface returns to its empty state, like at startup before a project is opened.
        this.ResetInterface();
        this.tabControlTools.SelectedTab = this.tabPageHome;
        this.SetToolRibbons(this.tabPageHome);
      }
      catch (Exception ex)
      {
        this.PostError(ex);
      }
    }

    private void tsbMenuFilePreferences_Click(object sender, EventArgs e)
    {
      // A modal dialog. Only the language is reapplied afterwards, so a language change shows at
      // once.
      new PreferencesFrm().ShowDialog();
      this.LocalizeComponent();
    }

    private void tsbMenuFileExit_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    private void tsbMenuLicenseLic_Click(object sender, EventArgs e)
    {
      // The timer is held for as long as the modal license dialog is open, and restarted once it
      // closes.
      this.StopTicketTimer();
      LicenseFrm licenseFrm = new LicenseFrm();
      // While the dialog is open, it can ask the main form to redraw its license display.
      licenseFrm.RefreshGraphicDisplay += new EventHandler(this.licfrm_RefreshGraphicDisplay);
      licenseFrm.ShowDialog();
      this.StartTicketTimer();
    }

    private void licfrm_RefreshGraphicDisplay(object sender, EventArgs e)
    {
      this.RefreshLicDisplay();
    }

    private void tsbMenuLicenseLicManager_Click(object sender, EventArgs e)
    {
      try
      {
        // The manager is looked for one folder up from this executable's folder. For an executable
        // folder X\Bin, the file is X\VelbeZo\RalbeNia.exe.
        string fileName = Path.Combine(Directory.GetParent(Global.ApplicationExecutableFolder).FullName, "VelbeZo", "RalbeNia.exe");
        Process process = new Process();
        process.StartInfo.FileName = fileName;
        process.Start();
      }
      catch (Exception ex)
      {
        MessageBox.Show("Service manager start failed. " + ex.Message, "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      }
    }

    private void tsbMenuHelpDoc_Click(object sender, EventArgs e)
    {
      // A non-modal window listing the documentation folder. The dialog help button below opens
      // the same kind of window on the help folder.
      DialogViewForm docsViewFrm = new DialogViewForm(Global.ApplicationToolDocFolder);
      docsViewFrm.Show(this);
    }

    private void tsbMenuHelpDlg_Click(object sender, EventArgs e)
    {
      DialogViewForm dlgsViewFrm = new DialogViewForm(Global.ApplicationToolHelpFolder);
      dlgsViewFrm.Show(this);
    }

    private void tsbMenuHelpVideo_Click(object sender, EventArgs e)
    {
      // Only one .mp4 file can be chosen. The file is handed to Sistem.OpenVideoFile to play.
      using (OpenFileDialog dialog = new OpenFileDialog())
      {
        dialog.Title = "Open video file";
        dialog.Filter = "Video Files (*.mp4)|*.mp4";
        dialog.Multiselect = false;
        dialog.CheckFileExists = true;
        dialog.InitialDirectory = Global.ApplicationToolVideoFolder;
        if (dialog.ShowDialog() != DialogResult.OK)
          return;
        Sistem.OpenVideoFile(dialog.FileName);
      }
    }

    private void tsbMenuHelpCenter_Click(object sender, EventArgs e)
    {
      try
      {
        // Like the field viewer, the help reader is looked for next to this executable.
        string fileName = Path.Combine(Global.ApplicationExecutableFolder, Global.HelpReaderFileName);
        Process process = new Process();
        process.StartInfo.FileName = fileName;
        process.Start();
      }
      catch (Exception ex)
      {
        MessageBox.Show("Help reader start failed. " + ex.Message, "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      }
    }

    private void tsbMenuHelpMachine_Click(object sender, EventArgs e)
    {
      try
      {
        // Errors from the machine dialog are logged and posted in the status label, not shown in a
        // box.
        new MachineFrm().ShowDialog();
      }
      catch (Exception ex)
      {
        this.PostError(ex);
      }
    }

    private void tsbMenuHelpWebResources_Click(object sender, EventArgs e)
    {
      // Process.Start with an address asks the shell to open it with the default handler.
      Process.Start("http://www.vendor.example/site/Software-Download.html");
    }

    private void tsbMenuHelpAbout_Click(object sender, EventArgs e)
    {
      AboutFrm aboutFrm = new AboutFrm();
      // Modal and owned by the main form.
      aboutFrm.ShowDialog(this);
    }

    private void tsbMenuProject_Click(object sender, EventArgs e)
    {
      // The new visibility of the project panel is stored in Config, which MainForm_Load reads at
      // the next start.
      this.panelProject.Visible = !this.panelProject.Visible;
      TorsaNor.Sys.Config.UiPanelProjectVisible = this.panelProject.Visible;
    }

    private void tsbMenuCommands_Click(object sender, EventArgs e)
    {
      // The visibility of the tab control is not stored, so it starts visible on every run.
      this.tabControlTools.Visible = !this.tabControlTools.Visible;
    }

    private void tsbMenuGraphics_Click(object sender, EventArgs e)
    {
      // Stored like the project panel.
      this.panelGraphics.Visible = !this.panelGraphics.Visible;
      TorsaNor.Sys.Config.UiPanelGraphicsVisible = this.panelGraphics.Visible;
    }

    private void tsbMenuToOrigin_Click(object sender, EventArgs e)
    {
      // MoveToOrigin is called on each listed tool class through a static member, whether or not a
      // window of it is open.
      HomeSMngFrm.MoveToOrigin();
      HomeImpFrm.MoveToOrigin();
      FeaCSysFrm.MoveToOrigin();
      FeaMatFrm.MoveToOrigin();
      FeaSrfFrm.MoveToOrigin();
      FeaLCaseFrm.MoveToOrigin();
      FeaCnvFrm.MoveToOrigin();
      FeaCutFrm.MoveToOrigin();
      FeaRefineFrm.MoveToOrigin();
      FeaImproveFrm.MoveToOrigin();
      OptVRegFrm.MoveToOrigin();
      OptSRegFrm.MoveToOrigin();
      OptCfgFrm.MoveToOrigin();
      OptTConFrm.MoveToOrigin();
      OptDsgFrm.MoveToOrigin();
      RunTOpFrm.MoveToOrigin();
      RunSetupFrm.MoveToOrigin();
      RunLCasesFrm.MoveToOrigin();
      RunCutFrm.MoveToOrigin();
      RunRefineFrm.MoveToOrigin();
      RunCleanFrm.MoveToOrigin();
      RunSOpFrm.MoveToOrigin();
      RunRespFrm.MoveToOrigin();
      ExpMExpFrm.MoveToOrigin();
      ExpRegFrm.MoveToOrigin();
      RunSmoothFrm.MoveToOrigin();
      ExpSExpFrm.MoveToOrigin();
    }

    #region Tool ribbons: the FEA Model, OPT Model, Optimization and Export tools

    /// <summary>
    /// A tool is open once: while it is open (its IsNull is false) a second request brings its
    /// window forward instead of making another. Returns true when the tool was already open.
    /// </summary>
    private bool BringToolForward<T>(bool isNull) where T : Form
    {
      // The caller passes the tool class's static IsNull. When it is true, the caller goes on to
      // create a new window.
      if (isNull)
        return false;
      // Every open form of type T is restored from minimized and brought to the front.
      foreach (Form f in Application.OpenForms)
      {
        if (!(f is T))
          continue;
        if (f.WindowState == FormWindowState.Minimized)
          f.WindowState = FormWindowState.Normal;
        f.BringToFront();
      }
      return true;
    }

    /// <summary>
    /// Every tool opened from the ribbons follows this pattern and answers through
    /// tool_RequestAction, except Response (resfrm_RequestAction), Surface export
    /// (expefrm_RequestAction) and the load-case viewer (no handler).
    /// </summary>
    private void tsbFeaCoordSys_Click(object sender, EventArgs e)
    {
      // While this tool is open, node clicks in the drawing add coordinate systems through
      // gdcMain_ObjectClicked.
      if (this.BringToolForward<FeaCSysFrm>(FeaCSysFrm.IsNull))
        return;
      FeaCSysFrm frm = new FeaCSysFrm();
      frm.RequestAction += new EventHandler<TEventArgs>(this.tool_RequestAction);
      frm.Show(this);
    }

    private void tsbFeaMaterials_Click(object sender, EventArgs e)
    {
      if (this.BringToolForward<FeaMatFrm>(FeaMatFrm.IsNull))
        return;
      FeaMatFrm frm = new FeaMatFrm();
      frm.RequestAction += new EventHandler<TEventArgs>(this.tool_RequestAction);
      frm.Show(this);
    }

    private void tsbFeaSurfaces_Click(object sender, EventArgs e)
    {
      if (this.BringToolForward<FeaSrfFrm>(FeaSrfFrm.IsNull))
        return;
      FeaSrfFrm frm = new FeaSrfFrm();
      frm.RequestAction += new EventHandler<TEventArgs>(this.tool_RequestAction);
      frm.Show(this);
    }

    private void tsbFeaLCases_Click(object sender, EventArgs e)
    {
      if (this.BringToolForward<FeaLCaseFrm>(FeaLCaseFrm.IsNull))
        return;
      FeaLCaseFrm frm = new FeaLCaseFrm();
      frm.RequestAction += new EventHandler<TEventArgs>(this.tool_RequestAction);
      frm.Show(this);
    }

    private void tsbFeaConvert_Click(object sender, EventArgs e)
    {
      if (this.BringToolForward<FeaCnvFrm>(FeaCnvFrm.IsNull))
        return;
      FeaCnvFrm frm = new FeaCnvFrm();
      frm.RequestAction += new EventHandler<TEventArgs>(this.tool_RequestAction);
      frm.Show(this);
    }

    private void tsbFeaCut_Click(object sender, EventArgs e)
    {
      if (this.BringToolForward<FeaCutFrm>(FeaCutFrm.IsNull))
        return;
      FeaCutFrm frm = new FeaCutFrm();
      frm.RequestAction += new EventHandler<TEventArgs>(this.tool_RequestAction);
      frm.Show(this);
    }

    private void tsbFeaRefine_Click(object sender, EventArgs e)
    {
      if (this.BringToolForward<FeaRefineFrm>(FeaRefineFrm.IsNull))
        return;
      FeaRefineFrm frm = new FeaRefineFrm();
      frm.RequestAction += new EventHandler<TEventArgs>(this.tool_RequestAction);
      frm.Show(this);
    }

    private void tsbFeaImprove_Click(object sender, EventArgs e)
    {
      if (this.BringToolForward<FeaImproveFrm>(FeaImproveFrm.IsNull))
        return;
      FeaImproveFrm frm = new FeaImproveFrm();
      frm.RequestAction += new EventHandler<TEventArgs>(this.tool_RequestAction);
      frm.Show(this);
    }

    private void tsbOptVolReg_Click(object sender, EventArgs e)
    {
      if (this.BringToolForward<OptVRegFrm>(OptVRegFrm.IsNull))
        return;
      OptVRegFrm frm = new OptVRegFrm();
      frm.RequestAction += new EventHandler<TEventArgs>(this.tool_RequestAction);
      frm.Show(this);
    }

    private void tsbOptSurReg_Click(object sender, EventArgs e)
    {
      if (this.BringToolForward<OptSRegFrm>(OptSRegFrm.IsNull))
        return;
      OptSRegFrm frm = new OptSRegFrm();
      frm.RequestAction += new EventHandler<TEventArgs>(this.tool_RequestAction);
      frm.Show(this);
    }

    private void tsbOptRNodes_Click(object sender, EventArgs e)
    {
      // While this tool is open, node clicks add reference nodes, but only when the
      // coordinate-system tool is closed.
      if (this.BringToolForward<OptRNodFrm>(OptRNodFrm.IsNull))
        return;
      OptRNodFrm frm = new OptRNodFrm();
      frm.RequestAction += new EventHandler<TEventArgs>(this.tool_RequestAction);
      frm.Show(this);
    }

    private void tsbOptConfig_Click(object sender, EventArgs e)
    {
      if (this.BringToolForward<OptCfgFrm>(OptCfgFrm.IsNull))
        return;
      OptCfgFrm frm = new OptCfgFrm();
      frm.RequestAction += new EventHandler<TEventArgs>(this.tool_RequestAction);
      frm.Show(this);
    }

    private void tsbOptTechCon_Click(object sender, EventArgs e)
    {
      if (this.BringToolForward<OptTConFrm>(OptTConFrm.IsNull))
        return;
      OptTConFrm frm = new OptTConFrm();
      frm.RequestAction += new EventHandler<TEventArgs>(this.tool_RequestAction);
      frm.Show(this);
    }

    private void tsbOptDesignAna_Click(object sender, EventArgs e)
    {
      if (this.BringToolForward<OptDsgFrm>(OptDsgFrm.IsNull))
        return;
      OptDsgFrm frm = new OptDsgFrm();
      frm.RequestAction += new EventHandler<TEventArgs>(this.tool_RequestAction);
      frm.Show(this);
    }

    private void tsbRunTop_Click(object sender, EventArgs e)
    {
      if (this.BringToolForward<RunTOpFrm>(RunTOpFrm.IsNull))
        return;
      RunTOpFrm frm = new RunTOpFrm();
      frm.RequestAction += new EventHandler<TEventArgs>(this.tool_RequestAction);
      frm.Show(this);
    }

    private void tsbRunCut_Click(object sender, EventArgs e)
    {
      if (this.BringToolForward<RunCutFrm>(RunCutFrm.IsNull))
        return;
      RunCutFrm frm = new RunCutFrm();
      frm.RequestAction += new EventHandler<TEventArgs>(this.tool_RequestAction);
      frm.Show(this);
    }

    private void tsbRunRefine_Click(object sender, EventArgs e)
    {
      if (this.BringToolForward<RunRefineFrm>(RunRefineFrm.IsNull))
        return;
      RunRefineFrm frm = new RunRefineFrm();
      frm.RequestAction += new EventHandler<TEventArgs>(this.tool_RequestAction);
      frm.Show(this);
    }

    private void tsbRunClean_Click(object sender, EventArgs e)
    {
      if (this.BringToolForward<RunCleanFrm>(RunCleanFrm.IsNull))
        return;
      RunCleanFrm frm = new RunCleanFrm();
      frm.RequestAction += new EventHandler<TEventArgs>(this.tool_RequestAction);
      frm.Show(this);
    }

    private void tsbRunShape_Click(object sender, EventArgs e)
    {
      if (this.BringToolForward<RunSOpFrm>(RunSOpFrm.IsNull))
        return;
      RunSOpFrm frm = new RunSOpFrm();
      frm.RequestAction += new EventHandler<TEventArgs>(this.tool_RequestAction);
      frm.Show(this);
    }

    private void tsbRunResponse_Click(object sender, EventArgs e)
    {
      // The response tool has its own handler, which applies its display settings to the
      // optimization part.
      if (this.BringToolForward<RunRespFrm>(RunRespFrm.IsNull))
        return;
      RunRespFrm frm = new RunRespFrm();
      frm.RequestAction += new EventHandler<TEventArgs>(this.resfrm_RequestAction);
      frm.Show(this);
    }

    private void tsbExpModel_Click(object sender, EventArgs e)
    {
      if (this.BringToolForward<ExpMExpFrm>(ExpMExpFrm.IsNull))
        return;
      ExpMExpFrm frm = new ExpMExpFrm();
      frm.RequestAction += new EventHandler<TEventArgs>(this.tool_RequestAction);
      frm.Show(this);
    }

    private void tsbExpRegion_Click(object sender, EventArgs e)
    {
      if (this.BringToolForward<ExpRegFrm>(ExpRegFrm.IsNull))
        return;
      ExpRegFrm frm = new ExpRegFrm();
      frm.RequestAction += new EventHandler<TEventArgs>(this.tool_RequestAction);
      frm.Show(this);
    }

    private void tsbExpSmooth_Click(object sender, EventArgs e)
    {
      if (this.BringToolForward<RunSmoothFrm>(RunSmoothFrm.IsNull))
        return;
      RunSmoothFrm frm = new RunSmoothFrm();
      frm.RequestAction += new EventHandler<TEventArgs>(this.tool_RequestAction);
      frm.Show(this);
    }

    private void tsbExpSurface_Click(object sender, EventArgs e)
    {
      if (this.BringToolForward<ExpSExpFrm>(ExpSExpFrm.IsNull))
        return;
      ExpSExpFrm frm = new ExpSExpFrm();
      // Surface export has a handler of its own. UpdateToolParts also routes region-export updates
      // into the same handler.
      frm.RequestAction += new EventHandler<TEventArgs>(this.expefrm_RequestAction);
      frm.Show(this);
    }

    /// <summary>
    /// Has no ribbon button in this form. It is opened by a tool's EditSetup request.
    /// </summary>
    private void ShowRunSetup()
    {
      if (this.BringToolForward<RunSetupFrm>(RunSetupFrm.IsNull))
        return;
      RunSetupFrm frm = new RunSetupFrm();
      frm.RequestAction += new EventHandler<TEventArgs>(this.tool_RequestAction);
      frm.Show(this);
    }

    private void ShowRunLCases()
    {
      if (this.BringToolForward<RunLCasesFrm>(RunLCasesFrm.IsNull))
        return;
      // Opened by a ViewLCases request. No RequestAction handler is attached, so none of its
      // events is answered by this form.
      new RunLCasesFrm().Show(this);
    }

    /// <summary>
    /// The answers to the tools' requests. Each request type is answered by what the tool that
    /// raises it has just done; the tree and the drawing follow.
    /// </summary>
    private void tool_RequestAction(object sender, TEventArgs e)
    {
      // The tests run in this order, and the first true one decides.
      if (e.IsUpdateDrawNeeded())
        this.DrawToolObject(sender, e);
      else if (e.IsUpdateNeeded())
        this.UpdateToolParts(sender, e);
      else if (e.IsSuccess())
        this.ToolStepFinished(sender);
      else if (e.IsWarning())
      {
        // The warning is logged and shown with the sender form's title; no part is reloaded.
        Logger.AddWarRecord(((Form)sender).Text + " finished with warnings.");
        this.PostNotification(((Form)sender).Text + " finished with warnings. See the log.", RalnoVio.Properties.Resources.StatusMsgWarning);
      }
      else if (e.IsError())
        this.PostError(new Exception(((Form)sender).Text + " failed. See the log."));
      else if (e.IsExit())
        ((Form)sender).Close();
      else if (e.IsCommand())
        this.ToolCommand(sender, e);
      else if (e.IsEditVReg())
        this.tsbOptVolReg_Click(sender, EventArgs.Empty);
      else if (e.IsEditSReg())
        this.tsbOptSurReg_Click(sender, EventArgs.Empty);
      else if (e.IsEditCSys())
        this.tsbFeaCoordSys_Click(sender, EventArgs.Empty);
      else if (e.IsEditSetup())
        this.ShowRunSetup();
      else if (e.IsViewLCases())
        this.ShowRunLCases();
      else if (e.IsDesignAna() || e.IsViewCfgDsg())
        this.tsbOptDesignAna_Click(sender, EventArgs.Empty);
      else if (e.IsMeshChanged())
      {
        // Mesh properties are updated and the project saved at once, so a mesh change is on disk
        // before any later step.
        Session.UpdateMxProperties();
        this.SaveProjectAndSession();
      }
      else if (e.IsViewLog())
        this.tsbMenuLogger_Click(sender, EventArgs.Empty);
      else if (e.IsMeshClean())
        this.tsbRunClean_Click(sender, EventArgs.Empty);
      else if (e.IsMeshImprove())
        this.tsbFeaImprove_Click(sender, EventArgs.Empty);
      else if (e.IsMeshRefine())
        this.tsbRunRefine_Click(sender, EventArgs.Empty);
      else if (e.IsMeshSmooth())
        this.tsbExpSmooth_Click(sender, EventArgs.Empty);
      // EditConfig and EditTecCon need no answer: OptCfgFrm and OptTConFrm open their data
      // windows themselves.
    }

    /// <summary>
    /// The model is drawn with the tool's object highlighted: a coordinate system, a volume or
    /// surface region by its flags, or a load case. A row the model cannot flag (reference node,
    /// configurator, constraint, or none) shows the whole model.
    /// </summary>
    private void DrawToolObject(object sender, TEventArgs e)
    {
      // The session directory is read once and used by every flagging branch below.
      string dir = Session.SessionDirectory;
      // Each branch below sets the model draw type and mode itself.
      this.tvGraphics.SelectPartMod();
      // A row carried by the event is checked before the sender's type, so a row wins over the
      // flags the sender also sends.
      if (e.CommandObject is SDataSet.CSystemsRow)
        GEngine.PartModLoadCSys((SDataSet.CSystemsRow)e.CommandObject);
      else if (e.CommandObject is SDataSet.VRegionsRow)
        GEngine.PartModFlagVReg(dir, ((SDataSet.VRegionsRow)e.CommandObject).MFlags);
      else if (e.CommandObject is SDataSet.SRegionsRow)
      {
        SDataSet.SRegionsRow rw = (SDataSet.SRegionsRow)e.CommandObject;
        GEngine.PartModFlagSReg(dir, rw.MFlags, rw.SFlags, rw.Invert);
      }
      else if (sender is FeaLCaseFrm)
        GEngine.PartModFlagLCases(dir, e.CommandId, e.CommandCode);
      else if (sender is FeaSrfFrm)
        GEngine.PartModFlagSReg(dir, e.CommandMFlags, e.CommandSFlags, e.CommandInvert);
      else if (sender is FeaMatFrm || sender is FeaCutFrm || sender is FeaRefineFrm)
        GEngine.PartModFlagVReg(dir, e.CommandMFlags);
      else
      {
        // The fallback shows the whole model, as selecting the model part in the graphics tree
        // does.
        GEngine.DrawPartType = GEngine.DrawPartTypes.Model;
        GEngine.DrawPartModMode = GEngine.DrawPartModModes.All;
      }
      this.gdcMain.RefreshDisplay();
    }

    /// <summary>
    /// The part the tool has rewritten is reloaded and shown: the optimization part after each
    /// cycle of a run (and the step recorded), the analysis of the current design, the export
    /// part of a created surface.
    /// </summary>
    private void UpdateToolParts(object sender, TEventArgs e)
    {
      // Both run tools report one update per optimization cycle.
      if (sender is RunTOpFrm || sender is RunSOpFrm)
      {
        GEngine.PartOptLoadDefault(Session.SessionDirectory);
        this.tvGraphics.UpdatePartOpt();
        this.tvGraphics.SelectPartOpt();
        this.gdcMain.RefreshDisplay();
        // The step is recorded after the refresh, so the captured picture shows the new cycle.
        this.RecordOptimizationStep();
      }
      else if (sender is OptDsgFrm)
      {
        GEngine.PartAnaLoad(Session.ReportingDirectory);
        this.tvGraphics.UpdatePartAna();
        this.tvGraphics.SelectPartAna();
        this.gdcMain.RefreshDisplay();
      }
      else if (sender is ExpRegFrm)
      {
        // Region export is handled like surface export.
        this.expefrm_RequestAction(sender, e);
      }
      // Runs for every sender, including ones that match no branch, because a run or analysis can
      // raise the session's state.
      this.SetToolRibbons(this.tabControlTools.SelectedTab);
    }

    /// <summary>
    /// A finished step has changed the session's mesh: the model is reloaded and drawn, and the
    /// ribbons follow the session's state.
    /// </summary>
    private void ToolStepFinished(object sender)
    {
      // The message and the log record both use the tool window's title.
      this.PostNotification(((Form)sender).Text + " finished.", RalnoVio.Properties.Resources.StatusMsgInfo);
      Logger.AddInfoRecord(((Form)sender).Text + " finished.");
      // Only the model part is updated and redrawn. The graphics tree keeps its current selection.
      GEngine.PartModUpdate(Session.SessionDirectory);
      this.tvGraphics.UpdatePartMod();
      this.gdcMain.RefreshDisplay();
      this.SetToolRibbons(this.tabControlTools.SelectedTab);
    }

    /// <summary>
    /// The part configuration's preview has written the configuration geometry, which is shown;
    /// mesh stripping has made a new session, which the project tree and the drawing follow.
    /// </summary>
    private void ToolCommand(object sender, TEventArgs e)
    {
      if (sender is OptCfgFrm)
      {
        // The configuration part is loaded, then added to and selected in the graphics tree, so it
        // is what gets drawn.
        GEngine.PartCfgLoad(Session.SessionDirectory);
        this.tvGraphics.UpdatePartCfg();
        this.tvGraphics.SelectPartCfg();
        this.gdcMain.RefreshDisplay();
      }
      else if (sender is RunCutFrm)
      {
        // The project tree is rebuilt before the selection is made, so the new session exists in
        // the tree when it is selected.
        this.tvProject.UpdateProject();
        this.SetProjectPanelSelected();
        // The model part is loaded from the session directory, which now belongs to the new
        // session.
        GEngine.PartModLoad(Session.SessionDirectory);
        this.tvGraphics.UpdatePartMod();
        this.tvGraphics.SelectPartMod();
        this.gdcMain.RefreshDisplay();
      }
    }

    /// <summary>
    /// The notification label with its status image; PostError, success and warning messages use it.
    /// </summary>
    private void PostNotification(string message, Image image)
    {
      this.tsLabelNotify.Text = message;
      this.tsLabelNotify.Image = image;
      // The highlighted background stays until the next notification or until ResetInterface
      // clears it.
      this.tsLabelNotify.BackColor = SystemColors.Info;
    }

    #endregion
  }
}
