using System.Collections.Generic;
using System.IO;
using System.Linq;
using BraviRex;
using BraviRex.classes.FileSystem;
using Xunit;

namespace Tests
{
    /// <summary>
    /// FSHelper: the range it gives for a drive-list entry opens that entry's volume.
    /// </summary>
    [Collection("STANDIN_DISKS")]
    public class FSHelperTests
    {
        /// <summary>
        /// Asks FSHelper for the range, opens RenveTec.FileSystem over it and returns the names of
        /// all files GetFiles reports.
        /// </summary>
        private static List<string> FileNames(FileSystemElement element)
        {
            FSHelper.FSPOL pol = new FSHelper().GetFileSystemPathOffsetLength(element);
            RenveTec.FileSystem fs = RenveTec.FileSystem.GetFileSystem(pol.Path, pol.Offset, pol.Length);
            return fs.GetFiles().Values.Select(f => f.Name).ToList();
        }

        [Fact]
        public void EachPartitionAndADiskImageOpenThroughFSHelperWithTheirOwnFiles()
        {
            string folder = DriveListTests.MakeDisks();
            DriveListTests.WithStandInDisks(folder, () =>
            {
                PhysDrive disk = (PhysDrive)new RenveTec.FileSystem().GetDiskTree().Single();
                // Each partition must hold its own file and not the other's: 1 - i picks the other
                // index, so 0 checks against 1 and 1 against 0.
                for (int i = 0; i < 2; i++)
                {
                    List<string> names = FileNames(disk.Children[i]);
                    Assert.Contains(DriveListTests.FileNames[i], names);
                    Assert.DoesNotContain(DriveListTests.FileNames[1 - i], names);
                }
            });

            // A whole-disk image opens at its first partition.
            List<string> imageNames = FileNames(new ImageDrive(Path.Combine(folder, "PhysicalDrive0.img")));
            Assert.Contains(DriveListTests.FileNames[0], imageNames);
        }
    }
}
