/*
 * Copies a drive or volume into an image file on a background thread and shows the progress in an
 * embedded ucFileMap and in a tab button. Init resolves the device path, start offset, length and
 * sector size, sizes the map, opens the device, puts the Stop toolbar in place and starts CopyImg.
 * CopyImg reads the source block by block from _offset, appends each block to the output file and
 * reports progress and bad blocks through the helper methods, which switch to the UI thread before
 * touching any control. Stop, disposal of the tab button and closing of the main form all lead to
 * Dispose, which ends the worker and closes the device handle and the output stream.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using Win32;
using System.IO;
using BraviRex.classes.FileSystem;
using BraviRex.classes;

namespace BraviRex.Controls.DriveImage
{
    public partial class ucDriveImage : UserControl
    {
        /// <summary>
        /// Last percentage shown in the tab text, recomputed in SetReadyOffset.
        /// </summary>
        private int percent = 0;
        /// <summary>
        /// Raw device handle from CreateFile, read by CopyImg and closed in Dispose.
        /// </summary>
        private IntPtr driveH;
        private Thread thr;
        /// <summary>
        /// Output image stream; it is created on the worker thread and closed either there or in
        /// Dispose.
        /// </summary>
        private FileStream fout ;
        private ucTab btn;
        private string drivename;
        private string outname;
        /// <summary>
        /// Set to false only after CopyImg has read the whole source without an IOException.
        /// </summary>
        public bool IsProgress=true;
        private FileSystemElement fsi;
        /// <summary>
        /// Byte position of the source region on the device; it is added to every read position.
        /// </summary>
        private long _offset;
        /// <summary>
        /// Bytes per read; Init replaces it with BytesPerSector * 1024, so 512-byte sectors give
        /// 524288 and 4096-byte sectors give 4194304.
        /// </summary>
        private Int32 readBlockSize= 524288;

        #region Init
        public ucDriveImage()
        {
            InitializeComponent();
        }

        public void Init(FileSystemElement driveName, string fileName, Image myImage)
        {
            string path = "";

            frmMain.myForm.logMessages.CreateMessage(Constants.DriveImage_ImageCreate, Logg.LogMessageType.System);
      
            fsi= driveName;
            // Dispose removes this handler again.
            frmMain.myForm.ClosingEvent += new FormClosingEventHandler(myForm_ClosingEvent);
            FileMap.BlockSize = readBlockSize;
            FileMap.Go();
            FSHelper hg = new FSHelper();
            FSHelper.FSPOL op = hg.GetFileSystemPathOffsetLength(driveName);

            if (op.Path == string.Empty)
            {
                frmMain.myForm.logMessages.CreateMessage(Constants.DriveImage_DriveOpenError, Logg.LogMessageType.Error);
                Utils.ReportIOError(null);
                return;
            }
            
            // Each read is 1024 sectors, so reads stay whole multiples of the sector size, which
            // unbuffered device reads require.
            readBlockSize = op.BytesPerSector*1024;

            FileMap.sectorsize = op.BytesPerSector;
            // BlockSize must be set before FileSize, because the FileSize setter derives
            // TotalBlock from BlockSize and may enlarge BlockSize itself.
            FileMap.BlockSize = readBlockSize;
            FileMap.FileSize = op.Length;
            path = op.Path;
            _offset = op.Offset;

            drivename = driveName.Name;
            outname = fileName;
            btn = new ucTab();
            // The first tab text shows 0 percent, since percent has not been updated yet.
            btn.MyText = string.Format (Constants.DriveImage_ProgressTab,driveName.Name, new FileInfo(fileName).Name, percent);
            btn.Ico = myImage;
            btn.AutoSize = true;
            btn.Click += new EventHandler(btn_Click);
            btn.tabContent = this;
            btn.tabPageParent = frmMain.myForm.pContent;
            btn.Disposed += new EventHandler(btn_Disposed);

            this.Dock = DockStyle.Fill;
            FileMap.FileOffset = 0;

            // Unbuffered sequential access, so every read goes to the device in sector-sized
            // units. Reading is all the copy needs, so write-protected media open too.
            driveH = Win32Functions.CreateFile(path,(uint) NativeFileAccess.GENERIC_READ,
                    (uint)NativeShareMode.FILE_SHARE_READ_WRITE,
                    System.IntPtr.Zero,
                    (uint)NativeCreationDisposition.OPEN_EXISTING,
                    (uint)(NativeFileFlagsAndAttributes.FILE_FLAG_NO_BUFFERING | NativeFileFlagsAndAttributes.FILE_FLAG_SEQUENTIAL_SCAN | NativeFileFlagsAndAttributes.FILE_ATTRIBUTE_NORMAL),
                    System.IntPtr.Zero);
            // CreateFile returns INVALID_HANDLE_VALUE (-1) on failure; in that case no toolbar or
            // thread is set up.
            if (driveH.ToInt32()!=-1)
            {
                frmMain.myForm.logMessages.CreateMessage(Constants.DriveImage_DriveHandle + " " + driveH.ToString(), Logg.LogMessageType.System);
            }
            else
            {
                  Utils.ReportIOError(null);
                  return;
            }

            // The toolbar is built once per control, so the Stop handler is attached only once.
            if (myToolbar == null)
            {
                myToolbar = new ucImageToolbar();
                myToolbar.Dock = DockStyle.Fill;
                myToolbar.tbStop.Click += new EventHandler(tbStop_Click);
            }

            frmMain.myForm.panelToolBar.Controls.Clear();
            frmMain.myForm.panelToolBar.Controls.Add(myToolbar);

            myToolbar.tbStop.Enabled = true;
            long e= Win32Functions.GetLastError();
            frmMain.myForm.logMessages.CreateMessage(Constants.DriveImage_CreateThread, Logg.LogMessageType.System);
            // The worker receives the output path as its argument and runs at lowest priority.
            thr = new Thread(new ParameterizedThreadStart(CopyImg));
            thr.Priority = ThreadPriority.Lowest;
            thr.Start(fileName);
            frmMain.myForm.pContent.Controls.Clear();
            frmMain.myForm.pContent.Controls.Add(this);
            frmMain.myForm.pPager.Controls.Add(btn);
            btn.fFocus = true;
        }
        #endregion

        #region MyRegion
        /// <summary>
        /// Stop ends the copy through the tab button; btn_Disposed runs Dispose once the button is
        /// disposed.
        /// </summary>
        private void tbStop_Click(object sender, EventArgs e)
        {
            btn.DisposeButton();
        }

        private void btn_Disposed(object sender, EventArgs e)
        {
            Dispose();
        }

        void myForm_ClosingEvent(object sender, FormClosingEventArgs e)
        {
            Dispose();
        }

        #endregion
        #region delegates
        private delegate void dSetReadyOffset(Int64 offset);
        /// <summary>
        /// Called from the worker thread. Invoke is synchronous, so the worker waits until the map
        /// and the tab text are updated. Multiplying before dividing keeps integer precision:
        /// 262144 of 1048576 bytes gives 25.
        /// </summary>
        private void SetReadyOffset(Int64 offset)
        {

            if (FileMap.InvokeRequired)
            {
                dSetReadyOffset d = new dSetReadyOffset(SetReadyOffset);
                FileMap.Invoke(d, new object[] { offset });
            }
            else
            {
                FileMap.FileOffset = offset;
                percent =(int)( offset * 100 / FileMap.FileSize);
                btn.MyText = string.Format(Constants.DriveImage_ProgressTab,drivename,new FileInfo(outname).Name, percent);

            }
        }


        private delegate void dCopyComplete();
        /// <summary>
        /// Runs only after a full copy: it hides the map's progress bar and label and disables
        /// Stop.
        /// </summary>
        private void CopyComplete()
        {

            if (frmMain.myForm.InvokeRequired)
            {
                dCopyComplete d = new dCopyComplete(CopyComplete);
                frmMain.myForm.Invoke(d, new object[] { });
            }
            else
            {
                FileMap.progressBar.Visible = false;
                FileMap.lblProgress.Visible = FileMap.progressBar.Visible;
                myToolbar.tbStop.Enabled = false;
            }
        }

        private delegate void dSetReadyErrorOffset(Int64 offset);
        /// <summary>
        /// Passes the start offset of the failed block; FileMap turns it into a block index.
        /// </summary>
        private void SetReadyErrorOffset(Int64 offset)
        {

            if (FileMap.InvokeRequired)
            {
                dSetReadyErrorOffset d = new dSetReadyErrorOffset(SetReadyErrorOffset);
                FileMap.Invoke(d, new object[] { offset });
            }
            else
            {
                FileMap.AddErrors(offset);

            }
        }

        private delegate void dStopDisable();
        /// <summary>
        /// Used when the copy stops early; it disables Stop but leaves the progress display
        /// visible.
        /// </summary>
        private void StopDisable()
        {

            if (myToolbar.InvokeRequired)
            {
                dStopDisable d = new dStopDisable(StopDisable);
                myToolbar.Invoke(d, new object[] {  });
            }
            else
            {
                myToolbar.tbStop.Enabled = false;
            }

        }
        #endregion


        #region Copy Image
        /// <summary>
        /// Runs on the worker thread; o is the output file path given to Thread.Start.
        /// </summary>
        private void CopyImg(object o)
        {
            frmMain.myForm.logMessages.CreateMessage(Constants.DriveImage_CopyImgageStart, Logg.LogMessageType.System);
            Int64 offset = 0;
            Int64 fsize = FileMap.FileSize;

            // For a logical drive, the block size is taken again from the drive's own sector size,
            // still at 1024 sectors.
            if (fsi.GetType() == typeof(LogicalDrive))
            {
                LogicalDrive tL =fsi as LogicalDrive;
                readBlockSize = (int)tL.BytesPerSector * 1024;
            }

            // If the output file cannot be created, the error is logged, Stop is disabled and the
            // thread ends without an image.
            try
            {
                fout = new System.IO.FileStream((string)o, System.IO.FileMode.Create);
            }
            catch (Exception ef)
            {
               frmMain.myForm.logMessages.CreateMessage(ef.ToString(), Logg.LogMessageType.Error);
            
                StopDisable();
                return; 
            }

            try
            {
                while (offset < fsize)
                {
                    bool IsError = false;
                    Int64 tempBS = this.readBlockSize;

                    // Shortens the last block so the image is exactly fsize bytes, and only that
                    // much is read. Example: 1,000,000 bytes with 524288-byte blocks gives a final
                    // block of 475712.
                    if (offset + readBlockSize > fsize) 
                        tempBS = fsize - offset;
                    byte[] stdata = new byte[tempBS];

                   // Reads at device position _offset + offset; IsError tells whether the read
                   // failed.
                   stdata=RenveTec.FileSystem.ReadSectorsOverlappedStatic(driveH, _offset  + offset, (int)tempBS, ref IsError);

                   // A block is written even when IsError is set, so every source offset keeps its
                   // position in the image.
                   fout.Write(stdata, 0, (int)tempBS);

                   if (IsError) SetReadyErrorOffset(offset);
                   // offset grows by the actual length, so after the shortened last block it
                   // equals fsize and the loop ends.
                   offset += tempBS;
                   SetReadyOffset(offset);
                }

                fout.Close();
            }
            catch (IOException ef)
            {
                // The image cannot be written, e.g. its disk is full: the copy ends as a failure.
                frmMain.myForm.logMessages.CreateMessage(ef.ToString(), Logg.LogMessageType.Error);
                fout.Close();
                StopDisable();
                return;
            }
            // Reached only when the loop has finished without an IOException.
            IsProgress = false;
            frmMain.myForm.logMessages.CreateMessage(Constants.DriveImage_CopyImgageEnded, Logg.LogMessageType.System);
            CopyComplete();
        }
        #endregion

 
        /// <summary>
        /// Shared teardown for Stop, tab disposal and main form closing: it ends the worker, closes
        /// the device handle and the image stream and unsubscribes from the form's closing event.
        /// </summary>
        public void Dispose()
        {
            if (thr != null && thr.ThreadState != ThreadState.Aborted)
            {
                thr.Abort();
            }

            // The handle is closed only if CreateFile has assigned one.
            if (driveH != System.IntPtr.Zero)  Win32Functions.CloseHandle(driveH);
            if (fout != null) fout.Close();

            frmMain.myForm.logMessages.CreateMessage(Constants.DriveImage_DisposeCreateImg,Logg.LogMessageType.System);
            frmMain.myForm.ClosingEvent -= new FormClosingEventHandler(myForm_ClosingEvent);
        }
      

        /// <summary>
        /// Clicking the tab puts this control back into the main content panel.
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            frmMain.myForm.pContent.Controls.Clear();
            frmMain.myForm.pContent.Controls.Add(this);

            frmMain.myForm.ResetToPage0();  
      

        }

        public ucImageToolbar myToolbar { get; set; }

        private void ucDriveImage_Load(object sender, EventArgs e)
        {

        }

    }
}
