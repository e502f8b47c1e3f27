using System;
using System.Drawing;
using System.Windows.Forms;

namespace CommonLibrary.Forms
{
    /// <summary>
    /// The About window: the program's name, version, links and licence. The caller sets every
    /// text and handles btnEnter; btnOrder opens OrderLink.
    /// </summary>
    public partial class AboutForm : Form
    {
        /// <summary>
        /// Builds the window with empty texts.
        /// </summary>
        public AboutForm()
        {
            this.InitializeComponent();
        }

        /// <summary>The program's name, also in the title.</summary>
        public string ProgrammName
        {
            get { return this.lblName.Text; }
            set { this.lblName.Text = value; this.Text = "About " + value; }
        }

        /// <summary>What the program does.</summary>
        public string ProgrammDescription
        {
            get { return this.lblDescription.Text; }
            set { this.lblDescription.Text = value; }
        }

        /// <summary>The version line.</summary>
        public string ProgrammVersion
        {
            get { return this.lblVersion.Text; }
            set { this.lblVersion.Text = value; }
        }

        /// <summary>The picture at the top.</summary>
        public Image Background
        {
            get { return this.picBackground.Image; }
            set { this.picBackground.Image = value; }
        }

        /// <summary>The caption of the home page link.</summary>
        public string HomeLbl
        {
            get { return this.lblHome.Text; }
            set { this.lblHome.Text = value; }
        }

        /// <summary>The caption of the support link.</summary>
        public string SupportLbl
        {
            get { return this.lblSupport.Text; }
            set { this.lblSupport.Text = value; }
        }

        /// <summary>The home page address.</summary>
        public string HomeLink
        {
            get { return this.lnkHome.Text; }
            set { this.lnkHome.Text = value; }
        }

        /// <summary>The support address.</summary>
        public string SupportLink
        {
            get { return this.lnkSupport.Text; }
            set { this.lnkSupport.Text = value; }
        }

        /// <summary>The copyright notice.</summary>
        public string ProtectedLbl
        {
            get { return this.lblProtected.Text; }
            set { this.lblProtected.Text = value; }
        }

        /// <summary>The caption of the licensee.</summary>
        public string LicensedToLbl
        {
            get { return this.lblLicensedTo.Text; }
            set { this.lblLicensedTo.Text = value; }
        }

        /// <summary>The caption of the number of copies.</summary>
        public string LicensedCopies
        {
            get { return this.lblCopies.Text; }
            set { this.lblCopies.Text = value; }
        }

        /// <summary>The licensee.</summary>
        public string LicensedName
        {
            get { return this.lblLicensedName.Text; }
            set { this.lblLicensedName.Text = value; }
        }

        /// <summary>The number of licensed copies.</summary>
        public string LicensedCount
        {
            get { return this.lblLicensedCount.Text; }
            set { this.lblLicensedCount.Text = value; }
        }

        /// <summary>The address btnOrder opens.</summary>
        public string OrderLink { get; set; }

        private void lnk_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SafeProcStart.Start(((LinkLabel)sender).Text);
        }

        private void btnOrder_Click(object sender, EventArgs e)
        {
            SafeProcStart.Start(this.OrderLink);
        }
    }
}
