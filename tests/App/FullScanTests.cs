using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BraviRex;
using BraviRex.Controls;
using BraviRex.Controls.FullScan;
using BraviRex.Recovery;
using RenveTec;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Drive > Full Drive Scan: the scan tab, its block map, the lost files in the tree, Stop (issue 10).
    /// </summary>
    public class FullScanTests
    {
        [Fact]
        public void FullScanFindsLostJpegUnderFullScanFolder_AndStopEndsAScan()
        {
            // A file on the first data cluster (an empty drive would offer the scan itself), then a
            // one-cluster JPEG and a PNG with no directory entry; the PNG's start sizes the JPEG.
            byte[] jpeg = TestImages.Jpeg.Take(2046).Concat(new byte[] { 0xFF, 0xD9 }).ToArray();
            string img = TestImages.Fat(16, 16, 4);
            byte[] boot = File.ReadAllBytes(img).Take(512).ToArray();
            // First data sector (reserved + FATs + root folder), past A.TXT's 4-sector cluster.
            long sector = BitConverter.ToUInt16(boot, 14) + boot[16] * BitConverter.ToUInt16(boot, 22) + BitConverter.ToUInt16(boot, 17) / 16 + 4;
            TestImages.Copy(img, "A.TXT", TestImages.Bytes(100, 1));
            TestImages.WriteRaw(img, sector * 512, jpeg);
            TestImages.WriteRaw(img, sector * 512 + 2048, TestImages.Png);
            string big = TestImages.Fat(16, 256);
            TestImages.Copy(big, "A.TXT", TestImages.Bytes(100, 1));
            string target = TestImages.NewFolder();

            UiThread.Run(delegate
            {
                BraviRex.Signatures.Signatures.LoadSignatures();
                frmMain form = UiThread.Open(img, false);
                try
                {
                    ucDriveExplorer drv = form.pContent.Controls[0] as ucDriveExplorer;
                    FileSystem fs = drv.FS_total;
                    form.miFullScan_Click(null, EventArgs.Empty);
                    ucFullScan scan = form.BottomTabPanel.Controls.OfType<ucTab>().Last().tabContent as ucFullScan;
                    UiThread.Pump(() => drv.AllFiles.Values.Any(f => f.InFullScan));
                    Assert.False(scan.IsProgress);
                    Assert.Equal(fs.TotalSectors, fs.SectorsDone);

                    // The map: the JPEG's block holds it; a click on its cell (the map scrolled back
                    // to the top, as it follows the scan) shows the block.
                    ulong block = (ulong)sector / fs.SectorsInBlock;
                    Assert.Contains(1000000001UL, fs.BlocksInfo[block].Files);
                    ((ScrollBar)scan.Controls.Find("scrollBar", true)[0]).Value = 0;
                    Control map = scan.Controls.Find("panelMap", true)[0];
                    int perLine = (map.Width - 1) / 11;
                    MouseEventArgs at = new MouseEventArgs(MouseButtons.Left, 1, (int)block % perLine * 11 + 5, (int)block / perLine * 11 + 5, 0);
                    string shown = null;
                    Timer user = new Timer { Interval = 100 };
                    user.Tick += delegate
                    {
                        Form info = Application.OpenForms.OfType<frmBlockInformation>().FirstOrDefault();
                        if (info != null)
                        {
                            user.Stop();
                            shown = info.Controls.Find("lblSectors", true)[0].Text + "|" + string.Join(",", ((ListView)info.Controls.Find("lvFiles", true)[0]).Items.Cast<ListViewItem>().Select(i => i.Text));
                            info.Close();
                        }
                    };
                    user.Start();
                    Raise(map, "OnMouseMove", at);
                    Raise(map, "OnMouseClick", at);
                    user.Dispose();
                    Assert.Equal(string.Format("Sectors {0} - {1} ({2} sectors)|A.TXT,File1.jpg", block * fs.SectorsInBlock, (block + 1) * fs.SectorsInBlock - 1, fs.SectorsInBlock), shown);

                    // The tree: 888 > Sector NNN > File1.jpg, recovered under those folders.
                    FileInformation lost = drv.AllFiles[1000000001];
                    Assert.Equal(".jpg", lost.Extension);
                    Assert.Equal(888UL, drv.AllFiles[lost.ParentDirectoryID].ParentDirectoryID);
                    Assert.Equal(Constants.FullScan_FolderForFullScanFiles, drv.AllFiles[888].Name);
                    lost.chekstate = CheckState.Checked;
                    drv.CheckItem(lost.FileReference, CheckState.Checked, lost.Name);
                    frmRecovery rec = new frmRecovery(drv, 0);
                    rec.Show(form);
                    rec.txtPath.Text = target;
                    rec.btnRecover.PerformClick();
                    UiThread.Pump(() => rec.IsDisposed);
                    string path = Path.Combine(target, Constants.FullScan_FolderForFullScanFiles, drv.AllFiles[lost.ParentDirectoryID].Name, "File1.jpg");
                    Assert.Equal(jpeg, File.ReadAllBytes(path));

                    // A second scan is offered no more.
                    Assert.True(drv.IsFullScan);
                    Assert.False(drv.myToolbar.tbFullAnalyze.Enabled);
                }
                finally
                {
                    form.Dispose();
                }

                // Stop (the file tool bar's button) ends a running scan early.
                form = UiThread.Open(big, false);
                try
                {
                    ucDriveExplorer drv = form.pContent.Controls[0] as ucDriveExplorer;
                    Settings.settings.ConfirmRecoveryAbort = false;
                    form.miFullScan_Click(null, EventArgs.Empty);
                    UiThread.Pump(() => drv.FS_total.SectorsDone > 0);
                    drv.myToolbar.tbStopV4.PerformClick();
                    UiThread.Pump(() => drv.FullElements.ContainsKey(888));
                    Assert.True(drv.FS_total.SectorsDone < drv.FS_total.TotalSectors);
                }
                finally
                {
                    form.Dispose();
                }
            });
        }

        [Fact]
        public void FullScanOfADriveWithNoFileSystemCountsItsProgressInMapCells()
        {
            // 4000 sectors of 2048 bytes: the map has a cell per sector, while the scan itself
            // counts in blocks of two sectors (issue 29).
            string img = Path.Combine(TestImages.NewFolder(), "raw.img");
            File.WriteAllBytes(img, new byte[4000 * 2048]);

            UiThread.Run(delegate
            {
                BraviRex.Signatures.Signatures.LoadSignatures();
                // The drive shows no files, so the program offers the full scan: OK.
                Timer user = new Timer { Interval = 100 };
                user.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Text == Constants.DriveExplorer_FullScanConfirmCaption).ToList())
                    {
                        box.DialogResult = DialogResult.OK;
                    }
                };
                user.Start();
                // As UiThread.Open opens it; the drive's list stays empty.
                Settings.settings.ShowPreview = Settings.settings.ShowProperty = Settings.settings.ShowStatisticDive = false;
                ExtHelper.CreateIcoList();
                frmMain form = new frmMain();
                IntPtr handle = form.Handle;
                try
                {
                    ucDriveExplorer drv = new ucDriveExplorer();
                    IntPtr explorerHandle = drv.Handle;
                    drv.Init(new ImageDrive(img), null, true);
                    UiThread.Pump(() => drv.FullElements.ContainsKey(888));
                    user.Dispose();
                    ucFullScan scan = form.BottomTabPanel.Controls.OfType<ucTab>().Last().tabContent as ucFullScan;
                    Assert.Equal(string.Format(Constants.FullScan_ScanProgress, 4000, 4000, 4000, 4000), scan.Controls.Find("lblInfo", true)[0].Text);
                }
                finally
                {
                    form.Dispose();
                }
            });
        }

        private static void Raise(Control c, string method, MouseEventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { e });
        }
    }
}
