using System;
using System.IO;

namespace Be.Windows.Forms
{
    /// <summary>
    /// The bytes of a drive or of one file for the hex view, read through the opened file system one page at a
    /// time; the last page read is kept.
    /// </summary>
    public class DynamicFileByteProvider : IByteProvider
    {
        readonly long offset;
        readonly int bytesPerSector;
        readonly bool isFile;
        readonly RenveTec.FileSystem fileSystem;
        readonly RenveTec.FileInformation fileInformation;
        readonly int pageSize;
        byte[] page;
        long pageStart;

        /// <summary>
        /// Provider of a drive (isFile false: bytes offset .. offset + length of the device the file system
        /// has open, which is path) or of the file fileInformation (isFile true: its length bytes).
        /// </summary>
        public DynamicFileByteProvider(string path, long length, long offset, int bytesPerSector, bool isFile, RenveTec.FileSystem fileSystem, RenveTec.FileInformation fileInformation)
        {
            this.Length = length;
            this.offset = offset;
            // A file is read in the file system's own sectors, which RecoverFile counts in; a drive in the
            // device's.
            this.bytesPerSector = isFile ? (int)fileSystem.BytesPerSector : bytesPerSector;
            this.isFile = isFile;
            this.fileSystem = fileSystem;
            this.fileInformation = fileInformation;
            // A page of whole clusters, so that a file page starts on a cluster boundary.
            this.pageSize = Math.Max(128, (int)fileSystem.SectorsInCluster) * this.bytesPerSector;
        }

        /// <summary>
        /// Length in bytes.
        /// </summary>
        public long Length { get; private set; }

        /// <summary>
        /// Reads the byte at index, loading its page when another page is held.
        /// </summary>
        public byte ReadByte(long index)
        {
            if (this.page == null || index < this.pageStart || index >= this.pageStart + this.pageSize)
            {
                this.LoadPage(index - index % this.pageSize);
            }
            return this.page[index - this.pageStart];
        }

        void LoadPage(long start)
        {
            // Whole sectors up to the end of the data.
            long rest = this.Length - start;
            int size = (int)Math.Min(this.pageSize, (rest + this.bytesPerSector - 1) / this.bytesPerSector * this.bytesPerSector);
            byte[] bytes;
            if (this.isFile)
            {
                MemoryStream stream = this.fileSystem.RecoverFile(this.fileInformation, size, (int)(start / this.bytesPerSector));
                bytes = stream.ToArray();
                // Bytes the file system could not give stay zero.
                if (bytes.Length < size)
                {
                    Array.Resize(ref bytes, size);
                }
            }
            else
            {
                bool isError;
                bytes = this.fileSystem.ReadSectorsOverlapped(this.offset + start, size, out isError);
            }
            this.page = bytes;
            this.pageStart = start;
        }
    }
}
