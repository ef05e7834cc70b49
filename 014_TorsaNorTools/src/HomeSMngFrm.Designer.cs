namespace TorsaNor.Tools
{
	partial class HomeSMngFrm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HomeSMngFrm));
			this.statusStripMain = new System.Windows.Forms.StatusStrip();
			this.labelSign = new System.Windows.Forms.ToolStripStatusLabel();
			this.labelMessage = new System.Windows.Forms.ToolStripStatusLabel();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnHelp = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.lvSessions = new System.Windows.Forms.ListView();
			this.colName = new System.Windows.Forms.ColumnHeader();
			this.colState = new System.Windows.Forms.ColumnHeader();
			this.pnlWork = new System.Windows.Forms.Panel();
			this.tsMain = new TorsaNor.Tools.ZenroNia.ToolStripEng();
			this.tsbOpen = new System.Windows.Forms.ToolStripButton();
			this.tsbNew = new System.Windows.Forms.ToolStripButton();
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
			this.label2.Text = "Sessions of the project";
			// 
			// lvSessions
			// 
			this.lvSessions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lvSessions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(251)))), ((int)(((byte)(255)))));
			this.lvSessions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.colName,
			this.colState});
			this.lvSessions.ForeColor = System.Drawing.Color.SteelBlue;
			this.lvSessions.FullRowSelect = true;
			this.lvSessions.HideSelection = false;
			this.lvSessions.Location = new System.Drawing.Point(20, 36);
			this.lvSessions.MultiSelect = false;
			this.lvSessions.Name = "lvSessions";
			this.lvSessions.Size = new System.Drawing.Size(422, 194);
			this.lvSessions.TabIndex = 0;
			this.lvSessions.UseCompatibleStateImageBehavior = false;
			this.lvSessions.View = System.Windows.Forms.View.Details;
			// 
			// colName
			// 
			this.colName.Text = "Session";
			this.colName.Width = 150;
			// 
			// colState
			// 
			this.colState.Text = "State";
			this.colState.Width = 150;
			// 
			// pnlWork
			// 
			this.pnlWork.Controls.Add(this.lvSessions);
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
			this.tsbOpen,
			this.tsbNew});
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
			// tsbOpen
			// 
			this.tsbOpen.Image = global::TorsaNor.Tools.Properties.Resources.ToolsActivate;
			this.tsbOpen.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsbOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbOpen.Margin = new System.Windows.Forms.Padding(12, 1, 0, 2);
			this.tsbOpen.Name = "tsbOpen";
			this.tsbOpen.Size = new System.Drawing.Size(70, 37);
			this.tsbOpen.Text = " Open  ";
			this.tsbOpen.Click += new System.EventHandler(this.tsbOpen_Click);
			// 
			// tsbNew
			// 
			this.tsbNew.Image = global::TorsaNor.Tools.Properties.Resources.ToolsNew;
			this.tsbNew.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsbNew.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbNew.Margin = new System.Windows.Forms.Padding(12, 1, 0, 2);
			this.tsbNew.Name = "tsbNew";
			this.tsbNew.Size = new System.Drawing.Size(108, 37);
			this.tsbNew.Text = " New (clone)  ";
			this.tsbNew.Click += new System.EventHandler(this.tsbNew_Click);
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
			// HomeSMngFrm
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
			this.Name = "HomeSMngFrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Session manager";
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
			label2.Text = "Sessions of the project";
			colName.Text = "Session";
			colState.Text = "State";
			tsbOpen.Text = " Open  ";
			tsbNew.Text = " New (clone)  ";
			this.Text = "Session manager";
		}

		private void LocalizeComponentJp()
		{
			labelSign.Text = "符号";
			labelMessage.Text = "メッセージ";
			btnClose.Text = "閉じる";
			btnHelp.Text = "ヘルプ";
			label2.Text = "プロジェクトのセッション";
			colName.Text = "セッション";
			colState.Text = "状態";
			tsbOpen.Text = "開く";
			tsbNew.Text = "新規（複製）";
			this.Text = "セッションマネージャー";
		}

		private System.Windows.Forms.StatusStrip statusStripMain;
		private System.Windows.Forms.ToolStripStatusLabel labelSign;
		private System.Windows.Forms.ToolStripStatusLabel labelMessage;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListView lvSessions;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader colState;
		private System.Windows.Forms.Panel pnlWork;
		private TorsaNor.Tools.ZenroNia.ToolStripEng tsMain;
		private System.Windows.Forms.ToolStripButton tsbOpen;
		private System.Windows.Forms.ToolStripButton tsbNew;
		private System.Windows.Forms.Panel pnlCmd;
	}
}
