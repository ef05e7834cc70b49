namespace TorsaNor.Tools
{
    partial class FeaRefineFrm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FeaRefineFrm));
            this.statusStripMain = new System.Windows.Forms.StatusStrip();
            this.labelSign = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnClose = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.pnlWork = new System.Windows.Forms.Panel();
            this.pgResults = new TorsaNor.Tools.ZenroNia.EngPropGrid();
            this.chbMaterials = new TorsaNor.Tools.ZenroNia.CheckedListBoxEng();
            this.labelElemGeo = new System.Windows.Forms.Label();
            this.tsMain = new TorsaNor.Tools.ZenroNia.ToolStripEng();
            this.label4 = new System.Windows.Forms.Label();
            this.spLowEdgeLim = new TorsaNor.Tools.ZenroNia.EngSpinFlt();
            this.tsbAnalyze = new System.Windows.Forms.ToolStripButton();
            this.tsbRefine = new System.Windows.Forms.ToolStripButton();
            this.tsbAdditional = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsbUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlCmd = new System.Windows.Forms.Panel();
            this.statusStripMain.SuspendLayout();
            this.pnlWork.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spLowEdgeLim)).BeginInit();
            this.tsMain.SuspendLayout();
            this.pnlCmd.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStripMain
            // 
            this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labelSign,
            this.labelMessage});
            this.statusStripMain.Location = new System.Drawing.Point(0, 356);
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
            this.btnClose.Location = new System.Drawing.Point(470, 12);
            this.btnClose.Margin = new System.Windows.Forms.Padding(12);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(17, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(171, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Material regions to be refined";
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
            // pnlWork
            // 
            this.pnlWork.Controls.Add(this.spLowEdgeLim);
            this.pnlWork.Controls.Add(this.label4);
            this.pnlWork.Controls.Add(this.pgResults);
            this.pnlWork.Controls.Add(this.chbMaterials);
            this.pnlWork.Controls.Add(this.labelElemGeo);
            this.pnlWork.Controls.Add(this.label1);
            this.pnlWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWork.Location = new System.Drawing.Point(0, 48);
            this.pnlWork.Name = "pnlWork";
            this.pnlWork.Size = new System.Drawing.Size(566, 260);
            this.pnlWork.TabIndex = 2;
            // 
            // pgResults
            // 
            this.pgResults.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.pgResults.DisabledItemForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(80)))), ((int)(((byte)(160)))));
            this.pgResults.LineColor = System.Drawing.SystemColors.ControlLight;
            this.pgResults.Location = new System.Drawing.Point(295, 36);
            this.pgResults.Name = "pgResults";
            this.pgResults.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.pgResults.Size = new System.Drawing.Size(250, 160);
            this.pgResults.TabIndex = 5;
            this.pgResults.TabStop = false;
            this.pgResults.ToolbarVisible = false;
            // 
            // chbMaterials
            // 
            this.chbMaterials.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.chbMaterials.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.chbMaterials.CheckOnClick = true;
            this.chbMaterials.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.chbMaterials.ForeColor = System.Drawing.Color.SteelBlue;
            this.chbMaterials.FormattingEnabled = true;
            this.chbMaterials.HorizontalExtent = 400;
            this.chbMaterials.HorizontalScrollbar = true;
            this.chbMaterials.IntegralHeight = false;
            this.chbMaterials.Location = new System.Drawing.Point(20, 36);
            this.chbMaterials.Name = "chbMaterials";
            this.chbMaterials.Size = new System.Drawing.Size(250, 200);
            this.chbMaterials.TabIndex = 0;
            // 
            // labelElemGeo
            // 
            this.labelElemGeo.AutoSize = true;
            this.labelElemGeo.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelElemGeo.Location = new System.Drawing.Point(292, 20);
            this.labelElemGeo.Name = "labelElemGeo";
            this.labelElemGeo.Size = new System.Drawing.Size(103, 13);
            this.labelElemGeo.TabIndex = 2;
            this.labelElemGeo.Text = "Refine region mesh data";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label4.Location = new System.Drawing.Point(295, 216);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(126, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Subdivide edges above";
            // 
            // spLowEdgeLim
            // 
            this.spLowEdgeLim.DecimalPlaces = 4;
            this.spLowEdgeLim.DescriptionText = "Low element edge limit. Edges below this limit will not subdivide.";
            this.spLowEdgeLim.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.spLowEdgeLim.Location = new System.Drawing.Point(455, 214);
            this.spLowEdgeLim.Name = "spLowEdgeLim";
            this.spLowEdgeLim.Size = new System.Drawing.Size(90, 22);
            this.spLowEdgeLim.TabIndex = 7;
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
            this.tsMain.Text = "toolStripEng1";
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
            this.tsbAnalyze.Click += new System.EventHandler(this.tsbAnalyze_Click);
            // 
            // tsbRefine
            // 
            this.tsbRefine.Image = global::TorsaNor.Tools.Properties.Resources.ToolsRun;
            this.tsbRefine.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbRefine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRefine.Margin = new System.Windows.Forms.Padding(12, 1, 0, 2);
            this.tsbRefine.Name = "tsbRefine";
            this.tsbRefine.Size = new System.Drawing.Size(79, 37);
            this.tsbRefine.Text = " Refine  ";
            this.tsbRefine.Click += new System.EventHandler(this.tsbRefine_Click);
            // 
            // tsbAdditional
            // 
            this.tsbAdditional.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbUndo});
            this.tsbAdditional.Image = global::TorsaNor.Tools.Properties.Resources.ToolsExtras;
            this.tsbAdditional.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbAdditional.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAdditional.Margin = new System.Windows.Forms.Padding(12, 1, 0, 2);
            this.tsbAdditional.Name = "tsbAdditional";
            this.tsbAdditional.Size = new System.Drawing.Size(108, 37);
            this.tsbAdditional.Text = " Additional  ";
            // 
            // tsbUndo
            // 
            this.tsbUndo.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.tsbUndo.Name = "tsbUndo";
            this.tsbUndo.Size = new System.Drawing.Size(180, 22);
            this.tsbUndo.Text = "Undo last refinement";
            this.tsbUndo.Click += new System.EventHandler(this.tsbUndo_Click);
            // 
            // pnlCmd
            // 
            this.pnlCmd.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlCmd.Controls.Add(this.btnClose);
            this.pnlCmd.Controls.Add(this.btnHelp);
            this.pnlCmd.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCmd.Location = new System.Drawing.Point(0, 308);
            this.pnlCmd.Name = "pnlCmd";
            this.pnlCmd.Size = new System.Drawing.Size(566, 48);
            this.pnlCmd.TabIndex = 0;
            // 
            // FeaRefineFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(566, 378);
            this.Controls.Add(this.pnlWork);
            this.Controls.Add(this.tsMain);
            this.Controls.Add(this.pnlCmd);
            this.Controls.Add(this.statusStripMain);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FeaRefineFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Mesh refinement";
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            this.pnlWork.ResumeLayout(false);
            this.pnlWork.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spLowEdgeLim)).EndInit();
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.pnlCmd.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStripMain;
        private System.Windows.Forms.ToolStripStatusLabel labelSign;
        private System.Windows.Forms.ToolStripStatusLabel labelMessage;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label label1;
        private TorsaNor.Tools.ZenroNia.CheckedListBoxEng chbMaterials;
        private TorsaNor.Tools.ZenroNia.EngPropGrid pgResults;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Panel pnlWork;
        private System.Windows.Forms.Panel pnlCmd;
        private TorsaNor.Tools.ZenroNia.ToolStripEng tsMain;
        private System.Windows.Forms.ToolStripButton tsbAnalyze;
        private System.Windows.Forms.ToolStripButton tsbRefine;
        private System.Windows.Forms.ToolStripDropDownButton tsbAdditional;
        private System.Windows.Forms.ToolStripMenuItem tsbUndo;
        private System.Windows.Forms.Label labelElemGeo;
        private System.Windows.Forms.Label label4;
        private TorsaNor.Tools.ZenroNia.EngSpinFlt spLowEdgeLim;
    }
}
