using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace WebSyn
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
            // Runs the message loop. The form stays hidden and works only through its timer.
            Application.Run(new Form1());
        }
    }
}
