/*
 * Edits one technological-constraint data row in a small tool window. IniSettings fills the
 * selection lists, sets numeric limits and stores the parent bounds; PushDataRow then loads a row
 * into the controls and enables only the groups that apply to its constraint type. Once Load has
 * hooked the HaveNewValue handlers, each edit is written straight back to the row, and most edits
 * also raise RequestAction so the host can redraw or update. The static toolStatus is shared by
 * every instance and is reset when a window closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using B = TorsaNor.Ds.SDataSetEx;

namespace TorsaNor.Tools
{
	public partial class OptTConDataFrm : System.Windows.Forms.Form
	{
		#region Public significant events
		/// <summary>
		/// Raised for redraw and update requests and for requests to edit volume regions or
		/// coordinate systems; the host performs these actions.
		/// </summary>
		public event EventHandler<TEventArgs> RequestAction;
		protected virtual void OnRequestAction(TEventArgs e)
		{
			// Copies the delegate to a local so a handler that unsubscribes between the null check
			// and the call cannot cause a null invocation.
			EventHandler<TEventArgs> handler = RequestAction;
			if ( handler != null )
				handler(this, e);
		}
		#endregion

		private enum ToolStatus : int { Null = 0, Ready };

		/// <summary>
		/// Static, so IsNull describes the tool as a whole rather than one window.
		/// </summary>
		private static ToolStatus toolStatus = ToolStatus.Null;
		private Rectangle parentBounds;
		private static String toolName = "OptTConDataFrm";
		private Ds.SDataSet.TecConRow dataRow;

		public static bool IsNull
		{
			get { return (toolStatus == ToolStatus.Null); }
		}

		#region Constructor and Load data
		public OptTConDataFrm()
		{
			InitializeComponent();
			LocalizeComponent();

			Load += thisForm_Load;
		}

		private void thisForm_Load(object sender, EventArgs e)
		{
			// parentBounds is only set by IniSettings, so that call has to come before the form is
			// shown.
			Location = parentBounds.Location;
			OnLoadSettings();
		}

		private void thisForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
		}

		private void thisForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// Resets the shared status so IsNull returns true once this window is gone.
			toolStatus = ToolStatus.Null;
			GC.Collect();
		}

		private void LocalizeComponent()
		{
			// Index 1 selects Japanese texts; any other value keeps the English texts set by the
			// designer.
			if ( Sys.Config.UiLocalizationIndex == 1 )
			{
				LocalizeComponentJp();
			}
		}
		#endregion

		public void IniSettings(Rectangle parentRec)
		{
			parentBounds = parentRec;
			// Calls the list handlers directly to fill the lists once; these handlers append items
			// and do not clear earlier ones.
			cbsVReg_ItemsListRequired(this, EventArgs.Empty);
			cbsCSys_ItemsListRequired(this, EventArgs.Empty);

			cbcDVec.Items.Add("X");
			cbcDVec.Items.Add("Y");
			cbcDVec.Items.Add("Z");
			cbcDVec.Items.Add("-X");
			cbcDVec.Items.Add("-Y");
			cbcDVec.Items.Add("-Z");

			spDAng.LowLimit = 0.0f;
			spDAng.UppLimit = 15.0f;
			spDAng.DecimalPlaces = 1;
			// Decimal 5 with scale 1 is 0.5, so the draft angle steps by 0.5 within 0 to 15, shown
			// with one decimal place.
			spDAng.Increment = new decimal(5, 0, 0, false, 1);

			numPeriod.LowLimit = 0.0f;

			toolStatus = ToolStatus.Ready;
		}

		public void PushDataRow(Ds.SDataSet.TecConRow rw)
		{
			// A null row disables the work panel, so no control can write to the cleared row.
			if ( rw == null )
			{
				dataRow = null;
				pnlWork.Enabled = false;
				return;
			}

			dataRow = rw;
			cbsVReg.SetItem(dataRow.VReg);
			cbsCSys.SetItem(dataRow.CSys);
			cbcDVec.SetItem(dataRow.DirVec);
			spDAng.ValueFlt = dataRow.DraftAng;
			// The draft angle group applies only to Unidirect and RestZsupp types, and the period
			// group only to Periodic and PeriodicEQ.
			gbDAng.Enabled = HasDraftAngle(dataRow);

			numPeriod.Value = dataRow.Period;
			gbPeriod.Enabled = HasPeriod(dataRow);

			pnlWork.Enabled = true;
		}

		private bool HasDraftAngle(Ds.SDataSet.TecConRow rw)
		{
			// Type holds the enum member name as a string, so matching is by exact name.
			if ( rw.Type == B.TConTypes.Unidirect.ToString() )
				return true;
			else if ( rw.Type == B.TConTypes.RestZsupp.ToString() )
				return true;

			return false;
		}

		private bool HasPeriod(Ds.SDataSet.TecConRow rw)
		{
			if ( rw.Type == B.TConTypes.Periodic.ToString() )
				return true;
			else if ( rw.Type == B.TConTypes.PeriodicEQ.ToString() )
				return true;

			return false;
		}

		private void OnLoadSettings()
		{
			FormClosing += thisForm_FormClosing;
			FormClosed += thisForm_FormClosed;

			cbsVReg.ItemsListRequired += cbsVReg_ItemsListRequired;
			cbsVReg.HaveNewValue += cbsVReg_HaveNewValue;

			cbsCSys.ItemsListRequired += cbsCSys_ItemsListRequired;
			cbsCSys.HaveNewValue += cbsCSys_HaveNewValue;
			cbcDVec.HaveNewValue += cbcDVec_HaveNewValue;
			spDAng.HaveNewValue += spDAng_HaveNewValue;
			numPeriod.HaveNewValue += numPeriod_HaveNewValue;

			toolStatus = ToolStatus.Ready;
		}

		private void cbcDVec_HaveNewValue(object sender, EventArgs e)
		{
			dataRow.DirVec = cbcDVec.GetItem();

			// Direction, coordinate system and region edits request a redraw with a null argument.
			OnRequestAction(TEventArgs.UpdateDrawNeeded(null));
		}

		private void cbsCSys_HaveNewValue(object sender, EventArgs e)
		{
			dataRow.CSys = cbsCSys.GetItem();

			OnRequestAction(TEventArgs.UpdateDrawNeeded(null));
		}

		private void cbsCSys_ItemsListRequired(object sender, EventArgs e)
		{
			cbsCSys.Items.AddRange(Ds.Session.DsMain.CSystemsComboList().ToArray());
		}

		private void cbsVReg_HaveNewValue(object sender, EventArgs e)
		{
			dataRow.VReg = cbsVReg.GetItem();

			OnRequestAction(TEventArgs.UpdateDrawNeeded(null));
		}

		private void cbsVReg_ItemsListRequired(object sender, EventArgs e)
		{
			foreach ( Ds.SDataSet.VRegionsRow rw in ((Ds.SDataSet)Ds.Session.DsMain).VRegions )
			{
				// Each region is listed under the key text that IdKeyIme builds for it.
				cbsVReg.Items.Add(Ds.Session.DsMain.IdKeyIme(rw));
			}
		}

		private void numPeriod_HaveNewValue(object sender, EventArgs e)
		{
			dataRow.Period = numPeriod.Value;

			// A period change asks only for an update, not a redraw.
			OnRequestAction(TEventArgs.UpdateNeeded());
		}

		private void spDAng_HaveNewValue(object sender, EventArgs e)
		{
			// The draft angle is stored without raising any event.
			dataRow.DraftAng = spDAng.ValueFlt;
		}

		private void btnHelp_Click(object sender, EventArgs e)
		{
			// The help viewer is keyed by toolName and owned by this form.
			Uti.DDlgViewFrm dlgFrm = new Uti.DDlgViewFrm(toolName);
			dlgFrm.Show(this);
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void btnEditVReg_Click(object sender, EventArgs e)
		{
			OnRequestAction(TEventArgs.EditVReg());
		}

		private void btnEditCSys_Click(object sender, EventArgs e)
		{
			OnRequestAction(TEventArgs.EditCSys());
		}

		private void LocalizeComponentEn()
		{
			btnHelp.Text = "Help";
			gbPeriod.Text = "Periodic constraints";
			label4.Text = "Period";
			gbDAng.Text = "Unidirectional opening";
			label9.Text = "Draft angle";
			btnEditCSys.Text = "Edit ...";
			btnEditVReg.Text = "Edit ...";
			label2.Text = "Coordinate system axis";
			label1.Text = "Coordinate system used for the constraint";
			label7.Text = "Volume region to be constrained";
			btnClose.Text = "Close";

			this.Text = "Technological constraint data";
		}

		private void LocalizeComponentJp()
		{
			btnHelp.Text = "ヘルプ";
			gbPeriod.Text = "周期拘束";
			label4.Text = "周期";
			gbDAng.Text = "単一方向開放";
			label9.Text = "ドラフト角";
			btnEditCSys.Text = "編集 ...";
			btnEditVReg.Text = "編集 ...";
			label2.Text = "座標系軸";
			label1.Text = "制約に使う座標軸";
			label7.Text = "拘束されるボリューム領域";
			btnClose.Text = "閉じる";

			this.Text = "技術的拘束データ";
		}
	}
}
