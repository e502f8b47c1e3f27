using System;
using System.Collections.Generic;
using _explorer.Tree;
using System.Windows.Forms;
using BraviRex.Controls.ResultScan;

namespace BraviRex.Controls.DriveExplorer.CreateTree
{
    public class BuildTree
    {
        #region API

        /// <summary>
        /// Список файлов
        /// </summary>
        Dictionary<ulong, RenveTec.FileInformation> elementsList;
        /// <summary>
        /// Родительский нод
        /// </summary>
        Node root;
        /// <summary>
        /// ID корневой папки
        /// </summary>
        ulong rootID;

        /// <summary>
        /// Drive Explorer
        /// </summary>
        ucDriveExplorer drv; 
        #endregion

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="_root">Родительский нод</param>
        /// <param name="_RootID">ID корневой папки</param>
        /// <param name="_drv">Drive Expolorer</param>
        public BuildTree(Node _root,ulong _RootID,ucDriveExplorer _drv)
        {
            root = _root;
            rootID = _RootID;
            drv = _drv;
        }

        /// <summary>
        /// Проверяет есть ли у данного ID дочерние папки,
        /// если их нет, не будет рисоватся + 
        /// </summary>
        /// <param name="ID">ID</param>
        public bool IsChildren(ulong ID)
        {
            // elementsList is assigned only in GetChildForID, so that method must have run before
            // this one. Having only files as children returns false, so no expand mark is drawn.
            if (elementsList.ContainsKey(ID) != false)
            {

                List<ulong> lrof = elementsList[ID].ReservedFilesInFolder;
                for (int i = 0; i < lrof.Count; i++)
                {
                    if (elementsList.ContainsKey(lrof[i]) == true)
                    {

                        if (elementsList[lrof[i]].IsFile == false)
                        {
                            return true;
                        }
                    }
                }
            }
            else
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Создает дочерные ноды в CurrentNode
        /// </summary>
        /// <param name="CurrentNode">Нод в который будут созданы дети</param>
        /// <param name="list">Список</param>
        /// <param name="visibleVariant">Вариант видимости</param>
        public void GetChildForID(Node CurrentNode, Dictionary<ulong, RenveTec.FileInformation> list,ucDriveExplorer.VisibleVariant visibleVariant)
        {
            elementsList = list;
            // Clearing first removes the placeholder child added by CreateTreeForm. For an unknown
            // ID the node is left with no children.
            CurrentNode.Nodes.Clear();
            // The Tag must be a ucDriveExplorer.myNode. Any other value throws
            // InvalidCastException.
            ulong ID = ((ucDriveExplorer.myNode)CurrentNode.Tag).FileInform.FileReference;

            if (elementsList.ContainsKey(ID) == false)
            {
                return;
            }

            List<ulong> l_rof = elementsList[ID].ReservedFilesInFolder;
            List<RenveTec.FileInformation> l = new List<RenveTec.FileInformation>();
            ShowHelper sh = new ShowHelper();
            for (int i = 0; i < l_rof.Count; i++)
            {
                if (elementsList.ContainsKey(l_rof[i]) == true)
                {
                    RenveTec.FileInformation fi = elementsList[l_rof[i]];
                    // Only folders become tree nodes. Files are not added here.
                    if (fi.IsFile == false)// добавляем для создания в фоновом процессии
                    {
                        l.Add(fi);

                    }


                }
            }
            l = SortHelper.Sort(l, ucDriveExplorer.SortVariant.NameUp);
            // ShowDialog blocks until CreateTreeForm has added every node, so CurrentNode is
            // complete when this method returns.
            CreateTreeForm ctf = new CreateTreeForm(CurrentNode, l, drv);
            ctf.ShowDialog(frmMain.myForm);


        }
    }
}
