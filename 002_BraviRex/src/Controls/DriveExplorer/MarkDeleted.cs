/*
 * ListMarkDeleted accepts a file dictionary and a dictionary of deleted flags and returns without
 * changing either.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using BraviRex;
namespace BraviRex.Controls.DriveExplorer
{
    class MarkDeleted
    {
        public void ListMarkDeleted(Dictionary<ulong, RenveTec.FileInformation> tempFiles, Dictionary<ulong, bool> _DeletedFiles)
        {
        }
    }
}
