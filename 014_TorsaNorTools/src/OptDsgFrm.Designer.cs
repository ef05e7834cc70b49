namespace TorsaNor.Tools
{
    partial class OptDsgFrm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptDsgFrm));
            this.statusStripMain = new System.Windows.Forms.StatusStrip();
            this.labelSign = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.pnlWork = new System.Windows.Forms.Panel();
            this.pgResults = new TorsaNor.Tools.ZenroNia.EngPropGrid();
            this.tsMain = new TorsaNor.Tools.ZenroNia.ToolStripEng();
            this.tsbAnalyze = new System.Windows.Forms.ToolStripButton();
            this.pnlCmd = new System.Windows.Forms.Panel();
            this.statusStripMain.SuspendLayout();
            this.pnlWork.SuspendLayout();
            this.tsMain.SuspendLayout();
            this.pnlCmd.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStripMain
            // 
            this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labelSign,
            this.labelMessage});
            this.statusStripMain.Location = new System.Drawing.Point(0, 409);
            this.statusStripMain.Name = "statusStripMain";
            this.statusStripMain.Size = new System.Drawing.Size(334, 22);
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
            this.btnClose.Location = new System.Drawing.Point(239, 13);
            this.btnClose.Margin = new System.Windows.Forms.Padding(12);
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
            this.pnlWork.Controls.Add(this.pgResults);
            this.pnlWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWork.Location = new System.Drawing.Point(0, 48);
            this.pnlWork.Name = "pnlWork";
            this.pnlWork.Size = new System.Drawing.Size(334, 313);
            this.pnlWork.TabIndex = 2;
            // 
            // pgResults
            // 
            this.pgResults.DisabledItemForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(80)))), ((int)(((byte)(160)))));
            this.pgResults.LineColor = System.Drawing.SystemColors.ControlLight;
            this.pgResults.Location = new System.Drawing.Point(20, 20);
            this.pgResults.Name = "pgResults";
            this.pgResults.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.pgResults.Size = new System.Drawing.Size(294, 273);
            this.pgResults.TabIndex = 0;
            this.pgResults.TabStop = false;
            this.pgResults.ToolbarVisible = false;
            // 
            // tsMain
            // 
            this.tsMain.AutoSize = false;
            this.tsMain.BackgroundImage = global::TorsaNor.Tools.Properties.Resources.BgToolstrip;
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAnalyze});
            this.tsMain.Location = new System.Drawing.Point(0, 0);
            this.tsMain.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.tsMain.Name = "tsMain";
            this.tsMain.Padding = new System.Windows.Forms.Padding(8, 4, 8, 4);
            this.tsMain.ShowItemToolTips = false;
            this.tsMain.Size = new System.Drawing.Size(334, 48);
            this.tsMain.TabIndex = 1;
            this.tsMain.TabStop = true;
            this.tsMain.Text = "tsMain";
            // 
            // tsbAnalyze
            // 
            this.tsbAnalyze.Image = global::TorsaNor.Tools.Properties.Resources.ToolsAnalysis;
            this.tsbAnalyze.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbAnalyze.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAnalyze.Margin = new System.Windows.Forms.Padding(12, 1, 0, 2);
            this.tsbAnalyze.Name = "tsbAnalyze";
            this.tsbAnalyze.Size = new System.Drawing.Size(85, 37);
            this.tsbAnalyze.Text = " Analyze  ";
            this.tsbAnalyze.ToolTipText = "Analyze the current design";
            this.tsbAnalyze.Click += new System.EventHandler(this.tsbAnalyze_Click);
            // 
            // pnlCmd
            // 
            this.pnlCmd.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlCmd.Controls.Add(this.btnClose);
            this.pnlCmd.Controls.Add(this.btnHelp);
            this.pnlCmd.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCmd.Location = new System.Drawing.Point(0, 361);
            this.pnlCmd.Name = "pnlCmd";
            this.pnlCmd.Size = new System.Drawing.Size(334, 48);
            this.pnlCmd.TabIndex = 0;
            // 
            // OptDsgFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(334, 431);
            this.Controls.Add(this.pnlWork);
            this.Controls.Add(this.pnlCmd);
            this.Controls.Add(this.tsMain);
            this.Controls.Add(this.statusStripMain);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "OptDsgFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Current design";
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            this.pnlWork.ResumeLayout(false);
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.pnlCmd.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.StatusStrip statusStripMain;
        private System.Windows.Forms.ToolStripStatusLabel labelSign;
        private System.Windows.Forms.ToolStripStatusLabel labelMessage;
        private System.Windows.Forms.Button btnClose;
        private TorsaNor.Tools.ZenroNia.EngPropGrid pgResults;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Panel pnlWork;
        private System.Windows.Forms.Panel pnlCmd;
        private TorsaNor.Tools.ZenroNia.ToolStripEng tsMain;
        private System.Windows.Forms.ToolStripButton tsbAnalyze;
    }
}
