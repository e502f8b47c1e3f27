using System.Windows.Forms;

namespace BraviRex.TryOpen
{
    /// <summary>
    /// Confirmation shown before Try Open while ConfirmTryOpen is set: OK goes on, Cancel stops.
    /// </summary>
    public partial class frmTryOpenWarning : Form
    {
        public frmTryOpenWarning()
        {
            InitializeComponent();
        }
    }
}
