using System.Windows.Forms;

namespace BraviRex
{
    /// <summary>
    /// Notice shown instead of opening a partition whose file system is not FAT.
    /// </summary>
    public partial class frmFsLimit : Form
    {
        public frmFsLimit()
        {
            InitializeComponent();
        }
    }
}
