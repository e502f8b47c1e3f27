using System;
using System.Drawing;
using System.Windows.Forms;
using BraviRex;
using Microsoft.Win32;

namespace CommonLibrary
{
    /// <summary>
    /// Keeps a control's size (a panel the user resizes with a splitter) under
    /// HKCU\Settings.SettingsPath\Size\&lt;control name&gt;.
    /// </summary>
    public class SizeControls
    {
        /// <summary>
        /// Gives the control its saved size; does nothing before the first save.
        /// </summary>
        public void LoadSize(Control control)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Settings.SettingsPath + @"\Size\" + control.Name))
            {
                if (key != null)
                {
                    control.Size = new Size(Convert.ToInt32(key.GetValue("Width")), Convert.ToInt32(key.GetValue("Height")));
                }
            }
        }

        /// <summary>
        /// Saves the control's size.
        /// </summary>
        public void SaveSize(Control control)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Settings.SettingsPath + @"\Size\" + control.Name))
            {
                key.SetValue("Width", control.Width);
                key.SetValue("Height", control.Height);
            }
        }
    }
}
