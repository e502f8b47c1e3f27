using System;
using System.Windows.Forms;

namespace BraviRex.Registration
{
    /// <summary>
    /// Tells the user that the program is an unregistered trial copy; Enter Key opens the key
    /// entry, Continue goes on in trial mode.
    /// </summary>
    public partial class Trial : Form
    {
        /// <summary>
        /// Builds the window.
        /// </summary>
        public Trial()
        {
            this.InitializeComponent();
        }

        private void btnEnterKey_Click(object sender, EventArgs e)
        {
            new frmNewRegistration().ShowDialog(this);
            if (Settings.DemoN == 0)
            {
                this.Close();
            }
        }
    }
}
