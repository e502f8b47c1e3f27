using System.Drawing;
using System.Windows.Forms;

namespace BraviRex.Controls.Preview.TypesPreview
{
    /// <summary>
    /// Shown when a file has nothing to preview: zero size, unreadable, or no image and no text.
    /// </summary>
    public class ucNoPreview : UserControl
    {
        private Label lblNoPreview;

        /// <summary>
        /// Creates the panel with its centred message.
        /// </summary>
        public ucNoPreview()
        {
            this.lblNoPreview = new Label();
            this.SuspendLayout();
            this.lblNoPreview.Dock = DockStyle.Fill;
            this.lblNoPreview.ForeColor = SystemColors.GrayText;
            this.lblNoPreview.Name = "lblNoPreview";
            this.lblNoPreview.Text = "No preview available";
            this.lblNoPreview.TextAlign = ContentAlignment.MiddleCenter;
            this.BackColor = Color.White;
            this.Controls.Add(this.lblNoPreview);
            this.Name = "ucNoPreview";
            this.Size = new Size(300, 150);
            this.ResumeLayout(false);
        }
    }
}
