namespace TorsaNor.Tools {
  partial class ExpMExpFrm {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExpMExpFrm));
      this.statusStripMain = new System.Windows.Forms.StatusStrip();
      this.labelSign = new System.Windows.Forms.ToolStripStatusLabel();
      this.labelMessage = new System.Windows.Forms.ToolStripStatusLabel();
      this.btnClose = new System.Windows.Forms.Button();
      this.btnHelp = new System.Windows.Forms.Button();
      this.pnlWork = new System.Windows.Forms.Panel();
      this.label1 = new System.Windows.Forms.Label();
      this.labelExpOpt = new System.Windows.Forms.Label();
      this.pnlCmd = new System.Windows.Forms.Panel();
      this.chbExpLoads = new TorsaNor.Tools.ZenroNia.CheckBoxEng();
      this.chbExpSupp = new TorsaNor.Tools.ZenroNia.CheckBoxEng();
      this.chbExpTemp = new TorsaNor.Tools.ZenroNia.CheckBoxEng();
      this.chbExpMesh = new TorsaNor.Tools.ZenroNia.CheckBoxEng();
      this.chbExpMats = new TorsaNor.Tools.ZenroNia.CheckBoxEng();
      this.tsMain = new TorsaNor.Tools.ZenroNia.ToolStripEng();
      this.tsbModelExp = new System.Windows.Forms.ToolStripButton();
      this.statusStripMain.SuspendLayout();
      this.pnlWork.SuspendLayout();
      this.pnlCmd.SuspendLayout();
      this.tsMain.SuspendLayout();
      this.SuspendLayout();
      //
      // statusStripMain
      //
      this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labelSign,
            this.labelMessage});
      this.statusStripMain.Location = new System.Drawing.Point(0, 239);
      this.statusStripMain.Name = "statusStripMain";
      this.statusStripMain.Size = new System.Drawing.Size(404, 22);
      this.statusStripMain.SizingGrip = false;
      this.statusStripMain.TabIndex = 3;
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
      // btnClose
      //
      this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnClose.BackColor = System.Drawing.SystemColors.Control;
      this.btnClose.Location = new System.Drawing.Point(309, 13);
      this.btnClose.Margin = new System.Windows.Forms.Padding(12, 12, 20, 12);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(75, 23);
      this.btnClose.TabIndex = 1;
      this.btnClose.Text = "Close";
      this.btnClose.UseVisualStyleBackColor = true;
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      //
      // btnHelp
      //
      this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnHelp.BackColor = System.Drawing.SystemColors.Control;
      this.btnHelp.Location = new System.Drawing.Point(20, 13);
      this.btnHelp.Margin = new System.Windows.Forms.Padding(20, 12, 12, 12);
      this.btnHelp.Name = "btnHelp";
      this.btnHelp.Size = new System.Drawing.Size(75, 23);
      this.btnHelp.TabIndex = 0;
      this.btnHelp.Text = "Help";
      this.btnHelp.UseVisualStyleBackColor = true;
      this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
      //
      // pnlWork
      //
      this.pnlWork.Controls.Add(this.chbExpLoads);
      this.pnlWork.Controls.Add(this.chbExpSupp);
      this.pnlWork.Controls.Add(this.chbExpTemp);
      this.pnlWork.Controls.Add(this.chbExpMesh);
      this.pnlWork.Controls.Add(this.chbExpMats);
      this.pnlWork.Controls.Add(this.label1);
      this.pnlWork.Controls.Add(this.labelExpOpt);
      this.pnlWork.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlWork.Location = new System.Drawing.Point(0, 48);
      this.pnlWork.Name = "pnlWork";
      this.pnlWork.Size = new System.Drawing.Size(404, 143);
      this.pnlWork.TabIndex = 2;
      //
      // label1
      //
      this.label1.AutoSize = true;
      this.label1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.label1.Location = new System.Drawing.Point(230, 20);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(153, 13);
      this.label1.TabIndex = 3;
      this.label1.Text = "Export boundary conditions";
      //
      // labelExpOpt
      //
      this.labelExpOpt.AutoSize = true;
      this.labelExpOpt.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.labelExpOpt.Location = new System.Drawing.Point(20, 20);
      this.labelExpOpt.Name = "labelExpOpt";
      this.labelExpOpt.Size = new System.Drawing.Size(65, 13);
      this.labelExpOpt.TabIndex = 3;
      this.labelExpOpt.Text = "Export part";
      //
      // pnlCmd
      //
      this.pnlCmd.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.pnlCmd.Controls.Add(this.btnClose);
      this.pnlCmd.Controls.Add(this.btnHelp);
      this.pnlCmd.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlCmd.Location = new System.Drawing.Point(0, 191);
      this.pnlCmd.Name = "pnlCmd";
      this.pnlCmd.Size = new System.Drawing.Size(404, 48);
      this.pnlCmd.TabIndex = 0;
      //
      // chbExpLoads
      //
      this.chbExpLoads.AutoSize = true;
      this.chbExpLoads.DescriptionText = "Check to export the loads of each load case.";
      this.chbExpLoads.Location = new System.Drawing.Point(233, 69);
      this.chbExpLoads.Name = "chbExpLoads";
      this.chbExpLoads.Size = new System.Drawing.Size(56, 17);
      this.chbExpLoads.TabIndex = 4;
      this.chbExpLoads.Text = "Loads";
      this.chbExpLoads.UseVisualStyleBackColor = true;
      //
      // chbExpSupp
      //
      this.chbExpSupp.AutoSize = true;
      this.chbExpSupp.DescriptionText = "Check to export the supports of each load case.";
      this.chbExpSupp.Location = new System.Drawing.Point(233, 46);
      this.chbExpSupp.Name = "chbExpSupp";
      this.chbExpSupp.Size = new System.Drawing.Size(73, 17);
      this.chbExpSupp.TabIndex = 4;
      this.chbExpSupp.Text = "Supports";
      this.chbExpSupp.UseVisualStyleBackColor = true;
      //
      // chbExpTemp
      //
      this.chbExpTemp.AutoSize = true;
      this.chbExpTemp.DescriptionText = "Check to export the temperature field of each load case.";
      this.chbExpTemp.Location = new System.Drawing.Point(233, 92);
      this.chbExpTemp.Name = "chbExpTemp";
      this.chbExpTemp.Size = new System.Drawing.Size(114, 17);
      this.chbExpTemp.TabIndex = 4;
      this.chbExpTemp.Text = "Temerature fields";
      this.chbExpTemp.UseVisualStyleBackColor = true;
      //
      // chbExpMesh
      //
      this.chbExpMesh.AutoSize = true;
      this.chbExpMesh.DescriptionText = "Check to export the mesh data of the model.";
      this.chbExpMesh.Location = new System.Drawing.Point(23, 46);
      this.chbExpMesh.Name = "chbExpMesh";
      this.chbExpMesh.Size = new System.Drawing.Size(54, 17);
      this.chbExpMesh.TabIndex = 4;
      this.chbExpMesh.Text = "Mesh";
      this.chbExpMesh.UseVisualStyleBackColor = true;
      //
      // chbExpMats
      //
      this.chbExpMats.AutoSize = true;
      this.chbExpMats.DescriptionText = "Check to export the materials data of the model.";
      this.chbExpMats.Location = new System.Drawing.Point(23, 69);
      this.chbExpMats.Name = "chbExpMats";
      this.chbExpMats.Size = new System.Drawing.Size(73, 17);
      this.chbExpMats.TabIndex = 4;
      this.chbExpMats.Text = "Materials";
      this.chbExpMats.UseVisualStyleBackColor = true;
      //
      // tsMain
      //
      this.tsMain.AutoSize = false;
      this.tsMain.BackgroundImage = global::TorsaNor.Tools.Properties.Resources.BgToolstrip;
      this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbModelExp});
      this.tsMain.Location = new System.Drawing.Point(0, 0);
      this.tsMain.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      this.tsMain.Name = "tsMain";
      this.tsMain.Padding = new System.Windows.Forms.Padding(8, 4, 8, 4);
      this.tsMain.ShowItemToolTips = false;
      this.tsMain.Size = new System.Drawing.Size(404, 48);
      this.tsMain.TabIndex = 1;
      this.tsMain.TabStop = true;
      this.tsMain.Text = "tsMain";
      //
      // tsbModelExp
      //
      this.tsbModelExp.Image = global::TorsaNor.Tools.Properties.Resources.ToolsSave;
      this.tsbModelExp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbModelExp.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbModelExp.Margin = new System.Windows.Forms.Padding(12, 1, 0, 2);
      this.tsbModelExp.Name = "tsbModelExp";
      this.tsbModelExp.Size = new System.Drawing.Size(90, 37);
      this.tsbModelExp.Text = " Export ...  ";
      this.tsbModelExp.ToolTipText = " Export  ";
      this.tsbModelExp.Click += new System.EventHandler(this.tsbModelExp_Click);
      //
      // ExpMExpFrm
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(404, 261);
      this.Controls.Add(this.pnlWork);
      this.Controls.Add(this.pnlCmd);
      this.Controls.Add(this.tsMain);
      this.Controls.Add(this.statusStripMain);
      this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.Name = "ExpMExpFrm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Model export";
      this.statusStripMain.ResumeLayout(false);
      this.statusStripMain.PerformLayout();
      this.pnlWork.ResumeLayout(false);
      this.pnlWork.PerformLayout();
      this.pnlCmd.ResumeLayout(false);
      this.tsMain.ResumeLayout(false);
      this.tsMain.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.StatusStrip statusStripMain;
    private System.Windows.Forms.ToolStripStatusLabel labelSign;
    private System.Windows.Forms.ToolStripStatusLabel labelMessage;
    private System.Windows.Forms.Button btnClose;
    private System.Windows.Forms.Button btnHelp;
    private System.Windows.Forms.Panel pnlWork;
    private System.Windows.Forms.Panel pnlCmd;
    private TorsaNor.Tools.ZenroNia.ToolStripEng tsMain;
    private System.Windows.Forms.ToolStripButton tsbModelExp;
    private System.Windows.Forms.Label labelExpOpt;
    private TorsaNor.Tools.ZenroNia.CheckBoxEng chbExpTemp;
    private TorsaNor.Tools.ZenroNia.CheckBoxEng chbExpMats;
    private TorsaNor.Tools.ZenroNia.CheckBoxEng chbExpLoads;
    private TorsaNor.Tools.ZenroNia.CheckBoxEng chbExpSupp;
    private TorsaNor.Tools.ZenroNia.CheckBoxEng chbExpMesh;
    private System.Windows.Forms.Label label1;
  }
}
