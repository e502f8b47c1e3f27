/*
 * Holds a toolbar whose one Stop button starts disabled and takes its caption from Constants.
 */
using System.Windows.Forms;
using BraviRex.Properties;


namespace BraviRex.Controls
{
    public partial class ucImageToolbar : UserControl
    {
        public ucImageToolbar()
        {
            InitializeComponent();
            tbStop.Text = Constants.FileToolBar_tbStop;
           
        }
     
    }
}
