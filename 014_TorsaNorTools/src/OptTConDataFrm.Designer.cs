using System.Drawing;
using System.Windows.Forms;

namespace TorsaNor.Tools
{
	partial class OptTConDataFrm : Form
	{
		private System.ComponentModel.IContainer components = null;

		#region Disposal
		protected override void Dispose(bool disposing)
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptTConDataFrm));
			this.btnHelp = new Button();
			this.pnlWork = new Panel();
			this.gbPeriod = new GroupBox();
			this.numPeriod = new ZenroNia.EngNumBoxFlt();
			this.label4 = new Label();
			this.gbDAng = new GroupBox();
			this.label9 = new Label();
			this.spDAng = new ZenroNia.EngSpinFlt();
			this.cbcDVec = new ZenroNia.ComboBoxList();
			this.cbsCSys = new ZenroNia.ComboBoxVarList();
			this.cbsVReg = new ZenroNia.ComboBoxVarList();
			this.btnEditCSys = new Button();
			this.btnEditVReg = new Button();
			this.label2 = new Label();
			this.label1 = new Label();
			this.label7 = new Label();
			this.btnClose = new Button();
			this.pnlSeparator = new Panel();
			this.pnlCmd = new Panel();
			this.pnlWork.SuspendLayout();
			this.gbPeriod.SuspendLayout();
			this.gbDAng.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.spDAng ) ).BeginInit();
			this.pnlCmd.SuspendLayout();
			this.SuspendLayout();
			//
			// btnHelp
			//
			this.btnHelp.Anchor = ( (AnchorStyles) ( ( AnchorStyles.Bottom | AnchorStyles.Right ) ) );
			this.btnHelp.BackColor = System.Drawing.SystemColors.Control;
			this.btnHelp.Location = new Point(11, 13);
			this.btnHelp.Margin = new Padding(20, 12, 12, 12);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new Size(75, 23);
			this.btnHelp.TabIndex = 0;
			this.btnHelp.Text = "Help";
			this.btnHelp.UseVisualStyleBackColor = true;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			//
			// pnlWork
			//
			this.pnlWork.Controls.Add(this.gbPeriod);
			this.pnlWork.Controls.Add(this.gbDAng);
			this.pnlWork.Controls.Add(this.cbcDVec);
			this.pnlWork.Controls.Add(this.cbsCSys);
			this.pnlWork.Controls.Add(this.cbsVReg);
			this.pnlWork.Controls.Add(this.label2);
			this.pnlWork.Controls.Add(this.label1);
			this.pnlWork.Controls.Add(this.label7);
			this.pnlWork.Controls.Add(this.btnEditVReg);
			this.pnlWork.Controls.Add(this.btnEditCSys);
			this.pnlWork.Dock = DockStyle.Fill;
			this.pnlWork.Location = new Point(0, 1);
			this.pnlWork.Name = "pnlWork";
			this.pnlWork.Size = new Size(266, 356);
			this.pnlWork.TabIndex = 1;
			//
			// gbPeriod
			//
			this.gbPeriod.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.gbPeriod.Controls.Add(this.numPeriod);
			this.gbPeriod.Controls.Add(this.label4);
			this.gbPeriod.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 238 ) ));
			this.gbPeriod.Location = new System.Drawing.Point(23, 273);
			this.gbPeriod.Name = "gbPeriod";
			this.gbPeriod.Size = new System.Drawing.Size(219, 60);
			this.gbPeriod.TabIndex = 6;
			this.gbPeriod.TabStop = false;
			this.gbPeriod.Text = "Periodic constraints";
			//
			// numPeriod
			//
			this.numPeriod.BackColor = Color.White;
			this.numPeriod.DescriptionText = "Defines the period for periodic constraints. Degrees are expected for angular constraints.";
			this.numPeriod.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 238 ) ));
			this.numPeriod.ForeColor = System.Drawing.Color.Black;
			this.numPeriod.Location = new System.Drawing.Point(90, 24);
			this.numPeriod.MaxLength = 32;
			this.numPeriod.Name = "numPeriod";
			this.numPeriod.Size = new System.Drawing.Size(75, 22);
			this.numPeriod.TabIndex = 0;
			this.numPeriod.Text = "0";
			this.numPeriod.TextAlign = HorizontalAlignment.Center;
			this.numPeriod.Value = 0F;
			//
			// label4
			//
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 238 ) ));
			this.label4.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.label4.Location = new System.Drawing.Point(10, 27);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(40, 13);
			this.label4.TabIndex = 3;
			this.label4.Text = "Period";
			//
			// gbDAng
			//
			this.gbDAng.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.gbDAng.Controls.Add(this.label9);
			this.gbDAng.Controls.Add(this.spDAng);
			this.gbDAng.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 238 ) ));
			this.gbDAng.Location = new System.Drawing.Point(23, 194);
			this.gbDAng.Name = "gbDAng";
			this.gbDAng.Size = new System.Drawing.Size(219, 60);
			this.gbDAng.TabIndex = 5;
			this.gbDAng.TabStop = false;
			this.gbDAng.Text = "Unidirectional opening";
			//
			// label9
			//
			this.label9.AutoSize = true;
			this.label9.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 238 ) ));
			this.label9.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.label9.Location = new System.Drawing.Point(6, 26);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(68, 13);
			this.label9.TabIndex = 3;
			this.label9.Text = "Draft angle ";
			//
			// spDAng
			//
			this.spDAng.DecimalPlaces = 2;
			this.spDAng.DescriptionText = "Defines the draft angle in degrees for unidirectional opening constraints.";
			this.spDAng.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 238 ) ));
			this.spDAng.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
			this.spDAng.Location = new System.Drawing.Point(86, 24);
			this.spDAng.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
			this.spDAng.Minimum = new decimal(new int[] { -1, -1, -1, -2147483648 });
			this.spDAng.Name = "spDAng";
			this.spDAng.Size = new System.Drawing.Size(75, 22);
			this.spDAng.TabIndex = 0;
			this.spDAng.TextAlign = HorizontalAlignment.Center;
			this.spDAng.ValueFlt = 0F;
			//
			// cbcDVec
			//
			this.cbcDVec.BackColor = Color.FromArgb(245, 250, 255);
			this.cbcDVec.DescriptionText = "Defines the coordinate system axis used for the constraint definition.";
			this.cbcDVec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbcDVec.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 238 ) ));
			this.cbcDVec.ForeColor = Color.Navy;
			this.cbcDVec.FormattingEnabled = true;
			this.cbcDVec.Location = new System.Drawing.Point(23, 149);
			this.cbcDVec.Name = "cbcDVec";
			this.cbcDVec.Size = new System.Drawing.Size(121, 23);
			this.cbcDVec.TabIndex = 4;
			//
			// cbsCSys
			//
			this.cbsCSys.BackColor = Color.FromArgb(245, 250, 255);
			this.cbsCSys.DescriptionText = "Defines the coordinate system used for the constraint definition.";
			this.cbsCSys.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbsCSys.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 238 ) ));
			this.cbsCSys.ForeColor = Color.Navy;
			this.cbsCSys.FormattingEnabled = true;
			this.cbsCSys.Items.AddRange(new object[] {
			"Select ...",
			"Select ...",
			"Select ...",
			"Select ..."
			} );
			this.cbsCSys.Location = new System.Drawing.Point(23, 92);
			this.cbsCSys.Name = "cbsCSys";
			this.cbsCSys.Size = new System.Drawing.Size(146, 23);
			this.cbsCSys.TabIndex = 2;
			//
			// cbsVReg
			//
			this.cbsVReg.BackColor = Color.FromArgb(245, 250, 255);
			this.cbsVReg.DescriptionText = "Defines the volume region where the constraint will be imposed.";
			this.cbsVReg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbsVReg.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 238 ) ));
			this.cbsVReg.ForeColor = Color.Navy;
			this.cbsVReg.FormattingEnabled = true;
			this.cbsVReg.Items.AddRange(new object[] {
			"Select ...",
			"Select ...",
			"Select ..."
			} );
			this.cbsVReg.Location = new System.Drawing.Point(23, 36);
			this.cbsVReg.Name = "cbsVReg";
			this.cbsVReg.Size = new System.Drawing.Size(146, 23);
			this.cbsVReg.TabIndex = 0;
			//
			// btnEditCSys
			//
			this.btnEditCSys.Location = new System.Drawing.Point(167, 91);
			this.btnEditCSys.Name = "btnEditCSys";
			this.btnEditCSys.Size = new System.Drawing.Size(75, 25);
			this.btnEditCSys.TabIndex = 3;
			this.btnEditCSys.Text = "Edit ...";
			this.btnEditCSys.UseVisualStyleBackColor = true;
			this.btnEditCSys.Click += new System.EventHandler(this.btnEditCSys_Click);
			//
			// btnEditVReg
			//
			this.btnEditVReg.Location = new System.Drawing.Point(167, 35);
			this.btnEditVReg.Name = "btnEditVReg";
			this.btnEditVReg.Size = new System.Drawing.Size(75, 25);
			this.btnEditVReg.TabIndex = 1;
			this.btnEditVReg.Text = "Edit ...";
			this.btnEditVReg.UseVisualStyleBackColor = true;
			this.btnEditVReg.Click += new System.EventHandler(this.btnEditVReg_Click);
			//
			// label2
			//
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 238 ) ));
			this.label2.Location = new System.Drawing.Point(20, 133);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(127, 13);
			this.label2.TabIndex = 7;
			this.label2.Text = "Coordinate system axis";
			//
			// label1
			//
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 238 ) ));
			this.label1.Location = new System.Drawing.Point(20, 76);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(225, 13);
			this.label1.TabIndex = 7;
			this.label1.Text = "Coordinate system used for the constraint";
			//
			// label7
			//
			this.label7.AutoSize = true;
			this.label7.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 238 ) ));
			this.label7.Location = new System.Drawing.Point(20, 20);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(177, 13);
			this.label7.TabIndex = 7;
			this.label7.Text = "Volume region to be constrained";
			//
			// btnClose
			//
			this.btnClose.Anchor = ( (AnchorStyles) ( ( AnchorStyles.Bottom | AnchorStyles.Right ) ) );
			this.btnClose.BackColor = System.Drawing.SystemColors.Control;
			this.btnClose.Location = new Point(171, 13);
			this.btnClose.Margin = new Padding(12, 12, 20, 12);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new Size(75, 23);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			//
			// pnlSeparator
			//
			this.pnlSeparator.BackColor = System.Drawing.SystemColors.ControlDark;
			this.pnlSeparator.Dock = DockStyle.Top;
			this.pnlSeparator.Location = new Point(0, 0);
			this.pnlSeparator.Name = "pnlSeparator";
			this.pnlSeparator.Size = new Size(266, 1);
			this.pnlSeparator.TabIndex = 16;
			//
			// pnlCmd
			//
			this.pnlCmd.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.pnlCmd.Controls.Add(this.btnClose);
			this.pnlCmd.Controls.Add(this.btnHelp);
			this.pnlCmd.Dock = DockStyle.Bottom;
			this.pnlCmd.Location = new Point(0, 357);
			this.pnlCmd.Name = "pnlCmd";
			this.pnlCmd.Size = new Size(266, 48);
			this.pnlCmd.TabIndex = 0;
			//
			// OptTConDataFrm
			//
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new Size(266, 405);
			this.Controls.Add(this.pnlWork);
			this.Controls.Add(this.pnlCmd);
			this.Controls.Add(this.pnlSeparator);
			this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 238 ) ));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ( (System.Drawing.Icon) ( resources.GetObject("$this.Icon") ) );
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OptTConDataFrm";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Technological constraint data";
			this.pnlWork.ResumeLayout(false);
			this.pnlWork.PerformLayout();
			this.gbPeriod.ResumeLayout(false);
			this.gbPeriod.PerformLayout();
			this.gbDAng.ResumeLayout(false);
			this.gbDAng.PerformLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.spDAng ) ).EndInit();
			this.pnlCmd.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private Button btnHelp;
		private Panel pnlWork;
		private Button btnClose;
		private Label label7;
		private Button btnEditVReg;
		private ZenroNia.EngSpinFlt spDAng;
		private Label label9;
		private Panel pnlSeparator;
		private ZenroNia.ComboBoxVarList cbsVReg;
		private ZenroNia.ComboBoxVarList cbsCSys;
		private Button btnEditCSys;
		private Label label1;
		private ZenroNia.ComboBoxList cbcDVec;
		private Label label2;
		private ZenroNia.EngNumBoxFlt numPeriod;
		private Label label4;
		private Panel pnlCmd;
		private GroupBox gbDAng;
		private GroupBox gbPeriod;
		#endregion
	}
}
