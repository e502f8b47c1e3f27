// Stand-in for the third-party tree-with-columns control (TreeViewAdv): a small working replacement.
using System.Drawing;

namespace _explorer.Tree.NodeControls
{
    /// <summary>
    /// An icon bound to an Image property of the node.
    /// </summary>
    public class NodeIcon : BindableControl
    {
        /// <summary>
        /// How the image is fitted to the row; only clipping is offered.
        /// </summary>
        public ImageScaleMode ScaleMode { get; set; }

        internal override int Measure(TreeViewAdv tree, TreeNodeAdv node, Graphics g)
        {
            Image image = this.GetValue(node) as Image;
            return image == null ? 0 : image.Width;
        }

        internal override void Draw(TreeViewAdv tree, TreeNodeAdv node, Graphics g, Rectangle bounds)
        {
            Image image = this.GetValue(node) as Image;
            if (image == null)
                return;
            Region old = g.Clip;
            g.SetClip(bounds, System.Drawing.Drawing2D.CombineMode.Intersect);
            g.DrawImage(image, bounds.X, bounds.Y + (bounds.Height - image.Height) / 2, image.Width, image.Height);
            g.Clip = old;
        }
    }
}
