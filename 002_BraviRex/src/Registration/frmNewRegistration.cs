using System;
using System.Windows.Forms;
using Licence;
using Microsoft.Win32;

namespace BraviRex.Registration
{
    /// <summary>
    /// Registration key entry. OK has the key judged; an accepted key is stored with the name and
    /// the status is set again, a refused one is reported in the window and nothing is stored.
    /// </summary>
    public partial class frmNewRegistration : Form
    {
        /// <summary>
        /// Builds the window.
        /// </summary>
        public frmNewRegistration()
        {
            this.InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (LicenceCheck.Check(this.txtName.Text, this.txtKey.Text) == 0)
            {
                this.lblStatus.Text = "The registration key is not valid.";
                return;
            }

            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(Settings.SettingsPath + @"\Registration"))
            {
                rk.SetValue("Name", this.txtName.Text);
                rk.SetValue("Key", this.txtKey.Text);
            }

            new RegVerify().SetRegStatus();
            this.DialogResult = DialogResult.OK;
        }
    }
}
