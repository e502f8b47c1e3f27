// Stands in for the Windows kernel and shell calls of 001_RenveTec/src/Win32/Win32Functions.cs on a machine
// that is not Windows. A plain file path is served as itself; \\.\PhysicalDriveN is the disk image
// PhysicalDriveN.img in the folder named by the environment variable STANDIN_DISKS (unset: no disks).
// The disk-control requests are answered from that image: geometry from its size with 512-byte sectors,
// the partition layout from the MBR in its sector 0. There is no shell here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Win32
{
    /// <summary>
    /// Stand-in for the kernel and shell calls: files and disk images behind small integer handles.
    /// </summary>
    public static partial class Win32Functions
    {
        private const int ERROR_FILE_NOT_FOUND = 2;
        private const int ERROR_ACCESS_DENIED = 5;
        private const int ERROR_INVALID_HANDLE = 6;
        private const int ERROR_INVALID_FUNCTION = 1;
        private const int ERROR_SHARING_VIOLATION = 32;
        private const int ERROR_CALL_NOT_IMPLEMENTED = 120;
        private const int ERROR_INSUFFICIENT_BUFFER = 122;
        private const int ERROR_NEGATIVE_SEEK = 131;

        /// <summary>
        /// An open file: its stream and whether it plays a disk device.
        /// </summary>
        private class OpenFile
        {
            public FileStream Stream;
            public bool IsDisk;
        }

        private static readonly Dictionary<int, OpenFile> handles = new Dictionary<int, OpenFile>();
        private static int lastHandle = 0;

        [ThreadStatic]
        private static int lastError;

        /// <summary>
        /// Opens a file, or \\.\PhysicalDriveN as STANDIN_DISKS/PhysicalDriveN.img; -1 on failure.
        /// </summary>
        public static IntPtr CreateFile(string fileName, uint desiredAccess, uint shareMode, IntPtr securityAttributes,
            uint creationDisposition, uint flagsAndAttributes, IntPtr templateFile)
        {
            string path = fileName;
            bool isDisk = false;
            if (fileName.StartsWith(@"\\.\", StringComparison.Ordinal))
            {
                string device = fileName.Substring(4);
                string folder = Environment.GetEnvironmentVariable("STANDIN_DISKS");
                if (string.IsNullOrEmpty(folder) || !device.StartsWith("PhysicalDrive", StringComparison.OrdinalIgnoreCase))
                {
                    lastError = ERROR_FILE_NOT_FOUND;
                    return new IntPtr(-1);
                }
                path = Path.Combine(folder, device + ".img");
                isDisk = true;
            }

            FileAccess access = (desiredAccess & 0x40000000) != 0
                ? ((desiredAccess & 0x80000000) != 0 ? FileAccess.ReadWrite : FileAccess.Write)
                : FileAccess.Read;
            FileMode[] modes = { FileMode.Open, FileMode.CreateNew, FileMode.Create, FileMode.Open, FileMode.OpenOrCreate, FileMode.Truncate };
            FileMode mode = creationDisposition >= 1 && creationDisposition <= 5 ? modes[creationDisposition] : FileMode.Open;
            try
            {
                // No buffering of our own: like a device handle, every read reaches the file.
                FileStream stream = new FileStream(path, mode, access, (FileShare)(shareMode & 7), 1);
                lock (handles)
                {
                    lastHandle++;
                    handles.Add(lastHandle, new OpenFile { Stream = stream, IsDisk = isDisk });
                    return new IntPtr(lastHandle);
                }
            }
            catch (FileNotFoundException)
            {
                lastError = ERROR_FILE_NOT_FOUND;
            }
            catch (DirectoryNotFoundException)
            {
                lastError = ERROR_FILE_NOT_FOUND;
            }
            catch (UnauthorizedAccessException)
            {
                lastError = ERROR_ACCESS_DENIED;
            }
            catch (IOException)
            {
                lastError = ERROR_SHARING_VIOLATION;
            }
            return new IntPtr(-1);
        }

        /// <summary>
        /// Closes a handle from CreateFile.
        /// </summary>
        public static bool CloseHandle(IntPtr handle)
        {
            OpenFile file = Find(handle);
            if (file == null)
            {
                return false;
            }
            lock (handles)
            {
                handles.Remove(handle.ToInt32());
            }
            file.Stream.Dispose();
            return true;
        }

        /// <summary>
        /// The error code of the last failed call made through this class on this thread.
        /// </summary>
        public static int GetLastError()
        {
            return lastError;
        }

        /// <summary>
        /// Reads from the handle's current position; fewer bytes only at the end of the file.
        /// </summary>
        public static bool ReadFile(IntPtr handle, byte[] buffer, uint numberOfBytesToRead, out uint numberOfBytesRead, IntPtr overlapped)
        {
            numberOfBytesRead = 0;
            OpenFile file = Find(handle);
            if (file == null)
            {
                return false;
            }
            int n;
            while (numberOfBytesRead < numberOfBytesToRead
                && (n = file.Stream.Read(buffer, (int)numberOfBytesRead, (int)(numberOfBytesToRead - numberOfBytesRead))) > 0)
            {
                numberOfBytesRead += (uint)n;
            }
            return true;
        }

        /// <summary>
        /// Moves the handle's position (moveMethod 0 = from the start, 1 = from the current position, 2 = from the end).
        /// </summary>
        public static bool SetFilePointerEx(IntPtr handle, long distanceToMove, out long newFilePointer, uint moveMethod)
        {
            newFilePointer = 0;
            OpenFile file = Find(handle);
            if (file == null)
            {
                return false;
            }
            long origin = moveMethod == 1 ? file.Stream.Position : moveMethod == 2 ? file.Stream.Length : 0;
            if (origin + distanceToMove < 0)
            {
                lastError = ERROR_NEGATIVE_SEEK;
                return false;
            }
            newFilePointer = file.Stream.Seek(origin + distanceToMove, SeekOrigin.Begin);
            return true;
        }

        /// <summary>
        /// Size of the file behind the handle.
        /// </summary>
        public static bool GetFileSizeEx(IntPtr handle, out long fileSize)
        {
            fileSize = 0;
            OpenFile file = Find(handle);
            if (file == null)
            {
                return false;
            }
            fileSize = file.Stream.Length;
            return true;
        }

        /// <summary>
        /// Answers IOCTL_DISK_GET_DRIVE_GEOMETRY_EX and IOCTL_DISK_GET_DRIVE_LAYOUT_EX for a disk image.
        /// </summary>
        public static bool DeviceIoControl(IntPtr device, uint ioControlCode, IntPtr inBuffer, uint inBufferSize,
            byte[] outBuffer, uint outBufferSize, out uint bytesReturned, IntPtr overlapped)
        {
            bytesReturned = 0;
            OpenFile file = Find(device);
            if (file == null)
            {
                return false;
            }
            byte[] answer;
            if (!file.IsDisk)
            {
                answer = null;
            }
            else if (ioControlCode == IOCTL_DISK_GET_DRIVE_GEOMETRY_EX)
            {
                // DISK_GEOMETRY {Cylinders, MediaType, TracksPerCylinder, SectorsPerTrack, BytesPerSector}, DiskSize.
                long size = file.Stream.Length;
                answer = new byte[32];
                Put(answer, 0, size / (255 * 63 * 512));
                Put(answer, 8, 12);     // FixedMedia
                Put(answer, 12, 255);
                Put(answer, 16, 63);
                Put(answer, 20, 512);
                Put(answer, 24, size);
            }
            else if (ioControlCode == IOCTL_DISK_GET_DRIVE_LAYOUT_EX)
            {
                answer = Layout(file.Stream);
            }
            else
            {
                answer = null;
            }

            if (answer == null)
            {
                lastError = ERROR_INVALID_FUNCTION;
                return false;
            }
            if (outBuffer == null || outBufferSize < answer.Length || outBuffer.Length < answer.Length)
            {
                lastError = ERROR_INSUFFICIENT_BUFFER;
                return false;
            }
            Array.Copy(answer, outBuffer, answer.Length);
            bytesReturned = (uint)answer.Length;
            return true;
        }

        /// <summary>
        /// There is no shell on this machine: the verb fails.
        /// </summary>
        public static bool ShellExecuteEx(ref SHELLEXECUTEINFO info)
        {
            lastError = ERROR_CALL_NOT_IMPLEMENTED;
            return false;
        }

        /// <summary>
        /// DRIVE_LAYOUT_INFORMATION_EX of an MBR disk: a 48-byte header, then one 144-byte PARTITION_INFORMATION_EX
        /// for each of the four primary entries of the MBR (as Windows reports them, empty ones included).
        /// </summary>
        private static byte[] Layout(FileStream stream)
        {
            byte[] mbr = new byte[512];
            stream.Seek(0, SeekOrigin.Begin);
            int read = 0, n;
            while (read < 512 && (n = stream.Read(mbr, read, 512 - read)) > 0)
            {
                read += n;
            }
            bool isMbr = read == 512 && mbr[510] == 0x55 && mbr[511] == 0xAA;
            int count = isMbr ? 4 : 0;
            byte[] answer = new byte[48 + 144 * count];
            Put(answer, 0, isMbr ? 0 : 2);     // PARTITION_STYLE_MBR or PARTITION_STYLE_RAW
            Put(answer, 4, count);
            if (isMbr)
            {
                Array.Copy(mbr, 440, answer, 8, 4);    // disk signature
            }
            int number = 0;
            for (int i = 0; i < count; i++)
            {
                int e = 0x1BE + 16 * i;
                int p = 48 + 144 * i;
                byte type = mbr[e + 4];
                long start = BitConverter.ToUInt32(mbr, e + 8);
                long length = BitConverter.ToUInt32(mbr, e + 12);
                bool container = type == 0x05 || type == 0x0F;
                bool recognized = Array.IndexOf(new byte[] { 0x01, 0x04, 0x06, 0x07, 0x0B, 0x0C, 0x0E }, type) >= 0;
                Put(answer, p, 0);
                Put(answer, p + 8, start * 512);
                Put(answer, p + 16, length * 512);
                Put(answer, p + 24, type != 0 && !container ? ++number : 0);
                answer[p + 32] = type;
                answer[p + 33] = (byte)(mbr[e] == 0x80 ? 1 : 0);
                answer[p + 34] = (byte)(recognized ? 1 : 0);
                Put(answer, p + 36, (int)start);
            }
            return answer;
        }

        private static void Put(byte[] buffer, int offset, long value)
        {
            Array.Copy(BitConverter.GetBytes(value), 0, buffer, offset, 8);
        }

        private static void Put(byte[] buffer, int offset, int value)
        {
            Array.Copy(BitConverter.GetBytes(value), 0, buffer, offset, 4);
        }

        private static OpenFile Find(IntPtr handle)
        {
            OpenFile file;
            lock (handles)
            {
                handles.TryGetValue(handle.ToInt32(), out file);
            }
            if (file == null)
            {
                lastError = ERROR_INVALID_HANDLE;
            }
            return file;
        }
    }
}
