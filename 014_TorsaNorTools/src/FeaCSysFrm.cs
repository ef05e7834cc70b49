/*
 * A WinForms dialog for editing the rows of Session.DsMain.CSystems, each holding an origin (Ox,
 * Oy, Oz) and three axis vectors E1, E2 and E3, in a command grid with a type combo box and a
 * transform button. Static fields record the one live instance and its status, so the static entry
 * points can reach the open form from outside. Load restores the window position, builds the grid
 * columns, binds the table and hooks the grid events. Selection changes, origin edits, type
 * changes and transforms raise RequestAction with the current row so a listener can redraw it. OK
 * and Cancel both call Ustavitev first, then either save or reject the session data set.
 */
using System.Drawing;
using System.Windows.Forms;
using TorsaNor.Gr;
using TorsaNor.Ds;
using TorsaNor.Sys;
using TorsaNor.Uti;

namespace TorsaNor.Tools {
  public class FeaCSysFrm : Form {
    /// <summary>
    /// Null means no usable instance: it holds before the first Load and again after Ustavitev.
    /// </summary>
    private enum ToolStatus { Null, Ready, Running, Warning, Error, Finished, Aborting };
    /// <summary>
    /// Static, so it is shared by all instances; the static helpers and TryDrawObject return early
    /// while it is Null.
    /// </summary>
    private static ToolStatus toolStatus = ToolStatus.Null;
    /// <summary>
    /// Set in Load and cleared in Ustavitev; AddCSysAtClickedNode casts it back to FeaCSysFrm to
    /// reach the grid.
    /// </summary>
    private static Form toolFormInstance = null;
    /// <summary>
    /// Key for the saved window position in Config and the topic passed to the help viewer.
    /// </summary>
    private static string toolName = "FeaCSysFrm";
    /// <summary>
    /// Most recent transform form; its TransformCode and TransformValue are read when it raises
    /// RequestAction.
    /// </summary>
    private FeaCSysTraFrm transformFrm;
    private string modelDirectory;
    private void LocalizeComponentEn() {
      labelSign.Text = "Sign";                                    // Localizable
      labelMessage.Text = "Message";                              // Localizable
      btnOK.Text = "OK";                                          // Localizable
      btnHelp.Text = "Help";                                      // Localizable
      cmg.TitleText = "Optimization coordinate systems";          // Localizable
      labCSysTyp.Text = "Type";                                   // Localizable
      btnTransform.Text = "Transform ...";                        // Localizable
      btnCancel.Text = "Cancel";                                  // Localizable
      this.Text = "Coordinate systems";                           // Localizable
    }
    private void LocalizeComponentJp() {
      labelSign.Text = "符号";                                    // Localizable
      labelMessage.Text = "メッセージ";                           // Localizable
      btnOK.Text = "OK";                                          // Localizable
      btnHelp.Text = "ヘルプ";                                    // Localizable
      cmg.TitleText = "最適化座標系";                             // Localizable
      labCSysTyp.Text = "タイプ";                                 // Localizable
      btnTransform.Text = "変換...";                              // Localizable
      btnCancel.Text = "キャンセル";                              // Localizable
      this.Text = "座標系";                                       // Localizable
    }
    /// <summary>
    /// True until the first Load has run, and true again once the dialog has closed through OK or
    /// Cancel.
    /// </summary>
    public static bool IsNull {
      get { return toolStatus == ToolStatus.Null; }
    }
    public static void MoveToOrigin() {
      if (toolStatus == ToolStatus.Null) return;
      if (toolFormInstance == null) return;
      toolFormInstance.Location = new Point(0, 0);
    }
    public static void HideToggle() {
      if (toolStatus == ToolStatus.Null) return;
      if (toolFormInstance == null) return;
      // Only Minimized counts as hidden, so a maximized window is minimized and a minimized one
      // returns to Normal rather than to maximized.
      if (toolFormInstance.WindowState == FormWindowState.Minimized) toolFormInstance.WindowState = FormWindowState.Normal;
      else toolFormInstance.WindowState = FormWindowState.Minimized;
    }
    public event System.EventHandler<TEventArgs> RequestAction;
    protected virtual void OnRequestAction(TEventArgs e) {
      if (RequestAction != null) RequestAction(this, e);
    }
    public FeaCSysFrm() {
      InitializeComponent();
      // Runs after InitializeComponent because it overwrites texts on controls that must already
      // exist.
      LocalizeComponent();
      this.Load += thisForm_Load;
    }
    private void thisForm_Load(object sender, System.EventArgs e) {
      toolFormInstance = this;
      Point pos = Config.ToolWindowPosition(toolName);
      // The location is set before LocationChanged is hooked below, so this initial placement is
      // not written back to Config.
      Location = Sistem.TotalScreenWinLocation(pos.X, pos.Y, this.Width, this.Height);
      this.FormClosing += thisForm_FormClosing;
      this.FormClosed += thisForm_FormClosed;
      this.LocationChanged += thisForm_LocationChanged;
      this.OnLoadSettings();
    }
    private void thisForm_FormClosing(object sender, FormClosingEventArgs e) {
      // Any close that does not come from OK or Cancel, such as the title-bar button, is stopped
      // and sent through btnCancel_Click. That handler sets DialogResult to OK before closing, so
      // the second close passes; if the user declines its prompt, the form stays open.
      if (this.DialogResult != DialogResult.OK) {
        e.Cancel = true;
        this.btnCancel_Click(this, System.EventArgs.Empty);
      }
    }
    private void thisForm_FormClosed(object sender, FormClosedEventArgs e) {
      System.GC.Collect();
    }
    private void thisForm_LocationChanged(object sender, System.EventArgs e) {
      // Only Normal-state positions are stored, so minimizing or maximizing does not overwrite the
      // saved location.
      if (this.WindowState == FormWindowState.Normal) Config.SetToolWindowPosition(toolName, Location.X, Location.Y);
    }
    /// <summary>
    /// Index 1 switches to the Japanese texts; any other value keeps the texts set in
    /// InitializeComponent.
    /// </summary>
    private void LocalizeComponent() { if (Config.UiLocalizationIndex == 1) this.LocalizeComponentJp(); }
    private void OnLoadSettings() {
      this.UpdateDataStatus();
      Session.DsShrani();
      modelDirectory = Session.SessionDirectory;
      cmg.ShowCommands(true, true, false, false, true, false, true, true);

      cmg.AddNewRow += cmg_AddNewRow;
      cmg.AddRowCopy += cmg_AddRowCopy;
      cmg.GetFromClipboard += cmg_GetFromClipboard;
      // Columns are declared before AttachDataTable, and their names match the CSystems columns
      // they display.
      cmg.Grid.DodajImageStolpec("Status");
      cmg.Grid.DodajKeyStolpec("IdKey");
      cmg.Grid.DodajTxtStolpecF("Name");
      cmg.Grid.DodajTxtStolpec("Notes");
      cmg.Grid.DodajTxtStolpecRO("Type");
      cmg.Grid.DodajFltStolpecG4("Ox");
      cmg.Grid.DodajFltStolpecG4("Oy");
      cmg.Grid.DodajFltStolpecG4("Oz");
      // The axis columns are read-only in the grid; they change only through new rows, copies,
      // clipboard pastes or the transform form.
      cmg.Grid.DodajFltStolpecG4RO("E1x");
      cmg.Grid.DodajFltStolpecG4RO("E1y");
      cmg.Grid.DodajFltStolpecG4RO("E1z");
      cmg.Grid.DodajFltStolpecG4RO("E2x");
      cmg.Grid.DodajFltStolpecG4RO("E2y");
      cmg.Grid.DodajFltStolpecG4RO("E2z");
      cmg.Grid.DodajFltStolpecG4RO("E3x");
      cmg.Grid.DodajFltStolpecG4RO("E3y");
      cmg.Grid.DodajFltStolpecG4RO("E3z");

      cmg.AttachDataTable(Session.DsMain.CSystems, false);
      // Edits to these origin columns raise CriticalColumnChanged, which triggers a redraw.
      cmg.Grid.CriticalColumnsList.Add("Ox");
      cmg.Grid.CriticalColumnsList.Add("Oy");
      cmg.Grid.CriticalColumnsList.Add("Oz");

      cbcCSysTyp.ItemsAddEnum(typeof(SDataSetEx.CSystemTypes));
      cbcCSysTyp.HaveNewValue += cbcCSysType_HaveNewValue;

      // Ready must be set before TryDrawObject, because that method does nothing while the status
      // is Null.
      NastaviStatus(ToolStatus.Ready);
      PosodobiStanje();
      this.TryDrawObject();
      // The grid events are hooked last, so the selection changes caused by binding and setup do
      // not run the handlers early.
      cmg.Grid.CriticalColumnChanged += dgvMain_CriticalColumnChanged;
      cmg.Grid.SelectionChanged += dgvMain_SelectionChanged;
    }
    private void dgvMain_CriticalColumnChanged(object sender, System.EventArgs e) {
      TryDrawObject();
    }
    private void dgvMain_SelectionChanged(object sender, System.EventArgs e) {
      PosodobiStanje();
      this.TryDrawObject();
    }
    private void cbcCSysType_HaveNewValue(object sender, System.EventArgs e) {
      var rw = cmg.Grid.TrenutnaVrstica() as SDataSet.CSystemsRow;
      if (rw == null) return;
      // Stores the selected combo item as the row's Type string, then rechecks the data status and
      // redraws.
      rw.Type = cbcCSysTyp.GetItem();
      UpdateDataStatus();
      TryDrawObject();
    }
    private void PosodobiStanje() {
      // Syncs the combo box with the current row. With no row, it clears the combo and disables
      // the type and transform controls.
      var rw = cmg.Grid.TrenutnaVrstica() as SDataSet.CSystemsRow;
      bool isRwSelected = (rw != null);
      if (isRwSelected) {
        cbcCSysTyp.SetItem(rw.Type);
      } else {
        cbcCSysTyp.SetItemNull();
      }
      btnTransform.Enabled = isRwSelected;
      labCSysTyp.Enabled = isRwSelected;
      cbcCSysTyp.Enabled = isRwSelected;
    }
    private void Ustavitev() {
      // Resets the static state so the static helpers and TryDrawObject stop acting on a closing
      // form, and detaches the grid from the table before it is saved or rejected.
      toolStatus = ToolStatus.Null;
      FeaCSysFrm.toolFormInstance = null;
      cmg.Grid.OdstraniDataSource();
    }
    private void NastaviStatus(ToolStatus status) {
      // Sets the status icon and message. These message texts stay in English, unlike the
      // localized labels.
      toolStatus = status;
      if (toolStatus == ToolStatus.Ready) {
        this.Cursor = Cursors.Default;
        labelSign.Image = TorsaNor.Tools.Properties.Resources.StatusToolReady;
        labelMessage.Text = "Ready";
      } else if (toolStatus == ToolStatus.Running) {
        this.Cursor = Cursors.AppStarting;
        labelSign.Image = TorsaNor.Tools.Properties.Resources.StatusToolRunning;
        labelMessage.Text = "Running ...";
      } else if (toolStatus == ToolStatus.Warning) {
        this.Cursor = Cursors.Default;
        labelSign.Image = TorsaNor.Tools.Properties.Resources.StatusToolWarning;
        labelMessage.Text = "Warnings were raised. See the logger for details.";
      } else if (toolStatus == ToolStatus.Error) {
        this.Cursor = Cursors.Default;
        labelSign.Image = TorsaNor.Tools.Properties.Resources.StatusToolError;
        labelMessage.Text = "Errors were encountered. See the logger for details.";
      } else if (toolStatus == ToolStatus.Finished) {
        this.Cursor = Cursors.Default;
        labelSign.Image = TorsaNor.Tools.Properties.Resources.StatusToolSuccess;
        labelMessage.Text = "Success";
      } else if (toolStatus == ToolStatus.Aborting) {
        this.Cursor = Cursors.AppStarting;
        labelSign.Image = TorsaNor.Tools.Properties.Resources.StatusToolPendingQuit;
        labelMessage.Text = "Abort request pending ...";
      }
      // Despite its name, this is true while Running or Aborting, which is exactly when the work
      // panel is disabled.
      bool enableCmds = (toolStatus == ToolStatus.Running | toolStatus == ToolStatus.Aborting);
      pnlWork.Enabled = !enableCmds;
    }
    private void UpdateDataStatus() {
      Session.DsMain.PreveriStatusCSystems();
    }
    /// <summary>
    /// Called from outside the form: it adds a row whose origin is the clicked vertex's coordinates
    /// from GEngine, then makes that new last row current.
    /// </summary>
    public static void AddCSysAtClickedNode() {
      if (toolStatus == ToolStatus.Null) return;
      if (toolFormInstance == null) return;
      var frm = toolFormInstance as FeaCSysFrm;
      float x, y, z;
      GEngine.GetClickedVtxWcsCoordinates(out x, out y, out z);
      frm.AddNewCSys(x, y, z);
      frm.cmg.Grid.SetLastCurrent();
    }
    private void btnHelp_Click(object sender, System.EventArgs e) {
      var frm = new DDlgViewFrm(FeaCSysFrm.toolName);
      frm.Show(this);
    }
    private void btnCancel_Click(object sender, System.EventArgs e) {
      // Cancel is ignored while the status is Running. The prompt appears only when DsImaSpremembe
      // reports changes.
      if (toolStatus == ToolStatus.Running) return;
      if (Session.DsImaSpremembe()) {
        if (MessageBox.Show("This will cancel all changes made within this dialog." + System.Environment.NewLine + "Click OK to continue.", "RalnoVio",
          MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel) return;
      }
      Ustavitev();
      Session.DsZavrniSpremembe();
      // DialogResult OK is set before Close so FormClosing lets this close through instead of
      // routing it back here.
      this.DialogResult = DialogResult.OK;
      this.Close();
    }
    private void btnOK_Click(object sender, System.EventArgs e) {
      // OK asks no confirmation. It resets the static state, calls DsShrani and
      // UpdateDsProperties, then SaveMxCSystems, and closes with DialogResult OK.
      Session.ClearMxr();
      Ustavitev();
      Session.DsShrani();
      Session.UpdateDsProperties();
      Session.DsMain.SaveMxCSystems();
      this.DialogResult = DialogResult.OK;
      this.Close();
    }
    private void cmg_AddNewRow(object sender, System.EventArgs e) {
      this.AddNewCSys(0f, 0f, 0f);
      cmg.Grid.SetLastCurrent();
    }
    private void cmg_AddRowCopy(object sender, System.EventArgs e) {
      var rw = cmg.Grid.TrenutnaVrstica() as SDataSet.CSystemsRow;
      if (rw == null) return;
      var rwr = Session.DsMain.CSystems.NewCSystemsRow();
      // Copies every column, including Type and the axes, then replaces IdKey so the copy does not
      // share the source row's key.
      rwr.ItemArray = rw.ItemArray;
      rwr.IdKey = Session.DsMain.GetCSystemsIdKey();
      Session.DsMain.CSystems.AddCSystemsRow(rwr);
      cmg.Grid.SetLastCurrent();
    }
    private void cmg_GetFromClipboard(object sender, System.EventArgs e) {
      try {
        string[] hdrs = cmg.GetClipboardHeaders();
        int nl = cmg.GetClipboardLinesNumber();
        // Clipboard lines are indexed from 1 to nl. Status and IdKey values are never pasted, and
        // blank cells leave the new row's default. Each value is assigned as a trimmed string.
        for (int i = 1; i <= nl; i++) {
          var rw = Session.DsMain.CSystems.NewCSystemsRow();
          rw.Status = 0;
          rw.IdKey = Session.DsMain.GetCSystemsIdKey();
          string[] vals = cmg.GetClipboardLineItems(i);
          for (int j = 0; j < hdrs.Length; j++) {
            if (hdrs[j] == "Status") continue;
            if (hdrs[j] == "IdKey") continue;
            if (vals[j].Trim() == string.Empty) continue;
            rw[hdrs[j]] = vals[j].Trim();
          }
          Session.DsMain.CSystems.AddCSystemsRow(rw);
        }
        UpdateDataStatus();
      } catch (System.Exception exc) {
        MessageBox.Show("Error during retrieving data from clipboard." + System.Environment.NewLine + exc.Message,
          "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }
    }
    /// <summary>
    /// A new row has type General and axes equal to the unit vectors (1,0,0), (0,1,0) and (0,0,1)
    /// at the given origin.
    /// </summary>
    private void AddNewCSys(float x, float y, float z) {
      var rw = Session.DsMain.CSystems.NewCSystemsRow();
      rw.Status = 0;
      rw.IdKey = Session.DsMain.GetCSystemsIdKey();
      rw.Type = SDataSetEx.CSystemTypes.General.ToString();
      rw.Ox = x;
      rw.Oy = y;
      rw.Oz = z;
      rw.E1x = 1;
      rw.E1y = 0;
      rw.E1z = 0;
      rw.E2x = 0;
      rw.E2y = 1;
      rw.E2z = 0;
      rw.E3x = 0;
      rw.E3y = 0;
      rw.E3z = 1;
      Session.DsMain.CSystems.AddCSystemsRow(rw);
    }
    private void btnTransform_Click(object sender, System.EventArgs e) {
      // Allows only one transform form at a time, as reported by FeaCSysTraFrm.IsNull.
      if (!FeaCSysTraFrm.IsNull) return;
      transformFrm = new FeaCSysTraFrm();
      transformFrm.IniSettings(this.Bounds);
      transformFrm.RequestAction += transformFrm_RequestAction;
      transformFrm.Show(this);
    }
    private void transformFrm_RequestAction(object sender, TEventArgs e) {
      var rw = cmg.Grid.TrenutnaVrstica() as SDataSet.CSystemsRow;
      // With no current row the request is ignored and no redraw happens.
      if (rw == null) return;
      float val;
      // Codes 11 to 13 move the origin along E1, E2 or E3 by the value. For example, origin
      // (0,0,0) with E1 = (1,0,0) and value 5 gives Ox = 5. Codes 21 to 23 rotate by the value in
      // degrees about E1, E2 or E3. Any other code changes nothing but still redraws.
      switch (transformFrm.TransformCode) {
        case 11:
          val = transformFrm.TransformValue;
          rw.Ox += rw.E1x * val;
          rw.Oy += rw.E1y * val;
          rw.Oz += rw.E1z * val;
          break;
        case 12:
          val = transformFrm.TransformValue;
          rw.Ox += rw.E2x * val;
          rw.Oy += rw.E2y * val;
          rw.Oz += rw.E2z * val;
          break;
        case 13:
          val = transformFrm.TransformValue;
          rw.Ox += rw.E3x * val;
          rw.Oy += rw.E3y * val;
          rw.Oz += rw.E3z * val;
          break;
        case 21:
          val = transformFrm.TransformValue;
          this.RotX(val, rw);
          break;
        case 22:
          val = transformFrm.TransformValue;
          this.RotY(val, rw);
          break;
        case 23:
          val = transformFrm.TransformValue;
          this.RotZ(val, rw);
          break;
        default:
          break;
      }
      TryDrawObject();
    }
    /// <summary>
    /// Rotates E2 and E3 within their plane and leaves E1 unchanged. Both results are computed
    /// before either is stored, so the new E3 is built from the old E2. For example, 90 degrees on
    /// unit axes gives E2 = (0,0,1) and E3 = (0,-1,0).
    /// </summary>
    private void RotX(float deg, SDataSet.CSystemsRow rw) {
      float sin = (float)System.Math.Sin(deg * System.Math.PI / 180);
      float cos = (float)System.Math.Cos(deg * System.Math.PI / 180);
      float e2x = rw.E2x * cos + rw.E3x * sin;
      float e2y = rw.E2y * cos + rw.E3y * sin;
      float e2z = rw.E2z * cos + rw.E3z * sin;
      float e3x = - rw.E2x * sin + rw.E3x * cos;
      float e3y = - rw.E2y * sin + rw.E3y * cos;
      float e3z = - rw.E2z * sin + rw.E3z * cos;
      rw.E2x = e2x;
      rw.E2y = e2y;
      rw.E2z = e2z;
      rw.E3x = e3x;
      rw.E3y = e3y;
      rw.E3z = e3z;
    }
    private void RotY(float deg, SDataSet.CSystemsRow rw) {
      // The negated angle turns the update into E1' = E1·cos − E3·sin and E3' = E1·sin + E3·cos. A
      // positive angle therefore turns E3 toward E1, matching the cyclic order used by RotX (E2
      // toward E3) and RotZ (E1 toward E2).
      float sin = (float)System.Math.Sin(-deg * System.Math.PI / 180);
      float cos = (float)System.Math.Cos(-deg * System.Math.PI / 180);
      float e1x = rw.E1x * cos + rw.E3x * sin;
      float e1y = rw.E1y * cos + rw.E3y * sin;
      float e1z = rw.E1z * cos + rw.E3z * sin;
      float e3x = - rw.E1x * sin + rw.E3x * cos;
      float e3y = - rw.E1y * sin + rw.E3y * cos;
      float e3z = - rw.E1z * sin + rw.E3z * cos;
      rw.E1x = e1x;
      rw.E1y = e1y;
      rw.E1z = e1z;
      rw.E3x = e3x;
      rw.E3y = e3y;
      rw.E3z = e3z;
    }
    private void RotZ(float deg, SDataSet.CSystemsRow rw) {
      // Leaves E3 unchanged. With unit axes, 90 degrees gives E1 = (0,1,0) and E2 = (-1,0,0).
      float sin = (float)System.Math.Sin(deg * System.Math.PI / 180);
      float cos = (float)System.Math.Cos(deg * System.Math.PI / 180);
      float e1x = rw.E1x * cos + rw.E2x * sin;
      float e1y = rw.E1y * cos + rw.E2y * sin;
      float e1z = rw.E1z * cos + rw.E2z * sin;
      float e2x = - rw.E1x * sin + rw.E2x * cos;
      float e2y = - rw.E1y * sin + rw.E2y * cos;
      float e2z = - rw.E1z * sin + rw.E2z * cos;
      rw.E1x= e1x;
      rw.E1y = e1y;
      rw.E1z = e1z;
      rw.E2x = e2x;
      rw.E2y = e2y;
      rw.E2z = e2z;
    }
    private void TryDrawObject() {
      if (toolStatus == ToolStatus.Null) return;
      // The row is null when nothing is selected and is passed on as it is. An exception from a
      // RequestAction listener is logged and sets the Error status. Focus returns to the grid in
      // every case.
      SDataSet.CSystemsRow rw = cmg.Grid.TrenutnaVrstica() as SDataSet.CSystemsRow;
      try {
        OnRequestAction(TEventArgs.UpdateDrawNeeded(rw));
      } catch (System.Exception exc) {
        Logger.AddErrRecord(exc);
        NastaviStatus(ToolStatus.Error);
        return;
      } finally {
        this.cmg.Grid.Focus();
      }
    }
    protected override void Dispose(bool disposing) {
      // components is only disposed when non-null and when called with disposing set to true.
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

#region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FeaCSysFrm));
      this.statusStripMain = new System.Windows.Forms.StatusStrip();
      this.labelSign = new System.Windows.Forms.ToolStripStatusLabel();
      this.labelMessage = new System.Windows.Forms.ToolStripStatusLabel();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnHelp = new System.Windows.Forms.Button();
      this.pnlWork = new System.Windows.Forms.Panel();
      this.cmg = new TorsaNor.Tools.ZenroNia.CmdGrid();
      this.labCSysTyp = new System.Windows.Forms.Label();
      this.cbcCSysTyp = new TorsaNor.Tools.ZenroNia.ComboBoxList();
      this.btnTransform = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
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
      this.statusStripMain.Location = new System.Drawing.Point(0, 419);
      this.statusStripMain.Name = "statusStripMain";
      this.statusStripMain.Size = new System.Drawing.Size(784, 22);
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
      this.btnOK.Location = new System.Drawing.Point(689, 13);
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
      // pnlWork
      //
      this.pnlWork.Controls.Add(this.cmg);
      this.pnlWork.Controls.Add(this.labCSysTyp);
      this.pnlWork.Controls.Add(this.cbcCSysTyp);
      this.pnlWork.Controls.Add(this.btnTransform);
      this.pnlWork.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlWork.Location = new System.Drawing.Point(0, 0);
      this.pnlWork.Name = "pnlWork";
      this.pnlWork.Size = new System.Drawing.Size(784, 371);
      this.pnlWork.TabIndex = 1;
      //
      // cmg
      //
      this.cmg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
      | System.Windows.Forms.AnchorStyles.Left) 
      | System.Windows.Forms.AnchorStyles.Right)));
      this.cmg.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.cmg.Location = new System.Drawing.Point(20, 75);
      this.cmg.Name = "cmg";
      this.cmg.Size = new System.Drawing.Size(744, 272);
      this.cmg.TabIndex = 13;
      this.cmg.TitleText = "Optimization coordinate systems";
      //
      // labCSysTyp
      //
      this.labCSysTyp.AutoSize = true;
      this.labCSysTyp.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
      this.labCSysTyp.Location = new System.Drawing.Point(20, 20);
      this.labCSysTyp.Name = "labCSysTyp";
      this.labCSysTyp.Size = new System.Drawing.Size(30, 13);
      this.labCSysTyp.TabIndex = 12;
      this.labCSysTyp.Text = "Type";
      //
      // cbcCSysTyp
      //
      this.cbcCSysTyp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
      this.cbcCSysTyp.DescriptionText = "Defines the type of coordinates used for this system.";
      this.cbcCSysTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbcCSysTyp.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.cbcCSysTyp.ForeColor = System.Drawing.Color.Navy;
      this.cbcCSysTyp.FormattingEnabled = true;
      this.cbcCSysTyp.Location = new System.Drawing.Point(20, 36);
      this.cbcCSysTyp.Name = "cbcCSysTyp";
      this.cbcCSysTyp.Size = new System.Drawing.Size(150, 23);
      this.cbcCSysTyp.TabIndex = 3;
      //
      // btnTransform
      //
      this.btnTransform.Location = new System.Drawing.Point(176, 36);
      this.btnTransform.Name = "btnTransform";
      this.btnTransform.Size = new System.Drawing.Size(150, 23);
      this.btnTransform.TabIndex = 4;
      this.btnTransform.Text = "Transform ...";
      this.btnTransform.UseVisualStyleBackColor = true;
      this.btnTransform.Click += new System.EventHandler(this.btnTransform_Click);
      //
      // btnCancel
      //
      this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
      this.btnCancel.Location = new System.Drawing.Point(590, 13);
      this.btnCancel.Margin = new System.Windows.Forms.Padding(12);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 1;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      //
      // pnlCmd
      //
      this.pnlCmd.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.pnlCmd.Controls.Add(this.btnHelp);
      this.pnlCmd.Controls.Add(this.btnOK);
      this.pnlCmd.Controls.Add(this.btnCancel);
      this.pnlCmd.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlCmd.Location = new System.Drawing.Point(0, 371);
      this.pnlCmd.Name = "pnlCmd";
      this.pnlCmd.Size = new System.Drawing.Size(784, 48);
      this.pnlCmd.TabIndex = 0;
      //
      // FeaCSysFrm
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(784, 441);
      this.Controls.Add(this.pnlWork);
      this.Controls.Add(this.pnlCmd);
      this.Controls.Add(this.statusStripMain);
      this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MinimumSize = new System.Drawing.Size(800, 480);
      this.Name = "FeaCSysFrm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Coordinate systems";
      this.statusStripMain.ResumeLayout(false);
      this.statusStripMain.PerformLayout();
      this.pnlWork.ResumeLayout(false);
      this.pnlWork.PerformLayout();
      this.pnlCmd.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
#endregion

    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.StatusStrip statusStripMain;
    private System.Windows.Forms.ToolStripStatusLabel labelSign;
    private System.Windows.Forms.ToolStripStatusLabel labelMessage;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnHelp;
    private System.Windows.Forms.Panel pnlWork;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Label labCSysTyp;
    private TorsaNor.Tools.ZenroNia.ComboBoxList cbcCSysTyp;
    private System.Windows.Forms.Panel pnlCmd;
    private System.Windows.Forms.Button btnTransform;
    private TorsaNor.Tools.ZenroNia.CmdGrid cmg;
  }
}
