/*
 * Drives a four-tab setup wizard. The user first accepts the agreement. The Installation tab then
 * copies service files and, depending on the chosen mode, product files into a base folder. The
 * Environment tab edits application settings, and the License tab writes the license server
 * settings. Shared state lives in fields: the base and config directories, plus flags for
 * acceptance, licensing install and product install, which tabMain_Selecting reads to refuse or
 * prepare each tab. Each successful step selects the next tab, and closing the form can launch the
 * license manager once licensing has been installed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
//********************************************
using NorroVel.ZenroNia;

using NorroVel.Properties;
using RalbeNia;
using TorsaNor.Sys;


namespace NorroVel
{
    /// <summary>
    /// All handlers run on the UI thread, and the async handlers resume there after each await, so
    /// the fields below are only read and written from that one thread.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// Root of the install. It is set in MainForm_Load and replaced by the folder dialog, and
        /// every MngLic and MngApp built here receives it, so changing it after the install step
        /// points later steps at a different tree.
        /// </summary>
        private string installationBaseDirectory;
        /// <summary>
        /// Shared-data root under CommonApplicationData. It is fixed at load and passed, together
        /// with the install root, to each manager object.
        /// </summary>
        private string configBaseDirectory;
        /// <summary>
        /// True when MngLic reports its app directory under the current base. It decides whether
        /// the option to keep existing license settings is offered on the License tab.
        /// </summary>
        private bool flagOldLicensingPresent;
        /// <summary>
        /// True only when both app directories exist under the base and the installed executable's
        /// version text starts with "6.". It gates the upgrade radio button.
        /// </summary>
        private bool flagCanInstallOverExisting;
        /// <summary>
        /// Set when the agreement box is ticked and not cleared afterwards. Every tab except the
        /// agreement tab requires it.
        /// </summary>
        private bool flagEulaAccepted;
        /// <summary>
        /// Set once the service files have been copied without error. The Environment and License
        /// tabs refuse selection until it is true, and the close handler needs it before it
        /// launches the manager.
        /// </summary>
        private bool flagSwLicensingInstalled;
        /// <summary>
        /// Set only after the product files and toolkit registration files are written. It decides
        /// which tab follows installation and whether the License tab opens in its reduced mode.
        /// </summary>
        private bool flagSwProductInstalled;
        /// <summary>
        /// Config file paths picked in SelectConfigProFile. An empty value means the dialog was
        /// cancelled and that edit is skipped.
        /// </summary>
        private string configProFileCreo2;
        private string configProFileCreo3;
        private string configProFileCreo4;

        /// <summary>
        /// Designer container, disposed in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TabControl tabMain;
        private TabPage tabPageEula;
        private TabPage tabPageInstallation;
        private Label txtTitle;
        private TabPage tabPageApplications;
        private Label txtVersion;
        private WebBrowser wbEula;
        private CheckBox chbAgreeEula;
        private Panel pnlAgreeEula;
        private Button btnInstall;
        private Button btnInstallFolder;
        private TextBox txtInstallFolder;
        private Label label1;
        /// <summary>
        /// The three FadingLabel fields show step progress. Each step awaits FadeOutInAsync before
        /// doing its work, and an error sets Text directly.
        /// </summary>
        private FadingLabel msgInstallation;
        private Label label3;
        private Label label2;
        private RadioButton rbInsLicProd;
        private RadioButton rbInsUpdate;
        private Panel pnlInstallation;
        private Panel pnlEulaTop;
        private Label labEulaInfo;
        private Panel pnlApplications;
        private TabPage tabPageLicense;
        private Label label5;
        private CheckBox chbAppsShortcut;
        private CheckBox chbAppsRegExt;
        private Label label6;
        private FadingLabel msgApplications;
        private Button btnAppsConfigure;
        private CheckBox chbAppsCreo3;
        private CheckBox chbAppsCreo2;
        private Panel pnlLicense;
        private Label label7;
        private RadioButton rbLicEvaluate;
        private FadingLabel msgLicense;
        private Label label8;
        private RadioButton rbLicClient;
        /// <summary>
        /// Port spinner, limited by the designer to 55000 to 60000.
        /// </summary>
        private NumericUpDown spLicServerPort;
        private TextBox txtLicServerName;
        private Label label9;
        private Label label11;
        private Label label10;
        private RadioButton rbLicServer;
        private Button btnLicConfigure;
        private CheckBox chbLicStartMng;
        private Button btnLicExit;
        private PictureBox pbInstall;
        private PictureBox pbApps;
        private RadioButton rbLicNoChanges;
        private Label label12;
        private RadioButton rbInsLic;
        private Label label13;
        /// <summary>
        /// Holds a single entry added at load and stays disabled.
        /// </summary>
        private ComboBox cbApplication;
        private PictureBox pbMain;
        private LinkLabel linkBrowseDocs;
        private Label label14;
        private Label label16;
        private Label label15;
        private Label label4;
        private Label txtProduct;

        public MainForm()
        {
            this.InitializeComponent();

            // Defaults are applied in the Load handler rather than here, so a failure while
            // reading the environment is shown in a message box instead of escaping the
            // constructor.
            this.Load += new EventHandler(MainForm_Load);
            this.FormClosing += new FormClosingEventHandler(MainForm_FormClosing);
        }

        // ****************************************************************
        // drugi del - obdelava sprememb
        // ****************************************************************


        private void MainForm_Load(object sender, EventArgs e)
        {
            // Any exception during setup is reported and the form still opens, possibly with some
            // controls left at their designer values and without the tab guard attached.
            try
            {
                // A stored install root is reused only when it names an existing folder; otherwise
                // the base is Program Files\Dorvavel.
                string envInstallRoot = MngLic.GetEnvironmentVariableInstallRoot().Trim();
                if (Directory.Exists(envInstallRoot))
                {
                    installationBaseDirectory = envInstallRoot;
                }
                else
                {
                    installationBaseDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Dorvavel");
                }

                // The config root does not depend on the chosen install folder and is not changed
                // afterwards.
                configBaseDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Dorvavel");

                // tab-istrani info
                txtTitle.Text = "DORVAVEL Software Installer";
                txtVersion.Text = "Version " + Program.AppVersion;

                // The product label is filled with the version string built from the source
                // executable, replacing the designer's placeholder text.
                string targetAppExecutableFile = MngApp.SourceAppExecutablePath();
                string targetAppVersion  = Sys.AssemblyVersionBuildFromExe(MngApp.SourceAppName(), targetAppExecutableFile);
                txtProduct.Text = targetAppVersion;

                // Both flags depend on installationBaseDirectory, so they must be computed after
                // it is set. btnInstallFolder_Click recomputes them whenever the folder changes.
                flagOldLicensingPresent = OldLicensingPresent();
                flagCanInstallOverExisting = CanInstallOverExisting();

                flagEulaAccepted = false;
                chbAgreeEula.Checked = flagEulaAccepted;
                // The handler is attached after Checked is set to false, so the initial assignment
                // does not run it.
                chbAgreeEula.CheckedChanged += new EventHandler(chbAgreeEula_CheckedChanged);

                flagSwLicensingInstalled = false;
                flagSwProductInstalled = false;

                // installation
                if (this.flagCanInstallOverExisting)
                {
                    // Upgrade is the default whenever it is possible. Otherwise the full install
                    // is selected and upgrade is locked out. Setting Checked raises
                    // rbInstall_CheckedChanged.
                    rbInsUpdate.Checked = true;
                }
                else
                {
                    rbInsLicProd.Checked = true;
                    rbInsUpdate.Enabled = false;
                }

                // Upgrade and full install share this picture, so it is correct whichever option
                // was selected above.
                pbInstall.BackgroundImage = Properties.Resources.ConfigA;
                txtInstallFolder.Text = installationBaseDirectory;
                msgInstallation.SavedForeColor = Color.MediumBlue;
                msgInstallation.Text = "Ready to install the software.";

                // environment
                configProFileCreo2 = string.Empty;
                configProFileCreo3 = string.Empty;
                configProFileCreo4 = string.Empty;

                // Only one application entry exists, so it is preselected and the list is locked.
                cbApplication.Items.Add("RalnoVio");
                cbApplication.SelectedIndex = 0;
                cbApplication.Enabled = false;

                chbAppsRegExt.Checked = true;
                chbAppsShortcut.Checked = true;
                chbAppsCreo2.Checked = true;
                chbAppsCreo3.Checked = true;

                msgApplications.SavedForeColor = Color.MediumBlue;
                msgApplications.Text = "Ready to configure application.";

                // licensing
                txtLicServerName.Text = string.Empty;
                // Default port, reused by the License tab handlers. A value outside the spinner's
                // 55000 to 60000 range would throw ArgumentOutOfRangeException when assigned.
                spLicServerPort.Value = 55301;
                chbLicStartMng.Checked = false;

                msgLicense.SavedForeColor = Color.MediumBlue;
                msgLicense.Text = "Ready to configure licensing.";

                // prikaz EULA
                wbEula.Navigate(Mng.PathSourceEulaFile);

                // nastavi zavihek
                tabMain.SelectedTab = null;
                // The guard is attached between clearing and setting the selection. From here on,
                // every tab change, whether made by code or by the user, passes through
                // tabMain_Selecting, which always lets the agreement tab through.
                tabMain.Selecting += new TabControlCancelEventHandler(tabMain_Selecting);
                tabMain.SelectedTab = tabPageEula;
            }
            catch (Exception ex)
            {
                ReportException(ex);
            }
        }

        /// <summary>
        /// Runs on every close path, including the Exit button and the Close call after an upgrade.
        /// The manager starts only when its box is ticked, licensing was installed in this session
        /// and the executable file exists.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (chbLicStartMng.Checked)
                {
                    MngLic MyLic = new MngLic(installationBaseDirectory, configBaseDirectory);
                    // Because & evaluates both sides, File.Exists runs even when the flag is
                    // false; the outcome is the same as with &&.
                    if (flagSwLicensingInstalled & File.Exists(MyLic.AppMngExecutableFullName))
                    {
                        // Disposing the Process object releases only its handle, so the launched
                        // manager keeps running after the installer exits.
                        using (Process proc = new Process())
                        {
                            proc.StartInfo.FileName = MyLic.AppMngExecutableFullName;
                            proc.Start();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure only shows a warning. e.Cancel is not set, so the form still closes.
                MessageBox.Show("Could not start license service manager. " + ex.Message, "DORVAVEL Software Installer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Only the tick is handled. Once ticked the box is hidden, so acceptance cannot be
        /// withdrawn in the same session.
        /// </summary>
        private async void chbAgreeEula_CheckedChanged(object sender, EventArgs e)
        {
            if (chbAgreeEula.Checked)
            {
                flagEulaAccepted = true;

                labEulaInfo.Text = "You agreed to use this software according to this EULA";
                chbAgreeEula.Visible = false;

                // kratka pavza ...
                Application.UseWaitCursor = true;
                // Keeps the confirmation text on screen for one second under a wait cursor. The
                // await leaves the UI thread free to repaint meanwhile.
                await WaitMng.WaitAsync(1000);

                // izberi zavihek INSTALLATION
                Application.UseWaitCursor = false;
                // This selection passes through tabMain_Selecting and succeeds, because
                // flagEulaAccepted was set before the await.
                tabMain.SelectedTab = tabPageInstallation;
            }
        }


        // ****************************************************************
        // drugi del - obdelava sprememb
        // ****************************************************************


        private void linkBrowseDocs_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // odpri folder dokumentacije
            try
            {
                // The folder path is given as the file to start. Any failure, such as a missing
                // folder, only shows a warning.
                using (Process proc = new Process())
                {
                    proc.StartInfo.FileName = Mng.DocumentationFolder;
                    proc.Start();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not open documentation folder. " + ex.Message, "DORVAVEL Software Installer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Gate for every tab change; setting e.Cancel keeps the current tab. Installation needs
        /// acceptance, and Environment and License also need the licensing flag. When a tab is
        /// allowed, its controls are reset from the flags, so coming back to the License tab
        /// discards earlier choices.
        /// </summary>
        private void tabMain_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // dovoli samo sprehajanje med razpoložljivimi zavihki, brez prehajanja med temi z dovolilnico
            if (e.TabPage == tabPageEula) return;

            if (e.TabPage == tabPageInstallation)
            {
                e.Cancel = !flagEulaAccepted;
                if (e.Cancel) return;

                pnlInstallation.Enabled = flagEulaAccepted;
            }
            else if (e.TabPage == tabPageApplications)
            {
                // Entry needs licensing to be installed, but the panel stays disabled unless the
                // product was installed too. After a licensing-only install, for example, the tab
                // opens but cannot be used.
                e.Cancel = !flagEulaAccepted || !flagSwLicensingInstalled;
                if (e.Cancel) return;

                pnlApplications.Enabled = flagEulaAccepted && flagSwProductInstalled;
            }
            else if (e.TabPage == tabPageLicense)
            {
                e.Cancel = !flagEulaAccepted || !flagSwLicensingInstalled;
                if (e.Cancel) return;

                // Reduced mode, meaning licensing without the product. Every option is locked to
                // "no changes" and Configure is off. Only the start-manager box, pre-ticked, and
                // Exit remain usable.
                bool enable = flagSwLicensingInstalled && !flagSwProductInstalled;
                if (enable)
                {
                    rbLicNoChanges.Checked = true;
                    rbLicNoChanges.Enabled = false;
                    rbLicEvaluate.Enabled = false;
                    rbLicClient.Enabled = false;
                    rbLicServer.Enabled = false;
                    txtLicServerName.Enabled = false;
                    spLicServerPort.Enabled = false;
                    chbLicStartMng.Enabled = true;
                    chbLicStartMng.Checked = true;
                    btnLicConfigure.Enabled = false;
                    btnLicExit.Enabled = true;
                }
                else
                {
                    // Full mode. "No changes" is offered only when older license files were found;
                    // otherwise evaluation is preselected. Checking a button raises
                    // rbLicense_CheckedChanged, and the lines below then override the fields and
                    // buttons it set.
                    if (flagOldLicensingPresent)
                    {
                        rbLicNoChanges.Checked = true;
                        rbLicNoChanges.Enabled = true;
                    }
                    else
                    {
                        rbLicEvaluate.Checked = true;
                        rbLicNoChanges.Enabled = false;
                    }

                    rbLicEvaluate.Enabled = true;
                    rbLicServer.Enabled = true;
                    rbLicClient.Enabled = true;

                    bool boolLicEvaluate = rbLicEvaluate.Checked;

                    txtLicServerName.Enabled = false;
                    spLicServerPort.Enabled = false;
                    chbLicStartMng.Enabled = false;
                    chbLicStartMng.Checked = false;

                    // Configure is on only for evaluation, and Exit is its opposite. With
                    // flagOldLicensingPresent true, for example, "no changes" is preselected,
                    // Configure is off and Exit is on.
                    btnLicConfigure.Enabled = boolLicEvaluate;
                    btnLicExit.Enabled = !btnLicConfigure.Enabled;
                }
            }
        }

        // **
        // pomožne funkcije
        // **
        private void ReportException(Exception ex)
        {
            MessageBox.Show(ex.Message, "DORVAVEL Software Installer", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void ReportWarning(string msg)
        {
            MessageBox.Show("Warning. " + msg, "DORVAVEL Software Installer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Checks only that MngLic's app directory exists under the current base. No version check
        /// is made.
        /// </summary>
        private bool OldLicensingPresent()
        {
            if (!MngLic.AppDirectoryExists(installationBaseDirectory)) return false;

            return true;
        }

        /// <summary>
        /// Upgrade needs both app directories under the base and an installed executable whose
        /// version text starts with "6.". A "5." install fails this test, and the full-install path
        /// in btnInstall_Click can back it up instead.
        /// </summary>
        private bool CanInstallOverExisting()
        {
            if (!MngApp.AppDirectoryExists(installationBaseDirectory)) return false;
            if (!MngLic.AppDirectoryExists(installationBaseDirectory)) return false;

            if (!Sys.AssemblyVersionFromExe(MngApp.AppExecutablePath(installationBaseDirectory)).StartsWith("6.")) return false;

            return true;
        }

        // ************
        // section INSTALLATION
        // ************
        private void EnablePanelInstall(bool enabled)
        {
            // Toggles the install controls together with the application-wide wait cursor. Upgrade
            // is recomputed from flagCanInstallOverExisting, so enabling the panel never unlocks
            // an upgrade that is not possible.
            rbInsUpdate.Enabled = enabled && flagCanInstallOverExisting;
            rbInsLicProd.Enabled = enabled;
            rbInsLic.Enabled = enabled;
            btnInstallFolder.Enabled = enabled;
            btnInstall.Enabled = enabled;

            if (enabled)
            {
                Application.UseWaitCursor = false;
            }
            else
            {
                Application.UseWaitCursor = true;
            }
        }

        /// <summary>
        /// A radio change fires twice, once for the button losing its check and once for the one
        /// gaining it. The first call returns at once, so the picture is set once from the new
        /// state.
        /// </summary>
        private void rbInstall_CheckedChanged(object sender, EventArgs e)
        {
            if (!(sender as RadioButton).Checked) return;

            bool upd = rbInsUpdate.Checked;
            bool licprod = rbInsLicProd.Checked;
            bool lic = rbInsLic.Checked;

            if (upd || licprod)
            {
                pbInstall.BackgroundImage = Properties.Resources.ConfigA;
            }
            else if (lic)
            {
                pbInstall.BackgroundImage = Properties.Resources.ConfigB;
            }
        }

        /// <summary>
        /// Only an OK result changes anything. Cancelling the dialog keeps the current base and
        /// flags.
        /// </summary>
        private void btnInstallFolder_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.RootFolder = Environment.SpecialFolder.MyComputer;
                // The dialog opens one level above the base, e.g. "C:\Program Files\Dorvavel" opens
                // at "C:\Program Files".
                dlg.SelectedPath = Directory.GetParent(installationBaseDirectory).FullName;
                dlg.ShowNewFolderButton = true;
                DialogResult DialogResult1 = dlg.ShowDialog();
                if (DialogResult1 == DialogResult.OK)
                {
                    // A path ending in "Dorvavel" is used as it stands; the check is
                    // case-sensitive, and "D:\MyDorvavel" also matches. Any other choice gets
                    // "Dorvavel" appended, so "D:\Apps" becomes "D:\Apps\Dorvavel".
                    if (dlg.SelectedPath.EndsWith("Dorvavel"))
                    {
                        installationBaseDirectory = dlg.SelectedPath;
                    }
                    else
                    {
                        installationBaseDirectory = Path.Combine(dlg.SelectedPath, "Dorvavel");
                    }

                    txtInstallFolder.Text = installationBaseDirectory;
                    // The flags are recomputed for the new base. If upgrade becomes impossible
                    // while it is selected, the full install is checked before upgrade is
                    // disabled, so no disabled option stays checked.
                    flagOldLicensingPresent = OldLicensingPresent();
                    flagCanInstallOverExisting = CanInstallOverExisting();

                    if (flagCanInstallOverExisting)
                    {
                        // Enables upgrade without selecting it, so the user's current choice is
                        // kept.
                        rbInsUpdate.Enabled = true;
                    }
                    else
                    {
                        if (rbInsUpdate.Checked)
                        {
                            rbInsLicProd.Checked = true;
                        }
                        rbInsUpdate.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Runs the install in order. It stops the service if needed, creates the directories, sets
        /// the install-root variable, copies the service tree and restarts the service. For upgrade
        /// or full install it then backs up an old version, copies the product tree and writes the
        /// toolkit registration files. An exception stops the remaining steps and leaves earlier
        /// copies in place.
        /// </summary>
        private async void btnInstall_Click(object sender, EventArgs e)
        {
            // The outer try covers the running-process check and MngLic construction. The inner
            // try covers the install steps and restores the panel in finally.
            try
            {
                // zaustavi servis
                MngLic MyLic = new MngLic(installationBaseDirectory, configBaseDirectory);
                // Process names carry no extension, so this looks for "RalbeNia". OK
                // continues at once without checking again; Cancel leaves everything untouched.
                if (Sys.IsProcessRunning(Path.GetFileNameWithoutExtension("RalbeNia.exe")))
                {
                    DialogResult dlgres = MessageBox.Show("It looks that the service manager RalbeNia.exe is running." + Environment.NewLine + "Close the manager and click OK to proceed.", "DORVAVEL Software Installer", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    if (dlgres == DialogResult.Cancel)
                    {
                        // Cancel returns before the panel is disabled, so there is nothing to
                        // restore.
                        return;
                    }
                }

            try
            {
                // The finally below re-enables the panel and clears the wait cursor on every exit
                // from this try, including errors.
                EnablePanelInstall(false);
                await msgInstallation.FadeOutInAsync("Installing ...");

                //**********
                // konfiguracija LM

                Exception retException = null;

                // Set before the status query and before the stop and start calls that follow.
                ServiceMng.ServiceName = "VelbeZo";

                int svcStatus = ServiceMng.GetSrvStatus();
                // A status of exactly 2 triggers a stop here and the matching start after the
                // copy. Because the same svcStatus value is tested both times, any other status
                // leaves the service untouched at both points.
                if (svcStatus == 2)
                {
                    await msgInstallation.FadeOutInAsync("Stopping service ...");
                    retException = ServiceMng.StopSrv();
                    // StopSrv and StartSrv report failure by returning an exception instead of
                    // throwing it. Rethrowing sends the failure to the catch below with the rest
                    // of the steps skipped.
                    if (retException != null) throw retException;
                }

                await msgInstallation.FadeOutInAsync("Checking service directories ...");

                retException = null;

                // Directories are created before the variable is set and the files are copied.
                // Existing directories are kept as they are.
                PreveriKreirajDirektorij(MyLic.AppInstallDirectory);
                PreveriKreirajDirektorij(MyLic.AppConfigDirectory);

                // nastavi spremenljivke
                await msgInstallation.FadeOutInAsync("Setting environment ...");

                retException = null;

                MyLic.SetEnvironmentVariableInstallRoot();

                // iz build direktorija v installation direktorij prekopiraj datoteke
                await msgInstallation.FadeOutInAsync("Copying service files ...");

                retException = null;

                // Each listed item carries a source and a target file name. Every pair is copied
                // with overwrite, and the first failing copy aborts the install.
                FolderTree SourceTree = new FolderTree();
                SourceTree.Fill(MyLic.SourceDirectory, MyLic.AppInstallDirectory);

                foreach (FolderTreeItem item in SourceTree.FolderTreeList)
                {
                    KopirajDatoteko(item.SourceFileName, item.TargetFileName);
                }

                if (svcStatus == 2)
                {
                    await msgInstallation.FadeOutInAsync("Starting service ...");
                    retException = ServiceMng.StartSrv();
                    if (retException != null) throw retException;
                }

                // Set as soon as the service files are in place, before any product step, so a
                // later product failure still lets the License tab open.
                flagSwLicensingInstalled = true;

                // Upgrade copies product files only when the product directory exists under the
                // base. An upgrade without that directory ends after the licensing files.
                bool UpdateLicMng = rbInsUpdate.Checked && MngApp.AppDirectoryExists(installationBaseDirectory);

                // **********
                // konfiguracija produkta
                if (UpdateLicMng || rbInsLicProd.Checked)
                {
                    MngApp MyApp = new MngApp(installationBaseDirectory, configBaseDirectory);

                    // kopiraj datoteke v installation direktorij
                    if (!(Directory.Exists(MyApp.AppInstallDirectory5)))
                    {
                        // The backup runs only when no backup folder exists yet and the installed
                        // version starts with "5.". The old folder is copied to the backup folder
                        // and deleted, then a desktop shortcut with suffix "_5x" is made for the
                        // copied executable.
                        if (Sys.AssemblyVersionFromExe(MyApp.AppExecutableFullName).StartsWith("5."))
                        {
                            await msgInstallation.FadeOutInAsync("Backup of version 5.x ...");

                            retException = null;

                            // preimenuj obstojeci installation direktorij in ga kopiraj v backup direktorij
                            Sys.DirectoryCopy(MyApp.AppInstallDirectory, MyApp.AppInstallDirectory5, true);
                            // Deletion comes after the full copy, so a copy failure throws before
                            // anything is removed.
                            Directory.Delete(MyApp.AppInstallDirectory, true);

                            if (File.Exists(MyApp.AppExecutableFullName5))
                            {
                                retException = Sys.CreateDesktopShortcut(MyApp.AppExecutableFullName5, "_5x");
                            }
                        }
                    }

                    await msgInstallation.FadeOutInAsync("Checking product directories ...");

                    retException = null;

                    // Recreates the install folder, which the backup may have deleted, and the
                    // config folder before the product copy.
                    PreveriKreirajDirektorij(MyApp.AppInstallDirectory);
                    PreveriKreirajDirektorij(MyApp.AppConfigDirectory);

                    // kopiraj datoteke v installation direktorij
                    await msgInstallation.FadeOutInAsync("Copying product files ...");

                    retException = null;

                    FolderTree TargetTree = new FolderTree();
                    TargetTree.Fill(MyApp.SourceDirectory, MyApp.AppInstallDirectory);

                    foreach (FolderTreeItem item in TargetTree.FolderTreeList)
                    {
                        // Product files use the tolerant copy. A locked toolkit library is written
                        // beside the original instead of failing the install.
                        KopirajDatotekoOptSkipToolkit(item.SourceFileName, item.TargetFileName);
                    }

                    // **
                    // zapiši register file

                    await msgInstallation.FadeOutInAsync("Writing toolkit registration files ...");

                    retException = null;

                    // Registration files are written for keys "2" and "3", the same keys passed to
                    // ModifyCreoConfigProFile on the Environment tab.
                    MyApp.WriteCreoToolkitFile("2");
                    MyApp.WriteCreoToolkitFile("3");

                    flagSwProductInstalled = true;
                }

                // sporočilo
                Application.UseWaitCursor = false;

                await msgInstallation.FadeOutInAsync("Success.");

                retException = null;

                // After an upgrade the message box blocks until OK is clicked, then the form
                // closes, which also runs the close handler.
                if (rbInsUpdate.Checked)
                {
                    MessageBox.Show("Update completed. Click OK to exit the installer.", "DORVAVEL Software Installer", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Close();
                }

                // aktiviraj naslednji tab
                if (flagSwProductInstalled)
                {
                    tabMain.SelectedTab = tabPageApplications;
                }
                else
                {
                    tabMain.SelectedTab = tabPageLicense;
                }
            }
            catch (Exception exception)
            {
                // On failure the progress text is replaced directly, without fading. The flags
                // keep whatever was set before the failing step.
                msgInstallation.Text = "Error.";
                MessageBox.Show(exception.Message, "DORVAVEL Software Installer", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }
            finally
            {
                EnablePanelInstall(true);
            }
            }
            catch (Exception ex)
            {
                // Failures raised before the inner try, such as in the process check or MngLic
                // construction, arrive here while the panel is still enabled.
                ReportException(ex);
                return;
            }

            }

        /// <summary>
        /// Creates the folder only when it is missing. CreateDirectory also creates any missing
        /// parent folders.
        /// </summary>
        private void PreveriKreirajDirektorij(string folder)
        {
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
        }

        /// <summary>
        /// Copies one file with overwrite. The target's folder is created first because the tree
        /// can contain subfolders that do not exist yet. The source is unblocked before the copy,
        /// and the written target is passed to LowerFileAccessSecurity afterwards.
        /// </summary>
        private void KopirajDatoteko(string source, string target)
        {
            string targetDirectory = Path.GetDirectoryName(target);
            if (!Directory.Exists(targetDirectory))
            {
                Directory.CreateDirectory(targetDirectory);
            }
            Sys.UnblockFile(source);
            File.Copy(source, target, true);
            Sys.LowerFileAccessSecurity(target);
        }

        /// <summary>
        /// Same steps as KopirajDatoteko, except that a failed copy of one named file falls back to
        /// a second target instead of aborting.
        /// </summary>
        private void KopirajDatotekoOptSkipToolkit(string source, string target)
        {
            string targetDirectory = Path.GetDirectoryName(target);
            if (!Directory.Exists(targetDirectory))
            {
                Directory.CreateDirectory(targetDirectory);
            }
            Sys.UnblockFile(source);
            try
            {
                File.Copy(source, target, true);
            }
            catch (Exception)
            {
                // problem je najverjetneje pri protopx.dll, ki se je morda nalozil v Creo in ni bilo mogoce 
                // ponoviti instalacije preko obstojece verzije
                // ta problem prepreci, da prepis protopx.dll ponovno ne poskusimo, ko tudi pro/toolkit ne bo zaviti
                if (Path.GetFileName(target) == "protopx.dll")
                {
                    target += ".new";
                    File.Copy(source, target, true);
                }
                else
                {
                    throw;
                }
            }
            Sys.LowerFileAccessSecurity(target);
        }

        // ************
        // section APPLICATIONS
        // ************
        private void EnablePanelConfigure(bool enabled)
        {
            // Toggles the Environment controls and the wait cursor, in the same pattern as
            // EnablePanelInstall. The application list is not touched, so it stays disabled as set
            // at load.
            chbAppsRegExt.Enabled = enabled;
            chbAppsShortcut.Enabled = enabled;
            chbAppsCreo2.Enabled = enabled;
            chbAppsCreo3.Enabled = enabled;
            btnAppsConfigure.Enabled = enabled;

            if (enabled)
            {
                Application.UseWaitCursor = false;
            }
            else
            {
                Application.UseWaitCursor = true;
            }
        }

        /// <summary>
        /// Asks for one .pro file. The dialog starts in a fixed subfolder of Program Files when it
        /// exists, otherwise in Program Files itself. It returns the chosen path, or an empty
        /// string on cancel, which callers treat as "skip this edit".
        /// </summary>
        private string SelectConfigProFile(string creoVersion)
        {
            string creoInstallationFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "PTC");
            if (!Directory.Exists(creoInstallationFolder))
            {
                creoInstallationFolder = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            }

            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Title = "Select Creo " + creoVersion + " CONFIG.PRO File";
                dlg.Filter = "Creo Configuration Files (*.pro)|*.pro";
                // The dialog accepts only a file that exists at the moment it is chosen.
                dlg.CheckFileExists = true;
                dlg.InitialDirectory = creoInstallationFolder;
                dlg.Multiselect = false;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    return dlg.FileName;
                }
                else
                {
                    return String.Empty;
                }
            }
        }

        /// <summary>
        /// Steps run in fixed order: environment variables, two optional config-file edits that
        /// each prompt for a file, file type registration, desktop shortcuts, the ini config file,
        /// and finally the License tab. An exception stops the rest, but earlier steps stay
        /// applied.
        /// </summary>
        private async void btnAppsConfigure_Click(object sender, EventArgs e)
        {
            try
            {
                EnablePanelConfigure(false);
                await msgApplications.FadeOutInAsync("Configuring application ...");

                Exception retException = null;

                MngApp MyApp = new MngApp(installationBaseDirectory, configBaseDirectory);


                // nastavi spremenljivke
                await msgApplications.FadeOutInAsync("Setting environment ...");

                retException = null;

                MyApp.SetEnvironmentVariables();

                // spremeni CONFIG.PRO file - Creo 2
                if (chbAppsCreo2.Checked)
                {
                    // The file dialog opens mid-run under the wait cursor. Cancelling it skips
                    // only this edit and the run continues.
                    configProFileCreo2 = SelectConfigProFile("2");
                    if (configProFileCreo2 != string.Empty)
                    {
                        await msgApplications.FadeOutInAsync("Setting Creo 2 configuration ...");

                        retException = null;

                        MyApp.ModifyCreoConfigProFile("2", configProFileCreo2);
                    }
                }

                // spremeni CONFIG.PRO file - Creo 3/4/5
                if (chbAppsCreo3.Checked)
                {
                    // The file picked under the "3/4/5" title is edited with key "3", matching the
                    // second registration file written during install.
                    configProFileCreo3 = SelectConfigProFile("3/4/5");
                    if (configProFileCreo3 != string.Empty)
                    {
                        await msgApplications.FadeOutInAsync("Setting Creo 3/4/5 configuration ...");

                        retException = null;

                        MyApp.ModifyCreoConfigProFile("3", configProFileCreo3);
                    }
                }

                // registriraj file type
                if (chbAppsRegExt.Checked)
                {
                    await msgApplications.FadeOutInAsync("Registering file extension ...");

                    retException = null;

                    MyApp.RegFileType();
                }

                // kreiraj ikoni na desktop direktoriju
                if (chbAppsShortcut.Checked)
                {
                    await msgApplications.FadeOutInAsync("Creating desktop shortcuts ...");

                    retException = null;

                    // Shortcuts are made for the main executable and then the help reader. A
                    // failure on the first throws before the second is attempted.
                    retException = Sys.CreateDesktopShortcut(MyApp.AppExecutableFullName, string.Empty);
                    if (retException != null) throw retException;

                    retException = Sys.CreateDesktopShortcut(MyApp.AppHelpReaderFullName, string.Empty);
                    if (retException != null) throw retException;
                }

                // ustvari config file
                await msgApplications.FadeOutInAsync("Initializing config file ...");

                retException = null;

                // Runs whether or not any box was ticked, so every Configure run checks the ini
                // file.
                MyApp.CheckWriteIniConfigFile();

                Application.UseWaitCursor = false;

                await msgApplications.FadeOutInAsync("Success.");

                retException = null;

                // aktiviraj naslednji tab
                tabMain.SelectedTab = tabPageLicense;
            }
            catch (Exception exception)
            {
                msgApplications.Text = "Error.";
                MessageBox.Show(exception.Message, "DORVAVEL Software Installer", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }
            finally
            {
                EnablePanelConfigure(true);
            }
        }

        // ************
        // section LICENSE
        // ************
        private void EnablePanelLicense(bool enable)
        {
            // Rebuilds the License controls from the current radio choice and the flags. In
            // reduced mode, evaluation and client stay locked. The name and port fields follow the
            // client radio, and Configure needs one of evaluate, server or client. "No changes" is
            // enabled only when older license files exist.
            bool boolLicEvaluate = rbLicEvaluate.Checked;
            bool boolLicServer = rbLicServer.Checked;
            bool boolLicClient = rbLicClient.Checked;

            bool upd_lic = flagSwLicensingInstalled && !flagSwProductInstalled;

            rbLicNoChanges.Enabled = enable && flagOldLicensingPresent;
            rbLicEvaluate.Enabled = enable && !upd_lic;
            rbLicServer.Enabled = enable;
            rbLicClient.Enabled = enable && !upd_lic;
            chbLicStartMng.Enabled = rbLicServer.Enabled && boolLicServer;
            txtLicServerName.Enabled = rbLicClient.Enabled && boolLicClient;
            spLicServerPort.Enabled = rbLicClient.Enabled && boolLicClient;
            btnLicConfigure.Enabled = enable && (boolLicEvaluate || boolLicServer || boolLicClient);

            if (enable)
            {
                Application.UseWaitCursor = false;
            }
            else
            {
                Application.UseWaitCursor = true;
            }
        }

        private void rbLicense_CheckedChanged(object sender, EventArgs e)
        {
            // The unchecking event is ignored. The start-manager box is ticked exactly for server,
            // the name box is editable only for client, and the port is editable for server or
            // client.
            if (!(sender as RadioButton).Checked) return;

            bool boolLicNoChanges = rbLicNoChanges.Checked;
            bool boolLicEvaluate = rbLicEvaluate.Checked;
            bool boolLicServer = rbLicServer.Checked;
            bool boolLicClient = rbLicClient.Checked;

            chbLicStartMng.Enabled = boolLicServer;
            chbLicStartMng.Checked = boolLicServer;
            txtLicServerName.Enabled = boolLicClient;
            spLicServerPort.Enabled = boolLicServer || boolLicClient;

            // "No changes" and evaluate clear the name and reset the port. Server fills in
            // "localhost" with the default port. Client keeps whatever was typed.
            if (boolLicNoChanges || boolLicEvaluate)
            {
                txtLicServerName.Text = string.Empty;
                spLicServerPort.Value = 55301;
            }
            else if (boolLicServer)
            {
                txtLicServerName.Text = "localhost";
                spLicServerPort.Value = 55301;
            }

            // Configure and Exit are mutually exclusive here, so choosing "no changes" leaves Exit
            // as the only way on.
            btnLicConfigure.Enabled = boolLicEvaluate || boolLicServer || boolLicClient;
            btnLicExit.Enabled = !btnLicConfigure.Enabled;
        }

        /// <summary>
        /// Evaluate and server create a manager desktop shortcut and then write the app config.
        /// Client first checks the typed server and port with Mng.IdentifyService and writes them
        /// only when that call returns no exception.
        /// </summary>
        private async void btnLicConfigure_Click(object sender, EventArgs e)
        {
            try
            {
                EnablePanelLicense(false);
                await msgLicense.FadeOutInAsync("Configuring license ...");

                Exception retException = null;

                if (rbLicServer.Checked || rbLicEvaluate.Checked)
                {
                    MngLic MyLic = new MngLic(installationBaseDirectory, configBaseDirectory);

                    // ustvari desktop shortcut
                    await msgLicense.FadeOutInAsync("Creating manager desktop shortcut ...");

                    retException = null;

                    retException = Sys.CreateDesktopShortcut(MyLic.AppMngExecutableFullName, string.Empty);
                    if (retException != null) throw retException;

                    if (rbLicServer.Checked)
                    {
                        // nastavi config za produkt
                        await msgLicense.FadeOutInAsync("Configuring applications ...");
                        retException = null;

                        // Server mode ignores the name box and always writes "localhost". A
                        // spinner value of 55400, for example, writes "localhost" with port 55400.
                        UpdateAppConfigFiles("localhost", Convert.ToInt32(spLicServerPort.Value));
                    }

                    if (rbLicEvaluate.Checked)
                    {
                        // nastavi config za produkt
                        await msgLicense.FadeOutInAsync("Configuring applications ...");
                        retException = null;

                        // Evaluation writes an empty server name and the default port, whatever
                        // the spinner shows.
                        UpdateAppConfigFiles(string.Empty, 55301);
                    }

                    btnLicExit.Enabled = true;

                    Application.UseWaitCursor = false;

                    await msgLicense.FadeOutInAsync("Success.");

                    retException = null;
                }

                //**********
                // konfiguracija LM za odjemalca 

                if (rbLicClient.Checked)
                {
                    // The name is trimmed, so a name of only spaces counts as empty and stops with
                    // a warning before any check.
                    string serverName = txtLicServerName.Text.Trim();
                    int serverPort = Convert.ToInt32(spLicServerPort.Value);

                    if (serverName == string.Empty)
                    {
                        msgLicense.Text = "Ready to configure licensing.";
                        ReportWarning("License server name can not be empty string.");
                        // This return still passes through finally, so the panel is re-enabled.
                        return;
                    }

                    await msgLicense.FadeOutInAsync("Checking server ...");

                    retException = null;

                    // The result is tested rather than thrown. A failed check only warns, and Exit
                    // is enabled so the user can leave without a working setting.
                    retException = Mng.IdentifyService(serverName, serverPort);

                    if (retException == null)
                    {
                        await msgLicense.FadeOutInAsync("Configuring applications ...");

                        UpdateAppConfigFiles(serverName, serverPort);

                        btnLicExit.Enabled = true;

                        Application.UseWaitCursor = false;

                        await msgLicense.FadeOutInAsync("Success.");
                    }
                    else
                    {
                        btnLicExit.Enabled = true;

                        msgLicense.Text = "Server check failed.";
                        ReportWarning("Server check failed. Verify the parameters and retry.");
                        return;
                    }
                }
            }
            catch (Exception exception)
            {
                // Any thrown failure, including a shortcut failure rethrown above, is shown as a
                // warning. The panel is then rebuilt by finally.
                msgLicense.Text = "Error.";
                MessageBox.Show(exception.Message, "DORVAVEL Software Installer", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }
            finally
            {
                EnablePanelLicense(true);
            }
        }

        /// <summary>
        /// Builds a fresh MngApp from the current roots on each call, so the config is written
        /// under the base in effect at that moment.
        /// </summary>
        private void UpdateAppConfigFiles(string servername, int serverport)
        {
            MngApp MyApp = new MngApp(installationBaseDirectory, configBaseDirectory);

            // zapiši parametre licence
            MyApp.UpdateConfigFile(servername, serverport);
        }

        /// <summary>
        /// Closing runs MainForm_FormClosing, which may start the license manager.
        /// </summary>
        private void btnLicExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Disposes the designer container only when disposing is true, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the four tabs and wires the radio, button and link handlers. It also sets
        /// starting values, such as the port spinner's 55000 to 60000 range, that MainForm_Load
        /// then partly overwrites.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.tabMain = new TabControl();
            this.tabPageEula = new TabPage();
            this.wbEula = new WebBrowser();
            this.pnlEulaTop = new Panel();
            this.labEulaInfo = new Label();
            this.pnlAgreeEula = new Panel();
            this.label14 = new Label();
            this.linkBrowseDocs = new LinkLabel();
            this.chbAgreeEula = new CheckBox();
            this.tabPageInstallation = new TabPage();
            this.pnlInstallation = new Panel();
            this.pbInstall = new PictureBox();
            this.label1 = new Label();
            this.label3 = new Label();
            this.txtInstallFolder = new TextBox();
            this.rbInsLic = new RadioButton();
            this.rbInsLicProd = new RadioButton();
            this.label13 = new Label();
            this.label2 = new Label();
            this.btnInstallFolder = new Button();
            this.btnInstall = new Button();
            this.rbInsUpdate = new RadioButton();
            this.msgInstallation = new FadingLabel();
            this.tabPageApplications = new TabPage();
            this.pnlApplications = new Panel();
            this.cbApplication = new ComboBox();
            this.pbApps = new PictureBox();
            this.msgApplications = new FadingLabel();
            this.btnAppsConfigure = new Button();
            this.chbAppsShortcut = new CheckBox();
            this.chbAppsCreo3 = new CheckBox();
            this.chbAppsCreo2 = new CheckBox();
            this.chbAppsRegExt = new CheckBox();
            this.label6 = new Label();
            this.label5 = new Label();
            this.tabPageLicense = new TabPage();
            this.pnlLicense = new Panel();
            this.label16 = new Label();
            this.label15 = new Label();
            this.btnLicExit = new Button();
            this.btnLicConfigure = new Button();
            this.chbLicStartMng = new CheckBox();
            this.label10 = new Label();
            this.spLicServerPort = new NumericUpDown();
            this.txtLicServerName = new TextBox();
            this.label11 = new Label();
            this.label9 = new Label();
            this.label8 = new Label();
            this.label12 = new Label();
            this.label7 = new Label();
            this.rbLicServer = new RadioButton();
            this.rbLicClient = new RadioButton();
            this.rbLicNoChanges = new RadioButton();
            this.rbLicEvaluate = new RadioButton();
            this.msgLicense = new FadingLabel();
            this.txtTitle = new Label();
            this.txtVersion = new Label();
            this.pbMain = new PictureBox();
            this.label4 = new Label();
            this.txtProduct = new Label();
            this.tabMain.SuspendLayout();
            this.tabPageEula.SuspendLayout();
            this.pnlEulaTop.SuspendLayout();
            this.pnlAgreeEula.SuspendLayout();
            this.tabPageInstallation.SuspendLayout();
            this.pnlInstallation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbInstall)).BeginInit();
            this.tabPageApplications.SuspendLayout();
            this.pnlApplications.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbApps)).BeginInit();
            this.tabPageLicense.SuspendLayout();
            this.pnlLicense.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spLicServerPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMain)).BeginInit();
            this.SuspendLayout();
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tabPageEula);
            this.tabMain.Controls.Add(this.tabPageInstallation);
            this.tabMain.Controls.Add(this.tabPageApplications);
            this.tabMain.Controls.Add(this.tabPageLicense);
            this.tabMain.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 238);
            this.tabMain.ItemSize = new Size(140, 23);
            this.tabMain.Location = new Point(24, 90);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new Size(686, 381);
            this.tabMain.SizeMode = TabSizeMode.Fixed;
            this.tabMain.TabIndex = 0;
            // 
            // tabPageEula
            // 
            this.tabPageEula.Controls.Add(this.wbEula);
            this.tabPageEula.Controls.Add(this.pnlEulaTop);
            this.tabPageEula.Controls.Add(this.pnlAgreeEula);
            this.tabPageEula.Location = new Point(4, 27);
            this.tabPageEula.Name = "tabPageEula";
            this.tabPageEula.Padding = new Padding(3);
            this.tabPageEula.Size = new Size(678, 350);
            this.tabPageEula.TabIndex = 0;
            this.tabPageEula.Text = "   EULA   ";
            this.tabPageEula.UseVisualStyleBackColor = true;
            // 
            // wbEula
            // 
            this.wbEula.AllowWebBrowserDrop = false;
            this.wbEula.Dock = DockStyle.Fill;
            this.wbEula.IsWebBrowserContextMenuEnabled = false;
            this.wbEula.Location = new Point(3, 43);
            this.wbEula.Margin = new Padding(6);
            this.wbEula.MinimumSize = new Size(20, 20);
            this.wbEula.Name = "wbEula";
            this.wbEula.Size = new Size(672, 264);
            this.wbEula.TabIndex = 0;
            this.wbEula.WebBrowserShortcutsEnabled = false;
            // 
            // pnlEulaTop
            // 
            this.pnlEulaTop.BackColor = Color.FromArgb(16, 32, 80);
            this.pnlEulaTop.Controls.Add(this.labEulaInfo);
            this.pnlEulaTop.Dock = DockStyle.Top;
            this.pnlEulaTop.ForeColor = SystemColors.ControlText;
            this.pnlEulaTop.Location = new Point(3, 3);
            this.pnlEulaTop.Name = "pnlEulaTop";
            this.pnlEulaTop.Size = new Size(672, 40);
            this.pnlEulaTop.TabIndex = 3;
            // 
            // labEulaInfo
            // 
            this.labEulaInfo.AutoSize = true;
            this.labEulaInfo.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 238);
            this.labEulaInfo.ForeColor = Color.White;
            this.labEulaInfo.Location = new Point(15, 12);
            this.labEulaInfo.Name = "labEulaInfo";
            this.labEulaInfo.Size = new Size(437, 17);
            this.labEulaInfo.TabIndex = 0;
            this.labEulaInfo.Text = "Please read this EULA carefully and confirm to agree in order to proceed.";
            // 
            // pnlAgreeEula
            // 
            this.pnlAgreeEula.BackColor = Color.FromArgb(16, 32, 80);
            this.pnlAgreeEula.Controls.Add(this.label14);
            this.pnlAgreeEula.Controls.Add(this.linkBrowseDocs);
            this.pnlAgreeEula.Controls.Add(this.chbAgreeEula);
            this.pnlAgreeEula.Dock = DockStyle.Bottom;
            this.pnlAgreeEula.Location = new Point(3, 307);
            this.pnlAgreeEula.Name = "pnlAgreeEula";
            this.pnlAgreeEula.Size = new Size(672, 40);
            this.pnlAgreeEula.TabIndex = 2;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Image = Properties.Resources.Folder;
            this.label14.Location = new Point(463, 12);
            this.label14.Name = "label14";
            this.label14.Size = new Size(16, 15);
            this.label14.TabIndex = 3;
            this.label14.Text = "   ";
            // 
            // linkBrowseDocs
            // 
            this.linkBrowseDocs.ActiveLinkColor = Color.MediumSpringGreen;
            this.linkBrowseDocs.AutoSize = true;
            this.linkBrowseDocs.ImageAlign = ContentAlignment.MiddleLeft;
            this.linkBrowseDocs.LinkBehavior = LinkBehavior.HoverUnderline;
            this.linkBrowseDocs.LinkColor = Color.Cyan;
            this.linkBrowseDocs.Location = new Point(485, 13);
            this.linkBrowseDocs.Name = "linkBrowseDocs";
            this.linkBrowseDocs.Size = new Size(164, 15);
            this.linkBrowseDocs.TabIndex = 2;
            this.linkBrowseDocs.TabStop = true;
            this.linkBrowseDocs.Text = "Browse documentation folder";
            this.linkBrowseDocs.VisitedLinkColor = Color.MediumSpringGreen;
            this.linkBrowseDocs.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkBrowseDocs_LinkClicked);
            // 
            // chbAgreeEula
            // 
            this.chbAgreeEula.AutoSize = true;
            this.chbAgreeEula.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 238);
            this.chbAgreeEula.ForeColor = Color.White;
            this.chbAgreeEula.Location = new Point(18, 11);
            this.chbAgreeEula.Name = "chbAgreeEula";
            this.chbAgreeEula.Size = new Size(320, 21);
            this.chbAgreeEula.TabIndex = 1;
            this.chbAgreeEula.Text = "YES, I AGREE with the above terms and conditions.";
            this.chbAgreeEula.UseVisualStyleBackColor = false;
            // 
            // tabPageInstallation
            // 
            this.tabPageInstallation.BackgroundImageLayout = ImageLayout.Center;
            this.tabPageInstallation.Controls.Add(this.pnlInstallation);
            this.tabPageInstallation.Location = new Point(4, 27);
            this.tabPageInstallation.Name = "tabPageInstallation";
            this.tabPageInstallation.Size = new Size(678, 350);
            this.tabPageInstallation.TabIndex = 1;
            this.tabPageInstallation.Text = "Installation";
            this.tabPageInstallation.UseVisualStyleBackColor = true;
            // 
            // pnlInstallation
            // 
            this.pnlInstallation.BackColor = Color.White;
            this.pnlInstallation.Controls.Add(this.pbInstall);
            this.pnlInstallation.Controls.Add(this.label1);
            this.pnlInstallation.Controls.Add(this.label3);
            this.pnlInstallation.Controls.Add(this.txtInstallFolder);
            this.pnlInstallation.Controls.Add(this.rbInsLic);
            this.pnlInstallation.Controls.Add(this.rbInsLicProd);
            this.pnlInstallation.Controls.Add(this.label13);
            this.pnlInstallation.Controls.Add(this.label2);
            this.pnlInstallation.Controls.Add(this.btnInstallFolder);
            this.pnlInstallation.Controls.Add(this.btnInstall);
            this.pnlInstallation.Controls.Add(this.rbInsUpdate);
            this.pnlInstallation.Controls.Add(this.msgInstallation);
            this.pnlInstallation.Dock = DockStyle.Fill;
            this.pnlInstallation.Location = new Point(0, 0);
            this.pnlInstallation.Name = "pnlInstallation";
            this.pnlInstallation.Size = new Size(678, 350);
            this.pnlInstallation.TabIndex = 8;
            // 
            // pbInstall
            // 
            this.pbInstall.BackgroundImage = ((Image)(resources.GetObject("pbInstall.BackgroundImage")));
            this.pbInstall.BackgroundImageLayout = ImageLayout.Center;
            this.pbInstall.Location = new Point(387, 64);
            this.pbInstall.Name = "pbInstall";
            this.pbInstall.Size = new Size(251, 124);
            this.pbInstall.TabIndex = 8;
            this.pbInstall.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = SystemColors.ControlDarkDark;
            this.label1.Location = new Point(32, 232);
            this.label1.Name = "label1";
            this.label1.Size = new Size(99, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Installation folder";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = SystemColors.ControlDarkDark;
            this.label3.Location = new Point(49, 185);
            this.label3.Name = "label3";
            this.label3.Size = new Size(277, 30);
            this.label3.TabIndex = 7;
            this.label3.Text = "This computer will only provide licensing for client \r\ncomputers. Applications will not be run here.";
            // 
            // txtInstallFolder
            // 
            this.txtInstallFolder.Location = new Point(35, 250);
            this.txtInstallFolder.Name = "txtInstallFolder";
            this.txtInstallFolder.ReadOnly = true;
            this.txtInstallFolder.Size = new Size(513, 23);
            this.txtInstallFolder.TabIndex = 1;
            // 
            // rbInsLic
            // 
            this.rbInsLic.AutoSize = true;
            this.rbInsLic.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.rbInsLic.Location = new Point(32, 163);
            this.rbInsLic.Name = "rbInsLic";
            this.rbInsLic.Size = new Size(177, 19);
            this.rbInsLic.TabIndex = 6;
            this.rbInsLic.Text = "Install licensing applications";
            this.rbInsLic.UseVisualStyleBackColor = true;
            this.rbInsLic.CheckedChanged += new EventHandler(this.rbInstall_CheckedChanged);
            // 
            // rbInsLicProd
            // 
            this.rbInsLicProd.AutoSize = true;
            this.rbInsLicProd.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.rbInsLicProd.Location = new Point(32, 98);
            this.rbInsLicProd.Name = "rbInsLicProd";
            this.rbInsLicProd.Size = new Size(247, 19);
            this.rbInsLicProd.TabIndex = 6;
            this.rbInsLicProd.Text = "Install licensing and product applications";
            this.rbInsLicProd.UseVisualStyleBackColor = true;
            this.rbInsLicProd.CheckedChanged += new EventHandler(this.rbInstall_CheckedChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = SystemColors.ControlDarkDark;
            this.label13.Location = new Point(49, 54);
            this.label13.Name = "label13";
            this.label13.Size = new Size(305, 30);
            this.label13.TabIndex = 7;
            this.label13.Text = "Existing installation will be upgraded to the new version. \r\nConfiguration and settings will not be changed.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = SystemColors.ControlDarkDark;
            this.label2.Location = new Point(49, 120);
            this.label2.Name = "label2";
            this.label2.Size = new Size(277, 30);
            this.label2.TabIndex = 7;
            this.label2.Text = "This computer will run applications by using either \r\nlocal or network licensing or evaluation mode.\r\n";
            // 
            // btnInstallFolder
            // 
            this.btnInstallFolder.Location = new Point(554, 250);
            this.btnInstallFolder.Name = "btnInstallFolder";
            this.btnInstallFolder.Size = new Size(90, 23);
            this.btnInstallFolder.TabIndex = 2;
            this.btnInstallFolder.Text = "Browse ...";
            this.btnInstallFolder.UseVisualStyleBackColor = true;
            this.btnInstallFolder.Click += new EventHandler(this.btnInstallFolder_Click);
            // 
            // btnInstall
            // 
            this.btnInstall.Location = new Point(554, 292);
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.Size = new Size(90, 23);
            this.btnInstall.TabIndex = 3;
            this.btnInstall.Text = "Install";
            this.btnInstall.UseVisualStyleBackColor = true;
            this.btnInstall.Click += new EventHandler(this.btnInstall_Click);
            // 
            // rbInsUpdate
            // 
            this.rbInsUpdate.AutoSize = true;
            this.rbInsUpdate.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.rbInsUpdate.Location = new Point(32, 32);
            this.rbInsUpdate.Name = "rbInsUpdate";
            this.rbInsUpdate.Size = new Size(183, 19);
            this.rbInsUpdate.TabIndex = 6;
            this.rbInsUpdate.Text = "Upgrade existing installation";
            this.rbInsUpdate.UseVisualStyleBackColor = true;
            this.rbInsUpdate.CheckedChanged += new EventHandler(this.rbInstall_CheckedChanged);
            // 
            // msgInstallation
            // 
            this.msgInstallation.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.msgInstallation.AutoSize = true;
            this.msgInstallation.ForeColor = Color.MediumBlue;
            this.msgInstallation.Location = new Point(32, 300);
            this.msgInstallation.Name = "msgInstallation";
            this.msgInstallation.Size = new Size(158, 15);
            this.msgInstallation.TabIndex = 4;
            this.msgInstallation.Text = "Ready to install the software.";
            this.msgInstallation.TextAlign = ContentAlignment.BottomLeft;
            // 
            // tabPageApplications
            // 
            this.tabPageApplications.Controls.Add(this.pnlApplications);
            this.tabPageApplications.Location = new Point(4, 27);
            this.tabPageApplications.Name = "tabPageApplications";
            this.tabPageApplications.Size = new Size(678, 350);
            this.tabPageApplications.TabIndex = 2;
            this.tabPageApplications.Text = "Environment";
            this.tabPageApplications.UseVisualStyleBackColor = true;
            // 
            // pnlApplications
            // 
            this.pnlApplications.BackColor = Color.White;
            this.pnlApplications.Controls.Add(this.cbApplication);
            this.pnlApplications.Controls.Add(this.pbApps);
            this.pnlApplications.Controls.Add(this.msgApplications);
            this.pnlApplications.Controls.Add(this.btnAppsConfigure);
            this.pnlApplications.Controls.Add(this.chbAppsShortcut);
            this.pnlApplications.Controls.Add(this.chbAppsCreo3);
            this.pnlApplications.Controls.Add(this.chbAppsCreo2);
            this.pnlApplications.Controls.Add(this.chbAppsRegExt);
            this.pnlApplications.Controls.Add(this.label6);
            this.pnlApplications.Controls.Add(this.label5);
            this.pnlApplications.Dock = DockStyle.Fill;
            this.pnlApplications.Location = new Point(0, 0);
            this.pnlApplications.Name = "pnlApplications";
            this.pnlApplications.Size = new Size(678, 350);
            this.pnlApplications.TabIndex = 0;
            // 
            // cbApplication
            // 
            this.cbApplication.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbApplication.FormattingEnabled = true;
            this.cbApplication.Location = new Point(35, 50);
            this.cbApplication.Name = "cbApplication";
            this.cbApplication.Size = new Size(233, 23);
            this.cbApplication.TabIndex = 7;
            // 
            // pbApps
            // 
            this.pbApps.BackgroundImage = Properties.Resources.Apps;
            this.pbApps.BackgroundImageLayout = ImageLayout.Center;
            this.pbApps.Location = new Point(391, 32);
            this.pbApps.Name = "pbApps";
            this.pbApps.Size = new Size(253, 238);
            this.pbApps.TabIndex = 6;
            this.pbApps.TabStop = false;
            // 
            // msgApplications
            // 
            this.msgApplications.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.msgApplications.AutoSize = true;
            this.msgApplications.ForeColor = Color.MediumBlue;
            this.msgApplications.Location = new Point(32, 300);
            this.msgApplications.Name = "msgApplications";
            this.msgApplications.Size = new Size(172, 15);
            this.msgApplications.TabIndex = 5;
            this.msgApplications.Text = "Ready to configure application.";
            this.msgApplications.TextAlign = ContentAlignment.BottomLeft;
            // 
            // btnAppsConfigure
            // 
            this.btnAppsConfigure.Location = new Point(554, 292);
            this.btnAppsConfigure.Name = "btnAppsConfigure";
            this.btnAppsConfigure.Size = new Size(90, 23);
            this.btnAppsConfigure.TabIndex = 3;
            this.btnAppsConfigure.Text = "Configure";
            this.btnAppsConfigure.UseVisualStyleBackColor = true;
            this.btnAppsConfigure.Click += new EventHandler(this.btnAppsConfigure_Click);
            // 
            // chbAppsShortcut
            // 
            this.chbAppsShortcut.AutoSize = true;
            this.chbAppsShortcut.Location = new Point(35, 127);
            this.chbAppsShortcut.Name = "chbAppsShortcut";
            this.chbAppsShortcut.Size = new Size(242, 19);
            this.chbAppsShortcut.TabIndex = 2;
            this.chbAppsShortcut.Text = "Create product shortcuts on the desktop ";
            this.chbAppsShortcut.UseVisualStyleBackColor = true;
            // 
            // chbAppsCreo3
            // 
            this.chbAppsCreo3.AutoSize = true;
            this.chbAppsCreo3.Location = new Point(35, 221);
            this.chbAppsCreo3.Name = "chbAppsCreo3";
            this.chbAppsCreo3.Size = new Size(141, 19);
            this.chbAppsCreo3.TabIndex = 2;
            this.chbAppsCreo3.Text = "For Creo 3.0 / 4.0 / 5.0";
            this.chbAppsCreo3.UseVisualStyleBackColor = true;
            // 
            // chbAppsCreo2
            // 
            this.chbAppsCreo2.AutoSize = true;
            this.chbAppsCreo2.Location = new Point(35, 196);
            this.chbAppsCreo2.Name = "chbAppsCreo2";
            this.chbAppsCreo2.Size = new Size(89, 19);
            this.chbAppsCreo2.TabIndex = 2;
            this.chbAppsCreo2.Text = "For Creo 2.0";
            this.chbAppsCreo2.UseVisualStyleBackColor = true;
            // 
            // chbAppsRegExt
            // 
            this.chbAppsRegExt.AutoSize = true;
            this.chbAppsRegExt.Location = new Point(35, 102);
            this.chbAppsRegExt.Name = "chbAppsRegExt";
            this.chbAppsRegExt.Size = new Size(315, 19);
            this.chbAppsRegExt.TabIndex = 2;
            this.chbAppsRegExt.Text = "Associate file name extension .PTPRO with the product";
            this.chbAppsRegExt.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = SystemColors.ControlDarkDark;
            this.label6.Location = new Point(32, 176);
            this.label6.Name = "label6";
            this.label6.Size = new Size(319, 15);
            this.label6.TabIndex = 0;
            this.label6.Text = "Modify CONFIG.PRO file to make the product autostartable";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = SystemColors.ControlDarkDark;
            this.label5.Location = new Point(32, 32);
            this.label5.Name = "label5";
            this.label5.Size = new Size(236, 15);
            this.label5.TabIndex = 0;
            this.label5.Text = "Select product application to be configured";
            // 
            // tabPageLicense
            // 
            this.tabPageLicense.Controls.Add(this.pnlLicense);
            this.tabPageLicense.Location = new Point(4, 27);
            this.tabPageLicense.Name = "tabPageLicense";
            this.tabPageLicense.Size = new Size(678, 350);
            this.tabPageLicense.TabIndex = 3;
            this.tabPageLicense.Text = "License";
            this.tabPageLicense.UseVisualStyleBackColor = true;
            // 
            // pnlLicense
            // 
            this.pnlLicense.BackColor = Color.White;
            this.pnlLicense.Controls.Add(this.label16);
            this.pnlLicense.Controls.Add(this.label15);
            this.pnlLicense.Controls.Add(this.btnLicExit);
            this.pnlLicense.Controls.Add(this.btnLicConfigure);
            this.pnlLicense.Controls.Add(this.chbLicStartMng);
            this.pnlLicense.Controls.Add(this.label10);
            this.pnlLicense.Controls.Add(this.spLicServerPort);
            this.pnlLicense.Controls.Add(this.txtLicServerName);
            this.pnlLicense.Controls.Add(this.label11);
            this.pnlLicense.Controls.Add(this.label9);
            this.pnlLicense.Controls.Add(this.label8);
            this.pnlLicense.Controls.Add(this.label12);
            this.pnlLicense.Controls.Add(this.label7);
            this.pnlLicense.Controls.Add(this.rbLicServer);
            this.pnlLicense.Controls.Add(this.rbLicClient);
            this.pnlLicense.Controls.Add(this.rbLicNoChanges);
            this.pnlLicense.Controls.Add(this.rbLicEvaluate);
            this.pnlLicense.Controls.Add(this.msgLicense);
            this.pnlLicense.Dock = DockStyle.Fill;
            this.pnlLicense.Location = new Point(0, 0);
            this.pnlLicense.Name = "pnlLicense";
            this.pnlLicense.Size = new Size(678, 350);
            this.pnlLicense.TabIndex = 0;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.label16.ForeColor = SystemColors.ControlDarkDark;
            this.label16.Location = new Point(383, 34);
            this.label16.Name = "label16";
            this.label16.Size = new Size(143, 15);
            this.label16.TabIndex = 15;
            this.label16.Text = "License service manager";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.label15.ForeColor = SystemColors.ControlDarkDark;
            this.label15.Location = new Point(382, 142);
            this.label15.Name = "label15";
            this.label15.Size = new Size(162, 15);
            this.label15.TabIndex = 15;
            this.label15.Text = "Applications license settings";
            // 
            // btnLicExit
            // 
            this.btnLicExit.Location = new Point(554, 292);
            this.btnLicExit.Name = "btnLicExit";
            this.btnLicExit.Size = new Size(90, 23);
            this.btnLicExit.TabIndex = 14;
            this.btnLicExit.Text = "Exit";
            this.btnLicExit.UseVisualStyleBackColor = true;
            this.btnLicExit.Click += new EventHandler(this.btnLicExit_Click);
            // 
            // btnLicConfigure
            // 
            this.btnLicConfigure.Location = new Point(458, 292);
            this.btnLicConfigure.Name = "btnLicConfigure";
            this.btnLicConfigure.Size = new Size(90, 23);
            this.btnLicConfigure.TabIndex = 14;
            this.btnLicConfigure.Text = "Configure";
            this.btnLicConfigure.UseVisualStyleBackColor = true;
            this.btnLicConfigure.Click += new EventHandler(this.btnLicConfigure_Click);
            // 
            // chbLicStartMng
            // 
            this.chbLicStartMng.AutoSize = true;
            this.chbLicStartMng.Location = new Point(385, 52);
            this.chbLicStartMng.Name = "chbLicStartMng";
            this.chbLicStartMng.Size = new Size(237, 19);
            this.chbLicStartMng.TabIndex = 13;
            this.chbLicStartMng.Text = "On exit start the license service manager";
            this.chbLicStartMng.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = SystemColors.ControlDarkDark;
            this.label10.Location = new Point(382, 212);
            this.label10.Name = "label10";
            this.label10.Size = new Size(140, 15);
            this.label10.TabIndex = 9;
            this.label10.Text = "License server IP or name";
            // 
            // spLicServerPort
            // 
            this.spLicServerPort.Location = new Point(382, 181);
            this.spLicServerPort.Maximum = 60000;
            this.spLicServerPort.Minimum = 55000;
            this.spLicServerPort.Name = "spLicServerPort";
            this.spLicServerPort.Size = new Size(75, 23);
            this.spLicServerPort.TabIndex = 11;
            this.spLicServerPort.TextAlign = HorizontalAlignment.Center;
            this.spLicServerPort.Value = 55301;
            // 
            // txtLicServerName
            // 
            this.txtLicServerName.Location = new Point(382, 230);
            this.txtLicServerName.Name = "txtLicServerName";
            this.txtLicServerName.Size = new Size(262, 23);
            this.txtLicServerName.TabIndex = 10;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = SystemColors.ControlDarkDark;
            this.label11.Location = new Point(383, 163);
            this.label11.Name = "label11";
            this.label11.Size = new Size(74, 15);
            this.label11.TabIndex = 9;
            this.label11.Text = "Port number";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = SystemColors.ControlDarkDark;
            this.label9.Location = new Point(48, 181);
            this.label9.Name = "label9";
            this.label9.Size = new Size(231, 15);
            this.label9.TabIndex = 9;
            this.label9.Text = "Applications will get license tokens locally.";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = SystemColors.ControlDarkDark;
            this.label8.Location = new Point(48, 238);
            this.label8.Name = "label8";
            this.label8.Size = new Size(289, 15);
            this.label8.TabIndex = 9;
            this.label8.Text = "Applications will get license tokens from the network.";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = SystemColors.ControlDarkDark;
            this.label12.Location = new Point(48, 54);
            this.label12.Name = "label12";
            this.label12.Size = new Size(266, 15);
            this.label12.TabIndex = 9;
            this.label12.Text = "Applications license settings will not be changed.";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = SystemColors.ControlDarkDark;
            this.label7.Location = new Point(48, 111);
            this.label7.Name = "label7";
            this.label7.Size = new Size(223, 30);
            this.label7.TabIndex = 9;
            this.label7.Text = "Applications will run in evaluation mode.\r\nThe FEM model size will be limited.";
            // 
            // rbLicServer
            // 
            this.rbLicServer.AutoSize = true;
            this.rbLicServer.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.rbLicServer.Location = new Point(32, 159);
            this.rbLicServer.Name = "rbLicServer";
            this.rbLicServer.Size = new Size(213, 19);
            this.rbLicServer.TabIndex = 8;
            this.rbLicServer.Text = "Get the license from this machine";
            this.rbLicServer.UseVisualStyleBackColor = true;
            this.rbLicServer.CheckedChanged += new EventHandler(this.rbLicense_CheckedChanged);
            // 
            // rbLicClient
            // 
            this.rbLicClient.AutoSize = true;
            this.rbLicClient.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.rbLicClient.Location = new Point(32, 216);
            this.rbLicClient.Name = "rbLicClient";
            this.rbLicClient.Size = new Size(265, 19);
            this.rbLicClient.TabIndex = 8;
            this.rbLicClient.Text = "Get the license from remote license server";
            this.rbLicClient.UseVisualStyleBackColor = true;
            this.rbLicClient.CheckedChanged += new EventHandler(this.rbLicense_CheckedChanged);
            // 
            // rbLicNoChanges
            // 
            this.rbLicNoChanges.AutoSize = true;
            this.rbLicNoChanges.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.rbLicNoChanges.Location = new Point(32, 32);
            this.rbLicNoChanges.Name = "rbLicNoChanges";
            this.rbLicNoChanges.Size = new Size(181, 19);
            this.rbLicNoChanges.TabIndex = 8;
            this.rbLicNoChanges.Text = "Use existing license settings";
            this.rbLicNoChanges.UseVisualStyleBackColor = true;
            this.rbLicNoChanges.CheckedChanged += new EventHandler(this.rbLicense_CheckedChanged);
            // 
            // rbLicEvaluate
            // 
            this.rbLicEvaluate.AutoSize = true;
            this.rbLicEvaluate.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.rbLicEvaluate.Location = new Point(32, 89);
            this.rbLicEvaluate.Name = "rbLicEvaluate";
            this.rbLicEvaluate.Size = new Size(142, 19);
            this.rbLicEvaluate.TabIndex = 8;
            this.rbLicEvaluate.Text = "Use evaluation mode";
            this.rbLicEvaluate.UseVisualStyleBackColor = true;
            this.rbLicEvaluate.CheckedChanged += new EventHandler(this.rbLicense_CheckedChanged);
            // 
            // msgLicense
            // 
            this.msgLicense.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.msgLicense.AutoSize = true;
            this.msgLicense.ForeColor = Color.MediumBlue;
            this.msgLicense.Location = new Point(32, 300);
            this.msgLicense.Name = "msgLicense";
            this.msgLicense.Size = new Size(160, 15);
            this.msgLicense.TabIndex = 6;
            this.msgLicense.Text = "Ready to configure licensing.";
            this.msgLicense.TextAlign = ContentAlignment.BottomLeft;
            // 
            // txtTitle
            // 
            this.txtTitle.AutoSize = true;
            this.txtTitle.Font = new Font("Segoe UI", 20.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            this.txtTitle.ForeColor = SystemColors.ControlText;
            this.txtTitle.Location = new Point(17, 7);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new Size(304, 37);
            this.txtTitle.TabIndex = 1;
            this.txtTitle.Text = "DORVAVEL Software Installer";
            // 
            // txtVersion
            // 
            this.txtVersion.AutoSize = true;
            this.txtVersion.BackColor = SystemColors.Control;
            this.txtVersion.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            this.txtVersion.ForeColor = SystemColors.ControlDarkDark;
            this.txtVersion.Location = new Point(327, 26);
            this.txtVersion.Name = "txtVersion";
            this.txtVersion.Size = new Size(64, 13);
            this.txtVersion.TabIndex = 2;
            this.txtVersion.Text = "Version 2.9";
            // 
            // pbMain
            // 
            this.pbMain.BackColor = SystemColors.Control;
            this.pbMain.BackgroundImage = Properties.Resources.Ozadje;
            this.pbMain.BackgroundImageLayout = ImageLayout.Stretch;
            this.pbMain.Location = new Point(330, 0);
            this.pbMain.Name = "pbMain";
            this.pbMain.Size = new Size(510, 505);
            this.pbMain.TabIndex = 3;
            this.pbMain.TabStop = false;
            // 
            // label4
            // 
            this.label4.BackColor = SystemColors.Control;
            this.label4.BorderStyle = BorderStyle.Fixed3D;
            this.label4.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 238);
            this.label4.ForeColor = SystemColors.ControlDarkDark;
            this.label4.Location = new Point(24, 51);
            this.label4.Name = "label4";
            this.label4.Size = new Size(88, 23);
            this.label4.TabIndex = 4;
            this.label4.Text = "Product";
            this.label4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtProduct
            // 
            this.txtProduct.BackColor = SystemColors.Control;
            this.txtProduct.BorderStyle = BorderStyle.Fixed3D;
            this.txtProduct.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.txtProduct.ForeColor = Color.MediumVioletRed;
            this.txtProduct.Location = new Point(114, 51);
            this.txtProduct.Name = "txtProduct";
            this.txtProduct.Size = new Size(200, 23);
            this.txtProduct.TabIndex = 4;
            this.txtProduct.Text = "RalnoVio   6.0.190801";
            this.txtProduct.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(814, 491);
            this.Controls.Add(this.txtProduct);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtVersion);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.tabMain);
            this.Controls.Add(this.pbMain);
            this.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.tabMain.ResumeLayout(false);
            this.tabPageEula.ResumeLayout(false);
            this.pnlEulaTop.ResumeLayout(false);
            this.pnlEulaTop.PerformLayout();
            this.pnlAgreeEula.ResumeLayout(false);
            this.pnlAgreeEula.PerformLayout();
            this.tabPageInstallation.ResumeLayout(false);
            this.pnlInstallation.ResumeLayout(false);
            this.pnlInstallation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbInstall)).EndInit();
            this.tabPageApplications.ResumeLayout(false);
            this.pnlApplications.ResumeLayout(false);
            this.pnlApplications.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbApps)).EndInit();
            this.tabPageLicense.ResumeLayout(false);
            this.pnlLicense.ResumeLayout(false);
            this.pnlLicense.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spLicServerPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMain)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
