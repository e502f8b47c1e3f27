/*
 * Shows drives in a tree on the left and a view for the selected row on the right. Changing the
 * selection swaps the right panel between a details view (ucPhysDriveInfo) and a welcome view
 * (ucWelcome), and sets the drive toolbar buttons on frmMain.myForm to match. When the context
 * menu opens, its items are enabled from those toolbar buttons and from the type of the view in
 * the main form's pContent. Clicks on menu items are passed on to the main form's handlers, so the
 * menu and the main form share one implementation.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Management;
using Tree = _explorer.Tree;

namespace BraviRex.Controls
{
    public partial class ucDrives : UserControl
    {
        public ucDrives()
        {
            InitializeComponent();

            // Headers are set by index, which follows the order of Columns.Add in
            // InitializeComponent: Name, Label, FS, Start, Size. Reordering those adds without
            // changing these lines would put the wrong text on a column.
            treeDrives.Columns[0].Header = Constants.Drives_clmName;
            treeDrives.Columns[1].Header = Constants.Drives_clmLabel;
            treeDrives.Columns[2].Header = Constants.Drives_clmFS;
            treeDrives.Columns[3].Header = Constants.Drives_clmStart;
            treeDrives.Columns[4].Header = Constants.Drives_clmSize;

            miAnalyze.Text = Constants.Main_miDriveOpen;
            miFullScan.Text = Constants.Main_miDriveScan;
            scanLostDrivesToolStripMenuItem.Text = Constants.Main_miDriveScanLost;
            miHexViewer.Text = Constants.Main_miDriveHex;
            miCreateDriveImage.Text = Constants.Main_miDriveCreateImage;
            loadDriveImageToolStripMenuItem.Text = Constants.Main_miDriveLoadImage;
            miRemoveDriveImage.Text = Constants.Main_miDriveImageRemove;
            rescanDrivesToolStripMenuItem.Text = Constants.Main_miDriveRescan;
            removeScanInformationToolStripMenuItem.Text = Constants.Main_miDriveRemoveScanInfo;
            saveScanInformationToolStripMenuItem.Text = Constants.Main_miDriveSaveScanInfo;
            openScanInformationToolStripMenuItem.Text = Constants.Main_miDriveOpenScanInfo;

            // Only the name column (nodeTextBox1) and the size column (nodeTextBox2) get bold
            // drawing; the Label, FS and Start columns keep the normal font.
            nodeTextBox1.DrawText += nodeTextBox1_DrawText;
            nodeTextBox2.DrawText += nodeTextBox2_DrawText;
        }

        /// <summary>
        /// The bold font of the rows that hold the selection, made once.
        /// </summary>
        private System.Drawing.Font boldFont;

        /// <summary>
        /// Draws a level-2 row's size in bold when any of its child rows is selected. The bold font
        /// is built from the first e.Font that reaches this point and is then kept in boldFont for
        /// all later rows. It is shared with nodeTextBox1_DrawText.
        /// </summary>
        private void nodeTextBox2_DrawText(object sender, Tree.NodeControls.DrawEventArgs e)
        {
            if (e.Node.Level == 2)
            {
                foreach (var node in e.Node.Children)
                    if (node.IsSelected)
                    {
                        if (node.IsSelected)
                            e.Font = boldFont ?? (boldFont = new System.Drawing.Font(e.Font, System.Drawing.FontStyle.Bold));
                    }
            }
        }

        /// <summary>
        /// Same rule as nodeTextBox2_DrawText, applied to the name column and using the same cached
        /// boldFont.
        /// </summary>
        private void nodeTextBox1_DrawText(object sender, Tree.NodeControls.DrawEventArgs e)
        {
            if (e.Node.Level == 2)
            {
                foreach (var node in e.Node.Children)
                    if (node.IsSelected)
                    {
                        if (node.IsSelected)
                            e.Font = boldFont ?? (boldFont = new System.Drawing.Font(e.Font, System.Drawing.FontStyle.Bold));
                    }
            }
        }

        private void treeDrives_SelectionChanged(object sender, EventArgs e)
        {
            // When the selection is cleared, the right panel and the toolbar keep whatever they
            // showed before.
            if (treeDrives.SelectedNode == null) return;

            // The tree row's Tag holds a model node, and that node's own Tag holds the drive
            // element, if the row has one.
            Tree.Node selNode = treeDrives.SelectedNode.Tag as Tree.Node;

            // If the panel is empty, pName stays empty, both Contains tests fail, and a new view
            // is docked in.
            string pName = "";

            if (pnlRight.Controls.Count > 0)
            {
                Control parent = pnlRight.Controls[0];
                pName = parent.GetType().Name;
            }

            FileSystemElement fse = selNode.Tag as FileSystemElement;

            if (fse != null)
            {
                // The test compares exact types, so only an element whose type is exactly
                // ImageDrive enables the remove button.
                frmMain.myForm.driveToolbar.tbRemoveDriveImage.Enabled = fse.GetType() == typeof(ImageDrive);

                // A details panel already showing is only refilled; otherwise the view shown is
                // disposed and a new one is docked in.
                if (!pName.Contains("ucPhysDriveInfo"))
                {
                    while (pnlRight.Controls.Count > 0) pnlRight.Controls[0].Dispose();
                    ucPhysDriveInfo ucAbout = new ucPhysDriveInfo(fse) { Dock = DockStyle.Fill };
                    pnlRight.Controls.Add(ucAbout);
                }
                else
                {
                    ucPhysDriveInfo driveInfo = pnlRight.Controls[0] as ucPhysDriveInfo;
                    driveInfo.GenarateListView(fse);
                }

                // Example: selecting an ImageDrive enables Remove and Open and disables Create.
                // Selecting any other element enables all of Create and Open and disables Remove.
                frmMain.myForm.driveToolbar.tbCreateDriveImage.Enabled = true;

                if (fse.GetType() == typeof(ImageDrive)) frmMain.myForm.driveToolbar.tbCreateDriveImage.Enabled = false;

                frmMain.myForm.driveToolbar.tbOpenDrive.Enabled = true;
            }
            else
            {
                // Rows without a drive element show the welcome view. If the welcome view is
                // already shown, the toolbar is left unchanged.
                if (!pName.Contains("ucWelcome"))
                {
                    frmMain.myForm.driveToolbar.tbRemoveDriveImage.Enabled = false;

                    while (pnlRight.Controls.Count > 0) pnlRight.Controls[0].Dispose();
                    ucWelcome ucAbout = new ucWelcome() { Dock = DockStyle.Fill };
                    pnlRight.Controls.Add(ucAbout);
                    frmMain.myForm.driveToolbar.tbCreateDriveImage.Enabled = false;
                    frmMain.myForm.driveToolbar.tbOpenDrive.Enabled = false;
                }
            }
        }

        private void driveMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            miAnalyze.Enabled = frmMain.myForm.driveToolbar.tbOpenDrive.Enabled;
            miRemoveDriveImage.Enabled = frmMain.myForm.driveToolbar.tbRemoveDriveImage.Enabled;

            // Controls[0] of pContent is taken as the view the main form currently shows. The hex
            // viewer is offered only while a drive explorer is that view.
            miHexViewer.Enabled = frmMain.myForm.pContent.Controls[0].GetType() == typeof(ucDriveExplorer);
			// Creating, opening or removing an image needs this control to be the shown view and
			// the matching toolbar button to be enabled.
			miCreateDriveImage.Enabled = frmMain.myForm.pContent.Controls[0].GetType() == typeof(ucDrives) && frmMain.myForm.driveToolbar.tbCreateDriveImage.Enabled;
			miAnalyze.Enabled = frmMain.myForm.pContent.Controls[0].GetType() == typeof(ucDrives) && frmMain.myForm.driveToolbar.tbOpenDrive.Enabled;
			miRemoveDriveImage.Enabled = frmMain.myForm.pContent.Controls[0].GetType() == typeof(ucDrives) && frmMain.myForm.driveToolbar.tbRemoveDriveImage.Enabled;

			// A full scan is offered only in a drive explorer that has not yet done one.
			if (frmMain.myForm.pContent.Controls[0].GetType() == typeof(ucDriveExplorer))
            {
                ucDriveExplorer drive = frmMain.myForm.pContent.Controls[0] as ucDriveExplorer;
                miFullScan.Enabled = !drive.IsFullScan;
            }
            else
            {
                miFullScan.Enabled = false;
            }
        }

        /// <summary>
        /// Forwards to the main form so that the menu item and the main form run the same code.
        /// </summary>
        private void miAnalize_Click(object sender, EventArgs e)
        {
            frmMain.myForm.miAnalyze_Click(sender, e);
        }

        private void miCreateDriveImage_Click(object sender, EventArgs e)
        {
            frmMain.myForm.miCreateDriveImage_Click(sender, e);
        }

        private void loadDriveImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmMain.myForm.miLoadDriveImage_Click(sender, e);
        }

        private void rescanDrivesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmMain.myForm.miRescanDrives_Click(sender, e);
        }

        private void treeDrives_Leave(object sender, EventArgs e)
        {
            treeDrives.Refresh();
        }

        private void miRemoveDI_Click(object sender, EventArgs e)
        {
            frmMain.myForm.driveToolbar.tbRemoveDriveImage_Click(sender, e);
        }

        private void miHexViewer_Click(object sender, EventArgs e)
        {
            frmMain.myForm.miHex_Click(sender, e);
        }

        private void miFullScan_Click(object sender, EventArgs e)
        {
            frmMain.myForm.miFullScan_Click(sender, e);
        }
    }
}
