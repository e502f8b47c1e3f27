using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using _explorer.Tree;
using BraviRex.Controls;
using RenveTec;

namespace BraviRex.Finding
{
    /// <summary>
    /// Finds the opened drive's files by a name mask (* and ?). Tab 0 lists them, tab 1 also
    /// marks them for recovery and tab 2 clears their marks; the list opens as a find-result tab
    /// at the bottom.
    /// </summary>
    public partial class Find : Form
    {
        private ucDriveExplorer drv;

        /// <summary>
        /// Creates the window for the given explorer; the caller picks the tab.
        /// </summary>
        /// <param name="_drv">The explorer whose files are searched.</param>
        public Find(ucDriveExplorer _drv)
        {
            drv = _drv;
            InitializeComponent();
        }

        /// <summary>
        /// Lists every entry of AllFiles (deleted ones too, the drive's top entry aside) whose name
        /// matches the mask, case aside. On tabs 1 and 2 each match is checked or unchecked the way
        /// a click on its box in the list does it, so CheckedList, the status bar and the find
        /// results follow; the tree's boxes are then redrawn from the new states.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string mask = txtMask.Text.Trim();
            if (mask.Length == 0)
                mask = "*";
            Regex re = new Regex("^" + Regex.Escape(mask).Replace("\\*", ".*").Replace("\\?", ".") + "$", RegexOptions.IgnoreCase);

            List<FileInformation> found = new List<FileInformation>();
            foreach (FileInformation fi in drv.AllFiles.Values)
            {
                if (fi.FileReference != 333 && re.IsMatch(fi.Name))
                    found.Add(fi);
            }

            if (tabControl1.SelectedIndex > 0)
            {
                CheckState cs = tabControl1.SelectedIndex == 1 ? CheckState.Checked : CheckState.Unchecked;
                foreach (FileInformation fi in found)
                {
                    fi.chekstate = cs;
                    drv.CheckItem(fi.FileReference, cs, fi.Name);
                }
                drv.treeFolder.BeginUpdate();
                foreach (TreeNodeAdv tn in drv.treeFolder.Root.Children)
                    SyncNode(tn.Tag as Node);
                drv.treeFolder.EndUpdate();
                drv.childLV.Refresh();
            }

            ucFindResult fr = new ucFindResult(found);
            fr.Tag = drv;
            fr.Init();

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Gives a tree node and its loaded children the check state of their entries.
        /// Placeholder children carry no entry and are left alone.
        /// </summary>
        private static void SyncNode(Node node)
        {
            ucDriveExplorer.myNode mn = node.Tag as ucDriveExplorer.myNode;
            if (mn == null)
                return;
            node.CheckState = mn.FileInform.chekstate;
            foreach (Node child in node.Nodes)
                SyncNode(child);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
