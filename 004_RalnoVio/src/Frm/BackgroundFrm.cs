using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RalnoVio.Frm
{
  /// <summary>
  /// Background colours of the drawing area. MainForm seeds the static values from Config before
  /// it opens the window and reads them back when Apply raises ApplyChanges.
  /// </summary>
  public partial class BackgroundFrm : Form
  {
    /// <summary>
    /// Adapter that the property grid edits. Every setter writes the static fields of
    /// BackgroundFrm directly; Apply tells MainForm to take them.
    /// </summary>
    private class BackgroundParam
    {
      const string catBackground = "Background";

      [Category(catBackground)]
      [Description("Indicates whether to render white background with no color gradients.")]
      [DisplayName("Solid white")]
      public bool WhiteBackground { get { return BackgroundFrm.WhiteBackground; } set { BackgroundFrm.WhiteBackground = value; } }

      [Category(catBackground)]
      [Description("Color of the top region of the drawing area.")]
      [DisplayName("Top color")]
      public Color TopColor { get { return BackgroundFrm.TopColor; } set { BackgroundFrm.TopColor = value; } }

      [Category(catBackground)]
      [Description("Color of the middle region of the drawing area.")]
      [DisplayName("Middle color")]
      public Color MiddleColor { get { return BackgroundFrm.MiddleColor; } set { BackgroundFrm.MiddleColor = value; } }

      [Category(catBackground)]
      [Description("Color of the bottom region of the drawing area.")]
      [DisplayName("Bottom color")]
      public Color BottomColor { get { return BackgroundFrm.BottomColor; } set { BackgroundFrm.BottomColor = value; } }
    }

    private enum ToolStatus
    {
      Null,
      Ready
    }

    /// <summary>
    /// Ready while a window is open, Null again when it closes; only one window may be open.
    /// </summary>
    private static ToolStatus toolStatus = ToolStatus.Null;

    public static bool WhiteBackground;
    public static Color TopColor, MiddleColor, BottomColor;

    public static bool IsNull
    {
      get { return toolStatus == ToolStatus.Null; }
    }

    public event EventHandler ApplyChanges;
    protected virtual void OnApplyChanges(EventArgs e)
    {
      ApplyChanges?.Invoke(this, e);
    }

    public BackgroundFrm()
    {
      InitializeComponent();
      Load += new EventHandler(BackgroundFrm_Load);
      FormClosed += new FormClosedEventHandler(BackgroundFrm_FormClosed);
    }

    private void BackgroundFrm_Load(object sender, EventArgs e)
    {
      toolStatus = ToolStatus.Ready;
      this.pgGrid.SelectedObject = new BackgroundParam();
    }

    private void BackgroundFrm_FormClosed(object sender, FormClosedEventArgs e)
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
