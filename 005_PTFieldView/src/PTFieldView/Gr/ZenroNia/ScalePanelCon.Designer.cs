using TorsaNor.Gr.ZenroNia;

namespace PTFieldView.Gr.ZenroNia
{
    public partial class ScalePanelCon
    {
        private System.Windows.Forms.Panel pnlScale;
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
        
        private void InitializeComponent()
        {
            pnlScale = new System.Windows.Forms.Panel();
            numMin = new EngNumBoxFlt();
            numMax = new EngNumBoxFlt();
            labC910 = new System.Windows.Forms.Label();
            labC89 = new System.Windows.Forms.Label();
            labC78 = new System.Windows.Forms.Label();
            labC56 = new System.Windows.Forms.Label();
            labC67 = new System.Windows.Forms.Label();
            labC45 = new System.Windows.Forms.Label();
            labC34 = new System.Windows.Forms.Label();
            labelMax = new System.Windows.Forms.Label();
            labMinScale = new System.Windows.Forms.Label();
            labMaxScale = new System.Windows.Forms.Label();
            labelMin = new System.Windows.Forms.Label();
            labC12 = new System.Windows.Forms.Label();
            labC23 = new System.Windows.Forms.Label();
            pnlC0 = new System.Windows.Forms.Panel();
            pnlC1 = new System.Windows.Forms.Panel();
            pnlC2 = new System.Windows.Forms.Panel();
            pnlC3 = new System.Windows.Forms.Panel();
            pnlC4 = new System.Windows.Forms.Panel();
            pnlC5 = new System.Windows.Forms.Panel();
            pnlC6 = new System.Windows.Forms.Panel();
            pnlC7 = new System.Windows.Forms.Panel();
            pnlC8 = new System.Windows.Forms.Panel();
            pnlC9 = new System.Windows.Forms.Panel();
            pnlC10 = new System.Windows.Forms.Panel();
            pnlC11 = new System.Windows.Forms.Panel();
            labAbove = new System.Windows.Forms.Label();
            labBelow = new System.Windows.Forms.Label();
            pnlScale.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlScale
            // 
            pnlScale.BackColor = System.Drawing.SystemColors.Control;
            pnlScale.Controls.Add(numMin);
            pnlScale.Controls.Add(numMax);
            pnlScale.Controls.Add(labC910);
            pnlScale.Controls.Add(labC89);
            pnlScale.Controls.Add(labC78);
            pnlScale.Controls.Add(labC56);
            pnlScale.Controls.Add(labC67);
            pnlScale.Controls.Add(labC45);
            pnlScale.Controls.Add(labC34);
            pnlScale.Controls.Add(labelMax);
            pnlScale.Controls.Add(labMinScale);
            pnlScale.Controls.Add(labMaxScale);
            pnlScale.Controls.Add(labelMin);
            pnlScale.Controls.Add(labC12);
            pnlScale.Controls.Add(labC23);
            pnlScale.Controls.Add(pnlC0);
            pnlScale.Controls.Add(pnlC1);
            pnlScale.Controls.Add(pnlC2);
            pnlScale.Controls.Add(pnlC3);
            pnlScale.Controls.Add(pnlC4);
            pnlScale.Controls.Add(pnlC5);
            pnlScale.Controls.Add(pnlC6);
            pnlScale.Controls.Add(pnlC7);
            pnlScale.Controls.Add(pnlC8);
            pnlScale.Controls.Add(pnlC9);
            pnlScale.Controls.Add(pnlC10);
            pnlScale.Controls.Add(pnlC11);
            pnlScale.Controls.Add(labAbove);
            pnlScale.Controls.Add(labBelow);
            pnlScale.ForeColor = System.Drawing.Color.Black;
            pnlScale.Location = new System.Drawing.Point(2, 2);
            pnlScale.Margin = new System.Windows.Forms.Padding(0);
            pnlScale.Name = "pnlScale";
            pnlScale.Size = new System.Drawing.Size(142, 282);
            pnlScale.TabIndex = 4;
            // 
            // numMin
            // 
            numMin.BackColor = System.Drawing.Color.White;
            numMin.DescriptionText = "Input the minimal scale value. Press ENTER to commit the change.";
            numMin.ForeColor = System.Drawing.SystemColors.WindowText;
            numMin.Location = new System.Drawing.Point(48, 188);
            numMin.MaxLength = 32;
            numMin.Name = "numMin";
            numMin.ReadOnlyEx = false;
            numMin.Size = new System.Drawing.Size(80, 18);
            numMin.TabIndex = 7;
            numMin.Text = "0.000E+00";
            numMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            numMin.Value = 0F;
            // 
            // numMax
            // 
            numMax.BackColor = System.Drawing.Color.White;
            numMax.DescriptionText = "Input the maximal scale value. Press ENTER to commit the change.";
            numMax.ForeColor = System.Drawing.SystemColors.WindowText;
            numMax.Location = new System.Drawing.Point(48, 27);
            numMax.MaxLength = 32;
            numMax.Name = "numMax";
            numMax.ReadOnlyEx = false;
            numMax.Size = new System.Drawing.Size(80, 18);
            numMax.TabIndex = 7;
            numMax.Text = "0.000E+00";
            numMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            numMax.Value = 0F;
            // 
            // labC910
            // 
            labC910.AutoSize = true;
            labC910.ForeColor = System.Drawing.Color.FromArgb(50, 100, 150);
            labC910.Location = new System.Drawing.Point(48, 46);
            labC910.Name = "labC910";
            labC910.Size = new System.Drawing.Size(54, 13);
            labC910.TabIndex = 4;
            labC910.Text = "0.00e+00";
            // 
            // labC89
            // 
            labC89.AutoSize = true;
            labC89.ForeColor = System.Drawing.Color.FromArgb(50, 100, 150);
            labC89.Location = new System.Drawing.Point(48, 61);
            labC89.Name = "labC89";
            labC89.Size = new System.Drawing.Size(54, 13);
            labC89.TabIndex = 4;
            labC89.Text = "0.00e+00";
            // 
            // labC78
            // 
            labC78.AutoSize = true;
            labC78.ForeColor = System.Drawing.Color.FromArgb(50, 100, 150);
            labC78.Location = new System.Drawing.Point(48, 77);
            labC78.Name = "labC78";
            labC78.Size = new System.Drawing.Size(54, 13);
            labC78.TabIndex = 4;
            labC78.Text = "0.00e+00";
            // 
            // labC56
            // 
            labC56.AutoSize = true;
            labC56.ForeColor = System.Drawing.Color.FromArgb(50, 100, 150);
            labC56.Location = new System.Drawing.Point(48, 109);
            labC56.Name = "labC56";
            labC56.Size = new System.Drawing.Size(54, 13);
            labC56.TabIndex = 4;
            labC56.Text = "0.00e+00";
            // 
            // labC67
            // 
            labC67.AutoSize = true;
            labC67.ForeColor = System.Drawing.Color.FromArgb(50, 100, 150);
            labC67.Location = new System.Drawing.Point(48, 93);
            labC67.Name = "labC67";
            labC67.Size = new System.Drawing.Size(54, 13);
            labC67.TabIndex = 4;
            labC67.Text = "0.00e+00";
            // 
            // labC45
            // 
            labC45.AutoSize = true;
            labC45.ForeColor = System.Drawing.Color.FromArgb(50, 100, 150);
            labC45.Location = new System.Drawing.Point(48, 125);
            labC45.Name = "labC45";
            labC45.Size = new System.Drawing.Size(54, 13);
            labC45.TabIndex = 4;
            labC45.Text = "0.00e+00";
            // 
            // labC34
            // 
            labC34.AutoSize = true;
            labC34.ForeColor = System.Drawing.Color.FromArgb(50, 100, 150);
            labC34.Location = new System.Drawing.Point(48, 141);
            labC34.Name = "labC34";
            labC34.Size = new System.Drawing.Size(54, 13);
            labC34.TabIndex = 4;
            labC34.Text = "0.00e+00";
            // 
            // labelMax
            // 
            labelMax.AutoSize = true;
            labelMax.ForeColor = System.Drawing.Color.FromArgb(50, 100, 150);
            labelMax.Location = new System.Drawing.Point(9, 259);
            labelMax.Name = "labelMax";
            labelMax.Size = new System.Drawing.Size(30, 13);
            labelMax.TabIndex = 4;
            labelMax.Text = "Min:";
            // 
            // labMinScale
            // 
            labMinScale.ForeColor = System.Drawing.Color.FromArgb(50, 100, 150);
            labMinScale.Location = new System.Drawing.Point(48, 259);
            labMinScale.Name = "labMinScale";
            labMinScale.Size = new System.Drawing.Size(80, 13);
            labMinScale.TabIndex = 4;
            labMinScale.Text = "0.000e+00";
            labMinScale.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labMaxScale
            // 
            labMaxScale.ForeColor = System.Drawing.Color.FromArgb(50, 100, 150);
            labMaxScale.Location = new System.Drawing.Point(48, 244);
            labMaxScale.Name = "labMaxScale";
            labMaxScale.Size = new System.Drawing.Size(80, 13);
            labMaxScale.TabIndex = 4;
            labMaxScale.Text = "0.000e+00";
            labMaxScale.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelMin
            // 
            labelMin.AutoSize = true;
            labelMin.ForeColor = System.Drawing.Color.FromArgb(50, 100, 150);
            labelMin.Location = new System.Drawing.Point(9, 244);
            labelMin.Name = "labelMin";
            labelMin.Size = new System.Drawing.Size(31, 13);
            labelMin.TabIndex = 4;
            labelMin.Text = "Max:";
            // 
            // labC12
            // 
            labC12.AutoSize = true;
            labC12.ForeColor = System.Drawing.Color.FromArgb(50, 100, 150);
            labC12.Location = new System.Drawing.Point(48, 173);
            labC12.Name = "labC12";
            labC12.Size = new System.Drawing.Size(54, 13);
            labC12.TabIndex = 4;
            labC12.Text = "0.00e+00";
            // 
            // labC23
            // 
            labC23.AutoSize = true;
            labC23.ForeColor = System.Drawing.Color.FromArgb(50, 100, 150);
            labC23.Location = new System.Drawing.Point(48, 157);
            labC23.Name = "labC23";
            labC23.Size = new System.Drawing.Size(54, 13);
            labC23.TabIndex = 4;
            labC23.Text = "0.00e+00";
            // 
            // pnlC0
            // 
            pnlC0.BackColor = System.Drawing.Color.White;
            pnlC0.Location = new System.Drawing.Point(12, 206);
            pnlC0.Name = "pnlC0";
            pnlC0.Size = new System.Drawing.Size(30, 15);
            pnlC0.TabIndex = 0;
            // 
            // pnlC1
            // 
            pnlC1.BackColor = System.Drawing.Color.White;
            pnlC1.Location = new System.Drawing.Point(12, 181);
            pnlC1.Name = "pnlC1";
            pnlC1.Size = new System.Drawing.Size(30, 24);
            pnlC1.TabIndex = 0;
            // 
            // pnlC2
            // 
            pnlC2.BackColor = System.Drawing.Color.White;
            pnlC2.Location = new System.Drawing.Point(12, 165);
            pnlC2.Name = "pnlC2";
            pnlC2.Size = new System.Drawing.Size(30, 15);
            pnlC2.TabIndex = 0;
            // 
            // pnlC3
            // 
            pnlC3.BackColor = System.Drawing.Color.White;
            pnlC3.Location = new System.Drawing.Point(12, 149);
            pnlC3.Name = "pnlC3";
            pnlC3.Size = new System.Drawing.Size(30, 15);
            pnlC3.TabIndex = 0;
            // 
            // pnlC4
            // 
            pnlC4.BackColor = System.Drawing.Color.White;
            pnlC4.Location = new System.Drawing.Point(12, 133);
            pnlC4.Name = "pnlC4";
            pnlC4.Size = new System.Drawing.Size(30, 15);
            pnlC4.TabIndex = 0;
            // 
            // pnlC5
            // 
            pnlC5.BackColor = System.Drawing.Color.White;
            pnlC5.Location = new System.Drawing.Point(12, 117);
            pnlC5.Name = "pnlC5";
            pnlC5.Size = new System.Drawing.Size(30, 15);
            pnlC5.TabIndex = 0;
            // 
            // pnlC6
            // 
            pnlC6.BackColor = System.Drawing.Color.White;
            pnlC6.Location = new System.Drawing.Point(12, 101);
            pnlC6.Name = "pnlC6";
            pnlC6.Size = new System.Drawing.Size(30, 15);
            pnlC6.TabIndex = 0;
            // 
            // pnlC7
            // 
            pnlC7.BackColor = System.Drawing.Color.White;
            pnlC7.Location = new System.Drawing.Point(12, 85);
            pnlC7.Name = "pnlC7";
            pnlC7.Size = new System.Drawing.Size(30, 15);
            pnlC7.TabIndex = 0;
            // 
            // pnlC8
            // 
            pnlC8.BackColor = System.Drawing.Color.White;
            pnlC8.Location = new System.Drawing.Point(12, 69);
            pnlC8.Name = "pnlC8";
            pnlC8.Size = new System.Drawing.Size(30, 15);
            pnlC8.TabIndex = 0;
            // 
            // pnlC9
            // 
            pnlC9.BackColor = System.Drawing.Color.White;
            pnlC9.Location = new System.Drawing.Point(12, 53);
            pnlC9.Name = "pnlC9";
            pnlC9.Size = new System.Drawing.Size(30, 15);
            pnlC9.TabIndex = 0;
            // 
            // pnlC10
            // 
            pnlC10.BackColor = System.Drawing.Color.White;
            pnlC10.Location = new System.Drawing.Point(12, 28);
            pnlC10.Name = "pnlC10";
            pnlC10.Size = new System.Drawing.Size(30, 24);
            pnlC10.TabIndex = 0;
            // 
            // pnlC11
            // 
            pnlC11.BackColor = System.Drawing.Color.White;
            pnlC11.Location = new System.Drawing.Point(12, 12);
            pnlC11.Name = "pnlC11";
            pnlC11.Size = new System.Drawing.Size(30, 15);
            pnlC11.TabIndex = 0;
            // 
            // labAbove
            // 
            labAbove.ForeColor = System.Drawing.Color.FromArgb(50, 100, 150);
            labAbove.AutoSize = true;
            labAbove.Location = new System.Drawing.Point(48, 11);
            labAbove.Name = "labAbove";
            labAbove.Size = new System.Drawing.Size(39, 13);
            labAbove.TabIndex = 4;
            labAbove.Text = "Above";
            // 
            // labBelow
            // 
            labBelow.AutoSize = true;
            labBelow.ForeColor = System.Drawing.Color.FromArgb(50, 100, 150);
            labBelow.Location = new System.Drawing.Point(48, 209);
            labBelow.Name = "labBelow";
            labBelow.Size = new System.Drawing.Size(75, 13);
            labBelow.TabIndex = 4;
            labBelow.Text = "Below or N/A";
            // 
            // ScalePanelCon (UserControl)
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            BackColor = System.Drawing.SystemColors.Control;
            Controls.Add(pnlScale);
            Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            Margin = new System.Windows.Forms.Padding(0);
            Name = "ScalePanelCon";
            Size = new System.Drawing.Size(146, 286);
            pnlScale.ResumeLayout(false);
            pnlScale.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
