using System;
using System.Collections.Generic;
using System.IO;
using RenveTec;

namespace FileRescueLib
{
    /// <summary>
    /// Том, файловую систему которого не взялся разбирать ни один разборщик (FAT12, exFAT, образ
    /// диска без файловой системы...). Каталогов в нём нет; файлы находит только полное
    /// сканирование (общее, из FileSystem), и читаются они подряд с первого сектора.
    /// </summary>
    public class UnknownFS : FileSystem
    {
        private volatile bool cancel;

        /// <summary>
        /// Только служебные папки: верхняя (333), "Root" и "Lost Files" (666).
        /// </summary>
        public override Dictionary<ulong, FileInformation> GetFiles()
        {
            Dictionary<ulong, FileInformation> result = new Dictionary<ulong, FileInformation>();
            this.RootDirectoryID = 99999999;
            FileInformation top = new FileInformation();
            top.FileReference = 333;
            top.ParentDirectoryID = 1;
            top.FilesInFolder = 2;
            result.Add(top.FileReference, top);
            FileInformation root = new FileInformation();
            root.Name = "Root";
            root.FileReference = this.RootDirectoryID;
            root.ParentDirectoryID = 333;
            result.Add(root.FileReference, root);
            FileInformation lost = new FileInformation();
            lost.Name = "Lost Files";
            lost.FileReference = 666;
            lost.ParentDirectoryID = 333;
            result.Add(lost.FileReference, lost);
            this.TotalElements = 0;
            this.Files = result;
            return result;
        }

        /// <summary>
        /// Прерывает идущее восстановление.
        /// </summary>
        public override void RecoverCancel()
        {
            this.cancel = true;
        }

        /// <summary>
        /// Записывает в Path FI.Size байт подряд с сектора FI.FirstFileSector.
        /// </summary>
        public override void RecoverFile(FileInformation FI, string Path)
        {
            this.cancel = false;
            using (FileStream file = File.Create(Path))
            {
                this.CopyContiguous(FI, 0, FI.Size, file);
            }
        }

        /// <summary>
        /// Первые sizeLimit байт файла (не больше FI.Size), начиная с SectorsOffset сектора.
        /// </summary>
        public override MemoryStream RecoverFile(FileInformation FI, long sizeLimit, int SectorsOffset)
        {
            this.cancel = false;
            MemoryStream ms = new MemoryStream();
            long skip = (long)SectorsOffset * this.BytesPerSector;
            this.CopyContiguous(FI, skip, Math.Min(sizeLimit, FI.Size - skip), ms);
            return ms;
        }

        // Копирует count байт файла, начиная с байта skip, частями по 100 секторов.
        private void CopyContiguous(FileInformation FI, long skip, long count, Stream target)
        {
            long position = this.Offset + (long)FI.FirstFileSector * this.BytesPerSector + skip;
            int chunk = (int)this.BytesPerSector * 100;
            while (count > 0 && !this.cancel)
            {
                int size = (int)Math.Min(chunk, count);
                bool isError;
                target.Write(this.ReadSectorsOverlapped(position, size, out isError), 0, size);
                position += size;
                count -= size;
                this.RecoveryProgressBytes += size;
            }
        }
    }
}
