/*
 * Shows the licence settings held in Config in a property grid and offers two actions on them:
 * asking LMCMng for a new activated ticket, and saving Config. Edits change Config at once, so
 * Activate uses them even unsaved, while Save is what persists them. Both actions report in the
 * answer box rather than throwing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using TorsaNor.Ds.LM;
using TorsaNor.Sys;

namespace RalnoVio.Frm
{
  /// <summary>
  /// Licence options: the licence service address that LMCMng reads, and a new request for the
  /// licence ticket. Only the service's answer counts; this window grants nothing itself.
  /// </summary>
  public partial class LicenseFrm : Form
  {
    /// <summary>
    /// Adapter that the property grid edits; it reads and writes Config directly, so a new
    /// request uses the values shown.
    /// </summary>
    private class LicenseParam
    {
      const string catServer = "License service";

      [Category(catServer)]
      [Description("Indicates whether the license is taken from a license service.")]
      [DisplayName("Get from server")]
      public bool GetFromServer { get { return Config.LicenseGetFromServer; } set { Config.LicenseGetFromServer = value; } }

      [Category(catServer)]
      [Description("Name or IP address of the computer running the license service.")]
      [DisplayName("Server name or IP")]
      public string ServerIPName { get { return Config.LicenseServerIPName; } set { Config.LicenseServerIPName = value ?? string.Empty; } }

      [Category(catServer)]
      [Description("TCP port of the license service.")]
      [DisplayName("Server port")]
      public int ServerPort { get { return Config.LicenseServerPort; } set { Config.LicenseServerPort = value; } }

      [Category(catServer)]
      [Description("Indicates whether the connection uses Windows authentication.")]
      [DisplayName("Windows authentication")]
      public bool ServerWinAuthentication { get { return Config.LiceseServerWinAuthentication; } set { Config.LiceseServerWinAuthentication = value; } }
    }

    public event EventHandler RefreshGraphicDisplay;
    protected virtual void OnRefreshGraphicDisplay(EventArgs e)
    {
      RefreshGraphicDisplay?.Invoke(this, e);
    }

    public LicenseFrm()
    {
      InitializeComponent();
      // The grid is bound in the constructor, not on Load, so it is ready before the window is
      // shown.
      this.pgGrid.SelectedObject = new LicenseParam();
    }

    private void btnActivate_Click(object sender, EventArgs e)
    {
      this.Cursor = Cursors.WaitCursor;
      // The call runs on the UI thread, so the window does not respond until it returns; the wait
      // cursor covers that time.
      Exception exp = LMCMng.CreateActivateTicket();
      this.Cursor = Cursors.Default;
      this.txtAnswer.Text = exp != null ? exp.Message : "The license service activated the license ticket.";
      // Raised whether activation succeeded or not, so the display is refreshed in both cases.
      OnRefreshGraphicDisplay(EventArgs.Empty);
    }

    private void btnSave_Click(object sender, EventArgs e)
    {
      try
      {
        Config.Save();
        this.txtAnswer.Text = "The license settings were saved.";
      }
      catch (Exception ex)
      {
        this.txtAnswer.Text = "Saving the settings failed. " + ex.Message;
      }
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
      this.Close();
    }
  }
}
