/*
 * Lists the saved database connections as a grid of buttons and switches the program's database
 * connection to the one the user picks. CreateFileDBs seeds the list file from the existing config
 * files, PP_Paint builds one button per record on the first paint, and the click, add and delete
 * handlers edit listbtnData and rewrite the file through SaveDataToDBsFile. A left click on a
 * button goes to ConnectToDBs and a right click opens the nested dialog form, which hosts the edit
 * panels. Each button's Name is its 1-based index into listbtnData, and its Tag is the lower-cased
 * record type.
 */
#region Using directives

using System;
using System.Windows.Forms;
using SelveLor.Style;
using System.IO;
using System.Drawing;
using SelveLor.Global;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using SelveLor.Welcome;
using SelveLor.Android;

#endregion

namespace SelveLor.Admin
{
    public partial class MyDBs : Form
    {
        // |Number | Name | Type | idPC| [IP | DBName | ConnectString] |

        public static readonly string MBSFile ="ConfigFiles/MultiDB.txt";
        /// <summary>
        /// Created on the first paint, not in the constructor, so the edit handlers need PP_Paint
        /// to have run before they use it.
        /// </summary>
        dialog mydialog;
        /// <summary>
        /// One trimmed field array per button, indexed by button Name minus one; deleted entries
        /// that are not last become null so later indices stay valid.
        /// </summary>
        List<string[]> listbtnData = new List<string[]>();

        /// <summary>
        /// Grid cell size and gap in pixels; each column takes btnwidth + disBtw = 224 and each row
        /// btnheight + disBtw = 76.
        /// </summary>
        int btnwidth = 194;
        int btnheight = 46;
        int disBtw = 30;
        /// <summary>
        /// Buttons per row, set on the first paint; at the designed 1068-pixel list width it is
        /// 1068 / 224 = 4.
        /// </summary>
        int horCount;

        /// <summary>
        /// Button name and lower-cased type of the database the program is connected to; the
        /// connected name is also written as the file's last line.
        /// </summary>
        string[] ConnDBIdType = new string[2];
        /// <summary>
        /// Name and type of the button most recently clicked, which the edit and delete handlers
        /// read to find their entry.
        /// </summary>
        string[] NewDBsCon = new string[2];

        /// <summary>
        /// Lets PP_Paint build the grid once, since Paint fires on every repaint.
        /// </summary>
        bool FirstPaint = true;


        public MyDBs()
        {
            InitializeComponent();

            // When Encryptor.isFileExist() is true the tab closes at once and nothing is styled or
            // loaded; PP_Paint makes the same check.
            if (Encryptor.isFileExist())
            {
                 btn_Back_Click(null, null);
            }
            else
            {
                ControlsStyle.PanelBackground(PP, 0, 4);
                ControlsStyle.PanelBackground(P_Data_Online, 2, 4); 
                ControlsStyle.PanelBackground(P_Data_LC, 2, 4);
                ControlsStyle.PanelBackground(P4, 1, 4); 

                btn_Local.Tag = "local"; 
                btn_Client.Tag = "client";
                btn_Online.Tag = "online"; 
                groupBox1.ForeColor = System.Drawing.Color.White;
                Close.Image = Pic_Close_O.Image = Pic_Close_LC.Image = Image.FromFile("SystemFiles/V-Imgs/Cancel.png");
                btn_Local.ForeColor = btn_Client.ForeColor = btn_Online.ForeColor = btn_Close_LC.ForeColor = btn_Close_O.ForeColor =
                btn_Ok_LC.ForeColor = btn_Ok_O.ForeColor = btn_Del_LC.ForeColor = btn_Del_O.ForeColor = Color.White;

                // Runs before the first paint so the file already holds the seeded records when
                // the grid is built.
                CreateFileDBs();
            }
        }

