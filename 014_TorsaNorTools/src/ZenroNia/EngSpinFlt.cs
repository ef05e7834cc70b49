using System;
using System.Windows.Forms;

namespace TorsaNor.Tools.ZenroNia
{
  /// <summary>
  /// Class inherited from NumericUpDown;
  /// - gives special tooltip for display of description and range
  /// </summary>
  public class EngSpinFlt : NumericUpDown
  {
    // Format stavke za prikaz "normalnih" brojeva
    public static string FormatFixN2 = "#0.00";
    public static string FormatFixN1 = "#0.0";
    // Format stavke za prikaz eksp brojeva tipa 1.234E-44
    public static string FormatExpE44 = "0.000E+00";


    /// <summary>
    /// Drives both the edit text and the range text. DecimalPlaces is not used for display.
    /// </summary>
    private string valueFormat = "G2";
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
    public EngSpinFlt()
    {
      InitializeComponent();
      this.MouseWheelScrollLines = SystemInformation.MouseWheelScrollLines;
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
          // Shown 1 px below the control's bottom edge for 4000 ms.
          tt.Show(hlp, this, 0, this.Height + 1, 4000);
        }
      }
      base.OnKeyDown(e);
    }

    protected override void OnMouseWheel(MouseEventArgs e)
    {
      // Dividing by the wheel scroll-line setting keeps one notch at one Increment; e.g. Delta 120
      // with 3 lines gives 40. Max(|x|, 1) guards against zero, and a page-scroll setting of -1
      // becomes 1.
      int lines = e.Delta / Math.Max(Math.Abs(this.MouseWheelScrollLines), 1);
      base.OnMouseWheel(new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, lines));
    }

    protected override void OnValueChanged(EventArgs e)
    {
      // HaveNewValue fires before the base raises ValueChanged, so its handlers run first.
      this.OnHaveNewValue(EventArgs.Empty);
      base.OnValueChanged(e);
    }

    protected override void UpdateEditText()
    {
      // The text comes from valueFormat; with the default "G2", 1.234 shows as "1.2".
      string frmText = this.Value.ToString(this.valueFormat);
      // Text is assigned only when it differs, so an unchanged value rewrites nothing.
      if (this.Text != frmText)
      {
        this.ChangingText = true;
        this.Text = frmText;
      }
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
    // low limit - invisible
    [System.ComponentModel.Browsable(false)]
    public float LowLimit
    {
      set
      {
        // Every change to a limit rebuilds the F1 range text.
        this.Minimum = Convert.ToDecimal(value);
        UpdateRangeText();
      }
    }
    // upp limit - invisible
    [System.ComponentModel.Browsable(false)]
    public float UppLimit
    {
      set
      {
        this.Maximum = Convert.ToDecimal(value);
        UpdateRangeText();
      }
    }
    // Increment (set) - invisible
    [System.ComponentModel.Browsable(false)]
    public float IncrementFlt
    {
      set { this.Increment = Convert.ToDecimal(value); }
    }
    // CurrentVal (set/get) - invisible
    [System.ComponentModel.Browsable(false)]
    public float ValueFlt
    {
      get { return Convert.ToSingle(this.Value); }
      // Clamped into [Minimum, Maximum], because NumericUpDown throws if Value is set outside that
      // range.
      set { this.Value = Math.Max(this.Minimum, Math.Min(Convert.ToDecimal(value), this.Maximum)); }
    }
    // numeric string format
    [System.ComponentModel.Browsable(false)]
    public String ValueFormat { set { this.valueFormat = value; } }
    #endregion

    #region Privatni metode
    private void UpdateRangeText()
    {
      rangeText = string.Empty;
      // A limit at a decimal extreme counts as unbounded and is left out. Trim removes the leading
      // spaces when only Max is present.
      if (this.Minimum > Decimal.MinValue)
      {
        rangeText = "Min: " + FmtDecVal(this.Minimum);
      }
      if (this.Maximum < Decimal.MaxValue)
      {
        rangeText = (rangeText + "   Max: " + FmtDecVal(this.Maximum)).Trim();
      }
    }

    private string FmtDecVal(decimal val)
    {
      // Formatted through float with the same format as the edit text.
      return Convert.ToSingle(val).ToString(this.valueFormat);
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
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // EngSpinFlt
      // 
      this.DecimalPlaces = 2;
      this.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
      this.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
      this.TextAlign = HorizontalAlignment.Center;
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion
  }
}
