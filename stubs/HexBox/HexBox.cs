// Stands in for Be.Windows.Forms.HexBox, the hex-editor control of the Be.HexEditor library, in the customised
// fork the program was built with (it adds SectorSize, CurrentLineM, CurrentLineChangedM, IsHex, _codeSymbol
// and a three-argument Find). Only the members ucHexBox uses: a read-only view that draws offsets, hex bytes
// and a text column for the visible lines, scrolls, selects by mouse and finds.
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Be.Windows.Forms
{
    /// <summary>
    /// Read-only hex view of an <see cref="IByteProvider"/>. Only the visible bytes are read.
    /// </summary>
    public class HexBox : Control
    {
        /// <summary>
        /// Decoding of the text column.
        /// </summary>
        public enum EncodingSimbol
        {
            /// <summary>Printable ASCII, other bytes as dots.</summary>
            ASCII,
            /// <summary>UTF-8.</summary>
            UTF8,
            /// <summary>UTF-7.</summary>
            UTF7
        }

        /// <summary>
        /// Decoding of the text column; the owner calls Invalidate after changing it.
        /// </summary>
        public EncodingSimbol _codeSymbol;

        readonly VScrollBar vScrollBar = new VScrollBar();
        IByteProvider byteProvider;
        int bytesPerLine = 16;
        long topLine;
        long selectionStart;
        long selectionLength;
        long dragAnchor;
        long scrollFactor = 1;
        bool settingScrollBar;
        long lastLineM;
        long lastLine = 1;
        long lastPositionInLine = 1;
        bool isHex;
        bool lineInfoVisible;
        bool stringViewVisible;
        BorderStyle borderStyle;
        Color lineInfoForeColor = Color.Empty;
        Color selectionBackColor = Color.Blue;
        Color shadowSelectionColor = Color.LightSteelBlue;
        int digitWidth;
        int charWidth;
        int lineHeight = 1;

        /// <summary>
        /// Creates the view with 16 bytes per line and 512-byte sectors.
        /// </summary>
        public HexBox()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            this.SectorSize = 512;
            this.vScrollBar.Dock = DockStyle.Right;
            this.vScrollBar.Visible = false;
            this.vScrollBar.ValueChanged += this.vScrollBar_ValueChanged;
            this.Controls.Add(this.vScrollBar);
            this.UpdateMetrics();
        }

        /// <summary>
        /// Raised when the caret moves to another line.
        /// </summary>
        public event EventHandler CurrentLineChanged;

        /// <summary>
        /// Raised when the view is drawn with another first line, <see cref="CurrentLineM"/>.
        /// </summary>
        public event EventHandler CurrentLineChangedM;

        /// <summary>
        /// Raised when the caret moves to another column.
        /// </summary>
        public event EventHandler CurrentPositionInLineChanged;

        /// <summary>
        /// The bytes shown. Setting it goes back to the start and clears the selection.
        /// </summary>
        public IByteProvider ByteProvider
        {
            get { return this.byteProvider; }
            set
            {
                this.byteProvider = value;
                this.selectionStart = 0;
                this.selectionLength = 0;
                this.topLine = 0;
                this.UpdateView();
            }
        }

        /// <summary>
        /// Bytes shown on each line. The top byte stays in view when it changes.
        /// </summary>
        public int BytesPerLine
        {
            get { return this.bytesPerLine; }
            set
            {
                long topByte = this.topLine * this.bytesPerLine;
                this.bytesPerLine = value;
                this.topLine = topByte / value;
                this.UpdateView();
            }
        }

        /// <summary>
        /// Bytes in a sector, the unit of the owner's sector navigation.
        /// </summary>
        public int SectorSize { get; set; }

        /// <summary>
        /// Byte position of the first visible line; divided by <see cref="SectorSize"/> it is the sector at the top.
        /// </summary>
        public long CurrentLineM
        {
            get { return this.topLine * this.bytesPerLine; }
        }

        /// <summary>
        /// Line of the caret, counted from 1.
        /// </summary>
        public long CurrentLine
        {
            get { return this.selectionStart / this.bytesPerLine + 1; }
        }

        /// <summary>
        /// Column of the caret within its line, counted from 1.
        /// </summary>
        public long CurrentPositionInLine
        {
            get { return this.selectionStart % this.bytesPerLine + 1; }
        }

        /// <summary>
        /// Start of the selection, which is also the caret.
        /// </summary>
        public long SelectionStart
        {
            get { return this.selectionStart; }
            set { this.SetSelection(value, this.selectionLength); }
        }

        /// <summary>
        /// Number of selected bytes.
        /// </summary>
        public long SelectionLength
        {
            get { return this.selectionLength; }
            set { this.SetSelection(this.selectionStart, value); }
        }

        /// <summary>
        /// Shows the offsets in hexadecimal (true) or decimal (false).
        /// </summary>
        public bool IsHex
        {
            get { return this.isHex; }
            set { this.isHex = value; this.Invalidate(); }
        }

        /// <summary>
        /// Border drawn around the view.
        /// </summary>
        public BorderStyle BorderStyle
        {
            get { return this.borderStyle; }
            set { this.borderStyle = value; this.Invalidate(); }
        }

        /// <summary>
        /// Colour of the offsets, drawn on a dark strip; empty means the fore colour.
        /// </summary>
        public Color LineInfoForeColor
        {
            get { return this.lineInfoForeColor; }
            set { this.lineInfoForeColor = value; this.Invalidate(); }
        }

        /// <summary>
        /// Shows the offset column.
        /// </summary>
        public bool LineInfoVisible
        {
            get { return this.lineInfoVisible; }
            set { this.lineInfoVisible = value; this.Invalidate(); }
        }

        /// <summary>
        /// The view never edits; kept as the owner sets it.
        /// </summary>
        public bool ReadOnly { get; set; }

        /// <summary>
        /// Background of the selected bytes in the hex column.
        /// </summary>
        public Color SelectionBackColor
        {
            get { return this.selectionBackColor; }
            set { this.selectionBackColor = value; this.Invalidate(); }
        }

        /// <summary>
        /// Background of the selected bytes in the text column.
        /// </summary>
        public Color ShadowSelectionColor
        {
            get { return this.shadowSelectionColor; }
            set { this.shadowSelectionColor = value; this.Invalidate(); }
        }

        /// <summary>
        /// Shows the text column.
        /// </summary>
        public bool StringViewVisible
        {
            get { return this.stringViewVisible; }
            set { this.stringViewVisible = value; this.Invalidate(); }
        }

        /// <summary>
        /// The view always keeps <see cref="BytesPerLine"/> whatever its width; kept as the owner sets it.
        /// </summary>
        public bool UseFixedBytesPerLine { get; set; }

        /// <summary>
        /// Shows the vertical scroll bar.
        /// </summary>
        public bool VScrollBarVisible
        {
            get { return this.vScrollBar.Visible; }
            set { this.vScrollBar.Visible = value; }
        }

        /// <summary>
        /// Scrolls the least needed to show the byte: to the top line when it lies above the view,
        /// to the bottom line when it lies below.
        /// </summary>
        public void ScrollByteIntoView(long index)
        {
            if (this.byteProvider == null)
            {
                return;
            }
            long line = index / this.bytesPerLine;
            if (line < this.topLine)
            {
                this.ScrollTo(line);
            }
            else if (line >= this.topLine + this.VisibleLines)
            {
                this.ScrollTo(line - this.VisibleLines + 1);
            }
        }

        /// <summary>
        /// Searches the bytes from <paramref name="startIndex"/> on; without <paramref name="matchCase"/> letters
        /// match either case. Selects and shows the match.
        /// </summary>
        /// <returns>Position of the match, or -1.</returns>
        public long Find(byte[] bytes, long startIndex, bool matchCase)
        {
            if (this.byteProvider == null || bytes.Length == 0)
            {
                return -1;
            }
            long length = this.byteProvider.Length;
            int match = 0;
            for (long pos = startIndex; pos < length; pos++)
            {
                byte b = this.byteProvider.ReadByte(pos);
                if (matchCase ? b != bytes[match] : Lower(b) != Lower(bytes[match]))
                {
                    // Start again one byte after where this partial match began.
                    pos -= match;
                    match = 0;
                }
                else if (++match == bytes.Length)
                {
                    long found = pos - match + 1;
                    this.SetSelection(found, bytes.Length);
                    this.ScrollByteIntoView(found + bytes.Length - 1);
                    this.ScrollByteIntoView(found);
                    return found;
                }
            }
            return -1;
        }

        static int Lower(byte b)
        {
            char c = char.ToLower((char)b);
            return c < 256 ? c : (int)b;
        }

        int VisibleLines
        {
            get { return Math.Max(1, this.ClientSize.Height / this.lineHeight); }
        }

        long MaxTopLine
        {
            get
            {
                if (this.byteProvider == null)
                {
                    return 0;
                }
                // The caret may stand one past the last byte, as in the library this replaces.
                long lines = this.byteProvider.Length / this.bytesPerLine + 1;
                return Math.Max(0, lines - this.VisibleLines);
            }
        }

        void SetSelection(long start, long length)
        {
            this.selectionStart = start;
            this.selectionLength = length;
            this.Invalidate();
            this.RaiseChanges();
        }

        void ScrollTo(long line)
        {
            this.topLine = Math.Max(0, Math.Min(line, this.MaxTopLine));
            this.UpdateScrollBar();
            this.Invalidate();
            this.RaiseChanges();
        }

        void UpdateView()
        {
            this.ScrollTo(this.topLine);
        }

        void RaiseChanges()
        {
            if (this.CurrentLine != this.lastLine)
            {
                this.lastLine = this.CurrentLine;
                if (this.CurrentLineChanged != null) this.CurrentLineChanged(this, EventArgs.Empty);
            }
            if (this.CurrentPositionInLine != this.lastPositionInLine)
            {
                this.lastPositionInLine = this.CurrentPositionInLine;
                if (this.CurrentPositionInLineChanged != null) this.CurrentPositionInLineChanged(this, EventArgs.Empty);
            }
        }

        void UpdateScrollBar()
        {
            // A scroll bar counts in int; on huge drives one step covers several lines.
            long max = this.MaxTopLine;
            this.scrollFactor = max / 1000000000 + 1;
            this.settingScrollBar = true;
            this.vScrollBar.Minimum = 0;
            this.vScrollBar.LargeChange = this.VisibleLines;
            this.vScrollBar.SmallChange = 1;
            this.vScrollBar.Maximum = (int)(max / this.scrollFactor) + this.VisibleLines - 1;
            this.vScrollBar.Value = (int)(this.topLine / this.scrollFactor);
            this.settingScrollBar = false;
        }

        void vScrollBar_ValueChanged(object sender, EventArgs e)
        {
            if (!this.settingScrollBar)
            {
                this.ScrollTo(this.vScrollBar.Value * this.scrollFactor);
            }
        }

        void UpdateMetrics()
        {
            using (Bitmap bitmap = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                this.digitWidth = (int)Math.Ceiling(g.MeasureString("D", this.Font, 100, StringFormat.GenericTypographic).Width);
                this.charWidth = (int)Math.Ceiling(g.MeasureString("W", this.Font, 100, StringFormat.GenericTypographic).Width);
            }
            this.lineHeight = this.Font.Height + 1;
        }

        /// <summary>
        /// Measures the new font and refits the view.
        /// </summary>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            this.UpdateMetrics();
            this.UpdateView();
        }

        /// <summary>
        /// Refits the scroll range to the new height.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.UpdateView();
        }

        string OffsetText(long offset)
        {
            return this.isHex ? offset.ToString("X8") : offset.ToString("D10");
        }

        int OffsetWidth
        {
            get { return this.lineInfoVisible ? (this.OffsetText(0).Length + 2) * this.digitWidth : 0; }
        }

        int HexX
        {
            get { return this.OffsetWidth + this.digitWidth; }
        }

        int TextX
        {
            get { return this.HexX + this.bytesPerLine * 3 * this.digitWidth + this.digitWidth; }
        }

        /// <summary>
        /// Draws the offsets, hex bytes and text of the visible lines.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            // Reported when a new top line is drawn, so that a series of scrolls ends before the owner
            // hears of it (ucHexBox's go-to reads its sector box between two scrolls).
            if (this.CurrentLineM != this.lastLineM)
            {
                this.lastLineM = this.CurrentLineM;
                if (this.CurrentLineChangedM != null) this.CurrentLineChangedM(this, EventArgs.Empty);
            }
            if (this.lineInfoVisible)
            {
                g.FillRectangle(Brushes.Gray, 0, 0, this.OffsetWidth, this.ClientSize.Height);
            }
            if (this.byteProvider != null)
            {
                long first = this.topLine * this.bytesPerLine;
                // One more line than fits whole, for the part at the bottom edge.
                int count = (int)Math.Max(0, Math.Min(this.byteProvider.Length - first, (long)(this.VisibleLines + 1) * this.bytesPerLine));
                byte[] data = new byte[count];
                for (int i = 0; i < count; i++)
                {
                    data[i] = this.byteProvider.ReadByte(first + i);
                }
                char[] text = this.Decode(data);
                using (Brush lineInfoBrush = new SolidBrush(this.lineInfoForeColor.IsEmpty ? this.ForeColor : this.lineInfoForeColor))
                using (Brush foreBrush = new SolidBrush(this.ForeColor))
                using (Brush selectionBrush = new SolidBrush(this.selectionBackColor))
                using (Brush shadowBrush = new SolidBrush(this.shadowSelectionColor))
                {
                    for (int i = 0; i < count; i++)
                    {
                        long index = first + i;
                        int y = i / this.bytesPerLine * this.lineHeight;
                        int column = i % this.bytesPerLine;
                        if (column == 0 && this.lineInfoVisible)
                        {
                            g.DrawString(this.OffsetText(index), this.Font, lineInfoBrush, this.digitWidth, y, StringFormat.GenericTypographic);
                        }
                        bool selected = index >= this.selectionStart && index < this.selectionStart + this.selectionLength;
                        int x = this.HexX + column * 3 * this.digitWidth;
                        if (selected)
                        {
                            g.FillRectangle(selectionBrush, x, y, 3 * this.digitWidth, this.lineHeight);
                        }
                        g.DrawString(data[i].ToString("X2"), this.Font, selected ? Brushes.White : foreBrush, x, y, StringFormat.GenericTypographic);
                        if (this.stringViewVisible)
                        {
                            x = this.TextX + column * this.charWidth;
                            if (selected)
                            {
                                g.FillRectangle(shadowBrush, x, y, this.charWidth, this.lineHeight);
                            }
                            g.DrawString(text[i].ToString(), this.Font, selected ? Brushes.White : foreBrush, x, y, StringFormat.GenericTypographic);
                        }
                    }
                }
                long caretLine = this.selectionStart / this.bytesPerLine - this.topLine;
                if (this.Focused && this.selectionLength == 0 && caretLine >= 0 && caretLine <= this.VisibleLines)
                {
                    g.DrawRectangle(SystemPens.ControlText, this.HexX + (int)(this.selectionStart % this.bytesPerLine) * 3 * this.digitWidth,
                        (int)caretLine * this.lineHeight, 2 * this.digitWidth, this.lineHeight - 1);
                }
            }
            if (this.borderStyle == BorderStyle.FixedSingle)
            {
                ControlPaint.DrawBorder(g, this.ClientRectangle, this.ForeColor, ButtonBorderStyle.Solid);
            }
            else if (this.borderStyle == BorderStyle.Fixed3D)
            {
                ControlPaint.DrawBorder3D(g, this.ClientRectangle, Border3DStyle.Sunken);
            }
        }

        /// <summary>
        /// One character per byte in the chosen decoding: a decoded character stands at its first byte, the
        /// other bytes of a sequence stay blank, and what is not printable shows as a dot.
        /// </summary>
        char[] Decode(byte[] data)
        {
            char[] text = new char[data.Length];
            if (this._codeSymbol == EncodingSimbol.ASCII)
            {
                for (int i = 0; i < data.Length; i++)
                {
                    text[i] = data[i] >= 0x20 && data[i] < 0x7F ? (char)data[i] : '.';
                }
                return text;
            }
            Decoder decoder = (this._codeSymbol == EncodingSimbol.UTF8 ? Encoding.UTF8 : Encoding.UTF7).GetDecoder();
            char[] chars = new char[16];
            int start = 0;
            for (int i = 0; i < data.Length; i++)
            {
                text[i] = ' ';
                int n = decoder.GetChars(data, i, 1, chars, 0, false);
                for (int k = 0; k < n && start + k <= i; k++)
                {
                    char c = chars[k];
                    text[start + k] = char.IsControl(c) || char.IsSurrogate(c) || c == '\uFFFD' ? '.' : c;
                }
                if (n > 0)
                {
                    start = i + 1;
                }
            }
            return text;
        }

        long HitTest(Point p)
        {
            int column = p.X < this.TextX || !this.stringViewVisible
                ? (p.X - this.HexX) / (3 * this.digitWidth)
                : (p.X - this.TextX) / this.charWidth;
            column = Math.Max(0, Math.Min(column, this.bytesPerLine - 1));
            long index = (this.topLine + Math.Max(0, p.Y) / this.lineHeight) * this.bytesPerLine + column;
            return Math.Min(index, this.byteProvider.Length);
        }

        /// <summary>
        /// Places the caret on the clicked byte; with Shift held, selects up to it.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            this.Focus();
            if (this.byteProvider == null || e.Button != MouseButtons.Left)
            {
                return;
            }
            long index = this.HitTest(e.Location);
            if ((Control.ModifierKeys & Keys.Shift) == 0)
            {
                this.dragAnchor = index;
            }
            this.SetSelection(Math.Min(this.dragAnchor, index), Math.Abs(index - this.dragAnchor));
        }

        /// <summary>
        /// Dragging with the left button selects from where the press began.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (this.byteProvider != null && e.Button == MouseButtons.Left)
            {
                long index = this.HitTest(e.Location);
                this.SetSelection(Math.Min(this.dragAnchor, index), Math.Abs(index - this.dragAnchor));
                this.ScrollByteIntoView(index);
            }
        }

        /// <summary>
        /// Scrolls three lines a notch.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            this.ScrollTo(this.topLine - e.Delta / 120 * 3);
        }

        /// <summary>
        /// The caret keys belong to the view.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.Home:
                case Keys.End:
                    return true;
                default:
                    return base.IsInputKey(keyData);
            }
        }

        /// <summary>
        /// Moves the caret with the arrows, Page Up/Down and Home/End (with Ctrl: the first/last byte)
        /// and scrolls it into view.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (this.byteProvider == null)
            {
                return;
            }
            long caret = this.selectionStart;
            long page = (long)this.VisibleLines * this.bytesPerLine;
            switch (e.KeyCode)
            {
                case Keys.Left: caret--; break;
                case Keys.Right: caret++; break;
                case Keys.Up: caret -= this.bytesPerLine; break;
                case Keys.Down: caret += this.bytesPerLine; break;
                case Keys.PageUp: caret -= page; this.ScrollTo(this.topLine - this.VisibleLines); break;
                case Keys.PageDown: caret += page; this.ScrollTo(this.topLine + this.VisibleLines); break;
                case Keys.Home: caret = e.Control ? 0 : caret - caret % this.bytesPerLine; break;
                case Keys.End: caret = e.Control ? this.byteProvider.Length : caret - caret % this.bytesPerLine + this.bytesPerLine - 1; break;
                default: return;
            }
            caret = Math.Max(0, Math.Min(caret, this.byteProvider.Length));
            this.SetSelection(caret, 0);
            this.ScrollByteIntoView(caret);
            e.Handled = true;
        }

        /// <summary>
        /// Redraws the caret.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            this.Invalidate();
        }

        /// <summary>
        /// Hides the caret.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            this.Invalidate();
        }
    }
}
