using System.Windows.Forms;

namespace BraviRex.Controls.DriveExplorer.CreateTree
{
    /// <summary>
    /// Определяет нужно ли показывать ноду на экране
    /// </summary>
    public class ShowHelper
    {
        /// <summary>
        /// Проверка нужно ли показывать ноду 
        /// </summary>
        /// <param name="fi">Информация о ноде</param>
        /// <param name="drv">Параметры дриве эксплорера</param>
        public bool ShowableFilter(RenveTec.FileInformation fi,ucDriveExplorer drv)
        {
            bool res = true;


            // An entry is hidden only when ShowExists is off and the entry is neither deleted nor
            // contains deleted items.
            if (drv.ShowExists == false && fi.IsIncludeDeleted == false && fi.IsDeleted == false)
            {
                return false;
            }
            return res;
        }        
    }
}
