// Stand-in for the third-party tree-with-columns control (TreeViewAdv): a small working replacement.
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace _explorer.Tree
{
    /// <summary>
    /// A node of a <see cref="TreeModel"/>: caption, icon, check state, a user tag and child nodes.
    /// Changes to the shown values or to the children are reported to the model, so trees showing it refresh.
    /// </summary>
    public class Node
    {
        private string text;
        private Image image;
        private CheckState checkState;
        private readonly NodeCollection nodes;

        /// <summary>
        /// The model whose hidden root this node is; null for every other node.
        /// </summary>
        internal TreeModel Model;

        /// <summary>
        /// Creates a node with an empty caption.
        /// </summary>
        public Node()
            : this(string.Empty)
        {
        }

        /// <summary>
        /// Creates a node with the given caption.
        /// </summary>
        public Node(string text)
        {
            this.text = text;
            this.nodes = new NodeCollection(this);
        }

        /// <summary>
        /// The caption.
        /// </summary>
        public virtual string Text
        {
            get { return this.text; }
            set
            {
                if (this.text != value)
                {
                    this.text = value;
                    this.NotifyModel();
                }
            }
        }

        /// <summary>
        /// Any user object attached to the node.
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// The icon.
        /// </summary>
        public Image Image
        {
            get { return this.image; }
            set
            {
                if (this.image != value)
                {
                    this.image = value;
                    this.NotifyModel();
                }
            }
        }

        /// <summary>
        /// The state of the node's check box.
        /// </summary>
        public CheckState CheckState
        {
            get { return this.checkState; }
            set
            {
                if (this.checkState != value)
                {
                    this.checkState = value;
                    this.NotifyModel();
                }
            }
        }

        /// <summary>
        /// The parent node; the top-level nodes of a model have the model's hidden root as parent.
        /// </summary>
        public Node Parent { get; private set; }

        /// <summary>
        /// The child nodes.
        /// </summary>
        public Collection<Node> Nodes
        {
            get { return this.nodes; }
        }

        /// <summary>
        /// Tells the model holding this node (if any) that something it shows has changed.
        /// </summary>
        internal void NotifyModel()
        {
            Node top = this;
            while (top.Parent != null)
                top = top.Parent;
            if (top.Model != null)
                top.Model.OnChanged();
        }

        /// <summary>
        /// Child list that keeps <see cref="Parent"/> in step and reports every change to the model.
        /// </summary>
        private class NodeCollection : Collection<Node>
        {
            private readonly Node owner;

            public NodeCollection(Node owner)
            {
                this.owner = owner;
            }

            protected override void InsertItem(int index, Node item)
            {
                if (item.Parent != null)
                    item.Parent.Nodes.Remove(item);
                item.Parent = this.owner;
                base.InsertItem(index, item);
                this.owner.NotifyModel();
            }

            protected override void RemoveItem(int index)
            {
                this[index].Parent = null;
                base.RemoveItem(index);
                this.owner.NotifyModel();
            }

            protected override void SetItem(int index, Node item)
            {
                if (item.Parent != null)
                    item.Parent.Nodes.Remove(item);
                this[index].Parent = null;
                item.Parent = this.owner;
                base.SetItem(index, item);
                this.owner.NotifyModel();
            }

            protected override void ClearItems()
            {
                foreach (Node n in this)
                    n.Parent = null;
                base.ClearItems();
                this.owner.NotifyModel();
            }
        }
    }
}
