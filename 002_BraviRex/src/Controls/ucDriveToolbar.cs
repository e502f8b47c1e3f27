/*
 * Builds the drive toolbar: one strip whose buttons open drive files, rescan drives, and create,
 * load or remove a drive image. Each click handler passes the click on to the main form through
 * frmMain.myForm. Button captions are taken from Constants, replacing the designer's text.
 */
using System;
using System.Windows.Forms;
using FileRescueLib;
using BraviRex.Properties;


namespace BraviRex.Controls
{
    public partial class ucDriveToolbar : UserControl
    {
        public ucDriveToolbar()
        {
            // The buttons exist only after InitializeComponent runs, so the caption assignments
            // below must follow it.
            InitializeComponent();
            this.tbOpenDrive.Text                   = Constants.DriveToolBar_tbOpenDrive;
            this.tbRescanDrives.Text                = Constants.DriveToolBar_tbRescan;
            this.tbCreateDriveImage.Text            = Constants.DriveToolBar_tbCreate;
            this.tbLoadDriveImage.Text              = Constants.DriveToolBar_tbLoad;
            this.tbRemoveDriveImage.Text            = Constants.DriveToolBar_tbRemove;
        }

        private void tbOpenDrive_EnabledChanged(object sender, EventArgs e)
        {

        }
        private void tbOpenDrive_ButtonClick(object sender, EventArgs e)
        {
            // The button stays disabled while Analize(true) runs on the UI thread. It is enabled
            // again only if Analize returns normally.
            tbOpenDrive.Enabled = false;
            frmMain.myForm.Analize(true);
            tbOpenDrive.Enabled = true;
        }

        public void tbRemoveDriveImage_Click(object sender, EventArgs e)
        {
            // Public, so other code can start a removal the same way a click does.
            frmMain.myForm.tbRemoveDriveImage_Click(sender, e);
        }

        private void tbCreateDriveImage_Click(object sender, EventArgs e)
        {
            frmMain.myForm.miCreateDriveImage_Click(sender, e);

        }

        private void tbLoadDriveImage_Click(object sender, EventArgs e)
        {
            frmMain.myForm.miLoadDriveImage_Click(sender, e);

        }
        private void tbRescanDrives_Click(object sender, EventArgs e)
        {
            frmMain.myForm.miRescanDrives_Click(sender, e);
        }

    }
}
