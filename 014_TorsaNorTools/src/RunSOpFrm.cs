/*
 * Runs a single shape optimization tool window over the current session, with static status and
 * instance fields that let other code check, move or minimize the open window. On load it checks
 * the model tables, starts the session console and the helper process managers, and sets the
 * spinner limits. The Run button picks an entry point from the session state: preprocessing, then
 * FEA, then the optimization cycles. The async methods hand control on to RunStepsAnalyses without
 * awaiting it. Each cycle runs mesh improvement and smoothing helper tools per step and then a
 * full FEA. After each analysis the results are refreshed in the property grid and logged as a
 * state line. NastaviStatus is the single place that sets the status, and it also decides which
 * buttons are enabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using RalnoVio.ZenroNia;

using TorsaNor.Ds;
using TorsaNor.Sys;
using TorsaNor.Tools.ZenroNia;
using TorsaNor.Uti;

namespace TorsaNor.Tools
{
	public partial class RunSOpFrm : Form
	{
		/// <summary>
		/// The status is Null before any window has loaded and again after OnClosingAction, so
		/// callers use this to avoid opening a second window, just as this form does with
		/// RunSetupFrm.IsNull.
		/// </summary>
		public static bool IsNull { get { return (toolStatus == ToolStatus.Null); } }

		public static void MoveToOrigin()
		{
			if (toolStatus == ToolStatus.Null) return;
			if (toolFormInstance == null) return;

			toolFormInstance.Location = new Point(0, 0);
		}

		public static void HideToggle()
		{
			if (toolStatus == ToolStatus.Null) return;
			if (toolFormInstance == null) return;

			// Toggles between Minimized and Normal, so a maximized window goes to Minimized
			// through the else branch and comes back as Normal.
			if (toolFormInstance.WindowState == System.Windows.Forms.FormWindowState.Minimized)
				toolFormInstance.WindowState = System.Windows.Forms.FormWindowState.Normal;
			else
				toolFormInstance.WindowState = System.Windows.Forms.FormWindowState.Minimized;
		}

		//-------------------------------

		public event EventHandler<TEventArgs> RequestAction;

		protected virtual void OnRequestAction(TEventArgs e)
		{
			// The handler is copied to a local first, so a subscriber that unsubscribes between
			// the null check and the call cannot cause a null invocation.
			EventHandler<TEventArgs> handler = RequestAction;
			if (handler != null)
				handler(this, e);
		}

		//-------------------------------

		private static ToolStatus toolStatus = ToolStatus.Null;

		/// <summary>
		/// Set at the start of thisForm_Load and cleared in OnClosingAction, so it tracks at most
		/// one open window.
		/// </summary>
		private static RunSOpFrm toolFormInstance = null;
		/// <summary>
		/// The key under which Config stores and restores the window position.
		/// </summary>
		private static string toolName = "RunSOpFrm";

		/// <summary>
		/// Created together with the window and closed in OnClosingAction. The runs hide it when
		/// they start and call CheckDisplay when they finish or fail.
		/// </summary>
		private TorsaNor.Sys.Frm.NotificationFrm notificationFrm = new TorsaNor.Sys.Frm.NotificationFrm();

		private enum ToolStatus
		{
			Null,
			Ready,
			Running,
			Warning,
			Error,
			Finished,
			Aborting,
			Pausing
		}

		/// <summary>
		/// Snapshot of session values, formatted as strings for the property grid. It exposes only
		/// getters, so the grid shows them read-only, and it changes only through UpdateCycleData
		/// and UpdateFeaData.
		/// </summary>
		private class ToolResult
		{
			/// <summary>
			/// The A, B and C prefixes make the grid's categorized view, which sorts category names
			/// alphabetically, list the groups in this order.
			/// </summary>
			private const string catZero = "A  Model mass and volume data";
			private const string catCycles = "B  Optimization cycles";
			private const string catStructure = "C  Structural response";

			private int totalCyclesCount = 0;
			private string massTotal = string.Empty;
			private string volumeTotal = string.Empty;
			private string volumePart = string.Empty;
			/// <summary>
			/// These defaults are what the grid shows until the first update after an analysis.
			/// </summary>
			private string lastCycleTime = "00:00:00";
			private string totalCyclesTime = "00:00:00";
			private string refBoundaryStress = "0.000E+00";
			private string maxDisplacement = "0.000E+00";
			private string strainEnergy = "0.000E+00";
			private string lowEigFrequency = "0.000E+00";

			public ToolResult()
			{
			}

			public void UpdateCycleData(TimeSpan cycletime)
			{
				totalCyclesCount = Session.TotalCyclesCount;
				lastCycleTime = StopWatch.GetTimeSpanString(cycletime);
				totalCyclesTime = StopWatch.GetTimeSpanString(Session.TotalCyclesTime);
			}

			/// <summary>
			/// Scientific format with three decimals; for example, a mass of 1500 becomes
			/// "1.500E+03". The volume part uses two fixed decimals, so 42.5 becomes "42.50".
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
			/// Builds a semicolon-separated line in this order: cycle count, solver flags, last and
			/// total cycle time, the literal 100.0, then eigenfrequency, strain energy,
			/// displacement and stress. This is the reverse of the grid's structural order.
			/// Example: "3;&lt;flags&gt;;00:01:05;00:03:10;100.0;...".
			/// </summary>
			public string GetStateDataLine()
			{
				return totalCyclesCount.ToString()
					+ ";" + Session.SolverModeFlags.ToString()
					+ ";" + lastCycleTime
					+ ";" + totalCyclesTime
					+ ";100.0"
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
		/// Created in OnLoadSettings, so UpdatePropertiesGrid and the Run handlers rely on the
		/// window having loaded.
		/// </summary>
		private ToolResult results;

		/// <summary>
		/// Set by the Pause button and read at the start of each cycle and after a first analysis.
		/// The Run button clears it, and so does Abort.
		/// </summary>
		private bool flagPauseRequest = false;

		public RunSOpFrm()
		{
			InitializeComponent();
			// Runs after InitializeComponent because it overwrites the texts set there. All
			// session setup is deferred to the Load event.
			LocalizeComponent();

			this.Load += new EventHandler(thisForm_Load);
		}

		//-------------------------------

		private void thisForm_Load(object sender, EventArgs e)
		{
			toolFormInstance = this;
			Point toolWindowpos = Config.ToolWindowPosition(toolName);
			this.Location = Sistem.TotalScreenWinLocation(toolWindowpos.X, toolWindowpos.Y, this.Width, this.Height);

			// These handlers are attached after the saved position has been applied, so that
			// initial placement does not fire LocationChanged and write the position back.
			this.FormClosing += new FormClosingEventHandler(thisForm_FormClosing);
			this.FormClosed += new FormClosedEventHandler(thisForm_FormClosed);
			this.LocationChanged += new EventHandler(thisForm_LocationChanged);

			OnLoadSettings();
		}

		private void thisForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Returning true cancels the close while a run, pause or abort is pending.
			e.Cancel = this.OnClosingAction();
		}

		private void thisForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			GC.Collect();
		}

		private void thisForm_LocationChanged(object sender, EventArgs e)
		{
			// The position is saved only in the Normal state, so the location of a minimized or
			// maximized window never overwrites the stored one.
			if (this.WindowState == FormWindowState.Normal)
				Config.SetToolWindowPosition(toolName, this.Location.X, this.Location.Y);
		}

		//-------------------------------

		private void LocalizeComponent()
		{
			// Index 1 switches the texts to Japanese. Any other index keeps the English texts from
			// InitializeComponent.
			if (Config.UiLocalizationIndex == 1) LocalizeComponentJp();
		}

		private void OnLoadSettings()
		{
			// If the user cancels a model warning, the window closes before any session or process
			// manager startup.
			if (CheckWarnBadModelData()) { this.Close(); return; }
			PushCheckSessionData();

			Session.ConsoleStartUp(Session.SessionModes.FolderDylibService);
			Session.DsShrani();

			PrcMng.Startup(Global.ApplicationHelperExecutableFolder);
			PrcMng.SetWorkFolder(Session.SessionDirectory);

			int checkintervalbase = 5;
			PrcMngX.Startup(Global.ApplicationHelperExecutableFolder, Session.SessionDirectory, checkintervalbase);

			// Must come before results.UpdateCycleData, which reads StopWatch.ElapsedTime.
			StopWatch.Initialize();

			results = new ToolResult();
			results.UpdateCycleData(StopWatch.ElapsedTime);
			pgState.SetDataWidth(90);
			pgState.SelectedObject = results;
			pgState.RefreshOnValueChanged = true;

			// These limits and values replace the ones from InitializeComponent. For example,
			// intensity ends up at 0.0–1.0 in steps of 0.1, starting at 0.8, and centering at
			// -0.5–0.5 in steps of 0.01, starting at 0.0.
			spCycles.LowLimit = 1; spCycles.UppLimit = 50; spCycles.Value = 10;
			spSteps.LowLimit = 1; spSteps.UppLimit = 5; spSteps.Value = 3;

			spIntensity.ValueFormat = EngSpinFlt.FormatFixN2;
			spIntensity.LowLimit = 0.0f; spIntensity.UppLimit = 1.0f; spIntensity.IncrementFlt = 0.1f;
			spIntensity.ValueFlt = 0.8f;

			spLocalization.ValueFormat = EngSpinFlt.FormatFixN1;
			spLocalization.LowLimit = 0.0f; spLocalization.UppLimit = 5.0f; spLocalization.IncrementFlt = 0.5f;
			spLocalization.ValueFlt = 1.0f;

			spCentering.ValueFormat = EngSpinFlt.FormatFixN2;
			spCentering.LowLimit = -0.5f; spCentering.UppLimit = 0.5f; spCentering.IncrementFlt = 0.01f;
			spCentering.ValueFlt = 0.0f;

			pbProgress.Value = 0;

			tsMain.MouseEnter += new EventHandler(tsMain_MouseEnter);

			// Ready enables Run and the count spinners and disables Pause.
			NastaviStatus(ToolStatus.Ready);
		}

		private bool OnClosingAction()
		{
			if ((toolStatus == ToolStatus.Running) | (toolStatus == ToolStatus.Pausing) | (toolStatus == ToolStatus.Aborting))
			{
				MessageBox.Show("Session is in running state. Click PAUSE or ABORT to interrupt.", "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return true;
			}

			// Clearing the status and instance first makes IsNull true and the static helpers
			// no-ops before the session shuts down.
			toolStatus = ToolStatus.Null;
			toolFormInstance = null;

			Session.ConsoleShutdown();
			Session.DsShrani();

			notificationFrm.Close();

			return false;
		}

		private void tsMain_MouseEnter(object sender, EventArgs e)
		{
			this.Focus();
		}

		/// <summary>
		/// Checks seven data tables in a fixed order. A status at or below the tolerance of 0
		/// passes silently. The first warning the user cancels returns true and stops the remaining
		/// checks; for example, Materials returning 2 prompts, and OK moves on to Load cases.
		/// </summary>
		private bool CheckWarnBadModelData()
		{
			int worststatus;
			int tolerance = 0;

			worststatus = Session.DsMain.PreveriStatusCSystems();
			if (worststatus > tolerance)
			{
				if (CheckDisplayWarning(worststatus, "Coordinate systems")) return true;
			}

			worststatus = Session.DsMain.PreveriStatusMaterials();
			if (worststatus > tolerance)
			{
				if (CheckDisplayWarning(worststatus, "Materials")) return true;
			}

			worststatus = Session.DsMain.PreveriStatusLCases();
			if (worststatus > tolerance)
			{
				if (CheckDisplayWarning(worststatus, "Load cases")) return true;
			}

			worststatus = Session.DsMain.PreveriStatusVRegions();
			if (worststatus > tolerance)
			{
				if (CheckDisplayWarning(worststatus, "Volume regions")) return true;
			}

			worststatus = Session.DsMain.PreveriStatusSRegions();
			if (worststatus > tolerance)
			{
				if (CheckDisplayWarning(worststatus, "Surface regions")) return true;
			}

			worststatus = Session.DsMain.PreveriStatusConfigs();
			if (worststatus > tolerance)
			{
				if (CheckDisplayWarning(worststatus, "Configurators")) return true;
			}

			worststatus = Session.DsMain.PreveriStatusTecCon();
			if (worststatus > tolerance)
			{
				if (CheckDisplayWarning(worststatus, "Technological constraints")) return true;
			}

			return false;
		}

		/// <summary>
		/// Only the values 1, 2 and 4 prompt. Any other positive value, such as 3, returns false
		/// without a message, so loading continues.
		/// </summary>
		private bool CheckDisplayWarning(int worststatus, string tablename)
		{
			if (worststatus == 1)
			{
				if (MessageBox.Show("Model data still needs editing. Data table: " + tablename + Environment.NewLine + "Click OK to continue anyway.", "RalnoVio", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Cancel) return true;
			}
			else if (worststatus == 2)
			{
				if (MessageBox.Show("Model data contains warnings. Data table: " + tablename + Environment.NewLine + "Click OK to continue anyway.", "RalnoVio", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Cancel) return true;
			}
			else if (worststatus == 4)
			{
				if (MessageBox.Show("Model data contains errors. Data table: " + tablename + Environment.NewLine + "Click OK to continue anyway.", "RalnoVio", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Cancel) return true;
			}

			return false;
		}

		private void PushCheckSessionData()
		{
			var lcflags = Session.DsMain.RunCmnRec; // initially, only check existance of record
		}

		/// <summary>
		/// Central status switch: it sets the cursor, status icon and message text. Only Ready,
		/// Warning and Error reset the command panel color.
		/// </summary>
		private void NastaviStatus(ToolStatus status)
		{
			toolStatus = status;

			if (toolStatus == ToolStatus.Ready)
			{
				this.Cursor = Cursors.Default;

				labelSign.Image = Tools.Properties.Resources.StatusToolReady;
				labelMessage.Text = "Ready";
				pnlCmd.BackColor = SystemColors.ControlLightLight;
			}
			else if (toolStatus == ToolStatus.Running)
			{
				this.Cursor = Cursors.AppStarting;

				labelSign.Image = Tools.Properties.Resources.StatusToolRunning;
				labelMessage.Text = "Running ...";
			}
			else if (toolStatus == ToolStatus.Pausing)
			{
				this.Cursor = Cursors.AppStarting;

				labelSign.Image = Tools.Properties.Resources.StatusToolPendingPause;
				labelMessage.Text = "Pause request pending ...";
			}
			else if (toolStatus == ToolStatus.Aborting)
			{
				this.Cursor = Cursors.AppStarting;

				labelSign.Image = Tools.Properties.Resources.StatusToolPendingQuit;
				labelMessage.Text = "Abort request pending ...";
			}
			else if (toolStatus == ToolStatus.Warning)
			{
				this.Cursor = Cursors.Default;

				labelSign.Image = Tools.Properties.Resources.StatusToolWarning;
				labelMessage.Text = "Warnings were raised. See the logger for details.";
				pnlCmd.BackColor = SystemColors.ControlLightLight;
			}
			else if (toolStatus == ToolStatus.Error)
			{
				this.Cursor = Cursors.Default;

				labelSign.Image = Tools.Properties.Resources.StatusToolError;
				labelMessage.Text = "Errors were encountered. See the logger for details.";
				pnlCmd.BackColor = SystemColors.ControlLightLight;
			}

			bool aborting = (toolStatus == ToolStatus.Aborting);
			// Aborting is also counted as busy, so Run is disabled in all three busy states. Pause
			// stays enabled while Running or Pausing, so a second click can withdraw a pause, but
			// it is disabled while Aborting.
			bool busy = (toolStatus == ToolStatus.Running) | (toolStatus == ToolStatus.Pausing) | (toolStatus == ToolStatus.Aborting);

			tsbRun.Enabled = !busy & !aborting;
			tsbPause.Enabled = busy & ! aborting;

			spCycles.Enabled = !busy & !aborting;
			spSteps.Enabled = !busy & !aborting;
		}
		
		//-------------------------------
		
		private void btnHelp_Click(object sender, EventArgs e)
		{
			DDlgViewFrm frmHelp = new DDlgViewFrm("RunSOpFrm");
			frmHelp.Show(this);
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		//-------------------------------

		private async void RunPreprocessAnalyses(bool runcycles)
		{
			// Because the method is async void, every failure must be caught here. Errors returned
			// as Exception values are rethrown so that they reach these handlers. ExceptionAbort
			// must be caught before Exception; it becomes a Warning, and anything else becomes an
			// Error.
			try
			{
				NastaviStatus(ToolStatus.Running);

				Logger.AddInfoRecord("Start running preprocessor and analysis.");

				pbProgress.Value = 0;

				StopWatch.Start();
				Exception asyncerror = await Session.PreprocessShpAsync();
				if (asyncerror != null) { throw asyncerror; }

				// Asks the owner to refresh the view after preprocessing and before the FEA
				// starts.
				OnRequestAction(TEventArgs.ViewCfgDsg());

				asyncerror = await Session.FeaAnalysisSOpAsync(Session.FeaCodes.All);
				if (asyncerror != null) { throw asyncerror; }
				// The timed span covers both preprocessing and FEA and is added to the session as
				// one cycle time.
				StopWatch.Stop();
				Session.AddCycleTime(StopWatch.ElapsedTime);

				Session.UpdateFeaLCaseData();
				Session.CheckCopyRepFeaResponseFiles();

				UpdatePropertiesGrid();
				Session.RecordCyclesData(results.GetStateDataLine());

				OnRequestAction(TEventArgs.UpdateNeeded());

				// A pause request or an FEA-only run ends here. Otherwise RunStepsAnalyses is
				// started without being awaited; it returns at its first await and keeps the
				// status Running.
				if (flagPauseRequest || !runcycles)
				{
					notificationFrm.CheckDisplay();

					if (Config.MessagesOptFinishedMail)
					{
						asyncerror = await Mailer.SendNotifyMailAsync();
						// A mail failure is only logged as a warning and does not change the final
						// Ready status.
						if (asyncerror != null) { Logger.AddWarRecord("Notification mail error. " + asyncerror.Message); }
					}

					NastaviStatus(ToolStatus.Ready);
				}
				else
				{
					RunStepsAnalyses();
				}
			}
			catch (ExceptionAbort abe)
			{
				NastaviStatus(ToolStatus.Warning);
				Logger.AddWarRecord(abe.AbortMessage);
				notificationFrm.CheckDisplay();
			}
			catch (Exception ex)
			{
				NastaviStatus(ToolStatus.Error);
				Logger.AddErrRecord(ex);
				notificationFrm.CheckDisplay();
			}
		}

		private async void RunStepsAnalyses()
		{
			notificationFrm.Hide();
			bool flagAllowAutoSkip = false;

			try
			{
				NastaviStatus(ToolStatus.Running);
				pbProgress.Value = 2;

				Logger.AddInfoRecord("Start running shape optimization cycles.");

				// Read once, because the spinners stay disabled while a run is active.
				int numcycles = spCycles.ValueInt;
				int numsteps = spSteps.ValueInt;

				for (int cycleid = 0; cycleid < numcycles; cycleid++)
				{
					// The pause request is checked only before a cycle starts, so a cycle in
					// progress always completes its steps and FEA first. The loop then ends with
					// the Ready status.
					if (flagPauseRequest) break;
					Session.IncrementCycleCount();
					StopWatch.Start();

					Exception asyncerror;

					for (int stepid = 0; stepid < numsteps; stepid++)
					{
						// Read on every step. A value of 0 skips the parameter update and keeps
						// the session parameters from the previous update.
						float prmintensity = spIntensity.ValueFlt;
						if (prmintensity > 0.0)
						{
							float prmlocalization = spLocalization.ValueFlt;
							asyncerror = await Session.UpdateSOpParametersAsync(prmintensity, prmlocalization);
							if (asyncerror != null) { throw asyncerror; }
						}

						if (chbIncImprove.Checked)
						{
							// The first step of each cycle uses 0.75 for the quality limit and the
							// intensity and cuts beyond surfaces. Later steps use 1.0 and surfaces
							// only. For example, with 3 steps: step 0 gets 0.75/0.75/0, and steps
							// 1 and 2 get 1/1/1.
							bool isnotfirststep = (stepid > 0);
							float qualitylimit = isnotfirststep ? 1.0f : 0.75f;
							float intensityfactor = isnotfirststep ? 1.0f : 0.75f;

							// PrcMng is used in this order: Initialize with the tool name, add the
							// session folder argument and the commands, write the command file,
							// then run. The tool's log records are added before the error check,
							// so they are kept even when the tool fails.
							PrcMng.Initialize("pt_mppimp");
							PrcMng.AddArgument(Session.SessionDirectory);
							// ToStr writes floats in the invariant culture, so 0.75 is always
							// written "0.75", even where the locale uses a decimal comma.
							PrcMng.AddToCmdList("Set.BadQualityLimit=" + ToStr(qualitylimit));
							PrcMng.AddToCmdList("Set.IntensityFactor=" + ToStr(intensityfactor));
							PrcMng.AddToCmdList("Set.CutSurfacesOnly=" + ToStr(isnotfirststep));
							PrcMng.AddToCmdList("Set.RestrictedCutNodes=1");
							PrcMng.WriteCmdListToFile();
							asyncerror = await PrcMng.RunToolAsync();
							Logger.AddRecords(PrcMng.ToolLoggerRecords);
							if (asyncerror != null) { throw asyncerror; }
						}

						if (chbIncSmooth.Checked)
						{
							float centeringfactor = spCentering.ValueFlt;

							PrcMng.Initialize("pt_drvsmt");
							PrcMng.AddArgument(Session.SessionDirectory);
							PrcMng.AddToCmdList("Set.IntensityFactor=1.0");
							PrcMng.AddToCmdList("Set.CenteringFactor=" + ToStr(centeringfactor));
							PrcMng.WriteCmdListToFile();
							asyncerror = await PrcMng.RunToolAsync();
							Logger.AddRecords(PrcMng.ToolLoggerRecords);
							if (asyncerror != null) { throw asyncerror; }
						}
					}

					// Runs after all steps of the cycle and before the full FEA that closes the
					// cycle.
					Session.UpdateAutoSkipLCaseData(flagAllowAutoSkip);

					asyncerror = await Session.FeaAnalysisSOpAsync(Session.FeaCodes.All);
					if (asyncerror != null) { throw asyncerror; }

					StopWatch.Stop();
					Session.AddCycleTime(StopWatch.ElapsedTime);

					Session.UpdateFeaLCaseData();

					UpdatePropertiesGrid();
					// Multiplying before dividing keeps integer precision; for example, with 10
					// cycles, after the third cycle the value is 100*3/10 = 30, whereas
					// (cycleid+1)/numcycles would give 0 for every cycle but the last.
					pbProgress.Value = 100 * (cycleid + 1) / numcycles;
					Session.RecordCyclesData(results.GetStateDataLine());

					OnRequestAction(TEventArgs.UpdateNeeded());
				}

				notificationFrm.CheckDisplay();
				NastaviStatus(ToolStatus.Ready);
			}
			catch (ExceptionAbort abe)
			{
				NastaviStatus(ToolStatus.Warning);
				Logger.AddWarRecord(abe.AbortMessage);
				notificationFrm.CheckDisplay();
			}
			catch (Exception ex)
			{
				NastaviStatus(ToolStatus.Error);
				Logger.AddErrRecord(ex);
				notificationFrm.CheckDisplay();
			}
		}

		/// <summary>
		/// Runs FEA for the chosen code on preprocessed data. Only the Run button passes runcycles
		/// as true, which continues into the cycles, and only when no pause is pending.
		/// </summary>
		private async void RunAnalyses(Session.FeaCodes feacode, bool runcycles)
		{
			notificationFrm.Hide();

			try
			{
				NastaviStatus(ToolStatus.Running);

				pbProgress.Value = 0;

				Logger.AddInfoRecord("Start running analysis.");

				StopWatch.Start();
				Exception asyncerror = await Session.FeaAnalysisSOpAsync(feacode);
				if (asyncerror != null) { throw asyncerror; }
				StopWatch.Stop();
				Session.AddCycleTime(StopWatch.ElapsedTime);

				Session.UpdateFeaLCaseData();

				UpdatePropertiesGrid();
				OnRequestAction(TEventArgs.UpdateNeeded());

				if (flagPauseRequest || !runcycles)
				{
					notificationFrm.CheckDisplay();
					NastaviStatus(ToolStatus.Ready);
				}
				else
				{
					RunStepsAnalyses();
				}
			}
			catch (ExceptionAbort abe)
			{
				NastaviStatus(ToolStatus.Warning);
				Logger.AddWarRecord(abe.AbortMessage);
				notificationFrm.CheckDisplay();
			}
			catch (Exception ex)
			{
				NastaviStatus(ToolStatus.Error);
				Logger.AddErrRecord(ex);
				notificationFrm.CheckDisplay();
			}
		}

		private void UpdatePropertiesGrid()
		{
			// Cycle times are updated first and FEA values second, and only then is the grid
			// refreshed to show both.
			results.UpdateCycleData(StopWatch.ElapsedTime);
			results.UpdateFeaData();
			pgState.Refresh();
		}

		//-------------------------------

		private void tsbRun_DropDownOpening(object sender, EventArgs e)
		{
			// The stress-only and eigenfrequency-only entries need a preprocessed state. "Run FEA
			// only" stays enabled because it preprocesses first when needed.
			bool executable = Session.IsStatePreprocessedMin();

			tsbRunStressFeaPause.Enabled = executable;
			tsbRunEigFrqFeaPause.Enabled = executable;
		}

		private void tsbRun_ButtonClick(object sender, EventArgs e)
		{
			PrcMng.ClearFlags();
			PrcMngX.ClearFlags();
			flagPauseRequest = false;
			Session.SetConsoleManualFea(false);

			// Picks the first missing stage. Analyzed data goes straight to the cycles,
			// preprocessed data runs the FEA first, and anything else runs preprocessing, then
			// FEA, then the cycles.
			if (Session.IsStateAnalyzedMin())
				RunStepsAnalyses();
			else if (Session.IsStatePreprocessedMin())
				RunAnalyses(Session.FeaCodes.All, true);
			else
				RunPreprocessAnalyses(true);
		}

		private void tsbRunFeaPause_Click(object sender, EventArgs e)
		{
			// Every load case is marked unsolved before the run, so the FEA covers all of them.
			// The run stops after the analysis because runcycles is false.
			LoadCaseFlags.MarkAllNotSolved();
			PrcMng.ClearFlags();
			PrcMngX.ClearFlags();
			Session.SetConsoleManualFea(true);

			if (Session.IsStatePreprocessedMin())
				RunAnalyses(Session.FeaCodes.All, false);
			else
				RunPreprocessAnalyses(false);
		}

		private void tsbRunStressFeaPause_Click(object sender, EventArgs e)
		{
			PrcMng.ClearFlags();
			PrcMngX.ClearFlags();
			Session.SetConsoleManualFea(true);
			RunAnalyses(Session.FeaCodes.Stress, false);
		}

		private void tsbRunEigFrqFeaPause_Click(object sender, EventArgs e)
		{
			PrcMng.ClearFlags();
			PrcMngX.ClearFlags();
			Session.SetConsoleManualFea(true);
			RunAnalyses(Session.FeaCodes.EigenFrequency, false);
		}

		//-------------------------------

		private void tsbPause_ButtonClick(object sender, EventArgs e)
		{
			// Toggles a pending pause: a second click before the next cycle starts withdraws the
			// request and returns to Running.
			if (toolStatus == ToolStatus.Running)
			{
				flagPauseRequest = true;
				NastaviStatus(ToolStatus.Pausing);
			}
			else if (toolStatus == ToolStatus.Pausing)
			{
				flagPauseRequest = false;
				NastaviStatus(ToolStatus.Running);
			}
		}

		private void tsbAbortProcesses_Click(object sender, EventArgs e)
		{
			// After the helper processes are killed, the status stays Aborting until the active
			// run method reaches a catch or its end and sets a new status.
			if ((toolStatus == ToolStatus.Running) | (toolStatus == ToolStatus.Pausing))
			{
				flagPauseRequest = false;
				NastaviStatus(ToolStatus.Aborting);

				PrcMng.TryKillProcess();
				PrcMngX.TryKillProcess();
			}
		}

		//-------------------------------

		private void tsbAdvancedParam_Click(object sender, EventArgs e)
		{
			// Opens the parameters window only if none is open already.
			if (RunSetupFrm.IsNull)
			{
				RunSetupFrm frmRunSetup = new RunSetupFrm();
				frmRunSetup.Show(this);
			}
		}

		private void tsbAdvancedLCases_Click(object sender, EventArgs e)
		{
			if (RunLCasesFrm.IsNull)
			{
				RunLCasesFrm frmRunLCases = new RunLCasesFrm();
				frmRunLCases.Show(this);
			}
		}

		//-------------------------------

		private string ToStr(bool b)
		{
			// Tool commands take booleans as "1" or "0", as in CutSurfacesOnly.
			if (b) return "1";
			return "0";
		}

		private string ToStr(int i)
		{
			return i.ToString(CultureInfo.InvariantCulture);
		}

		private string ToStr(float f)
		{
			return f.ToString(CultureInfo.InvariantCulture);
		}
	}
}
