/*
 * Tests the recovery library from end to end on disk images that TestImages builds while the tests
 * run. Each test opens an image through FileSystem.GetFileSystem and lists it with GetFiles. It
 * then recovers entries to files or memory streams and compares them byte for byte with the
 * content that was written in. The static constructor loads the signature list once; the full-scan
 * and signature tests read it through the shared SigHelper.FileSignatures. The one test that
 * changes a shared Enabled flag restores it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using FileRescueLib;
using RenveTec;
using RenveTec.FullScan;
using RenveTec.Signatures;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The library's jobs on images made at test time: listing, recovery, full scan; and the mended rules.
    /// </summary>
    public class LibraryTests
    {
        static LibraryTests()
        {
            // Runs before any test in this class. Signatures.txt is read from the test output
            // folder, and the lambda supplies each new entry object.
            SigHelper.LoadSignatures(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Signatures.txt"), () => new SigHelper.SignatureEntry());
        }

        private static FileSystem Open(string img)
        {
            // Opens the whole image, from offset 0 to the file's length, so GetFileSystem has to
            // choose the parser itself; the tests then assert FAT16, FAT32, NTFS or UnknownFS.
            return FileSystem.GetFileSystem(img, 0, new FileInfo(img).Length);
        }

        private static FileInformation Find(Dictionary<ulong, FileInformation> files, string name)
        {
            // Single throws unless exactly one listed entry has this name, so every lookup also
            // checks that names are unique. Deleted entries are found under their listed form,
            // such as "_.BIN".
            return files.Values.Single(f => f.Name == name);
        }

        private static byte[] Recover(FileSystem fs, FileInformation fi)
        {
            // Each recovery writes to a fresh folder, so bytes left from an earlier call can never
            // be mistaken for the new result.
            string path = Path.Combine(TestImages.NewFolder(), "out.bin");
            fs.RecoverFile(fi, path);
            return File.ReadAllBytes(path);
        }

        // A FAT image with: /README.TXT, /DOCS/A.TXT, A.BIN C.BIN (one cluster each), D.BIN fragmented
        // around C.BIN, E.BIN deleted (4 clusters). FAT32 gets 1-sector clusters to reach 65525 clusters.
        private static string MakeFat(int bits, Dictionary<string, byte[]> content)
        {
            string img = bits == 16 ? TestImages.Fat(16, 16) : TestImages.Fat(32, 40, 1);
            // Sizes below are counted in these cluster bytes. For example, A.TXT on FAT16 is
            // 3*2048+10 = 6154 bytes, which puts 10 bytes into a fourth cluster.
            int cluster = bits == 16 ? 2048 : 512;
            content["README.TXT"] = TestImages.Bytes(700, 1);
            content["A.TXT"] = TestImages.Bytes(3 * cluster + 10, 2);
            content["A.BIN"] = TestImages.Bytes(cluster, 3);
            content["B.BIN"] = TestImages.Bytes(cluster, 4);
            content["C.BIN"] = TestImages.Bytes(cluster, 5);
            // 100 bytes short of three clusters, so D.BIN's last cluster is only partly used and
            // recovery must stop at the size rather than the cluster end.
            content["D.BIN"] = TestImages.Bytes(3 * cluster - 100, 6);
            content["E.BIN"] = TestImages.Bytes(4 * cluster, 7);
            TestImages.Copy(img, "A.BIN", content["A.BIN"]);
            TestImages.Copy(img, "B.BIN", content["B.BIN"]);
            TestImages.Copy(img, "C.BIN", content["C.BIN"]);
            // Deleting B.BIN after C.BIN is written frees a gap between A.BIN and C.BIN, so D.BIN,
            // written next, can begin in that gap and continue past C.BIN.
            TestImages.Delete(img, "B.BIN");
            TestImages.Copy(img, "D.BIN", content["D.BIN"]);
            TestImages.Copy(img, "README.TXT", content["README.TXT"]);
            TestImages.MkDir(img, "DOCS");
            TestImages.Copy(img, "DOCS/A.TXT", content["A.TXT"]);
            TestImages.Copy(img, "E.BIN", content["E.BIN"]);
            // E.BIN is written last and then deleted, so its entry stays marked deleted and no
            // later write touches its four clusters.
            TestImages.Delete(img, "E.BIN");
            return img;
        }

        [Theory]
        [InlineData(16)]
        [InlineData(32)]
        public void ListsFatImage(int bits)
        {
            Dictionary<string, byte[]> content = new Dictionary<string, byte[]>();
            FileSystem fs = Open(MakeFat(bits, content));
            Assert.IsType(bits == 16 ? typeof(FAT16) : typeof(FAT32), fs);

            Dictionary<ulong, FileInformation> files = fs.GetFiles();

            // Entry 333 heads the tree: it holds at least one entry, and both the root and entry
            // 666 name it as their parent.
            Assert.True(files[333].FilesInFolder >= 1);
            Assert.Equal(333UL, files[fs.RootDirectoryID].ParentDirectoryID);
            Assert.Equal(333UL, files[666].ParentDirectoryID);
            // Every other entry's parent must be a key of the listing, so no parent link points
            // outside it.
            Assert.All(files.Values.Where(f => f.FileReference != 333), f => Assert.True(files.ContainsKey(f.ParentDirectoryID)));
            FileInformation docs = Find(files, "DOCS");
            Assert.False(docs.IsFile);
            Assert.Equal(fs.RootDirectoryID, docs.ParentDirectoryID);
            FileInformation a = Find(files, "A.TXT");
            Assert.Equal(docs.FileReference, a.ParentDirectoryID);
            Assert.Equal(content["A.TXT"].Length, a.Size);
            // The extension is expected in lower case with its dot, although the FAT name is upper
            // case.
            Assert.Equal(".txt", a.Extension);
            foreach (string name in new[] { "README.TXT", "A.BIN", "C.BIN", "D.BIN" })
            {
                FileInformation f = Find(files, name);
                Assert.Equal(fs.RootDirectoryID, f.ParentDirectoryID);
                Assert.Equal(content[name].Length, f.Size);
                Assert.False(f.IsDeleted);
            }
            // The deleted entry is found by its size, because its listed name "_.BIN" has a
            // replaced first character.
            FileInformation e = files.Values.Single(f => f.IsDeleted && f.Size == content["E.BIN"].Length);
            Assert.Equal("_.BIN", e.Name);
            Assert.Equal(fs.RootDirectoryID, e.ParentDirectoryID);
        }

        [Theory]
        [InlineData(16)]
        [InlineData(32)]
        public void RecoversFatFilesByteForByte(int bits)
        {
            Dictionary<string, byte[]> content = new Dictionary<string, byte[]>();
            FileSystem fs = Open(MakeFat(bits, content));
            Dictionary<ulong, FileInformation> files = fs.GetFiles();
            int events = 0;
            // Counts progress events across all the recoveries below; only a count above zero is
            // asserted.
            fs.ChangeRecoveryProgress += (s, e) => events++;

            foreach (string name in new[] { "README.TXT", "A.TXT", "C.BIN", "D.BIN" })
            {
                Assert.Equal(content[name], Recover(fs, Find(files, name)));
            }
            Assert.Equal(content["E.BIN"], Recover(fs, Find(files, "_.BIN")));
            Assert.True(events > 0);

            // Over an existing, longer file: nothing of its tail is left.
            string path = Path.Combine(TestImages.NewFolder(), "D.BIN");
            // A 100000-byte file already sits at the target path, longer than D.BIN, to prove the
            // output is truncated to the recovered size.
            File.WriteAllBytes(path, new byte[100000]);
            fs.RecoverFile(Find(files, "D.BIN"), path);
            Assert.Equal(content["D.BIN"], File.ReadAllBytes(path));

            // The preview's overload gives the file's first bytes; a sector in, the rest of the file
            // and nothing past its end, the in-cluster offset counting in the first cluster only.
            MemoryStream ms = fs.RecoverFile(Find(files, "D.BIN"), 1000, 0);
            Assert.Equal(content["D.BIN"].Take(1000), ms.ToArray().Take(1000));
            // Sector offset 1 skips 512 bytes, and the 1 MiB limit exceeds the file. The stream
            // must therefore hold exactly the rest: on FAT16, 6044 - 512 = 5532 bytes.
            Assert.Equal(content["D.BIN"].Skip(512), fs.RecoverFile(Find(files, "D.BIN"), 1 << 20, 1).ToArray());

            // Cancelled at the first progress step, the recovery stops short.
            EventHandler cancel = (s, e) => fs.RecoverCancel();
            // This handler is added after the counter, so the first progress event of the next
            // recovery calls RecoverCancel. Only a short result is asserted, not any particular
            // length.
            fs.ChangeRecoveryProgress += cancel;
            Assert.True(Recover(fs, Find(files, "A.TXT")).Length < content["A.TXT"].Length);
        }

        [Fact]
        public void RecoversWithoutDataRunsSizesThatAreNotWholeSectors()
        {
            string img = TestImages.Fat(16, 16);
            byte[] big = TestImages.Bytes(60000, 8);
            TestImages.Copy(img, "BIG.BIN", big);
            FileSystem fs = Open(img);
            FileInformation f = Find(fs.GetFiles(), "BIG.BIN");
            foreach (int size in new[] { 300, 100 * 512 + 17 })
            {
                // A hand-made entry with only a first sector and a size, as for a full-scan find.
                // 300 is under one sector, and 100*512+17 = 51217 ends 17 bytes into a sector.
                FileInformation fi = new FileInformation() { Name = "x", IsFile = true, FirstFileSector = f.FirstFileSector, Size = size };
                Assert.Equal(big.Take(size), Recover(fs, fi));
                // The 4 MiB limit is far past both sizes, so the stream must end at Size and not
                // at a sector or cluster boundary.
                Assert.Equal(big.Take(size), fs.RecoverFile(fi, 4194304, 0).ToArray());
            }
        }

        [Fact]
        public void OpensListsAndRecoversNtfs()
        {
            string img = TestImages.Ntfs(16);
            byte[] e = TestImages.Bytes(20000, 9);
            byte[] small = TestImages.Bytes(100, 10);
            TestImages.NtfsCopy(img, "E.BIN", e);
            TestImages.NtfsCopy(img, "SMALL.TXT", small);
            // Past a filler the free space wraps, so FRAG.BIN lies in two runs, its record not first in its chunk.
            byte[] frag = TestImages.Bytes(40000, 12);
            // 3300 clusters of 4096 bytes is 13,516,800 bytes of the 16 MiB image, so the free
            // space left for FRAG.BIN is split in two.
            TestImages.NtfsCopy(img, "FILL.BIN", new byte[3300 * 4096]);
            TestImages.NtfsCopy(img, "FRAG.BIN", frag);
            FileSystem fs = Open(img);
            Assert.IsType<NTFS>(fs);

            Dictionary<ulong, FileInformation> files = fs.GetFiles();

            FileInformation fe = Find(files, "E.BIN");
            Assert.Equal(fs.RootDirectoryID, fe.ParentDirectoryID);
            Assert.Equal(e.Length, fe.Size);
            Assert.Equal(e, Recover(fs, fe));
            Assert.Equal(small, Recover(fs, Find(files, "SMALL.TXT")));
            // Two data runs show that the fragmentation happened, so the byte comparison that
            // follows checks that the runs are joined in order.
            Assert.Equal(2, Find(files, "FRAG.BIN").DataRuns.Count);
            Assert.Equal(frag, Recover(fs, Find(files, "FRAG.BIN")));
            // The hex view's paging: 3 sectors in, the in-cluster offset counts once.
            Assert.Equal(e.Skip(3 * 512).Take(8192), fs.RecoverFile(fe, 8192, 3).ToArray().Take(8192));
        }

        [Fact]
        public void NtfsWithUnreadableMftListsNothingInsteadOfThrowing()
        {
            string img = TestImages.Ntfs(16);
            NTFS fs = (NTFS)Open(img);
            // Zeroes the first 4 bytes at the MFT's byte offset (cluster times sectors per cluster
            // times bytes per sector), so its first record no longer reads.
            TestImages.WriteRaw(img, (long)fs.MFTLogicalCluster * fs.SectorsInCluster * fs.BytesPerSector, new byte[4]);
            Assert.Empty(fs.GetFiles());
        }

        [Fact]
        public void PicksUnknownFsForWhatNoParserTakes()
        {
            // A 2 MiB FAT12 image and a 1 MiB zero-filled image; neither is claimed by a FAT or
            // NTFS parser.
            foreach (string img in new[] { TestImages.Fat(12, 2), TestImages.Raw(1) })
            {
                FileSystem fs = Open(img);
                Assert.IsType<UnknownFS>(fs);
                Dictionary<ulong, FileInformation> files = fs.GetFiles();
                // UnknownFS still yields a three-entry tree with the same links to 333 and 666
                // that a parsed image has.
                Assert.Equal(3, files.Count);
                Assert.True(files[333].FilesInFolder >= 1);
                Assert.Equal(333UL, files[fs.RootDirectoryID].ParentDirectoryID);
                Assert.Equal(333UL, files[666].ParentDirectoryID);
                // Length is the image size that Open passed in.
                Assert.Equal(new FileInfo(img).Length, fs.Length);
            }
        }

        [Theory]
        [InlineData("fat16")]
        [InlineData("fat32")]
        [InlineData("raw")]
        public void FullScanFindsLostJpegAndPng(string kind)
        {
            string img = kind == "fat16" ? TestImages.Fat(16, 16) : kind == "fat32" ? TestImages.Fat(32, 40, 1) : TestImages.Raw(16);
            if (kind != "raw")
            {
                TestImages.Copy(img, "LIVE.TXT", TestImages.Bytes(5000, 11));
            }
            FileSystem fs = Open(img);
            // Lost files go to free clusters far from the live one, at a cluster start (raw: the
            // program's 8 x 2048-byte clusters).
            long first = kind == "fat16" ? (long)((FAT16)fs).FirstDataSector * 512 : kind == "fat32" ? (long)((FAT32)fs).FirstDataSector * 512 : 0;
            // On raw images this is the 8 x 2048-byte cluster set below. On FAT it is the image's
            // own cluster size in 512-byte sectors.
            long cluster = kind == "raw" ? 16384 : fs.SectorsInCluster * 512;
            // Cluster 300 and cluster 700 from the data start. For raw images that is 4,915,200
            // and 11,468,800 bytes, both inside the 16 MiB image.
            long jpegAt = first + 300 * cluster, pngAt = first + 700 * cluster;
            TestImages.WriteRaw(img, jpegAt, TestImages.Jpeg);
            TestImages.WriteRaw(img, pngAt, TestImages.Png);
            fs.GetFiles();
            bool completed = false;
            // BeginFullScan runs on this thread and completed is checked right after it returns,
            // so the event must be raised before the call returns.
            fs.FullScanCompleted += (s, e) => completed = true;

            if (fs is UnknownFS)
            {
                // As the program does for a drive it does not know.
                fs.BytesPerSector = 2048;
                fs.SectorsInCluster = 8;
                // For example, 16 MiB / 2048 gives 8192 sectors. The settings passed to the scan
                // repeat the same geometry.
                fs.TotalSectors = (ulong)fs.Length / fs.BytesPerSector;
                fs.BeginFullScan(new FSSettings() { FirstDataSector = 0, SectorsInCluster = 8, Size = (ulong)fs.Length, SectorSize = 2048 });
            }
            else
            {
                fs.BeginFullScan();
            }

            Assert.True(completed);
            LostFileInfo jpeg = fs.LostFiles.Values.Single(l => SigHelper.FileSignatures[l.Signature].extension == ".jpg");
            LostFileInfo png = fs.LostFiles.Values.Single(l => SigHelper.FileSignatures[l.Signature].extension == ".png");
            // Sector numbers are counted in fs.BytesPerSector units. For the raw image, the JPEG
            // at 4,915,200 bytes is sector 2400.
            Assert.Equal((ulong)(jpegAt / fs.BytesPerSector), jpeg.SectorNumber);
            Assert.Equal((ulong)(pngAt / fs.BytesPerSector), png.SectorNumber);
            Assert.EndsWith(".jpg", jpeg.FileName);
            // The scan must have covered every sector, not stopped at the first finds.
            Assert.Equal(fs.SectorsDone, fs.TotalSectors);
            // Recovered as the program shows it: no data runs, the size up to the next find.
            FileInformation fi = new FileInformation() { Name = jpeg.FileName, IsFile = true, FirstFileSector = jpeg.SectorNumber, Size = (long)jpeg.Size };
            Assert.Equal(TestImages.Jpeg, Recover(fs, fi).Take(TestImages.Jpeg.Length));
        }

        [Fact]
        public void StopFullScanEndsARunningScan()
        {
            string img = TestImages.Raw(1);
            using (FileStream s = new FileStream(img, FileMode.Open))
            {
                // Grows the image to 512 MiB, so the scan is still running when the stop is
                // requested.
                s.SetLength(512L * 1048576);
            }
            FileSystem fs = Open(img);
            Thread t = new Thread(() => fs.BeginFullScan());
            t.Start();
            // Waits until the scan reports its first sector, or until the thread has already
            // ended.
            while (fs.SectorsDone == 0 && t.IsAlive)
            {
                Thread.Sleep(1);
            }
            fs.StopFullScan();
            // The 10-second timeout makes a scan that ignores the stop fail the test instead of
            // hanging it.
            Assert.True(t.Join(10000));
            Assert.True(fs.IsStoped());
            // Fewer sectors done than in total proves the scan stopped part way through.
            Assert.True(fs.SectorsDone < fs.TotalSectors);
        }

        [Fact]
        public void SignaturesMatchOnlyEnabledWholeHeaders()
        {
            byte[] buf = new byte[64];
            Buffer.BlockCopy(TestImages.Png, 0, buf, 0, 8);
            // The full 8-byte PNG signature goes at offset 0, and only its first 4 bytes at offset
            // 60, where the buffer ends.
            Buffer.BlockCopy(TestImages.Png, 0, buf, 60, 4);
            int png = SigHelper.FileSignatures.Values.Single(s => s.extension == ".png").ID;

            Assert.Equal(new List<int> { png }, SigHelper.CheckForSignatures(buf, 0));
            // At offset 60 only 4 bytes remain, too few for the whole header, so a partial match
            // must not count.
            Assert.Empty(SigHelper.CheckForSignatures(buf, 60));
            // Offset 64 equals the buffer length, so no bytes are left to compare.
            Assert.Empty(SigHelper.CheckForSignatures(buf, 64));
            // FileSignatures is shared by all tests in the process, so the flag is restored in the
            // finally block even if the assertion fails.
            SigHelper.FileSignatures[png].Enabled = false;
            try
            {
                Assert.Empty(SigHelper.CheckForSignatures(buf, 0));
            }
            finally
            {
                SigHelper.FileSignatures[png].Enabled = true;
            }
        }
    }
}
