// Stand-in for the third-party tree-with-columns control (TreeViewAdv): a small working replacement.
namespace _explorer.Tree
{
    /// <summary>
    /// How a node icon is fitted to its cell.
    /// </summary>
    public enum ImageScaleMode
    {
        /// <summary>Drawn at its own size, cut off at the cell's edges.</summary>
        Clip
    }
}
