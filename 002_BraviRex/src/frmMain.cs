/*
 * Runs the application's main window. The constructor swaps the designer's menu captions for
 * localized strings from Constants, sets up the log and fills the drive tree from
 * FileSystem.GetDiskTree. The Load handler then runs the registration, trial and splash dialogs,
 * puts the welcome pane and drive toolbar in place and restores saved sizes, and OnLoad afterwards
 * starts a background check for a newer version. Nearly every command handler looks at the first
 * control in pContent: if it is a ucDriveExplorer the command is forwarded to it, and otherwise
 * nothing happens. The DropDownOpening handlers rebuild the enabled and checked state of their
 * menu each time it opens, from that control and from Settings.settings. Other code reaches the
 * form through the static myForm and the public panels, and reaches the layout settings through
 * two static events.
 */
namespace BraviRex
{
    using CommonLibrary;
    using CommonLibrary.Forms;
    using _explorer.Tree;
    using BraviRex.Finding;
    using BraviRex.HexViewer;
    using BraviRex.Properties;
    using BraviRex.Recovery;
    using BraviRex.Registration;
    using BraviRex.TryOpen;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;
    using RenveTec;
    using Win32;

    /// <summary>
    /// The main form.
    /// </summary>
    public partial class frmMain : Form
    {
        /// <summary>
        /// Background reader that tbStop_Click asks to cancel when it is non-null.
        /// </summary>
        private BackgroundWorker BW_ReadFiles; 
        /// <summary>
        /// Whether the log is currently shown. ShowLog and CloseLog set it, and
        /// miLog_CheckedChanged reads it so that it neither builds a second log nor closes one that
        /// is absent.
        /// </summary>
        public bool LogVisible;

        private TreeNode selectedNode;

        /// <summary>
        /// Source of the disk list. The constructor creates it, and ScanDrivers reads it through
        /// myForm.fileSystem.
        /// </summary>
        private FileSystem fileSystem;

        /// <summary>
        /// base.OnLoad raises Load first, so frmMain_Load, with its modal trial and splash dialogs,
        /// finishes before the update check starts.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Check for updates
            BackgroundWorker bw_new_version = new BackgroundWorker();
            // DoWork runs on a pool thread and must not touch controls. RunWorkerCompleted is
            // raised back on the UI thread, because the worker was started from it, so the
            // completed handler may create and show a form.
            bw_new_version.DoWork += bw_new_version_DoWork;
            bw_new_version.RunWorkerCompleted += bw_new_version_RunWorkerCompleted;
            // The worker is not stored anywhere and runs once per load, with no cancellation.
            bw_new_version.RunWorkerAsync();
        }

