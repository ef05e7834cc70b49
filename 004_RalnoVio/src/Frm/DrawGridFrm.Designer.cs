namespace RalnoVio.Frm
{
  partial class DrawGridFrm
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
      this.btnApply = new System.Windows.Forms.Button();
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
      this.pnlCmd.Controls.Add(this.btnApply);
      this.pnlCmd.Controls.Add(this.btnClose);
      this.pnlCmd.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlCmd.Name = "pnlCmd";
      this.pnlCmd.Size = new System.Drawing.Size(300, 48);
      this.pnlCmd.TabIndex = 1;
      // 
      // btnApply
      // 
      this.btnApply.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.btnApply.Location = new System.Drawing.Point(118, 13);
      this.btnApply.Name = "btnApply";
      this.btnApply.Size = new System.Drawing.Size(75, 23);
      this.btnApply.TabIndex = 0;
      this.btnApply.Text = "Apply";
      this.btnApply.UseVisualStyleBackColor = true;
      this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
      // 
      // btnClose
      // 
      this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.btnClose.Location = new System.Drawing.Point(206, 13);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(75, 23);
      this.btnClose.TabIndex = 1;
      this.btnClose.Text = "Close";
      this.btnClose.UseVisualStyleBackColor = true;
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // DrawGridFrm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(300, 280);
      this.Controls.Add(this.pgGrid);
      this.Controls.Add(this.pnlCmd);
      this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "DrawGridFrm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Grid";
      this.pnlCmd.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion

    private TorsaNor.Tools.ZenroNia.EngPropGrid pgGrid;
    private System.Windows.Forms.Panel pnlCmd;
    private System.Windows.Forms.Button btnApply;
    private System.Windows.Forms.Button btnClose;
  }
}
