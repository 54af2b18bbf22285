using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Style;

namespace SelveLor.Global
{
    public static partial class Functions
    {
        /// <summary>
        /// Adds an entry to the database list of MyDBs (MyDBs.MBSFile): "N | Name N | Type | data", N
        /// following the entries already there. The file's last line, the id of the live entry (it has no
        /// '|'), stays last; with no data the type itself is written as that id line.
        /// </summary>
        public static void AppendTextToDBsFile(string type, string data)
        {
            var lines = File.ReadAllLines(Admin.MyDBs.MBSFile).Where(l => !string.IsNullOrWhiteSpace(l)).ToList();
            if (string.IsNullOrEmpty(data))
                lines.Add(type);
            else
            {
                int n = lines.Count(l => l.Contains('|')) + 1;
                int at = lines.Count > 0 && !lines[lines.Count - 1].Contains('|') ? lines.Count - 1 : lines.Count;
                lines.Insert(at, n + " | Name " + n + " | " + type + " | " + data);
            }
            File.WriteAllLines(Admin.MyDBs.MBSFile, lines);
        }

        /// <summary>
        /// True while a backup of the database is being written (a mysqldump process runs).
        /// </summary>
        public static bool BackUpCheckWorking()
        {
            return Process.GetProcessesByName("mysqldump").Length > 0;
        }

        /// <summary>
        /// Keeps a copy of the open database (its name + "_copy", the last copy replaced) before an
        /// operation that rewrites its data; false, after saying why, when the copy fails.
        /// </summary>
        public static bool DBSomeCopy()
        {
            string db = Classes.Database.GlobalVars.theDBName, copy = db + "_copy";
            try
            {
                var tables = new List<string>();
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = "SHOW FULL TABLES WHERE Table_type = 'BASE TABLE';";
                using (var dr = MySQLClass.cmd1.ExecuteReader())
                    while (dr.Read()) tables.Add(dr.GetString(0));
                MySQLClass.cmd1.CommandText = "DROP DATABASE IF EXISTS `" + copy + "`; CREATE DATABASE `" + copy + "` CHARACTER SET utf8;" +
                    string.Concat(tables.Select(t => "CREATE TABLE `" + copy + "`.`" + t + "` LIKE `" + db + "`.`" + t + "`; INSERT INTO `" + copy + "`.`" + t + "` SELECT * FROM `" + db + "`.`" + t + "`;"));
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                ScreenMessages.GetPanel("لم تنجح النسخة الاحتياطية", ex.Message, true, false, false);
                return false;
            }
        }

        /// <summary>
        /// Deletes the invoices and the vouchers with what hangs on them (lines, cheques, costs), for a
        /// fresh start that keeps the accounts and items.
        /// </summary>
        public static void DeleteSamerData()
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = "TRUNCATE TABLE invoices; TRUNCATE TABLE invoicesdet; TRUNCATE TABLE money; TRUNCATE TABLE moneydet; " +
                "TRUNCATE TABLE checksdet; TRUNCATE TABLE costsdet; TRUNCATE TABLE costlinking;";
            MySQLClass.cmd1.ExecuteNonQuery();
        }

        /// <summary>Starts the Windows service with the command as its argument (the helper service that installs an update).</summary>
        public static void TriggerService(string serviceName, string command)
        {
            try
            {
                using (var service = new System.ServiceProcess.ServiceController(serviceName))
                    service.Start(new[] { command });
            }
            catch (Exception ex)
            {
                ScreenMessages.GetPanel("خطأ", ex.Message, true, false, false);
            }
        }

        /// <summary>The first IPv4 address of this computer on its network (loopback when it has none).</summary>
        public static IPAddress GetIP4Address()
        {
            return Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a))
                ?? IPAddress.Loopback;
        }

        /// <summary>
        /// Starts the program that copies an item category with its images (C-Progs/CopyImages); with
        /// no arguments it opens its own window.
        /// </summary>
        public static void CopyItemsAndImages(string from, string to)
        {
            Process.Start(Application.StartupPath + @"/SystemFiles/C-Progs/CopyImages.exe", (from + " " + to).Trim());
        }

        /// <summary>
        /// Writes the error text to a file in the program's folder and opens it; the panel's status bar
        /// says where it is.
        /// </summary>
        public static void TextErrorFile(Panel PP, string text, string fileName = "ErrorFile.txt")
        {
            File.WriteAllText(fileName, text);
            if (PP != null) ControlsStyle.StatusBarStyle(PP, "الأخطاء في الملف " + fileName, true);
            try { Process.Start(fileName); } catch { }
        }

        /// <summary>
        /// Repairs the tables of the database and of the log database and the invoice and order lines
        /// left without a store (what MYSQLFunction.RepairDB does behind its progress dialog).
        /// </summary>
        public static bool RepairRollBack()
        {
            Users.RepairTables(Classes.Database.GlobalVars.theDBName, MySQLClass.cmd1);
            Users.RepairTables(Classes.Database.GlobalVars.TheLogDbName, MySQLClass.CmdLog);
            return OrdersDet.Repair(MySQLClass.cmd1, "1") & InvoicesDet.Repair(MySQLClass.cmd1, "1");
        }

        /// <summary>
        /// Looks for broken links in the accounts' data: invoices without their voucher, invoice lines
        /// without their invoice, vouchers without lines and lines without their voucher. True when one
        /// is found; show lists them.
        /// </summary>
        public static bool CheckTheExistanceOfACatastrophe(bool show)
        {
            string[,] checks =
            {
                { "فواتير بلا سند", "SELECT COUNT(*) FROM invoices WHERE invoiceid NOT IN (SELECT DISTINCT theinvoiceid FROM moneydet WHERE theinvoiceid > 0);" },
                { "أسطر فواتير بلا فاتورة", "SELECT COUNT(*) FROM invoicesdet WHERE theinvoiceid NOT IN (SELECT invoiceid FROM invoices);" },
                { "سندات بلا أسطر", "SELECT COUNT(*) FROM money WHERE moneyid NOT IN (SELECT moneyid FROM moneydet);" },
                { "أسطر سندات بلا سند", "SELECT COUNT(*) FROM moneydet WHERE moneyid NOT IN (SELECT moneyid FROM money);" }
            };
            string found = "";
            MySQLClass.cmd1.Parameters.Clear();
            for (int i = 0; i < checks.GetLength(0); i++)
            {
                MySQLClass.cmd1.CommandText = checks[i, 1];
                long n = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                if (n > 0) found += checks[i, 0] + ": " + n + Environment.NewLine;
            }
            if (show) ScreenMessages.GetPanel("فحص البيانات", found == "" ? "لا يوجد اخطاء" : found, true, false, found == "");
            return found != "";
        }
    }
}
