/*
 * Builds the file toolbar for the drive explorer passed to the constructor. Its buttons are full
 * scan, stop, recover, try to open, find and find deleted. Recover and find deleted work on that
 * explorer directly. Full scan, try to open and find pass the click to frmMain.myForm. The
 * explorer is stored before InitializeComponent, so it is already set when any handler runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FileRescueLib;
using BraviRex.Properties;

using RenveTec;

using BraviRex.Finding;



namespace BraviRex.Controls
{
    public partial class ucFileToolbar : UserControl
    {
        ucDriveExplorer drvE { get; set; }

        public ucFileToolbar(ucDriveExplorer _drvE)
        {
            drvE = _drvE;
            InitializeComponent();
            tbFullAnalyze.Text  = Constants.FileToolBar_tbFullScan;
            tbStopV4.Text       = Constants.FileToolBar_tbStop;
            tbRecover.Text      = Constants.FileToolBar_tbRecover;
            tbTryOpen.Text      = Constants.FileToolBar_tbTryOpen;
            tbFind.Text         = Constants.FileToolBar_tbFind;
            tbFindDeleted.Text  = Constants.FileToolBar_tbFindDeleted;
        }


        /// <summary>
        /// Builds a list from the ids in DeletedFiles, looking each one up in AllFiles, so every
        /// deleted id must also be present there. If nothing is deleted, the result view gets an
        /// empty list. The explorer is put in Tag before Init() is called.
        /// </summary>
        public void tbShowDeleted(object sender, EventArgs e)
        {
            var list = new List<FileInformation>();
            foreach (ulong item in drvE.DeletedFiles.Keys)
            {
                list.Add(drvE.AllFiles[item]);
            }
            new ucFindResult(list) { Tag = drvE }.Init();

        }

        public void tbFind_Click(object sender, EventArgs e)
        {
            Find fnd = new Find(drvE);
            fnd.ShowDialog(this);
            fnd.Dispose();

        }


        public void tbFullAnalyze_Click(object sender, EventArgs e)
        {
            // Stop is disabled by the designer and becomes usable only once a full scan has
            // started from this button.
            this.tbFullAnalyze.Enabled = false;
            this.tbStopV4.Enabled = true;
            frmMain.myForm.tbFullAnalyze_Click(sender, e);
        }
        private void tbRecover_Click(object sender, EventArgs e)
	    {
            drvE.recoverToolStripMenuItem_Click(sender, e);
	    }

        private void tbDrvHex_Click(object sender, EventArgs e)
        {
            frmMain.myForm.miHex_Click(sender, e);
        }

        private void tbDrvStat_Click(object sender, EventArgs e)
        {
            frmMain.myForm.driveStatisticToolStripMenuItem_Click(sender, e);
        }

        private void tbTryOpen_Click(object sender, EventArgs e)
        {
            frmMain.myForm.tbTryOpen_Click(sender, e);
        }

        private void tbFind_Click_1(object sender, EventArgs e)
        {
            // The designer wires the Find button to this handler, which uses the main form's find
            // rather than the local tbFind_Click.
            frmMain.myForm.tbFind_Click(sender, e);
        }

        private void tbStopV4_Click(object sender, EventArgs e)
        {

        }
    }
}
