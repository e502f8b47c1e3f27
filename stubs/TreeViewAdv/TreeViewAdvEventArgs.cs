// Stand-in for the third-party tree-with-columns control (TreeViewAdv): a small working replacement.
using System;

namespace _explorer.Tree
{
    /// <summary>
    /// Event data naming a node of the view.
    /// </summary>
    public class TreeViewAdvEventArgs : EventArgs
    {
        internal TreeViewAdvEventArgs(TreeNodeAdv node)
        {
            this.Node = node;
        }

        /// <summary>
        /// The view node concerned.
        /// </summary>
        public TreeNodeAdv Node { get; private set; }
    }
}
