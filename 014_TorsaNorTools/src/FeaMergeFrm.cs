/*
 * Runs an external mesh helper in two steps: an analysis that counts disconnected mesh regions,
 * then a merge of those regions using a tolerance factor the user sets. Static fields hold the one
 * live window and its status, so the static helpers can reach the window without a reference to
 * it. Setup is deferred to the Load event, which registers the instance, restores the saved
 * position and prepares the helper process and result grid. Each button run writes a command list,
 * awaits the helper, copies its log values into a ToolResult shown in a property grid, and asks
 * subscribers to redraw. NastaviStatus is the single place that sets the status text and icon and
 * decides which controls are enabled. Closing is refused while a run is active, and otherwise the
 * static state is reset.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Design;
using TorsaNor.Sys;
using TorsaNor.Ds;
using TorsaNor.Gr;
using TorsaNor.Uti;

using TorsaNor.Tools.Properties;

namespace TorsaNor.Tools
{
    public partial class FeaMergeFrm : Form
    {
        // -------------------------------------------------------------------------------- //
        static private ToolStatus toolStatus = ToolStatus.Null;
        /// <summary>
        /// Assigned in the Load handler and cleared in Ustavitev.
        /// </summary>
        static private Form toolFormInstance = null;
        /// <summary>
        /// Key for the stored window position and for the help page opened by the Help button.
        /// </summary>
        static private string toolName = "FeaMergeFrm";

        /// <summary>
        /// Null means no tool window is active: it is the starting value and the value restored
        /// when the window closes.
        /// </summary>
        enum ToolStatus
        {
            Null,
            Ready,
            Running,
            Warning,
            Error,
            Finished,
        };

        /// <summary>
        /// True before any instance has loaded its settings and again after the window has closed.
        /// </summary>
        static public bool IsNull { get { return (toolStatus == ToolStatus.Null); } }

        /// <summary>
        /// Both guards are needed, because the status and the instance reference are cleared
        /// separately.
        /// </summary>
        static public void MoveToOrigin()
        {
            if (toolStatus == ToolStatus.Null) return;
            if (toolFormInstance == null) return;

            toolFormInstance.Location = new Point(0, 0);
        }

        static public void HideToggle()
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

        public event EventHandler<TEventArgs> RequestAction;
        protected virtual void OnRequestAction(TEventArgs e)
        {
            // The delegate is copied to a local so that an unsubscribe between the null check and
            // the call cannot leave a null reference.
            var handler = RequestAction;
            if (handler != null) handler(this, e);
        }




        // -------------------------------------------------------------------------------- //
        // Tool results ------------------------------------------------------------------ //
        class ToolResult
        {
            // Categories
            private const string catProp = "A  Mesh properties";
            /// <summary>
            /// The leading letters A, B and C make the Categorized grid sort the groups in this
            /// order.
            /// </summary>
            private const string catProc = "B  Process data";
            private const string catConn = "C  Connectivity data";

            // Properties
            private int numRegions;
            private float aveEdge;
            private float mergeToler;
            private float minDistance;
            private float maxDistance;
            private float aveDistance;
            private int numConn;


            // Constructor ---------------------------------------------------------------------------
            public ToolResult() { }

            // Tests and updates ---------------------------------------------------------------------
            public void UpdateFromPrcMng()
            {
                // Fills every field from the helper's log after a run. Region count, average edge
                // and connection count use the plain getters, while tolerance and the three
                // distances use the OrZero getters.
                numRegions = PrcMng.GetLogValueInt("NumDisconRegions");
                aveEdge = PrcMng.GetLogValueFlt("AveSurfaceEdge");
                numConn = PrcMng.GetLogValueInt("NumConnections");
                mergeToler = PrcMng.GetLogValueOrZeroFlt("MergeTolerance");
                minDistance = PrcMng.GetLogValueOrZeroFlt("MinDistance");
                maxDistance = PrcMng.GetLogValueOrZeroFlt("MaxDistance");
                aveDistance = PrcMng.GetLogValueOrZeroFlt("AveDistance");
            }

            /// <summary>
            /// Before any run numRegions is 0, and a fully connected mesh gives 1, so both cases
            /// return false and keep Merge disabled. A result of 3 regions returns true.
            /// </summary>
            public bool MergeNeeded()
            {
                return (numRegions > 1);
            }

            // Attributes -------------------------------------------------------------------------------
            [Category(catProp)]
            [DisplayName("Disconnected regions")]
            [Description("Number of disconnected mesh regions.")]
            [ReadOnly(true)]
            public int NumRegions { get { return numRegions; } }

            [Category(catProp)]
            [DisplayName("Average edge")]
            [Description("Average outer surface face edge length.")]
            public float AveEdge { get { return aveEdge; } }

            [Category(catProc)]
            [DisplayName("Merge tolerance")]
            [Description("Merge tolerance used in finding overlapping nodes.")]
            public float MergeToler { get { return mergeToler; } }

            [Category(catProc)]
            [DisplayName("Min distance")]
            [Description("Mimimal distance between two merged nodes.")]
            public float MinDistance { get { return minDistance; } }

            [Category(catProc)]
            [DisplayName("Max distance")]
            [Description("Maximal distance between two merged nodes.")]
            public float MaxDistance { get { return maxDistance; } }

            [Category(catProc)]
            [DisplayName("Average distance")]
            [Description("Average distance between two merged nodes.")]
            public float AveDistance { get { return aveDistance; } }

            [Category(catConn)]
            [DisplayName("Node connections")]
            [Description("Total number of node merge connections.")]
            public int NumConn { get { return numConn; } }
        }





        // -------------------------------------------------------------------------------- //
        // Tool properties --------------------------------------------------------------- //
        private bool isStateAnalyzed;
        /// <summary>
        /// Must exist before the first NastaviStatus call, which calls MergeNeeded on it, so
        /// OnLoadSettings creates it before setting the Ready status.
        /// </summary>
        private ToolResult results;



        // -------------------------------------------------------------------------------- //
        // Constructor ------------------------------------------------------------------- //
        public FeaMergeFrm()
        {
            // The controls must exist before LocalizeComponent can change them.
            InitializeComponent();
            LocalizeComponent();
            // All remaining setup waits for Load, when the form has its final size.
            Load += this.thisForm_Load;
        }

        private void thisForm_Load(object sender, EventArgs e)
        {
            toolFormInstance = this;
            Point locPt = Config.ToolWindowPosition(toolName);
            // The saved point and the current size are passed together to compute the on-screen
            // location.
            Location = Sistem.TotalScreenWinLocation(locPt.X, locPt.Y, Width, Height);
            // These handlers are attached only after Location is set, so the initial placement is
            // not written back to the configuration.
            FormClosing += new FormClosingEventHandler(thisForm_FormClosing);
            FormClosed += new FormClosedEventHandler(thisForm_FormClosed);
            LocationChanged += new System.EventHandler(thisForm_LocationChanged);
            OnLoadSettings();
        }

        private void thisForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The async button handlers update controls after their await, so the form must stay
            // open while a run is in progress.
            if (toolStatus == ToolStatus.Running)
            {
                e.Cancel = true; // Ignore closing
                return;
            }
            else e.Cancel = false; // Confirm closing

            // Clears the static status and instance so IsNull and the static helpers see that no
            // tool is open.
            Ustavitev();
        }

        private void thisForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            GC.Collect(); // Trigger GC
        }

        private void thisForm_LocationChanged(object sender, System.EventArgs e)
        {
            // Only Normal-state positions are stored, so minimized or maximized coordinates never
            // replace the saved spot.
            if (WindowState == FormWindowState.Normal) Config.SetToolWindowPosition(toolName, Location.X, Location.Y);
        }

        private void LocalizeComponent()
        {
            if (Config.UiLocalizationIndex == 1)
                LocalizeComponentJp();
        }

        private void OnLoadSettings()
        {
            // Called first on every load, before the helper is pointed at the session directory.
            Session.DsShrani();

            isStateAnalyzed = false;
            // Both steps run the helper with the session directory as the work folder.
            PrcMng.Startup(Global.ApplicationHelperExecutableFolder);
            PrcMng.SetWorkFolder(Session.SessionDirectory);

            results = new ToolResult();
            // Binds the grid to the results object. Later runs update that same object and only
            // refresh the grid.
            pgResults.SetDataWidth(90);
            pgResults.SelectedObject = results;

            // These values override the designer's unlimited range and its 0 default, giving a
            // factor from 0 to 10 that starts at 1.0.
            spTolerFac.DecimalPlaces = 2;
            spTolerFac.ValueFormat = "#0.00";
            spTolerFac.LowLimit = (float)(0.0);
            spTolerFac.UppLimit = (float)(10.0);
            spTolerFac.ValueFlt = (float)(1.0);

            // Set tool status
            NastaviStatus(ToolStatus.Ready);
        }

        private void Ustavitev()
        {
            // Change status
            toolStatus = ToolStatus.Null;

            // Release form instance
            toolFormInstance = null;
        }

        /// <summary>
        /// Worked example: after load (not analyzed, not running) only Analyze and Close are
        /// enabled. After an analysis that finds 3 regions, Analyze is disabled and the factor,
        /// grid and Merge are enabled. While running, everything including Close is disabled.
        /// </summary>
        private void NastaviStatus(ToolStatus status)
        {
            // Change tool status
            toolStatus = status;

            // Update form status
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

            bool isRunning = (toolStatus == ToolStatus.Running);
            bool mergeNeeded = results.MergeNeeded();

            spTolerFac.Enabled = (!isRunning & isStateAnalyzed);
            pgResults.Enabled = (!isRunning & isStateAnalyzed);

            tsbAnalyze.Enabled = (!isRunning & !isStateAnalyzed);
            tsbMerge.Enabled = (!isRunning & isStateAnalyzed & mergeNeeded);
            btnClose.Enabled = (!isRunning);
        }

        /// <summary>
        /// The status is applied first, and then the custom text replaces the standard message.
        /// </summary>
        private void NastaviStatus(ToolStatus status, string alttext)
        {
            NastaviStatus(status);
            labelMessage.Text = alttext;
        }


        // -------------------------------------------------------------------------------- //
        // Service buttons --------------------------------------------------------------- //
        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Opens a modeless viewer owned by this form, so the tool stays usable while help is
            // shown.
            DDlgViewFrm helpFrm = new DDlgViewFrm(toolName);
            helpFrm.Show(this);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close(); // This triggers the FormClosing event.
        }


        // -------------------------------------------------------------------------------- //
        // Tool button ------------------------------------------------------------------- //
        private async void tsbAnalyze_Click(object sender, EventArgs e)
        {
            // Flags are cleared before each run so state left from the previous run is not carried
            // over.
            PrcMng.ClearFlags();
            try
            {
                // Run the process.
                NastaviStatus(ToolStatus.Running);
                // The order matters: the command list must be complete before WriteCmdListToFile,
                // and the file must be written before RunToolAsync. Mode 0 is the analysis.
                PrcMng.Initialize("pt_mppreg");
                PrcMng.AddArgument(Ds.Session.SessionDirectory);
                PrcMng.AddToCmdList("Set.OperationMode=0");
                PrcMng.WriteCmdListToFile();
                // RunToolAsync returns any exception instead of throwing it. The helper's log
                // records are copied before rethrowing so they appear even when the run fails.
                Exception exception = await PrcMng.RunToolAsync();
                Sys.Logger.AddRecords(PrcMng.ToolLoggerRecords);
                if (exception != null) throw exception;

                // Grab tool results and draw results.
                results.UpdateFromPrcMng();
                pgResults.Refresh();
                // TryDrawObject sets the status to Ready while isStateAnalyzed is still false, so
                // the call at 619 is what finally switches the enabled controls to the analyzed
                // layout.
                TryDrawObject();

                // Done
                isStateAnalyzed = true;
                NastaviStatus(ToolStatus.Ready);
            }
            catch (Exception ex)
            {
                // isStateAnalyzed stays false on failure, so Analyze is enabled again for a retry.
                NastaviStatus(ToolStatus.Error);
                Logger.AddInfoRecord("Mesh analysis process failed.");
                Logger.AddErrRecord(ex);
            }
        }

        private async void tsbMerge_Click(object sender, EventArgs e)
        {
            PrcMng.ClearFlags();
            try
            {
                // Run the process.
                NastaviStatus(ToolStatus.Running);
                PrcMng.Initialize("pt_mppreg");
                PrcMng.AddArgument(Ds.Session.SessionDirectory);
                // Mode 1 is the merge, and the spinner's factor is sent as RelToleranceFac.
                PrcMng.AddToCmdList("Set.OperationMode=1");
                PrcMng.AddToCmdList("Set.RelToleranceFac=" + spTolerFac.ValueFlt.ToString());
                PrcMng.WriteCmdListToFile();
                Exception exception = await PrcMng.RunToolAsync();
                Sys.Logger.AddRecords(PrcMng.ToolLoggerRecords);
                if (exception != null) throw exception;

                // Grab tool results and draw results.
                results.UpdateFromPrcMng();
                pgResults.Refresh();
                TryDrawObject();

                // Done
                NastaviStatus(ToolStatus.Ready);
            }
            catch (Exception ex)
            {
                // The previous results are kept, so Merge stays enabled for a retry when the
                // earlier data still shows more than one region.
                NastaviStatus(ToolStatus.Error);
                Logger.AddInfoRecord("Mesh merge process failed.");
                Logger.AddErrRecord(ex);
            }
        }

        private void TryDrawObject()
        {
            // Skips the redraw request once the window has closed and the status is back to Null.
            if (toolStatus == ToolStatus.Null) return;

            try
            {
                // Exceptions raised by RequestAction subscribers are caught here and logged
                // instead of reaching the button handler.
                TEventArgs e = TEventArgs.UpdateDrawNeeded(null);
                OnRequestAction(e);
                NastaviStatus(ToolStatus.Ready);
            }
            catch (Exception ex)
            {
                Logger.AddErrRecord(ex);
                NastaviStatus(ToolStatus.Error);
            }
        }


        private void LocalizeComponentEn()
        {
        }


        /// <summary>
        /// Selected by LocalizeComponent when the localization index is 1.
        /// </summary>
        private void LocalizeComponentJp()
        {
        }
    }
}
