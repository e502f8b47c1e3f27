/*
 * Status bar user control; the designer wires a 500 ms timer to timer_Tick, whose body is empty.
 */
using System;
using System.Windows.Forms;

namespace BraviRex.Controls
{
	public partial class ucStatusBarcs : UserControl
	{
        public ucStatusBarcs()
		{
			InitializeComponent();

		}
        private void timer_Tick(Object sender, EventArgs e)
        {
            
        }
        
	}
}
