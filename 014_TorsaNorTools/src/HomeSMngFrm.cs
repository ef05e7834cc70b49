using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TorsaNor.Sys;
using TorsaNor.Ds;
using TorsaNor.Uti;


namespace TorsaNor.Tools
{
	public partial class HomeSMngFrm : Form
	{
		// FIELDS & PROPERTIES

		enum ToolStatus { Null, Ready, Running, Error };
		/// <summary>
		/// This is static, so it is shared by every instance. It is Null until the settings are
		/// loaded and again after closing, and then MoveToOrigin and HideToggle do nothing.
		/// </summary>
		static ToolStatus toolStatus = ToolStatus.Null;

		// used only for forms
		static Form toolFormInstance = null;
		static string toolName = "HomeSMngFrm";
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


		// EVENTS	(MODULE CALLER)

		public event EventHandler<TEventArgs> RequestAction;
		protected virtual void OnRequestAction(TEventArgs e)
		{
			if (RequestAction != null) RequestAction(this, e);
		}


		// CREATION & INITIALIZATION

		public HomeSMngFrm()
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
			// Without an open project there are no sessions to list, open or clone.
			tsMain.Enabled = Project.IsStateNotEmpty();
			NaloziSeje();
			NastaviStatus(ToolStatus.Ready);
		}

		bool OnClosingAction()
		{
			if (toolStatus == ToolStatus.Running) return true;
			toolStatus = ToolStatus.Null;
			toolFormInstance = null;
			return false;
		}

		/// <summary>
		/// The project's sessions are the folders beside the open one (&lt;project&gt;\Sessions\S###),
		/// each with the state its properties file holds; the open one is selected.
		/// </summary>
		void NaloziSeje()
		{
			lvSessions.Items.Clear();
			if (!Project.IsStateNotEmpty()) return;
			string[] dirs = Directory.GetDirectories(Path.GetDirectoryName(Session.SessionDirectory));
			Array.Sort(dirs, StringComparer.OrdinalIgnoreCase);
			foreach (string dir in dirs)
			{
				string state = string.Empty;
				string f = Path.Combine(dir, Session.PropertiesFileName);
				if (File.Exists(f))
					foreach (string line in File.ReadAllLines(f))
						if (line.StartsWith("State=")) state = line.Substring(6).Trim();
				ListViewItem item = new ListViewItem(new[] { Path.GetFileName(dir), state });
				lvSessions.Items.Add(item);
				if (dir == Session.SessionDirectory) item.Selected = true;
			}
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
			else if (toolStatus == ToolStatus.Error)
			{
				Cursor = Cursors.Default;
				labelSign.Image = Properties.Resources.StatusToolError;
				labelMessage.Text = "Errors were encountered. See the logger for details.";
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

		void tsbOpen_Click(object sender, EventArgs e)
		{
			if (lvSessions.SelectedItems.Count == 0) return;
			string name = lvSessions.SelectedItems[0].Text;
			ZamenjajSejo(() => Project.OpenSession(name), "Error during session opening.");
		}

		void tsbNew_Click(object sender, EventArgs e)
		{
			ZamenjajSejo(Project.CreateNewSessionClone, "Error during new session creation.");
		}

		/// <summary>
		/// Opens another session through the project, lists the sessions again and asks the host
		/// to reload the new session.
		/// </summary>
		void ZamenjajSejo(Action action, string errmsg)
		{
			try
			{
				NastaviStatus(ToolStatus.Running);
				action();
				NaloziSeje();
				OnRequestAction(TEventArgs.UpdateNeeded());
				NastaviStatus(ToolStatus.Ready);
			}
			catch (Exception ex)
			{
				NastaviStatus(ToolStatus.Error);
				Logger.AddErrRecord(errmsg, ex);
				OnRequestAction(TEventArgs.ReportError());
			}
		}
	}
}
