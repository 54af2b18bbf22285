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
            // Runs the message loop. The form stays hidden and works only through its timer. The loop has no main
            // form: Mono ticks the timers of a loop's main form only once that form has loaded, which one never shown does not.
            new Form1();
            Application.Run();
        }
    }
}
