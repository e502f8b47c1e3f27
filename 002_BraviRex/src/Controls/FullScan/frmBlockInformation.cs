using System;
using System.Windows.Forms;
using RenveTec.FullScan;

namespace BraviRex.Controls.FullScan
{
    /// <summary>
    /// What the full scan knows about one block of its map: the sectors, the state and the files
    /// that start in it.
    /// </summary>
    public partial class frmBlockInformation : Form
    {
        /// <summary>
        /// Fills the window from fs.BlocksInfo[block]. A file of the block is looked up in
        /// fs.LostFiles (found by its signature) or else in fs.Files (known to the file system).
        /// </summary>
        /// <param name="fs">The scanned file system.</param>
        /// <param name="block">The block number, a key of fs.BlocksInfo.</param>
        public frmBlockInformation(RenveTec.FileSystem fs, ulong block)
        {
            InitializeComponent();
            BlockInfo bi = fs.BlocksInfo[block];

            this.Text = string.Format("Block {0}", block);
            lblSectors.Text = string.Format("Sectors {0} - {1} ({2} sectors)", bi.StartSector, bi.EndSector, bi.EndSector - bi.StartSector + 1);
            // The same three states the map draws: free, used without files (system area), and
            // holding files.
            if (bi.IsFree)
                lblState.Text = string.Format(Constants.FullScan_MouseSelectedBlock, block);
            else if (bi.Files.Count == 0)
                lblState.Text = string.Format(Constants.FullScan_MouseSelectedBlockFat, block);
            else
                lblState.Text = string.Format(Constants.FullScan_MouseSelectedBlockNotFree, block, bi.Files.Count);

            // The scan may still be adding to the block; an index loop over the count taken now
            // reads the files found so far without the enumerator's change check.
            int count = bi.Files.Count;
            for (int i = 0; i < count; i++)
            {
                ulong id = bi.Files[i];
                LostFileInfo lost;
                RenveTec.FileInformation known;
                if (fs.LostFiles.TryGetValue(id, out lost))
                {
                    string type = "";
                    if (Signatures.Signatures.SignaturesList != null && Signatures.Signatures.SignaturesList.ContainsKey(lost.Signature))
                        type = Signatures.Signatures.SignaturesList[lost.Signature].filetype;
                    AddRow(lost.FileName, lost.SectorNumber, lost.Size == 0 ? "?" : Utils.BytesToStr((long)lost.Size), type);
                }
                else if (fs.Files != null && fs.Files.TryGetValue(id, out known))
                {
                    AddRow(known.Name, known.FirstFileSector, Utils.BytesToStr(known.Size), known.IsDeleted ? "Deleted file" : "Existing file");
                }
            }
        }

        private void AddRow(string name, ulong sector, string size, string type)
        {
            lvFiles.Items.Add(new ListViewItem(new string[] { name, sector.ToString(), size, type }));
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
