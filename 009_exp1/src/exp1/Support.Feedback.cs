/*
 * Resends feedback that failed to reach the server, and collects new feedback through a popup.
 * checkForUnsentFeedback reads the single queued record in Resources/feedback.txt and deletes it.
 * It then either resends the record itself on a worker thread or passes it to obtainFeedback. It
 * also starts a scan that passes the stored path in each "uaf - " file at least 30 minutes old to
 * obtainCustomFeedback. obtainFeedback uploads any attached image over FTP, then sends the message
 * as JSON in a query string to serverURL, and on failure rewrites feedback.txt so the next check
 * retries. obtainingFeedbackActiveFlag, set and cleared on the UI thread, makes obtainFeedback
 * skip its run while the flag is set.
 */
using Ionic.Zip;
using GarriZa.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace exp1
{
    public partial class Support : Form
    {
        /// <summary>
        /// A queued record has the form "kind*message*path": kind 1 is feedback the user asked to
        /// send, 2 is automatic, and 3 is sent with type custom. The record needs at least three
        /// '*'-separated fields for the indexing below.
        /// </summary>
        private void checkForUnsentFeedback(object sender, EventArgs e)
        {
            // An ID of -1 stops the check before anything is read, so queued records and uaf files
            // stay in place until an ID is set.
            if (ID == -1)
                return;

            //check if file exists
            if (File.Exists(myDirectory + @"/Resources/feedback.txt"))
            {
                Console.WriteLine("checkForUnsentFeedback**********");

                string data = File.ReadAllText(myDirectory + @"/Resources/feedback.txt");
                try
                {
                    // Drops everything from the last carriage return onward, for example
                    // "1*Hi*C:\a.png\r\n" becomes "1*Hi*C:\a.png". When there is no '\r',
                    // LastIndexOf gives -1, Remove throws, and the empty catch keeps the text
                    // whole.
                    data = data.Remove(data.LastIndexOf('\r'));
                }
                catch
                { }

                try
                {
                    // The record is deleted before it is sent so it is not handled twice; a failed
                    // send writes it back.
                    File.Delete(myDirectory + @"/Resources/feedback.txt");
                }
                catch (Exception)
                {
                }
                // Stays false on the kind-3 path, so a failed resend there is re-queued as "2*..."
                // and later retried through obtainFeedback as automatic feedback.
                bool byClient = false;

                if (data.Split('*')[0].Equals("3"))
                {
                    // Kind 3 is resent on a background thread without showing the popup.
                    Thread x = new Thread(() =>
                    {
                        string type = "custom";
                        bool sent = false;
                        string msg = data.Split('*')[1];
                        string path = data.Split('*')[2];
                        // fd is built before line breaks are rewritten, so a re-queued record
                        // keeps the user's original text.
                        string fd = msg + "*" + path;
                        // && binds tighter than ||, so the send goes ahead when the message has
                        // non-blank text or the path names an existing file.
                        if (!string.IsNullOrWhiteSpace(msg) || path != "" && File.Exists(path))
                        {
                            DateTime time = DateTime.Now;
                            string sentAt = time.ToString("yyyy-MM-dd HH:mm:ss");
                            string pictureName = "";

                            if (File.Exists(path))
                            {
                                createDirectoryonFTPServerNew(ID.ToString());
                                createDirectoryonFTPServerNew(ID.ToString() + "/feedback");
                                // The extension is the text after the last dot, so
                                // "C:\shots\img.png" gives "png"; a path with no dot gives the
                                // whole path.
                                string[] s = path.Split('.');
                                string extension = s[s.Length - 1];
                                // The remote name is stamped only to the minute, so two uploads in
                                // one minute with the same extension get the same name.
                                string fileName = "feedback_" + time.ToString("yyyy-MM-dd-HH-mm") + "." + extension;
                                uploadWithNameNew(path, "/" + ID.ToString() + "/feedback/" + fileName);
                                pictureName = fileName;
                            }
                            try // check the internet connection
                             {
                                msg = msg.Replace("\n", "<br>");
                                msg = msg.Replace("\t", "");
                                WebClient client = new WebClient();
                                client.Encoding = Encoding.UTF8;
                                dynamic obj = new System.Dynamic.ExpandoObject();
                                obj.obj = "support";
                                obj.fun = "support.feedback";
                                obj.type = type;
                                obj.feedback = msg;
                                obj.picture = pictureName;
                                obj.id = ID;
                                String para = Newtonsoft.Json.JsonConvert.SerializeObject(obj);
                                // The JSON is URL-escaped and sent as the data query parameter of
                                // a GET request, and the reply must be JSON with a boolean status
                                // field.
                                Uri URI = new Uri(serverURL + "?data=" + Uri.EscapeDataString(para));
                                string result = client.DownloadString(URI);
                                dynamic rr = Newtonsoft.Json.Linq.JObject.Parse(result);
                                bool status = rr.status;
                                // A false status and any exception, whether from the network, the
                                // parse or a missing status, both re-queue the record and
                                // overwrite whatever feedback.txt holds.
                                if (!status)
                                {
                                    if (!Directory.Exists(myDirectory + @"/Resources"))
                                        Directory.CreateDirectory(myDirectory + @"/Resources");
                                    if (byClient)
                                        fd = "1*" + fd;
                                    else
                                        fd = "2*" + fd;

                                    File.WriteAllText(myDirectory + @"/Resources/" + @"/feedback.txt", fd, Encoding.UTF8);
                                }
                                else
                                    sent = true;
                            }
                            catch (Exception)
                            {
                                if (!Directory.Exists(myDirectory + @"/Resources"))
                                    Directory.CreateDirectory(myDirectory + @"/Resources");
                                if (byClient)
                                    fd = "1*" + fd;
                                else
                                    fd = "2*" + fd;

                                File.WriteAllText(myDirectory + @"/Resources/" + @"/feedback.txt", fd, Encoding.UTF8);
                            }
                        }
                    });
                    x.Start();
                    // Returning here skips the uaf scan below for this call.
                    return;
                }
                else
                {
                    // Any kind other than 3 goes to obtainFeedback with just message and path,
                    // kind 1 as byClient and anything else as automatic. Because that text is not
                    // empty, the popup is not shown.
                    if (data.Split('*')[0].Equals("1"))
                        byClient = true;
                    obtainFeedback(byClient, data.Split('*')[1] + "*" + data.Split('*')[2]);
                }
            }



            // This scan runs on its own thread whether or not a record was found.
            Thread third = new Thread(() =>
            {
                if (Directory.Exists(myDirectory + @"/Resources"))
                {
                    string[] files = Directory.GetFiles(myDirectory + @"/Resources");
                    foreach (string x in files)
                    {
                        FileInfo file = new System.IO.FileInfo(x);
                        if (file.Name.StartsWith("uaf - "))
                        {
                            // "uaf - " is six characters long, so the next 19 characters are
                            // parsed with the invariant culture against the 19-character pattern
                            // "yyyy.MM.dd HH.mm.ss".
                            string date = file.Name.Substring(6, 19);
                            System.Globalization.CultureInfo provider = System.Globalization.CultureInfo.InvariantCulture;
                            DateTime fileDateTime = System.DateTime.ParseExact(date, "yyyy.MM.dd HH.mm.ss", provider);
                            double diff = (System.DateTime.Now - fileDateTime).TotalMinutes;

                            // Files younger than 30 minutes wait for a later check. Older ones
                            // hold a file path as their whole content and are deleted before that
                            // path goes to obtainCustomFeedback with false.
                            if (diff >= 30)
                            {
                                string path = File.ReadAllText(x);
                                File.Delete(x);
                                obtainCustomFeedback(path, false);
                            }
                        }
                    }
                }

            });
            third.Start();
        }
        /// <summary>
        /// byClient picks the request type and decides whether a skipped prompt restarts
        /// feedbackDelayTimer. previousFeedback is "message*path", or empty to ask the user through
        /// the popup.
        /// </summary>
        public void obtainFeedback(bool byClient, string previousFeedback)
        {
            if (!obtainingFeedbackActiveFlag)
            {

                Thread second = new Thread(() =>
                {
                    // write to file if failed to upload contact message

                    bool sendFeedBackDone = false;
                    // Invoke runs the assignment on the UI thread and blocks the worker until it
                    // finishes; the flag is cleared the same way at the end.
                    this.Invoke(new Action(() => obtainingFeedbackActiveFlag = true));
                    string type = "";

                    // in case of obtaining feedback from user
                    if (byClient)
                        type = "byClient";
                    else
                        type = "automatic";
                    string iFeedBack = previousFeedback;

                    // The popup returns either "message*path" or "canceled", which the checks
                    // below expect.
                    if (iFeedBack == "")
                    {
                        if (type == "byClient")
                            iFeedBack = draleRia.popup.showUserFeedbackNotification(true);
                        else if (type == "automatic")
                            iFeedBack = draleRia.popup.showUserFeedbackNotification(false);
                    }
                    //result of feedback popup
                    if (!iFeedBack.Equals("canceled"))
                    {
                        string message = iFeedBack.Split('*')[0];
                        string path = iFeedBack.Split('*')[1];
                        if (!string.IsNullOrWhiteSpace(message) || path != "" && File.Exists(path))
                        {
                            DateTime time = DateTime.Now;
                            string sentAt = time.ToString("yyyy-MM-dd HH:mm:ss");
                            string pictureName = "";

                            if (File.Exists(path))
                            {
                                createDirectoryonFTPServerNew(ID.ToString());
                                createDirectoryonFTPServerNew(ID.ToString() + "/feedback");
                                string[] s = path.Split('.');
                                string extension = s[s.Length - 1];
                                string fileName = "feedback_" + time.ToString("yyyy-MM-dd-HH-mm") + "." + extension;
                                uploadWithNameNew(path, "/" + ID.ToString() + "/feedback/" + fileName);
                                pictureName = fileName;
                            }
                            try // check the internet connection
                            {
                                message = message.Replace("\n", "<br>");
                                message = message.Replace("\t", "");
                                WebClient client = new WebClient();
                                client.Encoding = Encoding.UTF8;
                                dynamic obj = new System.Dynamic.ExpandoObject();
                                obj.obj = "support";
                                obj.fun = "support.feedback";
                                obj.type = type;
                                obj.feedback = message;
                                obj.picture = pictureName;
                                obj.id = ID;
                                String p = Newtonsoft.Json.JsonConvert.SerializeObject(obj);
                                Uri URI = new Uri(serverURL + "?data=" + Uri.EscapeDataString(p));
                                string result = client.DownloadString(URI);
                                dynamic rr = Newtonsoft.Json.Linq.JObject.Parse(result);
                                bool status = rr.status;
                                if (!status)
                                {
                                    if (!Directory.Exists(myDirectory + @"/Resources"))
                                        Directory.CreateDirectory(myDirectory + @"/Resources");
                                    // The prefix records the kind so checkForUnsentFeedback can
                                    // rebuild byClient. The stored text is the unescaped original,
                                    // because only message was rewritten.
                                    if (byClient)
                                        iFeedBack = "1*" + iFeedBack;
                                    else
                                        iFeedBack = "2*" + iFeedBack;

                                    File.WriteAllText(myDirectory + @"/Resources/" + @"/feedback.txt", iFeedBack, Encoding.UTF8);
                                }
                                else
                                    sendFeedBackDone = true;
                            }
                            catch (Exception)
                            {
                                if (!Directory.Exists(myDirectory + @"/Resources"))
                                    Directory.CreateDirectory(myDirectory + @"/Resources");
                                if (byClient)
                                    iFeedBack = "1*" + iFeedBack;
                                else
                                    iFeedBack = "2*" + iFeedBack;

                                File.WriteAllText(myDirectory + @"/Resources/" + @"/feedback.txt", iFeedBack, Encoding.UTF8);
                            }
                        }
                        else
                        {
                            // An empty or cancelled automatic prompt restarts feedbackDelayTimer
                            // on the UI thread so the user is asked again later; a request the
                            // user started does not restart it.
                            if (!byClient)
                                this.Invoke(new Action(() => feedbackDelayTimer.Start()));
                        }
                    }
                    else
                    {
                        if (!byClient)
                            this.Invoke(new Action(() => feedbackDelayTimer.Start()));
                    }

                    // Only a successful automatic send writes last.feedback, holding the current
                    // time to the minute as yyyy-MM-dd-HH-mm. The non-short-circuit & still
                    // evaluates both plain booleans.
                    if (type == "automatic" & sendFeedBackDone)
                    {
                        if (!Directory.Exists(myDirectory + @"/Resources"))
                            Directory.CreateDirectory(myDirectory + @"/Resources");
                        File.WriteAllText(myDirectory + @"/Resources" + @"/last.feedback", DateTime.Now.ToString("yyyy-MM-dd-HH-mm"));

                    }

                    // Cleared whether or not the feedback was sent, so the next obtainFeedback
                    // call can start a new run.
                    this.Invoke(new Action(() => obtainingFeedbackActiveFlag = false));
                });
                second.Start();
            }
        }
    }
}
