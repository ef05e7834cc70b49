/*
 * Fades a label's text in and out by interpolating its ForeColor between a hidden color and a
 * visible color. A caller starts a fade with BeginFadeIn or BeginFadeOut, then calls
 * NextInStepNeeded or NextOutStepNeeded in a loop with delays; each call that returns true has
 * already applied one color step. NumSteps is shared by both directions, so a fade-in should
 * finish before BeginFadeOut overwrites it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RalnoVio.ZenroNia
{
  public class FadingLabel : System.Windows.Forms.Label
  {
    private int NumSteps;
    private int CounterIn;
    private int CounterOut;
    private Color VisibleColor;
    private Color HiddenColor;
    private System.ComponentModel.IContainer components;

    public FadingLabel()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();

      this.BackColor = Color.Transparent;
      // NumSteps is a divisor in ColorizeLabel, so it must stay positive.
      this.NumSteps = 10;

      this.VisibleColor = Color.Black;
      this.HiddenColor = Color.White;
    }

    public void Initialize(Color visible, Color hidden)
    {
      this.VisibleColor = visible;
      this.HiddenColor = hidden;
      // Text starts empty and in the hidden color, so nothing shows before the first fade.
      this.ForeColor = this.HiddenColor;
      this.Text = string.Empty;
    }

    public void BeginFadeIn(int numsteps, string text)
    {
      this.NumSteps = numsteps;
      this.CounterIn = 0;
      this.Text = text;
    }

    public bool NextInStepNeeded()
    {
      // The counter runs from 0 to NumSteps inclusive, so with 20 steps there are 21 true calls
      // and the 22nd returns false.
      if (this.CounterIn <= this.NumSteps)
      {
        ColorizeLabel(this.CounterIn);
        this.CounterIn = this.CounterIn + 1;
        return true;
      }
      else return false;
    }

    public void BeginFadeOut(int numsteps)
    {
      this.NumSteps = numsteps;
      // A fade-out counts down from NumSteps, which is fully visible, to 0, which is the hidden
      // color.
      this.CounterOut = this.NumSteps;
    }

    public bool NextOutStepNeeded()
    {
      if (this.CounterOut >= 0)
      {
        ColorizeLabel(this.CounterOut);
        this.CounterOut = this.CounterOut - 1;
        return true;
      }
      else return false;
    }

    private void ColorizeLabel(int counter)
    {
      int hi = this.NumSteps - counter;
      int vi = counter; // visibility
      // This is an integer weighted average. For example, with hidden 255, visible R=32,
      // NumSteps=20 and counter=5: (15*255 + 5*32)/20 = 3985/20 = 199.
      int R = ((hi * this.HiddenColor.R) + (vi * this.VisibleColor.R)) / this.NumSteps;
      int G = ((hi * this.HiddenColor.G) + (vi * this.VisibleColor.G)) / this.NumSteps;
      int B = ((hi * this.HiddenColor.B) + (vi * this.VisibleColor.B)) / this.NumSteps;
      this.ForeColor = Color.FromArgb(R, G, B);
    }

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
