/*
 * Edits the session's table of technological constraint rows, together with two run-wide settings:
 * enforcement on lower limits and an intensity value. The static toolStatus and toolFormInstance
 * are set when the form loads and cleared by Ustavitev, and the static helpers and IsNull act on
 * them. On load, Session.DsShrani is called and the grid is bound to Session.DsMain.TecCon. Grid
 * selection then drives the type combobox, the data button and any open OptTConDataFrm, and
 * drawing or editing requests are passed to the owner through RequestAction. OK checks row
 * statuses and calls Session.DsShrani, while Cancel asks before calling Session.DsZavrniSpremembe.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TorsaNor.Ds;
using TorsaNor.Sys;
using TorsaNor.Tools.ZenroNia;
using TorsaNor.Uti;

namespace TorsaNor.Tools
{
    // Public :

    public partial class OptTConFrm : Form
    {
        /// <summary>
        /// True before the first load and again after Ustavitev has reset the status, so callers
        /// can tell whether a live tool form exists.
        /// </summary>
        public static bool IsNull
        {
            get { return toolStatus == ToolStatus.Null; }
        }
        /// <summary>
        /// Does nothing while no form is live; otherwise moving the form fires
        /// thisForm_LocationChanged, which stores (0, 0) when the window is in Normal state.
        /// </summary>
        public static void MoveToOrigin()
        {
            if (toolStatus == ToolStatus.Null) return;
            if (toolFormInstance == null) return;

            toolFormInstance.Location = new Point(0, 0);
        }
        /// <summary>
        /// A maximized window counts as not minimized, so it gets minimized, and the next toggle
        /// restores it to Normal rather than Maximized.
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

        public event EventHandler<TEventArgs> RequestAction;
        protected virtual void OnRequestAction(TEventArgs e)
        {
            // The delegate is copied to a local first, so a handler removed between the null check
            // and the call cannot cause a null invocation.
            EventHandler<TEventArgs> handler = RequestAction;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        // Constructors :

        public OptTConFrm()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it overwrites the texts the designer has
            // just set.
            LocalizeComponent();

            // The rest of the setup waits for Load, so the static state and event wiring only
            // happen once the form is actually shown.
            this.Load += (s, ev) => thisForm_Load(s, ev);
        }

        private void thisForm_Load(object sender, EventArgs e)
        {
            toolFormInstance = this;

            // Window position

            Point pos = Config.ToolWindowPosition(toolName);
            // The location is set before LocationChanged is subscribed, so this initial placement
            // is not written back to Config.
            this.Location = Sistem.TotalScreenWinLocation(pos.X, pos.Y, this.Width, this.Height);

            this.FormClosing += (s, ev) => thisForm_FormClosing(s, ev);
            this.FormClosed += (s, ev) => thisForm_FormClosed(s, ev);
            this.LocationChanged += (s, ev) => thisForm_LocationChanged(s, ev);

            OnLoadSettings();            
        }
        private void thisForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close without DialogResult OK, such as the title bar button, is cancelled and
            // routed through the Cancel logic. If that logic returns early (while Running, or when
            // the user declines the prompt), the form stays open.
            if (this.DialogResult != DialogResult.OK)
            {
                e.Cancel = true;
                btnCancel_Click(this, EventArgs.Empty);
            }
        }
        private void thisForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            GC.Collect();
        }

        private void thisForm_LocationChanged(object sender, EventArgs e)
        {
            // Only Normal-state positions are stored, so minimized or maximized coordinates never
            // overwrite the saved position.
            if (this.WindowState == FormWindowState.Normal)
            {
                Config.SetToolWindowPosition(toolName, Location.X, Location.Y);
            }
        }

        // Private :

        private enum ToolStatus
        { 
            /// <summary>
            /// Only Null means no active tool; Running and Aborting disable pnlWork in
            /// NastaviStatus.
            /// </summary>
            Null = 0,
            Ready,
            Running,
            Warning,
            Error,
            Finished,
            Aborting,
            BadData,
        };

        /// <summary>
        /// Created in btnData_Click. Whether a data form is open is checked through
        /// OptTConDataFrm.IsNull, not through this field.
        /// </summary>
        private OptTConDataFrm dataFrm;
        /// <summary>
        /// Static, so the value is shared by every instance of this form.
        /// </summary>
        private static ToolStatus toolStatus = ToolStatus.Null;
        private static Form toolFormInstance = null;
        private string modelDirectory;
        /// <summary>
        /// Key used both for the stored window position and for the help form.
        /// </summary>
        private static string toolName = "OptTConFrm";

        private void LocalizeComponent()
        {
            // Index 1 selects Japanese texts; any other value keeps the English texts from
            // InitializeComponent.
            if (Config.UiLocalizationIndex == 1) LocalizeComponentJp();
        }

        private void OnLoadSettings()
        {
            // Status is recomputed before the grid is bound, so the Status column starts out
            // current.
            UpdateDataStatus();
            Session.DsShrani();
            modelDirectory = Session.SessionDirectory;

            // Data grid initialization :

            cmg.ShowCommands(true, true, true, false, true, false, true, true);
            cmg.AddNewRow += cmg_AddNewRow;
            cmg.AddRowCopy += cmg_AddRowCopy;
            cmg.GetFromClipboard += cmg_GetFromClipboard;

            // Columns are declared before AttachDataTable. Type through Period are read-only in
            // the grid, and Type changes only through cbcType.
            cmg.Grid.DodajImageStolpec("Status");
            cmg.Grid.DodajKeyStolpec("IdKey");
            cmg.Grid.DodajTxtStolpec("Name");
            cmg.Grid.DodajTxtStolpec("Notes");
            cmg.Grid.DodajTxtStolpecRO("Type");
            cmg.Grid.DodajTxtStolpecRO("VReg");
            cmg.Grid.DodajTxtStolpecRO("CSys");
            cmg.Grid.DodajTxtStolpecRO("DirVec");
            cmg.Grid.DodajFltStolpecN1RO("DraftAng");
            cmg.Grid.DodajFltStolpecG4RO("Period");
            
            cmg.AttachDataTable(Session.DsMain.TecCon, false);

            // Constraint type initialization :
            cbcType.ItemsAddEnum(typeof(SDataSetEx.TConTypes));
            cbcType.HaveNewValue += cbcType_HaveNewValue;

            // Separate controls for constraint enforcement :
            chbEnforceTCs.Checked = Session.DsMain.RunCmnRec.RuTcOnTPLow;

            // Constraint selection intensity
            spIntensity.LowLimit = -1;
            // The spinner runs from -1 to +1 in steps of 0.05, e.g. 0.30 steps up to 0.35.
            spIntensity.UppLimit = +1;
            spIntensity.Increment = 0.05M;
            // Both stored values are loaded before their change handlers are attached below, so
            // loading them does not write them back into RunCmnRec.
            spIntensity.ValueFlt = Session.DsMain.RunCmnRec.OpTcIntensity;

            PosodobiStanje();

            // Events handling :

            cmg.Grid.SelectionChanged += dgvMain_SelectionChanged;

            chbEnforceTCs.CheckedChanged += chbEnforceTCs_CheckedChanged;
            spIntensity.ValueChanged += spIntensity_ValueChanged;            

            // Ready must be set before TryDrawObject, which returns at once while the status is
            // still Null.
            NastaviStatus(ToolStatus.Ready);
            TryDrawObject();
        }

        /// <summary>
        /// Syncs the controls with the grid's current row. With no current row the combobox is
        /// cleared and the type controls are disabled. An open data form receives the row even when
        /// it is null.
        /// </summary>
        private void PosodobiStanje()
        {
            SDataSet.TecConRow rw = cmg.Grid.TrenutnaVrstica() as SDataSet.TecConRow;
            bool isRowCurrent = rw != null;

            if (!OptTConDataFrm.IsNull)
            {                        
                dataFrm.PushDataRow(rw);
            }

            // Constraint type combobox :

            bool isTypeSet = false;

            if (isRowCurrent)
            {
                cbcType.SetItem(rw.Type);
                // An empty Type counts as unset, which keeps btnData disabled for that row.
                isTypeSet = (rw.Type != string.Empty);
            }
            else
            {
                cbcType.SetItemNull();
            }

            // General enable/disable

            labCType.Enabled = isRowCurrent;
            cbcType.Enabled = isRowCurrent;

            btnData.Enabled = (isTypeSet);
        }
        private void dgvMain_SelectionChanged(object sender, EventArgs e)
        {
            PosodobiStanje();
            TryDrawObject();
        }

        private void cbcType_HaveNewValue(object sender, EventArgs e)
        {
            SDataSet.TecConRow rw = cmg.Grid.TrenutnaVrstica() as SDataSet.TecConRow;

            // Without a current row the chosen type has nowhere to go, so it is ignored.
            if (rw == null) return;

            rw.Type = cbcType.GetItem();

            UpdateDataStatus();
            // Status is rechecked after the type change, then PosodobiStanje enables btnData if
            // the new type is not empty.
            PosodobiStanje();
        }

        private void spIntensity_ValueChanged(object sender, EventArgs e)
        {
            // Written immediately on every change, not deferred to OK.
            Session.DsMain.RunCmnRec.OpTcIntensity = spIntensity.ValueFlt;
        }

        private void chbEnforceTCs_CheckedChanged(object sender, EventArgs e)
        {
            Session.DsMain.RunCmnRec.RuTcOnTPLow = chbEnforceTCs.Checked;
        }

        /// <summary>
        /// Clears the static state, so IsNull becomes true and TryDrawObject stops drawing, then
        /// detaches the grid from its data source. OK and Cancel both call it before touching the
        /// session.
        /// </summary>
        private void Ustavitev()
        {
            toolStatus = ToolStatus.Null;
            toolFormInstance = null;

            cmg.Grid.OdstraniDataSource();
        }

        /// <summary>
        /// Null matches no branch, so the cursor and status bar keep their previous look; only
        /// pnlWork's enabled state is updated then.
        /// </summary>
        private void NastaviStatus(ToolStatus status)
        {
            toolStatus = status;

            if (toolStatus == ToolStatus.Ready)
            {
                this.Cursor = Cursors.Default;
                labelSign.Image = labelSign.Image = Properties.Resources.StatusToolReady;
                labelMessage.Text = "Ready";
            }
            else if (toolStatus == ToolStatus.Running)
            {
                this.Cursor = Cursors.AppStarting;
                labelSign.Image = labelSign.Image = Properties.Resources.StatusToolRunning;
                labelMessage.Text = "Running ...";
            }
            else if (toolStatus == ToolStatus.Warning)
            {
                this.Cursor = Cursors.Default;
                labelSign.Image = labelSign.Image = Properties.Resources.StatusToolWarning;
                labelMessage.Text = "Warnings were raised. See the logger for details.";
            }
            else if (toolStatus == ToolStatus.Error)
            {
                this.Cursor = Cursors.Default;
                labelSign.Image = labelSign.Image = Properties.Resources.StatusToolError;
                labelMessage.Text = "Errors were encountered. See the logger for details.";
            }
            else if (toolStatus == ToolStatus.Finished)
            {
                this.Cursor = Cursors.Default;
                labelSign.Image = labelSign.Image = Properties.Resources.StatusToolSuccess;
                labelMessage.Text = "Success";
            }
            else if (toolStatus == ToolStatus.Aborting)
            {
                this.Cursor = Cursors.AppStarting;
                labelSign.Image = labelSign.Image = Properties.Resources.StatusToolPendingQuit;
                labelMessage.Text = "Abort request pending ...";
            }
            else if (toolStatus == ToolStatus.BadData)
            {
                this.Cursor = Cursors.Default;
                labelSign.Image = labelSign.Image = Properties.Resources.StatusToolWarning;
                labelMessage.Text = "Current data can not be processed. Correction is needed.";
            }

            bool isWorking = (toolStatus == ToolStatus.Running ||
                              toolStatus == ToolStatus.Aborting);

            pnlWork.Enabled = (!isWorking);
        }

        private void UpdateDataStatus()
        {
            Session.DsMain.PreveriStatusTecCon();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Shown without blocking and owned by this form, keyed by toolName.
            DDlgViewFrm Obrazec = new DDlgViewFrm(toolName);
            Obrazec.Show(this);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Ignored while Running; thisForm_FormClosing then keeps the form open too.
            if (toolStatus == ToolStatus.Running) return;

            // The confirmation appears only when the session reports changes; otherwise the cancel
            // goes through silently.
            if (Session.DsImaSpremembe())
            {
                DialogResult result = MessageBox.Show("This will cancel all changes made within this dialog." + Environment.NewLine +
                                                      "Click OK to continue.", "RalnoVio",
                                                                              MessageBoxButtons.OKCancel,
                                                                              MessageBoxIcon.Warning);
                if (result == DialogResult.Cancel) return;
            }

            Ustavitev();

            // Session :

            Session.DsZavrniSpremembe();

            // Window :

            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Data error check :

            if (IsEditNeeded())
            {
                DialogResult result =
                    MessageBox.Show("Data editing is still needed." + Environment.NewLine +
                                    "Click OK to exit anyway.", "RalnoVio", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

                // Declining keeps the dialog open and shows the BadData message; accepting exits
                // despite the errors.
                if (result == DialogResult.Cancel)
                {                    
                    NastaviStatus(ToolStatus.BadData);
                    return;
                }
            }

            // Clear Mxr on global session level :
            Session.ClearMxr();

            Ustavitev();

            // Session (application)                        
            Session.DsShrani();
            Session.UpdateDsProperties();

            // Window :

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        // Command grid events handling :
        private void cmg_AddNewRow(object sender, EventArgs e)
        {
            // New rows get Status 1, a fresh IdKey and "WCS" as CSys; the other columns keep the
            // table defaults.
            SDataSet.TecConRow nw = Session.DsMain.TecCon.NewTecConRow();

            nw.Status = 1;
            nw.IdKey = Session.DsMain.GetTecConIdKey();
            nw.CSys = "WCS";

            Session.DsMain.TecCon.AddTecConRow(nw);
            cmg.Grid.SetLastCurrent();
        }
        private void cmg_AddRowCopy(object sender, EventArgs e)
        {
            SDataSet.TecConRow cp = cmg.Grid.TrenutnaVrstica() as SDataSet.TecConRow;
            if (cp == null) return;

            SDataSet.TecConRow nw = Session.DsMain.TecCon.NewTecConRow();
            // ItemArray copies every value, IdKey included, so the key is replaced right after to
            // give the copy its own IdKey.
            nw.ItemArray = cp.ItemArray;
            nw.IdKey = Session.DsMain.GetTecConIdKey();

            Session.DsMain.TecCon.AddTecConRow(nw);
            cmg.Grid.SetLastCurrent();
        }
        /// <summary>
        /// Each clipboard line becomes one new row with Status 0 and a fresh IdKey. Values go into
        /// the column named by the header in the same position. For example, headers "Name, Notes"
        /// with line "A, " set Name to "A" and leave Notes at its default. Clipboard Status and
        /// IdKey values and blank cells are skipped. A value that cannot be set, or a line shorter
        /// than the header row, throws into the catch below; rows added before that point stay in
        /// the table.
        /// </summary>
        private void cmg_GetFromClipboard(object sender, EventArgs e)
        {
            try
            {
                string[] columnHeaders = cmg.GetClipboardHeaders();

                // Lines are numbered from 1 up to and including the line count.
                for (int myLine = 1; myLine <= cmg.GetClipboardLinesNumber(); myLine++)
                {
                    // In Each line create row to be inserted into data table :

                    SDataSet.TecConRow nw = Session.DsMain.TecCon.NewTecConRow();

                    nw.Status = 0;
                    nw.IdKey = Session.DsMain.GetTecConIdKey();

                    string[] lineItems = cmg.GetClipboardLineItems(myLine);

                    for (int iCol = 0; iCol < columnHeaders.Length; iCol++)
                    {
                        if (columnHeaders[iCol] == "Status" ||
                            columnHeaders[iCol] == "IdKey"  ||
                            lineItems[iCol].Trim() == string.Empty) continue;

                        // Set only known (non-trivial) columns :

                        nw[columnHeaders[iCol]] = lineItems[iCol].Trim();
                    }

                    // Finally :
                    Session.DsMain.TecCon.AddTecConRow(nw);
                }

                UpdateDataStatus();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error during retrieving data from clipboard." + Environment.NewLine + ex.Message,
                    "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnData_Click(object sender, EventArgs e)
        {
            // Only one data form may be open at a time; a second click does nothing.
            if (!OptTConDataFrm.IsNull) return;

            // Current row must be valid :

            SDataSet.TecConRow rw = cmg.Grid.TrenutnaVrstica() as SDataSet.TecConRow;
            if (rw == null) return;

            dataFrm = new OptTConDataFrm();
            // The data form receives this form's bounds.
            dataFrm.IniSettings(this.Bounds);
            dataFrm.PushDataRow(rw);
            dataFrm.RequestAction += (s, ev) => dataFrm_RequestAction(s, ev);
            dataFrm.Show(this);
        }

        private void dataFrm_RequestAction(object sender, TEventArgs e)
        {
            // The update check is independent of the branches below, so one event can both refresh
            // the status and request a draw.
            if (e.IsUpdateNeeded())
            {
                UpdateDataStatus();
                NastaviStatus(ToolStatus.Ready);
            }

            // A draw request takes precedence: when it is set, edit requests in the same event are
            // not forwarded to the owner.
            if (e.IsUpdateDrawNeeded())
            {
                UpdateDataStatus();
                TryDrawObject();
            }
            else if (e.IsEditVReg())
            {
                OnRequestAction(TEventArgs.EditVReg());
            }
            else if (e.IsEditSReg())
            {
                OnRequestAction(TEventArgs.EditSReg());
            }
            else if (e.IsEditCSys())
            {
                OnRequestAction(TEventArgs.EditCSys());
            }
        }

        /// <summary>
        /// Asks the owner to draw the current row, which may be null. Exceptions from the handlers
        /// are logged and shown as Error, and focus returns to the grid either way.
        /// </summary>
        private void TryDrawObject()
        {
            if (toolStatus == ToolStatus.Null) return;

            SDataSet.TecConRow rw = cmg.Grid.TrenutnaVrstica() as SDataSet.TecConRow;

            try
            {
                OnRequestAction(TEventArgs.UpdateDrawNeeded(rw));

                NastaviStatus(ToolStatus.Ready);
            }
            catch (Exception ex)
            {
                Logger.AddErrRecord(ex);
                NastaviStatus(ToolStatus.Error);
            }
            finally
            {
                cmg.Grid.Focus();
            }
        }

        private bool IsEditNeeded(SDataSet.TecConRow rw)
        {
            return (Session.DsDataStatusEditError(rw.Status));
        }
        private bool IsEditNeeded()
        {
            foreach (SDataSet.TecConRow rw in Session.DsMain.TecCon)
            {
                // Deleted rows are skipped because reading a field of a deleted DataRow throws.
                if (rw.RowState != System.Data.DataRowState.Deleted &&
                    Session.DsDataStatusEditError(rw.Status)) return true;
            }

            return false;
        }
    }
}
