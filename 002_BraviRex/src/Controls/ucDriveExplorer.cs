/*
 * A user control that opens a drive or disk image through RenveTec.FileSystem and lists its
 * entries as a folder tree, which fills lazily, beside a virtual list of the selected folder's
 * children. The user checks entries there for the recovery dialog. Init starts workerThr, which
 * reads every entry into FullElements and calls CreateTreeFull. That filters them into AllFiles
 * and the counters, then runs CreateCash on a BackgroundWorker to build the type and date
 * groupings. CashWorker_RunWorkerCompleted then builds the normal tree and, on the first pass,
 * adds the tab button and offers a full scan. The view buttons point TempFiles at one of the
 * grouped dictionaries, and the tree, the list and the check handlers all read TempFiles, so it
 * must be set before a tree is rebuilt. Check state is stored on the shared FileInformation
 * objects, CheckedList holds the IDs of checked files, and list holds the selected folder's
 * children in row order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BraviRex;
using System.Threading;
using System.Management;
using System.IO;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using BraviRex.AnalyzeWait;
using System.Globalization;
using _explorer.Tree.NodeControls;
using RenveTec;
using BraviRex.classes.FileSystem;
using BraviRex.Controls.FullScan;
using BraviRex.Controls.DriveExplorer;
using BraviRex.Controls.DriveExplorer.CreateTree;
using BraviRex.Controls.FileProperties;

namespace BraviRex.Controls
{
	public class ucDriveExplorer : UserControl
	{
		#region Helpers Definition
		/// <summary>
		/// Counters shown in the status bar by _SetInformer. Total counts every file entry the scan
		/// returned. Filtred and Deleted count only files that pass ShowHelper's filter.
		/// MarkedFiles is copied from CheckedList.Count, and MarkedFilesSize is kept by
		/// SetCheckedList.
		/// </summary>
		public class Statistic
		{
			public Int64 FiltredFiles;
			public Int64 FiltredFilesSize;
			public Int64 TotalFiles;
			public Int64 TotalFilesSize;
			public Int64 DeletedFiles;
			public Int64 DeletedFilesSize;
			public Int64 MarkedFiles;
			public Int64 MarkedFilesSize;
		}
		/// <summary>
		/// Payload stored in the Tag of each _explorer.Tree.Node, so handlers can get from a tree
		/// node back to its FileInformation. Selected tree items are TreeNodeAdv objects whose Tag
		/// is that Node.
		/// </summary>
		public class myNode
		{
			public FileInformation FileInform;
		}
		/// <summary>
		/// Adds nothing to TreeView; the folder tree in this control is treeFolder, a TreeViewAdv.
		/// </summary>
		public class FlickerFreeTreeView : TreeView
		{
		}
		/// <summary>
		/// ListView with double buffering that also drops background-erase messages, so rows are
		/// painted only by the owner-draw handlers of the containing control.
		/// </summary>
		public class FlickerFreeListView : ListView
		{
			/// <summary>
			/// Windows message sent before a window's background is painted.
			/// </summary>
			private const int WM_ERASEBKGND = 0x0014;

			public FlickerFreeListView()
				: base()
			{
				this.DoubleBuffered = true;
			}

			protected override void WndProc(ref Message m)
			{
				// Setting a zero result and returning without calling the base procedure skips the
				// default erase, which would otherwise clear the area before each owner-drawn
				// repaint.
				if (m.Msg == WM_ERASEBKGND)
				{
					m.Result = IntPtr.Zero;
					return;
				}

				base.WndProc(ref m);
			}
		}
		/// <summary>
		/// Draws each vertical button text of the view strip in its own button: Mono's renderer
		/// draws every rotated text at the top of the strip.
		/// </summary>
		private class VerticalTextRenderer : ToolStripProfessionalRenderer
		{
			/// <summary>
			/// Moves the origin to the bottom-left corner of the item's own text rectangle and
			/// rotates by 270 degrees, so a string drawn at (0,0) runs upward inside that button.
			/// Saving and restoring the graphics state keeps the transform from reaching items
			/// drawn later.
			/// </summary>
			protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
			{
				GraphicsState state = e.Graphics.Save();
				e.Graphics.TranslateTransform(e.TextRectangle.Left, e.TextRectangle.Bottom);
				e.Graphics.RotateTransform(270);
				using (SolidBrush brush = new SolidBrush(e.TextColor))
				{
					e.Graphics.DrawString(e.Text, e.TextFont, brush, 0, 0);
				}
				e.Graphics.Restore(state);
			}
		}

		/// <summary>
		/// Selects which timestamp each DateFilter groups by in CreateCash.
		/// </summary>
		public enum DateType
		{
			Created = 0,
			Write = 1,
			Access = 2
		}

		/// <summary>
		/// Passed to CreateList and SortHelper.Sort. childLV_ColumnClick moves between the Up and
		/// Down member of the clicked column.
		/// </summary>
		public enum SortVariant
		{
			NameUp = 1,
			NameDown = 2,
			SizeUp = 3,
			SizeDown = 4,
			CreatedUp = 5,
			CreatedDown = 6,
			OpenedUp = 7,
			OpenedDown = 8,
			WritedUp = 9,
			WritedDown = 10
		}

		/// <summary>
		/// Chooses the grouping the tree shows. RebuildTree maps Normal, Type and the three date
		/// members to their builders; Deleted falls to its default case and builds nothing.
		/// </summary>
		public enum VisibleVariant
		{
			Normal = 1,
			Type = 2,
			Created = 3,
			Accessed = 4,
			Writed = 5,
			Deleted = 6
		}

		/// <summary>
		/// Delegate types used to re-enter a method on the UI thread through Invoke when a worker
		/// thread calls it.
		/// </summary>
		private delegate void btnAdd(ucTab b);
		private delegate void fullscan_Complete();
		private delegate void myTulbarD();
		private delegate void threadComplete(Dictionary<UInt64, FileInformation> result);
		private delegate void threadError();
		#endregion

		#region Events & Events Proc
		/// <summary>
		/// Raised at the end of _SetInformer after each status-bar refresh.
		/// </summary>
		public event EventHandler ColectionCheckChange;
		/// <summary>
		/// Raised by drvDispose before the explorer's data is cleared.
		/// </summary>
		public event EventHandler drvExplorerClose;
		/// <summary>
		/// Raised after an entry's size is reset or changed from the context menu.
		/// </summary>
		public event EventHandler FindResultRefresh;
		#endregion

		/// <summary>
		/// The file system opened by workerThread. It stays null until then, and also when opening
		/// fails, which drvDispose checks before clearing it.
		/// </summary>
		public RenveTec.FileSystem FS_total;
		public ucStatistic ucStatistic1;
		/// <summary>
		/// Set by the first CashWorker_RunWorkerCompleted. Later rebuilds then skip the tab setup
		/// and the scan prompt, and workerThreadCompleted skips its first-run statistics and log
		/// lines.
		/// </summary>
		public bool InitComplete;
		/// <summary>
		/// Drive or image being explored. Init does nothing but basic setup when it is null.
		/// </summary>
		public FileSystemElement fsi;
		/// <summary>
		/// Modal wait dialog. Each loading phase replaces or closes it, and the tree builders close
		/// it when they finish.
		/// </summary>
		private frmAnalyze frmA;
		/// <summary>
		/// Created only by the normal-view builder with root ID 333. treeFolder_Expanding uses it
		/// to fill children on demand in every view, and it exists before any other view can be
		/// chosen because the first build is the normal one.
		/// </summary>
		public BuildTree buildtree;
		private Image img;
		/// <summary>
		/// Length of the opened partition or image. FullScanStart takes FS_total.Length instead
		/// when this is not positive.
		/// </summary>
		private long drvSize;
		private int drvSectorSize;
		/// <summary>
		/// Thread running workerThread; frmA_Canceled aborts it.
		/// </summary>
		private Thread workerThr;
		private bool Cancel;
		/// <summary>
		/// Children of the selected folder in display order. childLV runs in virtual mode and asks
		/// for row i as list[i], so VirtualListSize must match Count whenever the list is replaced
		/// or resorted.
		/// </summary>
		public List<FileInformation> list;
		/// <summary>
		/// Format for owner-drawn cell text: no font fallback, whole lines only, and an ellipsis
		/// where text is cut.
		/// </summary>
		public StringFormat strF;

		public ucFileToolbar myToolbar { get; set; }

		/// <summary>
		/// Returns the entry for the first selected list row, or else the selected tree node's
		/// entry, or null when neither has a selection.
		/// </summary>
		public FileInformation GetSelectedFI()
		{
			if (this.childLV.SelectedIndices.Count > 0)
			{
				FileInformation file;
				lock(list)
				file = list[this.childLV.SelectedIndices[0]];
				return file;
			}
			if (this.treeFolder.SelectedNode != null)
			{
				// The TreeNodeAdv's Tag is the model Node, whose Tag is the myNode holding the
				// entry.
				return ((myNode)(this.treeFolder.SelectedNode.Tag as _explorer.Tree.Node).Tag).FileInform;
			}
			return null;
		}
		#region Component Prop

		/// <summary>
		/// Tab button in the main form's pager. Its focus, click and disposal events call
		/// MakeVisible, btn_Click and drvDispose.
		/// </summary>
		public ucTab btn = new ucTab();

		/// <summary>
		/// Largest entry key seen by any CreateTreeFull run; it is never lowered.
		/// </summary>
		public ulong MaxID;

		public ucFileProperties ucFileProperties1;
		public BraviRex.Controls.Preview.ucPreview ucPreview1;

		private bool _showpreview = false;
		/// <summary>
		/// Turning preview off disposes the preview's tab button. Turning it on previews the
		/// current selection, building a new ucPreview when there is none or the old one reports it
		/// is not initialised. With nothing selected, only the flag is stored.
		/// </summary>
		public bool ShowPreview
		{
			get
			{
				return _showpreview;
			}
			set
			{
				_showpreview = value;
				if (!_showpreview)
				{
					if (ucPreview1 != null)
					{
						ucPreview1.btn.DisposeButton();
					}
				}
				else
				{
					FileInformation file = GetSelectedFI();

					if (file == null)
					{
						return;
					}
					if (ucPreview1 == null)
					{
						ucPreview1 = new BraviRex.Controls.Preview.ucPreview(this);
					}
					if (!ucPreview1.IsInit)
					{
						ucPreview1 = new BraviRex.Controls.Preview.ucPreview(this);
					}

					ucPreview1.Init(FS_total, file,TempFiles);

				}
			}
		}

		private bool _showproperty = false;
		/// <summary>
		/// Works like ShowPreview for the properties panel: off disposes its button, on loads the
		/// selected entry into a fresh or existing ucFileProperties.
		/// </summary>
		public bool ShowProperty
		{
			get
			{
				return _showproperty;
			}
			set
			{
				_showproperty = value;
				if (!_showproperty)
				{
					if (ucFileProperties1 != null)
					{
						ucFileProperties1.btn.DisposeButton();
					}
				}
				else
				{
					FileInformation file = GetSelectedFI();

					if (file == null)
					{
						return;
					}
					if (ucFileProperties1 == null)
					{
						ucFileProperties1 = new ucFileProperties(this);
					}
					if (!ucFileProperties1.IsInit)
					{
						ucFileProperties1 = new ucFileProperties(this);
					}

					ucFileProperties1.InitObject(file, TempFiles);

				}
			}
		}
		public bool ShowHexFile { get; set; }
		public bool ShowStatisticDive { get; set; }
		public bool ShowDriveHex { get; set; }

		/// <summary>
		/// Re-enters itself on the main form's thread if needed, then enables the full-scan toolbar
		/// button only while no full scan is running.
		/// </summary>
		private void fullscan_Complete_proc()
		{
			if (frmMain.myForm.InvokeRequired)
			{
				fullscan_Complete d = new fullscan_Complete(fullscan_Complete_proc);
				frmMain.myForm.Invoke(d);
			}
			else
			{
				myToolbar.tbFullAnalyze.Enabled = !_IsFullScan;
			}
		}
		private bool _IsFullScan;
		/// <summary>
		/// Each assignment refreshes the toolbar button, so myToolbar must already exist, as it
		/// does after Init.
		/// </summary>
		public bool IsFullScan
		{
			get
			{
				return _IsFullScan;
			}
			set
			{
				_IsFullScan = value;
				this.fullscan_Complete_proc();
			}
		}
		private bool _ShowExists = true;
		/// <summary>
		/// Setting it rebuilds the filtered view on a BackgroundWorker and meanwhile opens the
		/// modal wait dialog through CreateTreeFormAlways, so the setter returns only after that
		/// dialog is closed.
		/// </summary>
		public bool ShowExists
		{
			get
			{
				return _ShowExists;
			}
			set
			{
				_ShowExists = value;
				CreateTreeFullinThread();
				CreateTreeFormAlways();
			}
		}
		/// <summary>
		/// Every entry returned by the last successful scan, keyed by ID. Each rebuild filters it
		/// again into AllFiles.
		/// </summary>
		public Dictionary<ulong, FileInformation> FullElements = new Dictionary<ulong, FileInformation>();
		private bool _ShowEmpty = true;
		/// <summary>
		/// While true, CreateTreeFull keeps folders whose FilesInFolder is zero. Setting it
		/// rebuilds the view like ShowExists.
		/// </summary>
		public bool ShowEmpty
		{
			get
			{
				return _ShowEmpty;
			}
			set
			{
				_ShowEmpty = value;
				CreateTreeFullinThread();
				CreateTreeFormAlways();
			}
		}
		/// <summary>
		/// Runs CreateTreeFull on a BackgroundWorker thread. Its results reach the UI through
		/// threaComplete_proc's Invoke, and the worker's own completion handler does nothing.
		/// </summary>
		public void CreateTreeFullinThread()
		{
			BackgroundWorker work = new BackgroundWorker();
			work.DoWork += new DoWorkEventHandler(worker_DoWork);
			work.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
			work.RunWorkerAsync();
		}

		private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{

		}

		private void worker_DoWork(object sender, DoWorkEventArgs e)
		{
			CreateTreeFull(FullElements);
		}

		#region Files Proc

		/// <summary>
		/// Entries that passed the filter, plus every ancestor folder needed to reach them. Each
		/// kept folder's ReservedFilesInFolder lists the IDs of its kept children.
		/// </summary>
		public Dictionary<UInt64, FileInformation> AllFiles = new Dictionary<UInt64, FileInformation>();
		/// <summary>
		/// Dictionary of the current view. Tree expansion, list filling and the check helpers all
		/// read it, so it must match visibleVariant.
		/// </summary>
		public Dictionary<UInt64, FileInformation> TempFiles = new Dictionary<UInt64, FileInformation>();
		/// <summary>
		/// IDs of deleted files that passed the filter. CreateTreeFull adds them with the value
		/// false.
		/// </summary>
		public Dictionary<UInt64, bool> DeletedFiles = new Dictionary<UInt64, bool>();
		/// <summary>
		/// IDs of checked file entries. SetCheckedList only admits IDs that are files in
		/// FullElements, and the set survives rebuilds.
		/// </summary>
		public Dictionary<UInt64, bool> CheckedList = new Dictionary<UInt64, bool>();
		Statistic statistic = new Statistic();
		/// <summary>
		/// Per-extension counts and maxima filled by CreateTreeFull and shown by ucStatistic.
		/// </summary>
		public DriveExplorer.Statistic fileStatistic = new DriveExplorer.Statistic();
		private SortVariant sortvariant = SortVariant.NameUp;
		public VisibleVariant visibleVariant = VisibleVariant.Normal;
		#endregion
		#endregion
		#region ctor
		/// <summary>
		/// Reads the five Show flags from settings. No row or node is selected yet, so a true
		/// ShowPreview or ShowProperty only stores the flag.
		/// </summary>
		public ucDriveExplorer()
		{
			InitializeComponent();
			ShowPreview = Settings.settings.ShowPreview;
			ShowHexFile = Settings.settings.ShowHexFile;
			ShowProperty = Settings.settings.ShowProperty;
			ShowStatisticDive = Settings.settings.ShowStatisticDive;
			ShowDriveHex = Settings.settings.ShowDriveHex;

			// Mono sizes a button's text once, in the direction it has then; the buttons got their
			// text before they were placed in the vertical strip, so each takes the direction itself.
			foreach (ToolStripItem item in this.toolFilter.Items) item.TextDirection = this.toolFilter.TextDirection;
			this.toolFilter.Renderer = new VerticalTextRenderer();
			this.btnNormal.Text = Constants.DriveExplorer_btnStandart;
			this.btnNormal.ToolTipText = this.btnNormal.Text;

			this.btnType.Text = Constants.DriveExplorer_btnType;
			this.btnType.ToolTipText = this.btnType.Text;

			this.btnCreated.Text = Constants.DriveExplorer_btnCreated;
			this.btnCreated.ToolTipText = this.btnCreated.Text;

			this.btnAccess.Text = Constants.DriveExplorer_btnAccessed;
			this.btnAccess.ToolTipText = this.btnAccess.Text;

			this.btnWrite.Text = Constants.DriveExplorer_btnModified;
			this.btnWrite.ToolTipText = this.btnWrite.Text;

			// Headers are renamed by position, so these indices must follow the designer's column
			// order: name, size, created, accessed, modified, first sector. Drawing and sorting
			// find columns by Tag instead.
			this.childLV.Columns[0].Text = Constants.DriveExplorer_clmName;
			this.childLV.Columns[1].Text = Constants.DriveExplorer_clmSize;
			this.childLV.Columns[2].Text = Constants.DriveExplorer_clmCreated;
			this.childLV.Columns[3].Text = Constants.DriveExplorer_clmAccessed;
			this.childLV.Columns[4].Text = Constants.DriveExplorer_clmModified;
			this.childLV.Columns[5].Text = Constants.DriveExplorer_clmFirstSector;
			this.recoverToolStripMenuItem.Text = Constants.DriveExplorer_miRecover;
			this.miPreview.Text = Constants.DriveExplorer_miPreview;
			this.miTryOpen.Text = Constants.DriveExplorer_miTryOpen2;
			this.miOpenInExplorer.Text = Constants.DriveExplorer_miOpenInExplorer;
			this.miHexView.Text = Constants.DriveExplorer_miHexViewer;
			this.miFindFile.Text = Constants.DriveExplorer_miFindFile;
			this.miFindAndCheck.Text = Constants.DriveExplorer_miFindAndCheck;
			this.miFindAndUncheck.Text = Constants.DriveExplorer_miFindAndUncheck;
			this.miResetSize.Text = Constants.DriveExplorer_miResetSize;
			this.miNewSize.Text = Constants.DriveExplorer_miNewSize;
			this.miProperty.Text = Constants.DriveExplorer_miProperties;

		}
		/// <summary>
		/// Runs when the tab button gains focus. It makes this explorer's toolbar the main form's
		/// toolbar and refreshes the status bar.
		/// </summary>
		public void MakeVisible()
		{
			if (myToolbar == null)
			{
				myToolbar = new ucFileToolbar(this);
				myToolbar.Dock = DockStyle.Fill;
			}
			myTulbar();
			this.SetInformer();
			myToolbar.Enabled = true;
		}
		/// <summary>
		/// On the main form's thread, removes every control from the shared toolbar panel and puts
		/// this explorer's toolbar there.
		/// </summary>
		private void myTulbar()
		{
			if (frmMain.myForm.InvokeRequired)
			{
				myTulbarD d = new myTulbarD(myTulbar);
				frmMain.myForm.Invoke(d);
			}
			else
			{
				frmMain.myForm.panelToolBar.Controls.Clear();
				frmMain.myForm.panelToolBar.Controls.Add(this.myToolbar);
			}
		}
		private void btn_Click(object sender, EventArgs e)
		{
			myToolbar.tbFullAnalyze.Enabled = !IsFullScan;
		}
		/// <summary>
		/// Walks up the parent chain setting IsIncludeDeleted. It stops at an entry already marked,
		/// whose ancestors were marked with it, or after marking the entry whose FileReference is
		/// 333, the tree root. For example, with 400 under 350 under 333, it marks 400, 350 and
		/// 333. A parent ID missing from res throws KeyNotFoundException.
		/// </summary>
		private void MarkParrent(UInt64 id, Dictionary<UInt64, FileInformation> res)
		{
			if (res[id].IsIncludeDeleted) return;
			res[id].IsIncludeDeleted = true;
			if (res[id].FileReference != 333)
				MarkParrent(res[id].ParentDirectoryID, res);
		}
		/// <summary>
		/// Keeps CheckedList and MarkedFilesSize in step. A state equal to the current membership
		/// changes nothing, so repeated calls can't count a size twice, and Indeterminate changes
		/// nothing at all. For example, checking a 4096-byte file adds its ID and 4096 bytes,
		/// checking it again does nothing, and unchecking removes both.
		/// </summary>
		public void SetCheckedList(UInt64 ID, CheckState cs)
		{
			if (FullElements.ContainsKey(ID) && FullElements[ID].IsFile)
			{
				if (CheckedList.ContainsKey(ID))
				{
					if (cs == CheckState.Unchecked)
					{
						CheckedList.Remove(ID);
						statistic.MarkedFilesSize -= FullElements[ID].Size;
					}
				}
				else
				{
					if (cs == CheckState.Checked)
					{
						CheckedList.Add(ID, false);
						statistic.MarkedFilesSize += FullElements[ID].Size;
					}
				}
			}
		}
		/// <summary>
		/// Handles a click on a tree checkbox. Indeterminate becomes Unchecked, so clicking a
		/// partly checked folder clears it. The state is stored on the entry and in CheckedList,
		/// and then NodeCheckedHelper applies it across TempFiles and the tree. BeginUpdate and
		/// EndUpdate let the tree repaint once, after all node changes.
		/// </summary>
		private void nodeCheckBox_CheckStateChanged(object sender, _explorer.Tree.TreePathEventArgs e)
		{
			_explorer.Tree.Node node = e.Path.LastNode as _explorer.Tree.Node;
			if (node.CheckState == CheckState.Indeterminate)
				node.CheckState = CheckState.Unchecked;

			TempFiles[((myNode)node.Tag).FileInform.FileReference].chekstate = node.CheckState;

			SetCheckedList(((myNode)node.Tag).FileInform.FileReference, node.CheckState);

			NodeCheckedHelper NodeCheckedHelper = new NodeCheckedHelper(TempFiles, ((myNode)node.Tag).FileInform.FileReference, statistic);

			treeFolder.BeginUpdate();
			NodeCheckedHelper.CheckStateChange(CheckedList, visibleVariant);
			NodeCheckedHelper.NodeCheckStateChange(node);
			treeFolder.EndUpdate();


			childLV.Refresh();
			SetInformer();
		}
		/// <summary>
		/// Call on the UI thread. The handle is created first, so the worker's completion is
		/// invoked on this thread. The worker starts before the modal wait dialog opens, and
		/// ShowDialog returns only once the completion or error path closes frmA.
		/// </summary>
		public void Init(FileSystemElement _fsi, Image _image, bool IsFull)
		{
			strF = new StringFormat();
			strF.FormatFlags = StringFormatFlags.NoFontFallback | StringFormatFlags.LineLimit;
			strF.Trimming = StringTrimming.EllipsisCharacter;
			ucStatistic1 = new ucStatistic();
			img = _image;
			// The main form's events are static and drvDispose unsubscribes from both, so a
			// control that is never disposed stays referenced by them.
			frmMain.HexViewVisible += new frmMain.HexViewVisibleHandler(frmMain_HexViewVisible);
			frmMain.DrvExplorerLocationChange += new frmMain.drvExplorerLocationChanged(frmMain_DrvExplorerLocationChange);
			myToolbar = new ucFileToolbar(this);
			myToolbar.Dock = DockStyle.Fill;
			this.fsi = _fsi;
			// A null element leaves the control without a model, a worker or a wait dialog.
			if (fsi != null)
			{
				this.nodeCheckBox6.CheckStateChanged += new EventHandler<_explorer.Tree.TreePathEventArgs>(nodeCheckBox_CheckStateChanged);
				this.childLV.SmallImageList = ExtHelper.images;
				// Clears every sort arrow, then shows icon 5 on the name column, the icon
				// childLV_ColumnClick uses for NameUp, the starting sort.
				this.ResetUpDownColumn();
				this.childLV.Columns[0].ImageIndex = 5;

				// Lowest priority keeps the scan from starving the UI thread, which pumps the wait
				// dialog meanwhile.
				workerThr = new Thread(workerThread);
				workerThr.Priority = ThreadPriority.Lowest;

				frmA = new frmAnalyze(true);
				frmA.StringForView = Constants.DriveExplorer_FoundRecords;
				frmA.Text = string.Format( Constants.DriveExplorer_OpenDrive, fsi.Name);
				frmA.Canceled += new EventHandler(frmA_Canceled);
				this.CreateControl();
				workerThr.Start(this.fsi);
				frmA.ShowDialog(this);
			}

		}
		/// <summary>
		/// Runs on workerThr. It opens the file system for the partition's path, offset and length,
		/// reads all entries, and then calls CreateTreeFull on this same thread. Any exception
		/// while opening or reading is logged and sent to threadError_proc, which closes the dialog
		/// and disposes the explorer.
		/// </summary>
		private void workerThread(object o)
		{
			Dictionary<UInt64, FileInformation> list = new Dictionary<UInt64, FileInformation>();
			FileSystemElement fsi = o as FileSystemElement;
			try
			{
				FSHelper.FSPOL pol = (new FSHelper().GetFileSystemPathOffsetLength(fsi));
				RenveTec.FileSystem FS = RenveTec.FileSystem.GetFileSystem(pol.Path, pol.Offset, pol.Length);
				FS_total = FS;
				frmA.fs = FS_total;
				// A file system of unknown type gets fixed geometry: 2048-byte sectors, 8 sectors
				// per cluster, and total sectors equal to the length divided by 2048. For example,
				// a 1073741824-byte image gives 524288 sectors.
				if (FS is FileRescueLib.UnknownFS)
				{
					FileRescueLib.UnknownFS FSUnknown = FS as FileRescueLib.UnknownFS;
					FSUnknown.BytesPerSector = 2048;
					FSUnknown.SectorsInCluster = 8;
					FSUnknown.TotalSectors = (ulong)FSUnknown.Length / FSUnknown.BytesPerSector;
				}
				drvSize = pol.Length;
				drvSectorSize = pol.BytesPerSector;
				#region second version
				// GetTotalMemory(true) collects before measuring, so the difference roughly
				// reflects the memory of the entry dictionary, and KeepAlive holds it reachable
				// until the second reading. The inner catch keeps a failed log line from failing
				// the scan.
				long StartMemory = GC.GetTotalMemory(true);
				list = FS.GetFiles();
				long EndMemory = GC.GetTotalMemory(true);
				GC.KeepAlive(list);
				Int64 memorySize = 0;
				try
				{
					memorySize = EndMemory - StartMemory;
					frmMain.myForm.logMessages.CreateMessage(string.Format( Constants.DriveExplorer_SizeResult, memorySize, Utils.BytesToStr(memorySize)), Logg.LogMessageType.System);
				}
				catch
				{
				}
				#endregion
			}
			catch
			{
				frmMain.myForm.logMessages.CreateMessage(Constants.DriveExplorer_FailedScan, Logg.LogMessageType.Error);
				threadError_proc();
				return;
			}
			// FullElements is replaced only after a scan succeeds. A failed scan leaves the
			// earlier entries in place.
			FullElements = list;
			CreateTreeFull(FullElements);
		}

		/// <summary>
		/// Links a newly kept folder into AllFiles up its chain of parents. It stops at parent ID
		/// 1, or at a parent already kept, which only gets this folder appended to its child list.
		/// A parent added here has its ReservedFilesInFolder cleared first, because that list lives
		/// on the shared entry and still holds children from earlier rebuilds. Throws
		/// KeyNotFoundException when a parent is missing from list.
		/// </summary>
		private void MakeParrent(Dictionary<UInt64, FileInformation> list, FileInformation folder)
		{
			if (folder.ParentDirectoryID == 1) return;
			if (AllFiles.ContainsKey(folder.ParentDirectoryID))
			{
				AllFiles[folder.ParentDirectoryID].ReservedFilesInFolder.Add(folder.FileReference);
			}
			else
			{
				list[folder.ParentDirectoryID].ReservedFilesInFolder.Clear();
				list[folder.ParentDirectoryID].ReservedFilesInFolder.Add(folder.FileReference);
				AllFiles.Add(list[folder.ParentDirectoryID].FileReference, list[folder.ParentDirectoryID]);
				MakeParrent(list, list[folder.ParentDirectoryID]);
			}
		}
		/// <summary>
		/// Rebuilds the filtered view from result, on a worker thread. All derived dictionaries and
		/// counters start fresh, all but the size of the marks that CheckedList keeps; the entries
		/// are the same objects as in result, and MaxID only ever grows. Throws
		/// KeyNotFoundException if an entry's parent ID is missing from result.
		/// </summary>
		public void CreateTreeFull(Dictionary<UInt64, FileInformation> result)
		{
			#region second
			long StartMemory = GC.GetTotalMemory(true);
			statistic = new Statistic { MarkedFilesSize = statistic.MarkedFilesSize };
			AllFiles = new Dictionary<UInt64, FileInformation>();
			DeletedFiles = new Dictionary<UInt64, bool>();
			// Only these two caches are reset here; CreateCash replaces all four caches from the
			// new AllFiles afterwards.
			AccessedFiles = new Dictionary<UInt64, FileInformation>();
			WritedFiles = new Dictionary<UInt64, FileInformation>();
			TempFiles = new Dictionary<ulong, FileInformation>();

			fileStatistic.maxDeletedCount = 0;
			fileStatistic.maxDeletedSize = 0;
			fileStatistic.maxExistsCount = 0;
			fileStatistic.maxExistsSize = 0;
			fileStatistic.statisticDiction = new Dictionary<string, DriveExplorer.Statistic.statisticExt>();

			statistic.FiltredFiles = 0;
			statistic.DeletedFilesSize = 0;
			ShowHelper SH = new ShowHelper();
			// Iterates over a copy of the keys, indexed by position.
			List<ulong> keylist = new List<ulong>(result.Keys);
			for (int j = 0; j < keylist.Count; j++)
			{
				if (MaxID < keylist[j]) MaxID = keylist[j];
				// Every file entry counts toward the totals and the extension statistics before
				// any filter. Only files that pass ShowHelper's filter, and that are not both
				// nameless and zero-sized, count as filtered.
				if (result[keylist[j]].IsFile)
				{
					this.fileStatistic.AddExtension(result[keylist[j]]);
					statistic.TotalFiles++;
					statistic.TotalFilesSize += result[keylist[j]].Size;

					if (SH.ShowableFilter(result[keylist[j]], this))
					{
						if (!((result[keylist[j]].Name==string.Empty) && (result[keylist[j]].Size==0)))
						{
							statistic.FiltredFiles++;
							statistic.FiltredFilesSize += result[keylist[j]].Size;
							// A file already kept is not linked again. Otherwise, a parent not yet
							// kept is added with a child list holding only this file, and
							// MakeParrent continues above it; a parent already kept just gets this
							// file appended.
							if (!AllFiles.ContainsKey(result[keylist[j]].FileReference))
							{
								AllFiles.Add(result[keylist[j]].FileReference, result[keylist[j]]);
								if (!AllFiles.ContainsKey(result[keylist[j]].ParentDirectoryID))
								{
									result[result[keylist[j]].ParentDirectoryID].ReservedFilesInFolder.Clear();
									result[result[keylist[j]].ParentDirectoryID].ReservedFilesInFolder.Add(result[keylist[j]].FileReference);
									AllFiles.Add(result[result[keylist[j]].ParentDirectoryID].FileReference, result[result[keylist[j]].ParentDirectoryID]);
									MakeParrent(result, result[result[keylist[j]].ParentDirectoryID]);
								}
								else
								{
									AllFiles[result[keylist[j]].ParentDirectoryID].ReservedFilesInFolder.Add(result[keylist[j]].FileReference);
								}
							}
							// Deleted files are counted and flag all their ancestors through
							// MarkParrent, so folder icons can show that they contain deleted
							// files.
							if (result[keylist[j]].IsDeleted)
							{
								DeletedFiles.Add(result[keylist[j]].FileReference, false);
								statistic.DeletedFiles++;
								statistic.DeletedFilesSize += result[keylist[j]].Size;
								MarkParrent(result[keylist[j]].ParentDirectoryID, result);
							}
						}
					}
				}
				else
				{
					// With ShowEmpty on, a folder with no files is kept and linked into its parent
					// chain in the same way as a file.
					if (ShowEmpty && (result[keylist[j]].FilesInFolder == 0))
					{
						AllFiles.Add(result[keylist[j]].FileReference, result[keylist[j]]);
						if (!AllFiles.ContainsKey(result[keylist[j]].ParentDirectoryID))
						{
							result[result[keylist[j]].ParentDirectoryID].ReservedFilesInFolder.Clear();
							result[result[keylist[j]].ParentDirectoryID].ReservedFilesInFolder.Add(result[keylist[j]].FileReference);
							AllFiles.Add(result[result[keylist[j]].ParentDirectoryID].FileReference, result[result[keylist[j]].ParentDirectoryID]);
							MakeParrent(result, result[result[keylist[j]].ParentDirectoryID]);
						}
						else
						{
							AllFiles[result[keylist[j]].ParentDirectoryID].ReservedFilesInFolder.Add(result[keylist[j]].FileReference);
						}
					}
					// A deleted folder marks its ancestors whether or not the folder itself was
					// kept.
					if (result[keylist[j]].IsDeleted)
					{
						MarkParrent(result[keylist[j]].ParentDirectoryID, result);
					}
				}
			}

			long EndMemory = GC.GetTotalMemory(true);
			GC.KeepAlive(result);
			Int64 memorySize = 0;
			try
			{
				memorySize = EndMemory - StartMemory;
				frmMain.myForm.logMessages.CreateMessage(string.Format("All Files size {0}", Utils.BytesToStr(memorySize)), Logg.LogMessageType.System);
			}
			catch
			{
			}
			#endregion

			// Statistics are converted to list form before the UI reads them in
			// workerThreadCompleted.
			this.fileStatistic.ConverDict2List();
			threaComplete_proc(AllFiles);

		}
		/// <summary>
		/// On a worker thread, re-enters itself on the UI thread through Invoke. If Invoke throws,
		/// it sleeps for 10 ticks and calls itself again. On the UI thread, it closes the wait
		/// dialog and disposes the explorer. The outer catch logs any exception. Ten ticks is 0.001
		/// ms, which truncates to a zero-millisecond sleep that only yields the time slice.
		/// </summary>
		private void threadError_proc()
		{
			try
			{
				if (this.InvokeRequired)
				{
					threadError d = new threadError(threadError_proc);
					try
					{
						this.Invoke(d, new object[] { });
					}
					catch
					{
						Thread.Sleep(TimeSpan.FromTicks(10));
						threadError_proc();
					}
				}
				else
				{
					if (frmA != null) frmA.Close();
					drvDispose();

				}
				Thread.Sleep(TimeSpan.FromTicks(1));
			}
			catch (Exception ex)
			{
				frmMain.myForm.logMessages.CreateMessage(ex.Message.ToString(), Logg.LogMessageType.Error);
			}
		}
		/// <summary>
		/// Invoke blocks the calling worker until workerThreadCompleted has returned on the UI
		/// thread. The short sleep afterwards only yields.
		/// </summary>
		private void threaComplete_proc(Dictionary<UInt64, FileInformation> result)
		{
			if (this.InvokeRequired)
			{
				threadComplete d = new threadComplete(threaComplete_proc);
				this.Invoke(d, new object[] { result });
			}
			else
			{
				workerThreadCompleted(result);
			}
			Thread.Sleep(TimeSpan.FromTicks(1));
		}
		/// <summary>
		/// With a null result, logs an error and closes the dialog. Otherwise it refreshes the
		/// status bar and layout, logs the counts on the first run, and then builds the caches on a
		/// BackgroundWorker, whose completion builds the tree.
		/// </summary>
		private void workerThreadCompleted(Dictionary<UInt64, FileInformation> result)
		{
			if (result == null)
			{
				frmMain.myForm.logMessages.CreateMessage(Constants.DriveExplorer_ListFilesError, Logg.LogMessageType.Error);
				if (frmA != null) frmA.Close();
				return;
			}
			this.SetInformer();
			this.RotateWindow();
			if (!this.InitComplete)
			{
				if (ShowStatisticDive)
					this.ucStatistic1.Init(this.fileStatistic, this);
				frmMain.myForm.logMessages.CreateMessage(Constants.DriveExplorer_ListFilesSuccess, Logg.LogMessageType.System);
				frmMain.myForm.logMessages.CreateMessage(string.Format(Constants.DriveExplorer_FoundItems, AllFiles.Count), Logg.LogMessageType.System);
			}
			BackgroundWorker work = new BackgroundWorker();
			work.DoWork += new DoWorkEventHandler(CashWorker_DoWork);
			work.RunWorkerCompleted += new RunWorkerCompletedEventHandler(CashWorker_RunWorkerCompleted);
			work.RunWorkerAsync();
		}
		/// <summary>
		/// Aborts only when the thread state is exactly Running; a thread that is also blocked,
		/// sleeping or in the background state does not match. While the worker is inside
		/// workerThread's try block, the abort exception lands in its catch and takes the error
		/// path.
		/// </summary>
		private void frmA_Canceled(object sender, EventArgs e)
		{
			if (workerThr != null)
			{
				if (workerThr.ThreadState == System.Threading.ThreadState.Running)
				{
					Cancel = true;
					workerThr.Abort();
					if (FS_total != null) FS_total.Clear();
				}
			}
		}
		/// <summary>
		/// A true location setting docks the preview and hex panel under the list, and false docks
		/// it to the right. The splitter follows at 4 px. When the list is under 150 px in that
		/// direction, the panel is halved; for example, a panel 196 px high becomes 98 px.
		/// </summary>
		private void RotateWindow()
		{
			if (Settings.settings._drvExplorerLocation)
			{
				this.ucFilePrevHexMeta.Dock = DockStyle.Bottom;
				this.splitter2.Dock = DockStyle.Bottom;
				this.splitter2.Height = 4;
				if (this.childLV.Height < 150)
				{
					this.ucFilePrevHexMeta.Height /= 2;
				}
			}
			else
			{
				this.ucFilePrevHexMeta.Dock = DockStyle.Right;
				this.splitter2.Dock = DockStyle.Right;
				this.splitter2.Width = 4;
				if (this.childLV.Width < 150)
				{
					this.ucFilePrevHexMeta.Width /= 2;
				}
			}
		}
		private void frmMain_DrvExplorerLocationChange(object sender, frmMain.drvExplorerLocations e)
		{
			RotateWindow();
		}
		/// <summary>
		/// Shows or hides the preview and hex panel together with its splitter.
		/// </summary>
		private void frmMain_HexViewVisible(object sender, frmMain.HexViewVisibleSend e)
		{
			this.splitter2.Visible = e.Visible;
			this.ucFilePrevHexMeta.Visible = e.Visible;
		}
		#endregion
		#region Cashing section

		/// <summary>
		/// Each cache is a new dictionary holding the same entry objects as AllFiles, plus its own
		/// synthetic root 555. A check made in one view is therefore stored on an entry that every
		/// view shares.
		/// </summary>
		public Dictionary<ulong, FileInformation> TypeFiles;
		public Dictionary<ulong, FileInformation> CreatedFiles;
		public Dictionary<ulong, FileInformation> AccessedFiles;
		public Dictionary<ulong, FileInformation> WritedFiles;

		/// <summary>
		/// Runs on a BackgroundWorker. It renames root 333 to the drive name, then for each
		/// grouping copies AllFiles, adds a root 555 named after the drive, and lets the filter
		/// build the tree. The type root gets parent 1; the date roots get parent 0.
		/// </summary>
		private void CreateCash()
		{
			long StartMemory = GC.GetTotalMemory(true);
			frmMain.myForm.logMessages.CreateMessage(Constants.DriveExplorer_CreatingCashe, Logg.LogMessageType.System);
			if (AllFiles.ContainsKey(333)) AllFiles[333].Name = fsi.Name;
			TypeFiles = new Dictionary<UInt64, FileInformation>(AllFiles);
			FileInformation fi = new FileInformation();
			fi.FileReference = 555;
			fi.ParentDirectoryID = 1;
			fi.Name = fsi.Name;
			TypeFiles.Add(fi.FileReference, fi);
			TypeFilter TF = new TypeFilter(TypeFiles);
			TF.CreateTree();
			AccessedFiles = new Dictionary<UInt64, FileInformation>(AllFiles);
			fi = new FileInformation();
			fi.FileReference = 555;
			fi.ParentDirectoryID = 0;
			fi.Name = fsi.Name;
			AccessedFiles.Add(fi.FileReference, fi);
			DateFilter DF = new DateFilter(AccessedFiles, DateType.Access);
			DF.CreateTree();
			CreatedFiles = new Dictionary<UInt64, FileInformation>(AllFiles);
			fi = new FileInformation();
			fi.FileReference = 555;
			fi.ParentDirectoryID = 0;
			fi.Name = fsi.Name;
			CreatedFiles.Add(fi.FileReference, fi);
			DateFilter DFF = new DateFilter(CreatedFiles, DateType.Created);
			DFF.CreateTree();
			WritedFiles = new Dictionary<UInt64, FileInformation>(AllFiles);
			fi = new FileInformation();
			fi.FileReference = 555;
			fi.ParentDirectoryID = 0;
			fi.Name = fsi.Name;
			WritedFiles.Add(fi.FileReference, fi);
			DateFilter DFFFF = new DateFilter(WritedFiles, DateType.Write);
			DFFFF.CreateTree();

			long EndMemory = GC.GetTotalMemory(true);
			GC.KeepAlive(AllFiles);
			Int64 memorySize = 0;
			try
			{
				memorySize = EndMemory - StartMemory;
				frmMain.myForm.logMessages.CreateMessage(string.Format("Cash size {0}", Utils.BytesToStr(memorySize)), Logg.LogMessageType.System);
			}
			catch
			{
			}
			frmMain.myForm.logMessages.CreateMessage(Constants.DriveExplorer_CashingSuccess, Logg.LogMessageType.System);
		}
		/// <summary>
		/// Closes any open wait dialog and shows a new one modally, returning only when a tree
		/// builder's completion handler closes frmA. The title is set twice, and the drive-name
		/// format is the one shown.
		/// </summary>
		public void CreateTreeFormAlways()
		{
			if (frmA != null) frmA.Close();
			frmA = new frmAnalyze(false);
			frmA.Text = Constants.DriveExplorer_PleaseWait;
			frmA.StringForView =Constants.DriveExplorer_CreatingList;
			frmA.Text =string.Format( Constants.DriveExplorer_OpenDrive, fsi.Name);
			frmA.ShowDialog(this);

		}
		/// <summary>
		/// Shows the wait dialog only when CheckedList is not empty; with nothing checked, the tree
		/// is built with no dialog.
		/// </summary>
		public void CreateTreeForm()
		{
			if (CheckedList.Count != 0)
			{
				CreateTreeFormAlways();
			}
		}
		/// <summary>
		/// Points the view at AllFiles and starts the check-state pass before showing the dialog.
		/// The completion handler can only run when the UI thread pumps messages, which is inside
		/// ShowDialog if a dialog is open, so it closes that dialog from within its own loop.
		/// </summary>
		private void BuildNormalTree()
		{
			TempFiles = AllFiles;
			BackgroundWorker work = new BackgroundWorker();
			work.DoWork += new DoWorkEventHandler(CheckStateChanger_DoWork);
			work.RunWorkerCompleted += new RunWorkerCompletedEventHandler(CheckStateChanger_RunWorkerCompleted);
			work.RunWorkerAsync();

			CreateTreeForm();
		}
		/// <summary>
		/// Builds the normal tree. If nothing was kept, root 333 is added as an empty folder entry.
		/// The root node gets an empty child and then its real children from BuildTree. The root
		/// and its first two children are expanded, the first child is selected, and the preview
		/// and properties are refreshed for the new selection.
		/// </summary>
		private void CheckStateChanger_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{

			if (!TempFiles.ContainsKey(333))
			{
				FileInformation fi = new FileInformation();
				fi.IsFile = false;
				TempFiles.Add(333, fi);
			}
			_explorer.Tree.TreeModel model = new _explorer.Tree.TreeModel();
			treeFolder.Model = model;
			_explorer.Tree.Node rootNode = new _explorer.Tree.Node(this.fsi.Name);
			myNode mn = new myNode();
			mn.FileInform = TempFiles[333];
			rootNode.Tag = mn;
			rootNode.CheckState = TempFiles[333].chekstate;
			rootNode.Image = frmMain.myForm.imageListTreeView.Images[3];
			rootNode.Nodes.Clear();
			_explorer.Tree.Node nd333 = new _explorer.Tree.Node();
			rootNode.Nodes.Add(nd333);
			buildtree = new BuildTree(rootNode, 333, this);
			buildtree.GetChildForID(rootNode, TempFiles, visibleVariant);
			model.Nodes.Add(rootNode);
			if (frmA != null) frmA.Close();
			treeFolder.Root.Children[0].Expand();
			treeFolder.SelectedNode = treeFolder.Root.Children[0];
			if (treeFolder.Root.Children[0].Children.Count > 1) treeFolder.Root.Children[0].Children[1].Expand();
			if (treeFolder.Root.Children[0].Children.Count > 0)
			{
				treeFolder.Root.Children[0].Children[0].Expand();
				treeFolder.SelectedNode = treeFolder.Root.Children[0].Children[0];
			}
			if (ShowPreview)
			{
				if (ucPreview1 == null)
				{
					ucPreview1 = new BraviRex.Controls.Preview.ucPreview(this);
				}
				if (!ucPreview1.IsInit)
				{
					ucPreview1 = new BraviRex.Controls.Preview.ucPreview(this);
				}

				// The preview receives AllFiles as the lookup, while the properties panel below
				// receives TempFiles.
				ucPreview1.Init(FS_total, ((myNode)(this.treeFolder.SelectedNode.Tag as _explorer.Tree.Node).Tag).FileInform, AllFiles);
			}
			if (ShowProperty)
			{
				if (ucFileProperties1 == null)
				{
					ucFileProperties1 = new ucFileProperties(this);
				}
				if (!ucFileProperties1.IsInit)
				{
					ucFileProperties1 = new ucFileProperties(this);
				}
				ucFileProperties1.InitObject(TempFiles[333], TempFiles);
			}
			treeFolder.Refresh();
		}
		/// <summary>
		/// Runs on the BackgroundWorker thread. It passes the tree control together with TempFiles
		/// and CheckedList to NodeCheckStateChanger.
		/// </summary>
		private void CheckStateChanger_DoWork(object sender, DoWorkEventArgs e)
		{
			NodeCheckStateChanger NSC = new NodeCheckStateChanger();
			NSC.NodeCheckStateChange(treeFolder, TempFiles, CheckedList, visibleVariant,this);
		}
		/// <summary>
		/// Switches the view to the type grouping. The tree is built in the completion handler,
		/// under the same dialog rules as BuildNormalTree.
		/// </summary>
		private void BuildTypeTree()
		{
			TempFiles = TypeFiles;
			BackgroundWorker work = new BackgroundWorker();
			work.DoWork += new DoWorkEventHandler(CheckStateChanger_DoWork);
			work.RunWorkerCompleted += new RunWorkerCompletedEventHandler(CheckStateChanger_RunWorkerCompletedType);
			work.RunWorkerAsync();

			CreateTreeForm();
		}
		/// <summary>
		/// Runs NodeCheckStateChanger again on the UI thread after the worker pass. It then shows
		/// only root 555 with one empty child, and the real children come from treeFolder_Expanding
		/// when the root is expanded.
		/// </summary>
		private void CheckStateChanger_RunWorkerCompletedType(object sender, RunWorkerCompletedEventArgs e)
		{

			NodeCheckStateChanger NSC = new NodeCheckStateChanger();
			NSC.NodeCheckStateChange(treeFolder, TempFiles, CheckedList, visibleVariant, this);


			_explorer.Tree.TreeModel model = new _explorer.Tree.TreeModel();
			treeFolder.Model = model;
			_explorer.Tree.Node rootNode = new _explorer.Tree.Node(this.fsi.Name);
			myNode mn = new myNode();
			mn.FileInform = TempFiles[555];
			rootNode.CheckState = TempFiles[555].chekstate;
			rootNode.Tag = mn;
			rootNode.Image = frmMain.myForm.imageListTreeView.Images[3];
			rootNode.Nodes.Clear();
			_explorer.Tree.Node nd555 = new _explorer.Tree.Node();
			rootNode.Nodes.Add(nd555);
			treeFolder.Model = model;
			model.Nodes.Add(rootNode);
			if (frmA != null) frmA.Close();
			treeFolder.Root.Children[0].Expand();
			treeFolder.SelectedNode = treeFolder.Root.Children[0];
			treeFolder.Refresh();
		}
		/// <summary>
		/// Chooses the date cache that matches the variant. Any other variant leaves TempFiles
		/// unchanged.
		/// </summary>
		private void BuildDateTree(VisibleVariant datetype)
		{
			switch (datetype)
			{
				case VisibleVariant.Created:
					TempFiles = CreatedFiles;
					break;
				case VisibleVariant.Accessed:
					TempFiles = AccessedFiles;
					break;
				case VisibleVariant.Writed:
					TempFiles = WritedFiles;
					break;
				default:
					break;
			}
			BackgroundWorker work = new BackgroundWorker();
			work.DoWork += new DoWorkEventHandler(CheckStateChanger_DoWork);
			work.RunWorkerCompleted += new RunWorkerCompletedEventHandler(CheckStateChanger_RunWorkerCompletedDate);
			work.RunWorkerAsync();

			CreateTreeForm();
		}
		/// <summary>
		/// Same as the type view's root setup, for a date cache: root 555, one empty child, and
		/// children filled on expansion.
		/// </summary>
		private void CheckStateChanger_RunWorkerCompletedDate(object sender, RunWorkerCompletedEventArgs e)
		{

			_explorer.Tree.TreeModel model = new _explorer.Tree.TreeModel();
			treeFolder.Model = model;
			_explorer.Tree.Node rootNode = new _explorer.Tree.Node(this.fsi.Name);
			myNode mn = new myNode();
			mn.FileInform = TempFiles[555];
			rootNode.CheckState = TempFiles[555].chekstate;
			rootNode.Tag = mn;
			rootNode.Image = frmMain.myForm.imageListTreeView.Images[3];
			rootNode.Nodes.Clear();
			_explorer.Tree.Node nd555 = new _explorer.Tree.Node();
			rootNode.Nodes.Add(nd555);
			treeFolder.Model = model;
			model.Nodes.Add(rootNode);
			if (frmA != null) frmA.Close();
			treeFolder.Root.Children[0].Expand();
			treeFolder.SelectedNode = treeFolder.Root.Children[0];
			treeFolder.Refresh();
		}
		/// <summary>
		/// Adds the tab button to the main form's pager on that form's thread.
		/// </summary>
		private void btnAddproc(ucTab b)
		{
			if (frmMain.myForm.InvokeRequired)
			{
				btnAdd d = new btnAdd(btnAddproc);
				frmMain.myForm.Invoke(d, new object[] { b });
			}
			else
			{
				frmMain.myForm.pPager.Controls.Add(b);
			}
			Thread.Sleep(TimeSpan.FromTicks(1));
		}
		/// <summary>
		/// After each cache build, rebuilds the normal tree; only the first call goes on. The tab
		/// is titled with the drive-name format, or with the image's system path when the element
		/// is exactly an ImageDrive. With zero files found, the user is asked to start a full scan.
		/// Otherwise a summary dialog asks, unless settings hide it, in which case RunFullscan
		/// decides. Declining sets IsFullScan to false, which re-enables the full-scan button.
		/// </summary>
		private void CashWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{

			BuildNormalTree();
			if (InitComplete) return;
			InitComplete = true;
			if (fsi.GetType() != typeof(ImageDrive))
				btn.MyText = string.Format(Constants.DriveExplorer_Drive, fsi.Name);
			else
				btn.MyText = string.Format("{0}", ((ImageDrive)fsi).SystemPath);
			btn.Ico = img;
			btn.AutoSize = true;
			btn.FocusChange += new EventHandler(btn_FocusChange);
			btn.Click += new EventHandler(btn_Click);
			btn.Disposed += new EventHandler(btn_Disposed);
			btn.tabContent = this;
			btn.tabPageParent = frmMain.myForm.pContent;
			this.Dock = DockStyle.Fill;

			btnAddproc(btn);
			btn.fFocus = true;
			if (frmA != null) frmA.Close();
			if (statistic.TotalFiles == 0)
			{
				frmMain.myForm.logMessages.CreateMessage(Constants.DriveExplorer_FilesNotFound, Logg.LogMessageType.Warning);
				if (MessageBox.Show(frmMain.myForm, Constants.DriveExplorer_FullScanConfirm , Constants.DriveExplorer_FullScanConfirmCaption , MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK) FullScanStart();
				else IsFullScan = false;
				return;
			}
			if (!Settings.settings.NotShowLiteScanResult)
			{
				LiteScanResult lsr = new LiteScanResult(new LiteScanResult.DFI { Total = statistic.TotalFiles, TotslSize = statistic.TotalFilesSize, Deleted = statistic.DeletedFiles, DeletedSize = statistic.DeletedFilesSize });
				if (lsr.ShowDialog(frmMain.myForm) == System.Windows.Forms.DialogResult.OK) FullScanStart();
				else IsFullScan = false;
			}
			else
			{
				if (Settings.settings.RunFullscan)
				{
					FullScanStart();
				}
				else
				{
					IsFullScan = false;
				}
			}
		}
		/// <summary>
		/// Setting IsFullScan first disables the full-scan button. The sector-wise scan gets the
		/// partition length, or FS_total.Length when no positive length was recorded.
		/// </summary>
		public void FullScanStart()
		{
			IsFullScan = true;
			frmMain.myForm.logMessages.CreateMessage(Constants.DriveExplorer_StartingSectorWise, Logg.LogMessageType.System);
			if (drvSize <= 0)
				drvSize = this.FS_total.Length;
			ucFullScan ucFS = new ucFullScan(drvSize, this.FS_total, this);
			ucFS.Tag = this;
			ucFS.Init();
		}
		private void btn_FocusChange(object sender, EventArgs e)
		{
			MakeVisible();
		}
		/// <summary>
		/// Tears the explorer down. It raises drvExplorerClose, leaves the main window's events,
		/// empties every dictionary and the file system's lists, and then disposes the panels and
		/// the control itself, followed by a forced collection.
		/// </summary>
		private void drvDispose()
		{
			if (drvExplorerClose != null)
				drvExplorerClose.Invoke(new object(), new EventArgs());
			// The main window's events are static: a closed explorer leaves them.
			frmMain.HexViewVisible -= new frmMain.HexViewVisibleHandler(frmMain_HexViewVisible);
			frmMain.DrvExplorerLocationChange -= new frmMain.drvExplorerLocationChanged(frmMain_DrvExplorerLocationChange);
			if (AllFiles != null)
				AllFiles.Clear();
			if (AccessedFiles != null)
				AccessedFiles.Clear();
			if (CheckedList != null)
				CheckedList.Clear();
			if (CreatedFiles != null)
				CreatedFiles.Clear();
			if (DeletedFiles != null)
				DeletedFiles.Clear();
			if (list != null)
				list.Clear();
			if (TempFiles != null)
				TempFiles.Clear();
			if (TypeFiles != null)
				TypeFiles.Clear();
			if (WritedFiles != null)
				WritedFiles.Clear();
			// FS_total is null when the drive could not be opened.
			if (FS_total != null && FS_total.LostFiles != null)
				FS_total.LostFiles.Clear();
			if (FS_total != null && this.FS_total.BlocksInfo != null)
				FS_total.BlocksInfo.Clear();
			if (FS_total != null && this.FS_total.FullScanSignatures != null)
				FS_total.FullScanSignatures.Clear();
			if (this.FullElements != null)
				FullElements.Clear();
			if (FS_total != null)
				this.FS_total.Clear();
			// The type checks are exact, so subclasses of the FAT types keep their cluster lists.
			// When FS_total is null, GetType throws, and the catch ends the block.
			try
			{
				if (this.FS_total.GetType() == typeof(RenveTec.FAT.FAT))
				{
					if (((RenveTec.FAT.FAT)this.FS_total).FatClusters != null)
						((RenveTec.FAT.FAT)this.FS_total).FatClusters.Clear();
				}
				if (this.FS_total.GetType() == typeof(FAT32))
				{
					if (((FAT32)this.FS_total).FatClusters != null)
						((FAT32)this.FS_total).FatClusters.Clear();
				}
			}
			catch
			{
			}
			if (ucFileProperties1 != null)
				ucFileProperties1.Dispose();
			if (ucPreview1 != null)
				ucPreview1.Dispose();
			this.Dispose();
			GC.Collect();
		}
		private void btn_Disposed(object sender, EventArgs e)
		{
			drvDispose();
		}
		#endregion
		private void CashWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			CreateCash();
		}
		/// <summary>
		/// Fills the children of the node being expanded from the current view's dictionary, with a
		/// wait cursor shown meanwhile.
		/// </summary>
		private void treeFolder_Expanding(object sender, _explorer.Tree.TreeViewAdvEventArgs e)
		{
			this.treeFolder.Cursor = Cursors.WaitCursor;
			if (e.Node.Tag != null)
				buildtree.GetChildForID((e.Node.Tag as _explorer.Tree.Node), TempFiles, visibleVariant);
			this.treeFolder.Cursor = Cursors.Arrow;
		}
		/// <summary>
		/// Rebuilds the list for the selected folder. VirtualListSize is set to zero before list is
		/// replaced and then set to the new Count, so the list view is never asked for a row that
		/// does not exist. The selected TreeNodeAdv is kept in childLV.Tag for double-click and
		/// CheckItem.
		/// </summary>
		private void treeFolder_SelectionChanged(object sender, EventArgs e)
		{
			_explorer.Tree.TreeViewAdv tree = sender as _explorer.Tree.TreeViewAdv;
			if (tree.SelectedNode != null)
			{
				UInt64 ID = ((myNode)(tree.SelectedNode.Tag as _explorer.Tree.Node).Tag).FileInform.FileReference;
				CreateList createList = new CreateList();
				lock (childLV)
				{
					this.childLV.VirtualListSize = 0;
					list = createList.GetElementsForFolder(ID, TempFiles, sortvariant, this);
					childLV.VirtualListSize = list.Count;
				}
				this.childLV.Refresh();
				this.childLV.SelectedIndices.Clear();
				myToolbar.tbTryOpen.Enabled = false;
				childLV.Tag = tree.SelectedNode;
			}
			IsRecoverEnable();

		}
		/// <summary>
		/// Refreshes the properties and preview panels for the clicked tree node, using AllFiles as
		/// the lookup.
		/// </summary>
		private void treeFolder_Click(object sender, EventArgs e)
		{
			if (this.treeFolder.SelectedNode != null)
			{
				if (ShowProperty)
				{
					if (ucFileProperties1 == null)
					{
						ucFileProperties1 = new ucFileProperties(this);
					}
					if (!ucFileProperties1.IsInit)
					{
						ucFileProperties1 = new ucFileProperties(this);
					}
					ucFileProperties1.InitObject(((myNode)(this.treeFolder.SelectedNode.Tag as _explorer.Tree.Node).Tag).FileInform, AllFiles);
				}
				if (ShowPreview)
				{
					if (ucPreview1 == null)
					{
						ucPreview1 = new BraviRex.Controls.Preview.ucPreview(this);
					}
					if (!ucPreview1.IsInit)
					{
						ucPreview1 = new BraviRex.Controls.Preview.ucPreview(this);
					}

					ucPreview1.Init(FS_total, ((myNode)(this.treeFolder.SelectedNode.Tag as _explorer.Tree.Node).Tag).FileInform, AllFiles);
				}
			}
		}
		/// <summary>
		/// Same refresh as treeFolder_Click, after a key moves the tree selection.
		/// </summary>
		private void treeFolder_KeyUp(object sender, KeyEventArgs e)
		{
			if (this.treeFolder.SelectedNode != null)
			{
				if (ShowProperty)
				{
					if (ucFileProperties1 == null)
					{
						ucFileProperties1 = new ucFileProperties(this);
					}
					if (!ucFileProperties1.IsInit)
					{
						ucFileProperties1 = new ucFileProperties(this);
					}
					ucFileProperties1.InitObject(((myNode)(this.treeFolder.SelectedNode.Tag as _explorer.Tree.Node).Tag).FileInform, AllFiles);
				}
				if (ShowPreview)
				{
					if (ucPreview1 == null)
					{
						ucPreview1 = new BraviRex.Controls.Preview.ucPreview(this);
					}
					if (!ucPreview1.IsInit)
					{
						ucPreview1 = new BraviRex.Controls.Preview.ucPreview(this);
					}

					ucPreview1.Init(FS_total, ((myNode)(this.treeFolder.SelectedNode.Tag as _explorer.Tree.Node).Tag).FileInform, AllFiles);
				}
			}
		}
		/// <summary>
		/// Reads the row's entry under the list lock and draws nothing for an index beyond the
		/// list. In cells other than the name, text is inset 5 px and centred with deltaX; for
		/// example, a 17 px row with 13 px text gives 17/2 - 13/2 = 8 - 6 = 2. The name cell is
		/// drawn into an off-screen bitmap first: the check image at x 2, the file icon at x 20,
		/// and the text from x 38. A deleted file gets a gradient from light red into the highlight
		/// or background colour.
		/// </summary>
		private void childLV_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
		{

			FileInformation fileInform = null;
			lock (list)
			{
				if (list.Count > e.ItemIndex)
				{
					fileInform = list[e.ItemIndex];
				}
			}
			if (fileInform != null)
			{
				SolidBrush sb = new SolidBrush(childLV.ForeColor);
				if (e.Item.Selected) sb = new SolidBrush(SystemColors.HighlightText);

				SizeF sz = CreateGraphics().MeasureString("H", this.Font);
				Int32 deltaX = e.Bounds.Height / 2 - (int)sz.Height / 2;

				if (childLV.Columns[e.ColumnIndex].Tag.ToString() != "clName")
				{
					if (e.Item.Selected)
					{
						Color c = SystemColors.Highlight;
						e.Graphics.FillRectangle(new SolidBrush(c), e.Bounds);
						Rectangle rect = new Rectangle(e.Bounds.Left + 5, e.Bounds.Top + deltaX, e.Bounds.Width, e.Bounds.Height - deltaX * 2);
						e.Graphics.DrawString(e.SubItem.Text, this.Font, sb, rect, strF);
					}
					else
					{
						Rectangle rrect = new Rectangle(e.Bounds.Left + 5, e.Bounds.Top + deltaX, e.Bounds.Width, e.Bounds.Height - deltaX * 2);
						e.Graphics.DrawString(e.SubItem.Text, this.Font, new SolidBrush(childLV.ForeColor), rrect, strF);
					}
				}
				else
				{
					Bitmap bm = new Bitmap(e.Bounds.Width, e.Bounds.Height);
					var pic = Graphics.FromImage(bm);
					var rect = new Rectangle(38, deltaX, e.Bounds.Width - 40, e.Bounds.Height - deltaX * 2);
					pic.PixelOffsetMode = PixelOffsetMode.Half;
					pic.CompositingMode = CompositingMode.SourceOver;
					pic.InterpolationMode = InterpolationMode.Bilinear;
					LinearGradientBrush brush2 = new LinearGradientBrush(e.Bounds, SystemColors.Highlight, SystemColors.Highlight, 0f);
					var border = new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height - 1);
					if (e.Item.Selected)
					{
						if (fileInform.IsDeleted && fileInform.IsFile)
						{

							brush2 = new LinearGradientBrush(e.Bounds, Color.FromArgb(255, 0xff, 170, 170), SystemColors.Highlight, 0f);
						}
						pic.FillRectangle(brush2, border);
					}
					else
					{
						if (fileInform.IsDeleted && fileInform.IsFile)
						{
							brush2 = new LinearGradientBrush(e.Bounds, Color.FromArgb(255, 0xff, 170, 170), childLV.BackColor, 0f);

						}
						else
						{
							brush2 = new LinearGradientBrush(e.Bounds, childLV.BackColor, childLV.BackColor, 0f);
						}
						pic.FillRectangle(brush2, border);
					}
					pic.DrawImage(checkList.Images[e.Item.StateImageIndex], new Point(2, 1));
					pic.DrawImage(ExtHelper.images.Images[e.Item.ImageIndex], new Point(20, 0));
					pic.DrawString(e.SubItem.Text, this.childLV.Font, sb, rect, strF);
					e.Graphics.DrawImage(bm, e.Bounds.X, e.Bounds.Y);

				}
			}
		}
		/// <summary>
		/// Draws the header text, and a column with an ImageIndex also gets its 16-pixel sort arrow
		/// at the left, centred by height/2 - 8, with the text pushed to x 20.
		/// </summary>
		private void childLV_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
		{
			e.DrawBackground();
			SizeF sz = CreateGraphics().MeasureString("A", this.Font);
			Int32 deltaTextX = e.Bounds.Height / 2 - (int)sz.Height / 2;
			Int32 deltaIcoX = e.Bounds.Height / 2 - 8;
			if (childLV.Columns[e.ColumnIndex].ImageIndex == -1)
			{
				e.Graphics.DrawString(childLV.Columns[e.ColumnIndex].Text, childLV.Font, System.Drawing.SystemBrushes.ControlText, new PointF(e.Bounds.Left + 2, deltaTextX));
			}
			else
			{
				e.Graphics.DrawString(childLV.Columns[e.ColumnIndex].Text, childLV.Font, System.Drawing.SystemBrushes.ControlText, new PointF(e.Bounds.Left + 20, deltaTextX));
				e.Graphics.DrawImage(ExtHelper.images.Images[childLV.Columns[e.ColumnIndex].ImageIndex], new Point(e.Bounds.Left + 2, deltaIcoX));
			}

		}
		/// <summary>
		/// Removes the sort arrow from every column.
		/// </summary>
		private void ResetUpDownColumn()
		{
			foreach (ColumnHeader col in childLV.Columns)
			{
				col.ImageIndex = -1;
			}
		}
		/// <summary>
		/// Clicking the sorted column again flips it between Up (icon 5) and Down (icon 4), while
		/// another column starts at Up. A click on the first-sector column keeps the current
		/// variant and only resorts. The sorted result replaces list inside a lock on the old
		/// instance.
		/// </summary>
		private void childLV_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			frmMain.myForm.logMessages.CreateMessage(Constants.DriveExplorer_SortingList, Logg.LogMessageType.System);
			string tag = childLV.Columns[e.Column].Tag.ToString();
			switch (tag)
			{
				case "clName":
					if (sortvariant == SortVariant.NameUp)
					{
						sortvariant = SortVariant.NameDown;
						ResetUpDownColumn();
						childLV.Columns[e.Column].ImageIndex = 4;
					}
					else
					{
						sortvariant = SortVariant.NameUp;
						ResetUpDownColumn();
						childLV.Columns[e.Column].ImageIndex = 5;
					}
					break;
				case "clSize":
					if (sortvariant == SortVariant.SizeUp)
					{
						sortvariant = SortVariant.SizeDown;
						ResetUpDownColumn();
						childLV.Columns[e.Column].ImageIndex = 4;
					}
					else
					{
						sortvariant = SortVariant.SizeUp;
						ResetUpDownColumn();
						childLV.Columns[e.Column].ImageIndex = 5;
					}
					break;
				case "clCreated":
					if (sortvariant == SortVariant.CreatedUp)
					{
						sortvariant = SortVariant.CreatedDown;
						ResetUpDownColumn();
						childLV.Columns[e.Column].ImageIndex = 4;
					}
					else
					{
						sortvariant = SortVariant.CreatedUp;
						ResetUpDownColumn();
						childLV.Columns[e.Column].ImageIndex = 5;
					}
					break;
				case "clAccess":
					if (sortvariant == SortVariant.OpenedUp)
					{
						sortvariant = SortVariant.OpenedDown;
						ResetUpDownColumn();
						childLV.Columns[e.Column].ImageIndex = 4;
					}
					else
					{
						sortvariant = SortVariant.OpenedUp;
						ResetUpDownColumn();
						childLV.Columns[e.Column].ImageIndex = 5;
					}
					break;
				case "clWrite":
					if (sortvariant == SortVariant.WritedUp)
					{
						sortvariant = SortVariant.WritedDown;
						ResetUpDownColumn();
						childLV.Columns[e.Column].ImageIndex = 4;
					}
					else
					{
						sortvariant = SortVariant.WritedUp;
						ResetUpDownColumn();
						childLV.Columns[e.Column].ImageIndex = 5;
					}
					break;
				default:
					break;
			}
			lock (list)
			{
				list = SortHelper.Sort(list, sortvariant);
			}
			frmMain.myForm.logMessages.CreateMessage(Constants.DriveExplorer_SortingListDone, Logg.LogMessageType.System);
			this.childLV.Refresh();
		}
		/// <summary>
		/// Loads the first selected row into the properties and preview panels, using AllFiles as
		/// the lookup.
		/// </summary>
		private void childLV_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.childLV.SelectedIndices.Count > 0)
			{
				if (ShowProperty)
				{
					if (ucFileProperties1 == null)
					{
						ucFileProperties1 = new ucFileProperties(this);
					}
					if (!ucFileProperties1.IsInit)
					{
						ucFileProperties1 = new ucFileProperties(this);
					}
					ucFileProperties1.InitObject(list[this.childLV.SelectedIndices[0]], AllFiles);
				}
				if (ShowPreview)
				{
					if (ucPreview1 == null)
					{
						ucPreview1 = new BraviRex.Controls.Preview.ucPreview(this);
					}
					if (!ucPreview1.IsInit)
					{
						ucPreview1 = new BraviRex.Controls.Preview.ucPreview(this);
					}

					ucPreview1.Init(FS_total, list[this.childLV.SelectedIndices[0]], AllFiles);
				}
			}
		}
		/// <summary>
		/// Builds a row from list[index], filling cells by column Tag, so column order does not
		/// matter. A month entry stores the month number in Name and shows its current-culture
		/// name, for example "3" as March. A date equal to DateTime.MinValue shows "-". State
		/// images 0, 1 and 2 are the unchecked, checked and unknown images in checkList. Folders
		/// get icon 2 if deleted, 3 if they hold deleted files, and 1 otherwise; files are looked
		/// up by lower-cased extension, with 0 as fallback.
		/// </summary>
		public void childLV_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
		{
			FileInformation fileInform = null;
			if (list.Count > e.ItemIndex)
			{
				fileInform = list[e.ItemIndex];
			}
			if (fileInform != null)
			{
				e.Item = new ListViewItem();
				foreach (ColumnHeader col in childLV.Columns)
				{
					string tag = col.Tag.ToString();
					switch (tag)
					{
						case "clName":
							e.Item.Text = (fileInform.IsMonth) ? CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(Convert.ToInt32(fileInform.Name)) : fileInform.Name;
							break;
						case "clSize":
							if (fileInform.IsFile)
								e.Item.SubItems.Add(Utils.BytesToStr(fileInform.Size));
							else
								e.Item.SubItems.Add("");
							break;
						case "clCreated":
							e.Item.SubItems.Add((fileInform.DateCreated == DateTime.MinValue) ? "-" : fileInform.DateCreated.ToString());
							break;
						case "clAccess":
							e.Item.SubItems.Add((fileInform.LastAccess == DateTime.MinValue) ? "-" : fileInform.LastAccess.ToString());
							break;
						case "clWrite":
							e.Item.SubItems.Add((fileInform.DateWrite == DateTime.MinValue) ? "-" : fileInform.DateWrite.ToString());
							break;
						case "clFirstSector":
							e.Item.SubItems.Add(fileInform.FirstFileSector.ToString());
							break;
						default:
							e.Item.SubItems.Add("");
							break;
					}
				}
				CheckState cs = fileInform.chekstate;
				switch (cs)
				{
					case CheckState.Unchecked:
						e.Item.StateImageIndex = 0;
						break;
					case CheckState.Checked:
						e.Item.StateImageIndex = 1;
						break;
					case CheckState.Indeterminate:
						e.Item.StateImageIndex = 2;
						break;
					default:
						break;
				}
				if (!fileInform.IsFile)
				{
					if (fileInform.IsDeleted)
						e.Item.ImageIndex = 2;
					else
					{
						if (fileInform.IsIncludeDeleted)
							e.Item.ImageIndex = 3;
						else
							e.Item.ImageIndex = 1;
					}

				}
				else
				{
					if (ExtHelper.File_Descriptions.ContainsKey(fileInform.Extension.ToLower()))
						e.Item.ImageIndex = ExtHelper.File_Descriptions[fileInform.Extension.ToLower()].ImageIndex;
					else
						e.Item.ImageIndex = 0;

				}
			}
		}
		/// <summary>
		/// Ignores files. For a folder row, it expands the current tree node and selects the child
		/// whose text matches the entry's name, or its month name. Each match also updates
		/// childLV.Tag, so with several equal names the last match stays selected.
		/// </summary>
		private void childLV_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (this.childLV.SelectedIndices.Count <= 0) return;
			if (list[childLV.SelectedIndices[0]].IsFile) return;
			UInt64 idx = list[childLV.SelectedIndices[0]].FileReference;
			myNode mn = new myNode();
			mn.FileInform = TempFiles[idx];
			(childLV.Tag as _explorer.Tree.TreeNodeAdv).Expand();
			_explorer.Tree.Node nd = (_explorer.Tree.Node)(childLV.Tag as _explorer.Tree.TreeNodeAdv).Tag;
			for (int i = 0; i < nd.Nodes.Count; i++)
			{
				if (TempFiles[idx].IsMonth)
				{
					if (nd.Nodes[i].Text == CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(Convert.ToInt32(TempFiles[idx].Name)))
					{
						this.treeFolder.SelectedNode = this.treeFolder.FindNodeByTag(nd.Nodes[i]);
						childLV.Tag = this.treeFolder.SelectedNode;
					}
				}
				else
				{
					if (nd.Nodes[i].Text == TempFiles[idx].Name)
					{
						this.treeFolder.SelectedNode = this.treeFolder.FindNodeByTag(nd.Nodes[i]);
						childLV.Tag = this.treeFolder.SelectedNode;
					}
				}
			}

		}
		/// <summary>
		/// Check path for a list row. It updates CheckedList, applies the change across TempFiles,
		/// and gives itemText to Check_childLV to find the matching child of the folder node kept
		/// in childLV.Tag.
		/// </summary>
		public void CheckItem(UInt64 iID, CheckState cs, string itemText)
		{
			SetCheckedList(iID, cs);

			NodeCheckedHelper NodeCheckedHelper = new NodeCheckedHelper(TempFiles, iID, statistic);

			treeFolder.BeginUpdate();
			NodeCheckedHelper.CheckStateChange(CheckedList, visibleVariant);
			_explorer.Tree.Node nd = (_explorer.Tree.Node)(childLV.Tag as _explorer.Tree.TreeNodeAdv).Tag;
			NodeCheckedHelper.Check_childLV(nd, cs, itemText);
			treeFolder.EndUpdate();


			SetInformer();
		}
		/// <summary>
		/// Only a click on the state image changes a check: Unchecked becomes Checked, and Checked
		/// or Indeterminate becomes Unchecked. A right-click stores the row index, an int, in
		/// ItemMenu.Tag; the menu handlers use that type to tell list rows from tree nodes.
		/// </summary>
		private void childLV_MouseClick(object sender, MouseEventArgs e)
		{
			ListViewHitTestInfo info = childLV.HitTest(new Point(e.X, e.Y));
			if (info.Location == ListViewHitTestLocations.StateImage)
			{
				FileInformation fi = list[info.Item.Index];
				CheckState cs = fi.chekstate;
				if (cs == System.Windows.Forms.CheckState.Unchecked)
				{
					cs = System.Windows.Forms.CheckState.Checked;
				}
				else
				{
					if (cs == System.Windows.Forms.CheckState.Checked)
					{
						cs = System.Windows.Forms.CheckState.Unchecked;
					}
				}
				if (cs == CheckState.Indeterminate)
					cs = CheckState.Unchecked;

				fi.chekstate = cs;
				CheckItem(fi.FileReference, cs, info.Item.Text);
				childLV.RedrawItems(info.Item.Index, info.Item.Index, true);
			}
			if (e.Button == MouseButtons.Right)
				if (info.Item != null)
				{
					ItemMenu.Tag = info.Item.Index;
					ItemMenu.Show(Control.MousePosition);
				}
		}
		/// <summary>
		/// Space toggles the first selected row in the same way as the check image. The Up and Down
		/// keys refresh the properties and preview panels.
		/// </summary>
		private void childLV_KeyUp(object sender, KeyEventArgs e)
		{
			if (this.childLV.SelectedIndices.Count > 0)
			{
				if (e.KeyCode == Keys.Space)
				{
					FileInformation fi = list[childLV.SelectedIndices[0]];
					CheckState cs = fi.chekstate;
					if (cs == System.Windows.Forms.CheckState.Unchecked)
					{
						cs = System.Windows.Forms.CheckState.Checked;
					}
					else
					{
						if (cs == System.Windows.Forms.CheckState.Checked)
						{
							cs = System.Windows.Forms.CheckState.Unchecked;
						}
					}
					if (cs == CheckState.Indeterminate)
						cs = CheckState.Unchecked;
					fi.chekstate = cs;
					CheckItem(fi.FileReference, cs, childLV.Items[childLV.SelectedIndices[0]].Text);
					childLV.RedrawItems(childLV.SelectedIndices[0], childLV.SelectedIndices[0], true);
				}
			}
			if (this.childLV.SelectedIndices.Count > 0)
			{
				if ((e.KeyCode == Keys.Up) || (e.KeyCode == Keys.Down))
				{
					if (ShowProperty)
					{
						if (ucFileProperties1 == null)
						{
							ucFileProperties1 = new ucFileProperties(this);
						}
						if (!ucFileProperties1.IsInit)
						{
							ucFileProperties1 = new ucFileProperties(this);
						}
						ucFileProperties1.InitObject(list[this.childLV.SelectedIndices[0]], AllFiles);
					}
					if (ShowPreview)
					{
						if (ucPreview1 == null)
						{
							ucPreview1 = new BraviRex.Controls.Preview.ucPreview(this);
						}
						if (!ucPreview1.IsInit)
						{
							ucPreview1 = new BraviRex.Controls.Preview.ucPreview(this);
						}

						ucPreview1.Init(FS_total, list[this.childLV.SelectedIndices[0]], AllFiles);
					}
				}
			}


		}
		/// <summary>
		/// Makes the view buttons act like radio buttons: the sender is checked, and every other
		/// button on the strip is unchecked.
		/// </summary>
		private void ResetCheck(object sender)
		{
			foreach (object t in this.toolFilter.Items)
			{
				if (t.GetType() == typeof(ToolStripButton))
				{
					if (t != sender)
					{
						ToolStripButton tsb = t as ToolStripButton;
						tsb.CheckState = CheckState.Unchecked;
					}
					else
					{
						ToolStripButton tsb = t as ToolStripButton;
						tsb.CheckState = CheckState.Checked;
					}
				}
			}
		}
		/// <summary>
		/// Each view button sets visibleVariant before building, because the builders, tree
		/// expansion and the check helpers all read it.
		/// </summary>
		private void btnNormal_Click(object sender, EventArgs e)
		{
			this.visibleVariant = VisibleVariant.Normal;
			ResetCheck(sender);
			BuildNormalTree();
		}
		private void btnType_Click(object sender, EventArgs e)
		{
			this.visibleVariant = VisibleVariant.Type;
			ResetCheck(sender);
			BuildTypeTree();
		}
		private void btnCreated_Click(object sender, EventArgs e)
		{
			this.visibleVariant = VisibleVariant.Created;
			ResetCheck(sender);
			BuildDateTree(this.visibleVariant);
		}
		private void btnAccess_Click(object sender, EventArgs e)
		{
			this.visibleVariant = VisibleVariant.Accessed;
			ResetCheck(sender);
			BuildDateTree(this.visibleVariant);
		}
		private void btnWrite_Click(object sender, EventArgs e)
		{
			this.visibleVariant = VisibleVariant.Writed;
			ResetCheck(sender);
			BuildDateTree(this.visibleVariant);
		}
		private delegate void SetInformerD();
		/// <summary>
		/// Re-enters on the main form's thread if needed, then refreshes the status bar.
		/// </summary>
		private void SetInformer()
		{
			if (frmMain.myForm.InvokeRequired)
			{
				SetInformerD d = SetInformer;
				frmMain.myForm.Invoke(d);
			}
			else
			{
				_SetInformer();
			}
			Thread.Sleep(TimeSpan.FromTicks(1));

		}

        #region SetInformer
        /// <summary>
        /// Enables Recover when anything is checked or selected. It writes the marked, deleted and
        /// filtered-of-total counts with their sizes, and then raises ColectionCheckChange.
        /// </summary>
        public void _SetInformer()
        {

            frmMain.myForm.ucStatusBarcs.lblStatusBarStatistic.Visible = true;
            if (myToolbar != null)
            {
                if ((CheckedList.Count > 0) || (childLV.SelectedIndices.Count > 0) || (treeFolder.SelectedNodes.Count > 0))
                    myToolbar.tbRecover.Enabled = true;
                else
                    myToolbar.tbRecover.Enabled = false;
            }

            statistic.MarkedFiles = CheckedList.Count;
            frmMain.myForm.ucStatusBarcs.lblStatusBarStatistic.lblChecked.Text = string.Format(Constants.DriveExplorer_MarkedFiles, statistic.MarkedFiles, Utils.BytesToStr(statistic.MarkedFilesSize));
            frmMain.myForm.ucStatusBarcs.lblStatusBarStatistic.lblDeleted.Text = string.Format(Constants.DriveExplorer_DeletedFiles, statistic.DeletedFiles, Utils.BytesToStr(statistic.DeletedFilesSize));
            frmMain.myForm.ucStatusBarcs.lblStatusBarStatistic.lblTotal.Text = string.Format(Constants.DriveExplorer_InListFiles, statistic.FiltredFiles, Utils.BytesToStr(statistic.FiltredFilesSize), statistic.TotalFiles, Utils.BytesToStr(statistic.TotalFilesSize));

            if (ColectionCheckChange != null)
                ColectionCheckChange.Invoke(new object(), new EventArgs());
        }
		#endregion

		/// <summary>
		/// Rebuilds the tree for the current view and refreshes the status bar.
		/// </summary>
		public void RebuildTree()
		{
			switch (visibleVariant)
			{
				case VisibleVariant.Normal:
					BuildNormalTree();
					break;
				case VisibleVariant.Type:
					BuildTypeTree();
					break;
				case VisibleVariant.Created:
				case VisibleVariant.Accessed:
				case VisibleVariant.Writed:
					BuildDateTree(visibleVariant);
					break;
				default:
					break;
			}
			SetInformer();
		}
		#region FilterEvents
		/// <summary>
		/// Bulk checks act only on file entries in AllFiles, so files the filter hid are left
		/// alone. States are set on the entries and CheckedList first, and the rebuild then carries
		/// them into the tree nodes.
		/// </summary>
		public void CheckAll()
		{
			List<UInt64> keylist = new List<ulong>(AllFiles.Keys);
			for (int j = 0; j < keylist.Count; j++)
			{
				if (AllFiles[keylist[j]].IsFile)
				{
					AllFiles[keylist[j]].chekstate = CheckState.Checked;
					this.SetCheckedList(keylist[j], CheckState.Checked);
				}
			}

			this.RebuildTree();
		}
		public void UncheckAll()
		{
			List<UInt64> keylist = new List<ulong>(AllFiles.Keys);
			for (int j = 0; j < keylist.Count; j++)
			{
				if (AllFiles[keylist[j]].IsFile)
				{
					AllFiles[keylist[j]].chekstate = CheckState.Unchecked;
					this.SetCheckedList(keylist[j], CheckState.Unchecked);
				}
			}
			this.RebuildTree();
		}
		public void CheckDeleted()
		{
			List<UInt64> keylist = new List<ulong>(AllFiles.Keys);
			for (int j = 0; j < keylist.Count; j++)
			{
				if ((AllFiles[keylist[j]].IsFile) && (AllFiles[keylist[j]].IsDeleted))
				{
					AllFiles[keylist[j]].chekstate = CheckState.Checked;
					this.SetCheckedList(keylist[j], CheckState.Checked);
				}
			}
			this.RebuildTree();
		}
		public void UncheckDeleted()
		{
			List<UInt64> keylist = new List<ulong>(AllFiles.Keys);
			for (int j = 0; j < keylist.Count; j++)
			{
				if ((AllFiles[keylist[j]].IsFile) && (AllFiles[keylist[j]].IsDeleted))
				{
					AllFiles[keylist[j]].chekstate = CheckState.Unchecked;
					this.SetCheckedList(keylist[j], CheckState.Unchecked);
				}
			}
			this.RebuildTree();
		}
		/// <summary>
		/// Same as CheckDeleted, for files that are not deleted.
		/// </summary>
		public void CheckNormal()
		{
			List<UInt64> keylist = new List<ulong>(AllFiles.Keys);
			for (int j = 0; j < keylist.Count; j++)
			{
				if ((AllFiles[keylist[j]].IsFile) && (!AllFiles[keylist[j]].IsDeleted))
				{
					AllFiles[keylist[j]].chekstate = CheckState.Checked;
					this.SetCheckedList(keylist[j], CheckState.Checked);
				}
			}
			this.RebuildTree();
		}
		public void UncheckNormal()
		{
			List<UInt64> keylist = new List<ulong>(AllFiles.Keys);
			for (int j = 0; j < keylist.Count; j++)
			{
				if ((AllFiles[keylist[j]].IsFile) && (!AllFiles[keylist[j]].IsDeleted))
				{
					AllFiles[keylist[j]].chekstate = CheckState.Unchecked;
					this.SetCheckedList(keylist[j], CheckState.Unchecked);
				}
			}
			this.RebuildTree();
		}
		private void markAllToolStripMenuItem_Click(object sender, EventArgs e)
		{
			CheckAll();
		}
		private void unmarkAllToolStripMenuItem_Click(object sender, EventArgs e)
		{
			UncheckAll();
		}
		private void unmarkDeletedToolStripMenuItem_Click(object sender, EventArgs e)
		{
			UncheckDeleted();
		}
		private void markDeletedToolStripMenuItem_Click(object sender, EventArgs e)
		{
			CheckDeleted();
		}
		#endregion
		private void recoverMarkedToolStripMenuItem_Click(object sender, EventArgs e)
		{
			BraviRex.Recovery.frmRecovery rec = new BraviRex.Recovery.frmRecovery(this, 0);
			rec.ShowDialog(frmMain.myForm);
		}

		private void findToolStripMenuItem_Click(object sender, EventArgs e)
		{
			frmMain.myForm.tbFind_Click(sender, e);
		}

		/// <summary>
		/// A list row is marked through CheckItem, passing the month name for a month entry so it
		/// matches the tree node's text. A tree node, stored as the Node from TreeNodeAdv.Tag,
		/// follows the same path as a checkbox click.
		/// </summary>
		private void markToolStripMenuItem_Click(object sender, EventArgs e)
		{

			if (ItemMenu.Tag.GetType() == typeof(int)) //Menu on childLV
			{
				int idx = (int)ItemMenu.Tag;

				FileInformation fi = list[idx];
				CheckState cs = CheckState.Checked;
				fi.chekstate = cs;
				if (fi.IsMonth)
				{
					CheckItem(fi.FileReference, cs, CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(Convert.ToInt32(fi.Name)));
				}
				else
				{
					CheckItem(fi.FileReference, cs, fi.Name);
				}

				childLV.RedrawItems(idx, idx, true);

			}
			else //Menu on treeview
			{
				_explorer.Tree.Node nd = (_explorer.Tree.Node)ItemMenu.Tag;
				myNode mn = nd.Tag as myNode;
				mn.FileInform.chekstate = CheckState.Checked;
				nd.CheckState = CheckState.Checked;
				SetCheckedList(((myNode)nd.Tag).FileInform.FileReference, nd.CheckState);

				NodeCheckedHelper NodeCheckedHelper = new NodeCheckedHelper(TempFiles, ((myNode)nd.Tag).FileInform.FileReference, statistic);

				treeFolder.BeginUpdate();
				NodeCheckedHelper.CheckStateChange(CheckedList, visibleVariant);
				NodeCheckedHelper.NodeCheckStateChange(nd);
				treeFolder.EndUpdate();

				childLV.Refresh();
				SetInformer();
			}
		}

		/// <summary>
		/// Mirror of markToolStripMenuItem_Click, clearing the check instead.
		/// </summary>
		private void unmarkToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (ItemMenu.Tag.GetType() == typeof(int)) //Menu on childLV
			{
				int idx = (int)ItemMenu.Tag;

				FileInformation fi = list[idx];
				CheckState cs = CheckState.Unchecked;
				fi.chekstate = cs;
				if (fi.IsMonth)
				{
					CheckItem(fi.FileReference, cs, CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(Convert.ToInt32(fi.Name)));
				}
				else
				{
					CheckItem(fi.FileReference, cs, fi.Name);
				}

				childLV.RedrawItems(idx, idx, true);

			}
			else //Menu on treeview
			{
				_explorer.Tree.Node nd = (_explorer.Tree.Node)ItemMenu.Tag;
				myNode mn = nd.Tag as myNode;
				mn.FileInform.chekstate = CheckState.Unchecked;
				nd.CheckState = CheckState.Unchecked;
				SetCheckedList(((myNode)nd.Tag).FileInform.FileReference, nd.CheckState);

				NodeCheckedHelper NodeCheckedHelper = new NodeCheckedHelper(TempFiles, ((myNode)nd.Tag).FileInform.FileReference, statistic);

				treeFolder.BeginUpdate();
				NodeCheckedHelper.CheckStateChange(CheckedList, visibleVariant);
				NodeCheckedHelper.NodeCheckStateChange(nd);
				treeFolder.EndUpdate();

				childLV.Refresh();
				SetInformer();
			}
		}

		/// <summary>
		/// A right-click on a selected tree node stores that node's model Node in ItemMenu.Tag
		/// before opening the menu.
		/// </summary>
		private void treeFolder_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
				if (this.treeFolder.SelectedNode != null)
				{
					ItemMenu.Tag = this.treeFolder.SelectedNode.Tag;
					ItemMenu.Show(Control.MousePosition);
				}
		}

		/// <summary>
		/// With nothing selected and nothing checked, Recover is disabled. With nothing selected
		/// but something checked, its state is left as it was.
		/// </summary>
		public void IsRecoverEnable()
		{
			if ((childLV.SelectedIndices.Count > 0) || (treeFolder.SelectedNodes.Count > 0))
				myToolbar.tbRecover.Enabled = true;
			else
			{
				if ((CheckedList.Count == 0) && (treeFolder.SelectedNodes.Count == 0))
					myToolbar.tbRecover.Enabled = false;
			}
		}
		/// <summary>
		/// Try Open is enabled only for a selected row that is a file.
		/// </summary>
		public void IsTryOpenEnable()
		{
			if (childLV.SelectedIndices.Count > 0)
			{
				if (list[childLV.SelectedIndices[0]].IsFile)
					myToolbar.tbTryOpen.Enabled = true;
				else
					myToolbar.tbTryOpen.Enabled = false;
			}
			else
				myToolbar.tbTryOpen.Enabled = false;

		}
		private void childLV_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			IsTryOpenEnable();
			IsRecoverEnable();
		}
		/// <summary>
		/// Adds "..." to Try Open when confirmation is on, and copies the toolbar's Recover and Try
		/// Open states. Reset Size and New Size are enabled only for files found by the full scan,
		/// with the entry in their Tag for the click handlers. Open in Explorer is disabled for
		/// deleted entries, and when DriveInfo for the drive name is not ready or throws.
		/// </summary>
		private void ItemMenu_Opening(object sender, CancelEventArgs e)
		{
			this.miTryOpen.Text = Constants.DriveExplorer_miTryOpen2 + ((Settings.settings.ConfirmTryOpen) ? "..." : "");
			this.miFindFile.Enabled = true;
			this.miFindAndCheck.Enabled = true;
			this.miFindAndUncheck.Enabled = true;
			this.recoverToolStripMenuItem.Enabled = myToolbar.tbRecover.Enabled;
			this.miTryOpen.Enabled = myToolbar.tbTryOpen.Enabled;

			FileInformation file = GetSelectedFI();

			if (file == null)
			{
				this.miHexView.Enabled = false;
				this.miOpenInExplorer.Enabled = false;
				this.miProperty.Enabled = false;
				this.miPreview.Enabled = false;
				return;
			}
			if (file.InFullScan && file.IsFile)
			{
				this.miResetSize.Enabled = true;
				this.miResetSize.Tag = file;
				this.miNewSize.Enabled = true;
				this.miNewSize.Tag = file;
			}
			else
			{
				this.miResetSize.Enabled = false;
				this.miResetSize.Tag = null;
				this.miNewSize.Enabled = false;
				this.miNewSize.Tag = null;
			}
			this.miHexView.Enabled = file.IsFile;
			this.miOpenInExplorer.Enabled = true;
			this.miProperty.Enabled = true;
			this.miPreview.Enabled = true;
			if (file.IsDeleted)
			{
				this.miOpenInExplorer.Enabled = false;
				return;
			}
			try
			{
				if (!new DriveInfo(fsi.Name).IsReady)
				{
					this.miOpenInExplorer.Enabled = false;
				}
			}
			catch
			{
				this.miOpenInExplorer.Enabled = false;
			}
		}
		public void recoverToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Recovery.frmRecovery rec = new Recovery.frmRecovery(this, 0);
			rec.ShowDialog(frmMain.myForm);
		}
		private void treeFolder_Leave(object sender, EventArgs e)
		{
			this.treeFolder.Refresh();
		}
		private void childLV_VirtualItemsSelectionRangeChanged(object sender, ListViewVirtualItemsSelectionRangeChangedEventArgs e)
		{
			IsTryOpenEnable();
			IsRecoverEnable();
		}
		private void ucFilePrevHexMeta_VisibleChanged(object sender, EventArgs e)
		{
			this.splitter2.Visible = ucFilePrevHexMeta.Visible;
		}

		private void miProperty_Click(object sender, EventArgs e)
		{
			frmMain.myForm.propertyesToolStripMenuItem_Click(sender, e);
		}

		private void miOpenInExplorer_Click(object sender, EventArgs e)
		{
			frmMain.myForm.toolStripMenuItem8_Click(sender, e);
		}

		private void miTryOpen_Click(object sender, EventArgs e)
		{
			frmMain.myForm.tbTryOpen_Click(sender, e);
		}

		private void miFindAndCheck_Click(object sender, EventArgs e)
		{
			frmMain.myForm.findAndCheckToolStripMenuItem_Click(sender, e);
		}

		private void miFindAndUncheck_Click(object sender, EventArgs e)
		{
			frmMain.myForm.findAndUnchekToolStripMenuItem_Click(sender, e);
		}

		private void miHexView_Click(object sender, EventArgs e)
		{
			frmMain.myForm.miHexViewerFile_Click(sender, e);
		}
		/// <summary>
		/// Sets the size of the shared entry to zero, then refreshes the list and any find results.
		/// </summary>
		public void miResetSize_Click(object sender, EventArgs e)
		{
			if (((ToolStripMenuItem)sender).Tag == null) return;
			FileInformation fi = ((ToolStripMenuItem)sender).Tag as FileInformation;
			fi.Size = 0;
			SendToAllFileListRefreshCommand();
		}
		/// <summary>
		/// Repaints the list and asks find-result views to refresh, since they can show the same
		/// entries.
		/// </summary>
		public void SendToAllFileListRefreshCommand()
		{
			childLV.Refresh();
			if (FindResultRefresh != null)
				FindResultRefresh(new object(), null);
		}
		/// <summary>
		/// Lets the user edit the entry's size in a modal dialog, then refreshes the list and the
		/// find results.
		/// </summary>
		public void miNewSize_Click(object sender, EventArgs e)
		{
			if (((ToolStripMenuItem)sender).Tag == null) return;
			FileInformation fi = ((ToolStripMenuItem)sender).Tag as FileInformation;
			frmSetNewSize fss = new frmSetNewSize(fi, false);
			fss.ShowDialog(frmMain.myForm);
			childLV.Refresh();
			if (FindResultRefresh != null)
				FindResultRefresh(sender, e);
		}

		#region Component Designer generated code

		private IContainer components = null;
		public FlickerFreeListView childLV;
		private ColumnHeader clName;
		private ColumnHeader clSize;
		private _explorer.Tree.TreeColumn treeColumn1;
		public NodeCheckBox nodeCheckBox1;
		public NodeIcon nodeIcon1;
		public NodeTextBox nodeTextBox1;
		private NodeCheckBox nodeCheckBox2;
		private NodeIcon nodeIcon2;
		private NodeTextBox nodeTextBox2;
		private NodeCheckBox nodeCheckBox3;
		private NodeIcon nodeIcon3;
		private NodeTextBox nodeTextBox3;
		private NodeCheckBox nodeCheckBox4;
		private NodeIcon nodeIcon4;
		private NodeTextBox nodeTextBox4;
		private NodeCheckBox nodeCheckBox6;
		private NodeIcon nodeIcon6;
		private NodeTextBox nodeTextBox6;
		private ColumnHeader clCreated;
		public NodeCheckBox nodeCheckBox5;
		public NodeIcon nodeIcon5;
		public NodeTextBox nodeTextBox5;
		private ImageList TabimageList;
		private Panel panel1;
		private ToolStrip toolFilter;
		private ToolStripButton btnNormal;
		private ToolStripButton btnType;
		private ToolStripButton btnCreated;
		private ToolStripButton btnAccess;
		private ToolStripButton btnWrite;
		public _explorer.Tree.TreeViewAdv treeFolder;
		private ToolStripMenuItem recoverToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem1;
		private ToolStripMenuItem miFindFile;
		private Panel panel2;
		private Splitter splitter2;
		private Splitter splitter3;
		private ColumnHeader clAccess;
		private ColumnHeader clWrite;
		public ImageList checkList;
		public ContextMenuStrip ItemMenu;
		public HexControl.ucHexBox ucHexBox2;
		private ColumnHeader clFirstSector;
		private ExpandingIcon expandingIcon;
		private ToolStripMenuItem miPreview;
		private ToolStripMenuItem miTryOpen;
		public ucFilePrevHexMeta ucFilePrevHexMeta;
		private Panel panelContainerForFileList;
		private ToolStripMenuItem miOpenInExplorer;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem miHexView;
		private ToolStripMenuItem miFindAndCheck;
		private ToolStripMenuItem miFindAndUncheck;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem miResetSize;
		private ToolStripMenuItem miNewSize;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripMenuItem miProperty;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Only nodeCheckBox6, nodeIcon6, nodeTextBox6 and expandingIcon are added to treeFolder,
		/// and nodeCheckBox6 is the one Init subscribes to. Docked controls lay out in reverse
		/// order of addition, so in panel2 the filter strip takes the left edge first, then the
		/// tree, then the splitter, and panel1 fills the rest; reordering those Add calls changes
		/// the layout.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucDriveExplorer));
			this.checkList = new System.Windows.Forms.ImageList(this.components);
			this.childLV = new FlickerFreeListView();
			this.clName = new System.Windows.Forms.ColumnHeader();
			this.clSize = new System.Windows.Forms.ColumnHeader();
			this.clCreated = new System.Windows.Forms.ColumnHeader();
			this.clAccess = new System.Windows.Forms.ColumnHeader();
			this.clWrite = new System.Windows.Forms.ColumnHeader();
			this.clFirstSector = new System.Windows.Forms.ColumnHeader();
			this.treeFolder = new _explorer.Tree.TreeViewAdv();
			this.treeColumn1 = new _explorer.Tree.TreeColumn();
			this.nodeCheckBox6 = new _explorer.Tree.NodeControls.NodeCheckBox();
			this.nodeIcon6 = new _explorer.Tree.NodeControls.NodeIcon();
			this.nodeTextBox6 = new _explorer.Tree.NodeControls.NodeTextBox();
			this.expandingIcon = new _explorer.Tree.NodeControls.ExpandingIcon();
			this.nodeCheckBox1 = new _explorer.Tree.NodeControls.NodeCheckBox();
			this.nodeIcon1 = new _explorer.Tree.NodeControls.NodeIcon();
			this.nodeTextBox1 = new _explorer.Tree.NodeControls.NodeTextBox();
			this.nodeCheckBox2 = new _explorer.Tree.NodeControls.NodeCheckBox();
			this.nodeIcon2 = new _explorer.Tree.NodeControls.NodeIcon();
			this.nodeTextBox2 = new _explorer.Tree.NodeControls.NodeTextBox();
			this.nodeCheckBox3 = new _explorer.Tree.NodeControls.NodeCheckBox();
			this.nodeIcon3 = new _explorer.Tree.NodeControls.NodeIcon();
			this.nodeTextBox3 = new _explorer.Tree.NodeControls.NodeTextBox();
			this.nodeCheckBox4 = new _explorer.Tree.NodeControls.NodeCheckBox();
			this.nodeIcon4 = new _explorer.Tree.NodeControls.NodeIcon();
			this.nodeTextBox4 = new _explorer.Tree.NodeControls.NodeTextBox();
			this.nodeCheckBox5 = new _explorer.Tree.NodeControls.NodeCheckBox();
			this.nodeIcon5 = new _explorer.Tree.NodeControls.NodeIcon();
			this.nodeTextBox5 = new _explorer.Tree.NodeControls.NodeTextBox();
			this.TabimageList = new System.Windows.Forms.ImageList(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			this.panelContainerForFileList = new System.Windows.Forms.Panel();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.ucFilePrevHexMeta = new BraviRex.Controls.DriveExplorer.ucFilePrevHexMeta();
			this.toolFilter = new System.Windows.Forms.ToolStrip();
			this.btnNormal = new System.Windows.Forms.ToolStripButton();
			this.btnType = new System.Windows.Forms.ToolStripButton();
			this.btnCreated = new System.Windows.Forms.ToolStripButton();
			this.btnAccess = new System.Windows.Forms.ToolStripButton();
			this.btnWrite = new System.Windows.Forms.ToolStripButton();
			this.ItemMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.recoverToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.miPreview = new System.Windows.Forms.ToolStripMenuItem();
			this.miTryOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.miOpenInExplorer = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.miHexView = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.miFindFile = new System.Windows.Forms.ToolStripMenuItem();
			this.miFindAndCheck = new System.Windows.Forms.ToolStripMenuItem();
			this.miFindAndUncheck = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.miResetSize = new System.Windows.Forms.ToolStripMenuItem();
			this.miNewSize = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.miProperty = new System.Windows.Forms.ToolStripMenuItem();
			this.panel2 = new System.Windows.Forms.Panel();
			this.splitter3 = new System.Windows.Forms.Splitter();
			this.panel1.SuspendLayout();
			this.panelContainerForFileList.SuspendLayout();
			this.toolFilter.SuspendLayout();
			this.ItemMenu.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// checkList
			// 
			this.checkList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("checkList.ImageStream")));
			this.checkList.TransparentColor = System.Drawing.Color.Transparent;
			this.checkList.Images.SetKeyName(0, "uncheck.png");
			this.checkList.Images.SetKeyName(1, "check.png");
			this.checkList.Images.SetKeyName(2, "unknown.png");
			// 
			// childLV
			// 
			this.childLV.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.childLV.CheckBoxes = true;
			this.childLV.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.clName,
			this.clSize,
			this.clCreated,
			this.clAccess,
			this.clWrite,
			this.clFirstSector});
			this.childLV.Dock = System.Windows.Forms.DockStyle.Fill;
			this.childLV.FullRowSelect = true;
			this.childLV.GridLines = true;
			this.childLV.HideSelection = false;
			this.childLV.Location = new System.Drawing.Point(3, 0);
			this.childLV.MultiSelect = false;
			this.childLV.Name = "childLV";
			this.childLV.OwnerDraw = true;
			this.childLV.ShowGroups = false;
			this.childLV.ShowItemToolTips = true;
			this.childLV.Size = new System.Drawing.Size(491, 259);
			this.childLV.StateImageList = this.checkList;
			this.childLV.TabIndex = 2;
			this.childLV.UseCompatibleStateImageBehavior = false;
			this.childLV.View = System.Windows.Forms.View.Details;
			this.childLV.VirtualMode = true;
			this.childLV.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.childLV_ColumnClick);
			this.childLV.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.childLV_DrawColumnHeader);
			this.childLV.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.childLV_DrawSubItem);
			this.childLV.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.childLV_ItemSelectionChanged);
			this.childLV.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.childLV_RetrieveVirtualItem);
			this.childLV.SelectedIndexChanged += new System.EventHandler(this.childLV_SelectedIndexChanged);
			this.childLV.VirtualItemsSelectionRangeChanged += new System.Windows.Forms.ListViewVirtualItemsSelectionRangeChangedEventHandler(this.childLV_VirtualItemsSelectionRangeChanged);
			this.childLV.KeyUp += new System.Windows.Forms.KeyEventHandler(this.childLV_KeyUp);
			this.childLV.MouseClick += new System.Windows.Forms.MouseEventHandler(this.childLV_MouseClick);
			this.childLV.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.childLV_MouseDoubleClick);
			// 
			// clName
			// 
			this.clName.Tag = "clName";
			this.clName.Text = "Name";
			this.clName.Width = 200;
			// 
			// clSize
			// 
			this.clSize.Tag = "clSize";
			this.clSize.Text = "Size";
			this.clSize.Width = 80;
			// 
			// clCreated
			// 
			this.clCreated.Tag = "clCreated";
			this.clCreated.Text = "Created";
			this.clCreated.Width = 120;
			// 
			// clAccess
			// 
			this.clAccess.Tag = "clAccess";
			this.clAccess.Text = "Accessed";
			this.clAccess.Width = 120;
			// 
			// clWrite
			// 
			this.clWrite.Tag = "clWrite";
			this.clWrite.Text = "Modified";
			this.clWrite.Width = 120;
			// 
			// clFirstSector
			// 
			this.clFirstSector.Tag = "clFirstSector";
			this.clFirstSector.Text = "FirstSector";
			// 
			// treeFolder
			// 
			this.treeFolder.AsyncExpanding = true;
			this.treeFolder.BackColor = System.Drawing.SystemColors.Window;
			this.treeFolder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.treeFolder.Columns.Add(this.treeColumn1);
			this.treeFolder.DefaultToolTipProvider = null;
			this.treeFolder.Dock = System.Windows.Forms.DockStyle.Left;
			this.treeFolder.DragDropMarkColor = System.Drawing.Color.Black;
			this.treeFolder.FullRowSelect = true;
			this.treeFolder.GridLineStyle = _explorer.Tree.GridLineStyle.HorizontalAndVertical;
			this.treeFolder.LineColor = System.Drawing.SystemColors.ControlDark;
			this.treeFolder.Location = new System.Drawing.Point(24, 0);
			this.treeFolder.Model = null;
			this.treeFolder.Name = "treeFolder";
			this.treeFolder.NodeControls.Add(this.nodeCheckBox6);
			this.treeFolder.NodeControls.Add(this.nodeIcon6);
			this.treeFolder.NodeControls.Add(this.nodeTextBox6);
			this.treeFolder.NodeControls.Add(this.expandingIcon);
			this.treeFolder.RowHeight = 17;
			this.treeFolder.SelectedNode = null;
			this.treeFolder.Size = new System.Drawing.Size(278, 459);
			this.treeFolder.TabIndex = 6;
			this.treeFolder.Text = "treeViewAdv1";
			this.treeFolder.SelectionChanged += new System.EventHandler(this.treeFolder_SelectionChanged);
			this.treeFolder.Expanding += new System.EventHandler<_explorer.Tree.TreeViewAdvEventArgs>(this.treeFolder_Expanding);
			this.treeFolder.Click += new System.EventHandler(this.treeFolder_Click);
			this.treeFolder.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeFolder_KeyUp);
			this.treeFolder.Leave += new System.EventHandler(this.treeFolder_Leave);
			this.treeFolder.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeFolder_MouseClick);
			// 
			// treeColumn1
			// 
			this.treeColumn1.Header = "";
			this.treeColumn1.Sortable = true;
			this.treeColumn1.SortOrder = System.Windows.Forms.SortOrder.None;
			this.treeColumn1.TooltipText = null;
			// 
			// nodeCheckBox6
			// 
			this.nodeCheckBox6.DataPropertyName = "CheckState";
			this.nodeCheckBox6.EditEnabled = true;
			this.nodeCheckBox6.LeftMargin = 0;
			this.nodeCheckBox6.ParentColumn = this.treeColumn1;
			this.nodeCheckBox6.ThreeState = true;
			// 
			// nodeIcon6
			// 
			this.nodeIcon6.DataPropertyName = "Image";
			this.nodeIcon6.LeftMargin = 1;
			this.nodeIcon6.ParentColumn = this.treeColumn1;
			this.nodeIcon6.ScaleMode = _explorer.Tree.ImageScaleMode.Clip;
			// 
			// nodeTextBox6
			// 
			this.nodeTextBox6.DataPropertyName = "Text";
			this.nodeTextBox6.IncrementalSearchEnabled = true;
			this.nodeTextBox6.LeftMargin = 3;
			this.nodeTextBox6.ParentColumn = this.treeColumn1;
			this.nodeTextBox6.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
			// 
			// expandingIcon
			// 
			this.expandingIcon.LeftMargin = 0;
			this.expandingIcon.ParentColumn = this.treeColumn1;
			// 
			// nodeCheckBox1
			// 
			this.nodeCheckBox1.DataPropertyName = "CheckState";
			this.nodeCheckBox1.EditEnabled = true;
			this.nodeCheckBox1.LeftMargin = 0;
			this.nodeCheckBox1.ParentColumn = this.treeColumn1;
			this.nodeCheckBox1.ThreeState = true;
			// 
			// nodeIcon1
			// 
			this.nodeIcon1.DataPropertyName = "Image";
			this.nodeIcon1.LeftMargin = 1;
			this.nodeIcon1.ParentColumn = this.treeColumn1;
			this.nodeIcon1.ScaleMode = _explorer.Tree.ImageScaleMode.Clip;
			// 
			// nodeTextBox1
			// 
			this.nodeTextBox1.DataPropertyName = "Text";
			this.nodeTextBox1.IncrementalSearchEnabled = true;
			this.nodeTextBox1.LeftMargin = 3;
			this.nodeTextBox1.ParentColumn = this.treeColumn1;
			// 
			// nodeCheckBox2
			// 
			this.nodeCheckBox2.DataPropertyName = "CheckState";
			this.nodeCheckBox2.EditEnabled = true;
			this.nodeCheckBox2.LeftMargin = 0;
			this.nodeCheckBox2.ParentColumn = this.treeColumn1;
			this.nodeCheckBox2.ThreeState = true;
			// 
			// nodeIcon2
			// 
			this.nodeIcon2.DataPropertyName = "Image";
			this.nodeIcon2.LeftMargin = 1;
			this.nodeIcon2.ParentColumn = this.treeColumn1;
			this.nodeIcon2.ScaleMode = _explorer.Tree.ImageScaleMode.Clip;
			// 
			// nodeTextBox2
			// 
			this.nodeTextBox2.DataPropertyName = "Text";
			this.nodeTextBox2.IncrementalSearchEnabled = true;
			this.nodeTextBox2.LeftMargin = 3;
			this.nodeTextBox2.ParentColumn = this.treeColumn1;
			// 
			// nodeCheckBox3
			// 
			this.nodeCheckBox3.DataPropertyName = "CheckState";
			this.nodeCheckBox3.EditEnabled = true;
			this.nodeCheckBox3.LeftMargin = 0;
			this.nodeCheckBox3.ParentColumn = this.treeColumn1;
			this.nodeCheckBox3.ThreeState = true;
			// 
			// nodeIcon3
			// 
			this.nodeIcon3.DataPropertyName = "Image";
			this.nodeIcon3.LeftMargin = 1;
			this.nodeIcon3.ParentColumn = this.treeColumn1;
			this.nodeIcon3.ScaleMode = _explorer.Tree.ImageScaleMode.Clip;
			// 
			// nodeTextBox3
			// 
			this.nodeTextBox3.DataPropertyName = "Text";
			this.nodeTextBox3.IncrementalSearchEnabled = true;
			this.nodeTextBox3.LeftMargin = 3;
			this.nodeTextBox3.ParentColumn = this.treeColumn1;
			// 
			// nodeCheckBox4
			// 
			this.nodeCheckBox4.DataPropertyName = "CheckState";
			this.nodeCheckBox4.EditEnabled = true;
			this.nodeCheckBox4.LeftMargin = 0;
			this.nodeCheckBox4.ParentColumn = this.treeColumn1;
			this.nodeCheckBox4.ThreeState = true;
			// 
			// nodeIcon4
			// 
			this.nodeIcon4.DataPropertyName = "Image";
			this.nodeIcon4.LeftMargin = 1;
			this.nodeIcon4.ParentColumn = this.treeColumn1;
			this.nodeIcon4.ScaleMode = _explorer.Tree.ImageScaleMode.Clip;
			// 
			// nodeTextBox4
			// 
			this.nodeTextBox4.DataPropertyName = "Text";
			this.nodeTextBox4.IncrementalSearchEnabled = true;
			this.nodeTextBox4.LeftMargin = 3;
			this.nodeTextBox4.ParentColumn = this.treeColumn1;
			// 
			// nodeCheckBox5
			// 
			this.nodeCheckBox5.DataPropertyName = "CheckState";
			this.nodeCheckBox5.EditEnabled = true;
			this.nodeCheckBox5.LeftMargin = 0;
			this.nodeCheckBox5.ParentColumn = this.treeColumn1;
			this.nodeCheckBox5.ThreeState = true;
			// 
			// nodeIcon5
			// 
			this.nodeIcon5.DataPropertyName = "Image";
			this.nodeIcon5.LeftMargin = 1;
			this.nodeIcon5.ParentColumn = null;
			this.nodeIcon5.ScaleMode = _explorer.Tree.ImageScaleMode.Clip;
			// 
			// nodeTextBox5
			// 
			this.nodeTextBox5.DataPropertyName = "Text";
			this.nodeTextBox5.IncrementalSearchEnabled = true;
			this.nodeTextBox5.LeftMargin = 3;
			this.nodeTextBox5.ParentColumn = null;
			// 
			// TabimageList
			// 
			this.TabimageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("TabimageList.ImageStream")));
			this.TabimageList.TransparentColor = System.Drawing.Color.Transparent;
			this.TabimageList.Images.SetKeyName(0, "gear_view.png");
			this.TabimageList.Images.SetKeyName(1, "box_view.png");
			this.TabimageList.Images.SetKeyName(2, "table.png");
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.panelContainerForFileList);
			this.panel1.Controls.Add(this.splitter2);
			this.panel1.Controls.Add(this.ucFilePrevHexMeta);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(306, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(494, 459);
			this.panel1.TabIndex = 4;
			// 
			// panelContainerForFileList
			// 
			this.panelContainerForFileList.Controls.Add(this.childLV);
			this.panelContainerForFileList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelContainerForFileList.Location = new System.Drawing.Point(0, 0);
			this.panelContainerForFileList.Name = "panelContainerForFileList";
			this.panelContainerForFileList.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.panelContainerForFileList.Size = new System.Drawing.Size(494, 259);
			this.panelContainerForFileList.TabIndex = 8;
			// 
			// splitter2
			// 
			this.splitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter2.Location = new System.Drawing.Point(0, 259);
			this.splitter2.MinSize = 32;
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size(494, 4);
			this.splitter2.TabIndex = 4;
			this.splitter2.TabStop = false;
			this.splitter2.Visible = false;
			// 
			// ucFilePrevHexMeta
			// 
			this.ucFilePrevHexMeta.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.ucFilePrevHexMeta.Location = new System.Drawing.Point(0, 263);
			this.ucFilePrevHexMeta.Margin = new System.Windows.Forms.Padding(0);
			this.ucFilePrevHexMeta.Name = "ucFilePrevHexMeta";
			this.ucFilePrevHexMeta.Size = new System.Drawing.Size(494, 196);
			this.ucFilePrevHexMeta.TabIndex = 7;
			this.ucFilePrevHexMeta.Visible = false;
			this.ucFilePrevHexMeta.VisibleChanged += new System.EventHandler(this.ucFilePrevHexMeta_VisibleChanged);
			// 
			// toolFilter
			// 
			this.toolFilter.AutoSize = false;
			this.toolFilter.Dock = System.Windows.Forms.DockStyle.Left;
			this.toolFilter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnNormal,
			this.btnType,
			this.btnCreated,
			this.btnAccess,
			this.btnWrite});
			this.toolFilter.Location = new System.Drawing.Point(0, 0);
			this.toolFilter.MaximumSize = new System.Drawing.Size(24, 0);
			this.toolFilter.Name = "toolFilter";
			this.toolFilter.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.toolFilter.Size = new System.Drawing.Size(24, 459);
			this.toolFilter.TabIndex = 5;
			this.toolFilter.Text = "toolStrip1";
			this.toolFilter.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical270;
			// 
			// btnNormal
			// 
			this.btnNormal.Checked = true;
			this.btnNormal.CheckState = System.Windows.Forms.CheckState.Checked;
			this.btnNormal.Font = new System.Drawing.Font("Arial", 8.25F);
			this.btnNormal.Image = global::BraviRex.Properties.Resources.folder_closed;
			this.btnNormal.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnNormal.Name = "btnNormal";
			this.btnNormal.Size = new System.Drawing.Size(22, 69);
			this.btnNormal.Text = "Standart";
			this.btnNormal.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
			this.btnNormal.Click += new System.EventHandler(this.btnNormal_Click);
			// 
			// btnType
			// 
			this.btnType.Font = new System.Drawing.Font("Arial", 8.25F);
			this.btnType.Image = global::BraviRex.Properties.Resources.data_unknown;
			this.btnType.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnType.Name = "btnType";
			this.btnType.Size = new System.Drawing.Size(22, 51);
			this.btnType.Text = "Type";
			this.btnType.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
			this.btnType.Click += new System.EventHandler(this.btnType_Click);
			// 
			// btnCreated
			// 
			this.btnCreated.Font = new System.Drawing.Font("Arial", 8.25F);
			this.btnCreated.Image = global::BraviRex.Properties.Resources.data_new;
			this.btnCreated.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnCreated.Name = "btnCreated";
			this.btnCreated.Size = new System.Drawing.Size(22, 66);
			this.btnCreated.Text = "Created";
			this.btnCreated.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
			this.btnCreated.Click += new System.EventHandler(this.btnCreated_Click);
			// 
			// btnAccess
			// 
			this.btnAccess.Font = new System.Drawing.Font("Arial", 8.25F);
			this.btnAccess.Image = global::BraviRex.Properties.Resources.data_find;
			this.btnAccess.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnAccess.Name = "btnAccess";
			this.btnAccess.Size = new System.Drawing.Size(22, 72);
			this.btnAccess.Text = "Accessed";
			this.btnAccess.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
			this.btnAccess.Click += new System.EventHandler(this.btnAccess_Click);
			// 
			// btnWrite
			// 
			this.btnWrite.Font = new System.Drawing.Font("Arial", 8.25F);
			this.btnWrite.Image = global::BraviRex.Properties.Resources.data_edit;
			this.btnWrite.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnWrite.Name = "btnWrite";
			this.btnWrite.Size = new System.Drawing.Size(22, 67);
			this.btnWrite.Text = "Modified";
			this.btnWrite.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
			this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
			// 
			// ItemMenu
			// 
			this.ItemMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.recoverToolStripMenuItem,
			this.miPreview,
			this.miTryOpen,
			this.miOpenInExplorer,
			this.toolStripSeparator1,
			this.miHexView,
			this.toolStripMenuItem1,
			this.miFindFile,
			this.miFindAndCheck,
			this.miFindAndUncheck,
			this.toolStripSeparator2,
			this.miResetSize,
			this.miNewSize,
			this.toolStripSeparator3,
			this.miProperty});
			this.ItemMenu.Name = "ItemMenu";
			this.ItemMenu.Size = new System.Drawing.Size(173, 270);
			this.ItemMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ItemMenu_Opening);
			// 
			// recoverToolStripMenuItem
			// 
			this.recoverToolStripMenuItem.Image = global::BraviRex.Properties.Resources.first_aid1;
			this.recoverToolStripMenuItem.Name = "recoverToolStripMenuItem";
			this.recoverToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
			this.recoverToolStripMenuItem.Text = "Recover...";
			this.recoverToolStripMenuItem.Click += new System.EventHandler(this.recoverToolStripMenuItem_Click);
			// 
			// miPreview
			// 
			this.miPreview.Name = "miPreview";
			this.miPreview.Size = new System.Drawing.Size(172, 22);
			this.miPreview.Text = "Preview";
			this.miPreview.Visible = false;
			// 
			// miTryOpen
			// 
			this.miTryOpen.Name = "miTryOpen";
			this.miTryOpen.Size = new System.Drawing.Size(172, 22);
			this.miTryOpen.Text = "Try to  Open...";
			this.miTryOpen.Click += new System.EventHandler(this.miTryOpen_Click);
			// 
			// miOpenInExplorer
			// 
			this.miOpenInExplorer.Name = "miOpenInExplorer";
			this.miOpenInExplorer.Size = new System.Drawing.Size(172, 22);
			this.miOpenInExplorer.Text = "Open in Explorer";
			this.miOpenInExplorer.Click += new System.EventHandler(this.miOpenInExplorer_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(169, 6);
			// 
			// miHexView
			// 
			this.miHexView.Name = "miHexView";
			this.miHexView.Size = new System.Drawing.Size(172, 22);
			this.miHexView.Text = "HexViewer";
			this.miHexView.Click += new System.EventHandler(this.miHexView_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(169, 6);
			// 
			// miFindFile
			// 
			this.miFindFile.Image = global::BraviRex.Properties.Resources.find1;
			this.miFindFile.Name = "miFindFile";
			this.miFindFile.Size = new System.Drawing.Size(172, 22);
			this.miFindFile.Text = "Find File...";
			this.miFindFile.Click += new System.EventHandler(this.findToolStripMenuItem_Click);
			// 
			// miFindAndCheck
			// 
			this.miFindAndCheck.Name = "miFindAndCheck";
			this.miFindAndCheck.Size = new System.Drawing.Size(172, 22);
			this.miFindAndCheck.Text = "Find and Check...";
			this.miFindAndCheck.Click += new System.EventHandler(this.miFindAndCheck_Click);
			// 
			// miFindAndUncheck
			// 
			this.miFindAndUncheck.Name = "miFindAndUncheck";
			this.miFindAndUncheck.Size = new System.Drawing.Size(172, 22);
			this.miFindAndUncheck.Text = "Find and Unchek...";
			this.miFindAndUncheck.Click += new System.EventHandler(this.miFindAndUncheck_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(169, 6);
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
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(169, 6);
			// 
			// miProperty
			// 
			this.miProperty.Name = "miProperty";
			this.miProperty.Size = new System.Drawing.Size(172, 22);
			this.miProperty.Text = "Properties";
			this.miProperty.Click += new System.EventHandler(this.miProperty_Click);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.panel1);
			this.panel2.Controls.Add(this.splitter3);
			this.panel2.Controls.Add(this.treeFolder);
			this.panel2.Controls.Add(this.toolFilter);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(800, 459);
			this.panel2.TabIndex = 7;
			// 
			// splitter3
			// 
			this.splitter3.Location = new System.Drawing.Point(302, 0);
			this.splitter3.Name = "splitter3";
			this.splitter3.Size = new System.Drawing.Size(4, 459);
			this.splitter3.TabIndex = 8;
			this.splitter3.TabStop = false;
			// 
			// ucDriveExplorer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel2);
			this.Name = "ucDriveExplorer";
			this.Size = new System.Drawing.Size(800, 459);
			this.panel1.ResumeLayout(false);
			this.panelContainerForFileList.ResumeLayout(false);
			this.toolFilter.ResumeLayout(false);
			this.toolFilter.PerformLayout();
			this.ItemMenu.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
