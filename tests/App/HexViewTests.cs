using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Be.Windows.Forms;
using BraviRex;
using BraviRex.Controls;
using BraviRex.Controls.HexControl;
using BraviRex.HexViewer;
using RenveTec;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Hex view of the drive and of a file (issue 12).
    /// </summary>
    public class HexViewTests
    {
        [Fact]
        public void DriveViewGoesToSectorAndFindsAndFileViewShowsTheFileBytes()
        {
            string img = TestImages.Fat(16, 16);
            // LIVE.BIN spans more than one 64 KiB page of the file view; GONE.BIN two 2 KiB clusters.
            byte[] live = TestImages.Bytes(70000, 1);
            byte[] gone = TestImages.Bytes(3000, 2);
            TestImages.Copy(img, "LIVE.BIN", live);
            TestImages.Copy(img, "GONE.BIN", gone);
            TestImages.Delete(img, "GONE.BIN");
            byte[] needle = Encoding.ASCII.GetBytes("HexNeedle42");
            TestImages.WriteRaw(img, 30000 * 512 + 100, needle);
            TestImages.WriteRaw(img, 30002 * 512 + 7, needle);
            byte[] disk = File.ReadAllBytes(img);

            UiThread.Run(delegate
            {
                frmMain form = UiThread.Open(img, false);
                try
                {
                    ucDriveExplorer drv = form.pContent.Controls[0] as ucDriveExplorer;

                    // Drive > HexViewer
                    form.miHex_Click(null, EventArgs.Empty);
                    ucHexBox hex = HexBoxOf(form);
                    HexBox view = hex.hexBoxView;
                    ToolStripItemCollection items = hex.Controls.OfType<ToolStrip>().Single().Items;
                    Assert.Equal("of 32768", items["lblSectorsOf"].Text);
                    Assert.Equal(disk.Length, view.ByteProvider.Length);
                    Assert.Equal(0, view.CurrentLineM);
                    Assert.Equal(disk.Take(512).ToArray(), Read(view.ByteProvider, 0, 512));

                    items["toolStripButton1"].PerformClick();
                    Assert.Equal(8, view.BytesPerLine);
                    items["toolStripButton2"].PerformClick();
                    Assert.Equal(16, view.BytesPerLine);

                    // Go to sector 30000: it comes to the top of the view.
                    items["sectorCount"].Text = "30000";
                    items["toolStripButton3"].PerformClick();
                    Assert.Equal(30000 * 512, view.CurrentLineM);
                    // Previous sector; the sector box follows the view once it is drawn.
                    items["toolStripButton5"].PerformClick();
                    Assert.Equal(29999 * 512, view.CurrentLineM);
                    UiThread.Pump(() => items["sectorCount"].Text == "29999");

                    // Find (match case off), then Next goes to the following match.
                    items["tbHexFind"].PerformClick();
                    FindHex find = form.OwnedForms.OfType<FindHex>().Single();
                    find.Controls["txtFind"].Text = "hexneedle42";
                    ((Button)find.Controls["btnFind"]).PerformClick();
                    Assert.Equal(30000 * 512 + 100, view.SelectionStart);
                    Assert.Equal(needle.Length, view.SelectionLength);
                    items["tbHexNext"].PerformClick();
                    Assert.Equal(30002 * 512 + 7, view.SelectionStart);
                    Assert.Equal(needle.Length, view.SelectionLength);

                    // File > HexViewer on a live and on a deleted file.
                    Assert.Equal(live, FileView(form, drv, "LIVE.BIN"));
                    Assert.Equal(gone, FileView(form, drv, "_ONE.BIN"));
                }
                finally
                {
                    form.Dispose();
                }
            });
        }

        /// <summary>
        /// Selects the named file in the list and opens File > HexViewer; the bytes the view shows.
        /// </summary>
        private static byte[] FileView(frmMain form, ucDriveExplorer drv, string name)
        {
            int i = drv.list.FindIndex(f => f.Name == name);
            drv.childLV.SelectedIndices.Clear();
            drv.childLV.Items[i].Selected = true;
            Application.DoEvents();
            form.miHexViewerFile_Click(null, EventArgs.Empty);
            IByteProvider provider = HexBoxOf(form).hexBoxView.ByteProvider;
            return Read(provider, 0, (int)provider.Length);
        }

        /// <summary>
        /// The hex box of the viewer opened last, once its Load has run.
        /// </summary>
        private static ucHexBox HexBoxOf(frmMain form)
        {
            frmHexViewer viewer = form.OwnedForms.OfType<frmHexViewer>().Last();
            UiThread.Pump(() => viewer.Controls.OfType<ucHexBox>().Any());
            ucHexBox hex = viewer.Controls.OfType<ucHexBox>().Single();
            Assert.True(hex.IsInit);
            return hex;
        }

        private static byte[] Read(IByteProvider provider, long start, int count)
        {
            byte[] b = new byte[count];
            for (int i = 0; i < count; i++)
            {
                b[i] = provider.ReadByte(start + i);
            }
            return b;
        }
    }
}
