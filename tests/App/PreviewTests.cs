/*
 * Builds a FAT image holding a picture, a text file, an empty file, a folder and a deleted photo,
 * then selects each entry in the file list. After each selection it checks which control the
 * preview pane ends up showing, and reads fields from the metadata pane. Select imitates a click
 * and lets the message loop run. Shown waits until the loading placeholder has gone, and Field
 * reads one row of the metadata list. One step checks two selections in a row: switching from the
 * picture to the empty file before the picture has loaded must leave the empty file's view in
 * place.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BraviRex;
using BraviRex.Controls;
using BraviRex.Controls.Preview;
using BraviRex.Controls.Preview.TypesPreview;
using RenveTec;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The preview and metadata panes follow the selection in the file list (issue 11).
    /// </summary>
    public class PreviewTests
    {
        [Fact]
        public void SelectedFilesShowPicturesTextNoPreviewFolderSummaryAndMetadata()
        {
            string img = TestImages.Fat(16, 16);
            TestImages.MkDir(img, "DOCS");
            TestImages.Copy(img, "DOCS/IN.TXT", TestImages.Bytes(100, 1));
            TestImages.Copy(img, "PIC.PNG", Picture(ImageFormat.Png));
            TestImages.Copy(img, "NOTE.TXT", System.Text.Encoding.ASCII.GetBytes("hello preview"));
            TestImages.Copy(img, "EMPTY.TXT", new byte[0]);
            TestImages.Copy(img, "PHOTO.JPG", Picture(ImageFormat.Jpeg));
            // The photo is deleted after copying, so it is only reachable as a deleted entry.
            TestImages.Delete(img, "PHOTO.JPG");

            UiThread.Run(delegate
            {
                // Signatures are loaded before the drive opens, ahead of the preview's
                // detected-type label.
                BraviRex.Signatures.Signatures.LoadSignatures();
                frmMain form = UiThread.Open(img, true);
                try
                {
                    ucDriveExplorer drv = form.pContent.Controls[0] as ucDriveExplorer;

                    FileInformation png = Select(drv, "PIC.PNG");
                    Assert.IsType<ucPictures>(Shown(drv));
                    Assert.Equal(string.Format(Constants.Preview_SignTypeDetect, ".png", "PNG image"), drv.ucPreview1.Controls.Find("lblType", false)[0].Text);
                    Assert.Equal("PIC.PNG", Field(drv, "Name"));
                    // The metadata's first sector must match the FirstFileSector the file list
                    // holds for the same file.
                    Assert.Equal(png.FirstFileSector.ToString(), Field(drv, "First sector"));
                    Assert.Equal("No", Field(drv, "Deleted"));

                    // The deleted photo is listed with "_" as its first letter and still previews
                    // as a picture.
                    Select(drv, "_HOTO.JPG");
                    Assert.IsType<ucPictures>(Shown(drv));
                    Assert.Equal("Yes", Field(drv, "Deleted"));

                    Select(drv, "NOTE.TXT");
                    // Trim keeps the comparison to the file's text alone.
                    Assert.Equal("hello preview", ((RichTextBox)Shown(drv)).Text.Trim());

                    Select(drv, "EMPTY.TXT");
                    // A zero-byte file gets the no-preview control.
                    Assert.IsType<ucNoPreview>(Shown(drv));

                    // The picture chosen and, before it has loaded, the empty file: the picture's
                    // worker ends and its view does not come back over the empty file's.
                    drv.childLV.SelectedIndices.Clear();
                    drv.childLV.Items[drv.list.FindIndex(f => f.Name == "PIC.PNG")].Selected = true;
                    // The preview's private worker thread is read by reflection. It must still be
                    // running here, or the switch to the empty file would not overlap a load.
                    Thread loading = (Thread)typeof(ucPreview).GetField("mythread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(drv.ucPreview1);
                    Assert.True(loading.IsAlive);
                    drv.childLV.SelectedIndices.Clear();
                    drv.childLV.Items[drv.list.FindIndex(f => f.Name == "EMPTY.TXT")].Selected = true;
                    // Waits for the picture's worker to end. DoEvents then runs anything it posted
                    // to the UI thread before the check.
                    UiThread.Pump(() => !loading.IsAlive);
                    Application.DoEvents();
                    Assert.IsType<ucNoPreview>(Shown(drv));

                    // A folder gets the folder summary, and its metadata type reads "Folder".
                    Select(drv, "DOCS");
                    Assert.IsType<ucFolderPreview>(Shown(drv));
                    Assert.Equal("Folder", Field(drv, "Type"));
                }
                finally
                {
                    form.Dispose();
                }
            });
        }

        /// <summary>
        /// Selects the named entry in the file list, as a click on it does.
        /// </summary>
        internal static FileInformation Select(ucDriveExplorer drv, string name)
        {
            // A name not in the list gives -1, and the Items indexer then throws.
            int i = drv.list.FindIndex(f => f.Name == name);
            // Clearing first leaves the named entry as the only selection.
            drv.childLV.SelectedIndices.Clear();
            drv.childLV.Items[i].Selected = true;
            // Letting the message loop run gives the selection-change handlers a chance to update
            // the panes before returning.
            Application.DoEvents();
            return drv.list[i];
        }

        /// <summary>
        /// The control the preview shows once the "loading" panel is gone.
        /// </summary>
        private static Control Shown(ucDriveExplorer drv)
        {
            Panel panel = drv.ucPreview1.Controls.OfType<Panel>().Single();
            // Pumps until the panel holds a single control that is not the wait placeholder.
            UiThread.Pump(() => panel.Controls.Count == 1 && !(panel.Controls[0] is ucPreviewWait));
            return panel.Controls[0];
        }

        /// <summary>
        /// A field's value in the metadata pane.
        /// </summary>
        private static string Field(ucDriveExplorer drv, string name)
        {
            ListView view = drv.ucFileProperties1.Controls.OfType<ListView>().Single();
            // The value is in the second column. Single throws if the field is missing or appears
            // twice.
            return view.Items.Cast<ListViewItem>().Single(i => i.Text == name).SubItems[1].Text;
        }

        private static byte[] Picture(ImageFormat format)
        {
            // Encodes a 16 by 16 bitmap filled with one color in the given format and returns the
            // encoded bytes.
            using (Bitmap bmp = new Bitmap(16, 16))
            using (MemoryStream ms = new MemoryStream())
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.SteelBlue);
                }
                // The Graphics object is disposed before Save, so the fill is complete when the
                // bitmap is encoded.
                bmp.Save(ms, format);
                return ms.ToArray();
            }
        }
    }
}
