/*
 * Shows a preview of the file or folder selected in a drive explorer, inside a tab of its own. The
 * constructor creates that tab, and disposing the tab disposes this control. Init stores the
 * selection in fsinfo, puts a wait control in the panel and starts CreatePreview on a background
 * thread. That worker reads the file's data, detects its signature and builds an image, text,
 * folder or no-preview control. CreatedPreview_proc then places that control on the UI thread, but
 * only while its worker is still mythread, and adding a view disposes the one before it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BraviRex.Controls.Preview.TypesPreview;
using static BraviRex.Signatures.Signatures;

namespace BraviRex.Controls.Preview
{
    public partial class ucPreview : UserControl
    {
        /// <summary>
        /// Wait control shown while a preview loads; Init replaces it each time, so the progress
        /// handler always writes to the one on screen.
        /// </summary>
        ucPreviewWait pCont = new ucPreviewWait();

        /// <summary>
        /// Вкладка
        /// </summary>
        public ucTab btn;
        ucDriveExplorer drv = null;
        /// <summary>
        /// Current selection; Init compares against it to skip a repeated selection.
        /// </summary>
        public FSInfo fsinfo = null;

        /// <summary>
        /// Указывает, было ли создано окно с иконкой на панели окон в нижней части кэз окна
        /// </summary>
        [DefaultValue(false)]
        public bool IsInit { get; set; }

        public ucPreview(ucDriveExplorer _drv)
        {
            drv = _drv;
            InitializeComponent();
            lblType.Text = Constants.Preview_SignatureUnkn;

            // Set here and cleared when the tab is disposed, so the tab is created at most once
            // per control while it lives.
            if (!IsInit)
            {
                IsInit = true;
                btn = new ucTab();
                btn.tabPageParent = drv.ucFilePrevHexMeta.contentpanel;
                btn.tabContent = this;
                btn.Disposed += new EventHandler(btn_Disposed);
                btn.Ico = BraviRex.Properties.Resources.document_view;
                this.Dock = DockStyle.Fill;
                btn.AutoSize = true;
                btn.MyText = Constants.Preview_TabName;
                // The tab button lives in the explorer's tab strip, while tabPageParent and
                // tabContent tie it to this control as its page.
                drv.ucFilePrevHexMeta.paneltab.Controls.Add(btn);
                btn.fFocus = true;
            }
        }

        void btn_Disposed(object sender, EventArgs e)
        {
            // Runs when the tab is closed: the handler is detached first, the explorer is told the
            // preview is gone, then this control disposes itself.
            btn.Disposed -= new EventHandler(btn_Disposed);
            drv.ShowPreview = false;
            IsInit = false;
            this.Dispose();
        }

        /// <summary>
        /// The one worker whose result may be shown; CreatedPreview_proc drops results from any
        /// other thread.
        /// </summary>
        Thread mythread;

        /// <summary>
        /// Инициализация нового preview
        /// </summary>
        /// <param name="_fsi">ФС</param>
        /// <param name="_fi">Файл</param>
        /// <param name="_list">список файлов</param>
        public void Init(RenveTec.FileSystem _fsi, RenveTec.FileInformation _fi, Dictionary<ulong, RenveTec.FileInformation> _list)
        {
            frmMain.myForm.logMessages.CreateMessage(String.Format(Constants.Preview_Create, _fi.Name), Logg.LogMessageType.System);
            frmMain.myForm.logMessages.CreateMessage(String.Format(Constants.Preview_IsFile, _fi.IsFile), Logg.LogMessageType.System);
            frmMain.myForm.logMessages.CreateMessage(String.Format(Constants.Preview_Size, _fi.Size), Logg.LogMessageType.System);
            frmMain.myForm.logMessages.CreateMessage(String.Format(Constants.Preview_DataRuns, _fi.DataRuns.Count), Logg.LogMessageType.System);
            frmMain.myForm.logMessages.CreateMessage(String.Format(Constants.Preview_IsDeleted, _fi.IsDeleted), Logg.LogMessageType.System);

            // Selecting the same file again returns after logging, so the worker is not restarted
            // and the view is not replaced.
            if (fsinfo != null && _fi == fsinfo.fi) return;

            topline.Visible = false;
            lblType.Visible = false;
            fsinfo = new FSInfo();
            fsinfo.fsi = _fsi;
            fsinfo.fi = _fi;
            fsinfo.list = _list;

            /*AbortPreviewThread*/
            // Also while it waits on I/O or on Invoke; a view it has already queued is dropped,
            // since it is no longer mythread.
            if (mythread != null && mythread.IsAlive)
                mythread.Abort();

            // A zero-length file gets the no-preview view straight away on the UI thread; clearing
            // mythread means no earlier worker's queued view can match it.
            if (_fi.Size == 0 && _fi.IsFile)
            {
                mythread = null;
                this.ErrorCreate();
                return;
            }
            else
            {
                pCont = new ucPreviewWait();
                pCont.Dock = DockStyle.Fill;
                pCont.BringToFront();
                pCont.Size = panel.Size;
                panel.Controls.Add(pCont);

                // The new control is appended after the existing view, so index 0 is the old view
                // and is disposed.
                if (panel.Controls.Count > 1)
                    panel.Controls[0].Dispose();

                _fsi.RecoveryProgressBytes = 0;

                // Removing before adding keeps a single subscription even when Init runs
                // repeatedly with the same file system.
                _fsi.ChangeRecoveryProgress -= new EventHandler(_fsi_ChangeRecoveryProgress);
                _fsi.ChangeRecoveryProgress += new EventHandler(_fsi_ChangeRecoveryProgress);

                panel.Refresh();
                mythread = new Thread(CreatePreview);
                mythread.Priority = ThreadPriority.Lowest;
                mythread.Start(fsinfo);
            }
        }

        /// <summary>
        /// Raised while file data is being read, and updates the wait label with the byte count
        /// taken from drv.FS_total.
        /// </summary>
        void _fsi_ChangeRecoveryProgress(object sender, EventArgs e)
        {
            Utils u = new Utils();
            u.copy_proc(pCont.label1, String.Format("{0} {1}", Constants.Preview_Loading, drv.FS_total.RecoveryProgressBytes.ToString()));
        }

        /// <summary>
        /// Matches CreatedPreview_proc so the same method can be re-entered through Invoke.
        /// </summary>
        private delegate void CreatedPreview(System.Windows.Forms.Control cntr, FileSignatures sign);
        private void CreatedPreview_proc(System.Windows.Forms.Control cntr, FileSignatures sign)
        {
            try
            {
                // This is called from the preview thread. Invoke runs the same method on the UI
                // thread, unless a newer selection has replaced this worker, and blocks the worker
                // until the control has been placed.
                if (panel.InvokeRequired)
                {
                    CreatedPreview a = new CreatedPreview(CreatedPreview_proc);
                    Thread worker = Thread.CurrentThread;
                    panel.Invoke(new MethodInvoker(delegate { if (worker == mythread) a(cntr, sign); }));
                }
                else
                {
                    // A null signature comes from folder and error views; it hides the type label
                    // but leaves topline as Init set it.
                    if (sign == null)
                    {
                        lblType.Visible = false;
                    }
                    else
                    {
                        String ext = Constants.Preview_UnknownExtension;
                        String type = Constants.Preview_UnknownType;

                        // Empty strings fall back to the unknown constants and still show the
                        // label, but a null in either field hides it.
                        if (sign.extension != null && sign.filetype != null)
                        {
                            if (sign.extension != "")
                                ext = sign.extension;

                            if (sign.filetype != "")
                                type = sign.filetype;

                            lblType.Visible = true;
                        }
                        else
                        {
                            lblType.Visible = false;
                        }

                        topline.Visible = lblType.Visible;
                        lblType.Text = String.Format(Constants.Preview_SignTypeDetect, ext, type);
                    }

                    cntr.Size = panel.Size;
                    cntr.Dock = DockStyle.Fill;
                    cntr.BringToFront();
                    panel.Controls.Add(cntr);

                    if (panel.Controls.Count > 1)
                        panel.Controls[0].Dispose();

                    // The stream read by the worker is closed only after its view has been placed.
                    if (str != null)
                    {
                        str.Close();
                        str.Dispose();
                        GC.Collect();
                    }

                    panel.Refresh();
                }

                Thread.Sleep(TimeSpan.FromTicks(1));
            }
            catch (Exception ex)
            {
                frmMain.myForm.logMessages.CreateMessage(ex.ToString(), Logg.LogMessageType.Error);
            }
        }

        /// <summary>
        /// Builds a no-preview view and places it like any other result, from whichever thread
        /// calls it.
        /// </summary>
        private void ErrorCreate()
        {
            frmMain.myForm.logMessages.CreateMessage(Constants.Preview_CreateError, Logg.LogMessageType.Error);
            ucNoPreview up = new ucNoPreview();
            CreatedPreview_proc(up, null);
        }

        /// <summary>
        /// Bundles the file system, file and list into the single object that Thread.Start can pass
        /// to the worker.
        /// </summary>
        public class FSInfo
        {
            public RenveTec.FileSystem fsi;
            public RenveTec.FileInformation fi;
            public Dictionary<ulong, RenveTec.FileInformation> list;
        }

        /// <summary>
        /// Shared by both threads: the worker assigns the recovered data, and the UI thread closes
        /// it after placing the view.
        /// </summary>
        MemoryStream str = new MemoryStream();

        /// <summary>
        /// Создать preview
        /// </summary>
        /// <param name="o"></param>
        private void CreatePreview(object o)
        {
            try
            {
                // This local snapshot hides the field, so a later Init that replaces fsinfo does
                // not change what this worker reads.
                FSInfo fsinfo = o as FSInfo;

                if (!fsinfo.fi.IsFile)
                {
                    ucFolderPreview ufn = new ucFolderPreview(fsinfo);
                    CreatedPreview_proc(ufn, null);
                    return;
                }
                else
                {
                    try
                    {
                        // The file system hands back the data as a MemoryStream; it is rewound
                        // because detection and the viewers read from the start.
                        str = fsinfo.fsi.RecoverFile(fsinfo.fi, 4194304, 0);
                        str.Seek(0, SeekOrigin.Begin);
                    }
                    catch (ObjectDisposedException)
                    {
                        // A disposed file system ends the preview with the no-preview view; other
                        // exceptions reach the outer catch, which only logs them and leaves the
                        // wait control up.
                        ErrorCreate();
                        return;
                    }

                    FileSignatures fs = new FileSignatures();
                    SignatureTypeDetect.FileType type = SignatureTypeDetect.GetFileType(str, fsinfo, out fs);
                    
                    if (type == SignatureTypeDetect.FileType.Image)
                    {
                        ucPictures ucp = new ucPictures(str, fsinfo.fi);

                        // An image whose control fails to initialise falls back to the no-preview
                        // view instead of text.
                        if (ucp.Init())
                        {
                            CreatedPreview_proc(ucp, fs);
                            return;
                        }
                        else
                        {
                            ErrorCreate();
                            return;
                        }
                    }
                    else
                    {
                        string txt = "";

                        try
                        {
                            str.Seek(0, SeekOrigin.Begin);
                            byte[] buffer = new byte[1024];
                            // Read may return fewer than 1024 bytes; the rest of the buffer stays
                            // zero. For a 10-byte file, 1014 zero characters follow the text.
                            str.Read(buffer, 0, 1024);

                            txt = Encoding.UTF8.GetString(buffer);
                            // Nulls become spaces, so a buffer of only zeros or whitespace trims
                            // to empty and gets the no-preview view.
                            txt = txt.Replace('\0', ' ');

                            if (txt.Trim() == "")
                            {
                                ErrorCreate();
                            }
                            else
                            {
                                RichTextBox rtb = new RichTextBox();
                                rtb.BorderStyle = BorderStyle.None;
                                rtb.BackColor = Color.White;
                                rtb.ReadOnly = true;
                                rtb.Text = txt;

                                CreatedPreview_proc(rtb, fs);
                            }
                        }
                        catch
                        {
                            // Any failure while decoding still passes the detected signature, so
                            // the type label can show with the no-preview view.
                            ucNoPreview up = new ucNoPreview();
                            CreatedPreview_proc(up, fs);
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                frmMain.myForm.logMessages.CreateMessage(ex.Message, Logg.LogMessageType.Error);
                frmMain.myForm.logMessages.CreateMessage(ex.StackTrace, Logg.LogMessageType.Error);
            }
        }

        /// <summary>
        /// Bound to the panel's Paint event in InitializeComponent; it draws nothing.
        /// </summary>
        private void panel_Paint(object sender, PaintEventArgs e)
        {
            
        }
    }
}
