/*
 * Keeps tri-state check marks consistent in two places: the file dictionary tempFiles and the Node
 * tree on screen. CheckStateChange works on the dictionary. It takes the state already stored for
 * ID and pushes it to every descendant, adding or removing files in CheckedList with matching
 * MarkedFilesSize changes. It then recomputes each ancestor as Checked, Unchecked or
 * Indeterminate. NodeCheckStateChange and Check_childLV do the same on Node objects but read
 * sibling states from tempFiles, so their result follows the dictionary. Each instance serves the
 * one ID given to its constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using _explorer.Tree;

namespace BraviRex.Controls.DriveExplorer
{
    class NodeCheckedHelper
    {
        #region API

        /// <summary>
        /// Файлы
        /// </summary>
        Dictionary<ulong, RenveTec.FileInformation> tempFiles;
        /// <summary>
        /// ID искомого нода (куда нажимали)
        /// </summary>
        ulong ID;
        /// <summary>
        /// Состояние 
        /// </summary>
        CheckState state;
        /// <summary>
        /// Статистика файлов
        /// </summary>
        ucDriveExplorer.Statistic statistic;
        /// <summary>
        /// Вариант видимости
        /// </summary>
        ucDriveExplorer.VisibleVariant VisibleVariant;
        #endregion


        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="_tempFiles">Файлы</param>
        /// <param name="_ID">ID нода</param>
        /// <param name="_statistic">Статистика</param>
        public NodeCheckedHelper(Dictionary<ulong, RenveTec.FileInformation> _tempFiles, ulong _ID, ucDriveExplorer.Statistic _statistic)
        {//конструктор
            statistic = _statistic;
            tempFiles = _tempFiles;
            ID = _ID;
            // ID must be a key in tempFiles, or the constructor throws KeyNotFoundException.
            state = tempFiles[ID].chekstate;
        }

        /// <summary>
        /// Возвращает ID родителя с учётом варианта видимости
        /// </summary>
        /// <param name="_PID">ID</param>
        /// <returns>Возвращает ID</returns>
        private ulong GetRealID(ulong _PID)
        {
            // A file has one parent per view. In the Created, Accessed and Writed views it is the
            // field DateFilter fills with the day or "-" folder, and in the Type view it is
            // ParentType___ID; any other variant keeps ParentDirectoryID.
            ulong id = tempFiles[_PID].ParentDirectoryID;
            switch (VisibleVariant)
            {
                case ucDriveExplorer.VisibleVariant.Normal:
                    id = tempFiles[_PID].ParentDirectoryID;
                    break;
                case ucDriveExplorer.VisibleVariant.Type:
                    id = tempFiles[_PID].ParentType___ID;
                    break;
                case ucDriveExplorer.VisibleVariant.Accessed:
                    id = tempFiles[_PID].ParentAccess_ID;
                    break;
                case ucDriveExplorer.VisibleVariant.Created:
                    id = tempFiles[_PID].ParentCreate_ID;
                    break;
                case ucDriveExplorer.VisibleVariant.Writed:
                    id = tempFiles[_PID].ParentWrite__ID;
                    break;
            }

            return id;
        }

        /// <summary>
        /// Проверяет ноды предков во внутреннем списке
        /// </summary>
        /// <param name="pID">Предок искомого ID</param>
        private void CheckParrentTemp(ulong pID)
        {
            if (tempFiles.ContainsKey(pID) == true)
            {
                // Only files take the view-specific parent. Folders, including DateFilter's year,
                // month and day entries, always climb by ParentDirectoryID.
                ulong testid = tempFiles[pID].IsFile ? GetRealID(pID) : tempFiles[pID].ParentDirectoryID;


                if (tempFiles.ContainsKey(testid) == true)
                {
                    // Example: pID is Checked and its parent lists the children Checked, Checked,
                    // Unchecked. The first mismatch flips mixed to true and stops the scan, so the
                    // parent becomes Indeterminate. Children missing from tempFiles are ignored.
                    bool mixed = false;
                    CheckState tState = tempFiles[pID].chekstate;
                    foreach (ulong id in tempFiles[testid].ReservedFilesInFolder)
                    {
                        if (tempFiles.ContainsKey(id) == true)
                        {
                            if (tempFiles[id].chekstate.Equals(tState) != true)
                            {
                                mixed = !mixed;
                                break;
                            }
                        }
                    }
                    tempFiles[testid].chekstate = mixed == true ? CheckState.Indeterminate : tState;
                    // The recursion uses the parent's new state as the next reference and ends at
                    // a parent ID that is not in tempFiles.
                    CheckParrentTemp(testid);
                }
            }
        }

        /// <summary>
        /// Проверка состояния детей во внутреннем списке, и добавление(удаление) в st_checked_list
        /// </summary>
        /// <param name="cID">Искомый ID</param>
        /// <param name="CheckedList">Отмеченные ноды</param>
        private void ChildCheck_temp(ulong cID, Dictionary<ulong, bool> CheckedList)
        {
            if (tempFiles.ContainsKey(cID) == false)
            {


                return;
            }

            // Depth-first: every descendant present in tempFiles gets cID's state, Indeterminate
            // included.
            foreach (ulong id in tempFiles[cID].ReservedFilesInFolder)
            {
                if (tempFiles.ContainsKey(id) == true)
                {
                    if (tempFiles.ContainsKey(cID) == true)
                    {
                       

                        tempFiles[id].chekstate = tempFiles[cID].chekstate;
                        if (tempFiles[id].IsFile == true)
                        {
                           
                            // CheckedList and MarkedFilesSize change together and only for files.
                            // A file already listed is never added again, and an Indeterminate
                            // state neither adds nor removes it.
                            if (CheckedList.ContainsKey(id) == true)
                            {
                                if (tempFiles[id].chekstate == CheckState.Unchecked)
                                {
                                    CheckedList.Remove(id);

                                    this.statistic.MarkedFilesSize -= tempFiles[id].Size;
                                }
                            }
                            else if (tempFiles[id].chekstate == CheckState.Checked)
                            {
                                CheckedList.Add(id, false);

                                this.statistic.MarkedFilesSize += tempFiles[id].Size;
                            }
                        }
                        ChildCheck_temp(id, CheckedList);
                    }
                }
            }
        }

        /// <summary>
        /// Изменения состояния нода(Доммнажа на чекбокс и в контекстном меню)
        /// </summary>
        /// <param name="CheckedList">Отмеченые ноды</param>
        /// <param name="_VisibleVariant">Вариант видимости</param>
        public void CheckStateChange(Dictionary<ulong, bool> CheckedList, ucDriveExplorer.VisibleVariant _VisibleVariant)
        {
            
            // The view must be stored before CheckParrentTemp runs, because GetRealID reads it to
            // find a file's parent.
            this.VisibleVariant = _VisibleVariant;
            CheckParrentTemp(this.ID);
            // Ancestors are computed from their children's stored states, and the downward pass
            // changes only ID's descendants, so the two passes do not affect each other.
            ChildCheck_temp(this.ID, CheckedList);
        }

        /// <summary>
        /// Изменения состояния нода(Двоного клика на ноде по TreeView)
        /// </summary>
        /// <param name="node">Нод</param>
       public void NodeCheckStateChange(Node node)
        {
            // The same propagation on Node objects; the node's own CheckState is the reference and
            // is not changed here.
            CheckParrentNode(node);
            ChildCheckNode(node);
        }

        /// <summary>
        /// Проверка чекбокса детей нода
        /// </summary>
        /// <param name="node">Нод</param>
        private void ChildCheckNode(Node node)
        {
        	// Only Nodes that already exist get the state, including the empty placeholder child
        	// that CreateTreeForm adds to show an expander.
        	foreach(Node cNode in node.Nodes)            
        	{
        		cNode.CheckState = node.CheckState;
        		ChildCheckNode(cNode);
			}
        }

        /// <summary>
        /// Проверяет состояние нодов-предков во Внутреннем списке (Для Node методов)
        /// </summary>
        /// <param name="node">Нод</param>
        private void CheckParrentNode(Node node)
        {

            if (node.Parent != null)
            {
                // The walk stops at a parent with no Tag, as well as at the top of the tree.
                if (node.Parent.Tag != null)
                {
                    bool mixed = false;
                    CheckState state = node.CheckState;
                    RenveTec.FileInformation fi = ((ucDriveExplorer.myNode)node.Parent.Tag).FileInform;

                    // Sibling states come from tempFiles, not from the sibling Nodes; the list of
                    // children comes from the FileInformation in the parent's Tag.
                    foreach (ulong id in fi.ReservedFilesInFolder)
                    {
                        if (tempFiles.ContainsKey(id) == true)
                        {
                            if (tempFiles[id].chekstate.Equals(state) != true)
                            {
                                mixed = !mixed;
                                break;
                            }
                        }
                    }
                    node.Parent.CheckState = mixed == true ? CheckState.Indeterminate : state;
                    CheckParrentNode(node.Parent);
                }
            }
        }

        /// <summary>
        /// Поиск ребенка по названию, и проверка его и его детей
        /// </summary>
        /// <param name="node">Нод</param>
        /// <param name="st">Состояние чекбокса</param>
        /// <param name="ChildName">Имя ребенка</param>
        public void Check_childLV(Node node, CheckState st, string ChildName)
        {
            // Sets a folder node to st, or to Indeterminate if any stored child differs from st.
            // It then gives st to each child Node whose Text equals ChildName, along with that
            // child's loaded subtree, and finally recomputes the ancestors.
            if (node != null)
            {
                if (node.Tag != null)
                {
                    bool mixed = false;
                    RenveTec.FileInformation fi = ((ucDriveExplorer.myNode)node.Tag).FileInform;

                    if (fi.IsFile == false)
                    {
                        foreach (ulong id in fi.ReservedFilesInFolder)
                        {
                            if (tempFiles.ContainsKey(id) == true)
                            {
                                if (st.Equals(tempFiles[id].chekstate) != true)
                                {
                                    mixed = !mixed;
                                    break;
                                }
                            }
                        }
                        node.CheckState = mixed == true ? CheckState.Indeterminate : st;
                        for (int j = 0; j < node.Nodes.Count; j++)
                        {
                            // Matching uses the displayed Text. For month folders, which
                            // CreateTreeForm labels with the culture's month name, ChildName must
                            // be that name rather than the stored number; every child with that
                            // text is updated.
                            if (node.Nodes[j].Text == ChildName)
                            {
                                node.Nodes[j].CheckState = st;
                                ChildCheckNode(node.Nodes[j]);
                            }
                        }



                    }
                    // This runs for file nodes too, which skip the folder step above.
                    CheckParrentNode(node);
                }
            }
        }



    }
}
