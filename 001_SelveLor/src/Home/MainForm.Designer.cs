using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SelveLor.Home {
    partial class MainForm {

        private void P02_MouseDown(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                string VLogin = Classes.Database.SystemOptions.GetVal("Login-User");
                int VL = 0;
                int.TryParse(VLogin, out VL);
                if (VL > 0)
                    return;

                try {
                    if (Welcome.StartForm.UseNewStyle) {
                        if (Welcome.StartForm.myHomeNew.home?.MultiUsersANDV != null)
                            Welcome.StartForm.myHomeNew.home?.MultiUsersANDV.Close();
                    } else {
                        if (Welcome.StartForm.myHome.home?.MultiUsersANDV != null)
                            Welcome.StartForm.myHome.home?.MultiUsersANDV.Close();
                    }
                } catch { }
                try {
                    for (int i = 0; i < Connections.ChatNew.ChatManagerNew.ListChatBox.Count; i++) {
                        try {
                            Connections.ChatNew.ChatManagerNew.ListChatBox[i].ChatBox_FormClosing(null, null);
                        } catch { }
                        try {
                            Connections.ChatNew.ChatManagerNew.ListChatBox[i].Close();
                        } catch { }
                    }
                    if (Welcome.StartForm.UseNewStyle) {
                        if (Welcome.StartForm.myHomeNew.home.serverclass != null)
                            Welcome.StartForm.myHomeNew.home.serverclass.Close();
                        if (Welcome.StartForm.myHomeNew.home.clientAsServerVS != null)
                            Welcome.StartForm.myHomeNew.home.clientAsServerVS.Close();
                        if (Welcome.StartForm.myHomeNew.home.clientclass != null)
                            Welcome.StartForm.myHomeNew.home.clientclass.Close();
                        if (Welcome.StartForm.myHomeNew.home.clientAsServer != null)
                            Welcome.StartForm.myHomeNew.home.clientAsServer.Close();
                    } else {
                        if (Welcome.StartForm.myHome.home?.serverclass != null)
                            Welcome.StartForm.myHome.home.serverclass.Close();
                        if (Welcome.StartForm.myHome.home?.clientAsServerVS != null)
                            Welcome.StartForm.myHome.home.clientAsServerVS.Close();
                        if (Welcome.StartForm.myHome.home?.clientclass != null)
                            Welcome.StartForm.myHome.home.clientclass.Close();
                        if (Welcome.StartForm.myHome.home?.clientAsServer != null)
                            Welcome.StartForm.myHome.home.clientAsServer.Close();
                    }
                } catch { }
                openedChat = false;
                {
                    if (!Global.Encryptor.isFileExist() && Classes.Database.GlobalVars.theDBName != "SelveLor") {
                        Classes.Database.MySQLClass.CloseDB();
                        Classes.Database.GlobalVars.theDBName = "SelveLor";
                        Classes.Database.MySQLClass.openConnection();
                        Classes.Database.MySQLClass.OpenLogConnection();
                    }
                }
                Welcome.StartForm.myHome.TabMethod("onlyme", "Login", Global.Functions.getLangStr("LogIn", ""));
                Global.UserParameter.CurrentUser = null;
            } else {

                this.Hide();
                Welcome.Globals.GlobalVars.ForceClose = true;
                Application.Restart();
            }
        }

        private void MainForm_MouseDown(object sender, MouseEventArgs e) {
            Welcome.Globals.GlobalVars.LastDateUsed = DateTime.Now;
        }

        private void MainForm_MouseHover(object sender, EventArgs e) {
            Welcome.Globals.GlobalVars.LastDateUsed = DateTime.Now;
        }
        private void tabPage1_MouseHover(object sender, EventArgs e) {
            Welcome.Globals.GlobalVars.LastDateUsed = DateTime.Now;
        }

        private void tabPage1_MouseMove(object sender, MouseEventArgs e) {
            Welcome.Globals.GlobalVars.LastDateUsed = DateTime.Now;
        }

        private void MainForm_MouseMove(object sender, MouseEventArgs e) {
            Welcome.Globals.GlobalVars.LastDateUsed = DateTime.Now;
        }

        private void gmh_TheMouseMoved() {
            Welcome.Globals.GlobalVars.LastDateUsed = DateTime.Now;
        }
        private void TimerEventProcessor(Object myObject, EventArgs myEventArgs) {
            try {
                if (Global.UserParameter.CurrentUser == null) return;
                if (!EnableTimer) return;
                EnableTimer = false;
                Console.WriteLine("**********StartThread");
                System.Threading.Thread th = new System.Threading.Thread(delegate()
{
                    try {
                        Global.Functions.WebSyncExport("$", "ConfigFiles//WebSync.txt", null, null, null, null, null);
                        Console.WriteLine("**********EndThread");

                    } catch (Exception ex) { MessageBox.Show("WebSync.txt" + ex.Message); }
                    EnableTimer = true;
                });
                th.Start();
            } catch (Exception e) { MessageBox.Show(e.Message); }
        }
        #region OrderStatusLog
        private void OrderStatusTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e) {

            if (Global.UserParameter.CurrentUser == null) return;
            OrderStatusTimer.Enabled = false;

            new System.Threading.Thread(new System.Threading.ThreadStart(() => {
                try {
                    if (Classes.Database.MySQLClass.ConTimer == null)
                        Classes.Database.MySQLClass.ConTimer = Classes.Database.MySQLClass.GetTempConnection();
                    if (Classes.Database.MySQLClass.ConTimer == null)
                        return;
                    if (Classes.Database.MySQLClass.CmdTimer == null)
                        Classes.Database.MySQLClass.CmdTimer = Classes.Database.MySQLClass.ConTimer.CreateCommand();
                    List<Classes.OrderStatusNotification> list = Classes.OrderStatusNotification.Allorderstatusnotification(Global.UserParameter.CurrentUser.UserId, Classes.Database.MySQLClass.CmdTimer);
                    if (list.Count == 0)
                        return;
                    Global.UserParameter.CurrentUser.retreiveUser(Global.UserParameter.CurrentUser.UserId.ToString(), Classes.Database.MySQLClass.CmdTimer);
                    if (Global.UserParameter.CurrentUser.LastPlace == "-")
                    {
                        var maxid = Classes.OrderStatusLog.MaxId(Classes.Database.MySQLClass.CmdTimer);
                        Global.UserParameter.CurrentUser.LastPlace = maxid.ToString();
                        Global.UserParameter.CurrentUser.update(Classes.Database.MySQLClass.CmdTimer);

                    }
                    List < Tuple<string,string>> loglist = new List<Tuple<string, string>>();
                    foreach (var item in list) {
                        loglist.AddRange(Classes.OrderStatusLog.NotificationLog(Global.UserParameter.CurrentUser.LastPlace, item.StatusId.ToString(), item.PrjId,Classes.Database.MySQLClass.CmdTimer));

                    }
                    if (loglist.Count == 0)
                        return;
                    string toflot = "";
                    int ii = 0;
                    foreach (var notification in loglist) {
                        toflot = toflot + notification.Item1 + ",";
                        Welcome.StartForm.myHome.BeginInvoke((MethodInvoker)delegate () {

                            SelveLor.Style.CustomAlertBox alert = new SelveLor.Style.CustomAlertBox(AlertMessageClick);
                            if (ii == 0)
                                alert.showAlert(notification.Item2, Style.CustomAlertBox.enmType.Success);
                            else if (ii == 1)
                                alert.showAlert(notification.Item2, Style.CustomAlertBox.enmType.Warning);
                            else if (ii == 2)
                                alert.showAlert(notification.Item2, Style.CustomAlertBox.enmType.Error);
                            else if (ii == 3) {
                                alert.showAlert(notification.Item2, Style.CustomAlertBox.enmType.Info);
                                ii = -1;
                            }
                            ii += 1;

                        });
                    }
                    toflot = toflot.Substring(0, toflot.Length - 1);
                    Global.UserParameter.CurrentUser.LastPlace = Classes.OrderStatusLog.GetMaxId(toflot, Classes.Database.MySQLClass.CmdTimer);
                    Global.UserParameter.CurrentUser.update(Classes.Database.MySQLClass.CmdTimer);
                    Console.WriteLine(loglist.Count);
                } catch (Exception) {
                    Classes.Database.MySQLClass.ConTimer?.Close();
                    Classes.Database.MySQLClass.ConTimer = null;
                    Classes.Database.MySQLClass.CmdTimer = null;
                } finally
                {
                    OrderStatusTimer.Enabled = true;
                }
            })).Start();

        }
        private void AlertMessageClick(Object myObject, EventArgs myEventArgs) {
            var id = myObject.ToString();
            id = id.Substring(id.LastIndexOf(' ')).Trim();
            this.TopMost = true;
            Welcome.Globals.GlobalVars.idParameter = id;
            Welcome.StartForm.myHome.TabMethod("new", "OrdersEdit", SelveLor.Global.Functions.getLangStr("OrderEdit"));
        }
        #endregion OrderStatusLog
        private System.Drawing.Image QRCodeAndroidConn() {
            try {
                var userid = Global.UserParameter.CurrentUser.UserId;
                string profile = "";
                foreach (var item in Classes.AndroidProfiles.GetAndroidProfile(userid)) {
                    profile = item.Split(new char[] { '-' })[0];
                    break;
                }
                if (string.IsNullOrWhiteSpace(profile)) {
                    Style.ScreenMessages.GetPanel(Global.Functions.getLangStr("Error"), "Profile Empty", true, false, true, Global.Functions.getLangStr("Ok"), "إلغاء");
                    return null;
                }
                var androidprofile = Classes.AndroidProfiles.GetProfileById(profile);
                var ctrlid = androidprofile == null ? "1" : Classes.AndroidSystemOptions.GetOptionValue("C#-ID-Sync-Web", androidprofile.ProfileID);
                var webclient = androidprofile == null ? "1" : Classes.AndroidSystemOptions.GetOptionValue("Web-Client", androidprofile.ProfileID);
                var webip = Classes.Database.SystemOptions.GetVal("Web-Server-IP");
                var serverid = Classes.Database.SystemOptions.GetVal("Server-ID");
                if (string.IsNullOrWhiteSpace(webip)) {
                    Style.BeautifulDialog.ShowError("Error Empty Web Server", "Set Web Server IP And Restart App", RightToLeft.No, Global.Functions.getLangStr("Ok"));
                    return null;
                }
                if (string.IsNullOrWhiteSpace(serverid)) {
                    if (string.IsNullOrWhiteSpace(TheLicenceForm.LocalCusId))
                        return null;
                    serverid = TheLicenceForm.LocalCusId;
                    Classes.Database.SystemOptions.StoreOneOption("Server-ID", serverid);
                    Style.BeautifulDialog.Show("Warning", "App Need Restart", Style.DialogType.Warning, true, RightToLeft.No, Global.Functions.getLangStr("Ok"));
                }
                var listp = Classes.AndroidProfiles.GetAllProfiles();
                var dd = new Classes.AndroidProfiles();
                dd.ProfileID = "0";
                listp.Add(dd);
                ctrlid = serverid;
                foreach (var item in listp)
                    Classes.AndroidSystemOptions.SetOptionValue("C#-ID-Sync-Web", ctrlid, item.ProfileID);

                webclient = "IE";
                foreach (var item in listp)
                    Classes.AndroidSystemOptions.SetOptionValue("Web-Client", webclient, item.ProfileID);
                string Txt = "{\"" + "Web-Server-IP" + "\":\"" + webip + "\",\"" + "Server-ID" + "\":\"" + serverid + "\",\"" + "C#-ID-Sync-Web" + "\":\"" + ctrlid + "\",\"" + "Web-Client" + "\":\"" + webclient + "\"}";
                Global.QRCodeGeneratorItqan obj = new Global.QRCodeGeneratorItqan();
                return obj.Encoding(Txt, 3, 7, "M");
            } catch { }
            return null;
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        #endregion
    }
}
