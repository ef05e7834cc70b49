using System.Drawing;
using System.Windows.Forms;

using TorsaNor.Tools.ZenroNia;

namespace TorsaNor.Tools
{
    public partial class FeaLCaseFrm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FeaLCaseFrm));
            this.statusStripMain = new System.Windows.Forms.StatusStrip();
            this.labelSign = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlWork = new System.Windows.Forms.Panel();
            this.cmg = new TorsaNor.Tools.ZenroNia.CmdGrid();
            this.labAnaTyp = new System.Windows.Forms.Label();
            this.cbcAnaTyp = new TorsaNor.Tools.ZenroNia.ComboBoxList();
            this.dgvImpLc = new TorsaNor.Tools.ZenroNia.DataGridViewEng();
            this.pnlCmd = new System.Windows.Forms.Panel();
            this.chbShowSupp = new TorsaNor.Tools.ZenroNia.CheckBoxEng();
            this.chbShowLoads = new TorsaNor.Tools.ZenroNia.CheckBoxEng();
            this.statusStripMain.SuspendLayout();
            this.pnlWork.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvImpLc)).BeginInit();
            this.pnlCmd.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStripMain
            // 
            this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labelSign,
            this.labelMessage});
            this.statusStripMain.Location = new System.Drawing.Point(0, 489);
            this.statusStripMain.Name = "statusStripMain";
            this.statusStripMain.Size = new System.Drawing.Size(784, 22);
            this.statusStripMain.TabIndex = 9;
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
            this.btnOK.Location = new System.Drawing.Point(689, 13);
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
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(20, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(155, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Original imported load cases";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.Location = new System.Drawing.Point(590, 13);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlWork
            // 
            this.pnlWork.Controls.Add(this.chbShowLoads);
            this.pnlWork.Controls.Add(this.chbShowSupp);
            this.pnlWork.Controls.Add(this.cmg);
            this.pnlWork.Controls.Add(this.labAnaTyp);
            this.pnlWork.Controls.Add(this.cbcAnaTyp);
            this.pnlWork.Controls.Add(this.label1);
            this.pnlWork.Controls.Add(this.dgvImpLc);
            this.pnlWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWork.Location = new System.Drawing.Point(0, 0);
            this.pnlWork.Name = "pnlWork";
            this.pnlWork.Size = new System.Drawing.Size(784, 441);
            this.pnlWork.TabIndex = 1;
            // 
            // cmg
            // 
            this.cmg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmg.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmg.Location = new System.Drawing.Point(20, 199);
            this.cmg.Name = "cmg";
            this.cmg.Size = new System.Drawing.Size(744, 216);
            this.cmg.TabIndex = 17;
            this.cmg.TitleText = "Optimization load cases";
            // 
            // labAnaTyp
            // 
            this.labAnaTyp.AutoSize = true;
            this.labAnaTyp.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labAnaTyp.Location = new System.Drawing.Point(20, 154);
            this.labAnaTyp.Name = "labAnaTyp";
            this.labAnaTyp.Size = new System.Drawing.Size(106, 13);
            this.labAnaTyp.TabIndex = 16;
            this.labAnaTyp.Text = "Set FE analysis type";
            // 
            // cbcAnaTyp
            // 
            this.cbcAnaTyp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.cbcAnaTyp.DescriptionText = "Defines the FEA type for this load case: either static loading stress analysis or" +
    " modal eigenfrequency analysis.";
            this.cbcAnaTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbcAnaTyp.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cbcAnaTyp.ForeColor = System.Drawing.Color.Navy;
            this.cbcAnaTyp.FormattingEnabled = true;
            this.cbcAnaTyp.Location = new System.Drawing.Point(20, 170);
            this.cbcAnaTyp.Name = "cbcAnaTyp";
            this.cbcAnaTyp.Size = new System.Drawing.Size(140, 23);
            this.cbcAnaTyp.TabIndex = 6;
            // 
            // dgvImpLc
            // 
            this.dgvImpLc.AllowSorting = false;
            this.dgvImpLc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvImpLc.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvImpLc.IsInEditMode = false;
            this.dgvImpLc.Location = new System.Drawing.Point(194, 20);
            this.dgvImpLc.Name = "dgvImpLc";
            this.dgvImpLc.Size = new System.Drawing.Size(572, 147);
            this.dgvImpLc.TabIndex = 10;
            this.dgvImpLc.TabStop = false;
            // 
            // pnlCmd
            // 
            this.pnlCmd.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlCmd.Controls.Add(this.btnOK);
            this.pnlCmd.Controls.Add(this.btnCancel);
            this.pnlCmd.Controls.Add(this.btnHelp);
            this.pnlCmd.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCmd.Location = new System.Drawing.Point(0, 441);
            this.pnlCmd.Name = "pnlCmd";
            this.pnlCmd.Size = new System.Drawing.Size(784, 48);
            this.pnlCmd.TabIndex = 0;
            // 
            // chbShowSupp
            // 
            this.chbShowSupp.AutoSize = true;
            this.chbShowSupp.Checked = true;
            this.chbShowSupp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbShowSupp.DescriptionText = "";
            this.chbShowSupp.Location = new System.Drawing.Point(23, 47);
            this.chbShowSupp.Name = "chbShowSupp";
            this.chbShowSupp.Size = new System.Drawing.Size(154, 17);
            this.chbShowSupp.TabIndex = 18;
            this.chbShowSupp.Text = "Show supported regions";
            this.chbShowSupp.UseVisualStyleBackColor = true;
            // 
            // chbShowLoads
            // 
            this.chbShowLoads.AutoSize = true;
            this.chbShowLoads.Checked = true;
            this.chbShowLoads.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbShowLoads.DescriptionText = "";
            this.chbShowLoads.Location = new System.Drawing.Point(23, 70);
            this.chbShowLoads.Name = "chbShowLoads";
            this.chbShowLoads.Size = new System.Drawing.Size(136, 17);
            this.chbShowLoads.TabIndex = 19;
            this.chbShowLoads.Text = "Show loaded regions";
            this.chbShowLoads.UseVisualStyleBackColor = true;
            // 
            // FeaLCaseFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(784, 511);
            this.Controls.Add(this.pnlWork);
            this.Controls.Add(this.pnlCmd);
            this.Controls.Add(this.statusStripMain);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(600, 480);
            this.Name = "FeaLCaseFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Load cases";
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            this.pnlWork.ResumeLayout(false);
            this.pnlWork.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvImpLc)).EndInit();
            this.pnlCmd.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private StatusStrip statusStripMain;
        private ToolStripStatusLabel labelSign;
        private ToolStripStatusLabel labelMessage;
        private Button btnOK;
        private Button btnHelp;
        private Label label1;
        private DataGridViewEng dgvImpLc;
        private Button btnCancel;
        private Panel pnlWork;
        private Label labAnaTyp;
        private ComboBoxList cbcAnaTyp;
        private Panel pnlCmd;
        private CmdGrid cmg;
        private CheckBoxEng chbShowLoads;
        private CheckBoxEng chbShowSupp;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">A boolean flag indicating whether it is called from Dispose method.</param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so this null check is what lets
            // Dispose run without throwing.
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void LocalizeComponentEn()
        {
            labelSign.Text = "Sign";
            labelMessage.Text = "Message";
            btnOK.Text = "OK";
            btnHelp.Text = "Help";
            label1.Text = "Imported load cases";
            btnCancel.Text = "Cancel";
            cmg.TitleText = "Optimization load cases";
            labAnaTyp.Text = "FE analysis type";
            cbcAnaTyp.DescriptionText = "Defines the FEA type for this load case: either static loading stress analysis or" +
    " modal eigenfrequency analysis.";
            this.Text = "Load cases";
        }

        /// <summary>
        /// This runs when UiLocalizationIndex is 1. cbcAnaTyp.DescriptionText and both check box
        /// captions are not set here, so they keep the designer's English text.
        /// </summary>
        private void LocalizeComponentJp()
        {
            labelSign.Text = "符号";
            labelMessage.Text = "メッセージ";
            btnOK.Text = "OK";
            btnHelp.Text = "ヘルプ";
            label1.Text = "インポートされた荷重ケース";
            btnCancel.Text = "キャンセル";
            cmg.TitleText = "荷重ケースの最適化";
            labAnaTyp.Text = "解析タイプ";
            this.Text = "荷重ケース";
        }
    }
}
