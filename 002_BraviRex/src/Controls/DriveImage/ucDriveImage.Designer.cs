namespace BraviRex.Controls.DriveImage
{
    partial class ucDriveImage
    {
        private System.ComponentModel.IContainer components = null;
        private ucFileMap FileMap;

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
            this.FileMap = new ucFileMap();
            this.SuspendLayout();
            // 
            // FileMap
            // 
            this.FileMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FileMap.FileOffset = ((long)(0));
            this.FileMap.FileSize = ((long)(0));
            this.FileMap.Location = new System.Drawing.Point(0, 0);
            this.FileMap.Name = "FileMap";
            this.FileMap.Size = new System.Drawing.Size(772, 348);
            this.FileMap.TabIndex = 0;
            // 
            // ucDriveImage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.FileMap);
            this.Name = "ucDriveImage";
            this.Size = new System.Drawing.Size(772, 348);
            this.Load += new System.EventHandler(this.ucDriveImage_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
