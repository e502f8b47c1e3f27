/*
 * Holds every interface text as a public static string field, grouped by the window or feature
 * that shows it, with English values. Translator.LoadTranslationFromFile reads all public static
 * fields of this class by reflection and keeps their first values as the English set. On each load
 * it restores that set, then overwrites each field named by a "Name=Text" line of the chosen
 * language's file. Translator.TranslateAllForms then calls TranslateComponents on each open form
 * that has one. A caption copied from a field before a load keeps the old text until code reads
 * the field again.
 */
namespace BraviRex
{
    /// <summary>
    /// The interface strings, in English. Translator.LoadTranslationFromFile replaces them with
    /// the lines "Name=Text" of the chosen language's file; a format item such as {0} must stay
    /// in the translation.
    /// </summary>
    public static class Constants
    {
        // About box
        public static string About_Copies = "Licensed copies:";
        /// <summary>
        /// Each field name is the key of a translation line and must match exactly, case included,
        /// because GetField is called without IgnoreCase. If a field is renamed, lines that still
        /// use the old name are skipped and the English text shows. Every public static field here
        /// must stay a string: Translator casts each value with (string), so any other type throws
        /// InvalidCastException. A const field would make SetValue throw FieldAccessException.
        /// </summary>
        public static string About_EnterCode = "Enter Code...";
        public static string About_Home = "Home page:";
        public static string About_Licensed = "Licensed to:";
        public static string About_NotReg = "Not registered";
        public static string About_OrderNow = "Order Now";
        /// <summary>
        /// The translated value comes from one file line, because ReadAllLines splits the file at
        /// line breaks, so a translation can't hold a real line break. The "&lt;br&gt;" here is
        /// ordinary characters in the string, and a translation keeps it in the same form, since
        /// Translator copies the text after '=' as it stands.
        /// </summary>
        public static string About_Protected = "This program is protected by copyright law<br>and international treaties.";
        public static string About_Recover = "Recovers deleted and lost files from FAT drives and drive images.";
        public static string About_Support = "Support:";
        /// <summary>
        /// {0} is a format item and a translation keeps it. When the text is used with
        /// string.Format, leaving an item out only drops that value, but an index with no matching
        /// argument throws FormatException. A literal brace must be written doubled, as "{{" or
        /// "}}".
        /// </summary>
        public static string About_Version = "Version {0}";

