/*
 * Shows a full-disk signature scan as a grid of 11-pixel cells, each standing for SectorInBlock
 * sectors, and adds the files found to the drive explorer's tree when the scan ends. Init starts
 * the scan on a low-priority thread and a 500 ms UI timer that polls the file system's counters,
 * updates the status bar and asks CreateMap for a new picture. CreateMap renders the visible cells
 * into a bitmap on a BackgroundWorker, swaps it into tmap for panelMap_Paint to draw, and folds
 * requests made during a render into one more render. Completion, raised by the file system or by
 * the worker's failure path, runs on the UI thread, stops the timer and fills FullElements.
 * Disposing the bottom tab aborts the worker and disposes the timer and the control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using BraviRex;
using RenveTec;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Threading;
using BraviRex.Signatures;
using FileRescueLib;

namespace BraviRex.Controls.FullScan
{
  public partial class ucFullScan : UserControl
  {
    private FileSystem fs;
    private ucDriveExplorer drvExplorer;
    private class BlockEntryes
    {
    }
    /// <summary>
    /// True while the scan runs; cleared on completion, failure or close, so the stop button then
    /// stops without asking.
    /// </summary>
    public bool IsProgress=true;
    private Dictionary<int, BlockEntryes> Blocks = new Dictionary<int, BlockEntryes>();
    /// <summary>
    /// Images for each cell state; panelMap_Paint draws imgFocused over the cell under the pointer.
    /// </summary>
    private class MapImages

    {
      public Image
        empty       =    Properties.Resources.empty_thumb,
        error       =    Properties.Resources.error_thumb2,
        scanEmpty   =    Properties.Resources.ok_thumb,
        fat         =    Properties.Resources.partition_thumb,
        scanFull    =    Properties.Resources.full_thumb,
        imgFocused  =    Properties.Resources.focused;
    }

    private MapImages images = new MapImages();
    /// <summary>
    /// Panel size of the last rendered bitmap; callers set it to 0x0 to make CreateMap render again
    /// instead of only repainting.
    /// </summary>
    private Size tempSize = new Size(0, 0);
    private long MaxThumbs = 4000;
    /// <summary>
    /// Sectors per map cell, set in DiskSize; every sector-to-cell conversion divides by it.
    /// </summary>
    private ulong SectorInBlock = 1;
    private int SectorSize
    {
      get;
      set;
    }
    /// <summary>
    /// Map rows already holding scanned cells, rounded up: 300 sectors done at 3 per cell is 100
    /// cells, which at 86 per row is 2 rows. Any exception leaves the default 1.
    /// </summary>
    private int GetOffsetRow
    {
      get
      {
        int c = 1;
        try
        {
          if (fs.SectorsInBlock > 0)
            c = (int)(fs.SectorsDone / SectorInBlock) / GetThumbInLine + (((int)(fs.SectorsDone / SectorInBlock) % GetThumbInLine > 0) ? 1 : 0);
        }
        catch { }
        return c;
      }
    }
    /// <summary>
    /// Fixes the grid from fs.TotalSectors: at most 4000 cells, both values rounded up. With 10001
    /// sectors, SectorInBlock is 3 and TotalBlock is 3334. fs and SectorSize must be set first.
    /// </summary>
    private long DiskSize
    {
      set
      {
        long BlockSize = (value / SectorSize);
        TotalBlock = 4000;
        SectorInBlock = ((fs.TotalSectors % 4000) > 0) ? fs.TotalSectors / 4000 + 1 : fs.TotalSectors / 4000;
        TotalBlock = (int)((fs.TotalSectors % SectorInBlock) > 0 ? fs.TotalSectors / SectorInBlock + 1 : fs.TotalSectors / SectorInBlock);
      }
    }
    private Point p = new Point(0, 0);
    /// <summary>
    /// Cells in the current view: a full panel, or what is left on the last page. At 86 by 38
    /// cells, 4000 blocks and scroll value 10, 4000 - 860 = 3140 is below 3268, so 3140.
    /// </summary>
    private long GetVisibleThumb
    {
      get
      {
        long number = GetThumbInLine, lines = GetThumbInColumn; ;
        long MaxVisible = number * lines;

        MaxVisible = (TotalBlock - ((scrollBar.Value) * number) > MaxVisible) ? MaxVisible : TotalBlock - ((scrollBar.Value) * number);
        return MaxVisible;
      }
    }
    /// <summary>
    /// Each scroll step is one row, so the first visible block is scroll value times cells per row.
    /// </summary>
    private long GetFirstVisibleBlock
    {
      get
      {
        return scrollBar.Value * GetThumbInLine;
      }
    }
    private long GetLastVisibleBlock
    {
      get
      {
        return GetFirstVisibleBlock + GetVisibleThumb;
      }
    }
    /// <summary>
    /// Rows the visible cells fill, rounded up: 3140 cells at 86 per row give 37.
    /// </summary>
    private long GetVisibleLines
    {
      get
      {
        return GetVisibleThumb / GetThumbInLine + (GetVisibleThumb % GetThumbInLine == 0 ? 0 : 1);

      }
    }
    /// <summary>
    /// Pixel corner after the last visible cell: 3140 cells at 86 per row give (484, 396);
    /// MouseMove treats points right of X and at or below Y as past the end.
    /// </summary>
    private Point GetPointLastVisibleBlock
    {
      get
      {
        long row = GetVisibleThumb / GetThumbInLine;
        return new Point((int)(((GetVisibleThumb % GetThumbInLine) > 0 ? (GetVisibleThumb % GetThumbInLine) : GetThumbInLine) * 11), (int)(row * 11));
      }
    }
    /// <summary>
    /// Each cell is 11 pixels and the bitmap is drawn 1 pixel in, hence the minus one; 957 pixels
    /// give 86. The floor of 1 keeps divisions by it away from zero.
    /// </summary>
    private int GetThumbInLine
    {
      get
      {
        if (((panelMap.Width - 1) / 11) <= 0)
          return 1;
        else
          return (panelMap.Width - 1) / 11;
      }
    }
    /// <summary>
    /// Same rule for rows: 420 pixels give 38.
    /// </summary>
    private int GetThumbInColumn
    {
      get
      {
        if (((panelMap.Height - 1) / 11) <= 0)
          return 1;
        else
          return (panelMap.Height - 1) / 11;
      }
    }
    /// <summary>
    /// Rows needed for all blocks, rounded up: 4000 at 86 per row give 47.
    /// </summary>
    private long GetTotalLines
    {
      get
      {
        return TotalBlock / GetThumbInLine + (TotalBlock % GetThumbInLine == 0 ? 0 : 1);
      }
    }
    private long TotalBlock
    {
      get;
      set;
    }
    /// <summary>
    /// Block under the pointer, or -1 after it leaves; set even when the pointer is outside the
    /// drawn cells.
    /// </summary>
    private long PointerBlock
    {
      get;
      set;
    }
    /// <summary>
    /// With LargeChange 1, Maximum is the highest reachable top row: 47 rows with 37 visible give
    /// 10.
    /// </summary>
    private void SetScrollState()
    {
      int k = (int)GetTotalLines;
      if (k > GetVisibleLines)
      {
        scrollBar.Maximum = k - (int)GetVisibleLines;
        scrollBar.Enabled = true;
        // If the panel has room for more rows than are visible, the value becomes that spare count
        // (38 and 37 give 1); otherwise it is kept; then it is clamped to Maximum.
        int temp = scrollBar.Value - (int)((GetThumbInColumn - GetVisibleLines > 0) ? (scrollBar.Value - (GetThumbInColumn - GetVisibleLines)) : 0);
        if (temp > scrollBar.Maximum)
          temp = scrollBar.Maximum;
        scrollBar.Value = temp;
      }
      else
      {
        scrollBar.Value = 0;
        scrollBar.Enabled = false;
      }
    }
    private ToolTip tt = new ToolTip();
    /// <summary>
    /// Last block shown in lblCursorInf, or -1; lets MouseMove skip work while the pointer stays in
    /// one cell.
    /// </summary>
    private long tempblock = -1;
    /// <summary>
    /// Polls progress every 500 ms; created in Init, stopped and disposed on completion.
    /// </summary>
    private System.Windows.Forms.Timer t;
    private Thread worker;

    /// <summary>
    /// Sizes the grid before InitializeComponent and gives the progress bar one step per cell. Init
    /// must still be called, after Tag holds the drive explorer, to start the scan.
    /// </summary>
    public ucFullScan(long _Size, FileSystem _fs, ucDriveExplorer _drvExpl)
    {
      this.fs = _fs;
      this.SectorSize = (int)fs.BytesPerSector;
      this.DiskSize = _Size;
      this.drvExplorer = _drvExpl;
      InitializeComponent();
      lblProgress.Text = Constants.FullScan_lblScanProgress;
      lblInfo.Text = Constants.FullScan_lblBlockSize;
      lblCursorInf.Text = Constants.FullScan_lblSelectedBlock;
      lblEntry.Text = Constants.FullScan_lblKnownTypes;
      lblBad.Text = Constants.FullScan_lblBadSectors;
      label1.Text = Constants.FullScan_lblPartitionTable;

      scrollBar.Value = 0;
      tt.InitialDelay = 500;
      progress.Maximum = (int)TotalBlock;
      progress.Value = 0;
      progress.Visible = true;
      panelsep.Visible = progress.Visible;
      lblProgress.Visible = progress.Visible;
    }
#region Init
    private delegate void btnAdd(ucTab b);
    /// <summary>
    /// Adds the tab to the main form's bottom panel, re-invoking itself on the UI thread when
    /// called from another thread.
    /// </summary>
    void btnAddproc(ucTab b)
    {
      if (frmMain.myForm.InvokeRequired)
      {
        btnAdd d = new btnAdd(btnAddproc);
        frmMain.myForm.Invoke(d, new object[] { b });
      }
      else
      {
        frmMain.myForm.BottomTabPanel.Controls.Add(b);
      }
      System.Threading.Thread.Sleep(new TimeSpan(1));
    }
    ucTab btn;
    System.Windows.Forms.ToolStripItem item;
    bool error=false;
    /// <summary>
    /// Takes the drive explorer from Tag, replacing the constructor's one, wires the stop button
    /// and the close, completion and form-closing events, adds the tab and starts the scan.
    /// FullScanCompleted is attached before the worker starts.
    /// </summary>
    public void Init()
    {
      drvExplorer = this.Tag as ucDriveExplorer;
      drvExplorer.drvExplorerClose += new EventHandler(drvExplorer_drvExplorerClose);
      drvExplorer.myToolbar.tbStopV4.Enabled = true;
      drvExplorer.myToolbar.tbStopV4.Click += new EventHandler(tbStopV4_Click);
      btn = new ucTab();
      btn.MyText = string.Format(Constants.FullScan_FullAnalyzeProgress, drvExplorer.fsi.Name);
      btn.Ico = Properties.Resources.dot_chart;
      btn.AutoSize = true;
      btn.Disposed+=new EventHandler(btn_Disposed);
      btn.FocusChange += new EventHandler(btn_FocusChange);
      this.Dock = DockStyle.Fill;
      btn.tabContent = this;
      btn.tabPageParent = frmMain.myForm.pnlBottomContent;
      btnAddproc(btn);
      btn.fFocus = true;
      frmMain.myForm.ClosingEvent += new FormClosingEventHandler(myForm_ClosingEvent);
      fs.FullScanCompleted += new EventHandler(fs_FullScanCompleted);
      frmMain.myForm.logMessages.CreateMessage(Constants.FullScan_ScanStarted, Logg.LogMessageType.System);
      worker= new System.Threading.Thread(fullscan_DoWork);
      worker.Priority = ThreadPriority.Lowest;
      worker.Start();
      t = new System.Windows.Forms.Timer();
      t.Tick+=new EventHandler(t_Tick);
      t.Interval = 500;
      t.Start();
    }
  #endregion
    /// <summary>
    /// If confirmation is on and the scan still runs, the user may cancel and the scan goes on.
    /// Otherwise the handler unhooks itself and asks the file system to stop.
    /// </summary>
    private void tbStopV4_Click(object sender, EventArgs e)
    {
      if ((Settings.settings.ConfirmRecoveryAbort) && IsProgress && MessageBox.Show(frmMain.myForm, Constants.FullScan_ScanInterrupt, Constants.FullScan_ScanInterruptCaption, MessageBoxButtons.OKCancel) != DialogResult.OK)
        return;
      drvExplorer.myToolbar.tbStopV4.Click -= new EventHandler(tbStopV4_Click);
      FullScanStop();
    }

    /// <summary>
    /// Keeps the drive explorer's own tab focused whenever this tab's focus changes.
    /// </summary>
    void btn_FocusChange(object sender, EventArgs e)
    {
      if (!drvExplorer.btn.fFocus)
        drvExplorer.btn.fFocus = true;
    }

    /// <summary>
    /// May arrive on the worker thread; the completion routine moves itself to the UI thread.
    /// </summary>
    void fs_FullScanCompleted(object sender, EventArgs e)
    {
      fullscan_RunWorkerCompleted_proc();
    }

    void item_Click(object sender, EventArgs e)
    {
      btn.DisposeButton();
    }

    /// <summary>
    /// Disposing the tab runs btn_Disposed, which tears the scan down.
    /// </summary>
    void myForm_ClosingEvent(object sender, FormClosingEventArgs e)
    {
      IsProgress = false;
      btn.DisposeButton();
    }
    void t_Tick(object sender, EventArgs e)
    {
      lblInfo.Text = string.Format(Constants.FullScan_ScanProgress, fs.SectorsDone / SectorInBlock, TotalBlock, this.fs.SectorsDone, this.fs.TotalSectors);
      lblEntry.Text = string.Format(Constants.FullScan_KnownTypes, this.fs.TotalFullScanFiles);
      lblBad.Text = string.Format(Constants.FullScan_BadSectors, 0);
      // Counted in map cells, the unit of TotalBlock, whatever block size the file system scans in.
      long prog = (long)(fs.SectorsDone / SectorInBlock);
      // Grows the bar rather than let Value exceed Maximum.
      if (prog > progress.Maximum)
        progress.Maximum = (int)prog ;
      try
      {
        progress.Value = (int)prog;
      }
      catch
      { }
      
      // Percent of cells done: 1667 of 3334 gives 50.
      int prog2 = (progress.Value * 100) / progress.Maximum;
      lblProgress.Text = string.Format(Constants.FullScan_ScanPercet, prog2);
      btn.MyText = string.Format(Constants.FullScan_Progress, drvExplorer.fsi.Name, prog2);
      // A zero size differs from the panel's, so CreateMap renders a new bitmap.
      tempSize = new Size(0, 0);
      CreateMap();
    }
    #region WorkerCompleted
    private delegate void fullscan_DisableStop();
    void fullscan_DisableStop_proc()
    {
      if (drvExplorer.myToolbar.InvokeRequired)
      {
        fullscan_DisableStop d = new fullscan_DisableStop(fullscan_DisableStop_proc);
        drvExplorer.myToolbar.Invoke(d);
      }
      else
      {
        drvExplorer.myToolbar.tbStopV4.Enabled = false;
      }
    }
    private delegate void fullscan_RunWorkerCompleted();
    /// <summary>
    /// If the invoke throws, the exception is logged and nothing else runs.
    /// </summary>
    void fullscan_RunWorkerCompleted_proc()
    {
      if (frmMain.myForm.InvokeRequired)
      {
        fullscan_RunWorkerCompleted d = new fullscan_RunWorkerCompleted(fullscan_RunWorkerCompleted_proc);
        try
        {
          frmMain.myForm.Invoke(d);
        }
        catch(Exception e)
        {
          frmMain.myForm.logMessages.CreateMessage(e.ToString(), Logg.LogMessageType.Error);
          return;
        }
      }
      else
      {

        fullscan_DisableStop_proc();
        t.Stop();
        t.Dispose();
        drvExplorer.InitComplete = true;
        progress.Visible=false;
        panelsep.Visible = progress.Visible;
        IsProgress = false;
        // error is set when BeginFullScan throws; no results are added and the tab is closed.
        if (error)
        {
          drvExplorer.IsFullScan = false;
          btn.DisposeButton();
          return;
        }
        // One last update, so the labels show the final counts after the timer stopped.
        t_Tick(new object(), new EventArgs());
        lblProgress.Text = Constants.FullScan_ScanCompleted;
        btn.MyText = string.Format(Constants.FullScan_TabText, drvExplorer.fsi.Name);
        // Entry 333 is created only if missing; folder 888 for the results is added under it and
        // listed in its ReservedFilesInFolder.
        if (!(drvExplorer.FullElements.ContainsKey(333)))
        {
          FileInformation fil1 = new FileInformation();
          fil1.ParentDirectoryID = 1;
          fil1.FileReference = 333;
          drvExplorer.FullElements.Add(333, fil1);
        }
        FileInformation fil = new FileInformation();
        fil.FileReference = 888;
        fil.ParentDirectoryID = 333;
        fil.Name = Constants.FullScan_FolderForFullScanFiles;
        fil.IsFile = false;
        drvExplorer.FullElements.Add(888, fil);
        drvExplorer.FullElements[333].ReservedFilesInFolder.Add(888);
        // Sector folders get the IDs MaxID + sector number, after MaxID is raised by the lost-file
        // count plus 100.
        drvExplorer.MaxID += (ulong)(fs.LostFiles.Count + 100);
        foreach (RenveTec.FullScan.LostFileInfo i in fs.LostFiles.Values)
        {
          // Files starting in one sector share a folder, named with the sector number padded to
          // the digit count of the total sectors: with 1000000 sectors, sector 42 becomes 0000042.
          if (!drvExplorer.FullElements.ContainsKey(drvExplorer.MaxID + i.SectorNumber))
          {
            FileInformation fil2 = new FileInformation();
            fil2.Name = string.Format(Constants.FullScan_Sector, i.SectorNumber.ToString().PadLeft(drvExplorer.FS_total.TotalSectors.ToString().Length, '0'));
            fil2.ParentDirectoryID = 888;
            fil2.IsFile = false;
            fil2.FileReference = drvExplorer.MaxID + i.SectorNumber;
            drvExplorer.FullElements.Add(fil2.FileReference, fil2);
          }
          // Each file is added once, as a deleted file under its sector folder, with the extension
          // taken from its signature ID.
          if (!drvExplorer.FullElements.ContainsKey(i.FileReference))
          {
            FileInformation file2 = new FileInformation();
            file2.Name = i.FileName;
            file2.FileReference = i.FileReference;
            file2.Extension = Signatures.Signatures.SignaturesList[i.Signature].extension;
            file2.ParentDirectoryID = drvExplorer.FullElements[drvExplorer.MaxID + i.SectorNumber].FileReference;
            file2.IsFile = true;
            file2.IsDeleted = true;
            file2.InFullScan = true;
            file2.FirstFileSector = i.SectorNumber;
            file2.Size = (long)i.Size;
            file2.SignatureID = i.Signature;
            drvExplorer.FullElements.Add(file2.FileReference, file2);
          }
        }
        drvExplorer.CreateTreeFullinThread();
        drvExplorer.CreateTreeFormAlways();
        drvExplorer.IsFullScan = true;
        GC.Collect();
      }
    }
    #endregion
    public void FullScanStop()
    {
      drvExplorer.FS_total.StopFullScan();
    }
    /// <summary>
    /// Setting stop first keeps the abort, which fullscan_DoWork's catch receives as an exception,
    /// out of the error log.
    /// </summary>
    public void FullScanDispose()
    {
      if (worker != null)
      {
        frmMain.myForm.logMessages.CreateMessage(Constants.FullScan_Interrupt, Logg.LogMessageType.System);
        stop = true;
        worker.Abort();
      }
      t.Dispose();
      base.Dispose();
      GC.Collect();
    }
    bool stop;
    /// <summary>
    /// Runs on the worker thread. An unrecognized file system gets fixed settings: 2048-byte
    /// sectors, 8 per cluster, from sector 0 over its whole length. On success the end arrives
    /// through FullScanCompleted.
    /// </summary>
    private void fullscan_DoWork()
    {
      try
      {
        if (fs is UnknownFS)
          fs.BeginFullScan(new RenveTec.FullScan.FSSettings() { FirstDataSector = 0, SectorsInCluster = 0x8, Size = (ulong)fs.Length, SectorSize = 2048 });
        else
          fs.BeginFullScan();
      }
      catch (Exception e)
      {
        if (!stop)
        frmMain.myForm.logMessages.CreateMessage(e.ToString(), Logg.LogMessageType.Error);
        error = true;
        IsProgress = false;
        // The completion routine, which sees error and closes the tab, runs only if FS_total has
        // not been stopped.
        if (!drvExplorer.FS_total.IsStoped())
        fullscan_RunWorkerCompleted_proc();
        return;
      }


    }

    private void ucFullScan_Load(object sender, EventArgs e)
    {
      CreateMap();
    }

    /// <summary>
    /// Unhooks first, then ends the scan and disposes the control.
    /// </summary>
    void btn_Disposed(object sender, EventArgs e)
    {
      btn.Disposed -= new EventHandler(btn_Disposed);
      FullScanDispose();
    }

    void drvExplorer_drvExplorerClose(object sender, EventArgs e)
    {
      this.IsProgress = false;
      btn.DisposeButton();

    }


    #region CreateMap&SlowPaint
    /// <summary>
    /// A running render queues a redraw in waitdraw; a size differing from tempSize starts a new
    /// render; otherwise the bitmap is only repainted. mapInit is set before the worker starts, so
    /// only one render runs at a time.
    /// </summary>
    private void CreateMap()
    {
      if (this.mapInit)
      {
        waitdraw = true;
        return;
      }
      else if (tempSize != panelMap.Size)
      {
        tempSize = panelMap.Size;
      }
      else
      {
        panelMap.Refresh();
        return;
      }

      mapInit = true;
      BackgroundWorker mapPainter = new BackgroundWorker();
      mapPainter.DoWork += new DoWorkEventHandler(mapPainter_DoWork);
      mapPainter.RunWorkerCompleted += new RunWorkerCompletedEventHandler(mapPainter_RunWorkerCompleted);
      mapPainter.RunWorkerAsync();
    }
    /// <summary>
    /// Runs the queued render once the previous one ends, so all requests made during a render
    /// become one.
    /// </summary>
    private void UpdateWaitDraw()
    {
      if (!waitdraw)
        return;
      waitdraw = false;
      CreateMap();

    }
    bool mapInit;
    bool waitdraw;
    Bitmap tmap;
    int tempRow = 0;
    /// <summary>
    /// Runs on the UI thread, where the worker was started.
    /// </summary>
    void mapPainter_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      panelMap.Refresh();
      // The bitmap that the painter replaced is no longer drawn.
      if (e.Error == null && e.Result != null)
        ((Image)e.Result).Dispose();
      mapInit = false;
      UpdateWaitDraw();
      // When the scan reaches a new row inside the view below its top row, the view scrolls one
      // row, except at the top with fewer than 5 rows scanned: top 0, 37 visible, row 6 scrolls to
      // 1.
      if (tempRow != GetOffsetRow)
      {
        tempRow = GetOffsetRow;
        if ((scrollBar.Value == 0) && (GetOffsetRow < 5))
          return;
        if ((scrollBar.Value < GetOffsetRow && GetOffsetRow < GetVisibleLines + scrollBar.Value) && scrollBar.Enabled)
          if (scrollBar.Value + 1 <= scrollBar.Maximum)
            scrollBar.Value += 1;
      }
    }
    /// <summary>
    /// Runs on a pool thread, reading panel size, scroll value and BlocksInfo there. The bitmap is
    /// at least 1x1, since Bitmap needs positive sizes.
    /// </summary>
    void mapPainter_DoWork(object sender, DoWorkEventArgs e)
    {
      long max = GetVisibleThumb;
      int LineLenght = GetThumbInLine;
      Point size = new Point(panelMap.Width>0? panelMap.Width:1, panelMap.Height>0 ? panelMap.Height:1);
      Bitmap b = new Bitmap(size.X, size.Y);
      Graphics g = Graphics.FromImage(b);
      g.PixelOffsetMode = PixelOffsetMode.Half;
      g.CompositingMode = CompositingMode.SourceOver;
      g.InterpolationMode = InterpolationMode.Bilinear;
      int line=0,
      column=0;
      for (long i = 0; i < max; i++)
      {
        if (column == LineLenght)
        {
          column = 0;
          line += 1;
        }
        ulong k = (((ulong)(GetFirstVisibleBlock + i)));
        if (fs.BlocksInfo != null)
        {
          
          // A cell is coloured only once the scan has passed it: free cells scanEmpty, cells with
          // files scanFull, other used cells fat.
          if (fs.BlocksInfo.ContainsKey(k) && (fs.SectorsDone / this.SectorInBlock) > k)
          {
            if (fs.BlocksInfo[k].IsFree)
              g.DrawImage(images.scanEmpty, column * 11, line * 11);
            else if (fs.BlocksInfo[k].Files.Count > 0)
              g.DrawImage(images.scanFull, column * 11, line * 11);
            else
              g.DrawImage(images.fat, column * 11, line * 11);
          }
          else
            g.DrawImage(images.empty, column * 11, line * 11);
        }
        else
        {
          g.DrawImage(images.empty, column * 11, line * 11);
        }
        column++;
      }
      g.Dispose();
      // The old bitmap becomes the result, so the completion handler disposes it after the panel
      // shows the new one.
      e.Result = tmap;
      tmap = b;
    }
    #endregion
    #region Paint&EventHandler
    bool entry = false;
    System.Drawing.Rectangle rectInControl;
    /// <summary>
    /// The overlay is snapped to the grid: a pointer at (50, 30) draws it at (45, 23).
    /// </summary>
    private void panelMap_Paint(object sender, PaintEventArgs e)
    {
      e.Graphics.PixelOffsetMode = PixelOffsetMode.Half;
      e.Graphics.CompositingMode = CompositingMode.SourceOver;
      e.Graphics.InterpolationMode = InterpolationMode.Bilinear;
      if (tmap != null)
        e.Graphics.DrawImage(tmap, 1, 1);
      if (entry)
        e.Graphics.DrawImage(images.imgFocused, ((p.X/11)*11)+1, ((p.Y /11) * 11) + 1);
    }


    /// <summary>
    /// The scroll range is fixed first, so the render uses the corrected scroll value.
    /// </summary>
    private void panelMap_SizeChanged(object sender, EventArgs e)
    {
      SetScrollState();
      CreateMap();
    }

    
    /// <summary>
    /// The block index is the first visible block plus row times cells per row plus column: scroll
    /// 2, 86 per row and (50, 30) give 172 + 172 + 4 = 348.
    /// </summary>
    private void panelMap_MouseMove(object sender, MouseEventArgs e)
    {
      p = e.Location;
      if ((p.X + 1 > GetPointLastVisibleBlock.X && p.Y + 1 > GetPointLastVisibleBlock.Y) || (p.X + 1 > GetThumbInLine * 11 || (p.Y + 1 > (GetVisibleLines * 11))))
      { 
          tempblock = -1;
          entry = false; 
      }
      else 
        entry = true;
      long DefiningBlock = GetFirstVisibleBlock + ((p.Y / 11) * GetThumbInLine + (p.X / 11));
      this.PointerBlock = DefiningBlock;
      rectInControl = new System.Drawing.Rectangle(p.X, p.Y, 11, 11);
      int FilesInBlock=0;
      if (fs.BlocksInfo.ContainsKey((ulong)PointerBlock))
      {
        FilesInBlock = fs.BlocksInfo[(ulong)PointerBlock].Files.Count;
      }
      // The label changes only when the block changes and only for blocks in BlocksInfo; the early
      // returns also skip the Refresh below.
      if (entry)
      {
        if (tempblock != this.PointerBlock)
          tempblock = this.PointerBlock;
        else
          return; 
        if(!fs.BlocksInfo.ContainsKey((ulong)this.PointerBlock))
          return;
        else
        {
          if (fs.BlocksInfo[(ulong)this.PointerBlock].IsFree)
            lblCursorInf.Text = string.Format(Constants.FullScan_MouseSelectedBlock, this.PointerBlock);
          else if (FilesInBlock == 0)
            lblCursorInf.Text = string.Format(Constants.FullScan_MouseSelectedBlockFat, this.PointerBlock);
          else
            lblCursorInf.Text = string.Format(Constants.FullScan_MouseSelectedBlockNotFree, this.PointerBlock, FilesInBlock);
            
        }
        lblCursorInf.Visible = true;
      }
        else
        {
          lblCursorInf.Visible = false;
        }
      panelMap.Refresh();
    }
    private void panelMap_MouseEnter(object sender, EventArgs e)
    {
    }
    private void panelMap_MouseLeave(object sender, EventArgs e)
    {
      entry = false;
      this.PointerBlock = -1;
      CreateMap();
      lblCursorInf.Visible = false;
    }
    /// <summary>
    /// Opens the modal block dialog for blocks below MaxThumbs that are in BlocksInfo.
    /// </summary>
    private void panelMap_MouseClick(object sender, MouseEventArgs e)
    {
      if (PointerBlock >= MaxThumbs)
        return;
      if (fs.BlocksInfo.ContainsKey((ulong)this.PointerBlock))
      {
        frmBlockInformation frmb = new frmBlockInformation(fs, (ulong)PointerBlock);
        frmb.ShowDialog(frmMain.myForm);
      }
    }
    #endregion

    #region ScrollBar
    /// <summary>
    /// The worker only resets tempSize; its completion handler, on the UI thread, renders the map
    /// for the new position.
    /// </summary>
    private void vScrollBar1_ValueChanged(object sender, EventArgs e)
    {
     BackgroundWorker w= new BackgroundWorker();
     w.DoWork +=new DoWorkEventHandler(w_DoWork);
     w.RunWorkerCompleted +=new RunWorkerCompletedEventHandler(w_RunWorkerCompleted);
     w.RunWorkerAsync();
    }

    void w_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      CreateMap();
    }

    void w_DoWork(object sender, DoWorkEventArgs e)
    {
      tempSize = new Size(0, 0);
    }
    #endregion

    /// <summary>
    /// Moves focus to the scroll bar, so keyboard input goes to it.
    /// </summary>
    private void panelMap_TabStopChanged(object sender, EventArgs e)
    {
      scrollBar.Select();
    }

    private void panelMap_Click(object sender, EventArgs e)
    {
      scrollBar.Select();
    }


    #region FlickerProblemSolution
    /// <summary>
    /// Double buffering keeps the frequent Refresh calls from flickering.
    /// </summary>
    public class FlickerFreePanel : Panel
    {
      public FlickerFreePanel()
      {
        this.DoubleBuffered = true;
      }
    }
    #endregion
  }
}