        /// <summary>
        /// Appends records taken from older single-connection config files, skipping any whose host
        /// text is already in the list file, so repeated runs add nothing new.
        /// </summary>
        private void CreateFileDBs()
        {
            // The list file must exist because every later step reads it with File.ReadAllText.
            if (File.Exists(MBSFile) == false) { FileStream F = File.Create(MBSFile); F.Close(); }

            string ip = "", dbName="", userName = "", dbWord = ""; bool change = false;
            if (File.Exists("ConfigFiles/ipaddress.txt"))
            {
                StreamReader sr2 = new StreamReader(@"ConfigFiles/ipaddress.txt");
                ip = sr2.ReadToEnd().Trim(); 
                sr2.Close();

                // A client record is only added when there is no connect.txt; with connect.txt the
                // same ip goes into an online record below.
                if (File.Exists("ConfigFiles/connect.txt") == false)
                {
                    if (File.ReadAllText(MBSFile).Contains(ip) == false)
                    {
                        Functions.AppendTextToDBsFile("Client", ip); change = true;
                    }
                }
            }

            if (File.Exists("ConfigFiles/dbname.txt"))
            {
                StreamReader sr = new StreamReader(@"ConfigFiles/dbname.txt");
                dbName = sr.ReadToEnd().Trim();
                sr.Close();
            }

            if (File.Exists("ConfigFiles/connect.txt"))
            {
                StreamReader sr3 = new StreamReader(@"ConfigFiles/connect.txt");
                string txt = sr3.ReadToEnd().Trim();
                // connect.txt holds the user at field 2 and the password at field 3 of a 'j'
                // split; they are written into the list in the reverse order, password first.
                string[] txtarr = txt.Split(new char[] { 'j' });
                userName = txtarr[2]; dbWord = txtarr[3];
                sr3.Close();
               
                if (File.ReadAllText(MBSFile).Contains(ip) == false)
                {
                    // The password and user are packed as "jj" + password + "j" + user, the layout
                    // btn_Ok_O_Click writes and ConnectToDBs reads. A value that contains 'j' splits
                    // into different fields.
                    Functions.AppendTextToDBsFile("Online", ip + " | " + dbName +" | jj" + dbWord +"j" + userName + "j"); change = true;
                }
            }

            // This file is read as four lines: host, password, user and database name.
            if(File.Exists(@"D:\db.txt"))
            {
                StreamReader sr4 = new StreamReader(@"D:\db.txt");
                string txt = sr4.ReadToEnd();
                string[] txtarr = txt.Split(new char[] { '\n' });

                ip = txtarr[0].Trim();
                dbWord = txtarr[1].Trim();
                userName = txtarr[2].Trim(); 
                dbName = txtarr[3].Trim();
                sr4.Close();

                if (File.ReadAllText(MBSFile).Contains(ip) == false)
                {
                    Functions.AppendTextToDBsFile("Online", ip + " | " + dbName + " | jj" + dbWord + "j" + userName + "j"); change = true;
                }
            }

            // A local record is added only when nothing else was added in this run, its path is
            // not yet listed and the current host is 127.0.0.1.
            if (change == false && File.ReadAllText(MBSFile).Contains(Vars.DBPath) == false && 
                Classes.Database.GlobalVars.theDBHost.Equals("127.0.0.1"))
            {
                Functions.AppendTextToDBsFile("Local", Vars.DBPath);
            }


            // The last line is read as the connected record's name; if it still holds a '|'
            // record, there is no such line yet, so AppendTextToDBsFile is called with "1".
            string[] lines = File.ReadAllText(MBSFile).Trim().Split(new string[] { System.Environment.NewLine }, StringSplitOptions.None);
            if (lines.Length != 0 && lines[lines.Length - 1].Contains('|')) Functions.AppendTextToDBsFile("1", "");

        }

        /// <summary>
        /// Builds the button grid from the list file the first time the panel paints, then marks
        /// the connected record in green.
        /// </summary>
        private void PP_Paint(object sender, PaintEventArgs e)
        {

            if (FirstPaint)
            {
                if (Encryptor.isFileExist()) return;
                FirstPaint = false;

                mydialog = new dialog(this);

                try
                {
                    #region num of btn per Hor
                    // Integer division drops the part row, so 1068 / 224 gives 4 columns.
                    horCount = P_DBs.Width / (btnwidth + disBtw);
                    #endregion


                    if (File.Exists(MBSFile))
                    {
                        #region create DBs buttons
                        string[] Data = File.ReadAllLines(MBSFile);

                        P_DBs.AutoScroll = false;
                        // Stops one line short of the end because the last line is the connected
                        // name, not a record; j is the row and k the column inside it.
                        for (int i = 0, j = 0; i < Data.Length - 1; j++)
                        {
                            for (int k = 0; k < horCount && i < Data.Length - 1; i++, k++)
                            {
                                // continue still advances i and k, so a blank line uses up a
                                // button name and a grid cell.
                                if (string.IsNullOrWhiteSpace(Data[i])) { continue; }
                                string[] data = Data[i].Split(new char[] { '|' });
                                for (int l = 0; l < data.Length; l++) data[l] = data[l].Trim();

                                Button btn = GetButton(data, i);

                                int x = (k * (btnwidth + disBtw)) + 35;
                                int y = (j * (btnheight + disBtw)) + 35;

                                // Cells run from the right edge leftward: for k = 0 the x offset
                                // is 35, giving 1068 - 35 - 224 = 809.
                                btn.Location = new Point(P_DBs.Width - x - (btnwidth + disBtw), y);

                                P_DBs.Controls.Add(btn);

                                listbtnData.Add(data);
                            }
                        }
                        P_DBs.AutoScroll = true;
                        #endregion

                        if (Data.Length != 0)
                        {
                            // The last file line names the connected button; if no button has that
                            // name, record "1" is used instead.
                            ConnDBIdType[0] = Data[Data.Length - 1];
                            if (P_DBs.Controls[ConnDBIdType[0]] != null) ConnDBIdType[1] = P_DBs.Controls[ConnDBIdType[0]].Tag.ToString().Trim().ToLower();
                            else { ConnDBIdType[0] = "1"; ConnDBIdType[1] = P_DBs.Controls[ConnDBIdType[0]].Tag.ToString().Trim().ToLower(); }
                            NewDBsCon[0] = ConnDBIdType[0]; NewDBsCon[1] = ConnDBIdType[1];


                            // Green marks the connected record, and both delete handlers test this
                            // colour to refuse deleting it.
                            P_DBs.Controls[ConnDBIdType[0]].BackColor = Color.Green;
                        }
                    }
                }
                catch (Exception ex) { ScreenMessages.GetPanel("مشكلة في قراءة الملف", ex.Message, false, false, false); }

                finally
                {
                     // Runs even when reading fails, so the list panel is styled in every case.
                     ControlsStyle.PanelBackground(P_DBs, 1, 4);//for performance
                }
            }
        }

