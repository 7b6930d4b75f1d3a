using System;
using System.Windows.Forms;

namespace quameVik
{
    internal static class Program
    {
        /// <summary>
        /// The program's start: the main window runs the message loop until it closes.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
