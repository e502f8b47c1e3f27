namespace BraviRex.Controls
{
    partial class ucFindResult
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
            this.fresultView = new ucFindResult.FlickerFreeListView();
            this.SuspendLayout();
            // 
            // fresultView
            // 
            this.fresultView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.fresultView.CheckBoxes = true;
            this.fresultView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fresultView.FullRowSelect = true;
            this.fresultView.GridLines = true;
            this.fresultView.HideSelection = false;
            this.fresultView.Location = new System.Drawing.Point(0, 0);
            this.fresultView.MultiSelect = false;
            this.fresultView.Name = "fresultView";
            this.fresultView.OwnerDraw = true;
            this.fresultView.Size = new System.Drawing.Size(828, 188);
            this.fresultView.TabIndex = 0;
            this.fresultView.UseCompatibleStateImageBehavior = false;
            this.fresultView.View = System.Windows.Forms.View.Details;
            this.fresultView.VirtualMode = true;
            this.fresultView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.fresultView_ColumnClick);
            this.fresultView.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.fresultView_DrawColumnHeader);
            this.fresultView.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.fresultView_DrawSubItem);
            this.fresultView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.fresultView_KeyUp);
            this.fresultView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.fresultView_MouseClick);
            // 
            // ucFindResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.fresultView);
            this.Name = "ucFindResult";
            this.Size = new System.Drawing.Size(828, 188);
            this.Load += new System.EventHandler(this.ucFindResult_Load);
            this.ResumeLayout(false);

        }

        private ucFindResult.FlickerFreeListView fresultView;
    }
}
