namespace CommonLibrary.Forms
{
    public partial class AboutForm
    {
        private System.Windows.Forms.PictureBox picBackground;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblProtected;
        private System.Windows.Forms.Label lblHome;
        private System.Windows.Forms.LinkLabel lnkHome;
        private System.Windows.Forms.Label lblSupport;
        private System.Windows.Forms.LinkLabel lnkSupport;
        private System.Windows.Forms.Label lblLicensedTo;
        private System.Windows.Forms.Label lblLicensedName;
        private System.Windows.Forms.Label lblCopies;
        private System.Windows.Forms.Label lblLicensedCount;
        public System.Windows.Forms.Button btnEnter;
        public System.Windows.Forms.Button btnOrder;
        private System.Windows.Forms.Button btnOK;

        private void InitializeComponent()
        {
            this.picBackground = new System.Windows.Forms.PictureBox();
            this.lblName = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblProtected = new System.Windows.Forms.Label();
            this.lblHome = new System.Windows.Forms.Label();
            this.lnkHome = new System.Windows.Forms.LinkLabel();
            this.lblSupport = new System.Windows.Forms.Label();
            this.lnkSupport = new System.Windows.Forms.LinkLabel();
            this.lblLicensedTo = new System.Windows.Forms.Label();
            this.lblLicensedName = new System.Windows.Forms.Label();
            this.lblCopies = new System.Windows.Forms.Label();
            this.lblLicensedCount = new System.Windows.Forms.Label();
            this.btnEnter = new System.Windows.Forms.Button();
            this.btnOrder = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // picBackground
            // 
            this.picBackground.Dock = System.Windows.Forms.DockStyle.Top;
            this.picBackground.Name = "picBackground";
            this.picBackground.Size = new System.Drawing.Size(460, 115);
            this.picBackground.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblName.Location = new System.Drawing.Point(12, 128);
            this.lblName.Name = "lblName";
            // 
            // lblDescription
            // 
            this.lblDescription.Size = new System.Drawing.Size(436, 30);
            this.lblDescription.Location = new System.Drawing.Point(12, 152);
            this.lblDescription.Name = "lblDescription";
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(12, 184);
            this.lblVersion.Name = "lblVersion";
            // 
            // lblProtected
            // 
            this.lblProtected.Size = new System.Drawing.Size(436, 30);
            this.lblProtected.Location = new System.Drawing.Point(12, 206);
            this.lblProtected.Name = "lblProtected";
            // 
            // lblHome
            // 
            this.lblHome.AutoSize = true;
            this.lblHome.Location = new System.Drawing.Point(12, 244);
            this.lblHome.Name = "lblHome";
            // 
            // lnkHome
            // 
            this.lnkHome.AutoSize = true;
            this.lnkHome.Location = new System.Drawing.Point(130, 244);
            this.lnkHome.Name = "lnkHome";
            this.lnkHome.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_LinkClicked);
            // 
            // lblSupport
            // 
            this.lblSupport.AutoSize = true;
            this.lblSupport.Location = new System.Drawing.Point(12, 266);
            this.lblSupport.Name = "lblSupport";
            // 
            // lnkSupport
            // 
            this.lnkSupport.AutoSize = true;
            this.lnkSupport.Location = new System.Drawing.Point(130, 266);
            this.lnkSupport.Name = "lnkSupport";
            this.lnkSupport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_LinkClicked);
            // 
            // lblLicensedTo
            // 
            this.lblLicensedTo.AutoSize = true;
            this.lblLicensedTo.Location = new System.Drawing.Point(12, 294);
            this.lblLicensedTo.Name = "lblLicensedTo";
            // 
            // lblLicensedName
            // 
            this.lblLicensedName.AutoSize = true;
            this.lblLicensedName.Location = new System.Drawing.Point(130, 294);
            this.lblLicensedName.Name = "lblLicensedName";
            // 
            // lblCopies
            // 
            this.lblCopies.AutoSize = true;
            this.lblCopies.Location = new System.Drawing.Point(12, 316);
            this.lblCopies.Name = "lblCopies";
            // 
            // lblLicensedCount
            // 
            this.lblLicensedCount.AutoSize = true;
            this.lblLicensedCount.Location = new System.Drawing.Point(130, 316);
            this.lblLicensedCount.Name = "lblLicensedCount";
            // 
            // btnEnter
            // 
            this.btnEnter.Location = new System.Drawing.Point(12, 350);
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Size = new System.Drawing.Size(110, 27);
            this.btnEnter.Text = "Enter Code...";
            // 
            // btnOrder
            // 
            this.btnOrder.Location = new System.Drawing.Point(128, 350);
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.Size = new System.Drawing.Size(110, 27);
            this.btnOrder.Text = "Order Now";
            this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(373, 350);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 27);
            this.btnOK.Text = "&OK";
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            // 
            // AboutForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(460, 389);
            this.Controls.Add(this.picBackground);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblProtected);
            this.Controls.Add(this.lblHome);
            this.Controls.Add(this.lnkHome);
            this.Controls.Add(this.lblSupport);
            this.Controls.Add(this.lnkSupport);
            this.Controls.Add(this.lblLicensedTo);
            this.Controls.Add(this.lblLicensedName);
            this.Controls.Add(this.lblCopies);
            this.Controls.Add(this.lblLicensedCount);
            this.Controls.Add(this.btnEnter);
            this.Controls.Add(this.btnOrder);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
