/*
 * Shows a set of search results as a virtual, owner-drawn list on its own bottom tab and keeps it
 * tied to a drive explorer. The list given to the constructor is the backing store; rows are built
 * on demand from it by index, and column clicks sort it in place through SortHelper. Init must run
 * after Tag holds the source ucDriveExplorer, because every handler reads that explorer. Clicking
 * a row or releasing a key expands the explorer's folder tree to the item and selects it there.
 * Check toggles go both ways: they are written to the result entry and passed to the explorer's
 * CheckItem.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using BraviRex.Properties;
using RenveTec;
using BraviRex.Controls.DriveExplorer;
using BraviRex.Controls;
using System.Collections.Generic;
using _explorer.Tree;
using System.Globalization;


namespace BraviRex.Controls
{
    public partial class ucFindResult : UserControl
    {
        /// <summary>
        /// Taken from Tag in Init; stays null until then, so any handler that fires before Init
        /// throws.
        /// </summary>
        private ucDriveExplorer drvExplorer;
        /// <summary>
        /// Bottom tab button for this view; when it is disposed the result list is cleared.
        /// </summary>
        ucTab btn;
        /// <summary>
        /// Backing store of the virtual list: row index n of fresultView is index n of this list.
        /// Sorting replaces the reference.
        /// </summary>
        List<FileInformation> list = new List<FileInformation>();
        /// <summary>
        /// Starts at NameUp, so the first click on the name column sorts descending.
        /// </summary>
        ucDriveExplorer.SortVariant sortvariant = ucDriveExplorer.SortVariant.NameUp;

        /// <summary>
        /// A null argument keeps the empty list from the field initializer, so the view later shows
        /// zero rows.
        /// </summary>
        public ucFindResult(List<FileInformation> _list)
        {
            if (_list != null)
            {
                list = _list;
                
            }
            InitializeComponent();
        }

        /// <summary>
        /// Requires Tag to be a ucDriveExplorer, or the subscription on drvExplorer throws
        /// NullReferenceException. Builds the tab, subscribes to the explorer's events, copies its
        /// columns and sizes the virtual list.
        /// </summary>
        public void Init()
        {
            

            btn = new ucTab();
            // The tab caption is formatted with the number of results.
            btn.MyText = String.Format(Constants.FindResult_TabName,list.Count );
            btn.Ico = Resources.find_small;
            btn.FocusChange += new EventHandler(btn_FocusChange);
            btn.AutoSize = true;
            btn.Click += new EventHandler(btn_Click);
            btn.Disposed += new EventHandler(btn_Disposed);
            
            this.Dock = DockStyle.Fill;
            btn.tabContent = this;
            // The tab shows this control inside the main form's bottom panel when it is selected.
            btn.tabPageParent = frmMain.myForm.pnlBottomContent;
            frmMain.myForm.BottomTabPanel.Controls.Add(btn);
            drvExplorer = this.Tag as ucDriveExplorer;
            drvExplorer.drvExplorerClose += new EventHandler(drvExplorer_drvExplorerClose);
            drvExplorer.ColectionCheckChange += new EventHandler(drvExplorer_ColectionCheckChange);
            fresultView.SmallImageList = ExtHelper.images;
            // The state image indices 0, 1 and 2 set in RetrieveVirtualItem refer to this image
            // list.
            fresultView.StateImageList = drvExplorer.checkList;
            // Subscribed before VirtualListSize is set, because a virtual ListView must have this
            // handler once it has to produce items.
            fresultView.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(fresultView_RetrieveVirtualItem);
            drvExplorer.FindResultRefresh += new EventHandler(drvExplorer_FindResultRefresh);
            btn.fFocus = true;

            // Copies text, Tag and width of each explorer column once. The Tag strings drive both
            // the cell switch in RetrieveVirtualItem and the sort switch in ColumnClick.
            foreach (ColumnHeader ch in drvExplorer.childLV.Columns)
            {
                ColumnHeader c = new ColumnHeader();
                
                c.Text = ch.Text;
                c.Tag = ch.Tag;
                c.Width = ch.Width;
                fresultView.Columns.Add(c);
            }
            // The path column is added last, after all copied columns.
            ColumnHeader ch11 = new ColumnHeader();

            ch11.Text = Constants.FindResult_ColumnNamePath;
            ch11.Tag = "clPath";
            ch11.Width = 200;
            fresultView.Columns.Add(ch11);
            
            // Row count is fixed here; sorting later reorders the list without changing its
            // length.
            fresultView.VirtualListSize = list.Count;
            fresultView.Refresh();
            frmMain.myForm.logMessages.CreateMessage(Constants.FindResult_FindingComplete, Logg.LogMessageType.System);
        }

        /// <summary>
        /// Repainting makes the view request its rows again, so changes made in the explorer show
        /// up.
        /// </summary>
        void drvExplorer_FindResultRefresh(object sender, EventArgs e)
        {
            fresultView.Refresh();
        }
        /// <summary>
        /// Disposing the tab also runs btn_Disposed, which empties the result list.
        /// </summary>
        void drvExplorer_drvExplorerClose(object sender, EventArgs e)
        {
            btn.DisposeButton();
        }

        void drvExplorer_ColectionCheckChange(object sender, EventArgs e)
        {
            fresultView.Refresh();
        }
    

        /// <summary>
        /// Gaining focus on this tab also marks the explorer's own tab as focused, once.
        /// </summary>
        void btn_FocusChange(object sender, EventArgs e)
        {
            if (!drvExplorer.btn.fFocus)
            {
                drvExplorer.btn.fFocus = true;
      
            }
        }

        /// <summary>
        /// Builds row e.ItemIndex from the entry at that index. The name column fills Text, which
        /// is cell 0, and every other column appends a subitem in column order, so cells line up
        /// with headers only while the name column comes first.
        /// </summary>
        public void fresultView_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {

            FileInformation im = null;

            // An index at or past Count leaves im null, and e.Item is then not set.
            lock (list)
            {
                if (list.Count > e.ItemIndex)
                {
                    im = list[e.ItemIndex];
                }
            }

            if (im != null)
            {
                e.Item = new ListViewItem();

                foreach (ColumnHeader ch in fresultView.Columns)
                {
                    string clName = ch.Tag.ToString();
                    switch (clName)
                    {
                        case "clName":
                            // For month entries Name holds the month number, e.g. "3" is shown as
                            // the current culture's name for March.
                            if (im.IsMonth)
                            {
                                e.Item.Text = CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(Convert.ToInt32(im.Name));
                            }
                            else
                            {
                                e.Item.Text = im.Name;
                            }
                            break;
                        case "clSize":
                            // Only files show a size; other entries get an empty cell.
                            if (im.IsFile)
                            {
                                e.Item.SubItems.Add(Utils.BytesToStr(im.Size));
                            }
                            else
                            {
                                e.Item.SubItems.Add("");
                            }
                            break;
                        case "clCreated":
                            // DateTime.MinValue stands for no date and is shown as "-"; the two
                            // other date columns follow the same rule.
                            if (im.DateCreated == DateTime.MinValue)
                            {
                                e.Item.SubItems.Add("-");
                            }
                            else
                            {
                                e.Item.SubItems.Add(im.DateCreated.ToString());
                            }
                            break;
                        case "clAccess":
                            if (im.LastAccess == DateTime.MinValue)
                            {
                                e.Item.SubItems.Add("-");
                            }
                            else
                            {
                                e.Item.SubItems.Add(im.LastAccess.ToString());
                            }
                            break;
                        case "clWrite":
                            if (im.DateWrite == DateTime.MinValue)
                            {
                                e.Item.SubItems.Add("-");
                            }
                            else
                            {
                                e.Item.SubItems.Add(im.DateWrite.ToString());
                            }
                            break;
                        case "clFirstSector":
                            e.Item.SubItems.Add(im.FirstFileSector.ToString());
                            break;
                        case "clPath":
                            // Builds the full path by prepending parent names until the id is 555
                            // or 333 or missing from AllFiles. E.g. a.txt with parent 10 named
                            // docs, whose parent is 555, gives docs\a.txt.
                            string path = drvExplorer.AllFiles[im.FileReference].Name;
                            ulong parentdir = im.ParentDirectoryID;

                            while (parentdir != (ulong)555 && parentdir != (ulong)333)
                            {
                                if (drvExplorer.AllFiles.ContainsKey(parentdir))
                                {
                                    path = drvExplorer.AllFiles[parentdir].Name + "\\" + path;
                                    parentdir = drvExplorer.AllFiles[parentdir].ParentDirectoryID;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            e.Item.SubItems.Add(path);
                            break;
                        default:
                            e.Item.SubItems.Add("");
                            break;
                    }
                    
                   
                }

                // Maps the entry's check state onto checkList: 0 unchecked, 1 checked, 2
                // indeterminate.
                CheckState cs = im.chekstate;

                switch (cs)
                {
                    case CheckState.Checked:
                        e.Item.StateImageIndex = 1;
                        break;
                    case CheckState.Unchecked:
                        e.Item.StateImageIndex = 0;
                        break;
                    case CheckState.Indeterminate:
                        e.Item.StateImageIndex = 2;
                        break;
                }

                // Non-files get icon 2 when deleted, 3 when they contain deleted items, else 1;
                // reference 666 also forces 2.
                if (!im.IsFile)
                {
                    if (im.IsDeleted)
                        e.Item.ImageIndex = 2;
                    else if (im.IsIncludeDeleted)
                        e.Item.ImageIndex = 3;
                    else
                        e.Item.ImageIndex = 1;

                    if (im.FileReference == (ulong)666)
                        e.Item.ImageIndex = 2;
                }
                else
                {
                    // Files take the icon of their lower-cased extension from ExtHelper, or 0 when
                    // it is not listed.
                    if (ExtHelper.File_Descriptions.ContainsKey(im.Extension.ToLower()))
                        e.Item.ImageIndex = ExtHelper.File_Descriptions[im.Extension.ToLower()].ImageIndex;
                    else
                        e.Item.ImageIndex = 0;
                }
            }
            

            
        }
        /// <summary>
        /// Runs when the tab is disposed: drops all result entries and forces a collection.
        /// </summary>
        void btn_Disposed(object sender, EventArgs e)
        {
            
            list.Clear();
            GC.Collect();
        }

        void btn_Click(object sender, EventArgs e)
        {
         
        }

        private void ucFindResult_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns ancestor ids nearest first and ends with the id where the walk stopped. The
        /// first parent follows the explorer's current view, e.g. ParentType___ID in the Type view,
        /// but every later step follows ParentDirectoryID. E.g. id 42 with parent 7, whose parent
        /// is 555, gives [7, 555].
        /// </summary>
        List<ulong> GetPath(ulong id)
        {
            List<ulong> cur = new List<ulong>();
            
            // An id absent from TempFiles throws KeyNotFoundException here; both callers catch it
            // and log FailedPath.
            string name = drvExplorer.TempFiles[id].Name;
            ulong parentdir = drvExplorer.TempFiles[id].ParentDirectoryID;
            switch (drvExplorer.visibleVariant)
            {
                case ucDriveExplorer.VisibleVariant.Type:
                    parentdir = drvExplorer.TempFiles[id].ParentType___ID;
                    break;
                case ucDriveExplorer.VisibleVariant.Accessed:
                    parentdir = drvExplorer.TempFiles[id].ParentAccess_ID;
                    break;
                case ucDriveExplorer.VisibleVariant.Created:
                    parentdir = drvExplorer.TempFiles[id].ParentCreate_ID;
                    break;
                case ucDriveExplorer.VisibleVariant.Writed:
                    parentdir = drvExplorer.TempFiles[id].ParentWrite__ID;
                    break;
                case ucDriveExplorer.VisibleVariant.Normal:
                    parentdir = drvExplorer.TempFiles[id].ParentDirectoryID;
                    break;
                default:
                    parentdir = drvExplorer.TempFiles[id].ParentDirectoryID;
                    break;
            }
            while (parentdir != (ulong)555 && parentdir != (ulong)333)
            {
                if (drvExplorer.TempFiles.ContainsKey(parentdir))
                {
                    // Stores the parent entry's FileReference rather than its dictionary key.
                    cur.Add(drvExplorer.TempFiles[parentdir].FileReference);
                    parentdir = drvExplorer.TempFiles[parentdir].ParentDirectoryID;
                }
                else
                {
                    
                    break;
                }
                
            }
            // The last element is the stop id, 555 or 333, or a parent id that TempFiles lacks;
            // callers skip it when TempFiles does not hold it.
            cur.Add(parentdir);
            return cur;
        }
        /// <summary>
        /// A click selects the hit row, shows that item in the explorer, toggles its check on a
        /// check-box hit and opens the explorer's item menu on a right click. Any exception inside
        /// is caught and logged as FailedPath.
        /// </summary>
        private void fresultView_MouseClick(object sender, MouseEventArgs e)
        {
            ContextMenuStrip conMenu = drvExplorer.ItemMenu;
            ListViewHitTestInfo info = fresultView.HitTest(new Point(e.X, e.Y));

            try
            {
                if (info.Item != null)
                {
                    // Selecting the clicked row first makes SelectedIndices below refer to it.
                    info.Item.Selected = true;

                }
    
                if (fresultView.SelectedIndices.Count > 0)
                {
                    ulong forloc = list[fresultView.SelectedIndices[0]].FileReference;
                    // Makes the explorer visible before its tree and list are changed.
                    drvExplorer.MakeVisible();
                    TreeNodeAdv curnode = drvExplorer.treeFolder.Root;
                    List<ulong> path = GetPath(forloc);

                    drvExplorer.treeFolder.BeginUpdate();
                    try
                    {
                        // Walks the path from its last entry down, expanding the child whose text
                        // matches each folder's display name. Month folders are matched by their
                        // month name. The first matching child wins. If none matches, curnode stays
                        // put and the next entry is searched under the same node. File entries, and
                        // an end of the walk that TempFiles lacks, are skipped.
                        for (int n = path.Count - 1; n >= 0; n--)
                        {
                            if (drvExplorer.TempFiles.ContainsKey(path[n]) && !drvExplorer.TempFiles[path[n]].IsFile)
                            {
                                foreach (TreeNodeAdv node in curnode.Children)
                                {

                                    _explorer.Tree.Node nd = node.Tag as _explorer.Tree.Node;
                                    if (nd.Text == (drvExplorer.TempFiles[path[n]].IsMonth ? CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(Convert.ToInt32(drvExplorer.TempFiles[path[n]].Name)) : drvExplorer.TempFiles[path[n]].Name))
                                    {
                                        node.Expand();
                                        curnode = node;
                                        break;
                                    }

                                }
                            }

                        }
                        // Nothing located (e.g. a folder in the Type view) leaves the selection
                        // alone: the tree's own root is no folder of the drive.
                        if (curnode != drvExplorer.treeFolder.Root)
                            drvExplorer.treeFolder.SelectedNode = curnode;
                    }
                    finally
                    {
                        // Also after a failed step, so the tree leaves update mode and repaints.
                        drvExplorer.treeFolder.EndUpdate();
                    }

                    // Linear search over the explorer's list; with duplicates the last match wins.
                    // The index found is then used as a childLV row, so the two must share order.
                    int findid = -1;

                    for (int i = 0; i < drvExplorer.list.Count; i++)
                    {
                        if (drvExplorer.list[i].FileReference == forloc)
                            findid = i;

                    }
                    if (findid > -1)
                    {
                        drvExplorer.childLV.EnsureVisible(findid);
                        drvExplorer.childLV.Items[findid].Selected = true;
                        // The menu's Tag holds the explorer row index of the clicked item.
                        conMenu.Tag = findid;

                    }
                    else
                    {
                        frmMain.myForm.logMessages.CreateMessage(Constants.FindResult_FailedLocate, Logg.LogMessageType.Error);
                    }

                }

                // Check-box hit: Unchecked becomes Checked, Checked becomes Unchecked, and
                // Indeterminate becomes Unchecked.
                if (info.Location == ListViewHitTestLocations.StateImage)
                {
                    FileInformation tmp_inf = list[info.Item.Index];

                    CheckState ch = tmp_inf.chekstate;
                    if (ch == CheckState.Unchecked)
                    {
                        ch = CheckState.Checked;          
     
                    }
                    else if (ch == CheckState.Checked)
                    {
                        ch = CheckState.Unchecked;
                    }
                    // Only an entry that was Indeterminate reaches this, since the branches above
                    // yield Checked or Unchecked.
                    if (ch == CheckState.Indeterminate)
                        ch = CheckState.Unchecked;
                    tmp_inf.chekstate = ch;
                    // The new state is passed to the explorer with the row's text; then only this
                    // row is redrawn and the explorer's list repainted.
                    drvExplorer.CheckItem(tmp_inf.FileReference, ch, info.Item.Text);
                    fresultView.RedrawItems(info.Item.Index, info.Item.Index, true);
                    drvExplorer.childLV.Refresh();

                }

                if (info.Item != null && e.Button == MouseButtons.Right)
                {
     
                        // The recover item is made visible each time before the menu opens at the
                        // cursor.
                        conMenu.Items["recoverToolStripMenuItem"].Visible = true;
              
                    
                    conMenu.Show(Control.MousePosition);
                }
            }
            catch
            {
                frmMain.myForm.logMessages.CreateMessage(Constants.FindResult_FailedPath, Logg.LogMessageType.Error);
            }
             
        }

        /// <summary>
        /// Header text is centred vertically using the height of "A". A column with a sort arrow
        /// draws the image at x+2 and moves the text to x+20. E.g. a 24 px header and a 13.x px
        /// glyph give top = 12 - 6 = 6 and image top spr = 12 - 8 = 4.
        /// </summary>
        private void fresultView_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawBackground();

            SizeF s = e.Graphics.MeasureString("A", this.Font);

            int top;
            int spr;

            top = e.Bounds.Height / 2 - (int)s.Height / 2;
            spr = e.Bounds.Height / 2 - 8;
            
            if (fresultView.Columns[e.ColumnIndex].ImageIndex == -1)
            {
                e.Graphics.DrawString(fresultView.Columns[e.ColumnIndex].Text, fresultView.Font, SystemBrushes.ControlText, new PointF(e.Bounds.Left + 2, top));
            }
            else
            {
                e.Graphics.DrawString(fresultView.Columns[e.ColumnIndex].Text, fresultView.Font, SystemBrushes.ControlText, new PointF(e.Bounds.Left + 20, top));
                e.Graphics.DrawImage(ExtHelper.images.Images[fresultView.Columns[e.ColumnIndex].ImageIndex], new Point(e.Bounds.Left + 2, spr));
            }



        }

        /// <summary>
        /// Cells other than the name column use default drawing. A name cell is composed in an
        /// offscreen bitmap: background, check image at x 2, type icon at x 20, text from x 38,
        /// then the bitmap is drawn over the cell.
        /// </summary>
        private void fresultView_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {

            if (fresultView.Columns[e.ColumnIndex].Tag.ToString() != "clName")
            {
                e.DrawDefault = true;
                return;
            }
            Bitmap temp_bmp = new Bitmap(e.Bounds.Width, e.Bounds.Height);

            Graphics g = Graphics.FromImage(temp_bmp);

            SizeF s = e.Graphics.MeasureString("A", this.Font);

            int top;
            
            top = temp_bmp.Height / 2 - (int)s.Height / 2;

            ColumnHeader col = fresultView.Columns[e.ColumnIndex];
            string str = e.SubItem.Text;
            // Text starts at x 38, past both images, and is inset 40 px in width and by top above
            // and below.
            Rectangle rct = new Rectangle(38, top, e.Bounds.Width - 40, e.Bounds.Height - top * 2);
            g.PixelOffsetMode = PixelOffsetMode.Half;
            g.CompositingMode = CompositingMode.SourceOver;
            g.InterpolationMode = InterpolationMode.Bilinear;
            Color clr = SystemColors.Highlight;
            SolidBrush fb = new SolidBrush(fresultView.ForeColor);

            // Without focus the selection colour falls back to Control; highlight text colour is
            // used only when the list is focused and the row is selected.
            if (!fresultView.Focused)
            {
                clr = SystemColors.Control;
            }
            else
            {
                if (e.Item.Selected)
                {
                    fb.Color = SystemColors.HighlightText;
                }

            }

            // Equal start and end colours make this gradient a solid fill.
            LinearGradientBrush gb = new LinearGradientBrush(e.Bounds, clr, clr, 0f, false);

            Rectangle rect = new Rectangle(0, 0, e.Bounds.Width - 1, e.Bounds.Height - 1);

            // Selected rows fill with clr; deleted files instead blend from pink (255,170,170)
            // into clr.
            if (e.Item.Selected)
            {
                if (list[e.ItemIndex].IsDeleted && list[e.ItemIndex].IsFile)
                {
                    gb.Dispose();
                    gb = new LinearGradientBrush(e.Bounds, Color.FromArgb(255, 255, 170, 170), clr, 0f, false);

                }
                g.FillRectangle(gb, rect);

            }
            else
            {

                // Unselected deleted files blend from the same pink into the back colour; other
                // rows fill with the back colour.
                if (list[e.ItemIndex].IsDeleted && list[e.ItemIndex].IsFile)
                {
                    gb.Dispose();
                    gb = new LinearGradientBrush(e.Bounds, Color.FromArgb(255, 255, 170, 170), fresultView.BackColor, 0f, false);

                }
                else
                {
                    gb.Dispose();
                    gb = new LinearGradientBrush(e.Bounds, fresultView.BackColor, fresultView.BackColor, 0f, false);
                }
                g.FillRectangle(gb, rect);
            }
           
            // Uses the image indices that RetrieveVirtualItem set on the item.
            g.DrawImage(drvExplorer.checkList.Images[e.Item.StateImageIndex], new Point(2, 1));
            g.DrawImage(ExtHelper.images.Images[e.Item.ImageIndex], new Point(20, 0));
            
            g.DrawString(str, fresultView.Font, fb, rct, drvExplorer.strF);

            // The bitmap is drawn at the cell's origin, and every GDI object made here is disposed
            // afterwards.
            e.Graphics.DrawImage(temp_bmp, e.Bounds.X, e.Bounds.Y);
            gb.Dispose();
            fb.Dispose();
            g.Dispose();
            temp_bmp.Dispose();
        }

        /// <summary>
        /// Clears the arrow on every column so only the clicked one shows a sort image.
        /// </summary>
        void ResetUpDownColumn()
        {
            foreach (ColumnHeader ch in fresultView.Columns)
            {
                ch.ImageIndex = -1;
            }
        }
        /// <summary>
        /// A second click on the same column flips between Up and Down; a click on another column
        /// always starts with Up, since the stored variant does not match its Up value. Image 4
        /// marks Down, 5 marks Up. E.g. first name click: NameUp becomes NameDown with image 4. The
        /// path, first-sector and unknown columns do nothing.
        /// </summary>
        private void fresultView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            string col = fresultView.Columns[e.Column].Tag.ToString();

            switch (col)
            {
                case "clName":
                    if (sortvariant == ucDriveExplorer.SortVariant.NameUp)
                    {
                        sortvariant = ucDriveExplorer.SortVariant.NameDown;
                        ResetUpDownColumn();
                        fresultView.Columns[e.Column].ImageIndex = 4;
                    }
                    else
                    {
                        sortvariant = ucDriveExplorer.SortVariant.NameUp;
                        ResetUpDownColumn();
                        fresultView.Columns[e.Column].ImageIndex = 5;
                    }
                    // Refresh asks for rows again by index, so the view follows the new order.
                    list = SortHelper.Sort(list, sortvariant);
                    fresultView.Refresh();
                    break;
                case "clSize":
                    if (sortvariant == ucDriveExplorer.SortVariant.SizeUp)
                    {

                        sortvariant = ucDriveExplorer.SortVariant.SizeDown;
                        ResetUpDownColumn();
                        fresultView.Columns[e.Column].ImageIndex = 4;
                    }
                    else
                    {
                        sortvariant = ucDriveExplorer.SortVariant.SizeUp;
                        ResetUpDownColumn();
                        fresultView.Columns[e.Column].ImageIndex = 5;
                    }
                    list = SortHelper.Sort(list, sortvariant);
                    fresultView.Refresh();
                    break;
                case "clCreated":
                    if (sortvariant == ucDriveExplorer.SortVariant.CreatedUp)
                    {
                        sortvariant = ucDriveExplorer.SortVariant.CreatedDown;
                        ResetUpDownColumn();
                        fresultView.Columns[e.Column].ImageIndex = 4;
                    }
                    else
                    {
                        sortvariant = ucDriveExplorer.SortVariant.CreatedUp;
                        ResetUpDownColumn();
                        fresultView.Columns[e.Column].ImageIndex = 5;
                    }
                    list = SortHelper.Sort(list, sortvariant);
                    fresultView.Refresh();
                    break;
                case "clAccess":
                    if (sortvariant == ucDriveExplorer.SortVariant.OpenedUp)
                    {
                        sortvariant = ucDriveExplorer.SortVariant.OpenedDown;
                        ResetUpDownColumn();
                        fresultView.Columns[e.Column].ImageIndex = 4;
                    }
                    else
                    {
                        sortvariant = ucDriveExplorer.SortVariant.OpenedUp;
                        ResetUpDownColumn();
                        fresultView.Columns[e.Column].ImageIndex = 5;
                    }
                    list = SortHelper.Sort(list, sortvariant);
                    fresultView.Refresh();
                    break;
                case "clWrite":
                    if (sortvariant == ucDriveExplorer.SortVariant.WritedUp)
                    {
                        sortvariant = ucDriveExplorer.SortVariant.WritedDown;
                        ResetUpDownColumn();
                        fresultView.Columns[e.Column].ImageIndex = 4;
                    }
                    else
                    {
                        sortvariant = ucDriveExplorer.SortVariant.WritedUp;
                        ResetUpDownColumn();
                        fresultView.Columns[e.Column].ImageIndex = 5;
                    }
                    list = SortHelper.Sort(list, sortvariant);
                    fresultView.Refresh();
                    break;
                default:
                    break;
            }
          
        }

        /// <summary>
        /// Space toggles the selected row's check as the mouse handler does. Any key release with a
        /// selection then shows that item in the explorer, so arrow keys keep the explorer in step.
        /// </summary>
        private void fresultView_KeyUp(object sender, KeyEventArgs e)
        {
            if (fresultView.SelectedIndices.Count > 0 && e.KeyCode == Keys.Space)
            {
                FileInformation tmp_inf = list[fresultView.SelectedIndices[0]];
                
                CheckState ch = tmp_inf.chekstate;
                if (ch == CheckState.Unchecked)
                {
                    ch = CheckState.Checked;

                }
                else if (ch == CheckState.Checked)
                {
                    ch = CheckState.Unchecked;
                }
                if (ch == CheckState.Indeterminate)
                    ch = CheckState.Unchecked;
              
                tmp_inf.chekstate = ch;
                // In virtual mode Items[index] builds the item through RetrieveVirtualItem to read
                // its text.
                drvExplorer.CheckItem(tmp_inf.FileReference, ch, fresultView.Items[fresultView.SelectedIndices[0]].Text);
                fresultView.RedrawItems(fresultView.SelectedIndices[0], fresultView.SelectedIndices[0], true);

            }

            try
            {

                if (fresultView.SelectedIndices.Count > 0)
                {
                    ulong forloc = list[fresultView.SelectedIndices[0]].FileReference;
                    drvExplorer.MakeVisible();
                    TreeNodeAdv curnode = drvExplorer.treeFolder.Root;
                    List<ulong> path = GetPath(forloc);
                    drvExplorer.treeFolder.BeginUpdate();
                    try
                    {
                        // Same tree walk as in the mouse handler.
                        for (int n = path.Count - 1; n >= 0; n--)
                        {
                            if (drvExplorer.TempFiles.ContainsKey(path[n]) && !drvExplorer.TempFiles[path[n]].IsFile)
                            {
                                foreach (TreeNodeAdv node in curnode.Children)
                                {

                                    _explorer.Tree.Node nd = node.Tag as _explorer.Tree.Node;
                                    if (nd.Text == (drvExplorer.TempFiles[path[n]].IsMonth ? CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(Convert.ToInt32(drvExplorer.TempFiles[path[n]].Name)) : drvExplorer.TempFiles[path[n]].Name))
                                    {
                                        node.Expand();
                                        curnode = node;
                                        break;
                                    }

                                }
                            }

                        }
                        // Nothing located (e.g. a folder in the Type view) leaves the selection
                        // alone: the tree's own root is no folder of the drive.
                        if (curnode != drvExplorer.treeFolder.Root)
                            drvExplorer.treeFolder.SelectedNode = curnode;
                    }
                    finally
                    {
                        // Also after a failed step, so the tree leaves update mode and repaints.
                        drvExplorer.treeFolder.EndUpdate();
                    }

                    int findid = -1;

                    for (int i = 0; i < drvExplorer.list.Count; i++)
                    {
                        if (drvExplorer.list[i].FileReference == forloc)
                            findid = i;

                    }
                    // Unlike the mouse handler, the menu's Tag is left unchanged.
                    if (findid > -1)
                    {
                        
                        drvExplorer.childLV.EnsureVisible(findid);
                        drvExplorer.childLV.Items[findid].Selected = true;

                    }
                    else
                    {
                        frmMain.myForm.logMessages.CreateMessage(Constants.FindResult_FailedLocate, Logg.LogMessageType.Error);
                    }

                }
            }
            catch
            {
                frmMain.myForm.logMessages.CreateMessage(Constants.FindResult_FailedPath, Logg.LogMessageType.Error);
            }
        }

        /// <summary>
        /// Double buffering plus skipping background erase avoids flicker when owner-drawn rows are
        /// repainted.
        /// </summary>
        public class FlickerFreeListView : ListView
        {
            private const int WM_ERASEBKGND = 0x14;
            public FlickerFreeListView() : base()
            {
                DoubleBuffered = true;
            }

            protected override void WndProc(ref Message m)
            {
                // 0x14 is the Win32 erase-background message; answering it without calling the
                // base leaves the background unerased, and the owner drawing covers each cell
                // instead.
                if (m.Msg == WM_ERASEBKGND)
                {
                    m.Result = IntPtr.Zero;
                    return;
                }
                base.WndProc(ref m);
            }
        }
    }


}
