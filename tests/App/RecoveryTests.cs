using System;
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
            string img = TestImages.Fat(16, 16);
            TestImages.MkDir(img, "DOCS");
            TestImages.Copy(img, "DOCS/A.TXT", a);
            TestImages.Copy(img, "DOCS/B.TXT", b);
            TestImages.Copy(img, "BIG.BIN", big);
            TestImages.Copy(img, "DOCS/OLD.TXT", old);
            TestImages.Delete(img, "DOCS/OLD.TXT");
            string target = TestImages.NewFolder();
            string docs = Path.Combine(target, "DOCS");

            RunSta(delegate
            {
                frmMain form = Open(img);
                try
                {
                    ucDriveExplorer drv = form.pContent.Controls[0] as ucDriveExplorer;
                    FileInformation folder = drv.list.Single(f => f.Name == "DOCS");
                    folder.chekstate = CheckState.Checked;
                    drv.CheckItem(folder.FileReference, CheckState.Checked, folder.Name);
                    Assert.Equal(3, drv.CheckedList.Count);

                    Recover(form, drv, target, false);
                    Assert.Equal(a, File.ReadAllBytes(Path.Combine(docs, "A.TXT")));
                    Assert.Equal(b, File.ReadAllBytes(Path.Combine(docs, "B.TXT")));
                    Assert.Equal(old, File.ReadAllBytes(Path.Combine(docs, "_LD.TXT")));
                    Assert.Contains(form.logMessages.LogMessages, m => m.message.Contains(Path.Combine(docs, "B.TXT")));

                    // A second recovery replaces longer files left in the folder.
                    File.WriteAllBytes(Path.Combine(docs, "A.TXT"), TestImages.Bytes(9000, 5));
                    Recover(form, drv, target, false);
                    Assert.Equal(a, File.ReadAllBytes(Path.Combine(docs, "A.TXT")));

                    // Cancel right after the start: the 4 MiB file is not written whole.
                    FileInformation bigFile = drv.AllFiles.Values.Single(f => f.Name == "BIG.BIN");
                    bigFile.chekstate = CheckState.Checked;
                    drv.CheckItem(bigFile.FileReference, CheckState.Checked, bigFile.Name);
                    string bigTarget = TestImages.NewFolder();
                    Recover(form, drv, bigTarget, true);
                    string bigPath = Path.Combine(bigTarget, "BIG.BIN");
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
            Settings.settings.ConfirmRecoveryAbort = false;
            frmRecovery rec = new frmRecovery(drv, 0);
            rec.Show(form);
            rec.txtPath.Text = target;
            rec.btnRecover.PerformClick();
            if (cancel)
                rec.btnCancel.PerformClick();
            Pump(() => rec.IsDisposed);
        }

        /// <summary>
        /// Opens the image as Drive > Open Drive Files opens a loaded image.
        /// </summary>
        private static frmMain Open(string img)
        {
            new Settings().Load();
            Settings.settings.ShowPreview = false;
            Settings.settings.ShowProperty = false;
            Settings.settings.ShowStatisticDive = false;
            Settings.settings.NotShowLiteScanResult = true;
            Settings.settings.RunFullscan = false;
            ExtHelper.CreateIcoList();
            frmMain form = new frmMain();
            IntPtr handle = form.Handle;
            // What frmMain.Analize does for a loaded image (the drive list's selection handler
            // needs the tool bar that frmMain's Load makes).
            ucDriveExplorer drv = new ucDriveExplorer();
            drv.Init(new ImageDrive(img), null, true);
            Pump(() => drv.list != null && drv.list.Count > 0);
            return form;
        }

        /// <summary>
        /// Pumps the UI thread's messages until done holds, for at most 30 s.
        /// </summary>
        private static void Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done());
        }

        private static void RunSta(ThreadStart body)
        {
            Exception error = null;
            Thread t = new Thread(delegate ()
            {
                try
                {
                    // The program runs inside Application.Run, which installs this context; the
                    // explorer's BackgroundWorkers post their completion through it.
                    SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                    body();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            Assert.True(t.Join(TimeSpan.FromMinutes(2)), "the UI thread did not finish");
            if (error != null)
            {
                throw new Exception("UI thread failed", error);
            }
        }
    }
}
