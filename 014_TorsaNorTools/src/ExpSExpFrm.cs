using System;
using System.Drawing;
using System.Windows.Forms;
using TorsaNor.Sys;
using TorsaNor.Ds;
using TorsaNor.Uti;


namespace TorsaNor.Tools
{
	public partial class ExpSExpFrm : Form
	{
		// FIELDS & PROPERTIES

		enum ToolStatus { Null, Ready };
		/// <summary>
		/// This is static, so it is shared by every instance. It is Null until the settings are
		/// loaded and again after closing, and then MoveToOrigin and HideToggle do nothing.
		/// </summary>
		static ToolStatus toolStatus = ToolStatus.Null;

		// used only for forms
		static Form toolFormInstance = null;
		static string toolName = "ExpSExpFrm";
		public static bool IsNull { get { return toolStatus == ToolStatus.Null; } }

		public static void MoveToOrigin()
		{
			if (toolStatus == ToolStatus.Null) return; if (toolFormInstance == null) return;
			toolFormInstance.Location = new Point(0, 0);
		}

		public static void HideToggle()
		{
			if (toolStatus == ToolStatus.Null) return; if (toolFormInstance == null) return;
			if (toolFormInstance.WindowState == FormWindowState.Minimized)
				toolFormInstance.WindowState = FormWindowState.Normal;
			else
				toolFormInstance.WindowState = FormWindowState.Minimized;
		}

		/// <summary>
		/// The formats in the order of the host's format index (1 to 6): the file dialog filter
		/// and the extension of each.
		/// </summary>
		static readonly string[] formatFilters =
		{
			"STL Binary Files (*.stl)|*.stl",
			"Zipped STL Binary Files (*.stl.zip)|*.stl.zip",
			"STL ASCII Files (*.stl)|*.stl",
			"OBJ Files (*.obj)|*.obj",
			"STEP Files (*.step)|*.step",
			"AMF Files (*.amf)|*.amf",
		};
		static readonly string[] formatExtensions = { ".stl", ".stl.zip", ".stl", ".obj", ".step", ".amf" };


		// EVENTS	(MODULE CALLER)

		public event EventHandler<TEventArgs> RequestAction;
		protected virtual void OnRequestAction(TEventArgs e)
		{
			if (RequestAction != null) RequestAction(this, e);
		}


		// CREATION & INITIALIZATION

		public ExpSExpFrm()
		{
			InitializeComponent();
			LocalizeComponent();
			Load += thisForm_Load;
		}

		void thisForm_Load(object sender, EventArgs e)
		{
			toolFormInstance = this;
			Point prevLoc = Config.ToolWindowPosition(toolName);
			Location = Sistem.TotalScreenWinLocation(prevLoc.X, prevLoc.Y, Width, Height);
			FormClosing += thisForm_FormClosing;
			FormClosed += thisForm_FormClosed;
			this.LocationChanged += thisForm_LocationChanged;
			OnLoadSettings();
		}

		void thisForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			e.Cancel = OnClosingAction();
		}

		void thisForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			GC.Collect();
		}

		void thisForm_LocationChanged(object sender, EventArgs e)
		{
			// The position is stored only in the Normal state.
			if (WindowState == FormWindowState.Normal) Config.SetToolWindowPosition(toolName, Location.X, Location.Y);
		}

		void LocalizeComponent()
		{
			if (Config.UiLocalizationIndex == 1) LocalizeComponentJp();
		}

		void OnLoadSettings()
		{
			// STL binary is the first choice.
			cbFormat.SelectedIndex = 0;
			NastaviStatus(ToolStatus.Ready);
		}

		bool OnClosingAction()
		{
			toolStatus = ToolStatus.Null;
			toolFormInstance = null;
			return false;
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
		}

		// BUTTONS

		void btnHelp_Click(object sender, EventArgs e)
		{
			DDlgViewFrm vf = new DDlgViewFrm(toolName);
			vf.Show(this);
		}

		void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		void tsbExport_Click(object sender, EventArgs e)
		{
			int i = cbFormat.SelectedIndex;
			using (SaveFileDialog fileDialog = new SaveFileDialog())
			{
				fileDialog.Title = "Export surface";
				fileDialog.Filter = formatFilters[i];
				fileDialog.InitialDirectory = Session.SessionDirectory;
				fileDialog.FileName = Project.ProjectName + formatExtensions[i];
				// A cancelled dialog exports nothing.
				if (fileDialog.ShowDialog() != DialogResult.OK) return;
				IzvoziPovrsino(fileDialog.FileName);
			}
		}

		/// <summary>
		/// Asks the host to write the export-stage surface to the file in the chosen format; the
		/// format index is the list position + 1.
		/// </summary>
		void IzvoziPovrsino(string filename)
		{
			OnRequestAction(TEventArgs.ExportSurface(cbFormat.SelectedIndex + 1, filename));
		}
	}
}
