namespace RalnoVio
{
  partial class MainForm
  {
    private System.ComponentModel.IContainer components = null;

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.toolStripMenu = new System.Windows.Forms.ToolStrip();
      this.toolStripLabelLogo = new System.Windows.Forms.ToolStripLabel();
      this.tsbMenuFile = new System.Windows.Forms.ToolStripDropDownButton();
      this.tsbMenuFileNew = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbMenuFileOpen = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbMenuFileCloseProject = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbMenuFileCleanProject = new System.Windows.Forms.ToolStripMenuItem();
      this.tsSeparatorFile1 = new System.Windows.Forms.ToolStripSeparator();
      this.tsbMenuFilePreferences = new System.Windows.Forms.ToolStripMenuItem();
      this.tsSeparatorFile2 = new System.Windows.Forms.ToolStripSeparator();
      this.tsbMenuFileExit = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbMenuLicense = new System.Windows.Forms.ToolStripDropDownButton();
      this.tsbMenuLicenseLic = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbMenuLicenseLicManager = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbMenuHelp = new System.Windows.Forms.ToolStripDropDownButton();
      this.tsbMenuHelpDoc = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbMenuHelpDlg = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbMenuHelpVideo = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbMenuHelpCenter = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbMenuHelpWebResources = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbMenuHelpMachine = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbMenuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbMenuSource = new System.Windows.Forms.ToolStripButton();
      this.tsbMenuCommands = new System.Windows.Forms.ToolStripButton();
      this.tsbMenuGraphics = new System.Windows.Forms.ToolStripButton();
      this.tsbMenuToOrigin = new System.Windows.Forms.ToolStripButton();
      this.tsbMenuRestore = new System.Windows.Forms.ToolStripButton();
      this.tsbMenuLogger = new System.Windows.Forms.ToolStripButton();
      this.tsLabelNotify = new System.Windows.Forms.ToolStripLabel();
      this.tabControlTools = new System.Windows.Forms.TabControl();
      this.tabPageHome = new System.Windows.Forms.TabPage();
      this.toolStripHome = new System.Windows.Forms.ToolStrip();
      this.tsbHomeNew = new System.Windows.Forms.ToolStripButton();
      this.tsbHomeOpen = new System.Windows.Forms.ToolStripButton();
      this.tsbHomeSource = new System.Windows.Forms.ToolStripDropDownButton();
      this.tsbHomeSourceSelect = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbHomeSourceImport = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbHomeSession = new System.Windows.Forms.ToolStripButton();
      this.tabPageFeaModel = new System.Windows.Forms.TabPage();
      this.toolStripFea = new System.Windows.Forms.ToolStrip();
      this.tsbFeaCoordSys = new System.Windows.Forms.ToolStripButton();
      this.tsbFeaMaterials = new System.Windows.Forms.ToolStripButton();
      this.tsbFeaSurfaces = new System.Windows.Forms.ToolStripButton();
      this.tsbFeaLCases = new System.Windows.Forms.ToolStripButton();
      this.tsbFeaConvert = new System.Windows.Forms.ToolStripButton();
      this.tsbFeaCut = new System.Windows.Forms.ToolStripButton();
      this.tsbFeaRefine = new System.Windows.Forms.ToolStripButton();
      this.tsbFeaImprove = new System.Windows.Forms.ToolStripButton();
      this.tabPageOptModel = new System.Windows.Forms.TabPage();
      this.toolStripOpt = new System.Windows.Forms.ToolStrip();
      this.tsbOptVolReg = new System.Windows.Forms.ToolStripButton();
      this.tsbOptSurReg = new System.Windows.Forms.ToolStripButton();
      this.tsbOptRNodes = new System.Windows.Forms.ToolStripButton();
      this.tsbOptConfig = new System.Windows.Forms.ToolStripButton();
      this.tsbOptTechCon = new System.Windows.Forms.ToolStripButton();
      this.tsbOptDesignAna = new System.Windows.Forms.ToolStripButton();
      this.tabPageOptimization = new System.Windows.Forms.TabPage();
      this.toolStripRun = new System.Windows.Forms.ToolStrip();
      this.tsbSessionManager = new System.Windows.Forms.ToolStripButton();
      this.tsbRunTop = new System.Windows.Forms.ToolStripButton();
      this.tsbRunCut = new System.Windows.Forms.ToolStripButton();
      this.tsbRunRefine = new System.Windows.Forms.ToolStripButton();
      this.tsbRunClean = new System.Windows.Forms.ToolStripButton();
      this.tsbRunShape = new System.Windows.Forms.ToolStripButton();
      this.tsbRunResponse = new System.Windows.Forms.ToolStripButton();
      this.tabPageExport = new System.Windows.Forms.TabPage();
      this.toolStripExp = new System.Windows.Forms.ToolStrip();
      this.tsbExpModel = new System.Windows.Forms.ToolStripButton();
      this.tsbExpRegion = new System.Windows.Forms.ToolStripButton();
      this.tsbExpSmooth = new System.Windows.Forms.ToolStripButton();
      this.tsbExpSurface = new System.Windows.Forms.ToolStripButton();
      this.toolStripDraw = new System.Windows.Forms.ToolStrip();
      this.tsbDrawBackground = new System.Windows.Forms.ToolStripButton();
      this.tsbDrawGrid = new System.Windows.Forms.ToolStripButton();
      this.tsSeparatorDraw1 = new System.Windows.Forms.ToolStripSeparator();
      this.tsbDrawViewDefault = new System.Windows.Forms.ToolStripButton();
      this.tsbDrawPositions = new System.Windows.Forms.ToolStripDropDownButton();
      this.tsbDrawViewFront = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbDrawViewBack = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbDrawViewLeft = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbDrawViewRight = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbDrawViewTop = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbDrawViewBottom = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbDrawCrossSec = new System.Windows.Forms.ToolStripDropDownButton();
      this.tsbDrawNoCrossSec = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbDrawPartCrossSec = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbDrawScreenCrossSec = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbDrawSize = new System.Windows.Forms.ToolStripDropDownButton();
      this.tsbDrawSizeRestore = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbDrawSize800x600 = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbDrawSize1280x720 = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbDrawSize1920x1080 = new System.Windows.Forms.ToolStripMenuItem();
      this.tsSeparatorDraw2 = new System.Windows.Forms.ToolStripSeparator();
      this.tsbDrawSolid = new System.Windows.Forms.ToolStripButton();
      this.tsbDrawWireframe = new System.Windows.Forms.ToolStripButton();
      this.tsbDrawWireSkipp = new System.Windows.Forms.ToolStripButton();
      this.tsbDrawWireTransform = new System.Windows.Forms.ToolStripButton();
      this.tsbDrawSetCenter = new System.Windows.Forms.ToolStripButton();
      this.tsbDrawScalePanel = new System.Windows.Forms.ToolStripButton();
      this.tsSeparatorDraw3 = new System.Windows.Forms.ToolStripSeparator();
      this.tsbRecordSnapshot = new System.Windows.Forms.ToolStripButton();
      this.tsbRecordAnimation = new System.Windows.Forms.ToolStripButton();
      this.tsbSaveToXobj = new System.Windows.Forms.ToolStripButton();
      this.tsbRunXobjViewer = new System.Windows.Forms.ToolStripButton();
      this.panelProject = new System.Windows.Forms.Panel();
      this.panelGraphics = new System.Windows.Forms.Panel();
      this.panelMain = new System.Windows.Forms.Panel();
      this.panelDraw = new System.Windows.Forms.Panel();
      this.tvProject = new RalnoVio.ZenroNia.ProjectTreeView();
      this.tvGraphics = new RalnoVio.ZenroNia.GraphicsTreeView();
      this.gdcMain = new TorsaNor.Gr.DrawerCon();
      this.toolStripMenu.SuspendLayout();
      this.tabControlTools.SuspendLayout();
      this.tabPageHome.SuspendLayout();
      this.toolStripHome.SuspendLayout();
      this.tabPageFeaModel.SuspendLayout();
      this.toolStripFea.SuspendLayout();
      this.tabPageOptModel.SuspendLayout();
      this.toolStripOpt.SuspendLayout();
      this.tabPageOptimization.SuspendLayout();
      this.toolStripRun.SuspendLayout();
      this.tabPageExport.SuspendLayout();
      this.toolStripExp.SuspendLayout();
      this.toolStripDraw.SuspendLayout();
      this.panelProject.SuspendLayout();
      this.panelGraphics.SuspendLayout();
      this.panelMain.SuspendLayout();
      this.panelDraw.SuspendLayout();
      // toolStripLabelLogo
      this.toolStripLabelLogo.Image = global::RalnoVio.Properties.Resources.DorvavelRalnoVioHead;
      this.toolStripLabelLogo.Name = "toolStripLabelLogo";
      this.toolStripLabelLogo.Text = "DORVAVEL RalnoVio";
      this.toolStripLabelLogo.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
      // tsbMenuFileNew
      this.tsbMenuFileNew.Image = global::RalnoVio.Properties.Resources.HomeNew;
      this.tsbMenuFileNew.Name = "tsbMenuFileNew";
      this.tsbMenuFileNew.Text = "New project ...";
      this.tsbMenuFileNew.Click += new System.EventHandler(this.tsbMenuFileNew_Click);
      // tsbMenuFileOpen
      this.tsbMenuFileOpen.Image = global::RalnoVio.Properties.Resources.HomeOpen;
      this.tsbMenuFileOpen.Name = "tsbMenuFileOpen";
      this.tsbMenuFileOpen.Text = "Open project ...";
      this.tsbMenuFileOpen.Click += new System.EventHandler(this.tsbMenuFileOpen_Click);
      // tsbMenuFileCloseProject
      this.tsbMenuFileCloseProject.Name = "tsbMenuFileCloseProject";
      this.tsbMenuFileCloseProject.Text = "Close project";
      this.tsbMenuFileCloseProject.Click += new System.EventHandler(this.tsbMenuFileCloseProject_Click);
      // tsbMenuFileCleanProject
      this.tsbMenuFileCleanProject.Name = "tsbMenuFileCleanProject";
      this.tsbMenuFileCleanProject.Text = "Clean project";
      this.tsbMenuFileCleanProject.Click += new System.EventHandler(this.tsbMenuFileCleanProject_Click);
      // tsbMenuFilePreferences
      this.tsbMenuFilePreferences.Name = "tsbMenuFilePreferences";
      this.tsbMenuFilePreferences.Text = "Preferences ...";
      this.tsbMenuFilePreferences.Click += new System.EventHandler(this.tsbMenuFilePreferences_Click);
      // tsbMenuFileExit
      this.tsbMenuFileExit.Name = "tsbMenuFileExit";
      this.tsbMenuFileExit.Text = "Exit";
      this.tsbMenuFileExit.Click += new System.EventHandler(this.tsbMenuFileExit_Click);
      // tsbMenuFile
      this.tsbMenuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsbMenuFileNew, this.tsbMenuFileOpen, this.tsbMenuFileCloseProject, this.tsbMenuFileCleanProject, this.tsSeparatorFile1, this.tsbMenuFilePreferences, this.tsSeparatorFile2, this.tsbMenuFileExit });
      this.tsbMenuFile.Name = "tsbMenuFile";
      this.tsbMenuFile.Text = "File";
      this.tsbMenuFile.DropDownOpening += new System.EventHandler(this.tsbMenuFile_DropDownOpening);
      // tsbMenuLicenseLic
      this.tsbMenuLicenseLic.Name = "tsbMenuLicenseLic";
      this.tsbMenuLicenseLic.Text = "License ...";
      this.tsbMenuLicenseLic.Click += new System.EventHandler(this.tsbMenuLicenseLic_Click);
      // tsbMenuLicenseLicManager
      this.tsbMenuLicenseLicManager.Name = "tsbMenuLicenseLicManager";
      this.tsbMenuLicenseLicManager.Text = "License service manager ...";
      this.tsbMenuLicenseLicManager.Click += new System.EventHandler(this.tsbMenuLicenseLicManager_Click);
      // tsbMenuLicense
      this.tsbMenuLicense.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsbMenuLicenseLic, this.tsbMenuLicenseLicManager });
      this.tsbMenuLicense.Name = "tsbMenuLicense";
      this.tsbMenuLicense.Text = "License";
      // tsbMenuHelpDoc
      this.tsbMenuHelpDoc.Name = "tsbMenuHelpDoc";
      this.tsbMenuHelpDoc.Text = "General documentation ...";
      this.tsbMenuHelpDoc.Click += new System.EventHandler(this.tsbMenuHelpDoc_Click);
      // tsbMenuHelpDlg
      this.tsbMenuHelpDlg.Name = "tsbMenuHelpDlg";
      this.tsbMenuHelpDlg.Text = "Dialogs documentation ...";
      this.tsbMenuHelpDlg.Click += new System.EventHandler(this.tsbMenuHelpDlg_Click);
      // tsbMenuHelpVideo
      this.tsbMenuHelpVideo.Name = "tsbMenuHelpVideo";
      this.tsbMenuHelpVideo.Text = "Tutorial videos ...";
      this.tsbMenuHelpVideo.Click += new System.EventHandler(this.tsbMenuHelpVideo_Click);
      // tsbMenuHelpCenter
      this.tsbMenuHelpCenter.Name = "tsbMenuHelpCenter";
      this.tsbMenuHelpCenter.Text = "All help resources ...";
      this.tsbMenuHelpCenter.Click += new System.EventHandler(this.tsbMenuHelpCenter_Click);
      // tsbMenuHelpWebResources
      this.tsbMenuHelpWebResources.Image = global::RalnoVio.Properties.Resources.MenuBrowse;
      this.tsbMenuHelpWebResources.Name = "tsbMenuHelpWebResources";
      this.tsbMenuHelpWebResources.Text = "Check web resources ...";
      this.tsbMenuHelpWebResources.Click += new System.EventHandler(this.tsbMenuHelpWebResources_Click);
      // tsbMenuHelpMachine
      this.tsbMenuHelpMachine.Image = global::RalnoVio.Properties.Resources.HomeMachine;
      this.tsbMenuHelpMachine.Name = "tsbMenuHelpMachine";
      this.tsbMenuHelpMachine.Text = "Machine information ...";
      this.tsbMenuHelpMachine.Click += new System.EventHandler(this.tsbMenuHelpMachine_Click);
      // tsbMenuHelpAbout
      this.tsbMenuHelpAbout.Name = "tsbMenuHelpAbout";
      this.tsbMenuHelpAbout.Text = "About ...";
      this.tsbMenuHelpAbout.Click += new System.EventHandler(this.tsbMenuHelpAbout_Click);
      // tsbMenuHelp
      this.tsbMenuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsbMenuHelpDoc, this.tsbMenuHelpDlg, this.tsbMenuHelpVideo, this.tsbMenuHelpCenter, this.tsbMenuHelpWebResources, this.tsbMenuHelpMachine, this.tsbMenuHelpAbout });
      this.tsbMenuHelp.Name = "tsbMenuHelp";
      this.tsbMenuHelp.Text = "Help";
      // tsbMenuSource
      this.tsbMenuSource.Image = global::RalnoVio.Properties.Resources.HomeProject;
      this.tsbMenuSource.Name = "tsbMenuSource";
      this.tsbMenuSource.Text = "Project";
      this.tsbMenuSource.Click += new System.EventHandler(this.tsbMenuProject_Click);
      // tsbMenuCommands
      this.tsbMenuCommands.Image = global::RalnoVio.Properties.Resources.MenuToolbarTop;
      this.tsbMenuCommands.Name = "tsbMenuCommands";
      this.tsbMenuCommands.Text = "Commands";
      this.tsbMenuCommands.Click += new System.EventHandler(this.tsbMenuCommands_Click);
      // tsbMenuGraphics
      this.tsbMenuGraphics.Image = global::RalnoVio.Properties.Resources.MenuToolbarRight;
      this.tsbMenuGraphics.Name = "tsbMenuGraphics";
      this.tsbMenuGraphics.Text = "Graphics";
      this.tsbMenuGraphics.Click += new System.EventHandler(this.tsbMenuGraphics_Click);
      // tsbMenuToOrigin
      this.tsbMenuToOrigin.Image = global::RalnoVio.Properties.Resources.MenuToOrigin;
      this.tsbMenuToOrigin.Name = "tsbMenuToOrigin";
      this.tsbMenuToOrigin.Text = "Move";
      this.tsbMenuToOrigin.Click += new System.EventHandler(this.tsbMenuToOrigin_Click);
      // tsbMenuRestore
      this.tsbMenuRestore.Image = global::RalnoVio.Properties.Resources.MenuRestore;
      this.tsbMenuRestore.Name = "tsbMenuRestore";
      this.tsbMenuRestore.Text = "Hide";
      this.tsbMenuRestore.Click += new System.EventHandler(this.tsbMenuRestore_Click);
      // tsbMenuLogger
      this.tsbMenuLogger.Image = global::RalnoVio.Properties.Resources.MenuLogger;
      this.tsbMenuLogger.Name = "tsbMenuLogger";
      this.tsbMenuLogger.Text = "Logger";
      this.tsbMenuLogger.Click += new System.EventHandler(this.tsbMenuLogger_Click);
      // tsLabelNotify
      this.tsLabelNotify.Image = global::RalnoVio.Properties.Resources.StatusMsgInfo;
      this.tsLabelNotify.Name = "tsLabelNotify";
      this.tsLabelNotify.Text = "Notifications";
      this.tsLabelNotify.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      // toolStripMenu
      this.toolStripMenu.BackgroundImage = global::RalnoVio.Properties.Resources.BgToolstripNarrow;
      this.toolStripMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.toolStripMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripLabelLogo, this.tsbMenuFile, this.tsbMenuLicense, this.tsbMenuHelp, this.tsbMenuSource, this.tsbMenuCommands, this.tsbMenuGraphics, this.tsbMenuToOrigin, this.tsbMenuRestore, this.tsbMenuLogger, this.tsLabelNotify });
      this.toolStripMenu.Name = "toolStripMenu";
      this.toolStripMenu.Renderer = new CustomToolStripRenderer();
      // tsbHomeNew
      this.tsbHomeNew.Image = global::RalnoVio.Properties.Resources.HomeNew;
      this.tsbHomeNew.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbHomeNew.Name = "tsbHomeNew";
      this.tsbHomeNew.Text = "New project";
      this.tsbHomeNew.Click += new System.EventHandler(this.tsbMenuFileNew_Click);
      this.tsbHomeNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      // tsbHomeOpen
      this.tsbHomeOpen.Image = global::RalnoVio.Properties.Resources.HomeOpen;
      this.tsbHomeOpen.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbHomeOpen.Name = "tsbHomeOpen";
      this.tsbHomeOpen.Text = "Open project";
      this.tsbHomeOpen.Click += new System.EventHandler(this.tsbMenuFileOpen_Click);
      this.tsbHomeOpen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      // tsbHomeSourceSelect
      this.tsbHomeSourceSelect.Image = global::RalnoVio.Properties.Resources.HomeSource;
      this.tsbHomeSourceSelect.Name = "tsbHomeSourceSelect";
      this.tsbHomeSourceSelect.Text = "Select model ...";
      this.tsbHomeSourceSelect.Click += new System.EventHandler(this.tsbHomeSourceSelect_Click);
      // tsbHomeSourceImport
      this.tsbHomeSourceImport.Image = global::RalnoVio.Properties.Resources.HomeImport;
      this.tsbHomeSourceImport.Name = "tsbHomeSourceImport";
      this.tsbHomeSourceImport.Text = "Import model ...";
      this.tsbHomeSourceImport.Click += new System.EventHandler(this.tsbHomeSourceImport_Click);
      // tsbHomeSource
      this.tsbHomeSource.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsbHomeSourceSelect, this.tsbHomeSourceImport });
      this.tsbHomeSource.Image = global::RalnoVio.Properties.Resources.HomeSource;
      this.tsbHomeSource.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbHomeSource.Name = "tsbHomeSource";
      this.tsbHomeSource.Text = "Source model";
      this.tsbHomeSource.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      // tsbHomeSession
      this.tsbHomeSession.Image = global::RalnoVio.Properties.Resources.HomeSession;
      this.tsbHomeSession.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbHomeSession.Name = "tsbHomeSession";
      this.tsbHomeSession.Text = "Session manager";
      this.tsbHomeSession.Click += new System.EventHandler(this.tsbHomeSession_Click);
      this.tsbHomeSession.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      // toolStripHome
      this.toolStripHome.BackgroundImage = global::RalnoVio.Properties.Resources.BgToolstrip;
      this.toolStripHome.Dock = System.Windows.Forms.DockStyle.Fill;
      this.toolStripHome.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.toolStripHome.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsbHomeNew, this.tsbHomeOpen, this.tsbHomeSource, this.tsbHomeSession });
      this.toolStripHome.Name = "toolStripHome";
      // tabPageHome
      this.tabPageHome.Controls.Add(this.toolStripHome);
      this.tabPageHome.Name = "tabPageHome";
      this.tabPageHome.Text = "Home";
      // tsbFeaCoordSys
      this.tsbFeaCoordSys.Image = global::RalnoVio.Properties.Resources.FeaCSys;
      this.tsbFeaCoordSys.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbFeaCoordSys.Name = "tsbFeaCoordSys";
      this.tsbFeaCoordSys.Text = "Coordinate systems";
      this.tsbFeaCoordSys.Click += new System.EventHandler(this.tsbFeaCoordSys_Click);
      this.tsbFeaCoordSys.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      // tsbFeaMaterials
      this.tsbFeaMaterials.Image = global::RalnoVio.Properties.Resources.FeaMaterials;
      this.tsbFeaMaterials.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbFeaMaterials.Name = "tsbFeaMaterials";
      this.tsbFeaMaterials.Text = "Materials";
      this.tsbFeaMaterials.Click += new System.EventHandler(this.tsbFeaMaterials_Click);
      this.tsbFeaMaterials.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      // tsbFeaSurfaces
      this.tsbFeaSurfaces.Image = global::RalnoVio.Properties.Resources.FeaSurfaces;
      this.tsbFeaSurfaces.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbFeaSurfaces.Name = "tsbFeaSurfaces";
      this.tsbFeaSurfaces.Text = "Surfaces";
      this.tsbFeaSurfaces.Click += new System.EventHandler(this.tsbFeaSurfaces_Click);
      this.tsbFeaSurfaces.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      // tsbFeaLCases
      this.tsbFeaLCases.Image = global::RalnoVio.Properties.Resources.FeaLCases;
      this.tsbFeaLCases.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbFeaLCases.Name = "tsbFeaLCases";
      this.tsbFeaLCases.Text = "Load cases";
      this.tsbFeaLCases.Click += new System.EventHandler(this.tsbFeaLCases_Click);
      this.tsbFeaLCases.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      // tsbFeaConvert
      this.tsbFeaConvert.Image = global::RalnoVio.Properties.Resources.FeaConvert;
      this.tsbFeaConvert.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbFeaConvert.Name = "tsbFeaConvert";
      this.tsbFeaConvert.Text = "Element conversion";
      this.tsbFeaConvert.Click += new System.EventHandler(this.tsbFeaConvert_Click);
      this.tsbFeaConvert.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      // tsbFeaCut
      this.tsbFeaCut.Image = global::RalnoVio.Properties.Resources.FeaRemove;
      this.tsbFeaCut.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbFeaCut.Name = "tsbFeaCut";
      this.tsbFeaCut.Text = "Regions removal";
      this.tsbFeaCut.Click += new System.EventHandler(this.tsbFeaCut_Click);
      this.tsbFeaCut.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      // tsbFeaRefine
      this.tsbFeaRefine.Image = global::RalnoVio.Properties.Resources.FeaRefine;
      this.tsbFeaRefine.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbFeaRefine.Name = "tsbFeaRefine";
      this.tsbFeaRefine.Text = "Mesh refinement";
      this.tsbFeaRefine.Click += new System.EventHandler(this.tsbFeaRefine_Click);
      this.tsbFeaRefine.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      // tsbFeaImprove
      this.tsbFeaImprove.Image = global::RalnoVio.Properties.Resources.FeaImprove;
      this.tsbFeaImprove.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbFeaImprove.Name = "tsbFeaImprove";
      this.tsbFeaImprove.Text = "Mesh improvement";
      this.tsbFeaImprove.Click += new System.EventHandler(this.tsbFeaImprove_Click);
      this.tsbFeaImprove.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      // toolStripFea
      this.toolStripFea.BackgroundImage = global::RalnoVio.Properties.Resources.BgToolstrip;
      this.toolStripFea.Dock = System.Windows.Forms.DockStyle.Fill;
      this.toolStripFea.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.toolStripFea.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsbFeaCoordSys, this.tsbFeaMaterials, this.tsbFeaSurfaces, this.tsbFeaLCases, this.tsbFeaConvert, this.tsbFeaCut, this.tsbFeaRefine, this.tsbFeaImprove });
      this.toolStripFea.Name = "toolStripFea";
      // tabPageFeaModel
      this.tabPageFeaModel.Controls.Add(this.toolStripFea);
      this.tabPageFeaModel.Name = "tabPageFeaModel";
      this.tabPageFeaModel.Text = "FEA Model";
      // tsbOptVolReg
      this.tsbOptVolReg.Image = global::RalnoVio.Properties.Resources.OptVolReg;
      this.tsbOptVolReg.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbOptVolReg.Name = "tsbOptVolReg";
      this.tsbOptVolReg.Text = "Volume regions";
      this.tsbOptVolReg.Click += new System.EventHandler(this.tsbOptVolReg_Click);
      this.tsbOptVolReg.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      // tsbOptSurReg
      this.tsbOptSurReg.Image = global::RalnoVio.Properties.Resources.OptSurReg;
      this.tsbOptSurReg.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbOptSurReg.Name = "tsbOptSurReg";
      this.tsbOptSurReg.Text = "Surface regions";
      this.tsbOptSurReg.Click += new System.EventHandler(this.tsbOptSurReg_Click);
      this.tsbOptSurReg.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      // tsbOptRNodes
      this.tsbOptRNodes.Image = global::RalnoVio.Properties.Resources.OptRNodes;
      this.tsbOptRNodes.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbOptRNodes.Name = "tsbOptRNodes";
      this.tsbOptRNodes.Text = "Reference nodes";
      this.tsbOptRNodes.Click += new System.EventHandler(this.tsbOptRNodes_Click);
      this.tsbOptRNodes.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      // tsbOptConfig
      this.tsbOptConfig.Image = global::RalnoVio.Properties.Resources.OptConfig;
      this.tsbOptConfig.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbOptConfig.Name = "tsbOptConfig";
      this.tsbOptConfig.Text = "Part configuration";
      this.tsbOptConfig.Click += new System.EventHandler(this.tsbOptConfig_Click);
      this.tsbOptConfig.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      // tsbOptTechCon
      this.tsbOptTechCon.Image = global::RalnoVio.Properties.Resources.OptTechCon;
      this.tsbOptTechCon.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbOptTechCon.Name = "tsbOptTechCon";
      this.tsbOptTechCon.Text = "Technological constraints";
      this.tsbOptTechCon.Click += new System.EventHandler(this.tsbOptTechCon_Click);
      this.tsbOptTechCon.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      // tsbOptDesignAna
      this.tsbOptDesignAna.Image = global::RalnoVio.Properties.Resources.OptDesign;
      this.tsbOptDesignAna.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbOptDesignAna.Name = "tsbOptDesignAna";
      this.tsbOptDesignAna.Text = "Current design";
      this.tsbOptDesignAna.Click += new System.EventHandler(this.tsbOptDesignAna_Click);
      this.tsbOptDesignAna.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      // toolStripOpt
      this.toolStripOpt.BackgroundImage = global::RalnoVio.Properties.Resources.BgToolstrip;
      this.toolStripOpt.Dock = System.Windows.Forms.DockStyle.Fill;
      this.toolStripOpt.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.toolStripOpt.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsbOptVolReg, this.tsbOptSurReg, this.tsbOptRNodes, this.tsbOptConfig, this.tsbOptTechCon, this.tsbOptDesignAna });
      this.toolStripOpt.Name = "toolStripOpt";
      // tabPageOptModel
      this.tabPageOptModel.Controls.Add(this.toolStripOpt);
      this.tabPageOptModel.Name = "tabPageOptModel";
      this.tabPageOptModel.Text = "OPT Model";
      // tsbSessionManager
      this.tsbSessionManager.Image = global::RalnoVio.Properties.Resources.SessionManager;
      this.tsbSessionManager.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbSessionManager.Name = "tsbSessionManager";
      this.tsbSessionManager.Text = "Session manager";
      this.tsbSessionManager.Click += new System.EventHandler(this.tsbHomeSession_Click);
      this.tsbSessionManager.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      // tsbRunTop
      this.tsbRunTop.Image = global::RalnoVio.Properties.Resources.RunTop;
      this.tsbRunTop.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbRunTop.Name = "tsbRunTop";
      this.tsbRunTop.Text = "Topology optimization";
      this.tsbRunTop.Click += new System.EventHandler(this.tsbRunTop_Click);
      this.tsbRunTop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      // tsbRunCut
      this.tsbRunCut.Image = global::RalnoVio.Properties.Resources.RunCut;
      this.tsbRunCut.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbRunCut.Name = "tsbRunCut";
      this.tsbRunCut.Text = "Mesh stripping";
      this.tsbRunCut.Click += new System.EventHandler(this.tsbRunCut_Click);
      this.tsbRunCut.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      // tsbRunRefine
      this.tsbRunRefine.Image = global::RalnoVio.Properties.Resources.RunRefine;
      this.tsbRunRefine.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbRunRefine.Name = "tsbRunRefine";
      this.tsbRunRefine.Text = "Mesh refinement";
      this.tsbRunRefine.Click += new System.EventHandler(this.tsbRunRefine_Click);
      this.tsbRunRefine.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      // tsbRunClean
      this.tsbRunClean.Image = global::RalnoVio.Properties.Resources.RunClean;
      this.tsbRunClean.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbRunClean.Name = "tsbRunClean";
      this.tsbRunClean.Text = "Mesh cleaning";
      this.tsbRunClean.Click += new System.EventHandler(this.tsbRunClean_Click);
      this.tsbRunClean.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      // tsbRunShape
      this.tsbRunShape.Image = global::RalnoVio.Properties.Resources.RunShape;
      this.tsbRunShape.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbRunShape.Name = "tsbRunShape";
      this.tsbRunShape.Text = "Shape optimization";
      this.tsbRunShape.Click += new System.EventHandler(this.tsbRunShape_Click);
      this.tsbRunShape.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      // tsbRunResponse
      this.tsbRunResponse.Image = global::RalnoVio.Properties.Resources.RunResponse;
      this.tsbRunResponse.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbRunResponse.Name = "tsbRunResponse";
      this.tsbRunResponse.Text = "Response fields";
      this.tsbRunResponse.Click += new System.EventHandler(this.tsbRunResponse_Click);
      this.tsbRunResponse.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      // toolStripRun
      this.toolStripRun.BackgroundImage = global::RalnoVio.Properties.Resources.BgToolstrip;
      this.toolStripRun.Dock = System.Windows.Forms.DockStyle.Fill;
      this.toolStripRun.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.toolStripRun.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsbSessionManager, this.tsbRunTop, this.tsbRunCut, this.tsbRunRefine, this.tsbRunClean, this.tsbRunShape, this.tsbRunResponse });
      this.toolStripRun.Name = "toolStripRun";
      // tabPageOptimization
      this.tabPageOptimization.Controls.Add(this.toolStripRun);
      this.tabPageOptimization.Name = "tabPageOptimization";
      this.tabPageOptimization.Text = "Optimization";
      // tsbExpModel
      this.tsbExpModel.Image = global::RalnoVio.Properties.Resources.ExpExpModel;
      this.tsbExpModel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbExpModel.Name = "tsbExpModel";
      this.tsbExpModel.Text = "Model export";
      this.tsbExpModel.Click += new System.EventHandler(this.tsbExpModel_Click);
      this.tsbExpModel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      // tsbExpRegion
      this.tsbExpRegion.Image = global::RalnoVio.Properties.Resources.ExpReg;
      this.tsbExpRegion.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbExpRegion.Name = "tsbExpRegion";
      this.tsbExpRegion.Text = "Create surface";
      this.tsbExpRegion.Click += new System.EventHandler(this.tsbExpRegion_Click);
      this.tsbExpRegion.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      // tsbExpSmooth
      this.tsbExpSmooth.Image = global::RalnoVio.Properties.Resources.ExpSmooth;
      this.tsbExpSmooth.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbExpSmooth.Name = "tsbExpSmooth";
      this.tsbExpSmooth.Text = "Surface smoothing";
      this.tsbExpSmooth.Click += new System.EventHandler(this.tsbExpSmooth_Click);
      this.tsbExpSmooth.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      // tsbExpSurface
      this.tsbExpSurface.Image = global::RalnoVio.Properties.Resources.ExpExport;
      this.tsbExpSurface.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbExpSurface.Name = "tsbExpSurface";
      this.tsbExpSurface.Text = "Surface export";
      this.tsbExpSurface.Click += new System.EventHandler(this.tsbExpSurface_Click);
      this.tsbExpSurface.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      // toolStripExp
      this.toolStripExp.BackgroundImage = global::RalnoVio.Properties.Resources.BgToolstrip;
      this.toolStripExp.Dock = System.Windows.Forms.DockStyle.Fill;
      this.toolStripExp.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.toolStripExp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsbExpModel, this.tsbExpRegion, this.tsbExpSmooth, this.tsbExpSurface });
      this.toolStripExp.Name = "toolStripExp";
      // tabPageExport
      this.tabPageExport.Controls.Add(this.toolStripExp);
      this.tabPageExport.Name = "tabPageExport";
      this.tabPageExport.Text = "Export";
      // tabControlTools
      this.tabControlTools.Controls.Add(this.tabPageHome);
      this.tabControlTools.Controls.Add(this.tabPageFeaModel);
      this.tabControlTools.Controls.Add(this.tabPageOptModel);
      this.tabControlTools.Controls.Add(this.tabPageOptimization);
      this.tabControlTools.Controls.Add(this.tabPageExport);
      this.tabControlTools.Dock = System.Windows.Forms.DockStyle.Top;
      this.tabControlTools.Name = "tabControlTools";
      this.tabControlTools.Size = new System.Drawing.Size(1264, 88);
      // tsbDrawBackground
      this.tsbDrawBackground.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbDrawBackground.Image = global::RalnoVio.Properties.Resources.DrawWhiteBack;
      this.tsbDrawBackground.Name = "tsbDrawBackground";
      this.tsbDrawBackground.Text = "Background display controls";
      this.tsbDrawBackground.Click += new System.EventHandler(this.tsbDrawBackground_Click);
      // tsbDrawGrid
      this.tsbDrawGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbDrawGrid.Image = global::RalnoVio.Properties.Resources.DrawGrid;
      this.tsbDrawGrid.Name = "tsbDrawGrid";
      this.tsbDrawGrid.Text = "Grid display ...";
      this.tsbDrawGrid.Click += new System.EventHandler(this.tsbDrawGrid_Click);
      // tsbDrawViewDefault
      this.tsbDrawViewDefault.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbDrawViewDefault.Image = global::RalnoVio.Properties.Resources.DrawInitial;
      this.tsbDrawViewDefault.Name = "tsbDrawViewDefault";
      this.tsbDrawViewDefault.Text = "Default view";
      this.tsbDrawViewDefault.Click += new System.EventHandler(this.tsbDrawViewDefault_Click);
      // tsbDrawViewFront
      this.tsbDrawViewFront.Image = global::RalnoVio.Properties.Resources.DrawViewFront;
      this.tsbDrawViewFront.Name = "tsbDrawViewFront";
      this.tsbDrawViewFront.Text = "Front";
      this.tsbDrawViewFront.Click += new System.EventHandler(this.tsbDrawViewFront_Click);
      // tsbDrawViewBack
      this.tsbDrawViewBack.Image = global::RalnoVio.Properties.Resources.DrawViewBack;
      this.tsbDrawViewBack.Name = "tsbDrawViewBack";
      this.tsbDrawViewBack.Text = "Back";
      this.tsbDrawViewBack.Click += new System.EventHandler(this.tsbDrawViewBack_Click);
      // tsbDrawViewLeft
      this.tsbDrawViewLeft.Image = global::RalnoVio.Properties.Resources.DrawViewLeft;
      this.tsbDrawViewLeft.Name = "tsbDrawViewLeft";
      this.tsbDrawViewLeft.Text = "Left";
      this.tsbDrawViewLeft.Click += new System.EventHandler(this.tsbDrawViewLeft_Click);
      // tsbDrawViewRight
      this.tsbDrawViewRight.Image = global::RalnoVio.Properties.Resources.DrawViewRight;
      this.tsbDrawViewRight.Name = "tsbDrawViewRight";
      this.tsbDrawViewRight.Text = "Right";
      this.tsbDrawViewRight.Click += new System.EventHandler(this.tsbDrawViewRight_Click);
      // tsbDrawViewTop
      this.tsbDrawViewTop.Image = global::RalnoVio.Properties.Resources.DrawViewTop;
      this.tsbDrawViewTop.Name = "tsbDrawViewTop";
      this.tsbDrawViewTop.Text = "Top";
      this.tsbDrawViewTop.Click += new System.EventHandler(this.tsbDrawViewTop_Click);
      // tsbDrawViewBottom
      this.tsbDrawViewBottom.Image = global::RalnoVio.Properties.Resources.DrawViewBottom;
      this.tsbDrawViewBottom.Name = "tsbDrawViewBottom";
      this.tsbDrawViewBottom.Text = "Bottom";
      this.tsbDrawViewBottom.Click += new System.EventHandler(this.tsbDrawViewBottom_Click);
      // tsbDrawPositions
      this.tsbDrawPositions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsbDrawViewFront, this.tsbDrawViewBack, this.tsbDrawViewLeft, this.tsbDrawViewRight, this.tsbDrawViewTop, this.tsbDrawViewBottom });
      this.tsbDrawPositions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbDrawPositions.Image = global::RalnoVio.Properties.Resources.DrawPositions;
      this.tsbDrawPositions.Name = "tsbDrawPositions";
      this.tsbDrawPositions.Text = "Views";
      // tsbDrawNoCrossSec
      this.tsbDrawNoCrossSec.Name = "tsbDrawNoCrossSec";
      this.tsbDrawNoCrossSec.Text = "No cross-section";
      this.tsbDrawNoCrossSec.Click += new System.EventHandler(this.tsbDrawNoCrossSec_Click);
      // tsbDrawPartCrossSec
      this.tsbDrawPartCrossSec.Name = "tsbDrawPartCrossSec";
      this.tsbDrawPartCrossSec.Text = "Object cross-section";
      this.tsbDrawPartCrossSec.Click += new System.EventHandler(this.tsbDrawPartCrossSec_Click);
      // tsbDrawScreenCrossSec
      this.tsbDrawScreenCrossSec.Name = "tsbDrawScreenCrossSec";
      this.tsbDrawScreenCrossSec.Text = "Screen cross-section";
      this.tsbDrawScreenCrossSec.Click += new System.EventHandler(this.tsbDrawScreenCrossSec_Click);
      // tsbDrawCrossSec
      this.tsbDrawCrossSec.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsbDrawNoCrossSec, this.tsbDrawPartCrossSec, this.tsbDrawScreenCrossSec });
      this.tsbDrawCrossSec.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbDrawCrossSec.Image = global::RalnoVio.Properties.Resources.DrawCrossSec;
      this.tsbDrawCrossSec.Name = "tsbDrawCrossSec";
      this.tsbDrawCrossSec.Text = "Cross-sections";
      // tsbDrawSizeRestore
      this.tsbDrawSizeRestore.Name = "tsbDrawSizeRestore";
      this.tsbDrawSizeRestore.Text = "Full size viewport";
      this.tsbDrawSizeRestore.Click += new System.EventHandler(this.tsbDrawSizeRestore_Click);
      // tsbDrawSize800x600
      this.tsbDrawSize800x600.Name = "tsbDrawSize800x600";
      this.tsbDrawSize800x600.Text = "Fixed size 800 x 600 SVGA [4:3]";
      this.tsbDrawSize800x600.Click += new System.EventHandler(this.tsbDrawSize800x600_Click);
      // tsbDrawSize1280x720
      this.tsbDrawSize1280x720.Name = "tsbDrawSize1280x720";
      this.tsbDrawSize1280x720.Text = "Fixed size 1280 x 720 HD [16:9]";
      this.tsbDrawSize1280x720.Click += new System.EventHandler(this.tsbDrawSize1280x720_Click);
      // tsbDrawSize1920x1080
      this.tsbDrawSize1920x1080.Name = "tsbDrawSize1920x1080";
      this.tsbDrawSize1920x1080.Text = "Fixed size 1920 x 1080 FHD [16:9]";
      this.tsbDrawSize1920x1080.Click += new System.EventHandler(this.tsbDrawSize1920x1080_Click);
      // tsbDrawSize
      this.tsbDrawSize.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsbDrawSizeRestore, this.tsbDrawSize800x600, this.tsbDrawSize1280x720, this.tsbDrawSize1920x1080 });
      this.tsbDrawSize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbDrawSize.Image = global::RalnoVio.Properties.Resources.DrawSize;
      this.tsbDrawSize.Name = "tsbDrawSize";
      this.tsbDrawSize.Text = "Viewport size";
      // tsbDrawSolid
      this.tsbDrawSolid.Checked = true;
      this.tsbDrawSolid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbDrawSolid.Image = global::RalnoVio.Properties.Resources.DrawSolid;
      this.tsbDrawSolid.Name = "tsbDrawSolid";
      this.tsbDrawSolid.Text = "Solid";
      this.tsbDrawSolid.Click += new System.EventHandler(this.tsbDrawSolid_Click);
      // tsbDrawWireframe
      this.tsbDrawWireframe.Checked = true;
      this.tsbDrawWireframe.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbDrawWireframe.Image = global::RalnoVio.Properties.Resources.DrawWire;
      this.tsbDrawWireframe.Name = "tsbDrawWireframe";
      this.tsbDrawWireframe.Text = "Wireframe";
      this.tsbDrawWireframe.Click += new System.EventHandler(this.tsbDrawWireframe_Click);
      // tsbDrawWireSkipp
      this.tsbDrawWireSkipp.Checked = true;
      this.tsbDrawWireSkipp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbDrawWireSkipp.Image = global::RalnoVio.Properties.Resources.DrawWireSkipp;
      this.tsbDrawWireSkipp.Name = "tsbDrawWireSkipp";
      this.tsbDrawWireSkipp.Text = "Fast wireframe";
      this.tsbDrawWireSkipp.Click += new System.EventHandler(this.tsbDrawWireSkipp_Click);
      // tsbDrawWireTransform
      this.tsbDrawWireTransform.Checked = true;
      this.tsbDrawWireTransform.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbDrawWireTransform.Image = global::RalnoVio.Properties.Resources.DrawWireTransform;
      this.tsbDrawWireTransform.Name = "tsbDrawWireTransform";
      this.tsbDrawWireTransform.Text = "Wireframe while transforming";
      this.tsbDrawWireTransform.Click += new System.EventHandler(this.tsbDrawWireTransform_Click);
      // tsbDrawSetCenter
      this.tsbDrawSetCenter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbDrawSetCenter.Image = global::RalnoVio.Properties.Resources.DrawCenter;
      this.tsbDrawSetCenter.Name = "tsbDrawSetCenter";
      this.tsbDrawSetCenter.Text = "Rotation center";
      this.tsbDrawSetCenter.Click += new System.EventHandler(this.tsbDrawSetCenter_Click);
      // tsbDrawScalePanel
      this.tsbDrawScalePanel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbDrawScalePanel.Image = global::RalnoVio.Properties.Resources.DrawScalePanel;
      this.tsbDrawScalePanel.Name = "tsbDrawScalePanel";
      this.tsbDrawScalePanel.Text = "Scale panel";
      this.tsbDrawScalePanel.Click += new System.EventHandler(this.tsbDrawScalePanel_Click);
      // tsbRecordSnapshot
      this.tsbRecordSnapshot.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbRecordSnapshot.Image = global::RalnoVio.Properties.Resources.DrawCapture;
      this.tsbRecordSnapshot.Name = "tsbRecordSnapshot";
      this.tsbRecordSnapshot.Text = "Take model snapshot";
      this.tsbRecordSnapshot.Click += new System.EventHandler(this.tsbRecordSnapshot_Click);
      // tsbRecordAnimation
      this.tsbRecordAnimation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbRecordAnimation.Image = global::RalnoVio.Properties.Resources.DrawCaptureAuto;
      this.tsbRecordAnimation.Name = "tsbRecordAnimation";
      this.tsbRecordAnimation.Text = "Animation ...";
      this.tsbRecordAnimation.Click += new System.EventHandler(this.tsbRecordAnimation_Click);
      // tsbSaveToXobj
      this.tsbSaveToXobj.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbSaveToXobj.Image = global::RalnoVio.Properties.Resources.DrawExport;
      this.tsbSaveToXobj.Name = "tsbSaveToXobj";
      this.tsbSaveToXobj.Text = "Save to XOBJ file ...";
      this.tsbSaveToXobj.Click += new System.EventHandler(this.tsbSaveToXobj_Click);
      // tsbRunXobjViewer
      this.tsbRunXobjViewer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbRunXobjViewer.Image = global::RalnoVio.Properties.Resources.ExpResponse;
      this.tsbRunXobjViewer.Name = "tsbRunXobjViewer";
      this.tsbRunXobjViewer.Text = "Field viewer ...";
      this.tsbRunXobjViewer.Click += new System.EventHandler(this.tsbRunXobjViewer_Click);
      // toolStripDraw
      this.toolStripDraw.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.toolStripDraw.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsbDrawBackground, this.tsbDrawGrid, this.tsSeparatorDraw1, this.tsbDrawViewDefault, this.tsbDrawPositions, this.tsbDrawCrossSec, this.tsbDrawSize, this.tsSeparatorDraw2, this.tsbDrawSolid, this.tsbDrawWireframe, this.tsbDrawWireSkipp, this.tsbDrawWireTransform, this.tsbDrawSetCenter, this.tsbDrawScalePanel, this.tsSeparatorDraw3, this.tsbRecordSnapshot, this.tsbRecordAnimation, this.tsbSaveToXobj, this.tsbRunXobjViewer });
      this.toolStripDraw.Name = "toolStripDraw";
      // tvProject
      this.tvProject.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tvProject.Name = "tvProject";
      // panelProject
      this.panelProject.Controls.Add(this.tvProject);
      this.panelProject.Dock = System.Windows.Forms.DockStyle.Left;
      this.panelProject.Name = "panelProject";
      this.panelProject.Size = new System.Drawing.Size(200, 600);
      // tvGraphics
      this.tvGraphics.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tvGraphics.Name = "tvGraphics";
      this.tvGraphics.RequestAction += new System.EventHandler<RalnoVio.ZenroNia.UEventArgs>(this.tvGraphics_RequestAction);
      // panelGraphics
      this.panelGraphics.Controls.Add(this.tvGraphics);
      this.panelGraphics.Dock = System.Windows.Forms.DockStyle.Left;
      this.panelGraphics.Name = "panelGraphics";
      this.panelGraphics.Size = new System.Drawing.Size(160, 600);
      // gdcMain
      this.gdcMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gdcMain.Name = "gdcMain";
      this.gdcMain.DisplayFieldChanged += new System.EventHandler(this.gdcMain_DisplayFieldChanged);
      this.gdcMain.ObjectClicked += new System.EventHandler(this.gdcMain_ObjectClicked);
      // panelDraw
      this.panelDraw.AutoScroll = true;
      this.panelDraw.Controls.Add(this.gdcMain);
      this.panelDraw.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelDraw.Name = "panelDraw";
      // panelMain
      this.panelMain.Controls.Add(this.panelDraw);
      this.panelMain.Controls.Add(this.toolStripDraw);
      this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelMain.Name = "panelMain";
      // MainForm
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1264, 800);
      this.Controls.Add(this.panelMain);
      this.Controls.Add(this.panelGraphics);
      this.Controls.Add(this.panelProject);
      this.Controls.Add(this.tabControlTools);
      this.Controls.Add(this.toolStripMenu);
      this.Icon = global::RalnoVio.Properties.Resources.RalnoVioHelper;
      this.Name = "MainForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "RalnoVio";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
      this.Load += new System.EventHandler(this.MainForm_Load);
      this.panelDraw.ResumeLayout(false);
      this.panelMain.ResumeLayout(false);
      this.panelGraphics.ResumeLayout(false);
      this.panelProject.ResumeLayout(false);
      this.toolStripDraw.ResumeLayout(false);
      this.toolStripDraw.PerformLayout();
      this.toolStripExp.ResumeLayout(false);
      this.toolStripExp.PerformLayout();
      this.tabPageExport.ResumeLayout(false);
      this.toolStripRun.ResumeLayout(false);
      this.toolStripRun.PerformLayout();
      this.tabPageOptimization.ResumeLayout(false);
      this.toolStripOpt.ResumeLayout(false);
      this.toolStripOpt.PerformLayout();
      this.tabPageOptModel.ResumeLayout(false);
      this.toolStripFea.ResumeLayout(false);
      this.toolStripFea.PerformLayout();
      this.tabPageFeaModel.ResumeLayout(false);
      this.toolStripHome.ResumeLayout(false);
      this.toolStripHome.PerformLayout();
      this.tabPageHome.ResumeLayout(false);
      this.tabControlTools.ResumeLayout(false);
      this.toolStripMenu.ResumeLayout(false);
      this.toolStripMenu.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.ToolStrip toolStripMenu;
    private System.Windows.Forms.ToolStripLabel toolStripLabelLogo;
    private System.Windows.Forms.ToolStripDropDownButton tsbMenuFile;
    private System.Windows.Forms.ToolStripMenuItem tsbMenuFileNew;
    private System.Windows.Forms.ToolStripMenuItem tsbMenuFileOpen;
    private System.Windows.Forms.ToolStripMenuItem tsbMenuFileCloseProject;
    private System.Windows.Forms.ToolStripMenuItem tsbMenuFileCleanProject;
    private System.Windows.Forms.ToolStripSeparator tsSeparatorFile1;
    private System.Windows.Forms.ToolStripMenuItem tsbMenuFilePreferences;
    private System.Windows.Forms.ToolStripSeparator tsSeparatorFile2;
    private System.Windows.Forms.ToolStripMenuItem tsbMenuFileExit;
    private System.Windows.Forms.ToolStripDropDownButton tsbMenuLicense;
    private System.Windows.Forms.ToolStripMenuItem tsbMenuLicenseLic;
    private System.Windows.Forms.ToolStripMenuItem tsbMenuLicenseLicManager;
    private System.Windows.Forms.ToolStripDropDownButton tsbMenuHelp;
    private System.Windows.Forms.ToolStripMenuItem tsbMenuHelpDoc;
    private System.Windows.Forms.ToolStripMenuItem tsbMenuHelpDlg;
    private System.Windows.Forms.ToolStripMenuItem tsbMenuHelpVideo;
    private System.Windows.Forms.ToolStripMenuItem tsbMenuHelpCenter;
    private System.Windows.Forms.ToolStripMenuItem tsbMenuHelpWebResources;
    private System.Windows.Forms.ToolStripMenuItem tsbMenuHelpMachine;
    private System.Windows.Forms.ToolStripMenuItem tsbMenuHelpAbout;
    private System.Windows.Forms.ToolStripButton tsbMenuSource;
    private System.Windows.Forms.ToolStripButton tsbMenuCommands;
    private System.Windows.Forms.ToolStripButton tsbMenuGraphics;
    private System.Windows.Forms.ToolStripButton tsbMenuToOrigin;
    private System.Windows.Forms.ToolStripButton tsbMenuRestore;
    private System.Windows.Forms.ToolStripButton tsbMenuLogger;
    private System.Windows.Forms.ToolStripLabel tsLabelNotify;
    private System.Windows.Forms.TabControl tabControlTools;
    private System.Windows.Forms.TabPage tabPageHome;
    private System.Windows.Forms.ToolStrip toolStripHome;
    private System.Windows.Forms.ToolStripButton tsbHomeNew;
    private System.Windows.Forms.ToolStripButton tsbHomeOpen;
    private System.Windows.Forms.ToolStripDropDownButton tsbHomeSource;
    private System.Windows.Forms.ToolStripMenuItem tsbHomeSourceSelect;
    private System.Windows.Forms.ToolStripMenuItem tsbHomeSourceImport;
    private System.Windows.Forms.ToolStripButton tsbHomeSession;
    private System.Windows.Forms.TabPage tabPageFeaModel;
    private System.Windows.Forms.ToolStrip toolStripFea;
    private System.Windows.Forms.ToolStripButton tsbFeaCoordSys;
    private System.Windows.Forms.ToolStripButton tsbFeaMaterials;
    private System.Windows.Forms.ToolStripButton tsbFeaSurfaces;
    private System.Windows.Forms.ToolStripButton tsbFeaLCases;
    private System.Windows.Forms.ToolStripButton tsbFeaConvert;
    private System.Windows.Forms.ToolStripButton tsbFeaCut;
    private System.Windows.Forms.ToolStripButton tsbFeaRefine;
    private System.Windows.Forms.ToolStripButton tsbFeaImprove;
    private System.Windows.Forms.TabPage tabPageOptModel;
    private System.Windows.Forms.ToolStrip toolStripOpt;
    private System.Windows.Forms.ToolStripButton tsbOptVolReg;
    private System.Windows.Forms.ToolStripButton tsbOptSurReg;
    private System.Windows.Forms.ToolStripButton tsbOptRNodes;
    private System.Windows.Forms.ToolStripButton tsbOptConfig;
    private System.Windows.Forms.ToolStripButton tsbOptTechCon;
    private System.Windows.Forms.ToolStripButton tsbOptDesignAna;
    private System.Windows.Forms.TabPage tabPageOptimization;
    private System.Windows.Forms.ToolStrip toolStripRun;
    private System.Windows.Forms.ToolStripButton tsbSessionManager;
    private System.Windows.Forms.ToolStripButton tsbRunTop;
    private System.Windows.Forms.ToolStripButton tsbRunCut;
    private System.Windows.Forms.ToolStripButton tsbRunRefine;
    private System.Windows.Forms.ToolStripButton tsbRunClean;
    private System.Windows.Forms.ToolStripButton tsbRunShape;
    private System.Windows.Forms.ToolStripButton tsbRunResponse;
    private System.Windows.Forms.TabPage tabPageExport;
    private System.Windows.Forms.ToolStrip toolStripExp;
    private System.Windows.Forms.ToolStripButton tsbExpModel;
    private System.Windows.Forms.ToolStripButton tsbExpRegion;
    private System.Windows.Forms.ToolStripButton tsbExpSmooth;
    private System.Windows.Forms.ToolStripButton tsbExpSurface;
    private System.Windows.Forms.ToolStrip toolStripDraw;
    private System.Windows.Forms.ToolStripButton tsbDrawBackground;
    private System.Windows.Forms.ToolStripButton tsbDrawGrid;
    private System.Windows.Forms.ToolStripSeparator tsSeparatorDraw1;
    private System.Windows.Forms.ToolStripButton tsbDrawViewDefault;
    private System.Windows.Forms.ToolStripDropDownButton tsbDrawPositions;
    private System.Windows.Forms.ToolStripMenuItem tsbDrawViewFront;
    private System.Windows.Forms.ToolStripMenuItem tsbDrawViewBack;
    private System.Windows.Forms.ToolStripMenuItem tsbDrawViewLeft;
    private System.Windows.Forms.ToolStripMenuItem tsbDrawViewRight;
    private System.Windows.Forms.ToolStripMenuItem tsbDrawViewTop;
    private System.Windows.Forms.ToolStripMenuItem tsbDrawViewBottom;
    private System.Windows.Forms.ToolStripDropDownButton tsbDrawCrossSec;
    private System.Windows.Forms.ToolStripMenuItem tsbDrawNoCrossSec;
    private System.Windows.Forms.ToolStripMenuItem tsbDrawPartCrossSec;
    private System.Windows.Forms.ToolStripMenuItem tsbDrawScreenCrossSec;
    private System.Windows.Forms.ToolStripDropDownButton tsbDrawSize;
    private System.Windows.Forms.ToolStripMenuItem tsbDrawSizeRestore;
    private System.Windows.Forms.ToolStripMenuItem tsbDrawSize800x600;
    private System.Windows.Forms.ToolStripMenuItem tsbDrawSize1280x720;
    private System.Windows.Forms.ToolStripMenuItem tsbDrawSize1920x1080;
    private System.Windows.Forms.ToolStripSeparator tsSeparatorDraw2;
    private System.Windows.Forms.ToolStripButton tsbDrawSolid;
    private System.Windows.Forms.ToolStripButton tsbDrawWireframe;
    private System.Windows.Forms.ToolStripButton tsbDrawWireSkipp;
    private System.Windows.Forms.ToolStripButton tsbDrawWireTransform;
    private System.Windows.Forms.ToolStripButton tsbDrawSetCenter;
    private System.Windows.Forms.ToolStripButton tsbDrawScalePanel;
    private System.Windows.Forms.ToolStripSeparator tsSeparatorDraw3;
    private System.Windows.Forms.ToolStripButton tsbRecordSnapshot;
    private System.Windows.Forms.ToolStripButton tsbRecordAnimation;
    private System.Windows.Forms.ToolStripButton tsbSaveToXobj;
    private System.Windows.Forms.ToolStripButton tsbRunXobjViewer;
    private System.Windows.Forms.Panel panelProject;
    private System.Windows.Forms.Panel panelGraphics;
    private System.Windows.Forms.Panel panelMain;
    private System.Windows.Forms.Panel panelDraw;
    private RalnoVio.ZenroNia.ProjectTreeView tvProject;
    private RalnoVio.ZenroNia.GraphicsTreeView tvGraphics;
    private TorsaNor.Gr.DrawerCon gdcMain;
  }
}
