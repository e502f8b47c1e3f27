namespace BraviRex
{
    partial class frmKnownTypeProperties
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabMain = new System.Windows.Forms.TabPage();
            this.txtMainURL = new System.Windows.Forms.TextBox();
            this.lblMainURL = new System.Windows.Forms.Label();
            this.richMainDesc = new System.Windows.Forms.RichTextBox();
            this.lblMainDesc = new System.Windows.Forms.Label();
            this.txtMainTitle = new System.Windows.Forms.TextBox();
            this.lblMainTitle = new System.Windows.Forms.Label();
            this.tabMore = new System.Windows.Forms.TabPage();
            this.lblMoreExtHint = new System.Windows.Forms.Label();
            this.txtMoreExt = new System.Windows.Forms.TextBox();
            this.lblMoreExt = new System.Windows.Forms.Label();
            this.lblMoreOrderHint = new System.Windows.Forms.Label();
            this.numMoreOrder = new System.Windows.Forms.NumericUpDown();
            this.lblMoreOrder = new System.Windows.Forms.Label();
            this.lblMorePrefixHint = new System.Windows.Forms.Label();
            this.txtMorePrefix = new System.Windows.Forms.TextBox();
            this.lblMorePrefix = new System.Windows.Forms.Label();
            this.lblMoreSizeHint = new System.Windows.Forms.Label();
            this.txtMoreSize = new System.Windows.Forms.TextBox();
            this.lblMoreSize = new System.Windows.Forms.Label();
            this.comboMoreGroup = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtMoreID = new System.Windows.Forms.TextBox();
            this.lblMoreID = new System.Windows.Forms.Label();
            this.tabSign = new System.Windows.Forms.TabPage();
            this.richSignText = new System.Windows.Forms.RichTextBox();
            this.tabControl1.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tabMore.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.numMoreOrder)).BeginInit();
            this.tabSign.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(525, 428);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(99, 29);
            this.btnHelp.TabIndex = 6;
            this.btnHelp.Text = "&Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(412, 428);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(98, 29);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(298, 428);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(98, 29);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabMain);
            this.tabControl1.Controls.Add(this.tabMore);
            this.tabControl1.Controls.Add(this.tabSign);
            this.tabControl1.Location = new System.Drawing.Point(10, 9);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Padding = new System.Drawing.Point(10, 5);
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(614, 404);
            this.tabControl1.TabIndex = 7;
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.txtMainURL);
            this.tabMain.Controls.Add(this.lblMainURL);
            this.tabMain.Controls.Add(this.richMainDesc);
            this.tabMain.Controls.Add(this.lblMainDesc);
            this.tabMain.Controls.Add(this.txtMainTitle);
            this.tabMain.Controls.Add(this.lblMainTitle);
            this.tabMain.Location = new System.Drawing.Point(4, 26);
            this.tabMain.Name = "tabMain";
            this.tabMain.Padding = new System.Windows.Forms.Padding(3);
            this.tabMain.Size = new System.Drawing.Size(606, 374);
            this.tabMain.TabIndex = 0;
            this.tabMain.Text = "Description";
            this.tabMain.UseVisualStyleBackColor = true;
            // 
            // txtMainURL
            // 
            this.txtMainURL.Location = new System.Drawing.Point(26, 301);
            this.txtMainURL.Name = "txtMainURL";
            this.txtMainURL.ReadOnly = true;
            this.txtMainURL.Size = new System.Drawing.Size(558, 20);
            this.txtMainURL.TabIndex = 5;
            // 
            // lblMainURL
            // 
            this.lblMainURL.AutoSize = true;
            this.lblMainURL.Location = new System.Drawing.Point(23, 284);
            this.lblMainURL.Name = "lblMainURL";
            this.lblMainURL.Size = new System.Drawing.Size(88, 13);
            this.lblMainURL.TabIndex = 4;
            this.lblMainURL.Text = "Description URL:";
            // 
            // richMainDesc
            // 
            this.richMainDesc.Location = new System.Drawing.Point(26, 101);
            this.richMainDesc.Name = "richMainDesc";
            this.richMainDesc.ReadOnly = true;
            this.richMainDesc.Size = new System.Drawing.Size(558, 158);
            this.richMainDesc.TabIndex = 3;
            this.richMainDesc.Text = "";
            // 
            // lblMainDesc
            // 
            this.lblMainDesc.AutoSize = true;
            this.lblMainDesc.Location = new System.Drawing.Point(23, 85);
            this.lblMainDesc.Name = "lblMainDesc";
            this.lblMainDesc.Size = new System.Drawing.Size(89, 13);
            this.lblMainDesc.TabIndex = 2;
            this.lblMainDesc.Text = "Short description:";
            // 
            // txtMainTitle
            // 
            this.txtMainTitle.Location = new System.Drawing.Point(26, 43);
            this.txtMainTitle.Name = "txtMainTitle";
            this.txtMainTitle.ReadOnly = true;
            this.txtMainTitle.Size = new System.Drawing.Size(558, 20);
            this.txtMainTitle.TabIndex = 1;
            // 
            // lblMainTitle
            // 
            this.lblMainTitle.AutoSize = true;
            this.lblMainTitle.Location = new System.Drawing.Point(23, 27);
            this.lblMainTitle.Name = "lblMainTitle";
            this.lblMainTitle.Size = new System.Drawing.Size(30, 13);
            this.lblMainTitle.TabIndex = 0;
            this.lblMainTitle.Text = "Title:";
            // 
            // tabMore
            // 
            this.tabMore.Controls.Add(this.lblMoreExtHint);
            this.tabMore.Controls.Add(this.txtMoreExt);
            this.tabMore.Controls.Add(this.lblMoreExt);
            this.tabMore.Controls.Add(this.lblMoreOrderHint);
            this.tabMore.Controls.Add(this.numMoreOrder);
            this.tabMore.Controls.Add(this.lblMoreOrder);
            this.tabMore.Controls.Add(this.lblMorePrefixHint);
            this.tabMore.Controls.Add(this.txtMorePrefix);
            this.tabMore.Controls.Add(this.lblMorePrefix);
            this.tabMore.Controls.Add(this.lblMoreSizeHint);
            this.tabMore.Controls.Add(this.txtMoreSize);
            this.tabMore.Controls.Add(this.lblMoreSize);
            this.tabMore.Controls.Add(this.comboMoreGroup);
            this.tabMore.Controls.Add(this.label5);
            this.tabMore.Controls.Add(this.txtMoreID);
            this.tabMore.Controls.Add(this.lblMoreID);
            this.tabMore.Location = new System.Drawing.Point(4, 26);
            this.tabMore.Name = "tabMore";
            this.tabMore.Padding = new System.Windows.Forms.Padding(3);
            this.tabMore.Size = new System.Drawing.Size(606, 374);
            this.tabMore.TabIndex = 1;
            this.tabMore.Text = "Technical Information";
            this.tabMore.UseVisualStyleBackColor = true;
            // 
            // lblMoreExtHint
            // 
            this.lblMoreExtHint.AutoSize = true;
            this.lblMoreExtHint.Location = new System.Drawing.Point(149, 324);
            this.lblMoreExtHint.Name = "lblMoreExtHint";
            this.lblMoreExtHint.Size = new System.Drawing.Size(321, 13);
            this.lblMoreExtHint.TabIndex = 15;
            this.lblMoreExtHint.Text = "Hint: Use \',\' to separate extensions. First extension used by default.";
            // 
            // txtMoreExt
            // 
            this.txtMoreExt.Location = new System.Drawing.Point(150, 291);
            this.txtMoreExt.Name = "txtMoreExt";
            this.txtMoreExt.ReadOnly = true;
            this.txtMoreExt.Size = new System.Drawing.Size(435, 20);
            this.txtMoreExt.TabIndex = 14;
            // 
            // lblMoreExt
            // 
            this.lblMoreExt.AutoSize = true;
            this.lblMoreExt.Location = new System.Drawing.Point(26, 294);
            this.lblMoreExt.Name = "lblMoreExt";
            this.lblMoreExt.Size = new System.Drawing.Size(79, 13);
            this.lblMoreExt.TabIndex = 13;
            this.lblMoreExt.Text = "File extensions:";
            // 
            // lblMoreOrderHint
            // 
            this.lblMoreOrderHint.Location = new System.Drawing.Point(274, 226);
            this.lblMoreOrderHint.Name = "lblMoreOrderHint";
            this.lblMoreOrderHint.Size = new System.Drawing.Size(311, 53);
            this.lblMoreOrderHint.TabIndex = 12;
            this.lblMoreOrderHint.Text = "Order of this type in scan process. Set 0 for maximal and 100 for minimal priorit" +
                "y.";
            // 
            // numMoreOrder
            // 
            this.numMoreOrder.Location = new System.Drawing.Point(152, 224);
            this.numMoreOrder.Name = "numMoreOrder";
            this.numMoreOrder.ReadOnly = true;
            this.numMoreOrder.Size = new System.Drawing.Size(100, 20);
            this.numMoreOrder.TabIndex = 11;
            // 
            // lblMoreOrder
            // 
            this.lblMoreOrder.AutoSize = true;
            this.lblMoreOrder.Location = new System.Drawing.Point(26, 226);
            this.lblMoreOrder.Name = "lblMoreOrder";
            this.lblMoreOrder.Size = new System.Drawing.Size(71, 13);
            this.lblMoreOrder.TabIndex = 10;
            this.lblMoreOrder.Text = "Search order:";
            // 
            // lblMorePrefixHint
            // 
            this.lblMorePrefixHint.Location = new System.Drawing.Point(274, 155);
            this.lblMorePrefixHint.Name = "lblMorePrefixHint";
            this.lblMorePrefixHint.Size = new System.Drawing.Size(311, 58);
            this.lblMorePrefixHint.TabIndex = 9;
            this.lblMorePrefixHint.Text = "For example, for JPEG pictures enter \'image\' and recovered file names will be na" +
                "med \'image_1.jpg\', \'image_2.jpg\', etc.";
            // 
            // txtMorePrefix
            // 
            this.txtMorePrefix.Location = new System.Drawing.Point(152, 155);
            this.txtMorePrefix.Name = "txtMorePrefix";
            this.txtMorePrefix.ReadOnly = true;
            this.txtMorePrefix.Size = new System.Drawing.Size(100, 20);
            this.txtMorePrefix.TabIndex = 8;
            // 
            // lblMorePrefix
            // 
            this.lblMorePrefix.AutoSize = true;
            this.lblMorePrefix.Location = new System.Drawing.Point(26, 158);
            this.lblMorePrefix.Name = "lblMorePrefix";
            this.lblMorePrefix.Size = new System.Drawing.Size(120, 13);
            this.lblMorePrefix.TabIndex = 7;
            this.lblMorePrefix.Text = "Recovered name prefix:";
            // 
            // lblMoreSizeHint
            // 
            this.lblMoreSizeHint.Location = new System.Drawing.Point(268, 72);
            this.lblMoreSizeHint.Name = "lblMoreSizeHint";
            this.lblMoreSizeHint.Size = new System.Drawing.Size(317, 47);
            this.lblMoreSizeHint.TabIndex = 6;
            this.lblMoreSizeHint.Text = "Set MAX file size for this format. We need to know because some formats don\'t sto" +
                "re their length internally.";
            // 
            // txtMoreSize
            // 
            this.txtMoreSize.Location = new System.Drawing.Point(150, 69);
            this.txtMoreSize.Name = "txtMoreSize";
            this.txtMoreSize.ReadOnly = true;
            this.txtMoreSize.Size = new System.Drawing.Size(100, 20);
            this.txtMoreSize.TabIndex = 5;
            // 
            // lblMoreSize
            // 
            this.lblMoreSize.AutoSize = true;
            this.lblMoreSize.Location = new System.Drawing.Point(23, 72);
            this.lblMoreSize.Name = "lblMoreSize";
            this.lblMoreSize.Size = new System.Drawing.Size(103, 13);
            this.lblMoreSize.TabIndex = 4;
            this.lblMoreSize.Text = "Typical file size (Kb):";
            // 
            // comboMoreGroup
            // 
            this.comboMoreGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMoreGroup.FormattingEnabled = true;
            this.comboMoreGroup.Location = new System.Drawing.Point(332, 23);
            this.comboMoreGroup.Name = "comboMoreGroup";
            this.comboMoreGroup.Size = new System.Drawing.Size(253, 21);
            this.comboMoreGroup.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(264, 26);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(39, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Group:";
            // 
            // txtMoreID
            // 
            this.txtMoreID.Location = new System.Drawing.Point(150, 24);
            this.txtMoreID.Name = "txtMoreID";
            this.txtMoreID.ReadOnly = true;
            this.txtMoreID.Size = new System.Drawing.Size(100, 20);
            this.txtMoreID.TabIndex = 1;
            // 
            // lblMoreID
            // 
            this.lblMoreID.AutoSize = true;
            this.lblMoreID.Location = new System.Drawing.Point(23, 27);
            this.lblMoreID.Name = "lblMoreID";
            this.lblMoreID.Size = new System.Drawing.Size(94, 13);
            this.lblMoreID.TabIndex = 0;
            this.lblMoreID.Text = "Internal Format ID:";
            // 
            // tabSign
            // 
            this.tabSign.Controls.Add(this.richSignText);
            this.tabSign.Location = new System.Drawing.Point(4, 26);
            this.tabSign.Name = "tabSign";
            this.tabSign.Padding = new System.Windows.Forms.Padding(3);
            this.tabSign.Size = new System.Drawing.Size(606, 374);
            this.tabSign.TabIndex = 2;
            this.tabSign.Text = "File Signature";
            this.tabSign.UseVisualStyleBackColor = true;
            // 
            // richSignText
            // 
            this.richSignText.Location = new System.Drawing.Point(23, 27);
            this.richSignText.Name = "richSignText";
            this.richSignText.ReadOnly = true;
            this.richSignText.Size = new System.Drawing.Size(562, 323);
            this.richSignText.TabIndex = 0;
            this.richSignText.Text = "";
            // 
            // frmKnownTypeProperties
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(636, 469);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmKnownTypeProperties";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "File Format Properties";
            this.tabControl1.ResumeLayout(false);
            this.tabMain.ResumeLayout(false);
            this.tabMain.PerformLayout();
            this.tabMore.ResumeLayout(false);
            this.tabMore.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.numMoreOrder)).EndInit();
            this.tabSign.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabMain;
        private System.Windows.Forms.TabPage tabMore;
        private System.Windows.Forms.Label lblMainURL;
        private System.Windows.Forms.RichTextBox richMainDesc;
        private System.Windows.Forms.Label lblMainDesc;
        private System.Windows.Forms.TextBox txtMainTitle;
        private System.Windows.Forms.Label lblMainTitle;
        private System.Windows.Forms.TextBox txtMainURL;
        private System.Windows.Forms.Label lblMoreID;
        private System.Windows.Forms.Label lblMoreSizeHint;
        private System.Windows.Forms.TextBox txtMoreSize;
        private System.Windows.Forms.Label lblMoreSize;
        private System.Windows.Forms.ComboBox comboMoreGroup;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtMoreID;
        private System.Windows.Forms.NumericUpDown numMoreOrder;
        private System.Windows.Forms.Label lblMoreOrder;
        private System.Windows.Forms.Label lblMorePrefixHint;
        private System.Windows.Forms.TextBox txtMorePrefix;
        private System.Windows.Forms.Label lblMorePrefix;
        private System.Windows.Forms.Label lblMoreExtHint;
        private System.Windows.Forms.TextBox txtMoreExt;
        private System.Windows.Forms.Label lblMoreExt;
        private System.Windows.Forms.Label lblMoreOrderHint;
        public BraviRex.KnownFileType TypeData;
        private System.Windows.Forms.TabPage tabSign;
        private System.Windows.Forms.RichTextBox richSignText;
    }
}
