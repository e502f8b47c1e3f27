// Stand-in for the third-party tree-with-columns control (TreeViewAdv): a small working replacement.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace _explorer.Tree.NodeControls
{
    /// <summary>
    /// Text bound to a property of the node (shown through ToString); no in-place editing.
    /// </summary>
    public class NodeTextBox : BindableControl
    {
        /// <summary>
        /// Whether typing searches the nodes (stored only).
        /// </summary>
        public bool IncrementalSearchEnabled { get; set; }

        /// <summary>
        /// How text too long for the cell is cut; anything but None ends it with an ellipsis.
        /// </summary>
        public StringTrimming Trimming { get; set; }

        /// <summary>
        /// The alignment of the text in its cell.
        /// </summary>
        public HorizontalAlignment TextAlign { get; set; }

        /// <summary>
        /// Raised before the text of a node is measured or drawn; the handler may change the font.
        /// </summary>
        public event EventHandler<DrawEventArgs> DrawText;

        internal override int Measure(TreeViewAdv tree, TreeNodeAdv node, Graphics g)
        {
            return (int)Math.Ceiling(g.MeasureString(this.GetText(node), this.GetFont(tree, node)).Width);
        }

        internal override void Draw(TreeViewAdv tree, TreeNodeAdv node, Graphics g, Rectangle bounds)
        {
            string text = this.GetText(node);
            Font font = this.GetFont(tree, node);
            Color color = node.IsSelected && tree.Focused ? SystemColors.HighlightText : tree.ForeColor;
            if (node.IsSelected && !tree.FullRowSelect)
            {
                int width = Math.Min(bounds.Width, (int)Math.Ceiling(g.MeasureString(text, font).Width));
                int x = this.TextAlign == HorizontalAlignment.Right ? bounds.Right - width : bounds.X;
                using (Brush b = new SolidBrush(tree.SelectionColor))
                    g.FillRectangle(b, x, bounds.Y, width, bounds.Height);
            }
            TreeViewAdv.DrawString(g, text, font, color, bounds, this.TextAlign, this.Trimming);
        }

        private string GetText(TreeNodeAdv node)
        {
            object value = this.GetValue(node);
            return value == null ? string.Empty : value.ToString();
        }

        private Font GetFont(TreeViewAdv tree, TreeNodeAdv node)
        {
            DrawEventArgs args = new DrawEventArgs(node, tree.Font);
            EventHandler<DrawEventArgs> handler = this.DrawText;
            if (handler != null)
                handler(this, args);
            return args.Font;
        }
    }
}