        // Drive explorer page
        public static string DriveExplorer_CashingSuccess = "The file cache has been created.";
        public static string DriveExplorer_CreatingCashe = "Creating the file cache...";
        public static string DriveExplorer_CreatingList = "Creating the list of files...";
        public static string DriveExplorer_CreatingTree = "Creating the folder tree...";
        /// <summary>
        /// Two format items: with the arguments 12 and "3 MB", "Deleted: {0} ({1})" gives "Deleted:
        /// 12 (3 MB)". A translation may put {1} before {0}, because items pick their argument by
        /// index and not by position.
        /// </summary>
        public static string DriveExplorer_DeletedFiles = "Deleted: {0} ({1})";
        public static string DriveExplorer_Drive = "Drive {0}";
        public static string DriveExplorer_DriveStatistic = "Statistics {0}";
        public static string DriveExplorer_DriveStatisticSize = "{0} ({1} bytes)";
        public static string DriveExplorer_FailedScan = "Failed to read the file system of the drive.";
        public static string DriveExplorer_FilesNotFound = "No files were found in the file system of the drive.";
        public static string DriveExplorer_FoundItems = "Found {0} items.";
        public static string DriveExplorer_FoundRecords = "File system records found:";
        public static string DriveExplorer_FullScanConfirm = "No files were found in the file system. Run a full drive scan to search for lost files?";
        public static string DriveExplorer_FullScanConfirmCaption = "Full Drive Scan";
        /// <summary>
        /// Four format items, {0} to {3}. A translation may place them in any order, for example
        /// "{2} ({3}) total, {0} ({1}) in list", and each still shows the same argument.
        /// </summary>
        public static string DriveExplorer_InListFiles = "In list: {0} ({1}) of {2} ({3})";
        public static string DriveExplorer_ListFilesError = "Failed to read the list of files.";
        public static string DriveExplorer_ListFilesSuccess = "The list of files has been read.";
        public static string DriveExplorer_MarkedFiles = "Marked: {0} ({1})";
        public static string DriveExplorer_OpenDrive = "Opening drive {0}";
        public static string DriveExplorer_PleaseWait = "Please wait";
        public static string DriveExplorer_SizeResult = "Memory used by the file list: {0} bytes ({1})";
        public static string DriveExplorer_SortingList = "Sorting the list of files...";
        public static string DriveExplorer_SortingListDone = "The list of files has been sorted.";
        public static string DriveExplorer_StartingSectorWise = "Starting the sector-wise full drive scan...";
        public static string DriveExplorer_btnAccessed = "Accessed";
        public static string DriveExplorer_btnCreated = "Created";
        public static string DriveExplorer_btnModified = "Modified";
        /// <summary>
        /// This is the key for a translation line. It must be written exactly as the field name
        /// stands, or the line is skipped.
        /// </summary>
        public static string DriveExplorer_btnStandart = "Standard";
        public static string DriveExplorer_btnType = "Type";
        public static string DriveExplorer_clmAccessed = "Accessed";
        public static string DriveExplorer_clmCreated = "Created";
        public static string DriveExplorer_clmFirstSector = "First Sector";
        public static string DriveExplorer_clmModified = "Modified";
        public static string DriveExplorer_clmName = "Name";
        public static string DriveExplorer_clmSize = "Size";
        public static string DriveExplorer_miFindAndCheck = "Find and Check...";
        public static string DriveExplorer_miFindAndUncheck = "Find and Uncheck...";
        public static string DriveExplorer_miFindFile = "Find File...";
        public static string DriveExplorer_miHexViewer = "HexViewer";
        public static string DriveExplorer_miNewSize = "Set New Size...";
        public static string DriveExplorer_miOpenInExplorer = "Open in Explorer";
        public static string DriveExplorer_miPreview = "Preview";
        public static string DriveExplorer_miProperties = "Properties";
        public static string DriveExplorer_miRecover = "Recover...";
        public static string DriveExplorer_miResetSize = "Reset Size";
        public static string DriveExplorer_miTryOpen2 = "Try to Open";

        // Drive image creation
        public static string DriveImage_BadSector = "Bad sectors {0}";
        /// <summary>
        /// This value itself contains '='. Translator splits a file line only at its first '=', so
        /// "DriveImage_BlockSize=Block size {0} [1 block = {1} sectors]" gives the key
        /// "DriveImage_BlockSize" and keeps " = " inside the text.
        /// </summary>
        public static string DriveImage_BlockSize = "Block size {0} [1 block = {1} sectors]";
        public static string DriveImage_CopyBlock = "Copying block {0} of {1} ({2}) |";
        public static string DriveImage_CopyImgageEnded = "The drive image has been created.";
        public static string DriveImage_CopyImgageStart = "Copying the drive to the image file...";
        public static string DriveImage_CopyProgress = "Copying progress {0}%";
        public static string DriveImage_CreateThread = "Starting the image copy thread...";
        public static string DriveImage_DisposeCreateImg = "Drive image creation closed.";
        public static string DriveImage_DriveHandle = "Drive handle:";
        public static string DriveImage_DriveOpenError = "Failed to open the drive.";
        public static string DriveImage_ImageCreate = "Creating a drive image...";
        /// <summary>
        /// Three format items. The '%' and '&gt;' are plain characters for string.Format, so a
        /// translation can move them freely. Only braces have a meaning in the format.
        /// </summary>
        public static string DriveImage_ProgressTab = "Image {0} > {1} {2}%";

