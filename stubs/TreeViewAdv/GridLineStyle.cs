// Stand-in for the third-party tree-with-columns control (TreeViewAdv): a small working replacement.
namespace _explorer.Tree
{
    /// <summary>
    /// Which grid lines the view draws between rows and columns.
    /// </summary>
    public enum GridLineStyle
    {
        /// <summary>No grid lines.</summary>
        None = 0,
        /// <summary>Lines under every row and between columns.</summary>
        HorizontalAndVertical = 3
    }
}
