using System;
using System.Windows.Forms;

namespace SelveLor
{
    static class Program
    {
        /// <summary>
        /// Runs the root form, StartForm, which connects to the database and opens the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Welcome.StartForm());
        }
    }
}