        // Drive properties
        public static string DriveInfo_Boot = "Boot indicator";
        public static string DriveInfo_BytesPerSector = "Bytes per sector";
        public static string DriveInfo_Category = "Category";
        public static string DriveInfo_ClasterSize = "Cluster size";
        public static string DriveInfo_Cylinders = "Cylinders";
        public static string DriveInfo_DateCreated = "Date created";
        public static string DriveInfo_Description = "Description";
        public static string DriveInfo_DeviceGeometry = "Device geometry";
        public static string DriveInfo_DeviceIdentificator = "Device identification";
        public static string DriveInfo_DeviceNumber = "Device number";
        public static string DriveInfo_DeviceState = "Device state";
        public static string DriveInfo_DriveType = "Drive type";
        public static string DriveInfo_FileSystem = "File system";
        public static string DriveInfo_FreeSpace = "Free space";
        public static string DriveInfo_Geometry = "Geometry";
        public static string DriveInfo_HiddenSectors = "Hidden sectors";
        public static string DriveInfo_ImageIdentificator = "Image identification";
        public static string DriveInfo_LogicalDiscIdent = "Logical drive identification";
        public static string DriveInfo_LogicalDiskState = "Logical drive state";
        public static string DriveInfo_LogicalGeometry = "Logical geometry";
        public static string DriveInfo_MediaType = "Media type";
        public static string DriveInfo_Name = "Name";
        public static string DriveInfo_NotReady = "Not ready";
        public static string DriveInfo_OSObject = "OS object";
        public static string DriveInfo_PartitionNumber = "Partition number";
        public static string DriveInfo_PartitionOffset = "Partition offset";
        public static string DriveInfo_PartitionSectors = "Partition sectors";
        public static string DriveInfo_PartitionStruct = "Partition style";
        public static string DriveInfo_Properties = "Properties";
        public static string DriveInfo_Ready = "Ready";
        public static string DriveInfo_Recognized = "Recognized partition";
        public static string DriveInfo_Rewrite = "Rewrite partition";
        public static string DriveInfo_Sectors = "Sectors";
        public static string DriveInfo_SectorsPerClaster = "Sectors per cluster";
        public static string DriveInfo_SectorsPerTrack = "Sectors per track";
        public static string DriveInfo_SerialNumber = "Serial number";
        /// <summary>
        /// This and DriveInfo_SizeSectors are two separate keys with their own format items, and
        /// each is translated on its own line. A language file may translate one and leave the
        /// other English.
        /// </summary>
        public static string DriveInfo_SizeBytes = "{0} ({1} bytes)";
        public static string DriveInfo_SizeSectors = "{0} bytes (sector {1})";
        public static string DriveInfo_State = "State";
        public static string DriveInfo_SysPath = "System path";
        public static string DriveInfo_TimeCreated = "Time created";
        public static string DriveInfo_TotalClasters = "Total clusters";
        public static string DriveInfo_TotalPartitionSpace = "Total partition space";
        public static string DriveInfo_TotalSectors = "Total sectors";
        public static string DriveInfo_TotalSpace = "Total space";
        public static string DriveInfo_TotalVolumeSpace = "Total volume space";
        public static string DriveInfo_TracksPerCylinder = "Tracks per cylinder";
        public static string DriveInfo_Type = "Type";
        public static string DriveInfo_Volume = "Volume label";
        public static string DriveInfo_VolumeSectors = "Volume sectors";
        public static string DriveInfo_clmName = "Name";
        public static string DriveInfo_clmValue = "Value";

        // Drive tool bar
        public static string DriveToolBar_tbCreate = "Create Drive Image...";
        public static string DriveToolBar_tbLoad = "Load Drive Image...";
        public static string DriveToolBar_tbOpenDrive = "Open Drive Files";
        public static string DriveToolBar_tbRemove = "Remove Drive Image";
        public static string DriveToolBar_tbRescan = "Rescan Drives";

        // Drive list
        public static string Drives_clmFS = "File System";
        public static string Drives_clmLabel = "Label";
        public static string Drives_clmName = "Name";
        public static string Drives_clmSize = "Size";
        public static string Drives_clmStart = "Start";

        // Image copy map
        public static string FileMap_BadSectors = "Bad sectors 0";
        /// <summary>
        /// These texts hold literal digits and no format item, unlike the DriveImage_ texts above.
        /// A translation needs no braces here, and any brace it adds must be doubled if the text is
        /// ever formatted.
        /// </summary>
        public static string FileMap_BlockSize = "Block size 0 [1 block = 0 sectors]";
        public static string FileMap_CopyBlock = "Copying block 0 of 0 (0) |";
        public static string FileMap_CopyProgress = "Copying progress 0%";

        // File tool bar
        public static string FileToolBar_tbFind = "Find";
        public static string FileToolBar_tbFindDeleted = "Find Deleted";
        public static string FileToolBar_tbFullScan = "Full Drive Scan";
        public static string FileToolBar_tbRecover = "Recover";
        public static string FileToolBar_tbStop = "Stop";
        public static string FileToolBar_tbTryOpen = "Try to Open";

