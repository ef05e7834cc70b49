using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TorsaNor.Ds;
using TorsaNor.Tools.ZenroNia;
using TorsaNor.Tools.Properties;

namespace TorsaNor.Tools
{
    partial class OptTConFrm
    {
        private IContainer components;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel labelSign;
        private ToolStripStatusLabel labelMessage;
        private Button btnOK;
        private Button btnHelp;
        private ComboBoxList cbcType;
        private Label labCType;
        private Panel pnlWork;
        private Button btnCancel;
        private Button btnData;
        private Panel pnlCmd;
        private CheckBoxEng chbEnforceTCs;
        private Label label2;
        private EngSpinFlt spIntensity;
        private CmdGrid cmg;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptTConFrm));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.labelSign = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.labCType = new System.Windows.Forms.Label();
            this.pnlWork = new System.Windows.Forms.Panel();
            this.cmg = new TorsaNor.Tools.ZenroNia.CmdGrid();
            this.spIntensity = new TorsaNor.Tools.ZenroNia.EngSpinFlt();
            this.label2 = new System.Windows.Forms.Label();
            this.chbEnforceTCs = new TorsaNor.Tools.ZenroNia.CheckBoxEng();
            this.cbcType = new TorsaNor.Tools.ZenroNia.ComboBoxList();
            this.btnData = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlCmd = new System.Windows.Forms.Panel();
            this.statusStrip1.SuspendLayout();
            this.pnlWork.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spIntensity)).BeginInit();
            this.pnlCmd.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labelSign,
            this.labelMessage});
            this.statusStrip1.Location = new System.Drawing.Point(0, 339);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(684, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStripMain";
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
            this.btnOK.Location = new System.Drawing.Point(589, 13);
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
            // labCType
            // 
            this.labCType.AutoSize = true;
            this.labCType.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labCType.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labCType.Location = new System.Drawing.Point(17, 20);
            this.labCType.Name = "labCType";
            this.labCType.Size = new System.Drawing.Size(86, 13);
            this.labCType.TabIndex = 2;
            this.labCType.Text = "Constraint type";
            // 
            // pnlWork
            // 
            this.pnlWork.Controls.Add(this.cmg);
            this.pnlWork.Controls.Add(this.spIntensity);
            this.pnlWork.Controls.Add(this.label2);
            this.pnlWork.Controls.Add(this.chbEnforceTCs);
            this.pnlWork.Controls.Add(this.cbcType);
            this.pnlWork.Controls.Add(this.btnData);
            this.pnlWork.Controls.Add(this.labCType);
            this.pnlWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWork.Location = new System.Drawing.Point(0, 0);
            this.pnlWork.Name = "pnlWork";
            this.pnlWork.Size = new System.Drawing.Size(684, 291);
            this.pnlWork.TabIndex = 1;
            // 
            // cmg
            // 
            this.cmg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmg.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmg.Location = new System.Drawing.Point(195, 20);
            this.cmg.Name = "cmg";
            this.cmg.Size = new System.Drawing.Size(469, 249);
            this.cmg.TabIndex = 15;
            this.cmg.TitleText = "Technological constraints";
            // 
            // spIntensity
            // 
            this.spIntensity.DecimalPlaces = 2;
            this.spIntensity.DescriptionText = "Intensity of technological constraints enforcement.";
            this.spIntensity.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.spIntensity.Location = new System.Drawing.Point(95, 146);
            this.spIntensity.Maximum = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.spIntensity.Minimum = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.spIntensity.Name = "spIntensity";
            this.spIntensity.Size = new System.Drawing.Size(75, 22);
            this.spIntensity.TabIndex = 7;
            this.spIntensity.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.spIntensity.ValueFlt = 0F;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.Location = new System.Drawing.Point(17, 148);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 13);
            this.label2.TabIndex = 14;
            this.label2.Text = "Intensity";
            // 
            // chbEnforceTCs
            // 
            this.chbEnforceTCs.AutoSize = true;
            this.chbEnforceTCs.DescriptionText = "Check to enforce TCs on lower topology parameters limits.";
            this.chbEnforceTCs.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.chbEnforceTCs.Location = new System.Drawing.Point(20, 123);
            this.chbEnforceTCs.Name = "chbEnforceTCs";
            this.chbEnforceTCs.Size = new System.Drawing.Size(151, 17);
            this.chbEnforceTCs.TabIndex = 6;
            this.chbEnforceTCs.Text = "Enforce on design limits";
            this.chbEnforceTCs.UseVisualStyleBackColor = true;
            // 
            // cbcType
            // 
            this.cbcType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.cbcType.DescriptionText = "This parameter defines the type of the technological constraint.";
            this.cbcType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbcType.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cbcType.ForeColor = System.Drawing.Color.Navy;
            this.cbcType.FormattingEnabled = true;
            this.cbcType.Location = new System.Drawing.Point(20, 36);
            this.cbcType.Name = "cbcType";
            this.cbcType.Size = new System.Drawing.Size(150, 23);
            this.cbcType.TabIndex = 3;
            // 
            // btnData
            // 
            this.btnData.Location = new System.Drawing.Point(20, 65);
            this.btnData.Name = "btnData";
            this.btnData.Size = new System.Drawing.Size(150, 23);
            this.btnData.TabIndex = 4;
            this.btnData.Text = "Constraint data ...";
            this.btnData.UseVisualStyleBackColor = true;
            this.btnData.Click += new System.EventHandler(this.btnData_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.Location = new System.Drawing.Point(499, 13);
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
            this.pnlCmd.Location = new System.Drawing.Point(0, 291);
            this.pnlCmd.Name = "pnlCmd";
            this.pnlCmd.Size = new System.Drawing.Size(684, 48);
            this.pnlCmd.TabIndex = 0;
            // 
            // OptTConFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(684, 361);
            this.Controls.Add(this.pnlWork);
            this.Controls.Add(this.pnlCmd);
            this.Controls.Add(this.statusStrip1);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(700, 400);
            this.Name = "OptTConFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Technological constraints";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.pnlWork.ResumeLayout(false);
            this.pnlWork.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spIntensity)).EndInit();
            this.pnlCmd.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        // Making sure that the UI is properly localised when its constructors
        // are called :
        private void LocalizeComponentEn()
        {
            this.labelSign.Text = "Sign";
            this.labelMessage.Text = "Message";
            this.btnOK.Text = "OK";
            this.btnHelp.Text = "Help";
            this.labCType.Text = "Constraint type";

            this.cmg.TitleText = "Technological constraints";
            this.label2.Text = "Intensity";
            this.chbEnforceTCs.Text = "Enforce on design limits";
            this.btnData.Text = "Constraint data ...";
            this.btnCancel.Text = "Cancel";

            this.Text = "Technological constraints";
        }
        private void LocalizeComponentJp()
        {
            this.labelSign.Text = "符号";
            this.labelMessage.Text = "メッセージ";
            this.btnOK.Text = "OK";
            this.btnHelp.Text = "ヘルプ";
            this.labCType.Text = "制約タイプ";

            this.cmg.TitleText = "技術的制約";
            this.label2.Text = "強度";
            this.chbEnforceTCs.Text = "設計限度に適用";
            this.btnData.Text = "制約データ...";
            this.btnCancel.Text = "キャンセル";

            this.Text = "技術的制約";
        }
    }
}
