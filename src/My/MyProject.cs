using System;
using System.ComponentModel;
using System.Diagnostics;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.CompilerServices;

namespace WindowsApplication1.My
{
    /// <summary>
    /// The program's application object and its start: Form1 is the main form, the run ends when
    /// it closes, and My.Settings are saved on the way out.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal class MyApplication : WindowsFormsApplicationBase
    {
        [STAThread()]
        [DebuggerHidden()]
        internal static void Main(string[] Args)
        {
            MyProject.Application.Run(Args);
        }

        [DebuggerStepThrough()]
        public MyApplication()
        {
            SaveMySettingsOnExit = true;
            ShutdownStyle = ShutdownMode.AfterMainFormCloses;
        }

        [DebuggerStepThrough()]
        protected override void OnCreateMainForm()
        {
            MainForm = new Form1();
        }
    }

    [HideModuleName()]
    [StandardModule()]
    internal sealed class MyProject
    {
        private static MyApplication m_Application;

        internal static MyApplication Application
        {
            [DebuggerHidden()]
            get
            {
                if (m_Application == null)
                {
                    m_Application = new MyApplication();
                }

                return m_Application;
            }
        }
    }
}
