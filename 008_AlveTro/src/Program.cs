using System;
using System.Windows.Forms;

namespace AlveTro
{
    /// <summary>
    /// Entry point; all UI work runs on the thread that enters here.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment for COM-based controls and the
        /// clipboard.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Blocks on the message loop until the AlveTro window closes.
            Application.Run(new AlveTro());
        }
    }
}
