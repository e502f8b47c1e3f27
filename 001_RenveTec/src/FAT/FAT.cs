/*
 * Reads a FAT volume. ProcessFirstSector decodes the boot sector into layout values, picks FAT12,
 * FAT16 or FAT32 from the cluster count, and copies the first allocation table into FatClusters.
 * GetFiles then walks directory entries from the root sector, recursing into subdirectories, and
 * returns a flat dictionary of FileInformation keyed by generated reference numbers, with parent
 * links and a few synthetic top nodes. GetFATDataRuns turns a chain from FatClusters into
 * contiguous runs, and the two RecoverFile overloads copy a file's clusters to a disk file or a
 * memory stream. ProcessFirstSector must run first, since listing and recovery read the geometry
 * and table it sets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using RenveTec.FullScan;

namespace RenveTec.FAT
{
    public class FAT : FileSystem
    {
        /// <summary>
        /// Set by ProcessFirstSector from the cluster count; stays Unknown when the boot sector
        /// gives a zero sector size or sectors-per-cluster value.
        /// </summary>
        public FileSystemTypes FATType { get; set; }

        /// <summary>
        /// Holds start sectors of directories already walked on FAT32, so a directory reached twice
        /// is not scanned again; GetFiles seeds it with the root directory sector.
        /// </summary>
        public List<ulong> ProcessedClusters = new List<ulong>(); 

        public FAT()
        {
            FATType = FileSystemTypes.Unknown;
            FatClusters = new Dictionary<uint, uint>();
        }
        
        /// <summary>
        /// Maps each cluster number to the next-cluster value stored for it in the first allocation
        /// table; filled by ReadFatClusters and followed by GetFATDataRuns.
        /// </summary>
        public Dictionary<uint, uint> FatClusters { get; set; }

        public ulong BytesInSector { get; set; }

        public ulong BPB_RootEntCnt { get; set; }

        public ulong BPB_TotSec16 { get; set; }

        public ulong BPB_TotSec32 { get; set; }

        public ulong FATSz { get; set; }

        public ulong BPB_FATSz16 { get; set; }

        public ulong BPB_FATSz32 { get; set; }

        public ulong BPB_ResvdSecCnt { get; set; }

        public ulong BPB_NumFATs { get; set; }

        public ulong RootDirSectors { get; set; }

        public ulong FirstDataSector { get; set; }

        public ulong TotalSects { get; set; }

        public ulong DataSec { get; set; }

        public ulong CountOfClusters { get; set; }

        /// <summary>
        /// Cluster N starts at sector FirstClusterSector + N * SectorsInCluster; every
        /// cluster-to-sector conversion in this class uses that formula.
        /// </summary>
        public ulong FirstClusterSector { get; set; }

        public uint FAT32_BPB_RootClus { get; set; }

        public ulong RootDirectorySector { get; set; }

        /// <summary>
        /// Expects the boot sector bytes; the BPB fields are little-endian integers at fixed
        /// offsets, and the derived sizes below are counted in sectors.
        /// </summary>
        public void ProcessFirstSector(byte[] bytes)
        {
            Console.WriteLine("Process logical disk");
            BytesInSector = BitConverter.ToUInt16(bytes, 11);
            BytesPerSector = (uint) BytesInSector;
            // ToChar reads the two bytes at 13 and 14 as one UTF-16 value, and the byte cast keeps
            // only the low half, which is byte 13; the same pattern reads the FAT count from byte
            // 16.
            SectorsInCluster = (byte) BitConverter.ToChar(bytes, 13);
            BPB_ResvdSecCnt = BitConverter.ToUInt16(bytes, 14);
            BPB_NumFATs = (byte) BitConverter.ToChar(bytes, 16);
            BPB_RootEntCnt = BitConverter.ToUInt16(bytes, 17);
            BPB_TotSec16 = BitConverter.ToUInt16(bytes, 19);
            BPB_TotSec32 = BitConverter.ToUInt32(bytes, 32);
            BPB_FATSz16 = BitConverter.ToUInt16(bytes, 22);
            BPB_FATSz32 = BitConverter.ToUInt32(bytes, 36);
            Console.WriteLine("BPB_BytsPerSec: " + BytesInSector.ToString());
            Console.WriteLine("BPB_SecPerClus: " + SectorsInCluster.ToString());
            Console.WriteLine("BPB_ResvdSecCnt: " + BPB_ResvdSecCnt.ToString());
            Console.WriteLine("BPB_NumFATs: " + BPB_NumFATs.ToString());
            Console.WriteLine("BPB_RootEntCnt: " + BPB_RootEntCnt.ToString());
            Console.WriteLine("BPB_TotSec16: " + BPB_TotSec16.ToString());
            Console.WriteLine("BPB_TotSec32: " + BPB_TotSec32.ToString());
            Console.WriteLine("BPB_FATSz16: " + BPB_FATSz16.ToString());
            Console.WriteLine("BPB_FATSz32: " + BPB_FATSz32.ToString());

            // Both values are divisors below, so a zero leaves FATType as Unknown and no table is
            // read.
            if (BytesInSector == 0 || SectorsInCluster == 0)
            {
                return;
            }

            if (BPB_RootEntCnt != 0)
            {
                // Ceiling division of the fixed root directory size: 512 entries * 32 bytes =
                // 16384, plus 511, divided by 512 gives 32 sectors. When the entry count is zero,
                // RootDirSectors keeps its earlier value, 0 on a new object.
                RootDirSectors = ((BPB_RootEntCnt*32) + (BytesInSector - 1))/BytesInSector;
            }
            // The 16-bit size field wins whenever it is nonzero; otherwise the 32-bit field at
            // offset 36 is used.
            if (BPB_FATSz16 != 0)
            {
                FATSz = BPB_FATSz16;
            }
            else
            {
                FATSz = BPB_FATSz32;
            }
            Console.WriteLine("FATSz: " + FATSz.ToString());
            // Example: 32 reserved sectors, 2 FATs of 1000 sectors and no fixed root give 32 +
            // 2000 + 0 = 2032.
            FirstDataSector = BPB_ResvdSecCnt + (BPB_NumFATs*FATSz) + RootDirSectors;
            Console.WriteLine("FirstDataSector: " + FirstDataSector.ToString());
            if (BPB_TotSec16 != 0)
            {
                TotalSects = BPB_TotSec16;
            }
            else
            {
                TotalSects = BPB_TotSec32;
            }
            Console.WriteLine("TotalSects: " + TotalSects.ToString());
            // Data sectors are the total minus reserved, FAT and root-directory sectors; dividing
            // by sectors per cluster, with the remainder dropped, gives the cluster count.
            ulong dataSec = TotalSects - (BPB_ResvdSecCnt + (BPB_NumFATs*FATSz) + RootDirSectors);
            Console.WriteLine("DataSec: " + dataSec.ToString());
            CountOfClusters = dataSec/SectorsInCluster;
            Console.WriteLine("CountOfClusters: " + CountOfClusters.ToString());
            // The type depends only on the cluster count: 3000 clusters gives FAT12, 50000 gives
            // FAT16, 100000 gives FAT32. For FAT12 only the type is set here.
            if (CountOfClusters < 4085)
            {
                FATType = FileSystemTypes.FAT12;
            }
            else if (CountOfClusters < 65525)
            {
                FATType = FileSystemTypes.FAT16;
                // On FAT16 the fixed root directory starts right after the FAT copies, and that
                // same sector is used as the cluster base.
                RootDirectorySector = BPB_ResvdSecCnt + (BPB_NumFATs * FATSz);
                FirstClusterSector = RootDirectorySector;
            }
            else
            {
                FATType = FileSystemTypes.FAT32;
                // Re-reads the 32-bit FAT size so FATSz no longer depends on the 16-bit field
                // chosen above.
                FATSz = BitConverter.ToUInt32(bytes, 36);
                FAT32_BPB_RootClus = BitConverter.ToUInt32(bytes, 44);
                RootDirectorySector = BPB_ResvdSecCnt + (BPB_NumFATs*FATSz);
                // The base is moved back so the root cluster lands on the root sector. Example: 32
                // reserved + 2 * 1000 gives root sector 2032; with root cluster 2 and 8 sectors
                // per cluster the base is 2032 - 16 = 2016, so cluster 5 starts at 2016 + 40 =
                // 2056.
                FirstClusterSector = RootDirectorySector - (FAT32_BPB_RootClus*SectorsInCluster);
            }
            Console.WriteLine("RootDirectorySector: " + RootDirectorySector.ToString());
            Console.WriteLine("FirstClusterSector: " + FirstClusterSector.ToString());
            Console.WriteLine("FATType: " + FATType.ToString());
            Console.WriteLine("First Fat sector: " + BPB_ResvdSecCnt.ToString());
            Console.WriteLine("Fat size: " + FATSz.ToString());
            
            // Runs last because it needs FATSz, the reserved sector count and FATType, all set
            // above.
            ReadFatClusters();
        }

        /// <summary>
        /// Reads FATSz sectors of the first allocation table, which starts right after the reserved
        /// sectors, and stores each entry under a running index. The index starts at 0 and
        /// continues across sectors, so it equals the cluster number. Entries are stored only for
        /// FAT16 and FAT32.
        /// </summary>
        public void ReadFatClusters()
        {
            UInt32 pos = 0;
            byte[] bytes;
            UInt32 mask = 0;
            UInt16 mask16 = 0;
            for (long i = 0; i < (long) FATSz; i++)
            {
                bytes = ReadSector((long) BPB_ResvdSecCnt + i, (uint) BytesInSector, Offset);
                if (FATType == FileSystemTypes.FAT16)
                {
                    // The bounds stop at the last whole 2-byte entry and also respect a buffer
                    // shorter than the sector size.
                    for (int c = 0; c <= (int) BytesInSector - 2 && c <= bytes.Length - 2; c += 2)
                    {
                        mask16 = BitConverter.ToUInt16(bytes, c);
                        FatClusters[pos] = mask16;
                        pos++;
                    }
                }
                if (FATType == FileSystemTypes.FAT32)
                {
                    for (int c = 0; c <= (int) BytesInSector - 4 && c <= bytes.Length - 4; c += 4)
                    {
                        mask = BitConverter.ToUInt32(bytes, c);
                        // Shifting left then right by 4 clears the top four bits and keeps the
                        // 28-bit cluster value: 0xF0000003 becomes 0x00000030 and then 0x00000003.
                        mask <<= 4;
                        mask >>= 4;
                        FatClusters[pos] = mask;
                        pos++;
                    }
                }
            }
        }

        /// <summary>
        /// Follows the chain with no cluster limit.
        /// </summary>
        public List<DataRun> GetFATDataRuns(uint StartCluster)
        {
            return GetFATDataRuns(StartCluster,UInt32.MaxValue);
        }

        /// <summary>
        /// Collects the chain from StartCluster into a list, then merges consecutive cluster
        /// numbers into runs. The result always has at least one run, because StartCluster is added
        /// before any lookup; for types other than FAT16 and FAT32 the result is that single
        /// cluster.
        /// </summary>
        public List<DataRun> GetFATDataRuns(uint StartCluster,uint max)
        {
            List<DataRun> dataRuns = new List<DataRun>();
            List<UInt32> Clusters = new List<uint>();
            Clusters.Add(StartCluster);
            uint next;
            if (FATType == FileSystemTypes.FAT32)
            {
                // Continues while the table has an entry and the next value lies above 2 and below
                // the end-of-chain range from 0x0FFFFFF8. Casting to Int32 makes values at or
                // above 0x80000000 negative, so they also end the chain.
                while (FatClusters.TryGetValue(StartCluster, out next) &&
                        ((Int32) next > 2) &&
                        ((Int32) next < 0x0FFFFFF8))
                {
                    // A cluster seen before would loop forever, so the walk stops at the first
                    // repeat.
                    if (Clusters.Contains(next))
                    {
                        break;
                    }
                    Clusters.Add(next);
                    StartCluster = next;
                    // The check follows the Add, so the list can hold up to max + 1 clusters;
                    // ProcessFATDirectories passes 100.
                    if (Clusters.Count > max)
                    {
                        break;
                    }
                }
            }
            if (FATType == FileSystemTypes.FAT16)
            {
                // Same walk for FAT16 with the 0xFFF8 end-of-chain bound; the max argument is not
                // applied here.
                while (FatClusters.TryGetValue(StartCluster, out next)
                       && ((Int32) next > 2)
                       && ((Int32) next < 0xFFF8))
                {
                    if (Clusters.Contains(next))
                    {
                        break;
                    }
                    Clusters.Add(next);
                    StartCluster = next;
                }
            }
            // Example: chain 5, 6, 7, 10, 11 gives run (5, length 3) and then (10, length 2); a
            // run closes when the next cluster is not start + length.
            DataRun current = new DataRun();
            current.StartCluster = Clusters[0];
            current.Length = 1;
            for (int i = 1; i < Clusters.Count; i++)
            {
                if (current.StartCluster + current.Length != Clusters[i])
                {
                    dataRuns.Add(
                        new DataRun()
                            {
                                Length = current.Length,
                                StartCluster = current.StartCluster
                            }
                        );
                    current = new DataRun();
                    current.StartCluster = Clusters[i];
                    current.Length = 1;
                }
                else
                {
                    current.Length += 1;
                }
            }
            // The run still open after the loop is appended here.
            dataRuns.Add(current);
            return dataRuns;
        }

        /// <summary>
        /// Decodes one 32-byte short-name entry. The 11 name bytes are read as ASCII, which turns
        /// bytes above 0x7F into '?', and then trimmed.
        /// </summary>
        public FatEntity GetFatEntity(byte[] bytes)
        {
            FatEntity fatEntity = new FatEntity();
            Encoding enc = Encoding.ASCII;
            string str = enc.GetString(bytes, 0, 11);
            fatEntity.Name = str.Trim();
            // The value spans offsets 11 and 12; the directory test below checks bit 0x10 of its
            // low byte.
            fatEntity.Attribute = (Attributes) BitConverter.ToChar(bytes, 11);
            if (((byte)fatEntity.Attribute & 0x10) == 0)
            {
                // Only an untrimmed 11-character name is split into base and extension, so "README
                // TXT" becomes "README.TXT"; shorter trimmed names are kept as they are.
                if (fatEntity.Name.Length == 11)
                {
                    fatEntity.Name = fatEntity.Name.Substring(0, 8).Trim() + "." + fatEntity.Name.Substring(8,3);
                }
            }
            // On FAT32 the full start cluster is (HI << 16) + LO; the HI word sits at offset 20
            // and the LO word at 26.
            fatEntity.DIR_FstClusLO = BitConverter.ToUInt16(bytes, 26);
            fatEntity.DIR_FstClusHI = BitConverter.ToUInt16(bytes, 20);
            // Creation time and date are at 14 and 16, the access date at 18 with no time (0 gives
            // midnight), and the write time and date at 22 and 24.
            fatEntity.DateCreated = FatEntity.GetDateTime(BitConverter.ToUInt16(bytes, 16),
                                                          BitConverter.ToUInt16(bytes, 14));
            fatEntity.LastAccess = FatEntity.GetDateTime(BitConverter.ToUInt16(bytes, 18),
                                                         0);
            fatEntity.DateWrite = FatEntity.GetDateTime(BitConverter.ToUInt16(bytes, 24),
                                                        BitConverter.ToUInt16(bytes, 22));
            fatEntity.FileSize = BitConverter.ToUInt32(bytes, 28);
            // 0xE5 in the first byte marks a deleted entry; the ASCII decode made that character
            // '?', and it is replaced with '_'.
            if (bytes[0] == 0xE5)
            {
                fatEntity.IsDeleted = true;
                fatEntity.Name = "_" + fatEntity.Name.Substring(1);
            }
            return fatEntity;
        }

        /// <summary>
        /// First-byte values that end a directory scan in ProcessFATDirectories; 0x00 is the FAT
        /// end-of-directory marker, and the other values are treated the same way.
        /// </summary>
        public static List<int> Breaks = new List<int>()
                                             {
                                                 0x00,0x22,0x2A,
                                                 0x2B,0x2C,0x2F,0x3A,
                                                 0x3B,0x3C,0x3D,
                                                 0x3E,0x3F,0x5B,
                                                 0x5C,0x5D,0x7C
                                             };

        /// <summary>
        /// Builds the name from long-name parts, which must arrive in name order, and takes every
        /// other field from the short entry in bytes.
        /// </summary>
        public FatEntity GetFatEntity(byte[] bytes,List<PartLongName> Names)
        {
            FatEntity fatEntity = new FatEntity();
            string name = String.Empty;
            foreach (PartLongName entity in Names)
            {
                Encoding enc = Encoding.Unicode;
                // Each part adds 13 UTF-16 characters: 5 from offset 1, 6 from offset 14 and 2
                // from offset 28.
                name += enc.GetString(entity.bytes, 1, 10);
                name += enc.GetString(entity.bytes, 14, 12);
                name += enc.GetString(entity.bytes, 28, 4);
            }
            // The name ends at the first NUL; any padding after it is dropped.
            if (name.IndexOf('\0') != -1)
            {
                name = name.Substring(0, name.IndexOf('\0')).Trim();
            }
            fatEntity.Name = name.Trim();
            fatEntity.Attribute = (Attributes)BitConverter.ToChar(bytes, 11);
            fatEntity.DIR_FstClusLO = BitConverter.ToUInt16(bytes, 26);
            fatEntity.DIR_FstClusHI = BitConverter.ToUInt16(bytes, 20);
            fatEntity.DateCreated = FatEntity.GetDateTime(BitConverter.ToUInt16(bytes, 16),
                                                          BitConverter.ToUInt16(bytes, 14));
            fatEntity.LastAccess = FatEntity.GetDateTime(BitConverter.ToUInt16(bytes, 18),
                                                         0);
            fatEntity.DateWrite = FatEntity.GetDateTime(BitConverter.ToUInt16(bytes, 24),
                                                        BitConverter.ToUInt16(bytes, 22));
            fatEntity.FileSize = BitConverter.ToUInt32(bytes, 28);
            if (bytes[0] == 0xE5)
            {
                fatEntity.IsDeleted = true;
                // The long name is changed only when its own first character is U+00E5.
                if (fatEntity.Name[0] == 0xE5)
                {
                    fatEntity.Name = "_" + fatEntity.Name.Substring(1);
                }
            }
            return fatEntity;
        }

        /// <summary>
        /// Reads 32-byte entries one after another from SectorNumber and builds FileInformation for
        /// them, recursing into subdirectories. StartNumber is passed by ref, so numbering
        /// continues across the whole recursion and every reference is unique, which keeps the
        /// dictionary Add calls from failing. Entries are read as one contiguous byte range from
        /// the start sector, without following the directory's cluster chain.
        /// </summary>
        private Dictionary<ulong, FileInformation> ProcessFATDirectories(ulong SectorNumber, ref ulong StartNumber)
        {
            Dictionary<ulong, FileInformation> fileInformation = new Dictionary<ulong, FileInformation>();
            List<FatEntity> dirs = new List<FatEntity>();
            byte[] bytes;
            long entry = 0;
            bool error;
            do
            {
                // Byte position = Offset + SectorNumber * BytesInSector + 32 * entry; for example,
                // sector 2032 with 512-byte sectors and entry 3 gives Offset + 1040480.
                bytes = ReadSectorsOverlapped(Offset + (long) SectorNumber * (long) BytesInSector + 32 * entry++, 32, out error);
                // Entries starting with 0x2E are skipped; this also drops the "." and ".."
                // entries.
                if (bytes[0] == 0x2E)
                {
                    continue;
                }
                if (Breaks.Contains(bytes[0]))
                {
                    break;
                }
                Attributes atrbt = (Attributes) BitConverter.ToChar(bytes, 11);
                List<PartLongName> LongNames = new List<PartLongName>();
                // Long-name entries come before the short entry they describe, so they are
                // gathered until a different attribute appears; that entry is then decoded with
                // them.
                while (atrbt == Attributes.ATTR_LONG_NAME)
                {
                    PartLongName LongName = new PartLongName();
                    LongName.bytes = bytes;
                    LongNames.Add(LongName);
                    bytes = ReadSectorsOverlapped(Offset + (long) SectorNumber * (long) BytesInSector + 32 * entry++, 32, out error);
                    atrbt = (Attributes) BitConverter.ToChar(bytes, 11);
                }

                FatEntity Entity = null;
                if (LongNames.Count == 0)
                {
                    Entity = GetFatEntity(bytes);
                }
                else
                {
                    // The parts are stored on disk last-to-first, so reversing puts them in name
                    // order.
                    LongNames.Reverse();
                    Entity = GetFatEntity(bytes, LongNames);
                }
                // A name with characters invalid in Windows file names is taken as the end of
                // valid entries and stops the scan.
                if (Entity.Name.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) != -1)
                {
                    break;
                }
                dirs.Add(Entity);
            } while (true);
            
            // The second pass turns entries into FileInformation. Directories recurse, files get
            // their data runs, and "." or ".." names are skipped.
            foreach (FatEntity dir in dirs)
            {
                if (((byte) dir.Attribute & 0x10) != 0)
                {
                    if (dir.Name == "." || dir.Name == "..")
                    {
                        continue;
                    }
                    FileInformation fi = new FileInformation();
                    fi.Attribute = dir.Attribute;
                    fi.DateCreated = dir.DateCreated;
                    fi.DateWrite = dir.DateWrite;
                    fi.LastAccess = dir.LastAccess;
                    fi.Name = dir.Name;
                    fi.IsDeleted = dir.IsDeleted;
                    fi.IsFile = false;
                    fi.Size = dir.FileSize;
                    // 99999999 is the ID GetFiles gives the synthetic root; results from a
                    // recursive call get it overwritten with their real parent below.
                    fi.ParentDirectoryID = 99999999;
                    fi.FileReference = StartNumber++;
                    fileInformation.Add(fi.FileReference, fi);
                    if (FATType == FileSystemTypes.FAT32)
                    {
                        // Example: HI 0x0001 and LO 0x0002 give cluster 0x00010002 = 65538.
                        uint fnstcls = (((uint)dir.DIR_FstClusHI << 16) + dir.DIR_FstClusLO);
                        ulong NSStart = FirstClusterSector + (fnstcls * SectorsInCluster);
                        fi.FirstFileSector = NSStart;
                        fi.DataRuns = GetFATDataRuns(fnstcls,100);
                        // A start sector already listed is not walked again, which stops cycles
                        // and repeat visits; the directory node itself is still added.
                        if (!ProcessedClusters.Contains(NSStart))
                        {
                            Dictionary<ulong, FileInformation> NFAT = ProcessFATDirectories(NSStart, ref StartNumber);
                            foreach (KeyValuePair<ulong, FileInformation> kvp in NFAT)
                            {
                                kvp.Value.ParentDirectoryID = fi.FileReference;
                                fileInformation.Add(kvp.Key, kvp.Value);
                                // The count includes every entry the recursive call returned,
                                // grandchildren too, not only direct children.
                                fi.FilesInFolder++;
                            }
                        }
                        ProcessedClusters.Add(NSStart);
                    }
                    else
                    {
                        // Outside FAT32 only the LO word is used for the start cluster, and
                        // ProcessedClusters is not checked.
                        Dictionary<ulong, FileInformation> NFAT = ProcessFATDirectories(
                            FirstClusterSector + (ulong)(dir.DIR_FstClusLO*SectorsInCluster), ref StartNumber);
                        foreach (KeyValuePair<ulong, FileInformation> kvp in NFAT)
                        {
                            kvp.Value.ParentDirectoryID = fi.FileReference;
                            fileInformation.Add(kvp.Key, kvp.Value);
                            fi.FilesInFolder++;
                        }
                    }
                }
                else
                {
                    FileInformation fi = new FileInformation();
                    fi.Attribute = dir.Attribute;
                    fi.DateCreated = dir.DateCreated;
                    fi.DateWrite = dir.DateWrite;
                    fi.LastAccess = dir.LastAccess;
                    fi.Name = dir.Name;
                    fi.IsDeleted = dir.IsDeleted;
                    fi.IsFile = true;
                    fi.Size = dir.FileSize;
                    fi.ParentDirectoryID = 99999999;
                    // Files also get an extension, their start sector and data runs of up to 101
                    // clusters; recovery rebuilds the full chain later.
                    fi.Extension = FileType.GetExtension(fi);
                    uint fnstcls = (((uint) dir.DIR_FstClusHI << 16) + dir.DIR_FstClusLO);
                    ulong NSStart = FirstClusterSector + (fnstcls*SectorsInCluster);
                    fi.FirstFileSector = NSStart;
                    fi.DataRuns = GetFATDataRuns(fnstcls,100);
                    fi.FileReference = StartNumber++;
                    fileInformation.Add(fi.FileReference,fi);
                }
            }
            
            return fileInformation;
        }

        internal override void Init(byte[] bytes)
        {
            
        }

        internal override FileSystemTypes FileSystemType {
            get
            {
                return FileSystemTypes.FAT32;
            }
        }
        
        /// <summary>
        /// Walks the tree from the root sector, numbering entries from 10000000 so they stay clear
        /// of the fixed IDs 333, 666 and 99999999, then adds synthetic nodes.
        /// </summary>
        public override Dictionary<ulong, FileInformation> GetFiles()
        {
            ProcessedClusters.Add(RootDirectorySector);
            ulong StartNumber = 10000000;
            Dictionary<ulong, FileInformation> tFAT = ProcessFATDirectories(RootDirectorySector, ref StartNumber);

            // Node 333 is the unnamed top, with parent ID 1; "Root" (99999999) and "Lost Files"
            // (666) hang under it, and its FilesInFolder ends at 2.
            FileInformation fiRoot2 = new FileInformation();
            fiRoot2.Name = "";
            fiRoot2.FileReference = 333;
            fiRoot2.ParentDirectoryID = 1;
            fiRoot2.FilesInFolder += 1;
            RootDirectoryID = 99999999;
            fiRoot2.FilesInFolder += 1;
            tFAT.Add(fiRoot2.FileReference, fiRoot2);

            FileInformation fiRoot = new FileInformation();
            fiRoot.Name = "Root";
            fiRoot.FileReference = 99999999;
            fiRoot.ParentDirectoryID = 333;
            tFAT.Add(fiRoot.FileReference,fiRoot);

            // Entries that kept the placeholder parent 99999999 are the root directory's own
            // entries, so this counts the root's direct members.
            foreach (FileInformation fi in tFAT.Values)
            {
                if (fi.ParentDirectoryID == 99999999)
                {
                    fiRoot.FilesInFolder += 1;
                }
            }

            FileInformation lostFiles = new FileInformation();
            lostFiles.Name = "Lost Files";
            lostFiles.FileReference = 666;
            lostFiles.ParentDirectoryID = 333;
            tFAT.Add(lostFiles.FileReference, lostFiles);
            
            return tFAT;
        }


        /// <summary>
        /// Set by RecoverCancel and checked after each sector; the file overload of RecoverFile
        /// resets it at the start.
        /// </summary>
        private bool cancel = false;

        public override void RecoverCancel()
        {
            cancel = true;
        }

        /// <summary>
        /// Requires at least one data run, because the full chain is rebuilt from the first run's
        /// start cluster. File.Create replaces any existing file at Path.
        /// </summary>
        public override void RecoverFile(FileInformation FI,string Path)
        {
            cancel = false;
            FI.DataRuns = GetFATDataRuns(FI.DataRuns[0].StartCluster);
            List<uint> Clusters = FI.GetClusterChain();
            long size = 0;
            byte[] bytes;
            BinaryWriter bw = new BinaryWriter(File.Create(Path));
            foreach (uint cluster in Clusters)
            {
                // Cluster 0 ends the copy.
                if (cluster == 0)
                {
                    break;
                }
                ulong StartSector = FirstClusterSector + (cluster * SectorsInCluster);
                for (int i = 0; i < SectorsInCluster; i++)
                {
                    int Count = (int) BytesInSector;
                    // The last write is cut to the bytes left. Example: Size 1000 with 512-byte
                    // sectors writes 512, then 488; size reaches 1024, which is past 1000, so the
                    // loop stops.
                    if (size + Count > FI.Size)
                    {
                        Count = (int) (FI.Size - size);
                    }
                    bytes = ReadSector((long) StartSector + i, (uint) BytesInSector,Offset);
                    bw.Write(bytes, 0, Count);
                    // The counter grows by a whole sector even when fewer bytes were written, so
                    // the progress value can run past the file size.
                    size += (long) BytesInSector;
                    RecoveryProgressBytes += (long) BytesInSector;
                    if ((size > FI.Size) || (cancel))
                    {
                        break;
                    }
                }
                if ((size > FI.Size) ||( cancel))
                {
                    break;
                }
            }
            bw.Close();
        }

        /// <summary>
        /// The cluster list is kept between calls and rebuilt only when a different FileInformation
        /// object is passed.
        /// </summary>
        private FileInformation FI_cash;
        private List<UInt32> Clusters;

        /// <summary>
        /// Returns file content starting SectorsOffset sectors into the chain. It stops at the file
        /// size or once the stream passes sizeLimit, so the stream can run up to one sector past
        /// sizeLimit.
        /// </summary>
        public override System.IO.MemoryStream RecoverFile(FileInformation FI, long sizeLimit,int SectorsOffset)
        {
            FI.DataRuns = GetFATDataRuns(FI.DataRuns[0].StartCluster);
            if (FI != FI_cash || Clusters == null)
            {
                FI_cash = FI;
                Clusters = FI.GetClusterChain();
            }
            if (Clusters == null)
                return new MemoryStream();
            // Example: SectorsOffset 10 with 8 sectors per cluster skips the first cluster in the
            // chain and starts at sector 2 of the second.
            int CSOffset = SectorsOffset/SectorsInCluster;
            MemoryStream ms = new MemoryStream();
            // Counting the skipped bytes in size keeps the end-of-file clipping correct: 10
            // sectors of 512 bytes start size at 5120.
            long size = (long) SectorsOffset * (long) BytesInSector;
            byte[] bytes;
            for (int j=CSOffset; j<Clusters.Count;j++)
            {
                uint cluster = Clusters[j];
                if (cluster == 0)
                {
                    break;
                }
                ulong StartSector = FirstClusterSector + (cluster*SectorsInCluster);
                for (int i = j == CSOffset ? SectorsOffset % SectorsInCluster : 0; i < SectorsInCluster; i++)
                {
                    int Count = (int) BytesInSector;
                    if (size + Count > FI.Size)
                    {
                        Count = (int) (FI.Size - size);
                    }
                    bytes = ReadSector((long) StartSector + i, (uint) BytesInSector,Offset);
                    // The write is also capped at the length of the buffer actually read.
                    ms.Write(bytes, 0, Count > bytes.Length ? bytes.Length : Count);
                    size += (long) BytesInSector;
                    RecoveryProgressBytes += (long) BytesInSector;
                    if ((size > FI.Size) || (ms.Length > sizeLimit))
                    {
                        break;
                    }
                }
                if ((size > FI.Size) || (ms.Length > sizeLimit))
                {
                    break;
                }
            }
            return ms;
        }

        public override void Clear()
        {
            
        }
    }
}
