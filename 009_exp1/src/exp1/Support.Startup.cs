// The start of the Support helper and the members that its other pieces (Support.cs, Support.UploadQueue.cs, Support.Feedback.cs, Support.UpdateDownload.cs, Backup.cs,
// modernNotifcationForm.cs) call and that no file held, written from their callers: its settings, timers, the server
// backup, the FTP uploads, the backup-service check and the update install.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using GarriZa.Properties;
using Ionic.Zip;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace exp1
{
    public partial class Support : Form
    {
        /// <summary>The database that Backup dumps and reads its options from.</summary>
        public static string db_host = Settings.Default.DbHost, db_name = Settings.Default.DbName,
            db_username = Settings.Default.DbUser, db_password = Settings.Default.DbPassword;

        /// <summary>The FTP server of the backups and feedback pictures. The older update server's account
        /// (downloadFile, createDirectoryonFTPServer, which nothing calls) is the same.</summary>
        private static string ftpServerURL = Settings.Default.FtpServerURL, ftp_u = Settings.Default.FtpUser, ftp_p = Settings.Default.FtpPassword,
            ftp_username = ftp_u, ftp_password = ftp_p;

        /// <summary>The installed program's build, as its database records it (option SQL-Version).</summary>
        private string ItqanVersion;

        private bool checkForAutoUpdate, activeUpdateCheckFlag, activeUpdatingOperationFlag, obtainingFeedbackActiveFlag;

        private System.Windows.Forms.Timer checkTimer = new System.Windows.Forms.Timer(), feedbackDelayTimer = new System.Windows.Forms.Timer();

        /// <summary>The day of the last server backup: one a day.</summary>
        private DateTime lastServerBackup;

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // The form stays hidden and works through its timers. The loop has no main form: Mono ticks the timers of a
            // loop's main form only once that form has loaded, which one never shown does not.
            new Support();
            Application.Run();
        }

        public Support()
        {
            myDirectory = getDirectory();
            ID = Settings.Default.ID;
            ItqanVersion = Backup.SelectOption("SQL-Version");
            // A user who chose not to be told of new versions is not asked again.
            checkForAutoUpdate = !File.Exists(myDirectory + @"/Resources/update.dis");
            // The worker threads report back through Invoke, which needs the form's handle.
            CreateHandle();
            checkTimer.Interval = Settings.Default.CheckSeconds * 1000;
            checkTimer.Tick += checkForUpdate;
            checkTimer.Tick += checkForUnsentFeedback;
            checkTimer.Tick += checkForServerBackup;
            checkTimer.Start();
            uploadQueueTimer = new System.Windows.Forms.Timer { Interval = checkTimer.Interval };
            uploadQueueTimer.Tick += pokeUploadQueue;
            feedbackDelayTimer.Interval = Settings.Default.FeedbackDelaySeconds * 1000;
            feedbackDelayTimer.Tick += askForFeedback;
            // The user is asked for feedback until one is sent.
            if (!File.Exists(myDirectory + @"/Resources/last.feedback"))
                feedbackDelayTimer.Start();
        }

        /// <summary>The program's folder (beside the main program's files: UserFiles, SystemFiles).</summary>
        public static string getDirectory()
        {
            return myDirectory ?? Application.StartupPath;
        }

        public static Process getProcess(string processName)
        {
            return FtpServerUploader.MYSQLDB.getProcess(processName);
        }

        private void askForFeedback(object sender, EventArgs e)
        {
            feedbackDelayTimer.Stop();
            obtainFeedback(false, "");
        }

        /// <summary>
        /// Once a day, when this device's automatic server backup is on, backs up the database and asks the server for
        /// an upload slot.
        /// </summary>
        private void checkForServerBackup(object sender, EventArgs e)
        {
            if (activeServerbackupOperation || lastServerBackup == DateTime.Today)
                return;
            new Thread(() =>
            {
                try
                {
                    if (!isAutoServerBackupActive())
                        return;
                    this.Invoke(new System.Action(() => lastServerBackup = DateTime.Today));
                    doServerBackupNew();
                    requestUploadPermit(pendingUploadFileName, new FileInfo(pendingUploadFileName).Length);
                }
                catch
                {
                    this.Invoke(new System.Action(() => activeServerbackupOperation = false));
                }
            }).Start();
        }

        /// <summary>
        /// Backs up the database (Backup.Backup1) into Resources\backup and zips it as the file to upload; the marker
        /// up.ongoing names it until the upload is done.
        /// </summary>
        private void doServerBackupNew()
        {
            if (activeServerbackupOperation)
                return;
            this.Invoke(new System.Action(() => activeServerbackupOperation = true));
            string folder = Backup.Backup1(Path.Combine(myDirectory, "Resources", "backup"));
            pendingUploadFileName = folder + ".zip";
            zippedFile(folder, pendingUploadFileName);
            Directory.Delete(folder, true);
            File.WriteAllText(myDirectory + @"/Resources/up.ongoing", pendingUploadFileName);
        }

        /// <summary>Uploads a file into a folder of the FTP server under its own name; a failure throws.</summary>
        private void uploadNew(string file, string folder)
        {
            upload(file, folder + "/" + Path.GetFileName(file));
        }

        /// <summary>Uploads a file to the FTP server under the given name; a failure leaves it unsent.</summary>
        private static void uploadWithNameNew(string file, string name)
        {
            try
            {
                upload(file, name.TrimStart('/'));
            }
            catch { }
        }

        private static void upload(string file, string name)
        {
            using (WebClient client = new WebClient())
            {
                client.Credentials = new NetworkCredential(ftp_u, ftp_p);
                client.UploadFile(ftpServerURL + name, WebRequestMethods.Ftp.UploadFile, file);
            }
        }

        /// <summary>
        /// A picture left for the support team (a "uaf - " file names it) is stored as a custom feedback record, which
        /// checkForUnsentFeedback sends.
        /// </summary>
        private void obtainCustomFeedback(string path, bool byClient)
        {
            File.WriteAllText(myDirectory + @"/Resources/feedback.txt", "3**" + path, System.Text.Encoding.UTF8);
        }

        /// <summary>This device's server-backup subscription as the support server keeps it (null when it can't be asked).</summary>
        private static JToken backupService()
        {
            try
            {
                TimedWebClient client = new TimedWebClient();
                string data = JsonConvert.SerializeObject(new { obj = "support", fun = "support.backupservice", id = ID });
                dynamic reply = JObject.Parse(client.DownloadString(serverURL + "?data=" + Uri.EscapeDataString(data)));
                return (bool)reply.status ? reply.data : null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>Whether this device subscribes to the server backup service.</summary>
        public static bool isServerBackupServiceActive()
        {
            return (bool?)backupService()?["active"] == true;
        }

        /// <summary>Whether the subscription uploads this device's backups by itself.</summary>
        public static bool isAutoServerBackupActive()
        {
            JToken service = backupService();
            return (bool?)service?["active"] == true && (bool?)service["auto"] == true;
        }

        /// <summary>Installs the downloaded version: closes the main program, unpacks update.zip over the program's folder.</summary>
        private void updateJalmetro()
        {
            getProcess("إتقان في الإدارة والمحاسبة")?.Kill();
            using (ZipFile zip = ZipFile.Read(myDirectory + "/update.zip"))
                zip.ExtractAll(myDirectory, ExtractExistingFileAction.OverwriteSilently);
            deleteFile(myDirectory + "/update.zip");
        }

        /// <summary>Tells the support server of an event of an administrator's copy (e.g. a failed update).</summary>
        private void setToken(string token, int adminID)
        {
            try
            {
                WebClient client = new WebClient();
                string data = JsonConvert.SerializeObject(new { obj = "support", fun = "support.settoken", token, adminid = adminID, id = ID });
                client.DownloadString(serverURL + "?data=" + Uri.EscapeDataString(data));
            }
            catch { }
        }
    }
}
