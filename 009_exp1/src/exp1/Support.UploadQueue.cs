/*
 * Runs a server-side upload queue for backup files. requestUploadPermit asks the server for a
 * slot. If the server grants it, proceedWithRequestedUpload runs at once; if not, it sets
 * pendingUploadFlag and starts uploadQueueTimer, whose handler pokeUploadQueue re-contacts the
 * server while the flag stays set. The upload creates the device's FTP folders, uploads
 * pendingUploadFileName, deletes the marker and the file, and reports completion. Each request
 * runs on its own thread, and its errors are swallowed.
 */
using System;



using System.Text;


using System.Windows.Forms;


using System.IO;

using System.Security.Cryptography;

using System.Management;

using System.Net;


using System.Threading;



using System.Net.NetworkInformation;


using System.Runtime;

using Microsoft.Win32.TaskScheduler;

using System.Net.Mail;

using System.Net.Security;

using Ionic.Zip;

using System.Management.Instrumentation;

using MySql.Data.MySqlClient;


using System.Security.Policy;

using System.DirectoryServices;

using Newtonsoft.Json.Linq;

using Newtonsoft.Json;



namespace exp1

{
	public partial class Support : Form 
	{

		#region Variables

		/// <summary>
		/// Device number sent as deviceid in every queue request and used as the root FTP folder
		/// name.
		/// </summary>
		public static int ID = 0;

        private System.Windows.Forms.Timer uploadQueueTimer;

        /// <summary>
        /// Cleared through Invoke after an upload attempt, whether it succeeded or failed.
        /// </summary>
        private bool activeServerbackupOperation = false;

        /// <summary>
        /// Read once from application settings when the type initializes; every request appends
        /// "?data=" plus JSON to it.
        /// </summary>
        private static string serverURL = GarriZa.Properties.Settings.Default.ServerURL;

        /// <summary>
        /// Path of the file proceedWithRequestedUpload uploads and then deletes.
        /// </summary>
        private static string pendingUploadFileName;

        /// <summary>
        /// Static and shared across threads: set when a permit is refused, cleared when an upload
        /// starts, and checked on each timer tick.
        /// </summary>
        private static bool pendingUploadFlag;

        public static string myDirectory;

		#endregion





		#region	Sync Server Methods

        private void pokeUploadQueue(object sender, EventArgs e)
        {

            // Does nothing unless a refused request is still waiting.
            if (pendingUploadFlag) {

                Thread thread = new Thread(() =>
                {
                    try {

                        WebClient wc = new WebClient();

                        wc.Encoding = System.Text.Encoding.UTF8;

                        dynamic obj = new System.Dynamic.ExpandoObject();

                        obj.obj = "upqueue";

                        obj.fun = "upqueue.poke";

                        obj.deviceid = ID;

                        // The query carries JSON such as
                        // {"obj":"upqueue","fun":"upqueue.poke","deviceid":0} when ID is 0.
                        string data = JsonConvert.SerializeObject(obj);

                        Uri uri = new Uri(serverURL + "?data=" + data);

                        string jsonData = wc.DownloadString(uri);

                    }
                    catch {

                    }

                });

                thread.Start();			

                
			}
        }

        private void requestUploadPermit(string filename, long filesize)
        {

            Thread thread = new Thread(() =>
            {
                try {

                    WebClient wc = new WebClient();

                    wc.Encoding = System.Text.Encoding.UTF8;

                    dynamic obj = new System.Dynamic.ExpandoObject();

                    obj.obj = "upqueue";

                    obj.fun = "upqueue.insert";

                    obj.deviceid = ID;

                    obj.filesize = filesize;

                    string data = JsonConvert.SerializeObject(obj);

                    Uri uri = new Uri(serverURL + "?data=" + data);

                    string jsonData = wc.DownloadString(uri);

                    dynamic json = JObject.Parse(jsonData);

                    // A missing or non-boolean field throws here, and the catch below drops the
                    // request without any notice.
                    bool status = (bool)json.status;

                    bool granted = (bool)json.granted;

                    if (status) {

                        if (granted) {

							proceedWithRequestedUpload();

                        }
                        else {

							pendingUploadFlag = true;

                            // Starting goes through the UI thread because a Windows Forms timer
                            // raises Tick from that thread's message loop.
                            this.Invoke(new System.Action(() => uploadQueueTimer.Start()));


                        }

                    }

                }
                catch (System.Exception) {

                }
            });

            thread.Start();

		}



		private void sendUploadCompleteRes()
        {

            Thread thread = new Thread(() =>
            {
                try {

                    WebClient wc = new WebClient();

                    wc.Encoding = System.Text.Encoding.UTF8;

                    dynamic obj = new System.Dynamic.ExpandoObject();

                    obj.obj = "upqueue";

                    obj.fun = "upqueue.complete";

                    obj.deviceid = ID;

                    string data = JsonConvert.SerializeObject(obj);

                    Uri uri = new Uri(serverURL + "?data=" + data);

                    string jsonData = wc.DownloadString(uri);

                    dynamic json = JObject.Parse(jsonData);

                    bool status = (bool)json.status;

                }
                catch {

                }

            });

            thread.Start();

		}



		private void proceedWithRequestedUpload()
        {

            pendingUploadFlag = false;

            Thread thread = new Thread(() =>
            {
                try {

                    // With no file to send, the active flag is cleared on the UI thread and
                    // doServerBackupNew is called.
                    if (string.IsNullOrEmpty(pendingUploadFileName) || !System.IO.File.Exists(pendingUploadFileName)) {

						this.Invoke(new System.Action(() => activeServerbackupOperation = false));
						doServerBackupNew();
                    }

                    // Folders are created from parent to child, for example "7", "7/db",
                    // "7/db/auto" for ID 7, so each one has a parent before it is made.
                    createDirectoryonFTPServerNew(ID + "");

                    createDirectoryonFTPServerNew(ID + "/db");

                    createDirectoryonFTPServerNew(ID + "/db/auto");

                    uploadNew(pendingUploadFileName, ID + "/db/auto");

					// Removes the in-progress marker in the Resources folder before the uploaded
					// file is deleted.
					deleteFile(myDirectory + "/" + "Resources/" + "up.ongoing");

					deleteFile(pendingUploadFileName);

					sendUploadCompleteRes();
                }
                catch (System.Exception) {
                }

				// Sits outside the try, so it runs after both success and a caught failure.
				this.Invoke(new System.Action(() => activeServerbackupOperation = false));

            });

            thread.Start();


        }

        #endregion Sync



    }

}