        // Find results
        public static string FindResult_ColumnNamePath = "Path";
        public static string FindResult_FailedLocate = "Failed to locate the file in the drive tree.";
        public static string FindResult_FailedPath = "Failed to build the path of the file.";
        public static string FindResult_FindingComplete = "Search complete.";
        public static string FindResult_TabName = "Found: {0}";

        // Full drive scan
        public static string FullScan_BadSectors = "Bad sectors {0} |";
        /// <summary>
        /// The value is taken without trimming: only the key part before '=' is trimmed. The line
        /// "FullScan_FolderForFullScanFiles = Found files" therefore stores " Found files", with a
        /// leading space.
        /// </summary>
        public static string FullScan_FolderForFullScanFiles = "Files found by full scan";
        public static string FullScan_FullAnalyzeProgress = "Full scan {0}";
        public static string FullScan_Interrupt = "The full drive scan was interrupted.";
        public static string FullScan_KnownTypes = "Files of known types {0} |";
        public static string FullScan_MouseSelectedBlock = "Block {0}: free";
        public static string FullScan_MouseSelectedBlockFat = "Block {0}: file system area";
        public static string FullScan_MouseSelectedBlockNotFree = "Block {0}: files {1}";
        public static string FullScan_Progress = "Full scan {0} {1}%";
        public static string FullScan_ScanCompleted = "Scan completed";
        public static string FullScan_ScanInterrupt = "The full drive scan is in progress. Stop it?";
        public static string FullScan_ScanInterruptCaption = "Stop Scan";
        public static string FullScan_ScanPercet = "Scan progress {0}%";
        /// <summary>
        /// The trailing " |" belongs to the value. ReadAllLines removes only the line ending, so
        /// spaces and characters at the end of a translated line stay in the text.
        /// </summary>
        public static string FullScan_ScanProgress = "Block {0} of {1} (sector {2} of {3}) |";
        public static string FullScan_ScanStarted = "The full drive scan has started.";
        public static string FullScan_Sector = "Sector {0}";
        public static string FullScan_TabText = "Full scan {0}";
        /// <summary>
        /// These fields hold fixed texts with literal zeros and no format item. The FullScan_
        /// fields above with {0} are separate keys and are translated separately.
        /// </summary>
        public static string FullScan_lblBadSectors = "Bad sectors 0 |";
        public static string FullScan_lblBlockSize = "Block 0 of 0 (0 sectors) |";
        public static string FullScan_lblKnownTypes = "Files of known types 0 |";
        public static string FullScan_lblPartitionTable = "Partition Table";
        public static string FullScan_lblScanProgress = "Scan progress 0%";
        public static string FullScan_lblSelectedBlock = "Selected block:";

        // Hex viewer
        public static string Hex_BytesPerLine = "Hex view: the number of bytes per line is zero.";
        /// <summary>
        /// Hex_Columns is a format with {0}. Hex_lblColumn further down is a fixed text with the
        /// digits written out. A file line for one does not change the other.
        /// </summary>
        public static string Hex_Columns = "Columns {0}";
        public static string Hex_Cursor = "Cursor position Ln {0}  Col {1}  Offset {2}";
        public static string Hex_SectorSize = "Hex view: the sector size is zero.";
        public static string Hex_TabName = "Hex {0}";
        public static string Hex_btnFind = "Find";
        public static string Hex_btnNext = "Next";
        public static string Hex_lblColumn = "Columns 16";
        public static string Hex_lblCursorPos = "Cursor position Ln 0  Col 0";
        public static string Hex_lblOf = "of 0";
        public static string Hex_lblSector = "Sector";
        /// <summary>
        /// A short format whose only fixed word is "of". A translation may put the item first, as
        /// in "{0} total", because the index, not the position, decides which argument is shown.
        /// </summary>
        public static string Hex_of = "of {0}";

        // Drive open result
        public static string LiteScanResult_DeletedFiles = "Deleted files: {0} ({1} bytes)";
        public static string LiteScanResult_TotalFiles = "Total files: {0} ({1} bytes)";

