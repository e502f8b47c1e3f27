using System;
using System.Drawing;
using System.Windows.Forms;
using Be.Windows.Forms;

namespace BraviRex.Controls.HexControl
{
    /// <summary>
    /// Find window of the hex view: text or hex bytes, with or without matching case. It leaves what to look
    /// for in the owner's fp, where Find next takes it up, and finds the first match after the selection.
    /// </summary>
    public partial class FindHex : Form
    {
        /// <summary>
        /// What the hex view looks for.
        /// </summary>
        public struct FindParameters
        {
            /// <summary>
            /// The bytes to find, one character per byte.
            /// </summary>
            public string ansi;

            /// <summary>
            /// Letters must match in case; otherwise the text is lower case and letters match either case.
            /// </summary>
            public bool MatchCase;
        }

        readonly ucHexBox owner;

        /// <summary>
        /// Find window for the given hex view.
        /// </summary>
        public FindHex(ucHexBox owner)
        {
            this.owner = owner;
            this.InitializeComponent();
        }

        void rbHex_CheckedChanged(object sender, EventArgs e)
        {
            // Bytes are matched exactly.
            this.chkMatchCase.Enabled = !this.rbHex.Checked;
        }

        void txtFind_TextChanged(object sender, EventArgs e)
        {
            this.txtFind.BackColor = SystemColors.Window;
        }

        void btnFind_Click(object sender, EventArgs e)
        {
            string ansi = this.txtFind.Text;
            if (this.rbHex.Checked)
            {
                // Hex bytes such as "EB 3C 90", one character per byte.
                string digits = ansi.Replace(" ", string.Empty);
                char[] chars = new char[digits.Length / 2];
                try
                {
                    if (digits.Length % 2 != 0)
                    {
                        throw new FormatException();
                    }
                    for (int i = 0; i < chars.Length; i++)
                    {
                        chars[i] = (char)Convert.ToByte(digits.Substring(2 * i, 2), 16);
                    }
                }
                catch (FormatException)
                {
                    this.txtFind.BackColor = Color.LightPink;
                    return;
                }
                ansi = new string(chars);
            }
            if (ansi.Length == 0)
            {
                return;
            }

            FindParameters fp = new FindParameters();
            fp.MatchCase = this.rbHex.Checked || this.chkMatchCase.Checked;
            fp.ansi = fp.MatchCase ? ansi : ansi.ToLower();
            this.owner.fp = fp;

            // The same bytes as the owner's Find next makes of fp.
            byte[] bytes = new byte[fp.ansi.Length];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = (byte)fp.ansi[i];
            }
            HexBox view = this.owner.hexBoxView;
            if (view.Find(bytes, view.SelectionStart + view.SelectionLength, fp.MatchCase) < 0)
            {
                MessageBox.Show(this, "No match found.", this.Text);
                return;
            }
            this.Close();
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