        /// <summary>
        /// Rewrites the whole list file from the buttons in their control order, numbering records
        /// 1, 2, 3 and skipping null entries, then adds the connected name as the last line.
        /// </summary>
        private void SaveDataToDBsFile(bool Message = true)
        {
            #region load Data to file MBSFile
            int i = 0; string totaltxt = ""; string type = "";
            string[] data = null;
            foreach (Control item in P_DBs.Controls)
            {
                if (!(item is System.Windows.Forms.Button)) continue;

                // The button's Name picks its entry, so this step relies on names matching
                // listbtnData positions.
                data = listbtnData[int.Parse(item.Name)-1];
                if (data == null) { continue; }

                i++; type = item.Tag.ToString().Trim();
                if (type.Equals("local") || type.Equals("client"))
                {
                    // Local and client records have four fields; the type is written with a
                    // capital first letter, so "local" becomes "Local".
                    totaltxt += i + " | " + data[1] + " | " + (data[2][0].ToString().ToUpper() + data[2].Substring(1)) + " | " + data[3] + System.Environment.NewLine;
                }
                else if (type.Equals("online"))
                {
                    totaltxt += i + " | " + data[1] + " | " + (data[2][0].ToString().ToUpper() + data[2].Substring(1)) + " | " + data[3] + " | " + data[4] + " | " + data[5] + System.Environment.NewLine;
                }
            }

            // An empty list is written as an empty file, with no connected-name line.
            if (!string.IsNullOrWhiteSpace(totaltxt.Trim()))
            {
                totaltxt += ConnDBIdType[0]; 
            }
            File.WriteAllText(MBSFile, totaltxt);
            if (Message) ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false);
            #endregion


        }

