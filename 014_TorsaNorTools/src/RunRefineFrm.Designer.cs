namespace TorsaNor.Tools
{
    partial class RunRefineFrm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RunRefineFrm));
            this.statusStripMain = new System.Windows.Forms.StatusStrip();
            this.labelSign = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnClose = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtSolverRam = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.labelElemGeo = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.pnlWork = new System.Windows.Forms.Panel();
            this.rbCutShell = new TorsaNor.Tools.ZenroNia.RadioButtonEng();
            this.rbMaterialVoid = new TorsaNor.Tools.ZenroNia.RadioButtonEng();
            this.gbLimits = new System.Windows.Forms.GroupBox();
            this.spMaxIncrease = new TorsaNor.Tools.ZenroNia.EngSpinInt();
            this.gbParams = new System.Windows.Forms.GroupBox();
            this.spLowEdgeLim = new TorsaNor.Tools.ZenroNia.EngSpinFlt();
            this.spBandwidth = new TorsaNor.Tools.ZenroNia.EngSpinInt();
            this.pgResults = new TorsaNor.Tools.ZenroNia.EngPropGrid();
            this.tsMain = new TorsaNor.Tools.ZenroNia.ToolStripEng();
            this.tsbAnalyze = new System.Windows.Forms.ToolStripButton();
            this.tsbRefine = new System.Windows.Forms.ToolStripButton();
            this.tsbAdditional = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsbUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCurrentDesign = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlCmd = new System.Windows.Forms.Panel();
            this.statusStripMain.SuspendLayout();
            this.pnlWork.SuspendLayout();
            this.gbLimits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spMaxIncrease)).BeginInit();
            this.gbParams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spLowEdgeLim)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spBandwidth)).BeginInit();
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
            this.statusStripMain.Size = new System.Drawing.Size(566, 22);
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
            this.btnClose.Location = new System.Drawing.Point(470, 13);
            this.btnClose.Margin = new System.Windows.Forms.Padding(12);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.Location = new System.Drawing.Point(6, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(134, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Model increase limit [ % ]";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label3.Location = new System.Drawing.Point(6, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(117, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Solver RAM estimate: ";
            // 
            // txtSolverRam
            // 
            this.txtSolverRam.AutoSize = true;
            this.txtSolverRam.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtSolverRam.Location = new System.Drawing.Point(168, 58);
            this.txtSolverRam.Name = "txtSolverRam";
            this.txtSolverRam.Size = new System.Drawing.Size(40, 13);
            this.txtSolverRam.TabIndex = 2;
            this.txtSolverRam.Text = "0.1 GB";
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
            this.label4.Location = new System.Drawing.Point(6, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(126, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Subdivide edges above";
            // 
            // labelElemGeo
            // 
            this.labelElemGeo.AutoSize = true;
            this.labelElemGeo.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelElemGeo.Location = new System.Drawing.Point(293, 24);
            this.labelElemGeo.Name = "labelElemGeo";
            this.labelElemGeo.Size = new System.Drawing.Size(134, 13);
            this.labelElemGeo.TabIndex = 2;
            this.labelElemGeo.Text = "Refine region mesh data";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label5.Location = new System.Drawing.Point(6, 58);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(137, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Refine region bandwidth";
            // 
            // pnlWork
            // 
            this.pnlWork.Controls.Add(this.rbCutShell);
            this.pnlWork.Controls.Add(this.rbMaterialVoid);
            this.pnlWork.Controls.Add(this.gbLimits);
            this.pnlWork.Controls.Add(this.gbParams);
            this.pnlWork.Controls.Add(this.pgResults);
            this.pnlWork.Controls.Add(this.labelElemGeo);
            this.pnlWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWork.Location = new System.Drawing.Point(0, 48);
            this.pnlWork.Name = "pnlWork";
            this.pnlWork.Size = new System.Drawing.Size(566, 313);
            this.pnlWork.TabIndex = 2;
            // 
            // rbCutShell
            // 
            this.rbCutShell.AutoSize = true;
            this.rbCutShell.DescriptionText = "The FE mesh will be refined along stripped mesh surfaces (shape optimization surfaces).";
            this.rbCutShell.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rbCutShell.Location = new System.Drawing.Point(20, 20);
            this.rbCutShell.Name = "rbCutShell";
            this.rbCutShell.Size = new System.Drawing.Size(213, 17);
            this.rbCutShell.TabIndex = 0;
            this.rbCutShell.TabStop = true;
            this.rbCutShell.Text = "Refine along stripped mesh surfaces";
            this.rbCutShell.UseVisualStyleBackColor = true;
            // 
            // rbMaterialVoid
            // 
            this.rbMaterialVoid.AutoSize = true;
            this.rbMaterialVoid.DescriptionText = "The FE mesh will be refined along the material-void boundaries (topology optimization surfaces).";
            this.rbMaterialVoid.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rbMaterialVoid.Location = new System.Drawing.Point(20, 43);
            this.rbMaterialVoid.Name = "rbMaterialVoid";
            this.rbMaterialVoid.Size = new System.Drawing.Size(225, 17);
            this.rbMaterialVoid.TabIndex = 1;
            this.rbMaterialVoid.TabStop = true;
            this.rbMaterialVoid.Text = "Refine along material-void boundaries";
            this.rbMaterialVoid.UseVisualStyleBackColor = true;
            // 
            // gbLimits
            // 
            this.gbLimits.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.gbLimits.Controls.Add(this.label2);
            this.gbLimits.Controls.Add(this.spMaxIncrease);
            this.gbLimits.Controls.Add(this.label3);
            this.gbLimits.Controls.Add(this.txtSolverRam);
            this.gbLimits.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.gbLimits.Location = new System.Drawing.Point(20, 200);
            this.gbLimits.Name = "gbLimits";
            this.gbLimits.Padding = new System.Windows.Forms.Padding(3, 3, 6, 3);
            this.gbLimits.Size = new System.Drawing.Size(250, 90);
            this.gbLimits.TabIndex = 3;
            this.gbLimits.TabStop = false;
            this.gbLimits.Text = "Model size limitation";
            // 
            // spMaxIncrease
            // 
            this.spMaxIncrease.DescriptionText = "Max allowed model size increase in percent. ZERO means no limitation.";
            this.spMaxIncrease.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.spMaxIncrease.Location = new System.Drawing.Point(171, 23);
            this.spMaxIncrease.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.spMaxIncrease.Minimum = new decimal(new int[] {
            -2147483648,
            0,
            0,
            -2147483648});
            this.spMaxIncrease.Name = "spMaxIncrease";
            this.spMaxIncrease.Size = new System.Drawing.Size(70, 22);
            this.spMaxIncrease.TabIndex = 0;
            this.spMaxIncrease.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.spMaxIncrease.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // gbParams
            // 
            this.gbParams.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.gbParams.Controls.Add(this.spLowEdgeLim);
            this.gbParams.Controls.Add(this.spBandwidth);
            this.gbParams.Controls.Add(this.label5);
            this.gbParams.Controls.Add(this.label4);
            this.gbParams.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.gbParams.Location = new System.Drawing.Point(20, 84);
            this.gbParams.Name = "gbParams";
            this.gbParams.Padding = new System.Windows.Forms.Padding(3, 3, 6, 3);
            this.gbParams.Size = new System.Drawing.Size(250, 90);
            this.gbParams.TabIndex = 2;
            this.gbParams.TabStop = false;
            this.gbParams.Text = "Refine parameters";
            // 
            // spLowEdgeLim
            // 
            this.spLowEdgeLim.DecimalPlaces = 2;
            this.spLowEdgeLim.DescriptionText = "Low element edge limit. Edges below this limit will not subdivide.";
            this.spLowEdgeLim.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.spLowEdgeLim.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.spLowEdgeLim.Location = new System.Drawing.Point(151, 24);
            this.spLowEdgeLim.Maximum = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.spLowEdgeLim.Minimum = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.spLowEdgeLim.Name = "spLowEdgeLim";
            this.spLowEdgeLim.Size = new System.Drawing.Size(90, 22);
            this.spLowEdgeLim.TabIndex = 1;
            this.spLowEdgeLim.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.spLowEdgeLim.ValueFlt = 0F;
            // 
            // spBandwidth
            // 
            this.spBandwidth.DescriptionText = "The refine region will be expanded by the specified number of element layers.";
            this.spBandwidth.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.spBandwidth.Location = new System.Drawing.Point(181, 56);
            this.spBandwidth.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.spBandwidth.Minimum = new decimal(new int[] {
            -2147483648,
            0,
            0,
            -2147483648});
            this.spBandwidth.Name = "spBandwidth";
            this.spBandwidth.Size = new System.Drawing.Size(60, 22);
            this.spBandwidth.TabIndex = 2;
            this.spBandwidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.spBandwidth.ThousandsSeparator = true;
            // 
            // pgResults
            // 
            this.pgResults.DisabledItemForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(80)))), ((int)(((byte)(160)))));
            this.pgResults.LineColor = System.Drawing.SystemColors.ControlLight;
            this.pgResults.Location = new System.Drawing.Point(296, 40);
            this.pgResults.Name = "pgResults";
            this.pgResults.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.pgResults.Size = new System.Drawing.Size(250, 250);
            this.pgResults.TabIndex = 5;
            this.pgResults.TabStop = false;
            this.pgResults.ToolbarVisible = false;
            // 
            // tsMain
            // 
            this.tsMain.AutoSize = false;
            this.tsMain.BackgroundImage = global::TorsaNor.Tools.Properties.Resources.BgToolstrip;
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAnalyze,
            this.tsbRefine,
            this.tsbAdditional});
            this.tsMain.Location = new System.Drawing.Point(0, 0);
            this.tsMain.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.tsMain.Name = "tsMain";
            this.tsMain.Padding = new System.Windows.Forms.Padding(8, 4, 8, 4);
            this.tsMain.ShowItemToolTips = false;
            this.tsMain.Size = new System.Drawing.Size(566, 48);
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
            this.tsbAnalyze.ToolTipText = "Analyze the region to be refined";
            this.tsbAnalyze.Click += new System.EventHandler(this.tsbAnalyze_Click);
            // 
            // tsbRefine
            // 
            this.tsbRefine.Image = global::TorsaNor.Tools.Properties.Resources.ToolsRun;
            this.tsbRefine.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbRefine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRefine.Margin = new System.Windows.Forms.Padding(12, 1, 0, 2);
            this.tsbRefine.Name = "tsbRefine";
            this.tsbRefine.Size = new System.Drawing.Size(77, 37);
            this.tsbRefine.Text = " Refine  ";
            this.tsbRefine.ToolTipText = "Refine the elements by edge subdivision";
            this.tsbRefine.Click += new System.EventHandler(this.tsbRefine_Click);
            // 
            // tsbAdditional
            // 
            this.tsbAdditional.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbUndo,
            this.toolStripSeparator1,
            this.tsbCurrentDesign});
            this.tsbAdditional.Image = global::TorsaNor.Tools.Properties.Resources.ToolsExtras;
            this.tsbAdditional.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbAdditional.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAdditional.Margin = new System.Windows.Forms.Padding(12, 1, 0, 2);
            this.tsbAdditional.Name = "tsbAdditional";
            this.tsbAdditional.Size = new System.Drawing.Size(108, 37);
            this.tsbAdditional.Text = " Additional  ";
            this.tsbAdditional.ToolTipText = "Additional options and commands";
            // 
            // tsbUndo
            // 
            this.tsbUndo.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.tsbUndo.Name = "tsbUndo";
            this.tsbUndo.Size = new System.Drawing.Size(165, 22);
            this.tsbUndo.Text = "Undo all changes";
            this.tsbUndo.Click += new System.EventHandler(this.tsbUndo_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(162, 6);
            // 
            // tsbCurrentDesign
            // 
            this.tsbCurrentDesign.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.tsbCurrentDesign.Name = "tsbCurrentDesign";
            this.tsbCurrentDesign.Size = new System.Drawing.Size(165, 22);
            this.tsbCurrentDesign.Text = "Current design ...";
            this.tsbCurrentDesign.Click += new System.EventHandler(this.tsbCurrentDesign_Click);
            // 
            // pnlCmd
            // 
            this.pnlCmd.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlCmd.Controls.Add(this.btnClose);
            this.pnlCmd.Controls.Add(this.btnHelp);
            this.pnlCmd.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCmd.Location = new System.Drawing.Point(0, 361);
            this.pnlCmd.Name = "pnlCmd";
            this.pnlCmd.Size = new System.Drawing.Size(566, 48);
            this.pnlCmd.TabIndex = 0;
            // 
            // RunRefineFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(566, 431);
            this.Controls.Add(this.pnlWork);
            this.Controls.Add(this.pnlCmd);
            this.Controls.Add(this.tsMain);
            this.Controls.Add(this.statusStripMain);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "RunRefineFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Mesh refinement along surfaces";
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            this.pnlWork.ResumeLayout(false);
            this.pnlWork.PerformLayout();
            this.gbLimits.ResumeLayout(false);
            this.gbLimits.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spMaxIncrease)).EndInit();
            this.gbParams.ResumeLayout(false);
            this.gbParams.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spLowEdgeLim)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spBandwidth)).EndInit();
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
        private System.Windows.Forms.Label label2;
        private TorsaNor.Tools.ZenroNia.EngPropGrid pgResults;
        private TorsaNor.Tools.ZenroNia.EngSpinInt spMaxIncrease;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label txtSolverRam;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labelElemGeo;
        private System.Windows.Forms.Label label5;
        private TorsaNor.Tools.ZenroNia.EngSpinInt spBandwidth;
        private System.Windows.Forms.Panel pnlWork;
        private System.Windows.Forms.Panel pnlCmd;
        private System.Windows.Forms.GroupBox gbParams;
        private TorsaNor.Tools.ZenroNia.EngSpinFlt spLowEdgeLim;
        private System.Windows.Forms.GroupBox gbLimits;
        private TorsaNor.Tools.ZenroNia.ToolStripEng tsMain;
        private System.Windows.Forms.ToolStripButton tsbAnalyze;
        private System.Windows.Forms.ToolStripButton tsbRefine;
        private TorsaNor.Tools.ZenroNia.RadioButtonEng rbCutShell;
        private TorsaNor.Tools.ZenroNia.RadioButtonEng rbMaterialVoid;
        private System.Windows.Forms.ToolStripDropDownButton tsbAdditional;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsbUndo;
        private System.Windows.Forms.ToolStripMenuItem tsbCurrentDesign;
    }
}
