using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BraviRex
{
    /// <summary>
    /// Icons and descriptions of file types for the file lists, the statistics and the settings.
    /// Filled once by CreateIcoList (the splash screen calls it).
    /// </summary>
    public static class ExtHelper
    {
        /// <summary>
        /// Описание типа файла
        /// </summary>
        public class ExtDescription
        {
            public string Description;
            /// <summary>
            /// Group of the type in the settings' type tree, "" for none
            /// </summary>
            public string Group;
            /// <summary>
            /// Index of the type's icon in images
            /// </summary>
            public int ImageIndex;
        }

        /// <summary>
        /// 0 a file of unknown type, 1 a folder, 2 a deleted folder, 3 a folder holding deleted
        /// items, 4 the "sorted down" arrow, 5 the "sorted up" arrow.
        /// </summary>
        public static ImageList images;

        /// <summary>
        /// Known types keyed by the lowercased extension with its dot, e.g. ".jpg"
        /// </summary>
        public static Dictionary<string, ExtDescription> File_Descriptions = new Dictionary<string, ExtDescription>();

        /// <summary>
        /// Extension, description, group. There are no shell icons here, so every type shows the
        /// plain file icon.
        /// </summary>
        private static readonly string[,] knownTypes =
        {
            { ".txt", "Text document", "Documents" },
            { ".doc", "Word document", "Documents" },
            { ".xls", "Excel spreadsheet", "Documents" },
            { ".pdf", "PDF document", "Documents" },
            { ".rtf", "Rich text document", "Documents" },
            { ".htm", "HTML document", "Documents" },
            { ".html", "HTML document", "Documents" },
            { ".jpg", "JPEG image", "Images" },
            { ".jpeg", "JPEG image", "Images" },
            { ".png", "PNG image", "Images" },
            { ".gif", "GIF image", "Images" },
            { ".bmp", "Bitmap image", "Images" },
            { ".mp3", "MP3 audio", "Audio" },
            { ".wav", "Wave audio", "Audio" },
            { ".avi", "AVI video", "Video" },
            { ".zip", "ZIP archive", "Archives" },
            { ".rar", "RAR archive", "Archives" },
            { ".exe", "Application", "Programs" },
            { ".dll", "Application extension", "Programs" }
        };

        /// <summary>
        /// Builds images and File_Descriptions.
        /// </summary>
        public static void CreateIcoList()
        {
            ImageList list = new ImageList();
            list.ColorDepth = ColorDepth.Depth32Bit;
            list.ImageSize = new Size(16, 16);
            list.Images.Add(Properties.Resources.document_plain);
            list.Images.Add(Properties.Resources.folder_closed);
            list.Images.Add(Properties.Resources.folder_closedD);
            list.Images.Add(Properties.Resources.folder_closedFD);
            list.Images.Add(Properties.Resources.down);
            list.Images.Add(Properties.Resources.up);

            Dictionary<string, ExtDescription> descriptions = new Dictionary<string, ExtDescription>();
            for (int i = 0; i < knownTypes.GetLength(0); i++)
            {
                ExtDescription d = new ExtDescription();
                d.Description = knownTypes[i, 1];
                d.Group = knownTypes[i, 2];
                d.ImageIndex = 0;
                descriptions[knownTypes[i, 0]] = d;
            }
            images = list;
            File_Descriptions = descriptions;
        }
    }
}
