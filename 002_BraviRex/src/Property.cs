using System;
using System.Windows.Forms;
using RenveTec;

namespace BraviRex
{
    /// <summary>
    /// The program's own properties window, for entries the shell cannot show: deleted or lost
    /// files, and files of a drive that is not ready.
    /// </summary>
    public partial class Property : Form
    {
        /// <param name="drv">The explorer listing the entry</param>
        /// <param name="fi">The entry</param>
        public Property(BraviRex.Controls.ucDriveExplorer drv, FileInformation fi)
        {
            InitializeComponent();
            this.Text = string.Format("{0} Properties", fi.Name);

            // The folder path is built by the same parent walk as Open in Explorer.
            string path = "";
            ulong parent = fi.ParentDirectoryID;
            while (parent != 555 && parent != 333 && parent != drv.FS_total.RootDirectoryID && drv.AllFiles.ContainsKey(parent))
            {
                path = drv.AllFiles[parent].Name + "\\" + path;
                parent = drv.AllFiles[parent].ParentDirectoryID;
            }

            AddRow("Name", fi.Name);
            AddRow("Location", drv.fsi.Name + "\\" + path);
            AddRow("Size", fi.IsFile ? string.Format("{0} ({1} bytes)", Utils.BytesToStr(fi.Size), fi.Size) : "");
            AddRow("Created", DateText(fi.DateCreated));
            AddRow("Modified", DateText(fi.DateWrite));
            AddRow("Accessed", DateText(fi.LastAccess));
            AddRow("First sector", fi.FirstFileSector.ToString());
            AddRow("State", (fi.IsDeleted ? "Deleted" : "Existing") + (fi.InFullScan ? ", found by the full scan" : ""));
        }

        /// <summary>
        /// The window is modeless, so OK closes it itself.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void AddRow(string name, string value)
        {
            lvProperties.Items.Add(new ListViewItem(new string[] { name, value }));
        }

        /// <summary>
        /// DateTime.MinValue means "no date" and shows as "-", as in the file list.
        /// </summary>
        private static string DateText(DateTime date)
        {
            return (date == DateTime.MinValue) ? "-" : date.ToString();
        }
    }
}
