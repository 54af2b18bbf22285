/*
 * Restores a database from a zip archive behind a borderless, topmost loading window. ImportDB
 * first creates the target database through the shared MySQLClass.con4 connection, then extracts
 * each archive entry to a temporary folder, reads it as SQL text and runs it over a temporary
 * connection. Progress is pushed to the controls through Invoke. On any exception it shows the
 * exception text and sets DialogResult to Cancel. On success it shows a finalizing message and a
 * timer sets DialogResult to OK about two seconds later.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Ionic.Zip;
using System.Threading.Tasks;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;
using SelveLor.Style;
using System.Timers;
using System.Drawing;

namespace SelveLor.Admin
{
    public partial class AsyncLoading : Form
    {
        /// <summary>
        /// Created only after a successful import; its Elapsed handler closes the dialog.
        /// </summary>
        private System.Timers.Timer tt1;
        public AsyncLoading()
        {
            InitializeComponent();

            ControlsStyle.PanelBackground(PP, 2, 4);
            LLL.Font = ControlsStyle.coconFont[10];
            // This relative path resolves against the process working directory.
            pictureBox1.Image = Image.FromFile(@"SystemFiles/Win8/Dashboard/loading.gif");
        }
        public async Task ImportDB(string dbname)
        {
            // Invoke runs the update on the thread that owns the controls, so ImportDB can be
            // called from a worker thread.
            progressBar1.Invoke(new MethodInvoker(() =>
            {
                LLL.Text = @"Loading ... Please Wait";
                progressBar1.Value = 0;
            }));

            string pw = GlobalVars.theDBPassword;
            // Connects to the server's built-in mysql schema because the target database may not
            // exist yet.
            String MyConString = string.Format("SERVER= 127.0.0.1;DATABASE=mysql;UID=root;PASSWORD={0};" + MySQLClass.ConnStringOpt, pw);
            try
            {
                try
                {
                    var zip = ZipFile.Read(dbname);
                    zip.ParallelDeflateThreshold = -1;
                    // The extraction folder is the archive path minus its last five characters; a
                    // shorter path makes Substring throw, which ends in the outer catch.
                    var directory = dbname.Substring(0, dbname.Length - 5);
                    Directory.CreateDirectory(directory);
                    dbname = "SelveLor";
                    if (!dbname.ToLower().Contains("elnetec"))
                        if (ScreenMessages.GetPanel("DBName is (" + dbname + @")", "Change to defualt"))
                            dbname = "SelveLor";

                    MySQLClass.con4 = new MySqlConnection(MyConString);
                    MySQLClass.con4.Open();
                    MySQLClass.cmd4 = MySQLClass.con4.CreateCommand();
                    // IF NOT EXISTS lets a repeat import into an existing database proceed.
                    MySQLClass.cmd4.CommandText = string.Format("CREATE DATABASE IF NOT EXISTS `{0}` CHARACTER SET utf8 COLLATE utf8_general_ci;", dbname);
                    MySQLClass.cmd4.ExecuteNonQuery();
                    MySQLClass.con4.Close();
                    MySqlConnection con = null;
                    try
                    {
                        con = MySQLClass.GetTempConnection();

                        // Returning here sets no DialogResult and shows no success text, though
                        // the outer finally still runs.
                        if (con == null)
                            return;

                        var cmdtemp = con.CreateCommand();
                        int idx = 0;
                        string Queries = "";
                        // Entries run in archive order, each file's whole text sent as one
                        // command.
                        foreach (var ee in zip)
                        {
                            try
                            {
                                ee.Extract(directory, ExtractExistingFileAction.OverwriteSilently);

                                Queries = File.ReadAllText(directory + @"//" + ee.FileName);
                                if (!string.IsNullOrWhiteSpace(Queries))
                                {
                                    cmdtemp.CommandText = Queries;
                                    cmdtemp.ExecuteNonQuery();
                                }

                                // Invoke is synchronous, so the lambda sees idx after this
                                // increment.
                                string newText = (++idx).ToString() + " Out Of " + zip.Count.ToString();
                                progressBar1.Invoke(new MethodInvoker(() =>
                                {
                                    // Example: after 3 of 8 entries, 3 * 100.0 / 8 = 37.5,
                                    // truncated to 37, giving "3 Out Of 8 (37%)".
                                    int b = (int)(idx * 100.0 / zip.Count * 1.0);
                                    label1.Text = newText + String.Format(" ({0}%)", b);
                                    progressBar1.Value = (b);
                                }));
                            }
                            catch (Exception exx)
                            {
                                var ex = exx;
                                throw;
                            }
                        }
                        Directory.Delete(directory, true);
                    }
                    catch
                    {
                        // Removes partly extracted files before the exception reaches the outer
                        // handler.
                        if (Directory.Exists(directory))
                            Directory.Delete(directory, true);
                        throw;
                    }
                    finally
                    {
                        con?.Close();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                    DialogResult = DialogResult.Cancel;
                    return;
                }
            }
            finally
            {
                try
                {
                    // Close errors are swallowed so the command reset below still happens.
                    MySQLClass.con4?.Close();
                }
                catch
                {
                }
                // Points the shared cmd4 back at con1 on every exit path, including error returns.
                MySQLClass.cmd4 = MySQLClass.con1.CreateCommand();
            }

            progressBar1.Invoke(new MethodInvoker(() =>
            {
                LLL.Text = @"Success ... Finalizing";
                progressBar1.Value = 100;
            }));
            tt1 = new System.Timers.Timer();
            tt1.Interval = 2000;
            tt1.Enabled = true;
            tt1.Elapsed += Timer_Tick;
        }
        private void Timer_Tick(System.Object sender, ElapsedEventArgs e)
        {
            try
            {
                // Disabling first stops further Elapsed events, which would otherwise repeat every
                // two seconds.
                tt1.Enabled = false;
            }
            catch
            {
            }
            DialogResult = DialogResult.OK;
        }
    }
}
