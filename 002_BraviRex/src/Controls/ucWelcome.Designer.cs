namespace BraviRex.Controls
{
    partial class ucWelcome
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblText;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(400, 32);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Welcome";
            // 
            // lblText
            // 
            this.lblText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblText.Name = "lblText";
            this.lblText.TabIndex = 1;
            this.lblText.Text = "1. Select a drive, a partition or a loaded drive image in the list.\r\n" +
                "2. Click Open Drive Files to list its folders and files, deleted ones too.\r\n" +
                "3. Run a Full Drive Scan to search the whole drive for lost files.\r\n" +
                "4. Check the files you need and click Recover to save them to another drive.";
            // 
            // ucWelcome
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.lblTitle);
            this.Name = "ucWelcome";
            this.Padding = new System.Windows.Forms.Padding(12);
            this.Size = new System.Drawing.Size(424, 300);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
