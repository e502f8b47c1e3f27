using System;
using System.IO;
using System.Windows.Forms;

namespace CommonLibrary
{
    /// <summary>
    /// Finds the file of the chosen interface language: "Languages\&lt;language&gt;.ini" beside
    /// the program, lines "Name=Text". English is built in and has no file.
    /// </summary>
    public static class IniFile
    {
        /// <summary>
        /// The folder of the language files.
        /// </summary>
        public static string Folder
        {
            get { return Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Languages"); }
        }

        /// <summary>
        /// The chosen language's file; null when the language has none (English).
        /// </summary>
        public static string FilePath { get; private set; }

        /// <summary>
        /// Sets FilePath to the file named as the language, ignoring case.
        /// </summary>
        public static void SetPath(string language)
        {
            FilePath = null;
            if (Directory.Exists(Folder))
            {
                foreach (string file in Directory.GetFiles(Folder, "*.ini"))
                {
                    if (string.Equals(Path.GetFileNameWithoutExtension(file), language, StringComparison.OrdinalIgnoreCase))
                    {
                        FilePath = file;
                    }
                }
            }
        }
    }
}
