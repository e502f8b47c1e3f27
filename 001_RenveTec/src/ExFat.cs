/*
 * Reads a FAT boot sector and derives the volume layout, loads the FAT into a cluster map, and
 * walks directory clusters recursively to build a flat table of files and folders keyed by
 * reference number. Files are recovered either by following their cluster chain or by reading
 * contiguous sectors from their first sector, into a file or a memory stream. A full scan reads
 * the volume in parts and hands each to a worker thread, which checks cluster starts against known
 * file starts and otherwise looks for signatures. ProcessFirstSector must run before GetFiles, and
 * GetFiles before BeginFullScan, because each relies on state the previous one fills (FatClusters,
 * RootDirectorySector, FileSectors). FileSectors and ProcessedClusters are shared across these
 * steps and live as long as the instance.
 */
namespace RenveTec
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Threading;
    using RenveTec.Signatures;
    using RenveTec.FAT;
    using RenveTec.FullScan;

    /// <summary>
    /// FileSystem implementation whose reported type is always ExFAT, while the boot-sector
    /// parsing, FAT reading and directory walking below follow FAT12/16/32 layouts.
    /// </summary>
    class ExFat : FileSystem
    {
        /// <summary>
        /// Set by RecoverCancel and cleared at the start of RecoverFile(FI, Path), which checks it
        /// after every sector it writes.
        /// </summary>
        bool cancel;

        /// <summary>
        /// Starts as ExFAT from the constructor; only ProcessFirstSector changes it, choosing
        /// FAT12, FAT16 or FAT32 by cluster count. ReadFatClusters and GetFATDataRuns only do work
        /// for FAT16 and FAT32.
        /// </summary>
        public FileSystemTypes FATType { get; set; }

        /// <summary>
        /// Directory clusters already read by ProcessFATDirectories. It is kept for the life of the
        /// instance, so a cluster listed once stops any later listing that reaches it again.
        /// </summary>
        public List<uint> ProcessedClusters = new List<uint>();

        public ExFat()
        {
            this.FATType = FileSystemTypes.ExFAT;
            // Maps a cluster number to the raw value of its FAT entry, which is the next cluster
            // of the chain or an end or free marker.
            this.FatClusters = new Dictionary<uint, uint>();
            Sync = new object();
            // Created empty here; GetFiles and the full scan fill it, so the scan can recognise
            // sectors where a known file begins.
            this.FileSectors = new Dictionary<ulong, ulong>();
        }

        //////////////////////////FAT vars //////////////////////////////////
        public Dictionary<uint, uint> FatClusters { get; set; }

        /// <summary>
        /// Key is a volume-relative sector where a file starts, value is that file's reference.
        /// GetFiles adds listed files, DoWork adds signature hits, and BeginFullScan reads the
        /// sorted keys to size lost files.
        /// </summary>
        private Dictionary<ulong, ulong> FileSectors { get; set; }

        public ulong BPB_RootEntCnt { get; set; }
        public ulong BPB_TotSec16 { get; set; }
        public ulong BPB_TotSec32 { get; set; }
        /// <summary>
        /// Sectors per FAT copy, taken from the 16-bit field when that field is non-zero and from
        /// the 32-bit field otherwise.
        /// </summary>
        public ulong FATSz { get; set; }
        public ulong BPB_FATSz16 { get; set; }
        public ulong BPB_FATSz32 { get; set; }
        public ulong BPB_ResvdSecCnt { get; set; }
        public ulong BPB_NumFATs { get; set; }
        /// <summary>
        /// Sectors used by a fixed root directory; left at its default 0 when BPB_RootEntCnt is 0.
        /// </summary>
        public ulong RootDirSectors { get; set; }
        public ulong FirstDataSector { get; set; }
        public ulong TotalSects { get; set; }
        public ulong DataSec { get; set; }
        public ulong CountOfClusters { get; set; }
        /// <summary>
        /// Sector where cluster 0 would start, so cluster N begins at FirstClusterSector + N *
        /// SectorsInCluster. Every sector-to-cluster conversion in this class uses it.
        /// </summary>
        public ulong FirstClusterSector { get; set; }
        public uint FAT32_BPB_RootClus { get; set; }
        /// <summary>
        /// Sector where directory listing starts in GetFiles.
        /// </summary>
        public ulong RootDirectorySector { get; set; }

        //////////////////////////////////////////////////////////////////


        public void ProcessFirstSector(byte[] bytes, long offset)
        {
            // Parses the boot sector in bytes at its little-endian BPB offsets, derives the
            // layout, picks the FAT type, then loads the FAT. offset is the volume's starting
            // position and is passed through to every sector read.
            SendMessageToLog("Process logical disk");

            ////////////////////////FAT////////////////////////////////////
            this.BytesPerSector = BitConverter.ToUInt16(bytes, 0x0b);
            // ToChar reads two bytes as a UTF-16 char and the cast to byte keeps only the low one,
            // which is the byte at 0x0d; the same holds for 0x10 below.
            this.SectorsInCluster = (byte)BitConverter.ToChar(bytes, 0x0d);
            this.BPB_ResvdSecCnt = (ulong)BitConverter.ToUInt16(bytes, 0x0e);
            this.BPB_NumFATs = (byte)BitConverter.ToChar(bytes, 0x10);
            this.BPB_RootEntCnt = (ulong)BitConverter.ToUInt16(bytes, 0x11);
            this.BPB_TotSec16 = (ulong)BitConverter.ToUInt16(bytes, 0x13);
            this.BPB_TotSec32 = BitConverter.ToUInt32(bytes, 0x20);
            this.BPB_FATSz16 = BitConverter.ToUInt16(bytes, 0x16);
            this.BPB_FATSz32 = BitConverter.ToUInt32(bytes, 0x24);

            SendMessageToLog("BPB_BytsPerSec: " + this.BytesPerSector.ToString());
            SendMessageToLog("BPB_SecPerClus: " + this.SectorsInCluster.ToString());
            SendMessageToLog("BPB_ResvdSecCnt: " + this.BPB_ResvdSecCnt.ToString());
            SendMessageToLog("BPB_NumFATs: " + this.BPB_NumFATs.ToString());
            SendMessageToLog("BPB_RootEntCnt: " + this.BPB_RootEntCnt.ToString());
            SendMessageToLog("BPB_TotSec16: " + this.BPB_TotSec16.ToString());
            SendMessageToLog("BPB_TotSec32: " + this.BPB_TotSec32.ToString());
            SendMessageToLog("BPB_FATSz16: " + this.BPB_FATSz16.ToString());
            SendMessageToLog("BPB_FATSz32: " + this.BPB_FATSz32.ToString());
            //////////////////////////////////////////////////////
            if (this.BPB_RootEntCnt != 0)
            {
                // Rounds up to whole sectors: 512 entries * 32 bytes = 16384, plus 511, divided by
                // 512 gives 32 sectors.
                this.RootDirSectors = ((this.BPB_RootEntCnt * 32) + (this.BytesPerSector - 1)) / this.BytesPerSector;
            }

            if (this.BPB_FATSz16 != 0)
            {
                // The 16-bit size is zero on FAT32 volumes, which makes the choice fall to the
                // 32-bit field.
                this.FATSz = this.BPB_FATSz16;
            }
            else
            {
                this.FATSz = this.BPB_FATSz32;
            }            
            SendMessageToLog("FATSz: " + this.FATSz.ToString());

            // Example: 32 reserved sectors, 2 FATs of 1000 sectors and no fixed root give 32 +
            // 2000 + 0 = 2032.
            this.FirstDataSector = this.BPB_ResvdSecCnt + (this.BPB_NumFATs * this.FATSz) + this.RootDirSectors;
            SendMessageToLog("FirstDataSector: " + this.FirstDataSector.ToString());

            if (this.BPB_TotSec16 != 0)
            {
                this.TotalSects = this.BPB_TotSec16;
            }
            else
            {
                this.TotalSects = this.BPB_TotSec32;
            }

            SendMessageToLog("TotalSects: " + this.TotalSects.ToString());

            // Unsigned arithmetic, so TotalSects must be larger than the reserved, FAT and root
            // sectors together.
            ulong dataSec = this.TotalSects - (this.BPB_ResvdSecCnt + (this.BPB_NumFATs * this.FATSz) + this.RootDirSectors);
            SendMessageToLog("DataSec: " + dataSec.ToString());
            // Whole clusters only; a SectorsInCluster of 0 throws DivideByZeroException here.
            this.CountOfClusters = dataSec / this.SectorsInCluster;
            SendMessageToLog("CountOfClusters: " + this.CountOfClusters.ToString());

            // Cluster-count limits from the FAT specification: below 4085 is FAT12, below 65525 is
            // FAT16, anything else FAT32. For FAT12, RootDirectorySector and FirstClusterSector
            // keep their earlier values.
            if (this.CountOfClusters < 4085)
            {
                this.FATType = FileSystemTypes.FAT12;
            }
            else
            {
                if (this.CountOfClusters < 65525)
                {
                    this.FATType = FileSystemTypes.FAT16;
                    // On FAT16 the fixed root directory follows the FAT copies, and
                    // FirstClusterSector is set to that same sector.
                    this.RootDirectorySector = this.BPB_ResvdSecCnt + (this.BPB_NumFATs * this.FATSz);
                    this.FirstClusterSector = this.RootDirectorySector;
                }
                else
                {
                    this.FATType = FileSystemTypes.FAT32;
                    // Re-reads the FAT size from the 32-bit field at 0x24.
                    this.FATSz = BitConverter.ToUInt32(bytes, 0x24);
                    this.FAT32_BPB_RootClus = BitConverter.ToUInt32(bytes, 0x2c);
                    this.RootDirectorySector = this.BPB_ResvdSecCnt + (this.BPB_NumFATs * this.FATSz);
                    // Chosen so the root cluster maps back to RootDirectorySector. Example:
                    // RootDirectorySector 2032, root cluster 2, 8 sectors per cluster gives 2032 -
                    // 16 = 2016, and cluster 5 then starts at 2016 + 40 = 2056. The subtraction is
                    // unsigned, so the root cluster times the cluster size must not exceed
                    // RootDirectorySector.
                    this.FirstClusterSector = this.RootDirectorySector - ((this.FAT32_BPB_RootClus) * this.SectorsInCluster);
                }
            }

            SendMessageToLog("RootDirectorySector: " + this.RootDirectorySector.ToString());
            SendMessageToLog("FirstClusterSector: " + this.FirstClusterSector.ToString());
            SendMessageToLog("FATType: " + (this.FATType).ToString());
            ///////////////////////////////////////////////////////////////////////////

            SendMessageToLog("First Fat sector: " + this.BPB_ResvdSecCnt.ToString());
            SendMessageToLog("Fat size: " + this.FATSz.ToString());

            // Has to follow the type decision, because ReadFatClusters chooses the entry width
            // from FATType.
            ReadFatClusters(offset);
            // Copies the count into the base property that BeginFullScan uses to size the scan.
            TotalSectors = TotalSects;
        }

        /// <summary>
        /// Reads the first FAT copy sector by sector starting at BPB_ResvdSecCnt and stores each
        /// entry under consecutive cluster numbers from 0. A 512-byte sector holds 256 FAT16
        /// entries or 128 FAT32 entries. For any other FATType the sectors are read but nothing is
        /// stored.
        /// </summary>
        public void ReadFatClusters(long offset)
        {
            byte[] bytes;
            uint ClusterNumber = 0;
            uint tmp = 0;
            ushort utmp = 0;
            for (long i = 0; i < (long)this.FATSz; i++)
            {
                bytes = ReadSector((long)this.BPB_ResvdSecCnt + i, (uint)this.BytesPerSector, offset);

                if (this.FATType == FileSystemTypes.FAT16)
                {
                    for (int z = 0; z < this.BytesPerSector; z += 2)
                    {
                        utmp = BitConverter.ToUInt16(bytes, z);
                        FatClusters[ClusterNumber] = utmp;
                        ClusterNumber++;
                    }
                }

                if (this.FATType == FileSystemTypes.FAT32)
                {
                    for (int z = 0; z < this.BytesPerSector; z += 4)
                    {
                        tmp = BitConverter.ToUInt32(bytes, z);
                        // Shifting left then right by 4 clears the top four bits and keeps the
                        // 28-bit FAT32 value, so 0xFFFFFFFF becomes 0x0FFFFFFF.
                        tmp <<= 4;
                        tmp >>= 4;
                        FatClusters[ClusterNumber] = tmp;
                        ClusterNumber++;
                    }
                }
            }
        }

        /// <summary>
        /// Same chain walk as the overload below, with no cap on its length.
        /// </summary>
        public List<DataRun> GetFATDataRuns(uint StartCluster)
        {
            return GetFATDataRuns(StartCluster, uint.MaxValue);
        }

        /// <summary>
        /// Follows the FAT chain from StartCluster, collects the clusters in order, then merges
        /// neighbouring numbers into runs. A start at or beyond CountOfClusters gives an empty
        /// list. For a type other than FAT16 or FAT32 the result is a single run of length 1. If
        /// the start cluster has no entry in FatClusters, the indexer throws KeyNotFoundException.
        /// </summary>
        public List<DataRun> GetFATDataRuns(uint StartCluster, uint max)
        {
            List<DataRun> runs = new List<DataRun>();
            List<uint> Clusters = new List<uint>();
            if (StartCluster < this.CountOfClusters)
            {
                Clusters.Add(StartCluster);
                if (FATType == FileSystemTypes.FAT32)
                {
                    // Values 0, 1 and 2, and anything from 0x0FFFFFF8 upward, end the chain. The
                    // loop also stops when the next cluster has no FAT entry or is already in the
                    // list, which ends cycles.
                    while ((2 < this.FatClusters[StartCluster]) && (this.FatClusters[StartCluster] < 0xFFFFFF8))
                    {
                        if (!this.FatClusters.ContainsKey(this.FatClusters[StartCluster])
                            || Clusters.Contains(this.FatClusters[StartCluster]))
                        {
                            break;
                        }

                        Clusters.Add(this.FatClusters[StartCluster]);
                        StartCluster = this.FatClusters[StartCluster];

                        // Checked after the add, so a capped walk can hold max + 1 clusters; a cap
                        // of 100 gives up to 101.
                        if (Clusters.Count > max)
                        {
                            break;
                        }
                    }
                }
                if (FATType == FileSystemTypes.FAT16)
                {
                    while ((2 < this.FatClusters[StartCluster]) && (this.FatClusters[StartCluster] < 0xFFF8))
                    {
                        // In the FAT16 walk, only a repeat of a cluster that is already in the
                        // list ends the loop early.
                        if (Clusters.Contains(this.FatClusters[StartCluster]))
                            break;

                        Clusters.Add(this.FatClusters[StartCluster]);
                        StartCluster = this.FatClusters[StartCluster];
                    }
                }

                // Example: chain 5, 6, 7, 10 gives runs (5, 3) and (10, 1).
                DataRun rn = new DataRun();
                rn.StartCluster = Clusters[0];
                rn.Length = 1;

                for (int i = 1; i < Clusters.Count; i++)
                {
                    // A cluster that does not directly follow the current run closes that run and
                    // starts a new one.
                    if (rn.StartCluster + rn.Length != Clusters[i])
                    {
                        runs.Add(new DataRun() { Length = rn.Length, StartCluster = rn.StartCluster });
                        rn = new DataRun();
                        rn.StartCluster = Clusters[i];
                        rn.Length = 1;
                    }
                    else
                    {
                        rn.Length = rn.Length + 1;
                    }
                }
                // Adds the last open run after the loop, so a one-cluster chain gives one run of
                // length 1.
                runs.Add(rn);
            }
            return runs;
        }

        /// <summary>
        /// Decodes one 32-byte short-name directory entry. A non-directory whose trimmed name is
        /// still 11 characters is split into 8.3 form: "README  TXT" becomes "README.TXT". "FILE
        /// " trims to "FILE" and gets no dot. A name with a trailing blank in its extension, such
        /// as "ABC     TX ", trims to 10 characters and keeps its inner spaces.
        /// </summary>
        public FatEntity GetFatEntity(byte[] bytes)
        {
            FatEntity fentity = new FatEntity();

            Encoding asciiEncoding = Encoding.ASCII;
            string ttt1 = asciiEncoding.GetString(bytes, 0, 11);
            fentity.Name = ttt1.Trim();
            fentity.Attribute = (Attributes)(byte)BitConverter.ToChar(bytes, 0xb);

            if ((((byte)fentity.Attribute & (byte)Attributes.ATTR_DIRECTORY)) == 0 && (fentity.Name.Length == 11))
            {
                fentity.Name = fentity.Name.Substring(0, 8).Trim() + "." + fentity.Name.Substring(8, 3);
            }


            // Low and high halves of the starting cluster; the callers join them as HI << 16 plus
            // LO.
            fentity.DIR_FstClusLO = BitConverter.ToUInt16(bytes, 0x1a);
            fentity.DIR_FstClusHI = BitConverter.ToUInt16(bytes, 0x14);
            // Passes the word at 0x10 together with the word at 0x0E. The last-access field has
            // only one word, so 0 is passed with it.
            fentity.DateCreated = FatEntity.GetDateTime(BitConverter.ToUInt16(bytes, 0x10), BitConverter.ToUInt16(bytes, 0x0e));
            fentity.LastAccess = FatEntity.GetDateTime(BitConverter.ToUInt16(bytes, 0x12), 0);
            fentity.DateWrite = FatEntity.GetDateTime(BitConverter.ToUInt16(bytes, 0x18), BitConverter.ToUInt16(bytes, 0x16));

            fentity.FileSize = BitConverter.ToUInt32(bytes, 0x1c);

            // A first byte of 0xE5 marks a deleted entry in FAT. That byte has replaced the name's
            // first character, so the name shows '_' in its place.
            if (bytes[0] == 0xE5)
            {
                fentity.IsDeleted = true;
                fentity.Name = "_" + fentity.Name.Substring(1);
            }

            return fentity;
        }

        /// <summary>
        /// Builds the entry name from long-name fragments, which the caller has already put in
        /// reading order. Each fragment gives 13 UTF-16 characters taken from offsets 0x01, 0x0E
        /// and 0x1C. The text is cut at the first NUL, which drops the padding after it. All other
        /// fields come from the short entry in bytes.
        /// </summary>
        public FatEntity GetFatEntity(byte[] bytes, List<PartLongName> Names)
        {
            FatEntity fentity = new FatEntity();

            string fullname = string.Empty;
            foreach (var name in Names)
            {
                Encoding UnicodeEncoding = Encoding.Unicode;

                fullname += UnicodeEncoding.GetString(name.bytes, 0x1, (0xa));
                fullname += UnicodeEncoding.GetString(name.bytes, 0xe, (0xc));
                fullname += UnicodeEncoding.GetString(name.bytes, 0x1c, (0x04));
            }
            if (fullname.IndexOf('\0') != -1)
                fullname = fullname.Substring(0, fullname.IndexOf('\0')).Trim();

            fentity.Name = fullname.Trim();
            fentity.Attribute = (Attributes)(byte)BitConverter.ToChar(bytes, 0xb);
            fentity.DIR_FstClusLO = BitConverter.ToUInt16(bytes, 0x1a);
            fentity.DIR_FstClusHI = BitConverter.ToUInt16(bytes, 0x14);
            fentity.DateCreated = FatEntity.GetDateTime(BitConverter.ToUInt16(bytes, 0x10), BitConverter.ToUInt16(bytes, 0x0e));
            fentity.LastAccess = FatEntity.GetDateTime(BitConverter.ToUInt16(bytes, 0x12), 0);
            fentity.DateWrite = FatEntity.GetDateTime(BitConverter.ToUInt16(bytes, 0x18), BitConverter.ToUInt16(bytes, 0x16));
            fentity.FileSize = BitConverter.ToUInt32(bytes, 0x1c);

            if (bytes[0] == 0xE5)
            {
                fentity.IsDeleted = true;
                // The long name is changed only when its first character has code 0xE5. An empty
                // name throws IndexOutOfRangeException here, which the caller's catch handles by
                // skipping the entry.
                if (fentity.Name[0] == 0xE5)
                    fentity.Name = "_" + fentity.Name.Substring(1);
            }

            return fentity;
        }

        /// <summary>
        /// Lists the directory that starts at SectorNumber and, through recursion, all directories
        /// below it. The result is one flat dictionary keyed by reference. StartNumber is shared by
        /// ref across the recursion, so every entry gets a unique, increasing reference. Any
        /// exception outside the per-entry handlers makes it return an empty dictionary.
        /// </summary>
        private Dictionary<ulong, FileInformation> ProcessFATDirectories(ulong SectorNumber, ref ulong StartNumber, FileInformation Parent)
        {
            try
            {
                Dictionary<ulong, FileInformation> result = new Dictionary<ulong, FileInformation>();
                // Converts the sector back to a cluster: with FirstClusterSector 2016 and 8
                // sectors per cluster, sector 2032 is cluster 2.
                uint ClusterNumber = (uint)((SectorNumber - this.FirstClusterSector) / this.SectorsInCluster);
                List<uint> Clusters = new List<uint>();

                if (ClusterNumber < (this.CountOfClusters))
                {
                    Clusters.Add(ClusterNumber);
                    // The same chain walk as GetFATDataRuns, with the end marker chosen by type
                    // and the same stops for missing entries and cycles.
                    while ((2 < this.FatClusters[ClusterNumber]) && (this.FatClusters[ClusterNumber] < (this.FATType == FileSystemTypes.FAT16 ? 0xFFF8 : 0xFFFFFF8)))
                    {
                        if (!this.FatClusters.ContainsKey(this.FatClusters[ClusterNumber]) ||
                            Clusters.Contains(this.FatClusters[ClusterNumber]))
                        {
                            break;
                        }
                        Clusters.Add(this.FatClusters[ClusterNumber]);
                        ClusterNumber = this.FatClusters[ClusterNumber];
                    }
                }

                bool err = false;
                bool isEnd = false;

                List<FatEntity> fsentries = new List<FatEntity>();

                for (int z = 0; z < Clusters.Count; z++)
                {
                    if (isEnd)
                        break;

                    ClusterNumber = Clusters[z];

                    // Reaching a cluster that was already listed ends this directory, which stops
                    // loops between directories and repeated listings.
                    if (ProcessedClusters.Contains(ClusterNumber))
                        break;

                    ProcessedClusters.Add(ClusterNumber);
                    ulong SectorN = this.FirstClusterSector + ClusterNumber * this.SectorsInCluster;
                    // The read takes a byte position: sector times sector size, plus the volume
                    // Offset.
                    byte[] bytes = ReadSectorsOverlapped((long)SectorN * this.BytesPerSector + Offset, (int)this.SectorsInCluster * (int)this.BytesPerSector, out err);

                    for (int j = 0; j < this.SectorsInCluster * this.BytesPerSector; j += 32)
                    {
                        FatEntity fentity = null;

                        try
                        {
                            byte[] tmp = new byte[32];
                            Buffer.BlockCopy(bytes, j, tmp, 0, 32);

                            // Entries whose first byte is 0x2E are the "." and ".." entries, which
                            // are skipped.
                            if (tmp[0] == 0x2e)
                                continue;

                            // A zero first byte marks the end of a FAT directory. isEnd then stops
                            // both this loop and the loop over the remaining clusters.
                            if (tmp[0] == 0)
                            {
                                isEnd = true;
                                break;
                            }

                            // A first byte that appears in Breaks also counts as the end of the
                            // directory.
                            if (Breaks.Contains(tmp[0]))
                            {
                                isEnd = true;
                                break;
                            }

                            Attributes attr = (Attributes)tmp[0x0b];

                            // Attribute bytes above 0x3F are treated as the end of valid entries.
                            if (tmp[0x0b] > 0x3F)
                            {
                                isEnd = true;
                                break;
                            }

                            List<PartLongName> pl = new List<PartLongName>();
                            // Gathers consecutive long-name entries until the short entry that
                            // follows them. When the offset reaches the end of the cluster,
                            // reading moves on to the next cluster of the chain and marks it
                            // processed. If the chain has no next cluster, the list index throws
                            // and the catch below skips the entry.
                            while (attr == Attributes.ATTR_LONG_NAME)
                            {
                                PartLongName newEntity = new PartLongName();
                                newEntity.bytes = tmp;
                                pl.Add(newEntity);

                                byte[] temp = new byte[32];
                                j += 0x20;

                                if (j == (this.BytesPerSector * this.SectorsInCluster))
                                {
                                    z++;
                                    ClusterNumber = Clusters[z];
                                    ProcessedClusters.Add(ClusterNumber);
                                    SectorN = this.FirstClusterSector + ClusterNumber * this.SectorsInCluster;
                                    bytes = ReadSectorsOverlapped((long)SectorN * this.BytesPerSector + Offset, (int)this.SectorsInCluster * (int)this.BytesPerSector, out err);
                                    j = 0;
                                }

                                Buffer.BlockCopy(bytes, j, temp, 0, 32);
                                attr = (Attributes)temp[11];
                                tmp = temp;
                            }

                            if (pl.Count == 0)
                            {
                                fentity = GetFatEntity(tmp);
                            }
                            else
                            {
                                // Long-name fragments are stored last part first, so they are
                                // reversed before being joined.
                                pl.Reverse();
                                fentity = GetFatEntity(tmp, pl);
                            }

                            // Only an attribute exactly equal to ATTR_VOLUME_ID is skipped as a
                            // volume label.
                            if (fentity.Attribute == Attributes.ATTR_VOLUME_ID)
                                continue;

                            // A name with a character that Path.GetInvalidFileNameChars reports
                            // for the platform ends the directory listing.
                            if (fentity.Name.IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
                            {
                                isEnd = true;
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                            // An entry that fails to decode is skipped and the scan goes on to the
                            // next 32 bytes.
                            ex.ToString();
                            continue;
                        }
                        fsentries.Add(fentity);
                    }
                }
                // For every live subdirectory, records FirstClusterSector + (LO - 1) *
                // SectorsInCluster. The FAT32 branch checks this list before recursing into a
                // deleted directory.
                List<ulong> tmpClusters = new List<ulong>();
                foreach (var fsentry in fsentries)
                {
                    if ((fsentry.Attribute & Attributes.ATTR_DIRECTORY) != 0)
                    {
                        if (!fsentry.IsDeleted)
                        {
                            uint clusterN = fsentry.DIR_FstClusLO;
                            ulong SectorNumber1 = this.FirstClusterSector + (clusterN - 1) * this.SectorsInCluster;

                            tmpClusters.Add(SectorNumber1);
                        }
                    }
                }
                foreach (var fsentry in fsentries)
                {
                    try
                    {
                        if ((fsentry.Attribute & Attributes.ATTR_DIRECTORY) != 0)
                        {
                            // Dot names can still arrive here through long-name entries, so they
                            // are filtered again.
                            if ((fsentry.Name == ".") || (fsentry.Name == ".."))
                                continue;
                            FileInformation fdata = new FileInformation();
                            fdata.Attribute = fsentry.Attribute;
                            fdata.DateCreated = fsentry.DateCreated;
                            fdata.DateWrite = fsentry.DateWrite;
                            fdata.LastAccess = fsentry.LastAccess;
                            fdata.Name = fsentry.Name;
                            fdata.IsDeleted = fsentry.IsDeleted;
                            fdata.IsFile = false;
                            fdata.Size = (long)fsentry.FileSize;
                            // Post-increment: this entry gets the current number, and the children
                            // listed later get higher numbers.
                            fdata.FileReference = StartNumber++;
                            result.Add(fdata.FileReference, fdata);
                            // This loop counts only directories in TotalElements.
                            TotalElements++;

                            fdata.ParentDirectoryID = Parent.FileReference;
                            Parent.FilesInFolder++;
                            if (FATType == FileSystemTypes.FAT32)
                            {
                                // Joins both halves: HI 1 and LO 2 give cluster 65538.
                                uint temp = ((uint)fsentry.DIR_FstClusHI << 16) + fsentry.DIR_FstClusLO;
                                ulong SectorNumber1 = this.FirstClusterSector + temp * this.SectorsInCluster;
                                fdata.FirstFileSector = SectorNumber1;

                                // Runs are capped at 100 clusters here; RecoverFile rebuilds the
                                // full chain when IsInitDataRun is false.
                                fdata.DataRuns = GetFATDataRuns(temp, 100);
                                // Recurses for any directory that is not deleted, and for a
                                // deleted one only when its sector is not in tmpClusters.
                                if (!tmpClusters.Contains(SectorNumber1) || !fsentry.IsDeleted)
                                {
                                    Dictionary<ulong, FileInformation> ttt1 = ProcessFATDirectories(SectorNumber1, ref StartNumber, fdata);

                                    foreach (var rs in ttt1)
                                    {
                                        result.Add(rs.Key, rs.Value);
                                    }
                                }
                            }
                            else
                            {
                                // The non-FAT32 branch uses only the low cluster half and sets
                                // neither DataRuns nor FirstFileSector for directories.
                                Dictionary<ulong, FileInformation> ttt1 = ProcessFATDirectories(this.FirstClusterSector + (UInt64)(fsentry.DIR_FstClusLO * this.SectorsInCluster), ref StartNumber, fdata);

                                foreach (var tmp in ttt1)
                                {
                                    result.Add(tmp.Key, tmp.Value);
                                }
                            }
                        }
                        else
                        {
                            FileInformation fdata = new FileInformation();
                            fdata.Attribute = fsentry.Attribute;
                            fdata.DateCreated = fsentry.DateCreated;
                            fdata.DateWrite = fsentry.DateWrite;
                            fdata.LastAccess = fsentry.LastAccess;
                            fdata.Name = fsentry.Name;
                            fdata.IsDeleted = fsentry.IsDeleted;
                            fdata.IsFile = true;
                            fdata.Size = (long)fsentry.FileSize;
                            fdata.Extension = FileType.GetExtension(fdata);

                            // Files combine both halves on every FAT type.
                            uint temp = ((uint)fsentry.DIR_FstClusHI << 16) + fsentry.DIR_FstClusLO;
                            ulong SectorNumber1 = this.FirstClusterSector + temp * this.SectorsInCluster;
                            fdata.FirstFileSector = SectorNumber1;

                            fdata.DataRuns = GetFATDataRuns(temp, 100);

                            fdata.FileReference = StartNumber++;
                            result.Add(fdata.FileReference, fdata);

                            fdata.ParentDirectoryID = Parent.FileReference;
                            Parent.FilesInFolder++;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure on one entry drops only that entry; entries already added stay
                        // in the result.
                        ex.ToString();
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                ex.ToString();
                // Because of this catch, a directory that fails as a whole still appears in its
                // parent, with no children.
                return new Dictionary<ulong, FileInformation>();
            }
        }

        /// <summary>
        /// Runs the same boot-sector arithmetic as ProcessFirstSector but does not change FATType,
        /// RootDirectorySector or FirstClusterSector; it only logs their current values. It does
        /// not read the FAT, so FatClusters stays as it was.
        /// </summary>
        internal override void Init(byte[] bytes)
        {
            SendMessageToLog("Process logical disk");

            ////////////////////////FAT////////////////////////////////////
            this.BytesPerSector = BitConverter.ToUInt16(bytes, 0x0b);
            this.SectorsInCluster = (byte)BitConverter.ToChar(bytes, 0x0d);
            this.BPB_ResvdSecCnt = (ulong)BitConverter.ToUInt16(bytes, 0x0e);
            this.BPB_NumFATs = (byte)BitConverter.ToChar(bytes, 0x10);
            this.BPB_RootEntCnt = (ulong)BitConverter.ToUInt16(bytes, 0x11);
            this.BPB_TotSec16 = (ulong)BitConverter.ToUInt16(bytes, 0x13);
            this.BPB_TotSec32 = BitConverter.ToUInt32(bytes, 0x20);
            this.BPB_FATSz16 = BitConverter.ToUInt16(bytes, 0x16);
            this.BPB_FATSz32 = BitConverter.ToUInt32(bytes, 0x24);

            SendMessageToLog("BPB_BytsPerSec: " + this.BytesPerSector.ToString());
            SendMessageToLog("BPB_SecPerClus: " + this.SectorsInCluster.ToString());
            SendMessageToLog("BPB_ResvdSecCnt: " + this.BPB_ResvdSecCnt.ToString());
            SendMessageToLog("BPB_NumFATs: " + this.BPB_NumFATs.ToString());
            SendMessageToLog("BPB_RootEntCnt: " + this.BPB_RootEntCnt.ToString());
            SendMessageToLog("BPB_TotSec16: " + this.BPB_TotSec16.ToString());
            SendMessageToLog("BPB_TotSec32: " + this.BPB_TotSec32.ToString());
            SendMessageToLog("BPB_FATSz16: " + this.BPB_FATSz16.ToString());
            SendMessageToLog("BPB_FATSz32: " + this.BPB_FATSz32.ToString());
            //////////////////////////////////////////////////////
            if (this.BPB_RootEntCnt != 0)
            {
                this.RootDirSectors = ((this.BPB_RootEntCnt * 32) + (this.BytesPerSector - 1)) / this.BytesPerSector;
            }

            if (this.BPB_FATSz16 != 0)
            {
                this.FATSz = this.BPB_FATSz16;
            }
            else
            {
                this.FATSz = this.BPB_FATSz32;
            }
            SendMessageToLog("FATSz: " + this.FATSz.ToString());

            this.FirstDataSector = this.BPB_ResvdSecCnt + (this.BPB_NumFATs * this.FATSz) + this.RootDirSectors;
            SendMessageToLog("FirstDataSector: " + this.FirstDataSector.ToString());

            // The 16-bit total is used when non-zero, otherwise the 32-bit one.
            this.TotalSects = this.BPB_TotSec16 != 0 ? this.BPB_TotSec16 : this.BPB_TotSec32;
            SendMessageToLog("TotalSects: " + this.TotalSects.ToString());

            ulong dataSec = this.TotalSects - (this.BPB_ResvdSecCnt + (this.BPB_NumFATs * this.FATSz) + this.RootDirSectors);
            SendMessageToLog("DataSec: " + dataSec.ToString());
            this.CountOfClusters = dataSec / this.SectorsInCluster;
            SendMessageToLog("CountOfClusters: " + this.CountOfClusters.ToString());

            SendMessageToLog("RootDirectorySector: " + this.RootDirectorySector.ToString());
            SendMessageToLog("FirstClusterSector: " + this.FirstClusterSector.ToString());
            SendMessageToLog("FATType: " + (this.FATType).ToString());
            ///////////////////////////////////////////////////////////////////////////

            SendMessageToLog("First Fat sector: " + this.BPB_ResvdSecCnt.ToString());
            SendMessageToLog("Fat size: " + this.FATSz.ToString());
            this.TotalSectors = TotalSects;
        }

        internal override FileSystemTypes FileSystemType
        {
            // Always ExFAT, whatever FATType holds.
            get { return FileSystemTypes.ExFAT; }
        }

        /// <summary>
        /// Builds the tree shown to callers. It holds a node with reference 333 and an empty name
        /// whose parent is 1, a "Root" node 99999999 under 333, a "Lost Files" node 666 under 333,
        /// and everything listed from RootDirectorySector numbered from 10000000 upward.
        /// RootDirectoryID is set to the "Root" reference, and the result is also stored in Files.
        /// </summary>
        public override Dictionary<ulong, FileInformation> GetFiles()
        {
            TotalElements = 0;
            ulong start = 10000000;
            Dictionary<ulong, FileInformation> result1 = new Dictionary<ulong, FileInformation>();
            FileInformation rootfi = new FileInformation();
            rootfi.Name = "";
            rootfi.FileReference = 333;
            rootfi.ParentDirectoryID = 1;
            // The node 333 gets two increments, one for each of its children, "Root" and "Lost
            // Files".
            rootfi.FilesInFolder++;
            RootDirectoryID = 99999999;
            rootfi.FilesInFolder++;
            result1.Add(rootfi.FileReference, rootfi);

            FileInformation rootfi1 = new FileInformation();
            rootfi1.Name = "Root";
            rootfi1.FileReference = 99999999;
            rootfi1.ParentDirectoryID = 333;
            result1.Add(rootfi1.FileReference, rootfi1);

            Dictionary<ulong, FileInformation> ttt1 = ProcessFATDirectories(RootDirectorySector, ref start, rootfi1);
            foreach (var tmp in ttt1.Values)
            {
                // Records where each listed entry starts so the full scan treats that sector as a
                // known file. Entries with the same first sector overwrite one another, and the
                // last one wins.
                FileSectors[tmp.FirstFileSector] = tmp.FileReference;
                result1.Add(tmp.FileReference, tmp);
            }

            FileInformation LostRoot = new FileInformation();
            LostRoot.Name = "Lost Files";
            LostRoot.FileReference = 666;
            LostRoot.ParentDirectoryID = 333;
            result1.Add(LostRoot.FileReference, LostRoot);

            Files = result1;

            return result1;
        }

        public override void RecoverCancel()
        {
            // Only RecoverFile(FI, Path) checks the flag, after each sector.
            cancel = true;
        }

        /// <summary>
        /// Writes FI's content to a new file at Path. With data runs, it follows the cluster chain
        /// sector by sector; without them, it copies contiguous sectors from FirstFileSector in
        /// blocks of 100. Both modes stop once FI.Size bytes are covered or cancel is set.
        /// </summary>
        public override void RecoverFile(FileInformation FI, String Path)
        {
            cancel = false;

            if (FI.DataRuns.Count > 0)
            {
                if (!FI.IsInitDataRun)
                {
                    // Replaces the capped runs from directory listing with the full chain, once
                    // per FileInformation.
                    FI.DataRuns = GetFATDataRuns(FI.DataRuns[0].StartCluster);
                    FI.IsInitDataRun = true;
                }

                List<uint> Clusters = FI.GetClusterChain();

                long clustersize = this.SectorsInCluster * this.BytesPerSector;
                // A one-cluster chain for a file larger than a cluster is taken to be contiguous.
                // Example: size 10000 with 4096-byte clusters gives z = 3, so clusters c+1 to c+3
                // are added; the size check stops reading early.
                if ((Clusters.Count == 1) && (FI.Size > clustersize))
                {
                    int z = (int)Math.Ceiling((double)FI.Size / (double)clustersize);
                    for (uint n = 1; n < z + 1; n++)
                    {
                        Clusters.Add(Clusters[0] + n);
                    }
                }
                long size = 0;
                byte[] bytes;
                BinaryWriter wr = new BinaryWriter(File.Create(Path));

                foreach (uint cluster in Clusters)
                {
                    // Cluster 0 ends the copy.
                    if (cluster == 0)
                        break;

                    ulong SectorToRead = this.FirstClusterSector + cluster * this.SectorsInCluster;
                    for (int z = 0; z < this.SectorsInCluster; z++)
                    {
                        int extrasize = (int)(this.BytesPerSector);

                        // The last sector is cut to the bytes left. With Size 1000 and 512-byte
                        // sectors, 512 then 488 bytes are written. With Size 1024, a third pass
                        // writes 0 bytes before the size check ends the loop.
                        if (size + extrasize > FI.Size)
                        {
                            extrasize = (int)(FI.Size - size);
                        }

                        bytes = ReadSector((long)SectorToRead + z, (uint)this.BytesPerSector, Offset);
                        wr.Write(bytes, 0, extrasize);
                        size += this.BytesPerSector;
                        // Progress grows by whole sectors, even when fewer bytes were written.
                        RecoveryProgressBytes += this.BytesPerSector;

                        if (((long)size > (long)FI.Size) || (cancel))
                            break;
                    }

                    if (((long)size > (long)FI.Size) || (cancel))
                        break;
                }
                wr.Close();
            }
            else
            {
                BinaryWriter wr = new BinaryWriter(File.Create(Path));
                long size = 0;

                // Contiguous mode reads 100 sectors per call. Example: Size 60000 with 512-byte
                // sectors gives fisize 118; the first block is 51200 bytes and the second is cut
                // to 8800.
                int SectorGro = (100) * (int)(this.BytesPerSector);
                long fisize = (FI.Size + this.BytesPerSector - 1) / this.BytesPerSector;
                for (long i = (long)FI.FirstFileSector; i < (long)FI.FirstFileSector + fisize; i += 100)
                {
                    if (size + SectorGro > FI.Size)
                    {
                        SectorGro = (int)(FI.Size - size);
                    }

                    byte[] bytes = ReadSector(i, (uint)SectorGro, Offset);
                    wr.Write(bytes, 0, SectorGro);
                    size += SectorGro;
                    RecoveryProgressBytes += SectorGro;

                    if (((long)size > (long)FI.Size) || (cancel))
                        break;
                }
                wr.Close();
            }
        }

        /// <summary>
        /// Remembers the last FileInformation and its cluster list, so repeated paged calls for the
        /// same object skip rebuilding the chain.
        /// </summary>
        FileInformation FI_cash = null;

        List<uint> Clusters = null;

        /// <summary>
        /// Returns the part of FI that begins SectorsOffset sectors into the file, using the same
        /// two modes as the file-writing overload. In chain mode, sizeLimit is checked only after
        /// each whole cluster, so the stream can pass it by up to one cluster.
        /// </summary>
        public override MemoryStream RecoverFile(FileInformation FI, long sizeLimit, int SectorsOffset)
        {
            if (FI.DataRuns.Count > 0)
            {
                if (!FI.IsInitDataRun)
                {
                    FI.DataRuns = GetFATDataRuns(FI.DataRuns[0].StartCluster);
                    FI.IsInitDataRun = true;
                }
                // Compares references, so a different FileInformation object for the same file
                // rebuilds the list.
                if (((object)FI != (object)FI_cash) || (Clusters == null))
                {
                    FI_cash = FI;
                    Clusters = FI.GetClusterChain();

                    long clustersize = this.SectorsInCluster * this.BytesPerSector;
                    if ((Clusters.Count == 1) && (FI.Size > clustersize))
                    {
                        int z = (int)Math.Ceiling((double)FI.Size / (double)clustersize);
                        for (uint n = 1; n < z + 1; n++)
                        {
                            Clusters.Add(Clusters[0] + n);
                        }
                    }
                }
                if (Clusters == null)
                    return new MemoryStream();

                // Example: SectorsOffset 10 with 8 sectors per cluster starts at list index 1,
                // sector 2 inside it, with size preset to 10 * 512 = 5120.
                uint starcluster = (uint)SectorsOffset / this.SectorsInCluster;

                MemoryStream res = new MemoryStream();
                long size = (long)SectorsOffset * this.BytesPerSector;
                for (int c = (int)starcluster; c < Clusters.Count; c++)
                {
                    uint cluster = Clusters[c];

                    if (cluster == 0)
                        break;

                    ulong SectorToRead = this.FirstClusterSector + cluster * this.SectorsInCluster;
                    for (int z = c == (int)starcluster ? SectorsOffset % this.SectorsInCluster : 0; z < this.SectorsInCluster; z++)
                    {
                        int extrasize = (int)(this.BytesPerSector);

                        if (size + extrasize > FI.Size)
                        {
                            extrasize = (int)(FI.Size - size);
                        }

                        byte[] bytes = ReadSector((long)SectorToRead + z, (uint)this.BytesPerSector, Offset);
                        // Clamps the write to the bytes actually returned by the read.
                        res.Write(bytes, 0, extrasize > bytes.Length ? bytes.Length : extrasize);
                        size += this.BytesPerSector;
                        RecoveryProgressBytes += this.BytesPerSector;

                        if ((long)size > (long)FI.Size)
                            break;
                    }

                    if (((long)size > (long)FI.Size) || (res.Length > sizeLimit))
                        break;
                }
                return res;
            }
            else
            {
                MemoryStream res = new MemoryStream();
                long size = 0;

                long fisize = (FI.Size + BytesPerSector - 1) / BytesPerSector;
                long start = (int)(SectorsOffset * BytesPerSector);

                long curSectorSize = 0;

                size += start;

                // Reads blocks of 100 sectors from FirstFileSector + SectorsOffset. Each block is
                // cut to the bytes left in the file and to the room left under sizeLimit, and the
                // loop ends when nothing is left. Example: a sizeLimit of 20000 cuts the first
                // 51200-byte block to 20000, and the next pass stops.
                for (long i = SectorsOffset; i < fisize; i += (100))
                {
                    curSectorSize = (100) * (this.BytesPerSector);
                    if (size + curSectorSize > FI.Size)
                    {
                        curSectorSize = (FI.Size - size);
                    }
                    if (curSectorSize + (long)res.Length > sizeLimit)
                    {
                        curSectorSize = (sizeLimit - (long)res.Length);
                    }

                    if (curSectorSize <= 0)
                        break;

                    byte[] bytes = ReadSector((long)FI.FirstFileSector + i, (uint)curSectorSize, Offset);

                    res.Write(bytes, 0, (int)curSectorSize);

                    size += curSectorSize;
                    RecoveryProgressBytes += curSectorSize;
                }
                return res;
            }
        }

        /// <summary>
        /// Incremented before each worker starts and decremented in DoWork's finally; BeginFullScan
        /// polls it until it reaches zero.
        /// </summary>
        public uint TotalFullScanThreads { get; set; }
        /// <summary>
        /// Counter used to number lost files from 1000000000 upward.
        /// </summary>
        public UInt64 TotalLostFiles { get; set; }

        public override void BeginFullScan()
        {
            // Fills scan settings from the parsed geometry, with Size in bytes.
            FSSettings settings = new FSSettings();
            settings.SectorsInCluster = this.SectorsInCluster;
            settings.Size = this.TotalSectors * (UInt64)this.BytesPerSector;
            settings.SectorSize = this.BytesPerSector;
            settings.FirstDataSector = FirstDataSector;

            BeginFullScan(settings);
        }

        /// <summary>
        /// Reads the volume in parts of 0x2000 sectors and starts a low-priority DoWork thread for
        /// each part. It also splits the volume into about 4000 map blocks and, once all workers
        /// have ended, estimates the sizes of lost files. OnFullScanCompleted is raised last.
        /// </summary>
        public override void BeginFullScan(FSSettings settings)
        {
            this.EndFullScan = false;
            int n = 0;

            this.TotalFullScanThreads = 0;
            this.TotalFullScanFiles = 0;

            ulong SizeInSectors = settings.Size / settings.SectorSize;
            ulong SectorsCount = 0x2000;
            ulong PartSize = SectorsCount * settings.SectorSize;

            bool err = false;

            int NumberOfFullScanThreads = 4000;

            // Sectors per block is SizeInSectors / 4000 rounded up, and the block count is then
            // recomputed the same way. 1,000,000 sectors give 250 per block and 4000 blocks;
            // 1,000,001 give 251 per block and 3985 blocks. A size of 0 makes SectorsInBlock 0,
            // and the next modulo throws DivideByZeroException.
            this.SectorsInBlock = (SizeInSectors % (ulong)NumberOfFullScanThreads > 0) ? SizeInSectors / (ulong)NumberOfFullScanThreads + 1 : SizeInSectors / (ulong)NumberOfFullScanThreads;
            NumberOfFullScanThreads = (int)((SizeInSectors % this.SectorsInBlock > 0) ? SizeInSectors / this.SectorsInBlock + 1 : SizeInSectors / this.SectorsInBlock);
            this.SectorsDone = 0;

            this.BlocksInfo.Clear();
            for (int k = 0; k < NumberOfFullScanThreads; k++)
            {
                BlockInfo info2 = new BlockInfo();
                info2.Number = (ulong)k;
                info2.IsFree = true;
                info2.StartSector = (ulong)k * this.SectorsInBlock;
                info2.EndSector = (ulong)(k + 1) * this.SectorsInBlock - ((ulong)1L);
                // Clamps the last block's end to SizeInSectors.
                if (info2.EndSector > SizeInSectors)
                {
                    info2.EndSector = SizeInSectors;
                }
                this.BlocksInfo.Add((ulong)k, info2);
            }

            // The first part is enlarged by diff sectors, after which z is advanced by diff. The
            // parts after the first start at diff + k * 0x2000. Example: FirstDataSector 2035 with
            // 8 sectors per cluster gives diff 3, a first part of 8195 sectors, and a second part
            // from sector 8195.
            int diff = (int)settings.FirstDataSector % this.SectorsInCluster;

            for (ulong z = 0; z < SizeInSectors; z += SectorsCount)
            {
                if (this.EndFullScan)
                    break;

                FullScanPartInfo info = new FullScanPartInfo();

                info.StartSector = z;
                info.SectorsCount = SectorsCount;
                info.Settings = settings;

                if (z == 0)
                {
                    PartSize = (SectorsCount + (ulong)diff) * settings.SectorSize;
                    info.SectorsCount = SectorsCount + (ulong)diff;
                }
                else
                {
                    PartSize = SectorsCount * settings.SectorSize;
                }

                // The final part is cut to the sectors that remain.
                if (z + SectorsCount > SizeInSectors)
                {
                    PartSize = (SizeInSectors - z) * (ulong)BytesPerSector;
                    info.SectorsCount = PartSize / settings.SectorSize;
                }
                n++;
                byte[] bytes1 = null;
                // The read happens on this thread before the worker starts, so the next part's
                // read overlaps the previous worker's scan.
                bytes1 = ReadSectorsOverlapped((long)(z * settings.SectorSize) + this.Offset, (int)PartSize, out err);
                info.StartSector = z;
                info.Bytes = bytes1;
                if (z == 0)
                {
                    z = z + (ulong)diff;
                }

                // Waits until the previous worker clears the flag as its last step, so only one
                // worker runs at a time while the next part is read.
                while (semaphor)
                {
                    Thread.Sleep(10);
                }
                semaphor = true;

                Thread t = new Thread(DoWork);
                t.Priority = ThreadPriority.Lowest;
                this.TotalFullScanThreads++;
                t.Start(info);
            }
            // Waits for every started worker to finish before the results are used.
            do
            {
                Thread.Sleep(50);
            }
            while (this.TotalFullScanThreads != 0);

            // Sizes each lost file as the distance from its sector to the next known start sector
            // in FileSectors. Example: a start at 5000, the next key at 5064 and 512-byte sectors
            // give 32768 bytes. A lost file at the last key gets no size.
            List<ulong> listsort = new List<ulong>();
            foreach (var tts in FileSectors.Keys)
            {
                listsort.Add(tts);
            }
            listsort.Sort();
            int Count = listsort.Count;
            int i = 0;
            ulong NextSec = 0;
            foreach (LostFileInfo ttt in this.LostFiles.Values)
            {
                i = listsort.IndexOf(ttt.SectorNumber);
                if ((i != -1) && (i < (Count - 1)))
                {
                    NextSec = listsort[i + 1];
                    ttt.Size = ((NextSec - ttt.SectorNumber) * settings.SectorSize);
                }
            }

            this.OnFullScanCompleted();
        }

        /// <summary>
        /// Lock object used by the workers when they add lost files and file starts and when they
        /// update SectorsDone.
        /// </summary>
        public object Sync { get; set; }

        /// <summary>
        /// Count of finished parts; every fifth one logs SectorsDone.
        /// </summary>
        public int ProcessesDone = 0;
        /// <summary>
        /// Handshake between BeginFullScan and DoWork, set before a worker starts and cleared at
        /// its end.
        /// </summary>
        bool semaphor = false;
        /// <summary>
        /// Checks one part at each cluster step. A sector before FirstDataSector marks its map
        /// block used. A sector already in FileSectors adds that file to the block. Any other
        /// sector is checked for signatures at its byte offset within the part's buffer. i is
        /// relative to the part, while StartSector and the block number are volume-relative.
        /// </summary>
        private void DoWork(object o)
        {
            try
            {
                FullScanPartInfo info = o as FullScanPartInfo;
                ulong StartSector = 0L;
                ulong BlockNumber = 0L;
                bool flag = true;
                for (ulong i = 0; i < info.SectorsCount; i = i + info.Settings.SectorsInCluster)
                {
                    flag = true;
                    StartSector = i + info.StartSector;
                    BlockNumber = StartSector / this.SectorsInBlock;
                    BlockInfo info2 = this.BlocksInfo[BlockNumber];

                    if (StartSector < FirstDataSector)
                    {
                        flag = false;
                        info2.IsFree = false;
                    }
                    else if (FileSectors.ContainsKey(StartSector))
                    {
                        flag = false;
                        info2.IsFree = false;
                        info2.Files.Add(this.FileSectors[StartSector]);
                        this.TotalFullScanFiles += (ulong)1;
                    }
                    if (flag)
                    {
                        try
                        {
                            // The second argument is the byte offset of this cluster inside
                            // info.Bytes.
                            List<int> list = SigHelper.CheckForSignatures(info.Bytes, (uint)(i * info.Settings.SectorSize));
                            if (list.Count > 0)
                            {
                                this.TotalFullScanFiles += (ulong)list.Count;
                                this.FullScanSignatures[StartSector] = list;
                                info2.IsFree = false;
                                lock (Sync)
                                {
                                    bool flag2 = true;

                                    foreach (int num in list)
                                    {
                                        if (flag2)
                                        {
                                            flag2 = false;
                                            // The sector points in FileSectors to the first hit
                                            // only, while every signature gets its own lost file.
                                            // Example: two hits at sector 9000 with TotalLostFiles
                                            // 4 give FileSectors[9000] = 1000000004 and files
                                            // 1000000004 "File5" and 1000000005 "File6". The name
                                            // is built after the increment in its initializer.
                                            if (!FileSectors.ContainsKey(StartSector))
                                                FileSectors.Add(StartSector, 1000000000 + TotalLostFiles);
                                        }

                                        var newlf = new LostFileInfo()
                                        {
                                            FileReference = 1000000000 + TotalLostFiles++,
                                            SectorNumber = StartSector,
                                            Signature = num,
                                            FileName = "File" + TotalLostFiles + SigHelper.FileSignatures[num].extension
                                        };

                                        this.LostFiles.Add(newlf.FileReference, newlf);
                                        info2.Files.Add(newlf.FileReference);
                                    }
                                }
                            }
                        }
                        catch (Exception exception)
                        {
                            SendMessageToLog(exception.ToString());
                        }
                    }
                }
                lock (Sync)
                {
                    this.SectorsDone += info.SectorsCount;
                }
            }
            catch (Exception ex)
            {
                SendMessageToLog(ex.ToString());
            }

            finally
            {
                this.TotalFullScanThreads--;
                ProcessesDone++;

                if (ProcessesDone % 5 == 0)
                {
                    SendMessageToLog((SectorsDone).ToString());
                }
            }
            // Clearing the flag lets BeginFullScan start the next worker. The catch above takes
            // every exception, so this line is still reached after an error.
            this.semaphor = false;
        }


        /// <summary>
        /// A simpler worker that only records signature hits and marks blocks used. It increments
        /// TotalFullScanThreads itself and touches neither FileSectors, LostFiles nor the handshake
        /// flag.
        /// </summary>
        private void DoWorkSimole(object o)
        {
            this.TotalFullScanThreads++;

            try
            {
                FullScanPartInfo info = o as FullScanPartInfo;
                ulong StartSector = 0L;
                ulong BlockNumber = 0L;
                for (ulong i = 0; i < info.SectorsCount; i = i + info.Settings.SectorsInCluster)
                {
                    StartSector = i + info.StartSector;
                    BlockNumber = StartSector / this.SectorsInBlock;
                    BlockInfo info2 = this.BlocksInfo[BlockNumber];
                    try
                    {
                        List<int> list = SigHelper.CheckForSignatures(info.Bytes, (uint)(i * info.Settings.SectorSize));
                        if (list.Count > 0)
                        {
                            this.FullScanSignatures[StartSector] = list;
                            info2.IsFree = false;
                        }
                    }
                    catch (Exception exception)
                    {
                        SendMessageToLog(exception.ToString());
                    }
                }
                lock (Sync)
                {
                    this.SectorsDone += info.SectorsCount;
                }
            }
            catch (Exception ex)
            {
                SendMessageToLog(ex.ToString());
            }
            finally
            {
                this.TotalFullScanThreads--;
                ProcessesDone++;

                if (ProcessesDone % 5 == 0)
                {
                    SendMessageToLog((SectorsDone).ToString());
                }
            }
        }

        /// <summary>
        /// First-byte values that make ProcessFATDirectories stop reading a directory.
        /// </summary>
        public static List<int> Breaks = new List<int>() { 0, 0x22, 0x2A, 0x2B, 0x2C, 0x2F, 0x3A, 0x3B, 0x3C, 0x3D, 0x3E, 0x3F, 0x5B, 0x5C, 0x5D, 0x7C };
        /// <summary>
        /// Resets nothing; FatClusters, FileSectors and ProcessedClusters keep their contents.
        /// </summary>
        public override void Clear()
        {

        }
    }
}
