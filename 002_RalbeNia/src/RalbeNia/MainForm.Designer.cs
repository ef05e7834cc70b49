namespace RalbeNia
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.tsbFile = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsbViewManagerLog = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbViewServiceLog = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbViewServiceActLog = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbClearLicense = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbCopyDisabledFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tslabWarning = new System.Windows.Forms.ToolStripLabel();
            this.tsbHelp = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsbHelpView = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbHelpSupport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.ssMain = new System.Windows.Forms.StatusStrip();
            this.sslabImage = new System.Windows.Forms.ToolStripStatusLabel();
            this.sslabSvcState = new System.Windows.Forms.ToolStripStatusLabel();
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabPageLicenses = new System.Windows.Forms.TabPage();
            this.panel5 = new System.Windows.Forms.Panel();
            this.labLicUserComp = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.labLicUserEMail = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.labLicUserSurname = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labLicUserName = new System.Windows.Forms.Label();
            this.tsLicenses = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.dgvLicenses = new RalbeNia.CC.GridViewUpr();
            this.btnRequest = new System.Windows.Forms.Button();
            this.btnLicFileActivate = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.labLicUserId = new System.Windows.Forms.Label();
            this.tabPageService = new System.Windows.Forms.TabPage();
            this.btnSvcIdentify = new System.Windows.Forms.Button();
            this.btnSvcStop = new System.Windows.Forms.Button();
            this.gbSvcConfig = new System.Windows.Forms.GroupBox();
            this.chbHideTokensList = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.rbNetworkLic = new System.Windows.Forms.RadioButton();
            this.rbLocalLic = new System.Windows.Forms.RadioButton();
            this.spSvcPort = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbSvcIpAddress = new System.Windows.Forms.ComboBox();
            this.btnSvcStart = new System.Windows.Forms.Button();
            this.btnSvcInstall = new System.Windows.Forms.Button();
            this.btnSvcUnInstall = new System.Windows.Forms.Button();
            this.tabPageState = new System.Windows.Forms.TabPage();
            this.tsState = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.tsbRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.tsbDeactivate = new System.Windows.Forms.ToolStripButton();
            this.dgvActive = new RalbeNia.CC.GridViewUpr();
            this.txtLogMain = new System.Windows.Forms.TextBox();
            this.wbHelp = new System.Windows.Forms.WebBrowser();
            this.tsMain.SuspendLayout();
            this.ssMain.SuspendLayout();
            this.tabControlMain.SuspendLayout();
            this.tabPageLicenses.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tsLicenses.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLicenses)).BeginInit();
            this.panel1.SuspendLayout();
            this.tabPageService.SuspendLayout();
            this.gbSvcConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spSvcPort)).BeginInit();
            this.tabPageState.SuspendLayout();
            this.tsState.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvActive)).BeginInit();
            this.SuspendLayout();
            // 
            // tsMain
            // 
            this.tsMain.AutoSize = false;
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbFile,
            this.tslabWarning,
            this.tsbHelp});
            this.tsMain.Location = new System.Drawing.Point(0, 0);
            this.tsMain.Name = "tsMain";
            this.tsMain.Size = new System.Drawing.Size(1104, 48);
            this.tsMain.TabIndex = 0;
            this.tsMain.MouseEnter += new System.EventHandler(this.tsMain_MouseEnter);
            // 
            // tsbFile
            // 
            this.tsbFile.AutoToolTip = false;
            this.tsbFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbViewManagerLog,
            this.tsbViewServiceLog,
            this.tsbViewServiceActLog,
            this.toolStripSeparator1,
            this.tsbClearLicense,
            this.tsbCopyDisabledFile,
            this.toolStripSeparator5,
            this.tsbFileExit});
            this.tsbFile.Image = ((System.Drawing.Image)(resources.GetObject("tsbFile.Image")));
            this.tsbFile.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbFile.Name = "tsbFile";
            this.tsbFile.Size = new System.Drawing.Size(77, 45);
            this.tsbFile.Text = "  File   ";
            // 
            // tsbViewManagerLog
            // 
            this.tsbViewManagerLog.Margin = new System.Windows.Forms.Padding(5);
            this.tsbViewManagerLog.Name = "tsbViewManagerLog";
            this.tsbViewManagerLog.Size = new System.Drawing.Size(219, 22);
            this.tsbViewManagerLog.Text = "View manager log ...";
            this.tsbViewManagerLog.Click += new System.EventHandler(this.tsbViewManagerLog_Click);
            // 
            // tsbViewServiceLog
            // 
            this.tsbViewServiceLog.Margin = new System.Windows.Forms.Padding(5);
            this.tsbViewServiceLog.Name = "tsbViewServiceLog";
            this.tsbViewServiceLog.Size = new System.Drawing.Size(219, 22);
            this.tsbViewServiceLog.Text = "View service log ...";
            this.tsbViewServiceLog.Click += new System.EventHandler(this.tsbViewServiceLog_Click);
            // 
            // tsbViewServiceActLog
            // 
            this.tsbViewServiceActLog.Margin = new System.Windows.Forms.Padding(5);
            this.tsbViewServiceActLog.Name = "tsbViewServiceActLog";
            this.tsbViewServiceActLog.Size = new System.Drawing.Size(219, 22);
            this.tsbViewServiceActLog.Text = "View service activity log ...";
            this.tsbViewServiceActLog.Click += new System.EventHandler(this.tsbViewServiceActLog_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(216, 6);
            // 
            // tsbClearLicense
            // 
            this.tsbClearLicense.Margin = new System.Windows.Forms.Padding(5);
            this.tsbClearLicense.Name = "tsbClearLicense";
            this.tsbClearLicense.Size = new System.Drawing.Size(219, 22);
            this.tsbClearLicense.Text = "Clear license ...";
            this.tsbClearLicense.Click += new System.EventHandler(this.tsbClearLicense_Click);
            // 
            // tsbCopyDisabledFile
            // 
            this.tsbCopyDisabledFile.Margin = new System.Windows.Forms.Padding(5);
            this.tsbCopyDisabledFile.Name = "tsbCopyDisabledFile";
            this.tsbCopyDisabledFile.Size = new System.Drawing.Size(219, 22);
            this.tsbCopyDisabledFile.Text = "Copy disabled license file ...";
            this.tsbCopyDisabledFile.Click += new System.EventHandler(this.tsbCopyDisabledFile_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(216, 6);
            // 
            // tsbFileExit
            // 
            this.tsbFileExit.Margin = new System.Windows.Forms.Padding(5);
            this.tsbFileExit.Name = "tsbFileExit";
            this.tsbFileExit.Size = new System.Drawing.Size(219, 22);
            this.tsbFileExit.Text = "Exit";
            this.tsbFileExit.Click += new System.EventHandler(this.tsbFileExit_Click);
            // 
            // tslabWarning
            // 
            this.tslabWarning.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tslabWarning.Image = ((System.Drawing.Image)(resources.GetObject("tslabWarning.Image")));
            this.tslabWarning.Name = "tslabWarning";
            this.tslabWarning.Size = new System.Drawing.Size(169, 45);
            this.tslabWarning.Text = " The license will expire soon";
            // 
            // tsbHelp
            // 
            this.tsbHelp.AutoToolTip = false;
            this.tsbHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbHelpView,
            this.toolStripSeparator2,
            this.tsbHelpSupport,
            this.toolStripSeparator4,
            this.tsbHelpAbout});
            this.tsbHelp.Image = ((System.Drawing.Image)(resources.GetObject("tsbHelp.Image")));
            this.tsbHelp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbHelp.Name = "tsbHelp";
            this.tsbHelp.Size = new System.Drawing.Size(81, 45);
            this.tsbHelp.Text = " Help   ";
            // 
            // tsbHelpView
            // 
            this.tsbHelpView.Margin = new System.Windows.Forms.Padding(5);
            this.tsbHelpView.Name = "tsbHelpView";
            this.tsbHelpView.Size = new System.Drawing.Size(172, 22);
            this.tsbHelpView.Text = "View help ...";
            this.tsbHelpView.Click += new System.EventHandler(this.tsbHelpView_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(169, 6);
            // 
            // tsbHelpSupport
            // 
            this.tsbHelpSupport.Margin = new System.Windows.Forms.Padding(5);
            this.tsbHelpSupport.Name = "tsbHelpSupport";
            this.tsbHelpSupport.Size = new System.Drawing.Size(172, 22);
            this.tsbHelpSupport.Text = "Request support ...";
            this.tsbHelpSupport.Click += new System.EventHandler(this.tsbHelpSupport_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(169, 6);
            // 
            // tsbHelpAbout
            // 
            this.tsbHelpAbout.Margin = new System.Windows.Forms.Padding(5);
            this.tsbHelpAbout.Name = "tsbHelpAbout";
            this.tsbHelpAbout.Size = new System.Drawing.Size(172, 22);
            this.tsbHelpAbout.Text = "About ...";
            this.tsbHelpAbout.Click += new System.EventHandler(this.tsbHelpAbout_Click);
            // 
            // ssMain
            // 
            this.ssMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sslabImage,
            this.sslabSvcState});
            this.ssMain.Location = new System.Drawing.Point(0, 614);
            this.ssMain.Name = "ssMain";
            this.ssMain.Size = new System.Drawing.Size(1104, 27);
            this.ssMain.TabIndex = 1;
            this.ssMain.Text = "statusStripMain";
            // 
            // sslabImage
            // 
            this.sslabImage.Image = global::RalbeNia.Properties.Resources.Error16;
            this.sslabImage.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.sslabImage.Name = "sslabImage";
            this.sslabImage.Size = new System.Drawing.Size(16, 22);
            // 
            // sslabSvcState
            // 
            this.sslabSvcState.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.sslabSvcState.Margin = new System.Windows.Forms.Padding(5);
            this.sslabSvcState.Name = "sslabSvcState";
            this.sslabSvcState.Size = new System.Drawing.Size(126, 17);
            this.sslabSvcState.Text = "License service state";
            // 
            // tabControlMain
            // 
            this.tabControlMain.Controls.Add(this.tabPageLicenses);
            this.tabControlMain.Controls.Add(this.tabPageService);
            this.tabControlMain.Controls.Add(this.tabPageState);
            this.tabControlMain.ItemSize = new System.Drawing.Size(100, 28);
            this.tabControlMain.Location = new System.Drawing.Point(0, 48);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(642, 415);
            this.tabControlMain.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControlMain.TabIndex = 0;
            // 
            // tabPageLicenses
            // 
            this.tabPageLicenses.Controls.Add(this.panel5);
            this.tabPageLicenses.Controls.Add(this.panel4);
            this.tabPageLicenses.Controls.Add(this.panel3);
            this.tabPageLicenses.Controls.Add(this.panel2);
            this.tabPageLicenses.Controls.Add(this.tsLicenses);
            this.tabPageLicenses.Controls.Add(this.dgvLicenses);
            this.tabPageLicenses.Controls.Add(this.btnRequest);
            this.tabPageLicenses.Controls.Add(this.btnLicFileActivate);
            this.tabPageLicenses.Controls.Add(this.label4);
            this.tabPageLicenses.Controls.Add(this.label6);
            this.tabPageLicenses.Controls.Add(this.label8);
            this.tabPageLicenses.Controls.Add(this.label7);
            this.tabPageLicenses.Controls.Add(this.panel1);
            this.tabPageLicenses.Location = new System.Drawing.Point(4, 32);
            this.tabPageLicenses.Name = "tabPageLicenses";
            this.tabPageLicenses.Padding = new System.Windows.Forms.Padding(24);
            this.tabPageLicenses.Size = new System.Drawing.Size(634, 379);
            this.tabPageLicenses.TabIndex = 1;
            this.tabPageLicenses.Text = "License";
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel5.Controls.Add(this.labLicUserComp);
            this.panel5.Location = new System.Drawing.Point(122, 128);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(308, 23);
            this.panel5.TabIndex = 7;
            // 
            // labLicUserComp
            // 
            this.labLicUserComp.AutoSize = true;
            this.labLicUserComp.BackColor = System.Drawing.SystemColors.ControlLight;
            this.labLicUserComp.Location = new System.Drawing.Point(4, 4);
            this.labLicUserComp.Name = "labLicUserComp";
            this.labLicUserComp.Size = new System.Drawing.Size(59, 15);
            this.labLicUserComp.TabIndex = 0;
            this.labLicUserComp.Text = "Company";
            this.labLicUserComp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel4.Controls.Add(this.labLicUserEMail);
            this.panel4.Location = new System.Drawing.Point(122, 102);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(308, 23);
            this.panel4.TabIndex = 7;
            // 
            // labLicUserEMail
            // 
            this.labLicUserEMail.AutoSize = true;
            this.labLicUserEMail.BackColor = System.Drawing.SystemColors.ControlLight;
            this.labLicUserEMail.Location = new System.Drawing.Point(4, 4);
            this.labLicUserEMail.Name = "labLicUserEMail";
            this.labLicUserEMail.Size = new System.Drawing.Size(36, 15);
            this.labLicUserEMail.TabIndex = 0;
            this.labLicUserEMail.Text = "EMail";
            this.labLicUserEMail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel3.Controls.Add(this.labLicUserSurname);
            this.panel3.Location = new System.Drawing.Point(122, 76);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(308, 23);
            this.panel3.TabIndex = 7;
            // 
            // labLicUserSurname
            // 
            this.labLicUserSurname.AutoSize = true;
            this.labLicUserSurname.BackColor = System.Drawing.SystemColors.ControlLight;
            this.labLicUserSurname.Location = new System.Drawing.Point(4, 4);
            this.labLicUserSurname.Name = "labLicUserSurname";
            this.labLicUserSurname.Size = new System.Drawing.Size(54, 15);
            this.labLicUserSurname.TabIndex = 0;
            this.labLicUserSurname.Text = "Surname";
            this.labLicUserSurname.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel2.Controls.Add(this.labLicUserName);
            this.panel2.Location = new System.Drawing.Point(122, 50);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(308, 23);
            this.panel2.TabIndex = 7;
            // 
            // labLicUserName
            // 
            this.labLicUserName.AutoSize = true;
            this.labLicUserName.BackColor = System.Drawing.SystemColors.ControlLight;
            this.labLicUserName.Location = new System.Drawing.Point(4, 4);
            this.labLicUserName.Name = "labLicUserName";
            this.labLicUserName.Size = new System.Drawing.Size(39, 15);
            this.labLicUserName.TabIndex = 0;
            this.labLicUserName.Text = "Name";
            this.labLicUserName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tsLicenses
            // 
            this.tsLicenses.AutoSize = false;
            this.tsLicenses.Dock = System.Windows.Forms.DockStyle.None;
            this.tsLicenses.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel4});
            this.tsLicenses.Location = new System.Drawing.Point(29, 180);
            this.tsLicenses.Name = "tsLicenses";
            this.tsLicenses.Size = new System.Drawing.Size(578, 36);
            this.tsLicenses.TabIndex = 5;
            // 
            // toolStripLabel4
            // 
            this.toolStripLabel4.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripLabel4.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.toolStripLabel4.Name = "toolStripLabel4";
            this.toolStripLabel4.Size = new System.Drawing.Size(51, 33);
            this.toolStripLabel4.Text = "Licenses";
            // 
            // dgvLicenses
            // 
            this.dgvLicenses.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLicenses.Location = new System.Drawing.Point(27, 219);
            this.dgvLicenses.Name = "dgvLicenses";
            this.dgvLicenses.Size = new System.Drawing.Size(580, 131);
            this.dgvLicenses.TabIndex = 4;
            // 
            // btnRequest
            // 
            this.btnRequest.Location = new System.Drawing.Point(467, 24);
            this.btnRequest.Name = "btnRequest";
            this.btnRequest.Size = new System.Drawing.Size(140, 23);
            this.btnRequest.TabIndex = 3;
            this.btnRequest.Text = "Request ...";
            this.btnRequest.UseVisualStyleBackColor = true;
            this.btnRequest.Click += new System.EventHandler(this.btnRequest_Click);
            // 
            // btnLicFileActivate
            // 
            this.btnLicFileActivate.Location = new System.Drawing.Point(467, 53);
            this.btnLicFileActivate.Name = "btnLicFileActivate";
            this.btnLicFileActivate.Size = new System.Drawing.Size(140, 23);
            this.btnLicFileActivate.TabIndex = 3;
            this.btnLicFileActivate.Text = "Activate ...";
            this.btnLicFileActivate.UseVisualStyleBackColor = true;
            this.btnLicFileActivate.Click += new System.EventHandler(this.btnLicFileActivate_Click);
            // 
            // label4
            // 
            this.label4.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label4.Location = new System.Drawing.Point(26, 76);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 23);
            this.label4.TabIndex = 0;
            this.label4.Text = "Surname";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label6.Location = new System.Drawing.Point(26, 50);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(90, 23);
            this.label6.TabIndex = 0;
            this.label6.Text = "Name";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            this.label8.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label8.Location = new System.Drawing.Point(26, 128);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(90, 23);
            this.label8.TabIndex = 0;
            this.label8.Text = "Company";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            this.label7.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label7.Location = new System.Drawing.Point(26, 102);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(90, 23);
            this.label7.TabIndex = 0;
            this.label7.Text = "EMail";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.labLicUserId);
            this.panel1.Location = new System.Drawing.Point(27, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(403, 23);
            this.panel1.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label3.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label3.Location = new System.Drawing.Point(1, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 15);
            this.label3.TabIndex = 0;
            this.label3.Text = "User ID";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labLicUserId
            // 
            this.labLicUserId.AutoSize = true;
            this.labLicUserId.BackColor = System.Drawing.SystemColors.ControlLight;
            this.labLicUserId.Location = new System.Drawing.Point(99, 4);
            this.labLicUserId.Name = "labLicUserId";
            this.labLicUserId.Size = new System.Drawing.Size(18, 15);
            this.labLicUserId.TabIndex = 0;
            this.labLicUserId.Text = "ID";
            this.labLicUserId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPageService
            // 
            this.tabPageService.Controls.Add(this.btnSvcIdentify);
            this.tabPageService.Controls.Add(this.btnSvcStop);
            this.tabPageService.Controls.Add(this.gbSvcConfig);
            this.tabPageService.Controls.Add(this.btnSvcStart);
            this.tabPageService.Controls.Add(this.btnSvcInstall);
            this.tabPageService.Controls.Add(this.btnSvcUnInstall);
            this.tabPageService.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tabPageService.Location = new System.Drawing.Point(4, 32);
            this.tabPageService.Name = "tabPageService";
            this.tabPageService.Padding = new System.Windows.Forms.Padding(24);
            this.tabPageService.Size = new System.Drawing.Size(634, 379);
            this.tabPageService.TabIndex = 0;
            this.tabPageService.Text = "Service";
            // 
            // btnSvcIdentify
            // 
            this.btnSvcIdentify.Location = new System.Drawing.Point(467, 329);
            this.btnSvcIdentify.Name = "btnSvcIdentify";
            this.btnSvcIdentify.Size = new System.Drawing.Size(140, 23);
            this.btnSvcIdentify.TabIndex = 2;
            this.btnSvcIdentify.Text = "Identify";
            this.btnSvcIdentify.UseVisualStyleBackColor = true;
            this.btnSvcIdentify.Click += new System.EventHandler(this.btnSvcIdentify_Click);
            // 
            // btnSvcStop
            // 
            this.btnSvcStop.Location = new System.Drawing.Point(467, 140);
            this.btnSvcStop.Name = "btnSvcStop";
            this.btnSvcStop.Size = new System.Drawing.Size(140, 23);
            this.btnSvcStop.TabIndex = 1;
            this.btnSvcStop.Text = "Stop";
            this.btnSvcStop.UseVisualStyleBackColor = true;
            this.btnSvcStop.Click += new System.EventHandler(this.btnSvcStop_Click);
            // 
            // gbSvcConfig
            // 
            this.gbSvcConfig.Controls.Add(this.chbHideTokensList);
            this.gbSvcConfig.Controls.Add(this.label9);
            this.gbSvcConfig.Controls.Add(this.label5);
            this.gbSvcConfig.Controls.Add(this.rbNetworkLic);
            this.gbSvcConfig.Controls.Add(this.rbLocalLic);
            this.gbSvcConfig.Controls.Add(this.spSvcPort);
            this.gbSvcConfig.Controls.Add(this.label2);
            this.gbSvcConfig.Controls.Add(this.label1);
            this.gbSvcConfig.Controls.Add(this.cbSvcIpAddress);
            this.gbSvcConfig.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.gbSvcConfig.Location = new System.Drawing.Point(27, 27);
            this.gbSvcConfig.Name = "gbSvcConfig";
            this.gbSvcConfig.Padding = new System.Windows.Forms.Padding(24);
            this.gbSvcConfig.Size = new System.Drawing.Size(405, 325);
            this.gbSvcConfig.TabIndex = 0;
            this.gbSvcConfig.TabStop = false;
            this.gbSvcConfig.Text = "Service configuration";
            // 
            // chbHideTokensList
            // 
            this.chbHideTokensList.AutoSize = true;
            this.chbHideTokensList.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chbHideTokensList.Location = new System.Drawing.Point(27, 279);
            this.chbHideTokensList.Name = "chbHideTokensList";
            this.chbHideTokensList.Size = new System.Drawing.Size(290, 19);
            this.chbHideTokensList.TabIndex = 7;
            this.chbHideTokensList.Text = "Hide active license tokens list for client computers";
            this.chbHideTokensList.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(27, 112);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(307, 30);
            this.label9.TabIndex = 6;
            this.label9.Text = "The firewall needs to be opened for the license service at \r\nthe chosen port.";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(27, 57);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(239, 15);
            this.label5.TabIndex = 6;
            this.label5.Text = "The firewall does not need any adjustments.";
            // 
            // rbNetworkLic
            // 
            this.rbNetworkLic.AutoSize = true;
            this.rbNetworkLic.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rbNetworkLic.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbNetworkLic.Location = new System.Drawing.Point(30, 92);
            this.rbNetworkLic.Name = "rbNetworkLic";
            this.rbNetworkLic.Size = new System.Drawing.Size(275, 19);
            this.rbNetworkLic.TabIndex = 5;
            this.rbNetworkLic.TabStop = true;
            this.rbNetworkLic.Text = "This computer will provide network licensing";
            this.rbNetworkLic.UseVisualStyleBackColor = true;
            this.rbNetworkLic.CheckedChanged += new System.EventHandler(this.rbNetworkLic_CheckedChanged);
            // 
            // rbLocalLic
            // 
            this.rbLocalLic.AutoSize = true;
            this.rbLocalLic.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rbLocalLic.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbLocalLic.Location = new System.Drawing.Point(30, 37);
            this.rbLocalLic.Name = "rbLocalLic";
            this.rbLocalLic.Size = new System.Drawing.Size(252, 19);
            this.rbLocalLic.TabIndex = 5;
            this.rbLocalLic.TabStop = true;
            this.rbLocalLic.Text = "This computer will provide local licensing";
            this.rbLocalLic.UseVisualStyleBackColor = true;
            this.rbLocalLic.CheckedChanged += new System.EventHandler(this.rbLocalLic_CheckedChanged);
            // 
            // spSvcPort
            // 
            this.spSvcPort.Location = new System.Drawing.Point(27, 233);
            this.spSvcPort.Maximum = new decimal(new int[] {
            65000,
            0,
            0,
            0});
            this.spSvcPort.Minimum = new decimal(new int[] {
            50000,
            0,
            0,
            0});
            this.spSvcPort.Name = "spSvcPort";
            this.spSvcPort.Size = new System.Drawing.Size(92, 23);
            this.spSvcPort.TabIndex = 1;
            this.spSvcPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.spSvcPort.Value = new decimal(new int[] {
            55301,
            0,
            0,
            0});
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(27, 215);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "Port number";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(27, 171);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(296, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "External IP address or fully qualified name of this server";
            // 
            // cbSvcIpAddress
            // 
            this.cbSvcIpAddress.FormattingEnabled = true;
            this.cbSvcIpAddress.Location = new System.Drawing.Point(27, 189);
            this.cbSvcIpAddress.Name = "cbSvcIpAddress";
            this.cbSvcIpAddress.Size = new System.Drawing.Size(351, 23);
            this.cbSvcIpAddress.TabIndex = 0;
            // 
            // btnSvcStart
            // 
            this.btnSvcStart.Location = new System.Drawing.Point(467, 111);
            this.btnSvcStart.Name = "btnSvcStart";
            this.btnSvcStart.Size = new System.Drawing.Size(140, 23);
            this.btnSvcStart.TabIndex = 0;
            this.btnSvcStart.Text = "Start";
            this.btnSvcStart.UseVisualStyleBackColor = true;
            this.btnSvcStart.Click += new System.EventHandler(this.btnSvcStart_Click);
            // 
            // btnSvcInstall
            // 
            this.btnSvcInstall.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSvcInstall.Location = new System.Drawing.Point(467, 27);
            this.btnSvcInstall.Name = "btnSvcInstall";
            this.btnSvcInstall.Size = new System.Drawing.Size(140, 23);
            this.btnSvcInstall.TabIndex = 3;
            this.btnSvcInstall.Text = "Register";
            this.btnSvcInstall.UseVisualStyleBackColor = true;
            this.btnSvcInstall.Click += new System.EventHandler(this.btnSvcInstall_Click);
            // 
            // btnSvcUnInstall
            // 
            this.btnSvcUnInstall.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSvcUnInstall.Location = new System.Drawing.Point(467, 56);
            this.btnSvcUnInstall.Name = "btnSvcUnInstall";
            this.btnSvcUnInstall.Size = new System.Drawing.Size(140, 23);
            this.btnSvcUnInstall.TabIndex = 4;
            this.btnSvcUnInstall.Text = "UnRegister";
            this.btnSvcUnInstall.UseVisualStyleBackColor = true;
            this.btnSvcUnInstall.Click += new System.EventHandler(this.btnSvcUnInstall_Click);
            // 
            // tabPageState
            // 
            this.tabPageState.Controls.Add(this.tsState);
            this.tabPageState.Controls.Add(this.dgvActive);
            this.tabPageState.Location = new System.Drawing.Point(4, 32);
            this.tabPageState.Name = "tabPageState";
            this.tabPageState.Padding = new System.Windows.Forms.Padding(24);
            this.tabPageState.Size = new System.Drawing.Size(634, 379);
            this.tabPageState.TabIndex = 2;
            this.tabPageState.Text = "State";
            // 
            // tsState
            // 
            this.tsState.AutoSize = false;
            this.tsState.Dock = System.Windows.Forms.DockStyle.None;
            this.tsState.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolStripSeparator3,
            this.toolStripLabel2,
            this.tsbRefresh,
            this.toolStripLabel3,
            this.tsbDeactivate});
            this.tsState.Location = new System.Drawing.Point(24, 24);
            this.tsState.Name = "tsState";
            this.tsState.Size = new System.Drawing.Size(586, 36);
            this.tsState.TabIndex = 0;
            this.tsState.MouseEnter += new System.EventHandler(this.tsState_MouseEnter);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripLabel1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(117, 33);
            this.toolStripLabel1.Text = "Active license tokens";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 36);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(10, 33);
            this.toolStripLabel2.Text = " ";
            // 
            // tsbRefresh
            // 
            this.tsbRefresh.Image = ((System.Drawing.Image)(resources.GetObject("tsbRefresh.Image")));
            this.tsbRefresh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRefresh.Name = "tsbRefresh";
            this.tsbRefresh.Size = new System.Drawing.Size(77, 33);
            this.tsbRefresh.Text = "Refresh ";
            this.tsbRefresh.Click += new System.EventHandler(this.tsbRefresh_Click);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(13, 33);
            this.toolStripLabel3.Text = "  ";
            // 
            // tsbDeactivate
            // 
            this.tsbDeactivate.Image = ((System.Drawing.Image)(resources.GetObject("tsbDeactivate.Image")));
            this.tsbDeactivate.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbDeactivate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDeactivate.Name = "tsbDeactivate";
            this.tsbDeactivate.Size = new System.Drawing.Size(96, 33);
            this.tsbDeactivate.Text = " Deactivate ";
            this.tsbDeactivate.Click += new System.EventHandler(this.tsbDeactivate_Click);
            // 
            // dgvActive
            // 
            this.dgvActive.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvActive.Location = new System.Drawing.Point(27, 63);
            this.dgvActive.Name = "dgvActive";
            this.dgvActive.Size = new System.Drawing.Size(580, 289);
            this.dgvActive.TabIndex = 0;
            // 
            // txtLogMain
            // 
            this.txtLogMain.BackColor = System.Drawing.Color.LightSlateGray;
            this.txtLogMain.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLogMain.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtLogMain.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtLogMain.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtLogMain.ForeColor = System.Drawing.Color.White;
            this.txtLogMain.Location = new System.Drawing.Point(0, 469);
            this.txtLogMain.Multiline = true;
            this.txtLogMain.Name = "txtLogMain";
            this.txtLogMain.ReadOnly = true;
            this.txtLogMain.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLogMain.Size = new System.Drawing.Size(648, 145);
            this.txtLogMain.TabIndex = 0;
            this.txtLogMain.TabStop = false;
            // 
            // wbHelp
            // 
            this.wbHelp.Dock = System.Windows.Forms.DockStyle.Right;
            this.wbHelp.Location = new System.Drawing.Point(648, 48);
            this.wbHelp.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbHelp.Name = "wbHelp";
            this.wbHelp.Size = new System.Drawing.Size(456, 566);
            this.wbHelp.TabIndex = 2;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1104, 641);
            this.Controls.Add(this.txtLogMain);
            this.Controls.Add(this.wbHelp);
            this.Controls.Add(this.tabControlMain);
            this.Controls.Add(this.ssMain);
            this.Controls.Add(this.tsMain);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DORVAVEL";
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.ssMain.ResumeLayout(false);
            this.ssMain.PerformLayout();
            this.tabControlMain.ResumeLayout(false);
            this.tabPageLicenses.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tsLicenses.ResumeLayout(false);
            this.tsLicenses.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLicenses)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabPageService.ResumeLayout(false);
            this.gbSvcConfig.ResumeLayout(false);
            this.gbSvcConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spSvcPort)).EndInit();
            this.tabPageState.ResumeLayout(false);
            this.tsState.ResumeLayout(false);
            this.tsState.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvActive)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip tsMain;
        private System.Windows.Forms.StatusStrip ssMain;
        private System.Windows.Forms.TextBox txtLogMain;
        private System.Windows.Forms.TabControl tabControlMain;
        private System.Windows.Forms.TabPage tabPageService;
        private System.Windows.Forms.TabPage tabPageLicenses;
        private System.Windows.Forms.TabPage tabPageState;
        private System.Windows.Forms.GroupBox gbSvcConfig;
        private System.Windows.Forms.ComboBox cbSvcIpAddress;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSvcInstall;
        private System.Windows.Forms.Button btnSvcStart;
        private System.Windows.Forms.Button btnSvcStop;
        private System.Windows.Forms.Button btnSvcUnInstall;
        private System.Windows.Forms.Button btnSvcIdentify;
        private System.Windows.Forms.Label labLicUserId;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label labLicUserComp;
        private System.Windows.Forms.Label labLicUserEMail;
        private System.Windows.Forms.Label labLicUserName;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnLicFileActivate;
        private System.Windows.Forms.ToolStripDropDownButton tsbFile;
        private System.Windows.Forms.ToolStripMenuItem tsbFileExit;
        private System.Windows.Forms.ToolStripLabel tslabWarning;
        private System.Windows.Forms.ToolStripStatusLabel sslabSvcState;
        private RalbeNia.CC.GridViewUpr dgvActive;
        private System.Windows.Forms.ToolStrip tsState;
        private System.Windows.Forms.ToolStripButton tsbDeactivate;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripDropDownButton tsbHelp;
        private System.Windows.Forms.ToolStripMenuItem tsbHelpView;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem tsbHelpAbout;
        private System.Windows.Forms.NumericUpDown spSvcPort;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripButton tsbRefresh;
        private System.Windows.Forms.ToolStripMenuItem tsbViewServiceLog;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripMenuItem tsbViewManagerLog;
        private System.Windows.Forms.WebBrowser wbHelp;
        private System.Windows.Forms.Button btnRequest;
        private RalbeNia.CC.GridViewUpr dgvLicenses;
        private System.Windows.Forms.ToolStrip tsLicenses;
        private System.Windows.Forms.ToolStripLabel toolStripLabel4;
        private System.Windows.Forms.Label labLicUserSurname;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsbClearLicense;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RadioButton rbNetworkLic;
        private System.Windows.Forms.RadioButton rbLocalLic;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ToolStripStatusLabel sslabImage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tsbHelpSupport;
        private System.Windows.Forms.ToolStripMenuItem tsbCopyDisabledFile;
        private System.Windows.Forms.CheckBox chbHideTokensList;
        private System.Windows.Forms.ToolStripMenuItem tsbViewServiceActLog;
    }
}
