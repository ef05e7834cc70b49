namespace RalnoVio.Frm
{
  partial class LicenseFrm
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
      this.txtAnswer = new System.Windows.Forms.TextBox();
      this.pnlCmd = new System.Windows.Forms.Panel();
      this.btnActivate = new System.Windows.Forms.Button();
      this.btnSave = new System.Windows.Forms.Button();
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
      // txtAnswer
      // 
      this.txtAnswer.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.txtAnswer.Multiline = true;
      this.txtAnswer.Name = "txtAnswer";
      this.txtAnswer.ReadOnly = true;
      this.txtAnswer.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.txtAnswer.Size = new System.Drawing.Size(400, 80);
      this.txtAnswer.TabIndex = 1;
      this.txtAnswer.TabStop = false;
      // 
      // pnlCmd
      // 
      this.pnlCmd.Controls.Add(this.btnActivate);
      this.pnlCmd.Controls.Add(this.btnSave);
      this.pnlCmd.Controls.Add(this.btnClose);
      this.pnlCmd.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlCmd.Name = "pnlCmd";
      this.pnlCmd.Size = new System.Drawing.Size(400, 48);
      this.pnlCmd.TabIndex = 2;
      // 
      // btnActivate
      // 
      this.btnActivate.Location = new System.Drawing.Point(12, 13);
      this.btnActivate.Name = "btnActivate";
      this.btnActivate.Size = new System.Drawing.Size(110, 23);
      this.btnActivate.TabIndex = 0;
      this.btnActivate.Text = "Request license";
      this.btnActivate.UseVisualStyleBackColor = true;
      this.btnActivate.Click += new System.EventHandler(this.btnActivate_Click);
      // 
      // btnSave
      // 
      this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.btnSave.Location = new System.Drawing.Point(218, 13);
      this.btnSave.Name = "btnSave";
      this.btnSave.Size = new System.Drawing.Size(75, 23);
      this.btnSave.TabIndex = 1;
      this.btnSave.Text = "Save";
      this.btnSave.UseVisualStyleBackColor = true;
      this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
      // 
      // btnClose
      // 
      this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.btnClose.Location = new System.Drawing.Point(306, 13);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(75, 23);
      this.btnClose.TabIndex = 2;
      this.btnClose.Text = "Close";
      this.btnClose.UseVisualStyleBackColor = true;
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // LicenseFrm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(400, 300);
      this.Controls.Add(this.pgGrid);
      this.Controls.Add(this.txtAnswer);
      this.Controls.Add(this.pnlCmd);
      this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "LicenseFrm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "License";
      this.pnlCmd.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion

    private TorsaNor.Tools.ZenroNia.EngPropGrid pgGrid;
    private System.Windows.Forms.TextBox txtAnswer;
    private System.Windows.Forms.Panel pnlCmd;
    private System.Windows.Forms.Button btnActivate;
    private System.Windows.Forms.Button btnSave;
    private System.Windows.Forms.Button btnClose;
  }
}