        /// <summary>
        /// Switches the program to the clicked record: it checks the fields, stops or starts the
        /// local server, sets the global connection values, reopens the main and log connections
        /// and resets the home tabs.
        /// </summary>
        private void ConnectToDBs(Button btn)
        {
            // No switch while a backup is running.
            if (Functions.BackUpCheckWorking())
            {
                ScreenMessages.GetPanel("انتظر قليلاً من فضلك", "البرنامج يقوم حاليا بعمل نسخة احتياطية للبيانات");
                return;
            }

            NewDBsCon[0] = btn.Name; NewDBsCon[1] = btn.Tag.ToString().Trim().ToLower(); 
            string[] data = listbtnData[int.Parse(btn.Name)-1];

            // Clicking the connected record only shows a status message.
            if ((ConnDBIdType[0].Trim() + "|" + ConnDBIdType[1].Trim().ToLower()) == (NewDBsCon[0].Trim() + "|" + NewDBsCon[1].Trim().ToLower()))
            {
                ControlsStyle.StatusBarStyle(PP, "أنت متصل بقاعدة البيانات");
                return;
            }

            if (ScreenMessages.GetPanel("تأكيد الإتصال", "هل تود الإتصال في قاعدة البيانات الجديدة", true, true, true, "نعم", "لا") == false) return;

            if (NewDBsCon[1] == "local")
            {
                if (File.Exists(data[3] + "start.exe") == false)
                {
                    ControlsStyle.StatusBarStyle(PP, "مشكلة في الاتصال لا يوجد قاعدة بيانات");
                    return;
                }
            }
            else if (NewDBsCon[1] == "client")
            { 
                if (string.IsNullOrWhiteSpace(data[3]))
                { ControlsStyle.StatusBarStyle(PP, "أدخل اعدادات الإتصال"); return; }
            }
            else if(NewDBsCon[1] == "online")
            { string userPass = data[5];
                // The online secret is "jj" + password + "j" + user, so "jjabcjroot" splits into
                // "", "", "abc", "root": index 2 is the password and index 3 the user.
                string[] userpassArr = userPass.Split(new char[] { 'j' });
                if (string.IsNullOrWhiteSpace(data[3]) || string.IsNullOrWhiteSpace(data[4]) ||
                    string.IsNullOrWhiteSpace(userpassArr[2]) || string.IsNullOrWhiteSpace(userpassArr[3]))
                { ControlsStyle.StatusBarStyle(PP, "أدخل اعدادات الإتصال"); return; }
            }

            // The timer is switched off during the switch, and the finally block turns it back on
            // even when an exception is thrown.
            StartForm.myHome.DateTimeTimer.Enabled = false;
            StartForm.myMain.CloseApplication(false);
            Vars.PORTSSTATUS = true; Home.HomeForm.UPLOADSERVER = true;
            UserParameter.CurrentUser = null;

            try
            {
                if (ConnDBIdType[1].Equals("local")) OpenCloseDB("stop");

                if (NewDBsCon[1] == "online") /// Online
                {
                    Classes.Database.GlobalVars.theDBHost = data[3].Trim(); 
                    Classes.Database.GlobalVars.theDBName = data[4].Trim();

                    string userPass = data[5];
                    string[] userpassArr = userPass.Split(new char[] { 'j' });
                    Classes.Database.GlobalVars.theDBPassword= userpassArr[2]; 
                    Classes.Database.GlobalVars.theDBUser = userpassArr[3];
                    Classes.Database.GlobalVars.filesHost = Classes.Database.GlobalVars.theDBHost;
                }
                else if (NewDBsCon[1] == "client") // local network
                {
                    Classes.Database.GlobalVars.theDBName = "SelveLor";
                    Classes.Database.GlobalVars.theDBPassword = "DB_PASSWORD_PLACEHOLDER";
                    Classes.Database.GlobalVars.theDBHost = data[3];
                    Classes.Database.GlobalVars.theDBUser = "root";
                    Classes.Database.GlobalVars.filesHost = Classes.Database.GlobalVars.theDBHost;
                }
                else if (NewDBsCon[1] == "local") // Local
                {
                    Classes.Database.GlobalVars.theDBName = "SelveLor"; 
                    Classes.Database.GlobalVars.theDBPassword = "DB_PASSWORD_PLACEHOLDER";
                    Classes.Database.GlobalVars.theDBHost = "127.0.0.1"; 
                    Classes.Database.GlobalVars.theDBUser = "root";
                    Classes.Database.GlobalVars.filesHost = Classes.Database.GlobalVars.theDBHost;

                    Vars.DBPath = data[3];
                    // Falls back to Vars.DBPath2 when the chosen folder has no start.exe;
                    // OpenCloseDB makes the same check again.
                    if (File.Exists(Vars.DBPath + "start.exe") == false) Vars.DBPath = Vars.DBPath2;
                    OpenCloseDB("start");
                }

                // Clears the cached option values so GetVal reads them again from the new
                // database.
                Classes.Database.SystemOptions.OptionsHash.Clear();
                // The connected pair is updated before the connection is opened, so a failed
                // switch that restarts the application has already moved it.
                ConnDBIdType[0] = NewDBsCon[0]; ConnDBIdType[1] = NewDBsCon[1];

                #region open Connection

                // openConnection returns "yes" on success; any other string is an error text,
                // which the branches below test.
                string ok = Classes.Database.MySQLClass.openConnection();

                if (!ok.Equals("yes"))
                {
                    // An error text starting with "Table" leads to creating the database under the
                    // current name and connecting again.
                    if (ok.StartsWith("Table")) 
                    {
                        Classes.Database.MySQLClass.createDataBase(Classes.Database.GlobalVars.theDBName);
                        Classes.Database.MySQLClass.openConnection();
                    }
                    else if (ok.Contains("Access denied"))
                    {
                        // An "Access denied" error leads to createDataBase on the "SelveLor" name
                        // with the flag set, then a new connection attempt.
                        Classes.Database.MySQLClass.createDataBase("SelveLor", true);
                        Classes.Database.MySQLClass.openConnection();
                    }
                    else
                    {
                        ScreenMessages.GetPanel("ملاحظة", "تأكد من إعدادات محرك قاعدة البيانات");
                        SelveLor.Welcome.Globals.GlobalVars.ForceClose = true;
                        Application.Restart();
                        return;
                    }
                }
                try
                {
                    // Failures with the log database, and with the language table below, are
                    // caught and ignored, so the switch goes on without them.
                    ok = Classes.Database.MySQLClass.OpenLogConnection();
                    if (!ok.Equals("yes"))
                    {
                        Classes.Database.MySQLClass.CreateLogDataBase(Classes.Database.GlobalVars.TheLogDbName, true, Classes.Database.GlobalVars.theDBPassword);
                        ok = Classes.Database.MySQLClass.OpenLogConnection();
                    }
                }
                catch { }

                try
                {
                    Classes.Words.fillLangTable("ar");
                }
                catch { }
                #endregion


                // Writes the new connected name over the last line so the next load marks this
                // record green.
                if (File.Exists(MBSFile))
                {
                    string[] all = File.ReadAllLines(MBSFile);
                    all[all.Length-1] = ConnDBIdType[0];
                    File.WriteAllLines(MBSFile, all);
                }

                StartForm.myHome.tabControl1.SelectedIndex = 0;
                // Counts down so removing pages does not shift the ones still to be removed; only
                // the first tab is kept, and a login tab follows.
                for (int t = StartForm.myHome.tabControl1.TabPages.Count - 1; t > 0; t--)
                {
                    StartForm.myHome.tabControl1.TabPages.RemoveAt(t);
                }
                StartForm.myHome.TabMethod("first", "Login", Functions.getLangStr("LogIn"));

                // When the code's DB_Version is newer than the stored "SQL-Version", an update tab
                // replaces the login tab.
                if (Classes.Database.MySQLClass.DB_Version >
                    long.Parse(Classes.Database.SystemOptions.GetVal("SQL-Version")))
                {
                    StartForm.myHome.TabMethod("replace", "UpdateForm", Functions.getLangStr("UpdateRequired"));
                }
                try
                {
                    // The WebBased link is closed and made again only when the WebBased config
                    // file exists and Server-ID is not "Files", empty or "9999".
                    if (StartForm.myMain.WebBasedAnd != null) StartForm.myMain.WebBasedAnd.CloseConnection();
                    string WebSerialID = Classes.Database.SystemOptions.GetVal("Server-ID");
                    if (File.Exists(@"ConfigFiles/WebBased.txt") && !WebSerialID.Equals("Files") && !WebSerialID.Equals("") && !WebSerialID.Equals("9999"))
                        StartForm.myMain.WebBasedAnd = new WebBased();
                }
                catch { }
            }
            catch (Exception )
            {
                // Any other failure during the switch restarts the application.
                SelveLor.Welcome.Globals.GlobalVars.ForceClose = true;
                Application.Restart();
            }
            finally { StartForm.myHome.DateTimeTimer.Enabled = true; }
        }

