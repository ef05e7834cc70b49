namespace TorsaNor.Tools
{
    partial class OptCfgFrm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptCfgFrm));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.labelSign = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.labelType = new System.Windows.Forms.Label();
            this.pnlWork = new System.Windows.Forms.Panel();
            this.cmg = new TorsaNor.Tools.ZenroNia.CmdGrid();
            this.cbcTyp = new TorsaNor.Tools.ZenroNia.ComboBoxList();
            this.btnDsgAna = new System.Windows.Forms.Button();
            this.btnCmnData = new System.Windows.Forms.Button();
            this.btnCfgData = new System.Windows.Forms.Button();
            this.pnlCmd = new System.Windows.Forms.Panel();
            this.btnAbort = new System.Windows.Forms.Button();
            this.statusStrip1.SuspendLayout();
            this.pnlWork.SuspendLayout();
            this.pnlCmd.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labelSign,
            this.labelMessage});
            this.statusStrip1.Location = new System.Drawing.Point(0, 344);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(724, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStripMain";
            // 
            // labelSign
            // 
            this.labelSign.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.labelSign.Image = ((System.Drawing.Image)(resources.GetObject("labelSign.Image")));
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
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.Location = new System.Drawing.Point(530, 13);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.BackColor = System.Drawing.SystemColors.Control;
            this.btnOK.Location = new System.Drawing.Point(629, 13);
            this.btnOK.Margin = new System.Windows.Forms.Padding(12, 12, 20, 12);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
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
            // labelType
            // 
            this.labelType.AutoSize = true;
            this.labelType.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelType.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelType.Location = new System.Drawing.Point(17, 63);
            this.labelType.Name = "labelType";
            this.labelType.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.labelType.Size = new System.Drawing.Size(99, 19);
            this.labelType.TabIndex = 3;
            this.labelType.Text = "Configurator type";
            // 
            // pnlWork
            // 
            this.pnlWork.Controls.Add(this.cmg);
            this.pnlWork.Controls.Add(this.cbcTyp);
            this.pnlWork.Controls.Add(this.labelType);
            this.pnlWork.Controls.Add(this.btnDsgAna);
            this.pnlWork.Controls.Add(this.btnCmnData);
            this.pnlWork.Controls.Add(this.btnCfgData);
            this.pnlWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWork.Location = new System.Drawing.Point(0, 0);
            this.pnlWork.Name = "pnlWork";
            this.pnlWork.Size = new System.Drawing.Size(724, 296);
            this.pnlWork.TabIndex = 1;
            // 
            // cmg
            // 
            this.cmg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmg.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmg.Location = new System.Drawing.Point(195, 20);
            this.cmg.Name = "cmg";
            this.cmg.Size = new System.Drawing.Size(508, 258);
            this.cmg.TabIndex = 17;
            this.cmg.TitleText = "Configurators";
            // 
            // cbcTyp
            // 
            this.cbcTyp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.cbcTyp.DescriptionText = "This parameter defines the type of the configurator to be applied.";
            this.cbcTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbcTyp.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cbcTyp.ForeColor = System.Drawing.Color.Navy;
            this.cbcTyp.FormattingEnabled = true;
            this.cbcTyp.ItemHeight = 15;
            this.cbcTyp.Location = new System.Drawing.Point(20, 85);
            this.cbcTyp.Name = "cbcTyp";
            this.cbcTyp.Size = new System.Drawing.Size(150, 23);
            this.cbcTyp.TabIndex = 4;
            // 
            // btnDsgAna
            // 
            this.btnDsgAna.BackColor = System.Drawing.SystemColors.Control;
            this.btnDsgAna.Location = new System.Drawing.Point(20, 164);
            this.btnDsgAna.Name = "btnDsgAna";
            this.btnDsgAna.Size = new System.Drawing.Size(150, 23);
            this.btnDsgAna.TabIndex = 6;
            this.btnDsgAna.Text = "Design analysis ...";
            this.btnDsgAna.UseVisualStyleBackColor = true;
            this.btnDsgAna.Click += new System.EventHandler(this.btnDsgAna_Click);
            // 
            // btnCmnData
            // 
            this.btnCmnData.Location = new System.Drawing.Point(20, 20);
            this.btnCmnData.Name = "btnCmnData";
            this.btnCmnData.Size = new System.Drawing.Size(150, 23);
            this.btnCmnData.TabIndex = 0;
            this.btnCmnData.Text = "Common data ...";
            this.btnCmnData.UseVisualStyleBackColor = true;
            this.btnCmnData.Click += new System.EventHandler(this.btnCmnData_Click);
            // 
            // btnCfgData
            // 
            this.btnCfgData.Location = new System.Drawing.Point(20, 114);
            this.btnCfgData.Name = "btnCfgData";
            this.btnCfgData.Size = new System.Drawing.Size(150, 23);
            this.btnCfgData.TabIndex = 5;
            this.btnCfgData.Text = "Configurator data ...";
            this.btnCfgData.UseVisualStyleBackColor = true;
            this.btnCfgData.Click += new System.EventHandler(this.btnCfgData_Click);
            // 
            // pnlCmd
            // 
            this.pnlCmd.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlCmd.Controls.Add(this.btnCancel);
            this.pnlCmd.Controls.Add(this.btnOK);
            this.pnlCmd.Controls.Add(this.btnAbort);
            this.pnlCmd.Controls.Add(this.btnHelp);
            this.pnlCmd.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCmd.Location = new System.Drawing.Point(0, 296);
            this.pnlCmd.Name = "pnlCmd";
            this.pnlCmd.Size = new System.Drawing.Size(724, 48);
            this.pnlCmd.TabIndex = 0;
            // 
            // btnAbort
            // 
            this.btnAbort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAbort.BackColor = System.Drawing.SystemColors.Control;
            this.btnAbort.Location = new System.Drawing.Point(119, 13);
            this.btnAbort.Margin = new System.Windows.Forms.Padding(12);
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Size = new System.Drawing.Size(75, 23);
            this.btnAbort.TabIndex = 1;
            this.btnAbort.Text = "Abort";
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // OptCfgFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(724, 366);
            this.Controls.Add(this.pnlWork);
            this.Controls.Add(this.pnlCmd);
            this.Controls.Add(this.statusStrip1);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(740, 405);
            this.Name = "OptCfgFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Part configuration";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.pnlWork.ResumeLayout(false);
            this.pnlWork.PerformLayout();
            this.pnlCmd.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel labelSign;
        private System.Windows.Forms.ToolStripStatusLabel labelMessage;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Label labelType;
        private TorsaNor.Tools.ZenroNia.ComboBoxList cbcTyp;
        private System.Windows.Forms.Panel pnlWork;
        private System.Windows.Forms.Button btnCfgData;
        private System.Windows.Forms.Button btnCmnData;
        private System.Windows.Forms.Button btnDsgAna;
        private System.Windows.Forms.Panel pnlCmd;
        private System.Windows.Forms.Button btnAbort;
        private TorsaNor.Tools.ZenroNia.CmdGrid cmg;
    }
}
