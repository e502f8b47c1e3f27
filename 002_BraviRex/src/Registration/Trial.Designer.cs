namespace BraviRex.Registration
{
    public partial class Trial
    {
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.Button btnEnterKey;
        private System.Windows.Forms.Button btnContinue;

        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblText = new System.Windows.Forms.Label();
            this.btnEnterKey = new System.Windows.Forms.Button();
            this.btnContinue = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Location = new System.Drawing.Point(12, 12);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "Unregistered trial version";
            // 
            // lblText
            // 
            this.lblText.Location = new System.Drawing.Point(12, 45);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(396, 60);
            this.lblText.Text = "This copy of the program is not registered. It runs as a trial version, with some " +
    "functions limited. Enter your registration key to use the full version.";
            // 
            // btnEnterKey
            // 
            this.btnEnterKey.Location = new System.Drawing.Point(212, 115);
            this.btnEnterKey.Name = "btnEnterKey";
            this.btnEnterKey.Size = new System.Drawing.Size(95, 27);
            this.btnEnterKey.TabIndex = 1;
            this.btnEnterKey.Text = "&Enter Key...";
            this.btnEnterKey.Click += new System.EventHandler(this.btnEnterKey_Click);
            // 
            // btnContinue
            // 
            this.btnContinue.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnContinue.Location = new System.Drawing.Point(313, 115);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(95, 27);
            this.btnContinue.TabIndex = 0;
            this.btnContinue.Text = "&Continue";
            // 
            // Trial
            // 
            this.AcceptButton = this.btnContinue;
            this.CancelButton = this.btnContinue;
            this.ClientSize = new System.Drawing.Size(420, 154);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.btnEnterKey);
            this.Controls.Add(this.btnContinue);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Trial";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Trial Version";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
