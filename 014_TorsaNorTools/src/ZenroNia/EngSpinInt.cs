using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace TorsaNor.Tools.ZenroNia
{
  /// <summary>
  /// Class inherited from NumericUpDown;
  /// - gives special tooltip for display of description and range
  /// </summary>
  public class EngSpinInt : NumericUpDown
  {
    /// <summary>
    /// Used only for the F1 range text, since the edit text comes from the base with
    /// ThousandsSeparator; e.g. 1234567 gives "1,234,567".
    /// </summary>
    private string valueFormat = "#,##0";
    private string descriptionText = string.Empty;
    private string rangeText = string.Empty;
    /// <summary>
    /// Read once at construction, so later changes to the system setting are not seen.
    /// </summary>
    internal readonly int MouseWheelScrollLines;
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Event handler called when user changes the value. 
    /// </summary>
    public event EventHandler HaveNewValue;

    /// <summary>
    /// Called when user changes the value.
    /// </summary>
    protected virtual void OnHaveNewValue(EventArgs e)
    {
      if (HaveNewValue != null) { HaveNewValue(this, EventArgs.Empty); }
    }

    #region Constructor & ovrd metode i svojstva koja se ne prikazuju u PropertyGrid
    // Postavke nad numericUpDow koje nije uputno da budu u Designeru
    public EngSpinInt()
    {
      InitializeComponent();
      MouseWheelScrollLines = SystemInformation.MouseWheelScrollLines;
      this.TextAlign = HorizontalAlignment.Center;
      this.DecimalPlaces = 0;
      this.ThousandsSeparator = true;
      // The full Int32 range is the default, so UpdateRangeText leaves out both limits until
      // LowLimit or UppLimit narrows them.
      this.Minimum = Int32.MinValue;
      this.Maximum = Int32.MaxValue;
      this.Increment = 1;
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
      if (e.KeyCode == Keys.F1)
      {
        // Trim drops the separating newline when either part is empty. Nothing is shown if both
        // are empty.
        string hlp = (rangeText + Environment.NewLine + descriptionText).Trim();
        if (hlp != string.Empty)
        {
          ToolTip tt = new ToolTip();
          tt.Show(hlp, this, 0, this.Height + 1, 4000);
        }
      }
      base.OnKeyDown(e);
    }

    protected override void OnMouseWheel(MouseEventArgs e)
    {
      // One wheel notch equals one Increment; e.g. Delta 120 with 3 lines gives 40. Max(|x|, 1)
      // guards against zero and -1.
      int lines = e.Delta / Math.Max(Math.Abs(MouseWheelScrollLines), 1);
      base.OnMouseWheel(new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, lines));
    }

    protected override void OnValueChanged(EventArgs e)
    {
      // HaveNewValue fires before the base raises ValueChanged.
      this.OnHaveNewValue(EventArgs.Empty);
      base.OnValueChanged(e);
    }
    #endregion

    #region Svojstva koja se prikazuju u PropertyGrid
    // long texts for range & description (Context Help) - visible
    [System.ComponentModel.Browsable(true)]
    public String DescriptionText
    {
      get { return descriptionText; }
      set { descriptionText = value; }
    }
    #endregion

    #region Svojstva koja se NE prikazuju u PropertyGrid; dakle ne nude se u Designeru i str kodu
    // numeric string format
    [System.ComponentModel.Browsable(false)]
    public String ValueFormat { set { this.valueFormat = value; } }
    // Low limit - invisible
    [System.ComponentModel.Browsable(false)]
    public Int32 LowLimit
    {
      set
      {
        this.Minimum = (decimal)value;
        UpdateRangeText();
      }
    }

    // Upp limit - invisible
    [System.ComponentModel.Browsable(false)]
    public Int32 UppLimit
    {
      set
      {
        this.Maximum = (decimal)value;
        UpdateRangeText();
      }
    }
    // CurrentVal (get) - invisible
    [System.ComponentModel.Browsable(false)]
    public Int32 ValueInt
    {
      get { return Convert.ToInt32(this.Value); }
    }
    #endregion

    #region Privatni metode
    private void UpdateRangeText()
    {
      // A limit equal to an Int32 extreme counts as no bound. Minimum and Maximum must stay within
      // Int32, or Convert.ToInt32 throws.
      int loLim = Convert.ToInt32(this.Minimum);
      int upLim = Convert.ToInt32(this.Maximum);
      rangeText = string.Empty;
      if (loLim > Int32.MinValue)
      {
        rangeText = "Min: " + FmtVal(loLim);
      }
      if (upLim < Int32.MaxValue)
      {
        rangeText = (rangeText + "   Max: " + FmtVal(upLim)).Trim();
      }
    }

    private string FmtVal(int val)
    {
      return val.ToString(valueFormat);
    }
    #endregion

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
    }
    #endregion
  }
}
