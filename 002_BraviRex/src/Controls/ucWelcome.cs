using System.Windows.Forms;

namespace BraviRex.Controls
{
    /// <summary>
    /// The right pane of the Device view while no drive is selected: how to start.
    /// </summary>
    public partial class ucWelcome : UserControl
    {
        public ucWelcome()
        {
            InitializeComponent();
        }
    }
}
