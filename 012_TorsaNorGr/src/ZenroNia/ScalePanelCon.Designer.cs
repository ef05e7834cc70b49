namespace TorsaNor.Gr.ZenroNia
{
    partial class ScalePanelCon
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

        private void InitializeComponent()
        {
            this.pnlScale = new System.Windows.Forms.Panel();
            this.chbCustomScale = new System.Windows.Forms.CheckBox();
            this.labC910 = new System.Windows.Forms.Label();
            this.labC89 = new System.Windows.Forms.Label();
            this.labC78 = new System.Windows.Forms.Label();
            this.labC56 = new System.Windows.Forms.Label();
            this.labC67 = new System.Windows.Forms.Label();
            this.labC45 = new System.Windows.Forms.Label();
            this.labC34 = new System.Windows.Forms.Label();
            this.labelMax = new System.Windows.Forms.Label();
            this.labMinScale = new System.Windows.Forms.Label();
            this.labMaxScale = new System.Windows.Forms.Label();
            this.labelMin = new System.Windows.Forms.Label();
            this.labC12 = new System.Windows.Forms.Label();
            this.labC23 = new System.Windows.Forms.Label();
            this.cbMode = new System.Windows.Forms.ComboBox();
            this.pnlC0 = new System.Windows.Forms.Panel();
            this.pnlC1 = new System.Windows.Forms.Panel();
            this.pnlC2 = new System.Windows.Forms.Panel();
            this.pnlC3 = new System.Windows.Forms.Panel();
            this.pnlC4 = new System.Windows.Forms.Panel();
            this.pnlC5 = new System.Windows.Forms.Panel();
            this.pnlC6 = new System.Windows.Forms.Panel();
            this.pnlC7 = new System.Windows.Forms.Panel();
            this.pnlC8 = new System.Windows.Forms.Panel();
            this.pnlC9 = new System.Windows.Forms.Panel();
            this.pnlC10 = new System.Windows.Forms.Panel();
            this.pnlC11 = new System.Windows.Forms.Panel();
            this.labAbove = new System.Windows.Forms.Label();
            this.labBelow = new System.Windows.Forms.Label();
            this.numMin = new EngNumBoxFlt();
            this.numMax = new EngNumBoxFlt();
            this.pnlScale.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlScale
            // 
            this.pnlScale.BackColor = System.Drawing.SystemColors.Control;
            this.pnlScale.Controls.Add(this.numMin);
            this.pnlScale.Controls.Add(this.numMax);
            this.pnlScale.Controls.Add(this.chbCustomScale);
            this.pnlScale.Controls.Add(this.labC910);
            this.pnlScale.Controls.Add(this.labC89);
            this.pnlScale.Controls.Add(this.labC78);
            this.pnlScale.Controls.Add(this.labC56);
            this.pnlScale.Controls.Add(this.labC67);
            this.pnlScale.Controls.Add(this.labC45);
            this.pnlScale.Controls.Add(this.labC34);
            this.pnlScale.Controls.Add(this.labelMax);
            this.pnlScale.Controls.Add(this.labMinScale);
            this.pnlScale.Controls.Add(this.labMaxScale);
            this.pnlScale.Controls.Add(this.labelMin);
            this.pnlScale.Controls.Add(this.labC12);
            this.pnlScale.Controls.Add(this.labC23);
            this.pnlScale.Controls.Add(this.cbMode);
            this.pnlScale.Controls.Add(this.pnlC0);
            this.pnlScale.Controls.Add(this.pnlC1);
            this.pnlScale.Controls.Add(this.pnlC2);
            this.pnlScale.Controls.Add(this.pnlC3);
            this.pnlScale.Controls.Add(this.pnlC4);
            this.pnlScale.Controls.Add(this.pnlC5);
            this.pnlScale.Controls.Add(this.pnlC6);
            this.pnlScale.Controls.Add(this.pnlC7);
            this.pnlScale.Controls.Add(this.pnlC8);
            this.pnlScale.Controls.Add(this.pnlC9);
            this.pnlScale.Controls.Add(this.pnlC10);
            this.pnlScale.Controls.Add(this.pnlC11);
            this.pnlScale.Controls.Add(this.labAbove);
            this.pnlScale.Controls.Add(this.labBelow);
            this.pnlScale.ForeColor = System.Drawing.Color.Black;
            this.pnlScale.Location = new System.Drawing.Point(2, 2);
            this.pnlScale.Margin = new System.Windows.Forms.Padding(0);
            this.pnlScale.Name = "pnlScale";
            this.pnlScale.Size = new System.Drawing.Size(142, 316);
            this.pnlScale.TabIndex = 4;
            // 
            // chbCustomScale
            // 
            this.chbCustomScale.AutoSize = true;
            this.chbCustomScale.ForeColor = System.Drawing.Color.Black;
            this.chbCustomScale.Location = new System.Drawing.Point(12, 227);
            this.chbCustomScale.Name = "chbCustomScale";
            this.chbCustomScale.Size = new System.Drawing.Size(93, 17);
            this.chbCustomScale.TabIndex = 6;
            this.chbCustomScale.Text = "Custom scale";
            this.chbCustomScale.UseVisualStyleBackColor = true;
            // 
            // labC910
            // 
            this.labC910.AutoSize = true;
            this.labC910.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(100)))), ((int)(((byte)(150)))));
            this.labC910.Location = new System.Drawing.Point(48, 46);
            this.labC910.Name = "labC910";
            this.labC910.Size = new System.Drawing.Size(54, 13);
            this.labC910.TabIndex = 4;
            this.labC910.Text = "0.00e+00";
            // 
            // labC89
            // 
            this.labC89.AutoSize = true;
            this.labC89.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(100)))), ((int)(((byte)(150)))));
            this.labC89.Location = new System.Drawing.Point(48, 61);
            this.labC89.Name = "labC89";
            this.labC89.Size = new System.Drawing.Size(54, 13);
            this.labC89.TabIndex = 4;
            this.labC89.Text = "0.00e+00";
            // 
            // labC78
            // 
            this.labC78.AutoSize = true;
            this.labC78.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(100)))), ((int)(((byte)(150)))));
            this.labC78.Location = new System.Drawing.Point(48, 77);
            this.labC78.Name = "labC78";
            this.labC78.Size = new System.Drawing.Size(54, 13);
            this.labC78.TabIndex = 4;
            this.labC78.Text = "0.00e+00";
            // 
            // labC56
            // 
            this.labC56.AutoSize = true;
            this.labC56.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(100)))), ((int)(((byte)(150)))));
            this.labC56.Location = new System.Drawing.Point(48, 109);
            this.labC56.Name = "labC56";
            this.labC56.Size = new System.Drawing.Size(54, 13);
            this.labC56.TabIndex = 4;
            this.labC56.Text = "0.00e+00";
            // 
            // labC67
            // 
            this.labC67.AutoSize = true;
            this.labC67.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(100)))), ((int)(((byte)(150)))));
            this.labC67.Location = new System.Drawing.Point(48, 93);
            this.labC67.Name = "labC67";
            this.labC67.Size = new System.Drawing.Size(54, 13);
            this.labC67.TabIndex = 4;
            this.labC67.Text = "0.00e+00";
            // 
            // labC45
            // 
            this.labC45.AutoSize = true;
            this.labC45.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(100)))), ((int)(((byte)(150)))));
            this.labC45.Location = new System.Drawing.Point(48, 125);
            this.labC45.Name = "labC45";
            this.labC45.Size = new System.Drawing.Size(54, 13);
            this.labC45.TabIndex = 4;
            this.labC45.Text = "0.00e+00";
            // 
            // labC34
            // 
            this.labC34.AutoSize = true;
            this.labC34.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(100)))), ((int)(((byte)(150)))));
            this.labC34.Location = new System.Drawing.Point(48, 141);
            this.labC34.Name = "labC34";
            this.labC34.Size = new System.Drawing.Size(54, 13);
            this.labC34.TabIndex = 4;
            this.labC34.Text = "0.00e+00";
            // 
            // labelMax
            // 
            this.labelMax.AutoSize = true;
            this.labelMax.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(100)))), ((int)(((byte)(150)))));
            this.labelMax.Location = new System.Drawing.Point(9, 292);
            this.labelMax.Name = "labelMax";
            this.labelMax.Size = new System.Drawing.Size(30, 13);
            this.labelMax.TabIndex = 4;
            this.labelMax.Text = "Min:";
            // 
            // labMinScale
            // 
            this.labMinScale.AutoSize = true;
            this.labMinScale.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(100)))), ((int)(((byte)(150)))));
            this.labMinScale.Location = new System.Drawing.Point(68, 292);
            this.labMinScale.Name = "labMinScale";
            this.labMinScale.Size = new System.Drawing.Size(60, 13);
            this.labMinScale.TabIndex = 4;
            this.labMinScale.Text = "0.000e+00";
            // 
            // labMaxScale
            // 
            this.labMaxScale.AutoSize = true;
            this.labMaxScale.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(100)))), ((int)(((byte)(150)))));
            this.labMaxScale.Location = new System.Drawing.Point(68, 277);
            this.labMaxScale.Name = "labMaxScale";
            this.labMaxScale.Size = new System.Drawing.Size(60, 13);
            this.labMaxScale.TabIndex = 4;
            this.labMaxScale.Text = "0.000e+00";
            // 
            // labelMin
            // 
            this.labelMin.AutoSize = true;
            this.labelMin.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(100)))), ((int)(((byte)(150)))));
            this.labelMin.Location = new System.Drawing.Point(9, 277);
            this.labelMin.Name = "labelMin";
            this.labelMin.Size = new System.Drawing.Size(31, 13);
            this.labelMin.TabIndex = 4;
            this.labelMin.Text = "Max:";
            // 
            // labC12
            // 
            this.labC12.AutoSize = true;
            this.labC12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(100)))), ((int)(((byte)(150)))));
            this.labC12.Location = new System.Drawing.Point(48, 173);
            this.labC12.Name = "labC12";
            this.labC12.Size = new System.Drawing.Size(54, 13);
            this.labC12.TabIndex = 4;
            this.labC12.Text = "0.00e+00";
            // 
            // labC23
            // 
            this.labC23.AutoSize = true;
            this.labC23.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(100)))), ((int)(((byte)(150)))));
            this.labC23.Location = new System.Drawing.Point(48, 157);
            this.labC23.Name = "labC23";
            this.labC23.Size = new System.Drawing.Size(54, 13);
            this.labC23.TabIndex = 4;
            this.labC23.Text = "0.00e+00";
            // 
            // cbMode
            // 
            this.cbMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.cbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMode.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cbMode.ForeColor = System.Drawing.Color.Navy;
            this.cbMode.ItemHeight = 15;
            this.cbMode.Location = new System.Drawing.Point(12, 251);
            this.cbMode.Name = "cbMode";
            this.cbMode.Size = new System.Drawing.Size(116, 23);
            this.cbMode.TabIndex = 2;
            // 
            // pnlC0
            // 
            this.pnlC0.BackColor = System.Drawing.Color.Navy;
            this.pnlC0.Location = new System.Drawing.Point(12, 206);
            this.pnlC0.Name = "pnlC0";
            this.pnlC0.Size = new System.Drawing.Size(30, 15);
            this.pnlC0.TabIndex = 0;
            // 
            // pnlC1
            // 
            this.pnlC1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(64)))), ((int)(((byte)(255)))));
            this.pnlC1.Location = new System.Drawing.Point(12, 181);
            this.pnlC1.Name = "pnlC1";
            this.pnlC1.Size = new System.Drawing.Size(30, 24);
            this.pnlC1.TabIndex = 0;
            // 
            // pnlC2
            // 
            this.pnlC2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(96)))), ((int)(((byte)(255)))));
            this.pnlC2.Location = new System.Drawing.Point(12, 165);
            this.pnlC2.Name = "pnlC2";
            this.pnlC2.Size = new System.Drawing.Size(30, 15);
            this.pnlC2.TabIndex = 0;
            // 
            // pnlC3
            // 
            this.pnlC3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.pnlC3.Location = new System.Drawing.Point(12, 149);
            this.pnlC3.Name = "pnlC3";
            this.pnlC3.Size = new System.Drawing.Size(30, 15);
            this.pnlC3.TabIndex = 0;
            // 
            // pnlC4
            // 
            this.pnlC4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(160)))), ((int)(((byte)(255)))));
            this.pnlC4.Location = new System.Drawing.Point(12, 133);
            this.pnlC4.Name = "pnlC4";
            this.pnlC4.Size = new System.Drawing.Size(30, 15);
            this.pnlC4.TabIndex = 0;
            // 
            // pnlC5
            // 
            this.pnlC5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.pnlC5.Location = new System.Drawing.Point(12, 117);
            this.pnlC5.Name = "pnlC5";
            this.pnlC5.Size = new System.Drawing.Size(30, 15);
            this.pnlC5.TabIndex = 0;
            // 
            // pnlC6
            // 
            this.pnlC6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(160)))), ((int)(((byte)(192)))));
            this.pnlC6.Location = new System.Drawing.Point(12, 101);
            this.pnlC6.Name = "pnlC6";
            this.pnlC6.Size = new System.Drawing.Size(30, 15);
            this.pnlC6.TabIndex = 0;
            // 
            // pnlC7
            // 
            this.pnlC7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(160)))));
            this.pnlC7.Location = new System.Drawing.Point(12, 85);
            this.pnlC7.Name = "pnlC7";
            this.pnlC7.Size = new System.Drawing.Size(30, 15);
            this.pnlC7.TabIndex = 0;
            // 
            // pnlC8
            // 
            this.pnlC8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(96)))), ((int)(((byte)(128)))));
            this.pnlC8.Location = new System.Drawing.Point(12, 69);
            this.pnlC8.Name = "pnlC8";
            this.pnlC8.Size = new System.Drawing.Size(30, 15);
            this.pnlC8.TabIndex = 0;
            // 
            // pnlC9
            // 
            this.pnlC9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(64)))), ((int)(((byte)(96)))));
            this.pnlC9.Location = new System.Drawing.Point(12, 53);
            this.pnlC9.Name = "pnlC9";
            this.pnlC9.Size = new System.Drawing.Size(30, 15);
            this.pnlC9.TabIndex = 0;
            // 
            // pnlC10
            // 
            this.pnlC10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(32)))), ((int)(((byte)(64)))));
            this.pnlC10.Location = new System.Drawing.Point(12, 28);
            this.pnlC10.Name = "pnlC10";
            this.pnlC10.Size = new System.Drawing.Size(30, 24);
            this.pnlC10.TabIndex = 0;
            // 
            // pnlC11
            // 
            this.pnlC11.BackColor = System.Drawing.Color.Maroon;
            this.pnlC11.Location = new System.Drawing.Point(12, 12);
            this.pnlC11.Name = "pnlC11";
            this.pnlC11.Size = new System.Drawing.Size(30, 15);
            this.pnlC11.TabIndex = 0;
            // 
            // labAbove
            // 
            this.labAbove.AutoSize = true;
            this.labAbove.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(100)))), ((int)(((byte)(150)))));
            this.labAbove.Location = new System.Drawing.Point(48, 11);
            this.labAbove.Name = "labAbove";
            this.labAbove.Size = new System.Drawing.Size(39, 13);
            this.labAbove.TabIndex = 4;
            this.labAbove.Text = "Above";
            // 
            // labBelow
            // 
            this.labBelow.AutoSize = true;
            this.labBelow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(100)))), ((int)(((byte)(150)))));
            this.labBelow.Location = new System.Drawing.Point(48, 209);
            this.labBelow.Name = "labBelow";
            this.labBelow.Size = new System.Drawing.Size(75, 13);
            this.labBelow.TabIndex = 4;
            this.labBelow.Text = "Below or N/A";
            // 
            // numMin
            // 
            this.numMin.BackColor = System.Drawing.Color.White;
            this.numMin.DescriptionText = "Input the minimal scale value. Press ENTER to commit the change.";
            this.numMin.ForeColor = System.Drawing.SystemColors.WindowText;
            this.numMin.Location = new System.Drawing.Point(48, 188);
            this.numMin.MaxLength = 32;
            this.numMin.Name = "numMin";
            this.numMin.ReadOnlyEx = false;
            this.numMin.Size = new System.Drawing.Size(80, 18);
            this.numMin.TabIndex = 7;
            this.numMin.Text = "0.000E+00";
            this.numMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numMin.Value = 0F;
            // 
            // numMax
            // 
            this.numMax.BackColor = System.Drawing.Color.White;
            this.numMax.DescriptionText = "Input the maximal scale value. Press ENTER to commit the change.";
            this.numMax.ForeColor = System.Drawing.SystemColors.WindowText;
            this.numMax.Location = new System.Drawing.Point(48, 27);
            this.numMax.MaxLength = 32;
            this.numMax.Name = "numMax";
            this.numMax.ReadOnlyEx = false;
            this.numMax.Size = new System.Drawing.Size(80, 18);
            this.numMax.TabIndex = 7;
            this.numMax.Text = "0.000E+00";
            this.numMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numMax.Value = 0F;
            // 
            // ScalePanelCon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pnlScale);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ScalePanelCon";
            this.Size = new System.Drawing.Size(146, 320);
            this.pnlScale.ResumeLayout(false);
            this.pnlScale.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pnlScale;
        private System.Windows.Forms.CheckBox chbCustomScale;
        private System.Windows.Forms.Label labC910;
        private System.Windows.Forms.Label labC89;
        private System.Windows.Forms.Label labC78;
        private System.Windows.Forms.Label labC56;
        private System.Windows.Forms.Label labC67;
        private System.Windows.Forms.Label labC45;
        private System.Windows.Forms.Label labC34;
        private System.Windows.Forms.Label labelMax;
        private System.Windows.Forms.Label labMinScale;
        private System.Windows.Forms.Label labMaxScale;
        private System.Windows.Forms.Label labelMin;
        private System.Windows.Forms.Label labC12;
        private System.Windows.Forms.Label labC23;
        private System.Windows.Forms.ComboBox cbMode;
        private System.Windows.Forms.Panel pnlC0;
        private System.Windows.Forms.Panel pnlC1;
        private System.Windows.Forms.Panel pnlC2;
        private System.Windows.Forms.Panel pnlC3;
        private System.Windows.Forms.Panel pnlC4;
        private System.Windows.Forms.Panel pnlC5;
        private System.Windows.Forms.Panel pnlC6;
        private System.Windows.Forms.Panel pnlC7;
        private System.Windows.Forms.Panel pnlC8;
        private System.Windows.Forms.Panel pnlC9;
        private System.Windows.Forms.Panel pnlC10;
        private System.Windows.Forms.Panel pnlC11;
        private System.Windows.Forms.Label labAbove;
        private System.Windows.Forms.Label labBelow;
        private EngNumBoxFlt numMin;
        private EngNumBoxFlt numMax;
    }
}
