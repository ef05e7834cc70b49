/*
 * Implements a materials editor dialog that edits the Materials table of Session.DsMain in place
 * through a command grid and three combo boxes, then either saves the dataset and the Mxr
 * materials (OK) or rejects the changes (Cancel). Setup runs in a fixed order: the constructor
 * wires Load, and Load records the instance, restores the position, attaches the close and move
 * handlers and calls OnLoadSettings, which builds the grid columns, binds the table and subscribes
 * the combo events. toolStatus and toolFormInstance are static, so the static IsNull, MoveToOrigin
 * and HideToggle act on whichever instance last loaded. Selection and type edits send draw
 * requests through RequestAction, carrying a bit mask of the selected grid rows, and the region
 * and model type handlers keep the two types consistent on every selected row.
 */
namespace TorsaNor.Tools
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using TorsaNor.Sys;
    using TorsaNor.Ds;
    using TorsaNor.Uti;

    /// <summary>
    /// Provides the form for editing optimization materials.
    /// </summary>
    public class FeaMatFrm : Form
    {
        /// <summary>
        /// Request for action event.
        /// </summary>
        public event System.EventHandler<TEventArgs> RequestAction;
        /// <summary>
        /// Raises RequestAction only if something is subscribed; a subscriber's exception reaches
        /// the caller, which is why TryDrawObject wraps its call in try/catch.
        /// </summary>
        protected virtual void OnRequestAction(TEventArgs e) => this.RequestAction?.Invoke(this, e);

        private string modelDirectory;                               // Zadnja lokacija modelov v Session

        /// <summary>
        /// Shared by all instances: Null means no dialog is active, and TryDrawObject, MoveToOrigin
        /// and HideToggle do nothing while it is Null.
        /// </summary>
        private static ToolStatus toolStatus = ToolStatus.Null;      // Status orodja
        /// <summary>
        /// Set in thisForm_Load and cleared in Ustavitev; the static helpers check it as well as
        /// toolStatus.
        /// </summary>
        private static Form toolFormInstance = null;                 // Instanca forme
        private static readonly string toolName = "FeaMatFrm";       // Ime forme

        /// <summary>
        /// NastaviStatus maps each value to a cursor, a status icon and a message; Running and
        /// Aborting also disable the work panel.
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
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.StatusStrip statusStripMain;
        private System.Windows.Forms.ToolStripStatusLabel labelSign;
        private System.Windows.Forms.ToolStripStatusLabel labelMessage;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Label labRegTyp;
        private System.Windows.Forms.Label labModTyp;
        private ZenroNia.ComboBoxList cbcRegTyp;
        private ZenroNia.ComboBoxList cbcModTyp;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel pnlWork;
        private System.Windows.Forms.Panel pnlCmd;
        private System.Windows.Forms.Label labelCsys;
        private ZenroNia.ComboBoxVarList cbvCSys;
        private System.Windows.Forms.Button btnEditCSys;
        private ZenroNia.CmdGrid cmg;

        //
        // Dostopne funkcije
        //

        /// <summary>
        /// Returns true if dialog is closed.
        /// </summary>
        public static bool IsNull => toolStatus == ToolStatus.Null;

        /// <summary>
        /// Moves the dialog window position to origin.
        /// </summary>
        public static void MoveToOrigin()
        {
            // Both guards are needed because Ustavitev resets the status and the reference
            // together, but the reference is only set once Load has run.
            if (toolStatus == ToolStatus.Null) return;
            if (toolFormInstance is null) return;
            toolFormInstance.Location = new System.Drawing.Point(0, 0);
        }

        /// <summary>
        /// Toggles the visibility of the dialog window.
        /// </summary>
        public static void HideToggle()
        {
            if (toolStatus == ToolStatus.Null) return;
            if (toolFormInstance is null) return;
            // Only Minimized is restored; a Normal or Maximized window is minimized, so a
            // maximized window comes back as Normal.
            if (toolFormInstance.WindowState == FormWindowState.Minimized)
            {
                toolFormInstance.WindowState = FormWindowState.Normal;
            }
            else
            {
                toolFormInstance.WindowState = FormWindowState.Minimized;
            }
        }

        //
        // Konstruktorji
        //

        /// <summary>
        /// Tool form constructor.
        /// </summary>
        public FeaMatFrm()
        {
            // Localization must run after InitializeComponent because it overwrites the text set
            // there.
            this.InitializeComponent();
            this.LocalizeComponent();                                // Lokalizira komponento

            // Data setup is deferred to Load so the session data is read when the dialog is shown,
            // not when the object is built.
            this.Load += new EventHandler(this.thisForm_Load);
        }

        //
        // Pomožne funkcije
        //

        private void thisForm_Load(object sender, EventArgs e)
        {
            // Zapiši mojo instanco in vključi posodabljane lokacije forme
            toolFormInstance = this;

            // Nastavimo položaj forme
            Point loc = Config.ToolWindowPosition(toolName);
            // The stored position is passed with the form size to Sistem.TotalScreenWinLocation,
            // and the returned point is used as the location.
            this.Location = Sistem.TotalScreenWinLocation(loc.X, loc.Y, Width, Height);

            // These handlers are attached only after the location is set, so the initial placement
            // does not trigger thisForm_LocationChanged and is not written back to Config.
            this.FormClosing += new FormClosingEventHandler(this.thisForm_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.thisForm_FormClosed);
            this.LocationChanged += new EventHandler(this.thisForm_LocationChanged);

            this.OnLoadSettings();                                   // Podrobne nastavitev ob nalaganju forme
        }

        /// <summary>
        /// Any close not marked DialogResult.OK, such as the title bar close box, is cancelled and
        /// sent through btnCancel_Click; that handler sets OK and closes again, so the second pass
        /// gets through. If Cancel returns early (status Running, or the user declines the prompt),
        /// the form stays open.
        /// </summary>
        private void thisForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK)
            {
                e.Cancel = true;
                this.btnCancel_Click(this, EventArgs.Empty);
            }
        }

        private void thisForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Počisti smeti
            System.GC.Collect();
        }

        /// <summary>
        /// Positions are stored only in the Normal state, so minimizing or maximizing does not
        /// overwrite the saved position.
        /// </summary>
        private void thisForm_LocationChanged(object sender, EventArgs e)
        {
            // Zapiši pozicijo forme, če ni v minimiziranem stanju
            if (this.WindowState == FormWindowState.Normal)
            {
                Config.SetToolWindowPosition(toolName, this.Location.X, this.Location.Y);
            }
        }

        private void LocalizeComponent()
        {
            // Index 1 switches the labels to Japanese; any other value keeps the English text set
            // in InitializeComponent.
            if (Config.UiLocalizationIndex == 1)
            {
                this.LocalizeComponentJp();
            }
        }

        /// <summary>
        /// The order in this method matters: columns before binding, status Ready before the forced
        /// selection update, and the SelectionChanged subscription last.
        /// </summary>
        private void OnLoadSettings()
        {
            // Comboboxes in Controls
            this.UpdateDataStatus();

            // Called before the grid is bound and before any edit, so later checks with
            // Session.DsImaSpremembe only see changes made in this dialog.
            Session.DsShrani();

            this.modelDirectory = Session.SessionDirectory;

            // Rows cannot be added, copied, deleted or sorted from the grid; only data setting and
            // clipboard transfer are offered.
            this.cmg.ShowCommands(addnew: false, addcopy: false, suppress: false, sort: false, deleterow: false, setdata: true, toclipboard: true, fromclipboard: true);

            this.cmg.Grid.DodajImageStolpec("Status");
            this.cmg.Grid.DodajKeyStolpec("IdKey");
            this.cmg.Grid.DodajTxtStolpecF("Name");
            this.cmg.Grid.DodajTxtStolpec("Notes");
            // RegType, ModType and CSys are read-only in the grid; they change only through the
            // combo boxes, whose handlers apply the type pairing rules.
            this.cmg.Grid.DodajTxtStolpecRO("RegType");
            this.cmg.Grid.DodajTxtStolpecRO("ModType");
            this.cmg.Grid.DodajTxtStolpecRO("CSys");
            this.cmg.Grid.DodajFltStolpecG4("ElaMod");
            this.cmg.Grid.DodajFltStolpecG4("PoissR");
            this.cmg.Grid.DodajFltStolpecG4("MasDen");
            this.cmg.Grid.DodajFltStolpecG4("YStress");
            this.cmg.Grid.DodajFltStolpecG4("YHarden");
            this.cmg.Grid.DodajFltStolpecG4("TheExp");
            this.cmg.Grid.DodajFltStolpecG4("TenComRat");
            this.cmg.Grid.DodajFltStolpecG4("PStrain1");
            this.cmg.Grid.DodajFltStolpecG4("PStrain2");
            this.cmg.Grid.DodajFltStolpecG4("PStrain3");
            this.cmg.Grid.DodajFltStolpecG4("E1");
            this.cmg.Grid.DodajFltStolpecG4("E2");
            this.cmg.Grid.DodajFltStolpecG4("E3");
            this.cmg.Grid.DodajFltStolpecG4("Nu12");
            this.cmg.Grid.DodajFltStolpecG4("Nu13");
            this.cmg.Grid.DodajFltStolpecG4("Nu23");
            this.cmg.Grid.DodajFltStolpecG4("G12");
            this.cmg.Grid.DodajFltStolpecG4("G13");
            this.cmg.Grid.DodajFltStolpecG4("G23");
            this.cmg.Grid.DodajFltStolpecG4("A1");
            this.cmg.Grid.DodajFltStolpecG4("A2");
            this.cmg.Grid.DodajFltStolpecG4("A3");

            this.cmg.AttachDataTable(Session.DsMain.Materials, true);

            // Dodamo kritične stolpce, pri katerih je potrebno preverjati kontrolo
            this.cmg.Grid.CriticalColumnsList.Add("PoissR");
            this.cmg.Grid.CriticalColumnsList.Add("MasDen");
            this.cmg.Grid.CriticalColumnsList.Add("YStress");
            this.cmg.Grid.CriticalColumnsList.Add("YHarden");
            this.cmg.Grid.CriticalColumnsList.Add("TenComRat");
            this.cmg.Grid.CriticalColumnChanged += new EventHandler(this.dgvMain_CriticalColumnChanged);

            // The combo items are filled from the enum, and rows store the enum names as strings,
            // which the type handlers compare with ToString().
            this.cbcRegTyp.ItemsAddEnum(typeof(SDataSetEx.MatRegTypes));
            this.cbcRegTyp.HaveNewValue += new EventHandler(this.cbcRegTyp_HaveNewValue);

            this.cbcModTyp.ItemsAddEnum(typeof(SDataSetEx.MatModTypes));
            this.cbcModTyp.HaveNewValue += new EventHandler(this.cbcModTyp_HaveNewValue);

            this.cbvCSys.ItemsListRequired += new EventHandler(this.cbvCSys_ItemsListRequired);
            this.cbvCSys.HaveNewValue += new EventHandler(this.cbvCSys_HaveNewValue);

            // Must come before the forced dgvMain_SelectionChanged below, because TryDrawObject
            // returns while the status is still Null and the first draw request would be lost. The
            // work panel is enabled only if LCasesImp has rows.
            this.NastaviStatus(ToolStatus.Ready);

            // Prisilimo nalaganje lookup List
            this.cbvCSys_ItemsListRequired(this, EventArgs.Empty);

            // Prisilimo začetno vrednost kontrol
            this.dgvMain_SelectionChanged(this, EventArgs.Empty);

            // Na koncu to
            this.cmg.Grid.SelectionChanged += new EventHandler(this.dgvMain_SelectionChanged);
        }

        private void cbvCSys_ItemsListRequired(object sender, EventArgs e)
        {
            // AddRange appends the coordinate system list from Session.DsMain to the existing
            // items.
            this.cbvCSys.Items.AddRange(Session.DsMain.CSystemsComboList().ToArray());
        }

        private void cbvCSys_HaveNewValue(object sender, EventArgs e)
        {
            // The chosen coordinate system is written to every selected row, so one combo change
            // can edit many rows.
            foreach (DataGridViewRow rowv in this.cmg.Grid.SelectedRows)
            {
                SDataSet.MaterialsRow row = ((rowv.DataBoundItem as System.Data.DataRowView)?.Row as SDataSet.MaterialsRow);
                row.CSys = this.cbvCSys.GetItem();
            }
            this.UpdateDataStatus();
        }

        private void PosodobiStanjeKontrol()
        {
            // When the grid reports a MaterialsRow, the combos show that row's values; in every
            // other case all three combos are cleared.
            SDataSet.MaterialsRow row = (this.cmg.Grid.TrenutnaEdinaIzbranaVrstica() as SDataSet.MaterialsRow);

            if (row != null)
            {
                this.cbcRegTyp.SetItem(row.RegType);
                this.cbcModTyp.SetItem(row.ModType);
                this.cbvCSys.SetItem(row.CSys);
            }
            else
            {
                this.cbcRegTyp.SetItemNull();
                this.cbcModTyp.SetItemNull();
                this.cbvCSys.SetItemNull();
            }
        }

        private void dgvMain_SelectionChanged(object sender, EventArgs e)
        {
            this.PosodobiStanjeKontrol();

            // Code 0 marks a draw request caused by a selection change; the type handlers send
            // code 1.
            this.TryDrawObject(0);
        }

        /// <summary>
        /// Example: a row with ModType NonLinear gets RegType ElasticForShape, so its ModType is
        /// reset to Linear and the model combo is updated. With several rows selected, the combo
        /// ends up showing the last changed row.
        /// </summary>
        private void cbcRegTyp_HaveNewValue(object sender, EventArgs e)
        {
            foreach (DataGridViewRow rowv in this.cmg.Grid.SelectedRows)
            {
                SDataSet.MaterialsRow row = ((rowv.DataBoundItem as System.Data.DataRowView)?.Row as SDataSet.MaterialsRow);
                row.RegType = this.cbcRegTyp.GetItem();

                // Če je izbrana regija ELASTIC FOR SHAPE, onemogoči nelinearni model
                if (row.RegType == SDataSetEx.MatRegTypes.ElasticForShape.ToString())
                {
                    if (row.ModType == SDataSetEx.MatModTypes.NonLinear.ToString())
                    {
                        row.ModType = SDataSetEx.MatModTypes.Linear.ToString();
                        this.cbcModTyp.SetItem(row.ModType);
                    }
                }
            }

            // Posodobimo stanje tabele in kontrol
            this.UpdateDataTable();
            this.UpdateDataStatus();
            this.TryDrawObject(1);
        }

        /// <summary>
        /// The reverse rule: choosing NonLinear forces RegType to Shapable on each selected row
        /// whose region differs. Example: ElasticForShape with NonLinear becomes Shapable.
        /// </summary>
        private void cbcModTyp_HaveNewValue(object sender, EventArgs e)
        {
            foreach (DataGridViewRow rowv in this.cmg.Grid.SelectedRows)
            {
                SDataSet.MaterialsRow row = ((rowv.DataBoundItem as System.Data.DataRowView)?.Row as SDataSet.MaterialsRow);
                row.ModType = this.cbcModTyp.GetItem();

                // Če je izbran nelinearni model, onemogoči regijo ELASTIC FOR SHAPE
                if (row.ModType == SDataSetEx.MatModTypes.NonLinear.ToString())
                {
                    if (row.RegType != SDataSetEx.MatRegTypes.Shapable.ToString())
                    {
                        row.RegType = SDataSetEx.MatRegTypes.Shapable.ToString();
                        this.cbcRegTyp.SetItem(row.RegType);
                    }
                }
            }

            // Posodobimo stanje tabele in kontrol
            this.UpdateDataTable();
            this.UpdateDataStatus();
            this.TryDrawObject(1);
        }

        private void dgvMain_CriticalColumnChanged(object sender, EventArgs e)
        {
            // Posodobimo stanje tabele in kontrol
            this.UpdateDataStatus();
        }

        /// <summary>
        /// Resetting the static status makes IsNull true and stops TryDrawObject. Unbinding the
        /// grid happens before the dataset is saved or rejected.
        /// </summary>
        private void Ustavitev() 
        {
            toolStatus = ToolStatus.Null;                                       // Status orodja
            toolFormInstance = null;                                            // Odstranimo referenco do te instance

            this.cmg.Grid.OdstraniDataSource();
        }

        /// <summary>
        /// Stores the status in the shared static field, so it is seen by every caller of IsNull
        /// and the static helpers.
        /// </summary>
        private void NastaviStatus(ToolStatus status) 
        {
            toolStatus = status;

            // Status Ready
            if (toolStatus == ToolStatus.Ready)
            {
                this.Cursor = Cursors.Default;
                this.labelSign.Image = Properties.Resources.StatusToolReady;
                this.labelMessage.Text = "Ready";
            }
            // Status Running
            else if (toolStatus == ToolStatus.Running)
            {
                this.Cursor = Cursors.AppStarting;
                this.labelSign.Image = Properties.Resources.StatusToolRunning;
                this.labelMessage.Text = "Running ...";
            }
            // Status Warning
            else if (toolStatus == ToolStatus.Warning)
            {
                this.Cursor = Cursors.Default;
                this.labelSign.Image = Properties.Resources.StatusToolWarning;
                this.labelMessage.Text = "Warnings were raised. See the logger for details.";
            }
            // Status Error
            else if (toolStatus == ToolStatus.Error)
            {
                this.Cursor = Cursors.Default;
                this.labelSign.Image = Properties.Resources.StatusToolError;
                this.labelMessage.Text = "Errors were encountered. See the logger for details.";
            }
            // Status Finished
            else if (toolStatus == ToolStatus.Finished)
            {
                this.Cursor = Cursors.Default;
                this.labelSign.Image = Properties.Resources.StatusToolSuccess;
                this.labelMessage.Text = "Success";
            }
            // Status Aborting
            else if (toolStatus == ToolStatus.Aborting)
            {
                this.Cursor = Cursors.AppStarting;
                this.labelSign.Image = Properties.Resources.StatusToolPendingQuit;
                this.labelMessage.Text = "Abort request pending ...";
            }

            // Omogoči / onemogoči
            bool boo = toolStatus == ToolStatus.Running | toolStatus == ToolStatus.Aborting;
            this.pnlWork.Enabled = !boo && Session.DsMain.LCasesImp.Count > 0;
        }

        private void UpdateDataTable()
        {
            Session.DsMain.UpdateMxMaterialsFlags();
        }

        private void UpdateDataStatus()
        {
            Session.DsMain.PreveriStatusMaterials();
        }
        
        private void btnHelp_Click(object sender, EventArgs e)
        {
            // The help window is modeless and owned by this dialog.
            DDlgViewFrm helpform = (new DDlgViewFrm(toolName));
            helpform.Show(this);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel, and therefore closing the window, is ignored while saving is running.
            if (toolStatus == ToolStatus.Running) return;

            // Opozorilo o izgubi podatkov
            if (Session.DsImaSpremembe())
            {
                // The prompt appears only when the dataset has changes; answering Cancel leaves
                // the dialog open and keeps the edits.
                if (MessageBox.Show("This will cancel all changes made within this dialog." + Environment.NewLine + "Click OK to continue.", 
                    "RalnoVio", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel) return;
            }

            this.Ustavitev();                                                   // Odstranimo events

            Session.DsZavrniSpremembe();

            // DialogResult OK is set even for Cancel so that thisForm_FormClosing lets this Close
            // through.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnEditCSys_Click(object sender, EventArgs e)
        {
            this.OnRequestAction(TEventArgs.EditCSys());
        }

        /// <summary>
        /// Exceptions are caught inside this async void handler, so a failed save sets the Error
        /// status and logs the error instead of escaping the event handler.
        /// </summary>
        private async void btnOK_Click(object sender, EventArgs e)
        {
            try 
            {
                // Status running
                this.NastaviStatus(ToolStatus.Running);

                // Wait for completion
                await WaitMng.WaitAsync();

                // Vrednosti na strani DsMain
                // -> Ostalo je sinhronizirano že med urejanjem

                // Počistimo Mxr datoteke pred začetkom zaradi verzij
                Session.ClearMxr();

                // Unbinds the grid and clears the static state before saving; the edits are
                // already in DsMain.
                this.Ustavitev();                                               // Odstranimo events

                // Shranimo generiran model DataSet
                Session.DsShrani();
                Session.UpdateDsProperties();

                // Shrani materiale v Mxr datoteko
                Session.DsMain.SaveMxMaterials();

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ee)
            {
                this.NastaviStatus(ToolStatus.Error);                           // Status Error
                Logger.AddErrRecord(ee);
            }
        }

        /// <summary>
        /// code is passed to subscribers as CommandCode, together with the selected row mask.
        /// </summary>
        private void TryDrawObject(int code)
        {
            // Return if uninitialized
            if (toolStatus == ToolStatus.Null) return;

            // Return if running
            if (toolStatus == ToolStatus.Running) return;

            // The mask is computed before the event is raised, so subscribers get the selection as
            // it was at that moment.
            long gridmaxflags = this.MatRegFlags();

            // Pošljemo event
            try 
            {
                TEventArgs arg = TEventArgs.UpdateDrawNeeded(null);
                arg.CommandCode = code;
                arg.CommandMFlags = gridmaxflags;
                this.OnRequestAction(arg);
                // On success the status returns to Ready, which also clears a previous Error
                // state.
                this.NastaviStatus(ToolStatus.Ready);
            }
            catch (Exception ee) 
            {
                Logger.AddErrRecord(ee);
                this.NastaviStatus(ToolStatus.Error);
            }
            finally 
            {
                // Focus goes back to the grid whether or not the request failed.
                this.cmg.Grid.Focus();                                       // Vrni nazaj na datagridview
            }
        }

        /// <summary>
        /// Bit n is set when grid row n is selected. Example: of four rows, rows 1 and 3 are
        /// selected, so iy=1 sets bit 0 and iy=3 sets bit 2, giving 5. C# masks a long shift count
        /// to 6 bits, so row 65 sets bit 0 again.
        /// </summary>
        private long MatRegFlags()
        {
            // Izpišemo gride v bitna polja
            long flags = 0;
            int iy = 0;
            foreach (DataGridViewRow row in this.cmg.Grid.Rows)
            {
                iy++;
                if (row.Selected) flags |= (((long)1) << (iy - 1));
            }
            return flags;
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when called with disposing true; base.Dispose runs in
            // both cases.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// pnlWork fills the space above pnlCmd and the status strip, which are both docked to the
        /// bottom; the grid is anchored on all sides, so it resizes with the form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FeaMatFrm));
            this.statusStripMain = new System.Windows.Forms.StatusStrip();
            this.labelSign = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.labRegTyp = new System.Windows.Forms.Label();
            this.labModTyp = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlWork = new System.Windows.Forms.Panel();
            this.cmg = new ZenroNia.CmdGrid();
            this.cbvCSys = new ZenroNia.ComboBoxVarList();
            this.btnEditCSys = new System.Windows.Forms.Button();
            this.cbcRegTyp = new ZenroNia.ComboBoxList();
            this.cbcModTyp = new ZenroNia.ComboBoxList();
            this.labelCsys = new System.Windows.Forms.Label();
            this.pnlCmd = new System.Windows.Forms.Panel();
            this.statusStripMain.SuspendLayout();
            this.pnlWork.SuspendLayout();
            this.pnlCmd.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStripMain
            // 
            this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labelSign,
            this.labelMessage});
            this.statusStripMain.Location = new System.Drawing.Point(0, 479);
            this.statusStripMain.Name = "statusStripMain";
            this.statusStripMain.Size = new System.Drawing.Size(884, 22);
            this.statusStripMain.TabIndex = 2;
            this.statusStripMain.Text = "statusStripMain";
            // 
            // labelSign
            // 
            this.labelSign.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.labelSign.Image = ((System.Drawing.Image)(resources.GetObject("labelSign.Image")));
            this.labelSign.Margin = new System.Windows.Forms.Padding(5, 3, 5, 2);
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
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.BackColor = System.Drawing.SystemColors.Control;
            this.btnOK.Location = new System.Drawing.Point(789, 13);
            this.btnOK.Margin = new System.Windows.Forms.Padding(12, 12, 20, 12);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnHelp.BackColor = System.Drawing.SystemColors.Control;
            this.btnHelp.Location = new System.Drawing.Point(20, 13);
            this.btnHelp.Margin = new System.Windows.Forms.Padding(20, 12, 12, 12);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 0;
            this.btnHelp.Text = "Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // labRegTyp
            // 
            this.labRegTyp.AutoSize = true;
            this.labRegTyp.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labRegTyp.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labRegTyp.Location = new System.Drawing.Point(17, 17);
            this.labRegTyp.Name = "labRegTyp";
            this.labRegTyp.Size = new System.Drawing.Size(69, 13);
            this.labRegTyp.TabIndex = 2;
            this.labRegTyp.Text = "Region type";
            // 
            // labModTyp
            // 
            this.labModTyp.AutoSize = true;
            this.labModTyp.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labModTyp.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labModTyp.Location = new System.Drawing.Point(208, 17);
            this.labModTyp.Name = "labModTyp";
            this.labModTyp.Size = new System.Drawing.Size(65, 13);
            this.labModTyp.TabIndex = 3;
            this.labModTyp.Text = "Model type";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.Location = new System.Drawing.Point(690, 13);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlWork
            // 
            this.pnlWork.Controls.Add(this.cmg);
            this.pnlWork.Controls.Add(this.cbvCSys);
            this.pnlWork.Controls.Add(this.btnEditCSys);
            this.pnlWork.Controls.Add(this.cbcRegTyp);
            this.pnlWork.Controls.Add(this.labRegTyp);
            this.pnlWork.Controls.Add(this.cbcModTyp);
            this.pnlWork.Controls.Add(this.labelCsys);
            this.pnlWork.Controls.Add(this.labModTyp);
            this.pnlWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWork.Location = new System.Drawing.Point(0, 0);
            this.pnlWork.Name = "pnlWork";
            this.pnlWork.Size = new System.Drawing.Size(884, 431);
            this.pnlWork.TabIndex = 1;
            // 
            // cmg
            // 
            this.cmg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmg.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmg.Location = new System.Drawing.Point(20, 74);
            this.cmg.Name = "cmg";
            this.cmg.Size = new System.Drawing.Size(844, 328);
            this.cmg.TabIndex = 10;
            this.cmg.TitleText = "Optimization materials";
            // 
            // cbvCSys
            // 
            this.cbvCSys.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.cbvCSys.DescriptionText = "Defines the coordinate system used for various material properties.";
            this.cbvCSys.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbvCSys.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cbvCSys.ForeColor = System.Drawing.Color.Navy;
            this.cbvCSys.FormattingEnabled = true;
            this.cbvCSys.Location = new System.Drawing.Point(405, 33);
            this.cbvCSys.Name = "cbvCSys";
            this.cbvCSys.Size = new System.Drawing.Size(150, 23);
            this.cbvCSys.TabIndex = 4;
            // 
            // btnEditCSys
            // 
            this.btnEditCSys.Location = new System.Drawing.Point(561, 33);
            this.btnEditCSys.Name = "btnEditCSys";
            this.btnEditCSys.Size = new System.Drawing.Size(75, 23);
            this.btnEditCSys.TabIndex = 5;
            this.btnEditCSys.Text = "Edit ...";
            this.btnEditCSys.UseVisualStyleBackColor = true;
            this.btnEditCSys.Click += new System.EventHandler(this.btnEditCSys_Click);
            // 
            // cbcRegTyp
            // 
            this.cbcRegTyp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.cbcRegTyp.DescriptionText = "The material region type defines how this material is treated during optimization.";
            this.cbcRegTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbcRegTyp.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cbcRegTyp.ForeColor = System.Drawing.Color.Navy;
            this.cbcRegTyp.FormattingEnabled = true;
            this.cbcRegTyp.Location = new System.Drawing.Point(20, 33);
            this.cbcRegTyp.Name = "cbcRegTyp";
            this.cbcRegTyp.Size = new System.Drawing.Size(150, 23);
            this.cbcRegTyp.TabIndex = 1;
            // 
            // cbcModTyp
            // 
            this.cbcModTyp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.cbcModTyp.DescriptionText = "The material model type defines mechanical behaviour of this material during FEA.";
            this.cbcModTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbcModTyp.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cbcModTyp.ForeColor = System.Drawing.Color.Navy;
            this.cbcModTyp.FormattingEnabled = true;
            this.cbcModTyp.ItemHeight = 15;
            this.cbcModTyp.Location = new System.Drawing.Point(211, 33);
            this.cbcModTyp.Name = "cbcModTyp";
            this.cbcModTyp.Size = new System.Drawing.Size(150, 23);
            this.cbcModTyp.TabIndex = 2;
            // 
            // labelCsys
            // 
            this.labelCsys.AutoSize = true;
            this.labelCsys.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelCsys.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelCsys.Location = new System.Drawing.Point(402, 17);
            this.labelCsys.Name = "labelCsys";
            this.labelCsys.Size = new System.Drawing.Size(102, 13);
            this.labelCsys.TabIndex = 3;
            this.labelCsys.Text = "Coordinate system";
            // 
            // pnlCmd
            // 
            this.pnlCmd.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlCmd.Controls.Add(this.btnOK);
            this.pnlCmd.Controls.Add(this.btnCancel);
            this.pnlCmd.Controls.Add(this.btnHelp);
            this.pnlCmd.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCmd.Location = new System.Drawing.Point(0, 431);
            this.pnlCmd.Name = "pnlCmd";
            this.pnlCmd.Size = new System.Drawing.Size(884, 48);
            this.pnlCmd.TabIndex = 0;
            // 
            // FeaMatFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(884, 501);
            this.Controls.Add(this.pnlWork);
            this.Controls.Add(this.pnlCmd);
            this.Controls.Add(this.statusStripMain);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(800, 540);
            this.Name = "FeaMatFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Materials";
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            this.pnlWork.ResumeLayout(false);
            this.pnlWork.PerformLayout();
            this.pnlCmd.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void LocalizeComponentEn()
        {
            this.labelSign.Text = "Sign";
            this.labelMessage.Text = "Message";
            this.btnOK.Text = "OK";
            this.btnHelp.Text = "Help";
            this.labRegTyp.Text = "Region type";
            this.labModTyp.Text = "Model type";
            this.btnCancel.Text = "Cancel";
            this.cmg.TitleText = "Optimization materials";
            this.btnEditCSys.Text = "Edit ...";
            this.labelCsys.Text = "Coordinate system";
            this.Text = "Materials";
        }

        /// <summary>
        /// Sets the same controls as the designer text in InitializeComponent, with Japanese
        /// strings; it is called only when UiLocalizationIndex is 1.
        /// </summary>
        private void LocalizeComponentJp()
        {
            this.labelSign.Text = "符号";
            this.labelMessage.Text = "メッセージ";
            this.btnOK.Text = "OK";
            this.btnHelp.Text = "ヘルプ";
            this.labRegTyp.Text = "領域タイプ";
            this.labModTyp.Text = "モデルタイプ";
            this.btnCancel.Text = "キャンセル";
            this.cmg.TitleText = "最適化材料";
            this.btnEditCSys.Text = "編集 ...";
            this.labelCsys.Text = "座標系";
            this.Text = "材料";
        }
    }
}
