/*
 * Drives external helper programs that analyze and then repeatedly clean, improve and smooth the
 * mesh files in the session directory, and shows the logged results in a property grid. On load
 * the form positions itself, starts UndoMng and PrcMng, sets spinner limits and goes to Ready.
 * Analyze must succeed without warnings before smoothing is enabled. Each smoothing cycle
 * optionally cleans and improves the mesh, then smooths it, updating results and progress and
 * raising RequestAction. Static status and instance fields let the static helpers reach the open
 * form, and closing after smoothing is held back until a finalization run has completed.
 */
using TorsaNor.Ds;
using TorsaNor.Gr;
using TorsaNor.Sys;
using TorsaNor.Tools.ZenroNia;
using TorsaNor.Uti;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace TorsaNor.Tools
{
  public partial class RunSmoothFrm : Form
  {
    // События формы.

    public event EventHandler<TEventArgs> RequestAction; // Обработка запроса на доп. действие.
    /// <summary>
    /// Smoothing raises this once per completed cycle and undo raises it after restoring files,
    /// both with TEventArgs.ReportSuccess(); with no subscribers nothing happens.
    /// </summary>
    protected virtual void OnRequestAction(TEventArgs e) { RequestAction?.Invoke(this, e); }

    
    // Внутренние поля данных.

    private enum ToolStatus : int
    {
      // Статусы работы формы.
      Null = 0,
      /// <summary>
      /// NastaviStatus has display branches for Ready, Running, Warning and Error only; Finished,
      /// set by FinalizeAndClose just before Close, leaves the previous labels in place.
      /// </summary>
      Ready = 1,
      Running = 2,
      Warning = 3,
      Error = 4,
      Finished = 5
    }
    /// <summary>
    /// Static, so it is shared by every instance; it stays Null until OnLoadSettings calls
    /// NastaviStatus, and OnClosingAction resets it to Null, which makes the static helpers below
    /// return without acting.
    /// </summary>
    private static ToolStatus toolStatus = ToolStatus.Null; // Текущий статус формы.
    /// <summary>
    /// Set in the Load handler and cleared only when OnClosingAction lets the close go ahead.
    /// </summary>
    private static RunSmoothFrm toolFormInstance = null; // Активная экземпляр формы.
    /// <summary>
    /// Key for the saved window position in Config and for the help dialog.
    /// </summary>
    private static string toolName = "RunSmoothFrm"; // Идентификатор формы.

    /// <summary>
    /// Becomes true only after an analysis finishes without warnings; NastaviStatus uses it to
    /// unlock the work panel and Smooth and to disable Analyze.
    /// </summary>
    private bool isStateAnalyzed; // Анализ модели был выполнен.
    /// <summary>
    /// True until a smoothing run starts; while it is false, closing runs FinalizeAndClose instead,
    /// and only a successful finalization sets it back to true.
    /// </summary>
    private bool isStateFinalized; // Модель заверщена.
    /// <summary>
    /// Read only at the start of each smoothing cycle, so the cycle in progress always runs to its
    /// end before the loop stops.
    /// </summary>
    private bool isInterruptPending; // Был запрошен останов сглаживания.
    /// <summary>
    /// Together with clearCheckNeeded this lets the backup and clearing steps run only before the
    /// first smoothing run of this form instance.
    /// </summary>
    private bool undoCheckNeeded = true; // Нужно создать файлы восстановления.
    private bool clearCheckNeeded = true; // Нужно стереть файлы с сеткой.

    /// <summary>
    /// Created in OnLoadSettings and bound to pgResults, which must be refreshed after each update
    /// because the class raises no change notifications.
    /// </summary>
    private ToolResult results; // Результаты работы формы.
    /// <summary>
    /// Holds values read from the PrcMng log after each helper run; the read-only properties and
    /// their attributes define what the grid shows, and the letter prefixes on the category names
    /// order the categories.
    /// </summary>
    private class ToolResult
    {
      // Константы.

      private const string catZero = "A  Model volume data";
      private const string catFirst = "B  Last smoothing data";
      private const string catSecond = "C  Cumulative process data";

      // Поля данных.

      private float volumeIni;
      private float volumeDelta;
      private int numActElems;
      private float minActSiq;
      private float aveActSiq;
      private int numCycles;
      private int numRemElements;
      private int numRemNodes;

      // Специальные методы.

      public ToolResult() { }

      // Методы доступа.

      public void UpdateFromAnalysis()
      {
        // The analysis volume becomes the baseline that every later volume change is measured
        // against.
        volumeIni = PrcMng.GetLogValueOrZeroFlt("Volume");
        volumeDelta = 0.0f;
      }
      public void UpdateFromSmooth()
      {
        // Relative change from the baseline, stored in percent to three decimals; for example a
        // baseline of 200 and a new volume of 199 gives -0.005, shown as -0.5.
        double relvolume = (PrcMng.GetLogValueOrZeroFlt("Volume") - volumeIni) / volumeIni;
        volumeDelta = Convert.ToSingle(Math.Round(100 * relvolume, 3));
        numActElems = PrcMng.GetLogValueOrZeroInt("NumActElems");
        minActSiq = PrcMng.GetLogValueOrZeroFlt("MinActSiq");
        aveActSiq = PrcMng.GetLogValueOrZeroFlt("AveActSiq");
      }
      public void UpdateFromRemove()
      {
        // Counts are added, not replaced, so they total across all cleaning steps until
        // UpdateOnUndo clears them.
        numRemElements += PrcMng.GetLogValueInt("NumRemElems");
        numRemNodes += PrcMng.GetLogValueInt("NumRemNodes");
      }
      /// <summary>
      /// Called once per completed smoothing cycle, so interrupted or failed cycles are not
      /// counted.
      /// </summary>
      public void UpdateCounter() { numCycles++; }
      /// <summary>
      /// Everything but volumeIni is cleared, so the analysis baseline stays valid for the restored
      /// mesh.
      /// </summary>
      public void UpdateOnUndo()
      {
        volumeDelta = 0.0f;
        numActElems = 0;
        minActSiq = 0.0f;
        aveActSiq = 0.0f;
        numRemElements = 0;
        numRemNodes = 0;
        numCycles = 0;
      }

      // Свойства доступа.

      [Category(catZero)]
      [Description("Volume of the whole model.")]
      [DisplayName("Initial volume")]
      public float VolumeIni { get { return volumeIni; } }
      [Category(catZero)]
      [Description("Cumulative relative change of the model volume.")]
      [DisplayName("Volume delta [ \u0025 ]")]
      public float VolumeDelta { get { return volumeDelta; } }

      [Category(catFirst)]
      [Description("Number of active elements involved in the smoothing proces.")]
      [DisplayName("Active elements")]
      public float NumActElems { get { return numActElems; } }
      [Category(catFirst)]
      [Description("Minimal SI quality of active elements.")]
      [DisplayName("Minimal SI quality")]
      public float MinActSiq { get { return minActSiq; } }
      [Category(catFirst)]
      [Description("Average SI quality of active elements.")]
      [DisplayName("Average SI quality")]
      public float AveActSiq { get { return aveActSiq; } }

      [Category(catSecond)]
      [Description("Number of combined process cycles.")]
      [DisplayName("Performed cycles")]
      public float NumCycles { get { return numCycles; } }
      [Category(catSecond)]
      [Description("Number of removed elements within the cleaning step.")]
      [DisplayName("Removed elements")]
      public int NumRemElements { get { return numRemElements; } }
      [Category(catSecond)]
      [Description("Number of removed nodes within the cleaning step.")]
      [DisplayName("Removed nodes")]
      public int NumRemNodes { get { return numRemNodes; } }
    }

    // Статические методы доступа.

    public static bool IsNull { get { return toolStatus == ToolStatus.Null; } }
    /// <summary>
    /// Like the helpers below, this does nothing when no form is open.
    /// </summary>
    public static void MoveToOrigin()
    {
      if (toolStatus == ToolStatus.Null)
        return;
      if (toolFormInstance == null)
        return;
      toolFormInstance.Location = new Point(0, 0);
    }
    public static void HideToggle()
    {
      if (toolStatus == ToolStatus.Null)
        return;
      if (toolFormInstance == null)
        return;
      if (toolFormInstance.WindowState == FormWindowState.Minimized)
        toolFormInstance.WindowState = FormWindowState.Normal;
      else
        toolFormInstance.WindowState = FormWindowState.Minimized;
    }
    /// <summary>
    /// Lets outside code switch the open form's status display and control states; it does nothing
    /// without an open form.
    /// </summary>
    public static void SetStatusRunning()
    {
      if (toolStatus == ToolStatus.Null)
        return;
      if (toolFormInstance == null)
        return;
      toolFormInstance.NastaviStatus(ToolStatus.Running);
    }
    public static void SetStatusReady()
    {
      if (toolStatus == ToolStatus.Null)
        return;
      if (toolFormInstance == null)
        return;
      toolFormInstance.NastaviStatus(ToolStatus.Ready);
    }

    // Методы.

    public RunSmoothFrm()
    {
      // Controls must exist before localization touches them.
      InitializeComponent();
      LocalizeComponent();
      // Установим обработчики событий.
      this.Load += thisForm_Load;
    }
    /// <summary>
    /// Event handlers are attached only after the saved position is applied, so that initial move
    /// does not fire LocationChanged and write the position straight back to Config.
    /// </summary>
    private void thisForm_Load(object sender, EventArgs e)
    {
      // Установим форму активной формой.
      RunSmoothFrm.toolFormInstance = this;
      // Скорректируем положение формы согласно параметрам из файла программы.
      Point tp = Config.ToolWindowPosition(toolName);
      this.Location = Sistem.TotalScreenWinLocation(tp.X, tp.Y, this.Width, this.Height);
      // Установим обработчики событий.
      this.FormClosing += thisForm_FormClosing;
      this.FormClosed += thisForm_FormClosed;
      this.LocationChanged += thisForm_LocationChanged;
      // Загрузим параметры формы.
      OnLoadSettings();
    }
    private void thisForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Returning true from OnClosingAction cancels the close.
      e.Cancel = this.OnClosingAction();
    }
    private void thisForm_FormClosed(object sender, FormClosedEventArgs e)
    {
      System.GC.Collect();
    }
    /// <summary>
    /// Only positions in the Normal state are saved, so the coordinates of a minimized window never
    /// reach Config.
    /// </summary>
    private void thisForm_LocationChanged(object sender, EventArgs e)
    {
      // Установим параметры формы в файле программы.
      if (this.WindowState == FormWindowState.Normal)
        Config.SetToolWindowPosition(toolName, this.Location.X, this.Location.Y);
    }
    /// <summary>
    /// Index 1 applies the Jp texts; any other index keeps the designer texts.
    /// </summary>
    private void LocalizeComponent()
    {
      if (Config.UiLocalizationIndex == 1)
        LocalizeComponentJp();
    }
    /// <summary>
    /// The first call registers the folders and backs up files matching mx.* and mxm.*, so the
    /// backup holds the mesh as it was before the first smoothing; later calls do nothing.
    /// </summary>
    private void UndoCheckAndSet()
    {
      if (undoCheckNeeded)
      {
        // Снова этого не нужно проверять.
        undoCheckNeeded = false;
        // Зарегистрируем папки для доступа к файлам.
        UndoMng.SetFolders(Session.SessionDirectory, Session.TemporaryDirectory);
        // Проверим наличие файлов и при необходимости создадим резервные копии сеточных файлов.
        UndoMng.CheckCreateBackupFiles("mx.*;mxm.*");
      }
    }
    /// <summary>
    /// Runs once per form instance, after UndoCheckAndSet in the smoothing handler, so the backup
    /// is taken before anything is cleared.
    /// </summary>
    private void ClearCheckAndSet()
    {
      if (clearCheckNeeded)
      {
        // Снова этого не нужно проверять.
        clearCheckNeeded = false;
        // Сотрем сеточные файлы в резервной папке.
        Session.ClearMxpqr();
        // Сотрем графику.
        TorsaNor.Gr.GEngine.Clear();
      }
    }

    /// <summary>
    /// Sets up the managers, the result grid and the spinners, then sets Ready last, because
    /// NastaviStatus reads the flags set here and UndoMng.IsBackupAvailable.
    /// </summary>
    private void OnLoadSettings()
    {
      // Загрузим файл сессии препроцессора.
      Session.DsShrani();

      // Начальные параметры внутренних полей.
      isStateAnalyzed = false;
      isStateFinalized = true;
      isInterruptPending = false;

      // Управляющие объекты.

      // Запустим контроллер отмены изменения файлов.
      UndoMng.Startup();

      // Проверим наличие программ и настроим их запуск.
      PrcMng.Startup(Global.ApplicationHelperExecutableFolder);
      // Helper programs run with the session directory as their work folder.
      PrcMng.SetWorkFolder(Session.SessionDirectory);

      // PropertyGrid
      results = new ToolResult();
      pgResults.SetDataWidth(100);
      pgResults.SelectedObject = results;

      // Управление элементами.
      spCycles.LowLimit = 1;
      // These runtime limits and defaults replace the designer values, for example up to 30 cycles
      // with a default of 10, and intensity defaulting to 1.0 instead of 0.95.
      spCycles.UppLimit = 30;
      spCycles.Value = 10;
      spIntensity.ValueFormat = EngSpinFlt.FormatFixN2;
      spIntensity.LowLimit = 0.05f;
      spIntensity.UppLimit = 1.0f;
      spIntensity.IncrementFlt = 0.05f;
      spIntensity.ValueFlt = 1.0f;
      spCentering.ValueFormat = EngSpinFlt.FormatFixN2;
      spCentering.LowLimit = -0.5f;
      spCentering.UppLimit = 0.5f;
      spCentering.IncrementFlt = 0.01f;
      spCentering.ValueFlt = 0.0f;

      // A range of 0 to 100 matches the percentage computed in ReportProgress.
      pbProgress.Minimum = 0;
      pbProgress.Maximum = 100;
      pbProgress.Value = 0;

      // Статус.
      NastaviStatus(ToolStatus.Ready);
    }
    /// <summary>
    /// Closing is refused while Running. After smoothing it starts the async finalization and
    /// cancels; that method sets isStateFinalized and calls Close again, which reaches the reset of
    /// the statics and the deletion of the backups.
    /// </summary>
    private bool OnClosingAction()
    {
      if (toolStatus == ToolStatus.Running)
        return true;
      if (!isStateFinalized)
      {
        FinalizeAndClose();
        return true;
      }
      toolStatus = ToolStatus.Null;
      toolFormInstance = null;
      UndoMng.TryDeleteBackupFiles();
      return false;
    }
    /// <summary>
    /// Sets the shared status, the status strip and the cursor, then enables controls: the work
    /// panel and Smooth need a completed analysis and no run in progress, Interrupt is available
    /// only while running, and Undo needs an existing backup.
    /// </summary>
    private void NastaviStatus(ToolStatus status)
    {
      // Содержание надписей и сигнализаторов.
      toolStatus = status;
      if (toolStatus == ToolStatus.Ready)
      {
        Cursor = Cursors.Default;
        labelSign.Image = Properties.Resources.StatusToolReady;
        labelMessage.Text = "Ready";
        pnlCmd.BackColor = SystemColors.ControlLightLight;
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
        pnlCmd.BackColor = SystemColors.ControlLightLight;
      }
      else if (toolStatus == ToolStatus.Error)
      {
        Cursor = Cursors.Default;
        labelSign.Image = Properties.Resources.StatusToolError;
        labelMessage.Text = "Errors were encountered. See the logger for details.";
        pnlCmd.BackColor = SystemColors.ControlLightLight;
      }
      // Управление элементами.
      bool isrunning = toolStatus == ToolStatus.Running;
      pnlWork.Enabled = !isrunning & isStateAnalyzed;
      btnClose.Enabled = !isrunning;
      tsbAnalyze.Enabled = !isStateAnalyzed;
      tsbSmooth.Enabled = !isrunning & isStateAnalyzed;
      tsbInterrupt.Enabled = isrunning;
      tsbUndo.Enabled = !isrunning & UndoMng.IsBackupAvailable;
    }
    /// <summary>
    /// The standard message for the status is set first and then replaced with the given text.
    /// </summary>
    private void NastaviStatus(ToolStatus status, string alttext)
    {
      NastaviStatus(status);
      labelMessage.Text = alttext;
    }
    /// <summary>
    /// A negative cycle id resets the bar; otherwise it shows the done fraction of all cycles, for
    /// example cycle 2 of 5 with part 0.4 gives 100 * 2.4 / 5 = 48.
    /// </summary>
    private void ReportProgress(int cycleid = -1, float part = 0.0f)
    {
      if (cycleid < 0)
        pbProgress.Value = 0;
      else
        pbProgress.Value = Convert.ToInt32(pbProgress.Maximum * (cycleid + part) / spCycles.ValueInt);
    }

    private void btnHelp_Click(object sender, EventArgs e)
    {
      // Opened modeless with this form as owner, keyed by toolName.
      DDlgViewFrm f = new DDlgViewFrm(toolName);
      f.Show(this);
    }
    private void btnClose_Click(object sender, EventArgs e)
    {
      Close();
    }
    /// <summary>
    /// Runs pt_drvsmt with AnalysisOnly=1 on the session. The helper's log records are copied to
    /// the Logger before any rethrow, so its output is kept even on failure. A warning leaves
    /// isStateAnalyzed false, so smoothing stays locked and Analyze can be run again.
    /// </summary>
    private async void tsbAnalyze_Click(object sender, EventArgs e)
    {
      try
      {
        // Запускаем обработку.
        NastaviStatus(ToolStatus.Running);
        // Ждем освобождения движка и файлов.
        await WaitMng.WaitAsync();
        // Сбросим флаги состояния Logger'а.
        Logger.AnyNewWarnings = false;

        // Подготовка параметров запуска.
        PrcMng.Initialize("pt_drvsmt");
        PrcMng.AddArgument(Session.SessionDirectory);
        PrcMng.AddToCmdList("Set.AnalysisOnly=1");
        PrcMng.WriteCmdListToFile();
        // Запуск программы.
        Exception e2 = await PrcMng.RunToolAsync();
        // Добавим результаты работы в logger.
        Logger.AddRecords(PrcMng.ToolLoggerRecords);
        if (e2 != null)
          throw e2;

        // Обновим параметры на форме.
        results.UpdateFromAnalysis();
        pgResults.Refresh();

        // Закончили обработку с проверкой наличия предупреждений.
        if (Logger.AnyNewWarnings)
        {
          NastaviStatus(ToolStatus.Warning);
          return;
        }
        isStateAnalyzed = true;
        NastaviStatus(ToolStatus.Ready);
      }
      catch (Exception ex)
      {
        NastaviStatus(ToolStatus.Error);
        Logger.AddInfoRecord("Analysis process failed.");
        Logger.AddErrRecord(ex);
      }
    }
    /// <summary>
    /// Each cycle can run cleaning, then improvement, then whole-mesh smoothing, with the progress
    /// bar moving to 40, 60 and 100 percent of that cycle. Any helper failure ends the run in the
    /// catch block with Error status.
    /// </summary>
    private async void tsbSmooth_Click(object sender, EventArgs e)
    {
      try
      {
        // Запускаем обработку.
        NastaviStatus(ToolStatus.Running);
        // Ждем освобождения движка и файлов.
        await WaitMng.WaitAsync();
        // Создаем при необходимости файлы для возврата назад и сеточные файлы чистой сессии.
        UndoCheckAndSet();
        ClearCheckAndSet();
        // Сброс флагов отмены и сглаживания.
        isInterruptPending = false;
        // From here on the mesh counts as changed, so closing the form will run finalization
        // first.
        isStateFinalized = false;
        // Сбросим флаги состояния Logger'а.
        Logger.AnyNewWarnings = false;
        // Сбрасываем дисплей процесса.
        ReportProgress();

        // Запускаем обработку по количеству циклов.
        int numcycles = spCycles.ValueInt;
        // Interrupts and warnings are checked only when a cycle starts, so a warning raised in one
        // cycle stops the loop before the next.
        for (int cycleid = 0; cycleid < numcycles; ++cycleid)
        {
          // Проверка на необходимость отмены сглаживания.
          if ((isInterruptPending) || (Logger.AnyNewWarnings))
            break;

          // Вычищаем сетку и маркированные элементы перед сглаживанием.
          if (chbIncClean.Checked)
          {
            isStateFinalized = false;
            // Cleaning is a chain of three helpers: pt_mppcln with fixed limits, pt_mpprm in mode
            // 3 with the session's load case count, and pt_mppg; the removal counts are read right
            // after pt_mpprm.
            PrcMng.Initialize("pt_mppcln");
            PrcMng.AddArgument(Session.SessionDirectory);
            PrcMng.AddToCmdList("Set.MaxCleanCycles=6");
            PrcMng.AddToCmdList("Set.RemShortEdgeElems=1");
            PrcMng.AddToCmdList("Set.RemBadQuaElems=1");
            PrcMng.AddToCmdList("Set.RemWobblyElems=1");
            PrcMng.AddToCmdList("Set.FixBcDispNodes=1");
            PrcMng.AddToCmdList("Set.FixBcForceNodes=1");
            PrcMng.AddToCmdList("Set.FixNonFreeNodes=0");
            PrcMng.AddToCmdList("Set.RelShortEdgeLimit=0.2");
            PrcMng.AddToCmdList("Set.MaxRelDegrad=0.1");
            PrcMng.AddToCmdList("Set.BadQualityLimit=0.2");
            PrcMng.AddToCmdList("Set.EdgeLimitAngle=2.0");
            PrcMng.WriteCmdListToFile();
            Exception e2 = await PrcMng.RunToolAsync();
            Logger.AddRecords(PrcMng.ToolLoggerRecords);
            if (e2 != null)
              throw e2;
            // Установка запрета узлов и элементов.
            PrcMng.Initialize("pt_mpprm");
            PrcMng.AddArgument(Session.SessionDirectory);
            PrcMng.AddToCmdList("Set.OperationMode=3");
            PrcMng.AddToCmdList("Set.NumSessionLCases=" + Session.DsLCasesCount().ToString());
            PrcMng.WriteCmdListToFile();
            e2 = await PrcMng.RunToolAsync();
            Logger.AddRecords(PrcMng.ToolLoggerRecords);
            if (e2 != null)
              throw e2;
            // Постобработка после чистки.
            results.UpdateFromRemove();
            PrcMng.Initialize("pt_mppg");
            PrcMng.AddArgument(Session.SessionDirectory);
            e2 = await PrcMng.RunToolAsync();
            Logger.AddRecords(PrcMng.ToolLoggerRecords);
            if (e2 != null)
              throw e2;
            // For cycle 0 of 5 this sets the bar to 100 * 0.4 / 5 = 8.
            ReportProgress(cycleid, 0.4f);
          }

          // Выполнение улучшения качества.
          if (chbIncImprove.Checked)
          {
            isStateFinalized = false;
            // The first cycle uses factors 0.75 and 0.50 on the whole model, and later cycles use
            // 1.0 and 0.75 with CutSurfacesOnly=1, since ToStr(bool) sends 1 or 0.
            bool condA = cycleid > 0;
            float limfactorA = condA ? 1.0f : 0.75f;
            float facfactorA = condA ? 0.75f : 0.50f;
            PrcMng.Initialize("pt_mppimp");
            PrcMng.AddArgument(Session.SessionDirectory);
            PrcMng.AddToCmdList("Set.BadQualityLimit=" + ToStr(limfactorA));
            PrcMng.AddToCmdList("Set.IntensityFactor=" + ToStr(facfactorA));
            PrcMng.AddToCmdList("Set.CutSurfacesOnly=" + ToStr(condA));
            PrcMng.AddToCmdList("Set.RestrictedCutNodes=1");
            PrcMng.WriteCmdListToFile();
            Exception e2 = await PrcMng.RunToolAsync();
            Logger.AddRecords(PrcMng.ToolLoggerRecords);
            if (e2 != null)
              throw e2;
            ReportProgress(cycleid, 0.60f);
          }

          // Выполняем сглаживание всей сетки.
          float intensity = spIntensity.ValueFlt;
          float centering = spCentering.ValueFlt;
          PrcMng.Initialize("pt_drvsmt");
          PrcMng.AddArgument(Session.SessionDirectory);
          // Invariant formatting keeps a dot as the decimal separator in every locale, for example
          // 0.95 becomes "0.95" and not "0,95".
          PrcMng.AddToCmdList("Set.IntensityFactor=" + ToStr(intensity));
          PrcMng.AddToCmdList("Set.CenteringFactor=" + ToStr(centering));
          PrcMng.WriteCmdListToFile();
          Exception e1 = await PrcMng.RunToolAsync();
          Logger.AddRecords(PrcMng.ToolLoggerRecords);
          if (e1 != null)
            throw e1;
          // Results, the cycle counter, the grid and the progress bar are updated only after the
          // smoothing helper succeeds.
          results.UpdateFromSmooth();
          results.UpdateCounter();
          pgResults.Refresh();
          ReportProgress(cycleid, 1.0f);
          // Сигнализируем о измененной сетке.
          OnRequestAction(TEventArgs.ReportSuccess());
        }

        // Закончили обработку с проверкой наличия предупреждений.
        if (Logger.AnyNewWarnings)
        {
          NastaviStatus(ToolStatus.Warning);
          return;
        }
        NastaviStatus(ToolStatus.Ready);
      }
      catch (Exception ex)
      {
        NastaviStatus(ToolStatus.Error);
        Logger.AddInfoRecord("Mesh improvement process failed.");
        Logger.AddErrRecord(ex);
      }
    }
    /// <summary>
    /// The status stays Running with a pending message, and the button is disabled so it cannot be
    /// pressed again; the loop stops at the start of the next cycle.
    /// </summary>
    private void tsbInterrupt_Click(object sender, EventArgs e)
    {
      isInterruptPending = true;
      NastaviStatus(ToolStatus.Running, "Interrupt request pending ...");
      tsbInterrupt.Enabled = false;
    }
    /// <summary>
    /// Restores the backed-up mesh files, updates the session model properties and resets the
    /// results other than the baseline volume, then signals the changed mesh.
    /// </summary>
    private async void tsbUndo_Click(object sender, EventArgs e)
    {
      try
      {
        // Запускаем обработку.
        NastaviStatus(ToolStatus.Running);
        // Ждем освобождения движка и файлов.
        await WaitMng.WaitAsync();
        // Восстанавливаем файлы.
        UndoMng.TryRestoreBackupFiles();
        // Обновим свойства модели в файле сессии.
        Session.UpdateMxProperties();
        // Обновим параметры на форме.
        results.UpdateOnUndo();
        pgResults.Refresh();
        // Сбрасываем дисплей процесса.
        ReportProgress();
        // Сигнализируем о измененной сетке.
        OnRequestAction(TEventArgs.ReportSuccess());
        // Закончили обработку.
        NastaviStatus(ToolStatus.Ready);
      }
      catch (Exception ex)
      {
        NastaviStatus(ToolStatus.Error);
        Logger.AddErrRecord(ex);
        Logger.AddInfoRecord("Mesh changes undo operation failed.");
      }
    }
    /// <summary>
    /// Runs pt_mppq and updates the session model properties, then marks the form finalized and
    /// Finished so that the Close call passes OnClosingAction. On failure the status becomes Error
    /// and isStateFinalized stays false, so the next close attempt tries finalization again.
    /// </summary>
    private async void FinalizeAndClose()
    {
      try
      {
        // Запускаем обработку.
        NastaviStatus(ToolStatus.Running, "Running finalization processes ...");

        // Процесс финализации: объединение разделенных узлов и обновление файла сессии.
        PrcMng.Initialize("pt_mppq");
        PrcMng.AddArgument(Session.SessionDirectory);
        Exception e2 = await PrcMng.RunToolAsync();
        Logger.AddRecords(PrcMng.ToolLoggerRecords);
        if (e2 != null)
          throw e2;

        // Обновим свойства модели в файле сессии.
        Session.UpdateMxProperties();
        // Подготовка для принудительного закрытия.
        this.isStateFinalized = true;
        // Закончили обработку.
        NastaviStatus(ToolStatus.Finished);
        // Закрытие формы.
        Close();
      }
      catch (Exception ex)
      {
        NastaviStatus(ToolStatus.Error);
        Logger.AddErrRecord(ex);
        Logger.AddInfoRecord("Improve mesh process finalization failed.");
      }
    }
    /// <summary>
    /// Helper arguments take 1 or 0 for booleans and invariant-culture text for numbers.
    /// </summary>
    private string ToStr(bool b) { if (b) return "1"; return "0"; }
    private string ToStr(int i) { return i.ToString(CultureInfo.InvariantCulture); }
    private string ToStr(float f) { return f.ToString(CultureInfo.InvariantCulture); }
  }
}
