/*
 * Checks a server for a newer build on a background thread and, if the user agrees, starts
 * downloading it. The handler only acts while checkForAutoUpdate is set and no other check is
 * running, which activeUpdateCheckFlag tracks. The worker thread asks for build info, compares the
 * server's version with ItqanVersion, and shows a prompt. Depending on the answer, it turns off
 * further checks, writes a marker file, or passes a download URL to
 * downloadUpdateWithProgressImmediate. The flag is reset on the UI thread through Invoke.
 */
using System;
using System.Management;
using System.Net;
using System.Text;
using System.Threading;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32.TaskScheduler;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace exp1
{
    public partial class Support : Form
    {
        private void checkForUpdate(object sender, EventArgs e)
        {
            if (checkForAutoUpdate)
            {
                if (!activeUpdateCheckFlag)
                {
                    // The flag is set before the thread starts, so repeated calls to this handler
                    // cannot start overlapping checks.
                    activeUpdateCheckFlag = true;

                    Thread thread = new Thread(() =>
                    {
                       
                        try
                        {
                            WebClient c = new WebClient();
                            c.Encoding = Encoding.UTF8;
                            dynamic obj = new System.Dynamic.ExpandoObject();
                            obj.obj = "support";
                            obj.fun = "support.getbuild";
                            obj.target = "acc";
                            string data = JsonConvert.SerializeObject(obj);
                            // The serialized object goes straight into the query string, for
                            // example
                            // ?data={"obj":"support","fun":"support.getbuild","target":"acc"}.
                            Uri u = new Uri(serverURL + "?data=" + data);

                            string result = c.DownloadString(u);

                            dynamic jsonObject = JObject.Parse(result);
                            // A false status in the reply stops the check with no prompt.
                            if (!(bool)jsonObject.status)
                            {
                                Console.WriteLine("GETBUILD returned false status..");
                                return;
                            }
                            int serverBuild = (int)jsonObject.data.version;
                            string releaseDate = (string)jsonObject.data.status;
                            string comments = (string)jsonObject.data.changelog;

                            DateTime ReleaseDateTime = jsonObject.data.releasedate;

                            dynamic obj2 = new System.Dynamic.ExpandoObject();
                            obj2.obj = "support";
                            obj2.fun = "support.downapp";
                            obj2.target = "acc";
                            obj2.version = serverBuild;
                            // The download request is the same query with fun changed and the
                            // server's version added. It is only used if the user picks "update".
                            string data2 = JsonConvert.SerializeObject(obj2);
                            string uri = serverURL + "?data=" + data2;

                            if (ItqanVersion != "")
                            {
                                int val = 0;
                                int.TryParse(ItqanVersion, out val);
                                // If ItqanVersion does not parse, val stays 0 and no prompt is
                                // shown. With ItqanVersion "120", a server build of 121 prompts
                                // and 120 does not.
                                if (val != 0 && serverBuild > val)
                                {
                                    string result2 = draleRia.popup.showUpdatePromptDialog("يوجد نسخة جديدة من برنامج اتقان. هل تود التحديث الان؟", comments);
                                    // Each recognized answer clears checkForAutoUpdate for this
                                    // session. Only "dontshow" also writes the empty update.dis
                                    // file.
                                    if (result2.Equals("dontshow"))
                                    {
                                        checkForAutoUpdate = false;
                                        File.WriteAllText(myDirectory + @"/Resources/update.dis", "");
                                    }
                                    else if (result2.Equals("abort"))
                                    {
                                        checkForAutoUpdate = false;
                                    }
                                    else if (result2.Equals("update"))
                                    {
                                        checkForAutoUpdate = false;
                                        downloadUpdateWithProgressImmediate(false, uri);
                                    }
                                }
                            }
                        }
                        catch
                        {

                        }
                        // Invoke sets the flag on the form's thread, which allows the next check
                        // to start.
                        this.Invoke(new System.Action(() => activeUpdateCheckFlag = false));
                    });
                    thread.Start();
                }
            }
        }
    }
}
