// Stand-in for the third-party tree-with-columns control (TreeViewAdv): a small working replacement.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace _explorer.Tree
{
    /// <summary>
    /// A node as one <see cref="TreeViewAdv"/> shows it: the model node plus its expanded and selected state.
    /// </summary>
    public class TreeNodeAdv
    {
        private readonly TreeViewAdv tree;
        private readonly bool isRoot;

        internal TreeNodeAdv(TreeViewAdv tree, Node node, bool isRoot)
        {
            this.tree = tree;
            this.ModelNode = node;
            this.isRoot = isRoot;
            this.IsExpanded = isRoot;
        }

        /// <summary>
        /// The model node shown (the model's hidden root for <see cref="TreeViewAdv.Root"/>; null without a model).
        /// </summary>
        internal Node ModelNode { get; private set; }

        /// <summary>
        /// The model node shown; null for the root.
        /// </summary>
        public object Tag
        {
            get { return this.isRoot ? null : this.ModelNode; }
        }

        /// <summary>
        /// The parent view node; null for the root.
        /// </summary>
        public TreeNodeAdv Parent
        {
            get { return this.isRoot || this.ModelNode.Parent == null ? null : this.tree.GetNodeAdv(this.ModelNode.Parent); }
        }

        /// <summary>
        /// The child view nodes, one for each child of the model node.
        /// </summary>
        public ReadOnlyCollection<TreeNodeAdv> Children
        {
            get
            {
                List<TreeNodeAdv> list = new List<TreeNodeAdv>();
                if (this.ModelNode != null)
                    foreach (Node n in this.ModelNode.Nodes)
                        list.Add(this.tree.GetNodeAdv(n));
                return list.AsReadOnly();
            }
        }

        /// <summary>
        /// The depth: 0 for the root, 1 for the top-level nodes.
        /// </summary>
        public int Level
        {
            get
            {
                TreeNodeAdv parent = this.Parent;
                return parent == null ? 0 : parent.Level + 1;
            }
        }

        /// <summary>
        /// Whether the node is selected.
        /// </summary>
        public bool IsSelected
        {
            get { return this.tree.SelectedNode == this; }
        }

        /// <summary>
        /// Whether the children are shown.
        /// </summary>
        public bool IsExpanded { get; internal set; }

        /// <summary>
        /// Whether the node has children, i.e. an expand glyph.
        /// </summary>
        internal bool HasChildren
        {
            get { return this.ModelNode != null && this.ModelNode.Nodes.Count > 0; }
        }

        /// <summary>
        /// Shows the children, raising <see cref="TreeViewAdv.Expanding"/> first if the node was collapsed.
        /// </summary>
        public void Expand()
        {
            if (!this.IsExpanded)
                this.tree.SetExpanded(this, true);
        }

        /// <summary>
        /// Expands this node and all of its descendants.
        /// </summary>
        public void ExpandAll()
        {
            this.tree.SetExpandedRecursive(this, true);
        }
    }
}
