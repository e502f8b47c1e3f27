using System;
using System.Diagnostics;
using System.IO;

namespace Tests
{
    /// <summary>
    /// Makes disk images at test time with the host tools (mkfs.fat + mtools, mkntfs + ntfscp).
    /// Usage:
    ///   string img = TestImages.Fat(16, 16);              // empty FAT16 image of 16 MiB in a fresh temp folder
    ///   TestImages.MkDir(img, "DOCS");                    // mmd
    ///   TestImages.Copy(img, "DOCS/A.TXT", bytes);        // mcopy a file into the image
    ///   TestImages.Delete(img, "B.BIN");                  // mdel (the entry stays, marked 0xE5)
    ///   TestImages.WriteRaw(img, offset, bytes);          // bytes at a byte offset, no directory entry
    ///   string ntfs = TestImages.Ntfs(16); TestImages.NtfsCopy(ntfs, "E.BIN", bytes);
    ///   string raw = TestImages.Raw(4);                   // zero-filled image without a file system
    ///   byte[] b = TestImages.Bytes(5000, seed);          // deterministic content
    ///   TestImages.Jpeg, TestImages.Png                   // small samples with a valid header
    /// Each image lives in its own folder under the system temp folder; TestImages.NewFolder() gives
    /// another such folder (for recovered files). The folders are deleted when the test process exits.
    /// </summary>
    public static class TestImages
    {
        /// <summary>A small JPEG sample: SOI + APP0 "JFIF" header, a body, EOI.</summary>
        public static readonly byte[] Jpeg = Sample(new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 0x00, 0x10, 0x4A, 0x46, 0x49, 0x46, 0x00 }, 3000, 0xFF, 0xD9);

        /// <summary>A small PNG sample: the 8-byte PNG signature, an IHDR chunk header, a body.</summary>
        public static readonly byte[] Png = Sample(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 0x0D, 0x49, 0x48, 0x44, 0x52 }, 2500, 0xAE, 0x82);

        private static readonly string Root = Path.Combine(Path.GetTempPath(), "rtests-" + Guid.NewGuid().ToString("N"));

        static TestImages()
        {
            EventHandler clean = (s, e) =>
            {
                if (Directory.Exists(Root))
                {
                    Directory.Delete(Root, true);
                }
            };
            AppDomain.CurrentDomain.DomainUnload += clean;
            AppDomain.CurrentDomain.ProcessExit += clean;
        }

        /// <summary>A new empty folder under the system temp folder.</summary>
        public static string NewFolder()
        {
            string dir = Path.Combine(Root, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Deterministic pseudo-random bytes.</summary>
        public static byte[] Bytes(int length, int seed)
        {
            byte[] b = new byte[length];
            new Random(seed).NextBytes(b);
            return b;
        }

        /// <summary>An empty FAT image (fatBits 12, 16 or 32) of sizeMiB MiB; sectorsPerCluster 0 lets mkfs.fat choose.</summary>
        public static string Fat(int fatBits, int sizeMiB, int sectorsPerCluster = 0)
        {
            string img = Path.Combine(NewFolder(), "fat" + fatBits + ".img");
            Run("mkfs.fat", "-F " + fatBits + (sectorsPerCluster > 0 ? " -s " + sectorsPerCluster : "") + " -C \"" + img + "\" " + sizeMiB * 1024);
            return img;
        }

        /// <summary>Makes folder name (path with '/') in a FAT image.</summary>
        public static void MkDir(string img, string name)
        {
            Run("mmd", "-i \"" + img + "\" ::/" + name);
        }

        /// <summary>Copies content into a FAT image as name (path with '/').</summary>
        public static void Copy(string img, string name, byte[] content)
        {
            string src = Path.Combine(Path.GetDirectoryName(img), "src-" + Guid.NewGuid().ToString("N"));
            File.WriteAllBytes(src, content);
            Run("mcopy", "-i \"" + img + "\" \"" + src + "\" ::/" + name);
            File.Delete(src);
        }

        /// <summary>Deletes a file from a FAT image.</summary>
        public static void Delete(string img, string name)
        {
            Run("mdel", "-i \"" + img + "\" ::/" + name);
        }

        /// <summary>Writes bytes into an image at a byte offset.</summary>
        public static void WriteRaw(string img, long offset, byte[] content)
        {
            using (FileStream fs = new FileStream(img, FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
            {
                fs.Position = offset;
                fs.Write(content, 0, content.Length);
            }
        }

        /// <summary>A zero-filled image of sizeMiB MiB with no file system.</summary>
        public static string Raw(int sizeMiB)
        {
            string img = Path.Combine(NewFolder(), "raw.img");
            using (FileStream fs = File.Create(img))
            {
                fs.SetLength(sizeMiB * 1048576L);
            }
            return img;
        }

        /// <summary>An empty NTFS image of sizeMiB MiB with 4 KiB clusters.</summary>
        public static string Ntfs(int sizeMiB)
        {
            string img = Raw(sizeMiB);
            Run("mkntfs", "-F -f -q -c 4096 \"" + img + "\"");
            return img;
        }

        /// <summary>Copies content into an NTFS image as name.</summary>
        public static void NtfsCopy(string img, string name, byte[] content)
        {
            string src = Path.Combine(Path.GetDirectoryName(img), "src-" + Guid.NewGuid().ToString("N"));
            File.WriteAllBytes(src, content);
            Run("ntfscp", "-f \"" + img + "\" \"" + src + "\" " + name);
            File.Delete(src);
        }

        /// <summary>Runs a tool and fails with its output when it exits with an error.</summary>
        public static void Run(string exe, string args)
        {
            ProcessStartInfo psi = new ProcessStartInfo(exe, args);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            psi.EnvironmentVariables["MTOOLS_SKIP_CHECK"] = "1";
            using (Process p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0)
                {
                    throw new InvalidOperationException(exe + " " + args + " failed: " + output);
                }
            }
        }

        private static byte[] Sample(byte[] header, int length, byte end1, byte end2)
        {
            byte[] b = Bytes(length, header[1]);
            Buffer.BlockCopy(header, 0, b, 0, header.Length);
            b[length - 2] = end1;
            b[length - 1] = end2;
            return b;
        }
    }
}
