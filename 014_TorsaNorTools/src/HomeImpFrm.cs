/*
 * A Windows Forms dialog that imports a source model file into the current project and turns it
 * into a finished FE mesh. On load it reads the source file name and model directory from Project.
 * For .inp and .geo sources it also lists sibling files whose names carry "_LC_" or "_EXPGEO_".
 * Clicking Import runs a fixed pipeline: a one-time clear of the project, a format-specific engine
 * on a worker task, then a chain of external helper tools run through PrcMng on the model
 * directory, each of which must succeed before the next starts. The static toolStatus and
 * toolFormInstance let the static members reach the open form without holding a reference, and
 * NastaviStatus keeps the cursor, status bar and enabled controls in step with that status.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using TorsaNor.Sys;
using TorsaNor.Ds;
using TorsaNor.Gr;
using TorsaNor.Uti;
using TorsaNor.Tools.Properties;

namespace TorsaNor.Tools
{
    public class HomeImpFrm : Form
    {

        #region Initialization section

        /// <summary>
        /// Raised only from the import handler: ReportSuccess after the model reaches the session,
        /// ViewLog when warnings were logged, and ReportError followed by ViewLog when the import
        /// fails or is aborted.
        /// </summary>
        public event EventHandler<TEventArgs> RequestAction;

        protected virtual void OnRequestAction(TEventArgs e)
        {
            // The null-conditional call makes raising the event a no-op when nothing is
            // subscribed.
            RequestAction?.Invoke(this, e);
        }

        /// <summary>
        /// Gets a value indicating whether the tool is not active.
        /// </summary>
        public static bool IsNull => toolStatus == ToolStatus.Null;

        /// <summary>
        /// Moves the location of this tool to the origin of the screen.
        /// </summary>
        public static void MoveToOrigin()
        {
            // Both guards are needed because the static helpers can be called when no form is
            // open: status is Null before any load and after a close, and the instance exists only
            // between Load and an accepted close.
            if (toolStatus == ToolStatus.Null) return;
            if (toolFormInstance == null) return;
            toolFormInstance.Location = new Point(0, 0);
        }

        /// <summary>
        /// Toggles hide-show state of this tool on the desktop.
        /// </summary>
        public static void HideToggle()
        {
            if (toolStatus == ToolStatus.Null) return;
            if (toolFormInstance == null) return;
            // Any state other than Minimized, including Maximized, goes to Minimized, so repeated
            // calls alternate between Minimized and Normal.
            if (toolFormInstance.WindowState == FormWindowState.Minimized)
                toolFormInstance.WindowState = FormWindowState.Normal;
            else
                toolFormInstance.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// File name for data import.
        /// </summary>
        private string sourceFileName;

        /// <summary>
        /// Model directory for data import.
        /// </summary>
        private string modelDirectory;

        /// <summary>
        /// A flag indicating the need to check cleanliness of the program.
        /// </summary>
        private bool clearCheckNeeded = true;

        /// <summary>
        /// Represents the runtime status of the tool.
        /// </summary>
        private enum ToolStatus
        {
            /// <summary>
            /// Null means no open instance and is set again by OnClosingAction; NastaviStatus
            /// treats Aborting like Running when it disables controls.
            /// </summary>
            Null, Ready, Running, Warning, Error, Finished, Aborting
        }

        /// <summary>
        /// Runtime status of the tool.
        /// </summary>
        private static ToolStatus toolStatus = ToolStatus.Null;

        /// <summary>
        /// Instance of this tool as <see cref="Form"/>.
        /// </summary>
        private static Form toolFormInstance = null;

        /// <summary>
        /// Name of this tool.
        /// </summary>
        private static string toolName = typeof(HomeImpFrm).Name;

        /// <summary>
        /// The settings are read in the Load handler rather than here, so the controls already
        /// exist and the Project values are taken when the form is actually shown.
        /// </summary>
        public HomeImpFrm()
        {
            InitializeComponent();
            // This must follow InitializeComponent because it overwrites the Text of controls
            // created there.
            LocalizeComponent(); // always last
            Load += ImpFrm_Load;
        }

        private void ImpFrm_Load(object sender, EventArgs e)
        {
            // The instance is published only once the form loads, so MoveToOrigin and HideToggle
            // do nothing for a constructed but unshown form.
            toolFormInstance = this;
            FormClosing += thisForm_FormClosing;
            FormClosed += thisForm_FormClosed;
            OnLoadSettings();
        }

        private void thisForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // True cancels the close, so while an import runs even the window's close box has no
            // effect.
            e.Cancel = OnClosingAction();
        }

        private void thisForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            GC.Collect();
        }

        /// <summary>
        /// Localizes text labels of all form components.
        /// </summary>
        private void LocalizeComponent()
        {
            // localization in the main program
            if (Config.UiLocalizationIndex == 1) // Japanese
                LocalizeComponentJp();
        }

        /// <summary>
        /// Checks clear state of the whole application and clears the project, session and graphics.
        /// >>
        /// First attempt to clear for new workflow will clear the data;
        /// other attempts will not - we want to preserve chance to abort 
        /// import and keep current model. Cleaning would be dangerous.
        /// </summary>
        private void ClearCheckAndSetProject()
        {
            if (clearCheckNeeded)
            {
                // The flag is reset before clearing, so even if one of the Clear calls throws,
                // later Import clicks never clear the data again.
                clearCheckNeeded = false;
                Project.Clear(true);
                Session.ClearMxAll();
                GEngine.Clear();
            }
        }

        #endregion

        #region Form support section

        /// <summary>
        /// Executes on form load.
        /// </summary>
        private void OnLoadSettings()
        {
            Session.DsShrani();

            // global variables to locals
            sourceFileName = Project.SourceFileName();
            // Later steps use these field copies, so changes made to Project after the form loads
            // are not seen by this dialog.
            modelDirectory = Project.ModelDirectory;

            // initialize process manager
            PrcMng.Startup(Global.ApplicationHelperExecutableFolder);
            // Every helper tool then runs with the model directory as its work folder and also
            // receives it as its argument.
            PrcMng.SetWorkFolder(modelDirectory);

            // prepare import dialog
            if (Global.SourceFileIsINP(sourceFileName) | Global.SourceFileIsGEO(sourceFileName))
                GetRelatedFiles();
                
            // For sources other than .inp and .geo both lists stay empty, so both add-file options
            // start unchecked and NastaviStatus disables their controls.
            bool enableLoadCases = clistFilesLc.Items.Count > 0;
            bool enableSurfaces = clistFilesExpGeo.Items.Count > 0;

            chbAddLCases.Checked = enableLoadCases;
            chbAutoLoadSurfaces.Checked = false;
            chbAutoSuppSurfaces.Checked = false;
            chbAddPatches.Checked = enableSurfaces;
            chbConvert.Checked = true;
            chbImprove.Checked = true;
            chbMerge.Checked = false;
            pbProgress.Value = 0;

            // The handlers are attached only after the initial Checked values are set, so those
            // assignments do not fire them; the first enabled state of the lists comes from
            // NastaviStatus.
            chbAddLCases.CheckedChanged += chbAddLCases_CheckedChanged;
            chbAddPatches.CheckedChanged += chbAddPatches_CheckedChanged;

            NastaviStatus(ToolStatus.Ready);
        }

        /// <summary>
        /// Action to be performed when the tool is about to close.
        /// </summary>
        /// <returns></returns>
        private bool OnClosingAction()
        {
            // Returning true keeps both the status and the static instance. Otherwise both are
            // cleared, so IsNull becomes true and the static helpers stop acting on this form.
            if (toolStatus == ToolStatus.Running) return true; // means Cancel = true
            toolStatus = ToolStatus.Null;
            toolFormInstance = null;
            return false;
        }

        #endregion

        #region Component events

        private void chbAddLCases_CheckedChanged(object sender, EventArgs e)
        {
            // This only greys the list. GetImportParamaters separately ignores its checked items
            // whenever this checkbox is off.
            clistFilesLc.Enabled = chbAddLCases.Checked;
        }

        private void chbAddPatches_CheckedChanged(object sender, EventArgs e)
        {
            clistFilesExpGeo.Enabled = chbAddPatches.Checked;
        }

        #endregion

        #region Tool support section

        /// <summary>
        /// Both lists hold full paths. GetImportParamaters rebuilds them on each Import click, and
        /// the .inp and .geo engines receive copies of them.
        /// </summary>
        internal List<string> FilesListLCs;
        internal List<string> FilesListExpGeo;

        /// <summary>
        /// Lists other files related to the source model file and selects them all for import.
        /// </summary>
        internal void GetRelatedFiles()
        {
            foreach (var file in SeznamDatotek(sourceFileName, "_LC_"))
            {
                // Each related file is added already checked, with only its name shown;
                // GetImportParamaters later rejoins it to the source file's directory.
                clistFilesLc.Items.Add(Path.GetFileName(file), true);
            }

            foreach (var file in SeznamDatotek(sourceFileName, "_EXPGEO_"))
            {
                clistFilesExpGeo.Items.Add(Path.GetFileName(file), true);
            }
        }

        private List<string> SeznamDatotek(string basefilename, string pattern)
        {
            // Example: for source "dir\part.inp" and pattern "_LC_", the search pattern is
            // "part_LC_*.inp". Only the top level of "dir" is searched, so "part_LC_1.inp" matches
            // while files in subfolders do not.
            string suffix = Path.GetFileNameWithoutExtension(basefilename);
            var list = new List<string>();

            // LC files list
            string LCpattern = suffix + pattern + "*" + Path.GetExtension(basefilename);
            list.AddRange(Directory.GetFiles(Path.GetDirectoryName(basefilename), LCpattern, SearchOption.TopDirectoryOnly));
            list.Remove(basefilename);

            return list;
        }

        /// <summary>
        /// Sets the new status to the tool and updates the status bar.
        /// </summary>
        /// <param name="status"></param>
        private void NastaviStatus(ToolStatus status)
        {
            // The status is stored before any UI work, so the static IsNull and closing checks see
            // the new value at once.
            toolStatus = status;
            if (toolStatus == ToolStatus.Ready)
            {
                Cursor = Cursors.Default;
                labelSign.Image = Resources.StatusToolReady;
                labelMessage.Text = "Ready";
            }
            else if (toolStatus == ToolStatus.Running)
            {
                Cursor = Cursors.AppStarting;
                labelSign.Image = Resources.StatusToolRunning;
                labelMessage.Text = "Running ...";
            }
            else if (toolStatus == ToolStatus.Warning)
            {
                Cursor = Cursors.Default;
                labelSign.Image = Resources.StatusToolWarning;
                labelMessage.Text = "Warnings were raised. See the logger for details.";
            }
            else if (toolStatus == ToolStatus.Error)
            {
                Cursor = Cursors.Default;
                labelSign.Image = Resources.StatusToolError;
                labelMessage.Text = "Errors were encountered. See the logger for details.";
            }
            else if (toolStatus == ToolStatus.Finished)
            {
                Cursor = Cursors.Default;
                labelSign.Image = Resources.StatusToolSuccess;
                labelMessage.Text = "Success ...";
                // Finished returns before the enable block, so the controls disabled while running
                // stay disabled until the form closes itself a second later.
                return;
            }

            // Example: Warning after a source with three LC files and no EXPGEO files enables
            // gbLCases, keeps gbSurfaces enabled for the auto-surface options, and disables
            // chbAddPatches and clistFilesExpGeo.
            bool tRunning = (toolStatus == ToolStatus.Running) | (toolStatus == ToolStatus.Aborting);
            bool enableLoadCases = clistFilesLc.Items.Count > 0;
            bool enableSurfaces = clistFilesExpGeo.Items.Count > 0;

            gbLCases.Enabled = !tRunning & enableLoadCases;
            gbSurfaces.Enabled = !tRunning;
            chbAddPatches.Enabled = !tRunning & enableSurfaces;
            clistFilesExpGeo.Enabled = !tRunning & enableSurfaces;

            // Disabling Import and Close, together with the cancel in OnClosingAction, keeps the
            // user from starting a second run or closing mid-run.
            tsbImport.Enabled = !tRunning;
            btnClose.Enabled = !tRunning;
        }
        #endregion

        #region Form events

        /// <summary>
        /// Opens a dialog with the help for the importer.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            // The help dialog receives the type name "HomeImpFrm" and opens modeless, owned by
            // this form.
            var frm = new DDlgViewFrm(toolName);
            frm.Show(this);
        }

        /// <summary>
        /// Simply closes the form.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Close passes through FormClosing, so it is refused while the status is Running.
            Close();
        }

        /// <summary>
        /// Imports the source model file.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void btnImport_Click(object sender, EventArgs e)
        {
            try
            {
                // Running is set before the first await, so the controls are locked and closing is
                // refused for the whole asynchronous chain.
                NastaviStatus(ToolStatus.Running);
                await WaitMng.WaitAsync();

                ClearCheckAndSetProject();
                // Resetting the flag makes the check after the pipeline reflect only warnings
                // raised by this run.
                Logger.AnyNewWarnings = false;
                Logger.AddInfoRecord("Start of source model import.");
                // The bar holds absolute milestones: 5, 25, 35, 45, 55, 85, 95 and 100. With both
                // optional steps unchecked it goes 5, 25, 35, 55, 95, 100.
                pbProgress.Value = 5;

                // obtain user interface parameters
                GetImportParamaters();

                // import raw data from source to FEMM
                Exception exc = await Task.Factory.StartNew(() => {
                    return ImportFromSourceAsync();
                });
                // ImportFromSourceAsync catches its own exceptions on the worker thread and
                // returns them; rethrowing here on the UI thread routes them to the catch blocks
                // below.
                if (exc != null) throw exc;
                pbProgress.Value = 25;

                // generate FEM input data
                PrcMng.Initialize("pt_mpp");
                PrcMng.AddArgument(modelDirectory);
                // The two auto-surface checkbox values are read only here, as the second argument
                // of these commands.
                PrcMng.AddToCmdList("Set.AutoGenLoadSurfaces=", chbAutoLoadSurfaces.Checked);
                PrcMng.AddToCmdList("Set.AutoGenSuppSurfaces=", chbAutoSuppSurfaces.Checked);
                PrcMng.WriteCmdListToFile();
                exc = await PrcMng.RunToolAsync();
                // The pattern for each tool is Initialize, AddArgument, an optional command list
                // written to file, then RunToolAsync. Its logger records are copied before the
                // exception check, so a failing tool's output still reaches the log.
                Logger.AddRecords(PrcMng.ToolLoggerRecords);
                if (exc != null) throw exc;
                pbProgress.Value = 35;

                // convert quadratic elements to linear elements
                if (chbConvert.Checked)
                {
                    // This tool receives no command list, so no command file is written before it
                    // runs.
                    PrcMng.Initialize("pt_mppct");
                    PrcMng.AddArgument(modelDirectory);
                    exc = await PrcMng.RunToolAsync();
                    Logger.AddRecords(PrcMng.ToolLoggerRecords);
                    if (exc != null) throw exc;
                    pbProgress.Value = 45;
                }

                // generate FEM input data
                PrcMng.Initialize("pt_mppg");
                PrcMng.AddArgument(modelDirectory);
                exc = await PrcMng.RunToolAsync();
                Logger.AddRecords(PrcMng.ToolLoggerRecords);
                if (exc != null) throw exc;
                pbProgress.Value = 55;

                // improve mesh if user wants to
                if (chbImprove.Checked)
                {
                    PrcMng.Initialize("pt_mppimp");
                    PrcMng.AddArgument(modelDirectory);
                    PrcMng.AddToCmdList("Set.BadQualityLimit=1.0");
                    PrcMng.AddToCmdList("Set.IntensityFactor=0.75");
                    PrcMng.WriteCmdListToFile();
                    exc = await PrcMng.RunToolAsync();
                    Logger.AddRecords(PrcMng.ToolLoggerRecords);
                    if (exc != null) throw exc;
                    pbProgress.Value = 85;
                }

                // merge disconnected tet regions
                PrcMng.Initialize("pt_mppreg");
                PrcMng.AddArgument(modelDirectory);
                // The region tool runs either way. For example, an unchecked box sends
                // "Set.OperationMode=0" and a checked one sends 1.
                int mode = chbMerge.Checked ? 1 : 0;
                PrcMng.AddToCmdList("Set.OperationMode=" + mode.ToString());
                PrcMng.AddToCmdList("Set.RelToleranceFac=1.0");
                PrcMng.WriteCmdListToFile();
                exc = await PrcMng.RunToolAsync();
                Logger.AddRecords(PrcMng.ToolLoggerRecords);
                if (exc != null) throw exc;
                pbProgress.Value = 95;

                // clean tet mesh 
                PrcMng.Initialize("pt_mppq");
                PrcMng.AddArgument(modelDirectory);
                exc = await PrcMng.RunToolAsync();
                Logger.AddRecords(PrcMng.ToolLoggerRecords);
                if (exc != null) throw exc;
                pbProgress.Value = 100;

                // set the model valid
                Project.SetStateModeled();
                if (Config.SystemDeleteFemmFiles) Project.DeleteFemmFiles();
                Project.PushModelToSession(Session.SessionDirectory);
                Session.SetStateModeled();
                Session.UpdateMxProperties();
                Session.UpdateDsProperties();

                OnRequestAction(TEventArgs.ReportSuccess());
                Session.UpdateBoxWCS(GEngine.ModelMetricsCx, GEngine.ModelMetricsCy, GEngine.ModelMetricsCz);

                Logger.AddInfoRecord("End of source model import.");

                // allow user to inspect warnings
                if (Logger.AnyNewWarnings)
                {
                    NastaviStatus(ToolStatus.Warning);
                    OnRequestAction(TEventArgs.ViewLog());
                }
                else
                {
                    NastaviStatus(ToolStatus.Finished);
                    await WaitMng.WaitAsync(1000);
                    // Closing succeeds here because the status is Finished rather than Running.
                    btnClose_Click(this, EventArgs.Empty);
                }

            }
            catch (ExceptionAbort exc)
            {
                // An abort is reported as a warning rather than an error. Because the status is no
                // longer Running, the user can close or retry, and a retry does not clear the
                // project again.
                NastaviStatus(ToolStatus.Warning);
                Logger.AddWarRecord(exc.AbortMessage);
                Logger.AddInfoRecord("Import process was aborted.");
                OnRequestAction(TEventArgs.ReportError());
                OnRequestAction(TEventArgs.ViewLog());
            }
            catch (Exception exc)
            {
                // This also handles exceptions handed back by the worker task or by any helper
                // tool.
                NastaviStatus(ToolStatus.Error);
                Logger.AddErrRecord(exc);
                Logger.AddInfoRecord("Import process failed.");
                OnRequestAction(TEventArgs.ReportError());
                OnRequestAction(TEventArgs.ViewLog());
            }
        }

        private void GetImportParamaters()
        {
            // Both lists are recreated on each call. Example: with chbAddLCases on and two of
            // three LC items checked, FilesListLCs gets two full paths in the source directory.
            FilesListLCs = new List<string>();
            FilesListExpGeo = new List<string>();
            string srcDir = Path.GetDirectoryName(sourceFileName);

            if (chbAddLCases.Checked)
                foreach (var item in clistFilesLc.CheckedItems)
                    FilesListLCs.Add(Path.Combine(srcDir, item as string));

            if (chbAddPatches.Checked)
                foreach (var item in clistFilesExpGeo.CheckedItems)
                    FilesListExpGeo.Add(Path.Combine(srcDir, item as string));
        }

        /// <summary>
        /// This is the main data import procedure executed as an asynchronous task.
        /// </summary>
        /// <returns></returns>
        private Exception ImportFromSourceAsync()
        {
            try
            {
                // Only the raw engine phase is timed; the helper tools are not included.
                StopWatch.Start();

                // .fnf
                if (Global.SourceFileIsFNF(sourceFileName))
                {
                    var engine = new ZenreNo.Fnf.Engine(sourceFileName, modelDirectory);
                    engine.ImportToFemm();
                    Logger.AddRecords(engine.GetWarningMessages());
                }

                // .geo
                if (Global.SourceFileIsGEO(sourceFileName))
                {
                    // The file lists are placed in the engine's static Global before the engine is
                    // constructed, and they are handed over as copies.
                    ZenreNo.Geo.Global.AddedSourceFilesListLCs = new List<string>(FilesListLCs);
                    ZenreNo.Geo.Global.AddedSourceFilesListExpGeo = new List<string>(FilesListExpGeo);
                    var engine = new ZenreNo.Geo.Engine(sourceFileName, modelDirectory);
                    engine.ImportToFemm();
                    Logger.AddRecords(engine.GetWarningMessages());
                }

                // .inp
                if (Global.SourceFileIsINP(sourceFileName))
                {
                    ZenreNo.Inp.Global.AddedSourceFilesListLCs = new List<string>(FilesListLCs);
                    ZenreNo.Inp.Global.AddedSourceFilesListExpGeo = new List<string>(FilesListExpGeo);
                    var engine = new ZenreNo.Inp.Engine(sourceFileName, modelDirectory);
                    engine.ImportToFemm();
                    Logger.AddRecords(engine.GetWarningMessages());
                }

                // .nas, .dat
                if (Global.SourceFileIsDAT(sourceFileName) | Global.SourceFileIsBDF(sourceFileName))
                {
                    // The .dat and .bdf engine is given the RBE3 conversion setting from Config
                    // and none of the extra file lists.
                    ZenreNo.Dat.Global.ConvertRbe3ToRbe2 = Config.ImportConvertRbe3ToRbe2;
                    var engine = new ZenreNo.Dat.Engine(sourceFileName, modelDirectory);
                    engine.ImportToFemm();
                    Logger.AddRecords(engine.GetWarningMessages());
                }

                // If no format check matches, no engine runs and null is returned, so the pipeline
                // moves on to the external tools.
                StopWatch.Stop();
                Logger.AddInfoRecord("Raw import phase: " + StopWatch.ElapsedTimeString());

                return null;
            }
            catch (Exception exc)
            {
                return exc;
            }
        }

        #endregion

        #region Auto-generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.StatusStrip statusStripMain;
        private System.Windows.Forms.ToolStripStatusLabel labelSign;
        private System.Windows.Forms.ToolStripStatusLabel labelMessage;
        private System.Windows.Forms.Button btnClose;
        private TorsaNor.Tools.ZenroNia.CheckedListBoxEng clistFilesLc;
        private TorsaNor.Tools.ZenroNia.CheckedListBoxEng clistFilesExpGeo;
        private TorsaNor.Tools.ZenroNia.CheckBoxEng chbAutoLoadSurfaces;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Panel pnlWork;
        private System.Windows.Forms.Panel pnlCmd;
        private System.Windows.Forms.GroupBox gbSurfaces;
        private TorsaNor.Tools.ZenroNia.CheckBoxEng chbAddPatches;
        private System.Windows.Forms.GroupBox gbLCases;
        private TorsaNor.Tools.ZenroNia.CheckBoxEng chbAddLCases;
        private TorsaNor.Tools.ZenroNia.CheckBoxEng chbAutoSuppSurfaces;
        private TorsaNor.Tools.ZenroNia.CheckBoxEng chbImprove;
        private TorsaNor.Tools.ZenroNia.ToolStripEng tsMain;
        private System.Windows.Forms.ToolStripButton tsbImport;
        private TorsaNor.Tools.ZenroNia.CheckBoxEng chbConvert;
        private TorsaNor.Tools.ZenroNia.CheckBoxEng chbMerge;
        /// <summary>
        /// The designer sets this bar's range to 0 through 100, which matches the milestone values
        /// that btnImport_Click assigns.
        /// </summary>
        private RalnoVio.ZenroNia.ColorProgressBar pbProgress;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer's component container is disposed only on explicit disposal; the base
            // Form call releases the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HomeImpFrm));
            this.statusStripMain = new System.Windows.Forms.StatusStrip();
            this.labelSign = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.pnlWork = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pbProgress = new RalnoVio.ZenroNia.ColorProgressBar();
            this.chbMerge = new TorsaNor.Tools.ZenroNia.CheckBoxEng();
            this.chbConvert = new TorsaNor.Tools.ZenroNia.CheckBoxEng();
            this.chbImprove = new TorsaNor.Tools.ZenroNia.CheckBoxEng();
            this.gbLCases = new System.Windows.Forms.GroupBox();
            this.chbAddLCases = new TorsaNor.Tools.ZenroNia.CheckBoxEng();
            this.clistFilesLc = new TorsaNor.Tools.ZenroNia.CheckedListBoxEng();
            this.gbSurfaces = new System.Windows.Forms.GroupBox();
            this.chbAddPatches = new TorsaNor.Tools.ZenroNia.CheckBoxEng();
            this.chbAutoSuppSurfaces = new TorsaNor.Tools.ZenroNia.CheckBoxEng();
            this.chbAutoLoadSurfaces = new TorsaNor.Tools.ZenroNia.CheckBoxEng();
            this.clistFilesExpGeo = new TorsaNor.Tools.ZenroNia.CheckedListBoxEng();
            this.pnlCmd = new System.Windows.Forms.Panel();
            this.tsMain = new TorsaNor.Tools.ZenroNia.ToolStripEng();
            this.tsbImport = new System.Windows.Forms.ToolStripButton();
            this.statusStripMain.SuspendLayout();
            this.pnlWork.SuspendLayout();
            this.gbLCases.SuspendLayout();
            this.gbSurfaces.SuspendLayout();
            this.pnlCmd.SuspendLayout();
            this.tsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStripMain
            // 
            this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labelSign,
            this.labelMessage});
            this.statusStripMain.Location = new System.Drawing.Point(0, 659);
            this.statusStripMain.Name = "statusStripMain";
            this.statusStripMain.Size = new System.Drawing.Size(444, 22);
            this.statusStripMain.SizingGrip = false;
            this.statusStripMain.TabIndex = 3;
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
            this.btnClose.Location = new System.Drawing.Point(348, 13);
            this.btnClose.Margin = new System.Windows.Forms.Padding(12);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnHelp.BackColor = System.Drawing.SystemColors.Control;
            this.btnHelp.Location = new System.Drawing.Point(20, 13);
            this.btnHelp.Margin = new System.Windows.Forms.Padding(20, 12, 12, 12);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 0;
            this.btnHelp.Text = "Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // pnlWork
            // 
            this.pnlWork.Controls.Add(this.label1);
            this.pnlWork.Controls.Add(this.pbProgress);
            this.pnlWork.Controls.Add(this.chbMerge);
            this.pnlWork.Controls.Add(this.chbConvert);
            this.pnlWork.Controls.Add(this.chbImprove);
            this.pnlWork.Controls.Add(this.gbLCases);
            this.pnlWork.Controls.Add(this.gbSurfaces);
            this.pnlWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWork.Location = new System.Drawing.Point(0, 48);
            this.pnlWork.Name = "pnlWork";
            this.pnlWork.Size = new System.Drawing.Size(444, 563);
            this.pnlWork.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(17, 520);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Progress indicator";
            // 
            // pbProgress
            // 
            this.pbProgress.BarColor = System.Drawing.Color.Aqua;
            this.pbProgress.BorderColor = System.Drawing.Color.Black;
            this.pbProgress.FillStyle = RalnoVio.ZenroNia.ColorProgressBar.FillStyles.Solid;
            this.pbProgress.Location = new System.Drawing.Point(20, 536);
            this.pbProgress.Maximum = 100;
            this.pbProgress.Minimum = 0;
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Size = new System.Drawing.Size(403, 8);
            this.pbProgress.Step = 1;
            this.pbProgress.TabIndex = 4;
            this.pbProgress.Value = 0;
            // 
            // chbMerge
            // 
            this.chbMerge.AutoSize = true;
            this.chbMerge.DescriptionText = "Check to automatically convert quadratic tetrahedron elements to linear tetrahedr" +
    "ons.";
            this.chbMerge.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.chbMerge.Location = new System.Drawing.Point(20, 491);
            this.chbMerge.Name = "chbMerge";
            this.chbMerge.Size = new System.Drawing.Size(373, 17);
            this.chbMerge.TabIndex = 3;
            this.chbMerge.Text = "Try merge disconnected FE mesh regions using the default settings";
            this.chbMerge.UseVisualStyleBackColor = true;
            // 
            // chbConvert
            // 
            this.chbConvert.AutoSize = true;
            this.chbConvert.DescriptionText = "Check to automatically convert quadratic tetrahedron elements to linear tetrahedr" +
    "ons.";
            this.chbConvert.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.chbConvert.Location = new System.Drawing.Point(20, 445);
            this.chbConvert.Name = "chbConvert";
            this.chbConvert.Size = new System.Drawing.Size(305, 17);
            this.chbConvert.TabIndex = 3;
            this.chbConvert.Text = "Convert quadratic tetrahedrons to linear tetrahedrons";
            this.chbConvert.UseVisualStyleBackColor = true;
            // 
            // chbImprove
            // 
            this.chbImprove.AutoSize = true;
            this.chbImprove.DescriptionText = "Check to include the mesh quality improvement procedure into the import process.";
            this.chbImprove.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.chbImprove.Location = new System.Drawing.Point(20, 468);
            this.chbImprove.Name = "chbImprove";
            this.chbImprove.Size = new System.Drawing.Size(237, 17);
            this.chbImprove.TabIndex = 3;
            this.chbImprove.Text = "Try improve FE mesh quality after import";
            this.chbImprove.UseVisualStyleBackColor = true;
            // 
            // gbLCases
            // 
            this.gbLCases.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.gbLCases.Controls.Add(this.chbAddLCases);
            this.gbLCases.Controls.Add(this.clistFilesLc);
            this.gbLCases.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.gbLCases.Location = new System.Drawing.Point(20, 20);
            this.gbLCases.Name = "gbLCases";
            this.gbLCases.Padding = new System.Windows.Forms.Padding(6, 8, 6, 6);
            this.gbLCases.Size = new System.Drawing.Size(403, 160);
            this.gbLCases.TabIndex = 0;
            this.gbLCases.TabStop = false;
            this.gbLCases.Text = "Load cases";
            // 
            // chbAddLCases
            // 
            this.chbAddLCases.AutoSize = true;
            this.chbAddLCases.DescriptionText = "Check to import additional load cases from selected files.";
            this.chbAddLCases.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.chbAddLCases.Location = new System.Drawing.Point(9, 26);
            this.chbAddLCases.Name = "chbAddLCases";
            this.chbAddLCases.Size = new System.Drawing.Size(296, 17);
            this.chbAddLCases.TabIndex = 0;
            this.chbAddLCases.Text = "Import additional load cases from the following files";
            this.chbAddLCases.UseVisualStyleBackColor = true;
            // 
            // clistFilesLc
            // 
            this.clistFilesLc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clistFilesLc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.clistFilesLc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.clistFilesLc.CheckOnClick = true;
            this.clistFilesLc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.clistFilesLc.ForeColor = System.Drawing.Color.SteelBlue;
            this.clistFilesLc.FormattingEnabled = true;
            this.clistFilesLc.HorizontalScrollbar = true;
            this.clistFilesLc.IntegralHeight = false;
            this.clistFilesLc.Location = new System.Drawing.Point(28, 49);
            this.clistFilesLc.Name = "clistFilesLc";
            this.clistFilesLc.Size = new System.Drawing.Size(366, 100);
            this.clistFilesLc.TabIndex = 1;
            // 
            // gbSurfaces
            // 
            this.gbSurfaces.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.gbSurfaces.Controls.Add(this.chbAddPatches);
            this.gbSurfaces.Controls.Add(this.chbAutoSuppSurfaces);
            this.gbSurfaces.Controls.Add(this.chbAutoLoadSurfaces);
            this.gbSurfaces.Controls.Add(this.clistFilesExpGeo);
            this.gbSurfaces.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.gbSurfaces.Location = new System.Drawing.Point(20, 201);
            this.gbSurfaces.Name = "gbSurfaces";
            this.gbSurfaces.Padding = new System.Windows.Forms.Padding(6, 8, 6, 6);
            this.gbSurfaces.Size = new System.Drawing.Size(403, 223);
            this.gbSurfaces.TabIndex = 1;
            this.gbSurfaces.TabStop = false;
            this.gbSurfaces.Text = "Surfaces";
            // 
            // chbAddPatches
            // 
            this.chbAddPatches.AutoSize = true;
            this.chbAddPatches.DescriptionText = "Check to import additional surfaces from selected files.";
            this.chbAddPatches.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.chbAddPatches.Location = new System.Drawing.Point(9, 26);
            this.chbAddPatches.Name = "chbAddPatches";
            this.chbAddPatches.Size = new System.Drawing.Size(298, 17);
            this.chbAddPatches.TabIndex = 0;
            this.chbAddPatches.Text = "Generate additional surfaces from the following files";
            this.chbAddPatches.UseVisualStyleBackColor = true;
            // 
            // chbAutoSuppSurfaces
            // 
            this.chbAutoSuppSurfaces.AutoSize = true;
            this.chbAutoSuppSurfaces.DescriptionText = "Check to autogenerate a surfaces from supports; one surface per load case will be" +
    " generated.";
            this.chbAutoSuppSurfaces.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.chbAutoSuppSurfaces.Location = new System.Drawing.Point(9, 193);
            this.chbAutoSuppSurfaces.Name = "chbAutoSuppSurfaces";
            this.chbAutoSuppSurfaces.Size = new System.Drawing.Size(355, 17);
            this.chbAutoSuppSurfaces.TabIndex = 3;
            this.chbAutoSuppSurfaces.Text = "Generate surface from supported BC nodes (1 surface per LCase)";
            this.chbAutoSuppSurfaces.UseVisualStyleBackColor = true;
            // 
            // chbAutoLoadSurfaces
            // 
            this.chbAutoLoadSurfaces.AutoSize = true;
            this.chbAutoLoadSurfaces.DescriptionText = "Check to autogenerate a surfaces from loads; one surface per load case will be ge" +
    "nerated.";
            this.chbAutoLoadSurfaces.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.chbAutoLoadSurfaces.Location = new System.Drawing.Point(9, 170);
            this.chbAutoLoadSurfaces.Name = "chbAutoLoadSurfaces";
            this.chbAutoLoadSurfaces.Size = new System.Drawing.Size(337, 17);
            this.chbAutoLoadSurfaces.TabIndex = 2;
            this.chbAutoLoadSurfaces.Text = "Generate surface from loaded BC nodes (1 surface per LCase)";
            this.chbAutoLoadSurfaces.UseVisualStyleBackColor = true;
            // 
            // clistFilesExpGeo
            // 
            this.clistFilesExpGeo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clistFilesExpGeo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.clistFilesExpGeo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.clistFilesExpGeo.CheckOnClick = true;
            this.clistFilesExpGeo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.clistFilesExpGeo.ForeColor = System.Drawing.Color.SteelBlue;
            this.clistFilesExpGeo.FormattingEnabled = true;
            this.clistFilesExpGeo.HorizontalScrollbar = true;
            this.clistFilesExpGeo.IntegralHeight = false;
            this.clistFilesExpGeo.Location = new System.Drawing.Point(28, 49);
            this.clistFilesExpGeo.Name = "clistFilesExpGeo";
            this.clistFilesExpGeo.Size = new System.Drawing.Size(366, 100);
            this.clistFilesExpGeo.TabIndex = 1;
            // 
            // pnlCmd
            // 
            this.pnlCmd.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlCmd.Controls.Add(this.btnClose);
            this.pnlCmd.Controls.Add(this.btnHelp);
            this.pnlCmd.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCmd.Location = new System.Drawing.Point(0, 611);
            this.pnlCmd.Name = "pnlCmd";
            this.pnlCmd.Size = new System.Drawing.Size(444, 48);
            this.pnlCmd.TabIndex = 0;
            // 
            // tsMain
            // 
            this.tsMain.AutoSize = false;
            this.tsMain.BackgroundImage = global::TorsaNor.Tools.Properties.Resources.BgToolstrip;
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbImport});
            this.tsMain.Location = new System.Drawing.Point(0, 0);
            this.tsMain.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.tsMain.Name = "tsMain";
            this.tsMain.Padding = new System.Windows.Forms.Padding(8, 4, 8, 4);
            this.tsMain.ShowItemToolTips = false;
            this.tsMain.Size = new System.Drawing.Size(444, 48);
            this.tsMain.TabIndex = 1;
            this.tsMain.TabStop = true;
            this.tsMain.Text = "tsMain";
            // 
            // tsbImport
            // 
            this.tsbImport.Image = global::TorsaNor.Tools.Properties.Resources.ToolsRun;
            this.tsbImport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbImport.Margin = new System.Windows.Forms.Padding(12, 1, 0, 2);
            this.tsbImport.Name = "tsbImport";
            this.tsbImport.Size = new System.Drawing.Size(118, 37);
            this.tsbImport.Text = " Import source  ";
            this.tsbImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // HomeImpFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(444, 681);
            this.Controls.Add(this.pnlWork);
            this.Controls.Add(this.pnlCmd);
            this.Controls.Add(this.statusStripMain);
            this.Controls.Add(this.tsMain);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "HomeImpFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Import source model";
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            this.pnlWork.ResumeLayout(false);
            this.pnlWork.PerformLayout();
            this.gbLCases.ResumeLayout(false);
            this.gbLCases.PerformLayout();
            this.gbSurfaces.ResumeLayout(false);
            this.gbSurfaces.PerformLayout();
            this.pnlCmd.ResumeLayout(false);
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Hard coded static English texts of the form components.
        /// </summary>
        private void LocalizeComponentEn()
        {
            // This sets the same labels as the designer and leaves chbMerge and label1 untouched.
            labelSign.Text = "Sign";
            labelMessage.Text = "Message";
            btnClose.Text = "Close";
            btnHelp.Text = "Help";
            chbConvert.Text = "Convert quadratic tetrahedrons to linear tetrahedrons";
            chbImprove.Text = "Improve FE mesh quality after import";
            gbLCases.Text = "Load cases";
            chbAddLCases.Text = "Import additional load cases from the following files";
            gbSurfaces.Text = "Surfaces";
            chbAddPatches.Text = "Generate additional surfaces from the following files";
            chbAutoSuppSurfaces.Text = "Generate surface from supported BC nodes (1 surface per LCase)";
            chbAutoLoadSurfaces.Text = "Generate surface from loaded BC nodes (1 surface per LCase)";
            tsbImport.Text = "Import source";
            Text = "Import source model";
        }

        /// <summary>
        /// Hard coded static Japanese texts of the form components.
        /// </summary>
        private void LocalizeComponentJp()
        {
            // LocalizeComponent calls this when UiLocalizationIndex is 1. chbConvert, chbMerge and
            // label1 keep their English designer text, and once the form loads NastaviStatus
            // replaces labelMessage with English status messages.
            labelSign.Text = "符号";
            labelMessage.Text = "メッセージ";
            btnClose.Text = "閉じる";
            btnHelp.Text = "ヘルプ";
            chbImprove.Text = "インポート後にFEメッシュ品質を向上";
            gbLCases.Text = "荷重ケース";
            chbAddLCases.Text = "以下のファイルから追加の荷重ケースをインポート";
            gbSurfaces.Text = "サーフェス";
            chbAddPatches.Text = "以下のファイルから追加のサーフェスを生成";
            chbAutoSuppSurfaces.Text = "拘束節点から生成（1面/1荷重ケース）";
            chbAutoLoadSurfaces.Text = "荷重負荷節点から生成（1面/1荷重ケース）";
            tsbImport.Text = "ソースをインポート";
            Text = "ソースモデルをインポート";
        }

        #endregion
    }
}
