using System.Collections.Generic;
using System.IO;

namespace CommonLibrary
{
    /// <summary>
    /// Lists the interface languages the program ships.
    /// </summary>
    public class LanguageHelper
    {
        /// <summary>
        /// The built-in language first, then one entry per language file.
        /// </summary>
        public object[] Init(string defaultLanguage)
        {
            List<object> languages = new List<object>();
            languages.Add(defaultLanguage);
            if (Directory.Exists(IniFile.Folder))
            {
                foreach (string file in Directory.GetFiles(IniFile.Folder, "*.ini"))
                {
                    languages.Add(Path.GetFileNameWithoutExtension(file));
                }
            }

            return languages.ToArray();
        }
    }
}
