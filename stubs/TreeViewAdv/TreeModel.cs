// Stand-in for the third-party tree-with-columns control (TreeViewAdv): a small working replacement.
using System;
using System.Collections.ObjectModel;

namespace _explorer.Tree
{
    /// <summary>
    /// The data shown by a <see cref="TreeViewAdv"/>: a list of top-level nodes under a hidden root.
    /// </summary>
    public class TreeModel
    {
        /// <summary>
        /// Creates an empty model.
        /// </summary>
        public TreeModel()
        {
            this.Root = new Node();
            this.Root.Model = this;
        }

        /// <summary>
        /// The top-level nodes.
        /// </summary>
        public Collection<Node> Nodes
        {
            get { return this.Root.Nodes; }
        }

        /// <summary>
        /// The hidden root node that parents the top-level nodes.
        /// </summary>
        internal Node Root { get; private set; }

        /// <summary>
        /// Raised when a node's shown values or any child list change (possibly on a worker thread).
        /// </summary>
        internal event EventHandler Changed;

        internal void OnChanged()
        {
            EventHandler handler = this.Changed;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
