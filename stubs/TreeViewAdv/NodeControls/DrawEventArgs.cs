// Stand-in for the third-party tree-with-columns control (TreeViewAdv): a small working replacement.
using System;
using System.Drawing;

namespace _explorer.Tree.NodeControls
{
    /// <summary>
    /// Lets a handler change how a node's text is drawn.
    /// </summary>
    public class DrawEventArgs : EventArgs
    {
        internal DrawEventArgs(TreeNodeAdv node, Font font)
        {
            this.Node = node;
            this.Font = font;
        }

        /// <summary>
        /// The node being drawn.
        /// </summary>
        public TreeNodeAdv Node { get; private set; }

        /// <summary>
        /// The font the text is drawn with; starts as the view's font.
        /// </summary>
        public Font Font { get; set; }
    }
}
