/*
 * Manages the list of part configurators held in Session.DsMain.Configs through a grid. The user
 * adds, copies or pastes rows, picks a type for each row, opens a detail form for that type, and
 * runs external tools that build the configured result. The static toolStatus and toolFormInstance
 * fields record whether a form is active, and the static helpers act through them. Selection or
 * type changes call PosodobiStanje to refresh the controls, then TryDrawObject to raise
 * RequestAction for the owner. Detail forms call back through cfgDataFrm_RequestAction. OK saves
 * the session data and Cancel rejects it; both call Ustavitev to clear the static state before
 * closing.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TorsaNor.Sys;
using TorsaNor.Ds;
using TorsaNor.Uti;
using TorsaNor.Tools.ZenroNia;

namespace TorsaNor.Tools
{
    public partial class OptCfgFrm : Form
    {
        #region Events

        /// <summary>
        /// Raised toward the owner for redraws, region and coordinate-system edits, design analysis
        /// and finished configurator runs. Each request is carried as a TEventArgs built by one of
        /// its factory methods.
        /// </summary>
        public event EventHandler<TEventArgs> RequestAction;
        protected virtual void OnRequestAction(TEventArgs e)
        {
            // Copying the delegate first means a handler removed between the null check and the
            // call cannot lead to a call on null.
            EventHandler<TEventArgs> handler = RequestAction;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion



        #region Atributi Uporabnost

        /// <summary>
        /// NastaviStatus maps each value to a cursor, a status icon and a message. Null has no
        /// branch there and stands for "no active form". Running and Aborting are the states that
        /// lock the dialog.
        /// </summary>
        private enum ToolStatus
        {
            Null = 0,
            Ready = 1,
            Running = 2,
            Warning = 3,
            Error = 4,
            Finished = 5,
            Aborting = 6,
            BadData = 7
        }

        /// <summary>
        /// Shared by every instance. It stays Null until OnLoadSettings finishes with
        /// NastaviStatus(Ready), and Ustavitev sets it back to Null. TryDrawObject and the static
        /// helpers test it first.
        /// </summary>
        private static ToolStatus toolStatus = ToolStatus.Null;

        /// <summary>
        /// Set in the Load handler and cleared in Ustavitev, so MoveToOrigin and HideToggle can
        /// reach the open window without holding a reference to it.
        /// </summary>
        private static Form toolFormInstance = null;

        /// <summary>
        /// Key under which Config stores the window position; it is also passed to the help viewer.
        /// </summary>
        private static string toolName = "OptCfgFrm";


        /// <summary>
        /// True before a form has finished loading and again after OK or Cancel has run Ustavitev.
        /// </summary>
        public static Boolean IsNull { get { return toolStatus == ToolStatus.Null; } }


        /// <summary>
        /// Does nothing when no form is active. Otherwise it places the window at the screen's
        /// top-left corner. That move fires LocationChanged, which stores (0, 0) as the saved
        /// position when the window is in Normal state.
        /// </summary>
        public static void MoveToOrigin()
        {
            if (toolStatus == ToolStatus.Null)
            {
                return;
            }
            if (toolFormInstance == null)
            {
                return;
            }

            toolFormInstance.Location = new Point(0, 0);
        }

        /// <summary>
        /// Toggles between two states only: a minimized window is restored to Normal, and any other
        /// state, Maximized included, becomes Minimized.
        /// </summary>
        public static void HideToggle()
        {
            if (toolStatus == ToolStatus.Null)
            {
                return;
            }
            if (toolFormInstance == null)
            {
                return;
            }

            if (toolFormInstance.WindowState == FormWindowState.Minimized)
            {
                toolFormInstance.WindowState = FormWindowState.Normal;
            }
            else
            {
                toolFormInstance.WindowState = FormWindowState.Minimized;
            }
        }

        #endregion

        #region Atributi

        /// <summary>
        /// Set only when the matching button opens a form. Whether a form is open is decided by
        /// that form class's static IsNull, not by these fields being null.
        /// </summary>
        private OptCfgComFrm cmnDataFrm;
        private OptCfgSolidFrm solidDataFrm;
        private OptCfgShellFrm shellDataFrm;
        private OptCfgLatFrm latticeDataFrm;

        /// <summary>
        /// Starts true, so the first configurator run in this dialog always includes pt_spp. It is
        /// cleared only after pt_spp succeeds. Later runs repeat it only when
        /// OptCfgComFrm.BcFixedStatusChanged is set.
        /// </summary>
        private Boolean flagSppToolHasToRun = true;

        /// <summary>
        /// Taken from Session.SessionDirectory at load and passed as the first argument to every
        /// external tool.
        /// </summary>
        private string modelDirectory;

        /// <summary>
        /// These initial values are replaced in OnLoadSettings by multiples of the model's average
        /// edge length. For an edge length of 0.4: cell size 4.0, minimum thickness 0.8, maximum
        /// thickness 1.2. They are used only when cmg_AddNewRow creates a row.
        /// </summary>
        private Single cellSizeDefault = 1.0f;
        private Single thickMinDefault = 0.5f;
        private Single thickMaxDefault = 1.0f;

        #endregion



        #region Konstruktorji - destruktorji

        /// <summary>
        /// Localization runs after InitializeComponent so it overwrites the designer texts. All
        /// data setup waits for the Load event.
        /// </summary>
        public OptCfgFrm()
        {
            InitializeComponent();
            LocalizeComponent();
            this.Load += new EventHandler(thisForm_Load);
        }

        #endregion



        #region Metode obrazca

        /// <summary>
        /// The instance is registered before anything else so the static helpers work at once. The
        /// saved position is applied before LocationChanged is subscribed, so placing the window
        /// here does not write the position back to Config.
        /// </summary>
        private void thisForm_Load(Object sender, EventArgs e)
        {
            OptCfgFrm.toolFormInstance = this;
            Point loc = Config.ToolWindowPosition(toolName);
            this.Location = Sistem.TotalScreenWinLocation(loc.X, loc.Y, this.Width, this.Height);
            this.FormClosing += new FormClosingEventHandler(this.thisForm_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.thisForm_FormClosed);
            this.LocationChanged += new EventHandler(thisForm_LocationChanged);
            OnLoadSettings();
        }

        /// <summary>
        /// Any close that does not come through OK or Cancel (title bar, Alt+F4) is cancelled and,
        /// while the Cancel button is enabled, routed through the Cancel path. That path sets
        /// DialogResult to OK before calling Close, so the second FormClosing lets it through. If the
        /// user declines the confirmation, the form stays open.
        /// </summary>
        private void thisForm_FormClosing(Object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK)
            {
                e.Cancel = true;
                // While a tool is running or aborting, Cancel is disabled. The close is then
                // simply cancelled and the window stays open until the run ends.
                if (this.btnCancel.Enabled)
                {
                    this.btnCancel_Click(this, EventArgs.Empty);
                }
            }
        }

        private void thisForm_FormClosed(Object sender, FormClosedEventArgs e)
        {
            GC.Collect();
        }

        private void thisForm_LocationChanged(Object sender, EventArgs e)
        {
            // Only a Normal window is stored, so coordinates reported for a minimized or maximized
            // window do not replace the saved position.
            if (this.WindowState == FormWindowState.Normal)
            {
                Config.SetToolWindowPosition(toolName, this.Location.X, this.Location.Y);
            }
        }

        #endregion

        #region Lokalizacija obrazca

        /// <summary>
        /// Only index 1 switches the texts to Japanese. Any other value keeps the English texts set
        /// by the designer.
        /// </summary>
        private void LocalizeComponent()
        {
            if (Config.UiLocalizationIndex == 1)
            {
                LocalizeComponentJp();
            }
        }
        private void LocalizeComponentEn()
        {
            this.labelSign.Text = "Sign";
            this.labelMessage.Text = "Message";
            this.btnCancel.Text = "Cancel";
            this.btnOK.Text = "OK";
            this.btnHelp.Text = "Help";
            this.labelType.Text = "Configurator type";
            this.cmg.TitleText = "Configurators";
            this.cbcTyp.DescriptionText = "This parameter defines the type of the configurator to be applied.";
            this.btnDsgAna.Text = "Design analysis ...";
            this.btnCmnData.Text = "Common data ...";
            this.btnCfgData.Text = "Configurator data ...";
            this.btnAbort.Text = "Abort";
            this.Text = "Part configuration";
        }
        private void LocalizeComponentJp()
        {
            this.labelSign.Text = "符号";
            this.labelMessage.Text = "メッセージ";
            this.btnCancel.Text = "キャンセル";
            this.btnOK.Text = "OK";
            this.btnHelp.Text = "ヘルプ";
            this.labelType.Text = "コンフィグレータタイプ";
            this.cmg.TitleText = "コンフィグレータ";
            this.btnDsgAna.Text = "デザイン分析...";
            this.btnCmnData.Text = "共通設定...";
            this.btnCfgData.Text = "詳細設定";
            this.btnAbort.Text = "中断";
            this.Text = "部品構成";
        }

        #endregion



        /// <summary>
        /// Order matters here. Row statuses are refreshed and the session directory captured before
        /// PrcMng is pointed at it. Grid columns must exist before AttachDataTable binds the table.
        /// NastaviStatus(Ready) must come before TryDrawObject, which does nothing while the status
        /// is Null.
        /// </summary>
        private void OnLoadSettings()
        {
            UpdateDataStatus();

            Session.DsShrani();
            this.modelDirectory = Session.SessionDirectory;

            this.cmg.ShowCommands(true, true, true, false, true, false, true, true);
            // The grid only raises these requests; the handlers below build the new rows against
            // the session's Configs table.
            this.cmg.AddNewRow += new EventHandler(this.cmg_AddNewRow);
            this.cmg.AddRowCopy += new EventHandler(this.cmg_AddRowCopy);
            this.cmg.GetFromClipboard += new EventHandler(this.cmg_GetFromClipboard);

            // The helper-executable folder and the session work folder are set once here, and
            // every later PrcMng.Initialize in ShowCurrentConfigurator relies on them.
            PrcMng.Startup(Global.ApplicationHelperExecutableFolder);
            PrcMng.SetWorkFolder(Session.SessionDirectory);

            Single cellSizeRef = Session.Properties.AveEdgeLen;
            this.cellSizeDefault = cellSizeRef * 10.0f;
            this.thickMinDefault = cellSizeRef * 2.0f;
            this.thickMaxDefault = cellSizeRef * 3.0f;

            // Column names must match the Configs columns, because binding and clipboard pasting
            // look them up by name. The order here is the display order.
            this.cmg.Grid.DodajImageStolpec("Status");
            this.cmg.Grid.DodajKeyStolpec("IdKey");
            this.cmg.Grid.DodajTxtStolpec("Name");
            this.cmg.Grid.DodajTxtStolpec("Notes");

            this.cmg.Grid.DodajTxtStolpecRO("Type");
            this.cmg.Grid.DodajTxtStolpecRO("VReg");
            this.cmg.Grid.DodajTxtStolpecRO("SReg");
            this.cmg.Grid.DodajTxtStolpecRO("CSys");
            this.cmg.Grid.DodajFltStolpecG4RO("IniTPar");
            this.cmg.Grid.DodajFltStolpecG4RO("ThickMin");
            this.cmg.Grid.DodajFltStolpecG4RO("ThickMax");
            this.cmg.Grid.DodajFltStolpecG4RO("ShChamFac");
            this.cmg.Grid.DodajFltStolpecG4RO("ShFilletFac");

            this.cmg.Grid.DodajTxtStolpecRO("LaCellType");
            this.cmg.Grid.DodajTxtStolpecRO("LaCellRot");
            this.cmg.Grid.DodajTxtStolpecRO("LaCellSubdiv");
            this.cmg.Grid.DodajFltStolpecG4RO("LaCellDx");
            this.cmg.Grid.DodajFltStolpecG4RO("LaCellDy");
            this.cmg.Grid.DodajFltStolpecG4RO("LaCellDz");
            this.cmg.Grid.DodajFltStolpecG4RO("LaCellTx");
            this.cmg.Grid.DodajFltStolpecG4RO("LaCellTy");
            this.cmg.Grid.DodajFltStolpecG4RO("LaCellTz");
            this.cmg.Grid.DodajBoolStolpecRO("LaRLim");
            this.cmg.Grid.DodajFltStolpecG4RO("LaRLowX");
            this.cmg.Grid.DodajFltStolpecG4RO("LaRLowY");
            this.cmg.Grid.DodajFltStolpecG4RO("LaRLowZ");
            this.cmg.Grid.DodajFltStolpecG4RO("LaRUppX");
            this.cmg.Grid.DodajFltStolpecG4RO("LaRUppY");
            this.cmg.Grid.DodajFltStolpecG4RO("LaRUppZ");

            this.cmg.AttachDataTable(Session.DsMain.Configs, false);

            // The list holds the CfgTypes enum names. The selected string is stored as row.Type
            // and compared with the enum's ToString() in the type and detail-form handlers.
            this.cbcTyp.ItemsAddEnum(typeof(SDataSetEx.CfgTypes));
            this.cbcTyp.HaveNewValue += new EventHandler(cbcTyp_HaveNewValue);

            // Runs once before the SelectionChanged subscription, so the controls match the first
            // current row from the start.
            this.PosodobiStanje();
            this.cmg.Grid.SelectionChanged += new EventHandler(dgvMain_SelectionChanged);

            NastaviStatus(ToolStatus.Ready);
            TryDrawObject();
        }


        #region Metode - posodabljanje vsebine obrazca

        /// <summary>
        /// Sends the current row, possibly null, to every open detail form so they follow the grid
        /// selection. It then sets the enabled states. No row: combo cleared and disabled, both
        /// buttons off. Row with an empty Type: combo on, buttons off. Any non-empty Type, such as
        /// "Shell": everything on. So the buttons depend on having a type at all, not on the
        /// Lattice type.
        /// </summary>
        private void PosodobiStanje()
        {
            SDataSet.ConfigsRow currRow = this.cmg.Grid.TrenutnaVrstica() as SDataSet.ConfigsRow;
            Boolean valid = currRow != null;

            if (!OptCfgSolidFrm.IsNull)
            {
                this.solidDataFrm.PushDataRow(currRow);
            }
            if (!OptCfgShellFrm.IsNull)
            {
                this.shellDataFrm.PushDataRow(currRow);
            }
            if (!OptCfgLatFrm.IsNull)
            {
                this.latticeDataFrm.PushDataRow(currRow);
            }

            Boolean lattice = false;
            if (valid)
            {
                this.cbcTyp.SetItem(currRow.Type);
                lattice = currRow.Type != string.Empty;
            }
            else
            {
                this.cbcTyp.SetItemNull();
            }

            this.labelType.Enabled = valid;
            this.cbcTyp.Enabled = valid;
            this.btnCfgData.Enabled = lattice;
            this.btnDsgAna.Enabled = lattice;
        }

        /// <summary>
        /// After each grid selection change the controls and open detail forms are refreshed first,
        /// then a redraw is requested for the new current row.
        /// </summary>
        private void dgvMain_SelectionChanged(Object sender, EventArgs e)
        {
            PosodobiStanje();
            TryDrawObject();
        }

        /// <summary>
        /// Stores the chosen type in the current row and resets IniTPar to 0.01 for Solid, 0.0 for
        /// any other type. Statuses are recomputed before PosodobiStanje, so the refreshed controls
        /// and the redraw see the new type.
        /// </summary>
        private void cbcTyp_HaveNewValue(Object sender, EventArgs e)
        {
            SDataSet.ConfigsRow rw = this.cmg.Grid.TrenutnaVrstica() as SDataSet.ConfigsRow;
            if (rw == null)
            {
                return;
            }
            rw.Type = this.cbcTyp.GetItem();
            if (rw.Type == SDataSetEx.CfgTypes.Solid.ToString())
            {
                rw.IniTPar = 0.01f;
            }
            else
            {
                rw.IniTPar = 0.0f;
            }
            UpdateDataStatus();
            PosodobiStanje();
            TryDrawObject();
        }

        #endregion

        /// <summary>
        /// Called by OK and Cancel before Close. It makes IsNull true, which stops TryDrawObject.
        /// It also unbinds the grid before the session data is saved or rejected.
        /// </summary>
        private void Ustavitev()
        {
            OptCfgFrm.toolStatus = ToolStatus.Null;
            OptCfgFrm.toolFormInstance = null;
            this.cmg.Grid.OdstraniDataSource();
        }

        /// <summary>
        /// Besides the visuals, Running and Aborting both disable the work panel, OK and Cancel.
        /// Abort is enabled only in Running, so a second abort cannot be sent. The same locked flag
        /// is passed to each open detail form. Setting Null changes no text or icon but re-enables
        /// the controls.
        /// </summary>
        private void NastaviStatus(ToolStatus status)
        {
            OptCfgFrm.toolStatus = status;
            if (OptCfgFrm.toolStatus == ToolStatus.Ready)
            {
                this.Cursor = Cursors.Default;
                this.labelSign.Image = Properties.Resources.StatusToolReady;
                this.labelMessage.Text = "Ready";
            }
            else if (OptCfgFrm.toolStatus == ToolStatus.Running)
            {
                this.Cursor = Cursors.AppStarting;
                this.labelSign.Image = Properties.Resources.StatusToolRunning;
                this.labelMessage.Text = "Running ...";
            }
            else if (OptCfgFrm.toolStatus == ToolStatus.Warning)
            {
                this.Cursor = Cursors.Default;
                this.labelSign.Image = Properties.Resources.StatusToolWarning;
                this.labelMessage.Text = "Warnings were raised. See the logger for details.";
            }
            else if (OptCfgFrm.toolStatus == ToolStatus.Error)
            {
                this.Cursor = Cursors.Default;
                this.labelSign.Image = Properties.Resources.StatusToolError;
                this.labelMessage.Text = "Errors were encountered. See the logger for details.";
            }
            else if (OptCfgFrm.toolStatus == ToolStatus.Finished)
            {
                this.Cursor = Cursors.Default;
                this.labelSign.Image = Properties.Resources.StatusToolSuccess;
                this.labelMessage.Text = "Success";
            }
            else if (OptCfgFrm.toolStatus == ToolStatus.Aborting)
            {
                this.Cursor = Cursors.AppStarting;
                this.labelSign.Image = Properties.Resources.StatusToolPendingQuit;
                this.labelMessage.Text = "Abort request pending ...";
            }
            else if (OptCfgFrm.toolStatus == ToolStatus.BadData)
            {
                this.Cursor = Cursors.Default;
                this.labelSign.Image = Properties.Resources.StatusToolWarning;
                this.labelMessage.Text = "Current data can not be processed. Correction is needed.";
            }

            Boolean lRunning = OptCfgFrm.toolStatus == ToolStatus.Running;
            Boolean lAbort = (OptCfgFrm.toolStatus == ToolStatus.Running) || (OptCfgFrm.toolStatus == ToolStatus.Aborting);

            this.pnlWork.Enabled = !lAbort;

            this.btnOK.Enabled = !lAbort;
            this.btnCancel.Enabled = !lAbort;
            this.btnAbort.Enabled = lRunning;

            if (!OptCfgSolidFrm.IsNull)
            {
                this.solidDataFrm.NastaviStatus(lAbort);
            }
            if (!OptCfgShellFrm.IsNull)
            {
                this.shellDataFrm.NastaviStatus(lAbort);
            }
            if (!OptCfgLatFrm.IsNull)
            {
                this.latticeDataFrm.NastaviStatus(lAbort);
            }
        }

        /// <summary>
        /// Called after every change that can affect a row's validity: type change, paste, load and
        /// detail-form updates. The Status values tested by IsEditNeeded and
        /// ShowCurrentConfigurator come from here.
        /// </summary>
        private void UpdateDataStatus()
        {
            Session.DsMain.PreveriStatusConfigs();
        }



        #region Metode - dogodki na obrazcu

        private void btnHelp_Click(Object sender, EventArgs e)
        {
            DDlgViewFrm f = new DDlgViewFrm(toolName);
            f.Show(this);
        }

        /// <summary>
        /// The confirmation appears only when the session reports changes. Declining leaves
        /// everything as it was. Otherwise the changes are rejected, and DialogResult is set to OK
        /// so the FormClosing handler allows the close.
        /// </summary>
        private void btnCancel_Click(Object sender, EventArgs e)
        {
            if ((Session.DsImaSpremembe()) && (MessageBox.Show("This will cancel all changes made within this dialog." + Environment.NewLine + "Click OK to continue.",
                                                               "RalnoVio", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel))
            {
                return;
            }

            Ustavitev();

            Session.DsZavrniSpremembe();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// If any non-deleted row still has an edit error, the user may stay. In that case the
        /// status becomes BadData and the dialog remains open. Continuing saves even rows that
        /// still need editing. Ustavitev runs before the save, so the grid is unbound first.
        /// </summary>
        private void btnOK_Click(Object sender, EventArgs e)
        {
            if ((IsEditNeeded()) && (MessageBox.Show("Data editing is still needed." + Environment.NewLine + "Click OK to exit anyway.",
                                                     "RalnoVio", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel))
            {
                NastaviStatus(ToolStatus.BadData);
                return;
            }

            Session.ClearMxr();

            Ustavitev();

            Session.DsShrani();
            Session.UpdateDsProperties();

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Has an effect only while a tool runs. The status changes first, so the UI shows the
        /// pending abort, then PrcMng is asked to kill the process. The awaiting
        /// ShowCurrentConfigurator then handles whatever RunToolAsync returns.
        /// </summary>
        private void btnAbort_Click(Object sender, EventArgs e)
        {
            if (OptCfgFrm.toolStatus == ToolStatus.Running)
            {
                NastaviStatus(ToolStatus.Aborting);
                PrcMng.TryKillProcess();
            }
        }

        /// <summary>
        /// A new row gets Status 1, a fresh key, the WCS coordinate system, and an Octa cell with
        /// RQuarter0 rotation. Its cell sizes and thickness limits come from the defaults computed
        /// at load. SetLastCurrent moves the grid to the added row.
        /// </summary>
        private void cmg_AddNewRow(Object sender, EventArgs e)
        {
            SDataSet.ConfigsRow lNewRow = Session.DsMain.Configs.NewConfigsRow();
            lNewRow.Status = 1;
            lNewRow.IdKey = Session.DsMain.GetConfigsIdKey();
            lNewRow.IniTPar = 0.0f;
            lNewRow.CSys = "WCS";

            String latType = SDataSetEx.CfgCellTypes.Octa.ToString();
            SDataSetEx.CfgCellRotate rotat = SDataSetEx.CfgCellRotate.RQuarter0;
            lNewRow.LaCellType = latType;
            lNewRow.LaCellRot = rotat.ToString();
            lNewRow.LaCellDx = this.cellSizeDefault;
            lNewRow.LaCellDy = this.cellSizeDefault;
            lNewRow.LaCellDz = this.cellSizeDefault;

            lNewRow.ThickMin = this.thickMinDefault;
            lNewRow.ThickMax = this.thickMaxDefault;

            Session.DsMain.Configs.AddConfigsRow(lNewRow);
            this.cmg.Grid.SetLastCurrent();
        }

        /// <summary>
        /// The copy takes every column value from the current row, Status and Type included. Only
        /// IdKey is regenerated, so keys stay unique. With no current row nothing happens.
        /// </summary>
        private void cmg_AddRowCopy(Object sender, EventArgs e)
        {
            SDataSet.ConfigsRow olcRow = this.cmg.Grid.TrenutnaVrstica() as SDataSet.ConfigsRow;
            if (olcRow == null)
            {
                return;
            }
            SDataSet.ConfigsRow novRow = Session.DsMain.Configs.NewConfigsRow();
            novRow.ItemArray = olcRow.ItemArray;
            novRow.IdKey = Session.DsMain.GetConfigsIdKey();
            Session.DsMain.Configs.AddConfigsRow(novRow);
            this.cmg.Grid.SetLastCurrent();
        }

        /// <summary>
        /// Clipboard lines are read from 1 up to the count the grid reports. Each line becomes a
        /// new row with Status 0 and a fresh key, and any Status or IdKey columns in the clipboard
        /// are ignored. Blank cells keep the defaults from NewConfigsRow. Other cells are assigned
        /// as trimmed strings, which the DataRow converts to the column type. An unknown header or
        /// a value that fails to convert stops the paste. Rows already added stay in the table, and
        /// the status update is skipped.
        /// </summary>
        private void cmg_GetFromClipboard(Object sender, EventArgs e)
        {
            try
            {
                String[] tglav = this.cmg.GetClipboardHeaders();
                for (Int32 i = 1; i <= this.cmg.GetClipboardLinesNumber(); ++i)
                {
                    SDataSet.ConfigsRow novRow = Session.DsMain.Configs.NewConfigsRow();
                    novRow.Status = 0;
                    novRow.IdKey = Session.DsMain.GetConfigsIdKey();
                    String[] vrstavr = this.cmg.GetClipboardLineItems(i);
                    for (Int32 j = 0; j < tglav.Length; ++j)
                    {
                        if ((tglav[j] == "Status") || (tglav[j] == "IdKey"))
                        {
                            continue;
                        }
                        if (vrstavr[j].Trim() != string.Empty)
                        {
                            novRow[tglav[j]] = vrstavr[j].Trim();
                        }
                    }
                    Session.DsMain.Configs.AddConfigsRow(novRow);
                }
                UpdateDataStatus();
            }
            catch (Exception exc)
            {
                MessageBox.Show("Error during retrieving data from clipboard." + Environment.NewLine + exc.Message, "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Opens the detail form matching the current row's type. At most one form of each type is
        /// open at a time, and a second click while it is open does nothing. A type other than
        /// Solid, Shell or Lattice opens nothing. Each form gets this window's bounds and the row,
        /// and its requests come back through cfgDataFrm_RequestAction.
        /// </summary>
        private void btnCfgData_Click(Object sender, EventArgs e)
        {
            SDataSet.ConfigsRow rw = this.cmg.Grid.TrenutnaVrstica() as SDataSet.ConfigsRow;
            if (rw == null)
            {
                return;
            }
            if (rw.Type == SDataSetEx.CfgTypes.Solid.ToString())
            {
                if (!OptCfgSolidFrm.IsNull)
                {
                    return;
                }

                this.solidDataFrm = new OptCfgSolidFrm();

                this.solidDataFrm.IniSettings(this.Bounds);
                this.solidDataFrm.PushDataRow(rw);

                this.solidDataFrm.RequestAction += new EventHandler<TEventArgs>(this.cfgDataFrm_RequestAction);

                this.solidDataFrm.Show(this);
            }
            else if (rw.Type == SDataSetEx.CfgTypes.Shell.ToString())
            {
                if (!OptCfgShellFrm.IsNull)
                {
                    return;
                }

                this.shellDataFrm = new OptCfgShellFrm();

                this.shellDataFrm.IniSettings(this.Bounds);
                this.shellDataFrm.PushDataRow(rw);

                this.shellDataFrm.RequestAction += new EventHandler<TEventArgs>(this.cfgDataFrm_RequestAction);

                this.shellDataFrm.Show(this);
            }
            else if (rw.Type == SDataSetEx.CfgTypes.Lattice.ToString())
            {
                if (!OptCfgLatFrm.IsNull)
                {
                    return;
                }

                this.latticeDataFrm = new OptCfgLatFrm();

                this.latticeDataFrm.IniSettings(this.Bounds);
                this.latticeDataFrm.PushDataRow(rw);

                this.latticeDataFrm.RequestAction += new EventHandler<TEventArgs>(this.cfgDataFrm_RequestAction);

                this.latticeDataFrm.Show(this);
            }
        }

        /// <summary>
        /// The checks run in a fixed order and the first match wins. UpdateNeeded recomputes
        /// statuses and resets the status without a redraw. UpdateDrawNeeded recomputes and
        /// redraws. Command starts the tool chain. Region and coordinate-system edit requests are
        /// passed on to this form's own subscribers as new events.
        /// </summary>
        private void cfgDataFrm_RequestAction(Object sender, TEventArgs e)
        {
            if (e.IsUpdateNeeded())
            {
                UpdateDataStatus();
                NastaviStatus(ToolStatus.Ready);
                return;
            }
            if (e.IsUpdateDrawNeeded())
            {
                UpdateDataStatus();
                TryDrawObject();
                return;
            }
            if (e.IsCommand())
            {
                ShowCurrentConfigurator();
                return;
            }
            if (e.IsEditVReg())
            {
                OnRequestAction(TEventArgs.EditVReg());
                return;
            }
            if (e.IsEditSReg())
            {
                OnRequestAction(TEventArgs.EditSReg());
                return;
            }
            if (e.IsEditCSys())
            {
                OnRequestAction(TEventArgs.EditCSys());
                return;
            }
        }

        /// <summary>
        /// Edits the single ConfigsCmnRec instead of a grid row. It has no RequestAction
        /// subscription, so its effect on tool runs comes through
        /// OptCfgComFrm.BcFixedStatusChanged, which ShowCurrentConfigurator reads.
        /// </summary>
        private void btnCmnData_Click(Object sender, EventArgs e)
        {
            if (!OptCfgComFrm.IsNull)
            {
                return;
            }

            this.cmnDataFrm = new OptCfgComFrm();

            this.cmnDataFrm.IniSettings(this.Bounds);
            this.cmnDataFrm.PushDataRow(Session.DsMain.ConfigsCmnRec);

            this.cmnDataFrm.Show(this);
        }

        private void btnDsgAna_Click(Object sender, EventArgs e)
        {
            OnRequestAction(TEventArgs.DesignAna());
        }

        #endregion



        #region Metode - zagon zunanjih procesov

        /// <summary>
        /// Runs up to three tools in order: pt_spp when required, pt_sppcfg with the current row's
        /// key, then pt_sppg with -cfg and -ini. Each step initializes PrcMng, writes its command
        /// file, awaits the run, logs the tool's records and throws any returned error. A throw
        /// skips the rest and leaves the pt_spp flags set. The method is async void, so every
        /// exception must be caught inside.
        /// </summary>
        private async void ShowCurrentConfigurator()
        {
            SDataSet.ConfigsRow rw = this.cmg.Grid.TrenutnaVrstica() as SDataSet.ConfigsRow;
            if (rw == null)
            {
                return;
            }
            // Rows whose status marks an edit error are rejected before any tool starts.
            if (Session.DsDataStatusEditError(rw.Status))
            {
                NastaviStatus(ToolStatus.BadData);
                return;
            }

            PrcMng.ClearFlags();
            try
            {
                // Running disables OK, Cancel and the work panel, so the dialog cannot be closed
                // or started again while the awaits run on the UI thread.
                NastaviStatus(ToolStatus.Running);

                Exception lError;
                if ((this.flagSppToolHasToRun) || (OptCfgComFrm.BcFixedStatusChanged))
                {
                    PrcMng.Initialize("pt_spp", true);

                    PrcMng.AddArgument(this.modelDirectory);
                    PrcMng.WriteCmdListToFile(Session.DsMain.SppToolCmd());

                    lError = await PrcMng.RunToolAsync();
                    Logger.AddRecords(PrcMng.ToolLoggerRecords);
                    if (lError != null)
                    {
                        throw lError;
                    }

                    // Cleared only after pt_spp succeeds, so a failed or aborted pre-step runs
                    // again next time.
                    this.flagSppToolHasToRun = false;
                    OptCfgComFrm.BcFixedStatusChanged = false;
                }

                PrcMng.Initialize("pt_sppcfg", true);
                PrcMng.AddArgument(this.modelDirectory);
                {
                    PrcMng.WriteCmdListToFile(Session.DsMain.SppCfgToolCmd(rw.IdKey));
                }
                lError = await PrcMng.RunToolAsync();
                Logger.AddRecords(PrcMng.ToolLoggerRecords);
                if (lError != null)
                {
                    throw lError;
                }

                PrcMng.Initialize("pt_sppg");
                PrcMng.AddArgument(this.modelDirectory);
                PrcMng.AddArgument("-cfg");
                PrcMng.AddArgument("-ini");
                PrcMng.WriteCmdListToFile();

                lError = await PrcMng.RunToolAsync();
                Logger.AddRecords(PrcMng.ToolLoggerRecords);
                if (lError != null)
                {
                    throw lError;
                }

                // The owner is told to show the result for this row only after all three tools
                // succeed.
                OnRequestAction(TEventArgs.Command(rw));
                NastaviStatus(ToolStatus.Ready);
            }
            catch (ExceptionAbort exc)
            {
                NastaviStatus(ToolStatus.Warning);
                Logger.AddWarRecord(exc.AbortMessage);
                Logger.AddInfoRecord("Design configuring process was aborted.");
            }
            catch (Exception exc)
            {
                NastaviStatus(ToolStatus.Error);
                Logger.AddErrRecord(exc);
                Logger.AddInfoRecord("Design configuring process failed.");
            }
        }

        /// <summary>
        /// Does nothing before load has finished or after Ustavitev. It asks the owner to draw the
        /// current row, which may be null. A successful request resets the status to Ready,
        /// replacing any earlier Warning, Error or BadData message. A failure in a handler is
        /// logged and shown as Error. Focus returns to the grid in every case.
        /// </summary>
        private void TryDrawObject()
        {
            if (OptCfgFrm.toolStatus == ToolStatus.Null)
            {
                return;
            }

            SDataSet.ConfigsRow crw = this.cmg.Grid.TrenutnaVrstica() as SDataSet.ConfigsRow;
            try
            {
                OnRequestAction(TEventArgs.UpdateDrawNeeded(crw));
                NastaviStatus(ToolStatus.Ready);
            }
            catch (Exception lError)
            {
                Logger.AddErrRecord(lError);
                NastaviStatus(ToolStatus.Error);
            }
            finally
            {
                this.cmg.Grid.Focus();
            }
        }

        #endregion



        private Boolean IsEditNeeded(SDataSet.ConfigsRow rw)
        {
            return Session.DsDataStatusEditError(rw.Status);
        }

        /// <summary>
        /// Deleted rows are skipped because reading fields of a deleted DataRow throws. Returns
        /// true on the first live row whose status marks an edit error, and false for an empty
        /// table.
        /// </summary>
        private Boolean IsEditNeeded()
        {
            foreach (SDataSet.ConfigsRow rw in Session.DsMain.Configs)
            {
                if (rw.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                if (Session.DsDataStatusEditError(rw.Status))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
