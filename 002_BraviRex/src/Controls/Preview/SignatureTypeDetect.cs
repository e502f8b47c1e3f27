using System;
using System.IO;
using static BraviRex.Signatures.Signatures;

namespace BraviRex.Controls.Preview
{
    /// <summary>
    /// Tells a file's type from its header bytes, against the program's signature list.
    /// </summary>
    public static class SignatureTypeDetect
    {
        /// <summary>
        /// What the preview does with a file.
        /// </summary>
        public enum FileType
        {
            /// <summary>Shown as text (or as no preview).</summary>
            Other,
            /// <summary>Shown as a picture.</summary>
            Image
        }

        /// <summary>
        /// Extensions of the signatures that GDI+ can draw.
        /// </summary>
        private static readonly string[] ImageExtensions = { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".tif", ".tiff", ".ico" };

        /// <summary>
        /// Matches the stream's first bytes against every signature in SignaturesList, enabled for
        /// the full scan or not. Of several matches the one with the file's own extension wins,
        /// else the longest header. The stream is left at position 0.
        /// </summary>
        /// <param name="stream">The file's bytes from its start.</param>
        /// <param name="info">The file; its extension breaks ties.</param>
        /// <param name="sign">The matching signature; with no match, one with empty extension and
        /// type, which the preview shows as unknown.</param>
        /// <returns>Image when the matching signature is a picture format.</returns>
        public static FileType GetFileType(MemoryStream stream, ucPreview.FSInfo info, out FileSignatures sign)
        {
            byte[] head = new byte[Math.Min(stream.Length, 4096)];
            stream.Seek(0, SeekOrigin.Begin);
            stream.Read(head, 0, head.Length);
            stream.Seek(0, SeekOrigin.Begin);

            sign = null;
            if (SignaturesList != null)
            {
                foreach (FileSignatures fs in SignaturesList.Values)
                {
                    if (fs.Header == null || fs.Header.Length == 0 || fs.Header.Length > head.Length)
                        continue;
                    int i = 0;
                    while (i < fs.Header.Length && head[i] == fs.Header[i])
                        i++;
                    if (i < fs.Header.Length)
                        continue;
                    if (sign == null || string.Equals(fs.extension, info.fi.Extension, StringComparison.OrdinalIgnoreCase)
                        || (!string.Equals(sign.extension, info.fi.Extension, StringComparison.OrdinalIgnoreCase) && fs.Header.Length > sign.Header.Length))
                        sign = fs;
                }
            }

            if (sign == null)
            {
                sign = new FileSignatures();
                sign.extension = "";
                sign.filetype = "";
                return FileType.Other;
            }
            return Array.IndexOf(ImageExtensions, sign.extension.ToLowerInvariant()) >= 0 ? FileType.Image : FileType.Other;
        }
    }
}