        /// <summary>
        /// Fills the dialog with the right-clicked record and shows it modally; the save and delete
        /// handlers later find the record through NewDBsCon.
        /// </summary>
        private void OpenFBsInfo(Button btn)
        {
                NewDBsCon[0] = btn.Name; NewDBsCon[1] = btn.Tag.ToString().Trim().ToLower(); 
                mydialog.OnlineLC(NewDBsCon[1], listbtnData[int.Parse(btn.Name)-1]);
                mydialog.ShowDialog();
        }

        /// <summary>
        /// Runs the local server's start.exe or stop.exe from Vars.DBPath and waits for it to
        /// finish, so the server is up or down before the connection step.
        /// </summary>
        private void OpenCloseDB(string OpenCloseStr ="start")
        {
            var process = new Process();
            // This can change Vars.DBPath to Vars.DBPath2 for later use.
            if (File.Exists(Vars.DBPath + OpenCloseStr + ".exe") == false) Vars.DBPath = Vars.DBPath2;
            // Nothing runs when the current host is not 127.0.0.1.
            if (File.Exists(Vars.DBPath + OpenCloseStr + ".exe") && Classes.Database.GlobalVars.theDBHost.Equals("127.0.0.1"))
            {
                process.StartInfo.FileName = Vars.DBPath + OpenCloseStr + ".exe";
                process.Start(); //starts process
                process.WaitForExit();
            }
        }

