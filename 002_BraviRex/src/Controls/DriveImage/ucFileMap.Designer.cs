namespace BraviRex.Controls.DriveImage
{
    partial class ucFileMap
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.VScrollBar scrollBar;
        private FlickerFreePanel panelContent;
        private System.Windows.Forms.ImageList imageList;
        private FlickerFreePanel panel1;
        private System.Windows.Forms.Label lblReadBlock;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label lblErrors;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label separator;
        private System.Windows.Forms.ToolTip nBlock;
        public System.Windows.Forms.ProgressBar progressBar;
        public System.Windows.Forms.Label lblProgress;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucFileMap));
            this.scrollBar = new System.Windows.Forms.VScrollBar();
            this.panelContent = new FlickerFreePanel();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new FlickerFreePanel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lblReadBlock = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.lblErrors = new System.Windows.Forms.Label();
            this.lblBSize = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.lblProgress = new System.Windows.Forms.Label();
            this.separator = new System.Windows.Forms.Label();
            this.nBlock = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // scrollBar
            // 
            this.scrollBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.scrollBar.LargeChange = 1;
            this.scrollBar.Location = new System.Drawing.Point(824, 0);
            this.scrollBar.Name = "scrollBar";
            this.scrollBar.Size = new System.Drawing.Size(17, 438);
            this.scrollBar.TabIndex = 0;
            this.scrollBar.TabStop = true;
            this.scrollBar.ValueChanged += new System.EventHandler(this.scrollBar_ValueChanged);
            // 
            // panelContent
            // 
            this.panelContent.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContent.Location = new System.Drawing.Point(0, 0);
            this.panelContent.MinimumSize = new System.Drawing.Size(200, 200);
            this.panelContent.Name = "panelContent";
            this.panelContent.Size = new System.Drawing.Size(824, 438);
            this.panelContent.TabIndex = 1;
            this.panelContent.TabStopChanged += new System.EventHandler(this.panelContent_TabStopChanged);
            this.panelContent.Click += new System.EventHandler(this.panelContent_Click);
            this.panelContent.Paint += new System.Windows.Forms.PaintEventHandler(this.panelContent_Paint);
            this.panelContent.MouseEnter += new System.EventHandler(this.panelContent_MouseEnter);
            this.panelContent.MouseLeave += new System.EventHandler(this.panelContent_MouseLeave);
            this.panelContent.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelContent_MouseMove);
            this.panelContent.Resize += new System.EventHandler(this.panelContent_Resize);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "empty_thumb.png");
            this.imageList.Images.SetKeyName(1, "ok_thumb.png");
            this.imageList.Images.SetKeyName(2, "error_thumb2.png");
            this.imageList.Images.SetKeyName(3, "first_thumb.png");
            this.imageList.Images.SetKeyName(4, "first_thumb_l.png");
            this.imageList.Images.SetKeyName(5, "first_thumb_s.png");
            this.imageList.Images.SetKeyName(6, "first_thumb_l.png");
            this.imageList.Images.SetKeyName(7, "focused.png");
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pictureBox2);
            this.panel1.Controls.Add(this.lblReadBlock);
            this.panel1.Controls.Add(this.pictureBox3);
            this.panel1.Controls.Add(this.lblErrors);
            this.panel1.Controls.Add(this.lblBSize);
            this.panel1.Controls.Add(this.progressBar);
            this.panel1.Controls.Add(this.lblProgress);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 440);
            this.panel1.MinimumSize = new System.Drawing.Size(0, 24);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(5);
            this.panel1.Size = new System.Drawing.Size(841, 24);
            this.panel1.TabIndex = 2;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox2.Image = global::BraviRex.Properties.Resources.ok_thumb;
            this.pictureBox2.Location = new System.Drawing.Point(624, 5);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(10, 14);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox2.TabIndex = 4;
            this.pictureBox2.TabStop = false;
            // 
            // lblReadBlock
            // 
            this.lblReadBlock.AutoSize = true;
            this.lblReadBlock.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblReadBlock.Location = new System.Drawing.Point(634, 5);
            this.lblReadBlock.Name = "lblReadBlock";
            this.lblReadBlock.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.lblReadBlock.Size = new System.Drawing.Size(115, 13);
            this.lblReadBlock.TabIndex = 5;
            this.lblReadBlock.Text = "Copying block 0 of 0 (0) |";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox3.Image = global::BraviRex.Properties.Resources.error_thumb2;
            this.pictureBox3.Location = new System.Drawing.Point(749, 5);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(10, 14);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox3.TabIndex = 6;
            this.pictureBox3.TabStop = false;
            // 
            // lblErrors
            // 
            this.lblErrors.AutoSize = true;
            this.lblErrors.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblErrors.Location = new System.Drawing.Point(759, 5);
            this.lblErrors.Name = "lblErrors";
            this.lblErrors.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.lblErrors.Size = new System.Drawing.Size(77, 13);
            this.lblErrors.TabIndex = 7;
            this.lblErrors.Text = "Bad sectors 0";
            // 
            // lblBSize
            // 
            this.lblBSize.AutoSize = true;
            this.lblBSize.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblBSize.Location = new System.Drawing.Point(215, 5);
            this.lblBSize.Name = "lblBSize";
            this.lblBSize.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.lblBSize.Size = new System.Drawing.Size(179, 13);
            this.lblBSize.TabIndex = 2;
            this.lblBSize.Text = "Block Size 0 [1 Block = 10 Sectors]";
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.progressBar.Location = new System.Drawing.Point(115, 5);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(100, 14);
            this.progressBar.TabIndex = 9;
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblProgress.Location = new System.Drawing.Point(5, 5);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.lblProgress.Size = new System.Drawing.Size(110, 13);
            this.lblProgress.TabIndex = 8;
            this.lblProgress.Text = "Copying progress 0%";
            // 
            // separator
            // 
            this.separator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.separator.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.separator.Location = new System.Drawing.Point(0, 438);
            this.separator.Name = "separator";
            this.separator.Size = new System.Drawing.Size(841, 2);
            this.separator.TabIndex = 3;
            // 
            // ucFileMap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelContent);
            this.Controls.Add(this.scrollBar);
            this.Controls.Add(this.separator);
            this.Controls.Add(this.panel1);
            this.MinimumSize = new System.Drawing.Size(50, 50);
            this.Name = "ucFileMap";
            this.Size = new System.Drawing.Size(841, 464);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
