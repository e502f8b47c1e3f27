namespace BraviRex.Controls
{
    partial class ucDriveToolbar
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
            this.driveToolBar = new System.Windows.Forms.ToolStrip();
            this.tbOpenDrive = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.tbRescanDrives = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.tbCreateDriveImage = new System.Windows.Forms.ToolStripButton();
            this.tbLoadDriveImage = new System.Windows.Forms.ToolStripButton();
            this.tbRemoveDriveImage = new System.Windows.Forms.ToolStripButton();
            this.driveToolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // driveToolBar
            // 
            this.driveToolBar.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.driveToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbOpenDrive,
            this.toolStripSeparator11,
            this.tbRescanDrives,
            this.toolStripSeparator12,
            this.tbCreateDriveImage,
            this.tbLoadDriveImage,
            this.tbRemoveDriveImage});
            this.driveToolBar.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.driveToolBar.Location = new System.Drawing.Point(0, 0);
            this.driveToolBar.Name = "driveToolBar";
            this.driveToolBar.Padding = new System.Windows.Forms.Padding(2);
            this.driveToolBar.Size = new System.Drawing.Size(619, 35);
            this.driveToolBar.TabIndex = 2;
            this.driveToolBar.Text = "toolStrip1";
            // 
            // tbOpenDrive
            // 
            this.tbOpenDrive.Enabled = false;
            this.tbOpenDrive.Image = global::BraviRex.Properties.Resources.Open_32x32;
            this.tbOpenDrive.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbOpenDrive.Name = "tbOpenDrive";
            this.tbOpenDrive.Size = new System.Drawing.Size(120, 28);
            this.tbOpenDrive.Text = "Open Drive Files";
            this.tbOpenDrive.Click += new System.EventHandler(this.tbOpenDrive_ButtonClick);
            this.tbOpenDrive.EnabledChanged += new System.EventHandler(this.tbOpenDrive_EnabledChanged);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 31);
            // 
            // tbRescanDrives
            // 
            this.tbRescanDrives.Image = global::BraviRex.Properties.Resources.refresh;
            this.tbRescanDrives.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbRescanDrives.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.tbRescanDrives.Name = "tbRescanDrives";
            this.tbRescanDrives.Size = new System.Drawing.Size(107, 28);
            this.tbRescanDrives.Text = "Rescan Drives";
            this.tbRescanDrives.Click += new System.EventHandler(this.tbRescanDrives_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(6, 31);
            // 
            // tbCreateDriveImage
            // 
            this.tbCreateDriveImage.Enabled = false;
            this.tbCreateDriveImage.Image = global::BraviRex.Properties.Resources.Upload_32x32;
            this.tbCreateDriveImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbCreateDriveImage.Name = "tbCreateDriveImage";
            this.tbCreateDriveImage.Size = new System.Drawing.Size(144, 28);
            this.tbCreateDriveImage.Text = "Create Drive Image...";
            this.tbCreateDriveImage.Click += new System.EventHandler(this.tbCreateDriveImage_Click);
            // 
            // tbLoadDriveImage
            // 
            this.tbLoadDriveImage.Image = global::BraviRex.Properties.Resources.Download_32x32;
            this.tbLoadDriveImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbLoadDriveImage.Name = "tbLoadDriveImage";
            this.tbLoadDriveImage.Size = new System.Drawing.Size(136, 28);
            this.tbLoadDriveImage.Text = "Load Drive Image...";
            this.tbLoadDriveImage.Click += new System.EventHandler(this.tbLoadDriveImage_Click);
            // 
            // tbRemoveDriveImage
            // 
            this.tbRemoveDriveImage.Enabled = false;
            this.tbRemoveDriveImage.Image = global::BraviRex.Properties.Resources.Remove_32x32;
            this.tbRemoveDriveImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbRemoveDriveImage.Name = "tbRemoveDriveImage";
            this.tbRemoveDriveImage.Size = new System.Drawing.Size(144, 28);
            this.tbRemoveDriveImage.Text = "Remove Drive Image";
            this.tbRemoveDriveImage.Click += new System.EventHandler(this.tbRemoveDriveImage_Click);
            // 
            // ucDriveToolbar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.driveToolBar);
            this.Name = "ucDriveToolbar";
            this.Size = new System.Drawing.Size(619, 35);
            this.driveToolBar.ResumeLayout(false);
            this.driveToolBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.ToolStrip driveToolBar;
        public System.Windows.Forms.ToolStripButton tbOpenDrive;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripButton tbLoadDriveImage;
        public System.Windows.Forms.ToolStripButton tbRemoveDriveImage;
        public System.Windows.Forms.ToolStripButton tbRescanDrives;
        public System.Windows.Forms.ToolStripButton tbCreateDriveImage;
    }
}
