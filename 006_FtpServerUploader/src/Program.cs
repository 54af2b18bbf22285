using System;
using System.Windows.Forms;

namespace FtpServerUploader
{
    static class Program
    {
        /// <summary>
        /// FtpServerUploader HOST DATABASE USER PASSWORD: exports the items and backs up each table of the database.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new Form1(new MYSQLDB { DBHost = args[0], DBName = args[1], DBUser = args[2], DBPassword = args[3] }));
        }
    }
}
