/*
 * Describes one listed file or directory: names, timestamps, flags, size and the cluster runs that
 * hold its content. GetClusterChain expands those runs into a flat cluster list for the recovery
 * code.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RenveTec.FAT;
using System.ComponentModel;
namespace RenveTec
{
    /// <summary>
    /// The [DefaultValue] attributes let XmlSerializer skip those properties when they equal false.
    /// </summary>
    [Serializable]
    public class FileInformation
    {
        public FileInformation()
        {
            DataRuns = new List<DataRun>();
            Name = String.Empty;
            ReservedFilesInFolder = new List<UInt64>();
        }

        /// <summary>
        /// Links the entry to the FileReference of its containing directory.
        /// </summary>
        public UInt64 ParentDirectoryID { get; set; }

        public UInt64 ParentType___ID { get; set; }

        public UInt64 ParentAccess_ID { get; set; }

        public UInt64 ParentCreate_ID { get; set; }

        public UInt64 ParentWrite__ID { get; set; }

        /// <summary>
        /// Unique key of the entry in the dictionaries built by the file system code.
        /// </summary>
        public UInt64 FileReference { get; set; }

        [DefaultValue(false)]
        public bool InFullScan { get; set; }

        public string Name { get; set; }

        public RenveTec.FAT.Attributes Attribute { get; set; }

        public bool IsDeleted { get; set; }

        [DefaultValue(false)]
        public bool IsIncludeDeleted { get; set; }

        public DateTime DateCreated { get; set; }

        public DateTime LastAccess { get; set; }

        public DateTime DateWrite { get; set; }

        public bool IsFile { get; set; }

        public int SignatureID { get; set; }

        private string ext = "";

        public string Extension { 
            get
            {
                return ext;
            }
            set
            {
                ext = value;
            }
        }

        public Int64 Size { get; set; }

        public UInt64 FirstFileSector { get; set; }

        public List<DataRun> DataRuns { get; set; }
        
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// For FAT directories this counts every descendant added under it, not only direct
        /// children.
        /// </summary>
        public int FilesInFolder { get; set; }

        public List<UInt64> ReservedFilesInFolder { get; set; }

        /// <summary>
        /// Example: runs (5, length 3) and (10, length 2) expand to 5, 6, 7, 10, 11; an empty
        /// DataRuns gives an empty list.
        /// </summary>
        public List<UInt32> GetClusterChain()
        {
            List<UInt32> clusters = new List<UInt32>();
            foreach (DataRun run in DataRuns)
            {
                for (UInt32 j = 0; j < run.Length; j++)
                {
                    clusters.Add(run.StartCluster + j);
                }
            }
            return clusters;
        }

        public bool IsInitDataRun = false;
        public CheckState chekstate;
        public byte[] Content { get; set; }
        public bool IsMonth;


    }
}
