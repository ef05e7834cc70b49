/*
 * Dialog that shows the identity passed in (request number, MAC address, server id) next to four
 * editable user fields, then saves them as a plain-text request file. The Save button checks every
 * field, asks for a file name and calls ShraniZahtevek, which writes the lines and reports them
 * through NewLogEntry. The form closes only when writing succeeded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using RalbeNia.CC;

namespace RalbeNia
{
    /// <summary>
    /// Request a licence: this server's identity and the licence user's data (ASCII only) are saved
    /// as a request file, which the user sends to DORVAVEL support.
    /// </summary>
    public class FrmReqLic : Form
    {
        /// <summary>
        /// Raised twice after a request file is written, once with its path and once with where to
        /// send it; nothing is raised when there are no subscribers.
        /// </summary>
        public event EventHandler<FrmEventArgs> NewLogEntry;

        /// <summary>
        /// Kept from the constructor for the default file name and for the written file; the label
        /// shows them, but the user cannot edit them.
        /// </summary>
        private readonly string reqNo, mac, serverId;

        public FrmReqLic(string reqNo, string mac, string serverId, string name, string surname, string email, string company)
        {
            this.InitializeComponent();
            this.Text = "Request license";
            this.reqNo = reqNo;
            this.mac = mac;
            this.serverId = serverId;
            this.lbIdentity.Text = "Request number: " + reqNo + Environment.NewLine + "MAC address: " + mac + Environment.NewLine + "Server ID: " + serverId;
            this.txtName.Text = name;
            this.txtSurname.Text = surname;
            this.txtEmail.Text = email;
            this.txtCompany.Text = company;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The non-short-circuit & calls PodatekOK on all four boxes even when an earlier one
            // fails.
            if (!(this.txtName.PodatekOK() & this.txtSurname.PodatekOK() & this.txtEmail.PodatekOK() & this.txtCompany.PodatekOK()))
            {
                MessageBox.Show("Fill in all user data with ASCII characters only.", State.AppLogo, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            using (SaveFileDialog sf = new SaveFileDialog())
            {
                sf.Title = "Save DORVAVEL License Request File";
                sf.DefaultExt = "txt";
                sf.Filter = "License request (*.txt)|*.txt";
                sf.AddExtension = true;
                sf.OverwritePrompt = true;
                // The suggested name carries the request number, e.g. request 42 gives
                // LicenseRequest_42.txt.
                sf.FileName = "LicenseRequest_" + this.reqNo + ".txt";

                if (sf.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // Any write error jumps to the catch below, so the success message and
                        // Close are skipped and the user can try another file.
                        ShraniZahtevek(sf.FileName);
                        MessageBox.Show("The license request was saved. Send it to " + State.DorvavelSupportEmailAddress + ".", State.AppLogo, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.Close();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, State.AppLogo, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        // zapise zahtevek in ga javi v log managerja
        internal void ShraniZahtevek(string file)
        {
            // A fixed header line, then one #key=value line per value; user fields are trimmed,
            // identity values are written as given.
            List<string> lines = new List<string>();
            lines.Add("DORVAVEL License Request");
            lines.Add("#RequestNumber=" + this.reqNo);
            lines.Add("#MAC=" + this.mac);
            lines.Add("#ServerId=" + this.serverId);
            lines.Add("#Name=" + this.txtName.Text.Trim());
            lines.Add("#Surname=" + this.txtSurname.Text.Trim());
            lines.Add("#Email=" + this.txtEmail.Text.Trim());
            lines.Add("#Company=" + this.txtCompany.Text.Trim());
            // Creates or overwrites the file in ASCII encoding; exceptions propagate to the
            // caller.
            File.WriteAllLines(file, lines.ToArray(), Encoding.ASCII);

            if (NewLogEntry != null)
            {
                NewLogEntry(this, FrmEventArgs.NewLogMsg("License request saved: " + file));
                NewLogEntry(this, FrmEventArgs.NewLogMsg("Send it to " + State.DorvavelSupportEmailAddress + "."));
            }
        }

        private void InitializeComponent()
        {
            this.lbIdentity = new System.Windows.Forms.Label();
            this.txtName = new RalbeNia.CC.TextBoxASCII();
            this.txtSurname = new RalbeNia.CC.TextBoxASCII();
            this.txtEmail = new RalbeNia.CC.TextBoxASCII();
            this.txtCompany = new RalbeNia.CC.TextBoxASCII();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lbIdentity.Location = new System.Drawing.Point(16, 14);
            this.lbIdentity.Name = "lbIdentity";
            this.lbIdentity.Size = new System.Drawing.Size(440, 56);
            this.Controls.Add(this.lbIdentity);
            string[] labels = { "Name", "Surname", "E-mail", "Company" };
            TextBoxASCII[] boxes = { this.txtName, this.txtSurname, this.txtEmail, this.txtCompany };
            for (int i = 0; i < boxes.Length; i++)
            {
                Label lb = new Label();
                lb.Location = new System.Drawing.Point(16, 84 + i * 32);
                lb.Size = new System.Drawing.Size(90, 22);
                lb.Text = labels[i];
                boxes[i].Location = new System.Drawing.Point(110, 81 + i * 32);
                boxes[i].Size = new System.Drawing.Size(346, 22);
                boxes[i].TabIndex = i;
                this.Controls.Add(lb);
                this.Controls.Add(boxes[i]);
            }
            this.btnSave.Location = new System.Drawing.Point(246, 218);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(110, 26);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Save request ...";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(366, 218);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 26);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(472, 258);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmReqLic";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label lbIdentity;
        private TextBoxASCII txtName;
        private TextBoxASCII txtSurname;
        private TextBoxASCII txtEmail;
        private TextBoxASCII txtCompany;
        private Button btnSave;
        private Button btnCancel;
    }
}
