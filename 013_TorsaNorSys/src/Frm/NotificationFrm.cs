/*
 * Shows a borderless, always-on-top notice at the top-left corner of the screen. CheckDisplay
 * shows the form and starts a one-minute timer, but only when Config allows the dialog. Pressing
 * OK stops the timer and hides the form, so no mail follows. If the timer fires first, it stops
 * itself and sends a mail when Config allows it.
 */
using System;
using System.Windows.Forms;
using TorsaNor.Sys.Properties;

namespace TorsaNor.Sys.Frm
{
  public partial class NotificationFrm : Form
  {
    private Timer mailSendTimer = null;

    public NotificationFrm()
    {
      InitializeComponent();
      StartPosition = FormStartPosition.Manual;
      Location = new System.Drawing.Point(0, 0);
      TopMost = true;

      txtFirstLine.Text = "DORVAVEL RalnoVio optimizer has entered idle state.";

      mailSendTimer = new Timer();
      mailSendTimer.Interval = 60000;    // 1 minute millisecond (60,000)
      mailSendTimer.Tick += new EventHandler(mailSendTimer_Tick);
    }

    public void CheckDisplay()
    {
      if (Config.MessagesOptFinishedDialog)
      {
        this.Show();
        mailSendTimer.Start();
      }
        
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      mailSendTimer.Stop();
      Hide();
    }

    private void mailSendTimer_Tick(object sender, EventArgs e)
    {
      if ( mailSendTimer.Enabled )
      {
        // Stopping here makes the timer one-shot, so one start of the timer leads to at most one
        // mail attempt.
        mailSendTimer.Stop();

        if (Config.MessagesOptFinishedMail)
          Mailer.SendNotifyMailAsync();
      }
    }
  }
}
