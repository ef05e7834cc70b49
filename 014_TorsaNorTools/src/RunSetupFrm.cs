/*
 * Edits the common run parameters held in the session dataset's RunCmn record through a property
 * grid bound to a private CurrentSettings object. On load the form calls Session.DsShrani, builds
 * the settings object and copies the record into it with PullData. Only after that does it
 * subscribe to grid edits, so each later edit calls PushData and writes the whole object back.
 * Every settings setter clamps its value, so out-of-range record values are clamped on the pull
 * and written back clamped on the first push. Static fields track the open instance and its status
 * for the static helpers, and closing resets them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TorsaNor.Ds;
using TorsaNor.Gr;
using TorsaNor.Sys;
using TorsaNor.Tools.ZenroNia;
using TorsaNor.Tools.Properties;
using TorsaNor.Uti;

namespace TorsaNor.Tools
{ 
  public partial class RunSetupFrm : Form
  {
    /// <summary>
    /// Shared by all instances. It stays Null until OnLoadSettings sets Ready and returns to Null
    /// in Ustavitev when the form closes. IsNull and the static helpers read it.
    /// </summary>
    private static ToolStatus toolStatus = ToolStatus.Null;
    /// <summary>
    /// Set in the Load handler and cleared on closing. The static helpers act on this instance and
    /// return early while it is null.
    /// </summary>
    private static Form toolFormInstance = null;
    /// <summary>
    /// Key for the stored window position in Config, and the name passed to the help viewer.
    /// </summary>
    private static string toolName = "RunSetupFrm";

    /// <summary>
    /// Captured from Session.SessionDirectory when the settings load.
    /// </summary>
    private string modelDirectory;

    /// <summary>
    /// Bound to the grid as SelectedObject. PullData and PushData copy values between it and the
    /// RunCmn record.
    /// </summary>
    private CurrentSettings settings;

    // *** *** *** INTERFACE - ToolStatus *** *** ***

    public static bool IsNull { get { return toolStatus == ToolStatus.Null; } }

    // *** *** *** INTERFACE - Methods *** *** ***

    public static void MoveToOrigin()
    {
      // Status Null means no form has finished loading or the last one has closed; either way
      // there is nothing to move.
      if (toolStatus == ToolStatus.Null)
        return;
      if (toolFormInstance == null)
        return;
      toolFormInstance.Location = new Point(0, 0);
    }

    /// <summary>
    /// Flips between minimized and normal: Minimized becomes Normal, and any other state becomes
    /// Minimized.
    /// </summary>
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

    // *** *** *** INTERFACE - Events *** *** ***

    protected virtual void OnRequestAction(TEventArgs e)
    {
      // Copies the delegate to a local so that an unsubscribe between the null check and the call
      // cannot produce a null invocation.
      EventHandler<TEventArgs> handler = RequestAction;
      if (handler != null)
        handler(this, e);
    }

    public event EventHandler<TEventArgs> RequestAction;

    public RunSetupFrm()
    {
      // Must run after InitializeComponent, because it overwrites the texts the designer assigns;
      // in the other order the designer's English texts would win.
      InitializeComponent();
      LocalizeComponent();
      // Registering the instance, positioning the window and loading data all wait for the Load
      // event.
      Load += this.thisForm_Load;
    }

    private void thisForm_Load(object sender, EventArgs e)
    {
      toolFormInstance = this;
      // Reads the saved position for this tool name and passes it, with the form's size, to
      // Sistem.TotalScreenWinLocation, whose result becomes the location.
      Point p = Config.ToolWindowPosition(toolName);
      Location = Sistem.TotalScreenWinLocation(p.X, p.Y, Width, Height);

      FormClosing += thisForm_FormClosing;

      FormClosed += thisForm_FormClosed;

      // Subscribed after Location is set, so the initial placement does not trigger a write of the
      // position back to Config.
      LocationChanged += thisForm_LocationChanged;

      // Runs last, so the grid is filled only after the window is placed and the close handlers
      // are attached.
      OnLoadSettings();
    }

    private void thisForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Resets the static status and instance, so IsNull turns true and MoveToOrigin and
      // HideToggle do nothing.
      Ustavitev();
    }

    private void thisForm_FormClosed(object sender, FormClosedEventArgs e)
    {
      // Forces a full garbage collection once the form has closed.
      GC.Collect();
    }

    private void thisForm_LocationChanged(object sender, EventArgs e)
    {
      // A minimized window reports a placeholder location, so positions are stored only in the
      // normal state.
      if (WindowState == FormWindowState.Normal)
        Config.SetToolWindowPosition(toolName, Location.X, Location.Y);
    }

    // *** *** *** INTERNALS - LocalizeComponent *** *** ***

    private void LocalizeComponent()
    {
      // Index 1 selects the Japanese texts; any other value keeps the English texts set by the
      // designer.
      if (Config.UiLocalizationIndex == 1)
        LocalizeComponentJp();
    }

    // *** *** *** INTERNALS - OnLoadSettings *** *** ***

    private void OnLoadSettings()
    {
      // Session.DsShrani is called before the record is read and the session directory is taken.
      Session.DsShrani();
      modelDirectory = Session.SessionDirectory;

      settings = new CurrentSettings();
      // Leaves a 100-pixel value column at the right. With the designed width of 364, the splitter
      // goes to 264.
      pgSettings.MoveSplitterTo(pgSettings.Width - 100);
      // The grid shows the browsable public properties of CurrentSettings grouped by their
      // Category attribute. OverhangConstraint is hidden by Browsable(false).
      pgSettings.SelectedObject = settings;

      // The pull happens before the handler is attached, so loading values does not immediately
      // push them back.
      PullData();
      // Setting Ready makes toolStatus non-Null, which enables the static helpers, and it enables
      // the grid panel.
      NastaviStatus(ToolStatus.Ready);

      // From here on, every committed grid edit rewrites the whole record.
      pgSettings.PropertyValueChanged += this.control_DataChanged;
    }

    // *** *** *** INTERNALS - Accumulator *** *** ***

    private void control_DataChanged(object sender, EventArgs e)
    {
      // Pushes every field, not only the one that changed, so all values clamped during the pull
      // are written on the first edit.
      PushData();
    }

    private void PullData()
    {
      // Each assignment goes through a clamping setter. For example, an OpActBandWidth of 100 in
      // the record becomes 64, and an OpRecInterval of 0 becomes 1.
      SDataSet.RunCmnRow cmnRow = Session.DsMain.RunCmnRec;

      settings.ElementActBandWidth = cmnRow.OpActBandWidth;
      settings.ElementActLimit = cmnRow.OpActTParLimit;
      settings.OptConverTolerance = cmnRow.OpConvToler;
      settings.TcMapIntensity = cmnRow.OpTcIntensity;
      settings.ContinueOnFailed = cmnRow.OpContinueFailed;
      settings.RecordingInterval = cmnRow.OpRecInterval;

      settings.FeaMatFunSlopeFac = cmnRow.FeaMatSlopeFac;
      settings.FeaSuppStiffnessFac = cmnRow.FeaSuppStiffnessFac;
      settings.FeaConnStiffnessFac = cmnRow.FeaConnStiffnessFac;
      settings.FeaConnFading = cmnRow.FeaConnFading;
      settings.FeaVoidPerturbFac = cmnRow.FeaVoidPerturbFac;

      settings.StressRespDumpFac = cmnRow.StrDumpFac;
      settings.BoundaryStressMaxFac = cmnRow.StrBStressMaxFac;
      settings.DisabledPlasticity = cmnRow.StrDisablePlastic;
      settings.YieldStressFac = cmnRow.StrYStressFac;
      settings.TopCriteriaCode = cmnRow.StrTCriteriaCode;

      settings.EigFrqRespDumpFac = cmnRow.EigDumpFac;
      settings.ModalBalanceFac = cmnRow.EigModalBalance;

      settings.ComputationMode = cmnRow.SoCompMode;
      settings.SolverToleranceInx = cmnRow.SoToleranceInx;
      settings.MatrixDiagPerturb = cmnRow.SoMtxPerturb;
      settings.MaxSolverInstances = cmnRow.SoMaxInstances;
      settings.ProcessPriority = cmnRow.SoProcPriority;
    }

    private void PushData()
    {
      // Mirrors PullData field for field. OverhangConstraint is copied in neither direction, so it
      // keeps its default.
      SDataSet.RunCmnRow cmnRow = Session.DsMain.RunCmnRec;

      cmnRow.OpActBandWidth = settings.ElementActBandWidth;
      cmnRow.OpActTParLimit = settings.ElementActLimit;
      cmnRow.OpConvToler = settings.OptConverTolerance;
      cmnRow.OpTcIntensity = settings.TcMapIntensity;
      cmnRow.OpContinueFailed = settings.ContinueOnFailed;
      cmnRow.OpRecInterval = settings.RecordingInterval;

      cmnRow.FeaMatSlopeFac = settings.FeaMatFunSlopeFac;
      cmnRow.FeaSuppStiffnessFac = settings.FeaSuppStiffnessFac;
      cmnRow.FeaConnStiffnessFac = settings.FeaConnStiffnessFac;
      cmnRow.FeaConnFading = settings.FeaConnFading;
      cmnRow.FeaVoidPerturbFac = settings.FeaVoidPerturbFac;

      cmnRow.StrDumpFac = settings.StressRespDumpFac;
      cmnRow.StrBStressMaxFac = settings.BoundaryStressMaxFac;
      cmnRow.StrDisablePlastic = settings.DisabledPlasticity;
      cmnRow.StrYStressFac = settings.YieldStressFac;
      cmnRow.StrTCriteriaCode = settings.TopCriteriaCode;

      cmnRow.EigDumpFac = settings.EigFrqRespDumpFac;
      cmnRow.EigModalBalance = settings.ModalBalanceFac;

      cmnRow.SoCompMode = settings.ComputationMode;
      cmnRow.SoToleranceInx = settings.SolverToleranceInx;
      cmnRow.SoMtxPerturb = settings.MatrixDiagPerturb;
      cmnRow.SoMaxInstances = settings.MaxSolverInstances;
      cmnRow.SoProcPriority = settings.ProcessPriority;
    }

    // *** *** *** INTERNALS - Cleanup *** *** ***

    private void Ustavitev()
    {
      // Also reached when OK closes the form, because Close raises FormClosing.
      toolStatus = ToolStatus.Null;
      toolFormInstance = null;
    }

    // *** *** *** INTERNALS - DispayStatus *** *** ***

    private void NastaviStatus(ToolStatus status)
    {
      // Each status picks a cursor, an icon and a message. Null matches no branch and leaves the
      // display unchanged.
      toolStatus = status;
      if (toolStatus == ToolStatus.Ready)
      {
        Cursor = Cursors.Default;
        labelSign.Image = Resources.StatusToolReady;
        labelMessage.Text = "Ready";
      }
      else if (toolStatus == ToolStatus.Running)
      {
        Cursor = Cursors.AppStarting;
        labelSign.Image = Resources.StatusToolRunning;
        labelMessage.Text = "Running ...";
      }
      else if (toolStatus == ToolStatus.Warning)
      {
        Cursor = Cursors.Default;
        labelSign.Image = Resources.StatusToolWarning;
        labelMessage.Text = "Warnings were raised. See the logger for details.";
      }
      else if (toolStatus == ToolStatus.Error)
      {
        Cursor = Cursors.Default;
        labelSign.Image = Resources.StatusToolError;
        labelMessage.Text = "Errors were encountered. See the logger for details.";
      }
      else if (toolStatus == ToolStatus.Finished)
      {
        Cursor = Cursors.Default;
        labelSign.Image = Resources.StatusToolSuccess;
        labelMessage.Text = "Success";
      }
      else if (toolStatus == ToolStatus.Aborting)
      {
        Cursor = Cursors.AppStarting;
        labelSign.Image = Resources.StatusToolPendingQuit;
        labelMessage.Text = "Abort request pending ...";
      }

      // Running and Aborting disable the panel that holds the grid, which blocks edits; every
      // other status enables it.
      bool workBusy = (toolStatus == ToolStatus.Running | toolStatus == ToolStatus.Aborting);
      pnlWork.Enabled = !workBusy;
    }

    // *** *** *** INTERNALS - EventHandling *** *** ***

    private void btnHelp_Click(object sender, EventArgs e)
    {
      // A new help window is created on each click and shown modeless, with this form as its
      // owner.
      DDlgViewFrm hlpForm = new DDlgViewFrm(toolName);
      hlpForm.Show(this);
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      // Pushing again before Session.DsShrani makes the record match the grid even if no edit
      // event fired. In that case the clamped values from the pull are written.
      PushData();
      Session.DsShrani();
      // Closing raises FormClosing, which resets the static status to Null.
      Close();
    }

    // *** *** *** INTERNALS - Enum ToolStatus *** *** ***

    private enum ToolStatus
    {
      /// <summary>
      /// In this file only Null and Ready are assigned; the other values are handled by
      /// NastaviStatus.
      /// </summary>
      Null, Ready, Running, Warning, Error, Finished, Aborting
    }

    // *** *** *** INTERNALS - Class CurrentSettings *** *** ***

    private class CurrentSettings
    {
      // Cathegories
      private const string catFea = "A  FEA - general";
      /// <summary>
      /// The letter prefixes A to E fix the order of the groups in the categorized, alphabetically
      /// sorted grid.
      /// </summary>
      private const string catFeaStress = "B  FEA - stress computation";
      private const string catFeaEigFrq = "C  FEA - eigenfrequency computation";
      private const string catOptParam = "D  Topology optimizer";
      private const string catSolver = "E  System FEA solver";

      // Custom
      private float feaMatFunSlopeFac = 1.0f;
      /// <summary>
      /// The initializers apply only until PullData overwrites every field except
      /// overhangConstraint on load.
      /// </summary>
      private float feaSuppStiffnessFac = 1.0f;
      private float feaConnStiffnessFac = 1.0f;
      private float feaConnFading = 0.5f;
      private float feaVoidPerturbFac = 1.0f;

      private float stressRespDumpFac;
      private float boundaryStressMaxFac;
      private bool disabledPlasticity;
      private float yieldStressFac = 1.0f;
      private int topCriteriaCode;

      private float eigFrqRespDumpFac = 0.8f;
      private float modalBalanceFac = 0.5f;

      private int elementActBandWidth = 1;
      private float elementActLimit;
      private bool overhangConstraint;
      private float tcMapIntensity;
      private float optConverTolerance = 0.1f;
      private int continueOnFailed = 3;
      private int recordingInterval = 5;

      private int computationMode;
      private int solverToleranceInx;
      private float matrixDiagPerturb = 1e-6f;
      private int maxSolverInstances;
      /// <summary>
      /// -1 corresponds to BelowNormal according to the ProcessPriority description.
      /// </summary>
      private int processPriority = -1;

      public CurrentSettings()
      {
      }

      // *** *** *** FEA - general *** *** ***

      [Category(catFea)]
      [Description("Material function slope factor in stress and eigenfrequency analysis. Range: [0.1, 10.0]")]
      [DisplayName("Material function slope factor")]
      public float FeaMatFunSlopeFac
      {
        get { return feaMatFunSlopeFac; }
        // Clamped to [0.1, 10]: 0.05 becomes 0.1 and 25 becomes 10.
        set { feaMatFunSlopeFac = Math.Min(Math.Max(0.1f, value), 10f); }
      }

      [Category(catFea)]
      [Description("Elastic support stiffness factor in stress and eigenfrequency analysis. Range: [0.0, ~]")]
      [DisplayName("Support stiffness factor")]
      public float FeaSuppStiffnessFac
      {
        get { return feaSuppStiffnessFac; }
        // There is only a lower bound; negative input becomes 0.
        set { feaSuppStiffnessFac = Math.Max(0.0f, value); }
      }

      [Category(catFea)]
      [Description("Connector element stiffness factor in stress and eigenfrequency analysis. Range: [0.0, ~]")]
      [DisplayName("Connector stiffness factor")]
      public float FeaConnStiffnessFac
      {
        get { return feaConnStiffnessFac; }
        set { feaConnStiffnessFac = Math.Max(0.0f, value); }
      }

      [Category(catFea)]
      [Description("Connector element stiffness fading in stress and eigenfrequency analysis. Range: [0.0, 1.0]")]
      [DisplayName("Connector stiffness fading")]
      public float FeaConnFading
      {
        get { return feaConnFading; }
        // Clamped to [0, 1]: 1.5 becomes 1.0.
        set { feaConnFading = Math.Min(Math.Max(0.0f, value), 1.0f); }
      }

      [Category(catFea)]
      [Description("Void nodes stiffness perturbation factor (multiplicator of Eps = 1.0e-10). Range: [0.0, ~]")]
      [DisplayName("Void stiffness perturbation factor")]
      public float FeaVoidPerturbFac
      {
        get { return feaVoidPerturbFac; }
        // The value multiplies the 1.0e-10 epsilon named in the description; only negatives are
        // clamped, to 0.
        set { feaVoidPerturbFac = Math.Max(0.0f, value); }
      }

      // *** *** *** Stress *** *** ***

      [Category(catFeaStress)]
      [Description("Dump factor used in stress response computation. Range: [0.00, 0.99]")]
      [DisplayName("Response dump factor")]
      public float StressRespDumpFac
      {
        get { return stressRespDumpFac; }
        // The upper bound is 0.99, not 1: an input of 1.0 is stored as 0.99.
        set { stressRespDumpFac = Math.Min(Math.Max(0.0f, value), 0.99f); }
      }

      [Category(catFeaStress)]
      [Description("Defines the computation of reference boundary stress measure. Range: [0.0=average, 1.0=max]")]
      [DisplayName("Reference stress max factor")]
      public float BoundaryStressMaxFac
      {
        get { return boundaryStressMaxFac; }
        // 0 selects the average and 1 the maximum; values in between are kept as typed.
        set { boundaryStressMaxFac = Math.Min(Math.Max(0.0f, value), 1.0f); }
      }

      [Category(catFeaStress)]
      [Description("Disables semi-plastic material model. If disabled, linearly elastic material behaviour is assumed.")]
      [DisplayName("Disable semi-plastic material model")]
      public bool DisabledPlasticity
      {
        get { return disabledPlasticity; }
        set { disabledPlasticity = value; }
      }

      [Category(catFeaStress)]
      [Description("Yield stress factor used to adjust the actual material yield stress. Range: [0.0, 1.0e3]")]
      [DisplayName("Yield stress factor")]
      public float YieldStressFac
      {
        get { return yieldStressFac; }
        // Clamped to [0, 1000].
        set { yieldStressFac = Math.Min(Math.Max(0.0f, value), 1e3f); }
      }

      [Category(catFeaStress)]
      [Description("Topology criteria quantity code. StrainEnergy = 0; MisesStress = 1")]
      [DisplayName("Topology criteria code")]
      public int TopCriteriaCode
      {
        get { return topCriteriaCode; }
        // Any integer maps to 0 or 1: -3 becomes 0 and 7 becomes 1.
        set { topCriteriaCode = Math.Min(Math.Max(0, value), 1); }
      }

      // *** *** *** Eigen frq *** *** ***

      [Category(catFeaEigFrq)]
      [Description("Dump factor used in eigenfrequency response computation. Range: [0.00, 0.99]")]
      [DisplayName("Response dump factor")]
      public float EigFrqRespDumpFac
      {
        get { return eigFrqRespDumpFac; }
        // Same [0, 0.99] clamp as the stress dump factor.
        set { eigFrqRespDumpFac = Math.Min(Math.Max(0.0f, value), 0.99f); }
      }

      [Category(catFeaEigFrq)]
      [Description("Defines the kinetic to elastic energy ratio. Decrease to increase structural stiffness. Range: [0.0, 1.0]")]
      [DisplayName("Modal balance factor")]
      public float ModalBalanceFac
      {
        get { return modalBalanceFac; }
        // Clamped to [0, 1].
        set { modalBalanceFac = Math.Min(Math.Max(0.0f, value), 1.0f); }
      }

      // *** *** *** OPT *** *** ***

      [Category(catOptParam)]
      [Description("Element band width used for finite element activation. Range: [0, 64]")]
      [DisplayName("Activation band width")]
      public int ElementActBandWidth
      {
        get { return elementActBandWidth; }
        // Clamped to [0, 64], so the default of 1 is within range.
        set { elementActBandWidth = Math.Min(Math.Max(0, value), 64); }
      }

      [Category(catOptParam)]
      [Description("Material function treshold value used for finite element activation. Range: [-1.0, 0.0]")]
      [DisplayName("Activation treshold")]
      public float ElementActLimit
      {
        get { return elementActLimit; }
        // The range lies at or below zero: 0.3 becomes 0.0 and -2 becomes -1.0.
        set { elementActLimit = Math.Min(Math.Max(-1.0f, value), 0.0f); }
      }

      [Category(catOptParam)]
      [Browsable(false)]
      [Description("Enables the enforcement of the overhang constraint.")]
      [DisplayName("Enforce overhang constraint")]
      public bool OverhangConstraint
      {
        // Hidden from the grid and not copied to or from the record, so it stays false.
        get { return overhangConstraint; }
        set { overhangConstraint = value; }
      }

      [Category(catOptParam)]
      [Description("Intensity of technological constraints enforcement processes. Range: [-1.0, +1.0]")]
      [DisplayName("TC enforcement intensity")]
      public float TcMapIntensity
      {
        get { return tcMapIntensity; }
        // Clamped to [-1, 1].
        set { tcMapIntensity = Math.Min(Math.Max(-1.0f, value), 1.0f); }
      }

      [Category(catOptParam)]
      [Description("Convergence tolerance percentage for optimization stopping criteria. Range: [0.01, 1.0]")]
      [DisplayName("Convergence tolerance")]
      public float OptConverTolerance
      {
        get { return optConverTolerance; }
        // The lower bound is 0.01, so 0 becomes 0.01.
        set { optConverTolerance = Math.Min(Math.Max(0.01f, value), 1.0f); }
      }

      [Category(catOptParam)]
      [Description("Number of attempts to continue with optimization cycles on failed FEA. Range: [0, 10]")]
      [DisplayName("Continue on failed FEA")]
      public int ContinueOnFailed
      {
        get { return continueOnFailed; }
        // Clamped to [0, 10].
        set { continueOnFailed = Math.Min(Math.Max(0, value), 10); }
      }

      [Category(catOptParam)]
      [Description("Cycles interval at which design data is optionally recorded.")]
      [DisplayName("Recording cycles interval")]
      public int RecordingInterval
      {
        get { return recordingInterval; }
        // The interval is at least 1, so 0 or a negative value becomes 1; there is no upper bound.
        set { recordingInterval = Math.Max(1, value); }
      }

      // *** *** *** Solver *** *** ***

      [Category(catSolver)]
      [Description("Computation mode of the solver. Auto = 0; Iterative = 1; Direct = 2.")]
      [DisplayName("Computation mode")]
      public int ComputationMode
      {
        get { return computationMode; }
        // Any integer maps to 0, 1 or 2: 5 becomes 2.
        set { computationMode = Math.Min(Math.Max(0, value), 2); }
      }

      [Category(catSolver)]
      [Description("Adjusts the convergence tolerance used by the system solver. Auto = 0; Wide = 1; ... ; Narrow = 5.")]
      [DisplayName("Residual tolerance index")]
      public int SolverToleranceInx
      {
        get { return solverToleranceInx; }
        // Clamped to the index range 0 to 5.
        set { solverToleranceInx = Math.Min(Math.Max(0, value), 5); }
      }

      [Category(catSolver)]
      [Description("Relative system matrix perturbation of diagonal elements. Range: [0.0, 1.0e-6]")]
      [DisplayName("Matrix perturbation")]
      public float MatrixDiagPerturb
      {
        get { return matrixDiagPerturb; }
        // The default 1e-6 is also the upper bound, so 0.001 becomes 1e-6.
        set { matrixDiagPerturb = Math.Min(Math.Max(0.0f, value), 1e-6f); }
      }

      [Category(catSolver)]
      [Description("Maximal number of simultaneously running solver instances. NoLimit = 0")]
      [DisplayName("Max solver instances")]
      public int MaxSolverInstances
      {
        get { return maxSolverInstances; }
        // 0 means no limit, and negative input becomes 0.
        set { maxSolverInstances = Math.Max(0, value); }
      }

      [Category(catSolver)]
      [Description("Priority of solver processes. Normal = 0; BelowNormal = -1.")]
      [DisplayName("Solver priority")]
      public int ProcessPriority
      {
        get { return processPriority; }
        // Clamped to [-1, 0], so 1 becomes 0 (Normal).
        set { processPriority = Math.Min(Math.Max(-1, value), 0); }
      }
    } // *** CLASS CurrentSettings ***
  } // *** FORM RunSetupFrm ***
}
