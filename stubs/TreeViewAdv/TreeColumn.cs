// Stand-in for the third-party tree-with-columns control (TreeViewAdv): a small working replacement.
using System;
using System.Windows.Forms;

namespace _explorer.Tree
{
    /// <summary>
    /// A column of the view, shown with a header when <see cref="TreeViewAdv.UseColumns"/> is on.
    /// </summary>
    public class TreeColumn
    {
        private int width = 50;
        private int minColumnWidth;

        /// <summary>
        /// The header caption.
        /// </summary>
        public string Header { get; set; }

        /// <summary>
        /// Whether the column may be sorted (stored only).
        /// </summary>
        public bool Sortable { get; set; }

        /// <summary>
        /// The sort mark of the header (stored only).
        /// </summary>
        public SortOrder SortOrder { get; set; }

        /// <summary>
        /// The header's tool tip (stored only).
        /// </summary>
        public string TooltipText { get; set; }

        /// <summary>
        /// The width in pixels, never below <see cref="MinColumnWidth"/>.
        /// </summary>
        public int Width
        {
            get { return this.width; }
            set { this.width = Math.Max(value, this.minColumnWidth); }
        }

        /// <summary>
        /// The smallest width the column may have.
        /// </summary>
        public int MinColumnWidth
        {
            get { return this.minColumnWidth; }
            set
            {
                this.minColumnWidth = value;
                this.Width = this.width;
            }
        }

        /// <summary>
        /// The alignment of the header caption.
        /// </summary>
        public HorizontalAlignment TextAlign { get; set; }
    }
}
