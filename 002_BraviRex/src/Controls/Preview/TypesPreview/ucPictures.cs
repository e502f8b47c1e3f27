using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BraviRex.Controls.Preview.TypesPreview
{
    /// <summary>
    /// Shows a file's bytes as a picture, scaled to fit.
    /// </summary>
    public class ucPictures : UserControl
    {
        private MemoryStream stream;
        private PictureBox picture;

        /// <summary>
        /// Keeps the bytes read from the drive; Init decodes them.
        /// </summary>
        /// <param name="_stream">The file's first bytes (ucPreview reads up to 4 MiB).</param>
        /// <param name="_fi">The file shown (the bytes are all the picture needs).</param>
        public ucPictures(MemoryStream _stream, RenveTec.FileInformation _fi)
        {
            this.stream = _stream;
            this.picture = new PictureBox();
            this.SuspendLayout();
            this.picture.Dock = DockStyle.Fill;
            this.picture.Name = "picture";
            this.picture.SizeMode = PictureBoxSizeMode.Zoom;
            this.BackColor = Color.White;
            this.Controls.Add(this.picture);
            this.Name = "ucPictures";
            this.Size = new Size(300, 150);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Decodes the bytes into the picture. The picture is a copy, because ucPreview closes the
        /// stream once the control is placed.
        /// </summary>
        /// <returns>false when the bytes are no image GDI+ can read.</returns>
        public bool Init()
        {
            try
            {
                this.stream.Seek(0, SeekOrigin.Begin);
                using (Image img = Image.FromStream(this.stream))
                {
                    this.picture.Image = new Bitmap(img);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.picture.Image != null)
            {
                this.picture.Image.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
