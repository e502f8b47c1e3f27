// Stand-in for the third-party tree-with-columns control (TreeViewAdv): a small working replacement.
using System.Drawing;

namespace _explorer.Tree.NodeControls
{
    /// <summary>
    /// One part of a row (check box, icon, text...), laid out left to right in its column.
    /// </summary>
    public abstract class NodeControl
    {
        /// <summary>
        /// The column the control is drawn in when the view uses columns.
        /// </summary>
        public TreeColumn ParentColumn { get; set; }

        /// <summary>
        /// Space in pixels left before the control.
        /// </summary>
        public int LeftMargin { get; set; }

        /// <summary>
        /// The width the control needs for the node.
        /// </summary>
        internal abstract int Measure(TreeViewAdv tree, TreeNodeAdv node, Graphics g);

        /// <summary>
        /// Draws the control for the node into its cell.
        /// </summary>
        internal abstract void Draw(TreeViewAdv tree, TreeNodeAdv node, Graphics g, Rectangle bounds);

        /// <summary>
        /// Handles a left mouse press on the cell; true when the press is used up (no selection follows).
        /// </summary>
        internal virtual bool MouseDown(TreeViewAdv tree, TreeNodeAdv node)
        {
            return false;
        }
    }
}
