// Stand-in for the third-party tree-with-columns control (TreeViewAdv): a small working replacement.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using _explorer.Tree.NodeControls;

namespace _explorer.Tree
{
    /// <summary>
    /// A tree view with optional columns. Each row shows a node of <see cref="Model"/> through the
    /// <see cref="NodeControls"/> (check box, icon, text...), after an expand glyph indented by level.
    /// Single selection; a click on a check box toggles it, a click on the glyph or a double click expands.
    /// </summary>
    public class TreeViewAdv : Control
    {
        private const int Indent = 16;
        private const int GlyphWidth = 16;

        private readonly VScrollBar vScroll;
        private readonly List<TreeNodeAdv> rows = new List<TreeNodeAdv>();
        private ConditionalWeakTable<Node, TreeNodeAdv> views = new ConditionalWeakTable<Node, TreeNodeAdv>();
        private TreeModel model;
        private TreeNodeAdv root;
        private TreeNodeAdv selected;
        private BorderStyle borderStyle;
        private int firstRow;
        private int updateCount;
        private bool dirty;
        private bool posted;
        private bool selectionPending;
        private bool scrollToSelection;

        /// <summary>
        /// Creates an empty view.
        /// </summary>
        public TreeViewAdv()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            this.BackColor = SystemColors.Window;
            this.Columns = new Collection<TreeColumn>();
            this.NodeControls = new Collection<NodeControl>();
            this.LineColor = SystemColors.ControlDark;
            this.DragDropMarkColor = Color.Black;
            this.RowHeight = 16;
            this.root = new TreeNodeAdv(this, null, true);
            this.vScroll = new VScrollBar();
            this.vScroll.Dock = DockStyle.Right;
            this.vScroll.Visible = false;
            this.vScroll.TabStop = false;
            this.vScroll.ValueChanged += delegate
            {
                this.firstRow = this.vScroll.Value;
                this.Invalidate();
            };
            this.Controls.Add(this.vScroll);
        }

        /// <summary>
        /// Raised when the selected node changes (after EndUpdate when it changes inside an update).
        /// </summary>
        public event EventHandler SelectionChanged;

        /// <summary>
        /// Raised before a collapsed node is expanded; handlers may fill its children.
        /// </summary>
        public event EventHandler<TreeViewAdvEventArgs> Expanding;

        /// <summary>
        /// The nodes shown. Setting it resets the expanded state and the selection.
        /// </summary>
        public TreeModel Model
        {
            get { return this.model; }
            set
            {
                if (this.model == value)
                    return;
                if (this.model != null)
                    this.model.Changed -= this.OnModelChanged;
                this.model = value;
                if (this.model != null)
                    this.model.Changed += this.OnModelChanged;
                this.views = new ConditionalWeakTable<Node, TreeNodeAdv>();
                this.root = new TreeNodeAdv(this, value == null ? null : value.Root, true);
                this.selected = null;
                this.firstRow = 0;
                this.Changed();
            }
        }

        /// <summary>
        /// The invisible, always expanded node above the top-level nodes.
        /// </summary>
        public TreeNodeAdv Root
        {
            get { return this.root; }
        }

        /// <summary>
        /// The selected node; setting it expands its ancestors and scrolls it into view.
        /// </summary>
        public TreeNodeAdv SelectedNode
        {
            get { return this.selected; }
            set
            {
                if (this.selected == null && value == null)
                    return;
                this.selected = value;
                if (value != null)
                    for (TreeNodeAdv p = value.Parent; p != null; p = p.Parent)
                        if (!p.IsExpanded)
                            this.SetExpanded(p, true);
                this.scrollToSelection = true;
                this.Changed();
                this.OnSelectionChanged();
            }
        }

        /// <summary>
        /// The selected nodes (none or one).
        /// </summary>
        public ReadOnlyCollection<TreeNodeAdv> SelectedNodes
        {
            get { return (this.selected == null ? new List<TreeNodeAdv>() : new List<TreeNodeAdv> { this.selected }).AsReadOnly(); }
        }

