/*
 * Copies the file selected in the main form's drive explorer into the temp folder on a background
 * worker and then opens the copy, showing the bytes copied so far. When the dialog loads, a short
 * worker first lets the form show, then TryOpenFile runs on the UI thread. It checks the selection
 * and the size limit, subscribes to the file system's progress event and starts the copy worker.
 * The completion handler logs errors or starts the copied file. Closing the dialog cancels a
 * running copy and unsubscribes the progress handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace BraviRex.TryOpen
{
    public partial class frmTryOpen : Form
    {
        /// <summary>
        /// Worker that runs the copy; it stays null until TryOpenFile starts it, which is why
        /// FormClosed checks it for null.
        /// </summary>
        private BackgroundWorker thread;

        /// <summary>
        /// Explorer found in the main form's content panel; it is set before the copy starts and
        /// used by the worker thread, the progress handler and FormClosed.
        /// </summary>
        private Controls.ucDriveExplorer _drv;


        /// <summary>
        /// Captions from Constants replace the designer texts, so InitializeComponent must run
        /// first.
        /// </summary>
        public frmTryOpen()
        {
            InitializeComponent();
            this.Text = Constants.TryOpen_Title;
            btnCancel.Text = Constants.TryOpen_btnCancel;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void TryOpenFile()
        {
            // Only an exact ucDriveExplorer as the panel's first control is accepted; otherwise
            // nothing starts and the dialog stays open until it is cancelled.
            if (frmMain.myForm.pContent.Controls[0].GetType() == typeof(BraviRex.Controls.ucDriveExplorer))
            {
                Controls.ucDriveExplorer drv = (Controls.ucDriveExplorer)frmMain.myForm.pContent.Controls[0];

                _drv = drv;
                // The counter is reset and the handler attached before the worker starts, so the
                // label counts only this copy.
                _drv.FS_total.RecoveryProgressBytes = 0;
                _drv.FS_total.ChangeRecoveryProgress += new EventHandler(FS_total_ChangeRecoveryProgress);

                if (drv.childLV.SelectedIndices.Count > 0)
                {
                    // The first selected row indexes drv.list directly, so the list and the view
                    // rows must be in the same order.
                    RenveTec.FileInformation fi = drv.list[drv.childLV.SelectedIndices[0]];
                    if (fi.IsFile == true)
                    {


                        // 65536 bytes is 64 KB. Above that, while DemoN is nonzero, the trial form
                        // is shown and DemoN is checked again; if it is still nonzero, the dialog
                        // closes without copying.
                        if (Settings.DemoN != 0 && fi.Size > 65536) // file is too big
                        {
                            BraviRex.Registration.ShowRegInfo.CreateTrialForm();
                            if (Settings.DemoN != 0) // not registered
                            {
                                Close();
                                return;
                            }
                        }
                        try
                        {
                            System.IO.Directory.CreateDirectory(Settings.settings.TempFolder);
                        }
                        catch (Exception ex)
                        {
                            frmMain.myForm.logMessages.CreateMessage(ex.ToString(), Logg.LogMessageType.Error);
                            return;
                        }
                        // The FileInformation is passed as the worker argument and comes back as
                        // e.Result for the completion handler.
                        thread = new BackgroundWorker();
                        thread.WorkerSupportsCancellation = true;
                        thread.DoWork += new DoWorkEventHandler(thread_DoWork);
                        thread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(thread_RunWorkerCompleted);
                        thread.RunWorkerAsync(fi);


                    }
                }
            }
        }

        void FS_total_ChangeRecoveryProgress(object sender, EventArgs e)
        {
            // This can be raised on the worker thread; copy_proc moves the label update to the
            // label's thread.
            new Utils().copy_proc(lblRecoveryBytes, String.Format(Constants.Utils_Byte, _drv.FS_total.RecoveryProgressBytes));
        }

        void thread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Exceptions thrown in thread_DoWork, including the IOException from GetTempFilePath,
            // arrive here as e.Error.
            if (e.Error != null)
            {

                frmMain.myForm.logMessages.CreateMessage(e.Error.Message, Logg.LogMessageType.Error);

                Close();
                return;
            }

            // Cancelled when the dialog closed: the copy is not opened.
            if (e.Cancelled)
                return;

            RenveTec.FileInformation fi = e.Result as RenveTec.FileInformation;


            System.Diagnostics.Process p = new System.Diagnostics.Process();
            // The same temp path that thread_DoWork wrote to is rebuilt from fi. Start failures
            // are logged, and the dialog closes either way.
            p.StartInfo = new System.Diagnostics.ProcessStartInfo(GetTempFilePath(fi), "");
            try
            {
                p.Start();
                
            }
            catch (Exception ex)
            {
                frmMain.myForm.logMessages.CreateMessage(ex.ToString(), Logg.LogMessageType.Error);
            }
            Close();

        }

        /// <summary>
        /// Runs on a pool thread. CancellationPending is read only after RecoverFile returns, so a
        /// cancel marks the result and thread_RunWorkerCompleted then skips opening the copy.
        /// </summary>
        void thread_DoWork(object sender, DoWorkEventArgs e)
        {
            
            RenveTec.FileInformation fi = e.Argument as RenveTec.FileInformation;


            _drv.FS_total.RecoverFile(fi, GetTempFilePath(fi));
            e.Cancel = thread.CancellationPending;

            e.Result = fi;
            
        }

        private static string GetTempFilePath(RenveTec.FileInformation fi)
        {
            // Only a bare file name is accepted: for "a\b.txt", GetFileName gives "b.txt", which
            // differs, so an IOException is thrown. The name is appended to TempFolder without a
            // separator, so TempFolder must end with one.
            string name = System.IO.Path.GetFileName(fi.Name);
            if (String.IsNullOrEmpty(name) || name != fi.Name || name == "." || name == "..")
                throw new System.IO.IOException("Invalid file name: " + fi.Name);
            return Settings.settings.TempFolder + name;
        }

        void open(RenveTec.FileInformation fi)
        {
            
        }

        private void frmTryOpen_Load(object sender, EventArgs e)
        {
            // The 10 ms worker finishes after Load has returned, and its completion handler runs
            // TryOpenFile on the UI thread once the dialog can be shown.
            BackgroundWorker w = new BackgroundWorker();
            w.WorkerSupportsCancellation = true;
            w.DoWork += new DoWorkEventHandler(w_DoWork);
            w.RunWorkerCompleted += new RunWorkerCompletedEventHandler(w_RunWorkerCompleted);

            w.RunWorkerAsync();

        }

        void w_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            TryOpenFile();
        }

        void w_DoWork(object sender, DoWorkEventArgs e)
        {
            System.Threading.Thread.Sleep(10);
        }

        /// <summary>
        /// Closing while the copy runs (Cancel, Esc or the close box) stops it, and the progress
        /// handler is detached from the explorer's file system.
        /// </summary>
        private void frmTryOpen_FormClosed(object sender, FormClosedEventArgs e)
        {
            // CancelAsync sets the flag that thread_DoWork reads after RecoverFile returns;
            // RecoverCancel is called on the file system object as well.
            if (thread != null && thread.IsBusy)
            {
                thread.CancelAsync();
                _drv.FS_total.RecoverCancel();
            }
            if (thread != null)
                thread.Dispose();
            // _drv stays null if no explorer was found, and then no handler was ever attached.
            if (_drv != null)
                _drv.FS_total.ChangeRecoveryProgress -= new EventHandler(FS_total_ChangeRecoveryProgress);
        }

        private void frmTryOpen_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                // The help file is looked up beside the executable, not in the current directory.
                helpProvider1.HelpNamespace = Application.StartupPath + "\\FileRescueFAT.chm";
                Help.ShowHelp(this, helpProvider1.HelpNamespace, "/files/purchase.license.html");
            }
        }
    }
}