        /// <summary>
        /// Shows the new-version window only when DoWork ended without an exception and left an
        /// UpdateInfo in Result.
        /// </summary>
        private void bw_new_version_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Error is tested first because reading Result on a worker whose DoWork threw raises
            // that exception again. A failed download or a malformed feed therefore ends here with
            // no message.
            if (e.Error == null)
            {
                // Result is null unless DoWork found a newer version that is not skipped, and the
                // as-cast passes that null through to the check below.
                UpdateInfo u1 = e.Result as UpdateInfo;

                if (u1 != null)
                {
                    // Shown modeless and owned by the main form, so it stays above it without
                    // blocking it.
                    frmNewVersion f1 = new frmNewVersion(u1);
                    f1.Show(this);
                }
            }
        }

        /// <summary>
        /// Downloads the version feed, reads the version, release date parts and info URL into an
        /// UpdateInfo, and reads the user's skipped version from the registry. It then sets
        /// e.Result only when an update should be offered. Any exception thrown by Load or by the
        /// XML walk ends up in e.Error of the completed handler.
        /// </summary>
        private void bw_new_version_DoWork(object sender, DoWorkEventArgs e)
        {
            UpdateInfo u1 = new UpdateInfo();
            // Month, day and year stay empty when their elements are missing, so with none of them
            // present the date becomes "..".
            string m = string.Empty;
            string d = string.Empty;
            string y = string.Empty;

            // Load the XML Document into the xml parser
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;
            // Loading from a web address needs network access, and a failure to fetch or parse
            // throws out of DoWork.
            xmlDocument.Load("https://www.vendor.example/pads/filerescuefat.xml");

            // Retrieve the root element.
            XmlElement root = xmlDocument.DocumentElement;

            // Select all of the child nodes with the select XPath
            XmlNodeList nodeList = root.SelectNodes("Program_Info");

            // Only Program_Info elements directly under the document root are read. When a name
            // occurs more than once, the last value read wins.
            foreach (XmlNode node in nodeList)
            {
                // The foreach casts every child node to XmlElement, so the children are expected
                // to be elements only.
                foreach (XmlElement childNode in node.ChildNodes)
                {
                    if (childNode.Name == "Program_Version")
                    {
                        u1.Version = childNode.InnerText;
                    }

                    if (childNode.Name == "Program_Release_Month")
                    {
                        m = childNode.InnerText;
                    }

                    if (childNode.Name == "Program_Release_Day")
                    {
                        d = childNode.InnerText;
                    }

                    if (childNode.Name == "Program_Release_Year")
                    {
                        y = childNode.InnerText;
                    }
                }
            }

            // Joined as day, month, year with dots. For example day "5", month "3" and year "11"
            // give "5.3.11".
            u1.Date = d + "." + m + "." + y;

            // Same walk for the info URL, which stays unset when the Web_Info/Application_URLs
            // path is absent.
            nodeList = root.SelectNodes("Web_Info/Application_URLs");

            foreach (XmlNode node in nodeList)
            {
                foreach (XmlElement childNode in node.ChildNodes)
                {
                    if (childNode.Name == "Application_Info_URL")
                    {
                        u1.URL = childNode.InnerText;
                    }
                }
            }

            // Opens the Settings subkey under the application's settings path in
            // HKEY_CURRENT_USER, read-only. The result is null when the key does not exist.
            Microsoft.Win32.RegistryKey rk1 = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(Settings.SettingsPath + "\\Settings\\");
            string skip = string.Empty;

            if (rk1 != null)
            {
                // Convert.ToString turns a missing value (null) into an empty string, so skip
                // stays empty and matches no real version.
                skip = Convert.ToString(rk1.GetValue("SkipUpdate"));
                rk1.Close();
            }

            try
            {
                // Both version strings are parsed as numbers with '.' as the decimal mark, whatever
                // the culture, so "3.5" compares as 3.5. A parse failure lands in the empty catch,
                // and no update is offered. A version equal to the SkipUpdate value is never offered.
                if (Convert.ToDouble(u1.Version, System.Globalization.CultureInfo.InvariantCulture) > Convert.ToDouble(Utils.GetVersionShort(), System.Globalization.CultureInfo.InvariantCulture) && u1.Version != skip)
                {
                    // Left unset in every other case, so the completed handler sees null and shows
                    // nothing.
                    e.Result = u1;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Tree view with double buffering that ignores background-erase messages.
        /// </summary>
        public class FlickerFreeTreeView : TreeView
        {
            /// <summary>
            /// 20 (0x14) is the Win32 WM_ERASEBKGND message number.
            /// </summary>
            private const int WM_ERASEBKGND = 20;

            public FlickerFreeTreeView()
            {
                DoubleBuffered = true;
            }

            protected override void WndProc(ref Message m)
            {
                if (m.Msg == WM_ERASEBKGND)
                {
                    // Get rid of the
                    // annoying flickering.
                    m.Result = IntPtr.Zero;
                    return;
                }

                // Every other message gets the normal TreeView handling.
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// Panel version of the same technique as FlickerFreeTreeView: double buffered, with
        /// WM_ERASEBKGND answered with zero and not passed on.
        /// </summary>
        public class FlickerFreePanel : Panel
        {
            private const int WM_ERASEBKGND = 20;

            public FlickerFreePanel()
            {
                this.DoubleBuffered = true;
            }

            protected override void WndProc(ref Message m)
            {
                if (m.Msg == WM_ERASEBKGND)
                {
                    // Get rid of the
                    // annoying flickering.
                    m.Result = IntPtr.Zero;
                    return;
                }

                // Only the erase message is intercepted. Everything else follows the base Panel
                // path.
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// The drive-list view. ScanDrivers fills its treeDrives, frmMain_Load puts the welcome
        /// pane into its right panel, and ucTab1_FocusChange places it in pContent.
        /// </summary>
        public BraviRex.Controls.ucDrives SYSdrives = new BraviRex.Controls.ucDrives();
        public Logg logMessages = new Logg();

        /// <summary>
        /// The one main form, reached by static access from here and from other classes. The
        /// constructor assigns it, so the most recently constructed frmMain is the one held.
        /// </summary>
        public static frmMain myForm = null;

        /// <summary>
        /// Order matters: myForm and fileSystem are set first, then InitializeComponent creates the
        /// controls, then captions are replaced, the log is prepared, the drive tree is built, and
        /// the file system log event is wired.
        /// </summary>
        public frmMain()
        {
            this.logMessages = new Logg();
            this.fileSystem = new FileSystem();
            // ScanDrivers below reads myForm.fileSystem and myForm.imageListTreeView, so myForm
            // must already point here.
            myForm = this;

            // Creates every menu item and panel. All the caption assignments that follow depend on
            // it.
            this.InitializeComponent();

            // The designer captions are defaults only. Each one is replaced with the localized
            // text from Constants.
            this.ucTab1.MyText = Constants.Main_tbDeviceView;

            // Main menu
            // items

            #region Main
            this.mainToolStripMenuItem.Text = Constants.Main_miDrive;
            this.miAnalyze.Text = Constants.Main_miDriveOpen;
            this.miFullScan.Text = Constants.Main_miDriveScan;
            this.miSearchLostDrives.Text = Constants.Main_miDriveScan;
            this.miHexViewer.Text = Constants.Main_miDriveHex;
            this.miSearchLostDrives.Text = Constants.Main_miDriveScanLost;
            this.miCreateDriveImage.Text = Constants.Main_miDriveCreateImage;
            this.miLoadDriveImage.Text = Constants.Main_miDriveLoadImage;
            this.miRemoveDriveImage.Text = Constants.Main_miDriveImageRemove;
            this.miRescanDrives.Text = Constants.Main_miDriveRescan;
            this.toolStripMenuItem1.Text = Constants.Main_miDriveRemoveScanInfo;
            this.toolStripMenuItem3.Text = Constants.Main_miDriveSaveScanInfo;
            this.toolStripMenuItem2.Text = Constants.Main_miDriveOpenScanInfo;
            this.miExit.Text = Constants.Main_miExit;
            #endregion

            #region File
            this.fileToolStripMenuItem.Text = Constants.Main_miFile;
            this.miRecover.Text = Constants.Main_miFileRecover;
            this.miPreview.Text = Constants.Main_miFilePreview;
            this.miTryToOpen.Text = Constants.Main_miFileTryOpen;
            this.miOpenInExplorer.Text = Constants.Main_miFileOpenExpl;
            this.miHexViewerFile.Text = Constants.Main_miFileHex;
            this.miFind.Text = Constants.Main_miFileFind;
            this.mifindAndCheck.Text = Constants.Main_miFileCheck;
            this.mifindAndUnchek.Text = Constants.Main_miFileUncheck;
            this.miResetSize.Text = Constants.Main_miFileResetSize;
            this.miNewSize.Text = Constants.Main_miFileNewSize;
            this.miPropertyes.Text = Constants.Main_miFileProperties;
            #endregion

            #region View
            this.viewToolStripMenuItem.Text = Constants.Main_miView;

            this.miFilters.Text = Constants.Main_miViewFilters;
            this.miExisisFilter.Text = Constants.Main_miViewExists;
            this.miEmptyFilter.Text = Constants.Main_miViewEmpty;

            this.miToolBar.Text = Constants.Main_miViewToolbar;
            this.miLog.Text = Constants.Main_miViewLog;
            this.miStatisticDrive.Text = Constants.Main_miViewStatistic;
            this.miStatusBar.Text = Constants.Main_miViewStatusbar;

            this.miHexView.Text = Constants.Main_miViewDetails;
            this.filePreviewToolStripMenuItem.Text = Constants.Main_miViewPreview;
            this.fileMetaDataToolStripMenuItem.Text = Constants.Main_miViewMetadata;

            this.расположениеОконToolStripMenuItem.Text = Constants.Main_miViewDetailDocl;
            this.verticalToolStripMenuItem.Text = Constants.Main_miViewDDRigth;
            this.horizontalToolStripMenuItem.Text = Constants.Main_miViewDDBottom;
            #endregion

            #region Options
            this.miOptions.Text = Constants.Main_miOptions;

            this.miSettings.Text = Constants.Main_miOptionsSettings;
            this.miCommonSettings.Text = Constants.Main_miOptionsCommon;
            this.miConfirmation.Text = Constants.Main_miOptionsConfirm;
            this.miDriveAccess.Text = Constants.Main_miOptionsAccess;
            this.miLogging.Text = Constants.Main_miOptionsLog;
            this.miFileTypes.Text = Constants.Main_miOptionsTypes;
            this.tempFolderToolStripMenuItem.Text = Constants.Main_miOptionsTemp;
            this.miInterfaceLanguage.Text = Constants.Main_miOptionsLang;
            #endregion

            #region Help
            this.helpToolStripMenuItem.Text = Constants.Main_miHelp;

            this.miContent.Text = Constants.Main_miHelpContent;
            this.miRecoveryGuide.Text = Constants.Main_miHelpGuide;
            this.miSearchForHelpOn.Text = Constants.Main_miHelpSearch;
            this.miOrderingInformation.Text = Constants.Main_miHelpInfOrder;
            this.miVisitWebSite.Text = Constants.Main_miHelpWeb;
            this.miEnterKey.Text = Constants.Main_miHelpKey;
            this.miOrderingOnline.Text = Constants.Main_miHelpOrder;
            this.miAbout.Text = Constants.Main_miHelpAbout;
            #endregion

            // The log is prepared before the first messages of startup are written to it.
            this.ShowLog();
            this.logMessages.CreateMessage(Constants.Main_Loaded, Logg.LogMessageType.System);

            // Load drive list
            this.logMessages.CreateMessage(Constants.Main_DriveList, Logg.LogMessageType.System);
            // Needs SYSdrives from the field initializer and imageListTreeView from
            // InitializeComponent. If GetDiskTree fails, only the root node appears.
            this.ScanDrivers();
            this.logMessages.CreateMessage(Constants.Main_DriveListOk, Logg.LogMessageType.System);

            // The event is static on RenveTec.FileSystem, so messages from any FileSystem instance
            // reach this form's log as System entries.
            RenveTec.FileSystem.SendMessageToLogEvent += this.FileSystem_SendMessageToLogEvent;
        }

        /// <summary>
        /// Copies each file system message text into the log as a System entry.
        /// </summary>
        private void FileSystem_SendMessageToLogEvent(object sender, RenveTec.FileSystem.LogEventArgs e)
        {
            this.logMessages.CreateMessage(e.message, Logg.LogMessageType.System);
        }

        #region Main form 

        /// <summary>
        /// Where the details pane of the drive explorer is docked. True is set by the Bottom item
        /// and false by the Right item.
        /// </summary>
        public bool drvExplLocationChange
        {
            get
            {
                return Settings.settings._drvExplorerLocation;
            }

            set
            {
                // The setting is stored before the event is raised, so listeners that read
                // Settings see the new value.
                Settings.settings._drvExplorerLocation = value;

                // The check avoids invoking a static event that no explorer has subscribed to yet.
                // The sender is a new throwaway object, so listeners must not rely on it.
                if (DrvExplorerLocationChange != null)
                {
                    DrvExplorerLocationChange(new object(), new drvExplorerLocations(Settings.settings._drvExplorerLocation));
                }
            }
        }

        /// <summary>
        /// Visibility of the details view, kept in Settings and announced through the static
        /// HexViewVisible event in the same way as drvExplLocationChange.
        /// </summary>
        public bool hexViewVisible
        {
            get
            {
                return Settings.settings._hexViewVisible;
            }

            set
            {
                Settings.settings._hexViewVisible = value;

                if (HexViewVisible != null)
                {
                    HexViewVisible(new object(), new HexViewVisibleSend(Settings.settings._hexViewVisible));
                }
            }
        }

        /// <summary>
        /// Status bar visibility. Unlike the two properties above, it raises no event and sets
        /// ucStatusBarcs.Visible directly.
        /// </summary>
        public bool statusBarVisible
        {
            get
            {
                return Settings.settings._statusBar;
            }

            set
            {
                Settings.settings._statusBar = value;
                this.ucStatusBarcs.Visible = Settings.settings._statusBar;
            }
        }

        /// <summary>
        /// Event data for HexViewVisible. Visible can only be set through the constructor.
        /// </summary>
        public class HexViewVisibleSend
        {
            public HexViewVisibleSend(bool visible)
            {
                this.Visible = visible;
            }

            public bool Visible
            {
                get;

                private set;
            }
        }

        public delegate void HexViewVisibleHandler(object sender, HexViewVisibleSend e);

        /// <summary>
        /// Static, so drive explorers can subscribe without holding a reference to the form.
        /// </summary>
        public static event HexViewVisibleHandler HexViewVisible;

        /// <summary>
        /// Event data for DrvExplorerLocationChange. Horizontal is true when the details pane is
        /// docked at the bottom.
        /// </summary>
        public class drvExplorerLocations
        {
            public drvExplorerLocations(bool horizontal)
            {
                this.Horizontal = horizontal;
            }

            public bool Horizontal
            {
                get;

                private set;
            }
        }

        public delegate void drvExplorerLocationChanged(object sender, drvExplorerLocations e);

        /// <summary>
        /// Static for the same reason as HexViewVisible. It is raised only by the
        /// drvExplLocationChange setter.
        /// </summary>
        public static event drvExplorerLocationChanged DrvExplorerLocationChange;

        /// <summary>
        /// Handles the Load event raised from OnLoad. The registration, trial and splash dialogs
        /// are modal, so the rest of the setup waits for them.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            Icon = Resources.set_FR_FAT;

            // Registration status is set before Settings.DemoN is read below and in the window
            // title.
            RegVerify rv = new RegVerify();
            rv.SetRegStatus();

            #region Messages
            // Any nonzero DemoN counts as demo mode here and everywhere else in this class.
            if (Settings.DemoN != 0)
            {
                Registration.Trial trial = new Trial();
                trial.ShowDialog();
            }
            #endregion

            this.DetectSplash();

            this.SYSdrives.Dock = DockStyle.Fill;
            // The right panel of the drive list is emptied before the welcome pane is added, so
            // only one welcome control is ever present.
            this.SYSdrives.pnlRight.Controls.Clear();
            BraviRex.Controls.ucWelcome uc1 = new BraviRex.Controls.ucWelcome();
            uc1.Dock = DockStyle.Fill;
            this.SYSdrives.pnlRight.Controls.Add(uc1);

            // Binds the device-view tab to pContent and SYSdrives. Focusing the tab raises
            // FocusChange, handled by ucTab1_FocusChange, which loads SYSdrives into pContent.
            this.ucTab1.tabPageParent = this.pContent;
            this.ucTab1.tabContent = this.SYSdrives;
            this.ucTab1.fFocus = true;

            // Creates driveToolbar when it does not exist yet. The next line reads its Height, so
            // this call must come first.
            this.ToolBarMakeVisible();

            // Keeps the toolbar strip at least as tall as the drive toolbar, even though
            // panelToolBar also has AutoSize.
            this.panelToolBar.MinimumSize = new Size(0, this.driveToolbar.Height);

            // Restores the sizes that Form1_FormClosed saves, for the form and for the bottom
            // panel.
            new SizeMyForm().LoadSize(this);
            new SizeControls().LoadSize(this.pnlBottom);

            // Title
            if (Settings.DemoN != 0 && Program.ShowR)
            {
                this.Text = string.Format(Constants.Main_TitleTrial, "FileRescue FAT");
            }
            else
            {
                this.Text = string.Format(Constants.Main_TitleNoTrial, "FileRescue FAT", Settings.RName);
            }
        }

        /// <summary>
        /// Raised after the exit confirmation has passed, so subscribers see only closings that
        /// were not cancelled.
        /// </summary>
        public event FormClosingEventHandler ClosingEvent;
        /// <summary>
        /// Handles FormClosing. With ConfirmAppExit on, answering No cancels the close and skips
        /// ClosingEvent. Otherwise subscribers get the same sender and arguments and can still set
        /// Cancel themselves.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Settings.settings.ConfirmAppExit)
            {
                DialogResult dr = MessageBox.Show(myForm, Constants.Main_CloseMsg, Constants.Main_CloseMsgTitle, MessageBoxButtons.YesNo);

                if (dr == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }

            if (this.ClosingEvent != null)
            {
                this.ClosingEvent(sender, e);
            }
        }

        /// <summary>
        /// Runs after closing is final. Sizes are saved first, then the forms still listed in
        /// Application.OpenForms are closed one by one, walking the list by index.
        /// </summary>
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            new SizeMyForm().SaveSize(this);
            new SizeControls().SaveSize(this.pnlBottom);

            for (int i = 0; i < Application.OpenForms.Count; i++)
            {
                Application.OpenForms[i].Close();
            }
        }

        #endregion

        #region Controls 

        //******************************    MAIN MENU   **************************
        private void tbStop_Click(object sender, EventArgs e)
        {
            if (this.BW_ReadFiles != null)
            {
                try
                {
                    this.BW_ReadFiles.CancelAsync();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// ScanDrivers replaces the whole tree model, so drive images loaded earlier through
        /// miLoadDriveImage_Click disappear from the list after a rescan.
        /// </summary>
        private void tbRescanDrives_Click(object sender, EventArgs e)
        {
            this.ScanDrivers();
        }

        /// <summary>
        /// The About click handlers pass control along the chain miAbout_Click, then tbAbout_Click,
        /// then miAbout_Click_1, which builds the dialog.
        /// </summary>
        private void tbAbout_Click(object sender, EventArgs e)
        {
            this.miAbout_Click_1(sender, e);
        }

        private void miAbout_Click(object sender, EventArgs e)
        {
            this.tbAbout_Click(null, null);
        }

        /// <summary>
        /// Opens the settings dialog modally on its default tab. The designer's Settings item is
        /// wired here, and tbSettings_Click forwards to it.
        /// </summary>
        private void miSettings_Click(object sender, EventArgs e)
        {
            frmSettings f1 = new frmSettings();
            f1.ShowDialog();
        }

        private void tbSettings_Click(object sender, EventArgs e)
        {
            this.miSettings_Click(null, null);
        }

        //****************************** END MAIN MENU   **************************

        // List of panels ********************************************************
        private void BottomTabPanel_ControlRemoved(object sender, ControlEventArgs e)
        {
            if (this.BottomTabPanel.Controls.Count == 0)
            {
                this.pnlBottom.Hide();
                this.splitterLeft.Hide();
            }
        }

        /// <summary>
        /// The first tab added shows the bottom area again.
        /// </summary>
        private void BottomTabPanel_ControlAdded(object sender, ControlEventArgs e)
        {
            if (this.BottomTabPanel.Controls.Count > 0)
            {
                this.pnlBottom.Show();
                this.splitterLeft.Show();
            }
        }

        // FORM CONTROLS **********************************************************
        public void ResetToPage0()
        {
            frmMain.myForm.ucStatusBarcs.lblStatusBarStatistic.Visible = false;
        }

        /// <summary>
        /// Turns off the Open and Rescan buttons of the drive toolbar. driveToolbar must already
        /// have been created by ToolBarMakeVisible.
        /// </summary>
        private void SetButtonsInAnalyseMode()
        {
            // Disable the buttons that can cause trouble while the drive is being analysed
            this.driveToolbar.tbOpenDrive.Enabled = false;

            this.driveToolbar.tbRescanDrives.Enabled = false;
        }

        /// <summary>
        /// Rebuilds the drive tree from scratch. A fresh model gets one root node, then each
        /// physical drive with its logical drives as children, and each standalone logical drive
        /// directly under the root. Every drive node's Tag holds its FileSystemElement, which
        /// Analize and miCreateDriveImage_Click read back.
        /// </summary>
        private void ScanDrivers()
        {
            TreeModel md = new TreeModel();
            // The new model is attached before it is filled. The old model and any image nodes in
            // it are dropped.
            this.SYSdrives.treeDrives.Model = md;

            MyNode root = new MyNode(Constants.Main_RootNode);
            // The image indexes follow the key names set on imageListTreeView in the designer.
            // Index 9 is the workstation icon.
            root.Image = frmMain.myForm.imageListTreeView.Images[9];
            md.Nodes.Add(root);

            List<FileSystemElement> list = new List<FileSystemElement>();

            try
            {
                // On failure the error is logged and list stays empty, so the tree shows the root
                // alone.
                list = myForm.fileSystem.GetDiskTree();
            }
            catch (Exception ex)
            {
                myForm.logMessages.CreateMessage(ex.Message, Logg.LogMessageType.Error);
            }

            foreach (FileSystemElement fse in list)
            {
                if (fse.Type == FileSystemElement.FileSystemType.Drive)
                {
                    MyNode n1 = new MyNode(fse.Name);
                    // Index 0 is the diskdrive image. Elements of Drive type are read as PhysDrive
                    // to get their byte size.
                    n1.Image = frmMain.myForm.imageListTreeView.Images[0];

                    PhysDrive pd = fse as PhysDrive;

                    n1.Size = Utils.BytesToStr((long)pd.Size);
                    n1.Tag = fse;

                    // Only LogDrive children are turned into nodes. Children of any other type are
                    // left out.
                    foreach (FileSystemElement fse2 in fse.Children)
                    {
                        if (fse2.Type == FileSystemElement.FileSystemType.LogDrive)
                        {
                            LogicalDrive ld = fse2 as LogicalDrive;
                            MyNode n2 = new MyNode(ld.Name);

                            // Removable drives get index 10, CD-ROM drives 11, and every other
                            // type index 3, the harddisk images.
                            switch (ld.DriveType)
                            {
                                case LogicalDrive.LogicalDriveTypes.Removable:
                                    n2.Image = frmMain.myForm.imageListTreeView.Images[10];
                                    break;
                                case LogicalDrive.LogicalDriveTypes.CdRom:
                                    n2.Image = frmMain.myForm.imageListTreeView.Images[11];
                                    break;
                                default:
                                    n2.Image = frmMain.myForm.imageListTreeView.Images[3];
                                    break;
                            }

                            n2.Size = Utils.BytesToStr(ld.TotalSpace);
                            n2.FS = ld.FileSystem;
                            n2.Label = ld.VolumeLabel;

                            // The start offset column is filled only for offsets above zero. A
                            // partition at offset 0 leaves Start unset.
                            if (ld.PartitionOffset > 0)
                            {
                                n2.Start = Utils.BytesToStr(ld.PartitionOffset);
                            }
                            // The element is stored on the model node. Analize reaches it through
                            // SelectedNode.Tag, then the model node's Tag.
                            n2.Tag = fse2;

                            n1.Nodes.Add(n2);
                        }
                    }

                    root.Nodes.Add(n1);
                }

                // The check for standalone logical drives is separate from the Drive check, and
                // each element matches at most one of the two types.
                if (fse.Type == FileSystemElement.FileSystemType.LogDrive)
                {
                    LogicalDrive ld = fse as LogicalDrive;
                    MyNode n2 = new MyNode(ld.Name);

                    switch (ld.DriveType)
                    {
                        case LogicalDrive.LogicalDriveTypes.Removable:
                            n2.Image = frmMain.myForm.imageListTreeView.Images[10];
                            break;
                        case LogicalDrive.LogicalDriveTypes.CdRom:
                            n2.Image = frmMain.myForm.imageListTreeView.Images[11];
                            break;
                        default:
                            n2.Image = frmMain.myForm.imageListTreeView.Images[3];
                            break;
                    }

                    // Standalone logical drive nodes get only name, image, size and tag, with no
                    // file system, label or offset columns. Analize reads the file system from the
                    // element itself, so its FAT check still works.
                    n2.Size = Utils.BytesToStr(ld.TotalSpace);
                    n2.Tag = ld;

                    root.Nodes.Add(n2);
                }
            }

            // Every node is expanded, so all drives and partitions are visible right after a scan.
            this.SYSdrives.treeDrives.Root.ExpandAll();
        }

        /// <summary>
        /// Shows the splash dialog modally when ShowSplash is on, which holds up the rest of
        /// frmMain_Load.
        /// </summary>
        private void DetectSplash()
        {
            if (Settings.settings.ShowSplash)
            {
                frmSplash ffm = new frmSplash();
                ffm.ShowDialog();
            }
        }

        /// <summary>
        /// Hides the bottom area and its splitter and turns the log setting off, so the View menu
        /// shows Log unchecked the next time it opens.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.splitterLeft.Visible = false;
            this.pnlBottom.Visible = false;

            Settings.settings.LogInterfaceEnable = false;
        }

        /// <summary>
        /// LogVisible becomes true only when the log setting is on and the log tab is created, so
        /// ticking View > Log later still shows it.
        /// </summary>
        private void ShowLog()
        {
            this.LogVisible = Settings.settings.LogInterfaceEnable;

            if (Settings.settings.LogInterfaceEnable)
            {
                Settings.settings.LogInterfaceEnable = true;
                BraviRex.Controls.ucLog l1 = new BraviRex.Controls.ucLog();
                // No reference is kept here. CloseLog later finds the log by scanning
                // BottomTabPanel for a tab whose content is a ucLog.
                l1.Init();
            }
        }

        /// <summary>
        /// Removes the log tab and clears both LogVisible and the log setting. Every control in
        /// BottomTabPanel is expected to be a ucTab, because the foreach casts to that type.
        /// </summary>
        private void CloseLog()
        {
            this.LogVisible = false;

            foreach (BraviRex.Controls.ucTab a in this.BottomTabPanel.Controls)
            {
                // The type must match ucLog exactly, so a subclass of ucLog would not be found.
                if (a.tabContent.GetType() == typeof(BraviRex.Controls.ucLog))
                {
                    // Disposing the tab removes it from BottomTabPanel. That raises
                    // ControlRemoved, which hides the bottom area when this was the last tab.
                    a.Dispose();

                    Settings.settings.LogInterfaceEnable = false;
                }
            }
        }

        /// <summary>
        /// Rebuilds the View menu each time it opens. Filters and Statistics are enabled only while
        /// a drive explorer fills pContent, and the Log, Status Bar and Tool Bar checks are copied
        /// from current state.
        /// </summary>
        private void viewToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            if (this.pContent.Controls[0].GetType() == typeof(BraviRex.Controls.ucDriveExplorer))
            {
                BraviRex.Controls.ucDriveExplorer a = (BraviRex.Controls.ucDriveExplorer)this.pContent.Controls[0];

                this.miFilters.Enabled = true;
                this.toolStripSeparator7.Enabled = true;

                // The Statistics check mirrors whether the explorer's statistics pane is
                // initialized, which driveStatisticToolStripMenuItem_Click toggles.
                this.miStatisticDrive.Checked = a.ucStatistic1.IsInit;
                this.miStatisticDrive.Enabled = true;
            }
            else
            {
                this.miFilters.Enabled = false;
                this.toolStripSeparator7.Enabled = false;
                this.miStatisticDrive.Enabled = false;
            }

            // Setting Checked here also raises miLog_CheckedChanged. Its LogVisible guards make
            // that resync a no-op when the log state already matches.
            this.miLog.Checked = Settings.settings.LogInterfaceEnable;
            this.miStatusBar.Checked = Settings.settings._statusBar;
            // Assigning the check raises miToolBar_CheckedChanged, which sets panelToolBar.Visible
            // to the value it already has.
            this.miToolBar.Checked = this.panelToolBar.Visible;
        }

        /// <summary>
        /// Fires both for user clicks (CheckOnClick) and for programmatic changes. The setting
        /// always follows the check, and the log is built or torn down only when LogVisible
        /// disagrees with it.
        /// </summary>
        private void miLog_CheckedChanged(object sender, EventArgs e)
        {
            Settings.settings.LogInterfaceEnable = this.miLog.Checked;

            if (!this.miLog.Checked)
            {
                if (this.LogVisible)
                {
                    this.CloseLog();
                }
            }
            else
            {
                if (!this.LogVisible)
                {
                    this.ShowLog();
                }
            }
        }

        /// <summary>
        /// Builds and shows the About dialog modally. The license fields depend on demo mode, and
        /// the Enter Code button opens the registration dialog.
        /// </summary>
        private void miAbout_Click_1(object sender, EventArgs e)
        {
            AboutForm a = new AboutForm();
            a.ProgrammName = "FileRescue FAT";
            a.ProgrammDescription = Constants.About_Recover;
            a.ProgrammVersion = string.Format(Constants.About_Version, Utils.GetVersion());
            a.Background = BraviRex.Properties.Resources.FR_about_fat;
            a.Background = BraviRex.Properties.Resources.all;
            a.HomeLbl = Constants.About_Home;
            a.SupportLbl = Constants.About_Support;
            a.HomeLink = "http://www.vendor.example";
            a.SupportLink = "http://www.vendor.example/support";
            // Line-break markup in the localized text becomes spaces, so it fits on a single label
            // line.
            a.ProtectedLbl = Constants.About_Protected.Replace("<br>", " ");
            a.LicensedToLbl = Constants.About_Licensed;
            a.LicensedCopies = Constants.About_Copies;

            // In demo mode the dialog shows the not-registered text and a license count of "0".
            // Otherwise it shows the registered name and quantity from Settings.
            if (Settings.DemoN != 0)
            {
                a.LicensedName = Constants.About_NotReg;
                a.LicensedCount = "0";
            }
            else
            {
                a.LicensedName = Settings.RName;
                a.LicensedCount = Settings.Quantity.ToString();
            }

            a.OrderLink = "http://www.vendor.example/order";
            // A new subscription is made on each About instance, so pressing the button in any
            // About dialog opens one registration dialog.
            a.btnEnter.Click += this.btnEnter_Click;
            a.btnEnter.Text = Constants.About_EnterCode;
            a.btnOrder.Text = Constants.About_OrderNow;

            a.ShowDialog(this);
        }

        /// <summary>
        /// Opens the registration dialog modally with no owner. miEnterKey_Click does the same from
        /// the Help menu.
        /// </summary>
        private void btnEnter_Click(object sender, EventArgs e)
        {
            frmNewRegistration ff = new frmNewRegistration();
                ff.ShowDialog();

        }

        /// <summary>
        /// Opens the drive selected in the drive list. Nodes without a FileSystemElement, such as
        /// the root or the "Images" folder, are ignored. A logical drive must have a FAT file
        /// system, and both logical and physical drives need a positive sector size and total size.
        /// Each failed check logs a message and stops before the explorer's Init is called.
        /// </summary>
        public void Analize(bool IsFull)
        {
            if (this.SYSdrives.treeDrives.SelectedNode != null)
            {
                BraviRex.Controls.ucDriveExplorer UC;

                // SelectedNode.Tag is the model node, and that node's Tag is the element
                // ScanDrivers or miLoadDriveImage_Click put there.
                Node n = (Node)this.SYSdrives.treeDrives.SelectedNode.Tag;
                FileSystemElement fse = n.Tag as FileSystemElement;
                if (fse == null)
                    return;

                UC = new BraviRex.Controls.ucDriveExplorer();

                if (fse is LogicalDrive)
                {
                    LogicalDrive ld = fse as LogicalDrive;

                    // Case-insensitive substring test. "FAT32" becomes "fat32" and passes, while
                    // "NTFS" opens the limit dialog and stops.
                    if (!ld.FileSystem.ToLower().Contains("fat"))
                    {
                        myForm.logMessages.CreateMessage("only for FAT filesystem", Logg.LogMessageType.Warning);
                        frmFsLimit fl1 = new frmFsLimit();
                        fl1.ShowDialog(this);

                        return;
                    }

                    myForm.logMessages.CreateMessage(string.Format(Constants.Main_Analysis, fse.Name), Logg.LogMessageType.System);

                    // A sector size of zero or less stops the analysis with an error entry naming
                    // the drive.
                    if (ld.BytesPerSector <= 0)
                    {
                        myForm.logMessages.CreateMessage(string.Format(Constants.Main_ErrorAnalysis, ld.Name), Logg.LogMessageType.Error);
                        return;
                    }

                    if (ld.TotalSpace <= 0)
                    {
                        myForm.logMessages.CreateMessage(string.Format(Constants.Main_ErrorSize, ld.Name), Logg.LogMessageType.Error);
                        return;
                    }
                }

                // Same two checks for whole disks, with the messages naming SystemPath instead of
                // Name.
                if (fse is PhysDrive)
                {
                    myForm.logMessages.CreateMessage(string.Format(Constants.Main_Analysis, fse.Name), Logg.LogMessageType.System);

                    PhysDrive pd = fse as PhysDrive;

                    if (pd.BytesPerSector <= 0)
                    {
                        myForm.logMessages.CreateMessage(string.Format(Constants.Main_ErrorAnalysis, pd.SystemPath), Logg.LogMessageType.Error);
                        return;
                    }

                    if (pd.Size <= 0)
                    {
                        myForm.logMessages.CreateMessage(string.Format(Constants.Main_ErrorSize, pd.SystemPath), Logg.LogMessageType.Error);
                        return;
                    }
                }

                // The image of the selected node is passed along, and IsFull chooses the scan
                // mode. miAnalyze_Click passes true.
                UC.Init(fse, n.Image, IsFull);
            }
        }

        /// <summary>
        /// This handler and the five below share one pattern: each forwards to the matching check
        /// or uncheck method of the drive explorer shown in pContent, and does nothing for any
        /// other view.
        /// </summary>
        private void allToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.pContent.Controls[0].GetType() == typeof(BraviRex.Controls.ucDriveExplorer))
            {
                BraviRex.Controls.ucDriveExplorer uc = this.pContent.Controls[0] as BraviRex.Controls.ucDriveExplorer;
                uc.CheckAll();
            }
        }

        private void allToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (this.pContent.Controls[0].GetType() == typeof(BraviRex.Controls.ucDriveExplorer))
            {
                BraviRex.Controls.ucDriveExplorer uc = this.pContent.Controls[0] as BraviRex.Controls.ucDriveExplorer;
                uc.UncheckAll();
            }
        }

        /// <summary>
        /// Clears the checks on the normal entries through UncheckNormal. CheckNormal is its
        /// counterpart below.
        /// </summary>
        private void normalToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (this.pContent.Controls[0].GetType() == typeof(BraviRex.Controls.ucDriveExplorer))
            {
                BraviRex.Controls.ucDriveExplorer uc = this.pContent.Controls[0] as BraviRex.Controls.ucDriveExplorer;
                uc.UncheckNormal();
            }
        }

        private void normalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.pContent.Controls[0].GetType() == typeof(BraviRex.Controls.ucDriveExplorer))
            {
                BraviRex.Controls.ucDriveExplorer uc = this.pContent.Controls[0] as BraviRex.Controls.ucDriveExplorer;
                uc.CheckNormal();
            }
        }

        /// <summary>
        /// Checks the deleted entries through CheckDeleted. UncheckDeleted is its counterpart
        /// below.
        /// </summary>
        private void deletedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.pContent.Controls[0].GetType() == typeof(BraviRex.Controls.ucDriveExplorer))
            {
                BraviRex.Controls.ucDriveExplorer uc = this.pContent.Controls[0] as BraviRex.Controls.ucDriveExplorer;
                uc.CheckDeleted();
            }
        }

        private void deletedToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (this.pContent.Controls[0].GetType() == typeof(BraviRex.Controls.ucDriveExplorer))
            {
                BraviRex.Controls.ucDriveExplorer uc = this.pContent.Controls[0] as BraviRex.Controls.ucDriveExplorer;
                uc.UncheckDeleted();
            }
        }

        #endregion

        /// <summary>
        /// Empties panelToolBar and puts the drive toolbar back. The toolbar is created once and
        /// the same instance is reused after that. panelToolBar is public, and clearing it first
        /// leaves only the drive toolbar in it.
        /// </summary>
        private void ToolBarMakeVisible()
        {
            this.panelToolBar.Controls.Clear();

            if (this.driveToolbar == null)
            {
                this.driveToolbar = new BraviRex.Controls.ucDriveToolbar();
                this.driveToolbar.Dock = DockStyle.Fill;
            }

            this.panelToolBar.Controls.Add(this.driveToolbar);
        }

        // searching
        /// <summary>
        /// Opens the find window.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public void tbFind_Click(object sender, EventArgs e)
        {
            if (this.pContent.Controls[0].GetType() == typeof(BraviRex.Controls.ucDriveExplorer))
            {
                BraviRex.Controls.ucDriveExplorer uc = this.pContent.Controls[0] as BraviRex.Controls.ucDriveExplorer;
                // The Find dialog works on the explorer passed in. Tab 0 is plain search, and the
                // Find and Check and Find and Uncheck handlers open tabs 1 and 2.
                Find find = new Find(uc);

                find.tabControl1.SelectedIndex = 0;
                find.ShowDialog(this);
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here.
                find.Dispose();
            }
        }

        public void miAnalyze_Click(object sender, EventArgs e)
        {
            this.Analize(true);
        }

        /// <summary>
        /// Runs when the device view tab takes focus. It restores the drive toolbar, shows the
        /// drive list in pContent and hides the explorer's status statistics. Controls.Clear
        /// removes the previous view without disposing it.
        /// </summary>
        private void ucTab1_FocusChange(object sender, EventArgs e)
        {
            this.ToolBarMakeVisible();

            this.pContent.Controls.Clear();
            this.pContent.Controls.Add(frmMain.myForm.SYSdrives);
            this.ResetToPage0();
        }

        /// <summary>
        /// Removes the selected image node from its parent folder, and removes the folder from the
        /// top level once it is empty. For example, with one image under "Images", both the image
        /// and the folder go. The selected node is expected to have a parent.
        /// </summary>
        public void tbRemoveDriveImage_Click(object sender, EventArgs e)
        {
            if (this.SYSdrives.treeDrives.SelectedNode != null)
            {
                // image container
                Node n1 = (Node)(this.SYSdrives.treeDrives.SelectedNode.Parent.Tag);
                // treemodel
                TreeModel tm = (TreeModel)(this.SYSdrives.treeDrives.Model);

                n1.Nodes.Remove((Node)this.SYSdrives.treeDrives.SelectedNode.Tag);

                if (n1.Nodes.Count == 0)
                {
                    tm.Nodes.Remove(n1);
                }

                // Selects the first top-level node, so the tree still has a selection after the
                // removal.
                if (this.SYSdrives.treeDrives.Root.Children.Count > 0)
                {
                    this.SYSdrives.treeDrives.SelectedNode = this.SYSdrives.treeDrives.Root.Children[0];
                }
            }
        }

        /// <summary>
        /// Starts recovery of the checked entries. With no explorer in pContent it logs an error,
        /// and with nothing checked it logs a warning and returns. Otherwise the recovery dialog
        /// opens modally for that explorer.
        /// </summary>
        private void tbRecover_Click(object sender, EventArgs e)
        {
            if (this.pContent.Controls[0].GetType() != typeof(BraviRex.Controls.ucDriveExplorer))
            {
                myForm.logMessages.CreateMessage(Constants.Main_ErrorList, Logg.LogMessageType.Error);
            }
            else
            {
                BraviRex.Controls.ucDriveExplorer driveEx = (BraviRex.Controls.ucDriveExplorer)this.pContent.Controls[0];

                if (driveEx.CheckedList.Count == 0)
                {
                    myForm.logMessages.CreateMessage(Constants.Main_NoChecked, Logg.LogMessageType.Warning);
                    return;
                }

                frmRecovery fr = new frmRecovery(driveEx, 0);
                fr.ShowDialog(this);
            }
        }

        /// <summary>
        /// With CheckOnClick, the menu item flips Checked before raising Click, so the new filter
        /// state is what gets passed to the explorer.
        /// </summary>
        private void miExistsFiles_Click(object sender, EventArgs e)
        {
            if (this.pContent.Controls[0].GetType() == typeof(BraviRex.Controls.ucDriveExplorer))
            {
                ((BraviRex.Controls.ucDriveExplorer)this.pContent.Controls[0]).ShowExists = this.miExisisFilter.Checked;
            }
        }

        private void miEmptyFolders_Click(object sender, EventArgs e)
        {
            if (this.pContent.Controls[0].GetType() == typeof(BraviRex.Controls.ucDriveExplorer))
            {
                ((BraviRex.Controls.ucDriveExplorer)this.pContent.Controls[0]).ShowEmpty = this.miEmptyFilter.Checked;
            }
        }

        /// <summary>
        /// The toolbar's visibility follows the Tool Bar check in both directions.
        /// </summary>
        private void miToolBar_CheckedChanged(object sender, EventArgs e)
        {
            this.panelToolBar.Visible = this.miToolBar.Checked;
        }

        /// <summary>
        /// The Right item stores false and the Bottom item stores true. The setter saves the value
        /// and notifies the explorers.
        /// </summary>
        private void verticalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.drvExplLocationChange = false;
        }

        private void horizontalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.drvExplLocationChange = true;
        }

        /// <summary>
        /// Marks the current dock position each time the submenu opens, so exactly one of the two
        /// items is checked.
        /// </summary>
        private void расположениеОконToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            if (Settings.settings._drvExplorerLocation)
            {
                this.verticalToolStripMenuItem.Checked = false;
                this.horizontalToolStripMenuItem.Checked = true;
            }
            else
            {
                this.verticalToolStripMenuItem.Checked = true;
                this.horizontalToolStripMenuItem.Checked = false;
            }
        }

        /// <summary>
        /// Created lazily by ToolBarMakeVisible, which frmMain_Load calls.
        /// mainToolStripMenuItem_DropDownOpening and SetButtonsInAnalyseMode read its buttons, so
        /// it must exist before the Drive menu is used.
        /// </summary>
        public BraviRex.Controls.ucDriveToolbar driveToolbar;

        #region CommonSettings

        private void miContent_Click(object sender, EventArgs e)
        {
            // The .chm path is built from the executable's folder, not from the current working
            // directory.
            this.helpProvider1.HelpNamespace = Application.StartupPath + "\\FileRescueFAT.chm";
            // The help topic is given as a path inside the compiled help file.
            Help.ShowHelp(this, this.helpProvider1.HelpNamespace, "/files/basics.contents.html");
        }

        /// <summary>
        /// This handler and the five after it each create a new settings dialog, select a tab
        /// before showing it, and run it modally.
        /// </summary>
        private void miCommonSettings_Click(object sender, EventArgs e)
        {
            frmSettings f1 = new frmSettings();
            f1.tcSettings.SelectedTab = f1.tpCommon;
            f1.ShowDialog();
        }

        private void miConfirmation_Click(object sender, EventArgs e)
        {
            frmSettings f1 = new frmSettings();
            f1.tcSettings.SelectedTab = f1.tpConfirmations;
            f1.ShowDialog();
        }

        private void miFileTypes_Click(object sender, EventArgs e)
        {
            frmSettings f1 = new frmSettings();
            f1.tcSettings.SelectedTab = f1.tabPage1;
            f1.ShowDialog();
        }

        private void miDriveAccess_Click(object sender, EventArgs e)
        {
            frmSettings f1 = new frmSettings();
            f1.tcSettings.SelectedTab = f1.tpDriveAccess;
            f1.ShowDialog();
        }

        private void miInterfaceLanguage_Click(object sender, EventArgs e)
        {
            frmSettings f1 = new frmSettings();
            f1.tcSettings.SelectedTab = f1.tpLanguage;
            f1.ShowDialog();
        }

        private void miLogging_Click(object sender, EventArgs e)
        {
            frmSettings f1 = new frmSettings();
            f1.tcSettings.SelectedTab = f1.tpLogging;
            f1.ShowDialog();
        }

        /// <summary>
        /// Rebuilds the Drive menu when it opens. Open, Create Image and Remove Image are enabled
        /// only while the drive list is shown and the matching toolbar button is enabled. HexViewer
        /// is enabled only while a drive explorer is shown, and Full Scan only for an explorer that
        /// has not yet run a full scan.
        /// </summary>
        private void mainToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            this.miAnalyze.Enabled = this.driveToolbar.tbOpenDrive.Enabled;
            this.miRemoveDriveImage.Enabled = this.driveToolbar.tbRemoveDriveImage.Enabled;
            this.miHexViewer.Enabled = this.pContent.Controls[0].GetType() == typeof(BraviRex.Controls.ucDriveExplorer);

            this.miCreateDriveImage.Enabled = (this.pContent.Controls[0].GetType() == typeof(BraviRex.Controls.ucDrives) && this.driveToolbar.tbCreateDriveImage.Enabled);
            this.miAnalyze.Enabled = (this.pContent.Controls[0].GetType() == typeof(BraviRex.Controls.ucDrives) && this.driveToolbar.tbOpenDrive.Enabled);
            this.miRemoveDriveImage.Enabled = (this.pContent.Controls[0].GetType() == typeof(BraviRex.Controls.ucDrives) && this.driveToolbar.tbRemoveDriveImage.Enabled);

            if (this.pContent.Controls[0].GetType() == typeof(BraviRex.Controls.ucDriveExplorer))
            {
                BraviRex.Controls.ucDriveExplorer df = this.pContent.Controls[0] as BraviRex.Controls.ucDriveExplorer;

                // For example, an explorer with IsFullScan true disables Full Scan, since that
                // scan has already run.
                this.miFullScan.Enabled = !df.IsFullScan;
            }
            else
            {
                this.miFullScan.Enabled = false;
            }
        }

        #endregion

        #region View
        /// <summary>
        /// Toggles the statistics pane. When it is not initialized, a new one is created, fed the
        /// explorer's fileStatistic and focused. Otherwise the existing one is disposed. The View
        /// menu's check reads the same IsInit flag.
        /// </summary>
        public void driveStatisticToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.pContent.Controls[0].GetType() == typeof(BraviRex.Controls.ucDriveExplorer))
            {
                BraviRex.Controls.ucDriveExplorer uc = (BraviRex.Controls.ucDriveExplorer)this.pContent.Controls[0];

                if (!uc.ucStatistic1.IsInit)
                {
                    uc.ucStatistic1 = new BraviRex.Controls.DriveExplorer.ucStatistic();
                    uc.ucStatistic1.Init(uc.fileStatistic, uc);
                    uc.ucStatistic1.btn.fFocus = true;
                }
                else
                {
                    uc.ucStatistic1.DisposeStatistic();
                }
            }
        }

        /// <summary>
        /// Opens a modeless hex viewer on the drive of the current explorer. Passing null as the
        /// file asks for the drive view rather than a single file.
        /// </summary>
        public void miHex_Click(object sender, EventArgs e)
        {
            if (this.pContent.Controls[0].GetType() == typeof(BraviRex.Controls.ucDriveExplorer))
            {
                BraviRex.Controls.ucDriveExplorer obj = (BraviRex.Controls.ucDriveExplorer)this.pContent.Controls[0];

                frmHexViewer hv = new frmHexViewer(obj, null);
                hv.Show(this);
            }
        }

        /// <summary>
        /// Application.Exit still raises FormClosing on open forms, so the exit confirmation in
        /// Form1_FormClosing applies here too.
        /// </summary>
        private void miExit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        public void miRescanDrives_Click(object sender, EventArgs e)
        {
            this.tbRescanDrives_Click(sender, e);
        }

        /// <summary>
        /// Asks for a target .img file and hands the selected drive element, the file name and the
        /// node image to a new drive image control. Cancelling the dialog does nothing.
        /// </summary>
        public void miCreateDriveImage_Click(object sender, EventArgs e)
        {
            if (this.SYSdrives.treeDrives.SelectedNode != null)
            {
                SaveFileDialog sf1 = new SaveFileDialog();
                sf1.DefaultExt = "img";
                sf1.FileName = "DriveImage.img";
                sf1.Filter = "(*.img)|*.img";
                sf1.FilterIndex = 0;

                if (sf1.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                Node n = (Node)this.SYSdrives.treeDrives.SelectedNode.Tag;
                FileSystemElement fse = n.Tag as FileSystemElement;

                BraviRex.Controls.DriveImage.ucDriveImage ui = new BraviRex.Controls.DriveImage.ucDriveImage();
                ui.Init(fse, sf1.FileName, n.Image);
            }
        }

        /// <summary>
        /// Loads an .img file as an ImageDrive and adds it under a top-level "Images" folder,
        /// creating the folder when absent. The new node is then selected so it can be opened. The
        /// node's Tag holds the ImageDrive, which Analize reads.
        /// </summary>
        public void miLoadDriveImage_Click(object sender, EventArgs e)
        {
            OpenFileDialog of1 = new OpenFileDialog();
            of1.DefaultExt = "img";
            of1.FileName = "DriveImage.img";
            of1.Filter = "(*.img)|*.img";
            of1.FilterIndex = 0;

            if (of1.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            TreeModel m = this.SYSdrives.treeDrives.Model as TreeModel;

            ImageDrive id = new ImageDrive(of1.FileName);

            MyNode n1 = new MyNode(id.SystemPath);
            n1.FS = id.FileSystem;
            // Index 2 is the disk-image legend picture set in the designer.
            n1.Image = this.imageListTreeView.Images[2];
            n1.Size = Utils.BytesToStr(id.TotalSpace);
            n1.Tag = id;

            // A placeholder that is replaced on both paths below, either by the existing folder or
            // by a new one.
            Node t2 = new Node();
            bool found = false;
            // Top-level nodes are matched by their text. If several are named "Images", the last
            // one found is used.
            foreach (Node n in m.Nodes)
            {
                if (n.Text == "Images")
                {
                    t2 = n;
                    found = true;
                }
            }

            if (!found)
            {
                t2 = new Node("Images");
                // Index 12 is the closed-folder image.
                t2.Image = this.imageListTreeView.Images[12];
                m.Nodes.Add(t2);
            }

            t2.Nodes.Add(n1);

            this.SYSdrives.treeDrives.ExpandAll();
            // FindNodeByTag maps the model node to its tree node, so the newly added image is the
            // selected node.
            this.SYSdrives.treeDrives.SelectedNode = this.SYSdrives.treeDrives.FindNodeByTag(n1);
        }

        #endregion

        #region File

        /// <summary>
        /// Rebuilds the File menu when it opens. The Try Open caption gets "..." when a warning
        /// dialog will follow. Without a drive explorer, the find, recovery and per-file items are
        /// disabled. With one, they follow the explorer's toolbar and the selected entry.
        /// </summary>
        public void fileToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            this.miTryToOpen.Text = Constants.Main_TryOpen + (Settings.settings.ConfirmTryOpen ? "..." : "");

            if (this.pContent.Controls[0].GetType() == typeof(BraviRex.Controls.ucDriveExplorer))
            {
                BraviRex.Controls.ucDriveExplorer df = this.pContent.Controls[0] as BraviRex.Controls.ucDriveExplorer;

                this.miFind.Enabled = true;
                this.mifindAndCheck.Enabled = true;
                this.mifindAndUnchek.Enabled = true;
                // Recover and Try Open copy the enabled state of the matching buttons on the
                // explorer's own toolbar, so the menu and the toolbar agree.
                this.miRecover.Enabled = df.myToolbar.tbRecover.Enabled;
                this.miTryToOpen.Enabled = df.myToolbar.tbTryOpen.Enabled;

                RenveTec.FileInformation fi = df.GetSelectedFI();
                // With nothing selected, the per-file items are switched off and the rest of the
                // setup is skipped.
                if (fi == null)
                {
                    this.miHexViewerFile.Enabled = false;
                    this.miOpenInExplorer.Enabled = false;
                    this.miPropertyes.Enabled = false;
                    this.miPreview.Enabled = false;

                    return;
                }

                // Size editing is offered only for files found by a full scan. Both items carry
                // the selected entry in Tag, and Tag is cleared to null otherwise. The handlers in
                // the drive explorer receive that item as sender.
                if (fi.InFullScan && fi.IsFile)
                {
                    miResetSize.Enabled = true;
                    miResetSize.Tag = fi;

                    miNewSize.Enabled = true;
                    miNewSize.Tag = fi;
                }
                else
                {
                    miResetSize.Enabled = false;
                    miResetSize.Tag = null;

                    miNewSize.Enabled = false;
                    miNewSize.Tag = null;
                }

                this.miHexViewerFile.Enabled = fi.IsFile;
                this.miOpenInExplorer.Enabled = true;
                this.miPropertyes.Enabled = true;
                this.miPreview.Enabled = true;

                // Deleted entries have no live path, so they cannot be shown in Explorer. For live
                // entries, the item stays enabled only when the volume is ready.
                if (fi.IsDeleted)
                {
                    this.miOpenInExplorer.Enabled = false;
                }
                else
                {
                    try
                    {
                        // DriveInfo throws for a name that is not a drive, and the catch then
                        // disables the item.
                        DriveInfo di1 = new DriveInfo(df.fsi.Name);

                        if (!di1.IsReady)
                        {
                            this.miOpenInExplorer.Enabled = false;
                        }
                    }
                    catch
                    {
                        this.miOpenInExplorer.Enabled = false;
                    }
                }
            }
            else
            {
                // miResetSize and miNewSize are not changed here. They start disabled in the
                // designer and are enabled only by the explorer branch above.
                this.miHexViewerFile.Enabled = false;
                this.miRecover.Enabled = false;
                this.miPreview.Enabled = false;
                this.miTryToOpen.Enabled = false;
                this.miOpenInExplorer.Enabled = false;
                this.miFind.Enabled = false;
                this.mifindAndCheck.Enabled = false;
                this.mifindAndUnchek.Enabled = false;
                this.miPropertyes.Enabled = false;
            }
        }

        private void hexViewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The property stores the new value in Settings and shows or hides the status bar in one
        /// step.
        /// </summary>
        private void miStatusBar_Click(object sender, EventArgs e)
        {
            this.statusBarVisible = !this.statusBarVisible;
        }

        private void fileToolBar_VisibleChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Starts the full scan of the opened drive.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public void tbFullAnalyze_Click(object sender, EventArgs e)
        {
            if (this.pContent.Controls[0].GetType() == typeof(BraviRex.Controls.ucDriveExplorer))
            {
                BraviRex.Controls.ucDriveExplorer uc = this.pContent.Controls[0] as BraviRex.Controls.ucDriveExplorer;

                uc.FullScanStart();
            }
        }

        /// <summary>
        /// Opens the try open window.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public void tbTryOpen_Click(object sender, EventArgs e)
        {
            if (this.pContent.Controls[0].GetType() == typeof(BraviRex.Controls.ucDriveExplorer))
            {
                BraviRex.Controls.ucDriveExplorer driveEx = this.pContent.Controls[0] as BraviRex.Controls.ucDriveExplorer;

                // With ConfirmTryOpen on, anything but OK in the warning dialog stops the command.
                if (Settings.settings.ConfirmTryOpen)
                {
                    frmTryOpenWarning f1 = new frmTryOpenWarning();

                    if (f1.ShowDialog(frmMain.myForm) != DialogResult.OK)
                    {
                        return;
                    }
                }

                // Compares the first letter of the temp folder with the first letter of the
                // explorer's drive name, ignoring case. For example, "C:\Temp" against "c:"
                // matches and brings up a second OK/Cancel warning.
                char c = Settings.settings.TempFolder[0];

                if (c.ToString().ToLower() == driveEx.fsi.Name[0].ToString().ToLower())
                {
                    if (MessageBox.Show(this, Constants.Main_TryOpenW1 + "\n" + Constants.Main_TryOpenW2 + "\n" + Constants.Main_TryOpenW3, Constants.Main_TryOpenWTitle, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    {
                        return;
                    }
                }

                // The demo check looks only at the first selected row, and only when that row is a
                // file.
                if (driveEx.childLV.SelectedIndices.Count > 0)
                {
                    RenveTec.FileInformation fi = driveEx.list[driveEx.childLV.SelectedIndices[0]];

                    // check for demo mode before opening files
                    if (fi.IsFile)
                    {
                        // In demo mode, files larger than 64 * 1024 = 65,536 bytes open the trial
                        // form. DemoN is read again afterwards, so registering from that form lets
                        // the open continue.
                        if (Settings.DemoN != 0 && fi.Size > 64 * 1024)
                        {
                            ShowRegInfo.CreateTrialForm();

                            if (Settings.DemoN != 0)
                            {
                                return;
                            }
                        }
                    }
                }

                frmTryOpen f2 = new frmTryOpen();
                f2.ShowDialog(this);
            }
        }

        /// <summary>
        /// Copies the explorer's two filter states into the menu checks before the submenu appears.
        /// With any other view the checks are left as they were.
        /// </summary>
        private void miFilters_DropDownOpening(object sender, EventArgs e)
        {
            if (this.pContent.Controls[0].GetType() == typeof(BraviRex.Controls.ucDriveExplorer))
            {
                BraviRex.Controls.ucDriveExplorer obj = (BraviRex.Controls.ucDriveExplorer)this.pContent.Controls[0];
                this.miExisisFilter.Checked = obj.ShowExists;
                this.miEmptyFilter.Checked = obj.ShowEmpty;
            }
        }

        private void fileMetaDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.pContent.Controls[0].GetType() == typeof(BraviRex.Controls.ucDriveExplorer))
            {
                BraviRex.Controls.ucDriveExplorer df = this.pContent.Controls[0] as BraviRex.Controls.ucDriveExplorer;

                // CheckOnClick has already flipped the check, so its new value is what switches
                // the metadata pane.
                df.ShowProperty = this.fileMetaDataToolStripMenuItem.Checked;
            }
        }

        private void filePreviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.pContent.Controls[0].GetType() == typeof(BraviRex.Controls.ucDriveExplorer))
            {
                BraviRex.Controls.ucDriveExplorer df = this.pContent.Controls[0] as BraviRex.Controls.ucDriveExplorer;

                df.ShowPreview = this.filePreviewToolStripMenuItem.Checked;
            }
        }

        /// <summary>
        /// Enables Preview and MetaData only while a drive explorer is shown, and checks each one
        /// from that explorer's current state.
        /// </summary>
        private void miHexView_DropDownOpening(object sender, EventArgs e)
        {
            if (this.pContent.Controls[0].GetType() == typeof(BraviRex.Controls.ucDriveExplorer))
            {
                BraviRex.Controls.ucDriveExplorer drv = this.pContent.Controls[0] as BraviRex.Controls.ucDriveExplorer;

                this.filePreviewToolStripMenuItem.Enabled = true;
                this.fileMetaDataToolStripMenuItem.Enabled = true;

                this.filePreviewToolStripMenuItem.Checked = drv.ShowPreview;
                this.fileMetaDataToolStripMenuItem.Checked = drv.ShowProperty;
            }
            else
            {
                this.filePreviewToolStripMenuItem.Enabled = false;
                this.fileMetaDataToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Opens a modeless hex viewer for the selected entry. Folders and empty selections are
        /// ignored.
        /// </summary>
        public void miHexViewerFile_Click(object sender, EventArgs e)
        {
            // Find selected drive's object
            if (pContent.Controls[0].GetType() == typeof(BraviRex.Controls.ucDriveExplorer))
            {
                BraviRex.Controls.ucDriveExplorer drvEx = this.pContent.Controls[0] as BraviRex.Controls.ucDriveExplorer;

                RenveTec.FileInformation fi = drvEx.GetSelectedFI();

                if ((fi != null) && fi.IsFile)
                {
                    frmHexViewer fh = new frmHexViewer(drvEx, fi);
                    fh.Show(this);
                }
            }
        }

        public void findAndCheckToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.pContent.Controls[0].GetType() == typeof(BraviRex.Controls.ucDriveExplorer))
            {
                BraviRex.Controls.ucDriveExplorer uc = this.pContent.Controls[0] as BraviRex.Controls.ucDriveExplorer;
                Find find = new Find(uc);

                // Tab 1 is the find-and-check page, one step after the plain search page.
                find.tabControl1.SelectedIndex = 1;
                find.ShowDialog(this);
                find.Dispose();
            }
        }

        public void findAndUnchekToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.pContent.Controls[0].GetType() == typeof(BraviRex.Controls.ucDriveExplorer))
            {
                BraviRex.Controls.ucDriveExplorer uc = this.pContent.Controls[0] as BraviRex.Controls.ucDriveExplorer;
                Find find = new Find(uc);

                // Tab 2 is the find-and-uncheck page.
                find.tabControl1.SelectedIndex = 2;
                find.ShowDialog(this);
                find.Dispose();
            }
        }

        /// <summary>
        /// Win32 call that fills the buffer with the Windows directory. It is used to locate
        /// explorer.exe by full path.
        /// </summary>
        [DllImport("Kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern uint GetWindowsDirectory(StringBuilder sb, ref int i);

        /// <summary>
        /// Returns the Windows directory, read into a buffer of 100 characters.
        /// </summary>
        public static string wins()
        {
            StringBuilder sb = new StringBuilder(100);
            int i = 100;
            GetWindowsDirectory(sb, ref i);

            return sb.ToString();
        }

        /// <summary>
        /// Shows the selected live entry in Windows Explorer. It returns when nothing is selected,
        /// when the entry is deleted, or when the volume is not ready. The full path is rebuilt by
        /// walking parent IDs through the explorer's AllFiles table.
        /// </summary>
        public void toolStripMenuItem8_Click(object sender, EventArgs e)
        {
            if (this.pContent.Controls[0].GetType() == typeof(BraviRex.Controls.ucDriveExplorer))
            {
                BraviRex.Controls.ucDriveExplorer driveEx = this.pContent.Controls[0] as BraviRex.Controls.ucDriveExplorer;
                RenveTec.FileInformation fi = driveEx.GetSelectedFI();

                if (fi == null)
                {
                    return;
                }

                if (fi.IsDeleted)
                {
                    return;
                }

                if (!IsReady(driveEx.fsi.Name))
                {
                    return;
                }

                string path = fi.Name;
                ulong parent = fi.ParentDirectoryID;

                // The walk stops at the volume's root ID, at either of the fixed IDs 555 and 333,
                // or at a parent missing from AllFiles. Each step puts the parent's name in front.
                // For example, "a.txt" under "Docs" under the root gives "Docs\a.txt".
                while (parent != 555 && parent != 333 && parent != driveEx.FS_total.RootDirectoryID)
                {
                    if (!driveEx.AllFiles.ContainsKey(parent))
                    {
                        break;
                    }

                    path = driveEx.AllFiles[parent].Name + "\\" + path;
                    parent = driveEx.AllFiles[parent].ParentDirectoryID;
                }

                // The drive name goes in front last. With fsi.Name "C:", the example above becomes
                // "C:\Docs\a.txt".
                path = driveEx.fsi.Name + "\\" + path;

                // The /select switch makes Explorer open the containing folder with the item
                // highlighted. The path is quoted so that spaces survive.
                SafeProcStart.Start(string.Format("{0}\\explorer.exe", wins()), string.Format("/select,\"{0}\"", path));
            }
        }

        /// <summary>
        /// Opens the shell's own Properties sheet for a real path. The "properties" verb together
        /// with the InvokeIDList flag asks ShellExecuteEx for that sheet, and cbSize must hold the
        /// structure's marshalled size.
        /// </summary>
        public static void ShowFileProperties(string Filename)
        {
            // SHELLEXECUTEINFO
            Win32.Win32Functions.SHELLEXECUTEINFO info = new Win32.Win32Functions.SHELLEXECUTEINFO();
            info.cbSize = Marshal.SizeOf(info);
            info.lpVerb = "properties";
            info.lpFile = Filename;
            info.nShow = (int)Win32.Win32Functions.ShowWindowCommands.Show;
            info.fMask = Win32.Win32Functions.ShellExecuteMaskFlags.InvokeIDList | Win32.Win32Functions.ShellExecuteMaskFlags.IsNotAssociatedWithFile;
            Win32.Win32Functions.ShellExecuteEx(ref info);
        }

        /// <summary>
        /// Returns false when the drive is not ready, or when DriveInfo rejects the name by
        /// throwing. Otherwise it returns true.
        /// </summary>
        private bool IsReady(string drive)
        {
            bool b1 = true;
            try
            {
                DriveInfo di1 = new DriveInfo(drive);

                if (!di1.IsReady)
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

            return b1;
        }

        /// <summary>
        /// For a live entry on a ready volume, this rebuilds the real path and opens the shell
        /// Properties sheet. For deleted entries, or when the volume is not ready, it opens the
        /// application's own Property window, modeless and owned by the main form.
        /// </summary>
        public void propertyesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.pContent.Controls[0].GetType() == typeof(BraviRex.Controls.ucDriveExplorer))
            {
                BraviRex.Controls.ucDriveExplorer driveEx = this.pContent.Controls[0] as BraviRex.Controls.ucDriveExplorer;
                RenveTec.FileInformation fi = driveEx.GetSelectedFI();
                if (fi == null)
                {
                    return;
                }

                if (!fi.IsDeleted && IsReady(driveEx.fsi.Name))
                {
                    string path = fi.Name;
                    ulong parent = fi.ParentDirectoryID;

                    // The same parent walk as in toolStripMenuItem8_Click, so changes to one
                    // should be made to both.
                    while (parent != 555 && parent != 333 && parent != driveEx.FS_total.RootDirectoryID)
                    {
                        if (!driveEx.AllFiles.ContainsKey(parent))
                        {
                            break;
                        }

                        path = driveEx.AllFiles[parent].Name + "\\" + path;
                        parent = driveEx.AllFiles[parent].ParentDirectoryID;
                    }

                    path = driveEx.fsi.Name + "\\" + path;
                    ShowFileProperties(path);

                    return;
                }

                // Show my own file properties window
                Property fp = new Property(driveEx, fi);
                fp.Show(frmMain.myForm);
            }
        }
        #endregion

        // full scan
        /// <summary>
        /// Starts a full scan of the opened drive.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public void miFullScan_Click(object sender, EventArgs e)
        {
            if (this.pContent.Controls[0].GetType() == typeof(BraviRex.Controls.ucDriveExplorer))
            {
                BraviRex.Controls.ucDriveExplorer drvEx = this.pContent.Controls[0] as BraviRex.Controls.ucDriveExplorer;

                // Forwards to the explorer's toolbar handler, so the menu and the toolbar start
                // the scan through the same code. Without a toolbar, nothing happens.
                if (drvEx.myToolbar != null)
                {
                    drvEx.myToolbar.tbFullAnalyze_Click(sender, e);
                }
            }
        }

        // registration info
        private void miEnterKey_Click(object sender, EventArgs e)
        {
            frmNewRegistration ff = new frmNewRegistration();
            ff.ShowDialog();
        }

        // misc settings
        private void tempFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmSettings f1 = new frmSettings();
            f1.tcSettings.SelectedTab = f1.tabTryOpen;
            f1.ShowDialog();
        }

        /// <summary>
        /// The explorer handles the resize. The sender passed on is the menu item whose Tag
        /// fileToolStripMenuItem_DropDownOpening set to the selected entry.
        /// </summary>
        public void miResetSize_Click(object sender, EventArgs e)
        {
            if (this.pContent.Controls[0].GetType() == typeof(BraviRex.Controls.ucDriveExplorer))
            {
                BraviRex.Controls.ucDriveExplorer driveEx = this.pContent.Controls[0] as BraviRex.Controls.ucDriveExplorer;

                driveEx.miResetSize_Click(sender, e);
            }
        }

        /// <summary>
        /// Same forwarding as miResetSize_Click, for setting a new size.
        /// </summary>
        private void miNewSize_Click(object sender, EventArgs e)
        {
            if (this.pContent.Controls[0].GetType() == typeof(BraviRex.Controls.ucDriveExplorer))
            {
                BraviRex.Controls.ucDriveExplorer driveEx = this.pContent.Controls[0] as BraviRex.Controls.ucDriveExplorer;

                driveEx.miNewSize_Click(sender, e);
            }
        }

        /// <summary>
        /// Passes a fixed web address to SafeProcStart.Start. The next three web handlers do the
        /// same with their own addresses.
        /// </summary>
        private void miOrderingInformation_Click(object sender, EventArgs e)
        {
            SafeProcStart.Start("http://www.vendor.example/order/?event1=FileRescue FAT&event2=Application&event3=VisitWebMainmenu");
        }

        /// <summary>
        /// Opens the same contents topic as Content and F1.
        /// </summary>
        private void miSearchForHelpOn_Click(object sender, EventArgs e)
        {
            this.helpProvider1.HelpNamespace = Application.StartupPath + "\\FileRescueFAT.chm";
            Help.ShowHelp(this, this.helpProvider1.HelpNamespace, "/files/basics.contents.html");
        }

        private void miVisitWebSite_Click(object sender, EventArgs e)
        {
            SafeProcStart.Start("http://www.vendor.example/?event1=FileRescue FAT&event2=Application&event3=VisitWebMainmenu");
        }

        private void miOrderingOnline_Click(object sender, EventArgs e)
        {
            SafeProcStart.Start("http://www.vendor.example/order/?event1=FileRescue FAT&event2=Application&event3=VisitWebMainmenu");
        }

        /// <summary>
        /// Same help file, opened on the quick-start topic.
        /// </summary>
        private void miRecoveryGuide_Click(object sender, EventArgs e)
        {
            this.helpProvider1.HelpNamespace = Application.StartupPath + "\\FileRescueFAT.chm";
            Help.ShowHelp(this, this.helpProvider1.HelpNamespace, "/files/basics.quickstart.html");
        }

        /// <summary>
        /// KeyPreview is on in the designer, so the form sees F1 even while a child control has
        /// focus.
        /// </summary>
        private void frmMain_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                this.helpProvider1.HelpNamespace = Application.StartupPath + "\\FileRescueFAT.chm";
                Help.ShowHelp(this, this.helpProvider1.HelpNamespace, "/files/basics.contents.html");
            }
        }

        private void miToolBar_Click(object sender, EventArgs e)
        {
        }
    }
}
