using System;
using System.Runtime.InteropServices;

namespace Win32
{
    /// <summary>
    /// The codes, flags and structures of the kernel and shell calls, shared by the Windows
    /// declarations and by the stand-in compiled in their place elsewhere.
    /// </summary>
    public static partial class Win32Functions
    {
        /// <summary>DeviceIoControl code: DISK_GEOMETRY_EX of a disk (geometry and size in bytes).</summary>
        public const uint IOCTL_DISK_GET_DRIVE_GEOMETRY_EX = 0x000700A0;

        /// <summary>DeviceIoControl code: DRIVE_LAYOUT_INFORMATION_EX of a disk (its partition table).</summary>
        public const uint IOCTL_DISK_GET_DRIVE_LAYOUT_EX = 0x00070050;

        /// <summary>DeviceIoControl code: VOLUME_DISK_EXTENTS of a volume (its disk number and offset).</summary>
        public const uint IOCTL_VOLUME_GET_VOLUME_DISK_EXTENTS = 0x00560000;

        /// <summary>
        /// Window show states for ShellExecuteEx.
        /// </summary>
        public enum ShowWindowCommands
        {
            /// <summary>Activates the window and shows it in its current size and position.</summary>
            Show = 5
        }

        /// <summary>
        /// SHELLEXECUTEINFO.fMask flags.
        /// </summary>
        [Flags]
        public enum ShellExecuteMaskFlags : uint
        {
            /// <summary>Use the item's context-menu verbs (needed for "properties").</summary>
            InvokeIDList = 0x0000000C,
            /// <summary>Run the verb even when the file has no associated program.</summary>
            IsNotAssociatedWithFile = 0x00400000
        }

        /// <summary>
        /// Arguments of ShellExecuteEx.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct SHELLEXECUTEINFO
        {
            /// <summary>Size of this structure in bytes.</summary>
            public int cbSize;
            /// <summary>Mask flags.</summary>
            public ShellExecuteMaskFlags fMask;
            /// <summary>Owner window.</summary>
            public IntPtr hwnd;
            /// <summary>Verb, e.g. "properties".</summary>
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpVerb;
            /// <summary>File the verb acts on.</summary>
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpFile;
            /// <summary>Parameters.</summary>
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpParameters;
            /// <summary>Working folder.</summary>
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpDirectory;
            /// <summary>A ShowWindowCommands value.</summary>
            public int nShow;
            /// <summary>Result instance handle.</summary>
            public IntPtr hInstApp;
            /// <summary>Item ID list.</summary>
            public IntPtr lpIDList;
            /// <summary>Class name.</summary>
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpClass;
            /// <summary>Class key.</summary>
            public IntPtr hkeyClass;
            /// <summary>Hot key.</summary>
            public uint dwHotKey;
            /// <summary>Icon or monitor.</summary>
            public IntPtr hIcon;
            /// <summary>Started process.</summary>
            public IntPtr hProcess;
        }
    }
}
