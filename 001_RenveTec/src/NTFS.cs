/*
 * Reads an NTFS volume's boot sector, walks its Master File Table to build a map of file records,
 * recovers file contents from cluster runs or contiguous sectors, and scans raw sectors for file
 * signatures to find lost files. Init must run first, because every offset below depends on the
 * sector and cluster sizes it stores. GetFiles reads the table in large chunks and hands each
 * chunk to a thread-pool worker (DoWork), which parses 1024-byte records with FileRecordInfo_Get
 * and adds them to the shared Files dictionary under the Sync lock. GetFiles then fills
 * FileSectors, which the full scan uses to tell known file starts from sectors worth checking for
 * signatures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RenveTec.FullScan;
using System.Threading;
using System.IO;
using RenveTec.Signatures;
using System.Diagnostics;

namespace RenveTec
{
    public class NTFS : FileSystem
    {
        public NTFS()
            : base()
        {

            // FileSectors is created once here and emptied only by Clear, so entries from one
            // GetFiles call remain unless Clear runs between calls.
            this.FileSectors = new Dictionary<ulong, ulong>();
        }

        /// <summary>
        /// Maps the first sector of each known file, counted from the partition start, to its file
        /// reference. GetFiles fills it from Files and DoScanWork adds lost-file references; a
        /// later write to the same sector overwrites an earlier one.
        /// </summary>
        private Dictionary<ulong, ulong> FileSectors
        {
            get;
            set;
        }

        /// <summary>
        /// Keyed by the record number at which each queued chunk starts. The flag turns true when
        /// DoWork finishes that chunk, and GetFiles polls these flags to know when every worker is
        /// done. Recreated on every GetFiles call.
        /// </summary>
        private System.Collections.Concurrent.ConcurrentDictionary<uint, bool> ThreadsSync
        {
            get;
            set;
        }

        #region params
        #region os
        /// <summary>
        /// Passed to the full scan as its first data sector; clusters below it are marked used and
        /// not checked for signatures.
        /// </summary>
        public UInt32 ReservedSectors
        {
            get;
            set;
        }

        public UInt32 SectorsPerTrack
        {
            get;
            set;
        }

        public UInt32 NumberOfHeads
        {
            get;
            set;
        }

        public UInt32 HiddenSectors
        {
            get;
            set;
        }

        /// <summary>
        /// Cluster number of the MFT start; GetFiles multiplies it by sectors per cluster and bytes
        /// per sector to get the byte position of record 0.
        /// </summary>
        public UInt64 MFTLogicalCluster
        {
            get;
            set;
        }

        public UInt64 MFTLogicalClusterMirr
        {
            get;
            set;
        }

        public UInt32 ClustersPerSegment
        {
            get;
            set;
        }

        public UInt32 ClustersPerBlock
        {
            get;
            set;
        }
        #endregion

        #region results
        /// <summary>
        /// The five counters below are incremented by FileRecordInfo_Get for each record with a
        /// valid signature and are not reset by GetFiles or Clear, so a second scan adds to the
        /// earlier totals.
        /// </summary>
        public UInt32 FoldersCount
        {
            get;
            set;
        }

        public UInt32 FilesCount
        {
            get;
            set;
        }

        public UInt32 DeletedFiles
        {
            get;
            set;
        }

        public UInt32 DeletedFolders
        {
            get;
            set;
        }

        public UInt32 RecordsFound
        {
            get;
            set;
        }
        #endregion
        #endregion

        /// <summary>
        /// Last FileInformation passed to the streaming RecoverFile, compared by reference so its
        /// cluster chain in Clusters is built once while consecutive calls read the same file piece
        /// by piece.
        /// </summary>
        private FileInformation FI_cash;
        private List<uint> Clusters;

        internal override FileSystemTypes FileSystemType
        {
            get
            {
                return FileSystemTypes.NTFS;
            }
        }

        /// <summary>
        /// Reads boot-sector fields at their fixed NTFS offsets and logs each value; bytes must
        /// hold at least 0x48 bytes, since the last field read ends there.
        /// </summary>
        internal override void Init(byte[] bytes)
        {
            BytesPerSector = BitConverter.ToUInt16(bytes, 0xB);
            // ToChar reads two bytes; the cast to Byte keeps the low one, which on a little-endian
            // machine is the single byte at 0xD holding sectors per cluster.
            SectorsInCluster = (Byte)BitConverter.ToChar(bytes, 0xD);      

            ReservedSectors = BitConverter.ToUInt16(bytes, 0xE);
            SectorsPerTrack = BitConverter.ToUInt16(bytes, 0x18);
            NumberOfHeads = BitConverter.ToUInt16(bytes, 0x1A);
            HiddenSectors = BitConverter.ToUInt32(bytes, 0x1C);
            TotalSectors = BitConverter.ToUInt64(bytes, 0x28);
            MFTLogicalCluster = BitConverter.ToUInt64(bytes, 0x30);
            MFTLogicalClusterMirr = BitConverter.ToUInt64(bytes, 0x38);
            ClustersPerSegment = BitConverter.ToUInt32(bytes, 0x40);
            ClustersPerBlock = BitConverter.ToUInt32(bytes, 0x44);

            FileSystem.SendMessageToLog("NTFS");

            FileSystem.SendMessageToLog("BytesPerSector: " + BytesPerSector.ToString());
            FileSystem.SendMessageToLog("SectorsInCluster: " + SectorsInCluster.ToString());
            FileSystem.SendMessageToLog("ReservedSectors: " + ReservedSectors.ToString());
            FileSystem.SendMessageToLog("SectorsPerTrack: " + SectorsPerTrack.ToString());
            FileSystem.SendMessageToLog("NumberOfHeads: " + NumberOfHeads.ToString());
            FileSystem.SendMessageToLog("HiddenSectors: " + HiddenSectors.ToString());
            FileSystem.SendMessageToLog("TotalSectors: " + TotalSectors.ToString());
            FileSystem.SendMessageToLog("MFTLogicalCluster: " + MFTLogicalCluster.ToString());
            FileSystem.SendMessageToLog("MFTLogicalClusterMirr: " + MFTLogicalClusterMirr.ToString());
            FileSystem.SendMessageToLog("ClustersPerSegment: " + ClustersPerSegment.ToString());
            FileSystem.SendMessageToLog("ClustersPerBlock: " + ClustersPerBlock.ToString());            
        }

        /// <summary>
        /// Work item for one chunk of MFT records given to DoWork; FileRecordInfo_Get also reads
        /// record bytes from it and uses it to place resident data on disk.
        /// </summary>
        public class ThreadInfo
        {
            public byte[] Bytes
            {
                get;
                set;
            }

            /// <summary>
            /// Record number of the first record in Bytes. DoWork advances it while walking the
            /// chunk, so after the worker runs it no longer holds the start.
            /// </summary>
            public uint StartNumber
            {
                get;
                set;
            }

            /// <summary>
            /// Sector of the first byte of Bytes, counted from the partition start; resident data
            /// positions are derived from it.
            /// </summary>
            public UInt64 StartSector
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Guards writes to Files, LostFiles and FileSectors from workers, and SectorsDone; Clear
        /// sets it to null.
        /// </summary>
        private Object Sync = new object();

        /// <summary>
        /// Locates the MFT, parses its own record 0 to learn where the table's runs lie, then reads
        /// every run in chunks and parses them on pool threads. After all chunks report done it
        /// adds synthetic nodes (333 as the top, 666 for lost files, 123 for metafiles), counts
        /// children per folder, creates placeholder folders for parents with no record, and indexes
        /// each entry's first sector in FileSectors. If record 0 cannot be parsed, the new Files
        /// dictionary is returned empty.
        /// </summary>
        public override Dictionary<ulong, FileInformation> GetFiles()
        {
            SendMessageToLog("NTFS => GetFiles");
            Stopwatch sw = new Stopwatch();
            sw.Start();
			Files = new Dictionary<ulong, FileInformation>();
            ThreadsSync = new System.Collections.Concurrent.ConcurrentDictionary<uint, bool>();

            bool bErr = false;
            byte[] bytes_tmp = new byte[1024];

            // Reads 1024 bytes, one record, at the MFT start. Example: an MFT at cluster 786432
            // with 8 sectors of 512 bytes lies 3221225472 bytes past Offset.
            bytes_tmp = ReadSectorsOverlapped(this.Offset + (long)(this.MFTLogicalCluster * SectorsInCluster * BytesPerSector), 1024, out bErr);

            // An I/O error is only logged; parsing still proceeds, and any exception it throws is
            // logged below.
            if (bErr)
            {
                FileSystem.SendMessageToLog("io error");
            }

            // StartNumber stays 0, matching record 0 at the start of this buffer.
            ThreadInfo ti = new ThreadInfo();
            ti.Bytes = bytes_tmp;
            
            NTFS_FileInformation file = null;

            try
            {
                file = this.FileRecordInfo_Get(ti, 0);
            }
            catch (Exception ex)
            {
                FileSystem.SendMessageToLog(ex.Message);
                FileSystem.SendMessageToLog(ex.StackTrace);
            }

            // A null result, or a record 0 without data runs, ends the scan early with an empty
            // map.
            if (file == null)
            {
                FileSystem.SendMessageToLog("MFT Error. => null");
                return Files;
            }
            else if (file.DataRuns == null)
            {
                FileSystem.SendMessageToLog("MFT DataRuns Error. => null");
                return Files;
            }
            FileSystem.SendMessageToLog("MFT.DataRuns.Count->" + file.DataRuns.Count.ToString());

            UInt32 RecordNumber = 0;

            ulong start = 0;
            ulong end = 0;
            // Chunk size is 256 clusters; with 8 sectors of 512 bytes that is 1048576 bytes, or
            // 1024 records of 1024 bytes each.
            ulong DataLength = (uint)(SectorsInCluster * BytesPerSector * 256);
            ulong ChunkLength = DataLength;

            List<uint> ThreadsInProcess = new List<uint>();
            
            uint in_sum = 0;

            foreach (DataRun dataRun in file.DataRuns)
            {
                in_sum += dataRun.Length;
            }
            
            // When the runs add up to 4 clusters or fewer, the first run's length is recomputed
            // from the data size. Example: Size 262144 with 8 sectors of 512 bytes gives 64
            // clusters.
            if (in_sum <= 4)
            {
                FileSystem.SendMessageToLog("MFT DataRuns Error. Fixing MFT parts.");
                file.DataRuns[0].Length = ((uint)file.Size /  SectorsInCluster / BytesPerSector);
            }

            foreach (DataRun dataRun in file.DataRuns)
            {
                // Converts the run's cluster range into byte positions relative to Offset; checked
                // arithmetic turns an overflow from a corrupt run into an OverflowException
                // instead of a wrapped position.
                start = checked((ulong)dataRun.StartCluster * (ulong)SectorsInCluster * BytesPerSector);
                end = checked((ulong)(dataRun.StartCluster + dataRun.Length) * (ulong)SectorsInCluster * BytesPerSector);

                for (ulong i = start; i < end; i = checked(i + DataLength))
                {
                    // The last chunk of a run is shortened to end exactly at the run's end.
                    // Example: a run of 300 clusters of 4096 bytes is read as one 1048576-byte
                    // chunk and one of 180224 bytes.
                    if (checked(i + DataLength) > end)
                    {
                        ChunkLength = checked(end - i);
                    }
                    else
                    {
                        ChunkLength = DataLength;
                    }

                    bytes_tmp = null;
                    bytes_tmp = checked(this.ReadSectorsOverlapped(this.Offset + (long)i, (int)ChunkLength, out bErr));

                    // The chunk is registered as unfinished before it is queued, so the wait loop
                    // below checks every queued chunk and DoWork has an entry to set to true.
                    ThreadsSync.TryAdd(RecordNumber, false);
                    ThreadsInProcess.Add(RecordNumber);

                    ThreadInfo ti_work = new ThreadInfo();
                    ti_work.Bytes = bytes_tmp;
                    ti_work.StartNumber = RecordNumber;
                    ti_work.StartSector = i / BytesPerSector;

                    // A false return from QueueUserWorkItem is retried after yielding the time
                    // slice.
                    while (!ThreadPool.QueueUserWorkItem(DoWork, ti_work))
                    {
                        Thread.Sleep(0);
                    }
                    
                    // Record numbers advance by the count of 1024-byte records in this chunk, so
                    // the next chunk's StartNumber continues the numbering across runs.
                    RecordNumber = checked(RecordNumber + (uint)(ChunkLength / 1024));
                }

                // Prints the running total of valid records after each run.
                Console.WriteLine(this.RecordsFound);
            }

            // Busy-waits, sleeping 1 ms whenever an unfinished chunk is found, until every queued
            // chunk's flag is true; Files is read below only after this.
            while (true)
            {
                bool threadsAlive = false;
                foreach (uint ti_number in ThreadsInProcess)
                {
                    if (!ThreadsSync[ti_number])
                    {
                        threadsAlive = true;
                        Thread.Sleep(1);
                        break;
                    }
                }
                if (!threadsAlive)
                    break;
            }

            long sm = sw.ElapsedMilliseconds;
            FileSystem.SendMessageToLog(sm.ToString() + " ms");

            FileSystem.SendMessageToLog("Folders: " + this.FoldersCount);
            FileSystem.SendMessageToLog("Files: " + this.FilesCount);
            FileSystem.SendMessageToLog("Deleted Folders: " + this.DeletedFolders);
            FileSystem.SendMessageToLog("Deleted Files: " + this.DeletedFiles);
            FileSystem.SendMessageToLog("Records found: " + this.RecordsFound);

            // Synthetic top node 333 with parent 1; its FilesInFolder is raised to 3 for the three
            // children attached below: the volume root record, Lost Files and MetaFiles.
            FileInformation root = new FileInformation();
            root.Name = "";
            root.FileReference = 333;
            root.ParentDirectoryID = 1;
            root.FilesInFolder++;
            root.FilesInFolder++;
            root.FilesInFolder++;
            Files.Add(root.FileReference, root);
            // RootDirectoryID was set by DoWork from record 5, and this indexer needs that record
            // to be in Files; the root record is renamed and hung under node 333.
            Files[this.RootDirectoryID].Name = "Root";
            Files[this.RootDirectoryID].ParentDirectoryID = 333;

            FileInformation lost_files = new FileInformation();
            lost_files.Name = "Lost Files";
            lost_files.FileReference = 666;
            lost_files.ParentDirectoryID = 333;
            Files.Add(lost_files.FileReference, lost_files);

            FileInformation metafiles = new FileInformation();
            metafiles.Name = "MetaFiles";
            metafiles.FileReference = 123;
            metafiles.ParentDirectoryID = 333;
            Files.Add(metafiles.FileReference, metafiles);

            //колдуем с папками
            Dictionary<ulong, FileInformation> folders_in_list = new Dictionary<ulong, FileInformation>();
            // Counts children per parent. Entries whose parent is 1 or 333 are skipped because
            // those counts are set above. A parent with no entry in Files gets one placeholder
            // folder, kept in a separate dictionary because Files cannot change while it is being
            // enumerated.
            ulong Parent = 0;

            foreach (KeyValuePair<UInt64, FileInformation> f in Files)
            {
                Parent = f.Value.ParentDirectoryID;

                if (Parent != 1 && Parent != 333)
                {
                    if (Files.ContainsKey(Parent))
                    {
                        Files[Parent].FilesInFolder++;
                    }
                    else
                    {
                        //есть указатель на папку. но нет такого файла
                        //создадим свой
                        if (!folders_in_list.ContainsKey(Parent))
                        {
                            FileInformation nF = new FileInformation();
                            // Placeholder names use the whole 64-bit parent value read from the
                            // name attribute, in decimal; a zero value is named Unknown. Each new
                            // placeholder counts as one child of Lost Files.
                            nF.Name = Parent > 0 ? "D" + Parent.ToString() : "Unknown";
                            nF.FileReference = Parent;
                            nF.ParentDirectoryID = 666;

                            folders_in_list.Add(nF.FileReference, nF);
                            lost_files.FilesInFolder++;
                        }

                        folders_in_list[Parent].FilesInFolder++;
                    }
                }
            }

            // Placeholders are merged only after the loop; their keys cannot collide, since each
            // was created only when Files lacked that key.
            foreach (KeyValuePair<ulong, FileInformation> fif in folders_in_list)
            {
                Files.Add(fif.Key, fif.Value);
            }

            // Every entry, including synthetic ones whose FirstFileSector is 0, writes into
            // FileSectors; where entries share a first sector, the last one enumerated wins.
            foreach (KeyValuePair<ulong, FileInformation> fif in this.Files)
            {
                FileSectors[fif.Value.FirstFileSector] = fif.Key;
            }

            sw.Stop();
            
            FileSystem.SendMessageToLog(sw.ElapsedMilliseconds.ToString() + " ms");
            FileSystem.SendMessageToLog("Completed!!!");
            return Files;
        }

        //чтение необходимого количества секторов. для секторного чтения
        //возможно количество секторов меньше чем количество секторов в кластере
        public override MemoryStream RecoverFile(FileInformation FI, long sizeLimit, int SectorsOffset)
        {
            // Returns up to sizeLimit bytes of the file starting SectorsOffset sectors into it, so
            // callers can read a file in pieces. With data runs it walks the cluster chain;
            // without them it reads contiguous sectors from FirstFileSector.
            if (FI.DataRuns.Count != 0)
            {
                // Chain index of the cluster holding the requested sector. Example: with 8 sectors
                // per cluster, SectorsOffset 19 starts at chain index 2, sector 3 inside it.
                int CountInCluster = SectorsOffset / SectorsInCluster;

                // The chain is rebuilt only when a different FileInformation instance is passed or
                // no chain is cached.
                if (!ReferenceEquals(FI, this.FI_cash) || this.Clusters == null)
                {
                    this.FI_cash = FI;
                    this.Clusters = FI.GetClusterChain();
                }
                
                if (this.Clusters == null) return new MemoryStream();

                // length tracks the byte position within the file, starting at the requested
                // offset, so the end-of-file clipping below also works for later pieces.
                long length = (long)SectorsOffset * BytesPerSector;

                int _sectorsOffset;
                MemoryStream ms = new MemoryStream();

                // Resident data is returned whole regardless of SectorsOffset or sizeLimit; if
                // writing Size bytes from Content throws, the stream is returned as it stands.
                try
                {
                    if (FI.Content != null && FI.Content.Length > 0)
                    {
                        ms.Write(FI.Content, 0, (int)FI.Size);
                        return ms;
                    }
                }
                catch
                { 
                    return ms; 
                }

                for (int i = CountInCluster; i < this.Clusters.Count; i++)
                {
                    uint RelativeClusterNumber = Clusters[i];

                    // A zero cluster number in the chain ends the read.
                    if (RelativeClusterNumber == 0) break;

                    ulong temp = (ulong)RelativeClusterNumber * SectorsInCluster;

                    // Only the first cluster visited starts mid-cluster; later clusters are read
                    // from their first sector.
                    _sectorsOffset = i == CountInCluster ? SectorsOffset % SectorsInCluster : 0;

                    for (int j = _sectorsOffset; j < SectorsInCluster; j++)
                    {
                        int tail = (int)BytesPerSector;

                        // The last sector is cut to the bytes left in the file. Example: Size 1000
                        // with 512-byte sectors writes 488 bytes from the second sector.
                        if (length + tail > FI.Size)
                        {
                            tail = (int)(FI.Size - length);
                        }

                        byte[] temp2 = this.ReadSector((long)temp + j, BytesPerSector, this.Offset);
                        ms.Write(temp2, 0, tail > temp2.Length ? temp2.Length : tail);

                        length += BytesPerSector;
                        RecoveryProgressBytes += BytesPerSector;

                        // Stops at end of file or once the stream reaches sizeLimit; the limit is
                        // checked after a whole sector, so the stream may exceed it by less than
                        // one sector.
                        if (length >= FI.Size || ms.Length >= sizeLimit)
                            break;
                    }

                    if (length >= FI.Size || ms.Length >= sizeLimit)
                        break;
                }

                return ms;
            }
            else 
            {
                MemoryStream ms = new MemoryStream();

                long length = 0;
                long written = 0;

                // Number of sectors covering the file, rounded up. Example: Size 1000 with
                // 512-byte sectors gives 2.
                long max_length = (FI.Size + BytesPerSector - 1) / (int)BytesPerSector;
                int per_count = 100;

                byte[] _bytes;
                // Reads go in batches of 100 sectors starting SectorsOffset sectors past
                // FirstFileSector; length starts at that byte offset to track the file position.
                int offset = (int)SectorsOffset * (int)BytesPerSector;
                
                length += offset;

                long _length = 0;
                for (long i = SectorsOffset; i < max_length; i += per_count)
                {
                    _length = (uint)per_count * BytesPerSector;
                    if (length + _length > FI.Size)
                    {
                        _length = FI.Size - length;
                    }
                    // Each batch is cut to the bytes left in the file and to what sizeLimit still
                    // allows; a zero or negative remainder ends the loop.
                    if (_length + written > sizeLimit)
                    {
                        _length = sizeLimit - written;
                    }

                    if (_length <= 0) break;

                    _bytes = this.ReadSector((long)FI.FirstFileSector + i, (uint)_length, this.Offset);

                    ms.Write(_bytes, 0, (int)_length);

                    length += _length;
                    RecoveryProgressBytes += _length;
                    written += _length;
                }
                
                return ms;
            }

        }

        /// <summary>
        /// Set by RecoverCancel and polled once per sector or batch in RecoverFile(FI, Path), which
        /// resets it at the start of each call.
        /// </summary>
        bool cancel = false;
        public override void RecoverCancel()
        {
            this.cancel = true;
        }

        /// <summary>
        /// Writes the whole file to Path, creating or overwriting it, by walking the cluster chain
        /// or, without data runs, reading contiguous sectors from FirstFileSector; RecoverCancel
        /// stops it early and leaves a partial file.
        /// </summary>
        public override void RecoverFile(FileInformation FI, string Path)
        {
            this.cancel = false;

            if (FI.DataRuns.Count > 0)
            {
                List<uint> Clusters = FI.GetClusterChain();

                long length = 0;

                BinaryWriter file = new BinaryWriter(System.IO.File.Create(Path));

                // Resident data is written as is, taking Size bytes from Content.
                if (FI.Content != null)
                {
                    file.Write(FI.Content, 0, (int)FI.Size);
                    file.Close();
                    return;
                }

                foreach (uint num in Clusters)
                {
                    // A zero cluster number ends the chain, as in the streaming overload.
                    if (num == 0) break;
                    ulong temp = ((ulong)num * SectorsInCluster);
                    for (int i = 0; i < SectorsInCluster; i++)
                    {
                        int tail = (int)BytesPerSector;

                        if (length + tail > FI.Size)
                        {
                            tail = (int)(FI.Size - length);
                        }
                        
                        byte[] temp2 = this.ReadSector((long)temp + i, BytesPerSector, this.Offset);
                        file.Write(temp2, 0, tail);

                        length += (long)BytesPerSector;
                        this.RecoveryProgressBytes += (long)BytesPerSector;

                        // The test is strictly greater-than, so when the file ends on a sector
                        // boundary one more iteration runs with a tail of 0 bytes before the loop
                        // stops.
                        if (length > FI.Size || this.cancel)
                            break;
                    }
                    if (length > FI.Size || this.cancel)
                        break;
                }

                file.Close();
            }
            else 
            {
                BinaryWriter file = new BinaryWriter(System.IO.File.Create(Path));

                long length = 0;

                byte[] _bytes;
                // Each batch is 100 sectors in bytes; the loop index steps 100 sectors to match,
                // and the final batch is cut to the bytes left in the file.
                int per_count = (int)BytesPerSector * 100;

                long max_length = (FI.Size + BytesPerSector - 1) / BytesPerSector;

                for (long i = (long)FI.FirstFileSector; i < ((long)FI.FirstFileSector + max_length); i+=100)
                {
                    if (length + per_count > FI.Size)
                    {
                        per_count = (int)(FI.Size - length);
                    }

                    _bytes = this.ReadSector(i, (uint)per_count, this.Offset);

                    file.Write(_bytes, 0, per_count);

                    length += (long)per_count;
                    this.RecoveryProgressBytes += (long)per_count;

                    if (length > FI.Size || this.cancel)
                        break;
                }

                file.Close();
            }
            
        }

        /// <summary>
        /// Reads three 8-byte timestamps from a standard-information value: creation at +0, altered
        /// at +8 and read at +24; the value at +16 is not used. NTFS counts 100-ns ticks from 1601,
        /// so the ticks are placed at year 1 and moved forward 1600 years.
        /// </summary>
        public void UpdateStandardInformation(NTFS_FileInformation FI, byte[] bytes, uint offset)
        {
            if ((long)offset + 32 > bytes.Length) return;

            // Upper bound that keeps AddYears(1600) within DateTime's range; a negative or larger
            // value leaves that field unchanged.
            long maxTicks = DateTime.MaxValue.AddYears(-1600).Ticks;

            long creation = BitConverter.ToInt64(bytes, (int)offset);
            long altered = BitConverter.ToInt64(bytes, (int)offset + 8);
            long read = BitConverter.ToInt64(bytes, (int)offset + 24);

            if (creation >= 0 && creation <= maxTicks)
                FI.Creation = new DateTime(creation).AddYears(1600);
            if (altered >= 0 && altered <= maxTicks)
                FI.Altered = new DateTime(altered).AddYears(1600);
            if (read >= 0 && read <= maxTicks)
                FI.Read = new DateTime(read).AddYears(1600);
        }

        /// <summary>
        /// Reads a file-name value: the parent reference from its first 8 bytes, the name length in
        /// characters at +64, the namespace at +65 and the UTF-16 name from +66. A later name
        /// attribute in the same record overwrites both Name and ParentDirectoryID.
        /// </summary>
        public void UpdateAttributeFileName(NTFS_FileInformation FI, byte[] bytes, uint offset)
        {
            if ((long)offset + 67 > bytes.Length) return;

            FI.ParentDirectoryID = BitConverter.ToUInt64(bytes, (int)offset);
		    // Single bytes are read through ToChar and a Byte cast, as in Init.
		    byte name_length = (byte)BitConverter.ToChar(bytes, (int)offset + 64);
		    byte name_type = (byte)BitConverter.ToChar(bytes, (int)offset + 65);

            // The name must fit in the buffer; otherwise Name keeps its earlier value while
            // ParentDirectoryID is already set.
            if ((long)offset + 66 + name_length * 2 > bytes.Length) return;

		    if (name_type == 0x02)
            {
			    byte[] name2 = new byte[name_length * 2];
			    for (int i=0; i < name_length * 2; i++)
				    name2[i] = bytes[offset + 66 + i];

                FI.Name = Encoding.Unicode.GetString(name2).Trim();
		    }
		    else if (name_type == 0x00 || name_type == 0x01 || name_type == 0x03)
            {
			    // Namespaces 0 to 3 are all decoded the same way; any other namespace byte leaves
			    // Name unchanged. Trim removes leading and trailing whitespace from the decoded
			    // name.
			    byte[] name2 = new byte[name_length * 2];
			    for (int i=0; i < name_length * 2; i++)
				    name2[i] = bytes[offset + 66 + i];

                FI.Name = Encoding.Unicode.GetString(name2).Trim();
		    }
        }

        /// <summary>
        /// Decodes an NTFS run list into cluster runs. In each header byte the low nibble gives the
        /// byte size of the run length and the high nibble the byte size of the signed start value;
        /// a zero header ends the list. Example: bytes 21 18 34 56 give a run of 0x18 = 24 clusters
        /// starting at cluster 0x5634 = 22068.
        /// </summary>
        public List<DataRun> ProcessDataRuns(byte[] bytes, uint offset)
        {
            List<DataRun> dataRuns = new List<DataRun>();

            if ((long)offset + 2 > bytes.Length) return dataRuns;

            byte header = (byte)BitConverter.ToChar(bytes, (int)offset);

            byte lengthNumBytesLength = 0;
            byte offsetNumBytesLength = 0;

            ulong Length = 0;
            long StartCluster = 0;
            long Previous = 0;
            // End of the 1024-byte record holding the list; decoding stops once the position
            // reaches it. Example: offset 2130 gives 3072.
            uint recordEnd = offset - offset % 1024 + 1024;

            while (header != 0x00)
            {
                // lengthNumBytesLength holds the high nibble, used below as the start field's byte
                // count; offsetNumBytesLength holds the low nibble, used as the length field's
                // byte count.
                lengthNumBytesLength = (Byte)(header >> 4);
                offsetNumBytesLength = (Byte)((Byte)(header << 4) >> 4);

                // Leaves room for the 4-byte reads that the field readers make even for shorter
                // fields.
                if ((long)offset + 1 + offsetNumBytesLength + 4 > bytes.Length) break;

                // The pre-increment moves past the header, so the length field begins right after
                // it and the start field right after that.
                Length = GetNumFixedSize(bytes, ++offset, offsetNumBytesLength);
                StartCluster = GetNumFixedSizeNeg(bytes, (offset + offsetNumBytesLength), lengthNumBytesLength);
               
                offset += (uint)offsetNumBytesLength + lengthNumBytesLength;

                // The first run's start is absolute; each later one is a signed delta from the
                // previous start. Example: 22068 followed by a delta of -2 gives 22066. When the
                // accumulated start is 0, the next value is taken as absolute.
                if (Previous != 0)
                {
                    StartCluster += Previous;
                }

                Previous = StartCluster;
                
                // Length and start are truncated to 32 bits when stored.
                dataRuns.Add(new DataRun { Length = (uint)Length, StartCluster = (uint)StartCluster });

                if (offset >= recordEnd) break;

                if ((long)offset + 2 > bytes.Length) break;

                header = (byte)BitConverter.ToChar(bytes, (int)offset);
            }

            return dataRuns;
        }

        /// <summary>
        /// Reads a 1- to 4-byte little-endian field; any other size yields 0.
        /// </summary>
        private ulong GetNumFixedSize(byte[] bytes, uint offset, uint length)
        {
            ulong num = 0;
            switch (length)
            {
                case 1:
                    num = bytes[offset];
                    break;
                case 2:
                    num = (UInt64)BitConverter.ToUInt16(bytes, (int)offset);
                    break;
                case 3:
                    // For 3 bytes, four are read and the shift pair drops the top byte, leaving
                    // the low 24 bits, so the buffer must hold one byte past the field.
                    num = (uint)(BitConverter.ToInt32(bytes, (int)offset) << 8);
                    num = (uint)num >> 8;
                    break;
                case 4:
                    num = (UInt64)BitConverter.ToInt32(bytes, (int)offset);
                    break;
            }
            return num;
        }

        /// <summary>
        /// Reads like GetNumFixedSize but sign-extends the field. Example: byte 0xFE becomes 254 -
        /// 256 = -2; the 3-byte field FF FF FF becomes -1.
        /// </summary>
        private long GetNumFixedSizeNeg(byte[] bytes, uint offset, uint length)
        {
            long num = 0;
            switch (length)
            {
                case 1:
                    num = bytes[offset];
                    if (num >= Math.Pow(2, 7)) num -= (long)Math.Pow(2, 8);
                    break;
                case 2:
                    num = BitConverter.ToInt16(bytes, (int)offset);
                    if (num >= Math.Pow(2, 15)) num -= (long)Math.Pow(2, 16);
                    break;
                case 3:
                    num = (uint)(BitConverter.ToInt32(bytes, (int)offset) << 8);
                    num = (uint)num >> 8;
                    if (num >= Math.Pow(2, 23)) num -= (long)Math.Pow(2, 24);
                    break;
                case 4:
                    num = BitConverter.ToInt32(bytes, (int)offset);
                    if (num >= Math.Pow(2, 31)) num -= (long)Math.Pow(2, 32);
                    break;
            }
            return num;
        }

        /// <summary>
        /// Parses each 1024-byte record in one chunk, assigns it a 64-bit file reference and adds
        /// it to Files, then marks the chunk done in ThreadsSync. Records without a valid signature
        /// are skipped but still advance the record number.
        /// </summary>
        private void DoWork(Object o)
        {
            ThreadInfo ti = o as ThreadInfo;

            byte[] bytes = new byte[16];

            // The chunk's original start number is kept because ti.StartNumber advances in the
            // loop and ThreadsSync is keyed by the original value.
            uint j = ti.StartNumber;

            for (int i = 0; i < (ti.Bytes.Length / 1024); i = checked(i + 1))
            {
                NTFS_FileInformation file = FileRecordInfo_Get(ti, checked(i * 1024));

                if (file == null)
                {
                    ti.StartNumber = checked(ti.StartNumber + 1);
                    continue;
                }
                // Builds the reference in 8 bytes: record number in bytes 0-3, bytes 4-5 left
                // zero, the low two bytes of the sequence number in bytes 6-7. Example: record 42
                // with sequence 3 gives 844424930132010.
                int k = 0;
                foreach (byte b in BitConverter.GetBytes(ti.StartNumber))
                {
                    bytes[k++] = b;
                }
                k = 6;
                foreach (byte b in BitConverter.GetBytes(file.SequenceNumber))
                {
                    bytes[k++] = b;
                }

                file.FileReference = BitConverter.ToUInt64(bytes, 0);

                // Record 5 is the volume root; GetFiles uses this ID to find and rename it.
                if (ti.StartNumber == 5)
                {
                    this.RootDirectoryID = file.FileReference;
                }

                // Records 0 to 23 are treated as metafiles: they move under node 123 and are added
                // only when named. Later records are added whenever their reference is nonzero.
                // Add throws on a repeated reference.
                if (ti.StartNumber > 23)
                {
                    FileInformation fi = file.GetFileInformation();

                    fi.Extension = FileType.GetExtension(fi);

                    lock (Sync)
                    {
                        if(fi.FileReference != 0)
                            Files.Add(fi.FileReference, fi);
                    }
                }
                else 
                {
                    FileInformation fi = file.GetFileInformation();

                    fi.Extension = FileType.GetExtension(fi);

                    lock (Sync)
                    {
                        //!!! если добавлять каждый метафайл, то появиться некоторое кол-во паразитных папок. Поэтому все метафайлы будут в одной папке
                        fi.ParentDirectoryID = 123;

                        if (fi.FileReference != 0 && !string.IsNullOrEmpty(fi.Name))
                            Files.Add(fi.FileReference, fi);
                    }
                    
                }

                // TotalElements follows the current entry count for progress reporting.
                if (Files != null)
                {
                    this.TotalElements = (int)Files.Count;
                }
                else
                {
                    this.TotalElements = 0;
                }
                ti.StartNumber = checked(ti.StartNumber + 1);
            }

            // Set once the whole chunk is parsed, which lets GetFiles stop waiting for it.
            ThreadsSync[j] = true;
            return;
        }

        /// <summary>
        /// Parses one MFT record at offset in TI.Bytes and returns null unless its first four bytes
        /// are the FILE signature. Otherwise it sets the folder and deleted flags and the sequence
        /// number, then walks the attribute list to collect times, name, parent, size, data runs
        /// and small resident content.
        /// </summary>
        private NTFS_FileInformation FileRecordInfo_Get(ThreadInfo TI, int offset)
        {
            NTFS_FileInformation fi_return = null;
            NTFS_FileInformation file = new NTFS_FileInformation();
            
            byte[] bytes = TI.Bytes;
            //0-3 FILE
            int flag = 0;

            if (bytes[offset] == 0x46)
                flag++;

            if (bytes[offset + 1] == 0x49)
                flag++;

            if (bytes[offset + 2] == 0x4C)
                flag++;

            if (bytes[offset + 3] == 0x45)
                flag++;

            // All four signature bytes must match.
            if (flag > 3)
            {
                RecordsFound++;

                NTFS_FileRecord fr = new NTFS_FileRecord();

                // In the flags word bit 0 marks a record in use and bit 1 a folder, so 0 is a
                // deleted file and 2 a deleted folder; unknown values are logged and counted as
                // files.
                fr.Flags = BitConverter.ToUInt16(bytes, offset + 0x16);

                switch (fr.Flags)
                {
                    case 0x2:
                        file.IsFolder = true; 
                        file.IsDeleted = true;
                        this.DeletedFolders++;
                        break;
                    case 0x3:
                        file.IsFolder = true;
                        this.FoldersCount++;
                        break;
                    case 0x0:
                        file.IsDeleted = true;
                        this.DeletedFiles++;
                        break;
                    case 0x1:
                        this.FilesCount++;
                        break;
                    default:
                        FileSystem.SendMessageToLog("NFR.Flags: " + fr.Flags.ToString("X2"));
                        this.FilesCount++;
                        break;
                }

                // RecLength and AllLength are the used and allocated sizes; only AllLength bounds
                // the attribute walk.
                fr.RecLength = BitConverter.ToUInt16(bytes, offset + 0x18);
                fr.AllLength = BitConverter.ToUInt16(bytes, offset + 0x1C);
                fr.AttribOffset = BitConverter.ToUInt16(bytes, offset + 0x14);

                file.SequenceNumber = BitConverter.ToUInt16(bytes, offset + 0x10);

                uint atr_offset = fr.AttribOffset + (uint)offset; //смещение относительно offset

                NTFS_AttributeInfo Attr = null;
                bool Stop = false;

                // Walks attributes by their full lengths until the end marker, a zero length, a
                // header or attribute running past the buffer, or the record's allocated end;
                // atr_offset is a position in the chunk buffer.
                do
                {
                    Attr = new NTFS_AttributeInfo();

                    if ((long)atr_offset + 24 > bytes.Length) break;

                    Attr.Type = BitConverter.ToUInt32(bytes, (int)atr_offset);

                    if (Attr.Type == 0xFFFFFFFF) break;

                    Attr.FullLength = BitConverter.ToUInt32(bytes, (int)atr_offset + 4);

                    if (Attr.FullLength == 0 || (long)atr_offset + Attr.FullLength > bytes.Length) break;

                    Attr.NonResFlag = bytes[atr_offset + 8];

                    Attr.NameLength = bytes[atr_offset + 9];

                    // For resident attributes, +16 is the value length and +20 the value's offset
                    // from the attribute start.
                    Attr.AttribyteLen = BitConverter.ToUInt32(bytes, (int)atr_offset + 16);

                    Attr.AttributeOffset = BitConverter.ToUInt16(bytes, (int)atr_offset + 20);

                    switch (Attr.Type)
                    {
                        //INFORMAION
                        case 0x00:
                            break;
                        //STANDARD_INFORMATION
                        case 0x10:
                            UpdateStandardInformation(file, bytes, atr_offset + Attr.AttributeOffset);
                            break;
                        //ATTRIBUTE LIST
                        case 0x20:
                            break;
                        //FILE NAME
                        case 0x30:
                            UpdateAttributeFileName(file, bytes, atr_offset + Attr.AttributeOffset);
                            break;
                        //DATA
                        case 0x80:
                            // Non-resident data: the run list offset is at +32 and the data size
                            // at +48 of the attribute header.
                            if (Attr.NonResFlag == 1)
                            {
                                if ((long)atr_offset + 56 > bytes.Length) break;

                                Attr.OffsetDataRuns = BitConverter.ToUInt16(bytes, (int)atr_offset + 32);
                                file.DataRuns = ProcessDataRuns(bytes, atr_offset + Attr.OffsetDataRuns);
                                file.Size = BitConverter.ToInt64(bytes, (int)atr_offset + 48);

                                // When the 64-bit size exceeds 10^10 with a zero byte at +52, or
                                // is negative, only its low 32 bits are kept.
                                if (((file.Size > 10000000000) && (bytes[atr_offset + 52] == 0x00)) || file.Size < 0) //маркер плохих дисков
                                {
                                    file.Size = BitConverter.ToUInt32(bytes, (int)atr_offset + 48);
                                }

                                // The file's first sector is the first run's start cluster times
                                // sectors per cluster, counted from the partition start.
                                if (file.DataRuns.Count > 0)
                                    file.FirstFileSector = checked((ulong)file.DataRuns[0].StartCluster * (ulong)SectorsInCluster);

                                // Name is known here only if a file-name attribute came earlier in
                                // the record; for $BadClus the size, runs and first sector are
                                // cleared.
                                if (!string.IsNullOrEmpty(file.Name))
                                {
                                    if (file.Name.Contains("$BadClus"))
                                    {
                                        file.Size = 0;
                                        file.DataRuns = new List<DataRun>();
                                        file.FirstFileSector = 0;
                                    }
                                }
                            }
                            else
                            {
                                // For resident data, FirstFileSector is the sector of this record:
                                // the chunk's start sector plus the record offset in sectors.
                                // Example: StartSector 6291456, offset 3072 and 512-byte sectors
                                // give 6291462. The one-cluster run makes DataRuns non-empty, so
                                // RecoverFile takes its cluster path.
                                file.Size = Attr.AttribyteLen;
                                file.FirstFileSector = TI.StartSector + (ulong)offset / this.BytesPerSector;

                                file.DataRuns = new List<DataRun>();
                                file.DataRuns.Add(new DataRun { Length = 1, StartCluster = (uint)(file.FirstFileSector / SectorsInCluster) });

                                // Values under 1024 bytes are copied from 0x18 past the attribute
                                // start into Content, which RecoverFile writes directly.
                                if (file.Size < 1024 && (long)atr_offset + 0x18 + file.Size <= bytes.Length)
                                {
                                    file.Content = new byte[file.Size];
                                    Buffer.BlockCopy(bytes, (int)(atr_offset + 0x18), file.Content, 0, (int)file.Size);
                                }
                            }
                            break;
                        //FILLER
                        case 0xFFFFFFFF:
                            Stop = true;
                            break;
                        default:
                            break;
                    }

                    if (Stop)
                        break;

                    atr_offset += Attr.FullLength;
                } while ((long)atr_offset < (fr.AllLength + (long)offset));

                fi_return = file;
            }
            else
            {
                // A bad signature is logged only for the first record in a buffer.
                if (offset == 0)
                {
                    FileSystem.SendMessageToLog("record_fix < 4: " + bytes[offset].ToString("X2") + bytes[offset + 1].ToString("X2") + bytes[offset + 2].ToString("X2") + bytes[offset + 3].ToString("X2"));
                }
            }

            return fi_return;
        }

        #region FullScan

        /// <summary>
        /// Scan threads started and not yet finished; BeginFullScan waits for it to return to 0.
        /// </summary>
        public UInt32 TotalFullScanThreads
        {
            get;
            set;
        }

        /// <summary>
        /// Numbers lost files; each signature hit takes the next value.
        /// </summary>
        public ulong TotalLostFiles
        {
            get;
            set;
        }

        /// <summary>
        /// Builds scan settings from boot-sector values: volume size in bytes, sector size, sectors
        /// per cluster and ReservedSectors as the first data sector.
        /// </summary>
        public override void BeginFullScan()
        {
            RenveTec.FullScan.FSSettings settings = new RenveTec.FullScan.FSSettings();

            settings.SectorsInCluster = this.SectorsInCluster;
            settings.Size = this.TotalSectors * (uint)this.BytesPerSector;
            settings.SectorSize = this.BytesPerSector;
            settings.FirstDataSector = this.ReservedSectors;

            this.BeginFullScan(settings);
        }

        /// <summary>
        /// Splits the volume into about 4000 blocks for reporting, reads it in loads of 8192
        /// sectors, and hands each load to a new low-priority DoScanWork thread. After all threads
        /// finish it estimates each lost file's size from the distance to the next known file start
        /// and raises the completion event. Setting EndFullScan stops further loads from starting.
        /// </summary>
        public override void BeginFullScan(RenveTec.FullScan.FSSettings settings)
        {
            this.EndFullScan = false;

            int BlocksInUse = 0;
            this.TotalFullScanThreads = 0;
            this.TotalFullScanFiles = 0;

            ulong Sectors = settings.Size / settings.SectorSize;
            ulong SectorsPerLoad = 8192;
            ulong DataLength = SectorsPerLoad * settings.SectorSize;
            bool bErr = false;

            int BlocksCount = 4000;

            // Sectors per block is rounded up so 4000 blocks cover the volume. Example: 1000000
            // sectors give 250 per block and 4000 blocks; 10001 sectors give 3 per block and 3334
            // blocks.
            this.SectorsInBlock = Sectors % 4000 > 0 ? (Sectors / 4000) + 1 : Sectors / 4000;
            BlocksCount = (int)(Sectors % this.SectorsInBlock > 0 ? (Sectors / this.SectorsInBlock) + 1 : Sectors / this.SectorsInBlock);

            this.SectorsDone = 0;
            this.BlocksInfo.Clear();

            for (int i = 0; i < BlocksCount; i++)
            {
                BlockInfo bi = new BlockInfo();
                bi.Number = (uint)i;
                bi.IsFree = true;
                bi.StartSector = (ulong)i * this.SectorsInBlock;
                bi.EndSector = ((ulong)i + 1) * this.SectorsInBlock - 1;

                // The last block's end is clipped to the sector count.
                if (bi.EndSector > Sectors)
                {
                    bi.EndSector = Sectors;
                }

                this.BlocksInfo.Add(bi.Number, bi);
            }

            // The first load is extended by this many sectors so later loads start at 8192-sector
            // steps shifted by FirstDataSector modulo sectors per cluster. Example: 6 reserved
            // sectors with 8 per cluster make the first load 8198 sectors, and the next starts at
            // sector 8198.
            int SectorsOffset = (int)settings.FirstDataSector % this.SectorsInCluster;

            for (ulong i = 0; i < Sectors; )
            {
                if (this.EndFullScan)
                {
                    break;
                }

                FullScanPartInfo fspi = new FullScanPartInfo();
                fspi.StartSector = i;
                fspi.SectorsCount = SectorsPerLoad;
                fspi.Settings = settings;

                #region Data offset is not a cluster size
                if (i == 0)
                {
                    DataLength = (SectorsPerLoad + (ulong)SectorsOffset) * settings.SectorSize;
                    fspi.SectorsCount = SectorsPerLoad + (ulong)SectorsOffset;
                }
                else
                {
                    DataLength = SectorsPerLoad * settings.SectorSize;
                }

                // The final load is cut to the sectors left on the volume.
                if (i + SectorsPerLoad > Sectors)
                {
                    DataLength = (Sectors - i) * this.BytesPerSector;
                    fspi.SectorsCount = DataLength / settings.SectorSize;
                }
                #endregion

                BlocksInUse++;

                byte[] bytes = null;

                bytes = this.ReadSectorsOverlapped(this.Offset + (long)(i * settings.SectorSize), (int)DataLength, out bErr);
                
                fspi.StartSector = i;
                fspi.Bytes = bytes;

                // i moves past the extra sectors here so the step below lands on the next load's
                // start.
                if (i == 0)
                {
                    i += (ulong)SectorsOffset;
                }

                // Waits for the running worker to clear semaphor, so loads are scanned one after
                // another while the next load has already been read.
                while (semaphor)
                {
                    Thread.Sleep(10);
                }
                
                semaphor = true;
                System.Threading.Thread somework0 = new Thread(new ParameterizedThreadStart(DoScanWork));
                somework0.Priority = ThreadPriority.Lowest;
                this.TotalFullScanThreads++;
                somework0.Start(fspi);

                i += SectorsPerLoad;
            }

            // Polls every 50 ms until every worker has decremented the thread count.
            while (true)
            {
                Thread.Sleep(50);
                if (this.TotalFullScanThreads == 0)
                {
                    break;
                }
            }

            //ordering file positions
            List<ulong> sectorsOrdered = new List<ulong>();

            // Start sectors of MFT files and signature hits, sorted so the next file start after
            // each lost file can be found.
            foreach (ulong f in FileSectors.Keys)
            {
                sectorsOrdered.Add(f);
            }

            sectorsOrdered.Sort();

            int count = sectorsOrdered.Count;
            int numSectorInList = 0;
            ulong nextsectorValue;

            foreach (LostFileInfo lfi in LostFiles.Values)
            {
                numSectorInList = sectorsOrdered.IndexOf(lfi.SectorNumber);

                if (numSectorInList != -1)
                {
                    //если не последний
                    if (numSectorInList < count - 1)
                    {
                        // A lost file's size is the gap to the next known start. Example: sector
                        // 1000 with the next start at 1024 and 512-byte sectors gives 12288 bytes.
                        // The lost file at the highest start keeps its size unchanged.
                        nextsectorValue = sectorsOrdered[numSectorInList + 1];

                        lfi.Size = (nextsectorValue - lfi.SectorNumber) * settings.SectorSize;
                    }
                }
            }
            
            // Raised only after the sizes are set.
            OnFullScanCompleted();
        }

        public int ProcessesDone;

        /// <summary>
        /// Set by BeginFullScan before starting a worker and cleared by the worker at its end.
        /// </summary>
        bool semaphor;

        /// <summary>
        /// Checks one load cluster by cluster. Sectors below the first data sector mark their block
        /// used; sectors that start a known file record that file in their block; other sectors are
        /// checked against the signature table and each hit becomes a LostFileInfo. Exceptions are
        /// logged, and the thread count and semaphor are released afterwards.
        /// </summary>
        private void DoScanWork(Object o)
        {
            try
            {
                FullScanPartInfo fspi = o as FullScanPartInfo;
                ulong Sector = 0;
                ulong SectorByBlocks = 0;
                bool bAddressWork;

                //анализ сектора
                for (ulong i = 0; i < fspi.SectorsCount; i += fspi.Settings.SectorsInCluster)
                {
                    bAddressWork = true;
                    Sector = i + fspi.StartSector;

                    // Sector is counted from the volume start, so dividing by SectorsInBlock gives
                    // its block in BlocksInfo.
                    SectorByBlocks = Sector / this.SectorsInBlock;
                    BlockInfo bi = BlocksInfo[SectorByBlocks];

                    if (Sector < fspi.Settings.FirstDataSector)
                    {
                        bAddressWork = false;
                        bi.IsFree = false;
                    }
                    else if (FileSectors.ContainsKey(Sector))
                    {
                        bAddressWork = false;
                        bi.IsFree = false;

                        bi.Files.Add(this.FileSectors[Sector]);

                        this.TotalFullScanFiles++;
                    }

                    if (bAddressWork)
                    {
                        try
                        {
                            // The signature check gets the byte offset of this cluster within the
                            // load's buffer.
                            List<int> tRet = SigHelper.CheckForSignatures(fspi.Bytes, (uint)(i * fspi.Settings.SectorSize));
                            if (tRet.Count > 0)
                            {
                                this.TotalFullScanFiles += (ulong)tRet.Count;
                                this.FullScanSignatures[Sector] = tRet;
                                bi.IsFree = false;

                                lock (Sync)
                                {
                                    bool one = true;
                                    LostFileInfo lfi;

                                    foreach (int Signature in tRet)
                                    {
                                        // The first hit on a sector makes sure the sector is in
                                        // FileSectors; the assignment below then overwrites it
                                        // with each hit's reference, so the last hit on a sector
                                        // remains.
                                        if (one)
                                        {
                                            one = false;

                                            if (!this.FileSectors.ContainsKey(Sector))
                                            {
                                                this.FileSectors.Add(Sector, 1000000000 + (ulong)1 + this.TotalLostFiles);
                                            }
                                        }

                                        lfi = new LostFileInfo();
                                        // Lost-file references are 1000000000 plus the counter,
                                        // incremented after use, so the first hit gets 1000000000
                                        // and is named File1 plus its signature's extension.
                                        lfi.FileReference = 1000000000 + this.TotalLostFiles++;
                                        lfi.SectorNumber = Sector;
                                        this.FileSectors[lfi.SectorNumber] = lfi.FileReference;

                                        lfi.Signature = Signature;
                                        lfi.FileName = "File" + this.TotalLostFiles.ToString() + SigHelper.FileSignatures[Signature].extension;
                                        this.LostFiles.Add(lfi.FileReference, lfi);

                                        bi.Files.Add(lfi.FileReference);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            FileSystem.SendMessageToLog(ex.ToString());
                        }
                    }
                }
                
                lock (Sync)
                {
                    // Counts the whole load as done for progress reporting.
                    this.SectorsDone += fspi.SectorsCount;
                }
                
            }
            catch (Exception ex)
            {
                FileSystem.SendMessageToLog(ex.ToString());
            }
            finally
            {
                // Runs after an exception too, so BeginFullScan's wait loop can end; progress is
                // logged every 25 finished loads.
                this.TotalFullScanThreads--;
                this.ProcessesDone++;

                if (ProcessesDone % 25 == 0)
                {
                    FileSystem.SendMessageToLog(this.SectorsDone.ToString());
                }
            }

            // Lets BeginFullScan start the next worker.
            semaphor = false;
        }
        #endregion

        /// <summary>
        /// Empties the scan collections, drops the cached cluster chain and zeroes the drive
        /// pointers. Sync becomes null, so a later GetFiles or full scan on this instance throws
        /// when DoWork or DoScanWork takes the lock; Clear must come after all work on it.
        /// </summary>
        public override void Clear()
        {
            if (this.BlocksInfo != null)
            {
                this.BlocksInfo.Clear();
            }
            if (this.Files != null)
            {
                this.Files.Clear();                
            }
            if (this.FileSectors != null)
            {
                this.FileSectors.Clear();
            }
            if (this.FullScanSignatures != null)
            {
                this.FullScanSignatures.Clear();
            }
            if (this.LostFiles != null)
            {
                this.LostFiles.Clear();
            }
            if (this.ThreadsSync != null)
            {
                this.ThreadsSync.Clear();
            }
            if (this.Clusters != null)
            {
                this.Clusters.Clear();
            }

            this.DrivePointer = System.IntPtr.Zero;
            this.Pointer = System.IntPtr.Zero;
            
            this.Sync = null;

            if (this.FI_cash != null)
            {
                this.FI_cash = null;
            }
        }
    }
}
