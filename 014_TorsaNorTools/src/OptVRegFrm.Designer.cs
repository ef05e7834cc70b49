namespace TorsaNor.Tools
{
	partial class OptVRegFrm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptVRegFrm));
			this.statusStripMain = new System.Windows.Forms.StatusStrip();
			this.labelSign = new System.Windows.Forms.ToolStripStatusLabel();
			this.labelMessage = new System.Windows.Forms.ToolStripStatusLabel();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnHelp = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.chbMats = new TorsaNor.Tools.ZenroNia.BitFlaggedCheckedListBox();
			this.pnlWork = new System.Windows.Forms.Panel();
			this.cmg = new TorsaNor.Tools.ZenroNia.CmdGrid();
			this.btnCancel = new System.Windows.Forms.Button();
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
			this.statusStripMain.Location = new System.Drawing.Point(0, 364);
			this.statusStripMain.Name = "statusStripMain";
			this.statusStripMain.Size = new System.Drawing.Size(709, 22);
			this.statusStripMain.TabIndex = 2;
			this.statusStripMain.Text = "statusStripMain";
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
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.BackColor = System.Drawing.SystemColors.Control;
			this.btnOK.Location = new System.Drawing.Point(614, 13);
			this.btnOK.Margin = new System.Windows.Forms.Padding(12, 12, 20, 12);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 2;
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
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.label2.Location = new System.Drawing.Point(436, 20);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(147, 13);
			this.label2.TabIndex = 5;
			this.label2.Text = "Material regions to include";
			// 
			// chbMats
			// 
			this.chbMats.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.chbMats.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(251)))), ((int)(((byte)(255)))));
			this.chbMats.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.chbMats.CheckOnClick = true;
			this.chbMats.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.chbMats.ForeColor = System.Drawing.Color.SteelBlue;
			this.chbMats.FormattingEnabled = true;
			this.chbMats.HorizontalExtent = 400;
			this.chbMats.HorizontalScrollbar = true;
			this.chbMats.IntegralHeight = false;
			this.chbMats.Location = new System.Drawing.Point(439, 36);
			this.chbMats.Name = "chbMats";
			this.chbMats.Size = new System.Drawing.Size(250, 260);
			this.chbMats.TabIndex = 5;
			// 
			// pnlWork
			// 
			this.pnlWork.Controls.Add(this.cmg);
			this.pnlWork.Controls.Add(this.label2);
			this.pnlWork.Controls.Add(this.chbMats);
			this.pnlWork.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlWork.Location = new System.Drawing.Point(0, 0);
			this.pnlWork.Name = "pnlWork";
			this.pnlWork.Size = new System.Drawing.Size(709, 316);
			this.pnlWork.TabIndex = 1;
			// 
			// cmg
			// 
			this.cmg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.cmg.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.cmg.Location = new System.Drawing.Point(20, 20);
			this.cmg.Name = "cmg";
			this.cmg.Size = new System.Drawing.Size(398, 276);
			this.cmg.TabIndex = 4;
			this.cmg.TitleText = "Volume regions";
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
			this.btnCancel.Location = new System.Drawing.Point(515, 13);
			this.btnCancel.Margin = new System.Windows.Forms.Padding(12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// pnlCmd
			// 
			this.pnlCmd.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.pnlCmd.Controls.Add(this.btnOK);
			this.pnlCmd.Controls.Add(this.btnCancel);
			this.pnlCmd.Controls.Add(this.btnHelp);
			this.pnlCmd.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlCmd.Location = new System.Drawing.Point(0, 316);
			this.pnlCmd.Name = "pnlCmd";
			this.pnlCmd.Size = new System.Drawing.Size(709, 48);
			this.pnlCmd.TabIndex = 0;
			// 
			// OptVRegFrm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(709, 386);
			this.Controls.Add(this.pnlWork);
			this.Controls.Add(this.pnlCmd);
			this.Controls.Add(this.statusStripMain);
			this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(646, 384);
			this.Name = "OptVRegFrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Volume regions";
			this.statusStripMain.ResumeLayout(false);
			this.statusStripMain.PerformLayout();
			this.pnlWork.ResumeLayout(false);
			this.pnlWork.PerformLayout();
			this.pnlCmd.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private void LocalizeComponentEn()
		{
			labelSign.Text = "Sign";
			labelMessage.Text = "Message";
			btnOK.Text = "OK";
			btnHelp.Text = "Help";
			label2.Text = "Material regions to include";
			cmg.TitleText = "Volume regions";
			btnCancel.Text = "Cancel";
			this.Text = "Volume regions";
		}

		private void LocalizeComponentJp()
		{
			labelSign.Text = "符号";
			labelMessage.Text = "メッセージ";
			btnOK.Text = "OK";
			btnHelp.Text = "ヘルプ";
			label2.Text = "含まれるマテリアル領域";
			cmg.TitleText = "体積領域";
			btnCancel.Text = "キャンセル";
			this.Text = "体積領域";
		}

		private System.Windows.Forms.StatusStrip statusStripMain;
		private System.Windows.Forms.ToolStripStatusLabel labelSign;
		private System.Windows.Forms.ToolStripStatusLabel labelMessage;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnHelp;
		private TorsaNor.Tools.ZenroNia.BitFlaggedCheckedListBox chbMats;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel pnlWork;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Panel pnlCmd;
		private TorsaNor.Tools.ZenroNia.CmdGrid cmg;
	}
}
