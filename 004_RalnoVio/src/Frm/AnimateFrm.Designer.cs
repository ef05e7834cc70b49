namespace RalnoVio.Frm
{
  partial class AnimateFrm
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
      this.pgGrid = new TorsaNor.Tools.ZenroNia.EngPropGrid();
      this.pnlCmd = new System.Windows.Forms.Panel();
      this.lblStep = new System.Windows.Forms.Label();
      this.btnForward = new System.Windows.Forms.Button();
      this.btnBackward = new System.Windows.Forms.Button();
      this.btnStop = new System.Windows.Forms.Button();
      this.btnClose = new System.Windows.Forms.Button();
      this.pnlCmd.SuspendLayout();
      this.SuspendLayout();
      // 
      // pgGrid
      // 
      this.pgGrid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pgGrid.LineColor = System.Drawing.SystemColors.ControlLight;
      this.pgGrid.Name = "pgGrid";
      this.pgGrid.PropertySort = System.Windows.Forms.PropertySort.Categorized;
      this.pgGrid.TabIndex = 0;
      this.pgGrid.ToolbarVisible = false;
      // 
      // pnlCmd
      // 
      this.pnlCmd.Controls.Add(this.lblStep);
      this.pnlCmd.Controls.Add(this.btnForward);
      this.pnlCmd.Controls.Add(this.btnBackward);
      this.pnlCmd.Controls.Add(this.btnStop);
      this.pnlCmd.Controls.Add(this.btnClose);
      this.pnlCmd.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlCmd.Name = "pnlCmd";
      this.pnlCmd.Size = new System.Drawing.Size(360, 80);
      this.pnlCmd.TabIndex = 1;
      // 
      // lblStep
      // 
      this.lblStep.AutoSize = true;
      this.lblStep.Location = new System.Drawing.Point(12, 12);
      this.lblStep.Name = "lblStep";
      this.lblStep.TabIndex = 0;
      this.lblStep.Text = "Step 0";
      // 
      // btnForward
      // 
      this.btnForward.Location = new System.Drawing.Point(12, 44);
      this.btnForward.Name = "btnForward";
      this.btnForward.Size = new System.Drawing.Size(75, 23);
      this.btnForward.TabIndex = 1;
      this.btnForward.Text = "Forward";
      this.btnForward.UseVisualStyleBackColor = true;
      this.btnForward.Click += new System.EventHandler(this.btnForward_Click);
      // 
      // btnBackward
      // 
      this.btnBackward.Location = new System.Drawing.Point(95, 44);
      this.btnBackward.Name = "btnBackward";
      this.btnBackward.Size = new System.Drawing.Size(75, 23);
      this.btnBackward.TabIndex = 2;
      this.btnBackward.Text = "Backward";
      this.btnBackward.UseVisualStyleBackColor = true;
      this.btnBackward.Click += new System.EventHandler(this.btnBackward_Click);
      // 
      // btnStop
      // 
      this.btnStop.Location = new System.Drawing.Point(178, 44);
      this.btnStop.Name = "btnStop";
      this.btnStop.Size = new System.Drawing.Size(75, 23);
      this.btnStop.TabIndex = 3;
      this.btnStop.Text = "Stop";
      this.btnStop.UseVisualStyleBackColor = true;
      this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
      // 
      // btnClose
      // 
      this.btnClose.Location = new System.Drawing.Point(273, 44);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(75, 23);
      this.btnClose.TabIndex = 4;
      this.btnClose.Text = "Close";
      this.btnClose.UseVisualStyleBackColor = true;
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // AnimateFrm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(360, 340);
      this.Controls.Add(this.pgGrid);
      this.Controls.Add(this.pnlCmd);
      this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "AnimateFrm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Animation";
      this.pnlCmd.ResumeLayout(false);
      this.pnlCmd.PerformLayout();
      this.ResumeLayout(false);
    }
    #endregion

    private TorsaNor.Tools.ZenroNia.EngPropGrid pgGrid;
    private System.Windows.Forms.Panel pnlCmd;
    private System.Windows.Forms.Label lblStep;
    private System.Windows.Forms.Button btnForward;
    private System.Windows.Forms.Button btnBackward;
    private System.Windows.Forms.Button btnStop;
    private System.Windows.Forms.Button btnClose;
  }
}