        /// <summary>
        /// The columns, shown with headers when <see cref="UseColumns"/> is on.
        /// </summary>
        public Collection<TreeColumn> Columns { get; private set; }

        /// <summary>
        /// The parts drawn in every row, left to right (per column when <see cref="UseColumns"/> is on).
        /// </summary>
        public Collection<NodeControl> NodeControls { get; private set; }

        /// <summary>
        /// Whether children are read in the background (stored only: expanding is always done at once).
        /// </summary>
        public bool AsyncExpanding { get; set; }

        /// <summary>
        /// The border drawn around the view.
        /// </summary>
        public BorderStyle BorderStyle
        {
            get { return this.borderStyle; }
            set
            {
                this.borderStyle = value;
                this.Padding = new Padding(value == BorderStyle.None ? 0 : value == BorderStyle.FixedSingle ? 1 : 2);
                this.Invalidate();
            }
        }

        /// <summary>
        /// The tool tip source (stored only).
        /// </summary>
        public object DefaultToolTipProvider { get; set; }

        /// <summary>
        /// The colour of the drag-and-drop mark (stored only).
        /// </summary>
        public Color DragDropMarkColor { get; set; }

        /// <summary>
        /// Whether the selection is highlighted across the whole row instead of behind the text.
        /// </summary>
        public bool FullRowSelect { get; set; }

        /// <summary>
        /// Which grid lines are drawn.
        /// </summary>
        public GridLineStyle GridLineStyle { get; set; }

        /// <summary>
        /// The colour of the expand glyphs.
        /// </summary>
        public Color LineColor { get; set; }

        /// <summary>
        /// The height of a row in pixels.
        /// </summary>
        public int RowHeight { get; set; }

        /// <summary>
        /// Whether node tool tips are shown (stored only).
        /// </summary>
        public bool ShowNodeToolTips { get; set; }

        /// <summary>
        /// Whether the rows are split into <see cref="Columns"/> under a header.
        /// </summary>
        public bool UseColumns { get; set; }

        /// <summary>
        /// The node whose Expanding handlers are running, marked by <see cref="ExpandingIcon"/>.
        /// </summary>
        internal TreeNodeAdv ExpandingNode { get; private set; }

        /// <summary>
        /// The background of a selected row or text.
        /// </summary>
        internal Color SelectionColor
        {
            get { return this.Focused ? SystemColors.Highlight : SystemColors.Control; }
        }

        private int HeaderHeight
        {
            get { return this.UseColumns ? this.Font.Height + 6 : 0; }
        }

        private Rectangle ContentArea
        {
            get
            {
                Rectangle r = this.ClientRectangle;
                r = new Rectangle(r.X + this.Padding.Left, r.Y + this.Padding.Top, r.Width - this.Padding.Horizontal, r.Height - this.Padding.Vertical);
                if (this.vScroll.Visible)
                    r.Width -= this.vScroll.Width;
                return r;
            }
        }

        private int VisibleRowCount
        {
            get { return Math.Max(1, (this.ContentArea.Height - this.HeaderHeight) / this.RowHeight); }
        }

        /// <summary>
        /// Stops redrawing and selection events until the matching <see cref="EndUpdate"/>.
        /// </summary>
        public void BeginUpdate()
        {
            this.updateCount++;
        }

        /// <summary>
        /// Ends an update: the view is refreshed and a pending SelectionChanged is raised.
        /// </summary>
        public void EndUpdate()
        {
            if (this.updateCount > 0)
                this.updateCount--;
            if (this.updateCount > 0)
                return;
            this.FullUpdate();
            if (this.selectionPending)
            {
                this.selectionPending = false;
                this.OnSelectionChanged();
            }
        }

        /// <summary>
        /// Expands every node.
        /// </summary>
        public void ExpandAll()
        {
            this.root.ExpandAll();
        }

        /// <summary>
        /// Collapses every node.
        /// </summary>
        public void CollapseAll()
        {
            foreach (TreeNodeAdv n in this.root.Children)
                this.SetExpandedRecursive(n, false);
        }

