using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using RenveTec.FullScan;
using Win32;

namespace RenveTec
{
    /// <summary>
    /// Основа разборщиков файловых систем: открытое устройство или образ, геометрия тома,
    /// чтение секторов, восстановление файлов и полное сканирование по сигнатурам.
    /// </summary>
    public partial class FileSystem
    {
        /// <summary>
        /// Сообщение для журнала.
        /// </summary>
        public class LogEventArgs : EventArgs
        {
            /// <summary>Текст сообщения.</summary>
            public string message;
        }

        /// <summary>
        /// Сообщения библиотеки для журнала; вызывается и из рабочих потоков.
        /// </summary>
        public static event EventHandler<LogEventArgs> SendMessageToLogEvent;

        /// <summary>
        /// Передаёт сообщение подписчикам SendMessageToLogEvent.
        /// </summary>
        public static void SendMessageToLog(string message)
        {
            EventHandler<LogEventArgs> handler = SendMessageToLogEvent;
            if (handler != null)
            {
                handler(null, new LogEventArgs() { message = message });
            }
        }

        // Одна позиция чтения на описатель: установка позиции и чтение идут под этой блокировкой.
        private static readonly object readLock = new object();

        private volatile bool endFullScan;
        private long recoveryProgressBytes;

        /// <summary>
        /// Создаёт файловую систему без открытого устройства.
        /// </summary>
        public FileSystem()
        {
            this.BlocksInfo = new Dictionary<ulong, BlockInfo>();
            this.LostFiles = new Dictionary<ulong, LostFileInfo>();
            this.FullScanSignatures = new Dictionary<ulong, List<int>>();
        }

        #region Geometry and device

        /// <summary>Байт в секторе.</summary>
        public uint BytesPerSector { get; set; }

        /// <summary>Секторов в кластере.</summary>
        public byte SectorsInCluster { get; set; }

        /// <summary>Секторов в томе.</summary>
        public ulong TotalSectors { get; set; }

        /// <summary>Длина тома в байтах.</summary>
        public long Length { get; set; }

        /// <summary>Позиция загрузочного сектора тома в открытом устройстве или образе, в байтах.</summary>
        public long Offset { get; set; }

        /// <summary>Описатель открытого устройства или образа.</summary>
        public IntPtr DrivePointer { get; set; }

        /// <summary>Дополнительный описатель (не используется при чтении).</summary>
        public IntPtr Pointer { get; set; }

        #endregion

        #region Directory tree

        /// <summary>Найденные файлы и каталоги по ссылке.</summary>
        public Dictionary<ulong, FileInformation> Files { get; set; }

        /// <summary>Ссылка корневого каталога.</summary>
        public ulong RootDirectoryID { get; set; }

        /// <summary>Счётчик найденных элементов во время GetFiles.</summary>
        public int TotalElements { get; set; }

        #endregion

        #region Hooks

        /// <summary>
        /// Разбор загрузочного сектора.
        /// </summary>
        internal virtual void Init(byte[] bytes)
        {
        }

        /// <summary>
        /// Тип файловой системы.
        /// </summary>
        internal virtual FileSystemTypes FileSystemType
        {
            get { return FileSystemTypes.Unknown; }
        }

        /// <summary>
        /// Все файлы и каталоги тома.
        /// </summary>
        public virtual Dictionary<ulong, FileInformation> GetFiles()
        {
            return new Dictionary<ulong, FileInformation>();
        }

        /// <summary>
        /// Прерывает идущее восстановление.
        /// </summary>
        public virtual void RecoverCancel()
        {
        }

        /// <summary>
        /// Записывает содержимое файла в Path.
        /// </summary>
        public virtual void RecoverFile(FileInformation FI, string Path)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Первые sizeLimit байт файла, начиная с SectorsOffset сектора.
        /// </summary>
        public virtual MemoryStream RecoverFile(FileInformation FI, long sizeLimit, int SectorsOffset)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Освобождает данные и закрывает устройство.
        /// </summary>
        public virtual void Clear()
        {
            if (this.DrivePointer != IntPtr.Zero)
            {
                Win32Functions.CloseHandle(this.DrivePointer);
                this.DrivePointer = IntPtr.Zero;
            }
        }

