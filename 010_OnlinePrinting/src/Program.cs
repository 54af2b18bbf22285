using System;
using System.Windows.Forms;

namespace OnlinePrinting
{
    internal static class Program
    {
        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The form's constructor loads the config and starts polling. The window stays hidden
            // unless ShowEXE is set.
            Application.Run(new OnlinePrinting());
        }
    }
}
