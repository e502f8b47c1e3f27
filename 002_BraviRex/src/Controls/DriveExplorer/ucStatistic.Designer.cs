namespace BraviRex.Controls.DriveExplorer
{
    partial class ucStatistic
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose( bool disposing )
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Обязательный метод для поддержки конструктора - не изменяйте 
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.statView = new ucStatistic.FlickerFreeListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // statView
            // 
            this.statView.BackColor = System.Drawing.Color.White;
            this.statView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.statView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statView.GridLines = true;
            this.statView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.statView.Location = new System.Drawing.Point(0, 0);
            this.statView.MultiSelect = false;
            this.statView.Name = "statView";
            this.statView.OwnerDraw = true;
            this.statView.Size = new System.Drawing.Size(535, 171);
            this.statView.SmallImageList = this.imageList1;
            this.statView.TabIndex = 0;
            this.statView.UseCompatibleStateImageBehavior = false;
            this.statView.View = System.Windows.Forms.View.Details;
            this.statView.VirtualMode = true;
            this.statView.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.statView_DrawColumnHeader);
            this.statView.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.statView_DrawItem);
            this.statView.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.statView_DrawSubItem);
            this.statView.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.statView_RetrieveVirtualItem);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Extension";
            this.columnHeader1.Width = 78;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Exists";
            this.columnHeader2.Width = 260;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Deleted";
            this.columnHeader3.Width = 260;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Type";
            this.columnHeader4.Width = 120;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 26);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ucStatistic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.statView);
            this.Name = "ucStatistic";
            this.Size = new System.Drawing.Size(535, 171);
            this.Load += new System.EventHandler(this.ucStatistic_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private FlickerFreeListView statView;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ColumnHeader columnHeader4;
    }
}
