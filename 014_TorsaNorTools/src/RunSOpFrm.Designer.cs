using System;
using System.Drawing;
using System.Windows.Forms;

namespace TorsaNor.Tools
{
	partial class RunSOpFrm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RunSOpFrm));
			this.statusStripMain = new System.Windows.Forms.StatusStrip();
			this.labelSign = new System.Windows.Forms.ToolStripStatusLabel();
			this.labelMessage = new System.Windows.Forms.ToolStripStatusLabel();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnHelp = new System.Windows.Forms.Button();
			this.pnlWork = new System.Windows.Forms.Panel();
			this.chbIncImprove = new TorsaNor.Tools.ZenroNia.CheckBoxEng();
			this.chbIncSmooth = new TorsaNor.Tools.ZenroNia.CheckBoxEng();
			this.label1 = new System.Windows.Forms.Label();
			this.labelCycles = new System.Windows.Forms.Label();
			this.spSteps = new TorsaNor.Tools.ZenroNia.EngSpinInt();
			this.spCycles = new TorsaNor.Tools.ZenroNia.EngSpinInt();
			this.spCentering = new TorsaNor.Tools.ZenroNia.EngSpinFlt();
			this.spLocalization = new TorsaNor.Tools.ZenroNia.EngSpinFlt();
			this.spIntensity = new TorsaNor.Tools.ZenroNia.EngSpinFlt();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.labelStepIntensity = new System.Windows.Forms.Label();
			this.pgState = new TorsaNor.Tools.ZenroNia.EngPropGrid();
			this.pbProgress = new RalnoVio.ZenroNia.ColorProgressBar();
			this.label2 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.tsMain = new System.Windows.Forms.ToolStrip();
			this.tsbRun = new System.Windows.Forms.ToolStripSplitButton();
			this.tsbRunFeaPause = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbRunStressFeaPause = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbRunEigFrqFeaPause = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbPause = new System.Windows.Forms.ToolStripSplitButton();
			this.tsbAbortProcesses = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbAdvanced = new System.Windows.Forms.ToolStripDropDownButton();
			this.tsbAdvancedParam = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbAdvancedLCases = new System.Windows.Forms.ToolStripMenuItem();
			this.pnlCmd = new System.Windows.Forms.Panel();
			this.statusStripMain.SuspendLayout();
			this.pnlWork.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spSteps)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spCycles)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spCentering)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spLocalization)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spIntensity)).BeginInit();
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
			this.pnlWork.Controls.Add(this.chbIncImprove);
			this.pnlWork.Controls.Add(this.chbIncSmooth);
			this.pnlWork.Controls.Add(this.label1);
			this.pnlWork.Controls.Add(this.labelCycles);
			this.pnlWork.Controls.Add(this.spSteps);
			this.pnlWork.Controls.Add(this.spCycles);
			this.pnlWork.Controls.Add(this.spCentering);
			this.pnlWork.Controls.Add(this.spLocalization);
			this.pnlWork.Controls.Add(this.spIntensity);
			this.pnlWork.Controls.Add(this.label4);
			this.pnlWork.Controls.Add(this.label3);
			this.pnlWork.Controls.Add(this.labelStepIntensity);
			this.pnlWork.Controls.Add(this.pgState);
			this.pnlWork.Controls.Add(this.pbProgress);
			this.pnlWork.Controls.Add(this.label2);
			this.pnlWork.Controls.Add(this.label8);
			this.pnlWork.Controls.Add(this.label10);
			this.pnlWork.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlWork.Location = new System.Drawing.Point(0, 48);
			this.pnlWork.Name = "pnlWork";
			this.pnlWork.Size = new System.Drawing.Size(574, 373);
			this.pnlWork.TabIndex = 2;
			// 
			// chbIncImprove
			// 
			this.chbIncImprove.AutoSize = true;
			this.chbIncImprove.Checked = true;
			this.chbIncImprove.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbIncImprove.DescriptionText = "";
			this.chbIncImprove.Location = new System.Drawing.Point(23, 247);
			this.chbIncImprove.Name = "chbIncImprove";
			this.chbIncImprove.Size = new System.Drawing.Size(164, 17);
			this.chbIncImprove.TabIndex = 5;
			this.chbIncImprove.Text = "Include mesh improvement";
			this.chbIncImprove.UseVisualStyleBackColor = true;
			// 
			// chbIncSmooth
			// 
			this.chbIncSmooth.AutoSize = true;
			this.chbIncSmooth.Checked = true;
			this.chbIncSmooth.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbIncSmooth.DescriptionText = "";
			this.chbIncSmooth.Location = new System.Drawing.Point(23, 270);
			this.chbIncSmooth.Name = "chbIncSmooth";
			this.chbIncSmooth.Size = new System.Drawing.Size(153, 17);
			this.chbIncSmooth.TabIndex = 5;
			this.chbIncSmooth.Text = "Include mesh smoothing";
			this.chbIncSmooth.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.label1.Location = new System.Drawing.Point(20, 75);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(139, 13);
			this.label1.TabIndex = 4;
			this.label1.Text = "Number of steps per cycle";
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
			// spSteps
			// 
			this.spSteps.DescriptionText = "Number of mesh improvement and smoothing steps per cycle (if included).";
			this.spSteps.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.spSteps.Location = new System.Drawing.Point(200, 73);
			this.spSteps.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.spSteps.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.spSteps.Name = "spSteps";
			this.spSteps.Size = new System.Drawing.Size(70, 22);
			this.spSteps.TabIndex = 3;
			this.spSteps.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.spSteps.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
			// 
			// spCycles
			// 
			this.spCycles.DescriptionText = "Number of shape optimization cycles to run.";
			this.spCycles.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.spCycles.Location = new System.Drawing.Point(200, 45);
			this.spCycles.Maximum = new decimal(new int[] {
            50,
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
            10,
            0,
            0,
            0});
			// 
			// spCentering
			// 
			this.spCentering.DecimalPlaces = 2;
			this.spCentering.DescriptionText = "Volume centering factor influences the size and sign of part volume variations d" +
    "uring the process.";
			this.spCentering.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
			this.spCentering.Location = new System.Drawing.Point(200, 157);
			this.spCentering.Maximum = new decimal(new int[] {
            25,
            0,
            0,
            131072});
			this.spCentering.Minimum = new decimal(new int[] {
            25,
            0,
            0,
            -2147352576});
			this.spCentering.Name = "spCentering";
			this.spCentering.Size = new System.Drawing.Size(70, 22);
			this.spCentering.TabIndex = 7;
			this.spCentering.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.spCentering.Value = new decimal(new int[] {
            5,
            0,
            0,
            131072});
			this.spCentering.ValueFlt = 0.05F;
			// 
			// spLocalization
			// 
			this.spLocalization.DecimalPlaces = 2;
			this.spLocalization.DescriptionText = "Localization factor defines the intensity of focusing only on the peaks of the s" +
    "ensitivity field.";
			this.spLocalization.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
			this.spLocalization.Location = new System.Drawing.Point(200, 129);
			this.spLocalization.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.spLocalization.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            131072});
			this.spLocalization.Name = "spLocalization";
			this.spLocalization.Size = new System.Drawing.Size(70, 22);
			this.spLocalization.TabIndex = 7;
			this.spLocalization.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.spLocalization.Value = new decimal(new int[] {
            75,
            0,
            0,
            131072});
			this.spLocalization.ValueFlt = 0.75F;
			// 
			// spIntensity
			// 
			this.spIntensity.DecimalPlaces = 2;
			this.spIntensity.DescriptionText = "Process intensity factor defines the extent of changes made by the tool; decreas" +
    "e to make smaller changes.";
			this.spIntensity.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
			this.spIntensity.Location = new System.Drawing.Point(200, 101);
			this.spIntensity.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.spIntensity.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            131072});
			this.spIntensity.Name = "spIntensity";
			this.spIntensity.Size = new System.Drawing.Size(70, 22);
			this.spIntensity.TabIndex = 7;
			this.spIntensity.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.spIntensity.Value = new decimal(new int[] {
            75,
            0,
            0,
            131072});
			this.spIntensity.ValueFlt = 0.75F;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(20, 131);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(101, 13);
			this.label4.TabIndex = 4;
			this.label4.Text = "Localization factor";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(20, 159);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(130, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "Volume centering factor";
			// 
			// labelStepIntensity
			// 
			this.labelStepIntensity.AutoSize = true;
			this.labelStepIntensity.Location = new System.Drawing.Point(20, 103);
			this.labelStepIntensity.Name = "labelStepIntensity";
			this.labelStepIntensity.Size = new System.Drawing.Size(125, 13);
			this.labelStepIntensity.TabIndex = 4;
			this.labelStepIntensity.Text = "Process intensity factor";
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
			this.pbProgress.Value = 50;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.label2.Location = new System.Drawing.Point(20, 225);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(222, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "Additional automatically tuned processes";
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
            this.tsbPause,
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
			this.tsbRun.DropDownButtonWidth = 24;
			this.tsbRun.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbRunFeaPause,
            this.toolStripSeparator7,
            this.tsbRunStressFeaPause,
            this.tsbRunEigFrqFeaPause});
			this.tsbRun.Image = global::TorsaNor.Tools.Properties.Resources.RunCycle;
			this.tsbRun.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsbRun.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbRun.Name = "tsbRun";
			this.tsbRun.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
			this.tsbRun.Size = new System.Drawing.Size(140, 41);
			this.tsbRun.Text = "Run cycles";
			this.tsbRun.ButtonClick += new System.EventHandler(this.tsbRun_ButtonClick);
			this.tsbRun.DropDownOpening += new System.EventHandler(this.tsbRun_DropDownOpening);
			this.tsbRun.MouseEnter += new System.EventHandler(this.tsMain_MouseEnter);
			// 
			// tsbRunFeaPause
			// 
			this.tsbRunFeaPause.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.tsbRunFeaPause.Name = "tsbRunFeaPause";
			this.tsbRunFeaPause.Size = new System.Drawing.Size(257, 22);
			this.tsbRunFeaPause.Text = "Run FEA only";
			this.tsbRunFeaPause.Click += new System.EventHandler(this.tsbRunFeaPause_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(254, 6);
			// 
			// tsbRunStressFeaPause
			// 
			this.tsbRunStressFeaPause.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.tsbRunStressFeaPause.Name = "tsbRunStressFeaPause";
			this.tsbRunStressFeaPause.Size = new System.Drawing.Size(257, 22);
			this.tsbRunStressFeaPause.Text = "Run ALL stress FEA cases";
			this.tsbRunStressFeaPause.Click += new System.EventHandler(this.tsbRunStressFeaPause_Click);
			// 
			// tsbRunEigFrqFeaPause
			// 
			this.tsbRunEigFrqFeaPause.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.tsbRunEigFrqFeaPause.Name = "tsbRunEigFrqFeaPause";
			this.tsbRunEigFrqFeaPause.Size = new System.Drawing.Size(257, 22);
			this.tsbRunEigFrqFeaPause.Text = "Run ALL eigenfrequency FEA cases";
			this.tsbRunEigFrqFeaPause.Click += new System.EventHandler(this.tsbRunEigFrqFeaPause_Click);
			// 
			// tsbPause
			// 
			this.tsbPause.DropDownButtonWidth = 24;
			this.tsbPause.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAbortProcesses});
			this.tsbPause.Image = global::TorsaNor.Tools.Properties.Resources.RunPauseHigh;
			this.tsbPause.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsbPause.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.tsbPause.Name = "tsbPause";
			this.tsbPause.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
			this.tsbPause.Size = new System.Drawing.Size(150, 41);
			this.tsbPause.Text = "Pause cycles";
			this.tsbPause.ButtonClick += new System.EventHandler(this.tsbPause_ButtonClick);
			this.tsbPause.MouseEnter += new System.EventHandler(this.tsMain_MouseEnter);
			// 
			// tsbAbortProcesses
			// 
			this.tsbAbortProcesses.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.tsbAbortProcesses.Name = "tsbAbortProcesses";
			this.tsbAbortProcesses.Size = new System.Drawing.Size(164, 22);
			this.tsbAbortProcesses.Text = "Abort processing";
			this.tsbAbortProcesses.Click += new System.EventHandler(this.tsbAbortProcesses_Click);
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
			// RunSOpFrm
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
			this.Name = "RunSOpFrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Shape optimization";
			this.statusStripMain.ResumeLayout(false);
			this.statusStripMain.PerformLayout();
			this.pnlWork.ResumeLayout(false);
			this.pnlWork.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.spSteps)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spCycles)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spCentering)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spLocalization)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spIntensity)).EndInit();
			this.tsMain.ResumeLayout(false);
			this.tsMain.PerformLayout();
			this.pnlCmd.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private void LocalizeComponentEn()
		{
			labelSign.Text = "Sign";
			labelMessage.Text = "Message";
			btnClose.Text = "Close";
			btnHelp.Text = "Help";
			label8.Text = "Nodal movement rate";

			tsbRun.Text = "Run cycles";
			tsbRunFeaPause.Text = "Run FEA only";
			tsbRunStressFeaPause.Text = "Run ALL stress FEA cases";
			tsbRunEigFrqFeaPause.Text = "Run ALL eigenfrequency FEA cases";
			tsbPause.Text = "Pause cycles";
			tsbAbortProcesses.Text = "Abort processing";

			tsbAdvanced.Text = "Advanced controls";
			tsbAdvancedParam.Text = "Parameters ...";
			tsbAdvancedLCases.Text = "Load cases ...";

			this.Text = "Shape optimization";
		}

		private void LocalizeComponentJp()
		{
			labelSign.Text = "符号";
			labelMessage.Text = "メッセージ";
			btnClose.Text = "閉じる";
			btnHelp.Text = "ヘルプ";
			label8.Text = "ノード移動率";

			tsbRun.Text = "継続";
			tsbRunFeaPause.Text = "FEA解析実行";
			tsbRunStressFeaPause.Text = "すべての構造FEA解析実行";
			tsbRunEigFrqFeaPause.Text = "すべての固有周波数FEA解析実行";
			tsbPause.Text = "一時停止";
			tsbAbortProcesses.Text = "中断";

			tsbAdvanced.Text = "詳細設定";
			tsbAdvancedParam.Text = "パラメータ ...";
			tsbAdvancedLCases.Text = "荷重ケース...";

			this.Text = "形状最適化";
		}
	}
}
