/*
 * Dialog that shows how many files, and how many deleted files, were found along with their sizes,
 * and lets the user start a full drive scan or skip it. The choice and the "remember" flag go to
 * Settings.settings, which is saved whenever the window closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BraviRex.Controls.DriveExplorer
{
    /// <summary>
    /// Окно результата ЛАйт скана
    /// </summary>
    public partial class LiteScanResult : Form
    {
        public struct DFI
        {
            public long TotslSize;
            public long Total;
            public long DeletedSize;
            public long Deleted;
        }

        public LiteScanResult(DFI dfi)
        {
            InitializeComponent();
            // Each format receives the count first and the size second.
            lblTotal.Text = string.Format(Constants.LiteScanResult_TotalFiles, dfi.Total, dfi.TotslSize);
            lblDeleted.Text = string.Format(Constants.LiteScanResult_DeletedFiles, dfi.Deleted, dfi.DeletedSize);
        }

        private void button2_Click(object sender, EventArgs e)
        {

            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {

            // Only this button sets RunFullscan to true; the cancel button leaves it as it was.
            Settings.settings.RunFullscan = true;
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void chkNotShowThis_CheckedChanged(object sender, EventArgs e)
        {
            // Every toggle of the box clears RunFullscan, so only a later Full Drive Scan click
            // sets it again.
            Settings.settings.RunFullscan = false;
            Settings.settings.NotShowLiteScanResult = chkNotShowThis.Checked;
        }

        private void LiteScanResult_FormClosed(object sender, FormClosedEventArgs e)
        {
            Settings.settings.Save();
        }

        private void LiteScanResult_Load(object sender, EventArgs e)
        {
            this.Icon = Properties.Resources.set_FR_FAT;
            // The texts set by the designer are replaced from Constants when the form loads.
            this.Text = Constants.frmAnalizeWait_Title;
            label1.Text = Constants.frmAnalizeWait_lblTop;
            label5.Text = Constants.frmAnalizeWait_lblHint;
            this.chkNotShowThis.Text = Constants.frmAnalizeWait_chcSave;
            this.btnOk.Text = Constants.frmAnalizeWait_btnScan;
            this.btnCancel.Text = Constants.frmAnalizeWait_btnNoScan;
           
        }
    }
}