        #region SpecialValFunc<Key:Name>
        #region Btn_click
        /// <summary>
        /// Toggles the type-picker panel and places it 10 pixels above the back button.
        /// </summary>
        private void btn_Add_Click(object sender, EventArgs e)
        {
            P4.Visible = !P4.Visible;
            P4.Left = btn_Back.Left; P4.Top = btn_Back.Top - P4.Height - 10;
            P4.BringToFront();
        }

        private void btn_Back_Click(object sender, EventArgs e)
        {
            SelveLor.Welcome.StartForm.myHome.TabClose(false, null);
        }

        /// <summary>
        /// The right button opens the edit dialog; every other mouse button starts a connection.
        /// </summary>
        private void btn_MouseDown(object sender, MouseEventArgs e)
        {
            Button btn = (Button)sender;
            if (e.Button == MouseButtons.Right) OpenFBsInfo(btn);
            else ConnectToDBs(btn);


        }
        #endregion

        #endregion

        /// <summary>
        /// Creates one styled record button; its Name is i + 1 and its Tag is the lower-cased type.
        /// </summary>
        private Button GetButton(string[] data, int i)
        {
            Button btn = new Button();

            #region Btn_design
            btn.AutoSize = false;
            btn.Name = (i + 1).ToString();
            btn.Text = data[1];
            btn.Width = btnwidth; btn.Height = btnheight;
            btn.Font = ControlsStyle.coconFont[5];
            btn.FlatStyle = FlatStyle.Flat;
            btn.ForeColor = System.Drawing.Color.White;  
            btn.BackColor = System.Drawing.Color.DarkSalmon;
            btn.Cursor = Cursors.Hand;
            btn.Tag = "";
            #endregion

            #region Btn_Methods
            btn.MouseDown += new MouseEventHandler(btn_MouseDown);
            #endregion

            #region set Btn_Tag
            // Lower-casing the type in the shared array keeps later tag and type checks all in
            // lower case.
            data[2] = data[2].ToLower();
            btn.Tag = data[2];
            #endregion

            return btn;
        }

        #region dBsInsert

