namespace RalnoVio.Frm
{
  partial class MachineFrm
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
      this.lvInfo = new System.Windows.Forms.ListView();
      this.colItem = new System.Windows.Forms.ColumnHeader();
      this.colValue = new System.Windows.Forms.ColumnHeader();
      this.pnlCmd = new System.Windows.Forms.Panel();
      this.btnClose = new System.Windows.Forms.Button();
      this.pnlCmd.SuspendLayout();
      this.SuspendLayout();
      // 
      // lvInfo
      // 
      this.lvInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colItem, this.colValue });
      this.lvInfo.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lvInfo.FullRowSelect = true;
      this.lvInfo.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.lvInfo.Name = "lvInfo";
      this.lvInfo.TabIndex = 0;
      this.lvInfo.View = System.Windows.Forms.View.Details;
      // 
      // colItem
      // 
      this.colItem.Text = "Item";
      this.colItem.Width = 190;
      // 
      // colValue
      // 
      this.colValue.Text = "Value";
      this.colValue.Width = 300;
      // 
      // pnlCmd
      // 
      this.pnlCmd.Controls.Add(this.btnClose);
      this.pnlCmd.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlCmd.Name = "pnlCmd";
      this.pnlCmd.Size = new System.Drawing.Size(520, 48);
      this.pnlCmd.TabIndex = 1;
      // 
      // btnClose
      // 
      this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnClose.Location = new System.Drawing.Point(426, 13);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(75, 23);
      this.btnClose.TabIndex = 0;
      this.btnClose.Text = "Close";
      this.btnClose.UseVisualStyleBackColor = true;
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // MachineFrm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.CancelButton = this.btnClose;
      this.ClientSize = new System.Drawing.Size(520, 300);
      this.Controls.Add(this.lvInfo);
      this.Controls.Add(this.pnlCmd);
      this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "MachineFrm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Machine";
      this.pnlCmd.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion

    private System.Windows.Forms.ListView lvInfo;
    private System.Windows.Forms.ColumnHeader colItem;
    private System.Windows.Forms.ColumnHeader colValue;
    private System.Windows.Forms.Panel pnlCmd;
    private System.Windows.Forms.Button btnClose;
  }
}
