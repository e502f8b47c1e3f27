/*
 * Shows one KnownFileType in a three-tab dialog whose fields are all read-only except the group
 * list. The constructor copies the type's text, numbers and extensions into controls, fills the
 * group list from KnownFileTypes.GetGroupsList, and lists its non-empty signatures. TypeData stays
 * public, so after ShowDialog returns the caller can read the group that btnOK_Click wrote into
 * it; Cancel skips that write.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BraviRex
{
    /// <summary>
    /// Format preview form.
    /// </summary>
    public partial class frmKnownTypeProperties : Form
    {
        public frmKnownTypeProperties(KnownFileType t)
        {
            // Must run first: it creates every control the lines below fill, so any earlier access
            // would hit null fields.
            InitializeComponent();
            TypeData = t;
            
            txtMainTitle.Text = TypeData.Title;
            richMainDesc.Text = TypeData.Description;
            // The format ID goes after a fixed base as the query string, so ID 12 ends the shown
            // address with "?12".
            txtMainURL.Text = "http://www.recovery-vendor.example/filetypes/?" + t.ID.ToString();

            txtMoreID.Text = System.Convert.ToString(TypeData.ID);
            txtMoreSize.Text = System.Convert.ToString(TypeData.DefaultSize);
            txtMorePrefix.Text = TypeData.Prefix;
            // The designer sets no range, so the control keeps its default 0 to 100; a SearchOrder
            // outside it makes this assignment throw ArgumentOutOfRangeException.
            numMoreOrder.Value = TypeData.SearchOrder;
            txtMoreExt.Text = TypeData.FileExtensions;

            // Items are added before Text is set so that the list can select the entry matching
            // the type's group.
            foreach (string s in KnownFileTypes.GetGroupsList()) comboMoreGroup.Items.Add(s);
            comboMoreGroup.Text = TypeData.Group;

            // Only non-empty signatures get a line, each keeping its own number; with just
            // Signature01 and Signature03 set, the box shows two lines.
            List<string> sl = new List<string>();
            richSignText.Text = "";
            if (!String.IsNullOrEmpty(TypeData.Signature01)) sl.Add("Signature01: " + TypeData.Signature01);
            if (!String.IsNullOrEmpty(TypeData.Signature02)) sl.Add("Signature02: " + TypeData.Signature02);
            if (!String.IsNullOrEmpty(TypeData.Signature03)) sl.Add("Signature03: " + TypeData.Signature03);
            if (!String.IsNullOrEmpty(TypeData.Signature04)) sl.Add("Signature04: " + TypeData.Signature04);
            if (!String.IsNullOrEmpty(TypeData.Signature05)) sl.Add("Signature05: " + TypeData.Signature05);
            if (!String.IsNullOrEmpty(TypeData.Signature06)) sl.Add("Signature06: " + TypeData.Signature06);
            if (!String.IsNullOrEmpty(TypeData.Signature07)) sl.Add("Signature07: " + TypeData.Signature07);
            if (!String.IsNullOrEmpty(TypeData.Signature08)) sl.Add("Signature08: " + TypeData.Signature08);
            if (!String.IsNullOrEmpty(TypeData.Signature09)) sl.Add("Signature09: " + TypeData.Signature09);
            if (!String.IsNullOrEmpty(TypeData.Signature10)) sl.Add("Signature10: " + TypeData.Signature10);
            if (!String.IsNullOrEmpty(TypeData.Signature11)) sl.Add("Signature11: " + TypeData.Signature11);
            if (!String.IsNullOrEmpty(TypeData.Signature12)) sl.Add("Signature12: " + TypeData.Signature12);
            if (!String.IsNullOrEmpty(TypeData.Signature13)) sl.Add("Signature13: " + TypeData.Signature13);
            if (!String.IsNullOrEmpty(TypeData.Signature14)) sl.Add("Signature14: " + TypeData.Signature14);
            if (!String.IsNullOrEmpty(TypeData.Signature15)) sl.Add("Signature15: " + TypeData.Signature15);
            if (!String.IsNullOrEmpty(TypeData.Signature16)) sl.Add("Signature16: " + TypeData.Signature16);
            if (!String.IsNullOrEmpty(TypeData.Signature17)) sl.Add("Signature17: " + TypeData.Signature17);
            if (!String.IsNullOrEmpty(TypeData.Signature18)) sl.Add("Signature18: " + TypeData.Signature18);
            if (!String.IsNullOrEmpty(TypeData.Signature19)) sl.Add("Signature19: " + TypeData.Signature19);
            if (!String.IsNullOrEmpty(TypeData.Signature20)) sl.Add("Signature20: " + TypeData.Signature20);
            // Replaces the whole text; if no signature is set, the box stays empty.
            richSignText.Lines = sl.ToArray();
        }

        /// <summary>
        /// Saves the group, the only field the window lets the user change, into the type. The
        /// form closes with DialogResult.OK through the button's own setting.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            TypeData.Group = comboMoreGroup.Text;
        }
    }
}
