/*
 * Shared helpers for the forms. They update a label from any thread, turn the last Win32 error
 * into a logged message, shorten strings and list ready drives. They also build version strings
 * from Application.ProductVersion and the executable's last-write date, and format byte counts in
 * 1024-based units.
 */
using System;

using System.Collections.Generic;

using System.Windows.Forms;
using System.IO;

using System.Runtime.InteropServices;



namespace BraviRex
{
    /// <summary>
    /// Only copy_proc needs an instance; the other members are static.
    /// </summary>
    class Utils
    {

        private delegate void copy(Label lbl, string txt);

        /// <summary>Write to parent if diffent context</summary>
        /// <param name="lbl">Label</param>
        /// <param name="txt">Text</param>
        public void copy_proc(Label lbl, string txt)
        {
            try
            {

                // From another thread, the method calls itself through the delegate with a
                // synchronous Invoke; on the label's thread InvokeRequired is false, so the second
                // pass sets Text.
                if (lbl.InvokeRequired)
                {

                    copy del = new copy(copy_proc);
                    lbl.Invoke(del, new object[] { lbl, txt }); 
                }
                else
                {
                    lbl.Text = txt;
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// 1073741824, 1048576 and 1024 bytes; BytesToStr and BytesToEven use them as unit
        /// thresholds.
        /// </summary>
        public static long i64GB = (long)1 << 30;
        public static long i64MB = (long)1 << 20;
        public static long i64KB = (long)1 << 10;

        public static void ReportIOError(String optional_arg)
        {
            // This must be called right after the failing native call that set the last error; a
            // later call can overwrite the code.
            int win32Result = Marshal.GetLastWin32Error();
            String msg;
            switch (win32Result)
            {
                case 2: //ERR_FILE_NOT_FOUND
                case 3: //ERR_PATH_NOT_FOUND
                    msg = Constants.Utils_E1 + optional_arg + Constants.Utils_E2;
                    break;
                case 87:    //ERR_INVALID_PARAMETER
                    msg = Constants.Utils_E3;
                    break;

                default:
                    // Codes that have no own message are logged with their number appended.
                    msg = Constants.Utils_E4 + win32Result.ToString();
                    break;

            }

            frmMain.myForm.logMessages.CreateMessage(msg, Logg.LogMessageType.Error);
        }

        public static String GetShortPath(String FileName, int length)
        {
            if (FileName == null)
                return "";

            if (FileName.Length <= length)
                return FileName;
            // The first length characters are kept and "..." is appended, so the result has length
            // + 3 characters: "abcdefgh" with 3 gives "abc...". A negative length makes Remove
            // throw.
            String str = FileName.Remove(length) + "...";
            return str;
        }

        public static List<String> GetAllDrives()
        {
            String[] driveslist = Directory.GetLogicalDrives();
            List<String> drives = new List<String>();

            foreach (String drive in driveslist)
            {
                DriveInfo di = new DriveInfo(drive);

                // Drives that are not ready, such as empty removable drives, are left out; the
                // others are returned in lower case, like "c:\".
                if (di.IsReady == true)
                {
                    drives.Add(drive.ToLower());
                }
            }
            return drives;
        }

        public static String GetVersionLite()
        {
            String productVersion = Application.ProductVersion.ToString();
            Version ver = new Version(productVersion);
            int majorVersion = ver.Major;
            int minorVersion = ver.Minor;

            return String.Format("{0}.{1}", majorVersion, minorVersion);
        }
        public static String GetVersion()
        {
            String productVersion = Application.ProductVersion.ToString();
            Version ver = new Version(productVersion);
            int majorVersion = ver.Major;
            int minorVersion = ver.Minor;
            int build = ver.Build;
            int revision = ver.Revision;
            FileInfo fi = new System.IO.FileInfo(Application.ExecutablePath);

            // Only the date part of the executable's last write time is shown, in the current
            // culture's short format.
            String FileModified = fi.LastWriteTime.Date.ToShortDateString();

            return String.Format(Constants.Utils_V1,majorVersion, minorVersion, build, FileModified);
        }


        public static String GetVersionUpdate()
        {
            String productVersion = Application.ProductVersion.ToString();
            Version ver = new Version(productVersion);
            int majorVersion = ver.Major;
            int minorVersion = ver.Minor;
            FileInfo fi = new System.IO.FileInfo(Application.ExecutablePath);

            String FileModified = fi.LastWriteTime.Date.ToShortDateString();

            return String.Format(Constants.Utils_V2, majorVersion, minorVersion, FileModified);
        }

        public static String GetVersionShort()
        {
            String productVersion = Application.ProductVersion.ToString();
            Version ver = new Version(productVersion);
            int major = ver.Major;
            int minor = ver.Minor;

            return String.Format("{0:d}.{1:d}", major, minor);
        }

        public static String BytesToStr(long size)
        {
            try
            {
                // Integer division picks the largest unit with at least one whole unit: 1536 gives
                // 0 GB, 0 MB and 1 KB, so it prints 1.5 KB. Negative sizes fall through to the
                // byte format.
                if (size / i64GB > 0)
                    return String.Format(Constants.Utils_GB, Math.Round((double)size / (double)i64GB, 2));
                if (size / i64MB > 0)
                    return String.Format(Constants.Utils_MB, Math.Round((double)size / (double)i64MB, 2));
                if (size / i64KB > 0)
                    return String.Format(Constants.Utils_KB, Math.Round((double)size / (double)i64KB, 2));

                return String.Format(Constants.Utils_Byte, size);
            }
            catch
            {
                // Any formatting exception yields "0".
                return "0";
            }
        }
        public static String BytesToEven(long size)
        {
            try
            {
                // Only gigabytes keep two decimals. Megabytes and kilobytes are rounded to whole
                // numbers with Math.Round's default to-even rule, so 2560 bytes (2.5 KB) gives 2
                // KB and 1536 bytes (1.5 KB) gives 2 KB.
                if (size / i64GB > 0)
                    return String.Format(Constants.Utils_GB, Math.Round((double)size / (double)i64GB, 2,MidpointRounding.ToEven));
                if (size / i64MB > 0)
                    return String.Format(Constants.Utils_MB, Math.Round((double)size / (double)i64MB));
                if (size / i64KB > 0)
                    return String.Format(Constants.Utils_KB, Math.Round((double)size / (double)i64KB));

                return String.Format(Constants.Utils_Byte, size);
            }
            catch
            {
                return "0";
            }
        }

        public static string GetVersionLang()
        {
            String productVersion = Application.ProductVersion.ToString();
            Version ver = new Version(productVersion);
            int majorVersion = ver.Major;
            int minorVersion = ver.Minor;
            int build = ver.Build;
            int revision = ver.Revision;
            FileInfo fi = new System.IO.FileInfo(Application.ExecutablePath);

            String FileModified = fi.LastWriteTime.Date.ToShortDateString();

            return String.Format("{0:d}.{1:d} (Build {2:d}), released on {3:s}", majorVersion, minorVersion, build, FileModified);

        }

    }
}
