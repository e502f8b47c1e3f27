/*
 * Parses a FAT boot sector and loads the whole FAT into a cluster map. It walks directory clusters
 * recursively into one flat dictionary of FileInformation records keyed by reference, copies file
 * contents out by following cluster chains, and runs a signature-based full scan for lost files.
 * ProcessFirstSector must run first, because it sets the geometry and FatClusters that every later
 * method reads. GetFiles records the first sector of each listed entry in FileSectors.
 * BeginFullScan then hands 8192-sector pages to worker threads that skip those sectors, and
 * afterwards sizes lost files by the gap to the next known start sector.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Threading;
using RenveTec.Signatures;
using RenveTec.FullScan;
using RenveTec.FAT;

namespace RenveTec
{
    /// <summary>
    /// FileSystem implementation for FAT volumes; FileSystemType always reports FAT32, while
    /// FATType holds the variant detected from the boot sector.
    /// </summary>
    public class FAT32 : FileSystem
    {
        /// <summary>
        /// Set by RecoverCancel, reset at the start of the path-based RecoverFile and checked there
        /// after each sector or piece written.
        /// </summary>
        private bool cancel;
        /// <summary>
        /// FI_cash and Clusters cache the cluster list for the stream-based RecoverFile, so
        /// repeated calls for the same FileInformation object with growing SectorsOffset reuse the
        /// list instead of rebuilding it.
        /// </summary>
        private FileInformation FI_cash = null;
        private List<uint> Clusters = null;
        /// <summary>
        /// Busy flag between BeginFullScan and DoWork: the reader sets it before starting a worker
        /// and spins while it is set, and DoWork clears it on exit, so the next page is read while
        /// a worker runs but its worker starts only after the flag is cleared.
        /// </summary>
        private bool semaphor;
        
        /// <summary>
        /// Stays Unknown until ProcessFirstSector classifies the volume by cluster count, and is
        /// set back to Unknown when a boot sector check fails.
        /// </summary>
        public FileSystemTypes FATType { get; set; }

        /// <summary>
        /// Directory clusters already parsed by ProcessFATDirectories; meeting one again stops that
        /// directory's walk, which keeps looping or cross-linked directories from being listed
        /// twice.
        /// </summary>
        public List<uint> ProcessedClusters = new List<uint>();

        /// <summary>
        /// Only the empty maps and the lock object are set up here; all geometry stays zero until
        /// ProcessFirstSector runs.
        /// </summary>
        public FAT32()
            : base()
        {
            this.FATType = FileSystemTypes.Unknown;
            this.FatClusters = new Dictionary<uint, uint>();
            Sync = new object();
            this.FileSectors = new Dictionary<UInt64, UInt64>();
        }

        /// <summary>
        /// Cluster number to next-cluster value, filled by ReadFatClusters from the first FAT copy;
        /// FAT32 values have their top four bits cleared.
        /// </summary>
        public Dictionary<UInt32, UInt32> FatClusters { get; set; }
        /// <summary>
        /// Start sector to file reference: GetFiles adds each listed entry's first sector, DoWork
        /// adds sectors where signatures were found, and BeginFullScan sorts the keys to size lost
        /// files.
        /// </summary>
        Dictionary<UInt64, UInt64> FileSectors { get; set; }


        /// <summary>
        /// Nonzero on volumes with a fixed root directory; it is only used to compute
        /// RootDirSectors.
        /// </summary>
        public UInt64 BPB_RootEntCnt { get; set; }

        public UInt64 BPB_TotSec16 { get; set; }


        public UInt64 BPB_TotSec32 { get; set; }


        /// <summary>
        /// Sectors per FAT copy, taken from the 16-bit field when that is nonzero, otherwise from
        /// the 32-bit field.
        /// </summary>
        public UInt64 FATSz { get; set; }

        public UInt64 BPB_FATSz16 { get; set; }

        public UInt64 BPB_FATSz32 { get; set; }

        public UInt64 BPB_ResvdSecCnt { get; set; }

        public UInt64 BPB_NumFATs { get; set; }

        /// <summary>
        /// Sectors taken by the fixed root directory, left at 0 when BPB_RootEntCnt is 0.
        /// </summary>
        public UInt64 RootDirSectors { get; set; }

        /// <summary>
        /// Reserved sectors plus all FAT copies plus the fixed root directory.
        /// </summary>
        public UInt64 FirstDataSector { get; set; }

        public UInt64 TotalSects { get; set; }

        public UInt64 DataSec { get; set; }

        /// <summary>
        /// Data sectors divided by sectors per cluster, rounded down; this count decides FATType
        /// and bounds the chain walks.
        /// </summary>
        public UInt64 CountOfClusters { get; set; }

        /// <summary>
        /// Sector where cluster 0 would lie, so cluster n starts at FirstClusterSector + n *
        /// SectorsInCluster; for example root cluster 2, 8 sectors per cluster and root directory
        /// at sector 2032 give 2016.
        /// </summary>
        public UInt64 FirstClusterSector { get; set; }

        public uint FAT32_BPB_RootClus { get; set; }

        public UInt64 RootDirectorySector { get; set; }


        /// <summary>
        /// Reads the BPB fields at their fixed offsets, validates them, derives the layout and the
        /// FAT type, and then loads the FAT; offset is passed through to ReadSector. Every failed
        /// check returns early with FATType Unknown, before the FAT is read and before TotalSectors
        /// is set.
        /// </summary>
        public void ProcessFirstSector(byte[] bytes, long offset)
        {

            FileSystem.SendMessageToLog("Process logical disk");
            

            this.BytesPerSector = BitConverter.ToUInt16(bytes, 11);
            // ToChar reads two bytes starting at 13; the cast to byte keeps the low one, which on
            // a little-endian host is byte 13 itself.
            this.SectorsInCluster = (byte)(BitConverter.ToChar(bytes, 13));
            this.BPB_ResvdSecCnt = BitConverter.ToUInt16(bytes, 14);
            this.BPB_NumFATs = (byte)(BitConverter.ToChar(bytes, 16));
            this.BPB_RootEntCnt = BitConverter.ToUInt16(bytes, 17);
            this.BPB_TotSec16 = BitConverter.ToUInt16(bytes, 19);
            this.BPB_TotSec32 = BitConverter.ToUInt32(bytes, 32);
            this.BPB_FATSz16 = BitConverter.ToUInt16(bytes, 22);
            this.BPB_FATSz32 = BitConverter.ToUInt32(bytes, 36);



            FileSystem.SendMessageToLog("BPB_BytsPerSec: " + this.BytesPerSector.ToString());
            FileSystem.SendMessageToLog("BPB_SecPerClus: " + this.SectorsInCluster.ToString());
            FileSystem.SendMessageToLog("BPB_ResvdSecCnt: " + this.BPB_ResvdSecCnt.ToString());
            FileSystem.SendMessageToLog("BPB_NumFATs: " + this.BPB_NumFATs.ToString());
            FileSystem.SendMessageToLog("BPB_RootEntCnt: " + this.BPB_RootEntCnt.ToString());
            FileSystem.SendMessageToLog("BPB_TotSec16: " + this.BPB_TotSec16.ToString());
            FileSystem.SendMessageToLog("BPB_TotSec32: " + this.BPB_TotSec32.ToString());
            FileSystem.SendMessageToLog("BPB_FATSz16: " + this.BPB_FATSz16.ToString());
            FileSystem.SendMessageToLog("BPB_FATSz32: " + this.BPB_FATSz32.ToString());

            // Rejects sector sizes below 512 or not a power of two (512 & 511 is 0 and passes, 600
            // & 599 is not 0 and fails), and a zero cluster size, which would divide by zero
            // further down.
            if (this.BytesPerSector < 512 || (this.BytesPerSector & (this.BytesPerSector - 1)) != 0 || this.SectorsInCluster == 0)
            {
                FileSystem.SendMessageToLog("Invalid boot sector geometry");
                this.FATType = FileSystemTypes.Unknown;
                return;
            }
                        
            
            // Rounds the root directory size up to whole sectors: 512 entries of 32 bytes are
            // 16384 bytes, which is 32 sectors of 512.
            if (this.BPB_RootEntCnt != 0)
                this.RootDirSectors = ((BPB_RootEntCnt * 32) + (this.BytesPerSector - 1)) / this.BytesPerSector;

            // A zero 16-bit field means the size is held in the 32-bit field.
            if (this.BPB_FATSz16 != 0)
                this.FATSz = this.BPB_FATSz16;
            else
                this.FATSz = this.BPB_FATSz32;

            FileSystem.SendMessageToLog("FATSz: " + FATSz.ToString());

            // Example: 32 reserved sectors, 2 FATs of 1000 sectors and no fixed root give 32 +
            // 2000 + 0 = 2032.
            this.FirstDataSector = this.BPB_ResvdSecCnt + (this.BPB_NumFATs * this.FATSz) + RootDirSectors;

            FileSystem.SendMessageToLog("FirstDataSector: " + FirstDataSector.ToString());

            if (this.BPB_TotSec16 != 0)
                this.TotalSects = this.BPB_TotSec16;
            else
                this.TotalSects = this.BPB_TotSec32;

            FileSystem.SendMessageToLog("TotalSects: " + TotalSects.ToString());

            // Checked before the unsigned subtraction below, which would otherwise wrap around to
            // a huge sector count.
            if (this.FirstDataSector > this.TotalSects)
            {
                FileSystem.SendMessageToLog("Invalid boot sector layout");
                this.FATType = FileSystemTypes.Unknown;
                return;
            }


            UInt64 dataSec = TotalSects - (this.BPB_ResvdSecCnt + (this.BPB_NumFATs * this.FATSz) + this.RootDirSectors);

            FileSystem.SendMessageToLog("DataSec: " + dataSec.ToString());

            // Example: 1,000,000 data sectors with 8 sectors per cluster give 125,000 clusters,
            // which is classified as FAT32.
            this.CountOfClusters = dataSec / this.SectorsInCluster;

            FileSystem.SendMessageToLog("CountOfClusters: " + CountOfClusters.ToString());

            // The FAT type is chosen only by cluster count, using the 4085 and 65525 limits of the
            // FAT specification; the FAT12 branch sets neither RootDirectorySector nor
            // FirstClusterSector.
            if (this.CountOfClusters < 4085)
                this.FATType = FileSystemTypes.FAT12;
            else if (this.CountOfClusters < 65525)
            {
                this.FATType = FileSystemTypes.FAT16;

                // The fixed root directory follows the FATs directly, and FirstClusterSector is
                // set to that same sector, so cluster numbers here are counted from the root
                // directory start.
                this.RootDirectorySector = this.BPB_ResvdSecCnt + this.BPB_NumFATs * this.FATSz;
                this.FirstClusterSector = this.RootDirectorySector;
            }
            else
            {
                this.FATType = FileSystemTypes.FAT32;

                // On FAT32 the FAT size is always taken from the 32-bit field, and the root
                // directory is located by its starting cluster at offset 44.
                this.FATSz = BitConverter.ToUInt32(bytes, 36);
                this.FAT32_BPB_RootClus = BitConverter.ToUInt32(bytes, 44);

                this.RootDirectorySector = this.BPB_ResvdSecCnt + this.BPB_NumFATs * this.FATSz;
                // Steps back by the root cluster number: reserved 32 plus 2 * 1000 gives root
                // sector 2032, and with root cluster 2 and 8 sectors per cluster, 2032 - 16 =
                // 2016.
                this.FirstClusterSector = this.RootDirectorySector - this.FAT32_BPB_RootClus * this.SectorsInCluster;
            }

            FileSystem.SendMessageToLog("RootDirectorySector: " + RootDirectorySector.ToString());
            FileSystem.SendMessageToLog("FirstClusterSector: " + FirstClusterSector.ToString());
            FileSystem.SendMessageToLog("FATType: " + FATType.ToString());
            FileSystem.SendMessageToLog("First Fat sector: " + BPB_ResvdSecCnt.ToString());
            FileSystem.SendMessageToLog("Fat size: " + FATSz.ToString());

            // Makes sure the whole FAT region lies inside the volume before it is read sector by
            // sector.
            if (this.BPB_ResvdSecCnt + this.BPB_NumFATs * this.FATSz > this.TotalSects)
            {
                FileSystem.SendMessageToLog("Invalid boot sector layout");
                this.FATType = FileSystemTypes.Unknown;
                return;
            }

            // Must come after FATType and FATSz are final, since ReadFatClusters chooses the entry
            // width and the sector count from them.
            this.ReadFatClusters( offset );
            this.TotalSectors = TotalSects;
            
        }//end of ProcessFirstSector

        /// <summary>
        /// Reads the first FAT copy sector by sector, starting at the reserved sector count, and
        /// stores each entry under consecutive cluster numbers from 0. A 512-byte sector holds 256
        /// FAT16 entries or 128 FAT32 entries, so on FAT32 sector k covers clusters 128k to
        /// 128k+127. Only the FAT16 and FAT32 types add entries.
        /// </summary>
        public void ReadFatClusters(long offset)
        {
            byte[] bytes;
            uint cluster = 0;
            uint val = 0;
            ushort val16 = 0;

            for (long fat = 0; fat < (long)this.FATSz; fat ++)
            {
                bytes = ReadSector((long)this.BPB_ResvdSecCnt + fat, this.BytesPerSector, offset);

         

                    if (this.FATType == FileSystemTypes.FAT16)
                        for (int i = 0; i < this.BytesPerSector; i += 2)
                        {
                            val16 = BitConverter.ToUInt16(bytes, i);
                            this.FatClusters[cluster] = val16;
                            cluster++;
                        }

                    if (this.FATType == FileSystemTypes.FAT32)
                        for (int i = 0; i < this.BytesPerSector; i += 4)
                        {
                            val = BitConverter.ToUInt32(bytes, i);
                            // Shifting left and back right by four bits clears the top four bits
                            // of the 32-bit entry: 0xF0000005 becomes 0x00000005.
                            val <<= 4;
                            val >>= 4;
                            this.FatClusters[cluster] = val;
                            cluster++;
                        }

            }//end of fat = 0

        }//end of ReadFatClusters

        /// <summary>
        /// Follows the chain without a length limit.
        /// </summary>
        public List<DataRun> GetFATDataRuns(uint StartCluster)
        {
            return GetFATDataRuns(StartCluster, uint.MaxValue);
        }

        /// <summary>
        /// Collects the cluster chain from StartCluster and then merges consecutive numbers into
        /// runs: the chain 5, 6, 7, 10, 11 gives runs (5, 3) and (10, 2). It returns an empty list
        /// when StartCluster is not below CountOfClusters.
        /// </summary>
        public List<DataRun> GetFATDataRuns(uint StartCluster, uint max)
        {
            List<DataRun> DataRuns = new List<DataRun>();

            List<uint> ClusterNumbers = new List<uint>();

            if (StartCluster < CountOfClusters)
            {
                ClusterNumbers.Add(StartCluster);

                if (this.FATType == FileSystemTypes.FAT32)
                {

                    // Follows links while the next value is above 2 and below 0x0FFFFFF8, so free,
                    // reserved and end-of-chain values all end the walk.
                    while (2 < FatClusters[StartCluster] && FatClusters[StartCluster] < 0x0FFFFFF8)
                    {
                        // Stops when the next cluster has no loaded FAT entry.
                        if (!FatClusters.ContainsKey(FatClusters[StartCluster]))
                            break;

                        // A cluster already in the list means the chain loops back, so the walk
                        // ends there.
                        if (ClusterNumbers.Contains(FatClusters[StartCluster]))
                            break;


                        ClusterNumbers.Add(FatClusters[StartCluster]);
                        StartCluster = FatClusters[StartCluster];


                        // The limit is checked after adding, so max = 100 yields at most 101
                        // clusters.
                        if (ClusterNumbers.Count > max)
                            break;
                    }

                }

                // FAT16 chains end at 0xFFF8 and above; this walk has loop detection but no key
                // check and no length limit.
                if (this.FATType == FileSystemTypes.FAT16)
                {

                    while (2 < FatClusters[StartCluster] && FatClusters[StartCluster] < 0xFFF8)
                    {
                        if (ClusterNumbers.Contains(FatClusters[StartCluster]))
                            break;

                        ClusterNumbers.Add(FatClusters[StartCluster]);

                        StartCluster = FatClusters[StartCluster];

                    }


                }

                // Opens the first run with the start cluster; each later cluster either extends
                // the run or closes it and opens a new one.
                DataRun DR_run = new DataRun();
                DR_run.StartCluster = ClusterNumbers[0];
                DR_run.Length = 1;


                for (int i = 1; i < ClusterNumbers.Count; i++)
                {
                    // A cluster continues the run only when it equals StartCluster + Length: with
                    // run (5, 3), cluster 8 extends it and cluster 10 starts a new one.
                    if ((DR_run.StartCluster + DR_run.Length) != ClusterNumbers[i])
                    {
                        DataRuns.Add(new DataRun { Length = DR_run.Length, StartCluster = DR_run.StartCluster });
                        DR_run = new DataRun();
                        DR_run.StartCluster = ClusterNumbers[i];
                        DR_run.Length = 1;
                    }
                    else
                    {
                        DR_run.Length += 1;
                    }
                }

                DataRuns.Add(DR_run);
            }

            return DataRuns;

        }

        /// <summary>
        /// Parses one 32-byte short-name entry. The 11 name bytes are read as ASCII and trimmed;
        /// for non-directories whose trimmed name still has 11 characters, a dot is placed after
        /// the eighth, so "README  TXT" becomes "README.TXT", while a name such as "MAKEFILE" with
        /// a blank extension gets no dot.
        /// </summary>
        public FatEntity GetFatEntity(byte[] bytes)
        {
            FatEntity fe = new FatEntity();

            Encoding encod = Encoding.ASCII;
            string NameOfFile = encod.GetString(bytes, 0, 11);
            fe.Name = NameOfFile.Trim();

            // ToChar reads bytes 11 and 12; the cast keeps the attribute byte at 11.
            fe.Attribute = (Attributes)(byte)((BitConverter.ToChar(bytes, 11)));

            if (((byte)fe.Attribute & 16) == 0)
                if (fe.Name.Length == 11)
                    fe.Name = fe.Name.Substring(0, 8).Trim() + "." + fe.Name.Substring(8, 3);

            // The start cluster is split into a low word at 26 and a high word at 20; callers
            // combine them.
            fe.DIR_FstClusLO = (BitConverter.ToUInt16(bytes, 26));
            fe.DIR_FstClusHI = (BitConverter.ToUInt16(bytes, 20));


            // Creation time uses the words at 16 and 14, last access only the word at 18, and last
            // write the words at 24 and 22.
            fe.DateCreated = FatEntity.GetDateTime(BitConverter.ToUInt16(bytes, 16), BitConverter.ToUInt16(bytes, 14));
            fe.LastAccess = FatEntity.GetDateTime(BitConverter.ToUInt16(bytes, 18), 0);
            fe.DateWrite = FatEntity.GetDateTime(BitConverter.ToUInt16(bytes, 24), BitConverter.ToUInt16(bytes, 22));

            fe.FileSize = BitConverter.ToUInt32(bytes, 28);



            // A first byte of 0xE5 marks a deleted entry; its real first character is lost, so it
            // is shown as an underscore.
            if (bytes[0] == 0xE5)
            {
                fe.IsDeleted = true;
                fe.Name = "_" + fe.Name.Substring(1);
            }



            return fe;
        }

        /// <summary>
        /// Builds the name from long-name parts that the caller has already put in text order. Each
        /// 32-byte part supplies 13 UTF-16 characters from bytes 1-10, 14-25 and 28-31, and the
        /// name is cut at the first NUL, so "report.docx" fits in one part. All other fields come
        /// from the short entry in bytes.
        /// </summary>
        public FatEntity GetFatEntity(byte[] bytes, List<PartLongName> Names)
        {
            FatEntity fe = new FatEntity();

            string Name = string.Empty;
            foreach (PartLongName pln in Names)
            {
                Encoding encod = Encoding.Unicode;
                Name += encod.GetString(pln.bytes, (int)1, 10);
                Name += encod.GetString(pln.bytes, (int)14, 12);
                Name += encod.GetString(pln.bytes, (int)28, 4);
            }

            if (Name.IndexOf('\0') != -1)
                Name = Name.Substring(0, Name.IndexOf('\0')).Trim();



            fe.Name = Name.Trim();

            fe.Attribute = (Attributes)(byte)((BitConverter.ToChar(bytes, 11)));
            fe.DIR_FstClusLO = (BitConverter.ToUInt16(bytes, 26));
            fe.DIR_FstClusHI = (BitConverter.ToUInt16(bytes, 20));


            fe.DateCreated = FatEntity.GetDateTime(BitConverter.ToUInt16(bytes, 16), BitConverter.ToUInt16(bytes, 14));
            fe.LastAccess = FatEntity.GetDateTime(BitConverter.ToUInt16(bytes, 18), 0);
            fe.DateWrite = FatEntity.GetDateTime(BitConverter.ToUInt16(bytes, 24), BitConverter.ToUInt16(bytes, 22));




            fe.FileSize = BitConverter.ToUInt32(bytes, 28);



            if (bytes[0] == 0xE5)
            {
                fe.IsDeleted = true;

                // The long name keeps its first character, so it is replaced only when that
                // character is code 0xE5.
                if (fe.Name[0] == 0xE5)
                    fe.Name = "_" + fe.Name.Substring(1);
            }



            return fe;
        }

        /// <summary>
        /// Lists one directory and, recursively, its subdirectories as a flat dictionary. The
        /// directory's start sector is turned into a cluster and its chain is read cluster by
        /// cluster, with 32-byte entries parsed until an end marker. Each entry becomes a
        /// FileInformation whose reference is taken from StartNumber, which is shared by ref so
        /// numbering continues across recursion. Any failure of the whole walk returns an empty
        /// dictionary.
        /// </summary>
        private Dictionary<ulong, FileInformation> ProcessFATDirectories(UInt64 SectorNumber, ref UInt64 StartNumber, FileInformation Parent)
        {
            try
            {
                Dictionary<UInt64, FileInformation> fileList = new Dictionary<ulong, FileInformation>();



                // Example: sector 2032 with FirstClusterSector 2016 and 8 sectors per cluster is
                // cluster 2.
                UInt32 CurrentCluster = (UInt32)((SectorNumber - this.FirstClusterSector) / this.SectorsInCluster);

                List<uint> ClusterList = new List<uint>();


                if (CurrentCluster < this.CountOfClusters)
                {
                    ClusterList.Add(CurrentCluster);

                    // The same chain walk as in GetFATDataRuns, with 0x0FFFFFF8 as the end mark
                    // and no length limit.
                    while (2 < FatClusters[CurrentCluster] && FatClusters[CurrentCluster] < 0x0FFFFFF8)
                    {
                        if (!FatClusters.ContainsKey(FatClusters[CurrentCluster]))
                            break;

                        if (ClusterList.Contains(FatClusters[CurrentCluster]))
                            break;

                        ClusterList.Add(FatClusters[CurrentCluster]);
                        CurrentCluster = FatClusters[CurrentCluster];
                    }
                }

                bool error = false;
                bool stop = false;


                List<FatEntity> FatEntities = new List<FatEntity>();


                for (int row = 0; row < ClusterList.Count; row++)
                {
                    if (stop)
                        break;

                    UInt32 cluster = ClusterList[row];

                    // A cluster already parsed ends the scan of this directory, so loops between
                    // directories cannot recurse forever.
                    if (this.ProcessedClusters.Contains(cluster))
                        break;
                    else
                        this.ProcessedClusters.Add(cluster);

                    UInt64 SectorNum = this.FirstClusterSector + cluster * this.SectorsInCluster;


                    // Reads one whole cluster at byte position Offset + sector * BytesPerSector.
                    byte[] buffer = ReadSectorsOverlapped(  this.Offset + (long)SectorNum * this.BytesPerSector, 
                                                            (int)(this.SectorsInCluster * this.BytesPerSector), 
                                                            out error);

                    // Steps through the cluster one 32-byte directory entry at a time.
                    for (int c = 0; c < this.SectorsInCluster * this.BytesPerSector; c += 32)
                    {
                        FatEntity fileEntity = null;

                        try
                        {


                            byte[] bytes32 = new byte[32];
                            System.Buffer.BlockCopy(buffer, c, bytes32, 0, 32);


                            // "." and ".." entries start with 0x2E and are skipped.
                            if (bytes32[0] == 0x2E)//(".")
                            {
                                continue;
                            }

                            // A zero first byte ends the directory, and stop also ends the loop
                            // over the remaining clusters.
                            if (bytes32[0] == 0x00)//empty space
                            {
                                stop = true;
                                break;
                            }


                            // A first byte found in Breaks is treated as the end of valid entries.
                            if (FAT32.Breaks.Contains(bytes32[0]))
                            {
                                stop = true;
                                break;
                            }


                            Attributes attr = (Attributes)(bytes32[11]);


                            // An attribute using bits above 0x3F is not read as a directory entry,
                            // and the scan ends there.
                            if (bytes32[11] > 63)
                            {
                                stop = true;
                                break;
                            }


                            List<PartLongName> Names = new List<PartLongName>();

                            // Long-name parts come before their short entry and are gathered until
                            // a non-long-name entry appears. Crossing the cluster end loads the
                            // next cluster of the chain and marks it processed; if the chain has
                            // no further cluster, the index throws and the catch below skips the
                            // entry.
                            while (attr == Attributes.ATTR_LONG_NAME)
                            {
                                PartLongName Name = new PartLongName();
                                Name.bytes = bytes32;
                                Names.Add(Name);

                                byte[] bytesNext = new byte[32];
                                c += 32;

                                if (c == BytesPerSector * SectorsInCluster)
                                {

                                    row++;
                                    cluster = ClusterList[row];
                                    ProcessedClusters.Add(cluster);
                                    SectorNum = FirstClusterSector + cluster * SectorsInCluster;
                                    buffer = ReadSectorsOverlapped(Offset + (long)SectorNum * BytesPerSector, (int)(SectorsInCluster * BytesPerSector), out error);
                                    c = 0;
                                }

                                System.Buffer.BlockCopy(buffer, c, bytesNext, 0, 32);
                                attr = (Attributes)(bytesNext[11]);
                                bytes32 = bytesNext;
                            }

                            // On disk the long-name parts are stored last part first, so reversing
                            // them gives the text order GetFatEntity expects.
                            if (Names.Count == 0)
                            { fileEntity = GetFatEntity(bytes32); }
                            else
                            {
                                Names.Reverse();
                                fileEntity = GetFatEntity(bytes32, Names);
                            }


                            // Volume label entries are not files and are left out.
                            if (fileEntity.Attribute == Attributes.ATTR_VOLUME_ID)
                                continue;


                            // A name with characters invalid in file names is taken as the end of
                            // usable entries.
                            if (fileEntity.Name.IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
                            {
                                stop = true;
                                break;
                            }

                        }
                        catch (Exception ex) { ex.ToString(); continue; }

                        FatEntities.Add(fileEntity);



                    }//end of for c

                }//end of row


                // Sectors of live subdirectories, used below to decide whether a deleted directory
                // is descended into.
                List<UInt64> directoryNumber = new List<UInt64>();

                foreach (FatEntity fe in FatEntities)
                {
                    if ((((byte)(fe.Attribute)) & 0x10) == 0x10)
                        if (!fe.IsDeleted)
                        {

                            UInt32 nextCluster = fe.DIR_FstClusLO;

                            UInt64 SecNumber0 = this.FirstClusterSector + (nextCluster - 1) * this.SectorsInCluster;

                            directoryNumber.Add( SecNumber0);
                        }
                }

                foreach (FatEntity fe in FatEntities)
                {
                    try
                    {
                        if ((((byte)(fe.Attribute)) & 0x10) == 0x10)
                        {
                            // Dot entries that reach this point are skipped so the walk never
                            // recurses into itself or its parent.
                            if (fe.Name == "." || fe.Name == "..")
                                continue;

                            FileInformation fi = new FileInformation();

                            fi.Attribute = fe.Attribute;
                            fi.DateCreated = fe.DateCreated;
                            fi.DateWrite = fe.DateWrite;
                            fi.LastAccess = fe.LastAccess;
                            fi.Name = fe.Name;

                            fi.IsDeleted = fe.IsDeleted;
                            fi.IsFile = false;
                            fi.Size = (UInt32)fe.FileSize;
                            // The reference taken from the shared counter keeps keys unique across
                            // the whole tree walk.
                            fi.FileReference = StartNumber++;

                            fileList.Add(fi.FileReference, fi);

                            this.TotalElements += 1;

                            // Links the entry to its parent record and counts it in the parent.
                            fi.ParentDirectoryID = Parent.FileReference;
                            Parent.FilesInFolder += 1;


                            if (FATType == FileSystemTypes.FAT32)
                            {
                                // Combines the high and low words: HI 0x0001 and LO 0x0002 give
                                // cluster 0x00010002, which is 65538.
                                uint NextCluster = ((UInt32)fe.DIR_FstClusHI << 16) + (UInt32)fe.DIR_FstClusLO;
                                UInt64 SecNumber = this.FirstClusterSector + NextCluster * this.SectorsInCluster;
                                fi.FirstFileSector = SecNumber;

                                // Only the first 101 clusters or fewer are mapped here;
                                // RecoverFile rebuilds the full chain when IsInitDataRun is not
                                // set.
                                fi.DataRuns = this.GetFATDataRuns((UInt32)NextCluster, 100);

                                // Descends into live directories, and into deleted ones whose
                                // start sector is not also the start of a live directory.
                                if (!directoryNumber.Contains(SecNumber) || !fe.IsDeleted)
                                {
                                    Dictionary<UInt64, FileInformation> newFiles = ProcessFATDirectories(SecNumber, ref StartNumber, fi);
                                    foreach (var item in newFiles)
                                    {
                                        fileList.Add(item.Key, item.Value);
                                    }
                                }
                            }
                            else
                            {
                                // FAT16 directories are found from the low word alone and are
                                // always descended into.
                                Dictionary<UInt64, FileInformation> newFiles =  ProcessFATDirectories(this.FirstClusterSector + ((UInt32)fe.DIR_FstClusLO) * this.SectorsInCluster, ref StartNumber, fi);

                                foreach (var item in newFiles)
                                {
                                    fileList.Add(item.Key, item.Value);
                                }
                            }
                        }

                        else//it is a file
                        {
                            FileInformation fi = new FileInformation();

                            fi.Attribute = fe.Attribute;
                            fi.DateCreated = fe.DateCreated;
                            fi.DateWrite = fe.DateWrite;
                            fi.LastAccess = fe.LastAccess;
                            fi.Name = fe.Name;

                            fi.IsDeleted = fe.IsDeleted;
                            fi.IsFile = true;
                            fi.Size = fe.FileSize;
                            // FileType derives the extension from the filled-in record.
                            fi.Extension = FileType.GetExtension(fi);



                            // Same cluster combination as for directories, so a file's first
                            // sector can be matched by the full scan.
                            UInt32 NextCluster = ((UInt32)fe.DIR_FstClusHI << 16) + (UInt32)fe.DIR_FstClusLO;
                            UInt64 SecNumber = this.FirstClusterSector + NextCluster * this.SectorsInCluster;

                            fi.FirstFileSector = SecNumber;
                            fi.DataRuns = this.GetFATDataRuns((UInt32)NextCluster, 100);

                            fi.FileReference = StartNumber++;
                            fileList.Add(fi.FileReference, fi);

                            fi.ParentDirectoryID = Parent.FileReference;
                            Parent.FilesInFolder += 1;
                        }
                    }
                    catch (Exception d) 
                    { 
                        // A failure on one entry drops only that entry; the loop goes on with the
                        // next.
                        d.ToString();
                    }


                }


                return fileList;

            }
            catch (Exception ex)
            {
                // A failure of the whole walk yields an empty list for this directory, so the
                // caller just merges nothing.
                ex.ToString();
                return new Dictionary<ulong, FileInformation>();
            }
        }//end of ProcessFATDirectories




        /// <summary>
        /// Left empty; all setup for this type happens in ProcessFirstSector.
        /// </summary>
        internal override void Init(byte[] bytes)
        {
            
        }//end of Init

        /// <summary>
        /// Reported as FAT32 whatever FATType was detected.
        /// </summary>
        internal override FileSystemTypes FileSystemType
        {
            get { return FileSystemTypes.FAT32; }
        }


        /// <summary>
        /// Builds the full tree: a record 333 with an empty name, "Root" (99999999) and "Lost
        /// Files" (666) both under 333, and the root directory's contents numbered from 10000000
        /// upward. Each child's first sector is recorded in FileSectors for the full scan, and the
        /// result is stored in Files as well as returned.
        /// </summary>
        public override Dictionary<UInt64, FileInformation> GetFiles()
        {
            this.TotalElements = 0;


            UInt64 StartNumber = 10000000;

            Dictionary<UInt64, FileInformation> fileList = new Dictionary<ulong, FileInformation>();

            FileInformation fi = new FileInformation();

            fi.Name = "";
            fi.FileReference = 333;
            fi.ParentDirectoryID = 1;
            // The two increments match the two records, Root and Lost Files, that are added below
            // with 333 as parent.
            fi.FilesInFolder += 1;

            // Matches the reference given to the Root record below.
            this.RootDirectoryID = 99999999;
            fi.FilesInFolder += 1;


            fileList.Add(fi.FileReference, fi);

            FileInformation Parent = new FileInformation();

            Parent.Name = "Root";
            Parent.FileReference = 99999999;
            Parent.ParentDirectoryID = 333;
            fileList.Add(Parent.FileReference, Parent);

            // The walk starts at RootDirectorySector, so ProcessFirstSector must have run.
            Dictionary<UInt64, FileInformation> Children = this.ProcessFATDirectories(this.RootDirectorySector, ref StartNumber, Parent);

            foreach (FileInformation fistFileInfo in Children.Values)
            {
                // Later entries with the same first sector overwrite earlier ones in this map.
                FileSectors[fistFileInfo.FirstFileSector] = fistFileInfo.FileReference;
                fileList.Add(fistFileInfo.FileReference, fistFileInfo);
            }

            FileInformation fiLost = new FileInformation();

            fiLost.Name = "Lost Files";
            fiLost.FileReference = 666;
            fiLost.ParentDirectoryID = 333;

            fileList.Add(fiLost.FileReference, fiLost);



            this.Files = fileList;


            return fileList;
        }

        /// <summary>
        /// Only the path-based RecoverFile checks this flag.
        /// </summary>
        public override void RecoverCancel()
        {
            cancel = true;
        }

        /// <summary>
        /// Writes FI.Size bytes to a new file at Path. With data runs it makes sure the full chain
        /// is known and copies sector by sector through the clusters, shortening the last write.
        /// Without runs it copies contiguously from FirstFileSector in pieces of 100 sectors.
        /// </summary>
        public override void RecoverFile(FileInformation FI, string Path)
        {
            this.cancel = false;
            if (FI.DataRuns.Count > 0)
            {
                // Data runs from the directory walk are capped at 101 clusters, so the full chain
                // is built once here and the flag set.
                if (!FI.IsInitDataRun)
                {
                    FI.DataRuns = this.GetFATDataRuns(FI.DataRuns[0].StartCluster);
                    FI.IsInitDataRun = true;
                }

                List<uint> ClustersAll = FI.GetClusterChain();

                long clusterSizeInBytes = this.SectorsInCluster * this.BytesPerSector;

                // A single-cluster chain for a larger file is extended with the clusters that
                // follow it, assuming contiguous storage: 10000 bytes with 4096-byte clusters
                // gives 3, so clusters +1 to +3 are appended.
                if (ClustersAll.Count == 1 && FI.Size > clusterSizeInBytes)
                {
                    int numberOfClusters = (int)Math.Ceiling((double)FI.Size / (double)clusterSizeInBytes);

                    for (uint i = 1; i < numberOfClusters + 1; i++)
                        ClustersAll.Add(ClustersAll[0] + i);
                }

                long totalLen = 0;

                System.IO.BinaryWriter bw = new BinaryWriter(File.Create(Path));

                foreach (uint cluster in ClustersAll)
                {

                    // Cluster 0 ends the copy.
                    if (cluster == 0)
                        break;

                    UInt64 SectorNumber = this.FirstClusterSector + cluster * this.SectorsInCluster;

                    for (int k = 0; k < this.SectorsInCluster; k++)
                    {
                        int lenNeed = (int)this.BytesPerSector; ;

                        // Only the bytes still owed are written: with Size 1000 and 512-byte
                        // sectors, the second write is 488 bytes.
                        if (totalLen + lenNeed > FI.Size)
                            lenNeed = (int)(FI.Size - totalLen);


                        byte[] readedBytes = this.ReadSector((long)SectorNumber + k, this.BytesPerSector, this.Offset);


                        bw.Write(readedBytes, 0, lenNeed);

                        totalLen += this.BytesPerSector;

                        this.RecoveryProgressBytes += this.BytesPerSector;

                        // totalLen grows by whole sectors, so it passes Size after the last
                        // partial sector and the copy stops.
                        if (totalLen > FI.Size || cancel)
                            break;
                    }

                    if (totalLen > FI.Size || cancel)
                        break;
                }

                bw.Close();

                return;

            }
            else
            {
                BinaryWriter bw = new BinaryWriter(File.Create(Path));


                long totalLen = 0;
                byte[] readedBytes;

                // Reads 100 sectors per call.
                int cnt = ((int)this.BytesPerSector) * 100;


                // Rounds the file size up to whole sectors: 1000 bytes need 2 sectors of 512.
                long numberOfSectors = (FI.Size + this.BytesPerSector - 1) / (int)this.BytesPerSector;

                for (long k = (long)FI.FirstFileSector; k < (long)FI.FirstFileSector + numberOfSectors; k += 100)
                {
                    // The last piece is shortened to the remaining bytes, and that same count is
                    // passed to ReadSector.
                    if (totalLen + cnt > FI.Size)
                        cnt = (int)(FI.Size - totalLen);

                    readedBytes = this.ReadSector(k, (uint)cnt, this.Offset);

                    bw.Write(readedBytes, 0, cnt);
                    totalLen += cnt;


                    this.RecoveryProgressBytes += cnt;

                    if (totalLen > FI.Size || cancel)
                        break;
                }

                bw.Close();
            }
        }//end of RecoverFile

        /// <summary>
        /// Returns file bytes starting at sector SectorsOffset of the file, as used for partial or
        /// paged reads. The cluster path stops after the cluster in which the stream passes
        /// sizeLimit; the contiguous path caps the stream at exactly sizeLimit.
        /// </summary>
        public override System.IO.MemoryStream RecoverFile(FileInformation FI, long sizeLimit, int SectorsOffset)
        {
            if (FI.DataRuns.Count > 0)
            {
                if (!FI.IsInitDataRun)
                {
                    FI.DataRuns = this.GetFATDataRuns(FI.DataRuns[0].StartCluster);
                    FI.IsInitDataRun = true;
                }

                // The cluster list is rebuilt only for a different FileInformation object, with
                // the same single-cluster extension as the other RecoverFile.
                if (FI != FI_cash || Clusters == null)
                {
                    FI_cash = FI;
                    Clusters = FI.GetClusterChain();

                    long clusterSizeInBytes = this.SectorsInCluster * this.BytesPerSector;

                    if (Clusters.Count == 1 && FI.Size > clusterSizeInBytes)
                    {
                        int numberOfClusters = (int)Math.Ceiling((double)FI.Size / (double)clusterSizeInBytes);

                        for (uint i = 1; i < numberOfClusters + 1; i++)
                            Clusters.Add(Clusters[0] + i);
                    }
                }

                if (Clusters == null)
                    return new MemoryStream();

                // Example: SectorsOffset 20 with 8 sectors per cluster starts in list index 2 at
                // sector 4, and totalLen starts at 20 * 512 = 10240 bytes.
                int mainStart = SectorsOffset / SectorsInCluster;


                

                MemoryStream bs = new MemoryStream();

                long totalLen = SectorsOffset * (long)this.BytesPerSector;

                for (int i = mainStart; i < Clusters.Count; i++)
                {
                    UInt32 cluster = Clusters[i];

                    if (cluster == 0)
                        break;

                    UInt64 SectorNumber = this.FirstClusterSector + cluster * this.SectorsInCluster;

                    for (int k = i == mainStart ? SectorsOffset % SectorsInCluster : 0; k < this.SectorsInCluster; k++)
                    {
                        int lenNeed = (int)this.BytesPerSector; ;

                        if (totalLen + lenNeed > FI.Size)
                            lenNeed = (int)(FI.Size - totalLen);

                        byte[] readedBytes = this.ReadSector((long)SectorNumber + k, this.BytesPerSector, this.Offset);

                        // The write is clamped to the buffer actually returned.
                        bs.Write(readedBytes, 0, lenNeed > readedBytes.Length ? readedBytes.Length : lenNeed);

                        totalLen += this.BytesPerSector;

                        this.RecoveryProgressBytes += this.BytesPerSector;

                        if (totalLen > FI.Size)
                            break;
                    }

                    // sizeLimit is checked only after each whole cluster.
                    if (totalLen > FI.Size || bs.Length > sizeLimit)
                        break;
                }

                return bs;

            }
            else
            {




                MemoryStream bs = new MemoryStream();

                long totalLen = 0;
                long recovered = 0;
                byte[] readedBytes;

                int cnt = ((int)this.BytesPerSector) * 100;

                long numberOfSectors = (FI.Size + this.BytesPerSector - 1) / (int)this.BytesPerSector;

                // The skipped bytes count toward totalLen, so the Size cap still refers to the
                // whole file.
                int skipBytes = SectorsOffset * (int)this.BytesPerSector;

                long toRead = 0;

                totalLen += skipBytes;

                // k is a sector index relative to the file start, stepping 100 sectors per read.
                for (long k = SectorsOffset; k < numberOfSectors; k += 100)
                {
                    toRead = 100 * this.BytesPerSector;

                    if (totalLen + toRead > FI.Size)
                        toRead = FI.Size - totalLen;

                    // Caps the stream at sizeLimit bytes overall.
                    if (toRead + recovered > sizeLimit)
                        toRead = sizeLimit - recovered;

                    // Stops once the file end or the size limit is reached.
                    if (toRead <= 0)
                        break;

                    readedBytes = this.ReadSector((long)FI.FirstFileSector + k, (uint)toRead, this.Offset);

                    bs.Write(readedBytes, 0, (int)toRead);
                    totalLen += toRead;


                    this.RecoveryProgressBytes += toRead;


                    recovered += toRead;
                }

                return bs;
            }
        }

        public uint TotalFullScanThreads { get; set; }
        public UInt64 TotalLostFiles { get; set; }
        /// <summary>
        /// Builds scan settings from the geometry set by ProcessFirstSector; Size is in bytes.
        /// </summary>
        public override void BeginFullScan()
        {
            FSSettings settings = new FSSettings();
            settings.SectorsInCluster = this.SectorsInCluster;
            settings.Size = this.TotalSectors * this.BytesPerSector;
            settings.SectorSize = this.BytesPerSector;

            settings.FirstDataSector = this.FirstDataSector;

            BeginFullScan(settings);
        }

        /// <summary>
        /// Splits the volume into at most 4000 blocks for the block map, reads 8192-sector pages
        /// and hands each to DoWork on its own thread. It waits for all workers, sizes lost files
        /// and raises the completion event.
        /// </summary>
        public override void BeginFullScan(FSSettings settings)
        {
            this.EndFullScan = false;
            int cnt = 0;



            this.TotalFullScanThreads = 0;
            this.TotalFullScanFiles = 0;


            UInt64 numberOfSectors = settings.Size / settings.SectorSize;
            UInt64 pageStep = 8192;
            UInt64 bytes2read = pageStep * settings.SectorSize;
            bool error = false;

            int maxBlocksCount = 4000;


            // Sectors per block is numberOfSectors / 4000 rounded up: 1,000,000 sectors give 250,
            // and 1,000,001 give 251.
            this.SectorsInBlock = (numberOfSectors % (UInt64)maxBlocksCount) > 0
                                         ?
                                         (UInt64)((numberOfSectors / (UInt64)maxBlocksCount) + 1)
                                         :
                                         (UInt64)(numberOfSectors / (UInt64)maxBlocksCount);


            // The block count is recomputed as a rounded-up division: 1,000,001 / 251 gives 3985
            // blocks.
            maxBlocksCount = (int)((numberOfSectors % this.SectorsInBlock) > 0
                                         ?
                                         (int)((numberOfSectors / this.SectorsInBlock) + 1)
                                         :
                                         (int)(numberOfSectors / this.SectorsInBlock));




            this.SectorsDone = 0;

            this.BlocksInfo.Clear();

            for (int i = 0; i < maxBlocksCount; i++)
            {
                BlockInfo block = new BlockInfo();

                block.Number = (UInt64)i;
                block.IsFree = true;
                block.StartSector = (UInt64)i * (UInt64)this.SectorsInBlock;
                // The last block's end is clamped to numberOfSectors.
                block.EndSector = (UInt64)(i + 1) * (UInt64)this.SectorsInBlock - 1;

                if (block.EndSector > numberOfSectors)
                    block.EndSector = numberOfSectors;

                this.BlocksInfo.Add((UInt64)i, block);
            }





            // rest is FirstDataSector modulo the cluster size: 2035 with 8 sectors per cluster
            // gives 3.
            int rest = (int)settings.FirstDataSector % this.SectorsInCluster;


            for (UInt64 mainCounter = 0; mainCounter < numberOfSectors; )
            {
                if (EndFullScan)
                    break;

                FullScanPartInfo p = new FullScanPartInfo();

                p.StartSector = mainCounter;
                p.SectorsCount = pageStep;
                p.Settings = settings;

                // The first page is extended by rest sectors, and the counter is advanced by rest
                // below. Later pages then start at rest plus multiples of 8192, so when
                // SectorsInCluster divides 8192, the cluster steps in DoWork land on cluster
                // starts.
                if (mainCounter == 0)
                {
                    bytes2read = (pageStep + (ulong)rest) * settings.SectorSize;
                    p.SectorsCount = pageStep + (ulong)rest;
                }
                else
                    bytes2read = pageStep * settings.SectorSize;

                // The last page is shortened to the sectors left on the volume.
                if (mainCounter + pageStep > numberOfSectors)
                {
                    bytes2read = (numberOfSectors - mainCounter) * this.BytesPerSector; ;
                    p.SectorsCount = bytes2read / settings.SectorSize;
                }

                cnt++;


                byte[] bytes = null;

                // The page is read before waiting on the busy flag, so disk reads overlap the
                // running worker.
                bytes = ReadSectorsOverlapped(this.Offset + (long)(mainCounter * settings.SectorSize), (int)bytes2read, out error);




                p.StartSector = mainCounter;
                p.Bytes = bytes;

                if (mainCounter == 0)
                    mainCounter += (ulong)rest;

                while (semaphor)
                {
                    Thread.Sleep(10);
                }

                semaphor = true;

                Thread WorkerThread = new Thread(this.DoWork );
                WorkerThread.Priority = ThreadPriority.Lowest;
                // Counted before the thread starts; DoWork decrements it in its finally block, and
                // the wait loop below watches it.
                this.TotalFullScanThreads++;
                WorkerThread.Start(p);




                mainCounter += pageStep;
            }//end of for mainCounter



            // Polls until every worker has finished.
            do
            {
                Thread.Sleep(50);
            }
            while (this.TotalFullScanThreads != 0);

            List<ulong> sortedSectors = new List<ulong>();

            foreach (var sn in this.FileSectors.Keys)
            {
                sortedSectors.Add(sn);
            }

            sortedSectors.Sort();

            int maxIndex = sortedSectors.Count;

            int currentIndex = 0;

            ulong nextSectorNumber = 0;


            // A lost file's size is the distance to the next known start sector: 50000 to 50064
            // with 512-byte sectors gives 32768 bytes. The last start sector, or one not found,
            // keeps its size.
            foreach (var lostFile in this.LostFiles.Values)
            {
                currentIndex = sortedSectors.IndexOf(lostFile.SectorNumber);


                if (currentIndex != -1 && currentIndex < (maxIndex - 1))
                {
                    nextSectorNumber = sortedSectors[currentIndex + 1];
                    lostFile.Size = (nextSectorNumber - lostFile.SectorNumber) * settings.SectorSize;
                }
            }



            this.OnFullScanCompleted();
        }//end of BeginFullScan

        /// <summary>
        /// Lock for LostFiles, FileSectors and SectorsDone updates made from worker threads.
        /// </summary>
        public Object Sync{get; set;}

        /// <summary>
        /// Finished workers; every fifth one logs SectorsDone.
        /// </summary>
        public int ProcessesDone;
        /// <summary>
        /// Scans one page at cluster steps. A sector before the data area, or one already known as
        /// a file start, only marks its block used; any other sector is checked for signatures at
        /// byte offset i * SectorSize within the page. Each hit adds a LostFileInfo numbered from
        /// 1000000000 and records it in LostFiles and in its block.
        /// </summary>
        private void DoWork(Object o)
        {
            try
            {
                FullScanPartInfo p = o as FullScanPartInfo;

                UInt64 currentSectorNumber = 0;

                UInt64 blockNumber = 0;


                

                bool isTryNow = true;


                for (UInt64 i = 0; i < p.SectorsCount; i += p.Settings.SectorsInCluster)
                {
                    isTryNow = true;


                    currentSectorNumber = i + p.StartSector;

                    // Maps the absolute sector to its block: sector 1000 with 250 sectors per
                    // block is block 4.
                    blockNumber = currentSectorNumber / this.SectorsInBlock;

                    BlockInfo block = this.BlocksInfo[blockNumber];

                    if (currentSectorNumber < this.FirstDataSector)
                    {
                        isTryNow = false;
                        block.IsFree = false;
                    }
                    else if (this.FileSectors.ContainsKey(currentSectorNumber))
                    {
                        // A known file start is counted as found and recorded in its block without
                        // a signature check.
                        isTryNow = false;
                        block.IsFree = false;
                        block.Files.Add(this.FileSectors[currentSectorNumber]);
                        this.TotalFullScanFiles++;
                    }


                    if (isTryNow)
                    {
                        try
                        {
                            // Example: step i = 16 with 512-byte sectors checks at byte 8192 of
                            // the page buffer.
                            List<int> sigResults = SigHelper.CheckForSignatures(p.Bytes, (uint)(i * p.Settings.SectorSize));



                            if (sigResults.Count > 0)
                            {


                                this.TotalFullScanFiles += (UInt64)sigResults.Count;
                                this.FullScanSignatures[currentSectorNumber] = sigResults;


                                block.IsFree = false;



                                lock (Sync)
                                {
                                    bool isFirst = true;

                                    foreach (int signature in sigResults)
                                    {
                                        if (isFirst)
                                        {
                                            isFirst = false;
                                            // The sector is registered with the same reference as
                                            // the first lost file created just below, since both
                                            // read TotalLostFiles before it is incremented.
                                            if (!this.FileSectors.ContainsKey(currentSectorNumber))
                                            {
                                                this.FileSectors.Add(currentSectorNumber, 1000000000 + this.TotalLostFiles);
                                            }
                                        }

                                        LostFileInfo lf = new LostFileInfo();

                                        lf.FileReference = (UInt64)1000000000 + this.TotalLostFiles++;
                                        lf.SectorNumber = currentSectorNumber;
                                        lf.Signature = signature;
                                        // The name uses the incremented count, so reference
                                        // 1000000000 is named "File1" plus the signature's
                                        // extension.
                                        lf.FileName = "File" + this.TotalLostFiles.ToString() + SigHelper.FileSignatures[signature].extension;

                                        this.LostFiles.Add(lf.FileReference, lf);


                                        block.Files.Add(lf.FileReference);
                                    }



                                }


                            }




                        }
                        catch (Exception ex)
                        {
                            SendMessageToLog(ex.ToString());
                        }


                    }
                }//end of for i

                lock (Sync)
                {
                    this.SectorsDone += p.SectorsCount;
                }
            }
            catch (Exception ex)
            {
                SendMessageToLog(ex.ToString());
            }
            finally
            {
                // Decrementing here lets BeginFullScan's wait loop end even when the scan throws.
                this.TotalFullScanThreads--;

                this.ProcessesDone++;

                if(this.ProcessesDone % 5 == 0)
                    SendMessageToLog(SectorsDone.ToString());
            }

            // Clears the busy flag so BeginFullScan can start the next worker.
            semaphor = false;
        }


        /// <summary>
        /// Signature-only scan of a page: it checks every cluster step, stores the signature lists
        /// and marks blocks used, but skips no known sectors and creates no lost files. It counts
        /// itself in TotalFullScanThreads on entry.
        /// </summary>
        private void DoWorkSimole(Object o)
        {
            this.TotalFullScanThreads++;

            try
            {
                FullScanPartInfo p = o as FullScanPartInfo;

                UInt64 currentSectorNumber = 0;
                UInt64 blockNumber = 0;

                for (UInt64 i = 0; i < p.SectorsCount; i += p.Settings.SectorsInCluster)
                {
                    currentSectorNumber = i + p.StartSector;

                    blockNumber = currentSectorNumber / this.SectorsInBlock;

                    BlockInfo block = this.BlocksInfo[blockNumber];

                
                    try
                    {
                        List<int> sigResults = SigHelper.CheckForSignatures(p.Bytes, (uint)(i * p.Settings.SectorSize));

                        if (sigResults.Count > 0)
                        {
                            this.FullScanSignatures[currentSectorNumber] = sigResults;
                            block.IsFree = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        SendMessageToLog(ex.ToString());
                    }
                    
                }//end of for i

                lock (Sync)
                {
                    this.SectorsDone += p.SectorsCount;
                }
            }
            catch (Exception ex)
            {
                SendMessageToLog(ex.ToString());
            }
            finally
            {
                this.TotalFullScanThreads--;

                this.ProcessesDone++;

                if (this.ProcessesDone % 5 == 0)
                    SendMessageToLog(SectorsDone.ToString());
            }

            
        }




        /// <summary>
        /// Left empty; nothing is released here.
        /// </summary>
        public override void Clear()
        {

        }



        /// <summary>
        /// First-byte values that ProcessFATDirectories treats as the end of valid directory
        /// entries.
        /// </summary>
        public static List<int> Breaks = new List<int> { 0x00, 0x22, 0x2A, 0x2B, 0x2C, 0x2F, 0x3A, 0x3B, 0x3C, 0x3D, 0x3E, 0x3F, 0x5B, 0x5C, 0x5D, 0x7C };
    }
}
