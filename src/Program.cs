using System;
using System.Windows.Forms;

namespace WinampQuickSkip
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Form1 is the settings window: it stays hidden and lives in the tray until
            // "Settings..." is chosen from its menu.
            Form1 frmMain = new Form1();
            Application.Run();
        }
    }
}