        /// <summary>
        /// The view node at the given path, or null if the path does not lead through the model.
        /// </summary>
        public TreeNodeAdv FindNode(TreePath path)
        {
            TreeNodeAdv n = this.root;
            foreach (object o in path.FullPath)
            {
                Node m = o as Node;
                if (m == null || n.ModelNode == null || !n.ModelNode.Nodes.Contains(m))
                    return null;
                n = this.GetNodeAdv(m);
            }
            return n;
        }

        /// <summary>
        /// The view node showing the given model node, or null if the model does not hold it.
        /// </summary>
        public TreeNodeAdv FindNodeByTag(object tag)
        {
            Node m = FindModelNode(this.root.ModelNode, tag);
            return m == null ? null : this.GetNodeAdv(m);
        }

        private static Node FindModelNode(Node parent, object tag)
        {
            if (parent == null)
                return null;
            foreach (Node n in parent.Nodes)
            {
                if (ReferenceEquals(n, tag))
                    return n;
                Node found = FindModelNode(n, tag);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// The view node of a model node of this view's model (one per model node).
        /// </summary>
        internal TreeNodeAdv GetNodeAdv(Node node)
        {
            if (this.model != null && node == this.model.Root)
                return this.root;
            return this.views.GetValue(node, n => new TreeNodeAdv(this, n, false));
        }

        /// <summary>
        /// The path from the top level down to the node.
        /// </summary>
        internal TreePath GetPath(TreeNodeAdv node)
        {
            List<object> list = new List<object>();
            for (TreeNodeAdv n = node; n != null && n != this.root; n = n.Parent)
                list.Insert(0, n.Tag);
            return new TreePath(list.ToArray());
        }

        /// <summary>
        /// Expands (raising <see cref="Expanding"/> first) or collapses a node.
        /// </summary>
        internal void SetExpanded(TreeNodeAdv node, bool value)
        {
            if (node.IsExpanded == value || node == this.root)
                return;
            if (value)
            {
                this.ExpandingNode = node;
                this.Invalidate();
                try
                {
                    EventHandler<TreeViewAdvEventArgs> handler = this.Expanding;
                    if (handler != null)
                        handler(this, new TreeViewAdvEventArgs(node));
                }
                finally
                {
                    this.ExpandingNode = null;
                }
            }
            node.IsExpanded = value;
            this.Changed();
        }

        internal void SetExpandedRecursive(TreeNodeAdv node, bool value)
        {
            this.SetExpanded(node, value);
            foreach (TreeNodeAdv child in node.Children)
                this.SetExpandedRecursive(child, value);
        }

        private void OnModelChanged(object sender, EventArgs e)
        {
            this.Changed();
        }

        /// <summary>
        /// Marks the rows out of date; outside an update a refresh is posted to the UI thread (any thread may call).
        /// </summary>
        private void Changed()
        {
            this.dirty = true;
            if (this.updateCount == 0 && this.IsHandleCreated && !this.posted)
            {
                this.posted = true;
                this.BeginInvoke(new MethodInvoker(this.FullUpdate));
            }
        }

        private void FullUpdate()
        {
            this.posted = false;
            if (this.updateCount > 0)
                return;
            this.EnsureRows();
            if (this.scrollToSelection && this.selected != null)
            {
                int index = this.rows.IndexOf(this.selected);
                if (index >= 0 && index < this.firstRow)
                    this.firstRow = index;
                else if (index >= this.firstRow + this.VisibleRowCount)
                    this.firstRow = index - this.VisibleRowCount + 1;
                this.UpdateScrollBar();
            }
            this.scrollToSelection = false;
            this.Invalidate();
        }

        /// <summary>
        /// Rebuilds the list of shown rows if the model or the expanded state changed, and drops a
        /// selection whose node has left the model.
        /// </summary>
        private void EnsureRows()
        {
            if (!this.dirty || this.updateCount > 0)
                return;
            this.dirty = false;
            this.rows.Clear();
            this.AddRows(this.root);
            this.UpdateScrollBar();
            if (this.selected != null && !this.IsInModel(this.selected))
            {
                this.selected = null;
                this.OnSelectionChanged();
            }
        }

        private void AddRows(TreeNodeAdv parent)
        {
            if (parent.ModelNode == null)
                return;
            foreach (Node n in parent.ModelNode.Nodes)
            {
                TreeNodeAdv node = this.GetNodeAdv(n);
                this.rows.Add(node);
                if (node.IsExpanded)
                    this.AddRows(node);
            }
        }

        private bool IsInModel(TreeNodeAdv node)
        {
            Node m = node.ModelNode;
            while (m != null && m.Parent != null)
                m = m.Parent;
            return this.model != null && m == this.model.Root;
        }

        private void UpdateScrollBar()
        {
            int visible = this.VisibleRowCount;
            bool need = this.rows.Count > visible;
            if (this.vScroll.Visible != need)
            {
                this.vScroll.Visible = need;
                visible = this.VisibleRowCount;
            }
            this.firstRow = Math.Max(0, Math.Min(this.firstRow, this.rows.Count - visible));
            if (need)
            {
                this.vScroll.LargeChange = visible;
                this.vScroll.Maximum = this.rows.Count - 1;
                this.vScroll.Value = this.firstRow;
            }
        }

        private void OnSelectionChanged()
        {
            if (this.updateCount > 0)
            {
                this.selectionPending = true;
                return;
            }
            EventHandler handler = this.SelectionChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /// <inheritdoc/>
        protected override void OnPaint(PaintEventArgs e)
        {
            this.EnsureRows();
            Graphics g = e.Graphics;
            g.Clear(this.BackColor);
            Rectangle area = this.ContentArea;
            int y = area.Top;
            if (this.UseColumns)
            {
                this.DrawHeaders(g, area);
                y += this.HeaderHeight;
            }
            g.SetClip(new Rectangle(area.Left, y, area.Width, Math.Max(0, area.Bottom - y)));
            using (Pen grid = new Pen(SystemColors.ControlLight))
            {
                for (int i = this.firstRow; i < this.rows.Count && y < area.Bottom; i++, y += this.RowHeight)
                {
                    Rectangle row = new Rectangle(area.Left, y, area.Width, this.RowHeight);
                    this.DrawRow(g, this.rows[i], row);
                    if (this.GridLineStyle != GridLineStyle.None)
                        g.DrawLine(grid, row.Left, row.Bottom - 1, row.Right, row.Bottom - 1);
                }
                if (this.UseColumns && this.GridLineStyle != GridLineStyle.None)
                {
                    int x = area.Left;
                    foreach (TreeColumn col in this.Columns)
                    {
                        x += col.Width;
                        g.DrawLine(grid, x - 1, area.Top + this.HeaderHeight, x - 1, area.Bottom);
                    }
                }
            }
            g.ResetClip();
            if (this.borderStyle == BorderStyle.FixedSingle)
                ControlPaint.DrawBorder(g, this.ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            else if (this.borderStyle == BorderStyle.Fixed3D)
                ControlPaint.DrawBorder3D(g, this.ClientRectangle, Border3DStyle.Sunken);
            base.OnPaint(e);
        }

        private void DrawHeaders(Graphics g, Rectangle area)
        {
            Rectangle bar = new Rectangle(area.Left, area.Top, area.Width, this.HeaderHeight);
            g.FillRectangle(SystemBrushes.Control, bar);
            int x = area.Left;
            foreach (TreeColumn col in this.Columns)
            {
                Rectangle cell = new Rectangle(x, bar.Top, col.Width, bar.Height);
                DrawString(g, col.Header, this.Font, SystemColors.ControlText, Rectangle.Inflate(cell, -3, 0), col.TextAlign, StringTrimming.EllipsisCharacter);
                g.DrawLine(SystemPens.ControlDark, cell.Right - 1, cell.Top + 2, cell.Right - 1, cell.Bottom - 3);
                x += col.Width;
            }
            g.DrawLine(SystemPens.ControlDark, bar.Left, bar.Bottom - 1, bar.Right, bar.Bottom - 1);
        }

        /// <summary>
        /// Draws one line of text, vertically centred and aligned in the bounds, cut with the given trimming.
        /// </summary>
        internal static void DrawString(Graphics g, string text, Font font, Color color, Rectangle bounds, HorizontalAlignment align, StringTrimming trimming)
        {
            using (StringFormat format = new StringFormat())
            using (Brush brush = new SolidBrush(color))
            {
                format.Alignment = align == HorizontalAlignment.Right ? StringAlignment.Far : align == HorizontalAlignment.Center ? StringAlignment.Center : StringAlignment.Near;
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = trimming;
                if (trimming == StringTrimming.None)
                    format.FormatFlags = StringFormatFlags.NoWrap;
                g.DrawString(text, font, brush, bounds, format);
            }
        }

        private void DrawRow(Graphics g, TreeNodeAdv node, Rectangle row)
        {
            if (node.IsSelected && this.FullRowSelect)
                using (Brush b = new SolidBrush(this.SelectionColor))
                    g.FillRectangle(b, row);
            Rectangle glyph;
            List<KeyValuePair<NodeControl, Rectangle>> cells = this.LayoutRow(g, node, row, out glyph);
            if (node.HasChildren)
            {
                Rectangle box = new Rectangle(glyph.X + (glyph.Width - 9) / 2, glyph.Y + (glyph.Height - 9) / 2, 8, 8);
                using (Pen pen = new Pen(this.LineColor))
                    g.DrawRectangle(pen, box);
                using (Pen pen = new Pen(this.ForeColor))
                {
                    g.DrawLine(pen, box.X + 2, box.Y + 4, box.Right - 2, box.Y + 4);
                    if (!node.IsExpanded)
                        g.DrawLine(pen, box.X + 4, box.Y + 2, box.X + 4, box.Bottom - 2);
                }
            }
            foreach (KeyValuePair<NodeControl, Rectangle> cell in cells)
                cell.Key.Draw(this, node, g, cell.Value);
        }

        /// <summary>
        /// Places the glyph and the node controls of a row: indent by level, then each control after its
        /// left margin; the last control of a column (or of the row) takes the rest of the width.
        /// </summary>
        private List<KeyValuePair<NodeControl, Rectangle>> LayoutRow(Graphics g, TreeNodeAdv node, Rectangle row, out Rectangle glyph)
        {
            List<KeyValuePair<NodeControl, Rectangle>> cells = new List<KeyValuePair<NodeControl, Rectangle>>();
            int x = row.Left + (node.Level - 1) * Indent;
            glyph = new Rectangle(x, row.Top, GlyphWidth, row.Height);
            x += GlyphWidth;
            if (!this.UseColumns)
            {
                this.AddCells(g, node, new List<NodeControl>(this.NodeControls), x, row, row.Right, cells);
                return cells;
            }
            int left = row.Left;
            for (int i = 0; i < this.Columns.Count; i++)
            {
                TreeColumn col = this.Columns[i];
                List<NodeControl> controls = new List<NodeControl>();
                foreach (NodeControl c in this.NodeControls)
                    if (c.ParentColumn == col)
                        controls.Add(c);
                this.AddCells(g, node, controls, i == 0 ? x : left, row, left + col.Width, cells);
                left += col.Width;
            }
            return cells;
        }

        private void AddCells(Graphics g, TreeNodeAdv node, List<NodeControl> controls, int x, Rectangle row, int right, List<KeyValuePair<NodeControl, Rectangle>> cells)
        {
            for (int i = 0; i < controls.Count; i++)
            {
                x += controls[i].LeftMargin;
                int width = Math.Min(right - x, i == controls.Count - 1 ? right - x : controls[i].Measure(this, node, g));
                if (width <= 0)
                    continue;
                cells.Add(new KeyValuePair<NodeControl, Rectangle>(controls[i], new Rectangle(x, row.Top, width, row.Height)));
                x += width;
            }
        }

        /// <summary>
        /// Finds the row under a point and what part of it was hit: the glyph or a node control.
        /// </summary>
        private TreeNodeAdv HitTest(Point p, out bool onGlyph, out NodeControl control)
        {
            onGlyph = false;
            control = null;
            this.EnsureRows();
            Rectangle area = this.ContentArea;
            int top = area.Top + this.HeaderHeight;
            int index = p.Y < top ? -1 : this.firstRow + (p.Y - top) / this.RowHeight;
            if (index < 0 || index >= this.rows.Count || !area.Contains(p))
                return null;
            TreeNodeAdv node = this.rows[index];
            Rectangle row = new Rectangle(area.Left, top + (index - this.firstRow) * this.RowHeight, area.Width, this.RowHeight);
            Rectangle glyph;
            using (Graphics g = this.CreateGraphics())
                foreach (KeyValuePair<NodeControl, Rectangle> cell in this.LayoutRow(g, node, row, out glyph))
                    if (cell.Value.Contains(p))
                        control = cell.Key;
            onGlyph = node.HasChildren && glyph.Contains(p);
            return node;
        }

        /// <inheritdoc/>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            this.Focus();
            bool onGlyph;
            NodeControl control;
            TreeNodeAdv node = this.HitTest(e.Location, out onGlyph, out control);
            if (node != null && e.Button == MouseButtons.Left)
            {
                if (onGlyph)
                    this.SetExpanded(node, !node.IsExpanded);
                else if (control == null || !control.MouseDown(this, node))
                    this.SelectedNode = node;
            }
            else if (node != null && e.Button == MouseButtons.Right && !node.IsSelected)
            {
                this.SelectedNode = node;
            }
            base.OnMouseDown(e);
        }

        /// <inheritdoc/>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            bool onGlyph;
            NodeControl control;
            TreeNodeAdv node = this.HitTest(e.Location, out onGlyph, out control);
            if (node != null && e.Button == MouseButtons.Left && node.HasChildren && !onGlyph && !(control is NodeCheckBox))
                this.SetExpanded(node, !node.IsExpanded);
            base.OnMouseDoubleClick(e);
        }

        /// <inheritdoc/>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            this.firstRow -= e.Delta / 120 * 3;
            this.UpdateScrollBar();
            this.Invalidate();
            base.OnMouseWheel(e);
        }

        /// <inheritdoc/>
        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageUp:
                case Keys.PageDown:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// Arrow keys, Home/End and PageUp/PageDown move the selection; Left/Right also collapse and expand.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            this.EnsureRows();
            if (this.rows.Count == 0)
                return;
            int index = this.selected == null ? -1 : this.rows.IndexOf(this.selected);
            switch (e.KeyCode)
            {
                case Keys.Up:
                    index = Math.Max(0, index - 1);
                    break;
                case Keys.Down:
                    index = Math.Min(this.rows.Count - 1, index + 1);
                    break;
                case Keys.PageUp:
                    index = Math.Max(0, index - this.VisibleRowCount);
                    break;
                case Keys.PageDown:
                    index = Math.Min(this.rows.Count - 1, index + this.VisibleRowCount);
                    break;
                case Keys.Home:
                    index = 0;
                    break;
                case Keys.End:
                    index = this.rows.Count - 1;
                    break;
                case Keys.Left:
                    if (this.selected != null && this.selected.IsExpanded && this.selected.HasChildren)
                    {
                        this.SetExpanded(this.selected, false);
                        return;
                    }
                    index = this.selected == null || this.selected.Parent == null ? -1 : this.rows.IndexOf(this.selected.Parent);
                    break;
                case Keys.Right:
                    if (this.selected == null || !this.selected.HasChildren)
                        return;
                    if (!this.selected.IsExpanded)
                    {
                        this.SetExpanded(this.selected, true);
                        return;
                    }
                    index++;
                    break;
                default:
                    return;
            }
            if (index >= 0 && index < this.rows.Count && this.rows[index] != this.selected)
                this.SelectedNode = this.rows[index];
            e.Handled = true;
        }

        /// <inheritdoc/>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.EnsureRows();
            this.UpdateScrollBar();
        }

        /// <inheritdoc/>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            this.Invalidate();
        }

        /// <inheritdoc/>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            this.Invalidate();
        }
    }
}
