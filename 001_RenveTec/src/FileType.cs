/*
 * Takes the extension, dot included, from a file's name for listing.
 */
using System;
using System.Collections.Generic;

namespace RenveTec
{
    class FileType
    {
        /// <summary>
        /// For "Photo.JPG" it stores ".JPG" in file.Extension and returns ".jpg". Directories,
        /// blank names and names without a dot return "" and leave Extension unchanged.
        /// </summary>
        public static string GetExtension(FileInformation file)
        {
            if (!file.IsFile)
            {
                return "";
            }
            if (file.Name.Trim().Length == 0)
            {
                return "";
            }
            int pos = file.Name.LastIndexOf('.');
            if (pos < 0)
            {
                return "";
            }
            string ext = file.Name.Remove(0, pos);
            file.Extension = ext;
            return ext.ToLower();
        }
    }
}
