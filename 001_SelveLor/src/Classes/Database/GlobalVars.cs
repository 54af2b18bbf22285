/*
 * Process-wide static settings shared by the rest of the program: database and file-host
 * connection values, flags that select stock costing modes, and references to shared UI controls.
 * Every field is static and writable, so an assignment is seen by every later reader. TheLogDbName
 * is rebuilt from theDBName on each read, so a changed database name also changes it.
 */
using System.Windows.Forms;

namespace SelveLor.Classes.Database
{
    public static partial class GlobalVars
    {
        public static string ServerHost = "127.0.0.1";
        public static string theDBName = "SelveLor";
        public static string theDBPassword = "selvelor";
        public static string theDBHost = "127.0.0.1";
        public static string theConnType = "local";
        public static string filesHost = "127.0.0.1";
        public static string theDBUser = "selvelor";
        /// <summary>The database's own log database: its name followed by "Log".</summary>
        public static string TheLogDbName { get { return theDBName + "Log"; } }
        public static string theFTPUser = "ftpuser";
        public static string theFTPPassword = "<FTP_PASSWORD>";

        public static string Message { get; internal set; }
        public static bool TaxDB = false;
        public static bool FIFO24 = true;

        public static bool FIFO = true;
        public static bool STN = false;
        public static bool LIFO = false;

        /// <summary>
        /// Starts empty; opening the local database connection fills it from the "LicenceId" system
        /// option.
        /// </summary>
        public static string LocalCusId = "";
        public static Global.DataBases database;
        public static TreeView AccountsTree;
        public static TreeNode ParentNode;
        public static DataGridView dgv_money;
        public static string fatherId;
        public static string DumString;
    }
}
