/*
 * Downloads, packages and removes files for the application's updates and user data over HTTP and
 * FTP. Each of the two update methods builds a worker thread. The thread shows a progress dialog
 * for the new build, asks before replacing a running copy, then calls updateJalmetro. The shared
 * activeUpdatingOperationFlag lets only one such thread start at a time, and it is cleared on the
 * UI thread when the worker ends. The other helpers fetch the latest version number, download, zip
 * and delete files, and create FTP folders, and they swallow most failures.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Threading;
using Ionic.Zip;
using MySql.Data.MySqlClient;
using System.Diagnostics;
using System.Net.Sockets;
using System.Text;
using System.Security.Cryptography;
using System.Management;
using System.Security.Principal;
using System.DirectoryServices;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace exp1
{
    public partial class Support : Form
    {
        /// <summary>
        /// Asks the server for the current build record, then downloads and applies it. forced goes
        /// to both dialogs, and a non-zero adminID has a failure token recorded when the user
        /// cancels the download.
        /// </summary>
        private void downloadUpdateWithProgress(bool forced, int adminID)
        {
            Thread updatingThread = new Thread(()=> 
            {
                WebClient client = new WebClient();
                client.Encoding = System.Text.Encoding.UTF8;

                dynamic json = new System.Dynamic.ExpandoObject();
                json.obj = "support";
                json.fun = "support.getbuild";
                json.target = "acc";

                string postData = JsonConvert.SerializeObject(json);

                Uri uri = new Uri(serverURL + "?data=" + postData);

                try
                {
                string reply =  client.DownloadString(uri);

                dynamic wholeData = JObject.Parse(reply);

                // A false status ends the attempt with only a console message. A reply that is not
                // JSON, or that lacks these fields, throws into the catch below.
                bool status = wholeData.status;

                if (!status)
                {
                    Console.WriteLine("GETBUILD returned false status..");
                }
                else
                {
                    int buildNumber = wholeData.data.version;
                    string buildInstaller = wholeData.data.status;
                    DateTime releasedate = wholeData.data.releasedate;
                    string server = wholeData.data.url;
                    if (!server.StartsWith("http"))
                        server = "http://" + server;

                    string downloading_result = draleRia.popup.showDownloadFileAsyncDialog(server, myDirectory + "/update.zip", "جاري تنزيل النسخة الجديدة من برنامج إتقان", true, forced);


                    if (downloading_result == "finished")
                    {
                        string userWarningClose = "";

                        Process jalmetroProcess = getProcess("إتقان في الإدارة والمحاسبة");
                        // With no running copy found, userWarningClose stays empty, so the update
                        // is applied without asking.
                        if (jalmetroProcess != null)
                            userWarningClose = draleRia.popup.ShowUpdateWarningDialog(forced);

                        if (!userWarningClose.Equals("cancel"))
                            updateJalmetro();
                        else
                        {
                            try { if (File.Exists("update.zip")) File.Delete("update.zip"); } catch { }
                        }
                    }
                    else if (downloading_result == "canceled")
                    {
                        // Only a cancel with a non-zero adminID records a token; any dialog result
                        // other than finished or canceled does nothing more.
                        if(adminID != 0)
                            setToken("failure_updateJalmetro", adminID);
                    }

                }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
                finally
                {
                    // This runs in finally, so the flag is cleared whatever happened. Invoke
                    // writes it on the form's UI thread and blocks the worker until that is done.
                    this.Invoke(new Action(() => activeUpdatingOperationFlag = false));
                }
            });
            // The thread is always built but started only when no update is running, so a call
            // made while one runs is dropped. Setting the flag before Start keeps the worker from
            // clearing it first.
            if (!activeUpdatingOperationFlag) {
                activeUpdatingOperationFlag = true;
                updatingThread.Start();
            }
        }
        /// <summary>
        /// Follows the same download-and-apply path with a given URL, and skips the build query,
        /// the status check and the failure token.
        /// </summary>
        private void downloadUpdateWithProgressImmediate(bool forced, string url)
        {
            Thread updatingThread = new Thread(() =>
            {
                string downloading_result = draleRia.popup.showDownloadFileAsyncDialog(url, myDirectory + "/update.zip", "جاري تنزيل النسخة الجديدة من برنامج إتقان", true, forced);

                if (downloading_result == "finished")
                {
                    string userWarningClose = "";

                    Process jalmetroProcess = getProcess("إتقان في الإدارة والمحاسبة");
                    if (jalmetroProcess != null)
                        userWarningClose = draleRia.popup.ShowUpdateWarningDialog(forced);

                    if (!userWarningClose.Equals("cancel"))
                        updateJalmetro();
                    else
                    {
                        try { if (File.Exists("update.zip")) File.Delete("update.zip"); } catch { }
                    }
                }

                this.Invoke(new Action(() => activeUpdatingOperationFlag = false));
            });
            if (!activeUpdatingOperationFlag)
            {
                activeUpdatingOperationFlag = true;
                updatingThread.Start();
            }
        }
        /// <summary>
        /// Reads the whole file into memory and then writes it, replacing any existing file. Every
        /// failure is swallowed, so callers cannot tell whether the file arrived.
        /// </summary>
        private void downloadFile(string ftpPath, string downloadedFilePath)
        {
            try
            {
                using (WebClient ftpClient = new WebClient())
                {
                    ftpClient.Credentials = new NetworkCredential(ftp_username, ftp_password);
                    byte[] fileData = ftpClient.DownloadData("ftp://updates.example/" + ftpPath);
                   

                    using (FileStream file = File.Create(downloadedFilePath))
                    {
                        file.Write(fileData, 0, fileData.Length);
                        file.Close();
                    }

                }
            }
            catch (Exception ex) { }
        }
        /// <summary>
        /// Zips the folder with UTF-8 names. A threshold of -1 turns off DotNetZip's parallel
        /// deflate, and on any failure the partial saveTo file is deleted.
        /// </summary>
        private void zippedFile(string toBeZipped, string saveTo)
        {
            try
            {
                ZipFile zip = new ZipFile(System.Text.Encoding.UTF8);
                zip.ParallelDeflateThreshold = -1;
                zip.AddDirectory(toBeZipped);
                zip.Save(saveTo);
            }
            catch (Exception ex) { File.Delete(saveTo); }
        }
        private void deleteFile(string path)
        {
            if (File.Exists(path))
                File.Delete(path);
        }
        /// <summary>
        /// Creates one folder under a fixed path on the FTP server, and any failure, such as an
        /// existing folder, is ignored.
        /// </summary>
        public static void createDirectoryonFTPServer(string directoryName)
        {
            try
            {
                var request = WebRequest.Create("ftp://updates.example/public_html/apps/accountingsys/usersdb/" + directoryName);
                request.Credentials = new NetworkCredential(ftp_username, ftp_password);
                request.Method = System.Net.WebRequestMethods.Ftp.MakeDirectory;
                var response = (FtpWebResponse)request.GetResponse();
            }
            catch { }
        }
        public static void createDirectoryonFTPServerNew(string directoryName)
        {
            try
            {
                var request = WebRequest.Create(ftpServerURL + directoryName);
                request.Credentials = new NetworkCredential(ftp_u, ftp_p);
                request.Method = System.Net.WebRequestMethods.Ftp.MakeDirectory;
                var response = (FtpWebResponse)request.GetResponse();
            }
            catch (Exception ex)
            {
            }
        }
        public int readVersion()
        {
            int versionN = 0;
            try
            {
                TimedWebClient wb = new TimedWebClient();
                wb.Encoding = System.Text.Encoding.UTF8;
                string nr = wb.DownloadString("http://updates.example/apps/accountingsys/clientVersion.php");
                // The leading 0 makes an empty reply parse as 0, and "42" becomes "042", which is
                // 42. A non-numeric reply throws, and the method returns 0.
                int n = int.Parse("0" + nr);
                versionN = n;
            }
            catch (Exception ex)
            {

            }
            return versionN;
        }
        /// <summary>
        /// DirectoryInfo.Name is the last segment, so C:\a\b gives b.
        /// </summary>
        private string getDirectoryName(string path)
        {
            DirectoryInfo directorycheck = new DirectoryInfo(path);
            return directorycheck.Name;
        }
        /// <summary>
        /// Only backslashes split the path: C:\a\b.txt gives b.txt, but a/b.txt comes back whole.
        /// </summary>
        private string getFileName(string path)
        {
            string[] parts = path.Split('\\');
            return parts[parts.Length - 1];
        }
    }
}
