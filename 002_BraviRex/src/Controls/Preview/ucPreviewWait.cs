using System.Windows.Forms;

namespace BraviRex.Controls.Preview
{
    /// <summary>
    /// The "loading" panel shown while a preview is read from the drive. ucPreview writes the
    /// bytes read so far into label1.
    /// </summary>
    public partial class ucPreviewWait : UserControl
    {
        /// <summary>
        /// Creates the panel with the loading text.
        /// </summary>
        public ucPreviewWait()
        {
            InitializeComponent();
            this.label1.Text = Constants.Preview_Loading;
        }
    }
}
