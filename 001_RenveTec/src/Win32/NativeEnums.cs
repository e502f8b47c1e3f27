using System;

namespace Win32
{
    /// <summary>
    /// Access rights asked of CreateFile (dwDesiredAccess).
    /// </summary>
    public enum NativeFileAccess : uint
    {
        /// <summary>Read access.</summary>
        GENERIC_READ = 0x80000000,
        /// <summary>Write access.</summary>
        GENERIC_WRITE = 0x40000000,
        /// <summary>Read and write access.</summary>
        GENERIC_READ_WRITE = 0xC0000000
    }

    /// <summary>
    /// What other openers of the same file or device may do meanwhile (dwShareMode).
    /// </summary>
    public enum NativeShareMode : uint
    {
        /// <summary>Others may read.</summary>
        FILE_SHARE_READ = 0x00000001,
        /// <summary>Others may write.</summary>
        FILE_SHARE_WRITE = 0x00000002,
        /// <summary>Others may read and write.</summary>
        FILE_SHARE_READ_WRITE = 0x00000003
    }

    /// <summary>
    /// What CreateFile does when the file exists or not (dwCreationDisposition).
    /// </summary>
    public enum NativeCreationDisposition : uint
    {
        /// <summary>Opens the file or device only if it exists.</summary>
        OPEN_EXISTING = 3
    }

    /// <summary>
    /// File attributes and flags for CreateFile (dwFlagsAndAttributes).
    /// </summary>
    [Flags]
    public enum NativeFileFlagsAndAttributes : uint
    {
        /// <summary>No other attributes.</summary>
        FILE_ATTRIBUTE_NORMAL = 0x00000080,
        /// <summary>Reads go to the device without the system cache, in whole sectors.</summary>
        FILE_FLAG_NO_BUFFERING = 0x20000000,
        /// <summary>The file is read from start to end.</summary>
        FILE_FLAG_SEQUENTIAL_SCAN = 0x08000000
    }
}
