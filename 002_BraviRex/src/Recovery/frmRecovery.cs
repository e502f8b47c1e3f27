using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using BraviRex.Controls;
using RenveTec;

namespace BraviRex.Recovery
{
    /// <summary>
    /// Recovers the files marked in a drive explorer into a folder the user picks, each under its
    /// folders on the drive, with a progress bar and Cancel.
    /// </summary>
    public partial class frmRecovery : Form
    {
        private ucDriveExplorer drv;
        private List<FileInformation> files = new List<FileInformation>();
        private BackgroundWorker worker;
        private long totalBytes;
        private int lastPercent = -1;
        private bool running;
        private volatile bool cancel;

        /// <summary>
        /// Collects the marked files. A marked ID is looked up in FullElements, which SetCheckedList
        /// checks it against and which holds every folder of its path.
        /// </summary>
        /// <param name="_drv">The explorer whose CheckedList is recovered.</param>
        /// <param name="mode">What to recover; every caller passes 0, the marked files (the
        /// unwired "Recover marked" item passes it too).</param>
        public frmRecovery(ucDriveExplorer _drv, int mode)
        {
            drv = _drv;
            InitializeComponent();
            foreach (ulong id in drv.CheckedList.Keys)
            {
                FileInformation fi;
                if (drv.FullElements.TryGetValue(id, out fi) && fi.IsFile)
                {
                    files.Add(fi);
                    totalBytes += fi.Size;
                }
            }
            lblFiles.Text = string.Format("{0} files, {1}", files.Count, Utils.BytesToStr(totalBytes));
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.SelectedPath = txtPath.Text;
            if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
                txtPath.Text = folderBrowserDialog1.SelectedPath;
        }

        /// <summary>
        /// Starts the recovery into txtPath (asking for a folder when it is empty). A lost file of
        /// the full scan with size 0 has an unknown size; the user sets it first in frmSetNewSize.
        /// </summary>
        private void btnRecover_Click(object sender, EventArgs e)
        {
            if (files.Count == 0)
            {
                frmMain.myForm.logMessages.CreateMessage(Constants.Main_NoChecked, Logg.LogMessageType.Warning);
                return;
            }
            if (txtPath.Text.Trim().Length == 0)
                btnBrowse_Click(sender, e);
            string target = txtPath.Text.Trim();
            if (target.Length == 0)
                return;

            totalBytes = 0;
            foreach (FileInformation fi in files)
            {
                if (fi.InFullScan && fi.Size == 0)
                    new frmSetNewSize(fi, true).ShowDialog(this);
                totalBytes += fi.Size;
            }

            txtPath.Enabled = btnBrowse.Enabled = btnRecover.Enabled = false;
            running = true;
            frmMain.myForm.logMessages.CreateMessage(string.Format("Recovery of {0} files to {1} started", files.Count, target), Logg.LogMessageType.System);

            // The counter starts from zero so the bar shows this recovery only.
            drv.FS_total.RecoveryProgressBytes = 0;
            drv.FS_total.ChangeRecoveryProgress += new EventHandler(FS_total_ChangeRecoveryProgress);

            worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            worker.RunWorkerAsync(target);
        }

        /// <summary>
        /// Writes each file to target plus its folder path on the drive; RecoverFile replaces an
        /// existing file. Log lines go to the UI thread through ReportProgress.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            string target = (string)e.Argument;
            int done = 0;
            foreach (FileInformation fi in files)
            {
                if (cancel)
                    break;
                string path = Path.Combine(target, GetRelativePath(fi));
                worker.ReportProgress(-1, path);
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    drv.FS_total.RecoverFile(fi, path);
                    if (!cancel)
                    {
                        done++;
                        worker.ReportProgress(-1, new Logg.Message { message = string.Format("Recovered {0}", path), type = Logg.LogMessageType.System });
                    }
                }
                catch (Exception ex)
                {
                    worker.ReportProgress(-1, new Logg.Message { message = string.Format("{0}: {1}", path, ex.Message), type = Logg.LogMessageType.Error });
                }
            }
            e.Result = done;
        }

        /// <summary>
        /// The file's name under its folders, up to the drive's root folder (or the top entry 333
        /// for the lost-file folders that hang there).
        /// </summary>
        private string GetRelativePath(FileInformation fi)
        {
            string path = fi.Name;
            ulong parent = fi.ParentDirectoryID;
            while (parent != 333 && parent != drv.FS_total.RootDirectoryID && drv.FullElements.ContainsKey(parent))
            {
                path = Path.Combine(drv.FullElements[parent].Name, path);
                parent = drv.FullElements[parent].ParentDirectoryID;
            }
            return path;
        }

        /// <summary>
        /// Raised on the worker thread while RecoverFile reads; only a change of the percentage
        /// goes to the UI thread. RecoverFile clears its stop flag when it starts, so a Cancel
        /// made just before a file began is passed on again here.
        /// </summary>
        private void FS_total_ChangeRecoveryProgress(object sender, EventArgs e)
        {
            if (cancel)
                drv.FS_total.RecoverCancel();
            int percent = totalBytes > 0 ? (int)Math.Min(100, drv.FS_total.RecoveryProgressBytes * 100 / totalBytes) : 100;
            if (percent != lastPercent)
            {
                lastPercent = percent;
                worker.ReportProgress(percent);
            }
        }

        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage >= 0)
                progressBar1.Value = e.ProgressPercentage;
            else if (e.UserState is string)
                lblProgress.Text = (string)e.UserState;
            else
                frmMain.myForm.logMessages.CreateMessage(((Logg.Message)e.UserState).message, ((Logg.Message)e.UserState).type);
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            drv.FS_total.ChangeRecoveryProgress -= new EventHandler(FS_total_ChangeRecoveryProgress);
            running = false;
            if (e.Error != null)
                frmMain.myForm.logMessages.CreateMessage(e.Error.Message, Logg.LogMessageType.Error);
            else if (cancel)
                frmMain.myForm.logMessages.CreateMessage(string.Format("Recovery aborted: {0} of {1} files recovered", e.Result, files.Count), Logg.LogMessageType.Warning);
            else
                frmMain.myForm.logMessages.CreateMessage(string.Format("Recovery complete: {0} of {1} files recovered to {2}", e.Result, files.Count, txtPath.Text.Trim()), Logg.LogMessageType.System);
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Before the start it closes the window. While recovering it stops after asking, when
        /// ConfirmRecoveryAbort is set: the file being written ends at once and no further file
        /// starts.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (!running)
            {
                Close();
                return;
            }
            if (cancel)
                return;
            if (Settings.settings.ConfirmRecoveryAbort && MessageBox.Show(this, "Abort the recovery?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            cancel = true;
            drv.FS_total.RecoverCancel();
        }

        /// <summary>
        /// Closing the window while recovering counts as Cancel; it closes when the worker ends.
        /// </summary>
        private void frmRecovery_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (running)
            {
                e.Cancel = true;
                btnCancel_Click(sender, e);
            }
        }
    }
}
