/*
 * Builds a FAT image with a file in a folder, files in the root and a deleted file, then opens it
 * in the main window on the UI thread. The test drives the Find window through Run: tab 0 only
 * lists matches, tab 1 also checks them and tab 2 unchecks them. After each step it compares the
 * found names, the explorer's checked list, the status bar total and the folder tree's check
 * boxes. It ends by switching to the Type view and clicking a found folder. Each Run adds a result
 * tab, so reading the last tab always gives that run's results.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BraviRex;
using BraviRex.Controls;
using BraviRex.Finding;
using RenveTec;
using Xunit;

namespace Tests
{
    /// <summary>
    /// File > Find, Find and Check, Find and Uncheck (issue 9).
    /// </summary>
    public class FindTests
    {
        [Fact]
        public void FindListsMatchesAndFindAndCheckOrUncheckMarksThem()
        {
            string img = TestImages.Fat(16, 16);
            TestImages.MkDir(img, "DOCS");
            TestImages.Copy(img, "DOCS/A.TXT", TestImages.Bytes(3000, 1));
            TestImages.Copy(img, "DOCS/B.BIN", TestImages.Bytes(1000, 2));
            TestImages.Copy(img, "C.BIN", TestImages.Bytes(500, 3));
            TestImages.Copy(img, "OLD.TXT", TestImages.Bytes(2000, 4));
            // The deleted file stays findable and is listed as "_LD.TXT".
            TestImages.Delete(img, "OLD.TXT");

            UiThread.Run(delegate
            {
                frmMain form = UiThread.Open(img, false);
                try
                {
                    ucDriveExplorer drv = form.pContent.Controls[0] as ucDriveExplorer;

                    // Masks match regardless of case and reach into DOCS and deleted entries.
                    // Names are sorted because the result order is not part of the check.
                    Assert.Equal(new[] { "A.TXT", "_LD.TXT" }, Run(form, drv, 0, "*.txt").Select(f => f.Name).OrderBy(s => s, StringComparer.Ordinal).ToArray());
                    Assert.Empty(Run(form, drv, 0, "nothing?.*"));

                    // Find and Check on "*.BIN" matches B.BIN (1000 bytes) and C.BIN (500 bytes).
                    // The checked list must hold exactly their references.
                    List<FileInformation> bins = Run(form, drv, 1, "*.BIN");
                    Assert.Equal(2, bins.Count);
                    Assert.Equal(bins.Select(f => f.FileReference).OrderBy(r => r), drv.CheckedList.Keys.OrderBy(r => r));
                    // 1000 + 500 = 1500 bytes, and 1500 / 1024 = 1.4648, shown rounded to 1.46 KB
                    // beside the count 2.
                    Assert.Equal(string.Format(Constants.DriveExplorer_MarkedFiles, 2, string.Format(Constants.Utils_KB, Math.Round(1500 / 1024.0, 2))), form.ucStatusBarcs.lblStatusBarStatistic.lblChecked.Text);
                    // The folder holding a marked and an unmarked file shows a mixed box in the tree
                    // (drive > Root > DOCS).
                    _explorer.Tree.Node docs = drv.treeFolder.Root.Children[0].Children[0].Children.Select(c => (_explorer.Tree.Node)c.Tag).Single(n => n.Text == "DOCS");
                    Assert.Equal(CheckState.Indeterminate, docs.CheckState);

                    // "?.bin" matches the one-letter names B.BIN and C.BIN, so unchecking empties
                    // the list, and DOCS, now with no checked file, goes back to unchecked.
                    Run(form, drv, 2, "?.bin");
                    Assert.Empty(drv.CheckedList);
                    Assert.Equal(CheckState.Unchecked, docs.CheckState);

                    // The Type view has no node for a found folder (issue 29): a click on it says so,
                    // and the tree goes on listing the folder chosen in it.
                    ((ToolStrip)drv.Controls.Find("toolFilter", true)[0]).Items["btnType"].PerformClick();
                    // Waits until the rebuilt tree shows two nodes under the drive; one of them is
                    // the ".txt" node selected below.
                    UiThread.Pump(() => drv.treeFolder.Root.Children[0].Children.Count == 2);
                    Run(form, drv, 0, "DOCS");
                    ListView found = (ListView)form.BottomTabPanel.Controls.OfType<ucTab>().Last().tabContent.Controls.Find("fresultView", true)[0];
                    // Reading Handle creates the list view's window, so GetItemRect and the click
                    // act on a real control.
                    IntPtr foundHandle = found.Handle;
                    Rectangle row = found.GetItemRect(0);
                    // Only the messages the click adds are compared: the first Count - logged
                    // entries, so new messages are expected at the start of the list.
                    int logged = form.logMessages.LogMessages.Count;
                    // OnMouseClick is protected, so it is invoked by reflection at a point 60
                    // pixels into the first row, at half its height.
                    typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(found, new object[] { new MouseEventArgs(MouseButtons.Left, 1, row.X + 60, row.Y + row.Height / 2, 0) });
                    Assert.Equal(new[] { Constants.FindResult_FailedLocate }, form.logMessages.LogMessages.Take(form.logMessages.LogMessages.Count - logged).Select(m => m.message));
                    drv.treeFolder.SelectedNode = drv.treeFolder.Root.Children[0].Children.Single(c => ((_explorer.Tree.Node)c.Tag).Text == ".txt");
                    Assert.Contains(drv.list, f => f.Name == "A.TXT");
                }
                finally
                {
                    // Disposing in finally keeps a failed assert from leaving the window open on
                    // the shared UI thread.
                    form.Dispose();
                }
            });
        }

        /// <summary>
        /// Runs the Find window on a tab with a mask and returns the list of the result tab it adds.
        /// </summary>
        private static List<FileInformation> Run(frmMain form, ucDriveExplorer drv, int tab, string mask)
        {
            // A new Find window bound to the explorer; the tab index chooses Find, Find and Check
            // or Find and Uncheck.
            Find find = new Find(drv);
            find.tabControl1.SelectedIndex = tab;
            find.Show(form);
            find.txtMask.Text = mask;
            find.btnOK.PerformClick();
            // One pass of the message loop lets the OK click's work add its result tab before it
            // is read.
            Application.DoEvents();
            ucFindResult result = form.BottomTabPanel.Controls.OfType<ucTab>().Last().tabContent as ucFindResult;
            // The result list is a private field, so it is read by reflection from the tab just
            // added.
            return (List<FileInformation>)typeof(ucFindResult).GetField("list", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(result);
        }
    }
}
