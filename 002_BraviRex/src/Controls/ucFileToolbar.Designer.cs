namespace BraviRex.Controls
{
    partial class ucFileToolbar
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.fileToolBar = new System.Windows.Forms.ToolStrip();
            this.tbFullAnalyze = new System.Windows.Forms.ToolStripButton();
            this.tbStopV4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tbRecover = new System.Windows.Forms.ToolStripButton();
            this.tbTryOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.tbFind = new System.Windows.Forms.ToolStripButton();
            this.tbFindDeleted = new System.Windows.Forms.ToolStripButton();
            this.fileToolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // fileToolBar
            // 
            this.fileToolBar.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.fileToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbFullAnalyze,
            this.tbStopV4,
            this.toolStripSeparator1,
            this.tbRecover,
            this.tbTryOpen,
            this.toolStripSeparator13,
            this.tbFind,
            this.tbFindDeleted});
            this.fileToolBar.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.fileToolBar.Location = new System.Drawing.Point(0, 0);
            this.fileToolBar.Name = "fileToolBar";
            this.fileToolBar.Padding = new System.Windows.Forms.Padding(2);
            this.fileToolBar.Size = new System.Drawing.Size(1055, 35);
            this.fileToolBar.TabIndex = 22;
            this.fileToolBar.Text = "fileToolBar";
            // 
            // tbFullAnalyze
            // 
            this.tbFullAnalyze.Image = global::BraviRex.Properties.Resources.fullscan;
            this.tbFullAnalyze.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbFullAnalyze.Name = "tbFullAnalyze";
            this.tbFullAnalyze.Size = new System.Drawing.Size(112, 28);
            this.tbFullAnalyze.Text = "Full Drive Scan";
            this.tbFullAnalyze.Click += new System.EventHandler(this.tbFullAnalyze_Click);
            // 
            // tbStopV4
            // 
            this.tbStopV4.Enabled = false;
            this.tbStopV4.Image = global::BraviRex.Properties.Resources.stop;
            this.tbStopV4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbStopV4.Name = "tbStopV4";
            this.tbStopV4.Size = new System.Drawing.Size(59, 28);
            this.tbStopV4.Text = "Stop";
            this.tbStopV4.Click += new System.EventHandler(this.tbStopV4_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
            // 
            // tbRecover
            // 
            this.tbRecover.Enabled = false;
            this.tbRecover.Image = global::BraviRex.Properties.Resources.first_aid;
            this.tbRecover.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbRecover.Name = "tbRecover";
            this.tbRecover.Size = new System.Drawing.Size(77, 28);
            this.tbRecover.Text = "Recover";
            this.tbRecover.Click += new System.EventHandler(this.tbRecover_Click);
            // 
            // tbTryOpen
            // 
            this.tbTryOpen.Enabled = false;
            this.tbTryOpen.Image = global::BraviRex.Properties.Resources.folder_out;
            this.tbTryOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbTryOpen.Name = "tbTryOpen";
            this.tbTryOpen.Size = new System.Drawing.Size(98, 28);
            this.tbTryOpen.Text = "Try to Open";
            this.tbTryOpen.Click += new System.EventHandler(this.tbTryOpen_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(6, 31);
            // 
            // tbFind
            // 
            this.tbFind.Image = global::BraviRex.Properties.Resources.find;
            this.tbFind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbFind.Name = "tbFind";
            this.tbFind.Size = new System.Drawing.Size(58, 28);
            this.tbFind.Text = "Find";
            this.tbFind.Click += new System.EventHandler(this.tbFind_Click_1);
            // 
            // tbFindDeleted
            // 
            this.tbFindDeleted.Image = global::BraviRex.Properties.Resources.find_i;
            this.tbFindDeleted.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbFindDeleted.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.tbFindDeleted.Name = "tbFindDeleted";
            this.tbFindDeleted.Size = new System.Drawing.Size(101, 28);
            this.tbFindDeleted.Text = "Find Deleted";
            this.tbFindDeleted.ToolTipText = "Find and Check";
            this.tbFindDeleted.Click += new System.EventHandler(this.tbShowDeleted);
            // 
            // ucFileToolbar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.fileToolBar);
            this.Name = "ucFileToolbar";
            this.Size = new System.Drawing.Size(1055, 35);
            this.fileToolBar.ResumeLayout(false);
            this.fileToolBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.ToolStrip fileToolBar;
        public System.Windows.Forms.ToolStripButton tbFullAnalyze;
        public System.Windows.Forms.ToolStripButton tbRecover;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        public System.Windows.Forms.ToolStripButton tbFindDeleted;
        public System.Windows.Forms.ToolStripButton tbStopV4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        public System.Windows.Forms.ToolStripButton tbTryOpen;
        private System.Windows.Forms.ToolStripButton tbFind;
    }
}
