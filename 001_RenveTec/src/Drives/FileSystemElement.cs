using System;
using System.Collections.Generic;
using System.Text;

namespace BraviRex
{
    /// <summary>
    /// An entry of the drive list: a physical drive, a logical drive (partition) or a loaded drive image.
    /// </summary>
    public class FileSystemElement
    {
        /// <summary>
        /// What kind of entry this is.
        /// </summary>
        public enum FileSystemType
        {
            /// <summary>A physical drive (PhysDrive).</summary>
            Drive,
            /// <summary>A logical drive (LogicalDrive).</summary>
            LogDrive,
            /// <summary>A drive image file (ImageDrive).</summary>
            Image
        }

        /// <summary>
        /// Creates an entry with no children.
        /// </summary>
        public FileSystemElement()
        {
            this.Children = new List<FileSystemElement>();
        }

        /// <summary>Name shown in the drive list; never empty.</summary>
        public string Name { get; set; }

        /// <summary>Path that opens the device or file behind the entry.</summary>
        public string SystemPath { get; set; }

        /// <summary>Kind of entry.</summary>
        public FileSystemType Type { get; set; }

        /// <summary>Category shown in the drive details.</summary>
        public string Category { get; set; }

        /// <summary>Entries under this one: the logical drives of a physical drive.</summary>
        public List<FileSystemElement> Children { get; set; }

        /// <summary>
        /// What a volume boot sector tells: file system name, label, serial number and cluster geometry.
        /// </summary>
        internal class BootSector
        {
            /// <summary>"FAT12", "FAT16", "FAT32", "NTFS", "exFAT", or "RAW" when the sector holds no known file system.</summary>
            public string FileSystem = "RAW";
            /// <summary>Volume label ("" when none).</summary>
            public string Label = "";
            /// <summary>Volume serial number as XXXX-XXXX ("" when none).</summary>
            public string Serial = "";
            /// <summary>Bytes per sector (0 when RAW).</summary>
            public long BytesPerSector;
            /// <summary>Sectors per cluster.</summary>
            public long SectorsPerCluster;
            /// <summary>Sectors of the volume.</summary>
            public long TotalSectors;
            /// <summary>Data clusters of the volume.</summary>
            public long TotalClusters;
            /// <summary>FAT entry width: 12, 16 or 32; 0 for other file systems.</summary>
            public int FatBits;
            /// <summary>Byte offset of the first FAT from the volume start.</summary>
            public long FatOffset;
            /// <summary>Bytes of one FAT.</summary>
            public long FatBytes;

            /// <summary>
            /// Reads the boot sector b (at least 512 bytes).
            /// </summary>
            public BootSector(byte[] b)
            {
                string oem = Encoding.ASCII.GetString(b, 3, 8);
                if (oem == "NTFS    ")
                {
                    this.FileSystem = "NTFS";
                    this.BytesPerSector = BitConverter.ToUInt16(b, 11);
                    this.SectorsPerCluster = b[13];
                    this.TotalSectors = BitConverter.ToInt64(b, 0x28);
                    this.TotalClusters = this.SectorsPerCluster > 0 ? this.TotalSectors / this.SectorsPerCluster : 0;
                    this.Serial = Serial32(b, 0x48);
                    return;
                }
                if (oem == "EXFAT   ")
                {
                    this.FileSystem = "exFAT";
                    this.BytesPerSector = 1L << b[0x6C];
                    this.SectorsPerCluster = 1L << b[0x6D];
                    this.TotalSectors = BitConverter.ToInt64(b, 0x48);
                    this.TotalClusters = BitConverter.ToUInt32(b, 0x5C);
                    this.Serial = Serial32(b, 0x64);
                    return;
                }
                if (b[510] != 0x55 || b[511] != 0xAA)
                {
                    return;
                }

                // FAT: a sane BPB, and the type from the count of data clusters.
                long bps = BitConverter.ToUInt16(b, 11);
                long spc = b[13];
                long reserved = BitConverter.ToUInt16(b, 14);
                long fats = b[16];
                long rootSectors = bps == 0 ? 0 : (BitConverter.ToUInt16(b, 17) * 32 + bps - 1) / bps;
                long fatSize = BitConverter.ToUInt16(b, 22) != 0 ? BitConverter.ToUInt16(b, 22) : BitConverter.ToUInt32(b, 36);
                long total = BitConverter.ToUInt16(b, 19) != 0 ? BitConverter.ToUInt16(b, 19) : BitConverter.ToUInt32(b, 32);
                long system = reserved + fats * fatSize + rootSectors;
                if (bps < 512 || bps > 4096 || (bps & (bps - 1)) != 0 || spc == 0 || (spc & (spc - 1)) != 0
                    || reserved == 0 || fats == 0 || fatSize == 0 || total <= system)
                {
                    return;
                }
                this.BytesPerSector = bps;
                this.SectorsPerCluster = spc;
                this.TotalSectors = total;
                this.TotalClusters = (total - system) / spc;
                this.FatBits = this.TotalClusters < 4085 ? 12 : this.TotalClusters < 65525 ? 16 : 32;
                this.FileSystem = "FAT" + this.FatBits;
                this.FatOffset = reserved * bps;
                this.FatBytes = fatSize * bps;

                // Extended BPB (signature 0x29): serial and label, at 0x27 on FAT12/16 and 0x43 on FAT32.
                int ext = this.FatBits == 32 ? 0x42 : 0x26;
                if (b[ext] == 0x29)
                {
                    this.Serial = Serial32(b, ext + 1);
                    string label = Encoding.ASCII.GetString(b, ext + 5, 11).TrimEnd(' ', '\0');
                    this.Label = label == "NO NAME" ? "" : label;
                }
            }

            private static string Serial32(byte[] b, int offset)
            {
                uint serial = BitConverter.ToUInt32(b, offset);
                return string.Format("{0:X4}-{1:X4}", serial >> 16, serial & 0xFFFF);
            }
        }
    }
}
