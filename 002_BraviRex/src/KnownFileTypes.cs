using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;

namespace BraviRex
{
    /// <summary>
    /// The known file types, kept in the registry under HKCU\Settings.SettingsPath\KnownFileTypes,
    /// one subkey per type (named by its ID) with one value per property.
    /// </summary>
    public static class KnownFileTypes
    {
        /// <summary>
        /// The loaded types.
        /// </summary>
        public static List<KnownFileType> Types = new List<KnownFileType>();

        private static string KeyPath
        {
            get { return Settings.SettingsPath + @"\KnownFileTypes"; }
        }

        /// <summary>
        /// Replaces the list with the stored types.
        /// </summary>
        public static void LoadFromRegistry()
        {
            Types.Clear();
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyPath))
            {
                if (key == null)
                {
                    return;
                }

                foreach (string name in key.GetSubKeyNames())
                {
                    using (RegistryKey sub = key.OpenSubKey(name))
                    {
                        KnownFileType t = new KnownFileType();
                        foreach (PropertyInfo p in typeof(KnownFileType).GetProperties())
                        {
                            object value = sub.GetValue(p.Name);
                            if (value != null)
                            {
                                p.SetValue(t, Convert.ChangeType(value, p.PropertyType));
                            }
                        }

                        Types.Add(t);
                    }
                }
            }
        }

        /// <summary>
        /// Stores the list in place of the stored types.
        /// </summary>
        public static void SaveToRegistry()
        {
            Registry.CurrentUser.DeleteSubKeyTree(KeyPath, false);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyPath))
            {
                foreach (KnownFileType t in Types)
                {
                    using (RegistryKey sub = key.CreateSubKey(t.ID.ToString()))
                    {
                        foreach (PropertyInfo p in typeof(KnownFileType).GetProperties())
                        {
                            object value = p.GetValue(t);
                            if (value != null)
                            {
                                sub.SetValue(p.Name, Convert.ToString(value));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The groups of the loaded types, each once, sorted.
        /// </summary>
        public static List<string> GetGroupsList()
        {
            return Types.Where(t => !string.IsNullOrEmpty(t.Group)).Select(t => t.Group).Distinct().OrderBy(g => g).ToList();
        }
    }
}
