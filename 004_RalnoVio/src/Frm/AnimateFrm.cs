/*
 * Keeps the animation settings in static fields that survive the window, lets a property grid edit
 * them through a nested adapter, and tells the host to start through AnimationEvent. Loading the
 * window marks the tool Ready, binds a new adapter and enables the controls. Closing it marks the
 * tool Null and clears the direction. While an animation runs, the grid and both start buttons are
 * disabled and only Stop is enabled; they come back only through FlagFinished.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace RalnoVio.Frm
{
  /// <summary>
  /// Animated rotation and zoom of the view. Forward or Backward sets AnimDirection to +1 or -1
  /// and raises AnimationEvent; MainForm then runs the steps, reports each one through
  /// SetCurrentStep and ends with FlagFinished. Stop sets AnimDirection to 0, which ends MainForm's
  /// loop after the current step.
  /// </summary>
  public partial class AnimateFrm : Form
  {
    /// <summary>
    /// Adapter that the property grid edits; every setter writes the static fields directly.
    /// </summary>
    private class AnimateParam
    {
      /// <summary>
      /// The letter prefixes make the grid's alphabetical category order show the rotation axis
      /// before the motion values.
      /// </summary>
      const string catAxis = "A  Rotation axis";
      const string catMotion = "B  Motion";

      [Category(catAxis)]
      [Description("X component of the rotation axis.")]
      [DisplayName("Axis X")]
      public float Rx { get { return AnimateFrm.Rx; } set { AnimateFrm.Rx = value; } }

      [Category(catAxis)]
      [Description("Y component of the rotation axis.")]
      [DisplayName("Axis Y")]
      public float Ry { get { return AnimateFrm.Ry; } set { AnimateFrm.Ry = value; } }

      [Category(catAxis)]
      [Description("Z component of the rotation axis.")]
      [DisplayName("Axis Z")]
      public float Rz { get { return AnimateFrm.Rz; } set { AnimateFrm.Rz = value; } }

      [Category(catMotion)]
      [Description("Rotation angle of the whole animation in degrees.")]
      [DisplayName("Total angle")]
      public float TotalAngle { get { return AnimateFrm.TotalAngle; } set { AnimateFrm.TotalAngle = value; } }

      [Category(catMotion)]
      [Description("Zoom of the whole animation in percent.")]
      [DisplayName("Total zoom [ \u0025 ]")]
      public float TotalZoom { get { return AnimateFrm.TotalZoom; } set { AnimateFrm.TotalZoom = value; } }

      [Category(catMotion)]
      [Description("Number of steps the angle and the zoom are split into.")]
      [DisplayName("Number of steps")]
      public int NumberSteps { get { return AnimateFrm.NumberSteps; } set { AnimateFrm.NumberSteps = value; } }

      [Category(catMotion)]
      [Description("Indicates whether each step is saved as a PNG image in the session's Anim folder.")]
      [DisplayName("Record frames")]
      public bool RecordFrames { get { return AnimateFrm.RecordFrames; } set { AnimateFrm.RecordFrames = value; } }
    }

    private enum ToolStatus
    {
      Null,
      Ready
    }

    /// <summary>
    /// Shared by every instance: Ready between a window's Load and FormClosed, Null otherwise.
    /// </summary>
    private static ToolStatus toolStatus = ToolStatus.Null;

    /// <summary>
    /// One turn about the Y axis in 36 steps, no zoom, nothing recorded, not running.
    /// </summary>
    public static float Rx = 0.0f, Ry = 1.0f, Rz = 0.0f;
    public static float TotalAngle = 360.0f;
    public static float TotalZoom = 0.0f;
    public static int NumberSteps = 36;
    public static int AnimDirection = 0;
    public static bool RecordFrames = false;

    /// <summary>
    /// True before any window has loaded and again after one has closed.
    /// </summary>
    public static bool IsNull
    {
      get { return toolStatus == ToolStatus.Null; }
    }

    public event EventHandler AnimationEvent;
    protected virtual void OnAnimationEvent(EventArgs e)
    {
      AnimationEvent?.Invoke(this, e);
    }

    public AnimateFrm()
    {
      InitializeComponent();
      Load += new EventHandler(AnimateFrm_Load);
      FormClosed += new FormClosedEventHandler(AnimateFrm_FormClosed);
    }

    /// <summary>
    /// Shows the step against the current NumberSteps, e.g. step 5 with 36 steps gives "Step 5 of
    /// 36".
    /// </summary>
    public void SetCurrentStep(int step)
    {
      this.lblStep.Text = "Step " + step + " of " + NumberSteps;
    }

    /// <summary>
    /// Besides Load, this is the only place that re-enables the grid and the start buttons.
    /// </summary>
    public void FlagFinished()
    {
      AnimDirection = 0;
      SetRunning(false);
    }

    private void AnimateFrm_Load(object sender, EventArgs e)
    {
      toolStatus = ToolStatus.Ready;
      this.pgGrid.SelectedObject = new AnimateParam();
      SetRunning(false);
    }

    private void AnimateFrm_FormClosed(object sender, FormClosedEventArgs e)
    {
      // A running animation ends after its current step.
      AnimDirection = 0;
      toolStatus = ToolStatus.Null;
    }

    private void SetRunning(bool running)
    {
      this.pgGrid.Enabled = !running;
      this.btnForward.Enabled = !running;
      this.btnBackward.Enabled = !running;
      this.btnStop.Enabled = running;
    }

    /// <summary>
    /// The direction is set and the controls locked before the event is raised. That way the
    /// handlers already see the new direction, and the user cannot change values or start twice
    /// while they run.
    /// </summary>
    private void Start(int direction)
    {
      AnimDirection = direction;
      SetRunning(true);
      OnAnimationEvent(EventArgs.Empty);
    }

    private void btnForward_Click(object sender, EventArgs e)
    {
      Start(1);
    }

    private void btnBackward_Click(object sender, EventArgs e)
    {
      Start(-1);
    }

    /// <summary>
    /// Only clears the direction; the controls stay locked until FlagFinished is called.
    /// </summary>
    private void btnStop_Click(object sender, EventArgs e)
    {
      AnimDirection = 0;
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
      this.Close();
    }
  }
}
