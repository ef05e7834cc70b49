/*
 * A Windows Forms window that plays tutorial videos in an embedded Windows Media Player control,
 * with the video picked from a toolbar combo box. The combo shows a placeholder until it is first
 * opened. At that point the list is read from a content file in the video folder, and picking an
 * entry sets the player's URL. Static fields are shared by every instance: they keep the last
 * normal-window position and a status flag, exposed through IsNull, that Load sets to Ready and
 * FormClosed resets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace TorsaNor.Uti
{
    public class VideoViewFrm : Form
    {
        private const string Logo = "Tutorial video form";
        private const string ContentFile = "content.txt";

        private enum ToolStatus { Null, Ready };
        /// <summary>
        /// Static, so IsNull is true before any form has loaded and again after any form closes.
        /// </summary>
        private static ToolStatus toolStatus = ToolStatus.Null;
        private string videoFolder;
        private List<string> videoFilePaths;
        public static bool IsNull { get { return toolStatus == ToolStatus.Null; } }
        private static string navigatePath = string.Empty;
        public static string NavigatePath { get { return navigatePath; } }

        #region Position

        /// <summary>
        /// Set only by the LocationChanged handler; once true, later instances open at the saved
        /// point instead of the designer's centered start position.
        /// </summary>
        private static bool havePosition = false;
        private static Point Position = new Point();

        #endregion

        #region Constructor

        public VideoViewFrm(string videoDir)
        {
            InitializeComponent();
            this.videoFolder = videoDir;
            // Makes the first video choice maximize the window; later choices leave the window
            // state alone.
            this.firstVideoDisplay = true;

            this.Load += new EventHandler(TutorialFormExFrm_Load);
            FormClosed += new FormClosedEventHandler(TutorialFormExFrm_FormClosed);
        }

        #endregion

        #region Event Handler

        private void TutorialFormExFrm_Load(object sender, EventArgs e)
        {
            if (havePosition)
            {
                Location = new Point(Position.X, Position.Y);
            }

            this.Text = "DORVAVEL RalnoVio Help";

            // Placeholder at index 0; it is removed when LoadContent clears the items.
            cbTutorials.Items.Add("Select tutorial ...");
            cbTutorials.SelectedIndex = 0;

            // These handlers are attached after the saved location is applied, so restoring it
            // does not run the LocationChanged handler.
            LocationChanged += new EventHandler(TutorialFormExFrm_LocationChanged);
            cbTutorials.DropDown += new EventHandler(cbTutorials_DropDown);
            cbTutorials.DropDownClosed += new EventHandler(cbTutorials_DropDownClosed);
            toolStatus = ToolStatus.Ready;
        }

        private void cbTutorials_DropDown(object sender, EventArgs e)
        {
            // videoFilePaths stays null only until the first drop-down, so the file is read at
            // most once. The selection handler is attached only here, so the placeholder selection
            // made in Load never starts playback.
            if (this.videoFilePaths == null)
            {
                LoadContent(Path.Combine(videoFolder, VideoViewFrm.ContentFile));
                cbTutorials.SelectedIndexChanged += new EventHandler(cbTutorials_SelectedIndexChanged);
            }
        }

        private void cbTutorials_DropDownClosed(object sender, EventArgs e)
        {
            this.axWMPlayer.Focus();
        }

        private bool firstVideoDisplay;

        private void cbTutorials_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (firstVideoDisplay)
            {
                firstVideoDisplay = false;
                WindowState = FormWindowState.Maximized;
            }
            int index = this.cbTutorials.SelectedIndex;
            // The index matches videoFilePaths because LoadContent adds to both lists in step. For
            // example, lines "Intro|a.mp4" and "Setup|b.mp4" make index 1 play b.mp4 in the video
            // folder.
            this.axWMPlayer.URL = this.videoFilePaths[index];
        }

        private void TutorialFormExFrm_LocationChanged(object sender, EventArgs e)
        {
            // Only positions in the normal state are saved, so maximized or minimized coordinates
            // never become the restore point.
            if (WindowState == FormWindowState.Normal)
            {
                Position.X = Location.X;
                Position.Y = Location.Y;

                havePosition = true;
            }
        }

        private void TutorialFormExFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
            navigatePath = String.Empty;
            toolStatus = ToolStatus.Null;
            GC.Collect();
        }

        #endregion

        #region Private Procedures

        private void LoadContent(string file)
        {
            try
            {
                // The list is created before the read, so a failed read still leaves it non-null
                // and stops a reload on the next drop-down.
                videoFilePaths = new List<string>();

                cbTutorials.Items.Clear();

                var lines = File.ReadAllLines(file);

                foreach (var line in lines)
                {
                    // Blank lines and lines without a '|' are skipped; fields after the second are
                    // ignored.
                    if (line.Trim() == string.Empty) continue;
                    var items = line.Split(VideoViewFrm.Separators);
                    if (items.Length < 2) continue;
                    cbTutorials.Items.Add(items[0].Trim());
                    videoFilePaths.Add(Path.Combine(videoFolder, items[1].Trim()));
                }
            }
            catch (Exception ex)
            {
                // Entries added before the failure stay in both lists.
                MessageBox.Show("Error while loading tutorials content. " + ex.Message, VideoViewFrm.Logo,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private static char DataSeparator = '|';
        /// <summary>
        /// Split takes a char array, so the single separator is wrapped once here.
        /// </summary>
        private static char[] Separators = new char[] { DataSeparator };

        #endregion

        #region Auto generated by Designer

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VideoViewFrm));
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.toolStripLabelHead = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cbTutorials = new System.Windows.Forms.ToolStripComboBox();
            this.tsLabelCopyright = new System.Windows.Forms.ToolStripLabel();
            this.imageListContent = new System.Windows.Forms.ImageList(this.components);
            this.axWMPlayer = new AxWMPLib.AxWindowsMediaPlayer();
            this.toolStripMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axWMPlayer)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStripMain
            // 
            this.toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelHead,
            this.toolStripSeparator1,
            this.cbTutorials,
            this.tsLabelCopyright});
            this.toolStripMain.Location = new System.Drawing.Point(0, 0);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new System.Drawing.Size(1184, 33);
            this.toolStripMain.TabIndex = 1;
            // 
            // toolStripLabelHead
            // 
            this.toolStripLabelHead.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.toolStripLabelHead.Image = global::TorsaNor.Uti.Properties.Resources.DorvavelRalnoVioHead;
            this.toolStripLabelHead.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripLabelHead.Name = "toolStripLabelHead";
            this.toolStripLabelHead.Size = new System.Drawing.Size(240, 30);
            this.toolStripLabelHead.Text = "  DORVAVEL RalnoVio  Tutorials";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(12, 0, 12, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 33);
            // 
            // cbTutorials
            // 
            this.cbTutorials.BackColor = System.Drawing.Color.White;
            this.cbTutorials.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTutorials.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cbTutorials.ForeColor = System.Drawing.Color.Blue;
            this.cbTutorials.MaxDropDownItems = 16;
            this.cbTutorials.Name = "cbTutorials";
            this.cbTutorials.Size = new System.Drawing.Size(340, 33);
            // 
            // tsLabelCopyright
            // 
            this.tsLabelCopyright.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsLabelCopyright.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.tsLabelCopyright.Name = "tsLabelCopyright";
            this.tsLabelCopyright.Size = new System.Drawing.Size(244, 30);
            this.tsLabelCopyright.Text = "Copyright © DORVAVEL d.o.o. All rights reserved.";
            // 
            // imageListContent
            // 
            this.imageListContent.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListContent.ImageStream")));
            this.imageListContent.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListContent.Images.SetKeyName(0, "StatusLogNull.png");
            this.imageListContent.Images.SetKeyName(1, "StatusLogOk.png");
            // 
            // axWMPlayer
            // 
            this.axWMPlayer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axWMPlayer.Enabled = true;
            this.axWMPlayer.Location = new System.Drawing.Point(0, 33);
            this.axWMPlayer.Name = "axWMPlayer";
            this.axWMPlayer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWMPlayer.OcxState")));
            this.axWMPlayer.Size = new System.Drawing.Size(1184, 728);
            this.axWMPlayer.TabIndex = 5;
            // 
            // VideoViewFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1184, 761);
            this.Controls.Add(this.axWMPlayer);
            this.Controls.Add(this.toolStripMain);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1000, 600);
            this.Name = "VideoViewFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DORVAVEL RalnoVio Help";
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axWMPlayer)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStripMain;
        private ToolStripLabel toolStripLabelHead;
        private ToolStripSeparator toolStripSeparator1;
        private ImageList imageListContent;
        private ToolStripComboBox cbTutorials;
        private AxWMPLib.AxWindowsMediaPlayer axWMPlayer;
        private System.Windows.Forms.ToolStripLabel tsLabelCopyright;

        #endregion
    }
}
