namespace TorsaNor.Tools
{
	partial class ExpSExpFrm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExpSExpFrm));
			this.statusStripMain = new System.Windows.Forms.StatusStrip();
			this.labelSign = new System.Windows.Forms.ToolStripStatusLabel();
			this.labelMessage = new System.Windows.Forms.ToolStripStatusLabel();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnHelp = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.cbFormat = new System.Windows.Forms.ComboBox();
			this.pnlWork = new System.Windows.Forms.Panel();
			this.tsMain = new TorsaNor.Tools.ZenroNia.ToolStripEng();
			this.tsbExport = new System.Windows.Forms.ToolStripButton();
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
			this.statusStripMain.Location = new System.Drawing.Point(0, 348);
			this.statusStripMain.Name = "statusStripMain";
			this.statusStripMain.Size = new System.Drawing.Size(462, 22);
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
			this.btnClose.Location = new System.Drawing.Point(367, 13);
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
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.label2.Location = new System.Drawing.Point(17, 20);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(179, 13);
			this.label2.TabIndex = 5;
			this.label2.Text = "Export format";
			// 
			// cbFormat
			// 
			this.cbFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFormat.ForeColor = System.Drawing.Color.SteelBlue;
			this.cbFormat.FormattingEnabled = true;
			this.cbFormat.Items.AddRange(new object[] {
			"STL binary",
			"STL binary, zipped",
			"STL ASCII",
			"OBJ",
			"STEP",
			"AMF"});
			this.cbFormat.Location = new System.Drawing.Point(20, 36);
			this.cbFormat.Name = "cbFormat";
			this.cbFormat.Size = new System.Drawing.Size(250, 21);
			this.cbFormat.TabIndex = 0;
			// 
			// pnlWork
			// 
			this.pnlWork.Controls.Add(this.cbFormat);
			this.pnlWork.Controls.Add(this.label2);
			this.pnlWork.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlWork.Location = new System.Drawing.Point(0, 48);
			this.pnlWork.Name = "pnlWork";
			this.pnlWork.Size = new System.Drawing.Size(462, 252);
			this.pnlWork.TabIndex = 2;
			// 
			// tsMain
			// 
			this.tsMain.AutoSize = false;
			this.tsMain.BackgroundImage = global::TorsaNor.Tools.Properties.Resources.BgToolstrip;
			this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsbExport});
			this.tsMain.Location = new System.Drawing.Point(0, 0);
			this.tsMain.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.tsMain.Name = "tsMain";
			this.tsMain.Padding = new System.Windows.Forms.Padding(8, 4, 8, 4);
			this.tsMain.ShowItemToolTips = false;
			this.tsMain.Size = new System.Drawing.Size(462, 48);
			this.tsMain.TabIndex = 1;
			this.tsMain.TabStop = true;
			this.tsMain.Text = "tsMain";
			// 
			// tsbExport
			// 
			this.tsbExport.Image = global::TorsaNor.Tools.Properties.Resources.ToolsRun;
			this.tsbExport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsbExport.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbExport.Margin = new System.Windows.Forms.Padding(12, 1, 0, 2);
			this.tsbExport.Name = "tsbExport";
			this.tsbExport.Size = new System.Drawing.Size(90, 37);
			this.tsbExport.Text = " Export ...  ";
			this.tsbExport.Click += new System.EventHandler(this.tsbExport_Click);
			// 
			// pnlCmd
			// 
			this.pnlCmd.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.pnlCmd.Controls.Add(this.btnClose);
			this.pnlCmd.Controls.Add(this.btnHelp);
			this.pnlCmd.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlCmd.Location = new System.Drawing.Point(0, 300);
			this.pnlCmd.Name = "pnlCmd";
			this.pnlCmd.Size = new System.Drawing.Size(462, 48);
			this.pnlCmd.TabIndex = 0;
			// 
			// ExpSExpFrm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(462, 370);
			this.Controls.Add(this.pnlWork);
			this.Controls.Add(this.tsMain);
			this.Controls.Add(this.pnlCmd);
			this.Controls.Add(this.statusStripMain);
			this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimumSize = new System.Drawing.Size(400, 400);
			this.Name = "ExpSExpFrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Surface export";
			this.statusStripMain.ResumeLayout(false);
			this.statusStripMain.PerformLayout();
			this.pnlWork.ResumeLayout(false);
			this.pnlWork.PerformLayout();
			this.tsMain.ResumeLayout(false);
			this.tsMain.PerformLayout();
			this.pnlCmd.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private void LocalizeComponentEn()
		{
			labelSign.Text = "Sign";
			labelMessage.Text = "Message";
			btnClose.Text = "Close";
			btnHelp.Text = "Help";
			label2.Text = "Export format";
			tsbExport.Text = " Export ...  ";
			this.Text = "Surface export";
		}

		private void LocalizeComponentJp()
		{
			labelSign.Text = "符号";
			labelMessage.Text = "メッセージ";
			btnClose.Text = "閉じる";
			btnHelp.Text = "ヘルプ";
			label2.Text = "エクスポート形式";
			tsbExport.Text = "エクスポート…";
			this.Text = "サーフェスのエクスポート";
		}

		private System.Windows.Forms.StatusStrip statusStripMain;
		private System.Windows.Forms.ToolStripStatusLabel labelSign;
		private System.Windows.Forms.ToolStripStatusLabel labelMessage;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cbFormat;
		private System.Windows.Forms.Panel pnlWork;
		private TorsaNor.Tools.ZenroNia.ToolStripEng tsMain;
		private System.Windows.Forms.ToolStripButton tsbExport;
		private System.Windows.Forms.Panel pnlCmd;
	}
}
