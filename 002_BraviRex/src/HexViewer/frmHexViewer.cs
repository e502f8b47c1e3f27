/*
 * Shows raw bytes in a hex box that fills the form, for one file or, when no file is passed, for
 * the drive itself. The constructor creates the hex box before InitializeComponent, and the Load
 * handler hands it the file and docks it, so the box is set up only once the form is shown. The
 * form subscribes to the drive explorer's Disposed event so that it closes along with the
 * explorer, and it unsubscribes again in Dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BraviRex.Controls;
using BraviRex.Controls.HexControl;
using RenveTec;
using System.IO;

namespace BraviRex.HexViewer
{
    /// <summary>
    /// Окно просмотра в HEX
    /// </summary>
    public class frmHexViewer : Form
    {
        private ucHexBox hexbox;
        private FileInformation fi;
        private IContainer components;
        private HelpProvider helpProvider1;
        private ucDriveExplorer drv;

        /// <summary>
        /// Конструктор окна
        /// </summary>
        /// <param name="_drv">Диск</param>
        /// <param name="_fi">Файл, который нужно посмотреть</param>
        public frmHexViewer(ucDriveExplorer _drv, FileInformation _fi)
        {
            fi = _fi;
            hexbox = new ucHexBox(_drv);
            InitializeComponent();
            // Runs after InitializeComponent, which sets the caption to HexViewer; placed any
            // earlier, the drive-name caption would be overwritten.
            if (fi == null) Text = string.Format(Constants.Hex_TabName, _drv.fsi.Name);
            _drv.Disposed += new EventHandler(_drv_Disposed);
            drv = _drv;
        }

        void _drv_Disposed(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Загрузка окна
        /// </summary>
        void frmHexViewer_Load(object sender, EventArgs e)
        {
            // The second argument is true exactly when no file was given, which is the same case
            // that got the drive-name caption.
            hexbox.Init(fi,fi == null);
            hexbox.Dock = DockStyle.Fill;
            this.Controls.Add(hexbox);
        }

        void frmHexViewer_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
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
            if (disposing)
            {
                // A closed viewer is no longer kept and closed again by the explorer.
                drv.Disposed -= new EventHandler(_drv_Disposed);
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmHexViewer));
            helpProvider1 = new HelpProvider();
            SuspendLayout();
            // 
            // frmHexViewer
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(784, 562);
            Icon = (Icon)resources.GetObject("$this.Icon");
            KeyPreview = true;
            Name = "frmHexViewer";
            StartPosition = FormStartPosition.CenterParent;
            Text = "HexViewer";
            Load += new EventHandler(frmHexViewer_Load);
            KeyDown += new KeyEventHandler(frmHexViewer_KeyDown);
            ResumeLayout(false);
        }
    }
}
