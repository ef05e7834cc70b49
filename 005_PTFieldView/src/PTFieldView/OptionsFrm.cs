/*
 * A tool window that lets the user edit rendering settings held in public static fields of
 * OptionsFrm, through a property grid bound to the nested OptionsParam adapter. The adapter's
 * properties read and write those static fields directly, so every grid edit lands in the shared
 * state at once. Loading the form creates the adapter, binds it to the grid and marks the tool
 * Ready. Closing the form marks it Null again, which IsNull reports to callers. Apply raises
 * ApplyChanges so subscribers can react to the current static values.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace PTFieldView
{
	public class OptionsFrm : System.Windows.Forms.Form
	{
		#region inner class Partition

		/// <summary>
		/// Adapter with no state of its own: each property forwards to a static field of
		/// OptionsFrm, and its attributes set the category, display name and help text the property
		/// grid shows.
		/// </summary>
		class OptionsParam
		{
			#region User properties *** Background category

			/// <summary>
			/// A categorized PropertyGrid sorts categories alphabetically, so the letter prefixes
			/// fix their order as Background, Model, then Lights.
			/// </summary>
			const string catBackground = "A  Background";
			const string catModel = "B  Model";
			const string catLights = "C  Lights intensity";

			[global::System.ComponentModel.CategoryAttribute(catBackground)]
			[global::System.ComponentModel.DescriptionAttribute("Indicates whether to render white background with no color gradients.")]
			[global::System.ComponentModel.DisplayName("Solid white")]
			public bool WhiteBackground
			{
				get { return OptionsFrm.WhiteBackground; }
				set { OptionsFrm.WhiteBackground = value; }
			}

			[global::System.ComponentModel.CategoryAttribute(catBackground)]
			[global::System.ComponentModel.DescriptionAttribute("Color of the top region of the rendering control.")]
			[global::System.ComponentModel.DisplayName("Top color")]
			public Color TopColor
			{
				get { return BgColorTop; }
				set { BgColorTop = value; }
			}

			[global::System.ComponentModel.CategoryAttribute(catBackground)]
			[global::System.ComponentModel.DescriptionAttribute("Color of the middle region of the rendering control.")]
			[global::System.ComponentModel.DisplayName("Middle color")]
			public Color MiddleColor
			{
				get { return BgColorMid; }
				set { BgColorMid = value; }
			}

			[global::System.ComponentModel.CategoryAttribute(catBackground)]
			[global::System.ComponentModel.DescriptionAttribute("Color of the bottom region of the rendering control.")]
			[global::System.ComponentModel.DisplayName("Bottom color")]
			public Color BottomColor
			{
				get { return BgColorBottom; }
				set { BgColorBottom = value; }
			}

			#endregion

			#region User properties *** Model category

			[global::System.ComponentModel.CategoryAttribute(catModel)]
			[global::System.ComponentModel.DescriptionAttribute("Defines the opacity of the wireframe redered over the solid model.")]
			[global::System.ComponentModel.DisplayName("Wire opacity")]
			public float WireOpacity
			{
				// Unlike the light intensities, no range is enforced here; whatever value the grid
				// passes is stored as given.
				set { OptionsFrm.WireOpacity = value; }
				get { return OptionsFrm.WireOpacity; }
			}

			[global::System.ComponentModel.CategoryAttribute(catModel)]
			[global::System.ComponentModel.DescriptionAttribute("Default color used if no region/surface type data is available.")]
			[global::System.ComponentModel.DisplayName("Default color")]
			public Color CadColor
			{
				set { SoColorCad = value; }
				get { return SoColorCad; }
			}

			[global::System.ComponentModel.CategoryAttribute(catModel)]
			[global::System.ComponentModel.DescriptionAttribute("Color of the free region surface.")]
			[global::System.ComponentModel.DisplayName("Free region color")]
			public Color FreeColor
			{
				set { SoColorFree = value; }
				get { return SoColorFree; }
			}

			[global::System.ComponentModel.CategoryAttribute(catModel)]
			[global::System.ComponentModel.DescriptionAttribute("Color of the fixed region surface.")]
			[global::System.ComponentModel.DisplayName("Fixed region color")]
			public Color FixedColor
			{
				set { SoColorFixed = value; }
				get { return SoColorFixed; }
			}

			[global::System.ComponentModel.CategoryAttribute(catModel)]
			[global::System.ComponentModel.DescriptionAttribute("Color of the contact region surface.")]
			[global::System.ComponentModel.DisplayName("Contact region color")]
			public Color ContactColor
			{
				set { SoColorContact = value; }
				get { return SoColorContact; }
			}

			[global::System.ComponentModel.CategoryAttribute(catModel)]
			[global::System.ComponentModel.DescriptionAttribute("Color of the excluded region surface.")]
			[global::System.ComponentModel.DisplayName("Excluded region color")]
			public Color ExcludedColor
			{
				set { SoColorExcluded = value; }
				get { return SoColorExcluded; }
			}

			[global::System.ComponentModel.CategoryAttribute(catModel)]
			[global::System.ComponentModel.DescriptionAttribute("Color of the stripped surface of the model.")]
			[global::System.ComponentModel.DisplayName("Stripped color")]
			public Color StrippedColor
			{
				set { SoColorStripped = value; }
				get { return SoColorStripped; }
			}

			[global::System.ComponentModel.CategoryAttribute(catModel)]
			[global::System.ComponentModel.DescriptionAttribute("Color of the cut surface of the model.")]
			[global::System.ComponentModel.DisplayName("Cut color")]
			public Color CutColor
			{
				set { SoColorCut = value; }
				get { return SoColorCut; }
			}

			[global::System.ComponentModel.CategoryAttribute(catModel)]
			[global::System.ComponentModel.DescriptionAttribute("Color of the inner surface of the model.")]
			[global::System.ComponentModel.DisplayName("Inner color")]
			public Color InnerColor
			{
				set { SoColorInner = value; }
				get { return SoColorInner; }
			}

			#endregion

			#region User properties *** Lights category

			[global::System.ComponentModel.CategoryAttribute(catLights)]
			[global::System.ComponentModel.DescriptionAttribute("Defines the intensity of ambient lights. Range: [-1, +1]")]
			[global::System.ComponentModel.DisplayName("Ambient intensity")]
			public float LightIntAmb
			{
				// Clamps the value to [-1, +1] before storing it: 1.5 stores 1, -3 stores -1, and
				// 0.4 is stored unchanged. The same rule applies to the diffuse and specular
				// setters below.
				set { LightIntenAmb = Math.Max(-1, Math.Min(value, +1)); }
				get { return LightIntenAmb; }
			}

			[global::System.ComponentModel.CategoryAttribute(catLights)]
			[global::System.ComponentModel.DescriptionAttribute("Defines the intensity of diffuse lights. Range: [-1, +1]")]
			[global::System.ComponentModel.DisplayName("Diffuse intensity")]
			public float LightIntDif
			{
				set { LightIntenDif = Math.Max(-1, Math.Min(value, +1)); }
				get { return LightIntenDif; }
			}

			[global::System.ComponentModel.CategoryAttribute(catLights)]
			[global::System.ComponentModel.DescriptionAttribute("Defines the intensity of specular lights. Range: [-1, +1]")]
			[global::System.ComponentModel.DisplayName("Specular intensity")]
			public float LightIntSpe
			{
				set { LightIntenSpe = Math.Max(-1, Math.Min(value, +1)); }
				get { return LightIntenSpe; }
			}

			#endregion

			public OptionsParam()
			{
			}
		}

		#endregion

		#region inner enum ToolStatus

		/// <summary>
		/// Tracks whether an options form is currently loaded. Null is the first member, so it is
		/// also the default value.
		/// </summary>
		private enum ToolStatus
		{
			Null,
			Ready
		}

		#endregion

		#region Members *** Rendering settings

		/// <summary>
		/// Static, so it is shared by every OptionsFrm instance. It stays Null until some form's
		/// Load handler runs.
		/// </summary>
		private static ToolStatus toolStatus;

		/// <summary>
		/// These settings are static, so they outlive any single form and are shared by all
		/// instances. Until assigned, they hold their type defaults: false, Color.Empty or 0.
		/// </summary>
		public static bool WhiteBackground;
		public static Color BgColorTop, BgColorMid, BgColorBottom;
		public static float WireOpacity;
		public static Color SoColorCad, SoColorFree, SoColorFixed, SoColorContact, SoColorExcluded, SoColorStripped, SoColorCut, SoColorInner;
		public static float LightIntenAmb;
		public static float LightIntenDif;
		public static float LightIntenSpe;

		#endregion

		#region Members

		/// <summary>
		/// Stays null until the Load handler runs. btnApply_Click dereferences it, so Apply depends
		/// on Load having happened first.
		/// </summary>
		OptionsParam properties;

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Panel pnlWork;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Panel pnlSeparator;
		private System.Windows.Forms.Panel pnlCmd;
		private System.Windows.Forms.Button btnApply;

		private global::TorsaNor.Tools.ZenroNia.EngPropGrid pgGrid;

		#endregion

		#region Public properties

		/// <summary>
		/// True before any options form has loaded and again after one closes. Because the status
		/// is a single static value, closing any instance resets it, even if another instance is
		/// still open.
		/// </summary>
		public static bool IsNull
		{
			get { return toolStatus == ToolStatus.Null; }
		}

		#endregion

		#region Constructor

		public OptionsFrm()
		{
			InitializeComponent();

			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;

			// Subscribed here so the grid is bound when the form is first shown, not during
			// construction.
			Load += new EventHandler(thisForm_Load);
			FormClosed += new FormClosedEventHandler(thisForm_FormClosed);
		}

		#endregion

		#region Form event handling

		void thisForm_Load(object sender, EventArgs e)
		{
			OnLoadSettings();
		}

		void thisForm_FormClosed(System.Object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			toolStatus = ToolStatus.Null;
			// Requests a full garbage collection after the form closes.
			GC.Collect();
		}

		#endregion

		#region UI event handling

		public event EventHandler ApplyChanges;
		/// <summary>
		/// Always raises the event with EventArgs.Empty, whatever argument is passed in.
		/// </summary>
		protected virtual void OnApplyChanges(EventArgs e)
		{
			if (ApplyChanges != null)
				ApplyChanges(this, EventArgs.Empty);
		}

		/// <summary>
		/// Copies the background values from the adapter into the static fields and then notifies
		/// listeners. Since the adapter reads those same fields, the other grid edits are already
		/// in place when ApplyChanges fires.
		/// </summary>
		private void btnApply_Click(object sender, System.EventArgs e)
		{
			OptionsFrm.WhiteBackground = properties.WhiteBackground;

			OptionsFrm.BgColorTop = properties.TopColor;
			OptionsFrm.BgColorMid = properties.MiddleColor;
			OptionsFrm.BgColorBottom = properties.BottomColor;

			OnApplyChanges(EventArgs.Empty);
		}

		#endregion

		#region Method to load settings

		/// <summary>
		/// Binds the rendering settings of this form to the property grid.
		/// </summary>
		private void OnLoadSettings()
		{
			// Marks the tool Ready before the grid is bound, so IsNull turns false as soon as
			// loading starts.
			toolStatus = ToolStatus.Ready;

			properties = new OptionsParam();

			//move splitter
			this.pgGrid.MoveSplitterTo(this.pgGrid.Width - 130);

			// Binding the adapter makes the grid read each property's getter, so it shows the
			// current static values grouped by category.
			this.pgGrid.SelectedObject = properties;
		}

		#endregion

		#region Buttons event handling

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		#endregion

		/// <summary>
		/// Disposes the designer component container only on an explicit dispose, then lets the
		/// base Form release its controls and handle.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout: a one-pixel separator docks to the top, the Apply/Close command panel
		/// docks to the bottom, and the work panel holding the anchored grid fills the remaining
		/// space. The window is a fixed tool window without minimize or maximize buttons.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsFrm));
			this.pnlWork = new System.Windows.Forms.Panel();
			this.btnClose = new System.Windows.Forms.Button();
			this.pnlSeparator = new System.Windows.Forms.Panel();
			this.pnlCmd = new System.Windows.Forms.Panel();
			this.btnApply = new System.Windows.Forms.Button();
			this.pgGrid = new global::TorsaNor.Tools.ZenroNia.EngPropGrid();
			this.pnlWork.SuspendLayout();
			this.pnlCmd.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlWork
			// 
			this.pnlWork.Controls.Add(this.pgGrid);
			this.pnlWork.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlWork.Location = new System.Drawing.Point(0, 1);
			this.pnlWork.Name = "pnlWork";
			this.pnlWork.Size = new System.Drawing.Size(364, 472);
			this.pnlWork.TabIndex = 1;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.BackColor = System.Drawing.SystemColors.Control;
			this.btnClose.Location = new System.Drawing.Point(269, 13);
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
			this.pnlSeparator.Size = new System.Drawing.Size(364, 1);
			this.pnlSeparator.TabIndex = 16;
			// 
			// pnlCmd
			// 
			this.pnlCmd.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.pnlCmd.Controls.Add(this.btnApply);
			this.pnlCmd.Controls.Add(this.btnClose);
			this.pnlCmd.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlCmd.Location = new System.Drawing.Point(0, 473);
			this.pnlCmd.Name = "pnlCmd";
			this.pnlCmd.Size = new System.Drawing.Size(364, 48);
			this.pnlCmd.TabIndex = 2;
			// 
			// btnApply
			// 
			this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnApply.BackColor = System.Drawing.SystemColors.Control;
			this.btnApply.Location = new System.Drawing.Point(181, 13);
			this.btnApply.Margin = new System.Windows.Forms.Padding(12, 12, 20, 12);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(75, 23);
			this.btnApply.TabIndex = 0;
			this.btnApply.Text = "Apply";
			this.btnApply.UseVisualStyleBackColor = true;
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// pgGrid
			// 
			this.pgGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.pgGrid.DisabledItemForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(100)))), ((int)(((byte)(150)))));
			this.pgGrid.LineColor = System.Drawing.SystemColors.ControlLight;
			this.pgGrid.Location = new System.Drawing.Point(20, 20);
			this.pgGrid.Name = "pgGrid";
			this.pgGrid.PropertySort = System.Windows.Forms.PropertySort.Categorized;
			this.pgGrid.Size = new System.Drawing.Size(323, 431);
			this.pgGrid.TabIndex = 1;
			this.pgGrid.ToolbarVisible = false;
			// 
			// OptionsFrm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(364, 521);
			this.Controls.Add(this.pnlWork);
			this.Controls.Add(this.pnlCmd);
			this.Controls.Add(this.pnlSeparator);
			this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OptionsFrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Rendering options";
			this.pnlWork.ResumeLayout(false);
			this.pnlCmd.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
