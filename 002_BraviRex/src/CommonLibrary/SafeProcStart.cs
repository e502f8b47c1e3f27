using System;
using System.Diagnostics;
using System.Windows.Forms;
using BraviRex;

namespace CommonLibrary
{
    /// <summary>
    /// Starts a program, document or web address through the shell. A failure is written to the
    /// program's log (or shown while there is no main window) and never thrown.
    /// </summary>
    public static class SafeProcStart
    {
        /// <summary>
        /// Opens a file or web address.
        /// </summary>
        public static void Start(string fileName)
        {
            Start(fileName, string.Empty);
        }

        /// <summary>
        /// Starts a program with arguments.
        /// </summary>
        public static void Start(string fileName, string arguments)
        {
            try
            {
                Process.Start(fileName, arguments);
            }
            catch (Exception ex)
            {
                string text = string.Format("Failed to start {0} {1}: {2}", fileName, arguments, ex.Message);
                if (frmMain.myForm != null)
                {
                    frmMain.myForm.logMessages.CreateMessage(text, Logg.LogMessageType.Error);
                }
                else
                {
                    MessageBox.Show(text);
                }
            }
        }
    }
}
