/*
 * Starts the program through MyProject.Application.Run, as its entry point would, and closes the
 * main window once the message loop first goes idle. This lets each fact observe a whole start and
 * shutdown. The Idle handler is removed in finally, so it cannot act on later runs.
 */
using System;
using System.Windows.Forms;
using WindowsApplication1.My;
using Xunit;

namespace WindowsApplication1.Tests
{
    public class MyApplicationTests
    {
        /// <summary>
        /// Runs the program's own start and closes its main window once it shows. Returns that
        /// window after the run has ended.
        /// </summary>
        private static Form RunAndCloseMainForm()
        {
            Form shown = null;
            EventHandler idle = (s, e) =>
            {
                // Idle fires repeatedly. The null check closes the window only once, and the count
                // check waits until exactly one form is open.
                if (shown == null && Application.OpenForms.Count == 1)
                {
                    shown = Application.OpenForms[0];
                    shown.Close();
                }
            };
            Application.Idle += idle;
            try
            {
                // This blocks until closing the main form has ended the run.
                MyProject.Application.Run(new string[0]);
            }
            finally
            {
                Application.Idle -= idle;
            }
            return shown;
        }

        [Fact]
        public void StartOpensForm1AndClosingItEndsTheRun()
        {
            Form shown = RunAndCloseMainForm();
            Assert.IsType<Form1>(shown);
            Assert.True(shown.IsDisposed);
        }

        [Fact]
        public void ShutdownSavesSettingsOnceUsed()
        {
            bool saved = false;
            // The handler is attached before the run, so only a save during startup or shutdown
            // sets the flag.
            MySettings.Default.SettingsSaving += (s, e) => saved = true;
            RunAndCloseMainForm();
            Assert.True(saved);
        }
    }
}
