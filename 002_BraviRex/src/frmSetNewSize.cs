/*
 * Dialog that edits a file's size in bytes, writing the typed value straight into the
 * FileInformation it was given. Each edit of the text box is checked. A non-negative Int64 keeps
 * the normal background and enables OK, while anything else turns the box red and disables OK. OK
 * stores the value and closes, and Cancel closes without change.
 */
using System;
using System.Windows.Forms;
using System.IO;
using RenveTec;
using System.Drawing;
using System.ComponentModel;

namespace BraviRex
{
    /// <summary>
    /// Окно для указания нового размера для файла
    /// </summary>
    public class frmSetNewSize : Form
    {
        private FileInformation fi;
        private IContainer components;
        private Button btnOk;
        private Button btnCancel;
        private Label lblSize;
        private TextBox txbSize;
        private HelpProvider helpProvider1;

        /// <summary>
        /// Конструктор окна
        /// </summary>
        /// <param name="_fi">Информация о файле</param>
        public frmSetNewSize(FileInformation _fi, bool IsRecovery)
        {
            if (_fi == null) return;
            fi = _fi;
            InitializeComponent();
            Text = fi.Name;
            TranslateComponents();

            // IsRecovery picks the prompt text; both formats receive the file name.
            if(IsRecovery)
                lblSize.Text = string.Format(Constants.SetNewSize_NullSize, fi.Name);
            else
                lblSize.Text = string.Format(Constants.SetNewSize_NewSize, fi.Name);
            // Setting the text raises TextChanged, so the starting size is validated before the
            // user types.
            txbSize.Text = fi.Size.ToString();
        }

        /// <summary>
        /// Перевод компонентов 
        /// </summary>
        void TranslateComponents()
        {
            btnOk.Text = Constants.SetNewSize_btnOK;
            btnCancel.Text = Constants.SetNewSize_btnCancel;
            
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the same conversion as txbSize_TextChanged. A failure is logged to the main
                // form's log, and the window closes either way.
                fi.Size = Convert.ToInt64(txbSize.Text);
            }
            catch (Exception _err)
            {
                frmMain.myForm.logMessages.CreateMessage(_err.ToString(),Logg.LogMessageType.Error);
            }
            Close();
        }

        void txbSize_TextChanged(object sender, EventArgs e)
        {
            try
            {
                long s = Convert.ToInt64(txbSize.Text);
                // Negative values are sent to the same catch as unparsable text: -5 parses but is
                // rejected here, while abc or an empty box fail in Convert.ToInt64.
                if (s < 0) throw new Exception();
                txbSize.BackColor = SystemColors.Window;
                btnOk.Enabled = true;
            }
            catch
            {
                txbSize.BackColor = Color.Red;
                btnOk.Enabled = false;
            }
        }

        void frmSetNewSize_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                helpProvider1.HelpNamespace = Application.StartupPath + "\\FileRescueFAT.chm";
                Help.ShowHelp(this, helpProvider1.HelpNamespace, "/files/basics.contents.html");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            btnOk = new Button();
            btnCancel = new Button();
            lblSize = new Label();
            txbSize = new TextBox();
            helpProvider1 = new HelpProvider();
            SuspendLayout();
            // 
            // btnOk
            // 
            btnOk.Location = new Point(186, 95);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 23);
            btnOk.TabIndex = 1;
            btnOk.Text = "&OK";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += new EventHandler(btnOk_Click);
            // 
            // btnCancel
            // 
            btnCancel.Location = new Point(267, 95);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "&Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // lblSize
            // 
            lblSize.Location = new Point(30, 9);
            lblSize.Name = "lblSize";
            lblSize.Size = new Size(312, 48);
            lblSize.TabIndex = 4;
            lblSize.Text = "Укажите новый размер для файла в байтах:";
            lblSize.TextAlign = ContentAlignment.BottomLeft;
            // 
            // txbSize
            // 
            txbSize.Location = new Point(33, 60);
            txbSize.Name = "txbSize";
            txbSize.Size = new Size(309, 20);
            txbSize.TabIndex = 0;
            txbSize.TextAlign = HorizontalAlignment.Right;
            txbSize.TextChanged += new EventHandler(txbSize_TextChanged);
            // 
            // frmSetNewSize
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(375, 148);
            Controls.Add(txbSize);
            Controls.Add(lblSize);
            Controls.Add(btnCancel);
            Controls.Add(btnOk);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmSetNewSize";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Set NewSize";
            KeyDown += new KeyEventHandler(frmSetNewSize_KeyDown);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
