using System;
using Licence;
using Microsoft.Win32;

namespace BraviRex.Registration
{
    /// <summary>
    /// Sets the registration status from the name and key stored under
    /// HKCU\Settings.SettingsPath\Registration.
    /// </summary>
    public class RegVerify
    {
        /// <summary>
        /// Has the stored key judged and sets Settings.DemoN (0 only when registered),
        /// Settings.RName and Settings.Quantity.
        /// </summary>
        public void SetRegStatus()
        {
            string name = string.Empty;
            string key = string.Empty;
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(Settings.SettingsPath + @"\Registration"))
            {
                if (rk != null)
                {
                    name = Convert.ToString(rk.GetValue("Name"));
                    key = Convert.ToString(rk.GetValue("Key"));
                }
            }

            int copies = LicenceCheck.Check(name, key);
            Settings.DemoN = copies > 0 ? 0 : 1;
            Settings.RName = copies > 0 ? name : string.Empty;
            Settings.Quantity = copies;
        }
    }
}
