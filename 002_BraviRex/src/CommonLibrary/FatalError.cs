using System;
using System.Threading;
using System.Windows.Forms;
using BraviRex;

namespace CommonLibrary
{
    /// <summary>
    /// Catches the errors nothing else handles: shows each one and writes it to the program's log.
    /// </summary>
    public class FatalError
    {
        /// <summary>
        /// Set once an error has ended the program.
        /// </summary>
        public static bool fatalerror;

        private readonly string programName;

        /// <summary>
        /// Hooks the unhandled errors of the window thread and of every other thread.
        /// </summary>
        public FatalError(string programName)
        {
            this.programName = programName;
            Application.ThreadException += this.Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException += this.CurrentDomain_UnhandledException;
        }

        private void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            this.Report(e.Exception.ToString());
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            fatalerror = true;
            this.Report(Convert.ToString(e.ExceptionObject));
        }

        private void Report(string text)
        {
            if (frmMain.myForm != null)
            {
                frmMain.myForm.logMessages.CreateMessage(text, Logg.LogMessageType.Error);
            }

            MessageBox.Show(text, this.programName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
