using System;
using System.Windows.Forms;

namespace QRCodeGeneratorProject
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
            // Must run before any window is created, so it precedes the form constructor.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new QRCodeGeneratorProject());
        }
    }
}
