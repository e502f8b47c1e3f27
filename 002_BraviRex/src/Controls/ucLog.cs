using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BraviRex.Controls
{
    /// <summary>
    /// The bottom "Log" tab: frmMain.logMessages, newest first, updated as messages arrive.
    /// </summary>
    public partial class ucLog : UserControl
    {
        private ucTab btn;

        public ucLog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds the Log tab to the bottom panel, focused.
        /// </summary>
        public void Init()
        {
            btn = new ucTab();
            btn.MyText = "Log";
            btn.Ico = Properties.Resources.document_info;
            btn.AutoSize = true;
            btn.Disposed += new EventHandler(btn_Disposed);
            this.Dock = DockStyle.Fill;
            btn.tabContent = this;
            btn.tabPageParent = frmMain.myForm.pnlBottomContent;
            frmMain.myForm.logMessages.CollectionChange += new EventHandler(logMessages_CollectionChange);
            frmMain.myForm.BottomTabPanel.Controls.Add(btn);
            btn.fFocus = true;
            this.RefreshList();
        }

        /// <summary>
        /// Closing the tab closes the log.
        /// </summary>
        private void btn_Disposed(object sender, EventArgs e)
        {
            frmMain.myForm.logMessages.CollectionChange -= new EventHandler(logMessages_CollectionChange);
            this.Dispose();
        }

        /// <summary>
        /// Messages come from any thread; the list is refreshed on the UI thread. Without a window
        /// handle yet, OnHandleCreated refreshes it later.
        /// </summary>
        private void logMessages_CollectionChange(object sender, EventArgs e)
        {
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(new MethodInvoker(this.RefreshList));
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            this.RefreshList();
        }

        private void RefreshList()
        {
            if (this.IsDisposed)
            {
                return;
            }
            lvLog.VirtualListSize = frmMain.myForm.logMessages.LogMessages.Count;
            lvLog.Invalidate();
        }

        private void lvLog_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            // The log is written from other threads; an index past its end shows an empty row
            // until the next refresh.
            List<Logg.Message> messages = frmMain.myForm.logMessages.LogMessages;
            if (e.ItemIndex >= messages.Count)
            {
                e.Item = new ListViewItem(new string[] { "", "", "" });
                return;
            }
            Logg.Message m = messages[e.ItemIndex];
            e.Item = new ListViewItem(new string[] { m.time.ToString(), m.type.ToString(), m.message });
        }
    }
}
