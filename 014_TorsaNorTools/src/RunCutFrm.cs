/*
 * Provides a mesh-stripping tool window that removes void elements from an FEA model by running a
 * chain of external helper tools through PrcMng. The user runs Analyze to read mesh statistics,
 * then Strip. Strip backs up the model files once, clears the session data once, cuts elements in
 * one of two modes, strips the mesh, adds surfaces, and updates graphics and mass. Any failure is
 * followed by an undo from the backups. Static fields track the single open window and its status,
 * so static helpers can move or minimize it. Results appear in a property grid through the nested
 * StripResult object.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TorsaNor.Tools.ZenroNia;
using TorsaNor.Gr;
using TorsaNor.Sys;
using TorsaNor.Ds;
using TorsaNor.Uti;

namespace TorsaNor.Tools
{
    /// <summary>
    /// The static members and the instance state form one session: Load publishes the instance,
    /// OnLoadSettings sets the status to Ready, and closing resets both.
    /// </summary>
    public class RunCutFrm : Form
    {
        /// <summary>
        /// Null means no window is open; NastaviStatus maps each of the other values to a cursor,
        /// an icon, a message and the enabled state of the controls.
        /// </summary>
        private enum ToolStatus { Null, Ready, Running, Warning, Error, Finished }
        /// <summary>
        /// This is shared across instances and stays Null from the class's first use until
        /// OnLoadSettings finishes, so IsNull reports whether a usable window exists.
        /// </summary>
        private static ToolStatus toolStatus = ToolStatus.Null;
        private static Form toolFormInstance = null;
        /// <summary>
        /// This is the key used both to save and restore the window position and to open the help
        /// viewer.
        /// </summary>
        private static string toolName = "RunCutFrm";
        public static bool IsNull => toolStatus == ToolStatus.Null;
        /// <summary>
        /// Does nothing when no window is open, so callers need no prior check.
        /// </summary>
        public static void MoveToOrigin()
        {
            if (toolStatus == ToolStatus.Null) return;
            if (toolFormInstance == null) return;
            toolFormInstance.Location = new System.Drawing.Point(0, 0);
        }
        /// <summary>
        /// Switches between minimized and normal; a maximized window is minimized, because only the
        /// minimized state is tested.
        /// </summary>
        public static void HideToggle()
        {
            if(toolStatus == ToolStatus.Null) return;
            if (toolFormInstance == null) return;
            if (toolFormInstance.WindowState == FormWindowState.Minimized)
            {
                toolFormInstance.WindowState = FormWindowState.Normal;
            } else
            {
                toolFormInstance.WindowState = FormWindowState.Minimized;
            }

        }

        /// <summary>
        /// The owner subscribes to this. It receives Command(null) after a new session is created,
        /// DesignAna from the current-design item, and ReportSuccess after a strip or an undo.
        /// </summary>
        public event EventHandler<TEventArgs> RequestAction;
        protected virtual void OnRequestAction(TEventArgs e)
        {
            RequestAction?.Invoke(this, e);
        }

        public RunCutFrm()
        {
            InitializeComponent();
            LocalizeComponent();
            Load += thisForm_Load;
        }
        /// <summary>
        /// Each of these flags makes its CheckAndSet method act at most once per window instance,
        /// however many times the buttons are used.
        /// </summary>
        private bool sessionCheckNeeded = true;
        private bool undoCheckNeeded = true;
        private bool clearCheckNeeded = true;
        private void thisForm_Load(object sender, EventArgs e)
        {
            // The instance is published at Load rather than in the constructor, so the static
            // helpers cannot act on a window that is not yet shown.
            toolFormInstance = this;
            System.Drawing.Point toolLoc = Config.ToolWindowPosition(toolName);
            // The saved position is applied before LocationChanged is subscribed, so restoring it
            // does not write it straight back to Config.
            this.Location = Sistem.TotalScreenWinLocation(toolLoc.X, toolLoc.Y, this.Width, this.Height);
            this.FormClosing += thisForm_FormClosing;
            this.FormClosed += thisForm_FormClosed;
            this.LocationChanged += thisForm_LocationChanged;
            OnLoadSettings();
        }
        private void thisForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling is decided by OnClosingAction, which blocks the close while a tool chain
            // is running.
            e.Cancel = OnClosingAction();
        }
        private void thisForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            GC.Collect();
        }
        private void thisForm_LocationChanged(object sender, EventArgs e)
        {
            // Only the normal state is saved, so positions taken while the window is minimized
            // never overwrite the stored location.
            if (this.WindowState == FormWindowState.Normal)
            {
                Config.SetToolWindowPosition(toolName, Location.X, Location.Y);
            }
        }
        private void LocalizeComponent()
        {
            // Index 1 switches the visible texts to Japanese; otherwise the designer's English
            // texts stay. DescriptionText values are not changed by the Japanese set.
            if(Config.UiLocalizationIndex == 1) LocalizeComponentJp();
        }
        private void SessionCheckAndSet()
        {
            if (sessionCheckNeeded)
            {
                // The flag is cleared before the prompt, so answering No also suppresses any later
                // prompt for this window.
                sessionCheckNeeded = false;
                if (MessageBox.Show(
                    "This operation will significantly change the underlying FEA model." +
                    Environment.NewLine + Environment.NewLine +
                    "Do you want to create a new session?",
                    "RalnoVio", MessageBoxButtons.YesNo, MessageBoxIcon.Question)== DialogResult.Yes)
                {
                    Project.CreateNewSessionClone();
                    // The work folder is repointed because the helper tools run inside the session
                    // directory, which now belongs to the clone.
                    PrcMng.SetWorkFolder(Session.SessionDirectory);
                    OnRequestAction(TEventArgs.Command(null));
                }
            }
        }
        private void UndoCheckAndSet()
        {
            if (undoCheckNeeded)
            {
                undoCheckNeeded = false;
                UndoMng.SetFolders(Session.SessionDirectory, Session.TemporaryDirectory);
                // Backups of files matching these two patterns are requested only on the first
                // strip. This gives Undo its restore point, and IsBackupAvailable controls whether
                // the Undo item is enabled.
                UndoMng.CheckCreateBackupFiles("mx.*;mxm.*");
            }
        }
        private void ClearCheckAndSet()
        {
            if (clearCheckNeeded)
            {
                clearCheckNeeded = false;
                // This runs after the backup step, so the backup is made from the session state
                // before it is cleared.
                Session.ClearMxpqr();
                GEngine.Clear();
            }
            
        }
        private void OnLoadSettings()
        {
            // init
            Session.DsShrani();
            // Strip stays disabled until Analyze succeeds, because NastaviStatus ties it to this
            // flag.
            isStateAnalyzed = false;
            // functionalities
            UndoMng.Startup();
            // The helper tools are started from the application's helper folder, while they work
            // in the session directory.
            PrcMng.Startup(Global.ApplicationHelperExecutableFolder);
            PrcMng.SetWorkFolder(Session.SessionDirectory);
            results = new StripResult();
            // Places the grid splitter 90 pixels from the right edge, leaving that width for the
            // value column.
            pgResults.MoveSplitterTo(pgResults.Width - 90);
            pgResults.SelectedObject = results;
            // controls
            tbCutPrecision.Minimum = -4;
            tbCutPrecision.Maximum = 4;
            tbCutPrecision.Value = 0;
            // Bandwidth is an integer from 1 to 10 in steps of 1, sent to the surface tool as
            // ExpandBandWidth.
            spBandwidth.LowLimit = 1;
            spBandwidth.UppLimit = 10;
            spBandwidth.Increment = 1;
            tbSmoothLevel.Minimum = 0;
            tbSmoothLevel.Maximum = 8;
            // Shape mode is the default, and the panels are set by hand here because the change
            // handler is attached only afterwards, at the end of this method.
            rbShapeOpt.Checked = true;
            panelShape.Active = true;
            panelReduce.Active = false;
            spBandwidth.Value = 1;
            tbSmoothLevel.Value = 4;
            // One handler on one radio button is enough, because the two buttons share pnlWork and
            // checking either one raises CheckedChanged on rbReduceSize.
            rbReduceSize.CheckedChanged += rbReduceSize_CheckedChanged;
            // Setting Ready last is what makes IsNull false and lets the static helpers act.
            NastaviStatus(ToolStatus.Ready);
        }
        private bool OnClosingAction()
        {
            // Returning true cancels the close while the tool chain runs, so the static state and
            // backups stay intact until it finishes.
            if (toolStatus == ToolStatus.Running) return true;
            toolStatus = ToolStatus.Null;
            toolFormInstance = null;
            // Closing normally discards the backups, so changes cannot be undone after the window
            // has been closed.
            UndoMng.TryDeleteBackupFiles();
            return false;
        }
        private void rbReduceSize_CheckedChanged(object sender, EventArgs e)
        {
            panelShape.Active = rbShapeOpt.Checked;
            panelReduce.Active = rbReduceSize.Checked;
        }

        /// <summary>
        /// Besides the visuals, this is the single place that enables controls. With status
        /// Running, every control is disabled except Undo and Analyze, which already follow the
        /// rules below. Status Null matches no visual branch, but the enabling rules still run.
        /// </summary>
        private void NastaviStatus(ToolStatus status)
        {
            toolStatus = status;
            if (toolStatus == ToolStatus.Ready)
            {
                this.Cursor = Cursors.Default;
                labelSign.Image = Properties.Resources.StatusToolReady;
                labelMessage.Text = "Ready";
            }
            else if (toolStatus == ToolStatus.Running)
            {
                this.Cursor = Cursors.AppStarting;
                labelSign.Image = Properties.Resources.StatusToolRunning;
                labelMessage.Text = "Running ...";
            }
            else if (toolStatus == ToolStatus.Warning)
            {
                this.Cursor = Cursors.Default;
                labelSign.Image = Properties.Resources.StatusToolWarning;
                labelMessage.Text = "Warnings were raised. See the logger for details.";
            }
            else if (toolStatus == ToolStatus.Error)
            {
                this.Cursor = Cursors.Default;
                labelSign.Image = Properties.Resources.StatusToolError;
                labelMessage.Text = "Errors were encountered. See the logger for details.";
            }
            else if (toolStatus == ToolStatus.Finished)
            {
                this.Cursor = Cursors.Default;
                labelSign.Image = Properties.Resources.StatusToolSuccess;
                labelMessage.Text = "Success";
            }
            bool isRunning = (toolStatus == ToolStatus.Running);
            pnlWork.Enabled = !isRunning;
            // Analyze and Strip are exclusive: Analyze is available only before a successful
            // analysis and Strip only after it.
            tsbAnalyze.Enabled = !isRunning & !isStateAnalyzed;
            tsbStripp.Enabled = !isRunning & isStateAnalyzed;
            // Undo follows whether UndoMng reports a backup, not what this window has done.
            tsbUndo.Enabled = !isRunning & UndoMng.IsBackupAvailable;
            tsbCurrentDesign.Enabled = !isRunning;
            btnClose.Enabled = !isRunning;
        }
        
        #region main operations and implementation details
        private void btnHelp_Click(object sender, EventArgs e)
        {
            DDlgViewFrm frm = new DDlgViewFrm(toolName);
            frm.Show(this);
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void tsbCurrentDesign_Click(object sender, EventArgs e)
        {
            OnRequestAction(TEventArgs.DesignAna());
        }
        private bool isStateAnalyzed;
        private StripResult results;
        /// <summary>
        /// This runs as async void from the click event, so exceptions must be caught here. On
        /// failure isStateAnalyzed stays false and Strip remains disabled.
        /// </summary>
        private async void tsbAnalyze_Click(object sender, EventArgs e)
        {
            try
            {
                NastaviStatus(ToolStatus.Running);
                await WaitMng.WaitAsync();
                // The session prompt comes before the properties are refreshed, so any new clone
                // is what gets measured.
                SessionCheckAndSet();
                Session.UpdateMxProperties();
                results.UpdateFromSession();
                pgResults.Refresh();
                isStateAnalyzed = true;
                NastaviStatus(ToolStatus.Ready);
            }
            catch (Exception exc)
            {
                NastaviStatus(ToolStatus.Error);
                Logger.AddInfoRecord("Mesh analysis process failed.");
                Logger.AddErrRecord(exc);
            }
        }
        /// <summary>
        /// Runs five helper tools in a fixed order against the session directory. Each one is
        /// initialized, given its commands, written to a file, run and has its log copied to
        /// Logger. A returned exception is rethrown so control goes straight to the restore path.
        /// </summary>
        private async void tsbStripp_Click(object sender, EventArgs e)
        {
            try
            {
                // init
                NastaviStatus(ToolStatus.Running);
                await WaitMng.WaitAsync();
                // The backup must precede any change to the files, and the clear must follow it.
                UndoCheckAndSet();
                ClearCheckAndSet();
                // 1 - cut elements
                Exception exc;
                // Reduce-size mode runs the surface tool with the bandwidth and smoothing level.
                // Shape mode runs the general tool with a cut threshold derived from the precision
                // slider.
                if (rbReduceSize.Checked) 
                {   // 1.1 - cut surface dense mesh
                    int bandWidth = spBandwidth.ValueInt;
                    int smoothLevel = tbSmoothLevel.Value;

                    PrcMng.Initialize("pt_mppalg");
                    PrcMng.AddArgument(Session.SessionDirectory);
                    PrcMng.AddToCmdList("Set.OperationMode=1");
                    PrcMng.AddToCmdList("Set.ExpandBandWidth=" + bandWidth.ToString());
                    PrcMng.AddToCmdList("Set.SmoothLevel=" + smoothLevel.ToString());
                    PrcMng.WriteCmdListToFile();
                    exc = await PrcMng.RunToolAsync();
                    
                    // The log records are copied before the exception is checked, so the failing
                    // tool's messages still reach the logger.
                    Logger.AddRecords(PrcMng.ToolLoggerRecords);
                    if (exc != null) throw exc;
                }
                else 
                {   // 1.2 - cut general elements
                    // For example, precision 2 gives 0.1 - 0.02 = 0.08. A higher precision lowers
                    // the threshold.
                    float cutDisc = (0.1f - tbCutPrecision.Value * 0.01f);
                    PrcMng.Initialize("pt_mppx");
                    PrcMng.AddArgument(Session.SessionDirectory);
                    PrcMng.AddToCmdList("Set.OperationMode=2");
                    PrcMng.AddToCmdList("Set.SelectionMode=0");
                    // Invariant culture keeps the decimal point as '.', whatever the user's
                    // locale.
                    PrcMng.AddToCmdList("Set.RemoveKsiZeroLimit=" + cutDisc.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    PrcMng.AddToCmdList("Set.NumSessionLCases=" + Session.DsLCasesCount().ToString());
                    PrcMng.WriteCmdListToFile();
                    exc = await PrcMng.RunToolAsync();

                    Logger.AddRecords(PrcMng.ToolLoggerRecords);
                    if (exc != null) throw exc;
                }
                // 2 - strip
                PrcMng.Initialize("pt_mpprm");
                PrcMng.AddArgument(Session.SessionDirectory);
                PrcMng.AddToCmdList("Set.OperationMode=2");
                PrcMng.AddToCmdList("Set.IsMeshStripProcess=1");
                PrcMng.AddToCmdList("Set.NumSessionLCases=" + Session.DsLCasesCount().ToString());
                PrcMng.WriteCmdListToFile();
                exc = await PrcMng.RunToolAsync();
                Logger.AddRecords(PrcMng.ToolLoggerRecords);
                if (exc != null) throw exc;
                // The removal counts are read right after the strip tool runs, before the next
                // tool is initialized.
                results.UpdateFromPrcMng();
                // 3 - add surfaces and surface regions to the session if any were created
                PrcMng.Initialize("pt_mpppat");
                PrcMng.AddArgument(Session.SessionDirectory);
                PrcMng.AddToCmdList("Set.OperationMode=1");
                PrcMng.WriteCmdListToFile();
                exc = await PrcMng.RunToolAsync();
                Logger.AddRecords(PrcMng.ToolLoggerRecords);
                if (exc != null) throw exc;
                // Surfaces are added to the session only when the log reports a count above zero.
                if (PrcMng.GetLogValueOrZeroInt("NumAddedSurfaces") > 0) Session.AddSurfaceAndSRegion();
                // 4 - strip graphics
                PrcMng.Initialize("pt_mppg");
                PrcMng.AddArgument(Session.SessionDirectory);
                exc = await PrcMng.RunToolAsync();
                Logger.AddRecords(PrcMng.ToolLoggerRecords);
                if (exc != null) throw exc;
                // 5 - strip mass
                PrcMng.Initialize("pt_mppq");
                PrcMng.AddArgument(Session.SessionDirectory);
                exc = await PrcMng.RunToolAsync();
                Logger.AddRecords(PrcMng.ToolLoggerRecords);
                if (exc != null) throw exc;
                // The model properties are re-read after all five tools, so the grid shows the
                // stripped mesh's statistics.
                Session.UpdateMxProperties();
                results.UpdateFromSession();
                pgResults.Refresh();
                OnRequestAction(TEventArgs.ReportSuccess());
                NastaviStatus(ToolStatus.Finished);
                return;
            }
            catch (Exception exc)
            {
                MessageBox.Show("Cutting process has failed. " +
                    "The FEA model needs to be restored." +
                    Environment.NewLine + exc.Message,
                    "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Any failure in the chain restores the backups. The handler is called without
                // await, so this catch returns while the restore continues, and that handler then
                // sets the final status.
                tsbUndo_Click(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Restores the files backed up by UndoCheckAndSet and zeroes the removal counts.
        /// isStateAnalyzed is left as it was, so Strip stays enabled after an undo.
        /// </summary>
        private async void tsbUndo_Click(object sender, EventArgs e)
        {
            try
            {
                NastaviStatus(ToolStatus.Running);
                await WaitMng.WaitAsync();
                // The method name starts with Try, and any exception that still surfaces from this
                // step or the refresh lands in the catch below and sets the Error status.
                UndoMng.TryRestoreBackupFiles();
                Session.UpdateMxProperties();
                results.UpdateFromSession();
                results.ZeroRemoveData();
                pgResults.Refresh();
                OnRequestAction(TEventArgs.ReportSuccess());
                NastaviStatus(ToolStatus.Ready);
            }
            catch (Exception exc)
            {
                NastaviStatus(ToolStatus.Error);
                Logger.AddErrRecord(exc);
                Logger.AddInfoRecord("Mesh changes undo operation failed.");
            }
        }
        private static string ToStr(bool b)
        {
            if(b) return "1";
            return "0";
        }
        #endregion

        #region Designer
        System.ComponentModel.IContainer components;
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container when one exists, then the base form.
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }
        private StatusStrip statusStripMain;
        private ToolStripStatusLabel labelSign;
        private ToolStripStatusLabel labelMessage;
        private Button btnClose;
        private Button btnHelp;
        private Panel pnlWork;
        private Panel pnlCmd;
        private Label labelBandwidth;
        private EngSpinInt spBandwidth;
        private TrackBarEng tbSmoothLevel;
        private Label labelSmooth;
        private Label labelSmoothHigh;
        private Label labelSmoothLow;
        private RadioButtonEng rbReduceSize;
        private RadioButtonEng rbShapeOpt;
        private ToolStripEng tsMain;
        private ToolStripButton tsbStripp;
        private Label label3;
        private Label label1;
        private TrackBarEng tbCutPrecision;
        private Label label2;
        private ZenroNia.PanelActive panelReduce;
        private ZenroNia.PanelActive panelShape;
        private ToolStripDropDownButton tsbAdditional;
        private EngPropGrid pgResults;
        private ToolStripMenuItem tsbCurrentDesign;
        private ToolStripButton tsbAnalyze;
        private ToolStripMenuItem tsbUndo;
        private ToolStripSeparator toolStripSeparator1;

        /// <summary>
        /// Builds the layout. The two option panels sit inside pnlWork so that disabling it during
        /// a run locks every input at once.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RunCutFrm));
            this.statusStripMain = new StatusStrip();
            this.labelSign = new ToolStripStatusLabel();
            this.labelMessage = new ToolStripStatusLabel();
            this.btnClose = new Button();
            this.btnHelp = new Button();
            this.pnlWork = new Panel();
            this.pgResults = new ZenroNia.EngPropGrid();
            this.panelShape = new TorsaNor.Tools.ZenroNia.PanelActive();
            this.label3 = new Label();
            this.tbCutPrecision = new TorsaNor.Tools.ZenroNia.TrackBarEng();
            this.label1 = new Label();
            this.label2 = new Label();
            this.panelReduce = new TorsaNor.Tools.ZenroNia.PanelActive();
            this.labelSmoothHigh = new Label();
            this.labelSmooth = new Label();
            this.labelBandwidth = new Label();
            this.labelSmoothLow = new Label();
            this.spBandwidth = new TorsaNor.Tools.ZenroNia.EngSpinInt();
            this.tbSmoothLevel = new TorsaNor.Tools.ZenroNia.TrackBarEng();
            this.rbReduceSize = new TorsaNor.Tools.ZenroNia.RadioButtonEng();
            this.rbShapeOpt = new TorsaNor.Tools.ZenroNia.RadioButtonEng();
            this.pnlCmd = new Panel();
            this.tsMain = new TorsaNor.Tools.ZenroNia.ToolStripEng();
            this.tsbAnalyze = new ToolStripButton();
            this.tsbStripp = new ToolStripButton();
            this.tsbAdditional = new ToolStripDropDownButton();
            this.tsbUndo = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tsbCurrentDesign = new ToolStripMenuItem();
            this.statusStripMain.SuspendLayout();
            this.pnlWork.SuspendLayout();
            this.panelShape.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbCutPrecision)).BeginInit();
            this.panelReduce.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spBandwidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSmoothLevel)).BeginInit();
            this.pnlCmd.SuspendLayout();
            this.tsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStripMain
            // 
            this.statusStripMain.Items.AddRange(new ToolStripItem[] {
            this.labelSign,
            this.labelMessage});
            this.statusStripMain.Location = new System.Drawing.Point(0, 391);
            this.statusStripMain.Name = "statusStripMain";
            this.statusStripMain.Size = new System.Drawing.Size(646, 22);
            this.statusStripMain.SizingGrip = false;
            this.statusStripMain.TabIndex = 3;
            this.statusStripMain.Text = "statusStripMain";
            // 
            // labelSign
            // 
            this.labelSign.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.labelSign.Image = global::TorsaNor.Tools.Properties.Resources.StatusToolReady;
            this.labelSign.Margin = new Padding(5, 3, 5, 2);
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
            this.btnClose.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.SystemColors.Control;
            this.btnClose.Location = new System.Drawing.Point(551, 13);
            this.btnClose.Margin = new Padding(12, 12, 20, 12);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += btnClose_Click;
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btnHelp.BackColor = System.Drawing.SystemColors.Control;
            this.btnHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHelp.Location = new System.Drawing.Point(20, 13);
            this.btnHelp.Margin = new Padding(20, 12, 6, 12);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 0;
            this.btnHelp.Text = "Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += btnHelp_Click;
            // 
            // pnlWork
            // 
            this.pnlWork.Controls.Add(this.pgResults);
            this.pnlWork.Controls.Add(this.panelShape);
            this.pnlWork.Controls.Add(this.panelReduce);
            this.pnlWork.Controls.Add(this.rbReduceSize);
            this.pnlWork.Controls.Add(this.rbShapeOpt);
            this.pnlWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWork.Location = new System.Drawing.Point(0, 48);
            this.pnlWork.Name = "pnlWork";
            this.pnlWork.Size = new System.Drawing.Size(646, 295);
            this.pnlWork.TabIndex = 2;
            // 
            // pgResults
            // 
            this.pgResults.DisabledItemForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(80)))), ((int)(((byte)(160)))));
            this.pgResults.LineColor = System.Drawing.SystemColors.ControlLight;
            this.pgResults.Location = new System.Drawing.Point(371, 20);
            this.pgResults.Name = "pgResults";
            this.pgResults.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.pgResults.Size = new System.Drawing.Size(250, 250);
            this.pgResults.TabIndex = 8;
            this.pgResults.TabStop = false;
            this.pgResults.ToolbarVisible = false;
            // 
            // panelShape
            // 
            this.panelShape.Controls.Add(this.label3);
            this.panelShape.Controls.Add(this.tbCutPrecision);
            this.panelShape.Controls.Add(this.label1);
            this.panelShape.Controls.Add(this.label2);
            this.panelShape.Location = new System.Drawing.Point(23, 43);
            this.panelShape.Name = "panelShape";
            this.panelShape.Padding = new Padding(10);
            this.panelShape.Size = new System.Drawing.Size(320, 75);
            this.panelShape.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label3.Location = new System.Drawing.Point(275, 37);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "High";
            // 
            // tbCutPrecision
            // 
            this.tbCutPrecision.DescriptionText = "Cutting precision level; higher precision produces smaller and more distorted el" +
    "ements.";
            this.tbCutPrecision.LargeChange = 1;
            this.tbCutPrecision.Location = new System.Drawing.Point(58, 26);
            this.tbCutPrecision.Maximum = 4;
            this.tbCutPrecision.Minimum = -4;
            this.tbCutPrecision.Name = "tbCutPrecision";
            this.tbCutPrecision.Size = new System.Drawing.Size(200, 45);
            this.tbCutPrecision.TabIndex = 5;
            this.tbCutPrecision.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(138, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Element cutting precision";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.label2.Location = new System.Drawing.Point(10, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(28, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Low";
            // 
            // panelReduce
            // 
            this.panelReduce.Controls.Add(this.labelSmoothHigh);
            this.panelReduce.Controls.Add(this.labelSmooth);
            this.panelReduce.Controls.Add(this.labelBandwidth);
            this.panelReduce.Controls.Add(this.labelSmoothLow);
            this.panelReduce.Controls.Add(this.spBandwidth);
            this.panelReduce.Controls.Add(this.tbSmoothLevel);
            this.panelReduce.Location = new System.Drawing.Point(20, 170);
            this.panelReduce.Name = "panelReduce";
            this.panelReduce.Padding = new Padding(10);
            this.panelReduce.Size = new System.Drawing.Size(320, 100);
            this.panelReduce.TabIndex = 3;
            // 
            // labelSmoothHigh
            // 
            this.labelSmoothHigh.AutoSize = true;
            this.labelSmoothHigh.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelSmoothHigh.Location = new System.Drawing.Point(274, 64);
            this.labelSmoothHigh.Name = "labelSmoothHigh";
            this.labelSmoothHigh.Size = new System.Drawing.Size(32, 13);
            this.labelSmoothHigh.TabIndex = 4;
            this.labelSmoothHigh.Text = "High";
            // 
            // labelSmooth
            // 
            this.labelSmooth.AutoSize = true;
            this.labelSmooth.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelSmooth.Location = new System.Drawing.Point(10, 34);
            this.labelSmooth.Name = "labelSmooth";
            this.labelSmooth.Size = new System.Drawing.Size(166, 13);
            this.labelSmooth.TabIndex = 4;
            this.labelSmooth.Text = "Expansion smoothing intensity";
            // 
            // labelBandwidth
            // 
            this.labelBandwidth.AutoSize = true;
            this.labelBandwidth.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelBandwidth.Location = new System.Drawing.Point(10, 10);
            this.labelBandwidth.Name = "labelBandwidth";
            this.labelBandwidth.Size = new System.Drawing.Size(224, 13);
            this.labelBandwidth.TabIndex = 4;
            this.labelBandwidth.Text = "Expand material region by a bandwidth of";
            // 
            // labelSmoothLow
            // 
            this.labelSmoothLow.AutoSize = true;
            this.labelSmoothLow.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelSmoothLow.Location = new System.Drawing.Point(13, 64);
            this.labelSmoothLow.Name = "labelSmoothLow";
            this.labelSmoothLow.Size = new System.Drawing.Size(28, 13);
            this.labelSmoothLow.TabIndex = 4;
            this.labelSmoothLow.Text = "Low";
            // 
            // spBandwidth
            // 
            this.spBandwidth.DescriptionText = "Number of element layers by which the material region will be expanded.";
            this.spBandwidth.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.spBandwidth.Location = new System.Drawing.Point(250, 8);
            this.spBandwidth.Maximum = new decimal(new int[] {
            int.MaxValue,
            0,
            0,
            0});
            this.spBandwidth.Minimum = new decimal(new int[] {
            int.MinValue,
            0,
            0,
            int.MinValue});
            this.spBandwidth.Name = "spBandwidth";
            this.spBandwidth.Size = new System.Drawing.Size(60, 22);
            this.spBandwidth.TabIndex = 3;
            this.spBandwidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbSmoothLevel
            // 
            this.tbSmoothLevel.DescriptionText = "Amount of smoothing applied to material boundary after expanding the material re" +
    "gion.";
            this.tbSmoothLevel.LargeChange = 1;
            this.tbSmoothLevel.Location = new System.Drawing.Point(61, 50);
            this.tbSmoothLevel.Maximum = 8;
            this.tbSmoothLevel.Name = "tbSmoothLevel";
            this.tbSmoothLevel.Size = new System.Drawing.Size(200, 45);
            this.tbSmoothLevel.TabIndex = 5;
            this.tbSmoothLevel.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.tbSmoothLevel.Value = 4;
            // 
            // rbReduceSize
            // 
            this.rbReduceSize.AutoSize = true;
            this.rbReduceSize.DescriptionText = "Chose this option to reduce the model size by removing permanently void elements" +
    ".";
            this.rbReduceSize.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.rbReduceSize.Location = new System.Drawing.Point(20, 147);
            this.rbReduceSize.Name = "rbReduceSize";
            this.rbReduceSize.Size = new System.Drawing.Size(253, 17);
            this.rbReduceSize.TabIndex = 1;
            this.rbReduceSize.TabStop = true;
            this.rbReduceSize.Text = "Remove void elements to reduce model size";
            this.rbReduceSize.UseVisualStyleBackColor = true;
            // 
            // rbShapeOpt
            // 
            this.rbShapeOpt.AutoSize = true;
            this.rbShapeOpt.DescriptionText = "Chose this option to prepare the model for shape optimization.";
            this.rbShapeOpt.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.rbShapeOpt.Location = new System.Drawing.Point(23, 20);
            this.rbShapeOpt.Name = "rbShapeOpt";
            this.rbShapeOpt.Size = new System.Drawing.Size(298, 17);
            this.rbShapeOpt.TabIndex = 0;
            this.rbShapeOpt.TabStop = true;
            this.rbShapeOpt.Text = "Remove void elements to enable shape optimization";
            this.rbShapeOpt.UseVisualStyleBackColor = true;
            // 
            // pnlCmd
            // 
            this.pnlCmd.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlCmd.Controls.Add(this.btnClose);
            this.pnlCmd.Controls.Add(this.btnHelp);
            this.pnlCmd.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCmd.Location = new System.Drawing.Point(0, 343);
            this.pnlCmd.Name = "pnlCmd";
            this.pnlCmd.Size = new System.Drawing.Size(646, 48);
            this.pnlCmd.TabIndex = 0;
            // 
            // tsMain
            // 
            this.tsMain.AutoSize = false;
            this.tsMain.BackgroundImage = global::TorsaNor.Tools.Properties.Resources.BgToolstrip;
            this.tsMain.GripStyle = ToolStripGripStyle.Hidden;
            this.tsMain.Items.AddRange(new ToolStripItem[] {
            this.tsbAnalyze,
            this.tsbStripp,
            this.tsbAdditional});
            this.tsMain.Location = new System.Drawing.Point(0, 0);
            this.tsMain.Margin = new Padding(0, 0, 0, 8);
            this.tsMain.Name = "tsMain";
            this.tsMain.Padding = new Padding(8, 4, 8, 4);
            this.tsMain.ShowItemToolTips = false;
            this.tsMain.Size = new System.Drawing.Size(646, 48);
            this.tsMain.TabIndex = 1;
            this.tsMain.TabStop = true;
            this.tsMain.Text = "toolStripEng1";
            // 
            // tsbAnalyze
            // 
            this.tsbAnalyze.Image = global::TorsaNor.Tools.Properties.Resources.ToolsAnalysis;
            this.tsbAnalyze.ImageScaling = ToolStripItemImageScaling.None;
            this.tsbAnalyze.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAnalyze.Margin = new Padding(12, 1, 0, 2);
            this.tsbAnalyze.Name = "tsbAnalyze";
            this.tsbAnalyze.Size = new System.Drawing.Size(85, 37);
            this.tsbAnalyze.Text = " Analyze  ";
            this.tsbAnalyze.ToolTipText = "Permanently remove void elements from the mesh";
            this.tsbAnalyze.Click += tsbAnalyze_Click;
            // 
            // tsbStripp
            // 
            this.tsbStripp.Image = global::TorsaNor.Tools.Properties.Resources.ToolsRun;
            this.tsbStripp.ImageScaling = ToolStripItemImageScaling.None;
            this.tsbStripp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbStripp.Margin = new Padding(12, 1, 0, 2);
            this.tsbStripp.Name = "tsbStripp";
            this.tsbStripp.Size = new System.Drawing.Size(68, 37);
            this.tsbStripp.Text = " Strip  ";
            this.tsbStripp.ToolTipText = "Permanently remove void elements from the mesh";
            this.tsbStripp.Click += tsbStripp_Click;
            // 
            // tsbAdditional
            // 
            this.tsbAdditional.DropDownItems.AddRange(new ToolStripItem[] {
            this.tsbUndo,
            this.toolStripSeparator1,
            this.tsbCurrentDesign});
            this.tsbAdditional.Image = global::TorsaNor.Tools.Properties.Resources.ToolsExtras;
            this.tsbAdditional.ImageScaling = ToolStripItemImageScaling.None;
            this.tsbAdditional.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAdditional.Margin = new Padding(12, 1, 0, 2);
            this.tsbAdditional.Name = "tsbAdditional";
            this.tsbAdditional.Size = new System.Drawing.Size(108, 37);
            this.tsbAdditional.Text = " Additional  ";
            // 
            // tsbUndo
            // 
            this.tsbUndo.Margin = new Padding(0, 5, 0, 5);
            this.tsbUndo.Name = "tsbUndo";
            this.tsbUndo.Size = new System.Drawing.Size(180, 22);
            this.tsbUndo.Text = "Undo all changes";
            this.tsbUndo.Click += tsbUndo_Click;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(177, 6);
            // 
            // tsbCurrentDesign
            // 
            this.tsbCurrentDesign.Margin = new Padding(0, 5, 0, 5);
            this.tsbCurrentDesign.Name = "tsbCurrentDesign";
            this.tsbCurrentDesign.Size = new System.Drawing.Size(180, 22);
            this.tsbCurrentDesign.Text = "Current design ...";
            this.tsbCurrentDesign.Click += tsbCurrentDesign_Click;
            // 
            // RunCutFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(646, 413);
            this.Controls.Add(this.pnlWork);
            this.Controls.Add(this.tsMain);
            this.Controls.Add(this.pnlCmd);
            this.Controls.Add(this.statusStripMain);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "RunCutFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Mesh stripping";
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            this.pnlWork.ResumeLayout(false);
            this.pnlWork.PerformLayout();
            this.panelShape.ResumeLayout(false);
            this.panelShape.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbCutPrecision)).EndInit();
            this.panelReduce.ResumeLayout(false);
            this.panelReduce.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spBandwidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSmoothLevel)).EndInit();
            this.pnlCmd.ResumeLayout(false);
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Holds the English texts, which repeat the designer's values apart from the Undo item's
        /// caption.
        /// </summary>
        private void LocalizeComponentEn()
        {
            this.labelSign.Text = "Sign";
            this.labelMessage.Text = "Message";
            this.btnClose.Text = "Close";
            this.btnHelp.Text = "Help";
            this.label3.Text = "High";
            this.tbCutPrecision.DescriptionText = "Cutting precision level; higher precision produces smaller and more distorted " +
    "elements.";
            this.label1.Text = "Element cutting precision";
            this.label2.Text = "Low";
            this.labelSmoothHigh.Text = "High";
            this.labelSmooth.Text = "Expansion smoothing intensity";
            this.labelBandwidth.Text = "Expand material region by a bandwidth of";
            this.labelSmoothLow.Text = "Low";
            this.spBandwidth.DescriptionText = "Number of element layers by which the material region will be expanded.";
            this.tbSmoothLevel.DescriptionText = "Amount of smoothing applied to material boundary after expanding the material r" +
    "egion.";
            this.rbReduceSize.DescriptionText = "Chose this option to reduce the model size by removing permanently void element" +
    "s.";
            this.rbReduceSize.Text = "Remove void elements to reduce model size";
            this.rbShapeOpt.DescriptionText = "Chose this option to prepare the model for shape optimization.";
            this.rbShapeOpt.Text = "Remove void elements to enable shape optimization";
            this.tsbAnalyze.Text = "Analyze";
            this.tsbAnalyze.ToolTipText = "Permanently remove void elements from the mesh";
            this.tsbStripp.Text = "Strip";
            this.tsbStripp.ToolTipText = "Permanently remove void elements from the mesh";
            this.tsbAdditional.Text = "Additional";
            this.tsbUndo.Text = "Undo last removal";
            this.tsbCurrentDesign.Text = "Current design ...";
            this.Text = "Mesh stripping";
        }
        /// <summary>
        /// Sets only the visible texts in Japanese; tooltips and DescriptionText values stay in
        /// English.
        /// </summary>
        private void LocalizeComponentJp()
        {
            this.labelSign.Text = "符号";
            this.labelMessage.Text = "メッセージ";
            this.btnClose.Text = "閉じる";
            this.btnHelp.Text = "ヘルプ";
            this.label3.Text = "高";
            this.label1.Text = "要素のカット品質";
            this.label2.Text = "低";
            this.labelSmoothHigh.Text = "高";
            this.labelSmooth.Text = "平滑化強度の拡張";
            this.labelBandwidth.Text = "バンド幅により材料領域を拡張";
            this.labelSmoothLow.Text = "低";
            this.rbReduceSize.Text = "モデルサイズ削減のため無効の要素を除去";
            this.rbShapeOpt.Text = "シェイプ最適化を行うため無効の要素を除去";
            this.tsbAnalyze.Text = "分析";
            this.tsbStripp.Text = "切除";
            this.tsbAdditional.Text = "追加";
            this.tsbUndo.Text = "最新除去のアンドゥ";
            this.tsbCurrentDesign.Text = "現行のデザイン...";
            this.Text = "メッシュ切除";
        }

        #endregion
        #region propertygrid cats
        /// <summary>
        /// Serves as the object shown in pgResults. Its get-only properties appear read-only, and
        /// the A, B and C prefixes fix the category order under categorized sorting.
        /// </summary>
        private class StripResult
        {
            private const string catEdges = "A  Element edge lengths";
            private const string catQualities = "B  Element qualities";
            private const string catResult = "C  Stripping step data";

            public StripResult()
            {
            }

            /// <summary>
            /// Copies the edge length and element quality statistics from Session, which must have
            /// been refreshed through UpdateMxProperties beforehand.
            /// </summary>
            public void UpdateFromSession()
            {
                minEdgeLen = Session.MinEdgeLen;
                aveEdgeLen = Session.AveEdgeLen;
                minQuality = Session.MinElemQua;
                aveQuality = Session.AveElemQua;
            }
            /// <summary>
            /// Reads the removal counts from the strip tool's log and must be called while PrcMng
            /// still holds that run's log.
            /// </summary>
            public void UpdateFromPrcMng()
            {
                numRemElements = PrcMng.GetLogValueInt("NumRemElems");
                numRemNodes = PrcMng.GetLogValueInt("NumRemNodes");
            }
            /// <summary>
            /// Used after an undo, because the restored model no longer reflects the last strip's
            /// removals.
            /// </summary>
            public void ZeroRemoveData()
            {
                numRemElements = 0;
                numRemNodes = 0;
            }

            private float minEdgeLen;
            private float aveEdgeLen;
            private float minQuality;
            private float aveQuality;
            /// <summary>
            /// These two counts change only through UpdateFromPrcMng and ZeroRemoveData, so Analyze
            /// leaves them as they were.
            /// </summary>
            private int numRemElements;
            private int numRemNodes;

            [Category(catEdges), DisplayName("Minimal"), Description("Minimal element edge length.")]
            public float MinEdgeLength => minEdgeLen;
            [Category(catEdges), DisplayName("Average"), Description("Average element edge length.")]
            public float AveEdgeLength => aveEdgeLen;
            [Category(catQualities), DisplayName("Minimal"), Description("Minimal element SI quality.")]
            public float MinQuality => minQuality;
            [Category(catQualities), DisplayName("Average"), Description("Average element SI quality.")]
            public float AveQuality => aveQuality;
            [Category(catResult), DisplayName("Removed elements"), Description("Number of removed elements within the cleaning step.")]
            public int NumRemElements => numRemElements;
            [Category(catResult), DisplayName("Removed nodes"), Description("Number of removed nodes within the cleaning step.")]
            public int NumRemNodes => numRemNodes;
        }
        #endregion
    }
}
