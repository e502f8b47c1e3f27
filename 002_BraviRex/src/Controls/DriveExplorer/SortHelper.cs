using System;
using System.Collections.Generic;

namespace BraviRex.Controls.DriveExplorer
{
    /// <summary>
    /// Orders the entries of a folder for the file list, the folder tree and the find results.
    /// </summary>
    public static class SortHelper
    {
        /// <summary>
        /// Returns a new list in the given order; the list passed in is left as it is. Folders come
        /// before files in either direction, and entries that compare equal are ordered by name.
        /// </summary>
        /// <param name="list">Entries to order</param>
        /// <param name="variant">Column and direction</param>
        public static List<RenveTec.FileInformation> Sort(List<RenveTec.FileInformation> list, ucDriveExplorer.SortVariant variant)
        {
            List<RenveTec.FileInformation> sorted = new List<RenveTec.FileInformation>(list);
            // The Up variants have odd values and the Down variants even ones (NameUp = 1,
            // NameDown = 2, ...).
            int sign = ((int)variant % 2 == 1) ? 1 : -1;
            sorted.Sort(delegate (RenveTec.FileInformation a, RenveTec.FileInformation b)
            {
                if (a.IsFile != b.IsFile)
                {
                    return a.IsFile ? 1 : -1;
                }
                int res = Compare(a, b, variant);
                if (res == 0)
                {
                    res = string.Compare(a.Name, b.Name, StringComparison.CurrentCultureIgnoreCase);
                }
                return sign * res;
            });
            return sorted;
        }

        /// <summary>
        /// Compares by the column of the variant, ascending.
        /// </summary>
        private static int Compare(RenveTec.FileInformation a, RenveTec.FileInformation b, ucDriveExplorer.SortVariant variant)
        {
            switch (variant)
            {
                case ucDriveExplorer.SortVariant.SizeUp:
                case ucDriveExplorer.SortVariant.SizeDown:
                    return a.Size.CompareTo(b.Size);
                case ucDriveExplorer.SortVariant.CreatedUp:
                case ucDriveExplorer.SortVariant.CreatedDown:
                    return a.DateCreated.CompareTo(b.DateCreated);
                case ucDriveExplorer.SortVariant.OpenedUp:
                case ucDriveExplorer.SortVariant.OpenedDown:
                    return a.LastAccess.CompareTo(b.LastAccess);
                case ucDriveExplorer.SortVariant.WritedUp:
                case ucDriveExplorer.SortVariant.WritedDown:
                    return a.DateWrite.CompareTo(b.DateWrite);
                default:
                    return string.Compare(a.Name, b.Name, StringComparison.CurrentCultureIgnoreCase);
            }
        }
    }
}
