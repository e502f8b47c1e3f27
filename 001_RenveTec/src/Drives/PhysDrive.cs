using System;

namespace BraviRex
{
    /// <summary>
    /// A physical drive (\\.\PhysicalDriveN) with its geometry; its partitions are the Children.
    /// </summary>
    public class PhysDrive : FileSystemElement
    {
        /// <summary>
        /// Creates an empty physical-drive entry.
        /// </summary>
        public PhysDrive()
        {
            this.Type = FileSystemType.Drive;
            this.Category = "Physical drive";
        }

        /// <summary>Disk number N of \\.\PhysicalDriveN.</summary>
        public string DeviceNumber { get; set; }

        /// <summary>Kind of media (fixed, removable).</summary>
        public string MediaType { get; set; }

        /// <summary>Size of the disk in bytes.</summary>
        public ulong Size { get; set; }

        /// <summary>Bytes per sector; 0 when the disk did not answer.</summary>
        public uint BytesPerSector { get; set; }

        /// <summary>Cylinders.</summary>
        public long TotalCylinders { get; set; }

        /// <summary>Tracks per cylinder.</summary>
        public long TracksPerCylinder { get; set; }

        /// <summary>Sectors per track.</summary>
        public long SectorsPerTrack { get; set; }

        /// <summary>Whether the disk answered ("Ready" / "Not ready").</summary>
        public string State { get; set; }
    }
}
