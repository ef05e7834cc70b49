/*
 * Runs a tool window for response fields. The user checks material regions, and Apply runs an
 * external helper process through PrcMng with those regions as a bit mask. Once that succeeds, the
 * lower panel lets the user show either the combined field or a single load case, with a scale
 * factor, a displacement component, a wireframe option, and reference node values. The chosen
 * settings go into public static fields. RequestAction is then raised with UpdateNeeded so a
 * listener can read them. A static status and instance reference track the one open window, and
 * most handlers mark it Running, await WaitMng, update state, and return to Ready.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using TorsaNor.Ds;
using TorsaNor.Gr;
using TorsaNor.Sys;
using TorsaNor.Uti;
using TorsaNor.Tools.ZenroNia;


namespace TorsaNor.Tools
{
    public partial class RunRespFrm : Form
    {
        /// <summary>
        /// True before a window has loaded its settings and again after OnClosingAction resets the
        /// status on close.
        /// </summary>
        public static bool IsNull { get { return toolStatus == ToolStatus.Null; } }
        /// <summary>
        /// 0 in combined mode. Otherwise it is the selected row's 1-based index from
        /// LoadCaseIdTrenutne, negated when that load case is suppressed.
        /// </summary>
        public static int LoadCaseId = 0;
        /// <summary>
        /// Held false while handlers assign spScaleFac, so spScaleFac_ValueChanged ignores those
        /// assignments and only user edits raise UpdateNeeded.
        /// </summary>
        public static bool ManualScaling = false;
        public static bool DrawDomainWire = false;
        /// <summary>
        /// 0 in combined mode and -1 after a load case is selected without fixed scaling. Its value
        /// after RequestAction has been raised is read back to set the spinner.
        /// </summary>
        public static float ScaleFactor = 0;
        /// <summary>
        /// Index into the DispComps enum items loaded into cbcDisCom.
        /// </summary>
        public static int DrawDispComp = 0;

        /// <summary>
        /// Static so the static MoveToOrigin, HideToggle and IsNull can reach the open window
        /// without a reference to it.
        /// </summary>
        private static ToolStatus toolStatus = ToolStatus.Null;
        private static Form toolFormInstance = null;
        /// <summary>
        /// Key for the saved window position and for the help page.
        /// </summary>
        private static string toolName = "RunRespFrm";

        private string sessionDirectory;
        /// <summary>
        /// One row per reference node, in RNodes order. LoadRNodeData relies on this order to pass
        /// each row's position to MxrRnval.
        /// </summary>
        private DataTable rnTable;

        private enum ToolStatus { Null, Ready, Running, Warning, Error, Finished, Aborting };

        /// <summary>
        /// Does nothing unless a window has loaded and not yet closed.
        /// </summary>
        public static void MoveToOrigin()
        {
            if (toolStatus == ToolStatus.Null) return;
            if (toolFormInstance == null) return;

            toolFormInstance.Location = new Point(0, 0);
        }
        /// <summary>
        /// Any state other than minimized, maximized included, is switched to minimized.
        /// </summary>
        public static void HideToggle()
        {
            if (toolStatus == ToolStatus.Null) return;
            if (toolFormInstance == null) return;

            if (toolFormInstance.WindowState == FormWindowState.Minimized)
                toolFormInstance.WindowState = FormWindowState.Normal;
            else
                toolFormInstance.WindowState = FormWindowState.Minimized;
        }


        public event EventHandler<TEventArgs> RequestAction;

        /// <summary>
        /// Copies the delegate to a local first, so an unsubscribe between the null check and the
        /// call cannot leave a null to invoke.
        /// </summary>
        protected virtual void OnRequestAction(TEventArgs e)
        {
            EventHandler<TEventArgs> handler = RequestAction;
            if (handler != null) { handler(this, e); }
        }


        //#####################################

        public RunRespFrm()
        {
            InitializeComponent();
            LocalizeComponent(); /// put this method just after InitializeComponent();

            // Settings load on Load rather than here, so the window handle and layout exist before
            // position and data are set.
            Load += new System.EventHandler(thisForm_Load);
        }
        void thisForm_Load(object sender, EventArgs e)
        {
            // Set here rather than in the constructor, so the static helpers ignore a form that
            // has not been shown.
            toolFormInstance = this;

            // Restores the position saved for this tool. The form size is passed along with the
            // saved X and Y.
            Point pvzm = Sistem.TotalScreenWinLocation(Config.ToolWindowPosition(toolName).X, Config.ToolWindowPosition(toolName).Y, Width, Height);
            Location = pvzm;

            // These are attached after Location is set, so the initial placement is not written
            // back to Config as a move.
            this.FormClosing += new FormClosingEventHandler(thisForm_FormClosing);
            this.FormClosed += new FormClosedEventHandler(thisForm_FormClosed);
            this.LocationChanged += new System.EventHandler(thisForm_LocationChanged);

            this.OnLoadSettings();
        }
        void thisForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Returning true cancels the close.
            e.Cancel = OnClosingAction();
        }
        void thisForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            System.GC.Collect();
        }
        void thisForm_LocationChanged(object sender, EventArgs e)
        {
            // Only positions in the normal state are stored, so a minimized or maximized window
            // does not overwrite the saved position.
            if(this.WindowState == FormWindowState.Normal)
                Config.SetToolWindowPosition(toolName, this.Location.X, this.Location.Y);
        }

        //#####################################

        private void LocalizeComponent()
        {
            // The designer texts are already English, so only the Japanese UI needs an override.
            if (Config.UiLocalizationIndex == (int)LanguageIndeces.Japanese)
                LocalizeComponentJp();
        }

        #region Localization

        private void LocalizeComponentEn()
        {
            btnClose.Text = "Close";
            btnHelp.Text = "Help";
            labelRegions.Text = "Select material regions to show";
            rbSelected.Text = "Individual field of the selected load case";
            rbCombine.Text = "Combine fields by using the MAX operator";
            labelDisp.Text = "Displacement component to show";
            labelDefSca.Text = "Deformation scaling";
            label2.Text = "Reference node values of the selected load case";
            labelDisValue.Text = "Component";
            chbDrawWire.Text = "Show domain wireframe";
            chbFixedScaling.Text = "Fixed deformation scaling factor";
            tsbApply.Text = "Apply";
            this.Text = "Response fields";
        }
        private void LocalizeComponentJp()
        {
            btnClose.Text = "閉じる";
            btnHelp.Text = "ヘルプ";
            labelRegions.Text = "表示する材料領域";
            rbSelected.Text = "選択された荷重ケースごとのフィールド";
            rbCombine.Text = "MAXオペレーターによりフィールドを結合";
            labelDisp.Text = "表示する変形の成分種類";
            labelDefSca.Text = "変形倍率";
            label2.Text = "選択した荷重ケースによるRef節点での値";
            labelDisValue.Text = "成分";
            chbDrawWire.Text = "領域のワイヤフレーム表示";
            chbFixedScaling.Text = "変形倍率固定";
            tsbApply.Text = "適用";
            this.Text = "レスポンスフィールド";
        }

        #endregion //Localization

        #region Local methods

        /// <summary>
        /// Fills the material list, starts the process manager, and builds both grids. It then
        /// configures the controls and resets the static fields to combined mode. Event handlers
        /// are attached last, so none of the setup assignments fire them. Any exception shows a
        /// message and closes the form.
        /// </summary>
        private void OnLoadSettings()
        {
            try
            {
                this.sessionDirectory = Session.SessionDirectory;

                foreach (SDataSet.MaterialsRow row in Session.DsMain.Materials)
                {
                    // Each material is added already checked.
                    this.chbMats.Items.Add(Session.DsMain.IdKeyIme(row), true);
                }

                PrcMng.Startup(Global.ApplicationHelperExecutableFolder);
                PrcMng.SetWorkFolder(Session.SessionDirectory);

                this.PrepareDataSet();
                this.PrepareRNodeSet();

                spScaleFac.ValueFormat = "0.00E+00";
                spScaleFac.DecimalPlaces = 3;
                spScaleFac.LowLimit = 0.0f;
                // Zero increment until a load case selection sets one from the scale factor.
                spScaleFac.Increment = 0;
                chbDrawWire.Checked = true;

                cbcDisCom.ItemsAddEnum(typeof(SDataSetEx.DispComps));
                cbcDisCom.SelectedIndex = 0;

                this.tsbApply.Enabled = true;
                // The lower panel stays disabled until Apply succeeds.
                this.pnlWork2.Enabled = false;

                RunRespFrm.LoadCaseId = 0;
                RunRespFrm.ManualScaling = false;
                RunRespFrm.ScaleFactor = 0.0f;
                RunRespFrm.DrawDispComp = 0;
                RunRespFrm.DrawDomainWire = chbDrawWire.Checked;
                rbCombine.Checked = true;

                // Single-case view is offered only when there is at least one load case.
                rbSelected.Enabled = dgvMain.RowCount > 0;
                dgvMain.SuspendirajDataSource(true);
                // Called directly because its CheckedChanged handler is not attached yet. It is
                // async, so its work after the first await runs later than the following lines.
                this.rbCombine_CheckedChanged(this, EventArgs.Empty);

                this.NastaviStatus(ToolStatus.Ready);

                chbMats.ItemCheck += new ItemCheckEventHandler(chbMats_ItemCheck);
                dgvMain.SelectionChanged += new System.EventHandler(this.dgvMain_SelectionChanged);
                rbCombine.CheckedChanged += new System.EventHandler(this.rbCombine_CheckedChanged);
                rbSelected.CheckedChanged += new System.EventHandler(this.rbSelected_CheckedChanged);
                spScaleFac.ValueChanged += new System.EventHandler(this.spScaleFac_ValueChanged);
                chbFixedScaling.CheckedChanged += new System.EventHandler(this.chbFixedScaling_CheckedChanged);
                cbcDisCom.SelectedIndexChanged += new System.EventHandler(this.cbcDisCom_SelectedIndexChanged);
                chbDrawWire.CheckedChanged += new System.EventHandler(this.chbDrawDomainWire_CheckedChanged);
            }
            catch (Exception exc)
            {
                MessageBox.Show("Data loading and preparation failed. " + exc.Message,
                            "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                Close();
            }
        }
        /// <summary>
        /// Returns true to cancel closing while a run is in progress. Otherwise it clears the
        /// static state so IsNull becomes true and the static helpers stop acting on this form.
        /// </summary>
        private bool OnClosingAction()
        {
            if (toolStatus == ToolStatus.Running) return true;

            toolStatus = ToolStatus.Null;
            toolFormInstance = null;

            dgvMain.OdstraniDataSource();
            return false;
        }

        //----------------

        private void chbMats_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Changing the regions makes the applied results out of date, so the panel is locked
            // and Apply is offered again.
            this.pnlWork2.Enabled = false;
            this.tsbApply.Enabled = true;
        }

        //----------------

        private void PrepareDataSet()
        {
            // Creates the working load cases. Those not marked FEA-solved get their status passed
            // through StatusToggleSuppress, and every case takes its ImpFac from LoadCaseFlags.
            Session.CreateWorkingLoadCases();

            int nCase = Session.DsLCases.LCasesAct.Count;
            LoadCaseFlags.Initialize(nCase);
            LoadCaseFlags.Load(sessionDirectory);

            // LoadCaseFlags is indexed from 1 while LCasesAct is indexed from 0.
            for (int index = 1; index <= nCase; ++index)
            {
                if (!LoadCaseFlags.IsFeaSolved(index))
                {
                    int status = Session.DsLCases.LCasesAct[index - 1].Status;
                    Session.DsLCases.LCasesAct[index - 1].Status = dgvMain.StatusToggleSuppress(status);
                }
                Session.DsLCases.LCasesAct[index - 1].ImpFac = LoadCaseFlags.ImpFac(index);
            }
            // Commits these edits so the rows are no longer marked as modified.
            Session.DsLCases.AcceptChanges();

            // Columns are defined before Nastavi binds the table.
            dgvMain.DodajImageStolpec("Status");
            dgvMain.DodajKeyStolpec("IdKey");
            dgvMain.DodajTxtStolpecRO("Name");
            dgvMain.DodajFltStolpecG4RO("ImpFac");

            dgvMain.Nastavi(Session.DsLCases.LCasesAct, false, false);
        }
        private void PrepareRNodeSet()
        {
            // The value columns stay empty here. LoadRNodeData fills them whenever the load case
            // changes.
            rnTable = new DataTable();
            rnTable.Columns.Add(new DataColumn("IdKey", typeof(string)));
            rnTable.Columns.Add(new DataColumn("Notes", typeof(string)));
            rnTable.Columns.Add(new DataColumn("NodeId", typeof(int)));
            rnTable.Columns.Add(new DataColumn("DispMag", typeof(float)));
            rnTable.Columns.Add(new DataColumn("DispUx", typeof(float)));
            rnTable.Columns.Add(new DataColumn("DispUy", typeof(float)));
            rnTable.Columns.Add(new DataColumn("DispUz", typeof(float)));
            rnTable.Columns.Add(new DataColumn("AMStress", typeof(float)));

            dgvRNodes.DodajKeyStolpecC("IdKey");
            dgvRNodes.DodajTxtStolpecRO("Notes");
            dgvRNodes.DodajTxtStolpecRO("NodeId");
            dgvRNodes.DodajTxtStolpecRO("DispMag");
            dgvRNodes.DodajTxtStolpecRO("DispUx");
            dgvRNodes.DodajTxtStolpecRO("DispUy");
            dgvRNodes.DodajTxtStolpecRO("DispUz");
            dgvRNodes.DodajTxtStolpecRO("AMStress");
            dgvRNodes.Nastavi(rnTable, false, false);

            // Only the identity columns are filled now, one row per reference node.
            foreach (SDataSet.RNodesRow row in Session.DsMain.RNodes)
            {
                DataRow newrow = rnTable.NewRow();
                newrow["IdKey"] = row.IdKey;
                newrow["Notes"] = row.Notes;
                rnTable.Rows.Add(newrow);
            }

            // Loaded once per window. LoadRNodeData only looks values up afterwards.
            MxrRnval.Load(sessionDirectory, Session.DsLCases);
        }
        /// <summary>
        /// Maps LoadCaseId to a data index. If the index is negative, every value cell is cleared
        /// to DBNull. Otherwise each row's position in rnTable is used as the node index.
        /// </summary>
        private void LoadRNodeData()
        {
            int lcid = MxrRnval.GetLcDataIndex(LoadCaseId);

            int index = -1;
            foreach (DataRow row in rnTable.Rows)
            {
                // Starts at -1, so the first row is node index 0.
                ++index;
                if (lcid < 0)
                {
                    row["NodeId"] = DBNull.Value;
                    row["DispMag"] = DBNull.Value;
                    row["DispUx"] = DBNull.Value;
                    row["DispUy"] = DBNull.Value;
                    row["DispUz"] = DBNull.Value;
                    row["AMStress"] = DBNull.Value;
                }
                else
                {
                    row["NodeId"] = MxrRnval.GetNodeId(lcid, index);
                    // Components 0 to 4 fill DispMag, DispUx, DispUy, DispUz and AMStress in turn.
                    // G4 keeps four significant digits, so 0.000123456 becomes "0.0001235".
                    row["DispMag"] = MxrRnval.GetComponent(lcid, index, 0).ToString("G4");
                    row["DispUx"] = MxrRnval.GetComponent(lcid, index, 1).ToString("G4");
                    row["DispUy"] = MxrRnval.GetComponent(lcid, index, 2).ToString("G4");
                    row["DispUz"] = MxrRnval.GetComponent(lcid, index, 3).ToString("G4");
                    row["AMStress"] = MxrRnval.GetComponent(lcid, index, 4).ToString("G4");
                }
            }
        }

        /// <summary>
        /// Switches to the combined view. It suspends both grids' data sources, resets LoadCaseId
        /// and ScaleFactor to 0, and raises UpdateNeeded. It then refreshes node values and
        /// disables the per-case controls.
        /// </summary>
        private async void rbCombine_CheckedChanged(object sender, EventArgs e)
        {
            if (rbCombine.Checked)
            {
                NastaviStatus(ToolStatus.Running);
                await WaitMng.WaitAsync();

                ManualScaling = false;
                dgvMain.SuspendirajDataSource(true);
                this.dgvRNodes.SuspendirajDataSource(true);

                LoadCaseId = 0;
                ScaleFactor = 0.0f;
                // Raised before LoadRNodeData and before the spinner update, so a listener sees
                // LoadCaseId 0 and ScaleFactor 0.
                OnRequestAction(TEventArgs.UpdateNeeded());

                LoadRNodeData();

                spScaleFac.ValueFlt = ScaleFactor;
                spScaleFac.Increment = 0.0m;
                spScaleFac.Enabled = false;
                chbFixedScaling.Enabled = false;
                cbcDisCom.Enabled = false;
                chbDrawWire.Enabled = false;

                ManualScaling = true;
                NastaviStatus(ToolStatus.Ready);
            }
        }
        /// <summary>
        /// Switches to the single-case view. It resumes the grid data sources, takes the current
        /// row's load case, refreshes node values, and enables the per-case controls.
        /// </summary>
        private async void rbSelected_CheckedChanged(object sender, EventArgs e)
        {
            if (rbSelected.Checked)
            {
                NastaviStatus(ToolStatus.Running);
                await WaitMng.WaitAsync();

                ManualScaling = false;
                dgvMain.SuspendirajDataSource(false);
                this.dgvRNodes.SuspendirajDataSource(false);

                LoadCaseId = LoadCaseIdTrenutne();
                // With fixed scaling checked, the previous ScaleFactor is kept across load cases.
                if (!chbFixedScaling.Checked) ScaleFactor = -1.0f;
                OnRequestAction(TEventArgs.UpdateNeeded());

                LoadRNodeData();

                // The step is a third of the scale factor and the value is three steps. With
                // ScaleFactor 0.3, the increment is 0.1 and the value 0.3.
                spScaleFac.Increment = Convert.ToDecimal(ScaleFactor / 3.0f);
                spScaleFac.Value = spScaleFac.Increment * 3;
                spScaleFac.Enabled = true;
                chbFixedScaling.Enabled = true;
                cbcDisCom.Enabled = true;
                chbDrawWire.Enabled = true;

                ManualScaling = true;
                NastaviStatus(ToolStatus.Ready);
            }
        }

        /// <summary>
        /// Does the same per-case update as rbSelected_CheckedChanged, but leaves control enabling
        /// and grid data sources as they are.
        /// </summary>
        private async void dgvMain_SelectionChanged(object sender, EventArgs e)
        {
            NastaviStatus(ToolStatus.Running);
            await WaitMng.WaitAsync();

            ManualScaling = false;

            LoadCaseId = LoadCaseIdTrenutne();
            if (!chbFixedScaling.Checked) ScaleFactor = -1.0f;
            OnRequestAction(TEventArgs.UpdateNeeded());

            LoadRNodeData();

            spScaleFac.Increment = Convert.ToDecimal(ScaleFactor / 3.0f);
            spScaleFac.Value = spScaleFac.Increment * 3;

            ManualScaling = true;
            NastaviStatus(ToolStatus.Ready);
        }
        private void spScaleFac_ValueChanged(object sender, EventArgs e)
        {
            // Ignores assignments made by the handlers while ManualScaling is false.
            if (!ManualScaling) return;

            ScaleFactor = spScaleFac.ValueFlt;
            OnRequestAction(TEventArgs.UpdateNeeded());
        }
        private void chbFixedScaling_CheckedChanged(object sender, EventArgs e)
        {
            // With fixed scaling, the spinner is locked and later selections keep the current
            // ScaleFactor.
            spScaleFac.Enabled = !chbFixedScaling.Checked;
        }
        private void cbcDisCom_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The new index is stored in DrawDispComp and UpdateNeeded is raised.
            DrawDispComp = cbcDisCom.SelectedIndex;
            OnRequestAction(TEventArgs.UpdateNeeded());
        }
        private void chbDrawDomainWire_CheckedChanged(object sender, EventArgs e)
        {
            DrawDomainWire = chbDrawWire.Checked;
            OnRequestAction(TEventArgs.UpdateNeeded());
        }

        //----------------

        private int LoadCaseIdTrenutne()
        {
            // Returns 0 when no row is current. Otherwise it returns the row index plus one,
            // negated when suppressed, so row index 2 gives 3, or -3 if that case is suppressed.
            SLcDataSet.LCasesActRow lcAct = dgvMain.TrenutnaVrstica() as SLcDataSet.LCasesActRow;
            if (lcAct == null)
                return 0;

            int lcid = dgvMain.IndeksTrenutneVrstice() + 1;
            if (SLcDataSetEx.IsSuppressed(lcAct))
                return -lcid;
            else
                return lcid;
        }

        /// <summary>
        /// Updates the cursor, status icon and message for the new status. Null has no branch and
        /// leaves the display as it was.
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
            else if (toolStatus == ToolStatus.Aborting)
            {
                this.Cursor = Cursors.AppStarting;
                labelSign.Image = Properties.Resources.StatusToolPendingQuit;
                labelMessage.Text = "Abort request pending ...";
            }

            // Locks the material list during Running or Aborting, so the regions cannot change
            // during a run.
            bool cre = toolStatus == ToolStatus.Running | toolStatus == ToolStatus.Aborting;
            pnlWork.Enabled = !cre;
        }

        #endregion //Local methods


        #region Fixed methods (do not modify)

        //**********************************************************************
        private void btnHelp_Click(object sender, EventArgs e)
        {
            // The help viewer is shown with this form as its owner.
            DDlgViewFrm frmHelp = new DDlgViewFrm(toolName);
            frmHelp.Show(this);
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        //**********************************************************************
        private async void tsbApply_Click(object sender, EventArgs e)
        {
            // Zero means no region is checked, so nothing is run.
            long matFlags = chbMats.ListCheckFlags;
            if (matFlags == 0)
            {
                MessageBox.Show("No regions selected. Select at least one region.",
                            "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Done before the run starts, so Apply cannot be pressed again while the tool runs.
            this.pnlWork2.Enabled = true;
            this.tsbApply.Enabled = false;

            PrcMng.ClearFlags();
            try
            {
                NastaviStatus(ToolStatus.Running);

                // Builds the helper command from the session directory and two switches. The
                // region mask goes into the command list file, so a mask of 5 writes
                // "Set.MatRegFlags=5".
                PrcMng.Initialize("pt_sppg");
                PrcMng.AddArgument(Session.SessionDirectory);
                PrcMng.AddArgument("-com");
                PrcMng.AddArgument("-cur");
                PrcMng.AddToCmdList("Set.MatRegFlags=" + matFlags.ToString());

                PrcMng.WriteCmdListToFile();
                
                // The run reports failure as a returned exception rather than by throwing.
                Exception exc = await PrcMng.RunToolAsync();

                // The helper's log records are added before the exception check, so they are kept
                // on failure too.
                Logger.AddRecords(PrcMng.ToolLoggerRecords);
                // Rethrown into the catch below, which sets Error, logs the exception and raises
                // ReportError.
                if(exc != null) throw exc;

                OnRequestAction(TEventArgs.UpdateNeeded());
                NastaviStatus(ToolStatus.Ready);
            }
            catch (Exception exc)
            {
                NastaviStatus(ToolStatus.Error);
                Logger.AddErrRecord(exc);
                OnRequestAction(TEventArgs.ReportError());
            }
        }

        //**********************************************************************
        private static bool IsBitSet(int flags, int ibit)
        {
            return (flags & (0x1 << ibit)) != 0;
        }
        /// <summary>
        /// ORs in one bit, so SetBit(5, 1) gives 7. C# masks int shift counts to five bits, so
        /// position 32 acts as position 0.
        /// </summary>
        private static int SetBit(int operand, int position)
        {
            return operand | (1 << position);
        }
        /// <summary>
        /// ANDs with a mask that lacks only that bit, so ClearBit(7, 0) uses mask ~1 and gives 6.
        /// </summary>
        private static int ClearBit(int operand, int position)
        {
            int mask = ~(1 << position);
            return operand & mask;
        }

        #endregion //Fixed methods (do not modify)

    }//cls
    //#########->
}
