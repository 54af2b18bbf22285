/*
 * Switches the program to the database db. It stops the clock timer, closes the current session,
 * points the global connection settings at db and connects, creating the database when the error
 * text calls for it. It then opens or creates the log database, fills the word table for "ar",
 * resets the home tabs to Login (plus an update tab when needed) and restarts the web link. On an
 * unknown connection error or any other exception it restarts the application and returns false.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SelveLor.Global;
using SelveLor.Home;
using SelveLor.Style;
using SelveLor.Welcome;

namespace SelveLor.Classes.Database
{
    partial class MySQLClass
    {
        public static bool ConnectNewDB(DataBases db)
        {
            // Kept off while switching; the finally turns it back on on every path, including the
            // restarts.
            StartForm.myHome.DateTimeTimer.Enabled = false;
            StartForm.myMain.CloseApplication(false);
            Vars.PORTSSTATUS = true;
            HomeForm.UPLOADSERVER = true;
            UserParameter.CurrentUser = null;

            try
            {
                

                // The settings go into the globals before openConnection, which is called with no
                // arguments.
                GlobalVars.theDBName = db.DBName;
                GlobalVars.theDBPassword = db.DBPassword;
                GlobalVars.theDBHost = db.DBHost;
                GlobalVars.theDBUser = db.DBUser;

                GlobalVars.filesHost = GlobalVars.theDBHost;

                SystemOptions.OptionsHash.Clear();

                string x = openConnection();

                // openConnection answers "yes" on success and otherwise gives error text. Text
                // starting with "Table", or naming denied access or an unknown database, leads to
                // creating the database and connecting again, and that second answer is not
                // checked. Any other text shows a note, restarts and returns false.
                if (!x.Equals("yes"))
                {
                    if (x.StartsWith("Table"))
                    {
                        createDataBase(GlobalVars.theDBName);
                        openConnection();
                    }
                    else if (x.Contains("Access denied") || x.Contains("Unknown database"))
                    {
                        createDataBase(GlobalVars.theDBName, true, GlobalVars.theDBPassword);
                        string y = openConnection();
                    }
                    else
                    {
                        ScreenMessages.GetPanel("ملاحظة", "تأكد من إعدادات محرك قاعدة البيانات", true, false, true, "موافق",
                            "إلغاء", false, null, null, null, 6, 7, 396, false, false);
                        Welcome.Globals.GlobalVars.ForceClose = true;
                        Application.Restart();
                        return false;
                    }
                }

                GlobalVars.database = db;

                try
                {
                    x = OpenLogConnection();
                    if (!x.Equals("yes"))
                    {
                        CreateLogDataBase(GlobalVars.TheLogDbName, true, GlobalVars.theDBPassword);
                        x = OpenLogConnection();
                    }
                }
                catch
                {
                }

                try
                {
                    Words.fillLangTable("ar");
                }
                catch
                {
                }

                StartForm.myHome.tabControl1.SelectedIndex = 0;
                // Removes every tab but the first, going backwards so the indexes still to be
                // removed don't shift.
                for (int i = StartForm.myHome.tabControl1.TabPages.Count - 1; i > 0; i--)
                {
                    StartForm.myHome.tabControl1.TabPages.RemoveAt(i);
                }

                StartForm.myHome.TabMethod("first", "Login", Functions.getLangStr("LogIn", ""));
                // A stored SQL-Version that isn't a number throws here and ends in the outer
                // catch, which restarts the application.
                if (DB_Version > long.Parse(SystemOptions.GetVal("SQL-Version")))
                {
                    StartForm.myHome.TabMethod("replace", "UpdateForm", Functions.getLangStr("UpdateRequired", ""));
                }

                try
                {
                    if (StartForm.myMain.WebBasedAnd != null)
                        StartForm.myMain.WebBasedAnd.CloseConnection();
                    var serverid = SystemOptions.GetVal("Server-ID");
                    // A new web link is made only when ConfigFiles/WebBased.txt exists and
                    // Server-ID is not "Files", empty or "9999".
                    if (File.Exists(@"ConfigFiles/WebBased.txt") && !serverid.Equals("Files") && !serverid.Equals("") && !serverid.Equals("9999"))
                        StartForm.myMain.WebBasedAnd = new Android.WebBased();
                }
                catch
                {
                }

                return true;
            }
            catch (Exception ex)
            {
                BeautifulDialog.Show("Message", ex.Message, Style.DialogType.Error);
                Welcome.Globals.GlobalVars.ForceClose = true;
                Application.Restart();
            }
            finally
            {
                StartForm.myHome.DateTimeTimer.Enabled = true;
            }

            return false;
        }
    }
}
