/*
 * Runs the form with the command-line arguments and shows the message of any exception that
 * escapes its constructor or message loop.
 */
using System;
using System.Windows.Forms;

namespace CopyImages
{
    internal static class Program
    {
      
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Form1(args));
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
    }
}
