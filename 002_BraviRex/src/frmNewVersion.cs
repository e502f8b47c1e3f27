/*
 * Dialog that tells the user an update exists, showing the running version next to the new version
 * and its date from an UpdateInfo. Download opens the update's URL and closes. Skip writes the new
 * version as SkipUpdate under the program's settings key in the current user's registry, then
 * closes. UI must be set before the form loads, since OnLoad reads it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;

namespace BraviRex
{
    /// <summary>
    /// Окно сообщения о новой версии
    /// </summary>
    public class frmNewVersion : Form
    {
        private UpdateInfo _UI;
        private IContainer components;
        private Label lblNewVersionCaption;
        private Label lblCurrentVersion;
        private Label lblNewVersion;
        private Button btnDownload;
        private Button btnSkip;
        private Panel panel1;
        private HelpProvider helpProvider1;

        /// <summary>
        /// Информация об обновлении
        /// </summary>
        public UpdateInfo UI
        {
            get { return _UI; }
            set { _UI = value; }
        }

        /// <summary>
        /// Конструктор окна
        /// </summary>
        /// <param name="ui">Информация об обновлении</param>
        public frmNewVersion(UpdateInfo ui)
        {
            InitializeComponent();
            UI = ui;
        }

        /// <summary>
        /// Событие при загрузке
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises Load, whose handler resets the labels to their translated
            // captions; the version text is appended only after that, or the handler would
            // overwrite it.
            base.OnLoad(e);
            lblCurrentVersion.Text += " " + Utils.GetVersionUpdate();
            // For Version 2.1 the label reads the new-version caption, a space, 2.1, the released
            // text, a space and the Date string as given.
            lblNewVersion.Text += " " + UI.Version + Constants.Update_Released +" "+UI.Date;
        }

        /// <summary>
        /// Скачать обновление
        /// </summary>
        void btnDownload_Click(object sender, EventArgs e)
        {
            // An exception that does escape is swallowed, which skips Close and leaves the window
            // open.
            try
            {
                CommonLibrary.SafeProcStart.Start(UI.URL);
                // SafeProcStart logs a failure instead of throwing, so the window closes either way.
                Close();
            }
            catch { }

        }

        /// <summary>
        /// Пропустить обновление
        /// </summary>
        void btnSkip_Click(object sender, EventArgs e)
        {
            try
            {
                // CreateSubKey opens the key or creates it; if it or SetValue throws, the empty
                // catch leaves the window open without recording the skip.
                RegistryKey rkBase = Registry.CurrentUser.CreateSubKey(Settings.SettingsPath + @"\Settings\");
                rkBase.SetValue("SkipUpdate", UI.Version);
                rkBase.Close();
                Close();
            }
            catch { }
        }

        void frmNewVersion_Load(object sender, EventArgs e)
        {
            // Replaces the icon set in InitializeComponent.
            Icon = BraviRex.Properties.Resources.set_FR_FAT;
            Text = Constants.Update_Title;
            lblNewVersionCaption.Text = Constants.Update_UpdateAvailable;
            lblCurrentVersion.Text = Constants.Update_CurrentVersion;
            lblNewVersion.Text = Constants.Update_NewVersion;
            btnDownload.Text = Constants.Update_Download;
            btnSkip.Text = Constants.Update_Skip;
        }

        void frmNewVersion_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                // KeyPreview lets the form see F1 before the focused control. The help file is
                // looked up in the program's folder.
                helpProvider1.HelpNamespace = Application.StartupPath + "\\FileRescueFAT.chm";
                Help.ShowHelp(this, helpProvider1.HelpNamespace, "/files/purchase.license.html");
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

        /// <summary>
        /// btnSkip is both the CancelButton and DialogResult.Cancel, so pressing Esc clicks it too
        /// and also records the skipped version.
        /// </summary>
        private void InitializeComponent()
        {
            btnSkip = new Button();
            btnDownload = new Button();
            lblNewVersion = new Label();
            lblCurrentVersion = new Label();
            lblNewVersionCaption = new Label();
            panel1 = new Panel();
            helpProvider1 = new HelpProvider();
            SuspendLayout();
            // 
            // btnSkip
            // 
            btnSkip.DialogResult = DialogResult.Cancel;
            btnSkip.Font = new Font("Microsoft Sans Serif", 10.25F);
            btnSkip.Location = new Point(285, 160);
            btnSkip.Name = "btnSkip";
            btnSkip.Size = new Size(141, 28);
            btnSkip.TabIndex = 1;
            btnSkip.Text = "&Skip This Update";
            btnSkip.UseVisualStyleBackColor = true;
            btnSkip.Click += new EventHandler(btnSkip_Click);
            // 
            // btnDownload
            // 
            btnDownload.Font = new Font("Microsoft Sans Serif", 10.25F);
            btnDownload.Location = new Point(160, 160);
            btnDownload.Name = "btnDownload";
            btnDownload.Size = new Size(105, 28);
            btnDownload.TabIndex = 0;
            btnDownload.Text = "&Download";
            btnDownload.UseVisualStyleBackColor = true;
            btnDownload.Click += new EventHandler(btnDownload_Click);
            // 
            // lblNewVersion
            // 
            lblNewVersion.AutoSize = true;
            lblNewVersion.Font = new Font("Microsoft Sans Serif", 9.25F);
            lblNewVersion.Location = new Point(154, 66);
            lblNewVersion.Name = "lblNewVersion";
            lblNewVersion.Size = new Size(87, 16);
            lblNewVersion.TabIndex = 3;
            lblNewVersion.Text = "New Version:";
            // 
            // lblCurrentVersion
            // 
            lblCurrentVersion.AutoSize = true;
            lblCurrentVersion.Font = new Font("Microsoft Sans Serif", 9.25F);
            lblCurrentVersion.Location = new Point(154, 40);
            lblCurrentVersion.Name = "lblCurrentVersion";
            lblCurrentVersion.Size = new Size(102, 16);
            lblCurrentVersion.TabIndex = 2;
            lblCurrentVersion.Text = "Current Version:";
            // 
            // lblNewVersionCaption
            // 
            lblNewVersionCaption.AutoSize = true;
            lblNewVersionCaption.Font = new Font("Microsoft Sans Serif", 13.25F);
            lblNewVersionCaption.Location = new Point(153, 9);
            lblNewVersionCaption.Name = "lblNewVersionCaption";
            lblNewVersionCaption.Size = new Size(149, 22);
            lblNewVersionCaption.TabIndex = 1;
            lblNewVersionCaption.Text = "Update available!";
            // 
            // panel1
            // 
            panel1.BackColor = SystemColors.Control;
            panel1.BackgroundImage = BraviRex.Properties.Resources.set_FR_PRO_00101;
            panel1.BackgroundImageLayout = ImageLayout.Center;
            panel1.Dock = DockStyle.Left;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(132, 212);
            panel1.TabIndex = 9;
            // 
            // frmNewVersion
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnSkip;
            ClientSize = new Size(498, 212);
            Controls.Add(panel1);
            Controls.Add(btnSkip);
            Controls.Add(btnDownload);
            Controls.Add(lblNewVersion);
            Controls.Add(lblCurrentVersion);
            Controls.Add(lblNewVersionCaption);
            Icon = BraviRex.Properties.Resources.set_FR_PRO1;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmNewVersion";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "FileRescue Update Available";
            Load += new EventHandler(frmNewVersion_Load);
            KeyDown += new KeyEventHandler(frmNewVersion_KeyDown);
            ResumeLayout(false);
            PerformLayout();
        }
    }

    /// <summary>
    /// Информация об обновлении
    /// </summary>
    public class UpdateInfo
    {
        /// <summary>
        /// Версия обновления
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// URL страницы с обновлением
        /// </summary>
        public string URL { get; set; }

        /// <summary>
        /// Дата обновления
        /// </summary>
        public string Date { get; set; }
    }  
}
