using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TorsaNor.Ds;
using TorsaNor.Tools.ZenroNia;

namespace TorsaNor.Tools
{
	/// <summary>
	/// Data dialog of one configurator record, built as OptTConDataFrm: regions and coordinate
	/// system chosen from lists with Edit buttons, values in spinners. Every change is written to
	/// the row at once and reported through RequestAction. The derived forms list their columns.
	/// </summary>
	public abstract class OptCfgDataFrm : Form
	{
		#region Public significant events
		public event EventHandler<TEventArgs> RequestAction;
		protected virtual void OnRequestAction(TEventArgs e)
		{
			EventHandler<TEventArgs> handler = RequestAction;
			if (handler != null)
				handler(this, e);
		}
		#endregion

		private readonly string toolName;
		private Rectangle parentBounds;
		private DataRow dataRow;
		// Set while PushDataRow fills the controls, so filling writes nothing back.
		private bool loading;
		private readonly List<Action> loaders = new List<Action>();

		private Panel pnlWork;
		private TableLayoutPanel tlpData;
		private Button btnHelp;
		private Button btnClose;
		private Button btnPreview;

		protected OptCfgDataFrm(string toolName, string title)
		{
			this.toolName = toolName;
			InitializeComponent();
			Text = title;
			if (Sys.Config.UiLocalizationIndex == 1)
				btnPreview.Text = "プレビュー";

			Load += thisForm_Load;
			FormClosed += thisForm_FormClosed;
		}

		/// <summary>
		/// Sets the static status of the derived form (its IsNull).
		/// </summary>
		protected abstract void SetOpen(bool open);

		/// <summary>
		/// Called after the user changed a column of the row.
		/// </summary>
		protected virtual void OnColumnChanged(string column, bool drawNeeded)
		{
			OnRequestAction(drawNeeded ? TEventArgs.UpdateDrawNeeded(null) : TEventArgs.UpdateNeeded());
		}

		public void IniSettings(Rectangle parentRec)
		{
			// Must come before Show, or the window opens at the origin.
			parentBounds = parentRec;
			SetOpen(true);
		}

		public void PushDataRow(DataRow rw)
		{
			// With no row the work panel is disabled, because every handler writes to the row.
			dataRow = rw;
			if (rw == null)
			{
				pnlWork.Enabled = false;
				return;
			}
			loading = true;
			foreach (Action load in loaders) load();
			loading = false;
			pnlWork.Enabled = true;
		}

		/// <summary>
		/// Locks the dialog while OptCfgFrm runs a helper.
		/// </summary>
		public void NastaviStatus(bool locked)
		{
			pnlWork.Enabled = !locked && dataRow != null;
			btnPreview.Enabled = pnlWork.Enabled;
		}

		private void thisForm_Load(object sender, EventArgs e)
		{
			Location = parentBounds.Location;
			SetOpen(true);
		}

		private void thisForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			SetOpen(false);
			GC.Collect();
		}

		private void SetValue(string column, object value, bool drawNeeded)
		{
			if (loading || dataRow == null) return;
			dataRow[column] = value;
			OnColumnChanged(column, drawNeeded);
		}

		private object GetValue(string column)
		{
			return dataRow.IsNull(column) ? null : dataRow[column];
		}

		#region Fields of the derived forms
		/// <summary>
		/// A list of keys (regions, coordinate systems) with an Edit button raising editRequest.
		/// </summary>
		protected void AddList(string column, string label, Func<IEnumerable<object>> items, Func<TEventArgs> editRequest)
		{
			ComboBoxVarList cbs = new ComboBoxVarList();
			cbs.Width = 200;
			// The row keeps the list text, as OptTConDataFrm stores it.
			cbs.ItemsListRequired += (s, e) => cbs.Items.AddRange(items().ToArray());
			cbs.HaveNewValue += (s, e) => SetValue(column, cbs.GetItem(), true);
			loaders.Add(() =>
			{
				cbs.Items.Clear();
				cbs.Items.AddRange(items().ToArray());
				cbs.SetItem(Convert.ToString(GetValue(column)));
			});
			Button btnEdit = new Button();
			btnEdit.Text = "Edit ...";
			btnEdit.AutoSize = true;
			btnEdit.Click += (s, e) => OnRequestAction(editRequest());
			AddRow(label, cbs, btnEdit);
		}

		/// <summary>
		/// Volume region, surface region and coordinate system, which every configurator has.
		/// </summary>
		protected void AddRegionLists()
		{
			AddList("VReg", "Volume region to be configured",
				() => Session.DsMain.VRegions.Select(rw => Session.DsMain.IdKeyIme(rw)), TEventArgs.EditVReg);
			AddList("SReg", "Surface region",
				() => Session.DsMain.SRegions.Select(rw => Session.DsMain.IdKeyIme(rw)), TEventArgs.EditSReg);
			AddList("CSys", "Coordinate system",
				() => Session.DsMain.CSystemsComboList(), TEventArgs.EditCSys);
		}

