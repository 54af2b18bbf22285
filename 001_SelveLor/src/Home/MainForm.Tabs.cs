/*
 * Drives the main window's tab control. TabMethod fills the shared GlobalVars.userlog entry and
 * may force the licence screen or stop with an update warning. It then opens, reuses, replaces,
 * renames or focuses a tab according to the op string, and for the opening ops loads the named
 * form into the selected tab. A tab opened with "new" keeps the previously selected tab in its
 * Tag, and TabCloseFunction follows that link to pick the tab to show before disposing the closed
 * one on the UI thread.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Home
    {
    /// <summary>
    /// The Main Structure Window(Master window) which hold all other system's window(Sub Windows)
    /// Reached on Tab control.
    /// </summary>
    public partial class MainForm :  Form,
                                     IMessageFilter
        {
        private void TabCloseFunction(int idx = -1)
            {
            // An idx of -1 means the currently selected tab is the one being closed.
            int ind = idx == -1 ? tabControl1.SelectedIndex : idx;


            // When the closing tab's first control is tagged with "Chat" or "FingerPrint", the
            // chat flag and GlobalVars.MssgBt are reset; the earlier checks keep the index and Tag
            // accesses from failing.
            if(ind < tabControl1.Controls.Count &&

                tabControl1.Controls[ind].Controls.Count > 0 && tabControl1.Controls[ind].Controls[0].Tag != null)
                if(tabControl1.Controls[ind].Controls[0].Tag.ToString().Contains("Chat") ||
                    tabControl1.Controls[ind].Controls[0].Tag.ToString().Contains("FingerPrint"))
                    {
                    openedChat = false;
                    GlobalVars.MssgBt = "";
                    }

            try
                {
                // The selected tab's Tag is the tab it was opened from; it is returned to only if
                // that tab's own Tag is also a TabPage, otherwise the first tab is shown.
                if(tabControl1.SelectedTab.Tag is TabPage && ((TabPage)tabControl1.SelectedTab.Tag).Tag is TabPage)
                    tabControl1.SelectedTab = (TabPage)tabControl1.SelectedTab.Tag;
                else
                    tabControl1.SelectedIndex = 0;
                }
            catch(Exception e)
                {
                // Only the latest error is kept, because the file in the working directory is
                // overwritten each time.
                File.WriteAllText("eRR.txt", e.Message + Environment.NewLine + e.StackTrace);
                }

            tabControl1.Cursor = Cursors.Default;
            // The separate thread only posts the disposal with BeginInvoke, so the page is hidden
            // and disposed on the UI thread after the current handler finishes, using the index
            // captured in ind.
            System.Threading.Thread disposeThread = new System.Threading.Thread(new System.Threading.ThreadStart(delegate
            {
                try
                    {
                    StartForm.myHome.BeginInvoke(new MethodInvoker(() =>
                    {
                        try
                            {
                            tabControl1.TabPages[ind].Hide();
                            tabControl1.TabPages[ind].Tag = "deleted";
                            tabControl1.TabPages[ind].Dispose();
                            }

                        catch { }
                    }));
                    }
                catch(Exception e1)
                    {
                    Console.WriteLine(e1.ToString());
                    }
            }));
            disposeThread.Priority = System.Threading.ThreadPriority.Highest;
            disposeThread.Start();
            }

        public void ChangeCurrTabName(string title)
            {
            // Unlike ChangeTitle, this sets the text as given, with no "X  " prefix and no log
            // entry.
            tabControl1.Controls[tabControl1.SelectedIndex].Text = title;
            }

        /// <summary>
        /// تغيير اسم الصفحة للصفحة المعروضة الحالية
        /// </summary>
        /// <param name="op"></param>
        /// <param name="name"></param>
        /// <param name="title"></param>
        public void TabMethod(string op, string name, string title)
            {
            GlobalVars.LastDateUsed = DateTime.Now;
            times[0] = times[1] = -1;

            // A new log entry is built for every call, with UserId 0 when no user is logged in.
            GlobalVars.userlog = new Classes.UsersLog();
            if(UserParameter.CurrentUser != null)
                GlobalVars.userlog.UserId = UserParameter.CurrentUser.UserId;
            else GlobalVars.userlog.UserId = 0;
            GlobalVars.userlog.TDate = DateTime.Now;
            GlobalVars.userlog.Action = op;
            GlobalVars.userlog.OPName = name;
            GlobalVars.userlog.Title = title;

            // The condition is true when ConfigStatus is "Pending", "Removed", "NotExistInDB" or
            // "ErrMssgOpenSysF"; showConnect is only ever set here, not cleared.
            if(!(!TheLicenceForm.ConfigStatus.Equals("Pending")
                && !TheLicenceForm.ConfigStatus.Equals("Removed")
                && !TheLicenceForm.ConfigStatus.Equals("NotExistInDB"))
                || TheLicenceForm.ConfigStatus.Equals("ErrMssgOpenSysF"))
                StartForm.myMain.showConnect = true;


            // With showConnect set, any request turns into loading Admin_TheLicenceForm into the
            // current tab.
            if(StartForm.myMain.showConnect)
                {
                op = "first";
                name = "Admin_TheLicenceForm";
                title = "ترخيص البرنامج";
                }

            else if(name != "Login" &&
                name != "homeform" &&
                name != "UpdateForm" &&
                name != "BackUpForm" &&
                name != "TableSystemOption")
                {
                // The listed forms skip the update check, and a value of "9999" or "" disables it.
                string d = SystemOptions.GetVal("Last-Update");

                if(d != "9999" && d != "")
                    {
                    DateTime dum;
                    // If parsing fails, dum stays DateTime.MinValue, which is older than a year,
                    // so the warning appears; for example, a Last-Update thirteen months ago also
                    // shows it, and the method returns without opening or logging anything.
                    DateTime.TryParse(d, out dum);

                    if(DateTime.Now.AddYears(-1) > dum)
                        {
                        BeautifulDialog.ShowError("تنبيه",
                            "يرجى تحديث البرنامج لضمان استمرار الخدمة", RightToLeft.Yes, "", "");
                        return;
                        }
                    }
                }


            if(op.Equals("first"))
                {
                // "first" reuses the selected tab and clears it for the new form.
                tabControl1.SelectedTab.Controls.Clear();
                tabControl1.SelectedTab.Text = title;
                GlobalVars.userlog.insert();
                }
            else if(op.Equals("new"))
                {
                tabControl1.TabPages.Add(title);
                tabControl1.TabPages[tabControl1.TabPages.Count - 1].BackColor = System.Drawing.Color.White;
                // The new tab remembers the tab it was opened from, which TabCloseFunction uses to
                // return there.
                tabControl1.TabPages[tabControl1.TabPages.Count - 1].Tag = tabControl1.SelectedTab;
                tabControl1.SelectedIndex = tabControl1.TabPages.Count - 1;
                GlobalVars.userlog.insert();
                }
            else if(op.Equals("replace"))
                {
                tabControl1.SelectedTab.Text = title;
                // RemoveAt(0) drops the current form and throws if the tab has no controls.
                tabControl1.SelectedTab.Controls.RemoveAt(0);
                GlobalVars.userlog.insert();
                }
            else if(op.Equals("onlyme"))
                {
                try
                    {
                    CloseAllTabs();
                    }
                catch { }

                try
                    {
                    tabControl1.TabPages[0].Text = title;
                    tabControl1.TabPages[0].Controls.RemoveAt(0);
                    // Tabs are removed from the last one down to index 1, so the remaining indices
                    // stay valid while removing.
                    for(int i = tabControl1.TabPages.Count - 1; i > 0; i--) tabControl1.TabPages.RemoveAt(i);
                    }
                catch { }

                GlobalVars.userlog.insert();
                }
            else if(op.Equals("change"))
                {
                // "change" and "focus" return before TabLoad, and a blank title returns without
                // logging.
                if(string.IsNullOrWhiteSpace(title))
                    return;
                tabControl1.SelectedTab.Text = "X  " + title;
                GlobalVars.userlog.insert();

                return;
                }
            else if(op.Equals("focus"))
                {
                tabControl1.SelectedTab.Focus();
                GlobalVars.userlog.insert();

                return;
                }


            // فتح النموذج الموجود في الإسم
            TabLoad(name);
            // The controls that the user's privilege group does not see (PrivilegesManager) are hidden.
            Notes.PrivilegesManager.Hide(name, tabControl1.SelectedTab.Controls.Count > 0 ? tabControl1.SelectedTab.Controls[0] : null);
            }


        /// <summary>
        /// تغيير اسم الصفحة للصفحة المعروضة الحالية
        /// </summary>
        /// <param name="title"></param>
        /// <param name="PP"></param>
        public void ChangeTitle(string title, Panel PP = null)
            {
            // A blank title is ignored entirely, with no rename and no log entry.
            if(string.IsNullOrWhiteSpace(title))
                return;
            GlobalVars.userlog = new Classes.UsersLog();
            if(UserParameter.CurrentUser != null)
                GlobalVars.userlog.UserId = UserParameter.CurrentUser.UserId;
            else GlobalVars.userlog.UserId = 0;
            GlobalVars.userlog.TDate = DateTime.Now;
            GlobalVars.userlog.Action = "change";
            GlobalVars.userlog.OPName = "";
            GlobalVars.userlog.Title = title;

            // The panel's tab is renamed only when the panel sits directly on a TabPage; otherwise
            // the selected tab is renamed.
            if(PP != null)
                if(PP.Parent is TabPage)
                    {
                    TabPage t = (TabPage)PP.Parent;
                    t.Text = "X  " + title;

                    }
                else tabControl1.SelectedTab.Text = "X  " + title;
            else tabControl1.SelectedTab.Text = "X  " + title;
            GlobalVars.userlog.insert();
            }
        }
    }
