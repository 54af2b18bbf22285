/*
 * Backs up a MySQL database in two ways: CreateFiles reads the items table and writes every row as
 * an INSERT statement to a timestamped .sql file, and BackupSQL runs mysqldump once per table and
 * can zip the dumps. Both return early unless all four connection fields are set, then call
 * Connect, which pings the host and, for local or 192.168 hosts, starts the server through a
 * launcher located via MultiDB.txt. Both end with CloseDB. The connection and command live in
 * fields between Connect and CloseDB.
 */
using Ionic.Zip;
using MySql.Data.MySqlClient;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;

namespace FtpServerUploader
{
    public class MYSQLDB
    {
        /// <summary>
        /// Created by Connect and released by CloseDB; since Connect reports no errors, callers
        /// check its State to learn whether it opened.
        /// </summary>
        private MySqlConnection myConnection;
        private MySqlCommand cmd = null;

        /// <summary>
        /// Both folders are relative to the working directory: BackUpDir receives the INSERT
        /// scripts, BackUpDirSQL the mysqldump output.
        /// </summary>
        public string BackUpDir = "FTPQuery";
        public string BackUpDirSQL = "JalmetroSQL";

        /// <summary>
        /// Empty by default, so nothing is backed up until all four are filled in.
        /// </summary>
        public string DBUser = "";
        public string DBPassword = "";
        public string DBHost = "";
        public string DBName = "";
        /// <summary>
        /// Three levels above the working directory; config, launcher and mysqldump paths are built
        /// from it.
        /// </summary>
        private string ParentPath = "../../../";

        public MYSQLDB()
        {

        }
        /// <summary>
        /// Returns the launcher folder, defaulting to UserFiles/MYSQL under ParentPath when
        /// MultiDB.txt is missing or holds no numeric line.
        /// </summary>
        public string GetDBLocation()
        {
            string MysqlFile = ParentPath + "UserFiles/MYSQL/";
            string path = ParentPath+"ConfigFiles/MultiDB.txt";
            if (File.Exists(path))
            {

                string[] lines = File.ReadAllLines(path);

                // Scans from the end, so the last numeric line wins; blank and non-numeric lines
                // are passed over. That number is a 1-based index into this same file.
                for (int i = lines.Length - 1; i >= 0; i--)
                {

                    if (string.IsNullOrWhiteSpace(lines[i].Trim()))
                    {

                    }
                    else
                    {

                        if (int.TryParse(lines[i].Trim(), out int n))
                        {

                            string line = lines[n - 1].Trim();
                            string LocationService = line.Split('|')[3].Trim();

                            if (LocationService.Contains(":"))
                                MysqlFile = LocationService ?? "";
                            else
                                MysqlFile = ParentPath + LocationService;

                            break;
                        }

                    }

                }
            }

            return MysqlFile;
        }