        // Main window
        public static string Main_Analysis = "Reading drive {0}...";
        public static string Main_CloseMsg = "Do you really want to exit the program?";
        public static string Main_CloseMsgTitle = "Exit";
        public static string Main_DriveList = "Loading the list of drives...";
        public static string Main_DriveListOk = "The list of drives has been loaded.";
        public static string Main_ErrorAnalysis = "Failed to read drive {0}.";
        public static string Main_ErrorList = "Failed to load the list of drives.";
        public static string Main_ErrorSize = "Failed to get the size of drive {0}.";
        public static string Main_Loaded = "The program has started.";
        public static string Main_NoChecked = "No files are checked for recovery.";
        public static string Main_RootNode = "Computer";
        /// <summary>
        /// {0} and {1} take two arguments. If a translation drops {1}, that value just disappears.
        /// If it adds {2} and the caller gives two arguments, string.Format throws FormatException.
        /// </summary>
        public static string Main_TitleNoTrial = "{0} - Registered to {1}";
        public static string Main_TitleTrial = "{0} - Trial Version";
        public static string Main_TryOpen = "Try Open";
        /// <summary>
        /// Main_TryOpenW1, W2 and W3 are three separate keys. Each gets its own line in a language
        /// file, and any that is missing falls back to English, because the English set is restored
        /// before each load.
        /// </summary>
        public static string Main_TryOpenW1 = "The temporary folder is on the drive that the file is being recovered from.";
        public static string Main_TryOpenW2 = "Writing to this drive can overwrite deleted data that is not yet recovered.";
        public static string Main_TryOpenW3 = "Continue anyway?";
        public static string Main_TryOpenWTitle = "Warning";
        public static string Main_miDrive = "Drive";
        public static string Main_miDriveCreateImage = "Create Drive Image...";
        public static string Main_miDriveHex = "HexViewer";
        public static string Main_miDriveImageRemove = "Remove Drive Image";
        public static string Main_miDriveLoadImage = "Load Drive Image...";
        public static string Main_miDriveOpen = "Open Drive Files";
        public static string Main_miDriveOpenScanInfo = "Open Scan Information...";
        public static string Main_miDriveRemoveScanInfo = "Remove Scan Information";
        public static string Main_miDriveRescan = "Rescan Drives";
        public static string Main_miDriveSaveScanInfo = "Save Scan Information...";
        public static string Main_miDriveScan = "Full Drive Scan...";
        public static string Main_miDriveScanLost = "Scan Lost Drives...";
        public static string Main_miExit = "Exit";
        public static string Main_miFile = "File";
        public static string Main_miFileCheck = "Find and Check...";
        public static string Main_miFileFind = "Find File...";
        public static string Main_miFileHex = "HexViewer";
        public static string Main_miFileNewSize = "Set New Size...";
        public static string Main_miFileOpenExpl = "Open in Explorer";
        public static string Main_miFilePreview = "Preview";
        public static string Main_miFileProperties = "Properties";
        public static string Main_miFileRecover = "Recover...";
        public static string Main_miFileResetSize = "Reset Size";
        /// <summary>
        /// Suppose a user switches from one language file to another, and only the first file has a
        /// line for this key. After the second load, this field shows the English "Try Open..." and
        /// not the first language's text, because every field is reset to English first.
        /// </summary>
        public static string Main_miFileTryOpen = "Try Open...";
        public static string Main_miFileUncheck = "Find and Uncheck...";
        public static string Main_miHelp = "Help";
        public static string Main_miHelpAbout = "About...";
        public static string Main_miHelpContent = "Content";
        public static string Main_miHelpGuide = "Recovery Guide";
        public static string Main_miHelpInfOrder = "Ordering Information...";
        public static string Main_miHelpKey = "Enter Key...";
        public static string Main_miHelpOrder = "Ordering Online";
        public static string Main_miHelpSearch = "Search For Help On...";
        public static string Main_miHelpWeb = "Visit Website";
        public static string Main_miOptions = "Options";
        public static string Main_miOptionsAccess = "Drive Access...";
        public static string Main_miOptionsCommon = "Common Settings...";
        public static string Main_miOptionsConfirm = "Confirmations...";
        public static string Main_miOptionsLang = "Interface Language...";
        public static string Main_miOptionsLog = "Logging...";
        public static string Main_miOptionsSettings = "Settings...";
        public static string Main_miOptionsTemp = "Temp Folder...";
        public static string Main_miOptionsTypes = "File Types...";
        public static string Main_miView = "View";
        public static string Main_miViewDDBottom = "Bottom";
        public static string Main_miViewDDRigth = "Right";
        public static string Main_miViewDetailDocl = "Details Dock";
        public static string Main_miViewDetails = "Details";
        public static string Main_miViewEmpty = "Empty Folders";
        public static string Main_miViewExists = "Existing Files";
        public static string Main_miViewFilters = "Filters";
        public static string Main_miViewLog = "Log";
        public static string Main_miViewMetadata = "File Metadata";
        public static string Main_miViewPreview = "File Preview";
        public static string Main_miViewStatistic = "Statistics";
        public static string Main_miViewStatusbar = "Status Bar";
        public static string Main_miViewToolbar = "Tool Bar";
        public static string Main_tbDeviceView = "Device view";

