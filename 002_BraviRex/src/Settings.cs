using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace BraviRex
{
    /// <summary>
    /// The program settings, kept in the registry under HKCU\SettingsPath\Settings, one value per
    /// property. Settings.settings is the instance the program reads, filled by
    /// new Settings().Load().
    /// </summary>
    public class Settings
    {
        /// <summary>
        /// The settings in use, set by Load.
        /// </summary>
        public static Settings settings = new Settings();

        /// <summary>
        /// The registry path of the program under HKEY_CURRENT_USER.
        /// </summary>
        public static string SettingsPath = @"Software\BraviRex";

        /// <summary>
        /// Non-zero while the program is not registered (set by RegVerify).
        /// </summary>
        public static int DemoN = 1;

        /// <summary>
        /// The registered name (set by RegVerify).
        /// </summary>
        public static string RName = "";

        /// <summary>
        /// The number of licensed copies (set by RegVerify).
        /// </summary>
        public static int Quantity = 0;

        /// <summary>True until the language has been chosen on the first start.</summary>
        public bool IsFirstStart { get; set; } = true;

        /// <summary>The interface language, lowercased as the language lists show it.</summary>
        public string Language { get; set; } = "english";

        /// <summary>Ask before the program closes.</summary>
        public bool ConfirmAppExit { get; set; } = true;

        /// <summary>Ask before a running recovery or scan is stopped.</summary>
        public bool ConfirmRecoveryAbort { get; set; } = true;

        /// <summary>Ask before a running scan is stopped.</summary>
        public bool ConfirmScanAbort { get; set; } = true;

        /// <summary>Show the warning before Try Open.</summary>
        public bool ConfirmTryOpen { get; set; } = true;

        /// <summary>Clear the log file at start-up.</summary>
        public bool LogFileClear { get; set; }

        /// <summary>Write the log to a file.</summary>
        public bool LogFileEnable { get; set; }

        /// <summary>The largest log file, in KB.</summary>
        public int LogFileMaxSize { get; set; } = 1024;

        /// <summary>The log file name.</summary>
        public string LogFileName { get; set; } = "log.txt";

        /// <summary>Show the Log tab.</summary>
        public bool LogInterfaceEnable { get; set; } = true;

        /// <summary>Write the log to the system debug output.</summary>
        public bool LogToSystemDebug { get; set; }

        /// <summary>Do not offer the full scan after a drive is opened.</summary>
        public bool NotShowLiteScanResult { get; set; }

        /// <summary>Read retries on a bad sector.</summary>
        public int ReadMaxRetries { get; set; } = 3;

        /// <summary>The pause between read retries, in ms.</summary>
        public int ReadPauseBetweenRetries { get; set; } = 10;

        /// <summary>The remembered answer of the drive open result: run the full scan.</summary>
        public bool RunFullscan { get; set; }

        /// <summary>Open the drive hex view after a scan.</summary>
        public bool ShowDriveHex { get; set; }

        /// <summary>Show the file hex view in the details pane.</summary>
        public bool ShowHexFile { get; set; } = true;

        /// <summary>Show the preview in the details pane.</summary>
        public bool ShowPreview { get; set; } = true;

        /// <summary>Show the metadata in the details pane.</summary>
        public bool ShowProperty { get; set; } = true;

        /// <summary>Show the splash screen at start-up.</summary>
        public bool ShowSplash { get; set; } = true;

        /// <summary>Open the statistics after a scan.</summary>
        public bool ShowStatisticDive { get; set; }

        /// <summary>The folder Try Open recovers to, ending with a separator.</summary>
        public string TempFolder { get; set; } = Path.GetTempPath();

        /// <summary>Use the system temp folder.</summary>
        public bool TempSystem { get; set; } = true;

        /// <summary>The details pane is at the bottom (false: on the right).</summary>
        public bool _drvExplorerLocation { get; set; }

        /// <summary>The details pane is shown.</summary>
        public bool _hexViewVisible { get; set; } = true;

        /// <summary>The status bar is shown.</summary>
        public bool _statusBar { get; set; } = true;

        /// <summary>
        /// Reads every stored value over the defaults and makes this instance Settings.settings.
        /// </summary>
        public void Load()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(SettingsPath + @"\Settings"))
            {
                foreach (PropertyInfo p in this.GetType().GetProperties())
                {
                    object value = key == null ? null : key.GetValue(p.Name);
                    if (value != null)
                    {
                        p.SetValue(this, Convert.ChangeType(value, p.PropertyType));
                    }
                }
            }

            settings = this;
        }

        /// <summary>
        /// Stores every setting.
        /// </summary>
        public void Save()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(SettingsPath + @"\Settings"))
            {
                foreach (PropertyInfo p in this.GetType().GetProperties())
                {
                    key.SetValue(p.Name, Convert.ToString(p.GetValue(this)));
                }
            }
        }
    }
}
