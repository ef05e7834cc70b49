/*
 * A TextBox that keeps its text ASCII-only by replacing other characters on each change and
 * showing the error colour until an edit needs no replacement; PodatekOK reads that colour as
 * validity.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace RalbeNia.CC
{
public class TextBoxASCII : TextBox
{
  private Color errorColor = System.Drawing.Color.MediumVioletRed;
  private Color foreColor;
  private IContainer components;

  public TextBoxASCII()
  {
    InitializeComponent();
    foreColor = base.ForeColor;
  }

  protected override void OnTextChanged(EventArgs e)
  {
    string s = this.Text;
    string t = GetAsciiText(s);
    if (s == t)
    {
      this.ForeColor = foreColor;
    }
    else
    {
      // This re-enters OnTextChanged, which finds clean text and restores the normal colour, so
      // the error colour must be set afterwards.
      this.Text = t;
      this.ForeColor = errorColor;
      this.SelectionStart = this.Text.Length;
      this.SelectionLength = 0;
    }

    base.OnTextChanged(e);
  }

  private string GetAsciiText(string txt)
  {
    // Each non-ASCII character becomes several UTF-8 bytes above 127, each decoded as '?', so "é"
    // yields "??".
    return Encoding.ASCII.GetString(Encoding.UTF8.GetBytes(txt));
  }

  public bool PodatekOK()
  {
    return this.Text.Trim().Length > 0 & this.ForeColor == foreColor;
  }

  protected override void Dispose(bool disposing)
  {
    if (disposing && components != null)
    {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
    components = new Container();
  }
}
}
