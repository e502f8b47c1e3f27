using System;

namespace BraviRex.classes.FileSystem
{
    /// <summary>
    /// Finds the device or file behind a drive-list entry and the byte range of its volume or disk.
    /// </summary>
    public class FSHelper
    {
        /// <summary>
        /// Path, Offset, Length: the byte range [Offset, Offset + Length) of Path, and its sector size.
        /// </summary>
        public class FSPOL
        {
            /// <summary>Device or file to open; empty when the entry cannot be resolved.</summary>
            public string Path;
            /// <summary>Byte offset of the volume or disk in Path.</summary>
            public long Offset;
            /// <summary>Length in bytes.</summary>
            public long Length;
            /// <summary>Bytes per sector.</summary>
            public int BytesPerSector;
        }

        /// <summary>
        /// A PhysDrive is its whole disk; a LogicalDrive is its partition's range on its disk; an ImageDrive is
        /// its file from the volume's offset (0, or the partition's start in a whole-disk image).
        /// </summary>
        public FSPOL GetFileSystemPathOffsetLength(FileSystemElement element)
        {
            FSPOL pol = new FSPOL();
            pol.Path = string.Empty;
            PhysDrive disk = element as PhysDrive;
            LogicalDrive volume = element as LogicalDrive;
            ImageDrive image = element as ImageDrive;
            if (disk != null)
            {
                pol.Path = disk.SystemPath;
                pol.Length = (long)disk.Size;
                pol.BytesPerSector = (int)disk.BytesPerSector;
            }
            else if (volume != null)
            {
                pol.Path = volume.SystemPath;
                pol.Offset = volume.PartitionOffset;
                pol.Length = volume.PartSpace;
                pol.BytesPerSector = (int)volume.BytesPerSector;
            }
            else if (image != null)
            {
                pol.Path = image.SystemPath;
                pol.Offset = image.PartitionOffset;
                pol.Length = image.TotalSpace - image.PartitionOffset;
                pol.BytesPerSector = (int)image.BytesPerSector;
            }
            return pol;
        }
    }
}
