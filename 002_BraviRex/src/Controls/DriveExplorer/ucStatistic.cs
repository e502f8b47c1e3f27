/*
 * Shows one drive's per-extension file statistics as a tab in the main form's bottom tab panel.
 * Init binds the Statistic and the owning drive explorer, sizes the virtual list and registers a
 * ucTab button whose content is this control. Rows are built on demand by RetrieveVirtualItem and
 * painted by DrawSubItem as icons, truncated text and proportional bar charts. Teardown always
 * runs through the tab button: disposing the drive explorer or calling DisposeStatistic disposes
 * the button, whose Disposed handler clears the explorer's flag, resets IsInit and disposes this
 * control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Principal;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace BraviRex.Controls.DriveExplorer
{
    public partial class ucStatistic : UserControl
    {
        /// <summary>
        /// Set only at the end of Init and cleared when the tab button is disposed.
        /// </summary>
        public bool IsInit = false;

        Statistic fileStatistic;
        public ucTab btn;
        ucDriveExplorer drvExpl;

        public ucStatistic()
        {
            InitializeComponent();
            // Replaces the designer's English header captions with the texts held in Constants.
            statView.Columns[0].Text = Constants.Statistic_clmExtension;
            statView.Columns[1].Text = Constants.Statistic_clmExists;
            statView.Columns[2].Text = Constants.Statistic_clmDeleted;
            statView.Columns[3].Text = Constants.Statistic_clmType;
        }

        public void Init(Statistic _fileStatistic, ucDriveExplorer _drvExpl)
        {
            drvExpl = _drvExpl;
            drvExpl.ShowStatisticDive = true;
            fileStatistic = _fileStatistic;

            // Until this runs the list has zero virtual rows, so RetrieveVirtualItem never reads
            // fileStatistic before it is set. Later changes to StatisticList do not resize the
            // list.
            statView.VirtualListSize = _fileStatistic.StatisticList.Count;
            statView.Refresh();

            btn = new ucTab();
            btn.MyText = string.Format(Constants.DriveExplorer_DriveStatistic, drvExpl.fsi.Name);
            btn.Ico = BraviRex.Properties.Resources.chart;
            btn.FocusChange += new EventHandler(btn_FocusChange);
            // Ties this tab's lifetime to the drive explorer, so the statistics tab goes away with
            // its explorer.
            drvExpl.Disposed += new EventHandler(drvExpl_Disposed);

            btn.AutoSize = true;
            btn.Disposed += new EventHandler(btn_Disposed);

            Dock = DockStyle.Fill;
            
            // The button shows this control in pnlBottomContent when selected and is listed in
            // BottomTabPanel.
            btn.tabContent = this;
            btn.tabPageParent = frmMain.myForm.pnlBottomContent;
            frmMain.myForm.BottomTabPanel.Controls.Add(btn);
            btn.fFocus = true;
            IsInit = true;
        }

        /// <summary>
        /// Whenever this tab's focus changes, the owning drive explorer's tab is given focus if it
        /// does not already have it.
        /// </summary>
        void btn_FocusChange(object sender, EventArgs e)
        {
            if (!drvExpl.btn.fFocus)
            {
                drvExpl.btn.fFocus = true;
            }
        }

        void drvExpl_Disposed(object sender, EventArgs e)
        {
            btn.DisposeButton();
        }

        void btn_Disposed(object sender, EventArgs e)
        {
            // Undoes the flag set in Init, so the explorer knows the statistics view is gone.
            drvExpl.ShowStatisticDive = false;
            IsInit = false;
            Dispose();
        }

        public void DisposeStatistic()
        {
            btn.DisposeButton();
        }

        private void statView_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            e.Item = new ListViewItem();
            // Tag carries the statisticExt entry that statView_DrawSubItem reads. The texts of
            // columns 1 and 2 are never painted, because those cells are drawn as bars.
            e.Item.Tag = fileStatistic.StatisticList[e.ItemIndex];
            e.Item.Text = fileStatistic.StatisticList[e.ItemIndex].ext;
            e.Item.SubItems.Add(string.Format(Constants.DriveExplorer_DriveStatisticSize,
                fileStatistic.StatisticList[e.ItemIndex].countExists,
                fileStatistic.StatisticList[e.ItemIndex].sizeExists));
            e.Item.SubItems.Add(string.Format(Constants.DriveExplorer_DriveStatisticSize,
                fileStatistic.StatisticList[e.ItemIndex].countDeleted,
                fileStatistic.StatisticList[e.ItemIndex].sizeDeleted));
            // Column 3 is the extension's description, or empty when ExtHelper has no entry for
            // it.
            e.Item.SubItems.Add(ExtHelper.File_Descriptions.ContainsKey(fileStatistic.StatisticList[e.ItemIndex].ext) ?
                ExtHelper.File_Descriptions[fileStatistic.StatisticList[e.ItemIndex].ext].Description : "");
        }

        private void statView_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        private void statView_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            Bitmap b = new Bitmap(e.Bounds.Width, e.Bounds.Height);
            Graphics bg = Graphics.FromImage(b);
            // The 7-point font f draws the bar labels, and s, its letter height, sets each bar's
            // height. ss, the height in the control's font, centres the text columns vertically.
            Font f = new Font(this.Font.FontFamily, 7.0f);
            SizeF s = e.Graphics.MeasureString("A", f);
            SizeF ss = e.Graphics.MeasureString("A", this.Font);
            Statistic.statisticExt se = e.Item.Tag as Statistic.statisticExt;
            e.Graphics.PixelOffsetMode = PixelOffsetMode.Half;
            e.Graphics.CompositingMode = CompositingMode.SourceOver;
            e.Graphics.InterpolationMode = InterpolationMode.Bilinear;

            // Image 0 is the fallback icon when the extension has no description entry.
            Image img = ExtHelper.images.Images[0];
            if (ExtHelper.File_Descriptions.ContainsKey(se.ext))
            {
                img = ExtHelper.images.Images[ExtHelper.File_Descriptions[se.ext].ImageIndex];
            }
            SolidBrush gbb = new SolidBrush(Color.Black);
            switch (e.ColumnIndex)
            {
                // Column indexes other than 0 to 3 draw nothing.
                default:
                    return;
                case 0:
                    // Centres a 16-pixel icon. With a row 26 high whose top is 52, imgY = 13 - 8 +
                    // 52 = 57.
                    int imgY = e.Bounds.Height / 2 - 8 + e.Bounds.Top;
                    int textY1 = e.Bounds.Height / 2 - (int)ss.Height / 2 + e.Bounds.Top;
                    int textY2 = e.Bounds.Height / 2 - (int)ss.Height / 2;


                    e.Graphics.DrawImage(img, 5, imgY);
                    // The rectangle starts at x = 26, just right of the icon drawn from x = 5. Its
                    // height, Height - 2*textY2, is about one text line. With a row height of 26
                    // and ss.Height of 13, textY2 = 13 - 6 = 7, giving a height of 12.
                    Rectangle nameRect = new Rectangle(26, textY1, e.Bounds.Width - 27, e.Bounds.Height - textY2 * 2);
                    if (nameRect.Width > 0)
                    {
                        string dotext = se.ext;

                        // Each pass keeps the first Length - 3 characters of the full extension
                        // until the text fits. Text of three characters or fewer that still does
                        // not fit becomes empty. For example, a too-wide "jpeg2000" becomes
                        // "jpeg2", and if that fits, "jpeg2..." is drawn. The width is measured
                        // without the appended "...".
                        while (true)
                        {
                            SizeF sss = e.Graphics.MeasureString(dotext, this.Font);
                            if (sss.Width > nameRect.Width)
                            {
                                if (dotext.Length > 3)
                                    dotext = se.ext.Remove(dotext.Length - 3);
                                else
                                {
                                    dotext = "";
                                    break;
                                }
                                if (dotext.Length == 0)
                                    break;
                            }
                            else
                                break;
                        }

                        if (dotext.Length < se.ext.Length)
                            dotext += "...";
                        e.Graphics.DrawString(dotext, this.Font, gbb, nameRect);
                    }
                    break;
                case 3:
                    int textY = e.Bounds.Height / 2 - (int)ss.Height / 2 + e.Bounds.Top;
                    int textY2_ = e.Bounds.Height / 2 - (int)ss.Height / 2;
                    // Unlike column 0, this rectangle is offset by Bounds.Left, because the column
                    // does not start at the left edge. The same three-character truncation is then
                    // applied to the description text.
                    Rectangle nameRect_ = new Rectangle(e.Bounds.Left + 5, textY, e.Bounds.Width - 7, e.Bounds.Height - textY2_ * 2);

                    if (nameRect_.Width > 0)
                    {
                        string dotext_ = e.SubItem.Text;

                        while (true)
                        {
                            SizeF sss = e.Graphics.MeasureString(dotext_, this.Font);
                            if (sss.Width > nameRect_.Width)
                            {
                                if (dotext_.Length > 3)
                                    dotext_ = e.SubItem.Text.Remove(dotext_.Length - 3);
                                else
                                {
                                    dotext_ = "";
                                    break;
                                }
                                if (dotext_.Length == 0)
                                    break;
                            }
                            else
                                break;
                        }

                        if (dotext_.Length < e.SubItem.Text.Length)
                            dotext_ += "...";
                        e.Graphics.DrawString(dotext_, this.Font, gbb, nameRect_);
                    }
                    break;
                case 1:
                    string maxCExists = fileStatistic.maxExistsCount.ToString();
                    int szMaxCEx = (int)e.Graphics.MeasureString(maxCExists, this.Font).Width;
                    // Space for the widest possible count label, measured from maxExistsCount, is
                    // reserved right of the bar, with a 20-pixel floor for narrow columns.
                    int widthExists = e.Bounds.Width - 12 - szMaxCEx;
                    if (widthExists <= 20) widthExists = 20;
                    int barWidthExists = 1;
                    if (fileStatistic.maxExistsCount > 0)
                        barWidthExists = (int)(se.countExists * widthExists / fileStatistic.maxExistsCount);
                    Rectangle barExists = new Rectangle(e.Bounds.Left + 5, e.Bounds.Top + 2, barWidthExists, (int)s.Height);
                    // A zero-width or zero-height rectangle cannot back a LinearGradientBrush, so
                    // each dimension is forced to at least 1, which also leaves a visible sliver
                    // for a zero count.
                    if (barExists.Width == 0) barExists.Width = 1;
                    if (barExists.Height == 0) barExists.Height = 1;
                    LinearGradientBrush lGradientExists = new LinearGradientBrush(barExists, Color.DarkBlue, Color.Blue, 0f, false);
                    e.Graphics.FillRectangle(lGradientExists, barExists);
                    lGradientExists.Dispose();
                    // The label starts 5 pixels after the bar's end, since the bar begins at Left
                    // + 5.
                    e.Graphics.DrawString(se.countExists.ToString(), f, gbb, new Point(e.Bounds.Left + 10 + barWidthExists, e.Bounds.Top + 2));
                    string maxSExists = Utils.BytesToStr(fileStatistic.maxExistsSize);
                    SizeF szMaxSEx = e.Graphics.MeasureString(maxSExists, this.Font);
                    // The size bar reserves room using the maximum size's text measured in the
                    // control's font, while its label is drawn in the smaller font f.
                    int widthExists2 = e.Bounds.Width - 12 - (int)szMaxSEx.Width;
                    if (widthExists2 <= 20) widthExists2 = 20;
                    int barWidthExists2 = 1;
                    if (fileStatistic.maxExistsSize > 0)
                        barWidthExists2 = (int)(se.sizeExists * widthExists2 / fileStatistic.maxExistsSize);
                    // The second bar sits one bar height plus a pixel below the first, so each
                    // cell stacks a count bar over a size bar.
                    Rectangle barExists2 = new Rectangle(e.Bounds.Left + 5, e.Bounds.Top + 3 + (int)s.Height, barWidthExists2, (int)s.Height);
                    if (barExists2.Width <= 0) barExists2.Width = 1;
                    e.Graphics.FillRectangle(Brushes.Green, barExists2);
                    e.Graphics.DrawString(Utils.BytesToStr(se.sizeExists), f, gbb, new Point(e.Bounds.Left + 10 + barWidthExists2, e.Bounds.Top + 3 + (int)s.Height));
                    break;
                case 2:
                    string maxCDel = fileStatistic.maxDeletedCount.ToString();
                    SizeF szMaxC = e.Graphics.MeasureString(maxCDel, this.Font);
                    int szMaxCDel = (int)szMaxC.Width;
                    int widthDel = e.Bounds.Width - 12 - szMaxCDel;
                    if (widthDel <= 20) widthDel = 20;
                    int barWidthDel = 1;
                    if (fileStatistic.maxDeletedCount > 0)
                        barWidthDel = (int)(se.countDeleted * widthDel / (fileStatistic.maxDeletedCount));
                    Rectangle barDeleted = new Rectangle(e.Bounds.Left + 5, e.Bounds.Top + 2, barWidthDel, (int)s.Height);
                    if (barDeleted.Width == 0) barDeleted.Width = 1;
                    if (barDeleted.Height == 0) barDeleted.Height = 1;
                    LinearGradientBrush lGradientDeleted = new LinearGradientBrush(barDeleted, Color.OrangeRed, Color.Orange, 0f, false);
                    e.Graphics.FillRectangle(lGradientDeleted, barDeleted);
                    lGradientDeleted.Dispose();
                    e.Graphics.DrawString(se.countDeleted.ToString(), f, gbb, new Point(e.Bounds.Left + 10 + barWidthDel, e.Bounds.Top + 2));
                    string maxSDel = Utils.BytesToStr(fileStatistic.maxDeletedSize);
                    SizeF szMaxS = e.Graphics.MeasureString(maxSDel, this.Font);
                    int szMaxSDel = (int)szMaxS.Width;
                    int widthDel2 = e.Bounds.Width - 12 - szMaxSDel;
                    if (widthDel2 <= 20) widthDel2 = 20;
                    int barWidthDel2 = 1;
                    if (fileStatistic.maxDeletedSize > 0)
                        barWidthDel2 = (int)(se.sizeDeleted * widthDel2 / (fileStatistic.maxDeletedSize));
                    Rectangle barDeleted2 = new Rectangle(e.Bounds.Left + 5, e.Bounds.Top + 3 + (int)s.Height, barWidthDel2, (int)s.Height);
                    if (barDeleted2.Width <= 0) barDeleted2.Width = 1;
                    e.Graphics.FillRectangle(Brushes.Red, barDeleted2);
                    e.Graphics.DrawString(Utils.BytesToStr(se.sizeDeleted), f, gbb, new Point(e.Bounds.Left + 10 + barWidthDel2, e.Bounds.Top + 3 + (int)s.Height));
                    break;
            }
            // Releases the brush, font and bitmap created at the start of the handler.
            gbb.Dispose();
            f.Dispose();
            bg.Dispose();
            b.Dispose();
        }

        /// <summary>
        /// Draws nothing itself; every cell's content comes from statView_DrawSubItem.
        /// </summary>
        private void statView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {

        }


        private void ucStatistic_Load(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// ListView that drops background-erase messages and enables double buffering.
        /// </summary>
        public class FlickerFreeListView : System.Windows.Forms.ListView
        {
            const int WM_ERASEBKGND = 0x0014;

            public FlickerFreeListView()
            {
                DoubleBuffered = true;
            }

            protected override void WndProc(ref System.Windows.Forms.Message m)
            {
                // Swallowing this message stops the control from clearing its background before
                // each paint, so the double-buffered paint covers it without a blank frame in
                // between.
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
