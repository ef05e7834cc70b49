namespace TorsaNor.Tools
{
	partial class RunTOpFrm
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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RunTOpFrm));
			this.statusStripMain = new System.Windows.Forms.StatusStrip();
			this.labelSign = new System.Windows.Forms.ToolStripStatusLabel();
			this.labelMessage = new System.Windows.Forms.ToolStripStatusLabel();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnHelp = new System.Windows.Forms.Button();
			this.pnlWork = new System.Windows.Forms.Panel();
			this.labelCycles = new System.Windows.Forms.Label();
			this.spCycles = new TorsaNor.Tools.ZenroNia.EngSpinInt();
			this.pgState = new TorsaNor.Tools.ZenroNia.EngPropGrid();
			this.pbProgress = new RalnoVio.ZenroNia.ColorProgressBar();
			this.label8 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.tsMain = new System.Windows.Forms.ToolStrip();
			this.tsbRun = new System.Windows.Forms.ToolStripButton();
			this.tsbStop = new System.Windows.Forms.ToolStripButton();
			this.tsbAdvanced = new System.Windows.Forms.ToolStripDropDownButton();
			this.tsbAdvancedParam = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbAdvancedLCases = new System.Windows.Forms.ToolStripMenuItem();
			this.pnlCmd = new System.Windows.Forms.Panel();
			this.statusStripMain.SuspendLayout();
			this.pnlWork.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spCycles)).BeginInit();
			this.tsMain.SuspendLayout();
			this.pnlCmd.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusStripMain
			// 
			this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labelSign,
            this.labelMessage});
			this.statusStripMain.Location = new System.Drawing.Point(0, 469);
			this.statusStripMain.Name = "statusStripMain";
			this.statusStripMain.Size = new System.Drawing.Size(574, 22);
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
			this.btnClose.Location = new System.Drawing.Point(479, 13);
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
			this.pnlWork.Controls.Add(this.labelCycles);
			this.pnlWork.Controls.Add(this.spCycles);
			this.pnlWork.Controls.Add(this.pgState);
			this.pnlWork.Controls.Add(this.pbProgress);
			this.pnlWork.Controls.Add(this.label8);
			this.pnlWork.Controls.Add(this.label10);
			this.pnlWork.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlWork.Location = new System.Drawing.Point(0, 48);
			this.pnlWork.Name = "pnlWork";
			this.pnlWork.Size = new System.Drawing.Size(574, 373);
			this.pnlWork.TabIndex = 2;
			// 
			// labelCycles
			// 
			this.labelCycles.AutoSize = true;
			this.labelCycles.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.labelCycles.Location = new System.Drawing.Point(20, 47);
			this.labelCycles.Name = "labelCycles";
			this.labelCycles.Size = new System.Drawing.Size(129, 13);
			this.labelCycles.TabIndex = 4;
			this.labelCycles.Text = "Number of cycles to run";
			// 
			// spCycles
			// 
			this.spCycles.DescriptionText = "Number of topology optimization cycles to run.";
			this.spCycles.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.spCycles.Location = new System.Drawing.Point(200, 45);
			this.spCycles.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.spCycles.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.spCycles.Name = "spCycles";
			this.spCycles.Size = new System.Drawing.Size(70, 22);
			this.spCycles.TabIndex = 3;
			this.spCycles.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.spCycles.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
			// 
			// pgState
			// 
			this.pgState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pgState.DisabledItemForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(100)))), ((int)(((byte)(150)))));
			this.pgState.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.pgState.LineColor = System.Drawing.SystemColors.ControlLight;
			this.pgState.Location = new System.Drawing.Point(304, 20);
			this.pgState.Name = "pgState";
			this.pgState.PropertySort = System.Windows.Forms.PropertySort.Categorized;
			this.pgState.Size = new System.Drawing.Size(250, 327);
			this.pgState.TabIndex = 3;
			this.pgState.ToolbarVisible = false;
			// 
			// pbProgress
			// 
			this.pbProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.pbProgress.BarColor = System.Drawing.Color.Aqua;
			this.pbProgress.BorderColor = System.Drawing.Color.Black;
			this.pbProgress.FillStyle = RalnoVio.ZenroNia.ColorProgressBar.FillStyles.Solid;
			this.pbProgress.Location = new System.Drawing.Point(20, 339);
			this.pbProgress.Maximum = 100;
			this.pbProgress.Minimum = 0;
			this.pbProgress.Name = "pbProgress";
			this.pbProgress.Size = new System.Drawing.Size(250, 8);
			this.pbProgress.Step = 1;
			this.pbProgress.TabIndex = 6;
			this.pbProgress.TabStop = false;
			this.pbProgress.Value = 0;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.label8.Location = new System.Drawing.Point(20, 20);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(120, 13);
			this.label8.TabIndex = 2;
			this.label8.Text = "Operation parameters";
			// 
			// label10
			// 
			this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.label10.AutoSize = true;
			this.label10.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.label10.Location = new System.Drawing.Point(17, 323);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(101, 13);
			this.label10.TabIndex = 2;
			this.label10.Text = "Progress indicator";
			// 
			// tsMain
			// 
			this.tsMain.AutoSize = false;
			this.tsMain.BackColor = System.Drawing.SystemColors.Control;
			this.tsMain.BackgroundImage = global::TorsaNor.Tools.Properties.Resources.BgToolstrip;
			this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbRun,
            this.tsbStop,
            this.tsbAdvanced});
			this.tsMain.Location = new System.Drawing.Point(0, 0);
			this.tsMain.Name = "tsMain";
			this.tsMain.Padding = new System.Windows.Forms.Padding(4, 2, 2, 2);
			this.tsMain.ShowItemToolTips = false;
			this.tsMain.Size = new System.Drawing.Size(574, 48);
			this.tsMain.TabIndex = 1;
			this.tsMain.TabStop = true;
			// 
			// tsbRun
			// 
			this.tsbRun.Image = global::TorsaNor.Tools.Properties.Resources.RunCycle;
			this.tsbRun.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsbRun.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbRun.Name = "tsbRun";
			this.tsbRun.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
			this.tsbRun.Size = new System.Drawing.Size(140, 41);
			this.tsbRun.Text = "Run cycles";
			this.tsbRun.Click += new System.EventHandler(this.tsbRun_Click);
			// 
			// tsbStop
			// 
			this.tsbStop.Image = global::TorsaNor.Tools.Properties.Resources.RunStop;
			this.tsbStop.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsbStop.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.tsbStop.Name = "tsbStop";
			this.tsbStop.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
			this.tsbStop.Size = new System.Drawing.Size(130, 41);
			this.tsbStop.Text = "Stop cycles";
			this.tsbStop.Click += new System.EventHandler(this.tsbStop_Click);
			// 
			// tsbAdvanced
			// 
			this.tsbAdvanced.AutoToolTip = false;
			this.tsbAdvanced.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAdvancedParam,
            this.tsbAdvancedLCases});
			this.tsbAdvanced.Image = global::TorsaNor.Tools.Properties.Resources.RunAdvanced;
			this.tsbAdvanced.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsbAdvanced.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbAdvanced.Name = "tsbAdvanced";
			this.tsbAdvanced.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
			this.tsbAdvanced.Size = new System.Drawing.Size(167, 41);
			this.tsbAdvanced.Text = "Advanced controls";
			this.tsbAdvanced.ToolTipText = "Advanced controls";
			// 
			// tsbAdvancedParam
			// 
			this.tsbAdvancedParam.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.tsbAdvancedParam.Name = "tsbAdvancedParam";
			this.tsbAdvancedParam.Size = new System.Drawing.Size(145, 22);
			this.tsbAdvancedParam.Text = "Parameters ...";
			this.tsbAdvancedParam.Click += new System.EventHandler(this.tsbAdvancedParam_Click);
			// 
			// tsbAdvancedLCases
			// 
			this.tsbAdvancedLCases.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.tsbAdvancedLCases.Name = "tsbAdvancedLCases";
			this.tsbAdvancedLCases.Size = new System.Drawing.Size(145, 22);
			this.tsbAdvancedLCases.Text = "Load cases ...";
			this.tsbAdvancedLCases.Click += new System.EventHandler(this.tsbAdvancedLCases_Click);
			// 
			// pnlCmd
			// 
			this.pnlCmd.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.pnlCmd.Controls.Add(this.btnClose);
			this.pnlCmd.Controls.Add(this.btnHelp);
			this.pnlCmd.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlCmd.Location = new System.Drawing.Point(0, 421);
			this.pnlCmd.Name = "pnlCmd";
			this.pnlCmd.Size = new System.Drawing.Size(574, 48);
			this.pnlCmd.TabIndex = 0;
			// 
			// RunTOpFrm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(574, 491);
			this.Controls.Add(this.pnlWork);
			this.Controls.Add(this.pnlCmd);
			this.Controls.Add(this.tsMain);
			this.Controls.Add(this.statusStripMain);
			this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "RunTOpFrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Topology optimization";
			this.statusStripMain.ResumeLayout(false);
			this.statusStripMain.PerformLayout();
			this.pnlWork.ResumeLayout(false);
			this.pnlWork.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.spCycles)).EndInit();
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
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.Panel pnlWork;
		private System.Windows.Forms.Label labelCycles;
		private TorsaNor.Tools.ZenroNia.EngSpinInt spCycles;
		private TorsaNor.Tools.ZenroNia.EngPropGrid pgState;
		private RalnoVio.ZenroNia.ColorProgressBar pbProgress;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ToolStrip tsMain;
		private System.Windows.Forms.ToolStripButton tsbRun;
		private System.Windows.Forms.ToolStripButton tsbStop;
		private System.Windows.Forms.ToolStripDropDownButton tsbAdvanced;
		private System.Windows.Forms.ToolStripMenuItem tsbAdvancedParam;
		private System.Windows.Forms.ToolStripMenuItem tsbAdvancedLCases;
		private System.Windows.Forms.Panel pnlCmd;
	}
}