        /// <summary>
        /// Completes without throwing; any failure, including an unreachable host, just leaves the
        /// connection unopened.
        /// </summary>
        public async Task Connect()
        {
            myConnection = new MySqlConnection();
            try
            {
                // The one-second connection timeout keeps an unresponsive server from holding the
                // caller long.
                var builder = new MySqlConnectionStringBuilder
                {
                    Server = DBHost,
                    Database = DBName,
                    UserID = DBUser,
                    Password = DBPassword,
                    CharacterSet = "utf8",
                    ConnectionTimeout = 1
                };
                string MyConString = builder.ConnectionString;

                myConnection.ConnectionString = MyConString;

                if (PingHost(DBHost))
                {
                    // For local-network hosts the server process is checked and, if absent,
                    // started via start.exe in the launcher folder with a five-second pause; a
                    // failed launch is ignored and the second process check decides whether to go
                    // on.
                    if (DBHost == "127.0.0.1" || DBHost.StartsWith("192.168"))
                    {
                        bool isNotRunning = getProcess("mysqld") == null;

                        try
                        {
                            if (isNotRunning)
                            {
                                string MysqlFile = GetDBLocation();

                                Process.Start(MysqlFile + "/start.exe");
                                Thread.Sleep(5000);
                            }
                        }
                        catch
                        {

                        }

                        isNotRunning = getProcess("mysqld") == null;

                        if (isNotRunning)
                        {
                            return;
                        }

                    }

                    await myConnection.OpenAsync();
                    cmd = myConnection.CreateCommand();

                }

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Sends one ICMP echo; a PingException counts as unreachable rather than propagating.
        /// </summary>
        public static bool PingHost(string nameOrAddress)
        {
            try
            {
                using (Ping pinger = new Ping())
                {
                    PingReply reply = pinger.Send(nameOrAddress);
                    return reply.Status == IPStatus.Success;
                }
            }
            catch (PingException)
            {
                return false;
            }
        }

        public async Task CreateFiles()
        {
            if (string.IsNullOrWhiteSpace(DBHost) || string.IsNullOrWhiteSpace(DBName) || string.IsNullOrWhiteSpace(DBUser)
                || string.IsNullOrWhiteSpace(DBPassword))
            {
                return;
            }
            await Connect();
            if (myConnection.State != System.Data.ConnectionState.Open)
            {
                return;
            }

            if (!Directory.Exists(BackUpDir))
                Directory.CreateDirectory(BackUpDir);

            cmd.CommandText = "SELECT * FROM items;";

            MySqlDataReader reader = null;
            List<string> LINES = new List<string>();
            try
            {
                reader = (MySqlDataReader)await cmd.ExecuteReaderAsync();
                string Query = "";
                while (reader.Read())
                {
                    string rowData = "";
                    string ColName = "";
                    // Column names are rebuilt per row beside the values; each value is escaped
                    // and single-quoted, so numbers are quoted too, and NULL becomes an empty
                    // string. Example: a row id=5, name NULL gives INSERT INTO items(id,name)
                    // VALUES ('5','');
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        ColName += reader.GetName(i) + ",";
                        rowData += "'" + (await reader.IsDBNullAsync(i) ? "" : MySqlHelper.EscapeString(reader.GetValue(i).ToString())) + "',";
                    }
                    if (!string.IsNullOrWhiteSpace(rowData))
                    {
                        // Drops the trailing comma from both lists.
                        ColName = ColName.Substring(0, ColName.Length - 1);
                        rowData = rowData.Substring(0, rowData.Length - 1);
                        Query = "INSERT INTO items(" + ColName + ") VALUES (" + rowData + ");";
                        LINES.Add(Query);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            finally
            {
                if (reader != null) reader.Close();
            }

            // Runs even after a read error, writing the rows gathered so far; the year-to-second
            // name sorts in time order.
            File.WriteAllLines(BackUpDir + "//" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".sql", LINES);

            await CloseDB();
        }

        /// <summary>
        /// With AsDropBox the dumps go straight into BackUpDirSQL; otherwise they go into a working
        /// folder "test", are zipped into BackUpDirSQL, and that folder is removed.
        /// </summary>
        public async Task BackupSQL(Form1 form, bool AsDropBox)
        {
            string DirDeleteAfterEnd = AsDropBox ? BackUpDirSQL : "test";

            // Earlier output is removed before the credential check, so even a call that returns
            // early clears it.
            if (Directory.Exists(BackUpDirSQL))
                Directory.Delete(BackUpDirSQL, true);
            if (Directory.Exists(DirDeleteAfterEnd))
                Directory.Delete(DirDeleteAfterEnd, true);

            if (string.IsNullOrWhiteSpace(DBHost) || string.IsNullOrWhiteSpace(DBName) || string.IsNullOrWhiteSpace(DBUser)
                || string.IsNullOrWhiteSpace(DBPassword))
            {
                return;
            }
            await Connect();
            if (myConnection.State != System.Data.ConnectionState.Open)
            {
                return;
            }
            Directory.CreateDirectory(BackUpDirSQL);
            Directory.CreateDirectory(DirDeleteAfterEnd);


            try
            {
                // All table names are read and the reader closed before the first dump starts.
                ArrayList tablesNames = new ArrayList();
                MySqlCommand cmd = myConnection.CreateCommand();
                cmd.CommandText = "SHOW TABLES;";

                var reader = await cmd.ExecuteReaderAsync();

                while (reader.Read())
                    tablesNames.Add(reader.GetString(0));

                reader.Close();


                int idx = 1;
                int count = tablesNames.Count;
                foreach (string tableName in tablesNames)
                {


                    try
                    {
                        await form.AppendTextBox($"ضغط ({idx} / {count}) الملفات");

                        using (Process mySqlDump = new Process())
                        {
                            // Each table gets its own output file named after the table, written
                            // through mysqldump's -r option.
                            string savePath = Path.Combine(DirDeleteAfterEnd, tableName);
                            // A mysqldump.exe in the working directory is preferred over the copy
                            // under SystemFiles/C-Progs.
                            if (File.Exists("mysqldump.exe"))
                                mySqlDump.StartInfo.FileName = "mysqldump.exe";
                            else
                                mySqlDump.StartInfo.FileName = ParentPath + "/SystemFiles/C-Progs/mysqldump.exe";

                            mySqlDump.StartInfo.UseShellExecute = false;

                            //The -p should be written as is 
                            mySqlDump.StartInfo.Arguments = "-u" + QuoteArgument(DBUser) + " -p" + QuoteArgument(DBPassword) + " -h" + QuoteArgument(DBHost) + " " + QuoteArgument(DBName) + " " + QuoteArgument(tableName) + " -r " + QuoteArgument(savePath);

                            mySqlDump.StartInfo.RedirectStandardError = true;
                            mySqlDump.StartInfo.RedirectStandardOutput = true;

                            //Must have, or it will be showed on a black box.
                            mySqlDump.StartInfo.CreateNoWindow = true;

                            mySqlDump.Start();

                            string output = await mySqlDump.StandardOutput.ReadToEndAsync();
                            string error = await mySqlDump.StandardError.ReadToEndAsync();

                            mySqlDump.WaitForExit();
                            // A table that mysqldump could not dump is not counted as dumped.
                            if (mySqlDump.ExitCode != 0)
                                throw new Exception(error);

                            mySqlDump.Close();
                        }
                        // Reached only after a successful dump, so idx - 1 counts dumped tables;
                        // on failure the empty catch moves on to the next table.
                        idx++;
                    }
                    catch
                    {
                    }

                }
                // The archive is made only when every table was dumped.
                if (!AsDropBox && idx > count)
                {
                    using (ZipFile zip = new ZipFile())
                    {
                        // The dump files go at the archive root, not under a folder name.
                        zip.AddDirectory(DirDeleteAfterEnd, "");
                        zip.Save(Path.Combine(BackUpDirSQL, "Jalmetro.rar"));
                    }
                    Directory.Delete(DirDeleteAfterEnd, true);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            await CloseDB();

        }

        /// <summary>
        /// Quotes one argument by the Windows command-line convention: backslashes stay literal
        /// except before a quote or the closing quote, where they are doubled. Example: a\"b
        /// becomes "a\\\"b", C:\dir\ becomes "C:\dir\\", and an empty value becomes a bare pair of
        /// quotes.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            if (string.IsNullOrEmpty(value))
                return "\"\"";

            StringBuilder quoted = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in value)
            {
                // Backslashes are held back until the next character shows whether they precede a
                // quote.
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }

                if (c == '"')
                    quoted.Append('\\', backslashes * 2 + 1);
                else
                    quoted.Append('\\', backslashes);

                backslashes = 0;
                quoted.Append(c);
            }
            // Trailing backslashes are doubled so they do not escape the closing quote.
            quoted.Append('\\', backslashes * 2);
            quoted.Append('"');
            return quoted.ToString();
        }

        /// <summary>
        /// Nulling the field makes the next Connect build a fresh connection; close errors are
        /// ignored.
        /// </summary>
        public async Task CloseDB()
        {
            try
            {
                await myConnection?.CloseAsync();
                myConnection?.Dispose();
                myConnection = null;
            }
            catch { }
        }

        /// <summary>
        /// Returns the first process whose name matches exactly, or null if there is none.
        /// </summary>
        public static Process getProcess(string processName)
        {
            Process[] procs = Process.GetProcessesByName(processName);
            bool found = false;
            int i = 0;
            while ((i < procs.Length) && !found)
            {
                if (procs[i].ProcessName.Equals(processName))
                    found = true;
                i++;
            }
            // The loop increments i once past the match, so this steps back. Example: a match at
            // index 0 leaves i at 1, then 0.
            i = i - 1;

            return found ? procs[i] : null; ;
        }
    }
}
