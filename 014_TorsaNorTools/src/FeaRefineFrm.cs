/*
 * Runs a mesh-refinement dialog over checked material regions of the FEA model: Analyze sends the
 * region to the external helper pt_mppx and shows its edge figures, Refine runs pt_mppx in refine
 * mode followed by pt_mppg and pt_mppq, and Undo restores backup files and analyzes again. Each
 * action builds a command list through PrcMng, awaits the helper, appends its log records to
 * Logger and rethrows any returned exception into the handler's catch. Static fields track the
 * loaded instance and its status for the host's MoveToOrigin and HideToggle calls. NastaviStatus
 * derives every button's enabled state from toolStatus, isStateAnalyzed and the checked regions,
 * so it must run after any of these change. The host hears of redraws and successful mesh changes
 * through RequestAction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TorsaNor.Ds;
using TorsaNor.Gr;
using TorsaNor.Sys;
using TorsaNor.Tools.Properties;
using TorsaNor.Uti;

namespace TorsaNor.Tools
{
    /// <summary>
    /// Mesh refinement of the FEA model: the counterpart of RunRefineFrm at the model stage. The
    /// refine region is given by the checked material regions, as FeaCutFrm selects them; the
    /// helper chain pt_mppx → pt_mppg → pt_mppq and its log figures are those of RunRefineFrm.
    /// </summary>
    public partial class FeaRefineFrm : Form
    {
        /// <summary>
        /// True before the settings are loaded and again after closing.
        /// </summary>
        public static bool IsNull => toolStatus == ToolStatus.Null;

        public static void MoveToOrigin()
        {
            if (toolStatus == ToolStatus.Null) return;
            if (toolFormInstance == null) return;
            toolFormInstance.Location = new Point(0, 0);
        }

        /// <summary>
        /// Only Minimized is tested, so any other window state, Maximized included, goes to
        /// Minimized.
        /// </summary>
        public static void HideToggle()
        {
            if (toolStatus == ToolStatus.Null) return;
            if (toolFormInstance == null) return;
            if (toolFormInstance.WindowState == FormWindowState.Minimized)
            {
                toolFormInstance.WindowState = FormWindowState.Normal;
            }
            else
            {
                toolFormInstance.WindowState = FormWindowState.Minimized;
            }
        }

        /// <summary>
        /// Running makes OnClosingAction cancel the close and disables the work panel, toolbar
        /// actions and Close; Error only changes the status line.
        /// </summary>
        enum ToolStatus
        {
            Null,
            Ready,
            Running,
            Error,
        }

        /// <summary>
        /// Static, so shared by every instance; a second loaded form overwrites toolFormInstance,
        /// and closing either one sets both statics back to Null.
        /// </summary>
        private static ToolStatus toolStatus = ToolStatus.Null;
        private static Form toolFormInstance = null;
        private static string toolName = "FeaRefineFrm";

        /// <summary>
        /// The figures of RunRefineFrm, read from the same pt_mppx log keys.
        /// </summary>
        private RunRefineFrm.RefineResult results;
        /// <summary>
        /// Set only by a successful Analyze and cleared at load and on any region change; it gates
        /// Refine and the edge-limit controls, while Refine and Undo leave it as it is.
        /// </summary>
        private bool isStateAnalyzed;

        public event EventHandler<TEventArgs> RequestAction;
        protected virtual void OnRequestAction(TEventArgs e)
        {
            RequestAction?.Invoke(this, e);
        }

        /// <summary>
        /// These flags start true for each instance and, once cleared, stay false until the dialog
        /// is closed.
        /// </summary>
        bool undoCheckNeeded = true;
        bool clearCheckNeeded = true;

        public FeaRefineFrm()
        {
            this.InitializeComponent();
            this.LocalizeComponent();
            this.Load += this.thisForm_Load;
        }

        void thisForm_Load(object sender, EventArgs e)
        {
            toolFormInstance = this;

            // The stored position and the form size go to Sistem.TotalScreenWinLocation, which
            // gives the location used.
            Point location = Config.ToolWindowPosition(toolName);
            Location = Sistem.TotalScreenWinLocation(location.X, location.Y, Width, Height);

            // LocationChanged is hooked only after the restored location is set, so that first
            // placement is not written back to Config.
            this.FormClosing += this.thisForm_FormClosing;
            this.FormClosed += this.thisForm_FormClosed;
            this.LocationChanged += this.thisForm_LocationChanged;

            this.OnLoadSettings();
        }

        void thisForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = this.OnClosingAction();
        }

        void thisForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            GC.Collect();
        }

        void thisForm_LocationChanged(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Normal)
            {
                Config.SetToolWindowPosition(toolName, Location.X, Location.Y);
            }
        }

        private void LocalizeComponent()
        {
            if (Config.UiLocalizationIndex == 1) LocalizeComponentJp();
        }

        private void UndoCheckAndSet()
        {
            // Backups are made once per dialog instance, before the first refinement.
            if (undoCheckNeeded)
            {
                undoCheckNeeded = false;
                // The folders must be set before CheckCreateBackupFiles, which works with the
                // "mx.*;mxm.*" file pattern.
                UndoMng.SetFolders(Session.SessionDirectory, Session.TemporaryDirectory);
                UndoMng.CheckCreateBackupFiles("mx.*;mxm.*");
            }
        }

        private void ClearCheckAndSet()
        {
            if (clearCheckNeeded)
            {
                clearCheckNeeded = false;
                // Runs once, after the backups are made, so the files already saved are the ones
                // Undo restores.
                Session.ClearMxpqr();
                GEngine.Clear();
            }
        }

        private void OnLoadSettings()
        {
            Session.DsShrani();
            isStateAnalyzed = false;
            UndoMng.Startup();
            PrcMng.Startup(Global.ApplicationHelperExecutableFolder);
            PrcMng.SetWorkFolder(Session.SessionDirectory);

            // One unchecked item per material row, in row order.
            foreach (var row in Session.DsMain.Materials)
            {
                chbMaterials.Items.Add(Session.DsMain.IdKeyIme(row), false);
            }
            chbMaterials.UpdateFlags(-1);
            // The handler is hooked after the items are filled, so filling the list fires no
            // redraws.
            chbMaterials.CheckedStateChanged += this.chbMaterials_CheckedStateChanged;

            results = new RunRefineFrm.RefineResult();
            // Leaves 90 pixels on the right for the value column.
            pgResults.MoveSplitterTo(pgResults.Width - 90);
            pgResults.SelectedObject = results;

            spLowEdgeLim.ValueFormat = "G4";
            // The limit stays at zero until NastaviKontrole sets a range from analysis figures.
            spLowEdgeLim.LowLimit = 0f;

            // Ready must be set first, since TryDrawObject returns at once while the status is
            // Null.
            NastaviStatus(ToolStatus.Ready);
            TryDrawObject();
        }

        private bool OnClosingAction()
        {
            // While a helper runs the close is cancelled; otherwise the statics are cleared and
            // the backup files are deleted.
            if (toolStatus == ToolStatus.Running) return true;
            toolStatus = ToolStatus.Null;
            toolFormInstance = null;
            UndoMng.TryDeleteBackupFiles();

            return false;
        }

        void chbMaterials_CheckedStateChanged(object sender, EventArgs e)
        {
            // A new region invalidates the edge figures, so Analyze must run again before Refine.
            isStateAnalyzed = false;
            TryDrawObject();
        }

        private void NastaviStatus(ToolStatus status)
        {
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
            else if (toolStatus == ToolStatus.Error)
            {
                Cursor = Cursors.Default;
                labelSign.Image = Resources.StatusToolError;
                labelMessage.Text = "Errors were encountered. See the logger for details.";
            }

            // With a region checked but not analyzed, only Analyze (and Undo if a backup exists)
            // is enabled; after analysis Analyze stays off until the region changes, and Refine
            // stays on.
            var isRunning = toolStatus == ToolStatus.Running;
            bool haveRegion = chbMaterials.ListCheckFlags != 0;

            pnlWork.Enabled = !isRunning;
            spLowEdgeLim.Enabled = isStateAnalyzed;
            pgResults.Enabled = isStateAnalyzed;
            tsbAnalyze.Enabled = !isRunning && haveRegion && !isStateAnalyzed;
            tsbRefine.Enabled = !isRunning && isStateAnalyzed;
            tsbUndo.Enabled = !isRunning && UndoMng.IsBackupAvailable;
            btnClose.Enabled = !isRunning;
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            var hlp = new DDlgViewFrm(toolName);
            hlp.Show(this);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The handler is async void, so every failure must be caught here; this analysis sends
        /// only the region commands, with no OperationMode.
        /// </summary>
        private async void tsbAnalyze_Click(object sender, EventArgs e)
        {
            try
            {
                NastaviStatus(ToolStatus.Running);
                PrcMng.Initialize("pt_mppx");
                PrcMng.AddArgument(Session.SessionDirectory);
                AddRegionCmd();
                PrcMng.WriteCmdListToFile();

                // RunToolAsync returns an exception instead of throwing, so the helper's log is
                // added first and kept even when the run failed.
                Exception ex = await PrcMng.RunToolAsync();
                Logger.AddRecords(PrcMng.ToolLoggerRecords);
                if (ex != null) throw ex;

                results.UpdateFromPrcMng();
                pgResults.Refresh();
                NastaviKontrole();
                // Set before NastaviStatus so that call enables Refine and the edge-limit
                // controls.
                isStateAnalyzed = true;
                NastaviStatus(ToolStatus.Ready);
            }
            catch (Exception ex)
            {
                NastaviStatus(ToolStatus.Error);
                Logger.AddErrRecord(ex);
                Logger.AddInfoRecord("Mesh analysis failed.");
            }
        }

        private async void tsbRefine_Click(object sender, EventArgs e)
        {
            try
            {
                NastaviStatus(ToolStatus.Running);
                await WaitMng.WaitAsync();
                // Backups are taken before the session data is cleared and before any helper
                // writes new mesh files.
                UndoCheckAndSet();
                ClearCheckAndSet();

                PrcMng.Initialize("pt_mppx");
                PrcMng.AddArgument(Session.SessionDirectory);
                PrcMng.AddToCmdList("Set.OperationMode=1");     // refine
                AddRegionCmd();
                // Invariant culture keeps the decimal point as "." whatever the UI locale, so 0.25
                // is sent as "0.25" and not "0,25".
                PrcMng.AddToCmdList("Set.LowEdgeLimit=" + spLowEdgeLim.ValueFlt.ToString(System.Globalization.CultureInfo.InvariantCulture));
                PrcMng.AddToCmdList("Set.NumSessionLCases=" + Session.DsLCasesCount());
                PrcMng.WriteCmdListToFile();

                Exception ex = await PrcMng.RunToolAsync();
                Logger.AddRecords(PrcMng.ToolLoggerRecords);
                if (ex != null) throw ex;

                // The refine run's own figures replace the analysis ones, and the edge-limit range
                // is set again from them.
                results.UpdateFromPrcMng();
                pgResults.Refresh();
                NastaviKontrole();

                // pt_mppg and then pt_mppq run only when each step before them succeeded; any
                // failure goes to the catch below.
                PrcMng.Initialize("pt_mppg");
                PrcMng.AddArgument(Session.SessionDirectory);
                ex = await PrcMng.RunToolAsync();
                Logger.AddRecords(PrcMng.ToolLoggerRecords);
                if (ex != null) throw ex;

                PrcMng.Initialize("pt_mppq");
                PrcMng.AddArgument(Session.SessionDirectory);
                ex = await PrcMng.RunToolAsync();
                Logger.AddRecords(PrcMng.ToolLoggerRecords);
                if (ex != null) throw ex;
                Session.UpdateMxProperties();

                OnRequestAction(TEventArgs.ReportSuccess());
                NastaviStatus(ToolStatus.Ready);
            }
            catch (Exception ex)
            {
                // Any failed step in the chain shows a warning and then calls the Undo handler
                // directly, without awaiting it; the resulting status is whatever that undo run
                // reaches.
                MessageBox.Show(
                    "Refinement process has failed. The FEA model needs to be restored." + Environment.NewLine
                    + ex.Message, "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tsbUndo_Click(this, EventArgs.Empty);
            }
        }

        private async void tsbUndo_Click(object sender, EventArgs e)
        {
            try
            {
                NastaviStatus(ToolStatus.Running);

                await WaitMng.WaitAsync();
                // After the backup files are restored, the analysis is run again so the figures
                // and edge limits describe the restored mesh.
                UndoMng.TryRestoreBackupFiles();

                PrcMng.Initialize("pt_mppx");
                PrcMng.AddArgument(Session.SessionDirectory);
                AddRegionCmd();
                PrcMng.WriteCmdListToFile();

                Exception ex = await PrcMng.RunToolAsync();
                Logger.AddRecords(PrcMng.ToolLoggerRecords);
                if (ex != null) throw ex;

                results.UpdateFromPrcMng();
                pgResults.Refresh();
                NastaviKontrole();
                // After a successful restore the session's mx properties are updated and the host
                // is told of the change, as after a refinement.
                Session.UpdateMxProperties();

                OnRequestAction(TEventArgs.ReportSuccess());
                NastaviStatus(ToolStatus.Ready);
            }
            catch (Exception ex)
            {
                NastaviStatus(ToolStatus.Error);
                Logger.AddErrRecord(ex);
                Logger.AddInfoRecord("Mesh changes undo operation failed.");
            }
        }

        /// <summary>
        /// The refine region: selection mode 1, the checked material regions.
        /// </summary>
        private void AddRegionCmd()
        {
            PrcMng.AddToCmdList("Set.SelectionMode=1");
            // The checked items are sent as the single number from ListCheckFlags.
            PrcMng.AddToCmdList("Set.MatRegFlags=" + chbMaterials.ListCheckFlags.ToString());
        }

        /// <summary>
        /// The edge-limit range from the figures, as RunRefineFrm sets it.
        /// </summary>
        private void NastaviKontrole()
        {
            // With figures min 0.2 and max 1.0, the range becomes 0.1 to 1.0, the step 0.04 and
            // the value 0.6.
            spLowEdgeLim.LowLimit = results.MinEdgeLength / 2f;
            spLowEdgeLim.UppLimit = results.MaxEdgeLength;
            spLowEdgeLim.IncrementFlt = (results.MaxEdgeLength - results.MinEdgeLength) / 20f;
            spLowEdgeLim.ValueFlt = (results.MinEdgeLength + results.MaxEdgeLength) / 2f;
        }

        private void TryDrawObject()
        {
            // Returns while the settings are not yet loaded or after closing.
            if (toolStatus == ToolStatus.Null) return;

            try
            {
                // The draw request carries the checked-region flags; an exception from the host's
                // handler is logged and shown as Error, while success sets Ready, even over an
                // earlier Error.
                var args = TEventArgs.UpdateDrawNeeded(null);
                args.CommandMFlags = chbMaterials.ListCheckFlags;

                OnRequestAction(args);
                NastaviStatus(ToolStatus.Ready);
            }
            catch (Exception ex)
            {
                Logger.AddErrRecord(ex);
                NastaviStatus(ToolStatus.Error);
            }
        }

        void LocalizeComponentJp()
        {
            // Applied from the constructor only when the UI localization index is 1.
            labelSign.Text = "符号";
            labelMessage.Text = "メッセージ";
            btnClose.Text = "閉じる";

            label1.Text = "リファインする材料領域";
            label4.Text = "エッジ細分化";
            btnHelp.Text = "ヘルプ";

            labelElemGeo.Text = "リファイン領域メッシュのデータ";

            tsbAnalyze.Text = "分析";
            tsbRefine.Text = "リファイン";
            tsbAdditional.Text = "追加";
            tsbUndo.Text = "最新リファインのアンドゥ";

            this.Text = "メッシュリファイン";
        }
    }
}
