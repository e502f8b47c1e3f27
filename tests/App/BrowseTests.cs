/*
 * Checks that a FAT16 image built with TestImages opens in the explorer and that the listing,
 * statistics, sorting, marking, grouping by type and filtering come out as a user would see them.
 * A second test checks SortHelper on its own. The first test works on the UI thread, acting on the
 * control through its members, reflection and simulated button clicks. It then pumps messages
 * until each asynchronous rebuild settles. Its steps must run in order, because each one acts on
 * the list, marks and view that the step before left behind.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BraviRex;
using BraviRex.Controls;
using BraviRex.Controls.DriveExplorer;
using RenveTec;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Opening a FAT drive and browsing it (issue 7): the explorer as frmMain.Analize opens it.
    /// </summary>
    public class BrowseTests
    {
        [Fact]
        public void OpenedFat16Image_ShowsFilesAndRegroupsSortsFiltersAndMarks()
        {
            string img = TestImages.Fat(16, 16);
            TestImages.MkDir(img, "DOCS");
            TestImages.Copy(img, "DOCS/A.TXT", TestImages.Bytes(3000, 1));
            TestImages.Copy(img, "DOCS/B.TXT", TestImages.Bytes(1000, 2));
            TestImages.Copy(img, "PIC.JPG", TestImages.Jpeg);
            TestImages.Copy(img, "OLD.TXT", TestImages.Bytes(2000, 3));
            // Copying OLD.TXT and then deleting it leaves a deleted entry, which both the list and
            // the statistics must still report.
            TestImages.Delete(img, "OLD.TXT");

            UiThread.Run(delegate
            {
                frmMain form = UiThread.Open(img, false);
                try
                {
                    ucDriveExplorer drv = (ucDriveExplorer)form.pContent.Controls[0];

                    // The root folder lists the folder first, then the files, the deleted one too.
                    Assert.Equal("DOCS", drv.list[0].Name);
                    FileInformation pic = drv.list.Single(f => f.Name == "PIC.JPG");
                    FileInformation old = drv.list.Single(f => f.IsDeleted);
                    Assert.Equal(TestImages.Jpeg.Length, pic.Size);
                    Assert.Equal(2000, old.Size);
                    Statistic.statisticExt txt = drv.fileStatistic.StatisticList.Single(s => s.ext == ".txt");
                    // The .txt statistics cover the DOCS folder too: A.TXT (3000) plus B.TXT
                    // (1000) give 2 existing files and 4000 bytes, and OLD.TXT gives 1 deleted
                    // file and 2000 bytes.
                    Assert.Equal(new long[] { 2, 4000, 1, 2000 }, new[] { txt.countExists, txt.sizeExists, txt.countDeleted, txt.sizeDeleted });

                    // A click on the Size header sorts up, a second one down; folders stay first.
                    ClickColumn(drv, 1);
                    // Sorting up by size puts OLD.TXT before PIC.JPG only while the JPEG is larger
                    // than 2000 bytes.
                    Assert.Equal(new[] { "DOCS", old.Name, "PIC.JPG" }, drv.list.Select(f => f.Name).ToArray());
                    ClickColumn(drv, 1);
                    Assert.Equal(new[] { "DOCS", "PIC.JPG", old.Name }, drv.list.Select(f => f.Name).ToArray());

                    // Checking the folder's box in the list checks its files.
                    FileInformation docs = drv.list[0];
                    // Setting the item's state alone is not enough; CheckItem is what marks the
                    // two files inside DOCS, so the marked count becomes 2.
                    docs.chekstate = CheckState.Checked;
                    drv.CheckItem(docs.FileReference, CheckState.Checked, docs.Name);
                    Assert.Equal(2, drv.CheckedList.Count);

                    // The Type view groups the files by extension; the ".txt" group holds checked
                    // and unchecked files.
                    ProgramTests.Show(form);
                    ClickButton(drv, "btnType");
                    // The wait ends once the first node under the root holds the two extension
                    // groups, .txt and .jpg.
                    _explorer.Tree.TreeNodeAdv root = drv.treeFolder.Root.Children[0];
                    UiThread.Pump(() => root.Children.Count == 2);
                    Dictionary<string, CheckState> groups = root.Children.ToDictionary(c => ((_explorer.Tree.Node)c.Tag).Text, c => ((_explorer.Tree.Node)c.Tag).CheckState);
                    // The .txt group is Indeterminate because A.TXT and B.TXT are checked while
                    // OLD.TXT is not.
                    Assert.Equal(CheckState.Indeterminate, groups[".txt"]);
                    Assert.Equal(CheckState.Unchecked, groups[".jpg"]);

                    // View > Filters > Existing Files off leaves the deleted file alone.
                    ClickButton(drv, "btnNormal");
                    drv.ShowExists = false;
                    // The list is rebuilt asynchronously, so the wait allows it to be null until
                    // only OLD.TXT remains.
                    UiThread.Pump(() => drv.list != null && drv.list.Count == 1);
                    Assert.True(drv.list[0].IsDeleted);

                    // Turned on again, the marks keep their size (issue 21).
                    drv.ShowExists = true;
                    UiThread.Pump(() => drv.list != null && drv.list.Count == 3);
                    // The two marked files hold 3000 + 1000 = 4000 bytes, and 4000 / 1024 = 3.906,
                    // which shows as 3.91 KB.
                    Assert.Equal("Marked: 2 (3.91 KB)", form.ucStatusBarcs.lblStatusBarStatistic.lblChecked.Text);
                }
                finally
                {
                    // The form is disposed inside the delegate, so it is released on the thread
                    // that created it.
                    form.Dispose();
                }
            });
        }

        [Fact]
        public void SortHelper_KeepsFoldersFirstAndOrdersTiesByName()
        {
            FileInformation dirB = new FileInformation { Name = "b", IsFile = false };
            FileInformation dirA = new FileInformation { Name = "A", IsFile = false };
            FileInformation small = new FileInformation { Name = "z.txt", IsFile = true, Size = 10 };
            FileInformation big = new FileInformation { Name = "c.txt", IsFile = true, Size = 99 };
            FileInformation same = new FileInformation { Name = "a.txt", IsFile = true, Size = 10 };
            List<FileInformation> list = new List<FileInformation> { big, small, dirB, same, dirA };

            // Folders come first, ordered by name without regard to case (A before b). The two
            // size-10 files tie and are ordered by name (a.txt before z.txt), and the size-99 file
            // comes last. SizeDown reverses this whole sequence, folders and ties included.
            Assert.Equal(new[] { dirA, dirB, same, small, big }, SortHelper.Sort(list, ucDriveExplorer.SortVariant.SizeUp));
            Assert.Equal(new[] { dirB, dirA, big, small, same }, SortHelper.Sort(list, ucDriveExplorer.SortVariant.SizeDown));
            Assert.Equal(new[] { dirA, dirB, same, big, small }, SortHelper.Sort(list, ucDriveExplorer.SortVariant.NameUp));
        }

        private static void ClickColumn(ucDriveExplorer drv, int column)
        {
            // OnColumnClick is not public, so reflection raises the column click on the ListView
            // as a header click would.
            typeof(ListView).GetMethod("OnColumnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(drv.childLV, new object[] { new ColumnClickEventArgs(column) });
        }

        /// <summary>
        /// Clicks a button of the view strip as a user does, who sees it only when its whole text
        /// is drawn inside it.
        /// </summary>
        private static void ClickButton(ucDriveExplorer drv, string name)
        {
            ToolStrip strip = (ToolStrip)drv.Controls.Find("toolFilter", true)[0];
            ToolStripItem button = strip.Items[name];
            Rectangle bounds = button.Bounds;
            // The measured width of the text must be smaller than the button's height, or the test
            // fails with the message below.
            Assert.True(bounds.Height > TextRenderer.MeasureText(button.Text, button.Font).Width, name + " is shorter than its text");
            using (Bitmap drawn = new Bitmap(strip.Width, strip.Height))
            {
                strip.DrawToBitmap(drawn, new Rectangle(Point.Empty, strip.Size));
                // The button counts as drawn when at least one pixel inside its bounds has a
                // brightness below 0.3; a button that is light all over fails.
                Assert.True(Enumerable.Range(bounds.Left, bounds.Width).Any(x => Enumerable.Range(bounds.Top, bounds.Height).Any(y => drawn.GetPixel(x, y).GetBrightness() < 0.3f)), name + " is not drawn");
            }
            button.PerformClick();
            // DoEvents handles the messages the click posted before the test reads the explorer's
            // state.
            Application.DoEvents();
        }
    }
}
