/*
 * Reads a FAT volume. ProcessFirstSector parses the boot sector, derives the layout and FAT type,
 * and loads the FAT16 allocation table into FatClusters. GetFiles then walks the root directory
 * and, recursively, its subdirectories into a dictionary of FileInformation keyed by generated
 * references, recording each entry's first sector in FileSectors. RecoverFile copies a file's
 * clusters to disk or to a memory stream, rebuilding the chain from FatClusters or falling back to
 * contiguous sectors. BeginFullScan reads the volume in 8192-sector parts and hands each to a
 * worker thread that looks for known file starts and content signatures, building lost-file
 * records and a block usage map. ProcessFirstSector has to run before the other methods, and
 * GetFiles before a full scan so that listed files are recognized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RenveTec.FAT;
using System.Windows.Forms;
using System.Threading;
using RenveTec.FullScan;

namespace RenveTec
{
    /// <summary>
    /// Cluster numbers appear here in two forms: FAT cluster numbers, whose data starts at
    /// FirstDataSector + (n - 2) * SectorsInCluster, and translated indices counted from
    /// FirstClusterSector, which on FAT16 is the root directory's first sector; directory walking
    /// and recovery read the disk by translated index.
    /// </summary>
    public class FAT16: FileSystem
    {
        /// <summary>
        /// Counts finished worker runs; every fifth one logs SectorsDone.
        /// </summary>
        public int ProcessesDone;
        /// <summary>
        /// Set by BeginFullScan before it starts a worker and cleared by DoWork as its very last
        /// step; BeginFullScan waits on it, so a part is handed off only after the previous worker
        /// ended, while the read of the next part overlaps with that worker.
        /// </summary>
        private bool semaphor;

        /// <summary>
        /// Unknown until ProcessFirstSector classifies the volume by its cluster count; only FAT16
        /// fills FatClusters and lets directory listing recurse.
        /// </summary>
        public FileSystemTypes FATType { get; set; }
        /// <summary>
        /// Translated cluster indices already read as directory data, shared by every recursive
        /// ProcessFATDirectories call, so a cluster reached twice (through a loop or a deleted
        /// directory that reuses live space) ends that walk instead of being listed again; GetFiles
        /// does not reset it.
        /// </summary>
        public List<uint> ProcessedClusters = new List<uint>();
        
        /// <summary>
        /// Creates the empty tables and the lock object the full-scan workers share.
        /// </summary>
        public FAT16()
        {
            FATType = FileSystemTypes.Unknown;
            FatClusters = new Dictionary<uint, uint>();
            Sync = new object();
            FileSectors = new Dictionary<ulong, ulong>();
        }

        /// <summary>
        /// FAT16 entries by cluster number, as read from the first FAT copy; each value is the next
        /// cluster of a chain, with 0xFFF8 and above ending it.
        /// </summary>
        public Dictionary<uint, uint> FatClusters { get; set; }
        /// <summary>
        /// Maps a file's first sector, relative to the partition, to its FileReference; GetFiles
        /// fills it for listed entries, DoWork adds signature hits, and BeginFullScan uses the
        /// sorted keys to size lost files.
        /// </summary>
        private Dictionary<ulong, ulong> FileSectors { get; set; }

        public ulong BPB_RootEntCnt{ get; set; }
        public ulong BPB_TotSec16 { get; set; }
        public ulong BPB_TotSec32 { get; set; }
        public ulong FATSz { get; set; }
        public ulong BPB_FATSz16 { get; set; }
        
        public ulong BPB_FATSz32 { get; set; }
        public ulong BPB_ResvdSecCnt { get; set; }
        public ulong BPB_NumFATs { get; set; }
        
        /// <summary>
        /// Sectors taken by the fixed FAT12/16 root directory; stays 0 on a new instance when
        /// BPB_RootEntCnt is 0.
        /// </summary>
        public ulong RootDirSectors { get; set; }
        public ulong FirstDataSector { get; set; }
        public ulong DataSec { get; set; }
        public ulong CountOfClusters { get; set; }

        /// <summary>
        /// Base for translated cluster indices: sector = FirstClusterSector + index *
        /// SectorsInCluster.
        /// </summary>
        public ulong FirstClusterSector { get; set; }
        public uint FAT32_BPB_RootClus { get; set; }

        public ulong RootDirectorySector { get; set; }      

        /// <summary>
        /// Expects the volume's first sector; offset is passed on to ReadSector when the FAT is
        /// loaded. Fields are read at the BPB offsets of the FAT specification and logged, the
        /// layout is derived, and the FAT type is chosen from the cluster count before
        /// ReadFatClusters runs.
        /// </summary>
        public void ProcessFirstSector(byte[] bytes, long offset)
        {
            SendMessageToLog("Process logical disk");
            BytesPerSector = BitConverter.ToUInt16(bytes, 11);
            // ToChar reads two bytes and the byte cast keeps only the low one, which in
            // little-endian order is the byte at offset 13; offset 16 is read the same way.
            SectorsInCluster = (byte)BitConverter.ToChar(bytes, 13);
            BPB_ResvdSecCnt = BitConverter.ToUInt16(bytes, 14);
            BPB_NumFATs = (byte)BitConverter.ToChar(bytes, 16);
            BPB_RootEntCnt = BitConverter.ToUInt16(bytes, 17);
            BPB_TotSec16 = BitConverter.ToUInt16(bytes, 19);
            BPB_TotSec32 = BitConverter.ToUInt32(bytes, 32);
            BPB_FATSz16 = BitConverter.ToUInt16(bytes, 22);
            BPB_FATSz32 = BitConverter.ToUInt32(bytes, 36);
            SendMessageToLog(@"BPB_BytsPerSec: " + BytesPerSector.ToString());
            SendMessageToLog(@"BPB_SecPerClus: " + SectorsInCluster.ToString());
            SendMessageToLog(@"BPB_ResvdSecCnt: " + BPB_ResvdSecCnt.ToString());
            SendMessageToLog(@"BPB_NumFATs: " + BPB_NumFATs.ToString());
            SendMessageToLog(@"BPB_RootEntCnt: " + BPB_RootEntCnt.ToString());
            SendMessageToLog(@"BPB_TotSec16: " + BPB_TotSec16.ToString());
            SendMessageToLog(@"BPB_TotSec32: " + BPB_TotSec32.ToString());
            SendMessageToLog(@"BPB_FATSz16: " + BPB_FATSz16.ToString());
            SendMessageToLog(@"BPB_FATSz32: " + BPB_FATSz32.ToString());

            // Checked before either value is used as a divisor below.
            if (BytesPerSector == 0 || SectorsInCluster == 0)
            {
                throw new System.IO.InvalidDataException("Boot sector has zero bytes per sector or sectors per cluster.");
            }
            
            if (BPB_RootEntCnt != 0)
            {                
                // Rounds 32-byte entries up to whole sectors: 512 entries * 32 = 16384 bytes, and
                // (16384 + 511) / 512 = 32 sectors.
                RootDirSectors = (BPB_RootEntCnt * 32 + (BytesPerSector - 1)) / (BytesPerSector);
            }
          
            // A nonzero 16-bit FAT size wins; FAT32 volumes keep it 0 and store the size at offset
            // 36.
            if (BPB_FATSz16 != 0)
            {
                FATSz = BPB_FATSz16;
            }
            else
            {
                FATSz = BPB_FATSz32;
            }
            SendMessageToLog(@"FATSz: " + FATSz.ToString());
            // Reserved area, then all FAT copies, then the root directory; the data region starts
            // after them.
            FirstDataSector = BPB_ResvdSecCnt + (BPB_NumFATs * FATSz) + RootDirSectors;
            SendMessageToLog(@"FirstDataSector: " + FirstDataSector.ToString());

            if (BPB_TotSec16 != 0)
            {
                TotalSectors = BPB_TotSec16;
            }
            else
            {
                TotalSectors = BPB_TotSec32;
            }
            SendMessageToLog(@"TotalSects: " + TotalSectors.ToString());
            // Guards the unsigned subtraction below, which would otherwise wrap to a huge value.
            if (TotalSectors < BPB_ResvdSecCnt + (BPB_NumFATs * FATSz) + RootDirSectors)
            {
                throw new System.IO.InvalidDataException("Boot sector describes more system sectors than total sectors.");
            }
            ulong dataSec = TotalSectors - (BPB_ResvdSecCnt + (BPB_NumFATs * FATSz) + RootDirSectors);
            SendMessageToLog(@"DataSec: " + dataSec.ToString());
            // Example: 1,000,000 total sectors, 4 reserved, 2 FATs of 245 and 32 root sectors
            // leave 999,474 data sectors; at 32 sectors per cluster that is 31,233 clusters, so
            // the volume is FAT16.
            CountOfClusters = dataSec / SectorsInCluster;
            SendMessageToLog(@"CountOfClusters: " + CountOfClusters.ToString());
            // Thresholds follow the FAT specification: fewer than 4085 clusters is FAT12, fewer
            // than 65525 is FAT16. FAT12 leaves RootDirectorySector and FirstClusterSector at
            // their previous values.
            if (CountOfClusters < 4085)
            {
                FATType = FileSystemTypes.FAT12;
            }
            else if (CountOfClusters < 65525)
            {
                FATType = FileSystemTypes.FAT16;
                // The root directory follows the FATs, and translated indices count from it, so
                // index 0 is the root directory's first cluster-sized slice.
                RootDirectorySector = BPB_ResvdSecCnt + (BPB_NumFATs * FATSz);
                FirstClusterSector = RootDirectorySector;
            }
            else
            {
                FATType = FileSystemTypes.FAT32;
                FATSz = BitConverter.ToUInt32(bytes, 36);
                FAT32_BPB_RootClus = BitConverter.ToUInt32(bytes, 44);

                RootDirectorySector = BPB_ResvdSecCnt + (BPB_NumFATs * FATSz);
                // Shifted back so that index FAT32_BPB_RootClus lands on RootDirectorySector; with
                // RootClus 2 and 8 sectors per cluster it sits 16 sectors before it.
                FirstClusterSector = RootDirectorySector - (FAT32_BPB_RootClus * SectorsInCluster);

            }
            SendMessageToLog(@"RootDirectorySector: " + RootDirectorySector.ToString());
            SendMessageToLog(@"FirstClusterSector: " + FirstClusterSector.ToString());
            SendMessageToLog(@"FATType: " + FATType.ToString());
            SendMessageToLog(@"First Fat sector: " + BPB_ResvdSecCnt.ToString());
            SendMessageToLog(@"Fat size: " + FATSz.ToString());
            // Relies on FATType and FATSz set above.
            ReadFatClusters(offset);
            TotalSectors = TotalSectors;
        }

        /// <summary>
        /// Reads the first FAT copy sector by sector from BPB_ResvdSecCnt. Only FAT16 entries are
        /// decoded, as consecutive little-endian 16-bit values numbered across sector boundaries:
        /// with 512-byte sectors each sector adds 256 entries, so FAT sector i starts at cluster
        /// 256 * i. Other FAT types still read the sectors but store nothing.
        /// </summary>
        public void ReadFatClusters(long offset)
        {
            byte[]bytes;
            uint clusterNunmer = 0;
            ushort clusterValue = 0;
            for (ulong i = 0; i < FATSz; i++)
            {
                bytes = ReadSector((long)(this.BPB_ResvdSecCnt + i), this.BytesPerSector, offset);

                if (FATType == FileSystemTypes.FAT16)
                {
                    // j + 1 < BytesPerSector keeps each two-byte read inside the sector buffer,
                    // even for an odd sector size.
                    for (int j =0 ;j + 1 < BytesPerSector;j+=2)
                    {
                        clusterValue = BitConverter.ToUInt16(bytes, j);
                        FatClusters[clusterNunmer] = clusterValue;
                        clusterNunmer++;
                    }
                }
            }
        }

        /// <summary>
        /// Получить кластерные сегменты для кластера, с которого начинается файл.
        /// </summary>
        /// <param name="StartCluster">Стартовый кластер</param>
        public List<DataRun> GetFATDataRuns(uint StartCluster)
        {
            // Passes UInt32.MaxValue, so the chain is followed to its end or until it repeats.
            return GetFATDataRuns(StartCluster, UInt32.MaxValue);
        }
        /// <summary>
        /// Получить кластерные сегменты для кластера, с которого начинается файл.
        /// </summary>
        /// <param name="StartCluster">Стартовый кластер</param>
        /// <param name="max">Максимальное количество кластеров в одном элементе кластерных сегментов</param>
        public List<DataRun> GetFATDataRuns(uint StartCluster, uint max)
        {
            // Walks the FAT16 chain from StartCluster into a cluster list, then merges consecutive
            // numbers into runs. A start at or beyond CountOfClusters gives an empty list; on
            // other FAT types only the start cluster is used, giving one run of length 1.
            List<DataRun> RetValue = new List<DataRun>();
            List<uint> clusters = new List<uint>();
            if (StartCluster < CountOfClusters)
            {
                clusters.Add(StartCluster);

                if (FATType == FileSystemTypes.FAT16)
                {
                    // Entry values of 2 or less or of 0xFFF8 and above stop the walk. A cluster
                    // already in the list stops it too, so a looped chain cannot spin forever.
                    while (2 < FatClusters[StartCluster] && FatClusters[StartCluster] < 0xFFF8)
                    {
                        if (clusters.Contains(FatClusters[StartCluster]))
                        {
                            break;
                        }
                        clusters.Add(FatClusters[StartCluster]);
                        StartCluster = FatClusters[StartCluster];
                        // The check follows the Add, so up to max + 1 clusters are collected;
                        // callers passing 100 get at most 101.
                        if (clusters.Count > max)
                        {
                            break;
                        }
                    }
                }
                {
                    // Example: the chain 5, 6, 7, 10, 11 gives the runs (5, 3) and (10, 2).
                    DataRun currentDataRun = new DataRun();
                    currentDataRun.StartCluster = clusters[0];
                    currentDataRun.Length = 1;
                    for (int i =1;i < clusters.Count;i++)
                    {
                        if (currentDataRun.StartCluster + currentDataRun.Length != clusters[i])// Если кластер, полученный из FAT не является следующим, то конец текущего кластерного сегмента.
                        {
                            RetValue.Add(new DataRun() { Length = currentDataRun.Length, StartCluster = currentDataRun.StartCluster });
                            currentDataRun = new DataRun();
                            currentDataRun.StartCluster = clusters[i];
                            currentDataRun.Length = 1;
                        }
                        else
                        {
                            currentDataRun.Length += 1;
                        }
                    }
                    // The open run is added after the loop; clusters holds at least the start
                    // cluster here, so the result has at least one run.
                    RetValue.Add(currentDataRun);
                    
                }
            }
            
            return RetValue;
        }

        /// <summary>
        /// Decodes a 32-byte short-name directory entry. The 11 name bytes are ASCII-decoded and
        /// trimmed; for a file whose trimmed name is still 11 characters, the 8-character base and
        /// 3-character extension are joined with a dot, so README  TXT becomes README.TXT, while a
        /// name that trimming shortened, such as one without an extension, is left as it is.
        /// </summary>
        public FatEntity GetFatEntity(byte[] bytes)
        {
            FatEntity RetValue = new FatEntity();
            Encoding encoding = Encoding.ASCII;

            string Name = (encoding.GetString(bytes, 0, 11));
            RetValue.Name = Name.Trim();
            RetValue.Attribute = (Attributes)(byte)(BitConverter.ToChar(bytes, 11));
            
            // если это файл, то расформатируем имя файла.
            if (((byte)RetValue.Attribute & (byte)Attributes.ATTR_DIRECTORY) == 0)
            {
                if (RetValue.Name.Length == 11)
                {
                    RetValue.Name = RetValue.Name.Substring(0, 8).Trim() + "." + RetValue.Name.Substring(8, 3);
                }
            }

            // Offsets 26 and 20 hold the low and high words of the first cluster; 14 and 16 the
            // creation time and date, 18 the access date, 22 and 24 the write time and date, 28
            // the size.
            RetValue.DIR_FstClusLO = BitConverter.ToUInt16(bytes, 26);
            RetValue.DIR_FstClusHI = BitConverter.ToUInt16(bytes, 20);
            RetValue.DateCreated = FatEntity.GetDateTime(BitConverter.ToUInt16(bytes, 16), BitConverter.ToUInt16(bytes, 14));
            RetValue.LastAccess = FatEntity.GetDateTime(BitConverter.ToUInt16(bytes, 18), 0);
            RetValue.DateWrite = FatEntity.GetDateTime(BitConverter.ToUInt16(bytes, 24), BitConverter.ToUInt16(bytes, 22));
            RetValue.FileSize = BitConverter.ToUInt32(bytes, 28);

            // In FAT a first byte of 0xE5 marks a deleted entry. ASCII decoding has turned that
            // byte into '?', which is replaced with '_' so the name passes the invalid-character
            // check in ProcessFATDirectories.
            if (bytes[0] == 229)
            {
                RetValue.IsDeleted = true;
                RetValue.Name = @"_" + RetValue.Name.Substring(1);
            }
            return RetValue;
        }

        /// <summary>
        /// Builds the entry from its short-name record plus the long-name parts, which the caller
        /// passes in name order. Each part gives 13 UTF-16 characters, from offsets 1 (5 chars), 14
        /// (6) and 28 (2); the joined text is cut at the first NUL, which also drops the padding
        /// after it. Attributes, clusters, dates and size come from the short record as in the
        /// other overload.
        /// </summary>
        public FatEntity GetFatEntity(byte[] bytes, List<PartLongName> Names)
        {
            FatEntity RetValue = new FatEntity();
            string Name = string.Empty;
            foreach (PartLongName pln in Names)
            {

                Encoding encoding = Encoding.Unicode;
                Name += encoding.GetString(pln.bytes, 1, 10);
                Name += encoding.GetString(pln.bytes, 14, 12);
                Name += encoding.GetString(pln.bytes, 28, 4);
            }
            // A name that exactly fills its parts has no NUL and is kept whole.
            if (Name.IndexOf('\0') != -1)
            {
                Name = Name.Substring(0, Name.IndexOf('\0')).Trim();
            }

            RetValue.Name = Name.Trim();
            RetValue.Attribute = (Attributes)(byte)(BitConverter.ToChar(bytes, 11));
            RetValue.DIR_FstClusLO = BitConverter.ToUInt16(bytes, 26);
            RetValue.DIR_FstClusHI = BitConverter.ToUInt16(bytes, 20);
            RetValue.DateCreated = FatEntity.GetDateTime(BitConverter.ToUInt16(bytes, 16), BitConverter.ToUInt16(bytes, 14));
            RetValue.LastAccess = FatEntity.GetDateTime(BitConverter.ToUInt16(bytes, 18), 0);
            RetValue.DateWrite = FatEntity.GetDateTime(BitConverter.ToUInt16(bytes, 24), BitConverter.ToUInt16(bytes, 22));


            RetValue.FileSize = BitConverter.ToUInt32(bytes, 28);

            // Deletion is read from the short record's first byte; the long name is changed only
            // when its own first character is U+00E5.
            if (bytes[0] == 229)
            {
                RetValue.IsDeleted = true;


                if (RetValue.Name[0] == 229)
                {
                    RetValue.Name = @"_" + RetValue.Name.Substring(1);
                }
            }
            return RetValue;
        }

        /// <summary>
        /// Lists the directory held in the given translated cluster indices and recurses into
        /// subdirectories, returning every entry found, keyed by a FileReference drawn from
        /// StartNumber. One pass reads records into FatEntity items and stops at the first record
        /// that does not look like a directory entry; a second pass notes the live subdirectories;
        /// a third builds FileInformation objects and links them to Parent.
        /// </summary>
        private Dictionary<ulong, FileInformation> ProcessFATDirectories(List<uint> clusters, ref ulong StartNumber, FileInformation Parent)
        {
            Dictionary<ulong, FileInformation> RetValue = new Dictionary<ulong, FileInformation>();           
            byte[] dirSector;

            bool IsCorrectCheck = false;

            // Set by any stop condition inside the record loop; the cluster loop checks it at the
            // top, so one flag ends both loops.
            bool NeedBreak = false;
            List<FatEntity> ListOfFilesAndDirs = new List<FatEntity>();
            for (int i = 0; i < clusters.Count; i++)
            {
                if (NeedBreak)
                {
                    break;
                }

                uint currentCluster = clusters[i];
                // A cluster already read ends the whole walk, not just this cluster.
                if (ProcessedClusters.Contains(currentCluster))
                {
                    break;
                }
                ProcessedClusters.Add(currentCluster);

                // Translated index to sector, FirstClusterSector + index * SectorsInCluster, then
                // to a byte position via Offset.
                ulong SectorNumber = FirstClusterSector + currentCluster * SectorsInCluster;
                dirSector = ReadSectorsOverlapped(this.Offset + ((long)SectorNumber * BytesPerSector),
                                                    this.SectorsInCluster * (int)BytesPerSector, out IsCorrectCheck);

                // Steps through 32-byte records; the long-name loop below can also advance j and
                // switch clusters.
                for (int j = 0; j < SectorsInCluster * BytesPerSector; j += 32)
                {

                    #region Checking Directory Entities
                    byte[] dirRecord = new byte[32];
                    System.Buffer.BlockCopy(dirSector, j, dirRecord, 0, 32);
                    // Records starting with 0x2E are FAT's dot and dot-dot entries and are
                    // skipped.
                    if (dirRecord[0] != 0x2E)
                    {
                        // In FAT a zero first byte marks the end of the directory.
                        if (dirRecord[0] == 0)
                        {
                            NeedBreak = true;
                            break;
                        }
                        // A first byte listed in Breaks is taken to mean the cluster holds
                        // something other than directory records.
                        if (Breaks.Contains(dirRecord[0]))
                        {
                            NeedBreak = true;
                            break;

                        }                       
                        Attributes attributes = (Attributes)(sbyte)dirRecord[11];
                        // Attribute values above 0x3F use bits outside the six FAT defines, which
                        // is also read as non-directory data.
                        if (dirRecord[11] > (byte)0x3F)
                        {
                            NeedBreak = true;
                            break;
                        }


                        List<PartLongName> names = new List<PartLongName>();
                        // Long-name records come before their short record on disk. Each is kept
                        // whole; the loop ends on the first record whose attribute is not
                        // ATTR_LONG_NAME, leaving dirRecord at the short record and j at its
                        // offset, so the outer j += 32 moves past it.
                        while (attributes == Attributes.ATTR_LONG_NAME)
                        {
                            #region Long names
                            PartLongName p = new PartLongName();
                            p.bytes = dirRecord;
                            names.Add(p);

                            byte[] bytes2 = new byte[32];
                            j += 32;



                            // When a name crosses a cluster boundary the next listed cluster is
                            // read and marked processed, without a ProcessedClusters check.
                            // Running out of clusters drops the partial name and ends the walk.
                            if (j == BytesPerSector * SectorsInCluster)
                            {
                                i++;
                                if (i >= clusters.Count)
                                {
                                    NeedBreak = true;
                                    break;
                                }
                                currentCluster = clusters[i];
                                ProcessedClusters.Add(currentCluster);
                                SectorNumber = FirstClusterSector + currentCluster * SectorsInCluster;
                                dirSector = ReadSectorsOverlapped(this.Offset + ((long)SectorNumber * BytesPerSector),
                                                                    this.SectorsInCluster * (int)BytesPerSector, out IsCorrectCheck);
                                j = 0;
                            }
                            System.Buffer.BlockCopy(dirSector, j, bytes2, 0, 32);
                            attributes = (Attributes)(sbyte)bytes2[11];
                            dirRecord = bytes2; 
                            #endregion
                        }
                        if (NeedBreak)
                        {
                            break;
                        }

                        #endregion
                        FatEntity FatItem = null;
                        if (names.Count == 0)
                        {
                            FatItem = GetFatEntity(dirRecord);
                        }
                        else
                        {
                            // Parts were collected from the last to the first; reversing puts them
                            // in name order.
                            names.Reverse();
                            FatItem = GetFatEntity(dirRecord, names);
                        }

                        // Exact equality, so only a plain volume-label entry is left out.
                        if (FatItem.Attribute != Attributes.ATTR_VOLUME_ID)
                        {                            
                            // A name with characters invalid in a file name on the running
                            // platform ends the scan rather than being listed.
                            if (FatItem.Name.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) != -1)
                            {
                                NeedBreak = true;
                                break;
                            }
                            ListOfFilesAndDirs.Add(FatItem);
                        }
                    }
                }
            }
            #region Проверяем директории на наличие их в удаленных каталогах

            // Collects the first data sector of each subdirectory here that is not deleted.
            List<ulong> sectorNumebrsOfDeletedDirs = new List<ulong>();
            foreach (FatEntity dir in ListOfFilesAndDirs)
            {
                if (((byte)dir.Attribute & (byte)Attributes.ATTR_DIRECTORY) != 0)
                {
                    if (!dir.IsDeleted)
                    {
                        uint dirFirstCluster = dir.DIR_FstClusLO;
                        // FAT cluster number to sector: data cluster 2 starts at FirstDataSector,
                        // so cluster 5 at 4 sectors per cluster starts 12 sectors after it.
                        ulong dirFirstSectorNumber = FirstDataSector + (dirFirstCluster - 2) * this.SectorsInCluster;
                        sectorNumebrsOfDeletedDirs.Add(dirFirstSectorNumber);

                    }
                }
            }
            #endregion

            foreach (FatEntity dr in ListOfFilesAndDirs)
            {
                if (((byte)dr.Attribute & (byte)Attributes.ATTR_DIRECTORY) != 0)
                {
                    if (!((dr.Name == ".") || (dr.Name == "..")))
                    {
                        FileInformation FI = new FileInformation();
                        FI.Attribute = dr.Attribute;
                        FI.DateCreated = dr.DateCreated;
                        FI.DateWrite = dr.DateWrite;
                        FI.LastAccess = dr.LastAccess;
                        FI.Name = dr.Name;
                        FI.IsDeleted = dr.IsDeleted;
                        FI.IsFile = false;
                        FI.Size = dr.FileSize;

                        // StartNumber is passed by ref through the recursion, so references stay
                        // unique across the whole tree and the Add calls never meet a duplicate
                        // key; only directories raise TotalElements.
                        FI.FileReference = StartNumber++;
                        RetValue.Add(FI.FileReference, FI);
                        TotalElements++;
                        FI.ParentDirectoryID = Parent.FileReference;
                        Parent.FilesInFolder++;
                        // Subdirectories are entered only on FAT16, where FatClusters is filled;
                        // on other types they are listed without children.
                        if (FATType == FileSystemTypes.FAT16)
                        {
                            uint firstCluster = dr.DIR_FstClusLO;
                            ulong firstSectorNumber = FirstDataSector + (firstCluster-2) * this.SectorsInCluster;
                            FI.FirstFileSector = firstSectorNumber;
                            // With the limit of 100 the runs cover at most 101 clusters, and the
                            // recursion below reads only those; RecoverFile rebuilds the full
                            // chain from the first run.
                            FI.DataRuns = GetFATDataRuns(firstCluster, 100);
                            // dr.IsDeleted - Была ошибка при слиянии. Решено сравнивать на уделение. Это позволяет решить проблему дублирования 
                            // директорий при сборе ею корзины. Т.к. в каталоге корзины "Recycler", есть полностью соответствующие каталоги
                            // пользователей, но они не помечены как удаленные.
                            if ((!sectorNumebrsOfDeletedDirs.Contains(firstSectorNumber))||(!dr.IsDeleted))
                            {
                                // Reached for any live subdirectory, and for a deleted one only
                                // when no live sibling starts at the same sector.
                                List<uint> childClusters = FI.GetClusterChain();
                                for (int i = 0; i < childClusters.Count; i++)
                                {
                                    // FAT cluster number to translated index: index = n - 2 +
                                    // RootDirSectors / SectorsInCluster. With 32 root sectors at 4
                                    // per cluster, cluster 2 becomes index 8, whose sector
                                    // FirstClusterSector + 32 equals FirstDataSector.
                                    childClusters[i] = childClusters[i] + (uint)RootDirSectors / this.SectorsInCluster - 2;
                                }

                                // The children are linked to FI and merged flat into this result.
                                Dictionary<ulong, FileInformation> Childs =     ProcessFATDirectories(childClusters, ref StartNumber, FI);
                                foreach (KeyValuePair<ulong, FileInformation> fi in Childs)
                                {
                                    RetValue.Add(fi.Key, fi.Value);
                                }      
                     
                            }
                        }
                    }
                }
                else
                {
                    FileInformation FI = new FileInformation();
                    FI.Attribute = dr.Attribute;
                    FI.DateCreated = dr.DateCreated;
                    FI.DateWrite = dr.DateWrite;
                    FI.LastAccess = dr.LastAccess;
                    FI.Name = dr.Name;
                    FI.IsDeleted = dr.IsDeleted;
                    FI.IsFile = true;
                    FI.Size = dr.FileSize;
                    FI.Extension = FileType.GetExtension(FI);

                    // Only the low cluster word is used; FAT16 keeps the high word at 0.
                    uint firstCluster = dr.DIR_FstClusLO;
                    ulong firstSectorNumber = FirstDataSector + (firstCluster - 2) * this.SectorsInCluster;

                    FI.FirstFileSector = firstSectorNumber;
                    FI.DataRuns = GetFATDataRuns(firstCluster, 100);
                    FI.FileReference = StartNumber++;
                    RetValue.Add(FI.FileReference, FI);
                    FI.ParentDirectoryID = Parent.FileReference;
                    Parent.FilesInFolder++;
                }
            }
            return RetValue;
        }

        /// <summary>
        /// Variant that starts from a sector: it converts the sector to a translated index, follows
        /// FatClusters from that index to build the cluster list, then reads and lists records as
        /// the list-based overload does, recursing by each subdirectory's first sector.
        /// </summary>
        private Dictionary<ulong, FileInformation> ProcessFATDirectories(ulong SectorNumber, ref ulong StartNumber, FileInformation Parent)
        {
            Dictionary<ulong, FileInformation> RetValue = new Dictionary<ulong, FileInformation>();           
            byte[] dirSector;
            // Example: FirstClusterSector 494 at 4 sectors per cluster turns sector 534 into index
            // 10.
            uint currentCluster = (uint)((SectorNumber -FirstClusterSector) / SectorsInCluster);

            #region Add FAT clusters as in list

            List<uint> clusters = new List<uint>();
            if (currentCluster < CountOfClusters)
            {
                clusters.Add(currentCluster);

                // Same stop rules as GetFATDataRuns: values of 2 or less or of 0xFFF8 and above
                // end the chain, and a repeated cluster ends it.
                while (2 < FatClusters[currentCluster] && FatClusters[currentCluster] < 0xFFF8)
                {
                    if (clusters.Contains(FatClusters[currentCluster]))
                    {
                        break;
                    }
                    clusters.Add(FatClusters[currentCluster]);
                    currentCluster = FatClusters[currentCluster];
                }
            }

            #endregion

            bool IsCorrectCheck = false;

            bool NeedBreak = false;
            List<FatEntity> ListOfFilesAndDirs = new List<FatEntity>();
            for (int i = 0; i < clusters.Count; i++)
            {
                if (NeedBreak)
                {
                    break;
                }

                currentCluster = clusters[i];
                if (ProcessedClusters.Contains(currentCluster))
                {
                    break;
                }
                ProcessedClusters.Add(currentCluster);

                SectorNumber = FirstClusterSector + currentCluster * SectorsInCluster;
                dirSector = ReadSectorsOverlapped(this.Offset + ((long)SectorNumber * BytesPerSector),
                                                    this.SectorsInCluster * (int)BytesPerSector, out IsCorrectCheck);

                for (int j = 0; j < SectorsInCluster * BytesPerSector; j += 32)
                {

                    #region Checking Directory Entities
                    byte[] dirRecord = new byte[32];
                    System.Buffer.BlockCopy(dirSector, j, dirRecord, 0, 32);
                    if (dirRecord[0] != 0x2E)
                    {
                        if (dirRecord[0] == 0)
                        {
                            NeedBreak = true;
                            break;
                        }
                        if (Breaks.Contains(dirRecord[0]))
                        {
                            NeedBreak = true;
                            break;

                        }                       
                        Attributes attributes = (Attributes)(sbyte)dirRecord[11];
                        if (dirRecord[11] > (byte)0x3F)
                        {
                            NeedBreak = true;
                            break;
                        }


                        List<PartLongName> names = new List<PartLongName>();
                        while (attributes == Attributes.ATTR_LONG_NAME)
                        {
                            #region Long names
                            PartLongName p = new PartLongName();
                            p.bytes = dirRecord;
                            names.Add(p);

                            byte[] bytes2 = new byte[32];
                            j += 32;



                            if (j == BytesPerSector * SectorsInCluster)
                            {
                                i++;
                                if (i >= clusters.Count)
                                {
                                    NeedBreak = true;
                                    break;
                                }
                                currentCluster = clusters[i];
                                ProcessedClusters.Add(currentCluster);
                                SectorNumber = FirstClusterSector + currentCluster * SectorsInCluster;
                                dirSector = ReadSectorsOverlapped(this.Offset + ((long)SectorNumber * BytesPerSector),
                                                                    this.SectorsInCluster * (int)BytesPerSector, out IsCorrectCheck);
                                j = 0;
                            }
                            System.Buffer.BlockCopy(dirSector, j, bytes2, 0, 32);
                            attributes = (Attributes)(sbyte)bytes2[11];
                            dirRecord = bytes2;   
                           #endregion
                       }
                        if (NeedBreak)
                        {
                            break;
                        }

                        #endregion
                        FatEntity FatItem = null;
                        if (names.Count == 0)
                        {
                            FatItem = GetFatEntity(dirRecord);
                        }
                        else
                        {
                            names.Reverse();
                            FatItem = GetFatEntity(dirRecord, names);
                        }

                        if (FatItem.Attribute != Attributes.ATTR_VOLUME_ID)
                        {                            
                            if (FatItem.Name.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) != -1)
                            {
                                NeedBreak = true;
                                break;
                            }
                            ListOfFilesAndDirs.Add(FatItem);
                        }
                    }
                }
            }
            #region Проверяем директории на наличие их в удаленных каталогах

            List<ulong> sectorNumebrsOfDeletedDirs = new List<ulong>();
            foreach (FatEntity dir in ListOfFilesAndDirs)
            {
                if (((byte)dir.Attribute & (byte)Attributes.ATTR_DIRECTORY) != 0)
                {
                    if (!dir.IsDeleted )
                    {
                        uint dirFirstCluster = dir.DIR_FstClusLO;
                        ulong dirFirstSectorNumber = FirstDataSector + (dirFirstCluster - 2) * this.SectorsInCluster;
                        sectorNumebrsOfDeletedDirs.Add(dirFirstSectorNumber);

                    }
                }
            }
            #endregion
 
            foreach (FatEntity dr in ListOfFilesAndDirs)
            {
                if (((byte)dr.Attribute & (byte)Attributes.ATTR_DIRECTORY) != 0)
                {
                    if (!((dr.Name == ".") || (dr.Name == "..")))
                    {
                        FileInformation FI = new FileInformation();
                        FI.Attribute = dr.Attribute;
                        FI.DateCreated = dr.DateCreated;
                        FI.DateWrite = dr.DateWrite;
                        FI.LastAccess = dr.LastAccess;
                        FI.Name = dr.Name;
                        FI.IsDeleted = dr.IsDeleted;
                        FI.IsFile = false;
                        FI.Size = dr.FileSize;

                        FI.FileReference = StartNumber++;
                        RetValue.Add(FI.FileReference, FI);
                        TotalElements++;
                        FI.ParentDirectoryID = Parent.FileReference;
                        Parent.FilesInFolder++;
                        if (FATType == FileSystemTypes.FAT16)
                        {
                            uint firstCluster = dr.DIR_FstClusLO;
                            ulong firstSectorNumber = FirstDataSector + (firstCluster - 2) * this.SectorsInCluster;
                            FI.FirstFileSector = firstSectorNumber;
                            FI.DataRuns = GetFATDataRuns(firstCluster, 100);
                            // dr.IsDeleted - Была ошибка при слиянии. Решено сравнивать на уделение. Это позволяет решить проблему дублирования 
                            // директорий при сборе ею корзины. Т.к. в каталоге корзины "Recycler", есть полностью соответствующие каталоги
                            // пользователей, но они не помечены как удаленные.
                            if ((!sectorNumebrsOfDeletedDirs.Contains(firstSectorNumber)) || (!dr.IsDeleted))
                            {
                                // Recurses by first sector instead of by a translated cluster
                                // list.
                                Dictionary<ulong, FileInformation> Childs = ProcessFATDirectories(firstSectorNumber, ref StartNumber, FI);
                                foreach (KeyValuePair<ulong, FileInformation> fi in Childs)
                                {
                                    RetValue.Add(fi.Key, fi.Value);
                                }                            
                            }
                        }
                    }
                }
                else
                {
                    FileInformation FI = new FileInformation();
                    FI.Attribute = dr.Attribute;
                    FI.DateCreated = dr.DateCreated;
                    FI.DateWrite = dr.DateWrite;
                    FI.LastAccess = dr.LastAccess;
                    FI.Name = dr.Name;
                    FI.IsDeleted = dr.IsDeleted;
                    FI.IsFile = true;
                    FI.Size = dr.FileSize;
                    FI.Extension = FileType.GetExtension(FI);

                    uint firstCluster = dr.DIR_FstClusLO;
                    ulong firstSectorNumber = FirstDataSector + (firstCluster - 2) * this.SectorsInCluster;

                    FI.FirstFileSector = firstSectorNumber;
                    FI.DataRuns = GetFATDataRuns(firstCluster, 100);
                    FI.FileReference = StartNumber++;
                    RetValue.Add(FI.FileReference, FI);
                    FI.ParentDirectoryID = Parent.FileReference;
                    Parent.FilesInFolder++;
                }
            }
            return RetValue;
        }


        /// <summary>
        /// Does nothing; ProcessFirstSector parses the boot sector.
        /// </summary>
        internal override void Init(byte[] bytes)
        {
        }
        

        /// <summary>
        /// Reports FAT16 whatever FATType was detected.
        /// </summary>
        internal override FileSystemTypes FileSystemType
        {
            get { return FileSystemTypes.FAT16; }
        }

        /// <summary>
        /// Builds the tree under three fixed nodes: a nameless top node 333, then Root 99999999 and
        /// Lost Files 666, both children of 333. Entries found on disk get references from
        /// 10,000,000 upward; each one's first sector goes into FileSectors, and the result also
        /// replaces Files.
        /// </summary>
        public override Dictionary<ulong, FileInformation> GetFiles()
        {
            TotalElements = 0;
            ulong StartNumber = 10000000;
            Dictionary<ulong, FileInformation> RetValue = new Dictionary<ulong, FileInformation>();
            FileInformation fi = new FileInformation();
            fi.Name = "";
            fi.FileReference = 333;            
            fi.ParentDirectoryID = 1;
            // Counted twice, once for Root and once for Lost Files.
            fi.FilesInFolder++;
            this.RootDirectoryID = 99999999;
            fi.FilesInFolder++;
            RetValue.Add(fi.FileReference, fi);

            FileInformation RootFI = new FileInformation();
            RootFI.Name = @"Root";
            RootFI.FileReference = 99999999;
            RootFI.ParentDirectoryID = 333;
            RetValue.Add(RootFI.FileReference, RootFI);

            List<uint> rootDirClusters = new List<uint>(); 
            // The fixed root directory is split into translated indices 0 to RootDirSectors /
            // SectorsInCluster - 1, counted from its own first sector; 32 root sectors at 4 per
            // cluster give indices 0 to 7. A trailing partial cluster is not read.
            for (uint i = 0; i < RootDirSectors / SectorsInCluster; i++)
            {                
                    rootDirClusters.Add(i);
            }



            Dictionary<ulong, FileInformation> Childs = this.ProcessFATDirectories(rootDirClusters, ref StartNumber, RootFI);
        
            foreach (FileInformation fInfo in Childs.Values)
            {
                // Indexer assignment, so when two entries share a first sector the later reference
                // wins.
                this.FileSectors[fInfo.FirstFileSector] = fInfo.FileReference;
                RetValue.Add(fInfo.FileReference, fInfo);
            }
            FileInformation LostFilesInfo = new FileInformation();
            LostFilesInfo.Name = @"Lost Files";
            LostFilesInfo.FileReference = 666;
            LostFilesInfo.ParentDirectoryID = 333;
            RetValue.Add(LostFilesInfo.FileReference, LostFilesInfo);
            Files = RetValue;            
            return RetValue;
        }

       

        /// <summary>
        /// Sets the flag the disk-writing RecoverFile polls after each sector or chunk; that method
        /// clears it when it starts, so a cancel only affects a copy already running.
        /// </summary>
        public override void RecoverCancel()
        {
            cancel = true;            
        }
        bool cancel = false;
        /// <summary>
        /// Writes FI's content to a new file at Path, replacing any existing one. With data runs,
        /// the chain is rebuilt without a length limit from the first run's start cluster, turned
        /// into translated indices and copied sector by sector; without runs, FI.Size bytes are
        /// copied from FirstFileSector as contiguous sectors in chunks of 100.
        /// </summary>
        public override void RecoverFile(FileInformation FI, string Path)
        {
            cancel = false;
            if (FI.DataRuns.Count > 0)
            {
                FI.DataRuns = GetFATDataRuns(FI.DataRuns[0].StartCluster);
                List<uint> clusters = FI.GetClusterChain();

                for (int i = 0; i < clusters.Count;i++ )
                {
                    clusters[i] = clusters[i] + (uint)RootDirSectors / SectorsInCluster - 2;
                }
     
                
                // A one-cluster chain shorter than the size, as when the FAT entry after the start
                // cluster is free, is taken as contiguous: size 10,000 with 2048-byte clusters
                // gives count 5 and adds the five following indices, enough since the copy stops
                // at the size.
                long clusterSize = SectorsInCluster * BytesPerSector;
                if ((clusters.Count == 1) && (FI.Size > clusterSize))
	            {
                    int count = (int)Math.Ceiling((double)FI.Size / (double)clusterSize);
                    for (uint i = 1; i < (count + 1);i++)
    		        {
                        clusters.Add(clusters[0] + i);
                    }
	            }
                long recoveredBytes = 0;
                byte[] bytes;
                System.IO.BinaryWriter bw = new System.IO.BinaryWriter(System.IO.File.Create(Path));
                foreach(uint clusterNumber in clusters)
                {
                    // A translated index of 0 ends the copy.
                    if (clusterNumber == 0)
                    {
                        break;
                    }

                    ulong SectorNumber = FirstClusterSector + clusterNumber * SectorsInCluster;
                    for (int sectors = 0; sectors < SectorsInCluster; sectors++)
                    {
                        int sectorSize = (int)BytesPerSector;
                        // Only the part of the last sector inside the file is written, while the
                        // count still advances by a full sector. Size 1000 with 512-byte sectors
                        // writes 512 bytes, then 488, and the count of 1024 then passes the size
                        // and stops the copy.
                        if (recoveredBytes + sectorSize > FI.Size)
                        {
                            sectorSize = (int)(FI.Size - recoveredBytes); 
                        }
                        bytes = ReadSector((long)SectorNumber + sectors, this.BytesPerSector, this.Offset);
                        bw.Write(bytes, 0, sectorSize);
                        recoveredBytes += BytesPerSector;
                        RecoveryProgressBytes += BytesPerSector;
                        if (recoveredBytes > FI.Size)
                        {
                            break;
                        }
                        if (cancel)
                        {
                            break;
                        }  
                    }
                    if (recoveredBytes > FI.Size)
                    {
                        break;
                    }   
                    if (cancel)
                    {
                        break;
                    }  
                }
                bw.Close();

            }
            else
            {
                // Error! No data runs!!!
                System.IO.BinaryWriter bw = new System.IO.BinaryWriter(System.IO.File.Create(Path));
                {
                    long recoveredSize = 0;
                    {
                        {
                        byte[] bytes;
                            int readSize = (int)BytesPerSector * 100;
                            {
                                // Sectors needed, rounded up; size 60,000 with 512-byte sectors
                                // needs 118, read as 51,200 bytes and then the remaining 8,800,
                                // after which i passes the end.
                                long count = (FI.Size + BytesPerSector - 1) / (int)BytesPerSector;
                                for (long i = (long)FI.FirstFileSector; i < ((long)FI.FirstFileSector + count); i+=100)
                                {
                                    if (recoveredSize + readSize > FI.Size)
                                    {
                                        readSize = (int)(FI.Size - recoveredSize);
                                    }
                                    // ReadSector is asked for readSize bytes, which for the last
                                    // chunk is not a whole number of sectors.
                                    bytes = ReadSector(i, (uint)readSize, this.Offset);
                                    bw.Write(bytes, 0, readSize);
                                    recoveredSize +=readSize;
                                    RecoveryProgressBytes += readSize;
                                    if (recoveredSize > FI.Size)
                                    {
                                        break;
                                    }
                                    if (cancel)
                                    {
                                        break;
                                    } 

                                }
                                bw.Close();
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Returns part of FI's content in memory, starting SectorsOffset sectors into the file and
        /// stopping near sizeLimit bytes. It rebuilds clusters as the file-writing overload does
        /// or, without runs, reads contiguous sectors from FirstFileSector; it does not check the
        /// cancel flag.
        /// </summary>
        public override System.IO.MemoryStream RecoverFile(FileInformation FI, long sizeLimit, int SectorsOffset)
        {
            if (FI.DataRuns.Count > 0)
            {
                FI.DataRuns = GetFATDataRuns(FI.DataRuns[0].StartCluster);
                List<uint> clusters = FI.GetClusterChain();

                for (int i = 0; i < clusters.Count; i++)
                {
                    clusters[i] = clusters[i] + (uint)RootDirSectors / SectorsInCluster - 2;
                }
                long clusterSize = SectorsInCluster * BytesPerSector;
                if ((clusters.Count == 1) && (FI.Size > clusterSize))
                {
                    int count = (int)Math.Ceiling((double)FI.Size / (double)clusterSize);
                    for (uint i = 1; i < (count + 1); i++)
                    {
                        clusters.Add(clusters[0] + i);
                    }
                }
                if (clusters == null)
                {
                    return new System.IO.MemoryStream();
                }
                // Example: at 4 sectors per cluster, SectorsOffset 10 starts at list entry 2,
                // sector 2 within it; recoveredBytes starts at 10 sectors' worth so the end of the
                // file is still found at FI.Size.
                int firstClustersToUse = SectorsOffset / SectorsInCluster;

                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                long recoveredBytes = SectorsOffset * (long)BytesPerSector;
                byte[] bytes;
                for (int i1 = firstClustersToUse; i1 < clusters.Count;i1++ )
                {
                    uint clusterNumber = clusters[i1];
                    if (clusterNumber == 0)
                    {
                        break;
                    }

                    ulong SectorNumber = FirstClusterSector + (clusterNumber * SectorsInCluster);
                    for (int sectors = i1 == firstClustersToUse ? SectorsOffset % SectorsInCluster : 0; sectors < SectorsInCluster; sectors++)
                    {
                        int sectorSize = (int)BytesPerSector;
                        if (recoveredBytes + sectorSize > FI.Size)
                        {
                            sectorSize = (int)(FI.Size - recoveredBytes);
                        }
                        bytes = ReadSector((long)SectorNumber + sectors, this.BytesPerSector, this.Offset);
                        // The write is capped at the length of the buffer ReadSector returned.
                        ms.Write(bytes, 0, (sectorSize > bytes.Length ? bytes.Length : sectorSize));
                        recoveredBytes += BytesPerSector;
                        RecoveryProgressBytes += BytesPerSector;
                        if (recoveredBytes > FI.Size)
                        {
                            break;
                        }
                    }
                    if (recoveredBytes > FI.Size)
                    {
                        break;
                    }
                    // Checked once per cluster, so the stream can pass sizeLimit by up to one
                    // cluster.
                    if (ms.Length > sizeLimit)
                    {
                        break;
                    }
                }
                return ms;
            }

            // Fallback without data runs. recoveredSize2 tracks the position in the file, skipped
            // sectors included, and caps reads at FI.Size; recoveredSize counts bytes written and
            // caps them at sizeLimit. Size 100,000, 512-byte sectors, no offset and a 30,000
            // limit: the first read is cut from 51,200 to 30,000 bytes and the next comes out as
            // 0, ending the loop.
            System.IO.MemoryStream ms2 = new System.IO.MemoryStream();
            long recoveredSize2 = 0;
            long recoveredSize = 0;
            {
                byte[] bytes;
                long count = (FI.Size + BytesPerSector - 1) / (int)BytesPerSector;

                long firstSectorOffset = SectorsOffset * (long)(uint)BytesPerSector;
                long readSize0 = 0;
                recoveredSize2 += firstSectorOffset;
                // i counts sectors from the file's start, in steps of 100.
                for (long i = SectorsOffset; i < count; i += 100)
                {
                    readSize0 = (long)((uint)100 * (uint)BytesPerSector);
                    if (recoveredSize2 + readSize0 > FI.Size)
                    {
                        readSize0 = (long)(FI.Size  - recoveredSize2);                    
                    }
                    if (readSize0 + recoveredSize > sizeLimit)
                    {
                        readSize0 = sizeLimit - recoveredSize;
                    }
                    if (readSize0 <= 0)
                    {
                        break;
                    }
                    bytes = ReadSector((long)FI.FirstFileSector + i, (uint)readSize0, this.Offset);
                    ms2.Write(bytes, 0, (int)readSize0);
                    recoveredSize2 += readSize0;
                    RecoveryProgressBytes += readSize0;
                    recoveredSize +=readSize0;                   
                }
                return ms2;
            }
        }
       
        /// <summary>
        /// Workers currently counted as running; each lowers it when it ends.
        /// </summary>
        public uint TotalFullScanThreads { get; set; }
        public ulong TotalLostFiles { get; set; }
        /// <summary>
        /// Scans the whole volume with settings taken from the parsed boot sector.
        /// </summary>
        public override void BeginFullScan()
        {
            FSSettings fss = new FSSettings();
            fss.SectorsInCluster = this.SectorsInCluster;
            fss.Size = this.TotalSectors * this.BytesPerSector;
            fss.SectorSize = this.BytesPerSector;
            fss.FirstDataSector = this.FirstDataSector;
            
            BeginFullScan(fss); 
        }
         

        /// <summary>
        /// Reads the volume in parts of 8192 sectors on this thread and processes each on a worker,
        /// then waits for the workers, sizes the lost files and raises completion. Sector numbers
        /// are relative to Offset throughout, which is how they match FileSectors.
        /// </summary>
        public override void BeginFullScan(FSSettings settings)
        {
            this.EndFullScan = false;
            int threadsCount = 0;
            TotalFullScanThreads = 0;
            TotalFullScanFiles = 0;
            ulong TotalSectorsToScan = settings.Size / settings.SectorSize;
            ulong SectorsInOnePart = 8192;
            ulong bytesToRead = SectorsInOnePart * settings.SectorSize;

            bool IsCorrectCheck = false;

            int SectorsInBlock_Local = 4000;
            // The usage-map block size is chosen so about 4000 blocks cover the volume, both
            // values rounded up: 1,000,001 sectors give 251 sectors per block and 3985 blocks, and
            // fewer than 4000 sectors give one sector per block.
            this.SectorsInBlock = (TotalSectorsToScan % (ulong)SectorsInBlock_Local > 0 ? (TotalSectorsToScan / (ulong)SectorsInBlock_Local) + 1 : (TotalSectorsToScan / (ulong)SectorsInBlock_Local));
            SectorsInBlock_Local = (int)(TotalSectorsToScan % (ulong)SectorsInBlock > 0 ? (TotalSectorsToScan / ((ulong)SectorsInBlock)) + 1 : (TotalSectorsToScan / (ulong)SectorsInBlock));
                               
            this.SectorsDone = 0;
            BlocksInfo.Clear();
            // The last block's end is clamped to the sector count.
            for (int i = 0; i < SectorsInBlock_Local; i++)
		    {
                BlockInfo bi = new BlockInfo();
                bi.Number = (ulong)i;
                bi.IsFree = true;
                bi.StartSector = (ulong)i * (ulong)SectorsInBlock;
                bi.EndSector = ((ulong)i + 1) * SectorsInBlock - 1;
                if (bi.EndSector > TotalSectorsToScan)
		        {
		            bi.EndSector = TotalSectorsToScan;
		        }
                BlocksInfo.Add((ulong)i, bi);
            }

            // The first part grows by FirstDataSector % SectorsInCluster sectors so later parts
            // start in step with the data clusters when SectorsInCluster divides 8192. With
            // FirstDataSector 526 and 32 sectors per cluster the first part is 8206 sectors and
            // the second starts at 8206, exactly 240 clusters past 526.
            int cntClust = (int)settings.FirstDataSector % this.SectorsInCluster;
            ulong sectorsRead = 0;
            while (sectorsRead < TotalSectorsToScan)
            {
                if (EndFullScan)
                {
                    break;
                }
                FullScanPartInfo fspi = new FullScanPartInfo();
                fspi.StartSector = sectorsRead;
                fspi.SectorsCount = SectorsInOnePart;
                fspi.Settings = settings;

                if (sectorsRead == 0)
                {
                    bytesToRead = (SectorsInOnePart + (ulong)cntClust) * settings.SectorSize;
                    fspi.SectorsCount = SectorsInOnePart + (ulong)cntClust;
                }
                else
                {
                    bytesToRead = SectorsInOnePart * settings.SectorSize;
                }
                // The final part is cut to the sectors that remain.
                if ((sectorsRead + SectorsInOnePart) > TotalSectorsToScan)
                {
                    ulong SizeForLastPart = (TotalSectorsToScan - sectorsRead);
                    bytesToRead = SizeForLastPart * BytesPerSector;
                    fspi.SectorsCount = bytesToRead / settings.SectorSize;
                }
                threadsCount++;
                byte[] bytes = null;
                {
                    // The read happens here on the scanning thread, while the previous part may
                    // still be in its worker.
                    bytes = ReadSectorsOverlapped(Offset + (long)(sectorsRead * settings.SectorSize), (int)bytesToRead, out IsCorrectCheck);
                }
                fspi.StartSector = sectorsRead;
                fspi.Bytes = bytes;
                if (sectorsRead == 0)
                {
                    sectorsRead += (ulong)cntClust;
                }

                // Waits for the previous worker to clear semaphor, so workers run one after
                // another.
                while (semaphor)
                {
                    Thread.Sleep(10);
                }
                semaphor = true;
                // TotalFullScanThreads is raised here before Start and lowered in the worker's
                // finally block, which the wait loop below relies on.
                var t = new Thread(DoWork);
                
                t.Priority = ThreadPriority.Lowest;
                TotalFullScanThreads++;
                t.Start(fspi);
                sectorsRead += SectorsInOnePart;
            }
            // Polls every 50 ms until the count of running workers is back to 0.
            do
            {
                Thread.Sleep(50);
            }
            while (TotalFullScanThreads != 0);
            // Sorted first sectors of all listed and found files; a lost file's size is the gap to
            // the next one. A lost file at sector 9000 followed by a start at 9040 with 512-byte
            // sectors gets 20,480 bytes; the last in the list keeps its size.
            List<ulong> list = new List<ulong>();
            foreach (ulong ul in this.FileSectors.Keys)
            {
                list.Add(ul);
            }
            list.Sort();
            int count = list.Count;
            int index = 0;
            ulong nextSector = 0;
			
            foreach (LostFileInfo lfInfo in this.LostFiles.Values)
            {
                index = list.IndexOf(lfInfo.SectorNumber);
                if ((index != -1) && (index < count - 1))
                {
                    nextSector = list[index + 1];
                    lfInfo.Size = (nextSector - lfInfo.SectorNumber) * settings.SectorSize;
                }
            }           
            OnFullScanCompleted();
        }
        /// <summary>
        /// Lock the workers share for SectorsDone, FileSectors additions and lost-file creation.
        /// </summary>
        public object Sync { get; set; }
        
        /// <summary>
        /// Processes one part: at each cluster-sized step from the part start it decides whether
        /// the sector is system area, a known file start or space to search for signatures, and
        /// updates the block map and lost-file records. Errors are logged and do not stop the scan.
        /// </summary>
        private void DoWork(object o)
        {
            try
            {
                FullScanPartInfo fspi = o as FullScanPartInfo;
                ulong SectorNumber = 0;
                ulong BlockNumber = 0;
                bool log = true;

                // Steps by SectorsInCluster, so only the first sector of each step is examined.
                for (ulong i = 0; i < fspi.SectorsCount; i += fspi.Settings.SectorsInCluster)
                {
                    log = true;
                    SectorNumber = i + fspi.StartSector;                            
                    // Block holding this sector in the usage map BeginFullScan built.
                    BlockNumber = SectorNumber / this.SectorsInBlock;
                    BlockInfo bi = this.BlocksInfo[(ulong)BlockNumber];
                    // Sectors before the data area are marked used and never searched.
                    if (SectorNumber < this.FirstDataSector)
                    {
                        log = false;
                        bi.IsFree = false;
                    }
                    else if (this.FileSectors.ContainsKey(SectorNumber))
                    {
                        log = false;
                        bi.IsFree = false;
                        bi.Files.Add(this.FileSectors[SectorNumber]);
                        TotalFullScanFiles++;
                    }
                    if (log)
                    {
                        try
                        {
                             // Searched at the byte offset of this step within the part buffer.
                             List<int> sigs = Signatures.SigHelper.CheckForSignatures(fspi.Bytes, (uint)(i * (ulong)fspi.Settings.SectorSize));
                             if (sigs.Count > 0)
                             {
                                 TotalFullScanFiles += (ulong)sigs.Count;
                                 this.FullScanSignatures[SectorNumber] = sigs;
                                 bi.IsFree = false;
                                 bool isFirst = true;
                                 lock (this.Sync)
                                 {
                                     foreach (int sig in sigs)
                                     {
                                         if (isFirst)
                                         {
                                             isFirst = false;
                                             // The sector is registered once, under the reference
                                             // the first lost file below receives, so the
                                             // lost-file sizing in BeginFullScan sees it as a
                                             // start.
                                             if (!FileSectors.ContainsKey(SectorNumber))
                                                 FileSectors.Add(SectorNumber, 1000000000 + 1 + this.TotalLostFiles);
                                         }
                                         LostFileInfo lfInfo = new LostFileInfo();
                                         // With TotalLostFiles at 4 and two signatures, the
                                         // references are 1,000,000,005 and 1,000,000,006 and the
                                         // names File5 and File6, each with its signature's
                                         // extension.
                                         lfInfo.FileReference = 1000000000 + 1 + this.TotalLostFiles++;
                                         lfInfo.SectorNumber = SectorNumber;                                     
                                         lfInfo.Signature = sig;
                                         lfInfo.FileName = "File" + TotalLostFiles.ToString() + Signatures.SigHelper.FileSignatures[sig].extension;
                                         this.LostFiles.Add(lfInfo.FileReference, lfInfo);                                   
                                         bi.Files.Add(lfInfo.FileReference);
                                     }
                                 }                               
                             }
                        }
                        catch (Exception ee)
                        {
                            SendMessageToLog(ee.ToString());
                        }
                    }
                }
                lock (this.Sync)
                {
                    SectorsDone += fspi.SectorsCount;
                }
            }
            catch (Exception ee)
            {
                SendMessageToLog(ee.ToString());
            }
            finally 
            {
                // Runs even after an error, so the worker is counted as finished.
                TotalFullScanThreads--;
                ProcessesDone++;
                if (ProcessesDone % 5 == 0)
                {
                    SendMessageToLog(SectorsDone.ToString());
                }
            }
            // Cleared last, letting BeginFullScan start the next worker.
            semaphor = false;
        }
        /// <summary>
        /// Signature-only variant: every step is searched, hits only fill FullScanSignatures and
        /// the block map, no lost files are created, and it counts itself in TotalFullScanThreads
        /// rather than leaving that to the caller; it does not touch semaphor.
        /// </summary>
        private void DoWorkSimole(object o)
        {
            TotalFullScanThreads++;
            try
            {
                FullScanPartInfo fspi = o as FullScanPartInfo;
                ulong SectorNumber = 0;
                ulong BlockNumber = 0;

                for (ulong i = 0; i < fspi.SectorsCount; i += fspi.Settings.SectorsInCluster)
                {
                    SectorNumber = i + fspi.StartSector; 
                    BlockNumber = SectorNumber / this.SectorsInBlock;
                    BlockInfo bi = this.BlocksInfo[(ulong)BlockNumber];
                    try
                    {
                        List<int> sigs = Signatures.SigHelper.CheckForSignatures(fspi.Bytes, (uint)(i * (ulong)fspi.Settings.SectorSize));
                        if (sigs.Count > 0)
                        {
                            this.FullScanSignatures[SectorNumber] = sigs;
                            bi.IsFree = false;
                        }
                    }
                    catch(Exception ee)
                    {
                        SendMessageToLog(ee.ToString());
                    }
                }
                lock (this.Sync)
                {
                    SectorsDone += fspi.SectorsCount;
                }
            }
            catch (Exception ee)
            {
                SendMessageToLog(ee.ToString());
            }
            finally
            {
                TotalFullScanThreads--;
                ProcessesDone++;
                if (ProcessesDone % 5 == 0)
                {
                    SendMessageToLog(SectorsDone.ToString());
                }
            }
        }

        public override void Clear()
        {
            
        }



        /// <summary>
        /// First-byte values that make ProcessFATDirectories stop reading a directory; 0 is also
        /// caught by its separate end-of-directory check.
        /// </summary>
        public static List<int> Breaks = new List<int>()
        {
            0,
            0x22,
            0x2A,
            0x2B,
            0x2C,
            0x2F,
            0x3A,
            0x3B,
            0x3C,
            0x3D,
            0x3E,
            0x3F,
            0x5B,
            0x5C,
            0x5D,
            0x7C
        };
                                                       
    }
}
