/*
 * Runs the mesh refinement tool window, whose actions each drive one or more external helpers
 * through PrcMng. Every action builds a command list, awaits the helper, appends its logger
 * records, copies the logged edge values into RefineResult for the property grid, and re-ranges
 * the edge-limit spinner from those values. A successful Analyze sets isStateAnalyzed, which
 * NastaviStatus uses to enable Refine and the parameter groups. Refine runs three helpers in a row
 * and falls back to Undo on any failure, and Undo restores backup files and re-analyzes. Static
 * fields record the open window and its status, so static callers act only while it is loaded.
 */
using TorsaNor.Ds;
using TorsaNor.Gr;
using TorsaNor.Sys;
using TorsaNor.Tools.Properties;
using TorsaNor.Uti;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace TorsaNor.Tools
{
    public partial class RunRefineFrm : Form
    {
        // ========================================= start of inner class

        internal class RefineResult
        {
            /// <summary>
            /// The "A"/"B" prefixes set the order of the groups, because the grid is set to
            /// Categorized and sorts category names alphabetically.
            /// </summary>
            private const string catEdges = "A  Element edge lengths";
            private const string catRefinement = "B  Refinement step data";
            private float minEdgeLen;
            private float maxEdgeLen;
            private float aveEdgeLen;
            private int numEdgeDivisions;

            /// <summary>
            /// All values start at zero, so the grid shows zeros until the first helper run.
            /// </summary>
            public RefineResult()
            {
                minEdgeLen = 0f;
                maxEdgeLen = 0f;
                aveEdgeLen = 0f;
                numEdgeDivisions = 0;
            }

            /// <summary>
            /// Reads the values logged by the most recent helper run, so it must follow a completed
            /// RunToolAsync or it shows stale data. The keys must match the names the helper logs.
            /// </summary>
            public void UpdateFromPrcMng()
            {
                minEdgeLen = PrcMng.GetLogValueFlt("MinEdgeLength");
                maxEdgeLen = PrcMng.GetLogValueFlt("MaxEdgeLength");
                aveEdgeLen = PrcMng.GetLogValueFlt("AveEdgeLength");
                numEdgeDivisions = PrcMng.GetLogValueInt("TotalDivCount");
            }

            // ------------------------------ properties

            [Category(catEdges)]
            [Description("Minimal element edge length within the refine region.")]
            [DisplayName("Minimal")]
            public float MinEdgeLength => minEdgeLen;

            [Category(catEdges)]
            [Description("Maximal element edge length within the refine region.")]
            [DisplayName("Maximal")]
            public float MaxEdgeLength => maxEdgeLen;

            [Category(catEdges)]
            [Description("Average element edge length within the refine region.")]
            [DisplayName("Average")]
            public float AveEdgeLength => aveEdgeLen;

            /// <summary>
            /// Holds whatever the last run logged under TotalDivCount, including after an
            /// analyze-only run.
            /// </summary>
            [Category(catRefinement)]
            [Description("Number of subdivided element edges in the last refinement step.")]
            [DisplayName("Edge divisions")]
            public int NumEdgeDivisions => numEdgeDivisions;
        }
        
        // ========================================= end of inner class

        private enum ToolStatus
        {
            /// <summary>
            /// Null means no live window and is what IsNull tests; every other value comes from
            /// NastaviStatus.
            /// </summary>
            Null = 0,
            Ready = 1,
            Running = 2,
            Warning = 3,
            Error = 4,
            Finished = 5,
            Aborting = 6,
        }


        /// <summary>
        /// Static, so it outlives the form. OnClosingAction resets it to Null, which lets IsNull
        /// report true again.
        /// </summary>
        private static ToolStatus toolStatus = ToolStatus.Null;
        /// <summary>
        /// Set in the Load handler and cleared on close; the static helpers below reach the window
        /// only through this field.
        /// </summary>
        private static RunRefineFrm toolFormInstance = null;
        /// <summary>
        /// Used as the key for the saved window position and for the help topic.
        /// </summary>
        private static string toolName = "RunRefineFrm";        
        /// <summary>
        /// True only after a successful analyze or undo run. It decides whether Analyze or Refine
        /// is enabled and whether the parameter groups can be edited.
        /// </summary>
        private bool isStateAnalyzed;
        private RefineResult results;


        /// <summary> Indicator of the tool window existence. Cannot create if not NULL. </summary>
        public static bool IsNull => toolStatus == ToolStatus.Null;

        /// <summary>
        /// Both guards are needed because status stays Null until OnLoadSettings sets Ready, so
        /// calls made before Load finishes do nothing.
        /// </summary>
        public static void MoveToOrigin()
        {
            if (toolStatus == ToolStatus.Null) return;
            if (toolFormInstance == null) return;

            toolFormInstance.Location = new Point(0, 0);
        }

        /// <summary>
        /// With the maximize box off, the window toggles between Minimized and Normal; any other
        /// state is treated as not minimized and gets minimized.
        /// </summary>
        public static void HideToggle()
        {
            if (toolStatus == ToolStatus.Null) return;
            if (toolFormInstance == null) return;

            if (toolFormInstance.WindowState == FormWindowState.Minimized)
            { toolFormInstance.WindowState = FormWindowState.Normal; }
            else
            { toolFormInstance.WindowState = FormWindowState.Minimized; }
        }   

        /// <summary>
        /// Raised to the host for the design-analysis request and for reporting a successful refine
        /// or undo.
        /// </summary>
        public event EventHandler<TEventArgs> RequestAction;
        protected virtual void OnRequestAction(TEventArgs e)
        {
            RequestAction?.Invoke(this, e);
        }

        // ========================================= ctor, event handlers etc.

        // flags -----------
        bool undoCheckNeeded = true;
        /// <summary>
        /// Both flags are cleared on first use, so undo folder set-up and session clearing run only
        /// on the first refine of each form instance.
        /// </summary>
        bool clearCheckNeeded = true;

        /// <summary> Constructor. </summary>
        public RunRefineFrm()
        {
            // Localization must follow InitializeComponent because it overwrites texts of controls
            // created there.
            InitializeComponent();
            LocalizeComponent();
            Load += thisForm_Load;
        }

        /// <summary> Loading positions the tool window and applies the settings. </summary>
        private void thisForm_Load(object sender, EventArgs e)
        {
            // The instance is registered on Load, not in the constructor, so static helpers cannot
            // move a window that is not shown yet.
            toolFormInstance = this;
            Point desiredRef = Config.ToolWindowPosition(toolName);
            // The stored position is adjusted for the form's size by TotalScreenWinLocation before
            // it is applied.
            Location = Sistem.TotalScreenWinLocation(desiredRef.X, desiredRef.Y, Width, Height);

            // These handlers are attached after the initial Location is set, so the placement
            // itself does not write back to the config.
            FormClosing += thisForm_FormClosing;
            FormClosed += thisForm_FormClosed;
            LocationChanged += thisForm_LocationChanged;

            OnLoadSettings();
        }

        /// <summary> Closing must not interrupt the computation process. </summary>
        private void thisForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Setting Cancel keeps the window open while a helper is running.
            e.Cancel = OnClosingAction();
        }

        /// <summary> Release memory after closing. </summary>
        private void thisForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            System.GC.Collect();
        }

        /// <summary> Remember form location. </summary>
        private void thisForm_LocationChanged(object sender, EventArgs e)
        {
            // Only the Normal state is saved, so a minimized window's off-screen coordinates are
            // never stored.
            if (WindowState == FormWindowState.Normal)
            { Config.SetToolWindowPosition(toolName, Location.X, Location.Y); }
        }

        /// <summary> Applies the UI texts of the configured language. </summary>
        private void LocalizeComponent()
        {
            // Index 1 selects Japanese; any other index keeps the English designer texts. Status
            // messages set later by NastaviStatus stay English either way.
            switch (Config.UiLocalizationIndex)
            {
                case 1:
                    LocalizeComponentJp();
                    break;
                default:
                    break;
            }
        }

        /// <summary> Japanese UI texts. </summary>
        private void LocalizeComponentJp()
        {
            labelSign.Text = "符号";
            labelMessage.Text = "メッセージ";
            btnClose.Text = "閉じる";
            label2.Text = "モデル増分制限[ % ]";
            label3.Text = "ソルバーRAM推定値";
            btnHelp.Text = "ヘルプ";
            label4.Text = "エッジ細分化";
            labelElemGeo.Text = "リファイン領域メッシュのデータ";
            label5.Text = "リファイン領域のバンド幅";
            rbCutShell.Text = "切除メッシュサーフェスのリファイン";
            rbMaterialVoid.Text = "材料が無効となる境界部のリファイン";
            gbLimits.Text = "モデルサイズ制限";
            gbParams.Text = "リファインパラメータ";
            tsbAnalyze.Text = "分析";
            tsbRefine.Text = "リファイン";
            tsbAdditional.Text = "追加";
            tsbAdditional.ToolTipText = "追加のオプションとコマンド";
            tsbUndo.Text = "最新リファインのアンドゥ";
            tsbCurrentDesign.Text = "現行のデザイン...";
            Text = "サーフェスに沿ったメッシュリファイン";
        }

        /// <summary> Set up the undo data folders. Create backup files if specified. </summary>
        private void UndoCheckAndSet()
        {
            if (undoCheckNeeded)
            {
                undoCheckNeeded = false;
                UndoMng.SetFolders(Session.SessionDirectory, Session.TemporaryDirectory);
                // Backups are requested only for files matching these two patterns.
                UndoMng.CheckCreateBackupFiles("mx.*;mxm.*");
            }
        }

        /// <summary> Clear the session's mxpqr data and the graphics engine. </summary>
        private void ClearCheckAndSet()
        {
            if (clearCheckNeeded)
            {
                clearCheckNeeded = false;
                Session.ClearMxpqr();
                GEngine.Clear();
            }
        }

        /// <summary> All items dependent upon loading the app. data files. </summary>
        private void OnLoadSettings()
        {
            // Runs before the undo and process managers start.
            Session.DsShrani();
            isStateAnalyzed = false;
            UndoMng.Startup();
            // The helper folder and work folder must be set before any PrcMng run in the click
            // handlers.
            PrcMng.Startup(Global.ApplicationHelperExecutableFolder);
            PrcMng.SetWorkFolder(Session.SessionDirectory);

            results = new RefineResult();
            // Leaves a 90-pixel value column on the right of the grid.
            pgResults.MoveSplitterTo(pgResults.Width - 90);
            pgResults.SelectedObject = results;

            // default settings ---------------

            // radio buttons
            rbCutShell.Checked = true;

            // setting initial control values
            spLowEdgeLim.DecimalPlaces = 4;
            // These override the designer's two decimal places and zero value with four places and
            // general format.
            spLowEdgeLim.ValueFormat = "G4";
            spLowEdgeLim.LowLimit = 0f;

            // The bandwidth is limited to 0–10 element layers and defaults to 1.
            spBandwidth.LowLimit = 0;
            spBandwidth.UppLimit = 10;
            spBandwidth.Increment = 1;
            spBandwidth.Value = 1;

            // Zero means no size limit; 50 is the spinner step.
            spMaxIncrease.LowLimit = 0;
            spMaxIncrease.Increment = 50;
            spMaxIncrease.Value = 0;
            // Called directly because the handler is not attached yet, so the RAM label matches
            // the initial value of 0 and shows "unlimited".
            spMaxNumNodes_ValueChanged(null, EventArgs.Empty);

            // handlers
            rbMaterialVoid.CheckedChanged += rbMaterialVoid_CheckedChanged;
            // Handlers are attached only after the defaults are set, so checking rbCutShell above
            // does not trigger a reset.
            rbCutShell.CheckedChanged += rbCutShell_CheckedChanged;
            spMaxIncrease.ValueChanged += spMaxNumNodes_ValueChanged;

            // With isStateAnalyzed false, Ready leaves only Analyze, Undo (if backups exist) and
            // the menu enabled.
            NastaviStatus(ToolStatus.Ready);
        }

        /// <summary> On user's request to close the main app window. Interrupt can occur if a process is pending. </summary>
        private bool OnClosingAction()
        {
            // Only Running blocks the close; every other status lets the window close.
            if (toolStatus == ToolStatus.Running) return true;

            // Resetting the static fields lets IsNull report true again.
            toolStatus = ToolStatus.Null;
            toolFormInstance = null;

            UndoMng.TryDeleteBackupFiles();

            return false;  // close allowed
        }

        /// <summary> Reset the analysis state when the radio button was toggled. </summary>
        private void rbMaterialVoid_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling fires CheckedChanged on both buttons, and this check lets only the newly
            // checked one reset the state. NastaviStatus is re-run with the unchanged status just
            // to refresh which controls are enabled.
            if (rbMaterialVoid.Checked)
            {
                isStateAnalyzed = false;
                NastaviStatus(toolStatus);
            }
        }

        /// <summary> Reset the analysis state when the radio button was toggled. </summary>
        private void rbCutShell_CheckedChanged(object sender, EventArgs e)
        {
            if (rbCutShell.Checked)
            {
                isStateAnalyzed = false;
                NastaviStatus(toolStatus);
            }
        }

        /// <summary> Max increase modified. </summary>
        private void spMaxNumNodes_ValueChanged(object sender, EventArgs e)
        {
            double ram;
            // Zero or below shows "unlimited" instead of an estimate.
            if (spMaxIncrease.Value > 0)
            {
                ram = NeededRam();
                txtSolverRam.Text = ram.ToString("#0.0") + " GB";
            }
            else
            {
                txtSolverRam.Text = "unlimited";
            }
        }

        /// <summary> Estimated RAM size in gigabytes. </summary>
        private double NeededRam()
        {
            // The node count is scaled by the allowed increase. For example, 100,000 nodes at 100
            // % give 200,000 nodes, and 3.157e-06 × 200000^1.139 ≈ 3.44, shown as "3.4 GB".
            double solv_n = Session.NumNodes * (100.0 + spMaxIncrease.ValueInt) / 100.0;
            double solv_ram = 3.157e-06 * Math.Pow(solv_n, 1.139);
            // Small models are shown as at least 0.1 GB.
            return Math.Max(0.1, solv_ram);
        }

        // ..................................... status

        /// <summary> Sets the tool`s status. </summary>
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
                labelMessage.Text = "Success";
            }
            else if (toolStatus == ToolStatus.Aborting)
            {
                Cursor = Cursors.AppStarting;
                labelSign.Image = Resources.StatusToolPendingQuit;
                labelMessage.Text = "Abort request pending ...";
            }

            // parameters of middle panel content
            bool b;
            ToolStatus s = toolStatus;
            // The flag is true while a helper is running or an abort is pending, and every input
            // is disabled then.
            b = (s == ToolStatus.Running) | (s == ToolStatus.Aborting);
            pnlWork.Enabled = !b;
            // The parameter and limit groups open only once the region has been analyzed.
            gbParams.Enabled = !(b || (!isStateAnalyzed));
            gbLimits.Enabled = !(b || (!isStateAnalyzed));
            pgResults.Enabled = isStateAnalyzed;
            rbMaterialVoid.Enabled = !b;
            rbCutShell.Enabled = !b;
            // Exactly one of Analyze and Refine is enabled when idle, depending on
            // isStateAnalyzed.
            tsbAnalyze.Enabled = (!b) && (!isStateAnalyzed);
            tsbRefine.Enabled = (!b) && isStateAnalyzed;
            // Undo also needs backup files to exist.
            tsbUndo.Enabled = (!b) && UndoMng.IsBackupAvailable;
            tsbCurrentDesign.Enabled = !b;
            btnClose.Enabled = !b;
        }

        // ..................................... main interface buttons

        /// <summary> Show the help topic of this tool. </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            DDlgViewFrm frm = new DDlgViewFrm(toolName);
            // Opens the help viewer as an owned, modeless window.
            frm.Show(this);
        }

        /// <summary> Cancel. </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }


        // ..................................... menu additional

        /// <summary> Menu: Current design. </summary>
        private void tsbCurrentDesign_Click(object sender, EventArgs e)
        {
            OnRequestAction(TEventArgs.DesignAna());
        }

        // ..................................... ribbon tool strip

        /// <summary> Analyze. </summary>
        private async void tsbAnalyze_Click(object sender, EventArgs e)
        {
            try
            {
                NastaviStatus(ToolStatus.Running);
                // Unlike the refine run, this command list sends no OperationMode line, only the
                // mode and bandwidth.
                PrcMng.Initialize("pt_mppx");
                PrcMng.AddArgument(Session.SessionDirectory);
                PrcMng.AddToCmdList("Set.SelectionMode=" + RefineMode());
                PrcMng.AddToCmdList("Set.RegBandWidth=" + spBandwidth.ValueInt.ToString());
                PrcMng.WriteCmdListToFile();

                // Awaiting keeps the UI thread responsive. Logger records are appended before
                // rethrowing, so the helper's own messages are kept even when the run fails.
                Exception ex = await PrcMng.RunToolAsync();
                Logger.AddRecords(PrcMng.ToolLoggerRecords);
                if (ex != null) throw ex;

                results.UpdateFromPrcMng();
                pgResults.Refresh();
                // The spinner is re-ranged from the fresh results before the analyzed flag is set.
                // The flag is set before NastaviStatus so Refine gets enabled.
                NastaviKontrole();
                isStateAnalyzed = true;
                NastaviStatus(ToolStatus.Ready);
            }
            catch (Exception ex)
            {
                // isStateAnalyzed is left unchanged on failure.
                NastaviStatus(ToolStatus.Error);
                Logger.AddErrRecord(ex);
                Logger.AddInfoRecord("Mesh analysis failed.");
            }
        }

        /// <summary> Refine. </summary>
        private async void tsbRefine_Click(object sender, EventArgs e)
        {
            try
            {
                NastaviStatus(ToolStatus.Running);

                // undo support and limitation assurance, and cache assurance --
                await WaitMng.WaitAsync();
                UndoCheckAndSet();
                ClearCheckAndSet();

                // process pt_mppx ------------
                PrcMng.Initialize("pt_mppx");
                PrcMng.AddArgument(Session.SessionDirectory);
                PrcMng.AddToCmdList("Set.OperationMode=1");     // refine
                PrcMng.AddToCmdList("Set.SelectionMode=" + RefineMode());
                PrcMng.AddToCmdList("Set.RegBandWidth=" + spBandwidth.ValueInt.ToString());
                PrcMng.AddToCmdList("Set.MaxIncrease=" + spMaxIncrease.ValueInt.ToString());
                // Invariant culture keeps a dot as the decimal mark, so 0.25 is never written as
                // "0,25" under another locale.
                PrcMng.AddToCmdList("Set.LowEdgeLimit=" + spLowEdgeLim.ValueFlt.ToString(System.Globalization.CultureInfo.InvariantCulture));
                PrcMng.AddToCmdList("Set.NumSessionLCases=" + Session.DsLCasesCount());
                PrcMng.WriteCmdListToFile();

                Exception ex = await PrcMng.RunToolAsync();
                Logger.AddRecords(PrcMng.ToolLoggerRecords);
                if (ex != null) throw ex;

                results.UpdateFromPrcMng();
                pgResults.Refresh();
                // Re-ranging after the refine readies the spinner for a second refinement step.
                NastaviKontrole();

                // process pt_mppg ------------
                PrcMng.Initialize("pt_mppg");
                PrcMng.AddArgument(Session.SessionDirectory);
                ex = await PrcMng.RunToolAsync();
                Logger.AddRecords(PrcMng.ToolLoggerRecords);
                if (ex != null) throw ex;

                // process pt_mppq ------------
                PrcMng.Initialize("pt_mppq");
                PrcMng.AddArgument(Session.SessionDirectory);
                ex = await PrcMng.RunToolAsync();
                Logger.AddRecords(PrcMng.ToolLoggerRecords);
                if (ex != null) throw ex;
                // Session properties are refreshed only after all three helpers finish.
                Session.UpdateMxProperties();            // all done

                OnRequestAction(TEventArgs.ReportSuccess());
                NastaviStatus(ToolStatus.Ready);
            }
            catch (ExceptionAbort ex)
            {
                MessageBox.Show(
                    "Refinement process was aborted. The FEA model needs to be restored." + Environment.NewLine
                    + ex.Message, "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The undo handler restores the backups and sets the final status, either Ready or
                // Error.
                tsbUndo_Click(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "Refinement process has failed. The FEA model needs to be restored." + Environment.NewLine
                    + ex.Message, "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The same recovery path as for an abort.
                tsbUndo_Click(this, EventArgs.Empty);
            }
        }

        /// <summary> Undo. </summary>
        private async void tsbUndo_Click(object sender, EventArgs e)
        {
            try
            {
                NastaviStatus(ToolStatus.Running);

                await WaitMng.WaitAsync();
                // Backups are restored first, then the region is re-analyzed with the current mode
                // and bandwidth so the grid matches the restored mesh.
                UndoMng.TryRestoreBackupFiles();

                // process pt_mppx -------------
                PrcMng.Initialize("pt_mppx");
                PrcMng.AddArgument(Session.SessionDirectory);
                PrcMng.AddToCmdList("Set.SelectionMode=" + RefineMode());
                PrcMng.AddToCmdList("Set.RegBandWidth=" + spBandwidth.ValueInt.ToString());
                PrcMng.WriteCmdListToFile();

                Exception ex = await PrcMng.RunToolAsync();
                Logger.AddRecords(PrcMng.ToolLoggerRecords);
                if (ex != null) throw ex;

                results.UpdateFromPrcMng();
                pgResults.Refresh();
                NastaviKontrole();
                Session.UpdateMxProperties();            // all done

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

        /// <summary> Sets int value for radio buttons </summary>
        private int RefineMode()
        {
            // Material-void maps to 2; every other case, namely cut shell, maps to 3.
            if (rbMaterialVoid.Checked) return 2;
            else return 3;
        }

        /// <summary> Verifies the refinement results. Prepares controls for the 2-nd refinement. </summary>
        private void NastaviKontrole()
        {
            // The limits come from the last logged edge lengths. For example, min 0.2 and max 1.0
            // give a range of 0.1–1.0, a step of 0.04 and a value of 0.6. When min equals max the
            // step is 0.
            spLowEdgeLim.LowLimit = results.MinEdgeLength / 2f;
            spLowEdgeLim.UppLimit = results.MaxEdgeLength;
            spLowEdgeLim.IncrementFlt = (results.MaxEdgeLength - results.MinEdgeLength) / 20f;
            spLowEdgeLim.ValueFlt = (results.MinEdgeLength + results.MaxEdgeLength) / 2f;
        }

    }
}
