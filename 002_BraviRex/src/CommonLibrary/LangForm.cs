using System.IO;
using System.Windows.Forms;

namespace CommonLibrary
{
    /// <summary>
    /// The choice of the interface language on the first start.
    /// </summary>
    public partial class LangForm : Form
    {
        private readonly string url;
        private readonly string helpFile;

        /// <summary>
        /// The chosen language, lowercased as the settings store it.
        /// </summary>
        public string SelectedLanguage { get; set; }

        /// <summary>
        /// Lists the shipped languages, English first.
        /// </summary>
        /// <param name="url">The vendor's web site, offered as a link</param>
        /// <param name="programName">Shown in the title</param>
        /// <param name="version">Shown in the title</param>
        /// <param name="firstStart">Greets the user on the program's first start</param>
        /// <param name="helpFile">The help file F1 opens, in the current directory</param>
        public LangForm(string url, string programName, string version, bool firstStart, string helpFile)
        {
            this.InitializeComponent();
            this.url = url;
            this.helpFile = helpFile;
            this.Text = programName + " " + version;
            this.lblWelcome.Visible = firstStart;
            this.lnkSite.Text = url;
            this.cmbLanguage.Items.AddRange(new LanguageHelper().Init("English (Default)"));
            this.cmbLanguage.SelectedIndex = 0;
        }

        /// <summary>
        /// Shows the window modally; SelectedLanguage then holds the language in the list.
        /// </summary>
        public void ShowThis()
        {
            this.ShowDialog();
            this.SelectedLanguage = this.cmbLanguage.SelectedItem.ToString().ToLower();
        }

        private void lnkSite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SafeProcStart.Start(this.url);
        }

        private void LangForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                Help.ShowHelp(this, Path.Combine(Application.StartupPath, this.helpFile));
            }
        }
    }
}
