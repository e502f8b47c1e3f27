/*
 * Draws a grid of 11-pixel cells, one per block of the source, with icons for done, current, bad
 * and pending blocks, and a status bar with block size, progress and bad-sector count. The owner
 * sets BlockSize and then FileSize; this derives TotalBlock, enlarges BlockSize when there are too
 * many blocks, recomputes the grid geometry and the scroll range, and later FileOffset values move
 * the current-block mark. Rendering runs on a BackgroundWorker into a new bitmap that replaces
 * map. pSem lets only one render run at a time, and resetting tempWidth to (0,0) forces the next
 * render. A half-second timer switches the current-block icon and renders again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace BraviRex.Controls.DriveImage
{
    public partial class ucFileMap : UserControl
    {

        private Label lblBSize;
        private Timer t;
        public int sectorsize { get; set; }
        private System.Drawing.Image img;
        private System.Drawing.Image imgOK;
        private System.Drawing.Image imgErr;
        private System.Drawing.Image imgF;
        private System.Drawing.Image imgFocused;

        private Bitmap map;
        /// <summary>
        /// Number of AddErrors calls, shown as the bad-sector count.
        /// </summary>
        private Int64 _errorsList = 0;

        /// <summary>
        /// Indexes of bad blocks, checked with Contains for each cell during rendering.
        /// </summary>
        private List<int> _errorBlock;
        private Int64 _size = 0;
        private Int32 _blockSize = 524288;
        private  int _offsetrow = 0;
        /// <summary>
        /// imageList index for the current-block icon; it switches between 3 and 4.
        /// </summary>
        private int cI = 3;
        private Int64 _readoffset = 0;
        /// <summary>
        /// Block index last set by FileOffset; the map is redrawn only when this changes.
        /// </summary>
        private Int64 _tempOffset = 0;
        /// <summary>
        /// True while a render runs; CreateMap calls made meanwhile are dropped.
        /// </summary>
        private bool pSem = false;
        private int tempRow = 0;
        /// <summary>
        /// X is blocks per line and Y is visible rows of the last render; a mismatch, such as
        /// (0,0), makes DoWork draw again.
        /// </summary>
        private Point tempWidth = new Point(0,0);
        private int CurrentLineRead = 0;
        private long nb = 0;
        private Rectangle rectInControl;
        private bool entry=false;

        #region init
        /// <summary>
        /// Defaults to 512-byte sectors and one block until the owner sets sizes. The timer is
        /// created here but starts only when Go is called.
        /// </summary>
        public ucFileMap()
        {
            sectorsize = 512;
            InitializeComponent();
            this.lblProgress.Text = Constants.FileMap_CopyProgress;
            this.lblBSize.Text = Constants.FileMap_BlockSize;
            this.lblReadBlock.Text = Constants.FileMap_CopyBlock;
            this.lblErrors.Text = Constants.FileMap_BadSectors;
            _errorBlock = new List<int>();
            TotalBlock = 1;


            img = imageList.Images[0];
            imgOK = imageList.Images[1];
            imgErr = imageList.Images[2];
            imgF = imageList.Images[3];
            imgFocused = Properties.Resources.focused;

            t = new Timer();
            t.Interval = 500;
            t.Tick += new EventHandler(t_Tick);

            if (frmMain.myForm != null)
            {
                frmMain.myForm.LocationChanged +=new EventHandler(myForm_LocationChanged);
            }
        }


        public void Go()
        {
            t.Start();
        }
        #endregion

        #region update
        /// <summary>
        /// Each tick swaps the current-block icon and clears tempWidth.X, so the render is not
        /// skipped.
        /// </summary>
        private void t_Tick(object sender, EventArgs e)
        {

                imgF = imageList.Images[cI];
                cI++;
                if (cI > 4)
                    cI = 3;
                tempWidth.X = 0;
      
                CreateMap();
         
        }

        private void myForm_LocationChanged(object sender, EventArgs e)
        {
            CreateMap();
        }


        /// <summary>
        /// A zero sector size falls back to 512 before the division. With 524288-byte blocks and
        /// 512-byte sectors this shows 1024 sectors per block, and 3 of 12 blocks read shows 25%.
        /// </summary>
        private void UpdateStatus()
        {
            if (sectorsize == 0) sectorsize = 512;

            lblBSize.Text=string.Format(Constants.DriveImage_BlockSize,Utils.BytesToStr(this.BlockSize),BlockSize/this.sectorsize );
            int prproc = TotalBlock>0?(int)((ReadBlock *100) / TotalBlock):0;
            progressBar.Value =(int)prproc;
            lblProgress.Text = string.Format(Constants.DriveImage_CopyProgress, prproc);
            lblReadBlock.Text =string.Format(Constants.DriveImage_CopyBlock,ReadBlock,TotalBlock,Utils.BytesToEven(this.FileOffset));
            lblErrors.Text = string.Format(Constants.DriveImage_BadSector, GetErrorCount);
        }
        #endregion

        #region propertyes

         public Int32 BlockSize
        {
            get { return _blockSize; }
            set { _blockSize = value; }
        }

        /// <summary>
        /// Rounds the byte offset up to a block index: 1048576 with 524288-byte blocks gives 2, and
        /// 1048577 gives 3. Returns the new error count.
        /// </summary>
        public Int64 AddErrors(Int64 error)
        {
            _errorsList++;
            int p =(int) ((error / this.BlockSize) + ((error % this.BlockSize)==0?0:1));
            _errorBlock.Add(p);
            tempWidth = new Point(0, 0);
            CreateMap();
            UpdateStatus();
            return _errorsList;
        }

        public Int64 GetErrorCount
        {
            get { return _errorsList; }
        }

        public Int64 TotalBlock { get; set; }

        /// <summary>
        /// TotalBlock is rounded up: 1,000,000 bytes in 524288-byte blocks gives 2 blocks.
        /// </summary>
        public  Int64 FileSize
        {
            set
            {
                _size = value;
                tempWidth = new Point(0, 0);

                this.TotalBlock = (this.FileSize / this.BlockSize) + ((this.FileSize % this.BlockSize) == 0 ? 0 : 1);
                ResizeBlock();
                ReInit();
                SetScrollState();
                CreateMap();
                UpdateStatus();
            }
            get { return _size; }
        }

        public Int64 ReadBlock { get; set; }

        /// <summary>
        /// The setter ignores its value and recomputes the row of the current block: block 250 with
        /// 100 blocks per line is row 2.
        /// </summary>
        public int GetOffsetRow
        {
            set
            {
                _offsetrow = (int)_tempOffset / BlockPerLine;
            }
            get
            {
                return _offsetrow;
            }
        }

        /// <summary>
        /// ReadBlock is rounded up: an offset of 600000 with 524288-byte blocks is block 2. Status
        /// and map are refreshed only when the block index changes.
        /// </summary>
        public Int64 FileOffset
        {
            set
            {
                _readoffset = value;
                tempWidth = new Point(0, 0);
                this.ReadBlock = (this.FileOffset / this.BlockSize) + ((this.FileOffset % this.BlockSize) == 0 ? 0 : 1);

                if ( _tempOffset != this.ReadBlock)
                {
                    _tempOffset = this.ReadBlock;
                   
                    GetOffsetRow = 0;
                    CreateMap();
                    UpdateStatus();
                }
            }
            get
            {
                return _readoffset;
            }
        }

        public  Int64 GetRowCount { get; set; }

        public Int64 GetVisibleRowCount { get; set; }
        public Int64 GetVisibleBlock { get; set; }

        private int BlockPerLine { get; set; }

        /// <summary>
        /// First block on screen: the scroll row times blocks per line.
        /// </summary>
        private Int64 GetFirstBlock
        {
               get { return ((scrollBar.Value) * BlockPerLine); }
        }
        #endregion

        #region Map
        /// <summary>
        /// Draws the last finished bitmap at (1,1); nothing is drawn before the first render.
        /// </summary>
        private void panelContent_Paint(object sender, PaintEventArgs e)
        {
            if (map == null) return;

            e.Graphics.PixelOffsetMode = PixelOffsetMode.Half;
            e.Graphics.CompositingMode = CompositingMode.SourceOver;
            e.Graphics.InterpolationMode = InterpolationMode.Bilinear;
            e.Graphics.DrawImage(map, 1, 1);
        }

        /// <summary>
        /// DoWork runs on the thread pool. When started on the UI thread, the completion handler
        /// runs back on the UI thread.
        /// </summary>
        private void CreateMap()
        {
            if (pSem) return;
            pSem = true;
            BackgroundWorker mapWorker = new BackgroundWorker();
            mapWorker.DoWork += new DoWorkEventHandler(mapWorker_DoWork);
            mapWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(mapWorker_RunWorkerCompleted);
            mapWorker.RunWorkerAsync();

        }

        /// <summary>
        /// After a repaint, follows the current block: when its row has changed and lies below the
        /// top but inside the visible rows, the view scrolls down one row. It stays at the top
        /// while that row is less than 5.
        /// </summary>
        void mapWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Refresh();
            // The map that the render replaced is no longer drawn.
            if (e.Error == null && e.Result != null) ((Image)e.Result).Dispose();
            pSem = false;
            if (tempRow != GetOffsetRow)
            {
                tempRow = GetOffsetRow;
                if (scrollBar.Value == 0 && GetOffsetRow < 5) return;
                if (scrollBar.Value < GetOffsetRow && GetOffsetRow < GetVisibleRowCount + scrollBar.Value && scrollBar.Enabled && scrollBar.Value + 1 <= scrollBar.Maximum)
                {
                    scrollBar.Value += 1;
                }
            }
            
        }

        /// <summary>
        /// Skips drawing when the geometry matches the last render and nothing has reset tempWidth.
        /// Rows are Height / 11 - 2, so a height of 438 gives 37.
        /// </summary>
        void mapWorker_DoWork(object sender, DoWorkEventArgs e)
        {

            Int32 tempBlockPerLine = BlockPerLine;
            Int32 tempVisibleRow =   this.Height /11 - 2;

            if (tempWidth.X != tempBlockPerLine || tempWidth.Y != tempVisibleRow)
            {
                tempWidth.X = tempBlockPerLine;
                tempWidth.Y = tempVisibleRow;
                Int32 tempL = this.tempWidth.X;

                Bitmap tempMap = new Bitmap(this.Width, this.Height);
                Graphics gTempMap = Graphics.FromImage(tempMap);

                Int32 s = 0, l = 0;

                // The end is capped at TotalBlock, so the last screen draws no cells beyond the
                // source.
                Int64 nEndBlock = GetFirstBlock + GetVisibleBlock;
                if (GetFirstBlock + GetVisibleBlock > TotalBlock)
                    nEndBlock = (GetFirstBlock + GetVisibleBlock) - ((GetFirstBlock + GetVisibleBlock) - TotalBlock);

                for (Int64 i = GetFirstBlock; i < nEndBlock; i++)
                {
                    if (l >= tempL)
                    {
                        l = 0;   s++;
                    }
                    // The current block wins over the error mark, and the error mark wins over
                    // done, so a bad block shows red only once it is no longer current.
                    if (this.ReadBlock == i)
                    {
                        gTempMap.DrawImage(imgF, new Point(l*11,s*11));
                    }
                    else if (_errorBlock.Contains((int)i))
                    {
                        gTempMap.DrawImage(imgErr, new Point(l * 11, s * 11)); 
                    }
                    else if (this.ReadBlock > i)
                    {
                        gTempMap.DrawImage(imgOK, new Point(l * 11, s * 11)); 
                    }
                    else  { gTempMap.DrawImage(img, new Point(l * 11, s * 11));  }
                    l++;
                }
                gTempMap.Dispose();
                // The old bitmap is returned as Result, so the completion handler disposes it
                // after the refresh.
                e.Result = map;
                map = tempMap;
            }
        }




        #endregion

        #region ContentSize
        /// <summary>
        /// Geometry is recomputed on a worker; the scroll range and the map are updated when it
        /// completes.
        /// </summary>
        private void panelContent_Resize(object sender, EventArgs e)
        {
            
            BackgroundWorker setSize = new BackgroundWorker();
            setSize.RunWorkerCompleted +=new RunWorkerCompletedEventHandler(setSize_RunWorkerCompleted);
            setSize.DoWork +=new DoWorkEventHandler(setSize_DoWork);
            setSize.RunWorkerAsync();
        }

        void setSize_DoWork(object sender, DoWorkEventArgs e)
        {
            ReInit();
        }

        void setSize_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            SetScrollState();
            CreateMap();
        }

        /// <summary>
        /// Cells are 11 pixels with two left as margin: a width of 841 gives 74 per line, and 8192
        /// blocks then need 111 rows, rounded up.
        /// </summary>
        private void ReInit()
        {
            BlockPerLine =this.Width / 11-2; 
            GetVisibleRowCount = this.Height / 11-2;
            GetVisibleBlock = GetVisibleRowCount * BlockPerLine;
            GetRowCount = TotalBlock / ((Width / 11-2)) + (TotalBlock % ((Width / 11-2)) == 0 ? 0 : 1);
        }

        /// <summary>
        /// Keeps the grid at no more than 1179648 blocks by multiplying the block size by 10: 1 TiB
        /// in 524288-byte blocks is 2097152 blocks, and in 5242880-byte blocks it is 209716.
        /// </summary>
        private void ResizeBlock()
        {
            while (TotalBlock > 1179648)
            {
                BlockSize = BlockSize * 10;
                TotalBlock = (this.FileSize / this.BlockSize) + ((this.FileSize % this.BlockSize) == 0 ? 0 : 1);
                if (BlockSize == 0)
                    return;
            }
        }

        /// <summary>
        /// With LargeChange 1, Maximum is the highest reachable row: 111 rows with 37 visible gives
        /// 74. If everything fits, scrolling is reset and disabled.
        /// </summary>
        private void SetScrollState()
        {
            int sc = (int)GetRowCount;
            if (sc > GetVisibleRowCount)
            {
                scrollBar.Maximum = sc - (int)(GetVisibleRowCount) ;
                scrollBar.Enabled = true;
            }
            else
            {
                scrollBar.Value = 0;
                scrollBar.Enabled = false;
            }
        }

        #endregion

        #region Scroll
        /// <summary>
        /// Clearing tempWidth makes the next render draw the newly scrolled rows.
        /// </summary>
        private void scrollBar_ValueChanged(object sender, EventArgs e)
        {
            tempWidth = new Point(0,0);

            CreateMap();
        }
        #endregion


        private void panelContent_TabStopChanged(object sender, EventArgs e)
        {
            scrollBar.Select();
        }

        /// <summary>
        /// Focus moves to the scroll bar, so keys scroll the map.
        /// </summary>
        private void panelContent_Click(object sender, EventArgs e)
        {
            scrollBar.Select();
        }

        private void panelContent_MouseMove(object sender, MouseEventArgs e)
        { }

        private void panelContent_MouseEnter(object sender, EventArgs e)
        {
            entry = true;
        }

        private void panelContent_MouseLeave(object sender, EventArgs e)
        {
            entry = false;
        }

        /// <summary>
        /// Double buffering paints off-screen first, so frequent map refreshes do not flicker.
        /// </summary>
        public class FlickerFreePanel : Panel
        {
            public FlickerFreePanel()
            {
                this.DoubleBuffered = true;
            }
        }
    }
}