		protected void AddFloat(string column, string label, float low, float upp)
		{
			EngSpinFlt sp = new EngSpinFlt();
			sp.Width = 100;
			sp.LowLimit = low;
			sp.UppLimit = upp;
			sp.ValueFormat = "G4";
			sp.DecimalPlaces = 4;
			sp.HaveNewValue += (s, e) => SetValue(column, sp.ValueFlt, false);
			loaders.Add(() => sp.ValueFlt = Convert.ToSingle(GetValue(column) ?? 0f));
			AddRow(label, sp, null);
		}

		protected void AddInt(string column, string label, int low, int upp)
		{
			EngSpinInt sp = new EngSpinInt();
			sp.Width = 100;
			sp.LowLimit = low;
			sp.UppLimit = upp;
			sp.HaveNewValue += (s, e) => SetValue(column, sp.ValueInt, false);
			loaders.Add(() => sp.Value = Math.Max(low, Math.Min(upp, Convert.ToInt32(GetValue(column) ?? low))));
			AddRow(label, sp, null);
		}

		protected void AddEnum(string column, string label, Type enumType)
		{
			ComboBoxList cbc = new ComboBoxList();
			cbc.DropDownStyle = ComboBoxStyle.DropDownList;
			cbc.Width = 200;
			cbc.ItemsAddEnum(enumType);
			cbc.HaveNewValue += (s, e) => SetValue(column, cbc.GetItem(), true);
			loaders.Add(() => cbc.SetItem(Convert.ToString(GetValue(column))));
			AddRow(label, cbc, null);
		}

		protected void AddBool(string column, string label)
		{
			CheckBoxEng chb = new CheckBoxEng();
			chb.AutoSize = true;
			chb.CheckedChanged += (s, e) => SetValue(column, chb.Checked, false);
			loaders.Add(() => chb.Checked = Convert.ToBoolean(GetValue(column) ?? false));
			AddRow(label, chb, null);
		}

		private void AddRow(string label, Control editor, Control button)
		{
			Label lbl = new Label();
			lbl.Text = label;
			lbl.AutoSize = true;
			lbl.Anchor = AnchorStyles.Left;
			int row = tlpData.RowCount++;
			tlpData.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			tlpData.Controls.Add(lbl, 0, row);
			tlpData.Controls.Add(editor, 1, row);
			if (button != null) tlpData.Controls.Add(button, 2, row);
		}
		#endregion

		private void btnHelp_Click(object sender, EventArgs e)
		{
			Uti.DDlgViewFrm dlgFrm = new Uti.DDlgViewFrm(toolName);
			dlgFrm.Show(this);
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Asks OptCfgFrm to run the configurator preview of the row.
		/// </summary>
		private void btnPreview_Click(object sender, EventArgs e)
		{
			OnRequestAction(TEventArgs.Command(dataRow));
		}

		private void InitializeComponent()
		{
			this.pnlWork = new Panel();
			this.tlpData = new TableLayoutPanel();
			this.btnHelp = new Button();
			this.btnClose = new Button();
			this.btnPreview = new Button();
			FlowLayoutPanel pnlButtons = new FlowLayoutPanel();
			this.SuspendLayout();

			this.tlpData.AutoSize = true;
			this.tlpData.ColumnCount = 3;
			this.tlpData.Dock = DockStyle.Top;
			this.tlpData.Padding = new Padding(10);

			this.pnlWork.AutoScroll = true;
			this.pnlWork.Dock = DockStyle.Fill;
			this.pnlWork.Controls.Add(this.tlpData);

			this.btnHelp.Text = "Help";
			this.btnHelp.Size = new Size(75, 23);
			this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
			this.btnClose.Text = "Close";
			this.btnClose.Size = new Size(75, 23);
			this.btnClose.Click += new EventHandler(this.btnClose_Click);
			this.btnPreview.Text = "Preview";
			this.btnPreview.Size = new Size(75, 23);
			this.btnPreview.Click += new EventHandler(this.btnPreview_Click);

			pnlButtons.Dock = DockStyle.Bottom;
			pnlButtons.FlowDirection = FlowDirection.RightToLeft;
			pnlButtons.Height = 40;
			pnlButtons.Padding = new Padding(8);
			pnlButtons.Controls.Add(this.btnClose);
			pnlButtons.Controls.Add(this.btnHelp);
			pnlButtons.Controls.Add(this.btnPreview);

			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.ClientSize = new Size(460, 420);
			this.Controls.Add(this.pnlWork);
			this.Controls.Add(pnlButtons);
			this.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.ResumeLayout(false);
		}
	}
}
