/*
 * Runs a mesh cleaning dialog whose static fields track the most recently loaded instance and its
 * status, and whose cleaning work is done by external helper tools. On load it saves the session,
 * starts the undo and process managers, sets spin limits and defaults, and enters the Ready state.
 * Analyze copies mesh statistics from Session into a ToolResult shown in a property grid and
 * unlocks Clean. Clean sets up backups and clears session data once, then runs pt_mppcln with the
 * chosen settings followed by pt_mpprm, pt_mppg and pt_mppq, and re-reads the statistics.
 * NastaviStatus maps the shared toolStatus to the cursor, the status strip and which buttons are
 * enabled, and closing is refused while a run is in progress.
 */
#region

using TorsaNor.Ds;
using TorsaNor.Gr;
using TorsaNor.Sys;
using TorsaNor.Uti;
using RalnoVio.ZenroNia;
using TorsaNor.Tools.ZenroNia;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace TorsaNor.Tools {
    /// <summary>
    /// Form whose static members let other code query, move or minimise the open tool without
    /// holding a reference, while instance members run the analyze, clean and undo workflow.
    /// </summary>
    public class RunCleanFrm : Form {

        #region static

        /*===============================================================
        // static
        ===============================================================*/
        static ToolStatus toolStatus = ToolStatus.Null;
        /// <summary>
        /// True before any instance has loaded and again after a close that OnClosingAction
        /// allowed, because that method resets toolStatus to Null.
        /// </summary>
        public static bool IsNull { get => toolStatus == ToolStatus.Null; }

        /// <summary>
        /// Set in the Load handler and cleared when closing is allowed; the static helpers below do
        /// nothing while it is null or the status is Null.
        /// </summary>
        static RunCleanFrm toolFormInstance = null;
        /// <summary>
        /// Key under which Config stores this window's position, and the topic passed to the help
        /// viewer.
        /// </summary>
        static string toolName = "RunCleanFrm";

        /// <summary>
        /// Setting Location raises LocationChanged, so a window in Normal state also stores 0,0 as
        /// its saved position.
        /// </summary>
        public static void MoveToOrigin() {
            if (toolStatus == ToolStatus.Null) return;
            if (toolFormInstance == null) return;
            toolFormInstance.Location = new System.Drawing.Point(0, 0);
        }
        /// <summary>
        /// Toggles between Minimized and Normal; any state other than Minimized, including
        /// Maximized, becomes Minimized.
        /// </summary>
        public static void HideToggle() {
            if (toolStatus == ToolStatus.Null) return;
            if (toolFormInstance == null) return;
            if (toolFormInstance.WindowState == FormWindowState.Minimized) toolFormInstance.WindowState = FormWindowState.Normal;
            else toolFormInstance.WindowState = FormWindowState.Minimized;
        }

        #endregion
        #region events

        /*===============================================================
        // events
        ===============================================================*/
        public event EventHandler<TEventArgs> RequestAction;
        /// <summary>
        /// Raised with ReportSuccess after a completed clean or undo, so subscribers learn that the
        /// session mesh files have changed.
        /// </summary>
        protected virtual void OnRequestAction(TEventArgs e) {
            RequestAction?.Invoke(this, e);
        }

        #endregion
        #region attributes

        /*===============================================================
        // attributes
        ===============================================================*/
        bool isStateAnalyzed;
        /// <summary>
        /// Object shown in pgResults; its fields change without notification, so every update is
        /// followed by pgResults.Refresh.
        /// </summary>
        ToolResult results;
        /// <summary>
        /// Both flags start true and are never set back, so backup setup and session clearing each
        /// happen only before the first cleaning of this form instance.
        /// </summary>
        bool undoCheckNeeded = true;
        bool clearCheckNeeded = true;

        #endregion
        #region constructor

        /*===============================================================
        //   constructor
        ===============================================================*/
        public RunCleanFrm() {
            // Localisation must follow InitializeComponent because it overwrites the designer's
            // texts; the other form events are attached later, in the Load handler.
            InitializeComponent();
            LocalizeComponent();
            Load += thisForm_Load;
        }

        #endregion
        #region initialy loading and final closing

        /*===============================================================
        //  thisForm_Load
        //============================================================== */
        void thisForm_Load(object sender, EventArgs e) {
            // Registers this form for the static helpers before anything else runs.
            toolFormInstance = this;
            var origin = Config.ToolWindowPosition(toolName);
            // Converts the saved origin, together with the window size, into the location actually
            // used on screen.
            Location = TorsaNor.Sys.Sistem.TotalScreenWinLocation(origin.X, origin.Y, Width, Height);
            FormClosing += thisForm_FormClosing;
            FormClosed += thisForm_FormClosed;
            // Attached only after Location has been set, so the initial placement is not written
            // back to Config.
            this.LocationChanged += thisForm_LocationChanged;
            // Runs last, after all handlers are attached, and ends by switching to the Ready
            // status.
            OnLoadSettings();
        }

        /*===============================================================
        // thisForm_FormClosing
        ===============================================================*/
        void thisForm_FormClosing(object sender, FormClosingEventArgs e) {
            // Cancel is true only while a run is in progress; otherwise OnClosingAction has
            // already reset the static state.
            e.Cancel = OnClosingAction();
        }

        void thisForm_FormClosed(object sender, FormClosedEventArgs e) {
            GC.Collect();
        }

        /*===============================================================
        // thisForm_LocationChanged
        ===============================================================*/
        void thisForm_LocationChanged(object sender, EventArgs e) {
            // Only the Normal state is stored, so the position a minimised window reports never
            // replaces the saved one.
            if (WindowState == FormWindowState.Normal)
                Config.SetToolWindowPosition(toolName, Location.X, Location.Y);
        }

        #endregion
        #region localisation

        /*===============================================================
        // LocalizeComponent
        //   localize components to preselected language
        //   :en: english, :jp: japanese
        ===============================================================*/
        void LocalizeComponent() {
            // Index 1 selects Japanese; any other index keeps the English texts that
            // InitializeComponent set.
            if (Config.UiLocalizationIndex == 1) LocalizeComponentJp();
        }

        /// <summary>
        /// English texts matching the designer defaults.
        /// </summary>
        void LocalizeComponentEn() {
            labelSign.Text = "Sign";
            labelMessage.Text = "Message";
            btnClose.Text = "Close";
            btnHelp.Text = "Help";
            tsbAnalyze.Text = "Analyze";
            tsbClean.Text = "Clean";
            tsbAdditional.Text = "Additional";
            tsbUndo.Text = "Undo last cleaning";
            this.Text = "Mesh cleaning";
            labelOperation.Text = "Operation parameters";
            labelRestrictions.Text = "Node removal restrictions";
            chbTryRemShort.Text = "Try remove tiny or thin elements with short edges";
            chbTryRemBad.Text = "Try remove distorted low quality elements";
            labelRelEdgeThre.Text = "Relative edge length threshold";
            labelMaxDegr.Text = "Maximal relative degradation";
            labelQuaThres.Text = "Element quality threshold";
            labelEdgeAngle.Text = "Surface edge threshold angle [degrees]";
            chbFixForBc.Text = "Do not remove loaded surface nodes";
            chbFixDisBc.Text = "Do not remove supported surface nodes";
            chbFixNonFree.Text = "Do not remove nodes of fixed material regions";
        }

        /// <summary>
        /// Japanese texts for the same controls and form caption.
        /// </summary>
        void LocalizeComponentJp() {
            labelSign.Text = "符号";
            labelMessage.Text = "メッセージ";
            btnClose.Text = "閉じる";
            btnHelp.Text = "ヘルプ";
            tsbAnalyze.Text = "分析";
            tsbClean.Text = "クリーニング";
            tsbAdditional.Text = "追加";
            tsbUndo.Text = "最新クリーニングのアンドゥ";
            this.Text = "メッシュクリーニング";
            labelOperation.Text = "影響パラメータ";
            labelRestrictions.Text = "節点の除去制限";
            chbTryRemShort.Text = "短いエッジがある微小要素の除去";
            chbTryRemBad.Text = "低品質要素の除去";
            labelRelEdgeThre.Text = "エッジ長さの相対的しきい値";
            labelMaxDegr.Text = "最大の相対的劣化度合い";
            labelQuaThres.Text = "要素品質のしきい値";
            labelEdgeAngle.Text = "サーフェスエッジの角度しきい値[度]";
            chbFixForBc.Text = "荷重サーフェス節点の除去を行わない";
            chbFixDisBc.Text = "拘束サーフェス節点の除去を行わない";
            chbFixNonFree.Text = "非設計領域節点の除去を行わない";
        }

        #endregion
        #region undo check and set

        /// <summary>
        /// Points UndoMng at the session and temporary directories and has it create backups of
        /// files matching the given pattern list, only on the first call.
        /// </summary>
        void UndoCheckAndSet() {
            if (undoCheckNeeded) {
                undoCheckNeeded = false;
                UndoMng.SetFolders(Session.SessionDirectory, Session.TemporaryDirectory);
                UndoMng.CheckCreateBackupFiles("mx.*;mxm.*");
            }
        }
        /// <summary>
        /// On the first call only, clears session data through ClearMxpqr and clears GEngine before
        /// the helper tools change the mesh files.
        /// </summary>
        void ClearCheckAndSet() {
            if (clearCheckNeeded) {
                clearCheckNeeded = false;
                Session.ClearMxpqr();
                GEngine.Clear();
            }
        }

        #endregion
        #region on load and closing stuff

        /*===============================================================
        // OnLoadSettings
        ===============================================================*/
        void OnLoadSettings() {
            // Runs before any helper tool is started, and every helper tool is given the session
            // directory as its argument.
            Session.DsShrani();                     // save session contents to current session files
            
            // Starting unanalysed keeps Clean and the parameter panel disabled and Analyze enabled
            // until the first analysis.
            isStateAnalyzed = false;                // true..mesh analyzed
            UndoMng.Startup();                      // restore status of undo manager

            // The process manager must be started and given its work folder before tsbClean_Click
            // calls PrcMng.Initialize.
            PrcMng.Startup(Global.ApplicationHelperExecutableFolder);
            PrcMng.SetWorkFolder(Session.SessionDirectory);

            // A fresh result starts with convergence 0 and a cleaned base of 1.
            results = new ToolResult();                         
            pgResults.SetDataWidth(100);
            pgResults.SelectedObject = results;

            // Limits are also set in code: both edge and quality thresholds 0.05 to 0.5,
            // degradation 0 to 0.3, and angle 0.1 to 5.0 degrees with one decimal.
            spSmall.ValueFormat = EngSpinFlt.FormatFixN2;
            spSmall.LowLimit = 0.05f;
            spSmall.UppLimit = 0.5f;
            spMaxDeg.ValueFormat = EngSpinFlt.FormatFixN2;
            spMaxDeg.LowLimit = 0.0f;
            spMaxDeg.UppLimit = 0.3f;
            spBad.ValueFormat = EngSpinFlt.FormatFixN2;
            spBad.LowLimit = 0.05f;
            spBad.UppLimit = 0.5f;
            spEdgeAngle.ValueFormat = EngSpinFlt.FormatFixN1;
            spEdgeAngle.LowLimit = 0.1f;
            spEdgeAngle.UppLimit = 5.0f;


            // Cycles range from 1 to 64.
            spMaxCycles.LowLimit = 1;
            spMaxCycles.UppLimit = 64;

            // Defaults are applied on every load, so values chosen in a previous opening of the
            // form are not kept.
            spSmall.ValueFlt = 0.25f;
            spMaxDeg.ValueFlt = 0.1f;
            spBad.ValueFlt = 0.25f;
            spEdgeAngle.ValueFlt = 2.0f;
            spMaxCycles.Value = 8;
            // The bar starts empty although the designer sets it to 50.
            pbConvergence.Value = 0;
            // Handlers are attached after the defaults; both checkboxes start checked with their
            // spins enabled, so no initial call is needed.
            chbTryRemShort.CheckedChanged += chbTryRemShort_CheckedChanged;
            chbTryRemBad.CheckedChanged += chbTryRemBad_CheckedChanged;
            // 
            NastaviStatus(ToolStatus.Ready);
        }

        /*===============================================================
        // OnClosingAction 
        ===============================================================*/
        bool OnClosingAction() {
            // Returning true cancels closing and leaves all state unchanged.
            if (toolStatus == ToolStatus.Running) return true;
            // Resetting the statics first makes IsNull true and turns the static helpers into
            // no-ops before the backups are deleted.
            toolStatus = ToolStatus.Null;
            toolFormInstance = null;
            // After this, a reopened form has no backup of the earlier cleanings to undo.
            UndoMng.TryDeleteBackupFiles();
            return false;
        }

        #endregion
        #region events

        /*===============================================================
        //  chbTryRemBad_CheckedChanged
        //=============================================================== */
        void chbTryRemBad_CheckedChanged(object sender, EventArgs e) {
            // The quality threshold spin is editable only while bad-element removal is requested.
            spBad.Enabled = chbTryRemBad.Checked;
        }

        /*===============================================================
        //  chbTryRemShort_CheckedChanged
        //=============================================================== */
        void chbTryRemShort_CheckedChanged(object sender, EventArgs e) {
            // The short-edge threshold and the degradation limit both belong to short-edge
            // removal, so both follow this checkbox.
            spSmall.Enabled = chbTryRemShort.Checked;
            spMaxDeg.Enabled = chbTryRemShort.Checked;
        }

        #endregion
        #region button help/close

        /*===============================================================
        // btnHelp_Click
        ===============================================================*/
        void btnHelp_Click(object sender, EventArgs e) {
            // Opens the help viewer for this tool, owned by this form.
            new DDlgViewFrm(toolName).Show(this);
        }

        /*===============================================================
        // btnClose_Click
        ===============================================================*/
        void btnClose_Click(object sender, EventArgs e) {          
            // Closing goes through FormClosing, and btnClose is disabled while a run is in
            // progress.
            Close();                                    /* initiate form closing function */
        }

        #endregion
        #region buttons analyze/clean/undo

        /*===============================================================
        // tsbAnalyze_Click
        ===============================================================*/
        async void tsbAnalyze_Click(object sender, EventArgs e) {
            try {
                // Running disables every action button before the awaited work begins.
                NastaviStatus(ToolStatus.Running);
                await WaitMng.WaitAsync();
                //
                Session.UpdateMxProperties();
                results.UpdateFromSession();
                pgResults.Refresh();
                // Setting this before the Ready status disables Analyze and enables Clean and the
                // parameter panel.
                isStateAnalyzed = true;
                //
                NastaviStatus(ToolStatus.Ready);
            }
            catch (Exception exc) {
                // On failure isStateAnalyzed stays false, so Analyze remains available for another
                // attempt.
                NastaviStatus(ToolStatus.Error);
                Logger.AddInfoRecord("Mesh analysis process failed.");
                Logger.AddErrRecord(exc);
            }
        }

        /*===============================================================
        // tsbClean_Click 
        //=============================================================== */
        async void tsbClean_Click(object sender, EventArgs e) {
            try {
                NastaviStatus(ToolStatus.Running);
                await WaitMng.WaitAsync();

                // Backups are taken before session data is cleared and before any helper tool
                // rewrites files, so undo can return to the mesh as it was before the first clean.
                UndoCheckAndSet();
                ClearCheckAndSet();

                // do short edge removal
                PrcMng.Initialize("pt_mppcln");
                PrcMng.AddArgument(Session.SessionDirectory);
                PrcMng.AddToCmdList("Set.MaxCleanCycles=" + spMaxCycles.Value.ToString());
                PrcMng.AddToCmdList("Set.RemShortEdgeElems=" + ToStr(chbTryRemShort.Checked));
                PrcMng.AddToCmdList("Set.RemBadQuaElems=" + ToStr(chbTryRemBad.Checked));
                PrcMng.AddToCmdList("Set.RemWobblyElems=" + ToStr(chbRemWobbly.Checked));
                PrcMng.AddToCmdList("Set.FixBcDispNodes=" + ToStr(chbFixDisBc.Checked));
                PrcMng.AddToCmdList("Set.FixBcForceNodes=" + ToStr(chbFixForBc.Checked));
                PrcMng.AddToCmdList("Set.FixNonFreeNodes=" + ToStr(chbFixNonFree.Checked));
                // Invariant culture keeps the decimal point as a dot on every locale, e.g. 0.25
                // becomes Set.RelShortEdgeLimit=0.25.
                PrcMng.AddToCmdList("Set.RelShortEdgeLimit=" + spSmall.ValueFlt.ToString(System.Globalization.CultureInfo.InvariantCulture));
                PrcMng.AddToCmdList("Set.MaxRelDegrad=" + spMaxDeg.ValueFlt.ToString(System.Globalization.CultureInfo.InvariantCulture));
                PrcMng.AddToCmdList("Set.BadQualityLimit=" + spBad.ValueFlt.ToString(System.Globalization.CultureInfo.InvariantCulture));
                PrcMng.AddToCmdList("Set.EdgeLimitAngle=" + spEdgeAngle.ValueFlt.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // The command list must be written to its file before the tool is run.
                PrcMng.WriteCmdListToFile();
                // RunToolAsync returns a failure instead of throwing; the tool's log records are
                // copied to the Logger first, so they are kept even when the exception is
                // rethrown.
                Exception exc = await PrcMng.RunToolAsync();
                Logger.AddRecords(PrcMng.ToolLoggerRecords);
                if (exc != null) throw exc;

                // refresh short edges results
                PrcMng.Initialize("pt_mpprm");
                PrcMng.AddArgument(Session.SessionDirectory);
                PrcMng.AddToCmdList("Set.OperationMode=3");
                PrcMng.AddToCmdList("Set.NumSessionLCases=" + Session.DsLCasesCount().ToString());
                PrcMng.WriteCmdListToFile();
                exc = await PrcMng.RunToolAsync();
                Logger.AddRecords(PrcMng.ToolLoggerRecords);
                if (exc != null) throw exc;
                results.UpdateFromPrcMng();

                // recalculate remained variable properties
                PrcMng.Initialize("pt_mppg"); 
                PrcMng.AddArgument(Session.SessionDirectory);
                exc = await PrcMng.RunToolAsync();
                Logger.AddRecords(PrcMng.ToolLoggerRecords);
                if (exc != null) throw exc;

                PrcMng.Initialize("pt_mppq");
                PrcMng.AddArgument(Session.SessionDirectory);
                exc = await PrcMng.RunToolAsync();
                Logger.AddRecords(PrcMng.ToolLoggerRecords);
                if (exc != null) throw exc;

                //
                Session.UpdateMxProperties();
                results.UpdateFromSession();
                pgResults.Refresh();
                pbConvergence.Value = results.ConvergenceIndex();
                OnRequestAction(TEventArgs.ReportSuccess());
                NastaviStatus(ToolStatus.Ready);
            }
            catch (Exception exc) {
                MessageBox.Show("Cleaning process has failed. The FEA model needs to be restored." + 
                    Environment.NewLine + exc.Message, "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // This handler is async void, so the call returns at its first await and the
                // finally block below runs before the restore has completed.
                tsbUndo_Click(this, EventArgs.Empty);
            }
            finally {
                // Runs on success and after the failure path alike.
                NastaviStatus(ToolStatus.Ready);
            }
        }

        /*===============================================================
        // tsbUndo_Click
        ===============================================================*/
        async void tsbUndo_Click(object sender, EventArgs e) {
            try {
                NastaviStatus(ToolStatus.Running);
                await WaitMng.WaitAsync();
                //

                UndoMng.TryRestoreBackupFiles();
                Session.UpdateMxProperties();
                results.UpdateFromSession();
                // Clears the removal counts and sets convergence to 0, so the bar empties; the
                // cleaned base in ToolResult is kept.
                results.ZeroRemoveData();
                pgResults.Refresh();
                pbConvergence.Value = results.ConvergenceIndex();
                OnRequestAction(TEventArgs.ReportSuccess());
                //
                NastaviStatus(ToolStatus.Ready);
            }
            catch (Exception exc) {
                // On failure the Error status remains and the details go to the Logger.
                NastaviStatus(ToolStatus.Error);
                Logger.AddErrRecord(exc);
                Logger.AddInfoRecord("Mesh changes undo operation failed.");
            }
        }


        #endregion
        #region status and private functions

        /*===============================================================
        // NastaviStatus
        ===============================================================*/
        void NastaviStatus(ToolStatus status) {
            // The shared static status is set first, then the branch for it picks cursor, icon and
            // message; for Null no branch matches and only the enabling below changes.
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
            // During Running every action is disabled; otherwise Analyze is on only before
            // analysis, Clean and the parameters only after it, and Undo only while UndoMng
            // reports a backup. For example, Ready after analysis enables Clean, not Analyze.
            // btnHelp is not affected.
            bool running = toolStatus == ToolStatus.Running;
            pnlWork.Enabled = (!running) & isStateAnalyzed;
            tsbAnalyze.Enabled = (!running) & (!isStateAnalyzed);
            tsbClean.Enabled = (!running) & (isStateAnalyzed);
            tsbUndo.Enabled = (!running) & UndoMng.IsBackupAvailable; 
            btnClose.Enabled = (!running);
        }

        /*===============================================================
        // ToStr
        ===============================================================*/
        private static string ToStr(bool b) {
            // Gives the 1 or 0 form used for every boolean Set line.
            if (b) return "1";
            return "0";
        }
        #endregion
        #region designer

        /*===============================================================
        // components
        ===============================================================*/
        IContainer components = null;
        /// <summary>
        /// Controls created in InitializeComponent; the Eng-prefixed spins, checkboxes, grid and
        /// tool strip and the ColorProgressBar come from the libraries imported above.
        /// </summary>
        StatusStrip statusStripMain;
        ToolStripStatusLabel labelSign;
        ToolStripStatusLabel labelMessage;
        Button btnClose;
        Button btnHelp;
        Panel pnlWork;
        Panel pnlCmd;
        Label labelRelEdgeThre;
        ToolStripEng tsMain;
        ToolStripButton tsbClean;
        Label labelQuaThres;
        EngSpinFlt spSmall;
        EngSpinFlt spBad;
        EngPropGrid pgResults;
        ToolStripDropDownButton tsbAdditional;
        ToolStripButton tsbAnalyze;
        ToolStripMenuItem tsbUndo;
        EngSpinFlt spMaxDeg;
        Label labelMaxDegr;
        CheckBoxEng chbFixForBc;
        CheckBoxEng chbFixDisBc;
        CheckBoxEng chbFixNonFree;
        Label labelRestrictions;
        Label labelOperation;
        CheckBoxEng chbTryRemBad;
        CheckBoxEng chbTryRemShort;
        Label labelEdgeAngle;
        EngSpinFlt spEdgeAngle;
        ColorProgressBar pbConvergence;
        Label labelImprovement;
        EngSpinInt spMaxCycles;
        Label labelMaxCycles;
        CheckBoxEng chbRemWobbly;

        /*===============================================================
        // Dispose
        ===============================================================*/
        protected override void Dispose(bool disposing) {
            // Disposes the designer container when one exists, then lets the base Form dispose its
            // child controls.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /*===============================================================
        // InitializeComponent
        ===============================================================*/
        void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RunCleanFrm));
            this.statusStripMain = new StatusStrip();
            this.labelSign = new ToolStripStatusLabel();
            this.labelMessage = new ToolStripStatusLabel();
            this.btnClose = new Button();
            this.btnHelp = new Button();
            this.pnlWork = new Panel();
            this.labelQuaThres = new Label();
            this.labelOperation = new Label();
            this.labelImprovement = new Label();
            this.labelMaxDegr = new Label();
            this.labelMaxCycles = new Label();
            this.labelRestrictions = new Label();
            this.labelRelEdgeThre = new Label();
            this.labelEdgeAngle = new Label();
            this.pnlCmd = new Panel();
            this.spMaxCycles = new EngSpinInt();
            this.pbConvergence = new ColorProgressBar();
            this.spBad = new EngSpinFlt();
            this.spMaxDeg = new EngSpinFlt();
            this.spEdgeAngle = new EngSpinFlt();
            this.spSmall = new EngSpinFlt();
            this.chbFixForBc = new CheckBoxEng();
            this.chbRemWobbly = new CheckBoxEng();
            this.chbTryRemBad = new CheckBoxEng();
            this.chbTryRemShort = new CheckBoxEng();
            this.chbFixNonFree = new CheckBoxEng();
            this.chbFixDisBc = new CheckBoxEng();
            this.pgResults = new EngPropGrid();
            this.tsMain = new ToolStripEng();
            this.tsbAnalyze = new ToolStripButton();
            this.tsbClean = new ToolStripButton();
            this.tsbAdditional = new ToolStripDropDownButton();
            this.tsbUndo = new ToolStripMenuItem();
            this.statusStripMain.SuspendLayout();
            this.pnlWork.SuspendLayout();
            this.pnlCmd.SuspendLayout();
            ((ISupportInitialize)(this.spMaxCycles)).BeginInit();
            ((ISupportInitialize)(this.spBad)).BeginInit();
            ((ISupportInitialize)(this.spMaxDeg)).BeginInit();
            ((ISupportInitialize)(this.spEdgeAngle)).BeginInit();
            ((ISupportInitialize)(this.spSmall)).BeginInit();
            this.tsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStripMain
            // 
            this.statusStripMain.Items.AddRange(new ToolStripItem[] {
                this.labelSign,
                this.labelMessage});
            this.statusStripMain.Location = new Point(0, 539);
            this.statusStripMain.Name = "statusStripMain";
            this.statusStripMain.Size = new Size(644, 22);
            this.statusStripMain.SizingGrip = false;
            this.statusStripMain.TabIndex = 3;
            this.statusStripMain.Text = "statusStripMain";
            // 
            // labelSign
            // 
            this.labelSign.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.labelSign.Image = Properties.Resources.StatusToolReady;
            this.labelSign.Margin = new Padding(5, 3, 5, 2);
            this.labelSign.Name = "labelSign";
            this.labelSign.Size = new Size(16, 17);
            this.labelSign.Text = "Sign";
            // 
            // labelMessage
            // 
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new Size(53, 17);
            this.labelMessage.Text = "Message";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.BackColor = SystemColors.Control;
            this.btnClose.Location = new Point(549, 13);
            this.btnClose.Margin = new Padding(12, 12, 20, 12);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnHelp.BackColor = SystemColors.Control;
            this.btnHelp.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnHelp.Location = new Point(20, 13);
            this.btnHelp.Margin = new Padding(20, 12, 6, 12);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new Size(75, 23);
            this.btnHelp.TabIndex = 0;
            this.btnHelp.Text = "Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
            // 
            // pnlWork
            // 
            this.pnlWork.Controls.Add(this.spMaxCycles);
            this.pnlWork.Controls.Add(this.pbConvergence);
            this.pnlWork.Controls.Add(this.spBad);
            this.pnlWork.Controls.Add(this.spMaxDeg);
            this.pnlWork.Controls.Add(this.spEdgeAngle);
            this.pnlWork.Controls.Add(this.labelQuaThres);
            this.pnlWork.Controls.Add(this.labelOperation);
            this.pnlWork.Controls.Add(this.labelImprovement);
            this.pnlWork.Controls.Add(this.labelMaxDegr);
            this.pnlWork.Controls.Add(this.spSmall);
            this.pnlWork.Controls.Add(this.labelMaxCycles);
            this.pnlWork.Controls.Add(this.labelRestrictions);
            this.pnlWork.Controls.Add(this.chbFixForBc);
            this.pnlWork.Controls.Add(this.labelRelEdgeThre);
            this.pnlWork.Controls.Add(this.labelEdgeAngle);
            this.pnlWork.Controls.Add(this.chbRemWobbly);
            this.pnlWork.Controls.Add(this.chbTryRemBad);
            this.pnlWork.Controls.Add(this.chbTryRemShort);
            this.pnlWork.Controls.Add(this.chbFixNonFree);
            this.pnlWork.Controls.Add(this.chbFixDisBc);
            this.pnlWork.Controls.Add(this.pgResults);
            this.pnlWork.Dock = DockStyle.Fill;
            this.pnlWork.Location = new Point(0, 48);
            this.pnlWork.Name = "pnlWork";
            this.pnlWork.Size = new Size(644, 443);
            this.pnlWork.TabIndex = 2;
            // 
            // labelQuaThres
            // 
            this.labelQuaThres.AutoSize = true;
            this.labelQuaThres.Font = new Font("Segoe UI", 8.25F);
            this.labelQuaThres.Location = new Point(21, 193);
            this.labelQuaThres.Name = "labelQuaThres";
            this.labelQuaThres.Size = new Size(139, 13);
            this.labelQuaThres.TabIndex = 0;
            this.labelQuaThres.Text = "Element quality threshold";
            // 
            // labelOperation
            // 
            this.labelOperation.AutoSize = true;
            this.labelOperation.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.labelOperation.Location = new Point(20, 20);
            this.labelOperation.Name = "labelOperation";
            this.labelOperation.Size = new Size(120, 13);
            this.labelOperation.TabIndex = 13;
            this.labelOperation.Text = "Operation parameters";
            // 
            // labelImprovement
            // 
            this.labelImprovement.AutoSize = true;
            this.labelImprovement.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.labelImprovement.Location = new Point(21, 397);
            this.labelImprovement.Name = "labelImprovement";
            this.labelImprovement.Size = new Size(171, 13);
            this.labelImprovement.TabIndex = 4;
            this.labelImprovement.Text = "Cleaning convergence indicator";
            // 
            // labelMaxDegr
            // 
            this.labelMaxDegr.AutoSize = true;
            this.labelMaxDegr.Font = new Font("Segoe UI", 8.25F);
            this.labelMaxDegr.Location = new Point(21, 165);
            this.labelMaxDegr.Name = "labelMaxDegr";
            this.labelMaxDegr.Size = new Size(156, 13);
            this.labelMaxDegr.TabIndex = 1;
            this.labelMaxDegr.Text = "Maximal relative degradation";
            // 
            // labelMaxCycles
            // 
            this.labelMaxCycles.AutoSize = true;
            this.labelMaxCycles.Location = new Point(20, 249);
            this.labelMaxCycles.Name = "labelMaxCycles";
            this.labelMaxCycles.Size = new Size(117, 13);
            this.labelMaxCycles.TabIndex = 4;
            this.labelMaxCycles.Text = "Max number of cycles";
            // 
            // labelRestrictions
            // 
            this.labelRestrictions.AutoSize = true;
            this.labelRestrictions.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.labelRestrictions.Location = new Point(20, 288);
            this.labelRestrictions.Name = "labelRestrictions";
            this.labelRestrictions.Size = new Size(141, 13);
            this.labelRestrictions.TabIndex = 13;
            this.labelRestrictions.Text = "Node removal restrictions";
            // 
            // labelRelEdgeThre
            // 
            this.labelRelEdgeThre.AutoSize = true;
            this.labelRelEdgeThre.Font = new Font("Segoe UI", 8.25F);
            this.labelRelEdgeThre.Location = new Point(21, 137);
            this.labelRelEdgeThre.Name = "labelRelEdgeThre";
            this.labelRelEdgeThre.Size = new Size(166, 13);
            this.labelRelEdgeThre.TabIndex = 1;
            this.labelRelEdgeThre.Text = "Relative edge length threshold";
            // 
            // labelEdgeAngle
            // 
            this.labelEdgeAngle.AutoSize = true;
            this.labelEdgeAngle.Location = new Point(21, 221);
            this.labelEdgeAngle.Name = "labelEdgeAngle";
            this.labelEdgeAngle.Size = new Size(209, 13);
            this.labelEdgeAngle.TabIndex = 4;
            this.labelEdgeAngle.Text = "Surface edge threshold angle [degrees]";
            // 
            // pnlCmd
            // 
            this.pnlCmd.BackColor = SystemColors.ControlLightLight;
            this.pnlCmd.Controls.Add(this.btnClose);
            this.pnlCmd.Controls.Add(this.btnHelp);
            this.pnlCmd.Dock = DockStyle.Bottom;
            this.pnlCmd.Location = new Point(0, 491);
            this.pnlCmd.Name = "pnlCmd";
            this.pnlCmd.Size = new Size(644, 48);
            this.pnlCmd.TabIndex = 0;
            // 
            // spMaxCycles
            // 
            this.spMaxCycles.DescriptionText = "Defines the maximum of cleaning process cycles within one run.";
            this.spMaxCycles.Location = new Point(263, 247);
            this.spMaxCycles.Maximum = new decimal(new int[] { 64, 0, 0, 0 });
            this.spMaxCycles.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.spMaxCycles.Name = "spMaxCycles";
            this.spMaxCycles.Size = new Size(70, 22);
            this.spMaxCycles.TabIndex = 10;
            this.spMaxCycles.TextAlign = HorizontalAlignment.Center;
            this.spMaxCycles.Value = new decimal(new int[] { 8, 0, 0, 0 });
            // 
            // pbConvergence
            // 
            this.pbConvergence.BarColor = Color.Aqua;
            this.pbConvergence.BorderColor = Color.Black;
            this.pbConvergence.FillStyle = ColorProgressBar.FillStyles.Solid;
            this.pbConvergence.Location = new Point(24, 413);
            this.pbConvergence.Maximum = 100;
            this.pbConvergence.Minimum = 0;
            this.pbConvergence.Name = "pbConvergence";
            this.pbConvergence.Size = new Size(240, 8);
            this.pbConvergence.Step = 5;
            this.pbConvergence.TabIndex = 9;
            this.pbConvergence.TabStop = false;
            this.pbConvergence.Value = 50;
            // 
            // spBad
            // 
            this.spBad.DecimalPlaces = 2;
            this.spBad.DescriptionText = "Element quality threshold; only elements with SI quality below this threshold will be processed.";
            this.spBad.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.spBad.Location = new Point(263, 191);
            this.spBad.Maximum = new decimal(new int[] { 5, 0, 0, 65536 });
            this.spBad.Minimum = new decimal(new int[] { 5, 0, 0, 131072 });
            this.spBad.Name = "spBad";
            this.spBad.Size = new Size(70, 22);
            this.spBad.TabIndex = 1;
            this.spBad.TextAlign = HorizontalAlignment.Center;
            this.spBad.Value = new decimal(new int[] { 25, 0, 0, 131072 });
            this.spBad.ValueFlt = 0.25F;
            // 
            // spMaxDeg
            // 
            this.spMaxDeg.DecimalPlaces = 2;
            this.spMaxDeg.DescriptionText = "Maximal allowed relative element quality degradation during element removal of tiny elements.";
            this.spMaxDeg.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.spMaxDeg.Location = new Point(263, 163);
            this.spMaxDeg.Maximum = new decimal(new int[] { 5, 0, 0, 65536 });
            this.spMaxDeg.Name = "spMaxDeg";
            this.spMaxDeg.Size = new Size(70, 22);
            this.spMaxDeg.TabIndex = 0;
            this.spMaxDeg.TextAlign = HorizontalAlignment.Center;
            this.spMaxDeg.Value = new decimal(new int[] { 1, 0, 0, 65536 });
            this.spMaxDeg.ValueFlt = 0.1F;
            // 
            // spEdgeAngle
            // 
            this.spEdgeAngle.DecimalPlaces = 1;
            this.spEdgeAngle.DescriptionText = "Surface edge threshold angle; this angle defines what is considered to be an edge on the surface of the part.";
            this.spEdgeAngle.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.spEdgeAngle.Location = new Point(263, 219);
            this.spEdgeAngle.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.spEdgeAngle.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.spEdgeAngle.Name = "spEdgeAngle";
            this.spEdgeAngle.Size = new Size(70, 22);
            this.spEdgeAngle.TabIndex = 7;
            this.spEdgeAngle.TextAlign = HorizontalAlignment.Center;
            this.spEdgeAngle.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.spEdgeAngle.ValueFlt = 2F;
            // 
            // spSmall
            // 
            this.spSmall.DecimalPlaces = 2;
            this.spSmall.DescriptionText = "Relative edge length threshold; element edges below this threshold are considered to be short.";
            this.spSmall.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.spSmall.Location = new Point(263, 135);
            this.spSmall.Maximum = new decimal(new int[] { 5, 0, 0, 65536 });
            this.spSmall.Minimum = new decimal(new int[] { 5, 0, 0, 131072 });
            this.spSmall.Name = "spSmall";
            this.spSmall.Size = new Size(70, 22);
            this.spSmall.TabIndex = 0;
            this.spSmall.TextAlign = HorizontalAlignment.Center;
            this.spSmall.Value = new decimal(new int[] { 25, 0, 0, 131072 });
            this.spSmall.ValueFlt = 0.25F;
            // 
            // chbFixForBc
            // 
            this.chbFixForBc.AutoSize = true;
            this.chbFixForBc.Checked = true;
            this.chbFixForBc.CheckState = CheckState.Checked;
            this.chbFixForBc.DescriptionText = "Defines whether nodes with traction force BCs must remain material (non-void).";
            this.chbFixForBc.Font = new Font("Segoe UI", 8.25F);
            this.chbFixForBc.Location = new Point(24, 312);
            this.chbFixForBc.Name = "chbFixForBc";
            this.chbFixForBc.Size = new Size(216, 17);
            this.chbFixForBc.TabIndex = 12;
            this.chbFixForBc.Text = "Do not remove loaded surface nodes";
            this.chbFixForBc.UseVisualStyleBackColor = true;
            // 
            // chbRemWobbly
            // 
            this.chbRemWobbly.AutoSize = true;
            this.chbRemWobbly.Checked = true;
            this.chbRemWobbly.CheckState = CheckState.Checked;
            this.chbRemWobbly.DescriptionText = "Defines whether nodes with displacement BCs must remain material (non-void).";
            this.chbRemWobbly.Font = new Font("Segoe UI", 8.25F);
            this.chbRemWobbly.Location = new Point(23, 96);
            this.chbRemWobbly.Name = "chbRemWobbly";
            this.chbRemWobbly.Size = new Size(232, 17);
            this.chbRemWobbly.TabIndex = 11;
            this.chbRemWobbly.Text = "Remove kinematically unstable elements";
            this.chbRemWobbly.UseVisualStyleBackColor = true;
            // 
            // chbTryRemBad
            // 
            this.chbTryRemBad.AutoSize = true;
            this.chbTryRemBad.Checked = true;
            this.chbTryRemBad.CheckState = CheckState.Checked;
            this.chbTryRemBad.DescriptionText = "Defines whether nodes with displacement BCs must remain material (non-void).";
            this.chbTryRemBad.Font = new Font("Segoe UI", 8.25F);
            this.chbTryRemBad.Location = new Point(23, 73);
            this.chbTryRemBad.Name = "chbTryRemBad";
            this.chbTryRemBad.Size = new Size(239, 17);
            this.chbTryRemBad.TabIndex = 11;
            this.chbTryRemBad.Text = "Try remove distorted low quality elements";
            this.chbTryRemBad.UseVisualStyleBackColor = true;
            // 
            // chbTryRemShort
            // 
            this.chbTryRemShort.AutoSize = true;
            this.chbTryRemShort.Checked = true;
            this.chbTryRemShort.CheckState = CheckState.Checked;
            this.chbTryRemShort.DescriptionText = "Defines whether nodes with displacement BCs must remain material (non-void).";
            this.chbTryRemShort.Font = new Font("Segoe UI", 8.25F);
            this.chbTryRemShort.Location = new Point(23, 50);
            this.chbTryRemShort.Name = "chbTryRemShort";
            this.chbTryRemShort.Size = new Size(279, 17);
            this.chbTryRemShort.TabIndex = 11;
            this.chbTryRemShort.Text = "Try remove tiny or thin elements with short edges";
            this.chbTryRemShort.UseVisualStyleBackColor = true;
            // 
            // chbFixNonFree
            // 
            this.chbFixNonFree.AutoSize = true;
            this.chbFixNonFree.DescriptionText = "Defines whether nodes with displacement BCs must remain material (non-void).";
            this.chbFixNonFree.Font = new Font("Segoe UI", 8.25F);
            this.chbFixNonFree.Location = new Point(24, 358);
            this.chbFixNonFree.Name = "chbFixNonFree";
            this.chbFixNonFree.Size = new Size(265, 17);
            this.chbFixNonFree.TabIndex = 11;
            this.chbFixNonFree.Text = "Do not remove nodes of fixed material regions";
            this.chbFixNonFree.UseVisualStyleBackColor = true;
            // 
            // chbFixDisBc
            // 
            this.chbFixDisBc.AutoSize = true;
            this.chbFixDisBc.Checked = true;
            this.chbFixDisBc.CheckState = CheckState.Checked;
            this.chbFixDisBc.DescriptionText = "Defines whether nodes with displacement BCs must remain material (non-void).";
            this.chbFixDisBc.Font = new Font("Segoe UI", 8.25F);
            this.chbFixDisBc.Location = new Point(24, 335);
            this.chbFixDisBc.Name = "chbFixDisBc";
            this.chbFixDisBc.Size = new Size(234, 17);
            this.chbFixDisBc.TabIndex = 11;
            this.chbFixDisBc.Text = "Do not remove supported surface nodes";
            this.chbFixDisBc.UseVisualStyleBackColor = true;
            // 
            // pgResults
            // 
            this.pgResults.DisabledItemForeColor = Color.FromArgb(40, 80, 160);
            this.pgResults.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.pgResults.LineColor = SystemColors.ControlLight;
            this.pgResults.Location = new Point(374, 20);
            this.pgResults.Name = "pgResults";
            this.pgResults.PropertySort = PropertySort.Categorized;
            this.pgResults.Size = new Size(250, 401);
            this.pgResults.TabIndex = 5;
            this.pgResults.TabStop = false;
            this.pgResults.ToolbarVisible = false;
            // 
            // tsMain
            // 
            this.tsMain.AutoSize = false;
            this.tsMain.BackgroundImage = Properties.Resources.BgToolstrip;
            this.tsMain.GripStyle = ToolStripGripStyle.Hidden;
            this.tsMain.Items.AddRange(new ToolStripItem[] {
                this.tsbAnalyze,
                this.tsbClean,
                this.tsbAdditional});
            this.tsMain.Location = new Point(0, 0);
            this.tsMain.Margin = new Padding(0, 0, 0, 8);
            this.tsMain.Name = "tsMain";
            this.tsMain.Padding = new Padding(8, 4, 8, 4);
            this.tsMain.ShowItemToolTips = false;
            this.tsMain.Size = new Size(644, 48);
            this.tsMain.TabIndex = 1;
            this.tsMain.TabStop = true;
            this.tsMain.Text = "toolStripEng1";
            // 
            // tsbAnalyze
            // 
            this.tsbAnalyze.Image = Properties.Resources.ToolsAnalysis;
            this.tsbAnalyze.ImageScaling = ToolStripItemImageScaling.None;
            this.tsbAnalyze.ImageTransparentColor = Color.Magenta;
            this.tsbAnalyze.Margin = new Padding(12, 1, 0, 2);
            this.tsbAnalyze.Name = "tsbAnalyze";
            this.tsbAnalyze.Size = new Size(85, 37);
            this.tsbAnalyze.Text = " Analyze  ";
            this.tsbAnalyze.ToolTipText = "Refine the elements by edge subdivision";
            this.tsbAnalyze.Click += new EventHandler(this.tsbAnalyze_Click);
            // 
            // tsbClean
            // 
            this.tsbClean.Image = Properties.Resources.ToolsRun;
            this.tsbClean.ImageScaling = ToolStripItemImageScaling.None;
            this.tsbClean.ImageTransparentColor = Color.Magenta;
            this.tsbClean.Margin = new Padding(12, 1, 0, 2);
            this.tsbClean.Name = "tsbClean";
            this.tsbClean.Size = new Size(74, 37);
            this.tsbClean.Text = " Clean  ";
            this.tsbClean.ToolTipText = "Refine the elements by edge subdivision";
            this.tsbClean.Click += new EventHandler(this.tsbClean_Click);
            // 
            // tsbAdditional
            // 
            this.tsbAdditional.DropDownItems.AddRange(new ToolStripItem[] {
                this.tsbUndo});
            this.tsbAdditional.Image = Properties.Resources.ToolsExtras;
            this.tsbAdditional.ImageScaling = ToolStripItemImageScaling.None;
            this.tsbAdditional.ImageTransparentColor = Color.Magenta;
            this.tsbAdditional.Margin = new Padding(12, 1, 0, 2);
            this.tsbAdditional.Name = "tsbAdditional";
            this.tsbAdditional.Size = new Size(108, 37);
            this.tsbAdditional.Text = " Additional  ";
            // 
            // tsbUndo
            // 
            this.tsbUndo.Margin = new Padding(0, 5, 0, 5);
            this.tsbUndo.Name = "tsbUndo";
            this.tsbUndo.Size = new Size(165, 22);
            this.tsbUndo.Text = "Undo all changes";
            this.tsbUndo.Click += new EventHandler(this.tsbUndo_Click);
            // 
            // RunCleanFrm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(644, 561);
            this.Controls.Add(this.pnlWork);
            this.Controls.Add(this.tsMain);
            this.Controls.Add(this.pnlCmd);
            this.Controls.Add(this.statusStripMain);
            this.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "RunCleanFrm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Mesh cleaning";
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            this.pnlWork.ResumeLayout(false);
            this.pnlWork.PerformLayout();
            this.pnlCmd.ResumeLayout(false);
            ((ISupportInitialize)(this.spMaxCycles)).EndInit();
            ((ISupportInitialize)(this.spBad)).EndInit();
            ((ISupportInitialize)(this.spMaxDeg)).EndInit();
            ((ISupportInitialize)(this.spEdgeAngle)).EndInit();
            ((ISupportInitialize)(this.spSmall)).EndInit();
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        #region private data

        /*===============================================================
        // private tool results class
        ===============================================================*/
        class ToolResult {
            /// <summary>
            /// Holds the values shown in the property grid; the letter prefixes of the category
            /// names put the groups in A, B, C order under categorized sorting.
            /// </summary>
            int convergenceIndex;
            const string catEdges = "A  Element edge lengths";
            const string catQualities = "B  Element qualities";
            const string catResult = "C  Cleaning step data";
            float minEdgeLen;
            float aveEdgeLen;
            float minQuality;
            float aveQuality;
            int numRemElements;
            int numRemNodes;
            /// <summary>
            /// Largest value of twice the removed count seen so far, at least 1; it is the
            /// denominator of the convergence index.
            /// </summary>
            int numberCleanedBase = 1;

            public ToolResult() { }

            /// <summary>
            /// Copies the current mesh statistics from Session; called after UpdateMxProperties so
            /// the values are current.
            /// </summary>
            public void UpdateFromSession() {
                minEdgeLen = Session.MinEdgeLen;
                aveEdgeLen = Session.AveEdgeLen;
                minQuality = Session.MinElemQua;
                aveQuality = Session.AveElemQua;
            }

            /// <summary>
            /// Worked example: a first step removing 30 elements and 10 nodes gives all 40, base
            /// max(1, 80) = 80 and index 100 - 4000/80 = 50. A later step removing 10 keeps base 80
            /// and gives 100 - 1000/80 = 88 by integer division. The cap of 98 means only a step
            /// that removes nothing reports 100.
            /// </summary>
            public void UpdateFromPrcMng() {
                numRemElements = PrcMng.GetLogValueInt("NumRemElems");
                numRemNodes = PrcMng.GetLogValueInt("NumRemNodes");
                int all = numRemElements + numRemNodes;
                numberCleanedBase = Math.Max(numberCleanedBase, 2*all);
                if (all > 0) 
                    convergenceIndex = Math.Min(100 - (100 * all) / numberCleanedBase, 98);
                else
                    convergenceIndex = 100;
            }

            /// <summary>
            /// Leaves numberCleanedBase unchanged, so later steps are still measured against the
            /// largest earlier removal.
            /// </summary>
            public void ZeroRemoveData() {
                numRemElements = 0;
                numRemNodes = 0;
                convergenceIndex = 0;
            }


            /// <summary>
            /// Clamps to 0..100, the range of pbConvergence.
            /// </summary>
            public int ConvergenceIndex() {
                return Math.Max(0, Math.Min(convergenceIndex, 100));
            }

            /// <summary>
            /// Each property has only a getter, so the grid shows these values as read-only.
            /// </summary>
            [Category(catEdges), DisplayName("Minimal")]
            [Description("Minimal element edge length.")]
            public float MinEdgeLength { get => minEdgeLen; }

            [Category(catEdges), DisplayName("Average")]
            [Description("Average element edge length.")]
            public float AveEdgeLength { get => aveEdgeLen; }

            [Category(catQualities), DisplayName("Minimal")]
            [Description("Minimal element SI quality.")]
            public float MinQuality { get => minQuality; }

            [Category(catQualities), DisplayName("Average")]
            [Description("Average element SI quality.")]
            public float AveQuality { get => aveQuality; }
            
            /// <summary>
            /// Counts from the most recent pt_mpprm run, zeroed again by undo.
            /// </summary>
            [Category(catResult), DisplayName("Removed elements")]
            [Description("Number of removed elements within the cleaning step.")]
            public int NumRemElements { get => numRemElements; }

            [Category(catResult), DisplayName("Removed nodes")]
            [Description("Number of removed nodes within the cleaning step.")]
            public int NumRemNodes { get => numRemNodes; }
        }

        /*===============================================================
        // private enumerator ToolStatus
        ===============================================================*/
        enum ToolStatus { Null = 0, Ready = 1, Running = 2, Warning = 3, Error = 4, Finished = 5 }

        #endregion
    }
}
