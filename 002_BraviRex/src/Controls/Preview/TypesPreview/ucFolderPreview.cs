/*
 * Summarises a folder from the ids in info.fi.ReservedFilesInFolder: each id is looked up in the
 * explorer's entry dictionary, the found entries are tallied, and the counts become the text of
 * one label filling the control.
 */
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace BraviRex.Controls.Preview.TypesPreview
{
    /// <summary>
    /// A folder's summary: what it holds directly, among the entries the explorer shows.
    /// </summary>
    public class ucFolderPreview : UserControl
    {
        private Label lblSummary;

        /// <summary>
        /// Counts the folder's sub-folders, files and deleted files, and the files' total size.
        /// </summary>
        /// <param name="info">The folder (info.fi) and the explorer's entries (info.list).</param>
        public ucFolderPreview(ucPreview.FSInfo info)
        {
            int folders = 0, files = 0, deleted = 0;
            long size = 0;
            foreach (ulong id in info.fi.ReservedFilesInFolder)
            {
                RenveTec.FileInformation child;
                // An id missing from info.list is skipped, so it counts as neither file nor
                // folder.
                if (!info.list.TryGetValue(id, out child))
                    continue;
                if (child.IsFile)
                {
                    files++;
                    // Deleted files count both as files and as deleted, and their bytes go into
                    // the total; e.g. files of 10, 20 and 30 bytes, one deleted, give "Files: 3"
                    // over 60 bytes and "Deleted files: 1".
                    size += child.Size;
                    if (child.IsDeleted)
                        deleted++;
                }
                else
                {
                    // Every entry that is not a file counts as a folder, deleted or not.
                    folders++;
                }
            }

            StringBuilder sb = new StringBuilder();
            sb.AppendLine(info.fi.Name);
            sb.AppendLine();
            sb.AppendLine(string.Format("Folders: {0}", folders));
            sb.AppendLine(string.Format("Files: {0} ({1})", files, Utils.BytesToStr(size)));
            sb.AppendLine(string.Format("Deleted files: {0}", deleted));
            // This line is about the folder itself, not about its entries.
            if (info.fi.IsDeleted)
                sb.AppendLine("The folder is deleted");

            this.lblSummary = new Label();
            this.SuspendLayout();
            this.lblSummary.Dock = DockStyle.Fill;
            this.lblSummary.Name = "lblSummary";
            this.lblSummary.Padding = new Padding(10);
            this.lblSummary.Text = sb.ToString();
            this.BackColor = Color.White;
            this.Controls.Add(this.lblSummary);
            this.Name = "ucFolderPreview";
            this.Size = new Size(300, 150);
            this.ResumeLayout(false);
        }
    }
}
