/*
 * Drives the settings, file type properties, About and registration windows by pressing their
 * buttons and then reading back what was stored. Each body runs through UiThread.Run, which gives
 * it a fresh registry path and removes that path afterwards. Values are checked in memory and
 * again after a new Settings().Load(), which stands in for the next start. The About test plays
 * the user with a timer because the About window blocks the call that opens it.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BraviRex;
using BraviRex.Registration;
using CommonLibrary.Forms;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The settings window and the file types (issue 15); the About window and the key entry
    /// (issue 16). Each test keeps its settings under its own registry path.
    /// </summary>
    public class SettingsTests
    {
        [Fact]
        public void SettingsOkStoresForTheNextStartCancelChangesNothingAndTheTabsListTypesAndLanguages()
        {
            UiThread.Run(delegate
            {
                // Fills the signature list that the file types tab and its label show.
                BraviRex.Signatures.Signatures.LoadSignatures();

                // Options > Confirmations: turn the exit confirmation off, choose a temp folder, OK.
                frmSettings f = new frmSettings();
                // The tab is chosen before Show, and controls are then found by name anywhere in
                // the form's tree.
                f.tcSettings.SelectedTab = f.tpConfirmations;
                f.Show();
                Find<CheckBox>(f, "cbxConfirmAppExit").Checked = false;
                Find<CheckBox>(f, "chcSystemPath").Checked = false;
                Find<TextBox>(f, "txtBoxTempPath").Text = "/tmp/recovered";
                Find<Button>(f, "btnOK").PerformClick();

                // The file types and languages tabs, filled on load.
                Assert.True(BraviRex.Signatures.Signatures.SignaturesList.Count > 0);
                // The list is virtual, so its size must match the signature count exactly.
                Assert.Equal(BraviRex.Signatures.Signatures.SignaturesList.Count, Find<ListView>(f, "extView").VirtualListSize);
                Assert.Equal(string.Format(Constants.Settings_Signatures, BraviRex.Signatures.Signatures.SignaturesList.Count, BraviRex.Signatures.Signatures.update), Find<Label>(f, "lblDateTime").Text);
                Assert.Equal("English (Default)", Find<ComboBox>(f, "cmbLanguage").SelectedItem);
                f.Close();

                // The next start reads them back.
                new Settings().Load();
                Assert.False(Settings.settings.ConfirmAppExit);
                Assert.False(Settings.settings.TempSystem);
                // The folder is stored with a trailing separator: "/tmp/recovered" comes back as
                // "/tmp/recovered/" where the separator is '/'.
                Assert.Equal("/tmp/recovered" + System.IO.Path.DirectorySeparatorChar, Settings.settings.TempFolder);

                // Cancel leaves both the settings in use and the stored ones.
                f = new frmSettings();
                f.Show();
                Find<CheckBox>(f, "cbxConfirmAppExit").Checked = true;
                Find<Button>(f, "btnCancel").PerformClick();
                f.Close();
                // Cancel leaves the value saved by the earlier OK, both in memory and in the
                // registry.
                Assert.False(Settings.settings.ConfirmAppExit);
                new Settings().Load();
                Assert.False(Settings.settings.ConfirmAppExit);
            });
        }

        [Fact]
        public void FileTypePropertiesOkKeepsTheChosenGroupThroughTheRegistry()
        {
            UiThread.Run(delegate
            {
                // Only these two types exist afterwards, so the group list below depends on them
                // alone.
                KnownFileTypes.Types.Clear();
                KnownFileTypes.Types.Add(new KnownFileType { ID = 1, Title = "JPEG", Group = "Images" });
                KnownFileTypes.Types.Add(new KnownFileType { ID = 2, Title = "PDF", Group = "Documents" });

                frmKnownTypeProperties f = new frmKnownTypeProperties(KnownFileTypes.Types[0]);
                f.Show();
                Find<ComboBox>(f, "comboMoreGroup").SelectedItem = "Documents";
                Find<Button>(f, "btnOK").PerformClick();
                f.Close();

                KnownFileTypes.SaveToRegistry();
                KnownFileTypes.LoadFromRegistry();
                Assert.Equal("Documents", KnownFileTypes.Types.Single(t => t.ID == 1).Group);
                // Both types are now in Documents, so Images no longer appears among the groups.
                Assert.Equal(new[] { "Documents" }, KnownFileTypes.GetGroupsList());
            });
        }

        [Fact]
        public void AboutShowsTheTrialLicenceAndItsEnterCodeWindowRefusesAMadeUpKey()
        {
            UiThread.Run(delegate
            {
                frmMain form = new frmMain();
                // Reading Handle creates the window handle without showing the form.
                IntPtr handle = form.Handle;
                new RegVerify().SetRegStatus();
                string[] about = null;
                string refusal = null;

                // Plays the user while Help > About is open: reads it, presses Enter Code, types a
                // name and a made-up key into the registration window, presses OK, closes both.
                System.Windows.Forms.Timer user = new System.Windows.Forms.Timer();
                user.Interval = 100;
                user.Tick += delegate
                {
                    frmNewRegistration reg = Application.OpenForms.OfType<frmNewRegistration>().FirstOrDefault();
                    AboutForm a = Application.OpenForms.OfType<AboutForm>().FirstOrDefault();
                    // The registration window is checked first, because the About window stays
                    // open beneath it.
                    if (reg != null && refusal == null)
                    {
                        Find<TextBox>(reg, "txtName").Text = "Jane Doe";
                        Find<TextBox>(reg, "txtKey").Text = "AAAA-BBBB-CCCC-DDDD";
                        Find<Button>(reg, "btnOK").PerformClick();
                        refusal = Find<Label>(reg, "lblStatus").Text;
                        reg.Close();
                    }
                    else if (a != null && about == null)
                    {
                        about = new[] { a.ProgrammVersion, a.LicensedName, a.LicensedCount };
                        // The press is posted rather than made inside the tick, so that the window
                        // it opens does not block this tick.
                        a.BeginInvoke((MethodInvoker)delegate { a.btnEnter.PerformClick(); });
                    }
                    else if (a != null && refusal != null)
                    {
                        a.Close();
                    }
                };
                user.Start();
                try
                {
                    // The handler is private, so it is called through reflection. It returns only
                    // after the About window has closed.
                    typeof(frmMain).GetMethod("miAbout_Click_1", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                }
                finally
                {
                    user.Stop();
                    form.Dispose();
                }

                // Removing the placeholder leaves the fixed text that the version must start with.
                Assert.StartsWith(Constants.About_Version.Replace("{0}", ""), about[0]);
                Assert.Equal(new[] { Constants.About_NotReg, "0" }, about.Skip(1));
                Assert.Equal("The registration key is not valid.", refusal);
                Assert.NotEqual(0, Settings.DemoN);
                // The refused key leaves no Registration key under this test's settings path.
                Assert.Null(Registry.CurrentUser.OpenSubKey(Settings.SettingsPath + @"\Registration"));
            });
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all child controls. Single throws when the name matches no control or more
            // than one.
            return (T)parent.Controls.Find(name, true).Single();
        }
    }
}
