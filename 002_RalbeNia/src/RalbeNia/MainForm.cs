/*
 * Runs the license manager window. On load it fills a dataset from State and Config, reports the
 * Windows service state, and then reacts to menu, tab and button events. License records flow from
 * State.LicenseItemsRecords into dsState.Licenses, and active tokens flow from
 * Mng.ActiveTokensList into dsState.Active; each reaches its grid through its own BindingSource.
 * Service and token work runs on a background Task that returns an Exception instead of throwing
 * it, and the awaiting handler rethrows it on the UI thread so a single catch can report it.
 * Register, unregister, start and stop end by calling AdjustReportServiceState, which is the only
 * code that enables the individual service buttons. Every message passes through AddToLogger.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ServiceProcess;
using System.Configuration.Install;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using RalbeNia.DS;
using RalbeNia.CC;
using RalbeNia.Properties;

namespace RalbeNia
{
    public partial class MainForm : Form
    {
        #region Fields

        /// <summary>
        /// Holds the Licenses and Active tables. It is created in InitializeApp, so nothing may
        /// touch it before the Load event has run.
        /// </summary>
        private StateDataSet dsState;
        /// <summary>
        /// Binds dsState.Licenses to dgvLicenses. VnesiLicPodatke detaches and reattaches it around
        /// every refill.
        /// </summary>
        private BindingSource bsLicenses;
        /// <summary>
        /// Binds dsState.Active to dgvActive. The grid is attached to it only after a successful
        /// refresh while the service is running.
        /// </summary>
        private BindingSource bsActive;

        /// <summary>
        /// Used by AddToLogger to re-enter itself on the UI thread through Control.Invoke.
        /// </summary>
        private delegate void AddToLoggerDelegate(string text);

        #endregion

        #region Constructor

        /// <summary>
        /// Builds the designer controls and defers all data work to the Load event, when the window
        /// handle exists.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            // Replaces the caption set by the designer with State.AppLogo.
            this.Text = State.AppLogo;
            this.Load += new EventHandler(MainForm_Load);
        }

        #endregion

        #region Event handling

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Any failure during initialisation is logged and shown. The toolbar and tabs are then
            // disabled, so only the log box and help pane stay usable.
            try {
                InitializeApp();
            }
            catch (Exception ex) {
                ReportException(ex);
                this.EnableForm(false);
            }
        }
        
        /// <summary>
        /// Order matters here. The dataset and binding sources must exist before VnesiLicPodatke
        /// fills them, and the service state must be known before the initial tab is chosen,
        /// because that choice reads btnSvcStart.Enabled.
        /// </summary>
        private void InitializeApp()
        {
            AddToLogger(State.AppLogo + " starting ...");
            // Hides the expiry label. An empty message means "no warning".
            SetToolstripWarning(String.Empty);

            // Dataset
            this.dsState = new StateDataSet(); 
            
            // Licence
            this.bsLicenses = new BindingSource();
            this.bsLicenses.DataSource = this.dsState.Licenses;
            
            // Sets up the grids before any data is bound. dgvActive stays unbound until
            // RefreshStateAsync succeeds.
            this.dgvLicenses.ZacetneNastavitve();
            this.dgvLicenses.DataSource = this.bsLicenses;

            // Aktivni žetoni
            this.bsActive = new BindingSource();
            this.bsActive.DataSource = this.dsState.Active;
            
            this.dgvActive.ZacetneNastavitve();

            // Passing true also copies the user details from State into the labels, which
            // btnRequest_Click later passes on to the request form.
            VnesiLicPodatke(true);

            // "localhost" is always item 0. rbLocalLic_CheckedChanged relies on that position when
            // it forces the selection back to local licensing.
            this.cbSvcIpAddress.Items.Add("localhost");
            this.cbSvcIpAddress.SelectedIndex = 0;
            // Checking this raises rbLocalLic_CheckedChanged, which selects item 0 and disables
            // the address box.
            this.rbLocalLic.Checked = true;

            // A configured server name other than "localhost" becomes item 1 and switches the form
            // to network mode, which enables the address box again.
            if (Config.ServerIPName != "localhost") {
                this.cbSvcIpAddress.Items.Add(Config.ServerIPName);
                this.cbSvcIpAddress.SelectedIndex = 1;
                this.rbNetworkLic.Checked = true;
            }

            foreach (string IP in Mng.GetHostIPAddresses()) {
                if (IP != Config.ServerIPName) {
                    this.cbSvcIpAddress.Items.Add(IP);
                }
            }

            // The designer limits the spinner to 50000–65000. A configured port outside that range
            // makes NumericUpDown throw here, and that lands in MainForm_Load's catch.
            this.spSvcPort.Value = Config.ServerPort;
            this.chbHideTokensList.Checked = Config.HideActTokensList();

            // Enables the service buttons to match the current status. btnSvcStart.Enabled becomes
            // true only when the status is 1 (stopped).
            AdjustReportServiceState();

            // The selection is cleared before the Selecting handler is attached. The assignment
            // below is then a real change and is vetted by tabControlMain_Selecting.
            this.tabControlMain.SelectedTab = null;
            this.tabControlMain.Selecting += new TabControlCancelEventHandler(tabControlMain_Selecting);

            // The Service tab opens only if a license is activated and the service is registered
            // but stopped. Otherwise the form opens on the License tab.
            if (State.HaveActivatedLicense() & this.btnSvcStart.Enabled) {
                this.tabControlMain.SelectedTab = tabPageService;
            }
            else {
                this.tabControlMain.SelectedTab = tabPageLicenses;
            }

            this.wbHelp.Navigate(State.ManagerHowToFile);
        }

        /// <summary>
        /// Blocks tabs whose preconditions are not met. The Service tab needs an activated license.
        /// The State tab also needs the service status to be 2, which AdjustReportServiceState
        /// reports as running.
        /// </summary>
        private void tabControlMain_Selecting(object sender, TabControlCancelEventArgs e)
        {
            int SrvState = ServiceMng.GetSrvStatus();

            bool IsRunning = (SrvState == 2);
            bool HaveLic = State.HaveActivatedLicense();

            // The activate button's caption tracks whether a license is already active.
            // btnLicFileActivate_Click logs the caption as the command name.
            if (e.TabPage == tabPageLicenses) {
                if (HaveLic) {
                    this.btnLicFileActivate.Text = "Upgrade ...";
                }
                else {
                    this.btnLicFileActivate.Text = "Activate ...";
                }
            }
            else if (e.TabPage == tabPageService) {
                if (!HaveLic) {
                    e.Cancel = true;
                    return;
                }
            }
            else if (e.TabPage == tabPageState) {
                // Both conditions are evaluated. Either a missing license or a service that is not
                // running cancels the switch.
                if (!HaveLic | !IsRunning) {
                    e.Cancel = true;
                    return;
                }
                else {
                    // Opening the State tab always reloads the token list from the service.
                    this.tsbRefresh_Click(null, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Disables the toolbar and the tab control as whole units. The log box, help pane and
        /// status strip are never affected.
        /// </summary>
        private void EnableForm(bool enable)
        {
            this.tsMain.Enabled = enable;
            this.tabControlMain.Enabled = enable;
        }

        /// <summary>
        /// Only the exception message is logged and shown. The stack trace is not kept.
        /// </summary>
        private void ReportException(Exception ex)
        {
            AddToLogger("Error. " + ex.Message);
            MessageBox.Show(ex.Message, State.AppLogo, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void ReportWarning(string msg)
        {
            AddToLogger("Warning. " + msg);
            MessageBox.Show("Warning. " + msg, State.AppLogo, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// An empty string hides the label. Any other text is shown with a leading space that
        /// separates it from the label's image.
        /// </summary>
        private void SetToolstripWarning(string msg)
        {

            if (msg == String.Empty) {
                this.tslabWarning.Visible = false;
            }
            else {
                this.tslabWarning.Text = " " + msg;
                this.tslabWarning.Visible = true;
            }
        }

        /// <summary>
        /// Moves keyboard focus to the strip as soon as the pointer enters it.
        /// </summary>
        private void tsState_MouseEnter(object sender, System.EventArgs e)
        {
            this.tsState.Focus();
        }

        private void tsMain_MouseEnter(object sender, System.EventArgs e)
        {
            this.tsMain.Focus();
        }

        #endregion

        #region Menu actions
        
        private void tsbViewManagerLog_Click(object sender, EventArgs e)
        {
            // Each log viewer is a modeless window owned by this form. Several may be open at
            // once.
            FrmLog showlog = new FrmLog("DORVAVEL License Manager Log", State.ManagerLogFile);
            showlog.Owner = this;
            showlog.Show();
        }

        private void tsbViewServiceLog_Click(object sender, EventArgs e)
        {
            FrmLog showlog = new FrmLog("DORVAVEL License Service Log", State.ServiceLogFile);
            showlog.Owner = this;
            showlog.Show();
        }
        
        private void tsbViewServiceActLog_Click(object sender, EventArgs e)
        {
            FrmLog showlog = new FrmLog("DORVAVEL License Service Activity Log", State.ServiceActivityLogFile);
            showlog.Owner = this;
            showlog.Show();
        }
        private void tsbFileExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void tsbHelpAbout_Click(object sender, System.EventArgs e)
        {
            // The About window is modal and blocks the form until it is closed.
            FrmAbout aboutwin = new FrmAbout();
            aboutwin.ShowDialog();
        }

        private void tsbHelpView_Click(object sender, System.EventArgs e)
        {
            FrmHelp showhelp = new FrmHelp();
            showhelp.Owner = this;
            showhelp.Show();
        }

        /// <summary>
        /// Permanently disables the current license files. It is refused while the service status
        /// is 2 (running), because the license files would still be in use.
        /// </summary>
        private void tsbClearLicense_Click(object sender, System.EventArgs e)
        {
            // Preveri, ali je služba zagnana ...
            if (ServiceMng.GetSrvStatus() == 2) {
                AddToLogger("The license service needs to be stopped before proceeding.");
                AddToLogger("Go to Service tab and stop the service.");
                MessageBox.Show("The license service needs to be stopped before proceeding. " + "Go to Service tab and stop the service.", State.AppLogo, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            
            // Cancel is the default button, so pressing Enter does not disable the license.
            DialogResult res = MessageBox.Show("This command will permanently disable your current license. " + "After that a new license request and activation will be needed." + System.Environment.NewLine + System.Environment.NewLine + "Click OK to proceed.", State.AppLogo, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

            if (res == DialogResult.OK) {
                try {
                    // Switching to the License tab first runs tabControlMain_Selecting, which
                    // reads the license state before it is cleared. The caption is therefore reset
                    // explicitly below.
                    this.tabControlMain.SelectedTab = tabPageLicenses;
                    // Disables the files first, then reloads their contents, so that State
                    // reflects the disabled license before the grid is rebuilt.
                    Mng.RazveljaviLicDatoteke();
                    Mng.NaloziVsebinoLicDatoteke();
                    // Passing false refreshes only the license grid. The user labels keep their
                    // old values, so a new request can reuse them.
                    VnesiLicPodatke(false);
                    this.btnLicFileActivate.Text = "Activate ...";
                    AddToLogger("The license was disabled successfully.");
                    AddToLogger("Generate a new license request and send it to DORVAVEL support.");
                    System.Windows.Forms.MessageBox.Show("The license was disabled successfully. Generate a new license request and send it to DORVAVEL support.", State.AppLogo, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
                catch (Exception ex) {
                    ReportException(ex);
                }
            }
        }
        
        private void tsbHelpSupport_Click(object sender, EventArgs e)
        {
            this.AddToLogger("Cmd> Request support ...");
            
            try {
                // Gathers the same three values as btnRequest_Click, except that PoberiServerID is
                // called with false and no error count is checked.
                string Stev = RalbeNia.LM.LMMMng.PoberiServerReqNum(State.ServiceLicFile);
                string Mres = RalbeNia.LM.LMMMng.PoberiServerMac();
                string Id = RalbeNia.LM.LMMMng.PoberiServerID(false, State.ServiceLicFile);

                FrmReqSup supportwin = new FrmReqSup(Stev, Mres, Id);
                supportwin.ShowDialog();
            }
            catch (Exception ex) {
                ReportException(ex);
            }
        }

        /// <summary>
        /// Copies a file picked from the service license folder to a location the user chooses.
        /// </summary>
        private void tsbCopyDisabledFile_Click(object sender, System.EventArgs e)
        {
            using (OpenFileDialog of = new OpenFileDialog()) {
                of.Title = "Open DORVAVEL Disabled License File";
                of.DefaultExt = "disabled";
                of.Filter = "Disabled License Files (*.disabled)|*.disabled";
                of.CheckFileExists = true;
                of.InitialDirectory = State.ServiceLicDirectory;
                
                if (of.ShowDialog() == DialogResult.OK) {
                    using (SaveFileDialog sf = new SaveFileDialog()) {
                        sf.Title = "Save DORVAVEL Disabled License File";
                        sf.DefaultExt = "disabled";
                        sf.Filter = "Disabled License Files (*.disabled)|*.disabled";
                        sf.AddExtension = true;
                        sf.OverwritePrompt = true;
                        // Proposes the source's file name in the save dialog.
                        sf.FileName = System.IO.Path.GetFileName(of.FileName);

                        // Copying is skipped when the target path equals the source. The overwrite
                        // flag is set because OverwritePrompt has already asked the user.
                        if (sf.ShowDialog() == DialogResult.OK && of.FileName != sf.FileName) {
                            System.IO.File.Copy(of.FileName, sf.FileName, true);
                        }
                    }
                }
            }
        }

        #endregion

        #region License request and activation

        private void btnRequest_Click(object sender, System.EventArgs e)
        {
            AddToLogger("Cmd> Request license ...");
            
            try {
                string Stev = RalbeNia.LM.LMMMng.PoberiServerReqNum(State.ServiceLicFile);
                string Mres = RalbeNia.LM.LMMMng.PoberiServerMac();
                int Napak = 0;
                // Called with true here, unlike in tsbHelpSupport_Click.
                string Id = RalbeNia.LM.LMMMng.PoberiServerID(true, State.ServiceLicFile);
                // ZadnjaNapaka fills Napak with an error count and returns a message. Any count
                // above zero turns that message into an exception, so the request form is not
                // opened.
                string Napaka = RalbeNia.LM.LMMMng.ZadnjaNapaka(ref Napak);

                if (Napak > 0) {
                    throw (new Exception(Napaka));
                }

                FrmReqLic requestwin = new FrmReqLic(Stev, Mres, Id, labLicUserName.Text, labLicUserSurname.Text, labLicUserEMail.Text, labLicUserComp.Text);
                // The request form's log messages are forwarded to this form's log through
                // frmreq_NewLogEntry.
                requestwin.NewLogEntry += new EventHandler<FrmEventArgs>(frmreq_NewLogEntry);

                requestwin.ShowDialog();
            }
            catch (Exception ex) {
                ReportException(ex);
                AddToLogger("This might be a computer identity or license file problem.");
                AddToLogger("Please contact DORVAVEL support.");
                MessageBox.Show("This might be a computer identity or license file problem. Please contact DORVAVEL support.", State.AppLogo, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Activates or upgrades a license from an .act_txt file. Like clearing a license, this is
        /// refused while the service status is 2.
        /// </summary>
        private void btnLicFileActivate_Click(object sender, System.EventArgs e)
        {
            // Preveri, ali je služba zagnana ...
            if (ServiceMng.GetSrvStatus() == 2) {
                AddToLogger("The license service needs to be stopped before proceeding.");
                AddToLogger("Go to Service tab and stop the service.");
                MessageBox.Show("The license service needs to be stopped before proceeding. " + "Go to Service tab and stop the service.", State.AppLogo, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            this.AddToLogger("Cmd> " + this.btnLicFileActivate.Text);

            try {
                using (OpenFileDialog of = new OpenFileDialog()) {
                    of.Title = "Open DORVAVEL License Activation File";
                    of.DefaultExt = "act_txt";
                    of.Filter = "License activation (*.act_txt)|*.act_txt";
                    of.CheckFileExists = true;

                    if (of.ShowDialog() == DialogResult.OK) {
                        AddToLogger("Try open activation file: " + Path.GetFileName(of.FileName));
                        // Mng.AktivirajLicenco reports an ordinary failure as false. An exception
                        // from it goes to the outer catch instead.
                        bool OpsRet = Mng.AktivirajLicenco(of.FileName);

                        if (OpsRet) {
                            // Nadgradi stanje
                            Mng.NaloziVsebinoLicDatoteke();
                            // The reload must come before VnesiLicPodatke, which reads State.
                            // Passing true also refreshes the user labels from the new license.
                            VnesiLicPodatke(true);
                            this.btnLicFileActivate.Text = "Upgrade ...";
                            AddToLogger("The license was activated successfully.");
                            AddToLogger("Go to Service tab and start the service.");
                            MessageBox.Show("The license was activated successfully. " + "Go to Service tab and start the service.", State.AppLogo, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else {
                            ReportWarning("License activation failed. Please contact DORVAVEL support.");
                        }
                    }
                }
            }
            catch (Exception ex) {
                ReportException(ex);
            }
        }        

        #endregion

        #region License details

        /// <summary>
        /// Rebuilds dsState.Licenses from State.LicenseItemsRecords and optionally refreshes the
        /// user labels. Each record is split on '|' into at least six fields: application code,
        /// sharing code, an unused field, type code, a date written as eight digits, and a token
        /// count.
        /// </summary>
        internal void VnesiLicPodatke(bool refreshuser)
        {
            if (refreshuser) {
                this.labLicUserId.Text = State.LicenseUserId;
                this.labLicUserName.Text =State.LicenseUserName;
                this.labLicUserSurname.Text =State.LicenseUserSurname;
                this.labLicUserEMail.Text =State.LicenseUserEmail;
                this.labLicUserComp.Text =State.LicenseUserCompany;
            }

            // The grid is detached during the refill so it does not redraw for every row. Clearing
            // and then calling AcceptChanges leaves the table with no pending deletions.
            this.dgvLicenses.DataSource = null;
            this.dsState.Licenses.Clear();
            this.dsState.Licenses.AcceptChanges();

            foreach (string licitem in State.LicenseItemsRecords) {
                // A record with fewer than six fields throws IndexOutOfRangeException here. The
                // caller's catch, if there is one, reports it.
                string[] items = licitem.Split('|');
                StateDataSet.LicensesRow row = this.dsState.Licenses.NewLicensesRow();
                
                // Any unrecognised code in the application, sharing or type field is shown as
                // "unknown" rather than rejected.
                if (items[0] == "1") {
                    row.Application = "RalnoVioCI";
                }
                else if (items[0] == "2") {
                    row.Application = "RalnoVio";
                }
                else {
                    row.Application = "unknown";
                }

                if (items[1] == "1") {
                    row.Sharing = "Local";
                }
                else if (items[1] == "2") {
                    row.Sharing = "Network";
                }
                else {
                    row.Sharing = "unknown";
                }

                // The field at index 2 is never read. Package is always blank.
                row.Package = String.Empty;

                if (items[3] == "1") {
                    row.Type = "Trial";
                }
                else if (items[3] == "2") {
                    row.Type = "Training";
                }
                else if (items[3] == "3") {
                    row.Type = "Academic";
                }
                else if (items[3] == "4") {
                    row.Type = "Research";
                }
                else if (items[3] == "5") {
                    row.Type = "Professional";
                }
                else if (items[3] == "6") {
                    row.Type = "ProPerpetual";
                }
                else {
                    row.Type = "unknown";
                }

                // Splits the eight digits into 4-2-2 groups, so YYYYMMDD becomes YYYY-MM-DD. A
                // field shorter than eight characters throws ArgumentOutOfRangeException.
                row.Expires = items[4].Substring(0, 4) + "-" + items[4].Substring(4, 2) + "-" + items[4].Substring(6, 2);

                row.Tokens = items[5];
                this.dsState.Licenses.AddLicensesRow(row);
            }

            // Marks the new rows as unchanged, then rebinds the grid.
            this.dsState.Licenses.AcceptChanges();
            this.dgvLicenses.DataSource = this.bsLicenses;
        }		

        #endregion

        #region Service actions

        /// <summary>
        /// Local licensing always uses item 0 ("localhost") and locks the box.
        /// </summary>
        private void rbLocalLic_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbLocalLic.Checked) {
                this.cbSvcIpAddress.SelectedIndex = 0;
                this.cbSvcIpAddress.Enabled = false;
            }
        }

        /// <summary>
        /// Only unlocks the box. The previously selected address is kept.
        /// </summary>
        private void rbNetworkLic_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbNetworkLic.Checked) {
                this.cbSvcIpAddress.Enabled = true;
            }
        }

        /// <summary>
        /// Disables every service control, then enables only those valid for the current status: 2
        /// running, 1 stopped, -1 not registered, -2 error, 0 unknown. Each call also writes the
        /// status to the log and the status strip.
        /// </summary>
        private void AdjustReportServiceState()
        {
            this.gbSvcConfig.Enabled = false;
            this.btnSvcInstall.Enabled = false;
            this.btnSvcUnInstall.Enabled = false;
            this.btnSvcStart.Enabled = false;
            this.btnSvcStop.Enabled = false;
            this.btnSvcIdentify.Enabled = false;

            int SrvState = ServiceMng.GetSrvStatus();

            switch(SrvState) {
                case 2:
                {
                    this.btnSvcStop.Enabled = true;
                    this.btnSvcIdentify.Enabled = true;
                    AddToLogger("Service is running.");
                    this.sslabImage.Image = Resources.GoOk16;
                    this.sslabSvcState.Text = "License service is running.";
                    break;
                }
                
				// Configuration can be edited only in this state, and the new values take effect
				// when Start writes them.
				case 1:
                {
                    this.gbSvcConfig.Enabled = true;
                    this.btnSvcStart.Enabled = true;
                    this.btnSvcUnInstall.Enabled = true;
                    AddToLogger("Service is stopped.");
                    this.sslabImage.Image = Resources.Stopped16;
                    this.sslabSvcState.Text = "License service is stopped.";
                    break;
                }
                
				case -1:
                {
                    this.btnSvcInstall.Enabled = true;
                    AddToLogger("Service is not registered.");
                    this.sslabImage.Image = Resources.Error16;
                    this.sslabSvcState.Text = "License service is not registered.";
                    break;
                }

                // Error and unknown states enable nothing. The user can only retry through another
                // action or a restart.
                case -2:
                {
                    AddToLogger("Error. " + ServiceMng.GetLastErrorMessage);
                    this.sslabImage.Image = Resources.Error16;
                    this.sslabSvcState.Text = "License service is in error state.";
                    break;
                }

                case 0:
                {
                    AddToLogger("Error. Service status is unknown.");
                    this.sslabImage.Image = Resources.Error16;
                    this.sslabSvcState.Text = "License service state is unknown.";
                    break;
                }

                // Any other code leaves all controls disabled and does not change the status
                // strip.
                default:
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Registers the service. InstallSrv runs on a pool thread and returns its failure as an
        /// Exception, which is rethrown here after the await, back on the UI thread.
        /// </summary>
        private async void InstallServiceAsync()
        {
            this.Cursor = Cursors.WaitCursor;
            this.EnableForm(false);

            try {
                Task<Exception> task = new Task<Exception>(ServiceMng.InstallSrv);
                task.Start();
                Exception ex = await task;
                if (ex != null) {
                    throw ex;
                }

                // Shows the firewall reminder only in network mode, and only after a successful
                // registration.
                if (this.rbNetworkLic.Checked) {
                    this.AddToLogger("IMPORTANT. For network licensing the firewall for the service application:");
                    this.AddToLogger(State.ServiceExeFile);
                    this.AddToLogger("has to be opened MANUALLY.");
                }

            }
            catch (Exception ex) {
                this.ReportException(ex);
            }

            finally {
                // The form is re-enabled and the status re-read whether registration succeeded or
                // not.
                this.EnableForm(true);
                this.Cursor = Cursors.Default;
                AdjustReportServiceState();
            }
        }

        /// <summary>
        /// Saves the current settings and then starts the service. Validation failures and start
        /// failures both end in the catch, which also opens the service log.
        /// </summary>
        private async void btnSvcStart_Click(object sender, EventArgs e)
        {
            try {
                this.Cursor = Cursors.WaitCursor;
                this.EnableForm(false);

                string adress = this.cbSvcIpAddress.Text.Trim();
                
                // Rejects an address that is blank after trimming. For example, "  " becomes ""
                // and is rejected.
                if (adress == string.Empty) {
                    throw (new Exception("Service IP address can not be blank."));
                }
                
                // Guards against values below 1, although the spinner itself never goes below
                // 50000.
                int port = Convert.ToInt32(this.spSvcPort.Value);

                if (port < 1) {
                    throw (new Exception("Service port number is illegal."));
                }

                bool hidelist = this.chbHideTokensList.Checked;
                // The configuration is written before the start, so the service reads the values
                // shown on screen.
                Config.Write(State.ServiceConfigFile, adress, port, false, hidelist);
                // Calls Mng.LowerFileAccessSecurity on the configuration file after writing it.
                Mng.LowerFileAccessSecurity(State.ServiceConfigFile);

                this.AddToLogger("Cmd> Start");

                Task<Exception> task = new Task<Exception>(ServiceMng.StartSrv);
                task.Start();
                Exception ex = await task;
                if (ex != null) {
                    throw ex;
                }
            }
            catch (Exception ex) {
                ReportException(ex);
                AddToLogger("This might be a computer identity or license file problem.");
                AddToLogger("Please contact DORVAVEL support.");
                MessageBox.Show("This might be a computer identity or license file problem. Please contact DORVAVEL support.", State.AppLogo, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Opens the service log viewer so the user can read the service's own error
                // entries.
                tsbViewServiceLog_Click(this, EventArgs.Empty);
            }

            finally {
                this.EnableForm(true);
                this.Cursor = Cursors.Default;
                AdjustReportServiceState();
            }
        }

        /// <summary>
        /// Stops the service in the background. The same rethrow-after-await pattern routes any
        /// failure to the catch.
        /// </summary>
        private async void btnSvcStop_Click(object sender, EventArgs e)
        {
            try {
                this.Cursor = Cursors.WaitCursor;
                this.EnableForm(false);
                this.AddToLogger("Cmd> Stop");

                Task<Exception> task = new Task<Exception>(ServiceMng.StopSrv);
                task.Start();
                Exception ex = await task;
                if (ex != null) {
                    throw ex;
                }
            }
            catch (Exception ex) {
                ReportException(ex);
            }

            finally {
                this.EnableForm(true);
                this.Cursor = Cursors.Default;
                AdjustReportServiceState();
            }
        }

        /// <summary>
        /// Unregisters the service. It mirrors InstallServiceAsync without the firewall reminder.
        /// </summary>
        private async void UninstallServiceAsync()
        {
            this.Cursor = Cursors.WaitCursor;
            this.EnableForm(false);

            try {
                Task<Exception> task = new Task<Exception>(ServiceMng.UnInstallSrv);
                task.Start();
                Exception ex = await task;
                if (ex != null) {
                    throw ex;
                }
            }
            catch (Exception ex) {
                ReportException(ex);
            }

            finally {
                this.EnableForm(true);
                this.Cursor = Cursors.Default;
                AdjustReportServiceState();
            }
        }
              
        /// <summary>
        /// InstallServiceAsync handles its own errors. This call returns at its first await, while
        /// the rest continues on the UI thread.
        /// </summary>
        private void btnSvcInstall_Click(object sender, EventArgs e)
        {
            try {
                AddToLogger("Cmd> Register");
                InstallServiceAsync();
            }
            catch (Exception ex) {
                ReportException(ex);
            }
        }

        private void btnSvcUnInstall_Click(object sender, EventArgs e)
        {
            try {
                AddToLogger("Cmd> UnRegister");
                UninstallServiceAsync();
            }
            catch (Exception ex) {
                ReportException(ex);
            }
        }

        /// <summary>
        /// Queries the service identity in the background and logs Mng.ServiceIdentifyString on
        /// success. The service status is not re-read afterwards.
        /// </summary>
        private async void IdentifyServiceAsync()
        {
            this.Cursor = Cursors.WaitCursor;
            this.EnableForm(false);

            try {
                Task<Exception> task = new Task<Exception>(Mng.IdentifyService);
                task.Start();
                Exception ex = await task;
                if (ex != null) {
                    throw ex;
                }

                this.AddToLogger(Mng.ServiceIdentifyString);
            }
            catch (Exception ex) {
                ReportException(ex);
            }

            finally {
                this.EnableForm(true);
                this.Cursor = Cursors.Default;
            }
        }

        private void btnSvcIdentify_Click(object sender, EventArgs e)
        {
            AddToLogger("Cmd> Identify");
            IdentifyServiceAsync();
        }

        #endregion

        #region Application actions

        /// <summary>
        /// Deactivates the token in the selected row. The action is refused unless
        /// dgvActive.ImaEnoIzbrano() returns true.
        /// </summary>
        private void tsbDeactivate_Click(object sender, EventArgs e)
        {
            if (!this.dgvActive.ImaEnoIzbrano()) {
                MessageBox.Show("One token row must be selected in order to deactivate it.", State.AppLogo, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            AddToLogger("Cmd> DeactivateToken");

            // The row's token ID is stored in Mng.LicenseTokenId before the task starts, because
            // Mng.DeactivateTokenId takes no arguments and reads that value.
            StateDataSet.ActiveRow row = this.dgvActive.TrenutnaVrstica() as StateDataSet.ActiveRow;
            Mng.LicenseTokenId = row.TokenId;
            DeaktivirajAsync();
        }

        private async void DeaktivirajAsync()
        {
            this.Cursor = Cursors.WaitCursor;
            this.EnableForm(false);

            try {
                Task<Exception> task = new Task<Exception>(Mng.DeactivateTokenId);
                task.Start();
                Exception ex = await task;
                if (ex != null) {
                    throw ex;
                }

                AddToLogger("The token was deactivated.");
            }
            catch (Exception ex) {
                ReportException(ex);
            }

            finally {
                this.EnableForm(true);
                this.Cursor = Cursors.Default;
            }

            // Runs after the finally block, so the token list is reloaded whether the deactivation
            // succeeded or failed.
            RefreshStateAsync();
        }

        private void tsbRefresh_Click(object sender, EventArgs e)
        {
            this.AddToLogger("Cmd> RefreshState");
            RefreshStateAsync();
        }

        /// <summary>
        /// Reloads the active token list from the service. The grid is detached and both State-tab
        /// buttons are disabled first, and only status 2 re-enables them and rebinds the grid.
        /// </summary>
        private async void RefreshStateAsync()
        {
            this.Cursor = Cursors.WaitCursor;
            this.EnableForm(false);

            try {
                int svcstate = ServiceMng.GetSrvStatus();

                this.dgvActive.DataSource = null;
                this.tsbDeactivate.Enabled = false;
                this.tsbRefresh.Enabled = false;

                // For any status other than 2 the grid stays empty and both buttons stay disabled,
                // yet the success message is still logged.
                switch (svcstate) {
                    case -2:
                    case -1:
                    case 0:
                    case 1: {
                        break;
                    }

                    case 2: {
                        // The table is cleared before the background call, so a failed update
                        // leaves it empty.
                        this.dsState.Active.Clear();
                        Task<Exception> task = new Task<Exception>(Mng.UpdateActiveTokensList);
                        task.Start();
                        Exception ex = await task;
                        if (ex != null) {
                            throw ex;
                        }

                        // Each entry is split on ';' into four fields, and the first must parse as
                        // an integer. For example, "7;a;b;c" adds a row whose first column is 7. A
                        // malformed entry throws, and the catch reports it.
                        foreach (string actitem in Mng.ActiveTokensList.ToArray()) {
                            string[] items = actitem.Split(';');
                            this.dsState.Active.AddActiveRow(Convert.ToInt32(items[0]), items[1], items[2], items[3]);
                        }

                        this.dgvActive.DataSource = this.bsActive;
                        this.tsbDeactivate.Enabled = true;
                        this.tsbRefresh.Enabled = true;
                        break;
                    }
                }

                this.AddToLogger("The state was refreshed.");
            }
            catch (Exception ex) {
                ReportException(ex);
            }

            finally {
                this.EnableForm(true);
                this.Cursor = Cursors.Default;
            }
        }

        private void frmreq_NewLogEntry(object sender, FrmEventArgs e)
        {
            AddToLogger(e.LoggerMessage);
        }

        #endregion
        
        #region Log

        /// <summary>
        /// Dodajanje sporočil v log
        /// </summary>
        /// <param name="msg"></param>
        private void AddToLogger(string msg)
        {
            // Blank or whitespace-only messages are dropped. A null message throws
            // NullReferenceException at Trim.
            if (msg.Trim() == string.Empty) {
                return;
            }

            // Calls from a background thread are forwarded to the UI thread and wait there,
            // because the text box may only be changed on that thread.
            if (this.InvokeRequired) {
                this.Invoke(new AddToLoggerDelegate(AddToLogger), new object[] { msg });
                return;
            }
            else {
                string txt = msg.Trim();
                this.txtLogMain.Text += txt + Environment.NewLine;
                // Moves the caret to the end and scrolls there, so the newest line stays visible.
                this.txtLogMain.Select(this.txtLogMain.Text.Length, 0);
                this.txtLogMain.ScrollToCaret();
                
                string line = DatumUra() + " " + txt;
                // The log file is opened, appended to and closed on every call. Each line looks
                // like "[yyyy-MM-dd HH:mm:ss] message".
                using (StreamWriter logfile = File.AppendText(State.ManagerLogFile)) {
                    logfile.WriteLine(line);
                }
            }
        }

        /// <summary>
        /// Zapiši seznam v log
        /// </summary>
        /// <param name="msgList"></param>
        private void AddListToLogger(List<string> msgList)
        {
            // Logs each entry in order through AddToLogger, so blank entries are skipped.
            foreach (string entry in msgList) {
                this.AddToLogger(entry);
            }
        }

        /// <summary>
        /// Formatiran zapis časa za logger
        /// </summary>
        /// <returns></returns>
        private string DatumUra()
        {
            return "["	+ System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "]";
        }
        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // Releases the designer's component container, then lets the base class dispose the
            // controls.
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
