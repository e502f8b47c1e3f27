// Stand-in for the third-party tree-with-columns control (TreeViewAdv): a small working replacement.
namespace _explorer.Tree
{
    /// <summary>
    /// The chain of model nodes from a top-level node down to one node.
    /// </summary>
    public class TreePath
    {
        internal TreePath(object[] fullPath)
        {
            this.FullPath = fullPath;
        }

        /// <summary>
        /// The nodes from the top level down.
        /// </summary>
        internal object[] FullPath { get; private set; }

        /// <summary>
        /// The node the path leads to, or null for an empty path.
        /// </summary>
        public object LastNode
        {
            get { return this.FullPath.Length > 0 ? this.FullPath[this.FullPath.Length - 1] : null; }
        }
    }
}
