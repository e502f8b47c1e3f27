using System;
using System.Windows.Forms;

namespace BraviRex.AnalyzeWait
{
    /// <summary>
    /// Modal wait window shown while a drive is read or a tree is built. The caller closes it;
    /// Cancel only raises Canceled.
    /// </summary>
    public partial class frmAnalyze : Form
    {
        /// <summary>
        /// Raised by the Cancel button
        /// </summary>
        public event EventHandler Canceled;

        /// <summary>
        /// The text above the count
        /// </summary>
        public string StringForView
        {
            get
            {
                return lblText.Text;
            }
            set
            {
                lblText.Text = value;
            }
        }

        /// <summary>
        /// The file system being read; while it is set, its TotalElements is shown as the count of
        /// records found. Set from the reading thread.
        /// </summary>
        public RenveTec.FileSystem fs { get; set; }

        /// <param name="flag">Whether the window offers Cancel</param>
        public frmAnalyze(bool flag)
        {
            InitializeComponent();
            btnCancel.Visible = flag;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            RenveTec.FileSystem f = fs;
            if (f != null)
            {
                lblCount.Text = f.TotalElements.ToString();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (Canceled != null)
            {
                Canceled(this, EventArgs.Empty);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            timer.Stop();
            base.OnFormClosed(e);
        }
    }
}
