/*
 * Read-only dialog presenting the manager version and the server identity passed in, one value per
 * line, with a label naming the support address from State; its single Close button serves as both
 * accept and cancel button.
 */
using System;
using System.Windows.Forms;

namespace RalbeNia
{
    /// <summary>
    /// Request support: the identity of this licence server, to be sent to DORVAVEL support.
    /// </summary>
    public class FrmReqSup : Form
    {
        public FrmReqSup(string reqNo, string mac, string serverId)
        {
            this.InitializeComponent();
            this.Text = "Request support";
            this.lbInfo.Text = "Send these data with a description of the problem to " + State.DorvavelSupportEmailAddress + ".";
            // Every line ends with a NewLine, so the text ends in an empty line when copied.
            this.txtData.Text = "Manager version: " + State.AssemVersion + Environment.NewLine
                + "Request number: " + reqNo + Environment.NewLine
                + "MAC address: " + mac + Environment.NewLine
                + "Server ID: " + serverId + Environment.NewLine;
        }

        private void InitializeComponent()
        {
            this.lbInfo = new System.Windows.Forms.Label();
            this.txtData = new System.Windows.Forms.TextBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lbInfo.Location = new System.Drawing.Point(16, 14);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(500, 36);
            this.txtData.Location = new System.Drawing.Point(16, 54);
            this.txtData.Multiline = true;
            this.txtData.Name = "txtData";
            this.txtData.ReadOnly = true;
            this.txtData.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtData.Size = new System.Drawing.Size(500, 110);
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(426, 176);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 26);
            this.btnClose.Text = "Close";
            this.AcceptButton = this.btnClose;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(532, 216);
            this.Controls.Add(this.lbInfo);
            this.Controls.Add(this.txtData);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmReqSup";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label lbInfo;
        private TextBox txtData;
        private Button btnClose;
    }
}
