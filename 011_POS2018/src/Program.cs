using System;
using System.Windows.Forms;

namespace POS2018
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
            // The application keeps running until the login form closes.
            Application.Run(new LoginForm());
        }
    }
}
