using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using _explorer.Tree;

namespace BraviRex.Controls.ResultScan
{
    /// <summary>
    /// Окно ожидания создания дерева
    /// </summary>
    public partial class CreateTreeForm : Form
    {
        /// <summary>
        /// Текущий прогресс
        /// </summary>
        private int myprogress;
        /// <summary>
        /// Обновлятор
        /// </summary>
        private System.Windows.Forms.Timer updater;
        /// <summary>
        /// Завершено ли создание дерева
        /// </summary>
        private bool IsComplete;
        /// <summary>
        /// Родительский нод
        /// </summary>
        private Node CurrentNode { get; set; }
        /// <summary>
        /// Дети родительского нода в виде списка фаилов
        /// </summary>
        private List<RenveTec.FileInformation> l { get; set; }
        /// <summary>
        /// Drive Explorer
        /// </summary>
        private ucDriveExplorer drv { get; set; }
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="_CurrentNode">Родительский нод</param>
        /// <param name="_l">Список</param>
        /// <param name="_drv">Drive Explorer</param>
        public CreateTreeForm(Node _CurrentNode, List<RenveTec.FileInformation> _l,ucDriveExplorer _drv)
        {
            // Shows the progress window while a background worker has one child node added to
            // CurrentNode, on the UI thread, for each entry of _l, keeping the list order. The
            // window cannot be closed until that work has finished.
            InitializeComponent();
            this.CurrentNode = _CurrentNode;
            this.l = _l;
            this.drv = _drv;
            // The worker only ever reaches index Count-1, so the bar stops one step short of
            // Maximum. With an empty list the loop does nothing and the window closes straight
            // away.
            progress.Maximum = this.l.Count;
            progress.Value = 0;
            this.IsComplete = false;
            Text = Constants.DriveExplorer_CreatingTree;
            // The worker only writes myprogress. This timer copies it to the bar every 100 ms.
            updater = new System.Windows.Forms.Timer();
            updater.Tick += new EventHandler(updater_Tick);
            updater.Interval = 100;
            updater.Start();
            // The tree is not redrawn while nodes are added. This call is paired with the
            // EndUpdate in worker_RunWorkerCompleted.
            this.drv.treeFolder.BeginUpdate();
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            worker.RunWorkerAsync();

        }
        /// <summary>
        /// Обновялет прогресс бар
        /// </summary>
        void updater_Tick(object sender, EventArgs e)
        {
            progress.Value = myprogress;
            // Mono drops a Close that comes while another modal window is still the active one,
            // so the close is asked again until FormClosing lets it through.
            if (this.IsComplete)
            {
                this.Close();
            }
        }
        /// <summary>
        /// Финишер
        /// </summary>
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            // RunWorkerCompleted is raised on the thread that started the worker, so the tree is
            // touched from the UI thread here.
            this.drv.treeFolder.EndUpdate();
            // A failure while the nodes were added is reported; the tree keeps the nodes added
            // before it.
            if (e.Error != null)
                frmMain.myForm.logMessages.CreateMessage(e.Error.ToString(), Logg.LogMessageType.Error);
            // IsComplete must be set before Close. Otherwise FormClosing cancels the close and the
            // dialog stays open.
            IsComplete = true;
            this.Close();
        }
        /// <summary>
        /// Создание дерева в фоне
        /// </summary>
        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            CreateTree();
        }
        /// <summary>
        /// Создание дерева
        /// </summary>
        private void CreateTree()            
        {
            for (int i = 0; i < this.l.Count; i++)
            {
                myprogress = i;
                // Nodes and the tree's images belong to the UI thread, so each entry is added
                // there; the loop stays here, and the progress bar moves between entries.
                frmMain.myForm.Invoke((MethodInvoker)delegate
                {
                    Node node;
                    if (l[i].IsMonth == true)
                    {
                        // Month names are stored as two-digit numbers. For example, "03" becomes 3,
                        // and GetMonthName(3) gives the name of the third month in the current
                        // culture. A Name that is not a number throws here.
                        node = new Node(CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(Convert.ToInt32(l[i].Name)));
                    }
                    else
                    {
                        node = new Node(l[i].Name);
                    }
               

                    // A deleted entry gets image 13 even when it also contains deleted items, because
                    // this check comes first.
                    if (l[i].IsDeleted == true)
                    {
                        node.Image = frmMain.myForm.imageListTreeView.Images[13];
                    }
                    else if (l[i].IsIncludeDeleted == true)
                    {
                        node.Image = frmMain.myForm.imageListTreeView.Images[14];
                    }
                    else
                    {
                        node.Image = frmMain.myForm.imageListTreeView.Images[12];
                    }
                    node.CheckState = l[i].chekstate;

                    ucDriveExplorer.myNode myNode = new ucDriveExplorer.myNode();
                    myNode.FileInform = l[i];

                    node.Tag = myNode;

                    // Where a child goes depends on its reference. 123 is appended. 666 goes first, or
                    // second when the first child is the root directory. The root directory goes
                    // first. 888 goes second. Everything else is appended. Because later inserts at 0
                    // or 1 push earlier ones down, the final order depends on the order of the list.
                    if (l[i].FileReference == 123)
                    {
                        CurrentNode.Nodes.Add(node);
                    }
                    else if (l[i].FileReference == 666)
                    {
                        if (CurrentNode.Nodes.Count > 0)
                        {
                            if (((ucDriveExplorer.myNode)CurrentNode.Nodes[0].Tag).FileInform.FileReference == this.drv.FS_total.RootDirectoryID)
                            {
                                CurrentNode.Nodes.Insert(1, node);
                            }
                            else
                            {
                                CurrentNode.Nodes.Insert(0, node);
                            }
                        }
                        else
                        {
                            CurrentNode.Nodes.Insert(0, node);
                        }
                    }
                    else if (l[i].FileReference == this.drv.FS_total.RootDirectoryID)
                    {
                        CurrentNode.Nodes.Insert(0, node);
                    }
                    else if (l[i].FileReference == 888)
                    {
                        if (CurrentNode.Nodes.Count > 0)
                        {
                            CurrentNode.Nodes.Insert(1, node);

                        }
                        else
                        {
                            CurrentNode.Nodes.Add(node);
                        }
                    }
                    else
                    {

                        CurrentNode.Nodes.Add(node);
                    }

                    // An empty placeholder child makes the tree draw an expand mark. GetChildForID
                    // clears it when the node is opened.
                    if (this.drv.buildtree.IsChildren(l[i].FileReference))
                    {
                        Node cnode = new Node();
                        node.Nodes.Add(cnode);
                    }

                });
            }
        }
        /// <summary>
        /// Запрещает закрытие окна до завершения создания дерева
        /// </summary>
        private void CreateTreeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This cancels every close, including the user's, until the worker has finished.
            if (this.IsComplete == false)
            {
                e.Cancel = true;
            }
            else
            {
                this.updater.Stop();
            }
        }
    }
}
