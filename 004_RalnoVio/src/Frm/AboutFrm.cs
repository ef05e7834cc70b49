using System;
using System.Windows.Forms;

using TorsaNor.Sys;

namespace RalnoVio.Frm
{
  /// <summary>
  /// Name and version of the program, with the copyright line of the start-up window.
  /// </summary>
  public partial class AboutFrm : Form
  {
    public AboutFrm()
    {
      InitializeComponent();

      this.lbTitle.Text = Global.ApplicationNameLong;
      this.labelVersion.Text = "Version " + Global.AppVersionDisplay;
    }
  }
}
