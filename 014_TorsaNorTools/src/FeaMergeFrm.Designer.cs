namespace TorsaNor.Tools
{
    partial class FeaMergeFrm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FeaMergeFrm));
            this.statusStripMain = new System.Windows.Forms.StatusStrip();
            this.labelSign = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.pnlWork = new System.Windows.Forms.Panel();
            this.spTolerFac = new TorsaNor.Tools.ZenroNia.EngSpinFlt();
            this.label2 = new System.Windows.Forms.Label();
            this.pgResults = new TorsaNor.Tools.ZenroNia.EngPropGrid();
            this.labelElemGeo = new System.Windows.Forms.Label();
            this.pnlCmd = new System.Windows.Forms.Panel();
            this.tsMain = new TorsaNor.Tools.ZenroNia.ToolStripEng();
            this.tsbAnalyze = new System.Windows.Forms.ToolStripButton();
            this.tsbMerge = new System.Windows.Forms.ToolStripButton();
            this.statusStripMain.SuspendLayout();
            this.pnlWork.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spTolerFac)).BeginInit();
            this.pnlCmd.SuspendLayout();
            this.tsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStripMain
            // 
            this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labelSign,
            this.labelMessage});
            this.statusStripMain.Location = new System.Drawing.Point(0, 409);
            this.statusStripMain.Name = "statusStripMain";
            this.statusStripMain.Size = new System.Drawing.Size(584, 22);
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
            this.btnClose.Location = new System.Drawing.Point(488, 13);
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
            this.btnHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHelp.Location = new System.Drawing.Point(20, 13);
            this.btnHelp.Margin = new System.Windows.Forms.Padding(20, 12, 12, 12);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 0;
            this.btnHelp.Text = "Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label4.Location = new System.Drawing.Point(20, 48);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(124, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Merge tolerance factor";
            // 
            // pnlWork
            // 
            this.pnlWork.Controls.Add(this.spTolerFac);
            this.pnlWork.Controls.Add(this.label2);
            this.pnlWork.Controls.Add(this.label4);
            this.pnlWork.Controls.Add(this.pgResults);
            this.pnlWork.Controls.Add(this.labelElemGeo);
            this.pnlWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWork.Location = new System.Drawing.Point(0, 48);
            this.pnlWork.Name = "pnlWork";
            this.pnlWork.Size = new System.Drawing.Size(584, 313);
            this.pnlWork.TabIndex = 2;
            // 
            // spTolerFac
            // 
            this.spTolerFac.DecimalPlaces = 2;
            this.spTolerFac.DescriptionText = "Defines the factor influencing the tolerance used in finding overlaping nodes.";
            this.spTolerFac.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.spTolerFac.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.spTolerFac.Location = new System.Drawing.Point(201, 46);
            this.spTolerFac.Maximum = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.spTolerFac.Minimum = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.spTolerFac.Name = "spTolerFac";
            this.spTolerFac.Size = new System.Drawing.Size(70, 22);
            this.spTolerFac.TabIndex = 1;
            this.spTolerFac.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.spTolerFac.ValueFlt = 0F;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.Location = new System.Drawing.Point(20, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Operation parameters";
            // 
            // pgResults
            // 
            this.pgResults.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.pgResults.DisabledItemForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(80)))), ((int)(((byte)(160)))));
            this.pgResults.LineColor = System.Drawing.SystemColors.ControlLight;
            this.pgResults.Location = new System.Drawing.Point(313, 36);
            this.pgResults.Name = "pgResults";
            this.pgResults.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.pgResults.Size = new System.Drawing.Size(250, 255);
            this.pgResults.TabIndex = 5;
            this.pgResults.TabStop = false;
            this.pgResults.ToolbarVisible = false;
            // 
            // labelElemGeo
            // 
            this.labelElemGeo.AutoSize = true;
            this.labelElemGeo.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelElemGeo.Location = new System.Drawing.Point(310, 20);
            this.labelElemGeo.Name = "labelElemGeo";
            this.labelElemGeo.Size = new System.Drawing.Size(121, 13);
            this.labelElemGeo.TabIndex = 2;
            this.labelElemGeo.Text = "Merge operation data";
            // 
            // pnlCmd
            // 
            this.pnlCmd.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlCmd.Controls.Add(this.btnClose);
            this.pnlCmd.Controls.Add(this.btnHelp);
            this.pnlCmd.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCmd.Location = new System.Drawing.Point(0, 361);
            this.pnlCmd.Name = "pnlCmd";
            this.pnlCmd.Size = new System.Drawing.Size(584, 48);
            this.pnlCmd.TabIndex = 0;
            // 
            // tsMain
            // 
            this.tsMain.AutoSize = false;
            this.tsMain.BackgroundImage = TorsaNor.Tools.Properties.Resources.BgToolstrip;
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAnalyze,
            this.tsbMerge});
            this.tsMain.Location = new System.Drawing.Point(0, 0);
            this.tsMain.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.tsMain.Name = "tsMain";
            this.tsMain.Padding = new System.Windows.Forms.Padding(8, 4, 8, 4);
            this.tsMain.ShowItemToolTips = false;
            this.tsMain.Size = new System.Drawing.Size(584, 48);
            this.tsMain.TabIndex = 1;
            this.tsMain.TabStop = true;
            this.tsMain.Text = "toolStripEng1";
            // 
            // tsbAnalyze
            // 
            this.tsbAnalyze.AutoToolTip = false;
            this.tsbAnalyze.Image = TorsaNor.Tools.Properties.Resources.ToolsAnalysis;
            this.tsbAnalyze.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbAnalyze.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAnalyze.Margin = new System.Windows.Forms.Padding(12, 1, 0, 2);
            this.tsbAnalyze.Name = "tsbAnalyze";
            this.tsbAnalyze.Size = new System.Drawing.Size(76, 37);
            this.tsbAnalyze.Text = "Analyze";
            this.tsbAnalyze.ToolTipText = "Analyze";
            this.tsbAnalyze.Click += new System.EventHandler(this.tsbAnalyze_Click);
            // 
            // tsbMerge
            // 
            this.tsbMerge.AutoToolTip = false;
            this.tsbMerge.Image = TorsaNor.Tools.Properties.Resources.ToolsRun;
            this.tsbMerge.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbMerge.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbMerge.Margin = new System.Windows.Forms.Padding(12, 1, 0, 2);
            this.tsbMerge.Name = "tsbMerge";
            this.tsbMerge.Size = new System.Drawing.Size(69, 37);
            this.tsbMerge.Text = "Merge";
            this.tsbMerge.Click += new System.EventHandler(this.tsbMerge_Click);
            // 
            // FeaMergeFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(584, 431);
            this.Controls.Add(this.pnlWork);
            this.Controls.Add(this.tsMain);
            this.Controls.Add(this.pnlCmd);
            this.Controls.Add(this.statusStripMain);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FeaMergeFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Merge disconnected mesh regions";
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            this.pnlWork.ResumeLayout(false);
            this.pnlWork.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spTolerFac)).EndInit();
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
        private ZenroNia.EngPropGrid pgResults;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel pnlWork;
        private System.Windows.Forms.Panel pnlCmd;
        private ZenroNia.EngSpinFlt spTolerFac;
        private ZenroNia.ToolStripEng tsMain;
        private System.Windows.Forms.Label labelElemGeo;
        private System.Windows.Forms.ToolStripButton tsbMerge;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolStripButton tsbAnalyze;

    }
}
