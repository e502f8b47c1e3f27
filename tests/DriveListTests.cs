using System;
using System.Collections.Generic;
using System.IO;
using BraviRex;
using RenveTec;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The drive list: GetDiskTree over the disk stand-in (STANDIN_DISKS), and ImageDrive.
    /// Tests that set STANDIN_DISKS share this collection, so they do not run at the same time.
    /// </summary>
    [Collection("STANDIN_DISKS")]
    public class DriveListTests
    {
        /// <summary>Start of the FAT16 partition; the FAT32 one follows it.</summary>
        internal const long FirstPartition = 1048576;

        /// <summary>Sizes of the two volumes.</summary>
        internal static readonly long[] VolumeSizes = { 16 * 1048576L, 40 * 1048576L };

        /// <summary>The file in each volume: A16.TXT in the FAT16 one, B32.TXT in the FAT32 one.</summary>
        internal static readonly string[] FileNames = { "A16.TXT", "B32.TXT" };

        /// <summary>
        /// A folder holding PhysicalDrive0.img: an MBR with a FAT16 partition at 1 MiB and a FAT32 partition
        /// right after it, each with one 5000-byte file.
        /// </summary>
        internal static string MakeDisks()
        {
            string folder = TestImages.NewFolder();
            string fat16 = TestImages.Fat(16, 16);
            string fat32 = TestImages.Fat(32, 40, 1);
            TestImages.Copy(fat16, FileNames[0], TestImages.Bytes(5000, 1));
            TestImages.Copy(fat32, FileNames[1], TestImages.Bytes(5000, 2));

            byte[] mbr = new byte[512];
            long start = FirstPartition;
            byte[] types = { 0x06, 0x0C };
            for (int i = 0; i < 2; i++)
            {
                int e = 0x1BE + 16 * i;
                mbr[e + 4] = types[i];
                BitConverter.GetBytes((uint)(start / 512)).CopyTo(mbr, e + 8);
                BitConverter.GetBytes((uint)(VolumeSizes[i] / 512)).CopyTo(mbr, e + 12);
                start += VolumeSizes[i];
            }
            mbr[510] = 0x55;
            mbr[511] = 0xAA;
            using (FileStream disk = File.Create(Path.Combine(folder, "PhysicalDrive0.img")))
            {
                disk.Write(mbr, 0, 512);
                disk.Position = FirstPartition;
                foreach (string volume in new[] { fat16, fat32 })
                {
                    byte[] bytes = File.ReadAllBytes(volume);
                    disk.Write(bytes, 0, bytes.Length);
                }
            }
            return folder;
        }

        /// <summary>
        /// Runs action with STANDIN_DISKS set to folder (null: unset), then restores it.
        /// </summary>
        internal static void WithStandInDisks(string folder, Action action)
        {
            string old = Environment.GetEnvironmentVariable("STANDIN_DISKS");
            Environment.SetEnvironmentVariable("STANDIN_DISKS", folder);
            try
            {
                action();
            }
            finally
            {
                Environment.SetEnvironmentVariable("STANDIN_DISKS", old);
            }
        }

        [Fact]
        public void GetDiskTreeListsTheDiskWithItsFat16AndFat32Partitions()
        {
            string folder = MakeDisks();
            List<FileSystemElement> tree = null;
            WithStandInDisks(folder, () => tree = new FileSystem().GetDiskTree());

            PhysDrive disk = Assert.IsType<PhysDrive>(Assert.Single(tree));
            Assert.Equal(@"\\.\PhysicalDrive0", disk.SystemPath);
            Assert.Equal((ulong)new FileInfo(Path.Combine(folder, "PhysicalDrive0.img")).Length, disk.Size);
            Assert.Equal(512u, disk.BytesPerSector);
            Assert.Equal(2, disk.Children.Count);
            long start = FirstPartition;
            for (int i = 0; i < 2; i++)
            {
                LogicalDrive volume = Assert.IsType<LogicalDrive>(disk.Children[i]);
                Assert.Equal(FileSystemElement.FileSystemType.LogDrive, volume.Type);
                Assert.Equal(i == 0 ? "FAT16" : "FAT32", volume.FileSystem);
                Assert.False(string.IsNullOrEmpty(volume.Name));
                Assert.Equal(start, volume.PartitionOffset);
                Assert.Equal(VolumeSizes[i], volume.PartSpace);
                Assert.Equal(VolumeSizes[i], volume.TotalSpace);
                Assert.Equal(512, volume.BytesPerSector);
                // The 5000-byte file takes whole clusters; on FAT32 the root folder takes one more.
                long clusterBytes = volume.SectorPerClaster * volume.BytesPerSector;
                long used = (5000 + clusterBytes - 1) / clusterBytes + (i == 1 ? 1 : 0);
                Assert.Equal(volume.TotalClusters - used, volume.NumberOfFreeClusters);
                start += VolumeSizes[i];
            }
        }

        [Fact]
        public void GetDiskTreeWithoutStandInDisksIsEmpty()
        {
            List<FileSystemElement> tree = null;
            WithStandInDisks(null, () => tree = new FileSystem().GetDiskTree());

            Assert.Empty(tree);
        }

        [Fact]
        public void ImageDriveReadsTheVolumeOfAVolumeImageAndTheFirstPartitionOfADiskImage()
        {
            string fat32 = TestImages.Fat(32, 40, 1);
            ImageDrive volume = new ImageDrive(fat32);
            Assert.Equal("FAT32", volume.FileSystem);
            Assert.Equal(40 * 1048576L, volume.TotalSpace);
            Assert.Equal(0, volume.PartitionOffset);

            string disk = Path.Combine(MakeDisks(), "PhysicalDrive0.img");
            ImageDrive whole = new ImageDrive(disk);
            Assert.Equal("FAT16", whole.FileSystem);
            Assert.Equal(FirstPartition, whole.PartitionOffset);
            Assert.Equal(new FileInfo(disk).Length, whole.TotalSpace);
        }
    }
}
