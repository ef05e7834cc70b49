/*
 * Help window with a browser control filling the form; the constructor navigates once to
 * State.ManagerHelpFile, after InitializeComponent has created the control.
 */
using System.Windows.Forms;

namespace RalbeNia
{
    /// <summary>
    /// Shows the manager's help file RalbeNiaHelp.html, which lies beside the executable.
    /// </summary>
    public class FrmHelp : Form
    {
        public FrmHelp()
        {
            this.InitializeComponent();
            this.Text = State.AppLogo + " Help";
            this.wbHelp.Navigate(State.ManagerHelpFile);
        }

        private void InitializeComponent()
        {
            this.wbHelp = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            this.wbHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbHelp.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbHelp.Name = "wbHelp";
            this.ClientSize = new System.Drawing.Size(760, 560);
            this.Controls.Add(this.wbHelp);
            this.Name = "FrmHelp";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        private WebBrowser wbHelp;
    }
}
