namespace BraviRex.Finding
{
    partial class Find
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Tab 0 finds, tab 1 finds and checks, tab 2 finds and unchecks.
        /// </summary>
        public System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpFind;
        private System.Windows.Forms.TabPage tpCheck;
        private System.Windows.Forms.TabPage tpUncheck;
        private System.Windows.Forms.Label lblFind;
        private System.Windows.Forms.Label lblCheck;
        private System.Windows.Forms.Label lblUncheck;
        private System.Windows.Forms.Label lblMask;

        /// <summary>
        /// The file-name mask; * stands for any characters, ? for one.
        /// </summary>
        public System.Windows.Forms.TextBox txtMask;

        /// <summary>
        /// Runs the selected tab's action.
        /// </summary>
        public System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpFind = new System.Windows.Forms.TabPage();
            this.tpCheck = new System.Windows.Forms.TabPage();
            this.tpUncheck = new System.Windows.Forms.TabPage();
            this.lblFind = new System.Windows.Forms.Label();
            this.lblCheck = new System.Windows.Forms.Label();
            this.lblUncheck = new System.Windows.Forms.Label();
            this.lblMask = new System.Windows.Forms.Label();
            this.txtMask = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpFind);
            this.tabControl1.Controls.Add(this.tpCheck);
            this.tabControl1.Controls.Add(this.tpUncheck);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(360, 80);
            this.tabControl1.TabIndex = 0;
            // 
            // tpFind
            // 
            this.tpFind.Controls.Add(this.lblFind);
            this.tpFind.Name = "tpFind";
            this.tpFind.Padding = new System.Windows.Forms.Padding(6);
            this.tpFind.Text = "Find";
            this.tpFind.UseVisualStyleBackColor = true;
            // 
            // tpCheck
            // 
            this.tpCheck.Controls.Add(this.lblCheck);
            this.tpCheck.Name = "tpCheck";
            this.tpCheck.Padding = new System.Windows.Forms.Padding(6);
            this.tpCheck.Text = "Find and Check";
            this.tpCheck.UseVisualStyleBackColor = true;
            // 
            // tpUncheck
            // 
            this.tpUncheck.Controls.Add(this.lblUncheck);
            this.tpUncheck.Name = "tpUncheck";
            this.tpUncheck.Padding = new System.Windows.Forms.Padding(6);
            this.tpUncheck.Text = "Find and Uncheck";
            this.tpUncheck.UseVisualStyleBackColor = true;
            // 
            // lblFind
            // 
            this.lblFind.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFind.Name = "lblFind";
            this.lblFind.Text = "Lists the files and folders whose names match the mask.";
            // 
            // lblCheck
            // 
            this.lblCheck.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCheck.Name = "lblCheck";
            this.lblCheck.Text = "Lists the matching files and folders and marks them for recovery.";
            // 
            // lblUncheck
            // 
            this.lblUncheck.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUncheck.Name = "lblUncheck";
            this.lblUncheck.Text = "Lists the matching files and folders and clears their marks.";
            // 
            // lblMask
            // 
            this.lblMask.AutoSize = true;
            this.lblMask.Location = new System.Drawing.Point(12, 102);
            this.lblMask.Name = "lblMask";
            this.lblMask.TabIndex = 1;
            this.lblMask.Text = "File name (* and ? are wildcards):";
            // 
            // txtMask
            // 
            this.txtMask.Location = new System.Drawing.Point(12, 120);
            this.txtMask.Name = "txtMask";
            this.txtMask.Size = new System.Drawing.Size(360, 20);
            this.txtMask.TabIndex = 2;
            this.txtMask.Text = "*";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(216, 154);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(297, 154);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // Find
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 189);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtMask);
            this.Controls.Add(this.lblMask);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Find";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Find";
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
