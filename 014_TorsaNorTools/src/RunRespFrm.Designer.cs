namespace TorsaNor.Tools
{
    partial class RunRespFrm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RunRespFrm));
            this.statusStripMain = new System.Windows.Forms.StatusStrip();
            this.labelSign = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.pnlWork = new System.Windows.Forms.Panel();
            this.labelRegions = new System.Windows.Forms.Label();
            this.rbSelected = new System.Windows.Forms.RadioButton();
            this.rbCombine = new System.Windows.Forms.RadioButton();
            this.pnlCmd = new System.Windows.Forms.Panel();
            this.pnlWork2 = new System.Windows.Forms.Panel();
            this.labelDisp = new System.Windows.Forms.Label();
            this.labelDefSca = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelDisValue = new System.Windows.Forms.Label();
            this.cbcDisCom = new TorsaNor.Tools.ZenroNia.ComboBoxList();
            this.chbDrawWire = new TorsaNor.Tools.ZenroNia.CheckBoxEng();
            this.chbFixedScaling = new TorsaNor.Tools.ZenroNia.CheckBoxEng();
            this.dgvRNodes = new TorsaNor.Tools.ZenroNia.DataGridViewEng();
            this.spScaleFac = new TorsaNor.Tools.ZenroNia.EngSpinFlt();
            this.dgvMain = new TorsaNor.Tools.ZenroNia.DataGridViewEng();
            this.chbMats = new TorsaNor.Tools.ZenroNia.BitFlaggedCheckedListBox();
            this.tsMain = new TorsaNor.Tools.ZenroNia.ToolStripEng();
            this.tsbApply = new System.Windows.Forms.ToolStripButton();
            this.statusStripMain.SuspendLayout();
            this.pnlWork.SuspendLayout();
            this.pnlCmd.SuspendLayout();
            this.pnlWork2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRNodes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spScaleFac)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMain)).BeginInit();
            this.tsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStripMain
            // 
            this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labelSign,
            this.labelMessage});
            this.statusStripMain.Location = new System.Drawing.Point(0, 659);
            this.statusStripMain.Name = "statusStripMain";
            this.statusStripMain.Size = new System.Drawing.Size(604, 22);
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
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.SystemColors.Control;
            this.btnClose.Location = new System.Drawing.Point(509, 13);
            this.btnClose.Margin = new System.Windows.Forms.Padding(20, 12, 20, 12);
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
            this.pnlWork.Controls.Add(this.chbMats);
            this.pnlWork.Controls.Add(this.labelRegions);
            this.pnlWork.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlWork.Location = new System.Drawing.Point(0, 48);
            this.pnlWork.Name = "pnlWork";
            this.pnlWork.Size = new System.Drawing.Size(604, 153);
            this.pnlWork.TabIndex = 1;
            // 
            // labelRegions
            // 
            this.labelRegions.AutoSize = true;
            this.labelRegions.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelRegions.Location = new System.Drawing.Point(17, 20);
            this.labelRegions.Name = "labelRegions";
            this.labelRegions.Size = new System.Drawing.Size(169, 13);
            this.labelRegions.TabIndex = 4;
            this.labelRegions.Text = "Select material regions to show";
            // 
            // rbSelected
            // 
            this.rbSelected.AutoSize = true;
            this.rbSelected.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rbSelected.Location = new System.Drawing.Point(20, 38);
            this.rbSelected.Name = "rbSelected";
            this.rbSelected.Size = new System.Drawing.Size(233, 17);
            this.rbSelected.TabIndex = 1;
            this.rbSelected.Text = "Individual field of the selected load case";
            this.rbSelected.UseVisualStyleBackColor = true;
            // 
            // rbCombine
            // 
            this.rbCombine.AutoSize = true;
            this.rbCombine.Checked = true;
            this.rbCombine.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rbCombine.Location = new System.Drawing.Point(20, 15);
            this.rbCombine.Name = "rbCombine";
            this.rbCombine.Size = new System.Drawing.Size(248, 17);
            this.rbCombine.TabIndex = 0;
            this.rbCombine.TabStop = true;
            this.rbCombine.Text = "Combine fields by using the MAX operator";
            this.rbCombine.UseVisualStyleBackColor = true;
            // 
            // pnlCmd
            // 
            this.pnlCmd.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlCmd.Controls.Add(this.btnClose);
            this.pnlCmd.Controls.Add(this.btnHelp);
            this.pnlCmd.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCmd.Location = new System.Drawing.Point(0, 611);
            this.pnlCmd.Name = "pnlCmd";
            this.pnlCmd.Size = new System.Drawing.Size(604, 48);
            this.pnlCmd.TabIndex = 0;
            // 
            // pnlWork2
            // 
            this.pnlWork2.Controls.Add(this.cbcDisCom);
            this.pnlWork2.Controls.Add(this.chbDrawWire);
            this.pnlWork2.Controls.Add(this.chbFixedScaling);
            this.pnlWork2.Controls.Add(this.labelDisValue);
            this.pnlWork2.Controls.Add(this.labelDisp);
            this.pnlWork2.Controls.Add(this.labelDefSca);
            this.pnlWork2.Controls.Add(this.dgvRNodes);
            this.pnlWork2.Controls.Add(this.label2);
            this.pnlWork2.Controls.Add(this.spScaleFac);
            this.pnlWork2.Controls.Add(this.dgvMain);
            this.pnlWork2.Controls.Add(this.rbCombine);
            this.pnlWork2.Controls.Add(this.rbSelected);
            this.pnlWork2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWork2.Location = new System.Drawing.Point(0, 201);
            this.pnlWork2.Name = "pnlWork2";
            this.pnlWork2.Size = new System.Drawing.Size(604, 410);
            this.pnlWork2.TabIndex = 7;
            // 
            // labelDisp
            // 
            this.labelDisp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDisp.AutoSize = true;
            this.labelDisp.Location = new System.Drawing.Point(387, 132);
            this.labelDisp.Name = "labelDisp";
            this.labelDisp.Size = new System.Drawing.Size(183, 13);
            this.labelDisp.TabIndex = 5;
            this.labelDisp.Text = "Displacement component to show";
            // 
            // labelDefSca
            // 
            this.labelDefSca.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDefSca.AutoSize = true;
            this.labelDefSca.Location = new System.Drawing.Point(387, 63);
            this.labelDefSca.Name = "labelDefSca";
            this.labelDefSca.Size = new System.Drawing.Size(111, 13);
            this.labelDefSca.TabIndex = 5;
            this.labelDefSca.Text = "Deformation scaling";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.Location = new System.Drawing.Point(17, 253);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(254, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Reference node values of the selected load case";
            // 
            // labelDisValue
            // 
            this.labelDisValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDisValue.AutoSize = true;
            this.labelDisValue.Location = new System.Drawing.Point(387, 152);
            this.labelDisValue.Name = "labelDisValue";
            this.labelDisValue.Size = new System.Drawing.Size(68, 13);
            this.labelDisValue.TabIndex = 5;
            this.labelDisValue.Text = "Component";
            // 
            // cbcDisCom
            // 
            this.cbcDisCom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbcDisCom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.cbcDisCom.DescriptionText = "";
            this.cbcDisCom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbcDisCom.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cbcDisCom.ForeColor = System.Drawing.Color.Navy;
            this.cbcDisCom.FormattingEnabled = true;
            this.cbcDisCom.Location = new System.Drawing.Point(474, 148);
            this.cbcDisCom.Name = "cbcDisCom";
            this.cbcDisCom.Size = new System.Drawing.Size(110, 23);
            this.cbcDisCom.TabIndex = 6;
            // 
            // chbDrawWire
            // 
            this.chbDrawWire.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chbDrawWire.AutoSize = true;
            this.chbDrawWire.DescriptionText = "Show wireframe of the part.";
            this.chbDrawWire.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.chbDrawWire.Location = new System.Drawing.Point(390, 196);
            this.chbDrawWire.Name = "chbDrawWire";
            this.chbDrawWire.Size = new System.Drawing.Size(151, 17);
            this.chbDrawWire.TabIndex = 2;
            this.chbDrawWire.Text = "Show domain wireframe";
            this.chbDrawWire.UseVisualStyleBackColor = true;
            // 
            // chbFixedScaling
            // 
            this.chbFixedScaling.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chbFixedScaling.AutoSize = true;
            this.chbFixedScaling.DescriptionText = "";
            this.chbFixedScaling.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.chbFixedScaling.Location = new System.Drawing.Point(390, 89);
            this.chbFixedScaling.Name = "chbFixedScaling";
            this.chbFixedScaling.Size = new System.Drawing.Size(192, 17);
            this.chbFixedScaling.TabIndex = 1;
            this.chbFixedScaling.Text = "Fixed deformation scaling factor";
            this.chbFixedScaling.UseVisualStyleBackColor = true;
            // 
            // dgvRNodes
            // 
            this.dgvRNodes.AllowSorting = false;
            this.dgvRNodes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvRNodes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRNodes.IsInEditMode = false;
            this.dgvRNodes.Location = new System.Drawing.Point(20, 269);
            this.dgvRNodes.Name = "dgvRNodes";
            this.dgvRNodes.Size = new System.Drawing.Size(564, 120);
            this.dgvRNodes.TabIndex = 4;
            // 
            // spScaleFac
            // 
            this.spScaleFac.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spScaleFac.DecimalPlaces = 2;
            this.spScaleFac.DescriptionText = "Scale factor for displacements or eigenmode part deformation.";
            this.spScaleFac.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.spScaleFac.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.spScaleFac.Location = new System.Drawing.Point(504, 61);
            this.spScaleFac.Maximum = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.spScaleFac.Minimum = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.spScaleFac.Name = "spScaleFac";
            this.spScaleFac.Size = new System.Drawing.Size(80, 22);
            this.spScaleFac.TabIndex = 0;
            this.spScaleFac.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.spScaleFac.ValueFlt = 0F;
            // 
            // dgvMain
            // 
            this.dgvMain.AllowSorting = false;
            this.dgvMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMain.IsInEditMode = false;
            this.dgvMain.Location = new System.Drawing.Point(20, 61);
            this.dgvMain.Name = "dgvMain";
            this.dgvMain.Size = new System.Drawing.Size(345, 180);
            this.dgvMain.TabIndex = 3;
            // 
            // chbMats
            // 
            this.chbMats.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(251)))), ((int)(((byte)(255)))));
            this.chbMats.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.chbMats.CheckOnClick = true;
            this.chbMats.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chbMats.ForeColor = System.Drawing.Color.SteelBlue;
            this.chbMats.FormattingEnabled = true;
            this.chbMats.Location = new System.Drawing.Point(20, 40);
            this.chbMats.Name = "chbMats";
            this.chbMats.Size = new System.Drawing.Size(345, 107);
            this.chbMats.TabIndex = 5;
            // 
            // tsMain
            // 
            this.tsMain.AutoSize = false;
            this.tsMain.BackgroundImage = global::TorsaNor.Tools.Properties.Resources.BgToolstrip;
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbApply});
            this.tsMain.Location = new System.Drawing.Point(0, 0);
            this.tsMain.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.tsMain.Name = "tsMain";
            this.tsMain.Padding = new System.Windows.Forms.Padding(8, 4, 8, 4);
            this.tsMain.ShowItemToolTips = false;
            this.tsMain.Size = new System.Drawing.Size(604, 48);
            this.tsMain.TabIndex = 6;
            this.tsMain.Text = "toolStripEng1";
            // 
            // tsbApply
            // 
            this.tsbApply.Image = global::TorsaNor.Tools.Properties.Resources.ToolsAnalysis;
            this.tsbApply.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbApply.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbApply.Margin = new System.Windows.Forms.Padding(12, 1, 0, 2);
            this.tsbApply.Name = "tsbApply";
            this.tsbApply.Size = new System.Drawing.Size(66, 37);
            this.tsbApply.Text = "Apply";
            this.tsbApply.Click += new System.EventHandler(this.tsbApply_Click);
            // 
            // RunRespFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(604, 681);
            this.Controls.Add(this.pnlWork2);
            this.Controls.Add(this.pnlWork);
            this.Controls.Add(this.pnlCmd);
            this.Controls.Add(this.statusStripMain);
            this.Controls.Add(this.tsMain);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(620, 600);
            this.Name = "RunRespFrm";
            this.Text = "Response fields";
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            this.pnlWork.ResumeLayout(false);
            this.pnlWork.PerformLayout();
            this.pnlCmd.ResumeLayout(false);
            this.pnlWork2.ResumeLayout(false);
            this.pnlWork2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRNodes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spScaleFac)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMain)).EndInit();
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
        private ZenroNia.DataGridViewEng dgvMain;
        private System.Windows.Forms.Panel pnlWork;
        private System.Windows.Forms.RadioButton rbSelected;
        private System.Windows.Forms.RadioButton rbCombine;
        private System.Windows.Forms.Panel pnlCmd;
        private ZenroNia.EngSpinFlt spScaleFac;
        private ZenroNia.CheckBoxEng chbDrawWire;
        private ZenroNia.CheckBoxEng chbFixedScaling;
        private System.Windows.Forms.Label labelRegions;
        private ZenroNia.BitFlaggedCheckedListBox chbMats;
        private ZenroNia.ToolStripEng tsMain;
        private System.Windows.Forms.ToolStripButton tsbApply;
        private System.Windows.Forms.Panel pnlWork2;
        private ZenroNia.DataGridViewEng dgvRNodes;
        private System.Windows.Forms.Label label2;
        private ZenroNia.ComboBoxList cbcDisCom;
        private System.Windows.Forms.Label labelDisp;
        private System.Windows.Forms.Label labelDefSca;
        private System.Windows.Forms.Label labelDisValue;
    }
}
