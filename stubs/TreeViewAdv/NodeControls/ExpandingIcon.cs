// Stand-in for the third-party tree-with-columns control (TreeViewAdv): a small working replacement.
using System.Drawing;
using System.Windows.Forms;

namespace _explorer.Tree.NodeControls
{
    /// <summary>
    /// A busy mark shown after a node while its Expanding handlers run; takes no room otherwise.
    /// </summary>
    public class ExpandingIcon : NodeControl
    {
        internal override int Measure(TreeViewAdv tree, TreeNodeAdv node, Graphics g)
        {
            return tree.ExpandingNode == node ? 16 : 0;
        }

        internal override void Draw(TreeViewAdv tree, TreeNodeAdv node, Graphics g, Rectangle bounds)
        {
            if (tree.ExpandingNode == node)
                TextRenderer.DrawText(g, "...", tree.Font, bounds, SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }
    }
}