        /// <summary>
        /// Saves the name and the path or host from the local or client panel into the selected
        /// entry and its button, then rewrites the file; an empty field cancels the save.
        /// </summary>
        private void btn_Ok_LC_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(L1.Text) || string.IsNullOrWhiteSpace(L2.Text)) return;
            // NewDBsCon[0] was set by the right click that opened the dialog.
            string[] data = listbtnData[int.Parse(NewDBsCon[0])-1];
            data[1] = L1.Text;
            data[3] = L2.Text; 
            P_DBs.Controls[NewDBsCon[0]].Text = L1.Text;
            L1.Text = "";
            L2.Text = "";
            SaveDataToDBsFile();
        }
        /// <summary>
        /// Deletes the selected local or client record unless it is the connected one.
        /// </summary>
        private void btn_Del_LC_Click(object sender, EventArgs e)
        {
            if (P_DBs.Controls[NewDBsCon[0]].BackColor == Color.Green)
            {
                ScreenMessages.GetPanel("لا يمكن الحذف", "أنت متصل بقاعدة البيانات");
                return;
            }

            mydialog.Hide();
            // The dialog is hidden during the confirm prompt and shown again if the user says no.
            if (ScreenMessages.GetPanel("تأكيد الحذف !؟", "هل تود حذف اعدادات الإتصال؟", true, true, true, "نعم", "لا") == false) { mydialog.Show(); return; }
            mydialog.Close();
           
            P_DBs.Controls.Remove(P_DBs.Controls[NewDBsCon[0]]);

            // Only the last entry can be removed outright; any other entry is set to null so the
            // names of later buttons still match their indices, and the grid is packed again.
            if (listbtnData.Count == int.Parse(NewDBsCon[0])) listbtnData.RemoveAt(int.Parse(NewDBsCon[0])-1);
            else { listbtnData[int.Parse(NewDBsCon[0])-1] = null; OrderButtons(); }
            L1.Text = ""; L2.Text = ""; 
            SaveDataToDBsFile(false);
        }

        /// <summary>
        /// Saves the online panel's five fields into the selected entry; if any field is empty,
        /// nothing is saved.
        /// </summary>
        private void btn_Ok_O_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(O1.Text) || string.IsNullOrWhiteSpace(O2.Text) ||
                string.IsNullOrWhiteSpace(O3.Text) || string.IsNullOrWhiteSpace(O4.Text) ||
                string.IsNullOrWhiteSpace(O5.Text)) return;
            string[] data = listbtnData[int.Parse(NewDBsCon[0])-1];
            data[1] = O1.Text; 
            // Packs the password and user in the same "jj"-prefixed layout that ConnectToDBs
            // splits at 'j'.
            data[3] = O2.Text; data[4] = O3.Text; data[5] = "jj" + O5.Text + "j" + O4.Text;
            P_DBs.Controls[NewDBsCon[0]].Text = O1.Text;
            O1.Text = ""; O2.Text = ""; O3.Text = ""; O4.Text = ""; O5.Text = "";
            SaveDataToDBsFile();
        }
        /// <summary>
        /// Deletes the selected online record; the connected record is skipped with no message.
        /// </summary>
        private void btn_Del_O_Click(object sender, EventArgs e)
        {
            if (P_DBs.Controls[NewDBsCon[0]].BackColor == Color.Green) return;

            mydialog.Hide();
            if (ScreenMessages.GetPanel("تأكيد الحذف !؟", "هل تود حذف اعدادات الإتصال؟", false, true, true, "نعم", "لا") == false) { mydialog.Show(); return; }
            mydialog.Close();

            P_DBs.Controls.Remove(P_DBs.Controls[NewDBsCon[0]]);

            if (listbtnData.Count == int.Parse(NewDBsCon[0])) listbtnData.RemoveAt(int.Parse(NewDBsCon[0])-1);
            else { listbtnData[int.Parse(NewDBsCon[0])-1] = null; OrderButtons(); }
            O1.Text = ""; O2.Text = "";  O3.Text = "";  O4.Text = ""; O5.Text = "";
            SaveDataToDBsFile(false);

        }


        /// <summary>
        /// Enter moves to the next field instead of being typed into the box.
        /// </summary>
        private void L1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) { e.Handled = e.SuppressKeyPress = true; SendKeys.Send("{TAB}"); }
        }
        /// <summary>
        /// Both close buttons and both close pictures share this handler, which closes the whole
        /// dialog.
        /// </summary>
        private void btn_Close_LC_Click(object sender, EventArgs e)
        {
         
            mydialog.Close();
        }

        /// <summary>
        /// Shared by the Local, Client and Online picker buttons; the button's Tag gives the type
        /// of the new empty record.
        /// </summary>
        private void btn_Local_Click(object sender, EventArgs e)
        {
            P4.Visible = false;
            string type = ((Button)sender).Tag.ToString();

            string[] data;
            // Online records need six fields (host, database and secret at 3 to 5); the other
            // types need four.
            if (type == "online") data = new string[] { "", "", "", "", "", "" };
            else data = new string[] { "", "", "", "" };


            int max = 0, k = 0;
            foreach (Control item in P_DBs.Controls)
            {
                // k counts the existing buttons and is the new button's grid slot. Its name is
                // that of the listbtnData slot it is added to, as deleted entries keep theirs.
                if (item is Button) { k++; max = Math.Max(int.Parse(item.Name), max); }
            }

            data[1] = "Name " + (k + 1); data[2] = type; 

            // The new name is listbtnData.Count + 1, the next free index, since deleted entries
            // that are not last stay in the list as nulls.
            Button btn = GetButton(data, listbtnData.Count);

            // The grid cell comes from the button count: with 4 per row, k = 5 is column 1 of row
            // 1, giving x = 259 and y = 111.
            int x = (k % horCount) * (btnwidth + disBtw);
            x += 35;
            int y = (k / horCount) * (btnheight + disBtw);
            y += 35;
            btn.Location = new Point(P_DBs.Width - x - (btnwidth + disBtw), y);

            P_DBs.AutoScroll = false;
            P_DBs.Controls.Add(btn);
            P_DBs.AutoScroll = true;

            listbtnData.Add(data);

            // choose first selection in DBs file
            if (k == 0)
            {
                // The first record of an empty list becomes the connected one by default.
                ConnDBIdType[0] = "1"; ConnDBIdType[1] = P_DBs.Controls[ConnDBIdType[0]].Tag.ToString().Trim().ToLower();
                NewDBsCon[0] = ConnDBIdType[0]; NewDBsCon[1] = ConnDBIdType[1];
            }
        }
        private void Close_Click(object sender, EventArgs e)
        {
            P4.Visible = false;
        }
        //order each button because you have removed one of them
        private void OrderButtons()
        {
            // Puts each button back in a grid cell by its position in the control list, closing
            // the gap left by a removed button.
            P_DBs.AutoScroll = false;
            for (int k = 0; k < P_DBs.Controls.Count; k++)
            {
                Control pp = P_DBs.Controls[k];
                if (!(P_DBs.Controls[k] is System.Windows.Forms.Button)) continue;

                int x = (k % horCount) * (btnwidth + disBtw);
                x += 35;
                int y = (k / horCount) * (btnheight + disBtw);
                y += 35;
                pp.Location = new Point(P_DBs.Width - x - (btnwidth + disBtw), y);
            }
            P_DBs.AutoScroll = true;
        }

        #endregion

        #region full screen dialog
        /// <summary>
        /// Borderless modal form that takes the two edit panels off MyDBs and shows the one that
        /// fits the record type.
        /// </summary>
        public class dialog : Form
        {
            MyDBs t; string Type;
            public dialog(MyDBs t)
            {
                this.t = t;

                StartPosition = FormStartPosition.CenterScreen;
                FormBorderStyle = FormBorderStyle.None;


                // With DialogResult set on the save buttons, a click on one closes the modal
                // dialog after its handler runs.
                t.btn_Ok_O.DialogResult = DialogResult.OK;
                t.P_Data_Online.Left = 0; t.P_Data_Online.Top = 0;
                // A control never contains itself, so this test passes and the panel moves into
                // the dialog.
                if (!t.P_Data_Online.Contains(t.P_Data_Online))
                {
                    Controls.Add(t.P_Data_Online);
                }

                t.btn_Ok_LC.DialogResult = DialogResult.OK;
                t.P_Data_LC.Left = 0; t.P_Data_LC.Top = 0;
                if (!t.P_Data_Online.Contains(t.P_Data_Online))
                {
                    t.P_Data_LC.Controls["L2"].Click += new EventHandler(txt_Click);
                    Controls.Add(t.P_Data_LC);
                }
            }
            /// <summary>
            /// Sizes the dialog to the panel for the type and fills that panel's fields from the
            /// record.
            /// </summary>
            public void OnlineLC(string Type, string[] Data)
            {
                this.Type = Type;

                if (Type == "online")
                {
                    Width = t.P_Data_Online.Width;
                    Height = t.P_Data_Online.Height;

                    t.P_Data_Online.Visible = true; t.P_Data_LC.Visible = false;
                    t.P_Data_Online.Controls["O1"].Text = Data[1].Trim();
                    t.P_Data_Online.Controls["O2"].Text = Data[3].Trim();
                    t.P_Data_Online.Controls["O3"].Text = Data[4].Trim();
                    // The password and user fields are filled only when the secret has the "jj"
                    // layout; otherwise they keep their current text.
                    if (Data[5].Contains("jj"))
                    {
                        t.P_Data_Online.Controls["O4"].Text = Data[5].Split(new char[] { 'j' })[3].Trim();
                        t.P_Data_Online.Controls["O5"].Text = Data[5].Split(new char[] { 'j' })[2].Trim();
                    }
                    t.P_Data_Online.Controls["O1"].Focus();
                }
                else { Width = t.P_Data_LC.Width; Height = t.P_Data_LC.Height; t.P_Data_Online.Visible = false; t.P_Data_LC.Visible = true;
                    
                    t.P_Data_LC.Controls["L1"].Text = Data[1].Trim();
                    t.P_Data_LC.Controls["L2"].Text = Data[3].Trim();
                    t.P_Data_LC.Controls["L1"].Focus();
                }
            }

            // local path file
            private void txt_Click(object sender, EventArgs e)
            {
                // Only local records pick a folder; client records use the box as plain text.
                if (Type != "local") return;

                string defaultPath = ((TextBox)sender).Text; if (string.IsNullOrWhiteSpace(defaultPath)) defaultPath = @"UserFiles/MYSQL";
                using (var dlg = new FolderBrowserDialog())
                {
                    dlg.SelectedPath = Application.StartupPath + "/" + defaultPath;
                    DialogResult result = FolderBrowserLauncher.ShowFolderBrowser(dlg);
                    if (result == DialogResult.OK && !string.IsNullOrWhiteSpace(dlg.SelectedPath))
                    {
                        // Paths inside the program folder are made relative, and the trailing "/"
                        // lets DBPath + "start.exe" form a file path.
                        if (dlg.SelectedPath.StartsWith(Application.StartupPath)) dlg.SelectedPath = dlg.SelectedPath.Replace(Application.StartupPath + "\\", "");
                        ((TextBox)sender).Text = dlg.SelectedPath + "/";
                    }
                }
                // Clicking save stores the chosen path, and its DialogResult closes the dialog.
                if(Type== "online") t.btn_Ok_O.PerformClick(); else t.btn_Ok_LC.PerformClick();
            }
        }
        #endregion
    }
}
