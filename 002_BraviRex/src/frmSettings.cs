/*
 * A modal settings dialog that copies the values in Settings.settings into its controls when
 * constructed and writes them back only when OK is clicked. Nothing is stored on Cancel. The
 * constructor first sets every caption from Constants and then loads the stored values. The Load
 * handler fills the language list and takes a copy of the signature list for the virtual ListView,
 * which column clicks re-sort in place. A second view, a three-state tree of signatures grouped by
 * group and extension, is built as a model in worker_DoWork and attached to the tree in
 * worker_RunWorkerCompleted. CheckChild and CheckParrent keep the check marks consistent down and
 * up that tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CommonLibrary;
using _explorer.Tree;
using BraviRex.Signatures;
using BraviRex.Controls.DriveExplorer;

namespace BraviRex
{
	/// <summary>
	/// Tab pages cover common display options, confirmations, drive read retries, logging,
	/// language, the temp folder and the list of known file signatures.
	/// </summary>
	public class frmSettings : Form
	{


		#region W7 Part

		/// <summary>
		/// Each flag is flipped before its column is sorted, so true after a click means that
		/// column is now ascending.
		/// </summary>
		bool extup = false; // extension sort order
		bool ftype = false; // description sort order

        /// <summary>
        /// Built by worker_DoWork and attached to tvTypes only in worker_RunWorkerCompleted, so the
        /// tree never shows a model that is still being filled.
        /// </summary>
        TreeModel model; // treeview model

        // FILE SIGNATURES
        List<Signatures.Signatures.FileSignatures> signList;
        #endregion

        /// <summary>
        /// The designer container that owns both image lists and the context menu; Dispose releases
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox picConfirm;
		private System.Windows.Forms.PictureBox picCommon;
		private System.Windows.Forms.CheckBox cbxCommonShowSplash;
		private System.Windows.Forms.CheckBox cbxConfirmTryOpen;
		private System.Windows.Forms.CheckBox cbxConfirmRecoveryAbort;
		private System.Windows.Forms.CheckBox cbxConfirmScanAbort;
		private System.Windows.Forms.CheckBox cbxConfirmAppExit;
		private System.Windows.Forms.LinkLabel lnkTypes;
		private System.Windows.Forms.PictureBox picTypes;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.PictureBox picRead;
		private System.Windows.Forms.PictureBox picLog;
		private System.Windows.Forms.PictureBox picLanguage;
		private System.Windows.Forms.Label lblReadRetry;
		private System.Windows.Forms.NumericUpDown numReadMaxRetries;
		private System.Windows.Forms.Label lblReadPauseHint;
		private System.Windows.Forms.NumericUpDown numReadPauseBetweenRetries;
		private System.Windows.Forms.Label lblReadPause;
		private System.Windows.Forms.Label lblReadRetryHint;
		private System.Windows.Forms.CheckBox cbxLogFileClear;
		private System.Windows.Forms.NumericUpDown numLogFileMaxSize;
		private System.Windows.Forms.Label lblLogFileMaxSize;
		private System.Windows.Forms.TextBox txtLogFileName;
		private System.Windows.Forms.Label lblLogFileName;
		private System.Windows.Forms.CheckBox cbxLogFileEnable;
		private System.Windows.Forms.CheckBox cbxLogToSystemDebug;
		private System.Windows.Forms.Label lblLanguage2;
		private System.Windows.Forms.Label lblLanguage1;
		private System.Windows.Forms.ComboBox cmbLanguage;
		private System.Windows.Forms.Label lblLanguage;
		private System.Windows.Forms.Label lblReadPauseAdd;
		private System.Windows.Forms.ImageList imgTabIcons;

		private System.Windows.Forms.FolderBrowserDialog folderTemp;
		private System.Windows.Forms.Label lblLogFileMaxSizeKB;
		private System.Windows.Forms.ContextMenuStrip contextMenuTypes;
		private System.Windows.Forms.ToolStripMenuItem miTypesProperties;
		private System.Windows.Forms.ToolStripMenuItem miTypesExpandAll;
		private System.Windows.Forms.ToolStripMenuItem miTypesCollapseAll;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ImageList FileTypeImageList;
		private System.Windows.Forms.Label lblSignCount;
		private _explorer.Tree.TreeViewAdv tvTypes;
		private _explorer.Tree.TreeColumn treeColumn1;
		private _explorer.Tree.NodeControls.NodeIcon nodeico;
		public _explorer.Tree.NodeControls.NodeTextBox nodetext; // for use in model dataaccess
		public System.Windows.Forms.TabControl tcSettings;
		private _explorer.Tree.NodeControls.NodeCheckBox checkbox;
		private BraviRex.Controls.Preview.ucPreviewWait ucPreviewWait;
		private System.Windows.Forms.CheckBox cbxCommonNotShowLiteScanResult;
		private System.Windows.Forms.CheckBox cbxShowDriveInHex;
		private System.Windows.Forms.CheckBox cbxShowStatisticDrive;
		private System.Windows.Forms.CheckBox cbxShowFileInHex;
		private System.Windows.Forms.CheckBox cbxShowMetadata;
		private System.Windows.Forms.CheckBox cbxShowPreview;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.TextBox txtBoxTempPath;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lblFolder;
		private System.Windows.Forms.CheckBox chcSystemPath;
		public System.Windows.Forms.TabPage tpDriveAccess;
		public System.Windows.Forms.TabPage tpConfirmations;
		public System.Windows.Forms.TabPage tpCommon;
		public System.Windows.Forms.TabPage tpLanguage;
		public System.Windows.Forms.TabPage tpLogging;
		public System.Windows.Forms.TabPage tabTryOpen;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.ListView extView;
		private System.Windows.Forms.ColumnHeader clmExtension;
		private System.Windows.Forms.ColumnHeader clmDescription;
		public System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.Label lblDateTime;


        public frmSettings()
		{

            // Captions must be set after InitializeComponent, because the designer assigns its own
            // default texts, which these lines replace.
            InitializeComponent();

            Text = Constants.Settings_Title;
            btnOK.Text = Constants.Settings_btnOK;
            btnCancel.Text = Constants.Settings_btnCancel;
            btnHelp.Text = Constants.Settings_btnHelp;

            tpCommon.Text = Constants.Settings_tb0;
            cbxCommonShowSplash.Text = Constants.Settings_tb0_1;
            label1.Text = Constants.Settings_tb0_2;
            cbxShowPreview.Text = Constants.Settings_tb0_3;
            cbxShowMetadata.Text = Constants.Settings_tb0_4;
            cbxShowFileInHex.Text = Constants.Settings_tb0_5;
            label2.Text = Constants.Settings_tb0_6;
            cbxShowStatisticDrive.Text = Constants.Settings_tb0_7;
            cbxShowDriveInHex.Text = Constants.Settings_tb0_8;

            tpConfirmations.Text = Constants.Settings_tb1;
            cbxConfirmAppExit.Text = Constants.Settings_tb1_1;
            cbxConfirmScanAbort.Text = Constants.Settings_tb1_2;
            cbxConfirmRecoveryAbort.Text = Constants.Settings_tb1_3;
            cbxCommonNotShowLiteScanResult.Text = Constants.Settings_tb1_4;
            cbxConfirmTryOpen.Text = Constants.Settings_tb1_5;

            tpDriveAccess.Text = Constants.Settings_tb2;
            lblReadRetry.Text = Constants.Settings_tb2_1;
            lblReadRetryHint.Text = Constants.Settings_tb2_2;
            lblReadPause.Text = Constants.Settings_tb2_3;
            lblReadPauseAdd.Text = Constants.Settings_tb2_4;
            lblReadPauseHint.Text = Constants.Settings_tb2_5;

            tpLogging.Text = Constants.Settings_tb4;
            cbxLogFileEnable.Text = Constants.Settings_tb4_1;
            lblLogFileName.Text = Constants.Settings_tb4_2;
            lblLogFileMaxSize.Text = Constants.Settings_tb4_3;
            lblLogFileMaxSizeKB.Text = Constants.Settings_tb4_4;
            cbxLogFileClear.Text = Constants.Settings_tb4_5;
            cbxLogToSystemDebug.Text = Constants.Settings_tb4_6;

            tpLanguage.Text = Constants.Settings_tb5;
            lblLanguage.Text = Constants.Settings_tb5_1;
            lblLanguage1.Text = Constants.Settings_tb5_2;
            lblLanguage2.Text = Constants.Settings_tb5_3;

            tabTryOpen.Text = Constants.Settings_tb3;
            lblFolder.Text = Constants.Settings_tb3_1;
            chcSystemPath.Text = Constants.Settings_tb3_2;

            tabPage1.Text = Constants.Settings_210;
            extView.Columns[0].Text = Constants.Settings_211;
            extView.Columns[1].Text = Constants.Settings_212;

            // Subscribed here rather than in the designer, so a click on any tree checkbox runs
            // the downward and upward check propagation.
            checkbox.CheckStateChanged += checkbox_CheckStateChanged;

            cbxCommonShowSplash.Checked = Settings.settings.ShowSplash;

            cbxConfirmAppExit.Checked = Settings.settings.ConfirmAppExit;
            cbxConfirmScanAbort.Checked = Settings.settings.ConfirmScanAbort;
            cbxConfirmRecoveryAbort.Checked = Settings.settings.ConfirmRecoveryAbort;
            // The checkbox asks whether to suppress the Try Open warning, which is the reverse of
            // the stored flag; btnOK_Click inverts it back.
            cbxConfirmTryOpen.Checked = !Settings.settings.ConfirmTryOpen;

            // The format gets two arguments: the number of loaded signatures and the update value
            // of the signature set.
            lblSignCount.Text = String.Format(Constants.Settings_Signatures, Signatures.Signatures.SignaturesList.Count, Signatures.Signatures.update);

            numReadMaxRetries.Value = Settings.settings.ReadMaxRetries;
            numReadPauseBetweenRetries.Value = Settings.settings.ReadPauseBetweenRetries;

            cbxLogFileEnable.Checked = Settings.settings.LogFileEnable;
            txtLogFileName.Text = Settings.settings.LogFileName;
            numLogFileMaxSize.Value = Settings.settings.LogFileMaxSize;
            cbxLogFileClear.Checked = Settings.settings.LogFileClear;
            cbxLogToSystemDebug.Checked = Settings.settings.LogToSystemDebug;
            // Assigning Checked raises CheckedChanged only when the value actually changes, so a
            // stored false would leave the log controls untouched; this direct call sets their
            // Enabled state in every case.
            cbxLogFileEnable_CheckedChanged(null, null);


            cbxShowDriveInHex.Checked = Settings.settings.ShowDriveHex;
            cbxShowStatisticDrive.Checked = Settings.settings.ShowStatisticDive;
            cbxShowPreview.Checked = Settings.settings.ShowPreview;
            cbxShowMetadata.Checked = Settings.settings.ShowProperty;
            cbxShowFileInHex.Checked = Settings.settings.ShowHexFile;

            // The order matters: the stored folder is written first, and if TempSystem is true,
            // setting the checkbox fires chcSystemPath_CheckedChanged, which replaces the text
            // with the system temp path and disables the manual path controls.
            txtBoxTempPath.Text = Settings.settings.TempFolder;
            chcSystemPath.Checked = Settings.settings.TempSystem;

            cbxCommonNotShowLiteScanResult.Checked = Settings.settings.NotShowLiteScanResult;
		}

		// Treeview part

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The tree starts hidden behind ucPreviewWait at the same location and size; once the
            // model is attached, the wait control is hidden and the tree shown in its place.
            tvTypes.BeginUpdate();
            tvTypes.Model = model;
            tvTypes.EndUpdate();
            ucPreviewWait.Visible = false;
            tvTypes.Visible = true;
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Builds a tree with three levels: a group, under it an extension, and under that one
            // node per signature. A new Node is used as a "not found" marker, recognised by an
            // empty Text.
            model = new _explorer.Tree.TreeModel();
            foreach (Signatures.Signatures.FileSignatures sig in Signatures.Signatures.SignaturesList.Values)
            {
                Image img = ExtHelper.images.Images[0];
                // An empty extension becomes a single space, because a node whose Text is "" would
                // be taken as the not-found marker and a new duplicate extension node would be
                // added for every such signature.
                string ext = sig.extension.ToLower();
                if (ext == "")
                    ext = " ";
                string xgroup = "Other";

                // The description lookup uses the original-case extension while the tree node uses
                // the lower-cased one, so "JPG" and "jpg" share a node only if both fall in the
                // same group. A description with an empty Group falls back to "Other".
                if (ExtHelper.File_Descriptions.ContainsKey(sig.extension))
                {
                    if (ExtHelper.File_Descriptions[sig.extension].Group != "")
                        xgroup = ExtHelper.File_Descriptions[sig.extension].Group;

                    img = ExtHelper.images.Images[ExtHelper.File_Descriptions[sig.extension].ImageIndex];
                }
                _explorer.Tree.Node group = new _explorer.Tree.Node();
                // A linear search by text over the top-level groups; the first node whose text
                // matches is reused, so each group name appears once.
                foreach (_explorer.Tree.Node n in model.Nodes)
                {
                    if (n.Text == xgroup)
                    {
                        group = n;
                        break;
                    }
                }
                if (group.Text == "")
                {
                    group = new _explorer.Tree.Node();
                    group.Text = xgroup;
                    group.Image = ExtHelper.images.Images[1];
                    model.Nodes.Add(group);
                }
                
                _explorer.Tree.Node extension = new _explorer.Tree.Node();
                foreach (_explorer.Tree.Node n in group.Nodes)
                {
                    if (n.Text == ext)
                    {
                        extension = n;
                        break;
                    }
                }
                if (extension.Text == "")
                {
                    extension = new _explorer.Tree.Node();
                    extension.Text = ext;
                    extension.Image = img;
                    group.Nodes.Add(extension);
                }

                // Example: extension "JPG" with filetype "JPEG image" produces "[JPG] JPEG image"
                // under the node "jpg". An empty filetype shows the generic Constants description
                // instead.
                String type = Constants.Settings_FileDescription;
                if (sig.filetype != "")
                    type = sig.filetype;
                _explorer.Tree.Node caption = new _explorer.Tree.Node();
                caption.Tag = sig.ID;
                caption.Text = String.Format("[{0}] {1}", sig.extension, type);
                caption.Image = img;
                // Only enabled signatures are marked Checked; the others keep the node's default
                // state.
                if (sig.Enabled)
                    caption.CheckState = System.Windows.Forms.CheckState.Checked;
                
                extension.Nodes.Add(caption);
                // Called after each signature is added, so the extension and group nodes above it
                // always reflect the current mix of checked and unchecked children.
                CheckParrent(caption);
            }
        }

        /// <summary>
        /// Recursively copies this node's state to every descendant, so checking a group checks all
        /// of its extensions and signatures.
        /// </summary>
        private void CheckChild(_explorer.Tree.Node node)
        {
            foreach (_explorer.Tree.Node n in node.Nodes)
            {
                n.CheckState = node.CheckState;
                if (n.Nodes.Count > 0)
                    CheckChild(n);
            }
        }
        /// <summary>
        /// Sets each ancestor to the shared state of its children, or to Indeterminate when any two
        /// differ. Example: two signatures, one Checked and one Unchecked, leave their extension
        /// Indeterminate, and that extension then makes its group Indeterminate too. The recursion
        /// stops at a top-level node, whose Parent is null.
        /// </summary>
        private void CheckParrent(_explorer.Tree.Node node)
        {
            if (node.Parent == null)
                return;
            System.Windows.Forms.CheckState state = node.CheckState;
            foreach (_explorer.Tree.Node n in node.Parent.Nodes)
                if (n.CheckState != state)
                    state = System.Windows.Forms.CheckState.Indeterminate;
            node.Parent.CheckState = state;
            CheckParrent(node.Parent);
        }

        private void checkbox_CheckStateChanged(object sender, _explorer.Tree.TreePathEventArgs e)
        {
            tvTypes.BeginUpdate();
            _explorer.Tree.TreeNodeAdv node = tvTypes.FindNode(e.Path);
            if (node == null)
                return;
            _explorer.Tree.Node nd = node.Tag as _explorer.Tree.Node;

            // Clicking a three-state box can cycle it into Indeterminate, which is only meant to
            // summarise mixed children; it is turned into Unchecked before the state is pushed
            // down.
            if (nd.CheckState == CheckState.Indeterminate)
                nd.CheckState = CheckState.Unchecked;
            
            // Children are updated first so the upward pass in CheckParrent compares siblings
            // against their final states.
            CheckChild(nd);
            CheckParrent(nd);
            
            tvTypes.EndUpdate();
        }


        void btnOK_Click(object sender, EventArgs e)
		{
			// Every value is copied back from the controls; decimal spinner values are cast to
			// int.
			Settings.settings.ShowSplash = cbxCommonShowSplash.Checked;

			Settings.settings.ConfirmAppExit = cbxConfirmAppExit.Checked;
			Settings.settings.ConfirmScanAbort = cbxConfirmScanAbort.Checked;
			Settings.settings.ConfirmRecoveryAbort = cbxConfirmRecoveryAbort.Checked;
			Settings.settings.ConfirmTryOpen = !cbxConfirmTryOpen.Checked;

			Settings.settings.ReadMaxRetries = (int)numReadMaxRetries.Value;
			Settings.settings.ReadPauseBetweenRetries = (int)numReadPauseBetweenRetries.Value;

			Settings.settings.LogFileEnable = cbxLogFileEnable.Checked;
			Settings.settings.LogFileName = txtLogFileName.Text;
			Settings.settings.LogFileMaxSize = (int)numLogFileMaxSize.Value;
			Settings.settings.LogFileClear = cbxLogFileClear.Checked;
			Settings.settings.LogToSystemDebug = cbxLogToSystemDebug.Checked;

			// With no selection, the stored language is kept. Otherwise it is the lower-cased
			// display text of the chosen item.
			if (cmbLanguage.SelectedItem != null)
				Settings.settings.Language = cmbLanguage.SelectedItem.ToString().ToLower();

			Settings.settings.NotShowLiteScanResult = cbxCommonNotShowLiteScanResult.Checked;
			Settings.settings.ShowDriveHex = cbxShowDriveInHex.Checked;
			Settings.settings.ShowStatisticDive = cbxShowStatisticDrive.Checked;
			Settings.settings.ShowPreview = cbxShowPreview.Checked;
			Settings.settings.ShowProperty = cbxShowMetadata.Checked;
			Settings.settings.ShowHexFile = cbxShowFileInHex.Checked;

			// Runs after Language is set so the newly chosen translation is loaded and applied to
			// all open forms.
			Translator.LoadTranslationFromFile();
			Translator.TranslateAllForms();

			// Adds a trailing directory separator when it is missing: "C:\Temp" becomes
			// "C:\Temp\". An empty box is left empty.
			if (txtBoxTempPath.Text.Length > 0 && txtBoxTempPath.Text[txtBoxTempPath.Text.Length - 1] != System.IO.Path.DirectorySeparatorChar)
				txtBoxTempPath.Text += System.IO.Path.DirectorySeparatorChar;

			Settings.settings.TempFolder = txtBoxTempPath.Text;
			Settings.settings.TempSystem = chcSystemPath.Checked;
			
			// Runs last so the saved file holds every value set above. The button's DialogResult
			// of OK then closes the dialog.
			Settings.settings.Save();
        }

        /// <summary>
        /// Also called directly from the constructor with null arguments, so it must not use sender
        /// or e.
        /// </summary>
        void cbxLogFileEnable_CheckedChanged(object sender, EventArgs e)
		{
			lblLogFileName.Enabled = cbxLogFileEnable.Checked;
			txtLogFileName.Enabled = cbxLogFileEnable.Checked;
			lblLogFileMaxSize.Enabled = cbxLogFileEnable.Checked;
			numLogFileMaxSize.Enabled = cbxLogFileEnable.Checked;
			lblLogFileMaxSizeKB.Enabled = cbxLogFileEnable.Checked;
			cbxLogFileClear.Enabled = cbxLogFileEnable.Checked;
		}

		void miTypesExpandAll_Click(object sender, EventArgs e)
		{
			tvTypes.ExpandAll();
		}

		void miTypesCollapseAll_Click(object sender, EventArgs e)
		{
			tvTypes.CollapseAll();
		}
		
		void miTypesProperties_Click(object sender, EventArgs e)
		{
			// Opens the properties dialog modally for the tag of the selected tree node; nothing
			// happens when nothing is selected or the tag is null.
			if (tvTypes.SelectedNode != null)
				if (tvTypes.SelectedNode.Tag != null)
				{ 
					frmKnownTypeProperties frmTypeProperties = new frmKnownTypeProperties(tvTypes.SelectedNode.Tag as KnownFileType);
					frmTypeProperties.ShowDialog();
				}
		}

		void tvTypes_Click(object sender, EventArgs e)
		{
			// Keeps the Properties menu item available only while a node is selected.
			miTypesProperties.Enabled = (tvTypes.SelectedNode != null);
		}

		void frmSettings_Load(object sender, EventArgs e)
		{
			// Fills the list here rather than in the constructor. Index 0 is preselected, so a
			// stored language that matches no item falls back to the first entry.
			cmbLanguage.Items.AddRange(new LanguageHelper().Init("English (Default)"));
			cmbLanguage.SelectedIndex = 0;
			
			// A substring match without regard to case; when several items contain the stored
			// name, the last one wins because the loop does not stop early.
			for (int i = 0; i < cmbLanguage.Items.Count; i++)
				if (cmbLanguage.Items[i].ToString().ToLower().IndexOf(Settings.settings.Language.ToLower()) > -1)
					cmbLanguage.SelectedIndex = i;

			if (Signatures.Signatures.SignaturesList != null)
			{ 
				signList = new List<Signatures.Signatures.FileSignatures>(Signatures.Signatures.SignaturesList.Values);
				// In virtual mode the ListView holds no items of its own; it asks for each visible
				// row through extView_RetrieveVirtualItem, up to this count.
				extView.VirtualListSize = signList.Count;
			}
			lblDateTime.Text = String.Format(Constants.Settings_Signatures, Signatures.Signatures.SignaturesList.Count, Signatures.Signatures.update);
		}

		/// <summary>
		/// Repaints the tree when focus leaves it so the selection and check marks redraw.
		/// </summary>
		void tvTypes_Leave(object sender, EventArgs e)
		{
			tvTypes.Refresh();
		}

		private void chcSystemPath_CheckedChanged(object sender, EventArgs e)
		{
			txtBoxTempPath.Enabled = !chcSystemPath.Checked;
			btnBrowse.Enabled = !chcSystemPath.Checked;
			lblFolder.Enabled = !chcSystemPath.Checked;

			// Path.GetTempPath returns a path that already ends with a separator. Unchecking
			// leaves the text as it is, so the user can edit from there.
			if (chcSystemPath.Checked)
			{
				txtBoxTempPath.Text = Path.GetTempPath();
			}
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			// Returns on anything other than OK, so a cancelled dialog keeps the current path.
			FolderBrowserDialog folderTemp = new FolderBrowserDialog();
			DialogResult result = folderTemp.ShowDialog();
			if (result != DialogResult.OK) return;
			else
			{
				txtBoxTempPath.Text = folderTemp.SelectedPath;
			}
		}

		private void btnHelp_Click(object sender, EventArgs e)
		{
			// The help file is resolved against the executable's folder, not the current
			// directory. F1 reaches this form first because KeyPreview is set.
			helpProvider1.HelpNamespace = Application.StartupPath + @"\FileRescueFAT.chm";
			Help.ShowHelp(this, helpProvider1.HelpNamespace, "/files/prefs.common.html");
		}

		private void frmSettings_KeyDown(object sender, KeyEventArgs e)
		{
			// The same help topic as btnHelp_Click.
			if (e.KeyCode == Keys.F1)
			{
				helpProvider1.HelpNamespace = Application.StartupPath + @"\FileRescueFAT.chm";
				Help.ShowHelp(this, helpProvider1.HelpNamespace, "/files/prefs.common.html");
			}
		}

		private void extView_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
		{
			// Подключение к данным для элементов в списке
			e.Item = new ListViewItem();
			// Rows are read from signList at the requested index, so any re-sort of signList shows
			// up as soon as the view repaints. A null filetype is shown as an empty second column.
			e.Item.Text = signList[e.ItemIndex].extension;
			e.Item.SubItems.Add((signList[e.ItemIndex].filetype == null) ? "" : signList[e.ItemIndex].filetype);
		}

		private void extView_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			// Сортировка столбцов списка
			if (e.Column == 0) // extension
            {
				// Example: the first click on Extension sets extup to true and sorts A to Z; the
				// second click sets it to false and sorts Z to A.
				extup = !extup;
                signList.Sort((a, b) => !extup ? b.extension.CompareTo(a.extension) : a.extension.CompareTo(b.extension));
				extView.Refresh();
			}
			if (e.Column == 1) // description
			{
				ftype = !ftype;
                // String.Compare is used here because filetype may be null; nulls sort before any
                // text when ascending.
                signList.Sort((a, b) => !ftype ? String.Compare(b.filetype, a.filetype) : String.Compare(a.filetype, b.filetype));
				extView.Refresh();
			}
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Components created with this.components are released only on an explicit Dispose,
			// not during finalization; child controls are disposed by the base class.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSettings));
			this.tcSettings = new System.Windows.Forms.TabControl();
			this.tpCommon = new System.Windows.Forms.TabPage();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.cbxShowDriveInHex = new System.Windows.Forms.CheckBox();
			this.cbxShowStatisticDrive = new System.Windows.Forms.CheckBox();
			this.cbxShowFileInHex = new System.Windows.Forms.CheckBox();
			this.cbxShowMetadata = new System.Windows.Forms.CheckBox();
			this.cbxShowPreview = new System.Windows.Forms.CheckBox();
			this.cbxCommonShowSplash = new System.Windows.Forms.CheckBox();
			this.picCommon = new System.Windows.Forms.PictureBox();
			this.tpConfirmations = new System.Windows.Forms.TabPage();
			this.cbxCommonNotShowLiteScanResult = new System.Windows.Forms.CheckBox();
			this.cbxConfirmTryOpen = new System.Windows.Forms.CheckBox();
			this.cbxConfirmRecoveryAbort = new System.Windows.Forms.CheckBox();
			this.cbxConfirmScanAbort = new System.Windows.Forms.CheckBox();
			this.cbxConfirmAppExit = new System.Windows.Forms.CheckBox();
			this.picConfirm = new System.Windows.Forms.PictureBox();
			this.tpDriveAccess = new System.Windows.Forms.TabPage();
			this.lblReadPauseAdd = new System.Windows.Forms.Label();
			this.lblReadPauseHint = new System.Windows.Forms.Label();
			this.numReadPauseBetweenRetries = new System.Windows.Forms.NumericUpDown();
			this.lblReadPause = new System.Windows.Forms.Label();
			this.lblReadRetryHint = new System.Windows.Forms.Label();
			this.numReadMaxRetries = new System.Windows.Forms.NumericUpDown();
			this.lblReadRetry = new System.Windows.Forms.Label();
			this.picRead = new System.Windows.Forms.PictureBox();
			this.tpLogging = new System.Windows.Forms.TabPage();
			this.lblLogFileMaxSizeKB = new System.Windows.Forms.Label();
			this.cbxLogToSystemDebug = new System.Windows.Forms.CheckBox();
			this.cbxLogFileClear = new System.Windows.Forms.CheckBox();
			this.numLogFileMaxSize = new System.Windows.Forms.NumericUpDown();
			this.lblLogFileMaxSize = new System.Windows.Forms.Label();
			this.txtLogFileName = new System.Windows.Forms.TextBox();
			this.lblLogFileName = new System.Windows.Forms.Label();
			this.cbxLogFileEnable = new System.Windows.Forms.CheckBox();
			this.picLog = new System.Windows.Forms.PictureBox();
			this.tpLanguage = new System.Windows.Forms.TabPage();
			this.lblLanguage2 = new System.Windows.Forms.Label();
			this.lblLanguage1 = new System.Windows.Forms.Label();
			this.cmbLanguage = new System.Windows.Forms.ComboBox();
			this.lblLanguage = new System.Windows.Forms.Label();
			this.picLanguage = new System.Windows.Forms.PictureBox();
			this.tabTryOpen = new System.Windows.Forms.TabPage();
			this.chcSystemPath = new System.Windows.Forms.CheckBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.txtBoxTempPath = new System.Windows.Forms.TextBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lblFolder = new System.Windows.Forms.Label();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.extView = new System.Windows.Forms.ListView();
			this.clmExtension = new System.Windows.Forms.ColumnHeader();
			this.clmDescription = new System.Windows.Forms.ColumnHeader();
			this.imgTabIcons = new System.Windows.Forms.ImageList(this.components);
			this.tvTypes = new _explorer.Tree.TreeViewAdv();
			this.treeColumn1 = new _explorer.Tree.TreeColumn();
			this.checkbox = new _explorer.Tree.NodeControls.NodeCheckBox();
			this.nodeico = new _explorer.Tree.NodeControls.NodeIcon();
			this.nodetext = new _explorer.Tree.NodeControls.NodeTextBox();
			this.lblSignCount = new System.Windows.Forms.Label();
			this.lnkTypes = new System.Windows.Forms.LinkLabel();
			this.picTypes = new System.Windows.Forms.PictureBox();
			this.contextMenuTypes = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.miTypesExpandAll = new System.Windows.Forms.ToolStripMenuItem();
			this.miTypesCollapseAll = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.miTypesProperties = new System.Windows.Forms.ToolStripMenuItem();
			this.FileTypeImageList = new System.Windows.Forms.ImageList(this.components);
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnHelp = new System.Windows.Forms.Button();
			this.folderTemp = new System.Windows.Forms.FolderBrowserDialog();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.lblDateTime = new System.Windows.Forms.Label();
			this.ucPreviewWait = new BraviRex.Controls.Preview.ucPreviewWait();
			this.tcSettings.SuspendLayout();
			this.tpCommon.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCommon)).BeginInit();
			this.tpConfirmations.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picConfirm)).BeginInit();
			this.tpDriveAccess.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numReadPauseBetweenRetries)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numReadMaxRetries)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picRead)).BeginInit();
			this.tpLogging.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numLogFileMaxSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picLog)).BeginInit();
			this.tpLanguage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picLanguage)).BeginInit();
			this.tabTryOpen.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.tabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picTypes)).BeginInit();
			this.contextMenuTypes.SuspendLayout();
			this.SuspendLayout();
			// 
			// tcSettings
			// 
			this.tcSettings.Controls.Add(this.tpCommon);
			this.tcSettings.Controls.Add(this.tpConfirmations);
			this.tcSettings.Controls.Add(this.tpDriveAccess);
			this.tcSettings.Controls.Add(this.tpLogging);
			this.tcSettings.Controls.Add(this.tpLanguage);
			this.tcSettings.Controls.Add(this.tabTryOpen);
			this.tcSettings.Controls.Add(this.tabPage1);
			this.tcSettings.ImageList = this.imgTabIcons;
			this.tcSettings.Location = new System.Drawing.Point(10, 9);
			this.tcSettings.Multiline = true;
			this.tcSettings.Name = "tcSettings";
			this.tcSettings.Padding = new System.Drawing.Point(9, 5);
			this.tcSettings.SelectedIndex = 0;
			this.tcSettings.Size = new System.Drawing.Size(558, 389);
			this.tcSettings.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
			this.tcSettings.TabIndex = 3;
			// 
			// tpCommon
			// 
			this.tpCommon.Controls.Add(this.label2);
			this.tpCommon.Controls.Add(this.label1);
			this.tpCommon.Controls.Add(this.cbxShowDriveInHex);
			this.tpCommon.Controls.Add(this.cbxShowStatisticDrive);
			this.tpCommon.Controls.Add(this.cbxShowFileInHex);
			this.tpCommon.Controls.Add(this.cbxShowMetadata);
			this.tpCommon.Controls.Add(this.cbxShowPreview);
			this.tpCommon.Controls.Add(this.cbxCommonShowSplash);
			this.tpCommon.Controls.Add(this.picCommon);
			this.tpCommon.ImageKey = "preferences.png";
			this.tpCommon.Location = new System.Drawing.Point(4, 50);
			this.tpCommon.Name = "tpCommon";
			this.tpCommon.Padding = new System.Windows.Forms.Padding(3);
			this.tpCommon.Size = new System.Drawing.Size(550, 335);
			this.tpCommon.TabIndex = 0;
			this.tpCommon.Text = "Common Settings";
			this.tpCommon.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(103, 148);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(115, 13);
			this.label2.TabIndex = 11;
			this.label2.Text = "By default display the following information after disk opening:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(103, 52);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(78, 13);
			this.label1.TabIndex = 10;
			this.label1.Text = "By default display the following details for selected file or folder:";
			// 
			// cbxShowDriveInHex
			// 
			this.cbxShowDriveInHex.AutoSize = true;
			this.cbxShowDriveInHex.Location = new System.Drawing.Point(127, 193);
			this.cbxShowDriveInHex.Name = "cbxShowDriveInHex";
			this.cbxShowDriveInHex.Size = new System.Drawing.Size(249, 17);
			this.cbxShowDriveInHex.TabIndex = 5;
			this.cbxShowDriveInHex.Text = "After the scan, open the disc for viewing in Hex";
			this.cbxShowDriveInHex.UseVisualStyleBackColor = true;
			// 
			// cbxShowStatisticDrive
			// 
			this.cbxShowStatisticDrive.AutoSize = true;
			this.cbxShowStatisticDrive.Location = new System.Drawing.Point(127, 170);
			this.cbxShowStatisticDrive.Name = "cbxShowStatisticDrive";
			this.cbxShowStatisticDrive.Size = new System.Drawing.Size(230, 17);
			this.cbxShowStatisticDrive.TabIndex = 4;
			this.cbxShowStatisticDrive.Text = "After scanning, to open statistics files found";
			this.cbxShowStatisticDrive.UseVisualStyleBackColor = true;
			// 
			// cbxShowFileInHex
			// 
			this.cbxShowFileInHex.AutoSize = true;
			this.cbxShowFileInHex.Location = new System.Drawing.Point(127, 120);
			this.cbxShowFileInHex.Name = "cbxShowFileInHex";
			this.cbxShowFileInHex.Size = new System.Drawing.Size(235, 17);
			this.cbxShowFileInHex.TabIndex = 3;
			this.cbxShowFileInHex.Text = "HEX Viewer";
			this.cbxShowFileInHex.UseVisualStyleBackColor = true;
			// 
			// cbxShowMetadata
			// 
			this.cbxShowMetadata.AutoSize = true;
			this.cbxShowMetadata.Location = new System.Drawing.Point(127, 97);
			this.cbxShowMetadata.Name = "cbxShowMetadata";
			this.cbxShowMetadata.Size = new System.Drawing.Size(274, 17);
			this.cbxShowMetadata.TabIndex = 2;
			this.cbxShowMetadata.Text = "Metadata";
			this.cbxShowMetadata.UseVisualStyleBackColor = true;
			// 
			// cbxShowPreview
			// 
			this.cbxShowPreview.AutoSize = true;
			this.cbxShowPreview.Location = new System.Drawing.Point(127, 74);
			this.cbxShowPreview.Name = "cbxShowPreview";
			this.cbxShowPreview.Size = new System.Drawing.Size(276, 17);
			this.cbxShowPreview.TabIndex = 1;
			this.cbxShowPreview.Text = "Preview";
			this.cbxShowPreview.UseVisualStyleBackColor = true;
			// 
			// cbxCommonShowSplash
			// 
			this.cbxCommonShowSplash.AutoSize = true;
			this.cbxCommonShowSplash.Enabled = false;
			this.cbxCommonShowSplash.Location = new System.Drawing.Point(106, 24);
			this.cbxCommonShowSplash.Name = "cbxCommonShowSplash";
			this.cbxCommonShowSplash.Size = new System.Drawing.Size(168, 17);
			this.cbxCommonShowSplash.TabIndex = 0;
			this.cbxCommonShowSplash.Text = "Show splash screen at startup";
			this.cbxCommonShowSplash.UseVisualStyleBackColor = true;
			// 
			// picCommon
			// 
			this.picCommon.Image = ((System.Drawing.Image)(resources.GetObject("picCommon.Image")));
			this.picCommon.InitialImage = null;
			this.picCommon.Location = new System.Drawing.Point(24, 24);
			this.picCommon.Name = "picCommon";
			this.picCommon.Size = new System.Drawing.Size(48, 48);
			this.picCommon.TabIndex = 3;
			this.picCommon.TabStop = false;
			// 
			// tpConfirmations
			// 
			this.tpConfirmations.Controls.Add(this.cbxCommonNotShowLiteScanResult);
			this.tpConfirmations.Controls.Add(this.cbxConfirmTryOpen);
			this.tpConfirmations.Controls.Add(this.cbxConfirmRecoveryAbort);
			this.tpConfirmations.Controls.Add(this.cbxConfirmScanAbort);
			this.tpConfirmations.Controls.Add(this.cbxConfirmAppExit);
			this.tpConfirmations.Controls.Add(this.picConfirm);
			this.tpConfirmations.ImageKey = "checks.png";
			this.tpConfirmations.Location = new System.Drawing.Point(4, 50);
			this.tpConfirmations.Name = "tpConfirmations";
			this.tpConfirmations.Padding = new System.Windows.Forms.Padding(3);
			this.tpConfirmations.Size = new System.Drawing.Size(550, 335);
			this.tpConfirmations.TabIndex = 1;
			this.tpConfirmations.Text = "Confirmations";
			this.tpConfirmations.UseVisualStyleBackColor = true;
			// 
			// cbxCommonNotShowLiteScanResult
			// 
			this.cbxCommonNotShowLiteScanResult.AutoSize = true;
			this.cbxCommonNotShowLiteScanResult.Location = new System.Drawing.Point(122, 139);
			this.cbxCommonNotShowLiteScanResult.Name = "cbxCommonNotShowLiteScanResult";
			this.cbxCommonNotShowLiteScanResult.Size = new System.Drawing.Size(253, 17);
			this.cbxCommonNotShowLiteScanResult.TabIndex = 3;
			this.cbxCommonNotShowLiteScanResult.Text = "Не предлагать делать полное сканирование";
			this.cbxCommonNotShowLiteScanResult.UseVisualStyleBackColor = true;
			// 
			// cbxConfirmTryOpen
			// 
			this.cbxConfirmTryOpen.AutoSize = true;
			this.cbxConfirmTryOpen.Location = new System.Drawing.Point(122, 162);
			this.cbxConfirmTryOpen.Name = "cbxConfirmTryOpen";
			this.cbxConfirmTryOpen.Size = new System.Drawing.Size(252, 17);
			this.cbxConfirmTryOpen.TabIndex = 4;
			this.cbxConfirmTryOpen.Text = "Do not show \"warning\" message  in \"Try Open\"";
			this.cbxConfirmTryOpen.UseVisualStyleBackColor = true;
			// 
			// cbxConfirmRecoveryAbort
			// 
			this.cbxConfirmRecoveryAbort.AutoSize = true;
			this.cbxConfirmRecoveryAbort.Location = new System.Drawing.Point(122, 85);
			this.cbxConfirmRecoveryAbort.Name = "cbxConfirmRecoveryAbort";
			this.cbxConfirmRecoveryAbort.Size = new System.Drawing.Size(132, 17);
			this.cbxConfirmRecoveryAbort.TabIndex = 2;
			this.cbxConfirmRecoveryAbort.Text = "Confirm recovery abort";
			this.cbxConfirmRecoveryAbort.UseVisualStyleBackColor = true;
			// 
			// cbxConfirmScanAbort
			// 
			this.cbxConfirmScanAbort.AutoSize = true;
			this.cbxConfirmScanAbort.Location = new System.Drawing.Point(122, 54);
			this.cbxConfirmScanAbort.Name = "cbxConfirmScanAbort";
			this.cbxConfirmScanAbort.Size = new System.Drawing.Size(114, 17);
			this.cbxConfirmScanAbort.TabIndex = 1;
			this.cbxConfirmScanAbort.Text = "Confirm scan abort";
			this.cbxConfirmScanAbort.UseVisualStyleBackColor = true;
			// 
			// cbxConfirmAppExit
			// 
			this.cbxConfirmAppExit.AutoSize = true;
			this.cbxConfirmAppExit.Location = new System.Drawing.Point(122, 24);
			this.cbxConfirmAppExit.Name = "cbxConfirmAppExit";
			this.cbxConfirmAppExit.Size = new System.Drawing.Size(164, 17);
			this.cbxConfirmAppExit.TabIndex = 0;
			this.cbxConfirmAppExit.Text = "Confirm application shutdown";
			this.cbxConfirmAppExit.UseVisualStyleBackColor = true;
			// 
			// picConfirm
			// 
			this.picConfirm.Image = ((System.Drawing.Image)(resources.GetObject("picConfirm.Image")));
			this.picConfirm.InitialImage = null;
			this.picConfirm.Location = new System.Drawing.Point(24, 24);
			this.picConfirm.Name = "picConfirm";
			this.picConfirm.Size = new System.Drawing.Size(48, 48);
			this.picConfirm.TabIndex = 2;
			this.picConfirm.TabStop = false;
			// 
			// tpDriveAccess
			// 
			this.tpDriveAccess.Controls.Add(this.lblReadPauseAdd);
			this.tpDriveAccess.Controls.Add(this.lblReadPauseHint);
			this.tpDriveAccess.Controls.Add(this.numReadPauseBetweenRetries);
			this.tpDriveAccess.Controls.Add(this.lblReadPause);
			this.tpDriveAccess.Controls.Add(this.lblReadRetryHint);
			this.tpDriveAccess.Controls.Add(this.numReadMaxRetries);
			this.tpDriveAccess.Controls.Add(this.lblReadRetry);
			this.tpDriveAccess.Controls.Add(this.picRead);
			this.tpDriveAccess.ImageKey = "diskdrive.png";
			this.tpDriveAccess.Location = new System.Drawing.Point(4, 50);
			this.tpDriveAccess.Name = "tpDriveAccess";
			this.tpDriveAccess.Size = new System.Drawing.Size(550, 335);
			this.tpDriveAccess.TabIndex = 4;
			this.tpDriveAccess.Text = "Drive Access";
			this.tpDriveAccess.UseVisualStyleBackColor = true;
			// 
			// lblReadPauseAdd
			// 
			this.lblReadPauseAdd.AutoSize = true;
			this.lblReadPauseAdd.Location = new System.Drawing.Point(418, 95);
			this.lblReadPauseAdd.Name = "lblReadPauseAdd";
			this.lblReadPauseAdd.Size = new System.Drawing.Size(23, 13);
			this.lblReadPauseAdd.TabIndex = 12;
			this.lblReadPauseAdd.Text = "ms.";
			// 
			// lblReadPauseHint
			// 
			this.lblReadPauseHint.AutoSize = true;
			this.lblReadPauseHint.Location = new System.Drawing.Point(105, 116);
			this.lblReadPauseHint.Name = "lblReadPauseHint";
			this.lblReadPauseHint.Size = new System.Drawing.Size(300, 13);
			this.lblReadPauseHint.TabIndex = 11;
			this.lblReadPauseHint.Text = "Use a pause between retries for old/unstable reading devices.";
			// 
			// numReadPauseBetweenRetries
			// 
			this.numReadPauseBetweenRetries.Location = new System.Drawing.Point(319, 93);
			this.numReadPauseBetweenRetries.Name = "numReadPauseBetweenRetries";
			this.numReadPauseBetweenRetries.Size = new System.Drawing.Size(93, 20);
			this.numReadPauseBetweenRetries.TabIndex = 1;
			// 
			// lblReadPause
			// 
			this.lblReadPause.AutoSize = true;
			this.lblReadPause.Location = new System.Drawing.Point(96, 95);
			this.lblReadPause.Name = "lblReadPause";
			this.lblReadPause.Size = new System.Drawing.Size(144, 13);
			this.lblReadPause.TabIndex = 9;
			this.lblReadPause.Text = "Pause between retry attemts:";
			// 
			// lblReadRetryHint
			// 
			this.lblReadRetryHint.AutoSize = true;
			this.lblReadRetryHint.Location = new System.Drawing.Point(105, 45);
			this.lblReadRetryHint.Name = "lblReadRetryHint";
			this.lblReadRetryHint.Size = new System.Drawing.Size(232, 13);
			this.lblReadRetryHint.TabIndex = 8;
			this.lblReadRetryHint.Text = "Increase if your medium is psychically damaged.";
			// 
			// numReadMaxRetries
			// 
			this.numReadMaxRetries.Location = new System.Drawing.Point(319, 22);
			this.numReadMaxRetries.Name = "numReadMaxRetries";
			this.numReadMaxRetries.Size = new System.Drawing.Size(93, 20);
			this.numReadMaxRetries.TabIndex = 0;
			// 
			// lblReadRetry
			// 
			this.lblReadRetry.AutoSize = true;
			this.lblReadRetry.Location = new System.Drawing.Point(96, 24);
			this.lblReadRetry.Name = "lblReadRetry";
			this.lblReadRetry.Size = new System.Drawing.Size(72, 13);
			this.lblReadRetry.TabIndex = 6;
			this.lblReadRetry.Text = "Retry attemts:";
			// 
			// picRead
			// 
			this.picRead.Image = ((System.Drawing.Image)(resources.GetObject("picRead.Image")));
			this.picRead.InitialImage = null;
			this.picRead.Location = new System.Drawing.Point(24, 24);
			this.picRead.Name = "picRead";
			this.picRead.Size = new System.Drawing.Size(48, 48);
			this.picRead.TabIndex = 5;
			this.picRead.TabStop = false;
			// 
			// tpLogging
			// 
			this.tpLogging.Controls.Add(this.lblLogFileMaxSizeKB);
			this.tpLogging.Controls.Add(this.cbxLogToSystemDebug);
			this.tpLogging.Controls.Add(this.cbxLogFileClear);
			this.tpLogging.Controls.Add(this.numLogFileMaxSize);
			this.tpLogging.Controls.Add(this.lblLogFileMaxSize);
			this.tpLogging.Controls.Add(this.txtLogFileName);
			this.tpLogging.Controls.Add(this.lblLogFileName);
			this.tpLogging.Controls.Add(this.cbxLogFileEnable);
			this.tpLogging.Controls.Add(this.picLog);
			this.tpLogging.ImageKey = "history2.png";
			this.tpLogging.Location = new System.Drawing.Point(4, 50);
			this.tpLogging.Name = "tpLogging";
			this.tpLogging.Size = new System.Drawing.Size(550, 335);
			this.tpLogging.TabIndex = 5;
			this.tpLogging.Text = "Logging";
			this.tpLogging.UseVisualStyleBackColor = true;
			// 
			// lblLogFileMaxSizeKB
			// 
			this.lblLogFileMaxSizeKB.AutoSize = true;
			this.lblLogFileMaxSizeKB.Location = new System.Drawing.Point(388, 95);
			this.lblLogFileMaxSizeKB.Name = "lblLogFileMaxSizeKB";
			this.lblLogFileMaxSizeKB.Size = new System.Drawing.Size(21, 13);
			this.lblLogFileMaxSizeKB.TabIndex = 13;
			this.lblLogFileMaxSizeKB.Text = "KB";
			// 
			// cbxLogToSystemDebug
			// 
			this.cbxLogToSystemDebug.AutoSize = true;
			this.cbxLogToSystemDebug.Location = new System.Drawing.Point(105, 186);
			this.cbxLogToSystemDebug.Name = "cbxLogToSystemDebug";
			this.cbxLogToSystemDebug.Size = new System.Drawing.Size(186, 17);
			this.cbxLogToSystemDebug.TabIndex = 4;
			this.cbxLogToSystemDebug.Text = "Write log in system debug window";
			this.cbxLogToSystemDebug.UseVisualStyleBackColor = true;
			// 
			// cbxLogFileClear
			// 
			this.cbxLogFileClear.AutoSize = true;
			this.cbxLogFileClear.Location = new System.Drawing.Point(130, 132);
			this.cbxLogFileClear.Name = "cbxLogFileClear";
			this.cbxLogFileClear.Size = new System.Drawing.Size(130, 17);
			this.cbxLogFileClear.TabIndex = 3;
			this.cbxLogFileClear.Text = "Clear log file at startup";
			this.cbxLogFileClear.UseVisualStyleBackColor = true;
			// 
			// numLogFileMaxSize
			// 
			this.numLogFileMaxSize.Location = new System.Drawing.Point(262, 93);
			this.numLogFileMaxSize.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
			this.numLogFileMaxSize.Name = "numLogFileMaxSize";
			this.numLogFileMaxSize.Size = new System.Drawing.Size(120, 20);
			this.numLogFileMaxSize.TabIndex = 2;
			// 
			// lblLogFileMaxSize
			// 
			this.lblLogFileMaxSize.AutoSize = true;
			this.lblLogFileMaxSize.Location = new System.Drawing.Point(127, 95);
			this.lblLogFileMaxSize.Name = "lblLogFileMaxSize";
			this.lblLogFileMaxSize.Size = new System.Drawing.Size(108, 13);
			this.lblLogFileMaxSize.TabIndex = 9;
			this.lblLogFileMaxSize.Text = "Maximum log file size:";
			// 
			// txtLogFileName
			// 
			this.txtLogFileName.Location = new System.Drawing.Point(262, 54);
			this.txtLogFileName.Name = "txtLogFileName";
			this.txtLogFileName.Size = new System.Drawing.Size(192, 20);
			this.txtLogFileName.TabIndex = 1;
			// 
			// lblLogFileName
			// 
			this.lblLogFileName.AutoSize = true;
			this.lblLogFileName.Location = new System.Drawing.Point(127, 59);
			this.lblLogFileName.Name = "lblLogFileName";
			this.lblLogFileName.Size = new System.Drawing.Size(73, 13);
			this.lblLogFileName.TabIndex = 7;
			this.lblLogFileName.Text = "Log file name:";
			// 
			// cbxLogFileEnable
			// 
			this.cbxLogFileEnable.AutoSize = true;
			this.cbxLogFileEnable.Location = new System.Drawing.Point(105, 24);
			this.cbxLogFileEnable.Name = "cbxLogFileEnable";
			this.cbxLogFileEnable.Size = new System.Drawing.Size(95, 17);
			this.cbxLogFileEnable.TabIndex = 0;
			this.cbxLogFileEnable.Text = "Save log in file";
			this.cbxLogFileEnable.UseVisualStyleBackColor = true;
			this.cbxLogFileEnable.CheckedChanged += new System.EventHandler(this.cbxLogFileEnable_CheckedChanged);
			// 
			// picLog
			// 
			this.picLog.Image = ((System.Drawing.Image)(resources.GetObject("picLog.Image")));
			this.picLog.InitialImage = null;
			this.picLog.Location = new System.Drawing.Point(24, 24);
			this.picLog.Name = "picLog";
			this.picLog.Size = new System.Drawing.Size(48, 48);
			this.picLog.TabIndex = 5;
			this.picLog.TabStop = false;
			// 
			// tpLanguage
			// 
			this.tpLanguage.Controls.Add(this.lblLanguage2);
			this.tpLanguage.Controls.Add(this.lblLanguage1);
			this.tpLanguage.Controls.Add(this.cmbLanguage);
			this.tpLanguage.Controls.Add(this.lblLanguage);
			this.tpLanguage.Controls.Add(this.picLanguage);
			this.tpLanguage.ImageKey = "earth.png";
			this.tpLanguage.Location = new System.Drawing.Point(4, 50);
			this.tpLanguage.Name = "tpLanguage";
			this.tpLanguage.Size = new System.Drawing.Size(550, 335);
			this.tpLanguage.TabIndex = 6;
			this.tpLanguage.Text = "Interface Language";
			this.tpLanguage.UseVisualStyleBackColor = true;
			// 
			// lblLanguage2
			// 
			this.lblLanguage2.AutoSize = true;
			this.lblLanguage2.Location = new System.Drawing.Point(118, 138);
			this.lblLanguage2.Name = "lblLanguage2";
			this.lblLanguage2.Size = new System.Drawing.Size(378, 13);
			this.lblLanguage2.TabIndex = 9;
			this.lblLanguage2.Text = "Press F1 to get more information about localization of your copy of the program.";
			// 
			// lblLanguage1
			// 
			this.lblLanguage1.Location = new System.Drawing.Point(118, 88);
			this.lblLanguage1.Name = "lblLanguage1";
			this.lblLanguage1.Size = new System.Drawing.Size(401, 50);
			this.lblLanguage1.TabIndex = 8;
			this.lblLanguage1.Text = "NOTE: After you change the interface language, the program must be restarted for " +
    "the change to take effect.";
			// 
			// cmbLanguage
			// 
			this.cmbLanguage.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbLanguage.FormattingEnabled = true;
			this.cmbLanguage.Location = new System.Drawing.Point(205, 32);
			this.cmbLanguage.Name = "cmbLanguage";
			this.cmbLanguage.Size = new System.Drawing.Size(303, 21);
			this.cmbLanguage.TabIndex = 0;
			// 
			// lblLanguage
			// 
			this.lblLanguage.AutoSize = true;
			this.lblLanguage.Location = new System.Drawing.Point(118, 35);
			this.lblLanguage.Name = "lblLanguage";
			this.lblLanguage.Size = new System.Drawing.Size(58, 13);
			this.lblLanguage.TabIndex = 6;
			this.lblLanguage.Text = "Language:";
			// 
			// picLanguage
			// 
			this.picLanguage.Image = ((System.Drawing.Image)(resources.GetObject("picLanguage.Image")));
			this.picLanguage.InitialImage = null;
			this.picLanguage.Location = new System.Drawing.Point(24, 24);
			this.picLanguage.Name = "picLanguage";
			this.picLanguage.Size = new System.Drawing.Size(48, 48);
			this.picLanguage.TabIndex = 5;
			this.picLanguage.TabStop = false;
			// 
			// tabTryOpen
			// 
			this.tabTryOpen.Controls.Add(this.chcSystemPath);
			this.tabTryOpen.Controls.Add(this.btnBrowse);
			this.tabTryOpen.Controls.Add(this.txtBoxTempPath);
			this.tabTryOpen.Controls.Add(this.pictureBox1);
			this.tabTryOpen.Controls.Add(this.lblFolder);
			this.tabTryOpen.ImageIndex = 7;
			this.tabTryOpen.Location = new System.Drawing.Point(4, 50);
			this.tabTryOpen.Name = "tabTryOpen";
			this.tabTryOpen.Padding = new System.Windows.Forms.Padding(3);
			this.tabTryOpen.Size = new System.Drawing.Size(550, 335);
			this.tabTryOpen.TabIndex = 7;
			this.tabTryOpen.Text = "Temp Folder";
			this.tabTryOpen.UseVisualStyleBackColor = true;
			// 
			// chcSystemPath
			// 
			this.chcSystemPath.AutoSize = true;
			this.chcSystemPath.Location = new System.Drawing.Point(99, 24);
			this.chcSystemPath.Name = "chcSystemPath";
			this.chcSystemPath.Size = new System.Drawing.Size(238, 17);
			this.chcSystemPath.TabIndex = 0;
			this.chcSystemPath.Text = "Использовать временную папку Windows";
			this.chcSystemPath.UseVisualStyleBackColor = true;
			this.chcSystemPath.CheckedChanged += new System.EventHandler(this.chcSystemPath_CheckedChanged);
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(446, 71);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(39, 23);
			this.btnBrowse.TabIndex = 2;
			this.btnBrowse.Text = "...";
			this.btnBrowse.UseVisualStyleBackColor = true;
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// txtBoxTempPath
			// 
			this.txtBoxTempPath.Location = new System.Drawing.Point(119, 73);
			this.txtBoxTempPath.Name = "txtBoxTempPath";
			this.txtBoxTempPath.Size = new System.Drawing.Size(321, 20);
			this.txtBoxTempPath.TabIndex = 1;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::BraviRex.Properties.Resources.export2;
			this.pictureBox1.InitialImage = null;
			this.pictureBox1.Location = new System.Drawing.Point(24, 24);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(48, 48);
			this.pictureBox1.TabIndex = 6;
			this.pictureBox1.TabStop = false;
			// 
			// lblFolder
			// 
			this.lblFolder.AutoSize = true;
			this.lblFolder.Location = new System.Drawing.Point(116, 57);
			this.lblFolder.Name = "lblFolder";
			this.lblFolder.Size = new System.Drawing.Size(97, 13);
			this.lblFolder.TabIndex = 0;
			this.lblFolder.Text = "Временная папка";
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.extView);
			this.tabPage1.Controls.Add(this.lblDateTime);
			this.tabPage1.Location = new System.Drawing.Point(4, 50);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(550, 335);
			this.tabPage1.TabIndex = 8;
			this.tabPage1.Text = "File Types";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// extView
			// 
			this.extView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmExtension,
            this.clmDescription});
			this.extView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.extView.FullRowSelect = true;
			this.extView.GridLines = true;
			this.extView.Location = new System.Drawing.Point(3, 26);
			this.extView.Name = "extView";
			this.extView.Size = new System.Drawing.Size(544, 306);
			this.extView.TabIndex = 0;
			this.extView.UseCompatibleStateImageBehavior = false;
			this.extView.View = System.Windows.Forms.View.Details;
			this.extView.VirtualMode = true;
			this.extView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.extView_ColumnClick);
			this.extView.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.extView_RetrieveVirtualItem);
			// 
			// clmExtension
			// 
			this.clmExtension.Text = "Extension";
			this.clmExtension.Width = 100;
			// 
			// clmDescription
			// 
			this.clmDescription.Text = "Description";
			this.clmDescription.Width = 400;
			// 
			// imgTabIcons
			// 
			this.imgTabIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgTabIcons.ImageStream")));
			this.imgTabIcons.TransparentColor = System.Drawing.Color.Transparent;
			this.imgTabIcons.Images.SetKeyName(0, "preferences.png");
			this.imgTabIcons.Images.SetKeyName(1, "checks.png");
			this.imgTabIcons.Images.SetKeyName(2, "document_ok.png");
			this.imgTabIcons.Images.SetKeyName(3, "import2.png");
			this.imgTabIcons.Images.SetKeyName(4, "diskdrive.png");
			this.imgTabIcons.Images.SetKeyName(5, "history2.png");
			this.imgTabIcons.Images.SetKeyName(6, "earth.png");
			this.imgTabIcons.Images.SetKeyName(7, "export2.png");
			// 
			// tvTypes
			// 
			this.tvTypes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.tvTypes.BackColor = System.Drawing.SystemColors.Window;
			this.tvTypes.Columns.Add(this.treeColumn1);
			this.tvTypes.DefaultToolTipProvider = null;
			this.tvTypes.DragDropMarkColor = System.Drawing.Color.Black;
			this.tvTypes.LineColor = System.Drawing.SystemColors.ControlDark;
			this.tvTypes.Location = new System.Drawing.Point(24, 83);
			this.tvTypes.Model = null;
			this.tvTypes.Name = "tvTypes";
			this.tvTypes.NodeControls.Add(this.checkbox);
			this.tvTypes.NodeControls.Add(this.nodeico);
			this.tvTypes.NodeControls.Add(this.nodetext);
			this.tvTypes.SelectedNode = null;
			this.tvTypes.Size = new System.Drawing.Size(504, 227);
			this.tvTypes.TabIndex = 8;
			this.tvTypes.Text = "treeViewAdv1";
			this.tvTypes.Visible = false;
			this.tvTypes.Leave += new System.EventHandler(this.tvTypes_Leave);
			// 
			// treeColumn1
			// 
			this.treeColumn1.Header = "";
			this.treeColumn1.SortOrder = System.Windows.Forms.SortOrder.None;
			this.treeColumn1.TooltipText = null;
			// 
			// checkbox
			// 
			this.checkbox.DataPropertyName = "CheckState";
			this.checkbox.EditEnabled = true;
			this.checkbox.LeftMargin = 0;
			this.checkbox.ParentColumn = this.treeColumn1;
			this.checkbox.ThreeState = true;
			// 
			// nodeico
			// 
			this.nodeico.DataPropertyName = "Image";
			this.nodeico.LeftMargin = 1;
			this.nodeico.ParentColumn = this.treeColumn1;
			this.nodeico.ScaleMode = _explorer.Tree.ImageScaleMode.Clip;
			// 
			// nodetext
			// 
			this.nodetext.DataPropertyName = "Text";
			this.nodetext.IncrementalSearchEnabled = true;
			this.nodetext.LeftMargin = 3;
			this.nodetext.ParentColumn = this.treeColumn1;
			this.nodetext.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
			// 
			// lblSignCount
			// 
			this.lblSignCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblSignCount.AutoSize = true;
			this.lblSignCount.Location = new System.Drawing.Point(21, 313);
			this.lblSignCount.Name = "lblSignCount";
			this.lblSignCount.Size = new System.Drawing.Size(14, 13);
			this.lblSignCount.TabIndex = 7;
			this.lblSignCount.Text = "#";
			// 
			// lnkTypes
			// 
			this.lnkTypes.LinkArea = new System.Windows.Forms.LinkArea(24, 10);
			this.lnkTypes.Location = new System.Drawing.Point(95, 24);
			this.lnkTypes.Name = "lnkTypes";
			this.lnkTypes.Size = new System.Drawing.Size(372, 82);
			this.lnkTypes.TabIndex = 5;
			this.lnkTypes.TabStop = true;
			this.lnkTypes.Text = resources.GetString("lnkTypes.Text");
			this.lnkTypes.UseCompatibleTextRendering = true;
			// 
			// picTypes
			// 
			this.picTypes.Image = ((System.Drawing.Image)(resources.GetObject("picTypes.Image")));
			this.picTypes.InitialImage = null;
			this.picTypes.Location = new System.Drawing.Point(24, 24);
			this.picTypes.Name = "picTypes";
			this.picTypes.Size = new System.Drawing.Size(48, 48);
			this.picTypes.TabIndex = 3;
			this.picTypes.TabStop = false;
			// 
			// contextMenuTypes
			// 
			this.contextMenuTypes.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miTypesExpandAll,
            this.miTypesCollapseAll,
            this.toolStripMenuItem2,
            this.miTypesProperties});
			this.contextMenuTypes.Name = "contextMenuTypes";
			this.contextMenuTypes.Size = new System.Drawing.Size(194, 76);
			// 
			// miTypesExpandAll
			// 
			this.miTypesExpandAll.Name = "miTypesExpandAll";
			this.miTypesExpandAll.Size = new System.Drawing.Size(193, 22);
			this.miTypesExpandAll.Text = "Expand All";
			this.miTypesExpandAll.Click += new System.EventHandler(this.miTypesExpandAll_Click);
			// 
			// miTypesCollapseAll
			// 
			this.miTypesCollapseAll.Name = "miTypesCollapseAll";
			this.miTypesCollapseAll.Size = new System.Drawing.Size(193, 22);
			this.miTypesCollapseAll.Text = "Collapse All";
			this.miTypesCollapseAll.Click += new System.EventHandler(this.miTypesCollapseAll_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(190, 6);
			// 
			// miTypesProperties
			// 
			this.miTypesProperties.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			this.miTypesProperties.Name = "miTypesProperties";
			this.miTypesProperties.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.Back) 
            | System.Windows.Forms.Keys.Alt)));
			this.miTypesProperties.Size = new System.Drawing.Size(193, 22);
			this.miTypesProperties.Text = "Properties";
			this.miTypesProperties.Click += new System.EventHandler(this.miTypesProperties_Click);
			// 
			// FileTypeImageList
			// 
			this.FileTypeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("FileTypeImageList.ImageStream")));
			this.FileTypeImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.FileTypeImageList.Images.SetKeyName(0, "FOLDER");
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(242, 407);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(98, 29);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "&OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(356, 407);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(98, 29);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnHelp
			// 
			this.btnHelp.Location = new System.Drawing.Point(469, 407);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(99, 29);
			this.btnHelp.TabIndex = 3;
			this.btnHelp.Text = "&Help";
			this.btnHelp.UseVisualStyleBackColor = true;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// folderTemp
			// 
			this.folderTemp.RootFolder = System.Environment.SpecialFolder.MyComputer;
			// 
			// lblDateTime
			// 
			this.lblDateTime.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblDateTime.Location = new System.Drawing.Point(3, 3);
			this.lblDateTime.Name = "lblDateTime";
			this.lblDateTime.Size = new System.Drawing.Size(544, 23);
			this.lblDateTime.TabIndex = 1;
			this.lblDateTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ucPreviewWait
			// 
			this.ucPreviewWait.BackColor = System.Drawing.Color.White;
			this.ucPreviewWait.Location = new System.Drawing.Point(24, 83);
			this.ucPreviewWait.Name = "ucPreviewWait";
			this.ucPreviewWait.Size = new System.Drawing.Size(504, 227);
			this.ucPreviewWait.TabIndex = 9;
			// 
			// frmSettings
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(578, 448);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.tcSettings);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSettings";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Settings";
			this.Load += new System.EventHandler(this.frmSettings_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSettings_KeyDown);
			this.tcSettings.ResumeLayout(false);
			this.tpCommon.ResumeLayout(false);
			this.tpCommon.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCommon)).EndInit();
			this.tpConfirmations.ResumeLayout(false);
			this.tpConfirmations.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picConfirm)).EndInit();
			this.tpDriveAccess.ResumeLayout(false);
			this.tpDriveAccess.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numReadPauseBetweenRetries)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numReadMaxRetries)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picRead)).EndInit();
			this.tpLogging.ResumeLayout(false);
			this.tpLogging.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numLogFileMaxSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picLog)).EndInit();
			this.tpLanguage.ResumeLayout(false);
			this.tpLanguage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picLanguage)).EndInit();
			this.tabTryOpen.ResumeLayout(false);
			this.tabTryOpen.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.tabPage1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picTypes)).EndInit();
			this.contextMenuTypes.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

	}
}
