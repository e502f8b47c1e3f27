// Stand-in for the third-party tree-with-columns control (TreeViewAdv): a small working replacement.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace _explorer.Tree.NodeControls
{
    /// <summary>
    /// A check box bound to a CheckState property of the node; a click on it cycles the state.
    /// </summary>
    public class NodeCheckBox : BindableControl
    {
        private const int BoxSize = 13;

        /// <summary>
        /// Whether a click changes the state.
        /// </summary>
        public bool EditEnabled { get; set; }

        /// <summary>
        /// Whether a click on a checked box leads to Indeterminate instead of Unchecked.
        /// </summary>
        public bool ThreeState { get; set; }

        /// <summary>
        /// Raised after a click has changed a node's state.
        /// </summary>
        public event EventHandler<TreePathEventArgs> CheckStateChanged;

        internal override int Measure(TreeViewAdv tree, TreeNodeAdv node, Graphics g)
        {
            return BoxSize + 1;
        }

        internal override void Draw(TreeViewAdv tree, TreeNodeAdv node, Graphics g, Rectangle bounds)
        {
            object value = this.GetValue(node);
            CheckState state = value is CheckState ? (CheckState)value : CheckState.Unchecked;
            Rectangle box = new Rectangle(bounds.X, bounds.Y + (bounds.Height - BoxSize) / 2, BoxSize, BoxSize);
            ControlPaint.DrawCheckBox(g, box, (state == CheckState.Checked ? ButtonState.Checked : ButtonState.Normal) | ButtonState.Flat);
            if (state == CheckState.Indeterminate)
                g.FillRectangle(SystemBrushes.ControlDark, Rectangle.Inflate(box, -3, -3));
        }

        internal override bool MouseDown(TreeViewAdv tree, TreeNodeAdv node)
        {
            if (!this.EditEnabled || !(this.GetValue(node) is CheckState))
                return false;
            CheckState state = (CheckState)this.GetValue(node);
            if (state == CheckState.Indeterminate)
                state = CheckState.Unchecked;
            else if (state == CheckState.Unchecked)
                state = CheckState.Checked;
            else
                state = this.ThreeState ? CheckState.Indeterminate : CheckState.Unchecked;
            this.SetValue(node, state);
            EventHandler<TreePathEventArgs> handler = this.CheckStateChanged;
            if (handler != null)
                handler(this, new TreePathEventArgs(tree.GetPath(node)));
            return true;
        }
    }
}
