// Stand-in for the third-party tree-with-columns control (TreeViewAdv): a small working replacement.
using System;

namespace _explorer.Tree
{
    /// <summary>
    /// Event data naming a node by its path in the model.
    /// </summary>
    public class TreePathEventArgs : EventArgs
    {
        internal TreePathEventArgs(TreePath path)
        {
            this.Path = path;
        }

        /// <summary>
        /// The path of the node concerned.
        /// </summary>
        public TreePath Path { get; private set; }
    }
}
