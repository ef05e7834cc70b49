using TorsaNor.Ds;
using TorsaNor.Sys;
using TorsaNor.Tools.Properties;
using TorsaNor.Uti;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace TorsaNor.Tools
{
    public partial class OptDsgFrm : Form
    {
        // ========================================= start of inner class

        private class DesignResult
        {
            /// <summary>
            /// The letter prefixes set the order of the categories, since the property grid sorts
            /// categories by name.
            /// </summary>
            private const string catZero = "A  Model mass and volume data";
            private const string catStructure = "B  Structural response";
            private float massTotal;
            private float volumeTotal;
            private float volumePart;
            private float refBoundaryStress;
            private float maxDisplacement;
            private float strainEnergy;
            private float lowEigFrequency;

            /// <summary>
            /// All values are the session's current results of the last FEA. Until then they
            /// stay zero.
            /// </summary>
            public void UpdateFromSession()
            {
                massTotal = Session.CurrentMassTotal;
                volumeTotal = Session.CurrentVolumeTotal;
                volumePart = Session.VolumePartCurrent;
                refBoundaryStress = Session.CurrentMaxRBStress;
                maxDisplacement = Session.CurrentMaxUppDisp;
                strainEnergy = Session.CurrentMaxSEner;
                lowEigFrequency = Session.CurrentMinLowEigFrq;
            }

            // ------------------------------ properties

            [Category(catZero)]
            [Description("Mass of the whole model.")]
            [DisplayName("Total mass")]
            public float MassTotal => massTotal;

            [Category(catZero)]
            [Description("Volume of the whole model.")]
            [DisplayName("Total volume")]
            public float VolumeTotal => volumeTotal;

            [Category(catZero)]
            [Description("Volume part of the free region with respect to reference volume.")]
            [DisplayName("Volume part [ % ]")]
            public float VolumePart => volumePart;

            [Category(catStructure)]
            [Description("Current reference boundary stress (max over LCs).")]
            [DisplayName("Ref boundary stress")]
            public float RefBoundaryStress => refBoundaryStress;

            [Category(catStructure)]
            [Description("Current maximum displacement of the structure (max over LCs).")]
            [DisplayName("Max displacement")]
            public float MaxDisplacement => maxDisplacement;

            [Category(catStructure)]
            [Description("Current strain energy of the structure (max over LCs).")]
            [DisplayName("Strain energy")]
            public float StrainEnergy => strainEnergy;

            [Category(catStructure)]
            [Description("Current lowest eigenfrequency of the structure (min over LCs).")]
            [DisplayName("Lowest eigenfrequency")]
            public float LowEigFrequency => lowEigFrequency;
        }

        // ========================================= end of inner class

        private enum ToolStatus
        {
            Null = 0,
            Ready = 1,
            Running = 2,
            Warning = 3,
            Error = 4,
            Finished = 5,
            Aborting = 6,
        }


        /// <summary>
        /// The status is static and shared with the static helpers. Null means no window exists.
        /// </summary>
        private static ToolStatus toolStatus = ToolStatus.Null;
        private static OptDsgFrm toolFormInstance = null;
        private static string toolName = "OptDsgFrm";
        private DesignResult results;


        /// <summary> Indicator of the tool window existence. Cannot create if not NULL. </summary>
        public static bool IsNull => toolStatus == ToolStatus.Null;

        /// <summary>
        /// Places the window at the screen origin, and does nothing when no window exists.
        /// </summary>
        public static void MoveToOrigin()
        {
            if (toolStatus == ToolStatus.Null) return;
            if (toolFormInstance == null) return;

            toolFormInstance.Location = new Point(0, 0);
        }

        /// <summary>
        /// Switches between minimized and normal. A maximized window gets minimized.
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

        public event EventHandler<TEventArgs> RequestAction;
        protected virtual void OnRequestAction(TEventArgs e)
        {
            RequestAction?.Invoke(this, e);
        }

        // ========================================= ctor, event handlers etc.

        /// <summary> Constructor. </summary>
        public OptDsgFrm()
        {
            InitializeComponent();
            LocalizeComponent();
            Load += thisForm_Load;
        }

        /// <summary> Loading positions the tool window and applies the settings. </summary>
        private void thisForm_Load(object sender, EventArgs e)
        {
            toolFormInstance = this;
            Point desiredRef = Config.ToolWindowPosition(toolName);
            Location = Sistem.TotalScreenWinLocation(desiredRef.X, desiredRef.Y, Width, Height);

            FormClosing += thisForm_FormClosing;
            FormClosed += thisForm_FormClosed;
            LocationChanged += thisForm_LocationChanged;

            OnLoadSettings();
        }

        /// <summary> Closing must not interrupt the computation process. </summary>
        private void thisForm_FormClosing(object sender, FormClosingEventArgs e)
        {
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
            if (WindowState == FormWindowState.Normal)
            { Config.SetToolWindowPosition(toolName, Location.X, Location.Y); }
        }

        /// <summary> Applies the UI texts of the configured language. </summary>
        private void LocalizeComponent()
        {
            // Index 1 selects Japanese, and any other index keeps the English designer texts.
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
            btnHelp.Text = "ヘルプ";
            tsbAnalyze.Text = "分析";
            tsbAnalyze.ToolTipText = "現在のデザインの解析";
            Text = "現在のデザイン";
        }

        /// <summary> All items dependent upon loading the app. data files. </summary>
        private void OnLoadSettings()
        {
            // The analysis writes its response copies into the session's reporting folder, which
            // the console start-up creates.
            Session.ConsoleStartUp(Session.SessionModes.FolderDylibService);
            Session.DsShrani();

            PrcMng.Startup(Global.ApplicationHelperExecutableFolder);
            PrcMng.SetWorkFolder(Session.SessionDirectory);
            PrcMngX.Startup(Global.ApplicationHelperExecutableFolder, Session.SessionDirectory, 5);

            results = new DesignResult();
            // The grid shows the session's results of the last FEA, if any, until Analyze runs.
            results.UpdateFromSession();
            pgResults.MoveSplitterTo(pgResults.Width - 90);
            pgResults.SelectedObject = results;

            NastaviStatus(ToolStatus.Ready);
        }

        /// <summary> On user's request to close the window. Refused while the analysis runs. </summary>
        private bool OnClosingAction()
        {
            if (toolStatus == ToolStatus.Running) return true;

            toolStatus = ToolStatus.Null;
            toolFormInstance = null;

            Session.ConsoleShutdown();

            return false;  // close allowed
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
            else if (toolStatus == ToolStatus.Error)
            {
                Cursor = Cursors.Default;
                labelSign.Image = Resources.StatusToolError;
                labelMessage.Text = "Errors were encountered. See the logger for details.";
            }

            bool isRunning = toolStatus == ToolStatus.Running;
            tsbAnalyze.Enabled = !isRunning;
            btnClose.Enabled = !isRunning;
        }

        // ..................................... main interface buttons

        /// <summary> Show the help topic of this tool. </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            DDlgViewFrm frm = new DDlgViewFrm(toolName);
            frm.Show(this);
        }

        /// <summary> Close. </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Analyze: the configured part is preprocessed and the FEA of all working load cases
        /// runs; the response files are copied into the reporting folder and the session's
        /// results are shown.
        /// </summary>
        private async void tsbAnalyze_Click(object sender, EventArgs e)
        {
            try
            {
                NastaviStatus(ToolStatus.Running);
                Logger.AddInfoRecord("Start running design analysis.");

                Exception asyncerror = await Session.PreprocessShpAsync();
                if (asyncerror != null) throw asyncerror;

                asyncerror = await Session.FeaAnalysisSOpAsync(Session.FeaCodes.All);
                if (asyncerror != null) throw asyncerror;

                Session.UpdateFeaLCaseData();
                Session.CheckCopyRepFeaResponseFiles();

                results.UpdateFromSession();
                pgResults.Refresh();

                OnRequestAction(TEventArgs.UpdateNeeded());
                NastaviStatus(ToolStatus.Ready);
            }
            catch (Exception ex)
            {
                NastaviStatus(ToolStatus.Error);
                Logger.AddErrRecord(ex);
                Logger.AddInfoRecord("Design analysis failed.");
            }
        }
    }
}
