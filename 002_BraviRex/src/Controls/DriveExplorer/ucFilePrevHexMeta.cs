/*
 * Hosts a tab strip with a content panel beneath it. It shows itself when a tab is added to the
 * strip and hides once the last one is removed. A docking button's icon follows the drive-explorer
 * location setting.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;

namespace BraviRex.Controls.DriveExplorer
{
    public partial class ucFilePrevHexMeta : UserControl
    {

        public ucFilePrevHexMeta()
        {
            InitializeComponent();
            if (Settings.settings != null)
            {
                // True selects the horizontal-split icon and false the vertical one. The
                // constructor changes the image only when Settings.settings exists, so with no
                // settings it keeps the designer's vertical image.
                if (Settings.settings._drvExplorerLocation)
                {
                    btnDocking.Image = BraviRex.Properties.Resources.window_split_hor;
                }
                else
                {
                    btnDocking.Image = BraviRex.Properties.Resources.window_split_ver;
                }
            }
        }

        private void btnDocking_Click(object sender, EventArgs e)
        {
            // The icon is picked from the settings flag read after this toggle, not from the
            // toggled property itself.
            frmMain.myForm.drvExplLocationChange = !frmMain.myForm.drvExplLocationChange;
            if (Settings.settings._drvExplorerLocation)
            {
                btnDocking.Image = BraviRex.Properties.Resources.window_split_hor;
            }
            else
            {
                btnDocking.Image = BraviRex.Properties.Resources.window_split_ver;
            }
        }

        private void paneltab_ControlAdded(object sender, ControlEventArgs e)
        {
            // Each add leaves at least one tab, so the control is shown whenever a tab arrives.
            if (paneltab.Controls.Count > 0)
            {
                Show();
            }
        }

        private void paneltab_ControlRemoved(object sender, ControlEventArgs e)
        {
            if (paneltab.Controls.Count == 0)
            {
                Hide();
            }

        }

    }
}
