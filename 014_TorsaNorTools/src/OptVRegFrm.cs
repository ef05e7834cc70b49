/*
 * A dialog for editing the session's volume regions. The grid is bound to Session.DsMain.VRegions,
 * and the checked list holds one item per material row; the checks of the current region are
 * stored in that row's MFlags. A selection change loads the row's flags into the list and asks
 * subscribers to redraw through RequestAction. A check change writes the flags back, reruns the
 * region status check and redraws. OK saves the dataset and Cancel discards its changes. The
 * static toolStatus and toolFormInstance are shared with the static helpers, and Ustavitev resets
 * them before the window closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TorsaNor.Sys;
using TorsaNor.Ds;
using TorsaNor.Uti;
using TorsaNor.Tools.ZenroNia;


namespace TorsaNor.Tools
{
  public partial class OptVRegFrm : Form
	{
		// FIELDS & PROPERTIES

		enum ToolStatus { Null, Ready, Running, Warning, Error, Finished, Aborting };
		/// <summary>
		/// Shared by all static members; Null means no usable window, and TryDrawObject and the
		/// static helpers do nothing then.
		/// </summary>
		static ToolStatus toolStatus = ToolStatus.Null;

		// used only for forms
		static Form toolFormInstance = null;
		static string toolName = "OptVRegFrm";
		public static bool IsNull { get { return toolStatus == ToolStatus.Null; } }

		public static void MoveToOrigin()
		{
			// Does nothing before the form has loaded and after Ustavitev has run.
			if (toolStatus == ToolStatus.Null) return; if (toolFormInstance == null) return;
			toolFormInstance.Location = new Point(0, 0);
		}

		public static void HideToggle()
		{
			if (toolStatus == ToolStatus.Null) return; if (toolFormInstance == null) return;
			// A maximized window is minimized; restoring always goes to Normal.
			if (toolFormInstance.WindowState == FormWindowState.Minimized)
				toolFormInstance.WindowState = FormWindowState.Normal;
			else
				toolFormInstance.WindowState = FormWindowState.Minimized;
		}


		// EVENTS	(MODULE CALLER)

		public event EventHandler<TEventArgs> RequestAction;
		protected virtual void OnRequestAction(TEventArgs e)
		{
			// With no subscriber nothing is drawn; exceptions thrown by a subscriber reach the
			// catch in TryDrawObject.
			if (RequestAction != null) RequestAction(this, e);
		}


		// CREATION & INITIALIZATION

		public OptVRegFrm()
		{
			InitializeComponent();
			LocalizeComponent();
			Load += thisForm_Load;
		}

		void thisForm_Load(object sender, EventArgs e)
		{
			// The instance is set on Load, not in the constructor, so MoveToOrigin and HideToggle
			// are no-ops until the window is shown.
			toolFormInstance = this;
			Point prevLoc = Config.ToolWindowPosition(toolName);
			Location = Sistem.TotalScreenWinLocation(prevLoc.X, prevLoc.Y, Width, Height);
			FormClosing += thisForm_FormClosing;
			FormClosed += thisForm_FormClosed;
			// Hooked after Location is set above, so placing the window at load does not store its
			// position again.
			this.LocationChanged += thisForm_LocationChanged;
			OnLoadSettings();
		}

		/// <summary>
		/// The OK and Cancel buttons both set DialogResult to OK before calling Close. Any other
		/// close, such as the X button, is cancelled here and sent through btnCancel_Click, which
		/// may close the form a second time.
		/// </summary>
		void thisForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// only check status if closing by x button or Alt+F4
			if (DialogResult != DialogResult.OK) { e.Cancel = true; btnCancel_Click(this, EventArgs.Empty); }
		}

		void thisForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			GC.Collect();
		}

		void thisForm_LocationChanged(object sender, EventArgs e)
		{
			// Positions reached while minimized or maximized are not stored.
			if (WindowState == FormWindowState.Normal) Config.SetToolWindowPosition(toolName, Location.X, Location.Y);
		}


		void LocalizeComponent()
		{
			// Any index other than 1 keeps the designer's English texts.
			if (Config.UiLocalizationIndex == 1) LocalizeComponentJp();
		}

		void OnLoadSettings()
		{
			UpdateDataStatus();

			Session.DsShrani();

			// setup cmdgrid
			cmg.ShowCommands(true, true, false, false, true, false, false, false);
			cmg.AddNewRow += cmg_AddNewRow;
			cmg.AddRowCopy += cmg_AddRowCopy;

			// Status and IdKey match the row fields set in cmg_AddNewRow.
			cmg.Grid.DodajImageStolpec("Status");
			cmg.Grid.DodajKeyStolpec("IdKey");
			cmg.Grid.DodajTxtStolpec("Name");
			cmg.Grid.DodajTxtStolpec("Notes");
			cmg.AttachDataTable(Session.DsMain.VRegions, false);

			// fill chooser
			foreach (SDataSet.MaterialsRow row in Session.DsMain.Materials)
				chbMats.Items.Add(Session.DsMain.IdKeyIme(row));

			// The chooser is filled before its change handler is hooked up below. Loading
			// the first row's flags therefore does not write them back or trigger a redraw.
			PosodobiStanje();

			// connect all events
			cmg.Grid.SelectionChanged += OptVRegFrm_SelectionChanged;
			chbMats.CheckedStateChanged += chbMats_CheckedStateChanged;

			// start work and enable controls
			NastaviStatus(ToolStatus.Ready);
			// Must follow NastaviStatus, because TryDrawObject returns at once while the status is
			// Null.
			TryDrawObject();
		}

		// ---------------------------------------------
		// IF ONLY GRID DATA SELECTION chANGED
		// ---------------------------------------------

		void PosodobiStanje()
		{
			// The result is null when the grid has no current row. The chooser is then disabled,
			// and its old checks are left untouched.
			var rddv = cmg.Grid.TrenutnaVrstica() as SDataSet.VRegionsRow;

			bool rv = rddv != null;

			if (rv)
			{
				chbMats.UpdateFromFlags(rddv.MFlags);
			}

			chbMats.Enabled = rv;
		}

		void OptVRegFrm_SelectionChanged(object sender, EventArgs e)
		{
			PosodobiStanje();
			// The chooser is refreshed before the redraw request, so both show the same row.
			TryDrawObject();
		}

		void chbMats_CheckedStateChanged(object sender, EventArgs e)
		{
			var rddv = cmg.Grid.TrenutnaVrstica() as SDataSet.VRegionsRow;
			if (rddv == null) return;

			// The whole flag value replaces MFlags; no flags are merged with the old value.
			rddv.MFlags = chbMats.ListCheckFlags;
			UpdateDataStatus();
			TryDrawObject();
		}

		
		// COMMON METHODS

		void Ustavitev()
		{
			toolStatus = ToolStatus.Null;
			toolFormInstance = null;
			// Both buttons call this before saving or rejecting the dataset, so the grid is
			// detached first. Setting Null also makes any later TryDrawObject return early.
			cmg.Grid.OdstraniDataSource();
		}

		void NastaviStatus(ToolStatus status)
		{
			toolStatus = status;

			// update messaging
			if (toolStatus == ToolStatus.Ready)
			{
				Cursor = Cursors.Default;
				labelSign.Image = Properties.Resources.StatusToolReady;
				labelMessage.Text = "Ready";
			}
			else if (toolStatus == ToolStatus.Running)
			{
				Cursor = Cursors.AppStarting;
				labelSign.Image = Properties.Resources.StatusToolRunning;
				labelMessage.Text = "Running ...";
			}
			else if (toolStatus == ToolStatus.Warning)
			{
				Cursor = Cursors.Default;
				labelSign.Image = Properties.Resources.StatusToolWarning;
				labelMessage.Text = "Warnings were raised. See the logger for details.";
			}
			else if (toolStatus == ToolStatus.Error)
			{
				Cursor = Cursors.Default;
				labelSign.Image = Properties.Resources.StatusToolError;
				labelMessage.Text = "Errors were encountered. See the logger for details.";
			}
			else if (toolStatus == ToolStatus.Finished)
			{
				Cursor = Cursors.Default;
				labelSign.Image = Properties.Resources.StatusToolSuccess;
				labelMessage.Text = "Success";
			}
			else if (toolStatus == ToolStatus.Aborting)
			{
				Cursor = Cursors.AppStarting;
				labelSign.Image = Properties.Resources.StatusToolPendingQuit;
				labelMessage.Text = "Abort request pending ...";
			}
			// disable controls that shouldn't work when running OR CLOSING
			bool toolBusy = toolStatus == ToolStatus.Running | toolStatus == ToolStatus.Aborting;
			// Warning, Error and Finished leave the work panel usable.
			pnlWork.Enabled = !toolBusy;
		}

		void UpdateDataStatus()
		{
			Session.DsMain.PreveriStatusVRegions();
		}

		// BUTTONS

		void btnHelp_Click(object sender, EventArgs e)
		{
			DDlgViewFrm vf = new DDlgViewFrm(toolName);
			vf.Show(this);
		}

		void btnCancel_Click(object sender, EventArgs e)
		{
			// While running, the cancel is refused and the window stays open, because the closing
			// handler has already cancelled the close.
			if (toolStatus == ToolStatus.Running) return;
			if (Session.DsImaSpremembe()) // ask for confirmation to exit
			{
				// Answering Cancel here keeps the dialog open with its edits.
				if (MessageBox.Show("This will cancel all changes made within this dialog." + Environment.NewLine +
					"Click OK to continue.", "RalnoVio", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel) return;
			}
			Ustavitev();
			Session.DsZavrniSpremembe();
			// OK lets thisForm_FormClosing pass this Close instead of routing it back here.
			DialogResult = DialogResult.OK;
			Close();
		}

		void btnOK_Click(object sender, EventArgs e)
		{
			Session.ClearMxr();
			Ustavitev();
			Session.DsShrani();
			Session.UpdateDsProperties();
			DialogResult = DialogResult.OK;
			Close();
		}

		void cmg_AddNewRow(object sender, EventArgs e)
		{
			var newRow = Session.DsMain.VRegions.NewVRegionsRow();
			// A new region starts with no materials checked.
			newRow.Status = SDataSetEx.StatusEdit;
			newRow.IdKey = Session.DsMain.GetVRegionsIdKey();
			newRow.MFlags = 0;
			Session.DsMain.VRegions.AddVRegionsRow(newRow);
			// The added row is made the grid's current row.
			cmg.Grid.SetLastCurrent();
		}

		void cmg_AddRowCopy(object sender, EventArgs e)
		{
			var rddv = cmg.Grid.TrenutnaVrstica() as SDataSet.VRegionsRow;
			if (rddv == null) return;

			var newRow = Session.DsMain.VRegions.NewVRegionsRow();
			// ItemArray copies every column, including Status and MFlags. For example, a source
			// region with MFlags 5 gives a copy with MFlags 5. IdKey is then replaced so that the
			// copy does not share the source's key.
			newRow.ItemArray = rddv.ItemArray;
			newRow.IdKey = Session.DsMain.GetVRegionsIdKey();
			Session.DsMain.VRegions.AddVRegionsRow(newRow);
			cmg.Grid.SetLastCurrent();
		}

		// CALLER METHODS

		private void TryDrawObject()
		{
			if (toolStatus == ToolStatus.Null) return;

			// May be null when the grid has no current row; it is passed on unchanged.
			var rddv = cmg.Grid.TrenutnaVrstica() as SDataSet.VRegionsRow;
			try
			{
				OnRequestAction(TEventArgs.UpdateDrawNeeded(rddv));
				// A successful draw clears an earlier Error status back to Ready.
				NastaviStatus(ToolStatus.Ready);
			}
			catch (Exception err)
			{
				Logger.AddErrRecord(err);
				NastaviStatus(ToolStatus.Error);
			}
			finally
			{
				// Focus returns to the grid even after a click in the chooser or a failed draw.
				cmg.Grid.Focus();
			}
		}
	}
}
