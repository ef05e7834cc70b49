using System;
using System.Windows.Forms;

namespace TorsaNor.Sys.Frm
{
  partial class NotificationFrm
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotificationFrm));
      this.btnOK = new System.Windows.Forms.Button();
      this.pnlWork = new System.Windows.Forms.Panel();
      this.txtFirstLine = new System.Windows.Forms.Label();
      this.pnlWork.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnOK
      // 
      this.btnOK.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Right)));
      this.btnOK.BackColor = System.Drawing.Color.DeepPink;
      this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.btnOK.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.btnOK.ForeColor = System.Drawing.Color.White;
      this.btnOK.Location = new System.Drawing.Point(377, 6);
      this.btnOK.Margin = new Padding(6);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 50);
      this.btnOK.TabIndex = 0;
      this.btnOK.Text = "OK";
      this.btnOK.UseVisualStyleBackColor = false;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // pnlWork
      // 
      this.pnlWork.BackColor = System.Drawing.Color.Black;
      this.pnlWork.BackgroundImage = global::TorsaNor.Sys.Properties.Resources.DorvavelRalnoVioHeadHigh;
      this.pnlWork.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.pnlWork.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pnlWork.Controls.Add(this.btnOK);
      this.pnlWork.Controls.Add(this.txtFirstLine);
      this.pnlWork.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlWork.Location = new System.Drawing.Point(0, 0);
      this.pnlWork.Name = "pnlWork";
      this.pnlWork.Size = new System.Drawing.Size(460, 64);
      this.pnlWork.TabIndex = 1;
      // 
      // txtFirstLine
      // 
      this.txtFirstLine.AutoSize = true;
      this.txtFirstLine.BackColor = System.Drawing.Color.Black;
      this.txtFirstLine.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.txtFirstLine.ForeColor = System.Drawing.Color.White;
      this.txtFirstLine.Location = new System.Drawing.Point(68, 9);
      this.txtFirstLine.Name = "txtFirstLine";
      this.txtFirstLine.Size = new System.Drawing.Size(286, 17);
      this.txtFirstLine.TabIndex = 0;
      this.txtFirstLine.Text = "DORVAVEL RalnoVio optimizer has entered idle state.";
      // 
      // NotificationFrm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.AutoScroll = true;
      this.ClientSize = new System.Drawing.Size(460, 64);
      this.Controls.Add(this.pnlWork);
      this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "NotificationFrm";
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.Manual;
      this.Text = "DORVAVEL RalnoVio";
      this.pnlWork.ResumeLayout(false);
      this.pnlWork.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Panel pnlWork;
    private System.Windows.Forms.Label txtFirstLine;
  }
}
