using System;
using System.Collections.Generic;

namespace BraviRex.Controls.DriveExplorer
{
    /// <summary>
    /// Builds the "by type" view: one folder per file extension under entry 555.
    /// </summary>
    class TypeFilter
    {
        private Dictionary<ulong, RenveTec.FileInformation> elementsList;
        private Dictionary<string, RenveTec.FileInformation> RootChilds = new Dictionary<string, RenveTec.FileInformation>();

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="files">Файлы; entry 555, the root of the view, must already be in it</param>
        public TypeFilter(Dictionary<ulong, RenveTec.FileInformation> files)
        {
            elementsList = files;
        }

        /// <summary>
        /// Puts every file into the folder of its lowercased extension and sets its
        /// ParentType___ID. Files without an extension go to the folder "-".
        /// </summary>
        public void CreateTree()
        {
            // The values are copied first, so the folder entries added below are not themselves
            // visited. New folders get IDs counting up from 1000, as in DateFilter.
            List<RenveTec.FileInformation> lfil = new List<RenveTec.FileInformation>(elementsList.Values);
            ulong id = 1000;

            foreach (RenveTec.FileInformation fil in lfil)
            {
                if (fil.IsFile == false)
                {
                    continue;
                }
                string ext = fil.Extension.ToLower();
                if (ext == "")
                {
                    ext = "-";
                }
                if (RootChilds.ContainsKey(ext) == false)
                {
                    RenveTec.FileInformation folder = new RenveTec.FileInformation();
                    folder.FileReference = id;
                    folder.ParentDirectoryID = 555;
                    folder.Name = ext;
                    RootChilds.Add(ext, folder);
                    elementsList[555].ReservedFilesInFolder.Add(id);
                    elementsList.Add(id, folder);
                    id++;
                }
                fil.ParentType___ID = RootChilds[ext].FileReference;
                RootChilds[ext].ReservedFilesInFolder.Add(fil.FileReference);
                if (fil.IsDeleted == true)
                {
                    MarkParrent(fil.ParentType___ID);
                }
            }
        }

        /// <summary>
        /// Flags the folder and 555 as holding a deleted file; stops at one already flagged.
        /// </summary>
        private void MarkParrent(ulong id)
        {
            if (elementsList[id].IsIncludeDeleted == false)
            {
                elementsList[id].IsIncludeDeleted = true;
                if (elementsList[id].FileReference != 555)
                {
                    this.MarkParrent(elementsList[id].ParentDirectoryID);
                }
            }
        }
    }
}
