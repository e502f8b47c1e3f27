/*
 * Builds a date-based folder view on top of a file dictionary. For every file entry it takes the
 * date chosen by the DateType, creates year, month and day folder entries under entry 555 the
 * first time they are needed, and lists the file in its day folder. It also records that folder as
 * the file's parent for this date type. The new folders are added to the same dictionary the
 * constructor received, so the caller's dictionary grows. Entries whose chosen date is
 * DateTime.MinValue go into a single "-" folder instead, and each deleted file has MarkParrent
 * flag its folder chain with IsIncludeDeleted.
 */
using System;
using System.Collections.Generic;

namespace BraviRex.Controls.DriveExplorer
{
    class DateFilter
    {


        /// <summary>
        /// This is the caller's dictionary itself, not a copy; CreateTree both reads it and adds to
        /// it.
        /// </summary>
        private  Dictionary<ulong, RenveTec.FileInformation> elementsList;
        private ucDriveExplorer.DateType datetype;
        /// <summary>
        /// Year folders keyed by year text; each year holds its months in dlist, and each month
        /// holds its days. The field lives on the instance, so folders made in one CreateTree call
        /// are reused by later calls on the same object.
        /// </summary>
        private Dictionary<string, rNode> RootChilds = new Dictionary<string, rNode>();

        public DateFilter(Dictionary<ulong, RenveTec.FileInformation> list, ucDriveExplorer.DateType _datetype)
        {
       elementsList = list;
        datetype = _datetype;
        }
 



