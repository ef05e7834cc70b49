/*
 * About dialog whose title, heading and version text come from State once the designer-built
 * controls exist; the single OK button is both accept and cancel button, so Enter or Esc closes it
 * with DialogResult.OK.
 */
using System.Windows.Forms;
using RalbeNia.Properties;

namespace RalbeNia
{
    /// <summary>
    /// About box: product name, version of this assembly and copyright.
    /// </summary>
    public class FrmAbout : Form
    {
        public FrmAbout()
        {
            this.InitializeComponent();
            this.Text = "About " + State.AppLogo;
            this.lbTitle.Text = State.AppLogo;
            this.lbVersion.Text = "Version " + State.AssemVersion;
        }

        private void InitializeComponent()
        {
            this.lbTitle = new System.Windows.Forms.Label();
            this.lbVersion = new System.Windows.Forms.Label();
            this.labelCopy = new System.Windows.Forms.Label();
            this.pbMain = new System.Windows.Forms.PictureBox();
            this.btnOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbMain)).BeginInit();
            this.SuspendLayout();
            this.lbTitle.AutoSize = true;
            this.lbTitle.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lbTitle.Location = new System.Drawing.Point(24, 20);
            this.lbTitle.Name = "lbTitle";
            this.lbVersion.AutoSize = true;
            this.lbVersion.Location = new System.Drawing.Point(26, 56);
            this.lbVersion.Name = "lbVersion";
            this.labelCopy.AutoSize = true;
            this.labelCopy.ForeColor = System.Drawing.Color.Gray;
            this.labelCopy.Location = new System.Drawing.Point(26, 80);
            this.labelCopy.Name = "labelCopy";
            this.labelCopy.Text = "Copyright © DORVAVEL d.o.o. All rights reserved.";
            this.pbMain.BackgroundImage = Resources.LicServer;
            this.pbMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pbMain.Location = new System.Drawing.Point(26, 110);
            this.pbMain.Name = "pbMain";
            this.pbMain.Size = new System.Drawing.Size(290, 144);
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(330, 230);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 26);
            this.btnOK.Text = "OK";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(440, 276);
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.lbVersion);
            this.Controls.Add(this.labelCopy);
            this.Controls.Add(this.pbMain);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAbout";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.pbMain)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label lbTitle;
        private Label lbVersion;
        private Label labelCopy;
        private PictureBox pbMain;
        private Button btnOK;
    }
}
