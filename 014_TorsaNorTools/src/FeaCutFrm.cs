/*
 * Shows a dialog that removes the checked material regions from the session's FEA mesh by running
 * three external helper tools one after another in the session directory, then reports how many
 * elements and nodes were removed. The work runs in the order constructor, Load, OnLoadSettings,
 * then user clicks on Remove or Undo; each step sets the status that enables or disables the
 * controls. Before the first removal the mesh files are backed up so Undo can restore them, and
 * the backups are deleted when the window closes. The static status and instance fields describe
 * the single current window for the static helpers. The host is reached only through
 * RequestAction, for redraw requests and success reports.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TorsaNor.Ds;
using TorsaNor.Gr;
using TorsaNor.Sys;
using TorsaNor.Tools.Properties;
using TorsaNor.Uti;

namespace TorsaNor.Tools
{
    public partial class FeaCutFrm : Form
    {
        /// <summary>
        /// True until OnLoadSettings sets the first real status, and true again once
        /// OnClosingAction lets the window close.
        /// </summary>
        public static bool IsNull => toolStatus==ToolStatus.Null;

        /// <summary>
        /// Does nothing when no window has been loaded or when the window has already closed.
        /// </summary>
        public static void MoveToOrigin()
        {
            if (toolStatus == ToolStatus.Null) return;
            if (toolFormInstance == null) return;
            toolFormInstance.Location = new Point(0, 0);
        }

        /// <summary>
        /// Any window state other than Minimized, Maximized included, is changed to Minimized; only
        /// a minimized window is restored to Normal.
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
        /// Null means no loaded window; Running and Aborting are the states in which NastaviStatus
        /// disables the controls and closing is refused.
        /// </summary>
        enum ToolStatus
        {
            Null,
            Ready,
            Running,
            Warning,
            Error,
            Finished ,
            Aborting,
        }

        /// <summary>
        /// These fields are static, so they hold state for one window at a time; a second loaded
        /// form would overwrite toolFormInstance.
        /// </summary>
        private static ToolStatus toolStatus = ToolStatus.Null;
        private static Form toolFormInstance = null;
        private static string toolName = "FeaCutFrm";

        /// <summary>
        /// Holds element and node counts taken before a removal so the counts removed can be found
        /// afterwards; it is the object shown in pgResults.
        /// </summary>
        private ToolResult results;

        public event EventHandler<TEventArgs> RequestAction;
        protected virtual void OnRequestAction(TEventArgs e)
        {
            var handler = RequestAction;
            handler?.Invoke(this, e);
        }

        /// <summary>
        /// One-time flags for each form instance: the backup is made and the session data cleared
        /// only before the first removal. Later removals reuse that first backup, so Undo goes back
        /// to the mesh as it was before the first removal.
        /// </summary>
        bool undoCheckNeeded = true;
        bool clearCheckNeeded = true;


        public FeaCutFrm()
        {
            this.InitializeComponent();
            this.LocalizeComponent();
            this.Load += this.thisForm_Load;
        }

        /// <summary>
        /// The closing, closed and location handlers are attached after the saved position is
        /// applied, so setting Location here does not write the position back to Config.
        /// </summary>
        void thisForm_Load(object sender, EventArgs e)
        {
            toolFormInstance = this;

            Point location = Config.ToolWindowPosition(toolName);
            Location = Sistem.TotalScreenWinLocation(location.X, location.Y, Width, Height);

            this.FormClosing += this.thisForm_FormClosing;
            this.FormClosed += this.thisForm_FormClosed;
            this.LocationChanged += this.thisForm_LocationChanged;

            this.OnLoadSettings();
        }

        void thisForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Setting Cancel to true keeps the window open while a removal is running.
            e.Cancel = this.OnClosingAction();
        }

        void thisForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            GC.Collect();
        }

        void thisForm_LocationChanged(object sender, EventArgs e)
        {
            // Only positions in the Normal state are saved, so a minimized window does not
            // overwrite the stored position.
            if (WindowState == FormWindowState.Normal)
            {
                Config.SetToolWindowPosition(toolName, Location.X, Location.Y);
            }
        }

        /// <summary>
        /// Localize objects created using VS Windows Forms Designer according to user preferences.
        /// </summary>
        private void LocalizeComponent()
        {
            // Index 1 switches the texts to Japanese; any other value keeps the texts set by the
            // designer.
            if (Config.UiLocalizationIndex == 1) LocalizeComponentJp();
        }

        /// <summary>
        /// Points UndoMng at the session and temporary folders and backs up the files matching the
        /// two patterns; the flag makes this run only once for each window.
        /// </summary>
        private void UndoCheckAndSet()
        {
            if (undoCheckNeeded)
            {
                undoCheckNeeded = false;
                UndoMng.SetFolders(Session.SessionDirectory, Session.TemporaryDirectory);
                UndoMng.CheckCreateBackupFiles("mx.*;mxm.*");
            }
        }

        /// <summary>
        /// Clears session data and the graphics engine once, right before the first removal changes
        /// the mesh files.
        /// </summary>
        private void ClearCheckAndSet()
        {
            if (clearCheckNeeded)
            {
                clearCheckNeeded = false;
                Session.ClearMxpqr();
                GEngine.Clear();
            }
        }

        /// <summary>
        /// Fills the list with one unchecked item for each material key. CheckedStateChanged is
        /// attached only after filling, so adding items triggers no redraws. The status must become
        /// Ready before TryDrawObject, which returns at once while the status is Null.
        /// </summary>
        private void OnLoadSettings()
        {
            Session.DsShrani();
            UndoMng.Startup();
            PrcMng.Startup(Global.ApplicationHelperExecutableFolder);
            PrcMng.SetWorkFolder(Session.SessionDirectory);

            foreach (var matkey in Session.DsMain.Materials)
            {
                var item = Session.DsMain.IdKeyIme(matkey);
                chbMaterials.Items.Add(item, false);
            }
            chbMaterials.UpdateFlags(-1);

            chbMaterials.CheckedStateChanged += this.chbMaterials_CheckedStateChanged;

            results = new ToolResult();
            // Puts the grid splitter 90 pixels from the right edge; with the designer width of 250
            // it sits at 160.
            pgResults.MoveSplitterTo(pgResults.Width - 90);
            pgResults.SelectedObject = results;
            NastaviStatus(ToolStatus.Ready);
            TryDrawObject();
        }

        private bool OnClosingAction()
        {
            // Returning true cancels the close. Otherwise the static state is reset, so IsNull
            // turns true, and the backup files are removed, which leaves nothing for a later undo.
            if (toolStatus == ToolStatus.Running) return true;
            toolStatus = ToolStatus.Null;
            toolFormInstance = null;
            UndoMng.TryDeleteBackupFiles();

            return false;
        }

        void chbMaterials_CheckedStateChanged(object sender, EventArgs e)
        {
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

            // The controls are disabled while running or aborting; undo is enabled only when not
            // running and UndoMng reports a backup.
            var isRunning = toolStatus == ToolStatus.Running | toolStatus == ToolStatus.Aborting;

            pnlWork.Enabled = !isRunning;
            tsbRemove.Enabled = !isRunning;
            tsbUndo.Enabled = !isRunning & UndoMng.IsBackupAvailable;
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
        /// The checked materials arrive as one bit mask. The first tool gets the mode, that mask
        /// and the load-case count through a command file written before it runs; the other two get
        /// only the session directory. Each tool's log records are added before its exception is
        /// checked, so a failing run is still logged.
        /// </summary>
        private async void tsbRemove_Click(object sender, EventArgs e)
        {
            long matregflags = chbMaterials.ListCheckFlags;
            // Zero means no region is checked, so nothing is run and the status is left unchanged.
            if (matregflags==0) return;

            // Counts are taken before any tool runs, so ComputeRemoved can compare them with the
            // session counts afterwards.
            results.SaveModelData();

            try
            {
                NastaviStatus(ToolStatus.Running);
                await WaitMng.WaitAsync();

                UndoCheckAndSet();
                ClearCheckAndSet();

                PrcMng.Initialize("pt_mpprm");
                PrcMng.AddArgument(Session.SessionDirectory);

                PrcMng.AddToCmdList("Set.OperationMode=1"); // REMOVE
                PrcMng.AddToCmdList($"Set.MatRegFlags={matregflags}");
                PrcMng.AddToCmdList($"Set.NumSessionLCases={Session.DsLCasesCount()}");

                PrcMng.WriteCmdListToFile();
                var exception = await PrcMng.RunToolAsync();
                Logger.AddRecords(PrcMng.ToolLoggerRecords);
                // Throwing here skips the remaining tools and goes to the restore path in the
                // catch block.
                if (exception != null) throw exception;

                PrcMng.Initialize("pt_mppg");
                PrcMng.AddArgument(Session.SessionDirectory);
                exception = await PrcMng.RunToolAsync();
                Logger.AddRecords(PrcMng.ToolLoggerRecords);
                if (exception != null) throw exception;

                PrcMng.Initialize("pt_mppq");
                PrcMng.AddArgument(Session.SessionDirectory);
                exception = await PrcMng.RunToolAsync();
                Logger.AddRecords(PrcMng.ToolLoggerRecords);
                if (exception != null) throw exception;

                // Update session's mesh data.
                Session.UpdateMxProperties();
                // Removed counts are the before counts minus the current ones; for example 1200
                // TTH4 elements before and 950 after gives 250.
                results.ComputeRemoved();

                pgResults.Refresh();

                OnRequestAction(TEventArgs.ReportSuccess());
                TryDrawObject();
                NastaviStatus(ToolStatus.Ready);

            }
            catch (Exception ex)
            {
                MessageBox.Show($"Remove process has failed. The FEA model needs to be restored.{Environment.NewLine}{ex.Message}", "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The status is still Running at this point; the undo handler sets it to Ready or
                // Error. It is async void, so it runs without being awaited and handles its own
                // errors.
                tsbUndo_Click(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Copies the backup files back, reloads the session mesh properties and zeroes the removed
        /// counts. If this fails, the status becomes Error, which enables the controls again, and
        /// the error is logged.
        /// </summary>
        private async void tsbUndo_Click(object sender, EventArgs e)
        {
            try
            {
                NastaviStatus(ToolStatus.Running);
                await WaitMng.WaitAsync();

                UndoMng.TryRestoreBackupFiles();

                Session.UpdateMxProperties();
                results.Clear();

                pgResults.Refresh();

                OnRequestAction(TEventArgs.ReportSuccess());
                TryDrawObject();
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
        /// Sends the host a redraw request carrying the current checked-material flags. On success
        /// the status is set to Ready, which replaces an earlier Warning or Error status;
        /// exceptions from the host's handlers are logged as Error.
        /// </summary>
        private void TryDrawObject()
        {
            if (toolStatus == ToolStatus.Null) return; // Not initialized.

            try
            {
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

        /// <summary>
        /// The Category, Description and DisplayName attributes control how the grid shows the four
        /// read-only counts. Categories are sorted alphabetically, so the "A" and "B" prefixes
        /// place Elements before Nodes.
        /// </summary>
        private class ToolResult
        {
            const string catElements = "A  Elements";
            const string catNodes = "B  Nodes";

            int numtth4;
            int numhxh8;
            int numtth10;
            int numnodes;

            int numRemTTH4;
            int numRemHXH8;
            int numRemTTH10;
            int numRemNodes;

            public ToolResult()
            {
            }

            public void SaveModelData()
            {
                numtth4 = Session.NumElemTTH4; 
                numhxh8 = Session.NumElemHXH8;
                numtth10 = Session.NumElemTTH10; 
                numnodes = Session.NumNodes; 
            }

            /// <summary>
            /// A count that grew during the run gives a negative result here.
            /// </summary>
            public void ComputeRemoved()
            {
                numRemTTH4 = numtth4 - Session.NumElemTTH4;
                numRemHXH8 = numhxh8 - Session.NumElemHXH8;
                numRemTTH10 = numtth10 - Session.NumElemTTH10;
                numRemNodes = numnodes - Session.NumNodes;
            }

            public void Clear()
            {
                numRemTTH4 = 0;
                numRemHXH8 = 0;
                numRemTTH10 = 0;
                numRemNodes = 0;
            }

            [Category(catElements)]
            [Description("Number of removed TTH4 elements.")]
            [DisplayName("Removed TTH4")]
            public int NumRemTTH4 => numRemTTH4;

            [Category(catElements)]
            [Description("Number of removed HXH8 elements.")]
            [DisplayName("Removed HXH8")]
            public int NumRemHXH8 => numRemHXH8;

            [Category(catElements)]
            [Description("Number of removed TTH10 elements.")]
            [DisplayName("Removed TTH10")]
            public int NumRemTTH10 => numRemTTH10;

            [Category(catNodes)]
            [Description("Number of removed nodes.")]
            [DisplayName("Removed nodes")]
            public int NumRemNodes => numRemNodes;
        }

        void LocalizeComponentEn()
        {
            labelSign.Text = "Sign";
            labelMessage.Text = "Message";
            btnClose.Text = "Close";

            label1.Text = "Material regions to be removed";
            btnHelp.Text = "Help";

            labelElemGeo.Text = "Current mesh data";

            tsbRemove.Text = "Remove";
            tsbAdditional.Text = "Additional";
            tsbUndo.Text = "Undo last removal";

            this.Text = "Regions removal";
        }

        /// <summary>
        /// Called from LocalizeComponent when index 1 is selected; it sets the same controls as the
        /// English version.
        /// </summary>
        void LocalizeComponentJp()
        {
            labelSign.Text = "符号";
            labelMessage.Text = "メッセージ";
            btnClose.Text = "閉じる";

            label1.Text = "除去する材料領域";
            btnHelp.Text = "ヘルプ";

            labelElemGeo.Text = "現在のメッシュデータ";

            tsbRemove.Text = "除去";
            tsbAdditional.Text = "追加";
            tsbUndo.Text = "最新除去のアンドゥ";

            this.Text = "領域の除去";
        }

    }
}
