// Stand-in for the third-party tree-with-columns control (TreeViewAdv): a small working replacement.
using System.Reflection;

namespace _explorer.Tree.NodeControls
{
    /// <summary>
    /// A node control that shows a property of the model node, found by name through reflection.
    /// </summary>
    public abstract class BindableControl : NodeControl
    {
        /// <summary>
        /// The name of the model node's property shown (e.g. "Text", "CheckState").
        /// </summary>
        public string DataPropertyName { get; set; }

        /// <summary>
        /// The property value for the node, or null when the node has no such property.
        /// </summary>
        internal object GetValue(TreeNodeAdv node)
        {
            PropertyInfo pi = this.GetProperty(node);
            return pi == null ? null : pi.GetValue(node.Tag, null);
        }

        /// <summary>
        /// Sets the property on the node, if it has it.
        /// </summary>
        internal void SetValue(TreeNodeAdv node, object value)
        {
            PropertyInfo pi = this.GetProperty(node);
            if (pi != null && pi.CanWrite)
                pi.SetValue(node.Tag, value, null);
        }

        private PropertyInfo GetProperty(TreeNodeAdv node)
        {
            if (node.Tag == null || string.IsNullOrEmpty(this.DataPropertyName))
                return null;
            return node.Tag.GetType().GetProperty(this.DataPropertyName);
        }
    }
}
