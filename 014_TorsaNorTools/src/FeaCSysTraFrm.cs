/*
 * Window where the user picks a distance or an angle and an axis, then announces the choice
 * through RequestAction. The caller calls IniSettings with the parent bounds before showing the
 * form. Load then moves the form to that location, replaces the designer's zero values with
 * defaults and marks the shared status Ready. Each axis button stores TransformCode and
 * TransformValue before raising the event, so subscribers read those public fields inside their
 * handler. Closing resets the shared status to Null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TorsaNor.Sys;
using TorsaNor.Ds;
using TorsaNor.Uti;

namespace TorsaNor.Tools {
	public class FeaCSysTraFrm : Form {
		enum ToolStatus {
			Null = 0,
			Ready,
		}

		/// <summary>
		/// Static, so it is shared by every instance of this form. It becomes Ready only at the end
		/// of OnLoadSettings and returns to Null in FormClosed.
		/// </summary>
		static ToolStatus toolStatus = ToolStatus.Null;
		static string toolName = "FeaCSysTraFrm";

		Rectangle parentBounds;
		/// <summary>
		/// Tens digit picks translate (1) or rotate (2), units digit picks the axis (X=1, Y=2,
		/// Z=3); for example, Around Y gives 22.
		/// </summary>
		public int TransformCode;
		/// <summary>
		/// Holds the signed amount for the last button pressed: a distance for codes 1x, degrees
		/// for codes 2x.
		/// </summary>
		public float TransformValue = 0f;

#region Event Handler
		public event EventHandler <TEventArgs> RequestAction;

		protected virtual void OnRequestAction(TEventArgs e) {
			// Copying to a local keeps the null check and the call on the same delegate even if a
			// handler unsubscribes in between.
			var handler = RequestAction;
			handler?.Invoke(this, e);
		}

		public static bool IsNull {
			get { return toolStatus == ToolStatus.Null; }
		}

		public FeaCSysTraFrm() {
			InitializeComponent();
			LocalizeComponent();
			Load += new EventHandler(thisForm_Load);
		}

		private void thisForm_Load(object sender, EventArgs e) {
			// If IniSettings was never called, parentBounds is the default empty Rectangle and
			// this places the form at (0,0).
			Location = parentBounds.Location;
			OnLoadSettings();
		}

		private void thisForm_FormClosing(object sender, FormClosingEventArgs e) {
		}

		private void thisForm_FormClosed(object sender, FormClosedEventArgs e) {
			toolStatus = ToolStatus.Null;
			GC.Collect();
		}
#endregion // Event Handler

#region Private procedure

		void LocalizeComponent() {
			// Only index 1 switches to Japanese; any other value keeps the English text set in
			// InitializeComponent.
			if (Config.UiLocalizationIndex == 1) LocalizeComponentJp();
		}

		/// <summary>
		/// Must run before Show, because thisForm_Load reads parentBounds.
		/// </summary>
		public void IniSettings(Rectangle parentRec) {
			parentBounds = parentRec;
		}

		void OnLoadSettings() {
			FormClosing += new FormClosingEventHandler(thisForm_FormClosing);
			FormClosed += new FormClosedEventHandler(thisForm_FormClosed);

			// Overrides the designer value of 0, so translation starts at 1.0 and rotation at 30.0
			// degrees.
			numTrans.ValueFormat = ZenroNia.EngNumBoxFlt.FormatGenG5;
			numTrans.Increment = 1.0f;
			numTrans.Value = 1.0f;

			numRot.ValueFormat = ZenroNia.EngNumBoxFlt.FormatFixN3;
			numRot.Increment = 0.1f;
			numRot.Value = 30.0f;

			toolStatus = ToolStatus.Ready;
		}
#endregion

#region Common Event procedure
		void btnHelp_Click(object sender, EventArgs e) {
			var diagfrm = new DDlgViewFrm(toolName);
			diagfrm.Show(this);
		}

		void btnClose_Click(object sender, EventArgs e) {
			Close();
		}
#endregion

#region UI Event procedure
		void btnTransX_Click(object sender, EventArgs e) {
			TransformCode = 11;
			TransformValue = numTrans.Value;
			// For example, with 1.0 entered and Backwards checked, subscribers receive -1.0.
			if (chbTransBack.Checked) {
				TransformValue = -TransformValue;
			}
			OnRequestAction(TEventArgs.UpdateNeeded());
		}
		void btnTransY_Click(object sender, EventArgs e) {
			TransformCode = 12;
			TransformValue = numTrans.Value;
			if (chbTransBack.Checked) {
				TransformValue = -TransformValue;
			}
			OnRequestAction(TEventArgs.UpdateNeeded());
		}
		void btnTransZ_Click(object sender, EventArgs e) {
			TransformCode = 13;
			TransformValue = numTrans.Value;
			if (chbTransBack.Checked) {
				TransformValue = -TransformValue;
			}
			OnRequestAction(TEventArgs.UpdateNeeded());
		}
		void btnRotX_Click(object sender, EventArgs e) {
			TransformCode = 21;
			// Rotations read numRot and chbRotBack, not the translation controls.
			TransformValue = numRot.Value;
			if (chbRotBack.Checked) {
				TransformValue = -TransformValue;
			}
			OnRequestAction(TEventArgs.UpdateNeeded());
		}
		void btnRotY_Click(object sender, EventArgs e) {
			TransformCode = 22;
			TransformValue = numRot.Value;
			if (chbRotBack.Checked) {
				TransformValue = -TransformValue;
			}
			OnRequestAction(TEventArgs.UpdateNeeded());
		}
		void btnRotZ_Click(object sender, EventArgs e) {
			TransformCode = 23;
			TransformValue = numRot.Value;
			if (chbRotBack.Checked) {
				TransformValue = -TransformValue;
			}
			OnRequestAction(TEventArgs.UpdateNeeded());
		}
#endregion // UI Event Handler

#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FeaCSysTraFrm));
			this.btnHelp = new System.Windows.Forms.Button();
			this.pnlWork = new System.Windows.Forms.Panel();
			this.gbRotate = new System.Windows.Forms.GroupBox();
			this.chbRotBack = new System.Windows.Forms.CheckBox();
			this.numRot = new TorsaNor.Tools.ZenroNia.EngNumBoxFlt();
			this.btnRotY = new System.Windows.Forms.Button();
			this.btnRotX = new System.Windows.Forms.Button();
			this.btnRotZ = new System.Windows.Forms.Button();
			this.gbTranslate = new System.Windows.Forms.GroupBox();
			this.btnTransZ = new System.Windows.Forms.Button();
			this.numTrans = new TorsaNor.Tools.ZenroNia.EngNumBoxFlt();
			this.btnTransY = new System.Windows.Forms.Button();
			this.chbTransBack = new System.Windows.Forms.CheckBox();
			this.btnTransX = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.pnlSeparator = new System.Windows.Forms.Panel();
			this.pnlCmd = new System.Windows.Forms.Panel();
			this.pnlWork.SuspendLayout();
			this.gbRotate.SuspendLayout();
			this.gbTranslate.SuspendLayout();
			this.pnlCmd.SuspendLayout();
			this.SuspendLayout();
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
			// pnlWork
			// 
			this.pnlWork.Controls.Add(this.gbRotate);
			this.pnlWork.Controls.Add(this.gbTranslate);
			this.pnlWork.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlWork.Location = new System.Drawing.Point(0, 1);
			this.pnlWork.Name = "pnlWork";
			this.pnlWork.Size = new System.Drawing.Size(306, 273);
			this.pnlWork.TabIndex = 1;
			// 
			// gbRotate
			// 
			this.gbRotate.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.gbRotate.Controls.Add(this.chbRotBack);
			this.gbRotate.Controls.Add(this.numRot);
			this.gbRotate.Controls.Add(this.btnRotY);
			this.gbRotate.Controls.Add(this.btnRotX);
			this.gbRotate.Controls.Add(this.btnRotZ);
			this.gbRotate.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.gbRotate.Location = new System.Drawing.Point(20, 154);
			this.gbRotate.Name = "gbRotate";
			this.gbRotate.Padding = new System.Windows.Forms.Padding(12);
			this.gbRotate.Size = new System.Drawing.Size(266, 96);
			this.gbRotate.TabIndex = 9;
			this.gbRotate.TabStop = false;
			this.gbRotate.Text = "Rotate by [degrees]";
			// 
			// chbRotBack
			// 
			this.chbRotBack.AutoSize = true;
			this.chbRotBack.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.chbRotBack.Location = new System.Drawing.Point(95, 32);
			this.chbRotBack.Name = "chbRotBack";
			this.chbRotBack.Size = new System.Drawing.Size(81, 17);
			this.chbRotBack.TabIndex = 1;
			this.chbRotBack.Text = "Backwards";
			this.chbRotBack.UseVisualStyleBackColor = true;
			// 
			// numRot
			// 
			this.numRot.BackColor = System.Drawing.Color.White;
			this.numRot.DescriptionText = "Rotation in degrees around any of current axes.";
			this.numRot.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.numRot.ForeColor = System.Drawing.Color.Black;
			this.numRot.Location = new System.Drawing.Point(14, 30);
			this.numRot.MaxLength = 32;
			this.numRot.Name = "numRot";
			this.numRot.Size = new System.Drawing.Size(75, 22);
			this.numRot.TabIndex = 0;
			this.numRot.Text = "0";
			this.numRot.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numRot.Value = 0F;
			// 
			// btnRotY
			// 
			this.btnRotY.BackColor = System.Drawing.SystemColors.Control;
			this.btnRotY.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.btnRotY.ForeColor = System.Drawing.Color.ForestGreen;
			this.btnRotY.Location = new System.Drawing.Point(95, 58);
			this.btnRotY.Name = "btnRotY";
			this.btnRotY.Size = new System.Drawing.Size(75, 23);
			this.btnRotY.TabIndex = 3;
			this.btnRotY.Text = "Around Y";
			this.btnRotY.UseVisualStyleBackColor = true;
			this.btnRotY.Click += new System.EventHandler(this.btnRotY_Click);
			// 
			// btnRotX
			// 
			this.btnRotX.BackColor = System.Drawing.SystemColors.Control;
			this.btnRotX.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.btnRotX.ForeColor = System.Drawing.Color.Red;
			this.btnRotX.Location = new System.Drawing.Point(14, 58);
			this.btnRotX.Name = "btnRotX";
			this.btnRotX.Size = new System.Drawing.Size(75, 23);
			this.btnRotX.TabIndex = 2;
			this.btnRotX.Text = "Around X";
			this.btnRotX.UseVisualStyleBackColor = true;
			this.btnRotX.Click += new System.EventHandler(this.btnRotX_Click);
			// 
			// btnRotZ
			// 
			this.btnRotZ.BackColor = System.Drawing.SystemColors.Control;
			this.btnRotZ.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.btnRotZ.ForeColor = System.Drawing.Color.Blue;
			this.btnRotZ.Location = new System.Drawing.Point(176, 58);
			this.btnRotZ.Name = "btnRotZ";
			this.btnRotZ.Size = new System.Drawing.Size(75, 23);
			this.btnRotZ.TabIndex = 4;
			this.btnRotZ.Text = "Around Z";
			this.btnRotZ.UseVisualStyleBackColor = true;
			this.btnRotZ.Click += new System.EventHandler(this.btnRotZ_Click);
			// 
			// gbTranslate
			// 
			this.gbTranslate.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.gbTranslate.Controls.Add(this.btnTransZ);
			this.gbTranslate.Controls.Add(this.numTrans);
			this.gbTranslate.Controls.Add(this.btnTransY);
			this.gbTranslate.Controls.Add(this.chbTransBack);
			this.gbTranslate.Controls.Add(this.btnTransX);
			this.gbTranslate.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.gbTranslate.Location = new System.Drawing.Point(20, 30);
			this.gbTranslate.Name = "gbTranslate";
			this.gbTranslate.Padding = new System.Windows.Forms.Padding(12);
			this.gbTranslate.Size = new System.Drawing.Size(266, 96);
			this.gbTranslate.TabIndex = 8;
			this.gbTranslate.TabStop = false;
			this.gbTranslate.Text = "Translate by [distance]";
			// 
			// btnTransZ
			// 
			this.btnTransZ.BackColor = System.Drawing.SystemColors.Control;
			this.btnTransZ.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.btnTransZ.ForeColor = System.Drawing.Color.Blue;
			this.btnTransZ.Location = new System.Drawing.Point(176, 58);
			this.btnTransZ.Name = "btnTransZ";
			this.btnTransZ.Size = new System.Drawing.Size(75, 23);
			this.btnTransZ.TabIndex = 4;
			this.btnTransZ.Text = "Along Z";
			this.btnTransZ.UseVisualStyleBackColor = true;
			this.btnTransZ.Click += new System.EventHandler(this.btnTransZ_Click);
			// 
			// numTrans
			// 
			this.numTrans.BackColor = System.Drawing.Color.White;
			this.numTrans.DescriptionText = "Linear translation along any of current axes.";
			this.numTrans.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.numTrans.ForeColor = System.Drawing.Color.Black;
			this.numTrans.Location = new System.Drawing.Point(14, 30);
			this.numTrans.MaxLength = 32;
			this.numTrans.Name = "numTrans";
			this.numTrans.Size = new System.Drawing.Size(75, 22);
			this.numTrans.TabIndex = 0;
			this.numTrans.Text = "0";
			this.numTrans.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numTrans.Value = 0F;
			// 
			// btnTransY
			// 
			this.btnTransY.BackColor = System.Drawing.SystemColors.Control;
			this.btnTransY.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.btnTransY.ForeColor = System.Drawing.Color.ForestGreen;
			this.btnTransY.Location = new System.Drawing.Point(95, 58);
			this.btnTransY.Name = "btnTransY";
			this.btnTransY.Size = new System.Drawing.Size(75, 23);
			this.btnTransY.TabIndex = 3;
			this.btnTransY.Text = "Along Y";
			this.btnTransY.UseVisualStyleBackColor = true;
			this.btnTransY.Click += new System.EventHandler(this.btnTransY_Click);
			// 
			// chbTransBack
			// 
			this.chbTransBack.AutoSize = true;
			this.chbTransBack.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.chbTransBack.Location = new System.Drawing.Point(95, 32);
			this.chbTransBack.Name = "chbTransBack";
			this.chbTransBack.Size = new System.Drawing.Size(81, 17);
			this.chbTransBack.TabIndex = 1;
			this.chbTransBack.Text = "Backwards";
			this.chbTransBack.UseVisualStyleBackColor = true;
			// 
			// btnTransX
			// 
			this.btnTransX.BackColor = System.Drawing.SystemColors.Control;
			this.btnTransX.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.btnTransX.ForeColor = System.Drawing.Color.Red;
			this.btnTransX.Location = new System.Drawing.Point(14, 58);
			this.btnTransX.Name = "btnTransX";
			this.btnTransX.Size = new System.Drawing.Size(75, 23);
			this.btnTransX.TabIndex = 2;
			this.btnTransX.Text = "Along X";
			this.btnTransX.UseVisualStyleBackColor = true;
			this.btnTransX.Click += new System.EventHandler(this.btnTransX_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.BackColor = System.Drawing.SystemColors.Control;
			this.btnClose.Location = new System.Drawing.Point(211, 13);
			this.btnClose.Margin = new System.Windows.Forms.Padding(12, 12, 20, 12);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// pnlSeparator
			// 
			this.pnlSeparator.BackColor = System.Drawing.SystemColors.ControlDark;
			this.pnlSeparator.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlSeparator.Location = new System.Drawing.Point(0, 0);
			this.pnlSeparator.Name = "pnlSeparator";
			this.pnlSeparator.Size = new System.Drawing.Size(306, 1);
			this.pnlSeparator.TabIndex = 16;
			// 
			// pnlCmd
			// 
			this.pnlCmd.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.pnlCmd.Controls.Add(this.btnHelp);
			this.pnlCmd.Controls.Add(this.btnClose);
			this.pnlCmd.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlCmd.Location = new System.Drawing.Point(0, 274);
			this.pnlCmd.Name = "pnlCmd";
			this.pnlCmd.Size = new System.Drawing.Size(306, 48);
			this.pnlCmd.TabIndex = 0;
			// 
			// FeaCSysTraFrm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(306, 322);
			this.Controls.Add(this.pnlWork);
			this.Controls.Add(this.pnlCmd);
			this.Controls.Add(this.pnlSeparator);
			this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FeaCSysTraFrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Coordinate system transform";
			this.pnlWork.ResumeLayout(false);
			this.gbRotate.ResumeLayout(false);
			this.gbRotate.PerformLayout();
			this.gbTranslate.ResumeLayout(false);
			this.gbTranslate.PerformLayout();
			this.pnlCmd.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		void LocalizeComponentEn() {
			btnHelp.Text = "Help";
			gbRotate.Text = "Rotate by [degrees]";
			chbRotBack.Text = "Backwards";
			numRot.DescriptionText = "Rotation in degrees around any of current axes.";
			btnRotY.Text = "Around Y";
			btnRotX.Text = "Around X";
			btnRotZ.Text = "Around Z";
			gbTranslate.Text = "Translate by [distance]";
			btnTransZ.Text = "Along Z";
			numTrans.DescriptionText = "Linear translation along any of current axes.";
			btnTransY.Text = "Along Y";
			chbTransBack.Text = "Backwards";
			btnTransX.Text = "Along X";
			btnClose.Text = "Close";
			this.Text = "Coordinate system transform";
		}

		/// <summary>
		/// Leaves both DescriptionText values, the translate group caption and the window title in
		/// English.
		/// </summary>
		void LocalizeComponentJp() {
			btnHelp.Text =	"ヘルプ";
			gbRotate.Text = "回転移動（単位：度）";
			chbRotBack.Text = "反転";
			btnRotY.Text = "Y軸周り";
			btnRotX.Text = "X軸周り";
			btnRotZ.Text = "Z軸周り";
			btnTransZ.Text = "Z軸方向";
			btnTransY.Text = "Y軸方向";
			chbTransBack.Text = "反転";
			btnTransX.Text = "X軸方向";
			btnClose.Text = "閉じる";
		}

		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.Panel pnlWork;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Panel pnlSeparator;
		private System.Windows.Forms.Panel pnlCmd;
		private System.Windows.Forms.GroupBox gbTranslate;
		private System.Windows.Forms.CheckBox chbTransBack;
		private ZenroNia.EngNumBoxFlt numTrans;
		private System.Windows.Forms.Button btnTransZ;
		private System.Windows.Forms.Button btnTransX;
		private System.Windows.Forms.Button btnTransY;
		private System.Windows.Forms.GroupBox gbRotate;
		private System.Windows.Forms.CheckBox chbRotBack;
		private ZenroNia.EngNumBoxFlt numRot;
		private System.Windows.Forms.Button btnRotY;
		private System.Windows.Forms.Button btnRotX;
		private System.Windows.Forms.Button btnRotZ;
#endregion
	} // End of class definition
} // End of namespace
