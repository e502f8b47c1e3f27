using System;

namespace BraviRex
{
    /// <summary>
    /// A logical drive: a partition of a physical drive with the volume in it.
    /// </summary>
    public class LogicalDrive : FileSystemElement
    {
        /// <summary>
        /// Kinds of logical drive (the values of System.IO.DriveType).
        /// </summary>
        public enum LogicalDriveTypes
        {
            /// <summary>Unknown.</summary>
            Unknown = 0,
            /// <summary>No root directory.</summary>
            NoRootDirectory = 1,
            /// <summary>Removable media.</summary>
            Removable = 2,
            /// <summary>Fixed disk.</summary>
            Fixed = 3,
            /// <summary>Network drive.</summary>
            Network = 4,
            /// <summary>Optical disc.</summary>
            CdRom = 5,
            /// <summary>RAM disk.</summary>
            Ram = 6
        }

        /// <summary>
        /// Creates an empty logical-drive entry.
        /// </summary>
        public LogicalDrive()
        {
            this.Type = FileSystemType.LogDrive;
            this.Category = "Logical drive";
        }

        /// <summary>Kind of drive.</summary>
        public LogicalDriveTypes DriveType { get; set; }

        /// <summary>Volume label.</summary>
        public string VolumeLabel { get; set; }

        /// <summary>System object of the partition.</summary>
        public string VolumeGUID { get; set; }

        /// <summary>Partition type or name.</summary>
        public string Description { get; set; }

        /// <summary>Volume serial number.</summary>
        public string SerialNumber { get; set; }

        /// <summary>File system name ("FAT16", "FAT32", "NTFS", "RAW"...).</summary>
        public string FileSystem { get; set; }

        /// <summary>Partition table style ("MBR", "GPT").</summary>
        public string PartitionStruct { get; set; }

        /// <summary>Active (boot) partition.</summary>
        public bool BootIndicator { get; set; }

        /// <summary>The partition table entry is to be rewritten.</summary>
        public bool RewritePartition { get; set; }

        /// <summary>The partition type is one the system mounts.</summary>
        public bool RecognizedPartition { get; set; }

        /// <summary>Partition number on its disk, from 1.</summary>
        public int PartitionNumber { get; set; }

        /// <summary>Size of the volume in bytes (the partition size when no file system is known).</summary>
        public long TotalSpace { get; set; }

        /// <summary>Size of the partition in bytes.</summary>
        public long PartSpace { get; set; }

        /// <summary>Free clusters of the volume.</summary>
        public long NumberOfFreeClusters { get; set; }

        /// <summary>Sectors per cluster.</summary>
        public long SectorPerClaster { get; set; }

        /// <summary>Bytes per sector.</summary>
        public long BytesPerSector { get; set; }

        /// <summary>Byte offset of the partition from the start of the disk.</summary>
        public long PartitionOffset { get; set; }

        /// <summary>Data clusters of the volume.</summary>
        public long TotalClusters { get; set; }

        /// <summary>Sectors of the volume.</summary>
        public long TotalSectors { get; set; }

        /// <summary>Sectors of the partition.</summary>
        public long PartSectors { get; set; }

        /// <summary>Sectors before the partition.</summary>
        public long HiddenSectors { get; set; }

        /// <summary>The volume holds a known file system.</summary>
        public bool IsReady { get; set; }
    }
}
