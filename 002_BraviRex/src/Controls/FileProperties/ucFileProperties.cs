using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RenveTec;

namespace BraviRex.Controls.FileProperties
{
    /// <summary>
    /// The metadata tab of the details pane: the fields of the file or folder selected in the
    /// drive explorer.
    /// </summary>
    public partial class ucFileProperties : UserControl
    {
        /// <summary>
        /// The tab button in the details pane.
        /// </summary>
        public ucTab btn;
        private ucDriveExplorer drv;

        /// <summary>
        /// Whether the tab exists; false once it has been closed.
        /// </summary>
        public bool IsInit { get; set; }

        /// <summary>
        /// Adds the metadata tab to the explorer's details pane and brings it to the front.
        /// </summary>
        /// <param name="_drv">The explorer whose selection is shown.</param>
        public ucFileProperties(ucDriveExplorer _drv)
        {
            drv = _drv;
            InitializeComponent();

            IsInit = true;
            btn = new ucTab();
            btn.tabPageParent = drv.ucFilePrevHexMeta.contentpanel;
            btn.tabContent = this;
            btn.Disposed += new EventHandler(btn_Disposed);
            btn.Ico = BraviRex.Properties.Resources.document_info;
            this.Dock = DockStyle.Fill;
            btn.AutoSize = true;
            btn.MyText = "Metadata";
            drv.ucFilePrevHexMeta.paneltab.Controls.Add(btn);
            btn.fFocus = true;
        }

        /// <summary>
        /// Closing the tab turns the metadata pane off in the explorer and disposes this control.
        /// The handler is detached first: ShowProperty = false disposes the button again, and
        /// Mono's Dispose raises Disposed again on a second call.
        /// </summary>
        void btn_Disposed(object sender, EventArgs e)
        {
            btn.Disposed -= new EventHandler(btn_Disposed);
            drv.ShowProperty = false;
            IsInit = false;
            this.Dispose();
        }

        /// <summary>
        /// Shows the fields of fi: name, location, size, dates, attributes, deleted flag, first
        /// sector and data runs.
        /// </summary>
        /// <param name="fi">The selected file or folder.</param>
        /// <param name="list">The explorer's entries, for the folder names of the location.</param>
        public void InitObject(FileInformation fi, Dictionary<ulong, FileInformation> list)
        {
            // The location is built from the parent names, up to the drive's top entry 333 or the
            // first parent the list lacks.
            string path = "";
            ulong parent = fi.ParentDirectoryID;
            while (parent != 333 && list.ContainsKey(parent))
            {
                path = list[parent].Name + "\\" + path;
                parent = list[parent].ParentDirectoryID;
            }

            lvProperties.BeginUpdate();
            lvProperties.Items.Clear();
            AddRow("Name", fi.Name);
            AddRow("Location", path);
            AddRow("Type", fi.IsFile ? "File" : "Folder");
            if (fi.IsFile)
                AddRow("Size", string.Format("{0} ({1} bytes)", Utils.BytesToStr(fi.Size), fi.Size));
            AddRow("Created", DateText(fi.DateCreated));
            AddRow("Accessed", DateText(fi.LastAccess));
            AddRow("Modified", DateText(fi.DateWrite));
            AddRow("Attributes", fi.Attribute.ToString());
            AddRow("Deleted", fi.IsDeleted ? "Yes" : "No");
            AddRow("First sector", fi.FirstFileSector.ToString());
            AddRow("Data runs", fi.DataRuns.Count.ToString());
            for (int i = 0; i < fi.DataRuns.Count; i++)
            {
                AddRow(string.Format("Run {0}", i + 1), string.Format("cluster {0}, {1} clusters", fi.DataRuns[i].StartCluster, fi.DataRuns[i].Length));
            }
            lvProperties.EndUpdate();
        }

        private void AddRow(string name, string value)
        {
            lvProperties.Items.Add(new ListViewItem(new string[] { name, value }));
        }

        /// <summary>
        /// DateTime.MinValue stands for a missing date, shown as "-" like in the file list.
        /// </summary>
        private static string DateText(DateTime date)
        {
            return date == DateTime.MinValue ? "-" : date.ToString();
        }
    }
}
