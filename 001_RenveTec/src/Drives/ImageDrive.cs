using System;
using System.IO;

namespace BraviRex
{
    /// <summary>
    /// A drive image file loaded into the drive list: a volume image, or a whole-disk image whose first
    /// partition with a known file system is the one opened.
    /// </summary>
    public class ImageDrive : FileSystemElement
    {
        /// <summary>
        /// Reads the image's size, creation date, and the file system and label of its volume.
        /// </summary>
        public ImageDrive(string path)
        {
            this.Type = FileSystemType.Image;
            this.Category = "Drive image";
            this.SystemPath = path;
            this.Name = System.IO.Path.GetFileName(path);
            this.DateCreadted = File.GetCreationTime(path);
            this.DriveTypE = "Volume image";

            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                this.TotalSpace = stream.Length;
                byte[] sector = Read(stream, 0);
                BootSector boot = new BootSector(sector);

                // No volume in sector 0 but an MBR: the first of its four entries that holds a known file system.
                for (int i = 0; i < 4 && boot.TotalSectors == 0 && sector[510] == 0x55 && sector[511] == 0xAA; i++)
                {
                    long start = BitConverter.ToUInt32(sector, 0x1BE + 16 * i + 8) * 512L;
                    if (sector[0x1BE + 16 * i + 4] != 0 && start > 0 && start < this.TotalSpace)
                    {
                        boot = new BootSector(Read(stream, start));
                        this.PartitionOffset = start;
                        this.DriveTypE = "Disk image";
                    }
                }
                if (boot.TotalSectors == 0)
                {
                    this.PartitionOffset = 0;
                }

                this.FileSystem = boot.FileSystem;
                this.VolumeLabel = boot.Label;
                this.BytesPerSector = boot.BytesPerSector > 0 ? (uint)boot.BytesPerSector : 512;
                this.ClusterSize = boot.SectorsPerCluster * boot.BytesPerSector;
                this.TotalClusters = boot.TotalClusters;
                this.IsReady = boot.TotalSectors > 0;
            }
        }

        /// <summary>Volume label.</summary>
        public string VolumeLabel { get; set; }

        /// <summary>Size of the image file in bytes.</summary>
        public long TotalSpace { get; set; }

        /// <summary>"Volume image" or "Disk image".</summary>
        public string DriveTypE { get; set; }

        /// <summary>Creation time of the image file.</summary>
        public DateTime DateCreadted { get; set; }

        /// <summary>File system name of the volume ("RAW" when none is known).</summary>
        public string FileSystem { get; set; }

        /// <summary>Bytes per sector of the volume (512 when none is known).</summary>
        public uint BytesPerSector { get; set; }

        /// <summary>Cluster size in bytes.</summary>
        public long ClusterSize { get; set; }

        /// <summary>Data clusters of the volume.</summary>
        public long TotalClusters { get; set; }

        /// <summary>The image holds a known file system.</summary>
        public bool IsReady { get; set; }

        /// <summary>Byte offset of the volume in the image: 0, or the partition's start in a whole-disk image.</summary>
        public long PartitionOffset { get; set; }

        private static byte[] Read(FileStream stream, long offset)
        {
            byte[] sector = new byte[512];
            stream.Position = offset;
            int read = 0, n;
            while (read < 512 && (n = stream.Read(sector, read, 512 - read)) > 0)
            {
                read += n;
            }
            return sector;
        }
    }
}
