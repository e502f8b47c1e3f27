namespace BraviRex.Controls
{
    partial class ucImageToolbar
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
            this.imageToolBar = new System.Windows.Forms.ToolStrip();
            this.tbStop = new System.Windows.Forms.ToolStripButton();
            this.imageToolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageToolBar
            // 
            this.imageToolBar.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.imageToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbStop});
            this.imageToolBar.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.imageToolBar.Location = new System.Drawing.Point(0, 0);
            this.imageToolBar.Name = "imageToolBar";
            this.imageToolBar.Padding = new System.Windows.Forms.Padding(2);
            this.imageToolBar.Size = new System.Drawing.Size(740, 35);
            this.imageToolBar.TabIndex = 23;
            this.imageToolBar.Text = "toolStrip1";
            // 
            // tbStop
            // 
            this.tbStop.Enabled = false;
            this.tbStop.Image = global::BraviRex.Properties.Resources.stop;
            this.tbStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbStop.Name = "tbStop";
            this.tbStop.Size = new System.Drawing.Size(59, 28);
            this.tbStop.Text = "Stop";
            // 
            // ucImageToolbar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.imageToolBar);
            this.Name = "ucImageToolbar";
            this.Size = new System.Drawing.Size(740, 35);
            this.imageToolBar.ResumeLayout(false);
            this.imageToolBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public System.Windows.Forms.ToolStrip imageToolBar;
        public System.Windows.Forms.ToolStripButton tbStop;
    }
}
