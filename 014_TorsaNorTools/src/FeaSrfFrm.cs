/*
 * Shows the session's imported surfaces in a grid and sends draw requests to subscribers of
 * RequestAction that describe the selected row. Static fields track whether a form is open and in
 * which state, so static helpers such as MoveToOrigin and HideToggle can reach it. Load saves the
 * dataset, points the helper process manager at the session folder, binds the grid and reports
 * Ready. The toggle button runs an external helper on the selected row's 1-based index, updates
 * the graphics engine and sends the request again. Closing is refused while Running; otherwise it
 * saves and clears the static state, so IsNull becomes true again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TorsaNor.Sys;
using TorsaNor.Ds;
using TorsaNor.Gr;
using TorsaNor.Uti;

namespace TorsaNor.Tools
{
    public partial class FeaSrfFrm : Form
    {
        /// <summary>
        /// Shared by every instance; Null means no form is open, and the static helpers do nothing
        /// in that state.
        /// </summary>
        private static ToolStatus toolStatus = ToolStatus.Null;
        /// <summary>
        /// Set in the Load handler and cleared in OnClosingAction, so it refers to an open form
        /// only between those two points.
        /// </summary>
        private static Form toolFormInstance = null;
        private static string toolName = "FeaSrfFrm";

        private enum ToolStatus
        {
            Null, Ready, Running, Warning, Error, Finished
        }

        public event EventHandler<TEventArgs> RequestAction;
        protected virtual void OnRequestAction(TEventArgs e)
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot leave a null delegate to invoke.
            var handler = RequestAction;
            if (handler != null)
            {
                handler(this, e);
            }
        }


        private void LocalizeComponentEn()
        {
            labelSign.Text = "Sign";
            labelMessage.Text = "Message";
            btnHelp.Text = "Help";
            cmg.TitleText = "Imported surfaces";
            this.Text = "Surfaces";
        }

        private void LocalizeComponentJp()
        {
            labelSign.Text = "符号";
            labelMessage.Text = "メッセージ";
            btnHelp.Text = "ヘルプ";
            cmg.TitleText = "インポートされたサーフェス";
            this.Text = "サーフェス";
        }

        private void LocalizeComponent()
        {
            // Only index 1 switches the texts; any other value keeps the English texts set by the
            // designer.
            if (Config.UiLocalizationIndex == 1) { LocalizeComponentJp(); }
        }

        // -------
        public static bool IsNull
        {
            get { return (toolStatus == ToolStatus.Null); }
        }

        public FeaSrfFrm()
        {
            InitializeComponent();
            LocalizeComponent();

            this.Load += new EventHandler(thisForm_Load);
        }

        private void thisForm_Load(object sender, EventArgs e)
        {
            // The saved position is applied before the LocationChanged handler is attached, so
            // this first placement is not written back to the config.
            toolFormInstance = this;
            Point windowXY = Config.ToolWindowPosition(toolName);
            this.Location = Sistem.TotalScreenWinLocation(windowXY.X, windowXY.Y, Width, Height);
            
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(thisForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(thisForm_FormClosed);
            this.LocationChanged += new System.EventHandler(thisForm_LocationChanged);


            OnLoadSettings();
        }

        private void thisForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = OnClosingAction();
        }

        private void thisForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            GC.Collect();
        }

        private void thisForm_LocationChanged(object sender, EventArgs e)
        {
            // Only the Normal state is stored, so the coordinates of a minimized or maximized
            // window are never persisted.
            if (this.WindowState == FormWindowState.Normal)
            {
                Config.SetToolWindowPosition(toolName, this.Location.X, this.Location.Y);
            }
        }

        public static void MoveToOrigin()
        {
            if (toolStatus == ToolStatus.Null) return;
            if (toolFormInstance == null) return;
            toolFormInstance.Location = new Point(0, 0);
        }

        public static void HideToggle()
        {
            // Minimized windows are restored to Normal, not to a previously maximized state.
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

        // -------

        private string modelDirectory;

        private void OnLoadSettings()
        {
            // The dataset is saved before the helper tool can be run against the session
            // directory.
            Session.DsShrani();

            PrcMng.Startup(Global.ApplicationHelperExecutableFolder);
            PrcMng.SetWorkFolder(Session.SessionDirectory);

            modelDirectory = Session.SessionDirectory;

            cmg.ShowCommands(false, false, false, false, false, false, false, false);
            cmg.Grid.DodajImageStolpec("Status");
            cmg.Grid.DodajKeyStolpec("IdKey");
            cmg.Grid.DodajTxtStolpecF("Name");
            cmg.Grid.DodajTxtStolpec("Notes");
            cmg.AttachDataTable(((SDataSet)Session.DsMain).Surfaces, false);
            // With no surfaces there is no row to pass to the helper, so the toggle button starts
            // disabled.
            btnToggle.Enabled = ((SDataSet)Session.DsMain).Surfaces.Count > 0;
            cmg.Grid.SelectionChanged += new EventHandler(dgvMain_SelectionChanged);
            // Called directly once so that subscribers get a draw request for the initial
            // selection without waiting for the user to change it.
            dgvMain_SelectionChanged(this, EventArgs.Empty);

            NastaviStatus(ToolStatus.Ready);
        }

        private void dgvMain_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                TEventArgs ea = EvArgs();
                OnRequestAction(ea);
            }
            catch (Exception err)
            {
                // The exception is shown in a dialog rather than left to escape from the grid's
                // event.
                MessageBox.Show("An error occured during draw operation. " + err.Message, "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Returns true, which cancels the close, while a helper run is in progress. Otherwise it
        /// saves the dataset and resets the static fields.
        /// </summary>
        private bool OnClosingAction()  // returns FormClosingEventArgs.Cancel
        {
            if (toolStatus == ToolStatus.Running)
            {
                return true;
            }

            Session.DsShrani();


            toolStatus = ToolStatus.Null;
            toolFormInstance = null;

            return false;
        }




        private void NastaviStatus(ToolStatus status)
        {
            // Finished and Null have no branch, so the cursor, icon and message keep their
            // previous values in those states.
            toolStatus = status;

            if (toolStatus == ToolStatus.Ready)
            {
                this.Cursor = Cursors.Default;
                labelSign.Image = TorsaNor.Tools.Properties.Resources.StatusToolReady;
                labelMessage.Text = "Ready";
            }
            else if (toolStatus == ToolStatus.Running)
            {
                this.Cursor = Cursors.AppStarting;
                labelSign.Image = TorsaNor.Tools.Properties.Resources.StatusToolRunning;
                labelMessage.Text = "Running ...";
            }
            else if (toolStatus == ToolStatus.Warning)
            {
                this.Cursor = Cursors.Default;
                labelSign.Image = TorsaNor.Tools.Properties.Resources.StatusToolWarning;
                labelMessage.Text = "Warnings were raised. See the logger for details.";
            }
            else if (toolStatus == ToolStatus.Error)
            {
                this.Cursor = Cursors.Default;
                labelSign.Image = TorsaNor.Tools.Properties.Resources.StatusToolError;
                labelMessage.Text = "Errors were encountered. See the logger for details.";
            }

            bool x = (toolStatus == ToolStatus.Running);
            // While Running, the work panel and the Close button are disabled. Together with
            // OnClosingAction this keeps a second run or a close from starting mid-run.
            this.pnlWork.Enabled = !x;
            this.btnClose.Enabled = !x;
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            DDlgViewFrm dlg = new DDlgViewFrm(toolName);
            dlg.Show(this);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private async void btnToggle_Click(object sender, EventArgs e)
        {
            try
            {
                NastaviStatus(ToolStatus.Running);
                // This await yields before the selection is read, so the Running state can be
                // drawn first.
                await WaitMng.WaitAsync();

                TEventArgs ea = EvArgs();
                int code = ea.CommandCode;
                // Code is 0 when no row is selected; the run is then skipped and the status goes
                // straight back to Ready.
                if (code > 0)
                {
                    PrcMng.Initialize("pt_mpppat");
                    PrcMng.AddArgument(Session.SessionDirectory);

                    PrcMng.AddToCmdList("Set.OperationMode=2");
                    // For example, with the third row selected this writes "Set.ActPatchIds=3".
                    PrcMng.AddToCmdList("Set.ActPatchIds=" + code.ToString());

                    PrcMng.WriteCmdListToFile();
                    Exception ex = await PrcMng.RunToolAsync();
                    // The tool's log records are added before any failure is rethrown, so they are
                    // kept even when the run fails.
                    Logger.AddRecords(PrcMng.ToolLoggerRecords);
                    if (ex != null) { throw ex; }

                    // The engine is updated before the draw request is sent, so subscribers redraw
                    // from the updated part.
                    GEngine.PartModUpdate(Session.SessionDirectory);

                    OnRequestAction(ea);
                  
                }
                NastaviStatus(ToolStatus.Ready);

            }
            catch (Exception ex)
            {
                // Any failure, whether from the helper or the engine update, ends in Error status
                // rather than Ready. The exception goes to the logger.
                NastaviStatus(ToolStatus.Error);

                Logger.AddInfoRecord("Operation failed.");
                Logger.AddErrRecord(ex);
            }

        }

        private TEventArgs EvArgs()
        {
            // With no selection the defaults stay at zero: MFlags 0, SFlags 0, Code 0.
            TEventArgs ea = new TEventArgs(TEventArgs.RequestTypes.UpdateDrawNeeded);
            ea.CommandMFlags = 0;
            ea.CommandSFlags = 0;
            ea.CommandCode = 0;

            int n = 0;
            // n counts rows from 1, and only the first selected row is used. With the third row
            // selected this gives MFlags -1, SFlags 1L << 2 = 4 and Code 3.
            foreach (DataGridViewRow row in cmg.Grid.Rows)
            {
                n++;
                if (row.Selected)
                {
                    ea.CommandMFlags = -1;
                    ea.CommandSFlags = 1L << (n - 1);
                    ea.CommandCode = n;
                    break;
                }
            }

            return ea;
        }
    }
}
