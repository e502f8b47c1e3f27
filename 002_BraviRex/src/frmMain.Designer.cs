namespace BraviRex
{
    partial class frmMain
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.mainToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miAnalyze = new System.Windows.Forms.ToolStripMenuItem();
            this.miFullScan = new System.Windows.Forms.ToolStripMenuItem();
            this.miSearchLostDrives = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.miHexViewer = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.miCreateDriveImage = new System.Windows.Forms.ToolStripMenuItem();
            this.miLoadDriveImage = new System.Windows.Forms.ToolStripMenuItem();
            this.miRemoveDriveImage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.miRescanDrives = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.miSeparatorView = new System.Windows.Forms.ToolStripSeparator();
            this.miExit = new System.Windows.Forms.ToolStripMenuItem();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miRecover = new System.Windows.Forms.ToolStripMenuItem();
            this.miPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.miTryToOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.miOpenInExplorer = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.miHexViewerFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.miFind = new System.Windows.Forms.ToolStripMenuItem();
            this.mifindAndCheck = new System.Windows.Forms.ToolStripMenuItem();
            this.mifindAndUnchek = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.miResetSize = new System.Windows.Forms.ToolStripMenuItem();
            this.miNewSize = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.miPropertyes = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miFilters = new System.Windows.Forms.ToolStripMenuItem();
            this.miExisisFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.miEmptyFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.miToolBar = new System.Windows.Forms.ToolStripMenuItem();
            this.miLog = new System.Windows.Forms.ToolStripMenuItem();
            this.miStatisticDrive = new System.Windows.Forms.ToolStripMenuItem();
            this.miStatusBar = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.miHexView = new System.Windows.Forms.ToolStripMenuItem();
            this.filePreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileMetaDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.расположениеОконToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verticalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.horizontalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.miSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.miCommonSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.miConfirmation = new System.Windows.Forms.ToolStripMenuItem();
            this.miDriveAccess = new System.Windows.Forms.ToolStripMenuItem();
            this.miLogging = new System.Windows.Forms.ToolStripMenuItem();
            this.miFileTypes = new System.Windows.Forms.ToolStripMenuItem();
            this.tempFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miInterfaceLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miContent = new System.Windows.Forms.ToolStripMenuItem();
            this.miRecoveryGuide = new System.Windows.Forms.ToolStripMenuItem();
            this.miSearchForHelpOn = new System.Windows.Forms.ToolStripMenuItem();
            this.miOrderingInformation = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.miVisitWebSite = new System.Windows.Forms.ToolStripMenuItem();
            this.miEnterKey = new System.Windows.Forms.ToolStripMenuItem();
            this.miOrderingOnline = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.miAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListTreeView = new System.Windows.Forms.ImageList(this.components);
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlBottomContent = new System.Windows.Forms.Panel();
            this.BottomTabPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.pPager = new System.Windows.Forms.FlowLayoutPanel();
            this.ucTab1 = new BraviRex.Controls.ucTab();
            this.pContent = new System.Windows.Forms.Panel();
            this.splitterLeft = new System.Windows.Forms.Splitter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelToolBar = new System.Windows.Forms.Panel();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.ucStatusBarcs = new BraviRex.Controls.ucStatusBarcs();
            this.mainMenu.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pPager.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainToolStripMenuItem,
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.miOptions,
            this.helpToolStripMenuItem});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Size = new System.Drawing.Size(1027, 24);
            this.mainMenu.TabIndex = 0;
            this.mainMenu.Text = "menuStrip1";
            // 
            // mainToolStripMenuItem
            // 
            this.mainToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miAnalyze,
            this.miFullScan,
            this.miSearchLostDrives,
            this.toolStripSeparator6,
            this.miHexViewer,
            this.toolStripSeparator1,
            this.miCreateDriveImage,
            this.miLoadDriveImage,
            this.miRemoveDriveImage,
            this.toolStripSeparator2,
            this.miRescanDrives,
            this.toolStripSeparator14,
            this.toolStripMenuItem1,
            this.toolStripMenuItem3,
            this.toolStripMenuItem2,
            this.miSeparatorView,
            this.miExit});
            this.mainToolStripMenuItem.Name = "mainToolStripMenuItem";
            this.mainToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
            this.mainToolStripMenuItem.Text = "Drive";
            this.mainToolStripMenuItem.DropDownOpening += new System.EventHandler(this.mainToolStripMenuItem_DropDownOpening);
            // 
            // miAnalyze
            // 
            this.miAnalyze.Image = BraviRex.Properties.Resources.data_view;
            this.miAnalyze.Name = "miAnalyze";
            this.miAnalyze.Size = new System.Drawing.Size(211, 22);
            this.miAnalyze.Text = "Open Drive Files";
            this.miAnalyze.Click += new System.EventHandler(this.miAnalyze_Click);
            // 
            // miFullScan
            // 
            this.miFullScan.Name = "miFullScan";
            this.miFullScan.Size = new System.Drawing.Size(211, 22);
            this.miFullScan.Text = "Full Drive Scan...";
            this.miFullScan.Click += new System.EventHandler(this.miFullScan_Click);
            // 
            // miSearchLostDrives
            // 
            this.miSearchLostDrives.Enabled = false;
            this.miSearchLostDrives.Name = "miSearchLostDrives";
            this.miSearchLostDrives.Size = new System.Drawing.Size(211, 22);
            this.miSearchLostDrives.Text = "Scan Lost Drives...";
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(208, 6);
            // 
            // miHexViewer
            // 
            this.miHexViewer.Name = "miHexViewer";
            this.miHexViewer.Size = new System.Drawing.Size(211, 22);
            this.miHexViewer.Text = "HexViewer";
            this.miHexViewer.Click += new System.EventHandler(this.miHex_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(208, 6);
            // 
            // miCreateDriveImage
            // 
            this.miCreateDriveImage.Enabled = false;
            this.miCreateDriveImage.Name = "miCreateDriveImage";
            this.miCreateDriveImage.Size = new System.Drawing.Size(211, 22);
            this.miCreateDriveImage.Text = "Create Drive Image...";
            this.miCreateDriveImage.Click += new System.EventHandler(this.miCreateDriveImage_Click);
            // 
            // miLoadDriveImage
            // 
            this.miLoadDriveImage.Name = "miLoadDriveImage";
            this.miLoadDriveImage.Size = new System.Drawing.Size(211, 22);
            this.miLoadDriveImage.Text = "Load Drive Image...";
            this.miLoadDriveImage.Click += new System.EventHandler(this.miLoadDriveImage_Click);
            // 
            // miRemoveDriveImage
            // 
            this.miRemoveDriveImage.Name = "miRemoveDriveImage";
            this.miRemoveDriveImage.Size = new System.Drawing.Size(211, 22);
            this.miRemoveDriveImage.Text = "Remove Drive Image";
            this.miRemoveDriveImage.Click += new System.EventHandler(this.tbRemoveDriveImage_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(208, 6);
            // 
            // miRescanDrives
            // 
            this.miRescanDrives.Image = BraviRex.Properties.Resources.refresh;
            this.miRescanDrives.Name = "miRescanDrives";
            this.miRescanDrives.Size = new System.Drawing.Size(211, 22);
            this.miRescanDrives.Text = "Rescan Drives";
            this.miRescanDrives.Click += new System.EventHandler(this.miRescanDrives_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(208, 6);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Enabled = false;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(211, 22);
            this.toolStripMenuItem1.Text = "Remove Scan Information";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Enabled = false;
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(211, 22);
            this.toolStripMenuItem3.Text = "Save Scan Information...";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Enabled = false;
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(211, 22);
            this.toolStripMenuItem2.Text = "Open Scan Information...";
            // 
            // miSeparatorView
            // 
            this.miSeparatorView.Name = "miSeparatorView";
            this.miSeparatorView.Size = new System.Drawing.Size(208, 6);
            // 
            // miExit
            // 
            this.miExit.Name = "miExit";
            this.miExit.Size = new System.Drawing.Size(211, 22);
            this.miExit.Text = "Exit";
            this.miExit.Click += new System.EventHandler(this.miExit_Click);
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miRecover,
            this.miPreview,
            this.miTryToOpen,
            this.miOpenInExplorer,
            this.toolStripSeparator5,
            this.miHexViewerFile,
            this.toolStripSeparator3,
            this.miFind,
            this.mifindAndCheck,
            this.mifindAndUnchek,
            this.toolStripSeparator4,
            this.miResetSize,
            this.miNewSize,
            this.toolStripMenuItem7,
            this.miPropertyes});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            this.fileToolStripMenuItem.DropDownOpening += new System.EventHandler(this.fileToolStripMenuItem_DropDownOpening);
            // 
            // miRecover
            // 
            this.miRecover.Image = BraviRex.Properties.Resources.first_aid;
            this.miRecover.Name = "miRecover";
            this.miRecover.ShortcutKeyDisplayString = "";
            this.miRecover.Size = new System.Drawing.Size(172, 22);
            this.miRecover.Text = "Recover...";
            this.miRecover.Click += new System.EventHandler(this.tbRecover_Click);
            // 
            // miPreview
            // 
            this.miPreview.Name = "miPreview";
            this.miPreview.Size = new System.Drawing.Size(172, 22);
            this.miPreview.Text = "Preview";
            this.miPreview.Visible = false;
            // 
            // miTryToOpen
            // 
            this.miTryToOpen.Name = "miTryToOpen";
            this.miTryToOpen.Size = new System.Drawing.Size(172, 22);
            this.miTryToOpen.Text = "Try Open...";
            this.miTryToOpen.Click += new System.EventHandler(this.tbTryOpen_Click);
            // 
            // miOpenInExplorer
            // 
            this.miOpenInExplorer.Name = "miOpenInExplorer";
            this.miOpenInExplorer.Size = new System.Drawing.Size(172, 22);
            this.miOpenInExplorer.Text = "Open in Explorer";
            this.miOpenInExplorer.Click += new System.EventHandler(this.toolStripMenuItem8_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(169, 6);
            // 
            // miHexViewerFile
            // 
            this.miHexViewerFile.Name = "miHexViewerFile";
            this.miHexViewerFile.Size = new System.Drawing.Size(172, 22);
            this.miHexViewerFile.Text = "HexViewer";
            this.miHexViewerFile.Click += new System.EventHandler(this.miHexViewerFile_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(169, 6);
            // 
            // miFind
            // 
            this.miFind.Image = BraviRex.Properties.Resources.find;
            this.miFind.Name = "miFind";
            this.miFind.ShortcutKeyDisplayString = "";
            this.miFind.Size = new System.Drawing.Size(172, 22);
            this.miFind.Text = "Find File...";
            this.miFind.Click += new System.EventHandler(this.tbFind_Click);
            // 
            // mifindAndCheck
            // 
            this.mifindAndCheck.Name = "mifindAndCheck";
            this.mifindAndCheck.Size = new System.Drawing.Size(172, 22);
            this.mifindAndCheck.Text = "Find and Check...";
            this.mifindAndCheck.Click += new System.EventHandler(this.findAndCheckToolStripMenuItem_Click);
            // 
            // mifindAndUnchek
            // 
            this.mifindAndUnchek.Name = "mifindAndUnchek";
            this.mifindAndUnchek.Size = new System.Drawing.Size(172, 22);
            this.mifindAndUnchek.Text = "Find and Unchek...";
            this.mifindAndUnchek.Click += new System.EventHandler(this.findAndUnchekToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(169, 6);
            // 
            // miResetSize
            // 
            this.miResetSize.Enabled = false;
            this.miResetSize.Name = "miResetSize";
            this.miResetSize.Size = new System.Drawing.Size(172, 22);
            this.miResetSize.Text = "Reset Size";
            this.miResetSize.Click += new System.EventHandler(this.miResetSize_Click);
            // 
            // miNewSize
            // 
            this.miNewSize.Enabled = false;
            this.miNewSize.Name = "miNewSize";
            this.miNewSize.Size = new System.Drawing.Size(172, 22);
            this.miNewSize.Text = "Set New Size...";
            this.miNewSize.Click += new System.EventHandler(this.miNewSize_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(169, 6);
            // 
            // miPropertyes
            // 
            this.miPropertyes.Name = "miPropertyes";
            this.miPropertyes.Size = new System.Drawing.Size(172, 22);
            this.miPropertyes.Text = "Properties";
            this.miPropertyes.Click += new System.EventHandler(this.propertyesToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFilters,
            this.toolStripSeparator7,
            this.miToolBar,
            this.miLog,
            this.miStatisticDrive,
            this.miStatusBar,
            this.toolStripSeparator15,
            this.miHexView,
            this.расположениеОконToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.viewToolStripMenuItem.Text = "View";
            this.viewToolStripMenuItem.DropDownOpening += new System.EventHandler(this.viewToolStripMenuItem_DropDownOpening);
            // 
            // miFilters
            // 
            this.miFilters.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miExisisFilter,
            this.miEmptyFilter});
            this.miFilters.Name = "miFilters";
            this.miFilters.Size = new System.Drawing.Size(152, 22);
            this.miFilters.Text = "Filters";
            this.miFilters.DropDownOpening += new System.EventHandler(this.miFilters_DropDownOpening);
            // 
            // miExisisFilter
            // 
            this.miExisisFilter.CheckOnClick = true;
            this.miExisisFilter.Name = "miExisisFilter";
            this.miExisisFilter.Size = new System.Drawing.Size(149, 22);
            this.miExisisFilter.Text = "Existing Files";
            this.miExisisFilter.Click += new System.EventHandler(this.miExistsFiles_Click);
            // 
            // miEmptyFilter
            // 
            this.miEmptyFilter.CheckOnClick = true;
            this.miEmptyFilter.Name = "miEmptyFilter";
            this.miEmptyFilter.Size = new System.Drawing.Size(149, 22);
            this.miEmptyFilter.Text = "Empty Folders";
            this.miEmptyFilter.Click += new System.EventHandler(this.miEmptyFolders_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(149, 6);
            // 
            // miToolBar
            // 
            this.miToolBar.CheckOnClick = true;
            this.miToolBar.Name = "miToolBar";
            this.miToolBar.Size = new System.Drawing.Size(152, 22);
            this.miToolBar.Text = "Tool Bar";
            this.miToolBar.CheckedChanged += new System.EventHandler(this.miToolBar_CheckedChanged);
            this.miToolBar.Click += new System.EventHandler(this.miToolBar_Click);
            // 
            // miLog
            // 
            this.miLog.CheckOnClick = true;
            this.miLog.Name = "miLog";
            this.miLog.Size = new System.Drawing.Size(152, 22);
            this.miLog.Text = "Log";
            this.miLog.CheckedChanged += new System.EventHandler(this.miLog_CheckedChanged);
            // 
            // miStatisticDrive
            // 
            this.miStatisticDrive.Name = "miStatisticDrive";
            this.miStatisticDrive.Size = new System.Drawing.Size(152, 22);
            this.miStatisticDrive.Text = "Statistics";
            this.miStatisticDrive.Click += new System.EventHandler(this.driveStatisticToolStripMenuItem_Click);
            // 
            // miStatusBar
            // 
            this.miStatusBar.Name = "miStatusBar";
            this.miStatusBar.Size = new System.Drawing.Size(152, 22);
            this.miStatusBar.Text = "Status Bar";
            this.miStatusBar.Click += new System.EventHandler(this.miStatusBar_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(149, 6);
            // 
            // miHexView
            // 
            this.miHexView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.filePreviewToolStripMenuItem,
            this.fileMetaDataToolStripMenuItem});
            this.miHexView.Name = "miHexView";
            this.miHexView.Size = new System.Drawing.Size(152, 22);
            this.miHexView.Text = "Details";
            this.miHexView.DropDownOpening += new System.EventHandler(this.miHexView_DropDownOpening);
            this.miHexView.Click += new System.EventHandler(this.hexViewerToolStripMenuItem_Click);
            // 
            // filePreviewToolStripMenuItem
            // 
            this.filePreviewToolStripMenuItem.CheckOnClick = true;
            this.filePreviewToolStripMenuItem.Name = "filePreviewToolStripMenuItem";
            this.filePreviewToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.filePreviewToolStripMenuItem.Text = "File Preview";
            this.filePreviewToolStripMenuItem.Click += new System.EventHandler(this.filePreviewToolStripMenuItem_Click);
            // 
            // fileMetaDataToolStripMenuItem
            // 
            this.fileMetaDataToolStripMenuItem.CheckOnClick = true;
            this.fileMetaDataToolStripMenuItem.Name = "fileMetaDataToolStripMenuItem";
            this.fileMetaDataToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.fileMetaDataToolStripMenuItem.Text = "File MetaData";
            this.fileMetaDataToolStripMenuItem.Click += new System.EventHandler(this.fileMetaDataToolStripMenuItem_Click);
            // 
            // расположениеОконToolStripMenuItem
            // 
            this.расположениеОконToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.verticalToolStripMenuItem,
            this.horizontalToolStripMenuItem});
            this.расположениеОконToolStripMenuItem.Name = "расположениеОконToolStripMenuItem";
            this.расположениеОконToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.расположениеОконToolStripMenuItem.Text = "Details Dock";
            this.расположениеОконToolStripMenuItem.DropDownOpening += new System.EventHandler(this.расположениеОконToolStripMenuItem_DropDownOpening);
            // 
            // verticalToolStripMenuItem
            // 
            this.verticalToolStripMenuItem.Name = "verticalToolStripMenuItem";
            this.verticalToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.verticalToolStripMenuItem.Text = "Right";
            this.verticalToolStripMenuItem.Click += new System.EventHandler(this.verticalToolStripMenuItem_Click);
            // 
            // horizontalToolStripMenuItem
            // 
            this.horizontalToolStripMenuItem.Name = "horizontalToolStripMenuItem";
            this.horizontalToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.horizontalToolStripMenuItem.Text = "Bottom";
            this.horizontalToolStripMenuItem.Click += new System.EventHandler(this.horizontalToolStripMenuItem_Click);
            // 
            // miOptions
            // 
            this.miOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miSettings,
            this.toolStripSeparator8,
            this.miCommonSettings,
            this.miConfirmation,
            this.miDriveAccess,
            this.miLogging,
            this.miFileTypes,
            this.tempFolderToolStripMenuItem,
            this.miInterfaceLanguage});
            this.miOptions.Name = "miOptions";
            this.miOptions.Size = new System.Drawing.Size(61, 20);
            this.miOptions.Text = "Options";
            // 
            // miSettings
            // 
            this.miSettings.Image = BraviRex.Properties.Resources.gears_preferences;
            this.miSettings.Name = "miSettings";
            this.miSettings.Size = new System.Drawing.Size(184, 22);
            this.miSettings.Text = "Settings...";
            this.miSettings.Click += new System.EventHandler(this.miSettings_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(181, 6);
            // 
            // miCommonSettings
            // 
            this.miCommonSettings.Name = "miCommonSettings";
            this.miCommonSettings.Size = new System.Drawing.Size(184, 22);
            this.miCommonSettings.Text = "Common Settings...";
            this.miCommonSettings.Click += new System.EventHandler(this.miCommonSettings_Click);
            // 
            // miConfirmation
            // 
            this.miConfirmation.Name = "miConfirmation";
            this.miConfirmation.Size = new System.Drawing.Size(184, 22);
            this.miConfirmation.Text = "Confirmations...";
            this.miConfirmation.Click += new System.EventHandler(this.miConfirmation_Click);
            // 
            // miDriveAccess
            // 
            this.miDriveAccess.Name = "miDriveAccess";
            this.miDriveAccess.Size = new System.Drawing.Size(184, 22);
            this.miDriveAccess.Text = "Drive Access...";
            this.miDriveAccess.Click += new System.EventHandler(this.miDriveAccess_Click);
            // 
            // miLogging
            // 
            this.miLogging.Name = "miLogging";
            this.miLogging.Size = new System.Drawing.Size(184, 22);
            this.miLogging.Text = "Logging...";
            this.miLogging.Click += new System.EventHandler(this.miLogging_Click);
            // 
            // miFileTypes
            // 
            this.miFileTypes.Name = "miFileTypes";
            this.miFileTypes.Size = new System.Drawing.Size(184, 22);
            this.miFileTypes.Text = "File Types...";
            this.miFileTypes.Click += new System.EventHandler(this.miFileTypes_Click);
            // 
            // tempFolderToolStripMenuItem
            // 
            this.tempFolderToolStripMenuItem.Name = "tempFolderToolStripMenuItem";
            this.tempFolderToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.tempFolderToolStripMenuItem.Text = "Temp folder...";
            this.tempFolderToolStripMenuItem.Click += new System.EventHandler(this.tempFolderToolStripMenuItem_Click);
            // 
            // miInterfaceLanguage
            // 
            this.miInterfaceLanguage.Name = "miInterfaceLanguage";
            this.miInterfaceLanguage.Size = new System.Drawing.Size(184, 22);
            this.miInterfaceLanguage.Text = "Interface Language...";
            this.miInterfaceLanguage.Click += new System.EventHandler(this.miInterfaceLanguage_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miContent,
            this.miRecoveryGuide,
            this.miSearchForHelpOn,
            this.miOrderingInformation,
            this.toolStripSeparator11,
            this.miVisitWebSite,
            this.miEnterKey,
            this.miOrderingOnline,
            this.toolStripSeparator10,
            this.miAbout});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // miContent
            // 
            this.miContent.Image = BraviRex.Properties.Resources.help2;
            this.miContent.Name = "miContent";
            this.miContent.ShortcutKeyDisplayString = "F1";
            this.miContent.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.miContent.Size = new System.Drawing.Size(196, 22);
            this.miContent.Text = "Content";
            this.miContent.Click += new System.EventHandler(this.miContent_Click);
            // 
            // miRecoveryGuide
            // 
            this.miRecoveryGuide.Name = "miRecoveryGuide";
            this.miRecoveryGuide.Size = new System.Drawing.Size(196, 22);
            this.miRecoveryGuide.Text = "Recovery Guide";
            this.miRecoveryGuide.Click += new System.EventHandler(this.miRecoveryGuide_Click);
            // 
            // miSearchForHelpOn
            // 
            this.miSearchForHelpOn.Name = "miSearchForHelpOn";
            this.miSearchForHelpOn.Size = new System.Drawing.Size(196, 22);
            this.miSearchForHelpOn.Text = "Search For Help On...";
            this.miSearchForHelpOn.Click += new System.EventHandler(this.miSearchForHelpOn_Click);
            // 
            // miOrderingInformation
            // 
            this.miOrderingInformation.Name = "miOrderingInformation";
            this.miOrderingInformation.Size = new System.Drawing.Size(196, 22);
            this.miOrderingInformation.Text = "Ordering Information...";
            this.miOrderingInformation.Click += new System.EventHandler(this.miOrderingInformation_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(193, 6);
            // 
            // miVisitWebSite
            // 
            this.miVisitWebSite.Image = BraviRex.Properties.Resources.earth;
            this.miVisitWebSite.Name = "miVisitWebSite";
            this.miVisitWebSite.Size = new System.Drawing.Size(196, 22);
            this.miVisitWebSite.Text = "Visit Website";
            this.miVisitWebSite.Click += new System.EventHandler(this.miVisitWebSite_Click);
            // 
            // miEnterKey
            // 
            this.miEnterKey.Name = "miEnterKey";
            this.miEnterKey.Size = new System.Drawing.Size(196, 22);
            this.miEnterKey.Text = "Enter Key...";
            this.miEnterKey.Click += new System.EventHandler(this.miEnterKey_Click);
            // 
            // miOrderingOnline
            // 
            this.miOrderingOnline.Name = "miOrderingOnline";
            this.miOrderingOnline.Size = new System.Drawing.Size(196, 22);
            this.miOrderingOnline.Text = "Ordering Online";
            this.miOrderingOnline.Click += new System.EventHandler(this.miOrderingOnline_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(193, 6);
            // 
            // miAbout
            // 
            this.miAbout.Image = BraviRex.Properties.Resources.ico_about;
            this.miAbout.Name = "miAbout";
            this.miAbout.Size = new System.Drawing.Size(196, 22);
            this.miAbout.Text = "About...";
            this.miAbout.Click += new System.EventHandler(this.miAbout_Click_1);
            // 
            // imageListTreeView
            // 
            this.imageListTreeView.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTreeView.ImageStream")));
            this.imageListTreeView.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListTreeView.Images.SetKeyName(0, "diskdrive.png");
            this.imageListTreeView.Images.SetKeyName(1, "legend-disk-found.gif");
            this.imageListTreeView.Images.SetKeyName(2, "legend-disk-image.gif");
            this.imageListTreeView.Images.SetKeyName(3, "harddisk.png");
            this.imageListTreeView.Images.SetKeyName(4, "harddisk.png");
            this.imageListTreeView.Images.SetKeyName(5, "legend-file-deleted.gif");
            this.imageListTreeView.Images.SetKeyName(6, "legend-file-live.gif");
            this.imageListTreeView.Images.SetKeyName(7, "punkt1.gif");
            this.imageListTreeView.Images.SetKeyName(8, "punkt2.gif");
            this.imageListTreeView.Images.SetKeyName(9, "workstation.ico");
            this.imageListTreeView.Images.SetKeyName(10, "harddisk.png");
            this.imageListTreeView.Images.SetKeyName(11, "cd.png");
            this.imageListTreeView.Images.SetKeyName(12, "folder_closed.png");
            this.imageListTreeView.Images.SetKeyName(13, "folder_closedD.png");
            this.imageListTreeView.Images.SetKeyName(14, "folder_closedFD.png");
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.pnlBottomContent);
            this.pnlBottom.Controls.Add(this.BottomTabPanel);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 500);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(1027, 161);
            this.pnlBottom.TabIndex = 5;
            // 
            // pnlBottomContent
            // 
            this.pnlBottomContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottomContent.Location = new System.Drawing.Point(0, 27);
            this.pnlBottomContent.Name = "pnlBottomContent";
            this.pnlBottomContent.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.pnlBottomContent.Size = new System.Drawing.Size(1027, 134);
            this.pnlBottomContent.TabIndex = 17;
            // 
            // BottomTabPanel
            // 
            this.BottomTabPanel.AutoSize = true;
            this.BottomTabPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.BottomTabPanel.Location = new System.Drawing.Point(0, 0);
            this.BottomTabPanel.Margin = new System.Windows.Forms.Padding(0);
            this.BottomTabPanel.MinimumSize = new System.Drawing.Size(0, 27);
            this.BottomTabPanel.Name = "BottomTabPanel";
            this.BottomTabPanel.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.BottomTabPanel.Size = new System.Drawing.Size(1027, 27);
            this.BottomTabPanel.TabIndex = 16;
            this.BottomTabPanel.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.BottomTabPanel_ControlAdded);
            this.BottomTabPanel.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.BottomTabPanel_ControlRemoved);
            // 
            // pPager
            // 
            this.pPager.AutoScroll = true;
            this.pPager.AutoSize = true;
            this.pPager.Controls.Add(this.ucTab1);
            this.pPager.Dock = System.Windows.Forms.DockStyle.Top;
            this.pPager.Location = new System.Drawing.Point(0, 59);
            this.pPager.Margin = new System.Windows.Forms.Padding(0);
            this.pPager.Name = "pPager";
            this.pPager.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.pPager.Size = new System.Drawing.Size(1027, 27);
            this.pPager.TabIndex = 9;
            // 
            // ucTab1
            // 
            this.ucTab1.AutoSize = true;
            this.ucTab1.CloseVisible = false;
            this.ucTab1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.ucTab1.fFocus = true;
            this.ucTab1.Ico = BraviRex.Properties.Resources.monitor;
            this.ucTab1.Location = new System.Drawing.Point(4, 0);
            this.ucTab1.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.ucTab1.MinimumSize = new System.Drawing.Size(4, 23);
            this.ucTab1.MyText = "Device view";
            this.ucTab1.Name = "ucTab1";
            this.ucTab1.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.ucTab1.Size = new System.Drawing.Size(108, 27);
            this.ucTab1.tabContent = null;
            this.ucTab1.TabIndex = 1;
            this.ucTab1.tabPageParent = null;
            this.ucTab1.FocusChange += new System.EventHandler(this.ucTab1_FocusChange);
            // 
            // pContent
            // 
            this.pContent.BackColor = System.Drawing.SystemColors.Control;
            this.pContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pContent.Location = new System.Drawing.Point(0, 86);
            this.pContent.Name = "pContent";
            this.pContent.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.pContent.Size = new System.Drawing.Size(1027, 410);
            this.pContent.TabIndex = 10;
            // 
            // splitterLeft
            // 
            this.splitterLeft.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitterLeft.Location = new System.Drawing.Point(0, 496);
            this.splitterLeft.Name = "splitterLeft";
            this.splitterLeft.Size = new System.Drawing.Size(1027, 4);
            this.splitterLeft.TabIndex = 11;
            this.splitterLeft.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 661);
            this.panel1.MinimumSize = new System.Drawing.Size(4, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1027, 4);
            this.panel1.TabIndex = 20;
            // 
            // panelToolBar
            // 
            this.panelToolBar.AutoSize = true;
            this.panelToolBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelToolBar.Location = new System.Drawing.Point(0, 24);
            this.panelToolBar.MinimumSize = new System.Drawing.Size(0, 35);
            this.panelToolBar.Name = "panelToolBar";
            this.panelToolBar.Size = new System.Drawing.Size(1027, 35);
            this.panelToolBar.TabIndex = 23;
            // 
            // ucStatusBarcs
            // 
            this.ucStatusBarcs.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ucStatusBarcs.Location = new System.Drawing.Point(0, 665);
            this.ucStatusBarcs.MinimumSize = new System.Drawing.Size(0, 24);
            this.ucStatusBarcs.Name = "ucStatusBarcs";
            this.ucStatusBarcs.Size = new System.Drawing.Size(1027, 24);
            this.ucStatusBarcs.TabIndex = 14;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1027, 689);
            this.Controls.Add(this.pContent);
            this.Controls.Add(this.splitterLeft);
            this.Controls.Add(this.pPager);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ucStatusBarcs);
            this.Controls.Add(this.panelToolBar);
            this.Controls.Add(this.mainMenu);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.mainMenu;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FileRescue Professional";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyDown);
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pPager.ResumeLayout(false);
            this.pPager.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip mainMenu;
        private System.Windows.Forms.ToolStripMenuItem mainToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem miLoadDriveImage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem miRescanDrives;
        private System.Windows.Forms.ToolStripMenuItem miSearchLostDrives;
        private System.Windows.Forms.ToolStripMenuItem miExit;
        private System.Windows.Forms.ToolStripMenuItem miRecover;
        private System.Windows.Forms.ToolStripMenuItem miTryToOpen;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem miFilters;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem miOptions;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem miToolBar;
        private System.Windows.Forms.ToolStripMenuItem miStatusBar;
        private System.Windows.Forms.ToolStripMenuItem miSettings;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem miCommonSettings;
        private System.Windows.Forms.ToolStripMenuItem miConfirmation;
        private System.Windows.Forms.ToolStripMenuItem miDriveAccess;
        private System.Windows.Forms.ToolStripMenuItem miInterfaceLanguage;
        private System.Windows.Forms.ToolStripMenuItem miLogging;
        private System.Windows.Forms.ToolStripMenuItem miFileTypes;
        private System.Windows.Forms.ToolStripMenuItem miContent;
        private System.Windows.Forms.ToolStripMenuItem miRecoveryGuide;
        private System.Windows.Forms.ToolStripMenuItem miSearchForHelpOn;
        private System.Windows.Forms.ToolStripMenuItem miOrderingInformation;
        private System.Windows.Forms.ToolStripMenuItem miVisitWebSite;
        private System.Windows.Forms.ToolStripMenuItem miOrderingOnline;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem miAbout;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Splitter splitterLeft;
        public System.Windows.Forms.Panel pContent;
        public System.Windows.Forms.FlowLayoutPanel pPager;
        public System.Windows.Forms.ImageList imageListTreeView;
        private BraviRex.Controls.ucTab ucTab1;
        public BraviRex.Controls.ucStatusBarcs ucStatusBarcs;
        private System.Windows.Forms.ToolStripMenuItem miHexView;
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.FlowLayoutPanel BottomTabPanel;
        public System.Windows.Forms.Panel pnlBottomContent;
        private System.Windows.Forms.ToolStripMenuItem расположениеОконToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem verticalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem horizontalToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem miCreateDriveImage;
        public System.Windows.Forms.ToolStripMenuItem miAnalyze;
        private System.Windows.Forms.ToolStripMenuItem miFind;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem miLog;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem miRemoveDriveImage;
        private System.Windows.Forms.ToolStripSeparator miSeparatorView;
        private System.Windows.Forms.ToolStripMenuItem miExisisFilter;
        private System.Windows.Forms.ToolStripMenuItem miEmptyFilter;
        private System.Windows.Forms.ToolStripMenuItem miStatisticDrive;
        public System.Windows.Forms.Panel panelToolBar;
        public System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem miFullScan;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem miHexViewer;
        private System.Windows.Forms.ToolStripMenuItem filePreviewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileMetaDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem miPreview;
        private System.Windows.Forms.ToolStripMenuItem mifindAndCheck;
        private System.Windows.Forms.ToolStripMenuItem mifindAndUnchek;
        private System.Windows.Forms.ToolStripMenuItem miOpenInExplorer;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem miResetSize;
        private System.Windows.Forms.ToolStripMenuItem miNewSize;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem miPropertyes;
        private System.Windows.Forms.ToolStripMenuItem miHexViewerFile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem miEnterKey;
        private System.Windows.Forms.ToolStripMenuItem tempFolderToolStripMenuItem;
        private System.Windows.Forms.HelpProvider helpProvider1;
    }
}
