/*
 * A Windows Forms tool window that runs an external mesh analysis and mesh improvement helper
 * through PrcMng and shows the statistics it logs in a property grid. Analyze, Improve and Undo
 * each build a command list or restore backups, await the helper, copy log values into a
 * ToolResult and then update the buttons through NastaviStatus. The static toolStatus and
 * toolFormInstance let outside code move, minimize or lock the one open window, and they do
 * nothing while the status is Null. Once an Improve run has started, closing the window first runs
 * a finalization helper and closes for real only after that helper succeeds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TorsaNor.Sys;

namespace TorsaNor.Tools
{
    public class FeaImproveFrm : Form
    {
        #region Startup

        // Initialization
        // ==============

        // --- Tool status information --- START ---

        private enum ToolStatus
        {
            /// <summary>
            /// Null means no usable window: it is the state before the form's Load and after a
            /// close has been allowed.
            /// </summary>
            Null, Ready, Running, Warning, Error, Finished
        }

        // --- Tool status information --- END ---

        // Members

        private static ToolStatus toolStatus = ToolStatus.Null;
        /// <summary>
        /// Set in the Load handler and cleared in OnClosingAction, so the static helpers reach only
        /// a loaded window that has not yet closed.
        /// </summary>
        private static FeaImproveFrm toolFormInstance = null;
        private const string toolName = "FeaImproveFrm";

        /// <summary>
        /// True before the first Load and again after OnClosingAction lets a close go through.
        /// </summary>
        public static bool IsNull => (toolStatus == ToolStatus.Null);

        // Status management

        public static void MoveToOrigin()
        {
            // Both guards are needed, because the status and the instance are set at different
            // points during Load.
            if (toolStatus == ToolStatus.Null)
                return;

            if (toolFormInstance == null)
                return;

            toolFormInstance.Location = new Point(0, 0);
        }

        public static void HideToggle()
        {
            if (toolStatus == ToolStatus.Null)
                return;

            if (toolFormInstance == null)
                return;

            // Each call flips between Minimized and Normal, so two calls in a row bring the window
            // back.
            if (toolFormInstance.WindowState == FormWindowState.Minimized)
                toolFormInstance.WindowState = FormWindowState.Normal;
            else
                toolFormInstance.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Lets outside code put this window into Running, which disables its work panel and
        /// buttons just as a local run does.
        /// </summary>
        public static void SetStatusRunning()
        {
            if (toolStatus == ToolStatus.Null)
                return;

            if (toolFormInstance == null)
                return;

            toolFormInstance.NastaviStatus(ToolStatus.Running);
        }

        public static void SetStatusReady()
        {
            if (toolStatus == ToolStatus.Null)
                return;

            if (toolFormInstance == null)
                return;

            toolFormInstance.NastaviStatus(ToolStatus.Ready);
        }

        // Events

        public event EventHandler<TEventArgs> RequestAction;

        /// <summary>
        /// The delegate is copied to a local first, so an unsubscribe between the null check and
        /// the call cannot make the call fail.
        /// </summary>
        protected virtual void OnRequestAction(TEventArgs e)
        {
            EventHandler<TEventArgs> handler = RequestAction;
            if (handler != null)
                handler(this, e);
        }

        // Constructors

        public FeaImproveFrm()
        {
            // Localization runs after the designer code so that its texts replace the designer's
            // texts.
            InitializeComponent();
            LocalizeComponent();
            // The rest of the setup waits for Load, which is where the static instance becomes
            // set.
            this.Load += thisForm_Load;
        }

        private void thisForm_Load(object sender, EventArgs e)
        {
            // Form environment

            toolFormInstance = this;
            // The stored position and the window's size are passed to
            // Sistem.TotalScreenWinLocation, and its result becomes the start location.
            Point WinPos = Config.ToolWindowPosition(toolName);
            Location = Sistem.TotalScreenWinLocation(WinPos.X, WinPos.Y, Width, Height);

            // Events

            this.FormClosing += thisForm_FormClosing;
            this.FormClosed += thisForm_FormClosed;
            this.LocationChanged += thisForm_LocationChanged;

            // Initialize using Settings file

            OnLoadSettings();
        }

        /// <summary>
        /// OnClosingAction returns true to cancel the close, either while a run is active or while
        /// a finalization has just been started.
        /// </summary>
        private void thisForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelation when a blocking FEA run is active or session finalization is not yet done

            e.Cancel = OnClosingAction();
        }

        private void thisForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Release garbage memory

            GC.Collect();
        }

        /// <summary>
        /// Only the Normal state is stored, so a minimized window's off-screen coordinates are
        /// never saved.
        /// </summary>
        private void thisForm_LocationChanged(object sender, EventArgs e)
        {
            // Save window position

            if (WindowState == FormWindowState.Normal)
                Config.SetToolWindowPosition(toolName, Location.X, Location.Y);
        }

        // User interface language localization

        private const int uiLocJapanIndex = 1;

        /// <summary>
        /// Only index 1 switches the texts to Japanese; any other value keeps the designer's
        /// English texts.
        /// </summary>
        private void LocalizeComponent()
        {
            if (Config.UiLocalizationIndex == uiLocJapanIndex)
                LocalizeComponentJp();
        }

        // Backup files check and setting

        private bool undoCheckNeeded = true;

        /// <summary>
        /// This runs once per form instance, on the first Improve. It points UndoMng at the session
        /// and temporary folders and asks for backups of files that match mx.* and mxm.*.
        /// </summary>
        private void UndoCheckAndSet()
        {
            if (undoCheckNeeded)
            {
                undoCheckNeeded = false;
                UndoMng.SetFolders(Ds.Session.SessionDirectory, Ds.Session.TemporaryDirectory);
                UndoMng.CheckCreateBackupFiles("mx.*;mxm.*");
            }
        }

        // Old data clear and setting

        private bool clearCheckNeeded = true;

        /// <summary>
        /// This also runs once per form instance, on the first Improve, and clears the session's
        /// mxpqr data and the graphics engine.
        /// </summary>
        private void ClearCheckAndSet()
        {
            if (clearCheckNeeded)
            {
                clearCheckNeeded = false;
                Ds.Session.ClearMxpqr();
                Gr.GEngine.Clear();
            }
        }

        // Data transfer and GUI initialization from(to) settings file

        private bool isStateAnalyzed;
        /// <summary>
        /// isStateAnalyzed gates the Improve button. isStateFinalized turns false when an Improve
        /// starts and turns true again only after a finalization succeeds.
        /// </summary>
        private bool isStateFinalized;

        private void OnLoadSettings()
        {
            // Data shrani

            Ds.Session.DsShrani();
            // A freshly opened window counts as finalized, so closing it without an Improve run
            // does not start a finalization.
            isStateAnalyzed = false;
            isStateFinalized = true;

            // Process managers startup

            UndoMng.Startup();
            // The helper runs from the application's helper folder and uses the session directory
            // as its work folder.
            PrcMng.Startup(Global.ApplicationHelperExecutableFolder);
            PrcMng.SetWorkFolder(Ds.Session.SessionDirectory);

            // Statistics and state panel

            results = new ToolResult();
            pgResults.SetDataWidth(100);
            pgResults.SelectedObject = results;

            // Value selectors

            spBadLimit.ValueFormat = ZenroNia.EngSpinFlt.FormatFixN2;
            spBadLimit.LowLimit = 0;
            spBadLimit.UppLimit = 1;
            spBadLimit.IncrementFlt = 0.05f;

            spIntensity.ValueFormat = ZenroNia.EngSpinFlt.FormatFixN2;
            spIntensity.LowLimit = 0.05f;
            spIntensity.UppLimit = 1;
            spIntensity.IncrementFlt = 0.05f;

            spEdgeAngle.ValueFormat = ZenroNia.EngSpinFlt.FormatFixN1;
            spEdgeAngle.LowLimit = 0.1f;
            spEdgeAngle.UppLimit = 5;
            spEdgeAngle.IncrementFlt = 0.1f;

            // These start values replace the designer's value of 0.5 for the two limits.
            spBadLimit.ValueFlt = 0.75f;
            spIntensity.ValueFlt = 0.75f;
            spEdgeAngle.ValueFlt = 2.0f;

            // Convergence indicator

            pbConvergence.Value = 0;

            // Shell edge auxiliary control

            chbFixShell.CheckedChanged += chbFixShell_CheckedChanged;

            // Set to Ready

            NastaviStatus(ToolStatus.Ready);
        }

        /// <summary>
        /// Returns the value used for FormClosingEventArgs.Cancel. While a run is active the close
        /// is refused outright. If the state is unfinalized, finalization is started and this close
        /// is refused. Otherwise the statics are reset to Null and the close proceeds.
        /// </summary>
        private bool OnClosingAction()
        {
            if (toolStatus == ToolStatus.Running)
                return true;

            if (!isStateFinalized)
            {
                FinalizeAndClose();
                return true;
            }

            // After this reset the static helpers and IsNull treat the tool as closed.
            toolStatus = ToolStatus.Null;
            toolFormInstance = null;
            return false;
        }

        // Auxiliary control

        private void chbFixShell_CheckedChanged(object sender, EventArgs e)
        {
            // When every surface node is fixed, the edge angle cannot be changed, so its spinner
            // is disabled.
            spEdgeAngle.Enabled = !chbFixShell.Checked;
        }

        #endregion

        #region StatusHandling

        /// <summary>
        /// Stores the status in the shared static field, sets the cursor, icon and message for it,
        /// and then enables or disables the controls. Null matches no branch and leaves the current
        /// message as it is.
        /// </summary>
        private void NastaviStatus(ToolStatus status)
        {
            toolStatus = status;

            // Predefined messages

            if (toolStatus == ToolStatus.Ready)
            {
                Cursor = Cursors.Default;
                labelSign.Image = Properties.Resources.StatusToolReady;
                labelMessage.Text = "Ready";
            }
            else if (toolStatus == ToolStatus.Running)
            {
                Cursor = Cursors.AppStarting;
                labelSign.Image = Properties.Resources.StatusToolRunning;
                labelMessage.Text = "Running ...";
            }
            else if (toolStatus == ToolStatus.Warning)
            {
                Cursor = Cursors.Default;
                labelSign.Image = Properties.Resources.StatusToolWarning;
                labelMessage.Text = "Warnings were raised. See the logger for details.";
            }
            else if (toolStatus == ToolStatus.Error)
            {
                Cursor = Cursors.Default;
                labelSign.Image = Properties.Resources.StatusToolError;
                labelMessage.Text = "Errors were encountered. See the logger for details.";
            }
            else if (toolStatus == ToolStatus.Finished)
            { 
                Cursor = Cursors.Default;
                labelSign.Image = Properties.Resources.StatusToolSuccess;
                labelMessage.Text = "Success";
            }

            // Set controls

            bool isRunning = (toolStatus == ToolStatus.Running);

            // While running, all input is locked. Improve also needs a finished analysis, and Undo
            // needs UndoMng to report an available backup.
            pnlWork.Enabled = !isRunning;

            tsbAnalyze.Enabled = !isRunning;
            tsbImprove.Enabled = !isRunning && isStateAnalyzed;
            tsbUndo.Enabled = !isRunning && UndoMng.IsBackupAvailable;

            btnClose.Enabled = !isRunning;
        }

        /// <summary>
        /// Sets the normal state for the status, then replaces its predefined message with the
        /// given text.
        /// </summary>
        private void NastaviStatus(ToolStatus status, string alttext)
        {
            NastaviStatus(status);
            labelMessage.Text = alttext;
        }

        #endregion

        #region EventHandlers

        // Handlers

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Opens the help viewer for this tool's name, owned by this window and without
            // blocking it.
            new Uti.DDlgViewFrm(toolName).Show(this);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs the helper in analysis-only mode with the same settings as Improve, minus the
        /// intensity factor. Being async void, it must catch every exception itself; any failure
        /// ends in the Error status.
        /// </summary>
        private async void tsbAnalyze_Click(object sender, EventArgs e)
        {
            try
            {
                NastaviStatus(ToolStatus.Running);

                PrcMng.Initialize("pt_mppimp");
                PrcMng.AddArgument(Ds.Session.SessionDirectory);
                // The float overload uses the invariant culture, so 0.75 is always written as
                // "0.75" and never with a locale's decimal comma.
                PrcMng.AddToCmdList("Set.BadQualityLimit=" + ToStr(spBadLimit.ValueFlt));
                PrcMng.AddToCmdList("Set.EdgeLimitAngle=" + ToStr(spEdgeAngle.ValueFlt));
                PrcMng.AddToCmdList("Set.AnalysisOnly=1");
                PrcMng.AddToCmdList("Set.CutSurfacesOnly=" + ToStr(chbCutSurface.Checked));
                PrcMng.AddToCmdList("Set.FixedNonFreeNodes=" + ToStr(chbFixNonFree.Checked));
                PrcMng.AddToCmdList("Set.FixedBcForceNodes=" + ToStr(chbFixLoaded.Checked));
                PrcMng.AddToCmdList("Set.FixedBcDispNodes=" + ToStr(chbFixSupported.Checked));
                PrcMng.AddToCmdList("Set.FixedShellNodes=" + ToStr(chbFixShell.Checked));
                PrcMng.AddToCmdList("Set.RestrictedCutNodes=" + ToStr(chbRestrictCut.Checked));
                PrcMng.WriteCmdListToFile();

                // RunToolAsync returns a failure instead of throwing it. The helper's log records
                // are added before the rethrow, so they are kept on failure as well.
                Exception exn = await PrcMng.RunToolAsync();
                Logger.AddRecords(PrcMng.ToolLoggerRecords);

                if (exn != null)
                    throw exn;

                // After an analysis only the initial values are filled in. The improved values are
                // zeroed, and so is the convergence bar.
                results.UpdateFromAnaPrcMng();
                pgResults.Refresh();
                pbConvergence.Value = 0;

                // A successful analysis is what enables the Improve button.
                isStateAnalyzed = true;
                NastaviStatus(ToolStatus.Ready);
            }
            catch (Exception exn)
            {
                NastaviStatus(ToolStatus.Error);
                Logger.AddInfoRecord("Mesh analysis process failed.");
                Logger.AddErrRecord(exn);
            }
        }

        private async void tsbImprove_Click(object sender, EventArgs e)
        {
            try
            {
                // The state is marked unfinalized before any other step, so a close attempted
                // after even a failed Improve still starts the finalization.
                isStateFinalized = false;
                NastaviStatus(ToolStatus.Running);
                await WaitMng.WaitAsync();

                // The once-only backup setup runs before the session data is cleared on this first
                // Improve.
                UndoCheckAndSet();
                ClearCheckAndSet();

                PrcMng.Initialize("pt_mppimp");
                PrcMng.AddArgument(Ds.Session.SessionDirectory);
                PrcMng.AddToCmdList("Set.BadQualityLimit=" + ToStr(spBadLimit.ValueFlt));
                PrcMng.AddToCmdList("Set.IntensityFactor=" + ToStr(spIntensity.ValueFlt));
                PrcMng.AddToCmdList("Set.EdgeLimitAngle=" + ToStr(spEdgeAngle.ValueFlt));
                // AnalysisOnly=0 and the extra IntensityFactor setting are what separate this
                // command list from the Analyze one.
                PrcMng.AddToCmdList("Set.AnalysisOnly=0");
                PrcMng.AddToCmdList("Set.CutSurfacesOnly=" + ToStr(chbCutSurface.Checked));
                PrcMng.AddToCmdList("Set.FixedNonFreeNodes=" + ToStr(chbFixNonFree.Checked));
                PrcMng.AddToCmdList("Set.FixedBcForceNodes=" + ToStr(chbFixLoaded.Checked));
                PrcMng.AddToCmdList("Set.FixedBcDispNodes=" + ToStr(chbFixSupported.Checked));
                PrcMng.AddToCmdList("Set.FixedShellNodes=" + ToStr(chbFixShell.Checked));
                PrcMng.AddToCmdList("Set.RestrictedCutNodes=" + ToStr(chbRestrictCut.Checked));
                PrcMng.WriteCmdListToFile();

                Exception exn = await PrcMng.RunToolAsync();
                Logger.AddRecords(PrcMng.ToolLoggerRecords);

                if (exn != null)
                    throw exn;

                results.UpdateFromImpPrcMng();
                pgResults.Refresh();
                // ConvergenceIndex turns the quality gain into the 0–100 scale of the bar.
                pbConvergence.Value = results.ConvergenceIndex();

                // Listeners are told that the mesh changed.
                OnRequestAction(TEventArgs.ReportSuccess());
                NastaviStatus(ToolStatus.Ready);
            }
            catch (Exception exn)
            {
                NastaviStatus(ToolStatus.Error);
                Logger.AddInfoRecord("Mesh improvement process failed.");
                Logger.AddErrRecord(exn);
            }
        }

        /// <summary>
        /// Restores the backups, clears the statistics and reports success to listeners. It also
        /// clears isStateAnalyzed, so Improve stays disabled until a new analysis. isStateFinalized
        /// is left unchanged.
        /// </summary>
        private async void tsbUndo_Click(object sender, EventArgs e)
        {
            try
            {
                NastaviStatus(ToolStatus.Running);
                await WaitMng.WaitAsync();

                UndoMng.TryRestoreBackupFiles();
                results.Initialize();
                pgResults.Refresh();
                pbConvergence.Value = 0;

                OnRequestAction(TEventArgs.ReportSuccess());

                isStateAnalyzed = false;
                NastaviStatus(ToolStatus.Ready);
            }
            catch (Exception exn)
            {
                NastaviStatus(ToolStatus.Error);
                Logger.AddErrRecord(exn);
                Logger.AddInfoRecord("Mesh changes undo operation failed.");
            }
        }

        /// <summary>
        /// Called from OnClosingAction while the close is being cancelled. It runs the pt_mppq
        /// helper, updates the session's mx properties, marks the state finalized and then calls
        /// Close again.
        /// </summary>
        private async void FinalizeAndClose()
        {
            PrcMng.ClearFlags();

            try
            {
                // The Running status is set before the first await, so OnClosingAction has already
                // locked the controls by the time the cancelled close returns.
                NastaviStatus(ToolStatus.Running, "Running finalization processes ...");

                PrcMng.Initialize("pt_mppq");
                PrcMng.AddArgument(Ds.Session.SessionDirectory);

                Exception exn = await PrcMng.RunToolAsync();
                Logger.AddRecords(PrcMng.ToolLoggerRecords);

                if (exn != null)
                    throw exn;

                Ds.Session.UpdateMxProperties();
                isStateFinalized = true;

                NastaviStatus(ToolStatus.Finished);
                // This nested close passes, because by now the status is Finished and
                // isStateFinalized is true, so OnClosingAction resets the statics and returns
                // false.
                Close();
            }
            catch (Exception exn)
            {
                // On failure isStateFinalized stays false, so the next close attempt runs the
                // finalization again.
                NastaviStatus(ToolStatus.Error);
                Logger.AddErrRecord(exn);
                Logger.AddInfoRecord("Improve mesh process finalization failed.");
            }
        }

        // Auxiliary methods

        private string ToStr(bool b)
        {
            // Flags are sent to the helper as "1" or "0".
            return b ? "1" : "0";
        }

        private string ToStr(float f)
        {
            return f.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        #endregion

        #region Members

        // Class members

        private ToolResult results;

        // --- Statistic class --- START ---

        private class ToolResult
        {
            // Constants

            private const string catInidata = "A  Initial state";
            /// <summary>
            /// The A, B and C prefixes make the categorized grid, which sorts categories
            /// alphabetically, list them in this order.
            /// </summary>
            private const string catRundata = "B  Improved state";
            private const string catPerformance = "C  Process data";

            // Members 

            private int numActElem = 0;
            /// <summary>
            /// The Ini fields hold the quality before improvement, and minSiq and aveSiq hold it
            /// after.
            /// </summary>
            private float minSiqIni = 0f;
            private float aveSiqIni = 0f;
            private float minSiq = 0f;
            private float aveSiq = 0f;
            private float qualityGain = 0f;
            private int numSuccCycles = 0;
            private int numFailedCycles = 0;

            // Constructors

            public ToolResult()
            { }

            // Initialize results

            public void Initialize()
            {
                // Resets every value to zero, as after an undo.
                numActElem = 0;
                minSiqIni = 0f;
                aveSiqIni = 0f;
                minSiq = 0f;
                aveSiq = 0f;
                qualityGain = 0f;
                numSuccCycles = 0;
                numFailedCycles = 0;
            }

            // Update

            public void UpdateFromAnaPrcMng()
            {
                // After the mesh analysis

                numActElem = PrcMng.GetLogValueInt("NumActElems");
                // The key names must match the names the helper writes to its log.
                minSiqIni = PrcMng.GetLogValueFlt("MinSiqIni");
                aveSiqIni = PrcMng.GetLogValueFlt("AveSiqIni");
                minSiq = 0f;
                aveSiq = 0f;
                qualityGain = 0f;
                numSuccCycles = 0;
                numFailedCycles = 0;
            }

            public void UpdateFromImpPrcMng()
            {
                // After the mesh improvement

                numActElem = PrcMng.GetLogValueInt("NumActElems");
                minSiqIni = PrcMng.GetLogValueFlt("MinSiqIni");
                aveSiqIni = PrcMng.GetLogValueFlt("AveSiqIni");
                minSiq = PrcMng.GetLogValueFlt("MinSiq");
                aveSiq = PrcMng.GetLogValueFlt("AveSiq");
                // The gain is the mean of the minimum gain and the average gain. For example, 0.20
                // to 0.30 gives 0.10 and 0.60 to 0.64 gives 0.04, so the gain is 0.07.
                float minGain = minSiq - minSiqIni;
                float aveGain = aveSiq - aveSiqIni;
                qualityGain = (minGain + aveGain) / 2f;
                numSuccCycles = PrcMng.GetLogValueInt("PassedCycles");
                numFailedCycles = PrcMng.GetLogValueInt("FailedCycles");
            }

            // Index

            public int ConvergenceIndex()
            {
                // Computes 5 + 95·e^(−10·gain), rounded half to even by Convert.ToInt32. A gain of
                // 0 gives 100, a gain of 0.07 gives 52, and larger gains fall toward 5. A bigger
                // improvement therefore gives a shorter bar.
                return System.Convert.ToInt32(5 + 95 * Math.Exp(-10 * qualityGain));
            }

            // Properties

            [System.ComponentModel.Category(catInidata)]
            [System.ComponentModel.Description("Total number of active elements.")]
            [System.ComponentModel.DisplayName("Active elements")]
            public int NumActElem => numActElem;

            /// <summary>
            /// Every property is read-only and exposes a field. The Ini pair and the improved pair
            /// share their display names and differ only in category.
            /// </summary>
            [System.ComponentModel.Category(catInidata)]
            [System.ComponentModel.Description("Minimal SI quality of active elements.")]
            [System.ComponentModel.DisplayName("Minimal SI quality")]
            public float MinSiqIni => minSiqIni;

            [System.ComponentModel.Category(catInidata)]
            [System.ComponentModel.Description("Average SI quality of active elements.")]
            [System.ComponentModel.DisplayName("Average SI quality")]
            public float AveSiqIni => aveSiqIni;

            [System.ComponentModel.Category(catRundata)]
            [System.ComponentModel.Description("Minimal SI quality of active elements.")]
            [System.ComponentModel.DisplayName("Minimal SI quality")]
            public float MinActSiQua => minSiq;

            [System.ComponentModel.Category(catRundata)]
            [System.ComponentModel.Description("Average SI quality of active elements.")]
            [System.ComponentModel.DisplayName("Average SI quality")]
            public float AveActSiQua => aveSiq;

            [System.ComponentModel.Category(catRundata)]
            [System.ComponentModel.Description("A measure of SI quality gain of active elements.")]
            [System.ComponentModel.DisplayName("SI quality gain")]
            public float QualityGain => qualityGain;

            [System.ComponentModel.Category(catPerformance)]
            [System.ComponentModel.Description("Number of successful improvement steps.")]
            [System.ComponentModel.DisplayName("Successful steps")]
            public int NumSuccCycles => numSuccCycles;

            [System.ComponentModel.Category(catPerformance)]
            [System.ComponentModel.Description("Number of failed improvement steps.")]
            [System.ComponentModel.DisplayName("Failed steps")]
            public int NumFailedCycles => numFailedCycles;
        }

        // --- Statistic class --- END ---

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// These controls are created and laid out by InitializeComponent. Several of their
        /// designer values are replaced later in OnLoadSettings.
        /// </summary>
        private StatusStrip statusStripMain;
        private ToolStripStatusLabel labelSign;
        private ToolStripStatusLabel labelMessage;
        private Button btnClose;
        private Button btnHelp;
        private Panel pnlWork;
        private Panel pnlCmd;
        private ZenroNia.CheckBoxEng chbFixShell;
        private ZenroNia.EngSpinFlt spEdgeAngle;
        private Label labelEdgeAngle;
        private ZenroNia.CheckBoxEng chbFixSupported;
        private ZenroNia.CheckBoxEng chbFixLoaded;
        private ZenroNia.ToolStripEng tsMain;
        private ToolStripButton tsbImprove;
        private ZenroNia.EngPropGrid pgResults;
        private ToolStripButton tsbAnalyze;
        private ZenroNia.EngSpinFlt spBadLimit;
        private Label labelQuaThres;
        private Label labelRestrictions;
        private Label labelOperation;
        private RalnoVio.ZenroNia.ColorProgressBar pbConvergence;
        private Label labelImprovement;
        private ZenroNia.EngSpinFlt spIntensity;
        private Label labelStepIntensity;
        private ZenroNia.CheckBoxEng chbFixNonFree;
        private ZenroNia.CheckBoxEng chbRestrictCut;
        private Label label1;
        private ZenroNia.CheckBoxEng chbCutSurface;
        private ToolStripDropDownButton tsbAdditional;
        private ToolStripMenuItem tsbUndo;

        /// <summary>
        /// Disposes the designer component container, if one exists, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout code. The spinner values and the bar value set here are overwritten by
        /// OnLoadSettings when the form loads.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FeaImproveFrm));
            this.statusStripMain = new StatusStrip();
            this.labelSign = new ToolStripStatusLabel();
            this.labelMessage = new ToolStripStatusLabel();
            this.btnClose = new Button();
            this.btnHelp = new Button();
            this.pnlWork = new Panel();
            this.pbConvergence = new RalnoVio.ZenroNia.ColorProgressBar();
            this.pgResults = new ZenroNia.EngPropGrid();
            this.spIntensity = new ZenroNia.EngSpinFlt();
            this.spBadLimit = new ZenroNia.EngSpinFlt();
            this.spEdgeAngle = new ZenroNia.EngSpinFlt();
            this.chbFixSupported = new ZenroNia.CheckBoxEng();
            this.chbFixNonFree = new ZenroNia.CheckBoxEng();
            this.chbFixLoaded = new ZenroNia.CheckBoxEng();
            this.labelImprovement = new Label();
            this.label1 = new Label();
            this.labelRestrictions = new Label();
            this.labelOperation = new Label();
            this.labelStepIntensity = new Label();
            this.labelQuaThres = new Label();
            this.chbCutSurface = new ZenroNia.CheckBoxEng();
            this.chbRestrictCut = new ZenroNia.CheckBoxEng();
            this.chbFixShell = new ZenroNia.CheckBoxEng();
            this.labelEdgeAngle = new Label();
            this.pnlCmd = new Panel();
            this.tsMain = new ZenroNia.ToolStripEng();
            this.tsbAnalyze = new ToolStripButton();
            this.tsbImprove = new ToolStripButton();
            this.tsbAdditional = new ToolStripDropDownButton();
            this.tsbUndo = new ToolStripMenuItem();
            this.statusStripMain.SuspendLayout();
            this.pnlWork.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spIntensity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spBadLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdgeAngle)).BeginInit();
            this.pnlCmd.SuspendLayout();
            this.tsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStripMain
            // 
            this.statusStripMain.Items.AddRange(new ToolStripItem[] {
                this.labelSign,
                this.labelMessage});
            this.statusStripMain.Location = new Point(0, 499);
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
            this.pnlWork.Controls.Add(this.pbConvergence);
            this.pnlWork.Controls.Add(this.pgResults);
            this.pnlWork.Controls.Add(this.spIntensity);
            this.pnlWork.Controls.Add(this.spBadLimit);
            this.pnlWork.Controls.Add(this.spEdgeAngle);
            this.pnlWork.Controls.Add(this.chbFixSupported);
            this.pnlWork.Controls.Add(this.chbFixNonFree);
            this.pnlWork.Controls.Add(this.chbFixLoaded);
            this.pnlWork.Controls.Add(this.labelImprovement);
            this.pnlWork.Controls.Add(this.label1);
            this.pnlWork.Controls.Add(this.labelRestrictions);
            this.pnlWork.Controls.Add(this.labelOperation);
            this.pnlWork.Controls.Add(this.labelStepIntensity);
            this.pnlWork.Controls.Add(this.labelQuaThres);
            this.pnlWork.Controls.Add(this.chbCutSurface);
            this.pnlWork.Controls.Add(this.chbRestrictCut);
            this.pnlWork.Controls.Add(this.chbFixShell);
            this.pnlWork.Controls.Add(this.labelEdgeAngle);
            this.pnlWork.Dock = DockStyle.Fill;
            this.pnlWork.Location = new Point(0, 48);
            this.pnlWork.Name = "pnlWork";
            this.pnlWork.Size = new Size(644, 473);
            this.pnlWork.TabIndex = 2;
            // 
            // pbConvergence
            // 
            this.pbConvergence.BarColor = Color.Aqua;
            this.pbConvergence.BorderColor = Color.Black;
            this.pbConvergence.FillStyle = RalnoVio.ZenroNia.ColorProgressBar.FillStyles.Solid;
            this.pbConvergence.Location = new Point(23, 376);
            this.pbConvergence.Maximum = 100;
            this.pbConvergence.Minimum = 0;
            this.pbConvergence.Name = "pbConvergence";
            this.pbConvergence.Size = new Size(240, 8);
            this.pbConvergence.Step = 5;
            this.pbConvergence.TabIndex = 9;
            this.pbConvergence.TabStop = false;
            this.pbConvergence.Value = 50;
            // 
            // pgResults
            // 
            this.pgResults.DisabledItemForeColor = Color.FromArgb(40, 80, 160);
            this.pgResults.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.pgResults.LineColor = SystemColors.ControlLight;
            this.pgResults.Location = new Point(374, 20);
            this.pgResults.Name = "pgResults";
            this.pgResults.PropertySort = PropertySort.Categorized;
            this.pgResults.Size = new Size(250, 364);
            this.pgResults.TabIndex = 8;
            this.pgResults.TabStop = false;
            this.pgResults.ToolbarVisible = false;
            // 
            // spIntensity
            // 
            this.spIntensity.DecimalPlaces = 2;
            this.spIntensity.DescriptionText = "Process intensity factor defines the extent of changes made by the tool; decrease to make smaller changes.";
            this.spIntensity.Increment = 0.05M;
            this.spIntensity.Location = new Point(263, 69);
            this.spIntensity.Maximum = 1M;
            this.spIntensity.Minimum = 0.05M;
            this.spIntensity.Name = "spIntensity";
            this.spIntensity.Size = new Size(70, 22);
            this.spIntensity.TabIndex = 7;
            this.spIntensity.TextAlign = HorizontalAlignment.Center;
            this.spIntensity.Value = 0.5M;
            this.spIntensity.ValueFlt = 0.5F;
            // 
            // spBadLimit
            // 
            this.spBadLimit.DecimalPlaces = 2;
            this.spBadLimit.DescriptionText = "Element quality threshold; only elements with SI quality below this threshold will be processed.";
            this.spBadLimit.Increment = 0.05M;
            this.spBadLimit.Location = new Point(263, 41);
            this.spBadLimit.Maximum = 1M;
            this.spBadLimit.Name = "spBadLimit";
            this.spBadLimit.Size = new Size(70, 22);
            this.spBadLimit.TabIndex = 7;
            this.spBadLimit.TextAlign = HorizontalAlignment.Center;
            this.spBadLimit.Value = 0.5M;
            this.spBadLimit.ValueFlt = 0.5F;
            // 
            // spEdgeAngle
            // 
            this.spEdgeAngle.DecimalPlaces = 1;
            this.spEdgeAngle.DescriptionText = "Surface edge threshold angle; this angle defines what is considered to be an edge on the surface of the part.";
            this.spEdgeAngle.Increment = 0.1M;
            this.spEdgeAngle.Location = new Point(263, 97);
            this.spEdgeAngle.Maximum = 5M;
            this.spEdgeAngle.Name = "spEdgeAngle";
            this.spEdgeAngle.Size = new Size(70, 22);
            this.spEdgeAngle.TabIndex = 7;
            this.spEdgeAngle.TextAlign = HorizontalAlignment.Center;
            this.spEdgeAngle.Value = 2M;
            this.spEdgeAngle.ValueFlt = 2F;
            // 
            // chbFixSupported
            // 
            this.chbFixSupported.AutoSize = true;
            this.chbFixSupported.Checked = true;
            this.chbFixSupported.CheckState = CheckState.Checked;
            this.chbFixSupported.DescriptionText = "";
            this.chbFixSupported.Location = new Point(23, 262);
            this.chbFixSupported.Name = "chbFixSupported";
            this.chbFixSupported.Size = new Size(224, 17);
            this.chbFixSupported.TabIndex = 6;
            this.chbFixSupported.Text = "Do not move supported surface nodes";
            this.chbFixSupported.UseVisualStyleBackColor = true;
            // 
            // chbFixNonFree
            // 
            this.chbFixNonFree.AutoSize = true;
            this.chbFixNonFree.Checked = true;
            this.chbFixNonFree.CheckState = CheckState.Checked;
            this.chbFixNonFree.DescriptionText = "";
            this.chbFixNonFree.Location = new Point(23, 216);
            this.chbFixNonFree.Name = "chbFixNonFree";
            this.chbFixNonFree.Size = new Size(192, 17);
            this.chbFixNonFree.TabIndex = 6;
            this.chbFixNonFree.Text = "Do not move fixed region nodes";
            this.chbFixNonFree.UseVisualStyleBackColor = true;
            // 
            // chbFixLoaded
            // 
            this.chbFixLoaded.AutoSize = true;
            this.chbFixLoaded.Checked = true;
            this.chbFixLoaded.CheckState = CheckState.Checked;
            this.chbFixLoaded.DescriptionText = "";
            this.chbFixLoaded.Location = new Point(23, 239);
            this.chbFixLoaded.Name = "chbFixLoaded";
            this.chbFixLoaded.Size = new Size(206, 17);
            this.chbFixLoaded.TabIndex = 6;
            this.chbFixLoaded.Text = "Do not move loaded surface nodes";
            this.chbFixLoaded.UseVisualStyleBackColor = true;
            // 
            // labelImprovement
            // 
            this.labelImprovement.AutoSize = true;
            this.labelImprovement.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.labelImprovement.Location = new Point(20, 360);
            this.labelImprovement.Name = "labelImprovement";
            this.labelImprovement.Size = new Size(195, 13);
            this.labelImprovement.TabIndex = 4;
            this.labelImprovement.Text = "Improvement convergence indicator";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new Point(20, 135);
            this.label1.Name = "label1";
            this.label1.Size = new Size(119, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Active region options";
            // 
            // labelRestrictions
            // 
            this.labelRestrictions.AutoSize = true;
            this.labelRestrictions.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.labelRestrictions.Location = new Point(20, 195);
            this.labelRestrictions.Name = "labelRestrictions";
            this.labelRestrictions.Size = new Size(155, 13);
            this.labelRestrictions.TabIndex = 4;
            this.labelRestrictions.Text = "Node movement restrictions";
            // 
            // labelOperation
            // 
            this.labelOperation.AutoSize = true;
            this.labelOperation.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.labelOperation.Location = new Point(20, 20);
            this.labelOperation.Name = "labelOperation";
            this.labelOperation.Size = new Size(120, 13);
            this.labelOperation.TabIndex = 4;
            this.labelOperation.Text = "Operation parameters";
            // 
            // labelStepIntensity
            // 
            this.labelStepIntensity.AutoSize = true;
            this.labelStepIntensity.Location = new Point(20, 71);
            this.labelStepIntensity.Name = "labelStepIntensity";
            this.labelStepIntensity.Size = new Size(125, 13);
            this.labelStepIntensity.TabIndex = 4;
            this.labelStepIntensity.Text = "Process intensity factor";
            // 
            // labelQuaThres
            // 
            this.labelQuaThres.AutoSize = true;
            this.labelQuaThres.Location = new Point(20, 43);
            this.labelQuaThres.Name = "labelQuaThres";
            this.labelQuaThres.Size = new Size(222, 13);
            this.labelQuaThres.TabIndex = 4;
            this.labelQuaThres.Text = "SI quality threshold for element activation";
            // 
            // chbCutSurface
            // 
            this.chbCutSurface.AutoSize = true;
            this.chbCutSurface.DescriptionText = "";
            this.chbCutSurface.Location = new Point(23, 156);
            this.chbCutSurface.Name = "chbCutSurface";
            this.chbCutSurface.Size = new Size(261, 17);
            this.chbCutSurface.TabIndex = 6;
            this.chbCutSurface.Text = "Improve only elements near stripped suirfaces";
            this.chbCutSurface.UseVisualStyleBackColor = true;
            // 
            // chbRestrictCut
            // 
            this.chbRestrictCut.AutoSize = true;
            this.chbRestrictCut.Checked = true;
            this.chbRestrictCut.CheckState = CheckState.Checked;
            this.chbRestrictCut.DescriptionText = "";
            this.chbRestrictCut.Location = new Point(23, 285);
            this.chbRestrictCut.Name = "chbRestrictCut";
            this.chbRestrictCut.Size = new Size(314, 17);
            this.chbRestrictCut.TabIndex = 6;
            this.chbRestrictCut.Text = "Do not move stripped surface nodes in normal direction";
            this.chbRestrictCut.UseVisualStyleBackColor = true;
            // 
            // chbFixShell
            // 
            this.chbFixShell.AutoSize = true;
            this.chbFixShell.DescriptionText = "";
            this.chbFixShell.Location = new Point(23, 308);
            this.chbFixShell.Name = "chbFixShell";
            this.chbFixShell.Size = new Size(188, 17);
            this.chbFixShell.TabIndex = 6;
            this.chbFixShell.Text = "Do not move any surface nodes";
            this.chbFixShell.UseVisualStyleBackColor = true;
            // 
            // labelEdgeAngle
            // 
            this.labelEdgeAngle.AutoSize = true;
            this.labelEdgeAngle.Location = new Point(20, 99);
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
            this.pnlCmd.Location = new Point(0, 451);
            this.pnlCmd.Name = "pnlCmd";
            this.pnlCmd.Size = new Size(644, 48);
            this.pnlCmd.TabIndex = 0;
            // 
            // tsMain
            // 
            this.tsMain.AutoSize = false;
            this.tsMain.BackgroundImage = Properties.Resources.BgToolstrip;
            this.tsMain.GripStyle = ToolStripGripStyle.Hidden;
            this.tsMain.Items.AddRange(new ToolStripItem[] {
                this.tsbAnalyze,
                this.tsbImprove,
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
            // tsbImprove
            // 
            this.tsbImprove.Image = Properties.Resources.ToolsRun;
            this.tsbImprove.ImageScaling = ToolStripItemImageScaling.None;
            this.tsbImprove.ImageTransparentColor = Color.Magenta;
            this.tsbImprove.Margin = new Padding(12, 1, 0, 2);
            this.tsbImprove.Name = "tsbImprove";
            this.tsbImprove.Size = new Size(88, 37);
            this.tsbImprove.Text = " Improve  ";
            this.tsbImprove.ToolTipText = "Refine the elements by edge subdivision";
            this.tsbImprove.Click += new EventHandler(this.tsbImprove_Click);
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
            this.tsbAdditional.Size = new Size(105, 37);
            this.tsbAdditional.Text = "Additional  ";
            // 
            // tsbUndo
            // 
            this.tsbUndo.Margin = new Padding(0, 5, 0, 5);
            this.tsbUndo.Name = "tsbUndo";
            this.tsbUndo.Size = new Size(165, 22);
            this.tsbUndo.Text = "Undo all changes";
            this.tsbUndo.Click += new EventHandler(this.tsbUndo_Click);
            // 
            // FeaImproveFrm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(644, 521);
            this.Controls.Add(this.pnlCmd);
            this.Controls.Add(this.statusStripMain);
            this.Controls.Add(this.pnlWork);
            this.Controls.Add(this.tsMain);
            this.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FeaImproveFrm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Mesh improvement";
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            this.pnlWork.ResumeLayout(false);
            this.pnlWork.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spIntensity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spBadLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdgeAngle)).EndInit();
            this.pnlCmd.ResumeLayout(false);
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region LocalizationEng

        /// <summary>
        /// Sets the English texts for the main labels, buttons and three of the checkboxes;
        /// controls not listed keep their designer text.
        /// </summary>
        private void LocalizeComponentEn()
        {
            labelSign.Text = "Sign";
            labelMessage.Text = "Message";
            btnClose.Text = "Close";
            btnHelp.Text = "Help";

            tsbAnalyze.Text = "Analyze";
            tsbImprove.Text = "Improve";

            this.Text = "Mesh improvement";

            labelOperation.Text = "Operation parameters";
            labelRestrictions.Text = "Node movement restrictions";

            labelQuaThres.Text = "Element quality threshold";
            labelEdgeAngle.Text = "Surface edge threshold angle [degrees]";

            chbFixLoaded.Text = "Do not move loaded surface nodes";
            chbFixSupported.Text = "Do not move supported surface nodes";
            chbFixShell.Text = "Do not move any surface nodes";
        }

        #endregion

        #region LocalizationJp

        /// <summary>
        /// Japanese counterpart applied by LocalizeComponent for index 1. It covers the same
        /// controls, so the other checkboxes and labels stay in English.
        /// </summary>
        private void LocalizeComponentJp()
        {
            labelSign.Text = "符号";
            labelMessage.Text = "メッセージ";
            btnClose.Text = "閉じる";
            btnHelp.Text = "ヘルプ";

            tsbAnalyze.Text = "分析";
            tsbImprove.Text = "改善";

            this.Text = "メッシュを改善";

            labelOperation.Text = "影響パラメータ";
            labelRestrictions.Text = "節点の移動制限";

            labelQuaThres.Text = "要素品質のしきい値";
            labelEdgeAngle.Text = "サーフェスエッジの角度しきい値[度]";

            chbFixLoaded.Text = "荷重サーフェスの節点を移動しない";
            chbFixSupported.Text = "拘束サーフェスの節点を移動しない";
            chbFixShell.Text = "すべてのサーフェスの節点を移動しない";
        }

        #endregion
    }
}
