using System;
using System.Drawing;
using System.Windows.Forms;
using BraviRex;
using Microsoft.Win32;

namespace CommonLibrary
{
    /// <summary>
    /// Keeps a window's bounds and maximized state under HKCU\Settings.SettingsPath\Size\&lt;form name&gt;.
    /// </summary>
    public class SizeMyForm
    {
        /// <summary>
        /// Puts the window where it was saved; does nothing before the first save.
        /// </summary>
        public void LoadSize(Form form)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Settings.SettingsPath + @"\Size\" + form.Name))
            {
                if (key == null)
                {
                    return;
                }

                form.StartPosition = FormStartPosition.Manual;
                form.Bounds = new Rectangle(Convert.ToInt32(key.GetValue("Left")), Convert.ToInt32(key.GetValue("Top")), Convert.ToInt32(key.GetValue("Width")), Convert.ToInt32(key.GetValue("Height")));
                if (Convert.ToInt32(key.GetValue("Maximized")) == 1)
                {
                    form.WindowState = FormWindowState.Maximized;
                }
            }
        }

        /// <summary>
        /// Saves the window's normal bounds and whether it is maximized.
        /// </summary>
        public void SaveSize(Form form)
        {
            Rectangle b = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Settings.SettingsPath + @"\Size\" + form.Name))
            {
                key.SetValue("Left", b.Left);
                key.SetValue("Top", b.Top);
                key.SetValue("Width", b.Width);
                key.SetValue("Height", b.Height);
                key.SetValue("Maximized", form.WindowState == FormWindowState.Maximized ? 1 : 0);
            }
        }
    }
}
