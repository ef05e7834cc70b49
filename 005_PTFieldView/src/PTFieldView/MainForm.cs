/*
 * Main window of a viewer for xobj model files, built around a DrawerCon control that does the
 * rendering while the toolbar buttons toggle its display options. A file comes either from the
 * first command-line argument once the form is shown or from the Open dialog, and is loaded on a
 * worker task by TryLoadObjFile while the form is marked busy. After a load, toolbar check states
 * are reset to match whether the model carries field data. Colour settings are copied between the
 * static MColors float arrays and the static OptionsFrm Color properties, in both directions,
 * through ToColor and ToF3Color.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading.Tasks;
using PTFieldView.Gr;
using MColors = TorsaNor.Gr.MColors;
using System.ComponentModel;

namespace PTFieldView {
    public class MainForm : Form {
        /// <summary>
        /// Path of the model currently shown; reset to empty when there is no file or a load fails,
        /// which also blanks the file-name label.
        /// </summary>
        string xobjFileName;
        IContainer components = null;
        StatusStrip statusStrip1;
        ToolStrip toolStripMain;
        ToolStripButton tsbOpen;
        ToolStripButton tsbShowCs;
        ToolStripButton tsbShowScale;
        ToolStripButton tsbShowMesh;
        ToolStripStatusLabel labelRunning;
        ToolStripButton tsbSpecularLight;
        ToolStripButton tsbHelp;
        DrawerCon drw;
        ToolStripStatusLabel labelData;
        ToolStripLabel labelInputFile;
        ToolStripButton tsbShowField;
        ToolStripButton tsbOptions;
        ToolStripButton tsbWireOnlyRot;
      //-------- MainForm -----------------------------------------------
        public MainForm() {
            InitializeComponent();
            this.Load += MainForm_Load;
            this.Shown += MainForm_Shown;
        }
      //-------- MainForm_Load -------------------------------------------
        void MainForm_Load(object sender, EventArgs e) {
            Text = Program.AppNameFull;
            labelInputFile.Text = string.Empty;
            // Drawer settings are initialised before the options below are seeded, since
            // WhiteBackground is read back from the drawer.
            drw.InitialSettings();
         // options dialog initial values
            OptionsFrm.WhiteBackground = drw.ShowWhiteBack;
            OptionsFrm.BgColorTop = ToColor(MColors.BgColorTop);
            OptionsFrm.BgColorMid = ToColor(MColors.BgColorMid);
            OptionsFrm.BgColorBottom = ToColor(MColors.BgColorBottom);
            OptionsFrm.SoColorCad = ToColor(MColors.SoColorCad);
            OptionsFrm.SoColorFree = ToColor(MColors.SoColorFree);
            OptionsFrm.SoColorFixed = ToColor(MColors.SoColorFixed);
            OptionsFrm.SoColorContact = ToColor(MColors.SoColorContact);
            OptionsFrm.SoColorExcluded = ToColor(MColors.SoColorExcluded);
            OptionsFrm.SoColorStripped = ToColor(MColors.SoColorStripped);
            OptionsFrm.SoColorCut = ToColor(MColors.SoColorCut);
            OptionsFrm.SoColorInner = ToColor(MColors.SoColorInner);
            OptionsFrm.WireOpacity = MColors.WireOpacity;
            OptionsFrm.LightIntenAmb = 0;
            OptionsFrm.LightIntenDif = 0;
            OptionsFrm.LightIntenSpe = 0;
            FormMarkReady();
        }
      //-------------------------------------------------------------------
        void MainForm_Shown(object sender, EventArgs e) {
            // File.Exists returns false for a null or empty path, so starting without an argument
            // simply leaves the viewer empty. Loading here rather than in Load lets the window
            // appear before the busy state is shown.
            if(File.Exists(Program.CmdFirstArgument)) {
                xobjFileName = Program.CmdFirstArgument;
                TryLoadObjFile();
            } else {
                xobjFileName = String.Empty;
            }
        }
      //-------------------------------------------------------------------
        void FormMarkReady() {
            this.Cursor = Cursors.Default;
            labelRunning.Visible = false;
            toolStripMain.Enabled = true;
            drw.EnablePanels(true);
        }
      //-------------------------------------------------------------------
        void FormMarkBusy() {
            this.Cursor = Cursors.WaitCursor;
            labelRunning.Visible = true;
            // Disabling the toolbar and panels while busy keeps a second load or a display toggle
            // from starting during the awaited load.
            toolStripMain.Enabled = false;
            drw.EnablePanels(false);
        }
      //----------------------------------------------------------------
        void RefreshDrawer() {
            drw.RefreshDisplay();
        }
      //-------- tsbOpen_Click -------------------------------------------
        void tsbOpen_Click(object sender, EventArgs e) {
            using (OpenFileDialog ofd = new OpenFileDialog()) {
                ofd.Filter = "Xobj Files (*.xobj.zip;*.xobj)|*.xobj.zip;*.xobj";
                ofd.Title = "Open Xobj File";
                if(ofd.ShowDialog() == DialogResult.OK) {
                    xobjFileName = ofd.FileName;
                    TryLoadObjFile();
                }
            }
        }
        /// <summary>
        /// async void is safe to call from event handlers here only because every exception is
        /// caught inside; the continuation after await resumes on the UI thread through the
        /// WinForms synchronization context, so the control updates below run there.
        /// </summary>
        private async void TryLoadObjFile() {
            FormMarkBusy();
            try {
                // LoadObjFile returns any failure as a value instead of throwing, so the task
                // always completes normally and the error is rethrown here on the UI thread to
                // reach the catch block.
                Task<Exception> task = new Task<Exception>(() => { return LoadObjFile(xobjFileName); });
                task.Start();
                Exception err = await task;
                if(err != null) {
                    throw err;
                }
                drw.UpdateAfterLoad();
              // panels
                tsbShowScale.Checked = drw.HaveField;
                drw.ShowPanels(tsbShowScale.Checked);
              // field colors
                tsbShowField.Checked = drw.HaveField;
                drw.ShowField(tsbShowField.Checked);
              // cross section
                tsbShowCs.Checked = false;
                drw.ShowCrossSec(tsbShowCs.Checked);
              // wireframe
                tsbShowMesh.Checked = true;
                drw.ShowWireframe(tsbShowMesh.Checked);
              // specular light
                tsbSpecularLight.Checked = !drw.HaveField;
                drw.EnableSpecularLight(tsbSpecularLight.Checked);
                RefreshDrawer();
            } catch(Exception ex) {
                // On failure the drawer is cleared and panels and wireframe are switched off, so
                // the window falls back to an empty view with no file name.
                xobjFileName = string.Empty;
                drw.Clear();
              // panels
                tsbShowScale.Checked = false;
                drw.ShowPanels(tsbShowScale.Checked);
              // wireframe
                tsbShowMesh.Checked = false;
                drw.ShowWireframe(tsbShowMesh.Checked);
                RefreshDrawer();
                MessageBox.Show(("An error has occured. " + ex.Message), Program.AppName,
                                 MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            if(xobjFileName == string.Empty) {
                labelInputFile.Text = string.Empty;
            } else {
                labelInputFile.Text = Path.GetFileName(xobjFileName);
            }
            // Runs on both success and failure, so the status text always reflects what the drawer
            // holds after Clear or a load.
            labelData.Text = drw.ModelData();
            FormMarkReady();
        }
      //-------------------------------------------------------------------
        Exception LoadObjFile(string filename) {
            try {
                drw.LoadXobjFile(filename);
                return null;
            } catch(System.Exception ex) {
                return ex;
            }
        }
      //-------- tsbShowScale_Click --------------------------------------
        void tsbShowScale_Click(object sender, EventArgs e) {
            drw.ShowPanels(tsbShowScale.Checked);
        }
      //-------- tsbShowCs_Click ----------------------------------------
        void tsbShowCs_Click(object sender, EventArgs e) {
            drw.ShowCrossSec(tsbShowCs.Checked);
            RefreshDrawer();
        }
      //-------- tsbShowField_Click -------------------------------------------------
        void tsbShowField_Click(object sender, EventArgs e) {
            bool show = tsbShowField.Checked;
            drw.ShowField(show);
            // Field colours and specular light are kept mutually exclusive, matching the defaults
            // chosen after a load.
            tsbSpecularLight.Checked = !show;
            drw.EnableSpecularLight(!show);
            RefreshDrawer();
        }
      //-------- tsbShowMesh_Click --------------------------------------
        void tsbShowMesh_Click(object sender, EventArgs e) {
            drw.ShowWireframe(tsbShowMesh.Checked);
            RefreshDrawer();
        }
      //-------- tsbSpecularLight_Click --------------------------------------
        void tsbSpecularLight_Click(object sender, EventArgs e) {
            drw.EnableSpecularLight(tsbSpecularLight.Checked);
            RefreshDrawer();
        }
      //---------- tsbWireOnlyRot_Click -------------------------------------
        void tsbWireOnlyRot_Click(object sender, EventArgs e) {
            // No refresh here, unlike the other toggles.
            drw.SetWireOnlyOption(tsbWireOnlyRot.Checked);
        }
      //-------- tsbOptions_Click ---------------------------------------
        void tsbOptions_Click(object sender, EventArgs e) {
            // OptionsFrm.IsNull guards against opening a second options window while one is
            // already open.
            if(OptionsFrm.IsNull) {
                OptionsFrm optfrm = new OptionsFrm();
                optfrm.ApplyChanges += new EventHandler(optfrm_ApplyChanges);
                optfrm.Show(this);
            }
        }
      //-------- optfrm_ApplyChanges -----------------------------------
        void optfrm_ApplyChanges(object sender, EventArgs e) {
         // reapply settings from system options form
            drw.ShowWhiteBack = OptionsFrm.WhiteBackground;
            MColors.BgColorTop = ToF3Color(OptionsFrm.BgColorTop);
            MColors.BgColorMid = ToF3Color(OptionsFrm.BgColorMid);
            MColors.BgColorBottom = ToF3Color(OptionsFrm.BgColorBottom);
            MColors.SoColorCad = ToF3Color(OptionsFrm.SoColorCad);
            MColors.SoColorFree = ToF3Color(OptionsFrm.SoColorFree);
            MColors.SoColorFixed = ToF3Color(OptionsFrm.SoColorFixed);
            MColors.SoColorContact = ToF3Color(OptionsFrm.SoColorContact);
            MColors.SoColorExcluded = ToF3Color(OptionsFrm.SoColorExcluded);
            MColors.SoColorStripped = ToF3Color(OptionsFrm.SoColorStripped);
            MColors.SoColorCut = ToF3Color(OptionsFrm.SoColorCut);
            MColors.SoColorInner = ToF3Color(OptionsFrm.SoColorInner);
            MColors.WireOpacity = OptionsFrm.WireOpacity;
            drw.SetLightIntensity(OptionsFrm.LightIntenAmb,
                                  OptionsFrm.LightIntenDif,
                                  OptionsFrm.LightIntenSpe);
            RefreshDrawer();
        }
      //-------- tsbHelp_Click ---------------------------------------
        void tsbHelp_Click(object sender, EventArgs e) {
            HelpForm help = new HelpForm();
            help.Show(this);
        }
      //-------------------------------------------------------------------
        float[] ToF3Color(Color c) {
            // Maps 0..255 channels to 0..1 floats, e.g. R = 128 gives 128 / 255 ≈ 0.502; alpha is
            // dropped.
            return (new float[3] { ((float)c.R) / 255, ((float)c.G) / 255, ((float)c.B) / 255 });
        }
        /// <summary>
        /// Reverse of ToF3Color; Convert.ToInt32 rounds to the nearest integer with ties to even,
        /// so 0.502 * 255 ≈ 128.0 returns 128 and 0.5 * 255 = 127.5 becomes 128. Inputs outside
        /// 0..1 give channels outside 0..255, which Color.FromArgb rejects with an exception.
        /// </summary>
        Color ToColor(float[] c) {
            return Color.FromArgb(Convert.ToInt32(c[0] * 255),
                                  Convert.ToInt32(c[1] * 255),
                                  Convert.ToInt32(c[2] * 255));
        }
      //-------------------------------------------------------------------
        protected override void Dispose(bool disposing) {
            // Standard designer disposal: the components container is released only when disposing
            // explicitly, before the base form cleans up its own controls.
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
      //-------- InitializeComponent -------------------------------------
        void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            statusStrip1 = new StatusStrip();
            labelRunning = new ToolStripStatusLabel();
            labelData = new ToolStripStatusLabel();
            toolStripMain = new ToolStrip();
            tsbOpen = new ToolStripButton();
            tsbShowScale = new ToolStripButton();
            tsbShowField = new ToolStripButton();
            tsbShowCs = new ToolStripButton();
            tsbShowMesh = new ToolStripButton();
            tsbSpecularLight = new ToolStripButton();
            tsbWireOnlyRot = new ToolStripButton();
            tsbOptions = new ToolStripButton();
            tsbHelp = new ToolStripButton();
            labelInputFile = new ToolStripLabel();
            drw = new DrawerCon();
            statusStrip1.SuspendLayout();
            toolStripMain.SuspendLayout();
            this.SuspendLayout();
          // statusStrip1
            statusStrip1.Items.AddRange(new ToolStripItem[] { labelRunning, labelData });
            statusStrip1.Location = new Point(0, 719);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new Size(1264, 22);
            statusStrip1.TabIndex = 0;
            statusStrip1.Text = "statusStripMain";
          // labelRunning
            labelRunning.DisplayStyle = ToolStripItemDisplayStyle.Image;
            labelRunning.Image = Properties.Resources.Running;
            labelRunning.ImageScaling = ToolStripItemImageScaling.None;
            labelRunning.Margin = new Padding(8, 3, 0, 2);
            labelRunning.Name = "labelRunning";
            labelRunning.Size = new Size(160, 17);
          // labelData
            labelData.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            labelData.Margin = new Padding(4, 3, 0, 2);
            labelData.Name = "labelData";
            labelData.Size = new Size(98, 17);
            labelData.Text = "Vtx =   |   Fac =";
          // toolStripMain
            toolStripMain.AutoSize = false;
            toolStripMain.GripStyle = ToolStripGripStyle.Hidden;
            toolStripMain.Items.AddRange(new ToolStripItem[] {
                tsbOpen, tsbShowScale, tsbShowField, tsbShowCs, tsbShowMesh,
                tsbSpecularLight, tsbWireOnlyRot, tsbOptions, tsbHelp, labelInputFile });
            toolStripMain.Location = new Point(0, 0);
            toolStripMain.Name = "toolStripMain";
            toolStripMain.Padding = new Padding(4);
            toolStripMain.Size = new Size(1264, 48);
            toolStripMain.TabIndex = 1;
            toolStripMain.Text = "toolStripMain";
          // tsbOpen
            tsbOpen.AutoToolTip = false;
            tsbOpen.Image = Properties.Resources.FileOpen;
            tsbOpen.ImageScaling = ToolStripItemImageScaling.None;
            tsbOpen.ImageTransparentColor = Color.Magenta;
            tsbOpen.Margin = new Padding(16, 1, 0, 2);
            tsbOpen.Name = "tsbOpen";
            tsbOpen.Size = new Size(79, 37);
            tsbOpen.Text = "Open ... ";
            tsbOpen.Click += new EventHandler(tsbOpen_Click);
          // tsbShowScale
            tsbShowScale.AutoToolTip = false;
            tsbShowScale.CheckOnClick = true;
            tsbShowScale.Image = Properties.Resources.GeometryScalePanel;
            tsbShowScale.ImageScaling = ToolStripItemImageScaling.None;
            tsbShowScale.ImageTransparentColor = Color.Magenta;
            tsbShowScale.Margin = new Padding(16, 1, 0, 2);
            tsbShowScale.Name = "tsbShowScale";
            tsbShowScale.Padding = new Padding(16, 0, 0, 0);
            tsbShowScale.Size = new Size(110, 37);
            tsbShowScale.Text = "Scale panel";
            tsbShowScale.Click += new EventHandler(tsbShowScale_Click);
          // tsbShowField
            tsbShowField.AutoToolTip = false;
            tsbShowField.CheckOnClick = true;
            tsbShowField.Image = Properties.Resources.Field;
            tsbShowField.ImageScaling = ToolStripItemImageScaling.None;
            tsbShowField.ImageTransparentColor = Color.Magenta;
            tsbShowField.Margin = new Padding(16, 1, 0, 2);
            tsbShowField.Name = "tsbShowField";
            tsbShowField.Padding = new Padding(16, 0, 0, 0);
            tsbShowField.Size = new Size(76, 37);
            tsbShowField.Text = "Field";
            tsbShowField.Click += new EventHandler(tsbShowField_Click);
          // tsbShowCs
            tsbShowCs.AutoToolTip = false;
            tsbShowCs.CheckOnClick = true;
            tsbShowCs.Image = Properties.Resources.GeometryCrossSec;
            tsbShowCs.ImageScaling = ToolStripItemImageScaling.None;
            tsbShowCs.ImageTransparentColor = Color.Magenta;
            tsbShowCs.Margin = new Padding(16, 1, 0, 2);
            tsbShowCs.Name = "tsbShowCs";
            tsbShowCs.Padding = new Padding(16, 0, 0, 0);
            tsbShowCs.Size = new Size(123, 37);
            tsbShowCs.Text = "Cross-section";
            tsbShowCs.Click += new EventHandler(tsbShowCs_Click);
          // tsbShowMesh
            tsbShowMesh.AutoToolTip = false;
            tsbShowMesh.CheckOnClick = true;
            tsbShowMesh.Image = Properties.Resources.Mesh;
            tsbShowMesh.ImageScaling = ToolStripItemImageScaling.None;
            tsbShowMesh.ImageTransparentColor = Color.Magenta;
            tsbShowMesh.Margin = new Padding(16, 1, 0, 2);
            tsbShowMesh.Name = "tsbShowMesh";
            tsbShowMesh.Padding = new Padding(16, 0, 0, 0);
            tsbShowMesh.Size = new Size(80, 37);
            tsbShowMesh.Text = "Mesh";
            tsbShowMesh.Click += new EventHandler(tsbShowMesh_Click);
          // tsbSpecularLight
            tsbSpecularLight.AutoToolTip = false;
            tsbSpecularLight.CheckOnClick = true;
            tsbSpecularLight.Image = Properties.Resources.Light;
            tsbSpecularLight.ImageScaling = ToolStripItemImageScaling.None;
            tsbSpecularLight.ImageTransparentColor = Color.Magenta;
            tsbSpecularLight.Margin = new Padding(16, 1, 0, 2);
            tsbSpecularLight.Name = "tsbSpecularLight";
            tsbSpecularLight.Padding = new Padding(16, 0, 0, 0);
            tsbSpecularLight.Size = new Size(83, 37);
            tsbSpecularLight.Text = "Lights";
            tsbSpecularLight.Click += new EventHandler(tsbSpecularLight_Click);
          // tsbWireOnlyRot
            tsbWireOnlyRot.AutoToolTip = false;
            tsbWireOnlyRot.CheckOnClick = true;
            tsbWireOnlyRot.Image = Properties.Resources.WireOnlyRot;
            tsbWireOnlyRot.ImageScaling = ToolStripItemImageScaling.None;
            tsbWireOnlyRot.ImageTransparentColor = Color.Magenta;
            tsbWireOnlyRot.Margin = new Padding(16, 1, 0, 2);
            tsbWireOnlyRot.Name = "tsbWireOnlyRot";
            tsbWireOnlyRot.Padding = new Padding(16, 0, 0, 0);
            tsbWireOnlyRot.Size = new Size(122, 37);
            tsbWireOnlyRot.Text = "Fast rotations";
            tsbWireOnlyRot.Click += new EventHandler(tsbWireOnlyRot_Click);
          // tsbOptions
            tsbOptions.AutoToolTip = false;
            tsbOptions.Image = Properties.Resources.Options;
            tsbOptions.ImageScaling = ToolStripItemImageScaling.None;
            tsbOptions.ImageTransparentColor = Color.Magenta;
            tsbOptions.Margin = new Padding(16, 1, 0, 2);
            tsbOptions.Name = "tsbOptions";
            tsbOptions.Padding = new Padding(16, 0, 0, 0);
            tsbOptions.Size = new Size(105, 37);
            tsbOptions.Text = "Options ...";
            tsbOptions.Click += new EventHandler(tsbOptions_Click);
          // tsbHelp
            tsbHelp.AutoToolTip = false;
            tsbHelp.Image = Properties.Resources.Help;
            tsbHelp.ImageScaling = ToolStripItemImageScaling.None;
            tsbHelp.ImageTransparentColor = Color.Magenta;
            tsbHelp.Margin = new Padding(16, 1, 0, 2);
            tsbHelp.Name = "tsbHelp";
            tsbHelp.Padding = new Padding(16, 0, 0, 0);
            tsbHelp.Size = new Size(76, 37);
            tsbHelp.Text = "Help";
            tsbHelp.Click += new EventHandler(tsbHelp_Click);
          // labelInputFile
            labelInputFile.Alignment = ToolStripItemAlignment.Right;
            labelInputFile.Font = new Font("Segoe UI", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            labelInputFile.ForeColor = Color.SteelBlue;
            labelInputFile.Margin = new Padding(0, 1, 8, 2);
            labelInputFile.Name = "labelInputFile";
            labelInputFile.Size = new Size(80, 37);
            labelInputFile.Text = "Filename";
          // drw
            drw.Dock = DockStyle.Fill;
            drw.Location = new Point(0, 48);
            drw.Name = "drw";
            drw.ShowWhiteBack = false;
            drw.Size = new Size(1264, 671);
            drw.TabIndex = 2;
          // MainForm
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(1264, 741);
            this.Controls.Add(drw);
            this.Controls.Add(statusStrip1);
            this.Controls.Add(toolStripMain);
            this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new Size(1200, 700);
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "DORVAVEL RalnoVioFieldViewer";
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            toolStripMain.ResumeLayout(false);
            toolStripMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
