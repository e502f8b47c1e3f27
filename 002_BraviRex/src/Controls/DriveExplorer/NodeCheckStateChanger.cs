using System;
using System.Collections.Generic;
using System.Windows.Forms;
using _explorer.Tree;

namespace BraviRex.Controls.DriveExplorer
{
    /// <summary>
    /// Recomputes the check states of a view before its tree is rebuilt (NodeCheckedHelper
    /// follows single clicks instead).
    /// </summary>
    class NodeCheckStateChanger
    {
        /// <summary>
        /// Files
        /// </summary>
        Dictionary<ulong, RenveTec.FileInformation> files;
        /// <summary>
        /// Folders whose state is already computed, or being computed
        /// </summary>
        Dictionary<ulong, bool> done = new Dictionary<ulong, bool>();

        /// <summary>
        /// Each file takes its state from checkedList (Checked when listed), and each folder of the
        /// view takes the state of its children in files: Checked or Unchecked when they all agree,
        /// Indeterminate otherwise. A folder without children keeps its state. The tree and the
        /// explorer are not touched: the callers build a new model from these states afterwards,
        /// and one of them runs this on a worker thread.
        /// </summary>
        /// <param name="tree">Tree of the explorer</param>
        /// <param name="_files">Files of the view (TempFiles)</param>
        /// <param name="checkedList">Marked files</param>
        /// <param name="variant">Вариант видимости</param>
        /// <param name="drv">Drive Explorer</param>
        public void NodeCheckStateChange(TreeViewAdv tree, Dictionary<ulong, RenveTec.FileInformation> _files, Dictionary<ulong, bool> checkedList, ucDriveExplorer.VisibleVariant variant, ucDriveExplorer drv)
        {
            files = _files;
            foreach (RenveTec.FileInformation fi in files.Values)
            {
                if (fi.IsFile)
                {
                    fi.chekstate = checkedList.ContainsKey(fi.FileReference) ? CheckState.Checked : CheckState.Unchecked;
                }
            }
            foreach (RenveTec.FileInformation fi in files.Values)
            {
                if (!fi.IsFile)
                {
                    FolderState(fi);
                }
            }
        }

        /// <summary>
        /// Computes the folder's state from its children, folders first; returns it.
        /// </summary>
        private CheckState FolderState(RenveTec.FileInformation folder)
        {
            // A folder met again (done, or a loop in a damaged directory) keeps its state.
            if (done.ContainsKey(folder.FileReference))
            {
                return folder.chekstate;
            }
            done.Add(folder.FileReference, true);
            bool first = true;
            CheckState state = folder.chekstate;
            foreach (ulong id in folder.ReservedFilesInFolder)
            {
                RenveTec.FileInformation child;
                if (!files.TryGetValue(id, out child))
                {
                    continue;
                }
                CheckState cs = child.IsFile ? child.chekstate : FolderState(child);
                if (first)
                {
                    state = cs;
                    first = false;
                }
                else if (cs != state)
                {
                    state = CheckState.Indeterminate;
                }
            }
            folder.chekstate = state;
            return state;
        }
    }
}