        // File preview
        public static string Preview_Create = "Creating a preview of {0}";
        public static string Preview_CreateError = "Failed to create the preview.";
        public static string Preview_DataRuns = "Data runs: {0}";
        public static string Preview_IsDeleted = "Deleted: {0}";
        public static string Preview_IsFile = "File: {0}";
        public static string Preview_Loading = "Loading...";
        /// <summary>
        /// Square brackets are plain characters for string.Format, so only {0} and {1} need to stay
        /// in a translation.
        /// </summary>
        public static string Preview_SignTypeDetect = "Type by signature: [{0}] {1}";
        public static string Preview_SignatureUnkn = "Type: unknown";
        public static string Preview_Size = "Size: {0}";
        public static string Preview_TabName = "Preview";
        public static string Preview_UnknownExtension = "unknown";
        public static string Preview_UnknownType = "Unknown type";

        // Set New Size window
        public static string SetNewSize_NewSize = "New size of {0} (bytes):";
        public static string SetNewSize_NullSize = "The size of {0} is unknown. Set its size (bytes):";
        public static string SetNewSize_btnCancel = "&Cancel";
        public static string SetNewSize_btnOK = "&OK";

        // Settings window
        public static string Settings_210 = "File Types";
        /// <summary>
        /// Key names such as "Settings_210" are used exactly as they stand. Translator matches the
        /// whole trimmed text before '=' against the field name.
        /// </summary>
        public static string Settings_211 = "Extension";
        public static string Settings_212 = "Description";
        public static string Settings_FileDescription = "File";
        public static string Settings_Signatures = "Signatures: {0} (updated {1})";
        public static string Settings_Title = "Settings";
        public static string Settings_btnCancel = "&Cancel";
        public static string Settings_btnHelp = "&Help";
        public static string Settings_btnOK = "&OK";
        public static string Settings_tb0 = "Common Settings";
        public static string Settings_tb0_1 = "Show splash screen at startup";
        public static string Settings_tb0_2 = "By default display the following details for selected file or folder:";
        public static string Settings_tb0_3 = "Preview";
        public static string Settings_tb0_4 = "Metadata";
        public static string Settings_tb0_5 = "HEX Viewer";
        public static string Settings_tb0_6 = "By default display the following information after disk opening:";
        public static string Settings_tb0_7 = "After the scan, open the statistics of the files found";
        public static string Settings_tb0_8 = "After the scan, open the drive in the Hex viewer";
        public static string Settings_tb1 = "Confirmations";
        public static string Settings_tb1_1 = "Confirm application shutdown";
        public static string Settings_tb1_2 = "Confirm scan abort";
        public static string Settings_tb1_3 = "Confirm recovery abort";
        public static string Settings_tb1_4 = "Do not offer a full drive scan";
        /// <summary>
        /// In C# the quotes are escaped with backslashes. In a language file they are written as
        /// plain quote characters, because Translator copies the value without any escape handling.
        /// </summary>
        public static string Settings_tb1_5 = "Do not show the \"Try Open\" warning";
        public static string Settings_tb2 = "Drive Access";
        public static string Settings_tb2_1 = "Retry attempts:";
        public static string Settings_tb2_2 = "Increase if your medium is physically damaged.";
        public static string Settings_tb2_3 = "Pause between retry attempts:";
        public static string Settings_tb2_4 = "ms.";
        public static string Settings_tb2_5 = "Use a pause between retries for old/unstable reading devices.";
        public static string Settings_tb3 = "Temp Folder";
        public static string Settings_tb3_1 = "Temporary folder";
        public static string Settings_tb3_2 = "Use the Windows temporary folder";
        public static string Settings_tb4 = "Logging";
        public static string Settings_tb4_1 = "Save log in file";
        public static string Settings_tb4_2 = "Log file name:";
        public static string Settings_tb4_3 = "Maximum log file size:";
        public static string Settings_tb4_4 = "KB";
        public static string Settings_tb4_5 = "Clear log file at startup";
        public static string Settings_tb4_6 = "Write log in system debug window";
        public static string Settings_tb5 = "Interface Language";
        public static string Settings_tb5_1 = "Language:";
        /// <summary>
        /// If the same key appears on two lines of a language file, both are applied in file order
        /// and the later line wins. A line with no '=', or one that starts with '=', is skipped. So
        /// is a line whose key names no field, such as one starting with ';'.
        /// </summary>
        public static string Settings_tb5_2 = "NOTE: After you change the interface language, the program must be restarted for the change to take effect.";
        public static string Settings_tb5_3 = "Press F1 to get more information about localization of your copy of the program.";

