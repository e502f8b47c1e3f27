using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Windows.Forms;
using BraviRex;
using BraviRex.Controls;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs program code on the one STA thread kept for the whole run: on Mono the
    /// WindowsFormsSynchronizationContext posts through a control made on the first UI thread, so
    /// BackgroundWorker completions reach only that thread. Each body gets settings of its own in
    /// the registry.
    /// </summary>
    internal static class UiThread
    {
        private static readonly BlockingCollection<ThreadStart> Work = Start();

        internal static void Run(ThreadStart body)
        {
            Exception error = null;
            ManualResetEvent done = new ManualResetEvent(false);
            Work.Add(delegate
            {
                string path = Settings.SettingsPath;
                Settings.SettingsPath = @"Software\BraviRexTest" + Guid.NewGuid().ToString("N");
                try
                {
                    new Settings().Load();
                    body();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                finally
                {
                    Registry.CurrentUser.DeleteSubKeyTree(Settings.SettingsPath, false);
                    Settings.SettingsPath = path;
                    done.Set();
                }
            });
            Assert.True(done.WaitOne(TimeSpan.FromMinutes(2)), "the UI thread did not finish");
            if (error != null)
            {
                throw new Exception("UI thread failed", error);
            }
        }

        /// <summary>
        /// Opens the image as Drive > Open Drive Files opens a loaded image, the details panes on
        /// or off. Shared by the program's tests of the explorer's windows.
        /// </summary>
        internal static frmMain Open(string img, bool panes)
        {
            new Settings().Load();
            Settings.settings.ShowPreview = panes;
            Settings.settings.ShowProperty = panes;
            Settings.settings.ShowStatisticDive = false;
            Settings.settings.NotShowLiteScanResult = true;
            Settings.settings.RunFullscan = false;
            ExtHelper.CreateIcoList();
            frmMain form = new frmMain();
            IntPtr handle = form.Handle;
            // What frmMain.Analize does for a loaded image (the drive list's selection handler
            // needs the tool bar that frmMain's Load makes). Without a handle the explorer's
            // reading thread finds no UI thread to Invoke on and closes the wait window from its
            // own thread, at times before it is shown.
            ucDriveExplorer drv = new ucDriveExplorer();
            IntPtr explorerHandle = drv.Handle;
            drv.Init(new ImageDrive(img), null, true);
            Pump(() => drv.list != null && drv.list.Count > 0);
            return form;
        }

        /// <summary>
        /// Pumps the UI thread's messages until done holds, for at most 30 s.
        /// </summary>
        internal static void Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done());
        }

        private static BlockingCollection<ThreadStart> Start()
        {
            BlockingCollection<ThreadStart> work = new BlockingCollection<ThreadStart>();
            Thread t = new Thread(delegate ()
            {
                // The program runs inside Application.Run, which installs this context; the
                // explorer's BackgroundWorkers post their completion through it.
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                foreach (ThreadStart w in work.GetConsumingEnumerable())
                {
                    w();
                }
            });
            t.IsBackground = true;
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            return work;
        }
    }
}
