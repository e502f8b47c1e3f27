using System;
using System.Drawing;
using System.Windows.Forms;

namespace BraviRex.Controls
{
    /// <summary>
    /// A tab button of a tab bar (the page bar, the bottom panel, the details pane). Focusing it
    /// shows tabContent in tabPageParent; its close mark disposes it. The content follows by
    /// handling the button's Disposed event.
    /// </summary>
    public partial class ucTab : UserControl
    {
        private string _myText = "";
        private Image _ico;
        private bool _closeVisible = true;
        private bool _fFocus;

        /// <summary>
        /// Raised each time the tab is given the focus, after its content is shown.
        /// </summary>
        public event EventHandler FocusChange;

        public ucTab()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Caption
        /// </summary>
        public string MyText
        {
            get
            {
                return _myText;
            }
            set
            {
                _myText = value;
                this.UpdateSize();
            }
        }

        /// <summary>
        /// Icon, drawn at 16x16
        /// </summary>
        public Image Ico
        {
            get
            {
                return _ico;
            }
            set
            {
                _ico = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Whether the close mark is shown
        /// </summary>
        public bool CloseVisible
        {
            get
            {
                return _closeVisible;
            }
            set
            {
                _closeVisible = value;
                this.UpdateSize();
            }
        }

        /// <summary>
        /// The control shown while this tab has the focus
        /// </summary>
        public Control tabContent { get; set; }

        /// <summary>
        /// The panel that shows tabContent
        /// </summary>
        public Control tabPageParent { get; set; }

        /// <summary>
        /// Setting true takes the focus from the other tabs of the bar, puts tabContent alone into
        /// tabPageParent and raises FocusChange, even when the tab had the focus already. A tab
        /// that is disposed, or being disposed, ignores it.
        /// </summary>
        public bool fFocus
        {
            get
            {
                return _fFocus;
            }
            set
            {
                if (this.IsDisposed || this.Disposing)
                {
                    return;
                }
                _fFocus = value;
                this.Invalidate();
                if (!value)
                {
                    return;
                }
                if (this.Parent != null)
                {
                    foreach (Control c in this.Parent.Controls)
                    {
                        ucTab tab = c as ucTab;
                        if (tab != null && tab != this && tab._fFocus)
                        {
                            tab.fFocus = false;
                        }
                    }
                }
                if (tabPageParent != null && tabContent != null)
                {
                    tabPageParent.Controls.Clear();
                    tabPageParent.Controls.Add(tabContent);
                }
                if (FocusChange != null)
                {
                    FocusChange(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Closes the tab: it is disposed, and its Disposed handlers close the content.
        /// </summary>
        public void DisposeButton()
        {
            this.Dispose();
        }

        /// <summary>
        /// A focused tab that is closed hands the focus to its left neighbour (or to the right one
        /// when it is the first), so the page shows that tab's content. Tabs disposed with their
        /// bar hand on nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && _fFocus && this.Parent != null && !this.Parent.Disposing)
            {
                ControlCollection tabs = this.Parent.Controls;
                int i = tabs.GetChildIndex(this);
                ucTab next = (i > 0 ? tabs[i - 1] : (tabs.Count > 1 ? tabs[1] : null)) as ucTab;
                if (next != null)
                {
                    next.fFocus = true;
                }
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A click on the close mark closes the tab; any other click focuses it, then raises Click.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            MouseEventArgs me = e as MouseEventArgs;
            if (_closeVisible && me != null && this.CloseBounds.Contains(me.Location))
            {
                this.DisposeButton();
                return;
            }
            this.fFocus = true;
            base.OnClick(e);
        }

        /// <summary>
        /// Icon, caption and close mark side by side
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            int width = 24 + TextRenderer.MeasureText(_myText, this.Font).Width + (_closeVisible ? 22 : 6);
            return new Size(width, Math.Max(this.MinimumSize.Height, this.Font.Height + 10));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle r = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            e.Graphics.FillRectangle(_fFocus ? SystemBrushes.Window : SystemBrushes.Control, r);
            e.Graphics.DrawRectangle(_fFocus ? SystemPens.Highlight : SystemPens.ControlDark, r);
            if (_ico != null)
            {
                e.Graphics.DrawImage(_ico, 4, (this.Height - 16) / 2, 16, 16);
            }
            Rectangle text = new Rectangle(22, 0, this.Width - (_closeVisible ? 40 : 24), this.Height);
            TextRenderer.DrawText(e.Graphics, _myText, this.Font, text, this.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            if (_closeVisible)
            {
                Rectangle c = this.CloseBounds;
                e.Graphics.DrawLine(SystemPens.ControlText, c.Left + 3, c.Top + 3, c.Right - 4, c.Bottom - 4);
                e.Graphics.DrawLine(SystemPens.ControlText, c.Left + 3, c.Bottom - 4, c.Right - 4, c.Top + 3);
            }
        }

        /// <summary>
        /// The close mark's square at the right edge
        /// </summary>
        private Rectangle CloseBounds
        {
            get
            {
                return new Rectangle(this.Width - 18, (this.Height - 14) / 2, 14, 14);
            }
        }

        /// <summary>
        /// Fits an auto-sized tab to its caption and repaints it.
        /// </summary>
        private void UpdateSize()
        {
            if (this.AutoSize)
            {
                this.Size = this.GetPreferredSize(Size.Empty);
            }
            this.Invalidate();
        }
    }
}
