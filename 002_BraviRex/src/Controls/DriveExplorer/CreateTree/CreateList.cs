/*
 * Collects the entries listed as children of one folder in a file dictionary and returns them
 * sorted by SortHelper with the requested sort variant.
 */
using System;
using System.Collections.Generic;

namespace BraviRex.Controls.DriveExplorer.CreateTree
{
    class CreateList
    {
        /// <summary>
        /// Получает список детей для ID (корневой папки) 
        /// </summary>
        /// <param name="ID">ID искомой папки</param>
        /// <param name="allfiles">Файлы</param>
        /// <param name="sortvariant">Вариант сортировки</param>
        /// <param name="_drv">ucDriveExplorer</param>
        /// <returns>Список детей</returns>
        public List<RenveTec.FileInformation> GetElementsForFolder(ulong ID, Dictionary<ulong, RenveTec.FileInformation> allfiles, ucDriveExplorer.SortVariant sortvariant, ucDriveExplorer _drv)
        {
            List<RenveTec.FileInformation> resultFiles = new List<RenveTec.FileInformation>();

            // An ID with no entry gives an empty list, which still goes through the sort, so both
            // paths return the same way.
            if (allfiles.ContainsKey(ID) == false)
            {
                return SortHelper.Sort(resultFiles, sortvariant);
            }

            RenveTec.FileInformation fil  = allfiles[ID];

            List<ulong> rofif = fil.ReservedFilesInFolder;

            ShowHelper sh = new ShowHelper();

            for (int i = 0; i < rofif.Count; i++)
            {
                // Child IDs with no entry in allfiles are skipped, so the result can be shorter
                // than ReservedFilesInFolder; files and folders are both kept.
                if (allfiles.ContainsKey(rofif[i]) == true)
                {
                    RenveTec.FileInformation fi = allfiles[rofif[i]];

                    resultFiles.Add(fi);
                }
            }
            resultFiles = SortHelper.Sort(resultFiles, sortvariant);
            return resultFiles;
        }
    }
}