        #endregion

        #region Recovery progress

        /// <summary>
        /// Сколько байт восстановлено; каждое изменение вызывает ChangeRecoveryProgress.
        /// </summary>
        public long RecoveryProgressBytes
        {
            get
            {
                return this.recoveryProgressBytes;
            }
            set
            {
                this.recoveryProgressBytes = value;
                EventHandler handler = this.ChangeRecoveryProgress;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Изменился RecoveryProgressBytes.
        /// </summary>
        public event EventHandler ChangeRecoveryProgress;

        #endregion

        #region Reading

        /// <summary>
        /// Читает bytes байт с позиции offset + sector * BytesPerSector.
        /// </summary>
        public byte[] ReadSector(long sector, uint bytes, long offset)
        {
            bool isError;
            return this.ReadSectorsOverlapped(offset + sector * this.BytesPerSector, (int)bytes, out isError);
        }

        /// <summary>
        /// Читает ровно size байт с абсолютной позиции offset; после неполного чтения - нули.
        /// Чтение идёт целыми секторами, как требуют тома Windows.
        /// </summary>
        public byte[] ReadSectorsOverlapped(long offset, int size, out bool isError)
        {
            isError = false;
            long sector = this.BytesPerSector > 0 ? this.BytesPerSector : 512;
            long start = offset - offset % sector;
            long end = (offset + size + sector - 1) / sector * sector;
            byte[] buffer = ReadSectorsOverlappedStatic(this.DrivePointer, start, (int)(end - start), ref isError);
            if (start == offset && buffer.Length == size)
            {
                return buffer;
            }
            byte[] result = new byte[size];
            Buffer.BlockCopy(buffer, (int)(offset - start), result, 0, size);
            return result;
        }

        /// <summary>
        /// Читает ровно size байт с позиции offset описателя handle; после неполного чтения - нули.
        /// isError ставится, если чтение не удалось.
        /// </summary>
        public static byte[] ReadSectorsOverlappedStatic(IntPtr handle, long offset, int size, ref bool isError)
        {
            byte[] buffer = new byte[size];
            lock (readLock)
            {
                long position;
                uint read;
                if (!Win32Functions.SetFilePointerEx(handle, offset, out position, 0)
                    || !Win32Functions.ReadFile(handle, buffer, (uint)size, out read, IntPtr.Zero))
                {
                    isError = true;
                }
            }
            return buffer;
        }

        #endregion

        #region Opening

        /// <summary>
        /// Открывает path и выбирает разборщик по загрузочному сектору в позиции offset;
        /// незнакомое - FileRescueLib.UnknownFS. length &lt;= 0 - длина определяется сама.
        /// </summary>
        public static FileSystem GetFileSystem(string path, long offset, long length)
        {
            // GENERIC_READ, FILE_SHARE_READ | FILE_SHARE_WRITE, OPEN_EXISTING
            IntPtr handle = Win32Functions.CreateFile(path, 0x80000000, 3, IntPtr.Zero, 3, 0, IntPtr.Zero);
            if (handle == new IntPtr(-1))
            {
                throw new IOException("Cannot open " + path + ": error " + Win32Functions.GetLastError());
            }
            bool isError = false;
            byte[] boot = ReadSectorsOverlappedStatic(handle, offset, 512, ref isError);
            FileSystem fs = null;
            string oem = Encoding.ASCII.GetString(boot, 3, 8);
            if (oem == "NTFS    ")
            {
                fs = new NTFS();
                fs.Init(boot);
            }
            else if (oem != "EXFAT   " && boot[510] == 0x55 && boot[511] == 0xAA)
            {
                // Разумный BPB: размер сектора и кластера - степени двойки, есть FAT и секторы.
                uint bps = BitConverter.ToUInt16(boot, 11);
                uint spc = boot[13];
                uint reserved = BitConverter.ToUInt16(boot, 14);
                uint fats = boot[16];
                uint rootSectors = bps == 0 ? 0 : (BitConverter.ToUInt16(boot, 17) * 32u + bps - 1) / bps;
                uint fatSize = BitConverter.ToUInt16(boot, 22) != 0 ? BitConverter.ToUInt16(boot, 22) : BitConverter.ToUInt32(boot, 36);
                uint total = BitConverter.ToUInt16(boot, 19) != 0 ? BitConverter.ToUInt16(boot, 19) : BitConverter.ToUInt32(boot, 32);
                ulong system = reserved + (ulong)fats * fatSize + rootSectors;
                if (bps >= 512 && bps <= 4096 && (bps & (bps - 1)) == 0 && spc != 0 && (spc & (spc - 1)) == 0
                    && reserved > 0 && fats > 0 && fatSize > 0 && total > system)
                {
                    ulong clusters = (total - system) / spc;
                    if (clusters >= 65525)
                    {
                        FAT32 fat32 = new FAT32();
                        fat32.DrivePointer = handle;
                        fat32.Offset = offset;
                        fat32.ProcessFirstSector(boot, offset);
                        fs = fat32.FATType == FileSystemTypes.Unknown ? null : fat32;
                    }
                    else if (clusters >= 4085)
                    {
                        FAT16 fat16 = new FAT16();
                        fat16.DrivePointer = handle;
                        fat16.Offset = offset;
                        try
                        {
                            fat16.ProcessFirstSector(boot, offset);
                            fs = fat16;
                        }
                        catch (InvalidDataException ex)
                        {
                            SendMessageToLog(ex.Message);
                        }
                    }
                }
            }
            if (fs == null)
            {
                fs = new FileRescueLib.UnknownFS();
                fs.BytesPerSector = 512;
                fs.SectorsInCluster = 1;
            }
            fs.DrivePointer = handle;
            fs.Offset = offset;
            if (length <= 0)
            {
                long size;
                length = fs.TotalSectors > 0 ? (long)(fs.TotalSectors * fs.BytesPerSector)
                    : Win32Functions.GetFileSizeEx(handle, out size) ? size - offset : 0;
            }
            fs.Length = length;
            if (fs.TotalSectors == 0)
            {
                fs.TotalSectors = (ulong)length / fs.BytesPerSector;
            }
            return fs;
        }

        #endregion

        #region Full scan

        /// <summary>Флаг остановки полного сканирования.</summary>
        public bool EndFullScan
        {
            get { return this.endFullScan; }
            set { this.endFullScan = value; }
        }

        /// <summary>Останавливает полное сканирование.</summary>
        public void StopFullScan()
        {
            this.EndFullScan = true;
        }

        /// <summary>Остановлено ли сканирование.</summary>
        public bool IsStoped()
        {
            return this.EndFullScan;
        }

        /// <summary>Полное сканирование закончено (вызывается в потоке сканирования).</summary>
        public event EventHandler FullScanCompleted;

        /// <summary>Вызывает FullScanCompleted.</summary>
        protected void OnFullScanCompleted()
        {
            EventHandler handler = this.FullScanCompleted;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>Секторов в одном блоке карты сканирования.</summary>
        public ulong SectorsInBlock { get; set; }

        /// <summary>Просканировано секторов.</summary>
        public ulong SectorsDone { get; set; }

        /// <summary>Найдено файлов при сканировании.</summary>
        public ulong TotalFullScanFiles { get; set; }

        /// <summary>Блоки карты сканирования по номеру.</summary>
        public Dictionary<ulong, BlockInfo> BlocksInfo { get; set; }

        /// <summary>Потерянные файлы, найденные по сигнатурам, по ссылке.</summary>
        public Dictionary<ulong, LostFileInfo> LostFiles { get; set; }

        /// <summary>Номера найденных сигнатур по сектору.</summary>
        public Dictionary<ulong, List<int>> FullScanSignatures { get; set; }

        /// <summary>
        /// Полное сканирование всего тома с его геометрией.
        /// </summary>
        public virtual void BeginFullScan()
        {
            this.BeginFullScan(new FSSettings()
            {
                FirstDataSector = 0,
                SectorsInCluster = this.SectorsInCluster,
                Size = (ulong)this.Length,
                SectorSize = this.BytesPerSector
            });
        }

        /// <summary>
        /// Читает том частями по 4 МБ и ищет сигнатуры в начале каждого кластера
        /// (кластеры отсчитываются от settings.FirstDataSector). Секторы - в единицах settings.SectorSize.
        /// Размер найденного файла - до следующего найденного начала; у последнего 0.
        /// </summary>
        public virtual void BeginFullScan(FSSettings settings)
        {
            this.EndFullScan = false;
            this.TotalFullScanFiles = 0;
            this.SectorsDone = 0;
            ulong total = settings.Size / settings.SectorSize;
            this.SectorsInBlock = total / 4000 + 1;
            this.BlocksInfo.Clear();
            for (ulong b = 0; b * this.SectorsInBlock < total; b++)
            {
                BlockInfo bi = new BlockInfo();
                bi.Number = b;
                bi.IsFree = true;
                bi.StartSector = b * this.SectorsInBlock;
                bi.EndSector = Math.Min((b + 1) * this.SectorsInBlock, total) - 1;
                this.BlocksInfo.Add(b, bi);
            }
            ulong part = 4194304 / settings.SectorSize / settings.SectorsInCluster * settings.SectorsInCluster;
            ulong start = settings.FirstDataSector % settings.SectorsInCluster;
            List<ulong> starts = new List<ulong>();
            while (start < total && !this.EndFullScan)
            {
                ulong count = Math.Min(part, total - start);
                bool isError;
                byte[] bytes = this.ReadSectorsOverlapped(this.Offset + (long)(start * settings.SectorSize), (int)(count * settings.SectorSize), out isError);
                for (ulong i = 0; i < count; i += settings.SectorsInCluster)
                {
                    ulong sector = start + i;
                    BlockInfo bi = this.BlocksInfo[sector / this.SectorsInBlock];
                    if (sector < settings.FirstDataSector)
                    {
                        bi.IsFree = false;
                        continue;
                    }
                    List<int> sigs = Signatures.SigHelper.CheckForSignatures(bytes, (uint)(i * settings.SectorSize));
                    if (sigs.Count == 0)
                    {
                        continue;
                    }
                    this.FullScanSignatures[sector] = sigs;
                    this.TotalFullScanFiles += (ulong)sigs.Count;
                    bi.IsFree = false;
                    starts.Add(sector);
                    foreach (int sig in sigs)
                    {
                        LostFileInfo lf = new LostFileInfo();
                        lf.FileReference = 1000000000 + 1 + (ulong)this.LostFiles.Count;
                        lf.SectorNumber = sector;
                        lf.Signature = sig;
                        lf.FileName = "File" + (this.LostFiles.Count + 1) + Signatures.SigHelper.FileSignatures[sig].extension;
                        this.LostFiles.Add(lf.FileReference, lf);
                        bi.Files.Add(lf.FileReference);
                    }
                }
                this.SectorsDone += count;
                start += count;
            }
            foreach (LostFileInfo lf in this.LostFiles.Values)
            {
                int index = starts.IndexOf(lf.SectorNumber);
                if (index != -1 && index < starts.Count - 1)
                {
                    lf.Size = (starts[index + 1] - lf.SectorNumber) * settings.SectorSize;
                }
            }
            this.OnFullScanCompleted();
        }

        #endregion
    }
}
