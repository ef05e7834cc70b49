/*
 * Shows the session's working load cases in a read-only grid inside a small tool window, and
 * creates them first when the list is empty. Static fields track the one open instance, so
 * MoveToOrigin can reach it and IsNull can report whether it is loaded. The status turns Ready
 * only at the end of Load and goes back to Null on close. The window position is read from the
 * per-tool config entry and written back to it.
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
	/// <summary>
	/// Advanced load case data of the shape optimization run (RunSOpFrm): the working load cases
	/// with the importance factors the last FEA gave them (read only; nothing takes edits back).
	/// </summary>
	public class RunLCasesFrm : Form
	{
		private enum ToolStatus { Null = 0, Ready };

		private static ToolStatus toolStatus = ToolStatus.Null;
		private static Form toolFormInstance = null;
		private static string toolName = "RunLCasesFrm";

		private CmdGridDgv dgvMain;
		private Button btnHelp;
		private Button btnClose;

		public static bool IsNull
		{
			get { return (toolStatus == ToolStatus.Null); }
		}

		/// <summary>
		/// Does nothing until Load has finished, and nothing after the window has closed.
		/// </summary>
		public static void MoveToOrigin()
		{
			if (toolStatus == ToolStatus.Null) return;
			if (toolFormInstance == null) return;
			toolFormInstance.Location = new Point(0, 0);
		}

		public RunLCasesFrm()
		{
			InitializeComponent();

			Load += thisForm_Load;
			FormClosed += thisForm_FormClosed;
		}

		private void thisForm_Load(object sender, EventArgs e)
		{
			toolFormInstance = this;
			Point p = Config.ToolWindowPosition(toolName);
			Location = Sistem.TotalScreenWinLocation(p.X, p.Y, Width, Height);

			// The working load cases are made from the session's load cases when none exist yet.
			if (Session.DsLCases.LCasesAct.Count == 0) Session.CreateWorkingLoadCases();

			// The columns must exist before Nastavi binds LCasesAct to the grid.
			dgvMain.DodajImageStolpec("Status");
			dgvMain.DodajKeyStolpec("IdKey");
			dgvMain.DodajTxtStolpecRO("Name");
			dgvMain.DodajTxtStolpecRO("AnaType");
			dgvMain.DodajFltStolpecG4RO("ImpFac");
			dgvMain.Nastavi(Session.DsLCases.LCasesAct, false, false);

			// Subscribed only after the saved position is applied, so restoring that position does
			// not write it back to the config.
			LocationChanged += thisForm_LocationChanged;
			toolStatus = ToolStatus.Ready;
		}

		private void thisForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// The grid is detached from LCasesAct and the static state is cleared, so after close
			// IsNull reports true and MoveToOrigin does nothing.
			dgvMain.OdstraniDataSource();
			toolStatus = ToolStatus.Null;
			toolFormInstance = null;
			GC.Collect();
		}

		private void thisForm_LocationChanged(object sender, EventArgs e)
		{
			if (WindowState == FormWindowState.Normal)
			{
				Config.SetToolWindowPosition(toolName, Location.X, Location.Y);
			}
		}

		private void btnHelp_Click(object sender, EventArgs e)
		{
			new DDlgViewFrm(toolName).Show(this);
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void InitializeComponent()
		{
			this.dgvMain = new CmdGridDgv();
			this.btnHelp = new Button();
			this.btnClose = new Button();
			FlowLayoutPanel pnlButtons = new FlowLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.dgvMain)).BeginInit();
			this.SuspendLayout();

			this.dgvMain.Dock = DockStyle.Fill;
			this.dgvMain.Name = "dgvMain";

			this.btnHelp.Text = "Help";
			this.btnHelp.Size = new Size(75, 23);
			this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
			this.btnClose.Text = "Close";
			this.btnClose.Size = new Size(75, 23);
			this.btnClose.Click += new EventHandler(this.btnClose_Click);

			pnlButtons.Dock = DockStyle.Bottom;
			pnlButtons.FlowDirection = FlowDirection.RightToLeft;
			pnlButtons.Height = 40;
			pnlButtons.Padding = new Padding(8);
			pnlButtons.Controls.Add(this.btnClose);
			pnlButtons.Controls.Add(this.btnHelp);

			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.ClientSize = new Size(420, 300);
			this.Controls.Add(this.dgvMain);
			this.Controls.Add(pnlButtons);
			this.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "Load cases of the run";
			((System.ComponentModel.ISupportInitialize)(this.dgvMain)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
