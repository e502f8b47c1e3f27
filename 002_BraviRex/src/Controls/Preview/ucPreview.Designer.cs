namespace BraviRex.Controls.Preview
{
    partial class ucPreview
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
            this.panel = new System.Windows.Forms.Panel();
            this.ucNoPreview1 = new BraviRex.Controls.Preview.TypesPreview.ucNoPreview();
            this.lblType = new System.Windows.Forms.Label();
            this.topline = new System.Windows.Forms.Label();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Controls.Add(this.ucNoPreview1);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 24);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(710, 216);
            this.panel.TabIndex = 0;
            this.panel.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_Paint);
            // 
            // ucNoPreview1
            // 
            this.ucNoPreview1.BackColor = System.Drawing.Color.White;
            this.ucNoPreview1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucNoPreview1.Location = new System.Drawing.Point(0, 0);
            this.ucNoPreview1.Name = "ucNoPreview1";
            this.ucNoPreview1.Size = new System.Drawing.Size(710, 216);
            this.ucNoPreview1.TabIndex = 0;
            // 
            // lblType
            // 
            this.lblType.BackColor = System.Drawing.Color.Yellow;
            this.lblType.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblType.ForeColor = System.Drawing.Color.Black;
            this.lblType.Location = new System.Drawing.Point(0, 0);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(710, 23);
            this.lblType.TabIndex = 1;
            this.lblType.Text = "Type: unknown";
            this.lblType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblType.Visible = false;
            // 
            // topline
            // 
            this.topline.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.topline.Dock = System.Windows.Forms.DockStyle.Top;
            this.topline.Location = new System.Drawing.Point(0, 23);
            this.topline.Name = "topline";
            this.topline.Size = new System.Drawing.Size(710, 1);
            this.topline.TabIndex = 1;
            // 
            // ucPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.panel);
            this.Controls.Add(this.topline);
            this.Controls.Add(this.lblType);
            this.Name = "ucPreview";
            this.Size = new System.Drawing.Size(710, 240);
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel;
        private BraviRex.Controls.Preview.TypesPreview.ucNoPreview ucNoPreview1;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.Label topline;
    }
}
