namespace BraviRex.Controls
{
	partial class ucStatusBarcs
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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
			this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.lblStatusBarStatistic = new BraviRex.Controls.lblStatusBarStatistic();
            this.lblMemoryUsage = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(576, 2);
            this.label1.TabIndex = 0;
            // 
            // lblStatusBarStatistic
            // 
            this.lblStatusBarStatistic.AutoSize = true;
            this.lblStatusBarStatistic.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblStatusBarStatistic.Location = new System.Drawing.Point(436, 2);
            this.lblStatusBarStatistic.MinimumSize = new System.Drawing.Size(24, 24);
            this.lblStatusBarStatistic.Name = "lblStatusBarStatistic";
            this.lblStatusBarStatistic.Padding = new System.Windows.Forms.Padding(5);
            this.lblStatusBarStatistic.Size = new System.Drawing.Size(140, 24);
            this.lblStatusBarStatistic.TabIndex = 1;
            this.lblStatusBarStatistic.Visible = false;
            // 
            // lblMemoryUsage
            // 
            this.lblMemoryUsage.AutoSize = true;
            this.lblMemoryUsage.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblMemoryUsage.Location = new System.Drawing.Point(0, 2);
            this.lblMemoryUsage.Margin = new System.Windows.Forms.Padding(3);
            this.lblMemoryUsage.Name = "lblMemoryUsage";
            this.lblMemoryUsage.Padding = new System.Windows.Forms.Padding(5);
            this.lblMemoryUsage.Size = new System.Drawing.Size(124, 23);
            this.lblMemoryUsage.TabIndex = 2;
            this.lblMemoryUsage.Text = "Memory usage 0 Bytes";
            this.lblMemoryUsage.Visible = false;
            // 
            // timer
            // 
            this.timer.Interval = 500;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // ucStatusBarcs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblMemoryUsage);
            this.Controls.Add(this.lblStatusBarStatistic);
            this.Controls.Add(this.label1);
            this.MinimumSize = new System.Drawing.Size(0, 24);
            this.Name = "ucStatusBarcs";
            this.Size = new System.Drawing.Size(576, 24);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label label1;
        public lblStatusBarStatistic lblStatusBarStatistic;
        public System.Windows.Forms.Label lblMemoryUsage;
        private System.Windows.Forms.Timer timer;

	}
}