        // Splash screen
        public static string Splash_Copyright = "Copyright (c) {0}. All rights reserved.";
        public static string Splash_LoadingInterface = "Loading interface...";
        public static string Splash_LoadingSignatures = "Loading signatures...";
        public static string Splash_LoadingTypes = "Loading file types...";
        public static string Splash_Part = "Data recovery software";

        // Statistics by file type
        public static string Statistic_clmDeleted = "Deleted";
        public static string Statistic_clmExists = "Existing";
        public static string Statistic_clmExtension = "Extension";
        public static string Statistic_clmType = "Type";

        // Status bar
        public static string StatusBar_Deleted = "Deleted";
        public static string StatusBar_Marcue = "Marked";
        public static string StatusBar_Total = "Total";

        // Try Open window
        public static string TryOpen_Title = "Try Open";
        public static string TryOpen_btnCancel = "&Cancel";

        // New version window
        public static string Update_CurrentVersion = "Current Version:";
        public static string Update_Download = "&Download";
        public static string Update_NewVersion = "New Version:";
        /// <summary>
        /// The leading comma and space are part of the value. A file line "Update_Released=,
        /// released" keeps them, and "Update_Released = , released" adds one more leading space,
        /// because only the key part is trimmed.
        /// </summary>
        public static string Update_Released = ", released";
        public static string Update_Skip = "&Skip This Update";
        public static string Update_Title = "New Version";
        public static string Update_UpdateAvailable = "Update available!";

        // Sizes, versions and I/O errors
        public static string Utils_Byte = "{0} bytes";
        /// <summary>
        /// The trailing space is part of the value and a translated line keeps its own trailing
        /// spaces. Utils_E4 below ends with a space in the same way.
        /// </summary>
        public static string Utils_E1 = "File or path not found: ";
        /// <summary>
        /// A one-character text is still a full key. A language file can replace it with a line
        /// such as "Utils_E2=!", and a line with nothing after '=' sets it to an empty string.
        /// </summary>
        public static string Utils_E2 = ".";
        public static string Utils_E3 = "Invalid parameter.";
        public static string Utils_E4 = "Input/output error, code ";
        public static string Utils_GB = "{0} GB";
        public static string Utils_KB = "{0} KB";
        public static string Utils_MB = "{0} MB";
        /// <summary>
        /// Four format items, where '.' and the parentheses are fixed text. With the arguments 2,
        /// 5, 100 and "x64", "{0}.{1} (build {2}, {3})" gives "2.5 (build 100, x64)".
        /// </summary>
        public static string Utils_V1 = "{0}.{1} (build {2}, {3})";
        public static string Utils_V2 = "{0}.{1} ({2})";

        // Drive open result window
        public static string frmAnalizeWait_Title = "Open Drive Result";
        /// <summary>
        /// The key prefix "frmAnalizeWait" must be written exactly as it stands here. A language
        /// line that spells it any other way matches no field and is skipped.
        /// </summary>
        public static string frmAnalizeWait_btnNoScan = "&No Full Scan";
        public static string frmAnalizeWait_btnScan = "&Full Drive Scan";
        public static string frmAnalizeWait_chcSave = "Remember my choice and do not ask again";
        public static string frmAnalizeWait_lblHint = "To find files whose records are missing from the file system, run a full drive scan.";
        /// <summary>
        /// Language files are read as UTF-8, so translated texts may use any characters. A field
        /// with no line in the file keeps the English value restored at the start of the load.
        /// </summary>
        public static string frmAnalizeWait_lblTop = "The scan of the drive file system found:";
    }
}