        public void CreateTree()
        {
            // Values are copied to a list first because the loop adds entries to elementsList, and
            // changing a Dictionary while enumerating its Values would throw
            // InvalidOperationException.
            List<RenveTec.FileInformation> lfil = new List<RenveTec.FileInformation>(elementsList.Values);

            // IDs for new folders count up from 1000; none may already be a key in elementsList,
            // or Dictionary.Add throws ArgumentException.
            ulong id = 1000;

            int iCount = lfil.Count;                   
            
            // The loop walks the snapshot from last to first. Folder entries added during the loop
            // are not in it, and entries with IsFile false are skipped.
            for(int i = iCount -1;i >= 0 ;i--)
            {               
                RenveTec.FileInformation fil = lfil[i];

                        if (fil.IsFile == true)
                        {
                            string year = "";
                            string month = "";
                            string day = "";
                            // Set when the chosen date is DateTime.MinValue; year, month and day
                            // are still computed from that date, but only the "-" branch uses the
                            // result.
                            bool isflase = false;
                            switch (this.datetype)
                            {

                                case ucDriveExplorer.DateType.Created:
                                    if (fil.DateCreated == DateTime.MinValue)
                                    {
                                        isflase = true;
                                    }
                                    year = fil.DateCreated.Year.ToString();
                                    // Months and days are padded to two digits, so March 7 gives
                                    // month "03" and day "07"; these strings are the lookup keys.
                                    month = fil.DateCreated.Month.ToString("00");
                                    day = fil.DateCreated.Day.ToString("00");
                                    break;
                                case ucDriveExplorer.DateType.Access:
                                    if (fil.LastAccess == DateTime.MinValue)
                                    {
                                        isflase = true;
                                    }
                                    year = fil.LastAccess.Year.ToString();
                                    month = fil.LastAccess.Month.ToString("00");
                                    day = fil.LastAccess.Day.ToString("00");
                                    break;
                                case ucDriveExplorer.DateType.Write:
                                    if (fil.DateWrite == DateTime.MinValue)
                                    {
                                        isflase = true;
                                    }
                                    year = fil.DateWrite.Year.ToString();
                                    month = fil.DateWrite.Month.ToString("00");
                                    day = fil.DateWrite.Day.ToString("00");
                                    break;

                            }
                            if (isflase == false)
                            {

                                // With an empty tree, a file created 2015-03-07 makes year "2015"
                                // as ID 1000 listed under entry 555, month "03" as 1001 and day
                                // "07" as 1002. A second file from 2015-03-09 reuses 1000 and 1001
                                // and gets day "09" as 1003.
                                if (RootChilds.ContainsKey(year) == false)
                                {
                                    rNode rn = new rNode();
                                    rn.info.FileReference = id;
                                    rn.info.ParentDirectoryID = 555;
                                    rn.info.Name = year;
                                    RootChilds.Add(year, rn);
                                    
                                    // Entry 555 must already be in elementsList, or this indexer
                                    // throws KeyNotFoundException.
                                    elementsList[555].ReservedFilesInFolder.Add(rn.info.FileReference);
                                    elementsList.Add(id, rn.info);
                                    id++;

                                

                                }


                                if (RootChilds[year].dlist.ContainsKey(month) == false)
                                {
                                    rNode rn = new rNode();
                                    rn.info.FileReference = id;
                                    rn.info.ParentDirectoryID = RootChilds[year].info.FileReference;
                                    rn.info.Name = month;
                                    // IsMonth makes CreateTreeForm show this entry's name as the
                                    // current culture's month name instead of the number.
                                    rn.info.IsMonth = true;
                                    id++;
                                    RootChilds[year].dlist.Add(month, rn);
                                    RootChilds[year].info.ReservedFilesInFolder.Add(rn.info.FileReference);
                                    elementsList.Add(rn.info.FileReference, rn.info);
                                }

                                if (RootChilds[year].dlist[month].dlist.ContainsKey(day) == false)
                                {
                                    rNode rn = new rNode();
                                    rn.info.FileReference = id;
                                    rn.info.ParentDirectoryID = RootChilds[year].dlist[month].info.FileReference;
                                    rn.info.Name = day;
                                    id++;
                                    RootChilds[year].dlist[month].dlist.Add(day, rn);
                                    RootChilds[year].dlist[month].info.ReservedFilesInFolder.Add(rn.info.FileReference);
                                    elementsList.Add(rn.info.FileReference, rn.info);
                                }



                                // The day folder becomes the file's parent only for the active
                                // date type; ParentDirectoryID is not touched, so the normal
                                // folder view keeps its layout.
                                ulong fldid = RootChilds[year].dlist[month].dlist[day].info.FileReference;
                                
                                switch (datetype)
                                {
                                    case ucDriveExplorer.DateType.Access:
                                        fil.ParentAccess_ID = fldid;
                                        if (fil.IsDeleted == true)
                                        {
                                            MarkParrent(fil.ParentAccess_ID);
                                        }
                                        break;
                                    case ucDriveExplorer.DateType.Created:
                                        fil.ParentCreate_ID = fldid;
                                        if (fil.IsDeleted == true)
                                        {
                                            MarkParrent(fil.ParentCreate_ID);
                                        }
                                        break;
                                    case ucDriveExplorer.DateType.Write:
                                        fil.ParentWrite__ID = fldid;
                                        if (fil.IsDeleted == true)
                                        {
                                            MarkParrent(fil.ParentWrite__ID);
                                        }
                                        break;
                                }
                                // The file's ID is appended to the day folder's child list, which
                                // BuildTree and CreateList read to list a folder's contents.
                                elementsList[fldid].ReservedFilesInFolder.Add(fil.FileReference);
                            }
                            else
                            {
                                // файлы без даты складываются в папку "-"
                                if (RootChilds.ContainsKey("-") == false)
                                {
                                    rNode rn = new rNode();
                                    rn.info.FileReference = id;
                                    rn.info.ParentDirectoryID = 555;
                                    rn.info.Name = "-";
                                    RootChilds.Add("-", rn);

                                    elementsList[555].ReservedFilesInFolder.Add(rn.info.FileReference);
                                    elementsList.Add(id, rn.info);
                                    id++;
                                }

                                // All undated files share this one folder directly under entry
                                // 555, with no month or day levels.
                                ulong nodateid = RootChilds["-"].info.FileReference;

                                switch (datetype)
                                {
                                    case ucDriveExplorer.DateType.Access:
                                        fil.ParentAccess_ID = nodateid;
                                        if (fil.IsDeleted == true)
                                        {
                                            MarkParrent(fil.ParentAccess_ID);
                                        }
                                        break;
                                    case ucDriveExplorer.DateType.Created:
                                        fil.ParentCreate_ID = nodateid;
                                        if (fil.IsDeleted == true)
                                        {
                                            MarkParrent(fil.ParentCreate_ID);
                                        }
                                        break;
                                    case ucDriveExplorer.DateType.Write:
                                        fil.ParentWrite__ID = nodateid;
                                        if (fil.IsDeleted == true)
                                        {
                                            MarkParrent(fil.ParentWrite__ID);
                                        }
                                        break;
                                }
                                elementsList[nodateid].ReservedFilesInFolder.Add(fil.FileReference);
                            }

                        }

            }
        }


        /// <summary>
        /// A generated folder: the FileInformation stored for it in elementsList plus its
        /// subfolders keyed by name.
        /// </summary>
        class rNode
        {
            public RenveTec.FileInformation info = new RenveTec.FileInformation();

            public Dictionary<string, rNode> dlist = new Dictionary<string, rNode>();
        }

        /// <summary>
        /// Sets IsIncludeDeleted on the entry and on each ancestor by ParentDirectoryID, up to and
        /// including entry 555. The walk starts at the day folder, not at the file. It stops at the
        /// first entry already flagged, so many deleted files in one day walk the chain day, month,
        /// year, 555 only once. For "-" the chain is "-", then 555.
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
