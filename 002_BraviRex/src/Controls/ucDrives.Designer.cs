using Tree = _explorer.Tree;

namespace BraviRex.Controls
{
    partial class ucDrives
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlRight = new frmMain.FlickerFreePanel();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.treeDrives = new Tree.TreeViewAdv();
            this.treeColumnName = new Tree.TreeColumn();
            this.treeColumnLabel = new Tree.TreeColumn();
            this.clmFileSystem = new Tree.TreeColumn();
            this.treeColumnStart = new Tree.TreeColumn();
            this.treeColumnSize = new Tree.TreeColumn();
            this.driveMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miAnalyze = new System.Windows.Forms.ToolStripMenuItem();
            this.miFullScan = new System.Windows.Forms.ToolStripMenuItem();
            this.scanLostDrivesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.miHexViewer = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.miCreateDriveImage = new System.Windows.Forms.ToolStripMenuItem();
            this.loadDriveImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miRemoveDriveImage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.rescanDrivesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.removeScanInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveScanInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openScanInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nodeIcon1 = new Tree.NodeControls.NodeIcon();
            this.nodeTextBox1 = new Tree.NodeControls.NodeTextBox();
            this.nodeTextBox2 = new Tree.NodeControls.NodeTextBox();
            this.nodeTextBox3 = new Tree.NodeControls.NodeTextBox();
            this.nodeTextBox4 = new Tree.NodeControls.NodeTextBox();
            this.nodeTextBox5 = new Tree.NodeControls.NodeTextBox();
            this.driveMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlRight
            // 
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRight.Location = new System.Drawing.Point(450, 0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(388, 413);
            this.pnlRight.TabIndex = 5;
            // 
            // splitter2
            // 
            this.splitter2.BackColor = System.Drawing.SystemColors.Control;
            this.splitter2.Location = new System.Drawing.Point(446, 0);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(4, 413);
            this.splitter2.TabIndex = 7;
            this.splitter2.TabStop = false;
            // 
            // treeDrives
            // 
            this.treeDrives.BackColor = System.Drawing.SystemColors.Window;
            this.treeDrives.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeDrives.Columns.Add(this.treeColumnName);
            this.treeDrives.Columns.Add(this.treeColumnLabel);
            this.treeDrives.Columns.Add(this.clmFileSystem);
            this.treeDrives.Columns.Add(this.treeColumnStart);
            this.treeDrives.Columns.Add(this.treeColumnSize);
            this.treeDrives.ContextMenuStrip = this.driveMenuStrip;
            this.treeDrives.DefaultToolTipProvider = null;
            this.treeDrives.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeDrives.DragDropMarkColor = System.Drawing.Color.Black;
            this.treeDrives.FullRowSelect = true;
            this.treeDrives.GridLineStyle = Tree.GridLineStyle.HorizontalAndVertical;
            this.treeDrives.LineColor = System.Drawing.SystemColors.ControlDark;
            this.treeDrives.Location = new System.Drawing.Point(0, 0);
            this.treeDrives.Model = null;
            this.treeDrives.Name = "treeDrives";
            this.treeDrives.NodeControls.Add(this.nodeIcon1);
            this.treeDrives.NodeControls.Add(this.nodeTextBox1);
            this.treeDrives.NodeControls.Add(this.nodeTextBox2);
            this.treeDrives.NodeControls.Add(this.nodeTextBox3);
            this.treeDrives.NodeControls.Add(this.nodeTextBox4);
            this.treeDrives.NodeControls.Add(this.nodeTextBox5);
            this.treeDrives.RowHeight = 17;
            this.treeDrives.SelectedNode = null;
            this.treeDrives.ShowNodeToolTips = true;
            this.treeDrives.Size = new System.Drawing.Size(446, 413);
            this.treeDrives.TabIndex = 8;
            this.treeDrives.Text = "treeViewAdv1";
            this.treeDrives.UseColumns = true;
            this.treeDrives.SelectionChanged += new System.EventHandler(this.treeDrives_SelectionChanged);
            this.treeDrives.Leave += new System.EventHandler(this.treeDrives_Leave);
            // 
            // treeColumnName
            // 
            this.treeColumnName.Header = "Name";
            this.treeColumnName.MinColumnWidth = 150;
            this.treeColumnName.SortOrder = System.Windows.Forms.SortOrder.None;
            this.treeColumnName.TooltipText = null;
            this.treeColumnName.Width = 200;
            // 
            // treeColumnLabel
            // 
            this.treeColumnLabel.Header = "Label";
            this.treeColumnLabel.SortOrder = System.Windows.Forms.SortOrder.None;
            this.treeColumnLabel.TooltipText = null;
            // 
            // clmFileSystem
            // 
            this.clmFileSystem.Header = "FS";
            this.clmFileSystem.SortOrder = System.Windows.Forms.SortOrder.None;
            this.clmFileSystem.TooltipText = null;
            // 
            // treeColumnStart
            // 
            this.treeColumnStart.Header = "Start";
            this.treeColumnStart.SortOrder = System.Windows.Forms.SortOrder.None;
            this.treeColumnStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.treeColumnStart.TooltipText = null;
            this.treeColumnStart.Width = 70;
            // 
            // treeColumnSize
            // 
            this.treeColumnSize.Header = "Size";
            this.treeColumnSize.SortOrder = System.Windows.Forms.SortOrder.None;
            this.treeColumnSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.treeColumnSize.TooltipText = null;
            this.treeColumnSize.Width = 70;
            // 
            // driveMenuStrip
            // 
            this.driveMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miAnalyze,
            this.miFullScan,
            this.scanLostDrivesToolStripMenuItem,
            this.toolStripSeparator1,
            this.miHexViewer,
            this.toolStripMenuItem1,
            this.miCreateDriveImage,
            this.loadDriveImageToolStripMenuItem,
            this.miRemoveDriveImage,
            this.toolStripMenuItem2,
            this.rescanDrivesToolStripMenuItem,
            this.toolStripSeparator2,
            this.removeScanInformationToolStripMenuItem,
            this.saveScanInformationToolStripMenuItem,
            this.openScanInformationToolStripMenuItem});
            this.driveMenuStrip.Name = "driveMenuStrip";
            this.driveMenuStrip.Size = new System.Drawing.Size(212, 292);
            this.driveMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.driveMenuStrip_Opening);
            // 
            // miAnalyze
            // 
            this.miAnalyze.Image = BraviRex.Properties.Resources.data_view;
            this.miAnalyze.Name = "miAnalyze";
            this.miAnalyze.Size = new System.Drawing.Size(211, 22);
            this.miAnalyze.Text = "Open Drive Files";
            this.miAnalyze.Click += new System.EventHandler(this.miAnalize_Click);
            // 
            // miFullScan
            // 
            this.miFullScan.Name = "miFullScan";
            this.miFullScan.Size = new System.Drawing.Size(211, 22);
            this.miFullScan.Text = "Full Drive Scan...";
            this.miFullScan.Click += new System.EventHandler(this.miFullScan_Click);
            // 
            // scanLostDrivesToolStripMenuItem
            // 
            this.scanLostDrivesToolStripMenuItem.Enabled = false;
            this.scanLostDrivesToolStripMenuItem.Name = "scanLostDrivesToolStripMenuItem";
            this.scanLostDrivesToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.scanLostDrivesToolStripMenuItem.Text = "Scan Lost Drives...";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(208, 6);
            // 
            // miHexViewer
            // 
            this.miHexViewer.Name = "miHexViewer";
            this.miHexViewer.Size = new System.Drawing.Size(211, 22);
            this.miHexViewer.Text = "HexViewer";
            this.miHexViewer.Click += new System.EventHandler(this.miHexViewer_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(208, 6);
            // 
            // miCreateDriveImage
            // 
            this.miCreateDriveImage.Name = "miCreateDriveImage";
            this.miCreateDriveImage.Size = new System.Drawing.Size(211, 22);
            this.miCreateDriveImage.Text = "Create Drive Image...";
            this.miCreateDriveImage.Click += new System.EventHandler(this.miCreateDriveImage_Click);
            // 
            // loadDriveImageToolStripMenuItem
            // 
            this.loadDriveImageToolStripMenuItem.Name = "loadDriveImageToolStripMenuItem";
            this.loadDriveImageToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.loadDriveImageToolStripMenuItem.Text = "Load Drive Image...";
            this.loadDriveImageToolStripMenuItem.Click += new System.EventHandler(this.loadDriveImageToolStripMenuItem_Click);
            // 
            // miRemoveDriveImage
            // 
            this.miRemoveDriveImage.Name = "miRemoveDriveImage";
            this.miRemoveDriveImage.Size = new System.Drawing.Size(211, 22);
            this.miRemoveDriveImage.Text = "Remove Drive Image";
            this.miRemoveDriveImage.Click += new System.EventHandler(this.miRemoveDI_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(208, 6);
            // 
            // rescanDrivesToolStripMenuItem
            // 
            this.rescanDrivesToolStripMenuItem.Image = BraviRex.Properties.Resources.refresh;
            this.rescanDrivesToolStripMenuItem.Name = "rescanDrivesToolStripMenuItem";
            this.rescanDrivesToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.rescanDrivesToolStripMenuItem.Text = "Rescan Drives";
            this.rescanDrivesToolStripMenuItem.Click += new System.EventHandler(this.rescanDrivesToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(208, 6);
            // 
            // removeScanInformationToolStripMenuItem
            // 
            this.removeScanInformationToolStripMenuItem.Enabled = false;
            this.removeScanInformationToolStripMenuItem.Name = "removeScanInformationToolStripMenuItem";
            this.removeScanInformationToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.removeScanInformationToolStripMenuItem.Text = "Remove Scan Information";
            // 
            // saveScanInformationToolStripMenuItem
            // 
            this.saveScanInformationToolStripMenuItem.Enabled = false;
            this.saveScanInformationToolStripMenuItem.Name = "saveScanInformationToolStripMenuItem";
            this.saveScanInformationToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.saveScanInformationToolStripMenuItem.Text = "Save Scan Information...";
            // 
            // openScanInformationToolStripMenuItem
            // 
            this.openScanInformationToolStripMenuItem.Enabled = false;
            this.openScanInformationToolStripMenuItem.Name = "openScanInformationToolStripMenuItem";
            this.openScanInformationToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.openScanInformationToolStripMenuItem.Text = "Open Scan Information...";
            // 
            // nodeIcon1
            // 
            this.nodeIcon1.DataPropertyName = "Image";
            this.nodeIcon1.LeftMargin = 1;
            this.nodeIcon1.ParentColumn = this.treeColumnName;
            this.nodeIcon1.ScaleMode = Tree.ImageScaleMode.Clip;
            // 
            // nodeTextBox1
            // 
            this.nodeTextBox1.DataPropertyName = "Text";
            this.nodeTextBox1.IncrementalSearchEnabled = true;
            this.nodeTextBox1.LeftMargin = 3;
            this.nodeTextBox1.ParentColumn = this.treeColumnName;
            this.nodeTextBox1.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            // 
            // nodeTextBox2
            // 
            this.nodeTextBox2.DataPropertyName = "Size";
            this.nodeTextBox2.IncrementalSearchEnabled = true;
            this.nodeTextBox2.LeftMargin = 3;
            this.nodeTextBox2.ParentColumn = this.treeColumnSize;
            this.nodeTextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nodeTextBox2.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            // 
            // nodeTextBox3
            // 
            this.nodeTextBox3.DataPropertyName = "Label";
            this.nodeTextBox3.IncrementalSearchEnabled = true;
            this.nodeTextBox3.LeftMargin = 3;
            this.nodeTextBox3.ParentColumn = this.treeColumnLabel;
            this.nodeTextBox3.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            // 
            // nodeTextBox4
            // 
            this.nodeTextBox4.DataPropertyName = "Start";
            this.nodeTextBox4.IncrementalSearchEnabled = true;
            this.nodeTextBox4.LeftMargin = 3;
            this.nodeTextBox4.ParentColumn = this.treeColumnStart;
            this.nodeTextBox4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nodeTextBox4.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            // 
            // nodeTextBox5
            // 
            this.nodeTextBox5.DataPropertyName = "FS";
            this.nodeTextBox5.IncrementalSearchEnabled = true;
            this.nodeTextBox5.LeftMargin = 3;
            this.nodeTextBox5.ParentColumn = this.clmFileSystem;
            this.nodeTextBox5.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            // 
            // ucDrives
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.treeDrives);
            this.Name = "ucDrives";
            this.Size = new System.Drawing.Size(838, 413);
            this.driveMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public frmMain.FlickerFreePanel pnlRight;
        private System.Windows.Forms.Splitter splitter2;
        private Tree.TreeColumn treeColumnName;
        private Tree.TreeColumn treeColumnSize;
        public Tree.NodeControls.NodeIcon nodeIcon1;
        private Tree.NodeControls.NodeTextBox nodeTextBox1;
        private Tree.NodeControls.NodeTextBox nodeTextBox2;
        public Tree.TreeViewAdv treeDrives;
        private System.Windows.Forms.ContextMenuStrip driveMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem miAnalyze;
        private System.Windows.Forms.ToolStripMenuItem miCreateDriveImage;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem loadDriveImageToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem rescanDrivesToolStripMenuItem;
        private Tree.TreeColumn treeColumnLabel;
        private Tree.TreeColumn treeColumnStart;
        private Tree.NodeControls.NodeTextBox nodeTextBox3;
        private Tree.NodeControls.NodeTextBox nodeTextBox4;
        private System.Windows.Forms.ToolStripMenuItem miRemoveDriveImage;
        private Tree.TreeColumn clmFileSystem;
        private Tree.NodeControls.NodeTextBox nodeTextBox5;
        private System.Windows.Forms.ToolStripMenuItem miFullScan;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem miHexViewer;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem scanLostDrivesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeScanInformationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveScanInformationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openScanInformationToolStripMenuItem;
    }
}
