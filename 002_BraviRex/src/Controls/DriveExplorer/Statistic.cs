using System;
using System.Collections.Generic;

namespace BraviRex.Controls.DriveExplorer
{
    /// <summary>
    /// File counts and sizes per extension, for existing and deleted files; ucStatistic draws them.
    /// </summary>
    public class Statistic
    {
        /// <summary>
        /// Counts and sizes of one extension
        /// </summary>
        public class statisticExt
        {
            /// <summary>
            /// Lowercased extension with its dot, as ExtHelper.File_Descriptions is keyed
            /// </summary>
            public string ext;
            public long countExists;
            public long sizeExists;
            public long countDeleted;
            public long sizeDeleted;
        }

        /// <summary>
        /// The largest value of each column over all extensions; the bars are scaled by them.
        /// </summary>
        public long maxExistsCount;
        public long maxExistsSize;
        public long maxDeletedCount;
        public long maxDeletedSize;

        /// <summary>
        /// Extensions collected by AddExtension
        /// </summary>
        public Dictionary<string, statisticExt> statisticDiction = new Dictionary<string, statisticExt>();

        /// <summary>
        /// The rows of the statistics list, filled by ConverDict2List
        /// </summary>
        public List<statisticExt> StatisticList = new List<statisticExt>();

        /// <summary>
        /// Counts the file under its extension, as existing or deleted, and raises the maxima.
        /// </summary>
        /// <param name="fi">File</param>
        public void AddExtension(RenveTec.FileInformation fi)
        {
            string ext = fi.Extension.ToLower();
            statisticExt se;
            if (!statisticDiction.TryGetValue(ext, out se))
            {
                se = new statisticExt();
                se.ext = ext;
                statisticDiction.Add(ext, se);
            }
            if (fi.IsDeleted)
            {
                se.countDeleted++;
                se.sizeDeleted += fi.Size;
                maxDeletedCount = Math.Max(maxDeletedCount, se.countDeleted);
                maxDeletedSize = Math.Max(maxDeletedSize, se.sizeDeleted);
            }
            else
            {
                se.countExists++;
                se.sizeExists += fi.Size;
                maxExistsCount = Math.Max(maxExistsCount, se.countExists);
                maxExistsSize = Math.Max(maxExistsSize, se.sizeExists);
            }
        }

        /// <summary>
        /// Replaces StatisticList with the collected extensions, ordered by extension.
        /// </summary>
        public void ConverDict2List()
        {
            List<statisticExt> list = new List<statisticExt>(statisticDiction.Values);
            list.Sort(delegate (statisticExt a, statisticExt b) { return string.CompareOrdinal(a.ext, b.ext); });
            StatisticList = list;
        }
    }
}
