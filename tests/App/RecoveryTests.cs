/*
 * Recovers checked entries of a small FAT16 image to a folder through the recovery window, driving
 * the form on the shared UI thread. One test checks a folder, which brings in a deleted file, and
 * recovers it three times in a row, each time through Recover. The second run lands on a file that
 * was lengthened in place, and the third adds a 4 MiB file and cancels at once. The explorer's
 * check state carries over between runs, so each later recovery still includes the earlier marks.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BraviRex;
using BraviRex.Controls;
using BraviRex.Recovery;
using RenveTec;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Recovering the marked files to a folder through frmRecovery (issue 8).
    /// </summary>
    public class RecoveryTests
    {
        [Fact]
        public void MarkedFolder_IsRecoveredUnderItsFolders_AgainOverOldFiles_AndCancelStops()
        {
            byte[] a = TestImages.Bytes(3000, 1);
            byte[] b = TestImages.Bytes(1000, 2);
            byte[] old = TestImages.Bytes(2000, 3);
            byte[] big = TestImages.Bytes(4 * 1048576, 4);
            // A 16 MiB FAT16 volume image, the same call the drive list tests use for their 16 MiB
            // FAT16 partition.
            string img = TestImages.Fat(16, 16);
            TestImages.MkDir(img, "DOCS");
            TestImages.Copy(img, "DOCS/A.TXT", a);
            TestImages.Copy(img, "DOCS/B.TXT", b);
            TestImages.Copy(img, "BIG.BIN", big);
            TestImages.Copy(img, "DOCS/OLD.TXT", old);
            // OLD.TXT is written last and then deleted, so no later write can reuse its clusters
            // and its data stays readable as a deleted entry.
            TestImages.Delete(img, "DOCS/OLD.TXT");
            string target = TestImages.NewFolder();
            string docs = Path.Combine(target, "DOCS");

            UiThread.Run(delegate
            {
                frmMain form = UiThread.Open(img, false);
                try
                {
                    ucDriveExplorer drv = form.pContent.Controls[0] as ucDriveExplorer;
                    FileInformation folder = drv.list.Single(f => f.Name == "DOCS");
                    // The item's state and the explorer's CheckItem are both set, and the checked
                    // list then holds three entries.
                    folder.chekstate = CheckState.Checked;
                    drv.CheckItem(folder.FileReference, CheckState.Checked, folder.Name);
                    Assert.Equal(3, drv.CheckedList.Count);

                    Recover(form, drv, target, false);
                    Assert.Equal(a, File.ReadAllBytes(Path.Combine(docs, "A.TXT")));
                    Assert.Equal(b, File.ReadAllBytes(Path.Combine(docs, "B.TXT")));
                    // The deleted file loses the first character of its name, so it comes back as
                    // _LD.TXT and still holds all 2000 of its bytes.
                    Assert.Equal(old, File.ReadAllBytes(Path.Combine(docs, "_LD.TXT")));
                    Assert.Contains(form.logMessages.LogMessages, m => m.message.Contains(Path.Combine(docs, "B.TXT")));

                    // A second recovery replaces longer files left in the folder.
                    File.WriteAllBytes(Path.Combine(docs, "A.TXT"), TestImages.Bytes(9000, 5));
                    // The file on disk is now 9000 bytes, and the recovered data is 3000. The
                    // assertion below holds only if the target is cut to the new length, not just
                    // overwritten from its start.
                    Recover(form, drv, target, false);
                    Assert.Equal(a, File.ReadAllBytes(Path.Combine(docs, "A.TXT")));

                    // Cancel right after the start: the 4 MiB file is not written whole.
                    FileInformation bigFile = drv.AllFiles.Values.Single(f => f.Name == "BIG.BIN");
                    // DOCS stays checked, so this run writes its files too; only BIG.BIN's length
                    // is checked.
                    bigFile.chekstate = CheckState.Checked;
                    drv.CheckItem(bigFile.FileReference, CheckState.Checked, bigFile.Name);
                    string bigTarget = TestImages.NewFolder();
                    Recover(form, drv, bigTarget, true);
                    string bigPath = Path.Combine(bigTarget, "BIG.BIN");
                    // Either nothing was written, or fewer than the 4194304 bytes of the whole
                    // file were.
                    Assert.True(!File.Exists(bigPath) || new FileInfo(bigPath).Length < big.Length);
                }
                finally
                {
                    form.Dispose();
                }
            });
        }

        /// <summary>
        /// File > Recover: the window on the marked files, the target typed in, Recover (and
        /// Cancel at once when cancel is set); returns when the window has closed itself.
        /// </summary>
        private static void Recover(frmMain form, ucDriveExplorer drv, string target, bool cancel)
        {
            // Set before the window opens, so that Cancel does not ask for confirmation.
            Settings.settings.ConfirmRecoveryAbort = false;
            frmRecovery rec = new frmRecovery(drv, 0);
            rec.Show(form);
            rec.txtPath.Text = target;
            rec.btnRecover.PerformClick();
            if (cancel)
                rec.btnCancel.PerformClick();
            // The window disposes itself when recovery ends or is cancelled. Pump fails the test
            // if that takes more than 30 s.
            UiThread.Pump(() => rec.IsDisposed);
        }
    }
}
