using TorsaNor.Tools.ZenroNia;
namespace TorsaNor.Tools
{
  partial class RunSmoothFrm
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RunSmoothFrm));
      statusStripMain = new System.Windows.Forms.StatusStrip();
      labelSign = new System.Windows.Forms.ToolStripStatusLabel();
      labelMessage = new System.Windows.Forms.ToolStripStatusLabel();
      btnClose = new System.Windows.Forms.Button();
      btnHelp = new System.Windows.Forms.Button();
      pnlWork = new System.Windows.Forms.Panel();
      chbIncImprove = new CheckBoxEng();
      spCentering = new EngSpinFlt();
      chbIncClean = new CheckBoxEng();
      spCycles = new EngSpinInt();
      labelCycles = new System.Windows.Forms.Label();
      label1 = new System.Windows.Forms.Label();
      spIntensity = new EngSpinFlt();
      labelStepIntensity = new System.Windows.Forms.Label();
      pgResults = new EngPropGrid();
      pbProgress = new RalnoVio.ZenroNia.ColorProgressBar();
      label2 = new System.Windows.Forms.Label();
      label3 = new System.Windows.Forms.Label();
      labelOperation = new System.Windows.Forms.Label();
      pnlCmd = new System.Windows.Forms.Panel();
      toolStripEng1 = new ToolStripEng();
      tsbAnalyze = new System.Windows.Forms.ToolStripButton();
      tsbSmooth = new System.Windows.Forms.ToolStripButton();
      tsbInterrupt = new System.Windows.Forms.ToolStripButton();
      tsbAdditional = new System.Windows.Forms.ToolStripDropDownButton();
      tsbUndo = new System.Windows.Forms.ToolStripMenuItem();
      statusStripMain.SuspendLayout();
      pnlWork.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)spCentering).BeginInit();
      ((System.ComponentModel.ISupportInitialize)spCycles).BeginInit();
      ((System.ComponentModel.ISupportInitialize)spIntensity).BeginInit();
      pnlCmd.SuspendLayout();
      toolStripEng1.SuspendLayout();
      SuspendLayout();
      // 
      // statusStripMain
      // 
      statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { labelSign, labelMessage });
      statusStripMain.Location = new System.Drawing.Point(0, 408);
      statusStripMain.Name = "statusStripMain";
      statusStripMain.Size = new System.Drawing.Size(579, 22);
      statusStripMain.SizingGrip = false;
      statusStripMain.TabIndex = 3;
      statusStripMain.Text = "statusStripMain";
      // 
      // labelSign
      // 
      labelSign.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      labelSign.Image = Properties.Resources.StatusToolReady;
      labelSign.Margin = new System.Windows.Forms.Padding(5, 3, 5, 2);
      labelSign.Name = "labelSign";
      labelSign.Size = new System.Drawing.Size(16, 17);
      labelSign.Text = "Sign";
      // 
      // labelMessage
      // 
      labelMessage.Name = "labelMessage";
      labelMessage.Size = new System.Drawing.Size(53, 17);
      labelMessage.Text = "Message";
      // 
      // btnClose
      // 
      btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      btnClose.BackColor = System.Drawing.SystemColors.Control;
      btnClose.Location = new System.Drawing.Point(484, 13);
      btnClose.Margin = new System.Windows.Forms.Padding(20, 12, 20, 12);
      btnClose.Name = "btnClose";
      btnClose.Size = new System.Drawing.Size(75, 23);
      btnClose.TabIndex = 1;
      btnClose.Text = "Close";
      btnClose.UseVisualStyleBackColor = true;
      btnClose.Click += btnClose_Click;
      // 
      // btnHelp
      // 
      btnHelp.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
      btnHelp.BackColor = System.Drawing.SystemColors.Control;
      btnHelp.Location = new System.Drawing.Point(20, 13);
      btnHelp.Margin = new System.Windows.Forms.Padding(20, 12, 20, 12);
      btnHelp.Name = "btnHelp";
      btnHelp.Size = new System.Drawing.Size(75, 23);
      btnHelp.TabIndex = 0;
      btnHelp.Text = "Help";
      btnHelp.UseVisualStyleBackColor = true;
      btnHelp.Click += btnHelp_Click;
      // 
      // pnlWork
      // 
      pnlWork.Controls.Add(chbIncImprove);
      pnlWork.Controls.Add(spCentering);
      pnlWork.Controls.Add(chbIncClean);
      pnlWork.Controls.Add(spCycles);
      pnlWork.Controls.Add(labelCycles);
      pnlWork.Controls.Add(label1);
      pnlWork.Controls.Add(spIntensity);
      pnlWork.Controls.Add(labelStepIntensity);
      pnlWork.Controls.Add(pgResults);
      pnlWork.Controls.Add(pbProgress);
      pnlWork.Controls.Add(label2);
      pnlWork.Controls.Add(label3);
      pnlWork.Controls.Add(labelOperation);
      pnlWork.Dock = System.Windows.Forms.DockStyle.Fill;
      pnlWork.Location = new System.Drawing.Point(0, 48);
      pnlWork.Name = "pnlWork";
      pnlWork.Size = new System.Drawing.Size(579, 312);
      pnlWork.TabIndex = 2;
      // 
      // chbIncImprove
      // 
      chbIncImprove.AutoSize = true;
      chbIncImprove.Checked = true;
      chbIncImprove.CheckState = System.Windows.Forms.CheckState.Checked;
      chbIncImprove.DescriptionText = "";
      chbIncImprove.Location = new System.Drawing.Point(23, 205);
      chbIncImprove.Name = "chbIncImprove";
      chbIncImprove.Size = new System.Drawing.Size(164, 17);
      chbIncImprove.TabIndex = 5;
      chbIncImprove.Text = "Include mesh improvement";
      chbIncImprove.UseVisualStyleBackColor = true;
      // 
      // spCentering
      // 
      spCentering.Cursor = System.Windows.Forms.Cursors.Default;
      spCentering.DecimalPlaces = 2;
      spCentering.DescriptionText = "Volume centering factor influences the size and sign of part volume variations during the process.";
      spCentering.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
      spCentering.Location = new System.Drawing.Point(200, 99);
      spCentering.Maximum = new decimal(new int[] { 25, 0, 0, 131072 });
      spCentering.Minimum = new decimal(new int[] { 25, 0, 0, -2147352576 });
      spCentering.Name = "spCentering";
      spCentering.Size = new System.Drawing.Size(70, 22);
      spCentering.TabIndex = 7;
      spCentering.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      spCentering.Value = new decimal(new int[] { 5, 0, 0, 131072 });
      spCentering.ValueFlt = 0.05F;
      // 
      // chbIncClean
      // 
      chbIncClean.AutoSize = true;
      chbIncClean.Checked = true;
      chbIncClean.CheckState = System.Windows.Forms.CheckState.Checked;
      chbIncClean.DescriptionText = "";
      chbIncClean.Location = new System.Drawing.Point(23, 182);
      chbIncClean.Name = "chbIncClean";
      chbIncClean.Size = new System.Drawing.Size(141, 17);
      chbIncClean.TabIndex = 5;
      chbIncClean.Text = "Include mesh cleaning";
      chbIncClean.UseVisualStyleBackColor = true;
      // 
      // spCycles
      // 
      spCycles.DescriptionText = "Number of smoothing process cycles to run.";
      spCycles.Font = new System.Drawing.Font("Segoe UI", 8.25F);
      spCycles.Location = new System.Drawing.Point(200, 43);
      spCycles.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
      spCycles.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      spCycles.Name = "spCycles";
      spCycles.Size = new System.Drawing.Size(70, 22);
      spCycles.TabIndex = 3;
      spCycles.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      spCycles.Value = new decimal(new int[] { 5, 0, 0, 0 });
      // 
      // labelCycles
      // 
      labelCycles.AutoSize = true;
      labelCycles.Font = new System.Drawing.Font("Segoe UI", 8.25F);
      labelCycles.Location = new System.Drawing.Point(20, 45);
      labelCycles.Name = "labelCycles";
      labelCycles.Size = new System.Drawing.Size(129, 13);
      labelCycles.TabIndex = 4;
      labelCycles.Text = "Number of cycles to run";
      // 
      // label1
      // 
      label1.AutoSize = true;
      label1.Location = new System.Drawing.Point(20, 101);
      label1.Name = "label1";
      label1.Size = new System.Drawing.Size(130, 13);
      label1.TabIndex = 4;
      label1.Text = "Volume centering factor";
      // 
      // spIntensity
      // 
      spIntensity.DecimalPlaces = 2;
      spIntensity.DescriptionText = "Process intensity factor defines the extent of changes made by the tool; decrease to make smaller changes.";
      spIntensity.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
      spIntensity.Location = new System.Drawing.Point(200, 71);
      spIntensity.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
      spIntensity.Minimum = new decimal(new int[] { 5, 0, 0, 131072 });
      spIntensity.Name = "spIntensity";
      spIntensity.Size = new System.Drawing.Size(70, 22);
      spIntensity.TabIndex = 7;
      spIntensity.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      spIntensity.Value = new decimal(new int[] { 95, 0, 0, 131072 });
      spIntensity.ValueFlt = 0.95F;
      // 
      // labelStepIntensity
      // 
      labelStepIntensity.AutoSize = true;
      labelStepIntensity.Location = new System.Drawing.Point(20, 73);
      labelStepIntensity.Name = "labelStepIntensity";
      labelStepIntensity.Size = new System.Drawing.Size(125, 13);
      labelStepIntensity.TabIndex = 4;
      labelStepIntensity.Text = "Process intensity factor";
      // 
      // pgResults
      // 
      pgResults.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      pgResults.DisabledItemForeColor = System.Drawing.Color.FromArgb(50, 100, 150);
      pgResults.LineColor = System.Drawing.SystemColors.ControlLight;
      pgResults.Location = new System.Drawing.Point(309, 20);
      pgResults.Name = "pgResults";
      pgResults.PropertySort = System.Windows.Forms.PropertySort.Categorized;
      pgResults.Size = new System.Drawing.Size(250, 270);
      pgResults.TabIndex = 1;
      pgResults.ToolbarVisible = false;
      // 
      // pbProgress
      // 
      pbProgress.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      pbProgress.BarColor = System.Drawing.Color.Aqua;
      pbProgress.BorderColor = System.Drawing.Color.Black;
      pbProgress.FillStyle = RalnoVio.ZenroNia.ColorProgressBar.FillStyles.Solid;
      pbProgress.Location = new System.Drawing.Point(23, 282);
      pbProgress.Maximum = 100;
      pbProgress.Minimum = 0;
      pbProgress.Name = "pbProgress";
      pbProgress.Size = new System.Drawing.Size(247, 8);
      pbProgress.Step = 5;
      pbProgress.TabIndex = 6;
      pbProgress.TabStop = false;
      pbProgress.Value = 50;
      // 
      // label2
      // 
      label2.AutoSize = true;
      label2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
      label2.Location = new System.Drawing.Point(20, 160);
      label2.Name = "label2";
      label2.Size = new System.Drawing.Size(222, 13);
      label2.TabIndex = 4;
      label2.Text = "Additional automatically tuned processes";
      // 
      // label3
      // 
      label3.AutoSize = true;
      label3.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
      label3.Location = new System.Drawing.Point(20, 266);
      label3.Name = "label3";
      label3.Size = new System.Drawing.Size(101, 13);
      label3.TabIndex = 4;
      label3.Text = "Progress indicator";
      // 
      // labelOperation
      // 
      labelOperation.AutoSize = true;
      labelOperation.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
      labelOperation.Location = new System.Drawing.Point(20, 20);
      labelOperation.Name = "labelOperation";
      labelOperation.Size = new System.Drawing.Size(120, 13);
      labelOperation.TabIndex = 4;
      labelOperation.Text = "Operation parameters";
      // 
      // pnlCmd
      // 
      pnlCmd.BackColor = System.Drawing.SystemColors.ControlLightLight;
      pnlCmd.Controls.Add(btnClose);
      pnlCmd.Controls.Add(btnHelp);
      pnlCmd.Dock = System.Windows.Forms.DockStyle.Bottom;
      pnlCmd.Location = new System.Drawing.Point(0, 360);
      pnlCmd.Name = "pnlCmd";
      pnlCmd.Size = new System.Drawing.Size(579, 48);
      pnlCmd.TabIndex = 0;
      // 
      // toolStripEng1
      // 
      toolStripEng1.AutoSize = false;
      toolStripEng1.BackgroundImage = Properties.Resources.BgToolstrip;
      toolStripEng1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      toolStripEng1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tsbAnalyze, tsbSmooth, tsbInterrupt, tsbAdditional });
      toolStripEng1.Location = new System.Drawing.Point(0, 0);
      toolStripEng1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
      toolStripEng1.Name = "toolStripEng1";
      toolStripEng1.Padding = new System.Windows.Forms.Padding(8, 4, 8, 4);
      toolStripEng1.ShowItemToolTips = false;
      toolStripEng1.Size = new System.Drawing.Size(579, 48);
      toolStripEng1.TabIndex = 4;
      toolStripEng1.TabStop = true;
      toolStripEng1.Text = "toolStripEng1";
      // 
      // tsbAnalyze
      // 
      tsbAnalyze.Image = Properties.Resources.ToolsAnalysis;
      tsbAnalyze.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      tsbAnalyze.ImageTransparentColor = System.Drawing.Color.Magenta;
      tsbAnalyze.Margin = new System.Windows.Forms.Padding(12, 1, 0, 2);
      tsbAnalyze.Name = "tsbAnalyze";
      tsbAnalyze.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
      tsbAnalyze.Size = new System.Drawing.Size(92, 37);
      tsbAnalyze.Text = "Analyze";
      tsbAnalyze.Click += tsbAnalyze_Click;
      // 
      // tsbSmooth
      // 
      tsbSmooth.Image = Properties.Resources.ToolsRun;
      tsbSmooth.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      tsbSmooth.ImageTransparentColor = System.Drawing.Color.Magenta;
      tsbSmooth.Margin = new System.Windows.Forms.Padding(12, 1, 0, 2);
      tsbSmooth.Name = "tsbSmooth";
      tsbSmooth.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
      tsbSmooth.Size = new System.Drawing.Size(93, 37);
      tsbSmooth.Text = "Smooth";
      tsbSmooth.Click += tsbSmooth_Click;
      // 
      // tsbInterrupt
      // 
      tsbInterrupt.Image = Properties.Resources.RunPauseHigh;
      tsbInterrupt.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      tsbInterrupt.ImageTransparentColor = System.Drawing.Color.Magenta;
      tsbInterrupt.Margin = new System.Windows.Forms.Padding(12, 1, 0, 2);
      tsbInterrupt.Name = "tsbInterrupt";
      tsbInterrupt.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
      tsbInterrupt.Size = new System.Drawing.Size(105, 37);
      tsbInterrupt.Text = "Interrupt";
      tsbInterrupt.Click += tsbInterrupt_Click;
      // 
      // tsbAdditional
      // 
      tsbAdditional.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { tsbUndo });
      tsbAdditional.Image = Properties.Resources.ToolsExtras;
      tsbAdditional.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      tsbAdditional.ImageTransparentColor = System.Drawing.Color.Magenta;
      tsbAdditional.Margin = new System.Windows.Forms.Padding(12, 1, 0, 2);
      tsbAdditional.Name = "tsbAdditional";
      tsbAdditional.Size = new System.Drawing.Size(105, 37);
      tsbAdditional.Text = "Additional  ";
      // 
      // tsbUndo
      // 
      tsbUndo.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
      tsbUndo.Name = "tsbUndo";
      tsbUndo.Size = new System.Drawing.Size(165, 22);
      tsbUndo.Text = "Undo all changes";
      tsbUndo.Click += tsbUndo_Click;
      // 
      // RunSmoothFrm
      // 
      AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      ClientSize = new System.Drawing.Size(579, 430);
      Controls.Add(pnlWork);
      Controls.Add(toolStripEng1);
      Controls.Add(pnlCmd);
      Controls.Add(statusStripMain);
      Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
      FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
      MaximizeBox = false;
      Name = "RunSmoothFrm";
      StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      Text = "Stripped surface smoothing";
      statusStripMain.ResumeLayout(false);
      statusStripMain.PerformLayout();
      pnlWork.ResumeLayout(false);
      pnlWork.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)spCentering).EndInit();
      ((System.ComponentModel.ISupportInitialize)spCycles).EndInit();
      ((System.ComponentModel.ISupportInitialize)spIntensity).EndInit();
      pnlCmd.ResumeLayout(false);
      toolStripEng1.ResumeLayout(false);
      toolStripEng1.PerformLayout();
      ResumeLayout(false);
      PerformLayout();
    }
    #endregion

    private void LocalizeComponentEn()
    {
      // Сейчас ничего не выбрано.
    }
    private void LocalizeComponentJp()
    {
    }

    private System.Windows.Forms.StatusStrip statusStripMain;
    private System.Windows.Forms.ToolStripStatusLabel labelSign;
    private System.Windows.Forms.ToolStripStatusLabel labelMessage;
    private System.Windows.Forms.Button btnClose;
    private System.Windows.Forms.Button btnHelp;
    private System.Windows.Forms.Panel pnlWork;
    private System.Windows.Forms.Panel pnlCmd;
    private EngPropGrid pgResults;
    private ToolStripEng toolStripEng1;
    private System.Windows.Forms.ToolStripButton tsbSmooth;
    private CheckBoxEng chbIncImprove;
    private CheckBoxEng chbIncClean;
    private System.Windows.Forms.Label labelCycles;
    private EngSpinInt spCycles;
    private System.Windows.Forms.ToolStripButton tsbInterrupt;
    private EngSpinFlt spCentering;
    private System.Windows.Forms.Label label1;
    private EngSpinFlt spIntensity;
    private System.Windows.Forms.Label labelStepIntensity;
    private System.Windows.Forms.ToolStripButton tsbAnalyze;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label labelOperation;
    private RalnoVio.ZenroNia.ColorProgressBar pbProgress;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.ToolStripDropDownButton tsbAdditional;
    private System.Windows.Forms.ToolStripMenuItem tsbUndo;
  }
}
