using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RalnoVio.Frm
{
  /// <summary>
  /// Raster grid over the drawing area. The static values outlive the window, so a new window
  /// starts from the last applied grid; MainForm reads them when Apply raises ApplyChanges.
  /// </summary>
  public partial class DrawGridFrm : Form
  {
    /// <summary>
    /// Adapter that the property grid edits; every setter writes the static fields directly.
    /// </summary>
    private class GridParam
    {
      const string catGrid = "Grid";

      [Category(catGrid)]
      [Description("Indicates whether to draw the raster grid.")]
      [DisplayName("Show grid")]
      public bool RasterShow { get { return DrawGridFrm.RasterShow; } set { DrawGridFrm.RasterShow = value; } }

      [Category(catGrid)]
      [Description("Distance between the grid lines in model units.")]
      [DisplayName("Raster size")]
      public float RasterSize
      {
        get { return DrawGridFrm.RasterSize; }
        set { DrawGridFrm.RasterSize = value; }
      }

      [Category(catGrid)]
      [Description("Width of the grid lines in pixels.")]
      [DisplayName("Line thickness")]
      public int RasterThickness { get { return DrawGridFrm.RasterThickness; } set { DrawGridFrm.RasterThickness = value; } }

      [Category(catGrid)]
      [Description("Rotation of the grid in the screen plane in degrees.")]
      [DisplayName("Angle")]
      public float RasterAngle { get { return DrawGridFrm.RasterAngle; } set { DrawGridFrm.RasterAngle = value; } }

      [Category(catGrid)]
      [Description("Color of the grid lines.")]
      [DisplayName("Color")]
      public Color RasterColor { get { return DrawGridFrm.RasterColor; } set { DrawGridFrm.RasterColor = value; } }
    }

    private enum ToolStatus
    {
      Null,
      Ready
    }

    private static ToolStatus toolStatus = ToolStatus.Null;

    /// <summary>
    /// The starting values are the drawer's own: no grid, raster 1, one pixel, no angle, black.
    /// </summary>
    public static bool RasterShow = false;
    public static float RasterSize = 1.0f;
    public static int RasterThickness = 1;
    public static float RasterAngle = 0.0f;
    public static Color RasterColor = Color.Black;

    public static bool IsNull
    {
      get { return toolStatus == ToolStatus.Null; }
    }

    public event EventHandler ApplyChanges;
    protected virtual void OnApplyChanges(EventArgs e)
    {
      ApplyChanges?.Invoke(this, e);
    }

    public DrawGridFrm()
    {
      InitializeComponent();
      Load += new EventHandler(DrawGridFrm_Load);
      FormClosed += new FormClosedEventHandler(DrawGridFrm_FormClosed);
    }

    private void DrawGridFrm_Load(object sender, EventArgs e)
    {
      toolStatus = ToolStatus.Ready;
      this.pgGrid.SelectedObject = new GridParam();
    }

    private void DrawGridFrm_FormClosed(object sender, FormClosedEventArgs e)
    {
      toolStatus = ToolStatus.Null;
    }

    private void btnApply_Click(object sender, EventArgs e)
    {
      OnApplyChanges(EventArgs.Empty);
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
      this.Close();
    }
  }
}
