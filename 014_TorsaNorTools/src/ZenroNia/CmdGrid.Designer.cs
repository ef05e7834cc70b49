namespace TorsaNor.Tools.ZenroNia
{
    partial class CmdGrid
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.labelTitle = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.separatorSuppress = new System.Windows.Forms.ToolStripSeparator();
            this.separatorDelete = new System.Windows.Forms.ToolStripSeparator();
            this.separatorSetData = new System.Windows.Forms.ToolStripSeparator();
            this.tscbColumn = new System.Windows.Forms.ToolStripComboBox();
            this.tstxtData = new System.Windows.Forms.ToolStripTextBox();
            this.dgvMain = new TorsaNor.Tools.ZenroNia.CmdGridDgv();
            this.tsbAddNew = new System.Windows.Forms.ToolStripButton();
            this.tsbAddCopy = new System.Windows.Forms.ToolStripButton();
            this.tsbSuppressRow = new System.Windows.Forms.ToolStripButton();
            this.tsbSortRows = new System.Windows.Forms.ToolStripButton();
            this.tsbDeleteRow = new System.Windows.Forms.ToolStripButton();
            this.tsbGetFromClipboard = new System.Windows.Forms.ToolStripButton();
            this.tsbCopyToClipboard = new System.Windows.Forms.ToolStripButton();
            this.tsbSetData = new System.Windows.Forms.ToolStripButton();
            this.tsMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMain)).BeginInit();
            this.SuspendLayout();
            // 
            // tsMain
            // 
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labelTitle,
            this.toolStripSeparator1,
            this.tsbAddNew,
            this.tsbAddCopy,
            this.separatorSuppress,
            this.tsbSuppressRow,
            this.tsbSortRows,
            this.separatorDelete,
            this.tsbDeleteRow,
            this.tsbGetFromClipboard,
            this.tsbCopyToClipboard,
            this.separatorSetData,
            this.tscbColumn,
            this.tstxtData,
            this.tsbSetData});
            this.tsMain.Location = new System.Drawing.Point(0, 0);
            this.tsMain.Name = "tsMain";
            this.tsMain.Size = new System.Drawing.Size(614, 25);
            this.tsMain.TabIndex = 0;
            this.tsMain.Text = "toolStripMain";
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(32, 22);
            this.labelTitle.Text = "Title";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // separatorSuppress
            // 
            this.separatorSuppress.Name = "separatorSuppress";
            this.separatorSuppress.Size = new System.Drawing.Size(6, 25);
            // 
            // separatorDelete
            // 
            this.separatorDelete.Name = "separatorDelete";
            this.separatorDelete.Size = new System.Drawing.Size(6, 25);
            // 
            // separatorSetData
            // 
            this.separatorSetData.Name = "separatorSetData";
            this.separatorSetData.Size = new System.Drawing.Size(6, 25);
            // 
            // tscbColumn
            // 
            this.tscbColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscbColumn.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.tscbColumn.Margin = new System.Windows.Forms.Padding(8, 0, 1, 0);
            this.tscbColumn.Name = "tscbColumn";
            this.tscbColumn.Size = new System.Drawing.Size(100, 25);
            this.tscbColumn.ToolTipText = "Select column";
            // 
            // tstxtData
            // 
            this.tstxtData.MaxLength = 64;
            this.tstxtData.Name = "tstxtData";
            this.tstxtData.Size = new System.Drawing.Size(100, 25);
            this.tstxtData.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tstxtData.ToolTipText = "Enter data value";
            // 
            // dgvMain
            // 
            this.dgvMain.AllowSorting = false;
            this.dgvMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMain.Location = new System.Drawing.Point(0, 25);
            this.dgvMain.Name = "dgvMain";
            this.dgvMain.Size = new System.Drawing.Size(614, 191);
            this.dgvMain.TabIndex = 1;
            // 
            // tsbAddNew
            // 
            this.tsbAddNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAddNew.Image = global::TorsaNor.Tools.Properties.Resources.RowAddNew;
            this.tsbAddNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddNew.Name = "tsbAddNew";
            this.tsbAddNew.Padding = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.tsbAddNew.Size = new System.Drawing.Size(36, 22);
            this.tsbAddNew.Text = "Add new item";
            this.tsbAddNew.Click += new System.EventHandler(this.tsbAddNewRow_Click);
            // 
            // tsbAddCopy
            // 
            this.tsbAddCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAddCopy.Image = global::TorsaNor.Tools.Properties.Resources.RowAddCopy;
            this.tsbAddCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddCopy.Name = "tsbAddCopy";
            this.tsbAddCopy.Padding = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.tsbAddCopy.Size = new System.Drawing.Size(36, 22);
            this.tsbAddCopy.Text = "Add copies of selected items";
            this.tsbAddCopy.Click += new System.EventHandler(this.tsbAddRowCopy_Click);
            // 
            // tsbSuppressRow
            // 
            this.tsbSuppressRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSuppressRow.Image = global::TorsaNor.Tools.Properties.Resources.RowSuppress;
            this.tsbSuppressRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSuppressRow.Name = "tsbSuppressRow";
            this.tsbSuppressRow.Padding = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.tsbSuppressRow.Size = new System.Drawing.Size(36, 22);
            this.tsbSuppressRow.Text = "Suppress selected items toggle";
            this.tsbSuppressRow.Click += new System.EventHandler(this.tsbSuppressRow_Click);
            // 
            // tsbSortRows
            // 
            this.tsbSortRows.CheckOnClick = true;
            this.tsbSortRows.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSortRows.Image = global::TorsaNor.Tools.Properties.Resources.RowSort;
            this.tsbSortRows.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSortRows.Name = "tsbSortRows";
            this.tsbSortRows.Padding = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.tsbSortRows.Size = new System.Drawing.Size(36, 22);
            this.tsbSortRows.Text = "Sort items toggle";
            this.tsbSortRows.Click += new System.EventHandler(this.tsbSortRows_Click);
            // 
            // tsbDeleteRow
            // 
            this.tsbDeleteRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDeleteRow.Image = global::TorsaNor.Tools.Properties.Resources.RowDelete;
            this.tsbDeleteRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDeleteRow.Name = "tsbDeleteRow";
            this.tsbDeleteRow.Padding = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.tsbDeleteRow.Size = new System.Drawing.Size(36, 22);
            this.tsbDeleteRow.Text = "Delete selected items";
            this.tsbDeleteRow.Click += new System.EventHandler(this.tsbDeleteRow_Click);
            // 
            // tsbGetFromClipboard
            // 
            this.tsbGetFromClipboard.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbGetFromClipboard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbGetFromClipboard.Image = global::TorsaNor.Tools.Properties.Resources.RowFromClipboard;
            this.tsbGetFromClipboard.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbGetFromClipboard.Name = "tsbGetFromClipboard";
            this.tsbGetFromClipboard.Padding = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.tsbGetFromClipboard.Size = new System.Drawing.Size(36, 22);
            this.tsbGetFromClipboard.Text = "Paste from clipboard as new items";
            this.tsbGetFromClipboard.Click += new System.EventHandler(this.tsbGetFromClipboard_Click);
            // 
            // tsbCopyToClipboard
            // 
            this.tsbCopyToClipboard.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbCopyToClipboard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCopyToClipboard.Image = global::TorsaNor.Tools.Properties.Resources.RowToClipboard;
            this.tsbCopyToClipboard.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCopyToClipboard.Name = "tsbCopyToClipboard";
            this.tsbCopyToClipboard.Padding = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.tsbCopyToClipboard.Size = new System.Drawing.Size(36, 22);
            this.tsbCopyToClipboard.Text = "Copy all items to clipboard";
            this.tsbCopyToClipboard.Click += new System.EventHandler(this.tsbCopyToClipboard_Click);
            // 
            // tsbSetData
            // 
            this.tsbSetData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSetData.Image = global::TorsaNor.Tools.Properties.Resources.RowSetData;
            this.tsbSetData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSetData.Name = "tsbSetData";
            this.tsbSetData.Padding = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.tsbSetData.Size = new System.Drawing.Size(36, 22);
            this.tsbSetData.Text = "Set data in selected items";
            this.tsbSetData.Click += new System.EventHandler(this.tsbSetData_Click);
            // 
            // CmdGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.dgvMain);
            this.Controls.Add(this.tsMain);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Name = "CmdGrid";
            this.Size = new System.Drawing.Size(614, 216);
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMain)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip tsMain;
        private System.Windows.Forms.ToolStripLabel labelTitle;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbAddNew;
        private System.Windows.Forms.ToolStripButton tsbAddCopy;
        private System.Windows.Forms.ToolStripSeparator separatorDelete;
        private System.Windows.Forms.ToolStripButton tsbDeleteRow;
        private CmdGridDgv dgvMain;
        private System.Windows.Forms.ToolStripButton tsbCopyToClipboard;
        private System.Windows.Forms.ToolStripSeparator separatorSuppress;
        private System.Windows.Forms.ToolStripButton tsbSuppressRow;
        private System.Windows.Forms.ToolStripButton tsbGetFromClipboard;
        private System.Windows.Forms.ToolStripSeparator separatorSetData;
        private System.Windows.Forms.ToolStripComboBox tscbColumn;
        private System.Windows.Forms.ToolStripTextBox tstxtData;
        private System.Windows.Forms.ToolStripButton tsbSetData;
        private System.Windows.Forms.ToolStripButton tsbSortRows;
    }
}
