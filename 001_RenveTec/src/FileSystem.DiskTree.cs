/*
 * Builds the physical-drive tree. GetDiskTree first uses VolumeLetters to map drive letters to
 * disk-and-offset keys, then opens each of up to 16 physical drives and passes the handle to
 * ReadDisk. ReadDisk reads the disk's geometry and partition layout through DeviceIoControl and
 * fills one LogicalDrive per numbered partition. For each partition it reads the first sector into
 * BootSector for the file system, label and cluster geometry, and calls FreeClusters to count free
 * clusters in the first FAT. Every read goes through ReadSectorsOverlappedStatic on the one disk
 * handle, and GetDiskTree closes that handle after ReadDisk returns or throws.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Win32;

namespace RenveTec
{
    public partial class FileSystem
    {
        /// <summary>Disks probed by GetDiskTree: \\.\PhysicalDrive0 to \\.\PhysicalDrive15.</summary>
        private const int MaxDisks = 16;

        /// <summary>
        /// Lists the physical drives with their geometry, each with a LogicalDrive child per partition
        /// (offset, size, partition fields, and the file system and label from its boot sector).
        /// A disk that cannot be opened is left out.
        /// </summary>
        public List<BraviRex.FileSystemElement> GetDiskTree()
        {
            List<BraviRex.FileSystemElement> disks = new List<BraviRex.FileSystemElement>();
            // The map is built once, before the loop, so every partition on every disk can look up
            // its letter with the same disk-number and offset key.
            Dictionary<string, string> letters = VolumeLetters();
            for (int number = 0; number < MaxDisks; number++)
            {
                string path = @"\\.\PhysicalDrive" + number;
                IntPtr disk = Win32Functions.CreateFile(path, (uint)NativeFileAccess.GENERIC_READ, (uint)NativeShareMode.FILE_SHARE_READ_WRITE,
                    IntPtr.Zero, (uint)NativeCreationDisposition.OPEN_EXISTING, 0, IntPtr.Zero);
                // An invalid handle (-1) means the drive is absent or cannot be opened. That
                // number is skipped, so the list can have gaps, for example Disk 0 and then Disk
                // 2.
                if (disk == new IntPtr(-1))
                {
                    continue;
                }
                try
                {
                    disks.Add(ReadDisk(disk, number, path, letters));
                }
                finally
                {
                    // The handle is closed in finally, so an exception in ReadDisk does not leave
                    // it open.
                    Win32Functions.CloseHandle(disk);
                }
            }
            return disks;
        }

        /// <summary>
        /// Drive letters of the mounted volumes, keyed by "disk number:partition offset".
        /// </summary>
        private static Dictionary<string, string> VolumeLetters()
        {
            Dictionary<string, string> letters = new Dictionary<string, string>();
            for (char c = 'A'; c <= 'Z'; c++)
            {
                // Access 0 opens the volume for queries only, which is enough for the extents
                // control code.
                IntPtr volume = Win32Functions.CreateFile(@"\\.\" + c + ":", 0, (uint)NativeShareMode.FILE_SHARE_READ_WRITE,
                    IntPtr.Zero, (uint)NativeCreationDisposition.OPEN_EXISTING, 0, IntPtr.Zero);
                if (volume == new IntPtr(-1))
                {
                    continue;
                }
                // VOLUME_DISK_EXTENTS with one extent: count, then DiskNumber at 8 and StartingOffset at 16.
                byte[] extents = new byte[32];
                uint returned;
                // The 32-byte buffer has room for one extent. If the call fails, the letter gets
                // no entry, and its partition is later named by number instead.
                if (Win32Functions.DeviceIoControl(volume, Win32Functions.IOCTL_VOLUME_GET_VOLUME_DISK_EXTENTS, IntPtr.Zero, 0,
                    extents, (uint)extents.Length, out returned, IntPtr.Zero))
                {
                    // For example, a volume on disk 0 starting at byte 1048576 is stored as
                    // "0:1048576" → "C:". ReadDisk looks partitions up with the same key format.
                    letters[BitConverter.ToInt32(extents, 8) + ":" + BitConverter.ToInt64(extents, 16)] = c + ":";
                }
                Win32Functions.CloseHandle(volume);
            }
            return letters;
        }

        /// <summary>
        /// The PhysDrive of an open disk: its geometry, and a LogicalDrive per partition of its layout.
        /// A disk that does not answer (no media) is listed with no size and "Not ready".
        /// </summary>
        private static BraviRex.PhysDrive ReadDisk(IntPtr disk, int number, string path, Dictionary<string, string> letters)
        {
            BraviRex.PhysDrive drive = new BraviRex.PhysDrive();
            drive.Name = "Disk " + number;
            drive.SystemPath = path;
            drive.DeviceNumber = number.ToString();
            drive.MediaType = "Unknown";
            drive.State = "Not ready";

            // DISK_GEOMETRY_EX: Cylinders, MediaType, TracksPerCylinder, SectorsPerTrack, BytesPerSector, DiskSize.
            byte[] geometry = new byte[256];
            uint returned;
            // If the disk does not answer, the drive is returned with no geometry and no
            // partitions, keeping the defaults "Not ready" and "Unknown".
            if (!Win32Functions.DeviceIoControl(disk, Win32Functions.IOCTL_DISK_GET_DRIVE_GEOMETRY_EX, IntPtr.Zero, 0,
                geometry, (uint)geometry.Length, out returned, IntPtr.Zero))
            {
                return drive;
            }
            int mediaType = BitConverter.ToInt32(geometry, 8);
            drive.TotalCylinders = BitConverter.ToInt64(geometry, 0);
            drive.TracksPerCylinder = BitConverter.ToUInt32(geometry, 12);
            drive.SectorsPerTrack = BitConverter.ToUInt32(geometry, 16);
            drive.BytesPerSector = BitConverter.ToUInt32(geometry, 20);
            drive.Size = BitConverter.ToUInt64(geometry, 24);
            // A MEDIA_TYPE of 12 maps to fixed media and 11 to removable. The raw value is reused
            // below to set each partition's DriveType.
            drive.MediaType = mediaType == 12 ? "Fixed hard disk media" : mediaType == 11 ? "Removable media" : "Unknown";
            drive.State = "Ready";

            // DRIVE_LAYOUT_INFORMATION_EX: PartitionStyle, PartitionCount, 40 bytes of MBR/GPT data, then
            // PARTITION_INFORMATION_EX entries of 144 bytes.
            byte[] layout = new byte[48 + 144 * 128];
            if (!Win32Functions.DeviceIoControl(disk, Win32Functions.IOCTL_DISK_GET_DRIVE_LAYOUT_EX, IntPtr.Zero, 0,
                layout, (uint)layout.Length, out returned, IntPtr.Zero))
            {
                return drive;
            }
            // A PartitionStyle of 1 means GPT. Any other value is read with the MBR field offsets.
            bool gpt = BitConverter.ToInt32(layout, 0) == 1;
            int count = BitConverter.ToInt32(layout, 4);
            for (int i = 0; i < count; i++)
            {
                // Entry fields read here: StartingOffset at +8, PartitionLength at +16,
                // PartitionNumber at +24 and RewritePartition at +28. The style-specific part
                // starts at +32.
                int p = 48 + 144 * i;
                long start = BitConverter.ToInt64(layout, p + 8);
                long length = BitConverter.ToInt64(layout, p + 16);
                int partitionNumber = BitConverter.ToInt32(layout, p + 24);
                // Empty MBR slots and extended-partition containers have no number.
                if (partitionNumber == 0 || length == 0)
                {
                    continue;
                }

                BraviRex.LogicalDrive volume = new BraviRex.LogicalDrive();
                string letter;
                // If the letter lookup fails, the name falls back to the partition number, for
                // example "Partition 2".
                volume.Name = letters.TryGetValue(number + ":" + start, out letter) ? letter : "Partition " + partitionNumber;
                volume.SystemPath = path;
                volume.VolumeGUID = @"\Device\Harddisk" + number + @"\Partition" + partitionNumber;
                volume.DriveType = mediaType == 11 ? BraviRex.LogicalDrive.LogicalDriveTypes.Removable : BraviRex.LogicalDrive.LogicalDriveTypes.Fixed;
                volume.PartitionStruct = gpt ? "GPT" : "MBR";
                volume.PartitionNumber = partitionNumber;
                volume.PartitionOffset = start;
                volume.PartSpace = length;
                // For example, a 1073741824-byte partition on a disk with 512-byte sectors gives
                // 2097152 sectors.
                volume.PartSectors = length / drive.BytesPerSector;
                volume.RewritePartition = layout[p + 28] != 0;
                if (gpt)
                {
                    volume.RecognizedPartition = true;
                    // The GPT entry has no hidden-sector field, so it is derived from the offset.
                    // For example, a start of 1048576 with 512-byte sectors gives 2048.
                    volume.HiddenSectors = start / drive.BytesPerSector;
                    // The GPT partition name is 36 UTF-16 characters (72 bytes) at +72, padded
                    // with nulls.
                    volume.Description = Encoding.Unicode.GetString(layout, p + 72, 72).TrimEnd('\0');
                }
                else
                {
                    volume.BootIndicator = layout[p + 33] != 0;
                    volume.RecognizedPartition = layout[p + 34] != 0;
                    // MBR fields: the type byte at +32, the boot flag at +33, the recognized flag
                    // at +34, and the hidden sectors at +36.
                    volume.HiddenSectors = BitConverter.ToUInt32(layout, p + 36);
                    volume.Description = string.Format("Partition type 0x{0:X2}", layout[p + 32]);
                }

                bool isError = false;
                // At least 512 bytes are read because BootSector reads up to offset 511. Disks
                // with larger sectors get one whole sector, since device reads must be in sector
                // units.
                BraviRex.FileSystemElement.BootSector boot = new BraviRex.FileSystemElement.BootSector(
                    ReadSectorsOverlappedStatic(disk, start, (int)Math.Max(512, drive.BytesPerSector), ref isError));
                volume.FileSystem = boot.FileSystem;
                volume.VolumeLabel = boot.Label;
                volume.SerialNumber = boot.Serial;
                volume.BytesPerSector = boot.BytesPerSector > 0 ? boot.BytesPerSector : drive.BytesPerSector;
                volume.SectorPerClaster = boot.SectorsPerCluster;
                volume.TotalSectors = boot.TotalSectors;
                volume.TotalClusters = boot.TotalClusters;
                volume.TotalSpace = boot.TotalSectors > 0 ? boot.TotalSectors * boot.BytesPerSector : length;
                // A failed read leaves a zero-filled buffer that BootSector reports as RAW. The
                // isError check also marks the partition not ready in that case.
                volume.IsReady = !isError && boot.TotalSectors > 0;
                volume.NumberOfFreeClusters = FreeClusters(disk, start, boot);
                drive.Children.Add(volume);
            }
            return drive;
        }

        /// <summary>
        /// Free clusters of a FAT volume, counted in its first FAT; 0 for other file systems.
        /// </summary>
        private static long FreeClusters(IntPtr disk, long start, BraviRex.FileSystemElement.BootSector boot)
        {
            // FatBits is 0 for NTFS, exFAT and RAW, so those volumes report no free clusters.
            if (boot.FatBits == 0)
            {
                return 0;
            }
            bool isError = false;
            // The whole first FAT is read in one call. FatBytes is the FAT size in sectors times
            // bytes per sector, so the read stays in whole sectors.
            byte[] fat = ReadSectorsOverlappedStatic(disk, start + boot.FatOffset, (int)boot.FatBytes, ref isError);
            long free = 0;
            // Data clusters are numbered from 2, so the loop covers entries 2 through
            // TotalClusters + 1.
            for (long c = 2; c < boot.TotalClusters + 2; c++)
            {
                // FAT32 masks off the top 4 bits of each entry. FAT12 packs 1.5 bytes per entry:
                // for cluster 2, bytes 3–4 with the low 12 bits; for cluster 3, bytes 4–5 shifted
                // right by 4.
                long entry = boot.FatBits == 32 ? BitConverter.ToUInt32(fat, (int)c * 4) & 0x0FFFFFFF
                    : boot.FatBits == 16 ? (long)BitConverter.ToUInt16(fat, (int)c * 2)
                    : (BitConverter.ToUInt16(fat, (int)(c * 3 / 2)) >> (int)(c & 1) * 4) & 0xFFF;
                // An entry of 0 marks a free cluster.
                if (entry == 0)
                {
                    free++;
                }
            }
            return free;
        }
    }
}
