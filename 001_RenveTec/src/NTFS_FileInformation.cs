using System;
using System.Collections.Generic;

namespace RenveTec
{
    /// <summary>
    /// Сведения о файле, собранные из записи MFT.
    /// </summary>
    public class NTFS_FileInformation
    {
        /// <summary>
        /// Создаёт запись с пустым списком кластерных сегментов.
        /// </summary>
        public NTFS_FileInformation()
        {
            this.DataRuns = new List<DataRun>();
            this.Name = string.Empty;
        }

        /// <summary>Каталог.</summary>
        public bool IsFolder { get; set; }

        /// <summary>Удалённая запись.</summary>
        public bool IsDeleted { get; set; }

        /// <summary>Номер последовательности записи MFT.</summary>
        public ushort SequenceNumber { get; set; }

        /// <summary>Ссылка на файл: номер записи и номер последовательности.</summary>
        public ulong FileReference { get; set; }

        /// <summary>Ссылка на родительский каталог.</summary>
        public ulong ParentDirectoryID { get; set; }

        /// <summary>Имя файла.</summary>
        public string Name { get; set; }

        /// <summary>Дата создания.</summary>
        public DateTime Creation { get; set; }

        /// <summary>Дата изменения.</summary>
        public DateTime Altered { get; set; }

        /// <summary>Дата последнего доступа.</summary>
        public DateTime Read { get; set; }

        /// <summary>Кластерные сегменты данных.</summary>
        public List<DataRun> DataRuns { get; set; }

        /// <summary>Размер данных в байтах.</summary>
        public long Size { get; set; }

        /// <summary>Первый сектор данных.</summary>
        public ulong FirstFileSector { get; set; }

        /// <summary>Резидентные данные.</summary>
        public byte[] Content { get; set; }

        /// <summary>
        /// Переносит сведения в общий FileInformation.
        /// </summary>
        public FileInformation GetFileInformation()
        {
            FileInformation fi = new FileInformation();
            fi.IsFile = !this.IsFolder;
            fi.IsDeleted = this.IsDeleted;
            fi.FileReference = this.FileReference;
            fi.ParentDirectoryID = this.ParentDirectoryID;
            fi.Name = this.Name;
            fi.DateCreated = this.Creation;
            fi.DateWrite = this.Altered;
            fi.LastAccess = this.Read;
            fi.DataRuns = this.DataRuns;
            fi.Size = this.Size;
            fi.FirstFileSector = this.FirstFileSector;
            fi.Content = this.Content;
            return fi;
        }
    }
}
