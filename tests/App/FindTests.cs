using System;
using System.Collections.Generic;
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
            TestImages.Delete(img, "OLD.TXT");

            RunSta(delegate
            {
                frmMain form = Open(img);
                try
                {
                    ucDriveExplorer drv = form.pContent.Controls[0] as ucDriveExplorer;

                    Assert.Equal(new[] { "A.TXT", "_LD.TXT" }, Run(form, drv, 0, "*.txt").Select(f => f.Name).OrderBy(s => s, StringComparer.Ordinal).ToArray());
                    Assert.Empty(Run(form, drv, 0, "nothing?.*"));

                    List<FileInformation> bins = Run(form, drv, 1, "*.BIN");
                    Assert.Equal(2, bins.Count);
                    Assert.Equal(bins.Select(f => f.FileReference).OrderBy(r => r), drv.CheckedList.Keys.OrderBy(r => r));
                    Assert.Equal(string.Format(Constants.DriveExplorer_MarkedFiles, 2, string.Format(Constants.Utils_KB, Math.Round(1500 / 1024.0, 2))), form.ucStatusBarcs.lblStatusBarStatistic.lblChecked.Text);
                    // The folder holding a marked and an unmarked file shows a mixed box in the tree
                    // (drive > Root > DOCS).
                    _explorer.Tree.Node docs = drv.treeFolder.Root.Children[0].Children[0].Children.Select(c => (_explorer.Tree.Node)c.Tag).Single(n => n.Text == "DOCS");
                    Assert.Equal(CheckState.Indeterminate, docs.CheckState);

                    Run(form, drv, 2, "?.bin");
                    Assert.Empty(drv.CheckedList);
                    Assert.Equal(CheckState.Unchecked, docs.CheckState);
                }
                finally
                {
                    form.Dispose();
                }
            });
        }

        /// <summary>
        /// Runs the Find window on a tab with a mask and returns the list of the result tab it adds.
        /// </summary>
        private static List<FileInformation> Run(frmMain form, ucDriveExplorer drv, int tab, string mask)
        {
            Find find = new Find(drv);
            find.tabControl1.SelectedIndex = tab;
            find.Show(form);
            find.txtMask.Text = mask;
            find.btnOK.PerformClick();
            Application.DoEvents();
            ucFindResult result = form.BottomTabPanel.Controls.OfType<ucTab>().Last().tabContent as ucFindResult;
            return (List<FileInformation>)typeof(ucFindResult).GetField("list", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(result);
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
