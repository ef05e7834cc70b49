/*
 * Drives a topology optimization run from a tool window. Run passes the requested cycle count to
 * the async RunCycles loop, Stop sets a flag that the loop reads, and NastaviStatus keeps the
 * status strip and the enabled controls in line with a static ToolStatus. After each finished
 * analysis, a ToolResult snapshot shown in the property grid is refreshed, its semicolon-separated
 * line is appended to the session's cycle record, and RequestAction is raised so the host can
 * update. Load starts the session console and the helper process managers. Closing is refused
 * while a run is busy; otherwise it shuts the console down and saves the session.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TorsaNor.Ds;
using TorsaNor.Sys;
using TorsaNor.Uti;

namespace TorsaNor.Tools
{
	/// <summary>
	/// Topology optimization run, in the pattern of RunSOpFrm: preprocessing, the FEA of the
	/// working load cases, then per cycle the topology update step (pt_topprm, with the run
	/// settings of RunSetupFrm's "D  Topology optimizer" category from the RunCmn row) and a
	/// full FEA, until the cycle count or Stop.
	/// </summary>
	public partial class RunTOpFrm : Form
	{
		/// <summary>
		/// True before Load finishes and after a successful close; the static members below act
		/// only on a live instance.
		/// </summary>
		public static bool IsNull { get { return (toolStatus == ToolStatus.Null); } }

		public static void MoveToOrigin()
		{
			if (toolStatus == ToolStatus.Null) return;
			if (toolFormInstance == null) return;

			toolFormInstance.Location = new Point(0, 0);
		}

		/// <summary>
		/// Minimized goes to Normal; Normal or any other state goes to Minimized.
		/// </summary>
		public static void HideToggle()
		{
			if (toolStatus == ToolStatus.Null) return;
			if (toolFormInstance == null) return;

			if (toolFormInstance.WindowState == System.Windows.Forms.FormWindowState.Minimized)
				toolFormInstance.WindowState = System.Windows.Forms.FormWindowState.Normal;
			else
				toolFormInstance.WindowState = System.Windows.Forms.FormWindowState.Minimized;
		}

		//-------------------------------

		public event EventHandler<TEventArgs> RequestAction;

		/// <summary>
		/// The handler is copied to a local first, so an unsubscribe between the null check and the
		/// call cannot leave a null delegate to invoke.
		/// </summary>
		protected virtual void OnRequestAction(TEventArgs e)
		{
			EventHandler<TEventArgs> handler = RequestAction;
			if (handler != null)
				handler(this, e);
		}

		//-------------------------------

		private static ToolStatus toolStatus = ToolStatus.Null;

		private static RunTOpFrm toolFormInstance = null;
		private static string toolName = "RunTOpFrm";

		/// <summary>
		/// Running and Stopping count as busy: Run and the cycle count are disabled and closing is
		/// refused. Warning and Error behave like Ready except for the status text.
		/// </summary>
		private enum ToolStatus
		{
			Null,
			Ready,
			Running,
			Warning,
			Error,
			Stopping
		}

		/// <summary>
		/// Snapshot of session values for the property grid, as RunSOpFrm's.
		/// </summary>
		private class ToolResult
		{
			private const string catZero = "A  Model mass and volume data";
			private const string catCycles = "B  Optimization cycles";
			private const string catStructure = "C  Structural response";

			private int totalCyclesCount = 0;
			private string massTotal = string.Empty;
			private string volumeTotal = string.Empty;
			private string volumePart = "0.00";
			private string lastCycleTime = "00:00:00";
			private string totalCyclesTime = "00:00:00";
			private string refBoundaryStress = "0.000E+00";
			private string maxDisplacement = "0.000E+00";
			private string strainEnergy = "0.000E+00";
			private string lowEigFrequency = "0.000E+00";

			/// <summary>
			/// The cycle count and the total time come from the session; only the last-cycle time
			/// is the span passed in.
			/// </summary>
			public void UpdateCycleData(TimeSpan cycletime)
			{
				totalCyclesCount = Session.TotalCyclesCount;
				lastCycleTime = StopWatch.GetTimeSpanString(cycletime);
				totalCyclesTime = StopWatch.GetTimeSpanString(Session.TotalCyclesTime);
			}

			/// <summary>
			/// Numbers are formatted once here. For example, 1234.5 with 0.000E+00 gives 1.235E+03,
			/// and a volume part of 45.678 with #0.00 gives 45.68. Until the first call, mass and
			/// volume show empty.
			/// </summary>
			public void UpdateFeaData()
			{
				massTotal = Session.CurrentMassTotal.ToString("0.000E+00");
				volumeTotal = Session.CurrentVolumeTotal.ToString("0.000E+00");
				volumePart = Session.VolumePartCurrent.ToString("#0.00");

				refBoundaryStress = Session.CurrentMaxRBStress.ToString("0.000E+00");
				maxDisplacement = Session.CurrentMaxUppDisp.ToString("0.000E+00");
				strainEnergy = Session.CurrentMaxSEner.ToString("0.000E+00");
				lowEigFrequency = Session.CurrentMinLowEigFrq.ToString("0.000E+00");
			}

			/// <summary>
			/// The cycles line of RunSOpFrm, with the volume part where the shape run writes a
			/// fixed 100.0.
			/// </summary>
			public string GetStateDataLine()
			{
				// Nine fields in a fixed order. SolverModeFlags is read live at call time, while
				// the rest are the values from the last UpdateCycleData and UpdateFeaData, so the
				// snapshot must be updated before this line is recorded.
				return totalCyclesCount.ToString()
					+ ";" + Session.SolverModeFlags.ToString()
					+ ";" + lastCycleTime
					+ ";" + totalCyclesTime
					+ ";" + volumePart
					+ ";" + lowEigFrequency
					+ ";" + strainEnergy
					+ ";" + maxDisplacement
					+ ";" + refBoundaryStress;
			}

			[Category(catZero)]
			[Description("Mass of the whole model.")]
			[DisplayName("Total mass")]
			public string MassTotal
			{
				get { return massTotal; }
			}

			[Category(catZero)]
			[Description("Volume of the whole model.")]
			[DisplayName("Total volume")]
			public string VolumeTotal
			{
				get { return volumeTotal; }
			}

			[Category(catZero)]
			[Description("Volume part of the free region with respect to reference volume.")]
			[DisplayName("Volume part [ % ]")]
			public string VolumePart
			{
				get { return volumePart; }
			}

			[Category(catCycles)]
			[Description("Total optimization cycles count since the last FEA model modification.")]
			[DisplayName("Total count")]
			public int TotalCyclesCount
			{
				get { return totalCyclesCount; }
			}

			[Category(catCycles)]
			[Description("Runtime consumed by the last optimization cycle.")]
			[DisplayName("Last cycle time")]
			public string LastCycleTime
			{
				get { return lastCycleTime; }
			}

			[Category(catCycles)]
			[Description("Total runtime consumed by current optimization process.")]
			[DisplayName("Optimization time")]
			public string TotalCyclesTime
			{
				get { return totalCyclesTime; }
			}

			[Category(catStructure)]
			[Description("Current reference boundary stress (max over LCs).")]
			[DisplayName("Ref boundary stress")]
			public string RefBoundaryStress
			{
				get { return refBoundaryStress; }
			}

			[Category(catStructure)]
			[Description("Current maximum displacement of the structure (max over LCs).")]
			[DisplayName("Max displacement")]
			public string MaxDisplacement
			{
				get { return maxDisplacement; }
			}

			[Category(catStructure)]
			[Description("Current strain energy of the structure (max over LCs).")]
			[DisplayName("Strain energy")]
			public string StrainEnergy
			{
				get { return strainEnergy; }
			}

			[Category(catStructure)]
			[Description("Current lowest eigenfrequency of the structure (max over LCs).")]
			[DisplayName("Lowest eigenfrequency")]
			public string LowEigFrequency
			{
				get { return lowEigFrequency; }
			}
		}

		/// <summary>
		/// Created in OnLoadSettings before it is set as the grid's SelectedObject.
		/// </summary>
		private ToolResult results;

		/// <summary>
		/// Set by Stop, cleared by Run, and read only at the top of each cycle.
		/// </summary>
		private bool flagStopRequest = false;

		public RunTOpFrm()
		{
			InitializeComponent();
			// Runs after InitializeComponent because it overwrites the texts set there.
			LocalizeComponent();

			this.Load += new EventHandler(thisForm_Load);
		}

		//-------------------------------

		private void thisForm_Load(object sender, EventArgs e)
		{
			toolFormInstance = this;
			Point toolWindowpos = Config.ToolWindowPosition(toolName);
			this.Location = Sistem.TotalScreenWinLocation(toolWindowpos.X, toolWindowpos.Y, this.Width, this.Height);

			this.FormClosing += new FormClosingEventHandler(thisForm_FormClosing);
			this.FormClosed += new FormClosedEventHandler(thisForm_FormClosed);
			// Attached after the saved position is applied, so restoring that position is not
			// written back to the config.
			this.LocationChanged += new EventHandler(thisForm_LocationChanged);

			OnLoadSettings();
		}

		private void thisForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Cancelling the close keeps the form and its static state while a run is busy.
			e.Cancel = this.OnClosingAction();
		}

		private void thisForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			GC.Collect();
		}

		private void thisForm_LocationChanged(object sender, EventArgs e)
		{
			// Only the normal-state position is saved, so coordinates from a minimized window do
			// not replace the stored one.
			if (this.WindowState == FormWindowState.Normal)
				Config.SetToolWindowPosition(toolName, this.Location.X, this.Location.Y);
		}

		//-------------------------------

		private void LocalizeComponent()
		{
			if (Config.UiLocalizationIndex == 1) LocalizeComponentJp();
		}

		private void OnLoadSettings()
		{
			Session.ConsoleStartUp(Session.SessionModes.FolderDylibService);
			Session.DsShrani();

			// The process managers are started with the helper executable folder and the session
			// directory; PrcMngX also takes a base check interval of 5.
			PrcMng.Startup(Global.ApplicationHelperExecutableFolder);
			PrcMng.SetWorkFolder(Session.SessionDirectory);

			int checkintervalbase = 5;
			PrcMngX.Startup(Global.ApplicationHelperExecutableFolder, Session.SessionDirectory, checkintervalbase);

			StopWatch.Initialize();

			results = new ToolResult();
			// Fills the cycle fields before the grid first shows the object.
			results.UpdateCycleData(StopWatch.ElapsedTime);
			pgState.SetDataWidth(90);
			pgState.SelectedObject = results;
			pgState.RefreshOnValueChanged = true;

			// Same range and default as the designer: 1 to 100 cycles, with 20 preselected.
			spCycles.LowLimit = 1; spCycles.UppLimit = 100; spCycles.Value = 20;
			pbProgress.Value = 0;

			// Only now does the tool report Ready, so IsNull stays true while loading.
			NastaviStatus(ToolStatus.Ready);
		}

		private bool OnClosingAction()
		{
			// Returning true cancels the close.
			if ((toolStatus == ToolStatus.Running) | (toolStatus == ToolStatus.Stopping))
			{
				MessageBox.Show("Session is in running state. Click STOP to interrupt.", "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return true;
			}

			// The static state is cleared before the console shuts down, so IsNull is already true
			// while the session closes.
			toolStatus = ToolStatus.Null;
			toolFormInstance = null;

			Session.ConsoleShutdown();
			Session.DsShrani();

			return false;
		}

		private void NastaviStatus(ToolStatus status)
		{
			toolStatus = status;

			if (toolStatus == ToolStatus.Ready)
			{
				this.Cursor = Cursors.Default;
				labelSign.Image = Tools.Properties.Resources.StatusToolReady;
				labelMessage.Text = "Ready";
			}
			else if (toolStatus == ToolStatus.Running)
			{
				this.Cursor = Cursors.AppStarting;
				labelSign.Image = Tools.Properties.Resources.StatusToolRunning;
				labelMessage.Text = "Running ...";
			}
			else if (toolStatus == ToolStatus.Stopping)
			{
				this.Cursor = Cursors.AppStarting;
				labelSign.Image = Tools.Properties.Resources.StatusToolPendingPause;
				labelMessage.Text = "Stop request pending ...";
			}
			else if (toolStatus == ToolStatus.Warning)
			{
				this.Cursor = Cursors.Default;
				labelSign.Image = Tools.Properties.Resources.StatusToolWarning;
				labelMessage.Text = "Warnings were raised. See the logger for details.";
			}
			else if (toolStatus == ToolStatus.Error)
			{
				this.Cursor = Cursors.Default;
				labelSign.Image = Tools.Properties.Resources.StatusToolError;
				labelMessage.Text = "Errors were encountered. See the logger for details.";
			}

			// Stop is enabled only in Running, so it cannot be clicked again while Stopping. Run
			// stays available after a Warning or Error so the run can be retried.
			bool busy = (toolStatus == ToolStatus.Running) | (toolStatus == ToolStatus.Stopping);

			tsbRun.Enabled = !busy;
			tsbStop.Enabled = (toolStatus == ToolStatus.Running);
			spCycles.Enabled = !busy;
		}

		//-------------------------------

		private void btnHelp_Click(object sender, EventArgs e)
		{
			DDlgViewFrm frmHelp = new DDlgViewFrm(toolName);
			frmHelp.Show(this);
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		//-------------------------------

		/// <summary>
		/// Preprocesses and analyses first where the session has not reached those states (the
		/// analysed design is recorded as cycle 0), then runs the cycles. Stop is checked at the
		/// start of a cycle, so the current cycle finishes.
		/// </summary>
		private async void RunCycles()
		{
			try
			{
				NastaviStatus(ToolStatus.Running);
				pbProgress.Value = 0;
				Exception asyncerror;

				// After preprocessing, the host is asked with ViewCfgDsg. A failed async step
				// comes back as an exception object, which is rethrown into the catches below.
				if (!Session.IsStatePreprocessedMin())
				{
					Logger.AddInfoRecord("Start running preprocessor.");
					asyncerror = await Session.PreprocessShpAsync();
					if (asyncerror != null) { throw asyncerror; }

					OnRequestAction(TEventArgs.ViewCfgDsg());
				}

				// Timed and recorded like a cycle but without IncrementCycleCount; unlike the
				// cycles, it also calls CheckCopyRepFeaResponseFiles.
				if (!Session.IsStateAnalyzedMin())
				{
					Logger.AddInfoRecord("Start running analysis.");
					StopWatch.Start();
					asyncerror = await Session.FeaAnalysisSOpAsync(Session.FeaCodes.All);
					if (asyncerror != null) { throw asyncerror; }
					StopWatch.Stop();
					Session.AddCycleTime(StopWatch.ElapsedTime);

					Session.UpdateFeaLCaseData();
					Session.CheckCopyRepFeaResponseFiles();

					UpdatePropertiesGrid();
					Session.RecordCyclesData(results.GetStateDataLine());

					OnRequestAction(TEventArgs.UpdateNeeded());
				}

				Logger.AddInfoRecord("Start running topology optimization cycles.");

				// Read once; the spinner is disabled while running, so the count cannot change
				// mid-run.
				int numcycles = spCycles.ValueInt;

				for (int cycleid = 0; cycleid < numcycles; cycleid++)
				{
					// A stop requested during preprocessing or the first analysis takes effect
					// here, before any cycle starts; breaking out still ends in Ready.
					if (flagStopRequest) break;
					Session.IncrementCycleCount();
					StopWatch.Start();

					// Topology update step: the session data with the run settings (RunCmn).
					PrcMng.Initialize("pt_topprm");
					// pt_topprm gets the session directory as its argument and the command list
					// from SppToolCmd, which is written to a file before the tool runs. Its log
					// records are copied even when it fails.
					PrcMng.AddArgument(Session.SessionDirectory);
					PrcMng.AddToCmdList(Session.DsMain.SppToolCmd());
					PrcMng.WriteCmdListToFile();
					asyncerror = await PrcMng.RunToolAsync();
					Logger.AddRecords(PrcMng.ToolLoggerRecords);
					if (asyncerror != null) { throw asyncerror; }

					Session.UpdateAutoSkipLCaseData(false);

					asyncerror = await Session.FeaAnalysisSOpAsync(Session.FeaCodes.All);
					if (asyncerror != null) { throw asyncerror; }

					StopWatch.Stop();
					Session.AddCycleTime(StopWatch.ElapsedTime);

					Session.UpdateFeaLCaseData();

					UpdatePropertiesGrid();
					// Integer percentage of finished cycles: with 3 cycles the bar shows 33, 66,
					// then 100.
					pbProgress.Value = 100 * (cycleid + 1) / numcycles;
					Session.RecordCyclesData(results.GetStateDataLine());

					OnRequestAction(TEventArgs.UpdateNeeded());
				}

				NastaviStatus(ToolStatus.Ready);
			}
			catch (ExceptionAbort abe)
			{
				// Abort exceptions end in Warning with their message; any other exception ends in
				// Error with the exception logged.
				NastaviStatus(ToolStatus.Warning);
				Logger.AddWarRecord(abe.AbortMessage);
			}
			catch (Exception ex)
			{
				NastaviStatus(ToolStatus.Error);
				Logger.AddErrRecord(ex);
			}
		}

		/// <summary>
		/// Refreshes the snapshot and then the grid; GetStateDataLine relies on this having run
		/// first.
		/// </summary>
		private void UpdatePropertiesGrid()
		{
			results.UpdateCycleData(StopWatch.ElapsedTime);
			results.UpdateFeaData();
			pgState.Refresh();
		}

		//-------------------------------

		private void tsbRun_Click(object sender, EventArgs e)
		{
			// Clears the process manager flags and the stop flag before starting. RunCycles is
			// async void and returns at its first await, with its errors handled inside it.
			PrcMng.ClearFlags();
			PrcMngX.ClearFlags();
			flagStopRequest = false;
			Session.SetConsoleManualFea(false);

			RunCycles();
		}

		private void tsbStop_Click(object sender, EventArgs e)
		{
			// Only a running loop can be asked to stop; the request is honoured at the next cycle
			// boundary.
			if (toolStatus == ToolStatus.Running)
			{
				flagStopRequest = true;
				NastaviStatus(ToolStatus.Stopping);
			}
		}

		/// <summary>
		/// EditSetup and ViewLCases are passed to the host through RequestAction instead of opening
		/// forms here.
		/// </summary>
		private void tsbAdvancedParam_Click(object sender, EventArgs e)
		{
			OnRequestAction(TEventArgs.EditSetup());
		}

		private void tsbAdvancedLCases_Click(object sender, EventArgs e)
		{
			OnRequestAction(TEventArgs.ViewLCases());
		}

		//-------------------------------

		private void LocalizeComponentJp()
		{
			labelSign.Text = "符号";
			labelMessage.Text = "メッセージ";
			btnClose.Text = "閉じる";
			btnHelp.Text = "ヘルプ";
			label8.Text = "操作パラメータ";
			labelCycles.Text = "実行するサイクル数";
			label10.Text = "進捗インジケータ";

			tsbRun.Text = "継続";
			tsbStop.Text = "停止";

			tsbAdvanced.Text = "詳細設定";
			tsbAdvancedParam.Text = "パラメータ ...";
			tsbAdvancedLCases.Text = "荷重ケース...";

			this.Text = "トポロジー最適化";
		}
	}
}
