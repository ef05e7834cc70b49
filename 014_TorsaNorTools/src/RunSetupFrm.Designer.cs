namespace TorsaNor.Tools
{
  partial class RunSetupFrm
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
      if (disposing && (components != null))
      {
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RunSetupFrm));
      this.statusStripMain = new System.Windows.Forms.StatusStrip();
      this.labelSign = new System.Windows.Forms.ToolStripStatusLabel();
      this.labelMessage = new System.Windows.Forms.ToolStripStatusLabel();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnHelp = new System.Windows.Forms.Button();
      this.pnlWork = new System.Windows.Forms.Panel();
      this.pgSettings = new TorsaNor.Tools.ZenroNia.EngPropGrid();
      this.pnlCmd = new System.Windows.Forms.Panel();
      this.statusStripMain.SuspendLayout();
      this.pnlWork.SuspendLayout();
      this.pnlCmd.SuspendLayout();
      this.SuspendLayout();
      // 
      // statusStripMain
      // 
      this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labelSign,
            this.labelMessage});
      this.statusStripMain.Location = new System.Drawing.Point(0, 659);
      this.statusStripMain.Name = "statusStripMain";
      this.statusStripMain.Size = new System.Drawing.Size(404, 22);
      this.statusStripMain.SizingGrip = false;
      this.statusStripMain.TabIndex = 2;
      this.statusStripMain.Text = "statusStripMain";
      // 
      // labelSign
      // 
      this.labelSign.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.labelSign.Image = global::TorsaNor.Tools.Properties.Resources.StatusToolReady;
      this.labelSign.Margin = new System.Windows.Forms.Padding(5, 3, 5, 2);
      this.labelSign.Name = "labelSign";
      this.labelSign.Size = new System.Drawing.Size(16, 17);
      this.labelSign.Text = "Sign";
      // 
      // labelMessage
      // 
      this.labelMessage.Name = "labelMessage";
      this.labelMessage.Size = new System.Drawing.Size(53, 17);
      this.labelMessage.Text = "Message";
      // 
      // btnOK
      // 
      this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnOK.BackColor = System.Drawing.SystemColors.Control;
      this.btnOK.Location = new System.Drawing.Point(309, 13);
      this.btnOK.Margin = new System.Windows.Forms.Padding(20, 12, 20, 12);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex = 1;
      this.btnOK.Text = "OK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnHelp
      // 
      this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnHelp.BackColor = System.Drawing.SystemColors.Control;
      this.btnHelp.Location = new System.Drawing.Point(20, 13);
      this.btnHelp.Margin = new System.Windows.Forms.Padding(20, 12, 20, 12);
      this.btnHelp.Name = "btnHelp";
      this.btnHelp.Size = new System.Drawing.Size(75, 23);
      this.btnHelp.TabIndex = 0;
      this.btnHelp.Text = "Help";
      this.btnHelp.UseVisualStyleBackColor = true;
      this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
      // 
      // pnlWork
      // 
      this.pnlWork.Controls.Add(this.pgSettings);
      this.pnlWork.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlWork.Location = new System.Drawing.Point(0, 0);
      this.pnlWork.Name = "pnlWork";
      this.pnlWork.Size = new System.Drawing.Size(404, 611);
      this.pnlWork.TabIndex = 1;
      // 
      // pgSettings
      // 
      this.pgSettings.DisabledItemForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(80)))), ((int)(((byte)(160)))));
      this.pgSettings.LineColor = System.Drawing.SystemColors.ControlLight;
      this.pgSettings.Location = new System.Drawing.Point(20, 20);
      this.pgSettings.Name = "pgSettings";
      this.pgSettings.PropertySort = System.Windows.Forms.PropertySort.Categorized;
      this.pgSettings.Size = new System.Drawing.Size(364, 573);
      this.pgSettings.TabIndex = 0;
      this.pgSettings.ToolbarVisible = false;
      // 
      // pnlCmd
      // 
      this.pnlCmd.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.pnlCmd.Controls.Add(this.btnOK);
      this.pnlCmd.Controls.Add(this.btnHelp);
      this.pnlCmd.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlCmd.Location = new System.Drawing.Point(0, 611);
      this.pnlCmd.Name = "pnlCmd";
      this.pnlCmd.Size = new System.Drawing.Size(404, 48);
      this.pnlCmd.TabIndex = 0;
      // 
      // RunSetupFrm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(404, 681);
      this.Controls.Add(this.pnlWork);
      this.Controls.Add(this.pnlCmd);
      this.Controls.Add(this.statusStripMain);
      this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.Name = "RunSetupFrm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Optimization parameters";
      this.statusStripMain.ResumeLayout(false);
      this.statusStripMain.PerformLayout();
      this.pnlWork.ResumeLayout(false);
      this.pnlCmd.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
    private System.Windows.Forms.StatusStrip statusStripMain;
    private System.Windows.Forms.ToolStripStatusLabel labelSign;
    private System.Windows.Forms.ToolStripStatusLabel labelMessage;
    private System.Windows.Forms.Button btnOK;
    private ZenroNia.EngPropGrid pgSettings;
    private System.Windows.Forms.Button btnHelp;
    private System.Windows.Forms.Panel pnlWork;
    private System.Windows.Forms.Panel pnlCmd;
  }
}
