/*
 * Converts the session's finite elements to linear tetrahedrons by running four external helper
 * programs in a fixed order against the session directory, then showing refreshed element and node
 * counts in a read-only property grid. Static fields keep the status and the most recently loaded
 * form so outside code can query IsNull, move the form or minimize it. Load stores session data,
 * sets up the process manager and fills the grid. Convert clears session vectors and preprocessing
 * entities once, runs the tools, and stops at the first tool that returns an exception. Closing is
 * refused while the status is Running.
 */
using TorsaNor.Ds;
using TorsaNor.Gr;
using TorsaNor.Sys;
using TorsaNor.Uti;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TorsaNor.Tools
{
    public partial class FeaCnvFrm : Form
    {
        /// <summary>
        /// Drives the status bar icon, message and cursor in NastaviStatus; Null means no loaded
        /// form, set at start and again when a close is accepted.
        /// </summary>
        private enum ToolStatus
        {
            Null,
            Ready,
            Running,
            Warning,
            Error,
            Finished
        }

        /// <summary>
        /// Snapshot of session mesh counts bound to pgResults; values change only when
        /// UpdateFromSession is called, so the grid must be refreshed afterwards to show them.
        /// </summary>
        private class ConvertResult
        {
            /// <summary>
            /// With PropertySort.Categorized the grid orders categories alphabetically, so the "A"
            /// and "B" prefixes put elements above nodes.
            /// </summary>
            private const string catMeshElem = "A  Elements";
            private const string catMeshNode = "B  Nodes";

            // data fields
            private int numElemTTH4;
            private int numElemHXH8;
            private int numElemTTH10;
            private int numNodes;

            // constructor
            public ConvertResult()
            {
                // do nothing
            }

            // interface
            public void UpdateFromSession()
            {
                // total number of linear tetrahedral elements
                numElemTTH4 = Session.NumElemTTH4;

                // total number of linear hexahedral elements
                numElemHXH8 = Session.NumElemHXH8;

                // total number of quadratic tetrahedral elements
                numElemTTH10 = Session.NumElemTTH10;

                // total number of nodes
                numNodes = Session.NumNodes;
            }

            // properties
            [Category(catMeshElem)]
            [Description("Total number of linear tetrahedral elements.")]
            [DisplayName("Elements TTH4")]
            public int NumElemTTH4
            {
                // These properties have getters only, so the property grid shows them as read-only
                // values.
                get { return numElemTTH4; }
            }

            [Category(catMeshElem)]
            [Description("Total number of linear hexahedral elements.")]
            [DisplayName("Elements HXH8")]
            public int NumElemHXH8
            {
                get { return numElemHXH8; }
            }

            [Category(catMeshElem)]
            [Description("Total number of quadratic tetrahedral elements.")]
            [DisplayName("Elements TTH10")]
            public int NumElemTTH10
            {
                get { return numElemTTH10; }
            }

            [Category(catMeshNode)]
            [Description("Total number of nodes.")]
            [DisplayName("Nodes")]
            public int NumNodes
            {
                get { return numNodes; }
            }
        }


        // tool data
        private static ToolStatus toolStatus = ToolStatus.Null;
        /// <summary>
        /// Set on Load and cleared in OnClosingAction; MoveToOrigin and HideToggle do nothing while
        /// it is null.
        /// </summary>
        private static Form toolFormInstance = null;
        /// <summary>
        /// Key under which Config stores the window position, also passed to the help dialog.
        /// </summary>
        private static string toolName = "FeaCnvFrm";

        /// <summary>
        /// Created in OnLoadSettings, so it is null until the Load event has run; tsbConvert_Click
        /// depends on that.
        /// </summary>
        private ConvertResult results;

        // localization
        private void LocalizeComponentEn()
        {
            // status bar labels
            labelSign.Text = "Sign";
            labelMessage.Text = "Message";

            // buttons
            btnClose.Text = "Close";
            btnHelp.Text = "Help";

            // component labels
            label1.Text = "Convert other FE types to \r\nlinear tetrahedrons";

            // menu items
            tsbConvert.Text = "Convert";

            // form caption
            Text = "Element conversion";
        }

        /// <summary>
        /// Overwrites the English texts set by InitializeComponent; status messages written later
        /// by NastaviStatus stay in English.
        /// </summary>
        private void LocalizeComponentJp()
        {
            // status bar labels
            labelSign.Text = "符号";
            labelMessage.Text = "メッセージ";

            // buttons
            btnClose.Text = "閉じる";
            btnHelp.Text = "ヘルプ";

            // component labels
            label1.Text = "他の要素タイプをTTHに変換";

            // menu items
            tsbConvert.Text = "変換";

            // form caption
            Text = "要素の変換";
        }


        // constructor
        public FeaCnvFrm()
        {
            // Must run before localization, which writes to the controls created here.
            InitializeComponent();
            LocalizeComponent();

            // register the event handler
            this.Load += new EventHandler(thisForm_Load);
        }

        // events
        public event EventHandler<TEventArgs> RequestAction;

        // event invoking methods
        protected virtual void OnRequestAction(TEventArgs e)
        {
            // With no subscribers the null-conditional call does nothing.
            RequestAction?.Invoke(this, e);
        }

        // event handling methods ... form
        private void thisForm_Load(object sender, EventArgs e)
        {
            // initialization code
            toolFormInstance = this;

            // set window position
            Point toolPos = Config.ToolWindowPosition(toolName);
            // The form's width and height go to the helper together with the saved point, and the
            // returned point becomes the location.
            this.Location = Sistem.TotalScreenWinLocation(toolPos.X, toolPos.Y, this.Width, this.Height);

            // register event handlers
            this.FormClosing += new FormClosingEventHandler(thisForm_FormClosing);
            // Registered after the location is set, so the initial placement does not fire
            // thisForm_LocationChanged and rewrite the saved position.
            this.FormClosed += new FormClosedEventHandler(thisForm_FormClosed);
            this.LocationChanged += new EventHandler(thisForm_LocationChanged);

            // load options to workspace
            OnLoadSettings();
        }

        private void thisForm_FormClosing(Object sender, FormClosingEventArgs e)
        {
            // True from OnClosingAction, meaning a conversion is running, keeps the form open.
            e.Cancel = OnClosingAction();
        }

        private void thisForm_FormClosed(Object sender, FormClosedEventArgs e)
        {
            GC.Collect();
        }

        private void thisForm_LocationChanged(object sender, EventArgs e)
        {
            // save window position
            if (this.WindowState == FormWindowState.Normal)
            {
                // Only a Normal window saves its position, so minimized or maximized locations are
                // never stored.
                Config.SetToolWindowPosition(toolName, this.Location.X, this.Location.Y);
            }
        }

        // localization
        private void LocalizeComponent()
        {
            // localize content
            switch (Config.UiLocalizationIndex)
            {
                // Index 1 selects Japanese; every other value keeps the English texts from the
                // designer.
                case 1:
                    {
                        LocalizeComponentJp();
                        break;
                    }
                default:
                    {
                        // do nothing - just english
                        break;
                    }
            }
        }

        // data monitoring
        private bool clearCheckNeeded = true;

        private void ClearCheckAndSet()
        {
            // The flag is per form instance, so the clear happens only on the first Convert; later
            // conversions in the same form keep the current session data and entities.
            if (clearCheckNeeded)
            {
                clearCheckNeeded = false;

                // clear vectors mx and pqr
                Session.ClearMxpqr();

                // remove preprocessing entities
                GEngine.Clear();
            }
        }


        // static ... accessible from outside
        public static bool IsNull
        {
            // True before any form has loaded and after a close has been accepted.
            get { return toolStatus == ToolStatus.Null; }
        }

        /// <summary>
        /// Does nothing without a loaded form; on a Normal window the move fires LocationChanged,
        /// which stores (0, 0) as the saved position.
        /// </summary>
        public static void MoveToOrigin()
        {
            // check if form exists
            if (toolStatus == ToolStatus.Null)
                return;
            if (toolFormInstance == null)
                return;

            // move to default position ... (0, 0)
            toolFormInstance.Location = new Point(0, 0);
        }

        /// <summary>
        /// A minimized form is restored to Normal; a Normal or maximized one is minimized.
        /// </summary>
        public static void HideToggle()
        {
            // check if tool form exists
            if (toolStatus == ToolStatus.Null)
                return;
            if (toolFormInstance == null)
                return;

            // manage visibility
            if (toolFormInstance.WindowState == FormWindowState.Minimized)
            {
                toolFormInstance.WindowState = FormWindowState.Normal;
            }
            else
            {
                toolFormInstance.WindowState = FormWindowState.Minimized;
            }
        }


        // connection and synchronization with Session
        private void OnLoadSettings()
        {
            // store session data
            Session.DsShrani();

            // set up path to helper tools
            PrcMng.Startup(Global.ApplicationHelperExecutableFolder);
            // The process manager is configured here once per load; every Initialize and
            // RunToolAsync in tsbConvert_Click relies on this helper folder and work folder.
            PrcMng.SetWorkFolder(Session.SessionDirectory);

            // create result instance and display it in the prop grid
            results = new ConvertResult();
            // Counts are taken from Session at load time, before any conversion.
            results.UpdateFromSession();
            pgResults.SetDataWidth(90);
            pgResults.SelectedObject = results;

            // ready
            NastaviStatus(ToolStatus.Ready);
        }


        private bool OnClosingAction()
        {
            // disable closing if running
            if (toolStatus == ToolStatus.Running)
            {
                // Returning true cancels the close; the static status and instance stay untouched.
                return true;
            }

            // finalization work
            toolStatus = ToolStatus.Null;
            // Clearing both makes IsNull true and turns MoveToOrigin and HideToggle into no-ops.
            toolFormInstance = null;

            // allow closing
            return false;
        }


        /// <summary>
        /// Stores the status in the static field and updates the visuals; Null matches no branch
        /// and leaves icon, message and cursor unchanged.
        /// </summary>
        private void NastaviStatus(ToolStatus status)
        {
            // update status information
            toolStatus = status;
            if (toolStatus == ToolStatus.Ready)
            {
                this.Cursor = Cursors.Default;
                labelSign.Image = Tools.Properties.Resources.StatusToolReady;
                labelMessage.Text = "Ready";
            }
            else if (toolStatus == ToolStatus.Running)
            {
                this.Cursor = Cursors.AppStarting;
                labelSign.Image = Tools.Properties.Resources.StatusToolRunning;
                labelMessage.Text = "Running ...";
            }
            else if (toolStatus == ToolStatus.Warning)
            {
                this.Cursor = Cursors.Default;
                labelSign.Image = Tools.Properties.Resources.StatusToolWarning;
                labelMessage.Text = "Warnings were raised. See the logger for details.";
            }
            else if (toolStatus == ToolStatus.Error)
            {
                this.Cursor = Cursors.Default;
                labelSign.Image = Tools.Properties.Resources.StatusToolError;
                labelMessage.Text = "Errors were encountered. See the logger for details.";
            }
            else if (toolStatus == ToolStatus.Finished)
            {
                this.Cursor = Cursors.Default;
                labelSign.Image = Tools.Properties.Resources.StatusToolSuccess;
                labelMessage.Text = "Success";
            }

            // disable controls when running
            bool toolRunning = toolStatus == ToolStatus.Running;
            // The work panel is disabled only while running, whereas Convert is enabled whenever
            // the session holds element types other than linear tetrahedrons, independent of the
            // status.
            bool haveOnlyLinTTH = Session.HaveOnlyLinTTH();
            pnlWork.Enabled = !toolRunning;
            tsbConvert.Enabled = !haveOnlyLinTTH;
        }


        // event handling methods ... controls
        private void btnHelp_Click(object sender, EventArgs e)
        {
            // launch a new dialog box
            DDlgViewFrm helpView = new DDlgViewFrm(toolName);
            // Shown modeless and owned by this form, so the tool stays usable while help is open.
            helpView.Show(this);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Handler is async void, so every failure must be caught inside; Running is set first so
        /// closing is refused during the awaits.
        /// </summary>
        private async void tsbConvert_Click(object sender, EventArgs e)
        {
            try
            {
                // running
                NastaviStatus(ToolStatus.Running);

                // initialize
                await WaitMng.WaitAsync();

                // clear session data once ... sets clearCheckNeeded to false;
                ClearCheckAndSet();

                // execute 'pt_mppct.exe'
                PrcMng.Initialize("pt_mppct");
                // Each tool follows the same steps: Initialize with the tool name, pass the
                // session directory as argument, run, append the tool's log records, then check
                // the exception; records are logged even when the tool fails.
                PrcMng.AddArgument(Session.SessionDirectory);

                Exception exception = await PrcMng.RunToolAsync();
                Logger.AddRecords(PrcMng.ToolLoggerRecords);
                if (exception != null)
                {
                    // Rethrowing jumps to the catch block, so the remaining tools and the session
                    // update are skipped.
                    throw exception;
                }

                // execute 'pt_mppch.exe' ... prepare command string
                PrcMng.Initialize("pt_mppch");
                // This tool also gets a command file; with 3 load cases in the session the line
                // written is "Set.NumSessionLCases=3".
                PrcMng.AddToCmdList("Set.NumSessionLCases=" + Session.DsLCasesCount().ToString());
                PrcMng.WriteCmdListToFile();
                PrcMng.AddArgument(Session.SessionDirectory);

                exception = await PrcMng.RunToolAsync();
                Logger.AddRecords(PrcMng.ToolLoggerRecords);
                if (exception != null)
                {
                    throw exception;
                }

                // execute 'pt_mppg.exe' ...                
                PrcMng.Initialize("pt_mppg");
                PrcMng.AddArgument(Session.SessionDirectory);

                exception = await PrcMng.RunToolAsync();
                Logger.AddRecords(PrcMng.ToolLoggerRecords);
                if (exception != null)
                {
                    throw exception;
                }

                // execute 'pt_mppq.exe' ...           
                PrcMng.Initialize("pt_mppq");
                PrcMng.AddArgument(Session.SessionDirectory);

                exception = await PrcMng.RunToolAsync();
                Logger.AddRecords(PrcMng.ToolLoggerRecords);
                if (exception != null)
                {
                    throw exception;
                }

                // update session info
                Session.UpdateMxProperties();

                // update the results container and the grid
                results.UpdateFromSession();
                // The grid does not track changes inside results, so Refresh is needed to show the
                // new counts.
                pgResults.Refresh();

                // report
                OnRequestAction(TEventArgs.ReportSuccess());

                // success
                NastaviStatus(ToolStatus.Finished);
                // Logged only after every tool and the session update have succeeded.
                Logger.AddInfoRecord("Finite element conversion to: linear tetrahedrons.");
            }
            catch (Exception exc)
            {
                // Any failure from the wait, the clear, the tools or the session update lands
                // here, so the status ends as Error and Finished is never set.
                NastaviStatus(ToolStatus.Error);
                Logger.AddInfoRecord("Finite element conversion failed.");
                Logger.AddErrRecord(exc);
            }
        }
    }
}
