/*
 * Edits the optimization load cases in Session.DsMain.LCases. Each case is built from imported
 * load cases in Session.DsMain.LCasesImp, which the upper grid shows read-only. Selecting an
 * imported case, or toggling either check box, raises RequestAction with an UpdateDrawNeeded
 * request so a subscriber can redraw. Selecting rows in the optimization grid keeps the analysis
 * type combo in step with them. A static status and a static form reference let the static members
 * reach the open form; Load sets the reference and Ustavitev clears both. OnLoadSettings saves the
 * dataset before editing starts. Cancel later discards changes with DsZavrniSpremembe, while OK
 * saves them with DsShrani.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using TorsaNor.Sys;
using TorsaNor.Ds;
using TorsaNor.Gr;
using TorsaNor.Uti;
using TorsaNor.Tools.ZenroNia;

using static TorsaNor.Ds.SDataSetEx;
using static TorsaNor.Ds.SDataSetEx.AnalysisTypes;

namespace TorsaNor.Tools
{
    public partial class FeaLCaseFrm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Sets the status strip icon and message in NastaviStatus, and whether pnlWork is enabled;
        /// Null means no form is active.
        /// </summary>
        private enum ToolStatus : int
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
        /// Static, so it is shared by every instance. It stays Null until OnLoadSettings calls
        /// NastaviStatus(Ready), and Ustavitev sets it back to Null.
        /// </summary>
        private static ToolStatus toolStatus = ToolStatus.Null;
        public static bool IsNull
        {
            get { return toolStatus == ToolStatus.Null; }
        }

        /// <summary>
        /// Does nothing unless the status is non-Null and a form reference is stored.
        /// </summary>
        public static void MoveToOrigin()
        {
            if (toolStatus == ToolStatus.Null) return;

            if (toolFormInstance == null) return;

            toolFormInstance.Location = new Point(0, 0);
        }

        /// <summary>
        /// Restores a minimized form to Normal and minimizes it in any other state, maximized
        /// included.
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

        /// <summary>
        /// Copying the delegate to a local first means a handler that unsubscribes between the null
        /// check and the call cannot cause a null invocation.
        /// </summary>
        protected virtual void OnRequestAction(TEventArgs e)
        {
            EventHandler<TEventArgs> raiseEvent = RequestAction;
            if (raiseEvent != null) raiseEvent(this, e);
        }

        private string modelDirectory;
        /// <summary>
        /// Set in thisForm_Load and cleared in Ustavitev; the static members act on this reference.
        /// </summary>
        private static System.Windows.Forms.Form toolFormInstance = null;
        private static string toolName = "FeaLCaseFrm";
        private static char[] FieldSeparators = new char[] { '\t' };
        /// <summary>
        /// Set by the add, copy, delete and suppress row handlers; btnOK_Click reads it to choose
        /// which results to clear.
        /// </summary>
        private bool FeaLCasesHaveChanged;

        /// <summary>
        /// Localization runs after InitializeComponent so it overwrites the designer texts; all
        /// other wiring is deferred to the Load handler.
        /// </summary>
        public FeaLCaseFrm()
        {
            InitializeComponent();
            LocalizeComponent();

            Load += thisForm_Load;
        }
        private void thisForm_Load(object sender, EventArgs e)
        {
            toolFormInstance = this;

            // Restores the last saved window position; Sistem.TotalScreenWinLocation turns it into
            // the location actually used, given the form size.
            Point p = Config.ToolWindowPosition(toolName);
            this.Location = Sistem.TotalScreenWinLocation(p.X, p.Y, Width, Height);

            FormClosing += thisForm_FormClosing;
            FormClosed += thisForm_FormClosed;
            this.LocationChanged += thisForm_LocationChanged;

            OnLoadSettings();
        }
        /// <summary>
        /// Any close whose DialogResult is not OK, such as the title bar close button, is cancelled
        /// and routed through btnCancel_Click. That method sets OK and closes again only if the
        /// user confirms, so the second pass gets through this check. While the status is Running,
        /// the form stays open.
        /// </summary>
        private void thisForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != System.Windows.Forms.DialogResult.OK)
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
            // The position is saved only in the Normal state, so minimized or maximized positions
            // are never stored.
            if (WindowState == FormWindowState.Normal)
            {
                Config.SetToolWindowPosition(toolName, Location.X, Location.Y);
            }
        }

        private void LocalizeComponent()
        {
            // Index 1 selects Japanese; any other index keeps the English texts set by the
            // designer.
            if (Config.UiLocalizationIndex == 1) LocalizeComponentJp(); // else by default
        }

        private void OnLoadSettings()
        {
            UpdateDataStatus();

            // Runs before this dialog makes any edit; btnCancel_Click later checks DsImaSpremembe
            // and calls DsZavrniSpremembe against this saved state.
            Session.DsShrani();

            modelDirectory = Session.SessionDirectory;

            cmg.ShowCommands(true,  // Add new row command
                             true,  // Add copy command
                             true,  // Suppress row command - only once
                             false, // Remove suppress command
                             true,  // Delete command
                             true,  // Delete all command
                             true,  // Clear copy command
                             true); // Get from clipboard

            // event handlers
            cmg.AddNewRow += CmgAddNewRow;
            cmg.AddRowCopy += CmgAddRowCopy;
            cmg.SuppressRow += CmgSuppressRow;
            cmg.DeleteRow += CmgDeleteRow;
            cmg.GetFromClipboard += CmgGetFromClipboard;

            // Original imported load grid
            dgvImpLc.DodajImageStolpec            ("Status");
            dgvImpLc.DodajKeyStolpecC              ("Id");
            dgvImpLc.DodajTxtStolpec                ("Name");
            dgvImpLc.DodajTxtStolpec               ("Notes");

            dgvImpLc.Nastavi(Session.DsMain.LCasesImp, false, false);

            // Optimization load cases grid

            cmg.Grid.DodajImageStolpec             ("Status");
            cmg.Grid.DodajKeyStolpec                ("IdKey");
            cmg.Grid.DodajTxtStolpecF              ("Name");
            cmg.Grid.DodajTxtStolpec               ("Notes");
            // Read-only in the grid; the analysis type is changed only through cbcAnaTyp, which
            // writes to all selected rows.
            cmg.Grid.DodajTxtStolpecRO         ("AnaType");

            // Dynamically generated parts
            for (int k = 1; k <= 48; k++)
            {
                // Adds 48 column pairs; for k = 3, for example, this yields Id_3 and Fac_3. The
                // names must match LCases columns, such as Id_1 and Fac_1 set in CmgAddNewRow.
                string sfx = "_" + k.ToString();
                cmg.Grid.DodajTxtStolpecRight("Id" + sfx);
                cmg.Grid.DodajFltStolpecG4Left("Fac" + sfx);
            }

            // The columns are defined first, so the table is attached to an already configured
            // grid.
            cmg.AttachDataTable(Session.DsMain.LCases, true);

            cmg.Grid.CellEndEdit += dgvFeaLc_CellEndEdit;

            // loadcase type CB

            cbcAnaTyp.ItemsAddEnum(typeof(AnalysisTypes));
            cbcAnaTyp.HaveNewValue += cbcAnaTyp_HaveNewValue;

            // Syncs the combo with the initial selection before any selection-change handler is
            // attached.
            PosodobiStanje();

            dgvImpLc.SelectionChanged += dgvImpLc_SelectionChanged;
            cmg.Grid.SelectionChanged += dgvFeaLc_SelectionChanged;
            chbShowSupp.CheckedChanged += dgvImpLc_SelectionChanged;
            chbShowLoads.CheckedChanged += dgvImpLc_SelectionChanged;


            NastaviStatus(ToolStatus.Ready);
            // This must follow NastaviStatus(Ready), which always enables pnlWork. Here the panel
            // is disabled again when the model has no imported load cases.
            pnlWork.Enabled = Session.DsMain.LCasesImp.Count > 0;
            // Forces one redraw request for the initial imported-row selection and check box
            // states.
            dgvImpLc_SelectionChanged(null, EventArgs.Empty);
        }
        private void dgvFeaLc_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            UpdateDataStatus();
        }
        private void PosodobiStanje()
        {
            // When this returns an LCasesRow, the combo shows its AnaType. Any other result, null
            // included, fails the pattern test and clears the combo.
            object o = cmg.Grid.TrenutnaEdinaIzbranaVrstica();

            if (o is SDataSet.LCasesRow u) // pattern assignment
            {
                cbcAnaTyp.SetItem(   u.AnaType);
                return;
            }

            cbcAnaTyp.SetItemNull();
        }
        private void dgvImpLc_SelectionChanged(object sender, EventArgs e)
        {
            // Exceptions from RequestAction subscribers are caught and shown, so they do not
            // escape the selection or check box event.
            try
            {
                TEventArgs eva = EvArgs();

                OnRequestAction(eva);
            }
            catch (Exception ex)
            {
                MessageBox.Show("An error occured during draw operation. " + ex.Message,
                                "RalnoVio",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Error);
            }
        }
        private void dgvFeaLc_SelectionChanged(object sender, EventArgs e)
        {
            PosodobiStanje();
        }
        private void cbcAnaTyp_HaveNewValue(object sender, EventArgs e)
        {
            // The chosen value is written to every selected row, not only the current one.
            string val = cbcAnaTyp.GetItem();
            foreach (DataGridViewRow r in cmg.Grid.SelectedRows)
            {
                (((DataRowView)r.DataBoundItem).Row as SDataSet.LCasesRow).AnaType = val;
            }

            UpdateDataStatus();

            // Only a warning: the StaticEigenfreq value has already been applied when any material
            // has zero density.
            if (val == AnalysisTypes.StaticEigenfreq.ToString() && Session.DsMain.AnyZeroDensityMaterial())
            {
                MessageBox.Show("Materials with ZERO mass density are present. Eigenfrequency FEA may fail.",
                                "RalnoVio",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// After this, IsNull is true and MoveToOrigin and HideToggle do nothing. Both grids are
        /// detached from their tables before the dataset is saved or rolled back.
        /// </summary>
        private void Ustavitev()
        {
            toolStatus = ToolStatus.Null;
            toolFormInstance = null;
            cmg.Grid.OdstraniDataSource();
            dgvImpLc.OdstraniDataSource ();
        }
        /// <summary>
        /// Null changes neither icon nor message, but it still re-enables pnlWork. Only Running and
        /// Aborting disable the panel.
        /// </summary>
        private void NastaviStatus(ToolStatus status)
        {
            toolStatus = status;

            if (toolStatus == ToolStatus.Ready)
            {
                Cursor = Cursors.Default;
                labelSign.Image = TorsaNor.Tools.Properties.Resources.StatusToolReady;
                labelMessage.Text = "Ready";
            }
            else if (toolStatus == ToolStatus.Running)
            {
                Cursor = Cursors.AppStarting;
                labelSign.Image = TorsaNor.Tools.Properties.Resources.StatusToolRunning;
                labelMessage.Text = "Running ...";
            }
            else if (toolStatus == ToolStatus.Warning)
            {
                Cursor = Cursors.Default;
                labelSign.Image = TorsaNor.Tools.Properties.Resources.StatusToolWarning;
                labelMessage.Text = "Warnings were raised. See the logger for details.";
            }
            else if (toolStatus == ToolStatus.Error)
            {
                Cursor = Cursors.Default;
                labelSign.Image = TorsaNor.Tools.Properties.Resources.StatusToolError;
                labelMessage.Text = "Errors were encountered. See the logger for details.";
            }
            else if (toolStatus == ToolStatus.Finished)
            {
                Cursor = Cursors.Default;
                labelSign.Image = TorsaNor.Tools.Properties.Resources.StatusToolSuccess;
                labelMessage.Text = "Success";
            }
            else if (toolStatus == ToolStatus.Aborting)
            {
                Cursor = Cursors.AppStarting;
                labelSign.Image = TorsaNor.Tools.Properties.Resources.StatusToolPendingQuit;
                labelMessage.Text = "Abort request pending ...";
            }

            bool b = (toolStatus == ToolStatus.Running || toolStatus == ToolStatus.Aborting);
            pnlWork.Enabled = !b;
        }
        private void UpdateDataStatus()
        {
            // Rechecks the LCases statuses; called after cell edits, analysis type changes and
            // clipboard pastes.
            Session.DsMain.PreveriStatusLCases();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            DDlgViewFrm hv = new DDlgViewFrm(toolName);
            hv.Show(this);
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel is ignored while Running; the FormClosing handler then leaves the form open.
            if (toolStatus == ToolStatus.Running) return;

            // A confirmation is asked for only when the dataset reports changes; choosing Cancel
            // in the box keeps the dialog open.
            if (Session.DsImaSpremembe())
            {
                DialogResult n = MessageBox.Show("This will cancel all changes made within this dialog." + Environment.NewLine +
                                                 "Click OK to continue.",
                                                 "RalnoVio",
                                                  MessageBoxButtons.OKCancel,
                                                  MessageBoxIcon.Warning);

                if (n == DialogResult.Cancel) return;
            }

            Ustavitev();

            Session.DsZavrniSpremembe();
            // DialogResult is set to OK even when cancelling; that lets the FormClosing handler
            // allow the close.
            DialogResult = DialogResult.OK;
            Close();
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Added, copied, deleted or suppressed rows lead to ClearMxpqr; otherwise only
            // ClearMxr is called.
            if (FeaLCasesHaveChanged)
            {
                Session.ClearMxpqr(); // delete all old results
            }
            else
            {
                Session.ClearMxr();
            }

            Ustavitev();

            Session.DsShrani();
            Session.UpdateDsProperties();
            DialogResult = DialogResult.OK;
            Close();
        }
        private void CmgAddNewRow(object sender, EventArgs e)
        {
            FeaLCasesHaveChanged = true;

            // A new row gets Status 0, a fresh key and StaticLinear, and it references the current
            // imported case with factor 1. If imported case 5 is current, for example, Id_1 = 5
            // and Fac_1 = 1.
            SDataSet.LCasesRow r = Session.DsMain.LCases.NewLCasesRow();
            r.Status = 0;
            r.IdKey = Session.DsMain.GetLCasesIdKey();
            r.Name = string.Empty;
            r.AnaType = AnalysisTypes.StaticLinear.ToString();
            r.Id_1 = IzbranImpLcId();
            r.Fac_1 = 1;
            Session.DsMain.LCases.AddLCasesRow(r);
            // Moves the current row to the last row, which is the one just added.
            cmg.Grid.SetLastCurrent();
        }
        private void CmgAddRowCopy(object sender, EventArgs e)
        {
            FeaLCasesHaveChanged = true;

            foreach (DataRow r in cmg.Grid.SelectedRowsList())
            {
                SDataSet.LCasesRow x = Session.DsMain.LCases.NewLCasesRow();
                // ItemArray copies every column, IdKey included, so IdKey is replaced next; the
                // copy keeps Status, Name, AnaType and all Id_k and Fac_k values.
                x.ItemArray = r.ItemArray;
                x.IdKey = Session.DsMain.GetLCasesIdKey();
                Session.DsMain.LCases.AddLCasesRow(x);
            }
            cmg.Grid.SetLastCurrent();
        }
        private void CmgDeleteRow(object sender, EventArgs e)
        {
            FeaLCasesHaveChanged = true;
        }
        private void CmgSuppressRow(object sender, EventArgs e)
        {
            FeaLCasesHaveChanged = true;
        }
        private void CmgGetFromClipboard(object sender, EventArgs e)
        {
            try
            {
                string[] colNames = cmg.GetClipboardHeaders();

                // Lines are read from 1 to GetClipboardLinesNumber(), and each item is matched to
                // a column by the header at the same position.
                for (int linenum = 1; linenum <= cmg.GetClipboardLinesNumber(); linenum++)
                {
                    var r = Session.DsMain.LCases.NewLCasesRow();
                    r.Status = 0;
                    r.IdKey = Session.DsMain.GetLCasesIdKey();

                    string[] items = cmg.GetClipboardLineItems(linenum);

                    for (int f = 0; f < colNames.Length; f++)
                    {
                        // Status and IdKey from the clipboard are ignored and set fresh above;
                        // blank items leave the new row's defaults.
                        if (colNames[f] != "Status" && colNames[f] != "IdKey")
                        {
                            // An unknown header or an unconvertible value throws and is reported
                            // below. Rows added on earlier lines stay in the table, while the row
                            // that failed is not added.
                            if (items[f].Trim() != string.Empty) r[colNames[f]] = items[f].Trim();
                        }
                    }

                    Session.DsMain.LCases.AddLCasesRow(r);
                }

                UpdateDataStatus();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error during retrieving data from clipboard." + Environment.NewLine + ex.Message,
                                "RalnoVio",
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Warning);
            }
        }
        private TEventArgs EvArgs()
        {
            TEventArgs e = new TEventArgs(TEventArgs.RequestTypes.UpdateDrawNeeded);

            object o = dgvImpLc.TrenutnaVrstica();
            // CommandId is the current imported case Id, or 0 when no imported row is current.
            e.CommandId = (o is SDataSet.LCasesImpRow r) ? r.Id : 0;
            e.CommandCode = 0;

            // CommandCode holds bit flags: 1 shows supports and 2 shows loads, so both boxes
            // checked give 3.
            if (chbShowSupp.Checked) e.CommandCode += 1;
            if (chbShowLoads.Checked) e.CommandCode += 2;

            return e;
        }
        private int IzbranImpLcId()
        {
            object o = dgvImpLc.TrenutnaVrstica();
            if (o is SDataSet.LCasesImpRow r)
            {
                return r.Id;
            }

            // Falls back to Id 1 when no imported row is current.
            return 1;
        }
    }
}
