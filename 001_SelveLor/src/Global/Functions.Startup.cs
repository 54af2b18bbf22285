using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;
using SelveLor.Welcome;

namespace SelveLor.Global
{
    /// <summary>The members of Functions that the start (main window and home screen) calls.</summary>
    public static partial class Functions
    {
        /// <summary>
        /// Sets the cost system (option Cost-System: FIFO24, FIFO, LIFO or STN) for the costs that
        /// follow; save also stores it as the option.
        /// </summary>
        public static void ChangeSystemCost(string costSystem, bool save = false)
        {
            GlobalVars.FIFO24 = costSystem == "FIFO24";
            GlobalVars.FIFO = costSystem == "FIFO" || costSystem == "FIFO24";
            GlobalVars.LIFO = costSystem == "LIFO";
            GlobalVars.STN = costSystem == "STN";
            if (save) SystemOptions.StoreOneOption("Cost-System", costSystem);
        }

        /// <summary>
        /// The web sync of configFile (ConfigFiles/WebSync.txt) is the helper program WebSyn
        /// (SystemFiles/C-Progs/WebSyn.exe, which reads the file two folders above it): it is
        /// started when it does not run.
        /// </summary>
        public static void WebSyncExport(string sep, string configFile, object a2, object a3, object a4, object a5, object a6)
        {
            string exe = Path.Combine(Application.StartupPath, "SystemFiles", "C-Progs", "WebSyn.exe");
            if (!File.Exists(configFile) || !File.Exists(exe) || Process.GetProcessesByName("WebSyn").Length > 0) return;
            Process.Start(new ProcessStartInfo(exe) { WorkingDirectory = Path.GetDirectoryName(exe), UseShellExecute = false });
        }

        /// <summary>
        /// Deletes all the data of the open database: every table is emptied but those of the
        /// settings, users, privileges, home tiles and words.
        /// </summary>
        public static void DeleteElvizaData()
        {
            string[] keep = { "systemoptions", "users", "privileges", "privilegescategories", "styling", "words", "accounttypes", "dgvformat" };
            MySqlCommand cmd = MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.CommandText = "SELECT table_name FROM information_schema.tables WHERE table_schema = ?db AND table_type = 'BASE TABLE'";
            cmd.Parameters.AddWithValue("?db", GlobalVars.theDBName);
            var tables = new System.Collections.Generic.List<string>();
            using (MySqlDataReader r = cmd.ExecuteReader())
                while (r.Read()) tables.Add(r.GetString(0));
            cmd.Parameters.Clear();
            foreach (string t in tables.Where(t => !keep.Contains(t.ToLower())))
            {
                cmd.CommandText = "TRUNCATE TABLE `" + t + "`";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Opens the recovery screen when invoices that were not saved wait in the invoice screen's auto-save folder.</summary>
        public static void CheckForRecovery()
        {
            if (Directory.Exists(Orders.Recovery.Folder) && Directory.GetFiles(Orders.Recovery.Folder).Length > 0)
                StartForm.myHome.TabMethod("new", "Recovery", "Recovery");
        }

        /// <summary>Opens the user's monitored changes (table logmonitor of the log database) when there are any.</summary>
        public static void CheckForLogMonitor()
        {
            try
            {
                MySQLClass.CmdLog.Parameters.Clear();
                MySQLClass.CmdLog.CommandText = "SELECT COUNT(*) FROM logmonitor WHERE userid = ?userid";
                MySQLClass.CmdLog.Parameters.AddWithValue("?userid", UserParameter.CurrentUser.UserId);
                if (Convert.ToInt64(MySQLClass.CmdLog.ExecuteScalar()) > 0)
                    StartForm.myHome.TabMethod("new", "UserLog|M|", getLangStr("UserLog"));
            }
            catch { }
        }

        /// <summary>On Windows, asks the antivirus (Defender) to leave the program's folder alone.</summary>
        public static void AddToAntiVirus()
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT) return;
            try
            {
                Process.Start(new ProcessStartInfo("powershell", "-Command Add-MpPreference -ExclusionPath '" + Application.StartupPath + "'")
                { CreateNoWindow = true, UseShellExecute = false, WindowStyle = ProcessWindowStyle.Hidden });
            }
            catch { }
        }
    }
}
