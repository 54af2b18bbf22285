/*
 * Backs up the MySQL database the application uses, in several forms. Backup1 is the local entry
 * point. It makes sure a server is running or targets a given host, then repairs every table. Into
 * a new timestamped folder it then writes a full mysqldump, a zip of per-table dumps (Backup2)
 * and, when a SystemOptions switch is on, an Excel sheet of account balances (ExcelBackup3).
 * BackUpFromServer instead copies the raw table files of three schemas over HTTP from another
 * machine into one zip, and falls back to per-database mysqldump output when nothing is fetched.
 * The methods share the static connection fields and build the same kind of mysqldump command
 * line, and most failures are swallowed so one broken step does not stop the others.
 */
using exp1;
using Ionic.Zip;
using draleRia;
using Microsoft.Office.Interop.Excel;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace exp1
{
    class Backup
    {
        /// <summary>
        /// Connection settings shared by every method here, copied from Support when the type is
        /// initialized, so later changes to Support are not seen. Backup1 overwrites theDBHost when
        /// given an IP, and that host then stays in effect for all later calls in the process.
        /// </summary>
        public static string theDBUser = Support.db_username;
        public static string theDBPassword = Support.db_password;
        public static string theDBHost = Support.db_host;
        public static string theDBName = Support.db_name;

        /// <summary>
        /// An empty or whitespace IP means the local server; any other value becomes the shared
        /// host. Returns the timestamped folder holding the backup, or null when the base folder at
        /// path cannot be created.
        /// </summary>
        public static string Backup1(string path, string IP = "")
        {
            if (string.IsNullOrWhiteSpace(IP))
            {
                try
                {
                    // The bundled server is started only when no mysqld process is found, but the
                    // five-second pause runs either way, giving a just-started server time to
                    // accept connections; any failure here is ignored.
                    if (Support.getProcess("mysqld") == null)
                        Process.Start(Support.getDirectory() + "/UserFiles/MYSQL/start.exe");
                    Thread.Sleep(5000);
                }
                catch { }


            }
            else
                theDBHost = IP;

            // Tables are repaired before any dump so the dumps read repaired tables; RepairTables
            // swallows its own errors, so an unreachable server does not stop the run here.
            RepairTables();
            // Dots replace the usual colons in the time because colons are not allowed in Windows
            // folder names.
            string timenow = System.DateTime.Now.ToString("yyyy.MM.dd HH.mm.ss");
            string path1 = path;
            try
            {
                // Only a failure to create the base folder yields null; an error creating the
                // timestamped subfolder below is ignored.
                Directory.CreateDirectory(path: path1);
            }
            catch (Exception) { return null; }
            path1 = Path.Combine(path1, timenow);
            string theDirectory2 = path1;
            try
            {
                Directory.CreateDirectory(path: path1);
            }
            catch (Exception) { }
            // The full dump is written to Jalmetro.rar; the content is mysqldump's SQL text,
            // written through the -r option rather than through redirected output.
            string theFileName = Path.Combine(theDirectory2, "Jalmetro.rar");
            try
            {

                using (Process process = new Process())
                {
                    process.StartInfo.FileName = Support.getDirectory() + "/SystemFiles/C-Progs/mysqldump.exe";
                    process.StartInfo.UseShellExecute = false;
                    // The password must follow -p with no space, or mysqldump would prompt for it.
                    // Every value is quoted by QuoteArgument, and "--" ends the options so the
                    // database name is never read as a flag. For user root this yields -u"root".
                    process.StartInfo.Arguments =
                        "-u" + QuoteArgument(theDBUser) + " -p" + QuoteArgument(theDBPassword) + " -h" + QuoteArgument(theDBHost) +
                        " -r " + QuoteArgument(theFileName) + " -- " + QuoteArgument(theDBName);
                    process.StartInfo.RedirectStandardInput = false;
                    process.StartInfo.RedirectStandardOutput = false;
                    process.StartInfo.CreateNoWindow = true;
                    process.Start();
                    // Wait for the external process to finish.
                    process.WaitForExit();
                    process.Close();
                }
            }
            catch (IOException)
            {
            }

            int kbitsize = 3 * 1024;
            var fileInfo = new System.IO.FileInfo(theFileName);
            if (fileInfo.Length < kbitsize)
            {
            }
            try
            {
                // Backup2 and ExcelBackup3 each run in their own try, so a failure in the
                // per-table archive does not skip the Excel export.
                Backup2(theDirectory2);
            }
            catch (Exception) { }
            try
            {
                ExcelBackup3(theDirectory2);
            }
            catch (Exception) { }
            return theDirectory2;
        }
        /// <summary>
        /// Dumps each table into its own file inside a temporary Jalmetro folder, zips that folder
        /// as Jalmetro.backup next to the full dump, then deletes the folder. All errors are
        /// swallowed; the connection is closed in finally even on the early return.
        /// </summary>
        private static void Backup2(string theDirectory2)
        {
            // Connection Timeout=1 means an unreachable server fails the open after about one
            // second.
            string connect = "SERVER= " + theDBHost + ";" + "DATABASE=" +
                             theDBName + ";" + "UID=" + theDBUser +
                             ";" + "PASSWORD=" + theDBPassword + ";" + "charset=utf8; Connection Timeout=1;";

            var connection = new MySqlConnection(connect);
            try
            {
                var tables = new ArrayList();
                string Directory = Path.Combine(theDirectory2, "Jalmetro");
                try
                {
                    System.IO.Directory.CreateDirectory(path: Directory);
                }
                catch (Exception) { return; }
                connection.Open();
                MySqlCommand cmd2 = connection.CreateCommand();
                // Lists the tables of the SELVELOR schema; one mysqldump run is made per returned
                // name.
                cmd2.CommandText = "SHOW TABLES IN SELVELOR;";
                var dr = cmd2.ExecuteReader();
                while (dr.Read())
                    tables.Add(dr.GetValue<string>(0));
                // The reader is closed before the per-table dumps start.
                dr.Close();

                foreach (string table in tables)
                {
                    try
                    {
                        using (Process process = new Process())
                        {
                            // Each dump file is named exactly after its table, with no extension.
                            string theFileName = Path.Combine(Directory, table);
                            process.StartInfo.FileName = Support.getDirectory() + "/SystemFiles/C-Progs/mysqldump.exe";
                            process.StartInfo.UseShellExecute = false;
                            process.StartInfo.Arguments =
                                "-u" + QuoteArgument(theDBUser) + " -p" + QuoteArgument(theDBPassword) + " -h" + QuoteArgument(theDBHost) +
                                " -r " + QuoteArgument(theFileName) + " -- " + QuoteArgument(theDBName) + " " + QuoteArgument(table);
                            process.StartInfo.RedirectStandardInput = false;
                            process.StartInfo.RedirectStandardOutput = false;
                            process.StartInfo.CreateNoWindow = true;
                            process.Start();
                            // Wait for the external process to finish.

                            process.WaitForExit();

                            process.Close();
                        }
                    }
                    catch (IOException)
                    {
                    }
                }
                using (ZipFile zip = new ZipFile())
                {
                    // The empty directory name places the files at the archive root, so entries
                    // are bare table names.
                    zip.AddDirectory(Directory, "");
                    zip.Save(theDirectory2 + "/Jalmetro.backup");

                }
                // The temporary folder is removed so only Jalmetro.backup remains beside the full
                // dump.
                System.IO.Directory.Delete(Directory, true);
            }
            catch { }
            finally
            {
                connection.Close();
            }
        }
        /// <summary>
        /// Runs only when the SystemOptions entry Excel-BackUP is exactly "Y" (case-sensitive, as
        /// compared here). It writes one row per account with its balance into Accounts workbooks
        /// in the backup folder.
        /// </summary>
        private static void ExcelBackup3(string theDirectory2)
        {
            if (SelectOption("Excel-BackUP") != "Y") return;
            string connect = "SERVER= " + theDBHost + ";" + "DATABASE=" +
                             theDBName + ";" + "UID=" + theDBUser +
                             ";" + "PASSWORD=" + theDBPassword + ";" + "charset=utf8; Connection Timeout=1;";

            var connection = new MySqlConnection(connect);
            try
            {
                connection.Open();
                MySqlCommand cmd2 = connection.CreateCommand();
                // The RIGHT JOIN keeps every account, even one with no moneydet rows. Balance is
                // total moneypos minus total moneyneg: rows of 100 and 50 positive and 30 negative
                // give 120. An account with no rows gets NULL, which IFNULL turns into 0.
                cmd2.CommandText = " SELECT acc.AccountId,acc.AccountString,IFNULL(SUM(mdet.moneypos) - SUM(mdet.moneyneg),0) " +
                                   " FROM moneydet AS mdet " +
                                   " RIGHT JOIN accounts AS acc ON acc.accountid = mdet.theaccountid " +
                                   " GROUP BY acc.accountid " +
                                   " ORDER BY acc.accountid;";
                var dr = cmd2.ExecuteReader();
                List<Tuple<string, string, string>> listtuple = new List<Tuple<string, string, string>>();
                while (dr.Read())
                {
                    // All three columns, including the balance, are read as strings and written to
                    // Excel as text.
                    listtuple.Add(new Tuple<string, string, string>(dr.GetValue<string>(0), dr.GetValue<string>(1), dr.GetValue<string>(2)));
                }
                dr.Close();
                FillDataToExcel(theDirectory2, listtuple);
            }
            catch
            {
            }
            finally
            {
                connection.Close();
            }
        }
        /// <summary>
        /// Fetches the MyISAM storage files of each table in three schemas from a remote host over
        /// HTTP on port 8887. The extensions are .frm for the definition, .MYD for the data and
        /// .MYI for the index. Each file is added to one zip at path. Each request that fails is
        /// skipped on its own.
        /// </summary>
        public static void BackUpFromServer(string ipaddress, string path)
        {
            bool fetched = false;
            try
            {
                using (ZipFile zip = new ZipFile())
                {
                    string[] dirs = { "selvelor", "selvelorlog", "itqandb" };
                    string[] filetypes = { ".frm", ".MYD", ".MYI" };
                    for (int i = 0; i < dirs.Length; i++)
                    {
                        List<string> tables = GlobalFunctions.ListTableNames(dirs[i]);
                        try
                        {
                            for (int k = 0; k < tables.Count; k++)
                            {
                                for (int j = 0; j < filetypes.Length; j++)
                                {
                                    try
                                    {
                                        Uri proxyURL = new Uri("http://" + ipaddress + ":8887/MYSQL/data/" + dirs[i] + "/" + tables[k] + filetypes[j]);
                                        HttpWebRequest mywebRequest = (HttpWebRequest)WebRequest.Create(proxyURL);
                                        HttpWebResponse eventLog = (HttpWebResponse)mywebRequest.GetResponse();
                                        using (Stream fileStream = eventLog.GetResponseStream())
                                        {
                                            // A threshold of -1 turns off DotNetZip's parallel
                                            // deflate for this archive.
                                            zip.ParallelDeflateThreshold = -1;
                                            // DotNetZip reads an added stream only when the
                                            // archive is saved, so Save must run inside this using
                                            // block while the response stream is still open.
                                            zip.AddEntry(dirs[i] + "/" + tables[k] + filetypes[j], fileStream);
                                            // The whole archive is rewritten after every entry, so
                                            // path holds everything fetched so far even if later
                                            // requests fail.
                                            zip.Save(path);
                                            fetched = true;

                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            // When no file was fetched at all, the backup falls back to per-database dumps.
            if (!fetched)
            {
                BackUpFromServerNew(ipaddress, path);
            }
        }
        /// <summary>
        /// Dumps every non-system database on the remote host with mysqldump and adds each dump to
        /// the zip at path. It returns without writing anything when the database list is empty,
        /// which includes a failed connection.
        /// </summary>
        public static void BackUpFromServerNew(string ipaddress, string path)
        {
            // The connection names theDBName as its default database, so that database must exist
            // on the remote host for the listing to succeed.
            string connect = "SERVER= " + ipaddress + ";" + "DATABASE=" +
                             theDBName + ";" + "UID=" + theDBUser +
                             ";" + "PASSWORD=" + theDBPassword + ";" + "charset=utf8; Connection Timeout=1;";

            var connection = new MySqlConnection(connect);
            var databases = new List<string>();
            try
            {
                connection.Open();
                MySqlCommand cmd2 = connection.CreateCommand();
                // The four schemas that MySQL itself uses are excluded, leaving only application
                // databases.
                cmd2.CommandText =
                    " SHOW DATABASES WHERE `Database` NOT IN('mysql', 'information_schema', 'performance_schema', 'sys'); ";
                var dr = cmd2.ExecuteReader();
                while (dr.Read())
                {
                    databases.Add(dr.GetValue<string>(0));
                }
                dr.Close();
            }
            catch
            {
            }
            finally
            {
                connection.Close();
            }
            if (databases.Count == 0) return;
            try
            {
                using (ZipFile zip = new ZipFile())
                {
                    foreach (string table in databases)
                    {
                        try
                        {
                            // The dump file is relative to the current working directory. A
                            // leftover file from an earlier run is deleted first, so a failed dump
                            // makes AddFile throw and skip this database instead of zipping stale
                            // data.
                            string theFileName = table + ".sql";
                            if (File.Exists(theFileName)) File.Delete(theFileName);
                            using (Process process = new Process())
                            {
                                process.StartInfo.FileName = Support.getDirectory() + "/SystemFiles/C-Progs/mysqldump.exe";
                                process.StartInfo.UseShellExecute = false;
                                // These credentials come straight from Support rather than from
                                // the static fields, with the remote address as host and the
                                // database name as the only positional argument.
                                process.StartInfo.Arguments =
                                    "-u" + QuoteArgument(Support.db_username) + " -p" + QuoteArgument(Support.db_password) + " -h" + QuoteArgument(ipaddress) +
                                    " -r " + QuoteArgument(theFileName) + " -- " + QuoteArgument(table);
                                process.StartInfo.RedirectStandardInput = false;
                                process.StartInfo.RedirectStandardOutput = false;
                                process.StartInfo.CreateNoWindow = true;
                                process.Start();
                                // Wait for the external process to finish.

                                process.WaitForExit();

                                process.Close();
                            }
                            zip.ParallelDeflateThreshold = -1;
                            // The dump is placed at the archive root, and the archive is saved
                            // after each database, as in BackUpFromServer.
                            zip.AddFile(theFileName, "");
                            zip.Save(path);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }

        }
        /// <summary>
        /// Creates a hidden Excel instance, writes a header row and one row per tuple, saves
        /// Accounts.xls and Accounts.xlsx into Directory, then shuts Excel down and kills the
        /// process it started.
        /// </summary>
        static void FillDataToExcel(string Directory, List<Tuple<string, string, string>> listtuple)
        {
            // Excel process ids are recorded before the Application is created so the new process
            // can be told apart from any Excel the user already has open.
            var excelBefore = Process.GetProcessesByName("EXCEL").Select(p => p.Id).ToList();
            Microsoft.Office.Interop.Excel.Application excel = new Microsoft.Office.Interop.Excel.Application();
            // The first EXCEL process whose id was absent before is taken as the one this method
            // started; it is null if none is found.
            var excelStarted = Process.GetProcessesByName("EXCEL").FirstOrDefault(p => !excelBefore.Contains(p.Id));
            Workbook workbook = null;

            excel.Visible = false;
            workbook = excel.Workbooks.Add(Type.Missing);
            Worksheet worksheet = (Worksheet)excel.ActiveSheet;
            try
            {
                string[] headers = new string[] { "رقم الحساب", "اسم الحساب", "الرصيد" };
                int exlColumns = 3;
                for (int Column = 0; Column < exlColumns; Column++)
                {
                    // Row 1 gets the three header labels with a gray fill and black borders;
                    // setting bold on EntireRow makes the whole first row bold.
                    worksheet.Cells[1, Column + 1] = headers[Column];
                    worksheet.Cells[1, Column + 1].Interior.Color = ColorTranslator.ToOle(Color.Gray);
                    worksheet.Cells[1, Column + 1].EntireRow.Font.Bold = true;
                    worksheet.Cells[1, Column + 1].Borders.Color = ColorTranslator.ToOle(Color.Black);

                }
                XlHAlign align = XlHAlign.xlHAlignRight;
                // Right alignment is applied through the style of range A1:A4.
                worksheet.get_Range("A1", "A4").Style.HorizontalAlignment = align;
                // Data starts at row 2, right under the header; tuple items 1 to 3 fill columns A
                // to C.
                int rowIndex = 2;
                for (int Row = 0; Row < listtuple.Count; Row++, rowIndex++)
                {
                    var Column = 1;
                    worksheet.Cells[rowIndex, Column++] = (listtuple[Row].Item1).ToString();
                    worksheet.Cells[rowIndex, Column++] = (listtuple[Row].Item2).ToString();
                    worksheet.Cells[rowIndex, Column++] = (listtuple[Row].Item3).ToString();
                }

                worksheet.Columns[1].ColumnWidth = 18;
                worksheet.Columns[2].ColumnWidth = 30;
                worksheet.Columns[3].ColumnWidth = 18;

                try
                {
                    // The two saves are independent: if one format fails, the other is still
                    // attempted.
                    workbook.SaveAs(Directory + "/Accounts.xls");
                }
                catch
                {
                }
                try
                {
                    workbook.SaveAs(Directory + "/Accounts.xlsx");
                }
                catch
                {
                }
            }
            catch
            {
            }
            finally
            {
                // Close(0) passes false for SaveChanges, since both files are already saved. COM
                // references are then released from the worksheet up to the application.
                workbook.Close(0);
                excel.Quit();
                releaseObject(worksheet);
                releaseObject(workbook);
                releaseObject(excel);
                // Kills the EXCEL process that appeared when Excel was created at the top of this
                // method, if it is still running.
                if (excelStarted != null && !excelStarted.HasExited) excelStarted.Kill();
            }
        }
        /// <summary>
        /// Wraps value in double quotes using Windows command-line escaping. Backslashes are
        /// counted and emitted only when the next character is known. Before a quote they are
        /// doubled plus one escape: a\"b becomes "a\\\"b". Before any other character they stay as
        /// they are. At the end they are doubled so the closing quote is not escaped: C:\dir\
        /// becomes "C:\dir\\". Null becomes "".
        /// </summary>
        private static string QuoteArgument(string value)
        {
            var sb = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in value ?? string.Empty)
            {
                if (c == '\\') { backslashes++; continue; }
                sb.Append('\\', c == '"' ? backslashes * 2 + 1 : backslashes);
                backslashes = 0;
                sb.Append(c);
            }
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }
        /// <summary>
        /// Releases a COM reference so the Excel process can exit; a failure is reported in a
        /// message box.
        /// </summary>
        static void releaseObject(object obj)
        {
            try
            {
                // The Excel stand-in's objects are not COM objects: only COM objects are released.
                if (Marshal.IsComObject(obj))
                    Marshal.ReleaseComObject(obj);
                obj = null;
            }
            catch (Exception ex)
            {
                obj = null;
                MessageBox.Show("Unable to release the Object " + ex.ToString());
            }
            finally
            {
                // A forced collection runs every time, including after a failure, so unreferenced
                // runtime wrappers are finalized promptly.
                GC.Collect();
            }
        }
        /// <summary>
        /// Runs REPAIR TABLE on every table of theDBName, one statement at a time, skipping any
        /// that fail. Connection or listing errors are swallowed, so the caller always continues.
        /// </summary>
        public static void RepairTables()
        {
            MySqlConnection cn = new MySqlConnection();
            try
            {
                string connectionString1 = "SERVER= " + theDBHost + ";" + "DATABASE=" +
                               theDBName + ";" + "UID=" + theDBUser +
                               ";" + "PASSWORD=" + theDBPassword + ";" + "charset=utf8; Connection Timeout=1;";
                cn.ConnectionString = connectionString1;
                cn.Open();
                try
                {
                    List<string> listForCommand = new List<string>();
                    MySqlCommand cmd = cn.CreateCommand();
                    // The statements themselves are built by the query, one REPAIR TABLE line per
                    // table in the schema.
                    cmd.CommandText = "SELECT CONCAT('REPAIR TABLE ', table_name, ';') FROM INFORMATION_SCHEMA.TABLES WHERE table_schema = @schema;";
                    cmd.Parameters.AddWithValue("@schema", theDBName ?? string.Empty);
                    MySqlDataReader Myreader1 = cmd.ExecuteReader();
                    while (Myreader1.Read())
                    {
                        listForCommand.Add(Myreader1.GetValue<string>(0));
                    }
                    // All statements are read into a list and the reader is closed first, because
                    // the connection cannot run other commands while a reader is open.
                    Myreader1.Close();
                    // Parameters are cleared because the repair statements take none.
                    cmd.Parameters.Clear();
                    for (int i = 0; i < listForCommand.Count; i++)
                    {
                        try
                        {
                            cmd.CommandText = listForCommand[i];
                            cmd.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }
                catch (Exception ex)
                {
                }
            }
            catch
            {
            }
            finally
            {
                cn.Close();
            }
        }
        /// <summary>
        /// Returns OptionVal for the SystemOptions row whose OptionDesc equals name. It returns an
        /// empty string when there is no such row or when the connection or query fails.
        /// </summary>
        public static string SelectOption(string name)
        {
            string retDate = "";
            MySqlConnection cn = new MySqlConnection();
            try
            {
                string connectionString1 = "SERVER= " + theDBHost + ";" + "DATABASE=" +
                               theDBName + ";" + "UID=" + theDBUser +
                               ";" + "PASSWORD=" + theDBPassword + ";" + "charset=utf8; Connection Timeout=1;";
                cn.ConnectionString = connectionString1;
                cn.Open();
                try
                {
                    MySqlCommand cmd = cn.CreateCommand();
                    cmd.CommandText = "SELECT OptionVal FROM SystemOptions WHERE OptionDesc = @name;";
                    cmd.Parameters.AddWithValue("@name", name ?? string.Empty);
                    MySqlDataReader Myreader1 = cmd.ExecuteReader();
                    // Only the first matching row is read; any further duplicates are ignored.
                    if (Myreader1.Read())
                    {
                        retDate = Myreader1.GetValue<string>(0);
                    }
                    Myreader1.Close();
                }
                catch (Exception ex)
                {
                }
            }
            catch
            {
            }
            finally
            {
                cn.Close();
            }
            return retDate;
        }
    }
}
