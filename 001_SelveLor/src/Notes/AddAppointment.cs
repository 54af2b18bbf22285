/*
 * Provides a form for adding, editing and deactivating appointment notes that each carry an
 * account, a room, a user, a date, start and end times and a body. The constructor binds the
 * registered-times grid and loads a note for editing when the static id is set, and PP_Paint then
 * builds the buttons and three tabs on the first paint. The field whichTab records the visible tab
 * and decides which grid the handlers refresh and whether saving, editing and deleting are
 * allowed. Saving checks the fields, copies them into the shared Times object and inserts or
 * updates it, while the time pickers correct each other so that start stays before end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;
using System.Collections.Generic;
using System.Windows.Forms.Calendar;
using SelveLor.Style;

namespace SelveLor.Notes
{
    public partial class AddAppointment : Form
    {
        /// <summary>
        /// Id of a note to open for editing when the form is built; the constructor loads it and
        /// then sets it back to -1, and FunEdit also reads it and resets it to -1.
        /// </summary>
        public static long dumNoteIdExternal = -1;
        const String dir = @"SystemFiles/Win8-Icons/";

        /// <summary>
        /// Shared record: it runs the grid queries and also holds the values being saved, and
        /// FunEdit and FunEditExternal replace it with the retrieved note.
        /// </summary>
        Classes.Times time = null;
        /// <summary>
        /// Set when a note is loaded for editing; FunSave reads it to choose update over insert and
        /// clears it, and a double-click is refused while it is set.
        /// </summary>
        bool isUpdate = false;

        List<CalendarItem> _items = new List<CalendarItem>();



        /// <summary>
        /// FunSave, FunEdit and FunDelete act only while this is 1, and the time and text handlers
        /// refresh the conflicts grid only at -1 and the suggestions only at 2.
        /// </summary>
        int whichTab = 1; /* whichTab 1==> registred times , whichTab -1==> conflicted times, whichTab 2==> suggested times */
        /// <summary>
        /// One ErrorProvider per input, each pinned to a small panel beside its field; the matching
        /// TextChanged or time handler clears it.
        /// </summary>
        ErrorProvider accountEP = new ErrorProvider();
        ErrorProvider roomEP = new ErrorProvider();
        ErrorProvider userEP = new ErrorProvider();
        ErrorProvider timeEP = new ErrorProvider();

        public AddAppointment()
        {
            InitializeComponent();
            // Searchers are made for account, room and user in that order, and each one gets the
            // next control in the form (RoomString, UserString, DateText) as its sixth argument.
            A_Searcher accountSearcher = new A_Searcher(P1, PP, AccountString, AccountId, AccountId, RoomString,   "Account");
            A_Searcher roomSearcher = new A_Searcher(P1, PP, RoomString, RoomId, RoomId, UserString,   "Resource");
            A_Searcher userSearcher = new A_Searcher(P1, PP, UserString, UserId, UserId, DateText,   "User");

            time = new Classes.Times();
            // The grid has to be bound before FunEditExternal runs below, because that method
            // removes the edited note's row from it.
            dataGridView_Times.DataSource = time.GetTimes();
            // Column 6 holds the note id that FunDelete, FunEdit and FunEditExternal parse, so the
            // grid depends on GetTimes keeping this column order.
            dataGridView_Times.Columns[6].Visible = false;
            dataGridView_Times.Columns[7].Visible = false;
            dataGridView_Times.ClearSelection();
            // Opens the externally chosen note; FunEditExternal does not reset the id itself, so
            // it is reset here and the next form opens empty.
            if (dumNoteIdExternal != -1){
                FunEditExternal(null, null);
                dumNoteIdExternal = -1;


            }


            ControlsStyle.DateTimePicker_LangProblem(DateText, "StartTime");
            // Defaults are applied only when no note was loaded, so an edited note keeps its own
            // times; DateTime.Parse of a bare time gives that time on today's date.
            if (!isUpdate) TimeStart.Value = DateTime.Parse("08:00:00");
            if (!isUpdate) TimeEnd.Value   = DateTime.Parse("08:10:00");

            // The format string uses "HH:mm:ss", so each parsed bound keeps the hour and minutes
            // of the working time on today's date.
            TimeStart.MinDate = DateTime.Parse(GlobalVars.workStartTime.ToString("HH:mm:ss"));
            // Both pickers are limited to the working day, e.g. a 08:00 to 16:00 setting allows
            // today 08:00 through today 16:00.
            TimeStart.MaxDate = DateTime.Parse(GlobalVars.workEndTime.ToString("HH:mm:ss"));
            TimeEnd.MinDate = DateTime.Parse(GlobalVars.workStartTime.ToString("HH:mm:ss"));
            TimeEnd.MaxDate = DateTime.Parse(GlobalVars.workEndTime.ToString("HH:mm:ss"));

        }

        //creat tabs those will be on the top of the panel
        void CreateMyTab(Panel MainPanel, List<Panel> PLIST, List<string> STRLIST)
        {
            // Tabs are laid out from the right edge leftward at x = width - 113*(i+1) - 3; for P2,
            // which is 830 wide, they sit at x 714, 601 and 488, each 110 wide with a 1-pixel
            // divider 2 pixels to its left.
            for (int i = 0; i < PLIST.Count; i++)
            {
                Label LSTR = new System.Windows.Forms.Label();
                LSTR.Text = STRLIST[i];
                LSTR.Cursor = System.Windows.Forms.Cursors.Hand;
                LSTR.Location = new System.Drawing.Point(MainPanel.Width - 113 * (i + 1) - 3, 4);
                LSTR.Size = new System.Drawing.Size(110, 30);
                LSTR.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                LSTR.Font = ControlsStyle.coconFont[4];
                LSTR.ForeColor = Color.White;
                LSTR.BackColor = ControlsStyle.getColor(1, 0);
                // The tag lets the click handler find every tab label among MainPanel's controls
                // and reset its colour.
                LSTR.Tag = "MyTabLabel";

                Label LL = new Label();
                LL.BackColor = Color.LightGray;
                LL.Location = new System.Drawing.Point(MainPanel.Width - 113 * (i + 1) - 3 -2, 4);
                LL.Size = new System.Drawing.Size(1, 30);

                MainPanel.Controls.Add(LSTR);
                MainPanel.Controls.Add(LL);




                EventHandler myEvent = delegate(object sender, EventArgs e)
                {
                    // The colour getColor(1, -30) marks the selected tab, so hovering recolours
                    // and plays the click sound only on tabs that are not selected.
                    if (LSTR.BackColor != ControlsStyle.getColor(1, -30))
                    {
                        LSTR.BackColor = ControlsStyle.getColor(1, 10);
                        StartForm.myMain.playClickSound();
                    }
                };
                LSTR.MouseEnter += new EventHandler(myEvent);



                EventHandler myEvent3 = delegate(object sender, EventArgs e)
                {
                    if (LSTR.BackColor != ControlsStyle.getColor(1, -30))
                        LSTR.BackColor = ControlsStyle.getColor(1, 0);
                };
                LSTR.MouseLeave += new EventHandler(myEvent3);


                // TP and LSTR are declared inside the loop, so each closure keeps its own label
                // and panel instead of the last iteration's.
                Panel TP = PLIST[i];
                EventHandler myEvent2 = delegate(object sender, EventArgs e)
                {
                    // Every tagged label goes back to the normal colour first, so exactly one tab
                    // shows the selected colour afterwards.
                    for (int j = 0; j < MainPanel.Controls.Count; j++)if (MainPanel.Controls[j].Tag != null) if (MainPanel.Controls[j].Tag.ToString() == "MyTabLabel") MainPanel.Controls[j].BackColor = ControlsStyle.getColor(1, 0);
                    LSTR.BackColor = ControlsStyle.getColor(1, -30);
                    // Tabs are told apart by comparing the label text with the localized strings
                    // that PP_Paint passed in STRLIST.
                    if (LSTR.Text == Global.Functions.getLangStr("conflictedDates"))
                    {
                        
                        whichTab = -1;

                        // An empty room or account id is sent as "-1".
                        string roomStr = !(RoomId.Text.Trim() != "") ? "-1" : RoomId.Text;
                        dataGridView_conflicts.DataSource = time.GetConflictedTimes(DateText.Value, TimeStart.Value, TimeEnd.Value, roomStr, AccountId.Text.Trim() != "" ? AccountId.Text : "-1");
                        dataGridView_conflicts.Columns[6].Visible = false;
                        setButtons();

                    }
                    if (LSTR.Text == Global.Functions.getLangStr("registeredDates"))
                    {
                        whichTab = 1;
                        dataGridView_Times.DataSource = time.GetTimes();
                        dataGridView_Times.Columns[6].Visible = false;
                        dataGridView_Times.Columns[7].Visible = false;
                        dataGridView_Times.ClearSelection();
                        setButtons();

                    }

                    if (LSTR.Text == Global.Functions.getLangStr("suggestedDates"))
                    {
                        whichTab = 2;
                        renderSuggestedTimes();
                        setButtons();

                    }
                    // All panels are hidden, then the chosen one is shown below the tab row at the
                    // right, e.g. x = 830 - 801 - 5 = 24, y = 35.
                    for (int k = 0; k < PLIST.Count; k++)PLIST[k].Visible = false;
                    TP.Location = new System.Drawing.Point(MainPanel.Width - TP.Width - 5, 35);
                    TP.Visible = true;
                };

                LSTR.MouseClick += new MouseEventHandler(myEvent2);

                // The first tab also gets the right-edge divider and is clicked at once, so the
                // registered-times panel is the one shown when the form opens.
                if (i == 0)
                {
                    Label L = new Label();
                    L.BackColor = Color.LightGray;
                    L.Location = new System.Drawing.Point(MainPanel.Width - 5, 4);
                    L.Size = new System.Drawing.Size(1, 30);
                    MainPanel.Controls.Add(L);
                    myEvent2(null, null);
                }

            }

        }



        /// <summary>
        /// Treats every control in PP whose type name ends with PictureBox as a button and expects
        /// each to have at least one child, since Controls[0] is read.
        /// </summary>
        public void setButtons()
        {
            if (whichTab == 1)
            {
                // On the registered tab the buttons turn green and get hover handlers and the hand
                // cursor.
                for (int i = 0; i < PP.Controls.Count; i++)
                {
                    if (PP.Controls[i].GetType().ToString().EndsWith("PictureBox"))
                    { 
                        PP.Controls[i].BackColor = Color.FromArgb(148, 193, 31);
                        PP.Controls[i].MouseEnter += new EventHandler(ControlsStyle.Win8Box_MouseEnter);
                        PP.Controls[i].MouseLeave += new EventHandler(ControlsStyle.Win8Box_MouseLeave);
                        PP.Controls[i].Controls[0].MouseEnter += new EventHandler(ControlsStyle.Win8Box_MouseEnter);
                        PP.Controls[i].Controls[0].MouseLeave += new EventHandler(ControlsStyle.Win8Box_MouseLeave);
                        PP.Controls[i].Cursor = Cursors.Hand;}

                }
            }
            else
            {
                // On the other tabs each button except the one whose child text is the localized
                // Back turns grey and loses its hover handlers, so Back stays usable.
                for (int j = 0; j < PP.Controls.Count; j++)
                {
                    if (PP.Controls[j].GetType().ToString().EndsWith("PictureBox"))
                        if (PP.Controls[j].Controls[0].Text != Global.Functions.getLangStr("Back"))
                        {
                            PP.Controls[j].BackColor = Color.LightGray;
                            PP.Controls[j].MouseEnter -= new EventHandler(ControlsStyle.Win8Box_MouseEnter);
                            PP.Controls[j].MouseLeave -= new EventHandler(ControlsStyle.Win8Box_MouseLeave);
                            PP.Controls[j].Controls[0].MouseEnter -= new EventHandler(ControlsStyle.Win8Box_MouseEnter);
                            PP.Controls[j].Controls[0].MouseLeave -= new EventHandler(ControlsStyle.Win8Box_MouseLeave);
                            PP.Controls[j].Cursor = Cursors.Default;
                        }

                }
            }
        }
        /// <summary>
        /// Limits PP_Paint's setup to the first paint, since later paints would otherwise add the
        /// buttons and tabs again.
        /// </summary>
        bool firstTime = true;
        private void PP_Paint(object sender, PaintEventArgs e) // تحميل الصفحة  
        {
            if (!firstTime) return;
            firstTime = false;
            // The three buttons must exist before setButtons runs below, because it styles
            // whatever button controls are in PP.
            ControlsStyle.Win8Box60(PP, 660, 1, "FunBack", Global.Functions.getLangStr("Back"), new EventHandler(this.FunBack), null, true);
            ControlsStyle.Win8Box60(PP, 800, 1, "FunSave", Global.Functions.getLangStr("Save"), new EventHandler(this.FunSave), null, true);
            ControlsStyle.Win8Box60(PP, 730, 1, "FunDelete", Global.Functions.getLangStr("Delete"), new EventHandler(this.FunDelete), null, true);

            ControlsStyle.PanelBackground(P2, 1, 4);
            ControlsStyle.PanelBackground(P2_1, 1, 4);
            ControlsStyle.PanelBackground(P2_2, 1, 4);
            ControlsStyle.PanelBackground(P1, 1,4);

            setButtons();
            PP.BackColor = ControlsStyle.getColor(0, 0);
            List<string> STR = new List<string>();
            List<Panel> PL = new List<Panel>();
            STR.Add(Global.Functions.getLangStr("registeredDates"));
            PL.Add(P2_1);
            STR.Add(Global.Functions.getLangStr("conflictedDates"));
            PL.Add(P2_2);
            STR.Add(Global.Functions.getLangStr("suggestedDates"));
            PL.Add(P2_3);
            // The list order sets the tab order, so registered dates comes first and is the tab
            // that is auto-selected.
            CreateMyTab(P2, PL, STR);

        }


        private void FunDelete(object sender, EventArgs e) //حذف
        {
            MessageBox.Show("قم بتغيره لdeactivation بدل حذف ");
            // Deleting is allowed only on the registered tab; the id comes from hidden column 6,
            // the note is deactivated through the Times object and the row is removed from the
            // grid without a reload.
            if (whichTab != 1) return;

            if (dataGridView_Times.SelectedRows.Count > 0)
            {
                if (MessageBox.Show("هل تود حذف الموعد", "تأكيد الحذف", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    long id = long.Parse(dataGridView_Times.Rows[dataGridView_Times.SelectedRows[0].Index].Cells[6].Value.ToString());
                    time.retrieve(id, 0);
                    time.deActivateN();
                    dataGridView_Times.Rows.RemoveAt(dataGridView_Times.SelectedRows[0].Index);
                }
            }
            else MessageBox.Show("اختر عنصر للحذف", "اختيار عنصر");
        }

        private void FunEdit(object sender, EventArgs e)
        {
            // Runs only on the registered tab with a selected row; the id comes from column 6
            // unless an external id is waiting, which is used and then reset.
            if (whichTab != 1) return;
            if (dataGridView_Times.SelectedRows.Count > 0 && dataGridView_Times.Rows[dataGridView_Times.SelectedRows[0].Index].Selected)
            {
                isUpdate = true;
                long id;
                if (dumNoteIdExternal == -1)
                    id = long.Parse(dataGridView_Times.SelectedRows[0].Cells[6].Value.ToString());
                else {
                    id = dumNoteIdExternal;
                    dumNoteIdExternal = -1;
                }
                // The edited note becomes the shared record, so the later save updates this
                // object.
                time = Times.retreiveTime(id);


                Classes.Accounts AC = new Classes.Accounts();
                // The account, room and user names are looked up by their stored ids, and the id
                // labels are filled so that FunSave's checks pass.
                AC.retreiveAccount(time.NoteAccountId, "", null);
                AccountString.Enabled = false;
                AccountString.Text = AC.AccountString;
                AccountString.Enabled = true;
                AccountId.Text = time.NoteAccountId.ToString();


                Resources RE = new Resources();
                RE.retreiveResource1(time.NoteRoomId.Value);
                RoomString.Enabled = false;
                RoomString.Text = RE.ResourceString;
                RoomString.Enabled = true;
                RoomId.Text = time.NoteRoomId.ToString();


                Users U = new Users();
                U.retreiveUser(time.NoteUsers, null);
                UserString.Enabled = false;
                UserString.Text = U.UserString;
                UserString.Enabled = true;
                UserId.Text = time.NoteUsers.ToString();

                DateText.Value = time.NoteDate1;
                // The time goes onto MinDate's date so that the value falls inside the picker's
                // range, e.g. a stored 14:30 becomes today 14:30.
                TimeStart.Value = new DateTime(TimeStart.MinDate.Year,
                TimeStart.MinDate.Month,
                TimeStart.MinDate.Day,
                time.NoteDate2.Hour,
                time.NoteDate2.Minute,
                time.NoteDate2.Second
                );
                TimeEnd.Value = new DateTime(TimeEnd.MinDate.Year,
                    TimeEnd.MinDate.Month,
                    TimeEnd.MinDate.Day,
                    time.NoteDate3.Hour,
                    time.NoteDate3.Minute,
                    time.NoteDate3.Second
                    );

                noteString.Text = time.NoteBody;


                // The edited row is removed from the grid; the grid is filled again from GetTimes
                // once the note is saved.
                dataGridView_Times.Rows.RemoveAt(dataGridView_Times.SelectedRows[0].Index);





            }
        }
        /// <summary>
        /// Fills the fields like FunEdit but from dumNoteIdExternal, with no tab or selection
        /// check; it is called from the constructor before the picker ranges are set.
        /// </summary>
        private void FunEditExternal(object sender, EventArgs e)
        {
            isUpdate = true;
            long id = dumNoteIdExternal;
          
            time = Times.retreiveTime(id);


            Classes.Accounts AC = new Classes.Accounts();
            AC.retreiveAccount(time.NoteAccountId, "", null);
            AccountString.Enabled = false;
            AccountString.Text = AC.AccountString;
            AccountString.Enabled = true;
            AccountId.Text = time.NoteAccountId.ToString();


            Resources RE = new Resources();
            RE.retreiveResource1(time.NoteRoomId.Value);
            RoomString.Enabled = false;
            RoomString.Text = RE.ResourceString;
            RoomString.Enabled = true;
            RoomId.Text = time.NoteRoomId.ToString();


            Users U = new Users();
            U.retreiveUser(time.NoteUsers, null);
            UserString.Enabled = false;
            UserString.Text = U.UserString;
            UserString.Enabled = true;
            UserId.Text = time.NoteUsers.ToString();

            DateText.Value = time.NoteDate1;
            // DateTime.Today is used here where FunEdit uses MinDate's date; both give today.
            TimeStart.Value = new DateTime(DateTime.Today.Year,
            DateTime.Today.Month,
            DateTime.Today.Day,
            time.NoteDate2.Hour,
            time.NoteDate2.Minute,
            time.NoteDate2.Second
            );
            TimeEnd.Value = new DateTime(DateTime.Today.Year,
                DateTime.Today.Month,
                DateTime.Today.Day,
                time.NoteDate3.Hour,
                time.NoteDate3.Minute,
                time.NoteDate3.Second
                );

            noteString.Text = time.NoteBody;




            // Removes rows whose hidden id column has the same text as the loaded note's id.
            for (int i = 0; i < dataGridView_Times.RowCount; i++)
            {
                if (dataGridView_Times[6, i].Value.ToString().Equals(id.ToString())){
                    dataGridView_Times.Rows.RemoveAt(i);
                    
                }
            }



        }

        private void FunBack(object sender, EventArgs e)//الذهاب للخلف
        {
            // Leaving the form closes its tab through the home form.
            StartForm.myHome.TabClose(false, null);
        }
        /// <summary>
        /// Copies the inputs into the shared record, keeping only the date part of NoteDate1, and
        /// gives the remaining fields fixed values; int.Parse of RoomId relies on FunSave having
        /// checked that it is not empty.
        /// </summary>
        private bool extractData()
        {
            time.NoteF = 'Y';
            time.NoteAccountId = AccountId.Text;
            time.NoteRoomId = int.Parse(RoomId.Text);
            time.NoteDate1 = DateText.Value;
            time.NoteDate1 = time.NoteDate1.Date;
            time.NoteDate2 = TimeStart.Value;
            time.NoteDate3 = TimeEnd.Value;
            time.NoteUsers = UserId.Text;
            time.NoteBody = noteString.Text;

            time.NoteTitle = "";
            time.NoteType = "";
            time.NoteF1 = "";
            time.NoteF2 = "";
            time.NoteF3 = "";
            time.NoteCategory = 'A';
            time.NoteRepetition = "";
            time.NotePriority = 0;

            // The save goes on only if the stored start and end pass validateTime.
            return validateTime(time.NoteDate2, time.NoteDate3);
               
        }
        /// <summary>
        /// Compares a and b as full DateTimes but checks working hours on the pickers' values;
        /// fails when a &gt;= b or either picker lies outside the working minutes, e.g. 08:00 to
        /// 16:00 gives 480 to 960, so a 07:50 start (470) fails.
        /// </summary>
        bool validateTime(DateTime a, DateTime b)
        {
            bool ok = true;
            if (DateTime.Compare(a, b) > 0 || DateTime.Compare(a, b) == 0 || getMinutes(TimeStart.Value) < getMinutes(GlobalVars.workStartTime) || getMinutes(TimeStart.Value) > getMinutes(GlobalVars.workEndTime)) {
                ok = false;
            }
            if ((getMinutes(TimeEnd.Value) < getMinutes(GlobalVars.workStartTime) || getMinutes(TimeEnd.Value) > getMinutes(GlobalVars.workEndTime)))
            { ok = false; }
            // Every failure sets the out-of-working-hours error; callers may replace that text
            // afterwards.
            if (!ok) timeEP.SetError(timeErrorP, Global.Functions.getLangStr("outWorkingHours"));
            return ok;
        }
        public void FunSave(object sender, EventArgs e) // حفظ الموعد
        {
            // All missing fields are flagged before returning, so the user sees every error at
            // once and not only the first.
            if (whichTab != 1) return;
            bool isError = false;
            if (AccountId.Text.Trim().Equals("")) 
            {
                accountEP.SetError(accountErrorP, Global.Functions.getLangStr("enterAccName"));
                isError = true;
            }
            if (RoomId.Text.Trim().Equals(""))
            {
                roomEP.SetError(roomErrorP, Global.Functions.getLangStr("enterRoomNb"));
                isError = true;
            }
            if (UserId.Text.Trim().Equals(""))
            {
                userEP.SetError(userErrorP, Global.Functions.getLangStr("enterUsrName"));
                isError = true;
            }

            if (!validateTime(TimeStart.Value, TimeEnd.Value)) //check if start date is less than end date
            {
                timeEP.SetError(timeErrorP, Global.Functions.getLangStr("enterCorrectTime"));
                isError = true;
            }
            if(isError) return;
            // extractData runs validateTime again, this time on the values stored in the record.
            if (!extractData()) return;
            if (isUpdate) 
            {
                // The edit flag is cleared before the update, so a failed update leaves the form
                // in insert mode; the grid is filled again either way.
                isUpdate = false;
                if(!time.update())
                    MessageBox.Show(Global.Functions.getLangStr("ErrorUpdating"), Global.Functions.getLangStr("Error"));
                else
                {
                    
                    AccountString.Text = "";
                    UserString.Text = "";
                    RoomString.Text = "";
                    noteString.Text = "";
                    UserId.Text = "";
                    AccountId.Text = "";
                    RoomId.Text = "";

                }
                dataGridView_Times.DataSource = time.GetTimes();
            }
            else {
                // Fields are cleared only after a successful insert, so a failed insert keeps the
                // user's input.
                if (time.insert())
                {
                    dataGridView_Times.DataSource = time.GetTimes();
                    AccountString.Text = "";
                    UserString.Text = "";
                    RoomString.Text = "";
                    noteString.Text = "";
                    UserId.Text = "";
                    AccountId.Text = "";
                    RoomId.Text = "";

                }
                else MessageBox.Show(Global.Functions.getLangStr("ErrorAdding"), Global.Functions.getLangStr("Error"));
            }
        }




        private void dataGridView_Times_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void dataGridView_Times_KeyDown(object sender, KeyEventArgs e) //حذف عن طريق زر فحذف
        {
            if (e.KeyCode == Keys.Delete)
                FunDelete(null, null);
        }

        private void DateText_ValueChanged(object sender, EventArgs e)
        {
            
            // The conflicts grid is refreshed for the new date only when the times are valid and
            // the conflicts tab is shown.
            if(validateTime(TimeStart.Value,TimeEnd.Value))
                if ( whichTab==-1)
                    dataGridView_conflicts.DataSource = time.GetConflictedTimes(DateText.Value, TimeStart.Value, TimeEnd.Value, RoomId.Text.Trim() != "" ? RoomId.Text : "-1", AccountId.Text.Trim() != "" ? AccountId.Text : "-1");
        }
        /// <summary>
        /// The first ValueChanged event is ignored, so the constructor's own assignment does not
        /// start the correction and refresh below.
        /// </summary>
        bool isTimeStart_ValueChanged = true;
        private void TimeStart_ValueChanged(object sender, EventArgs e)
        {
            if (isTimeStart_ValueChanged) { isTimeStart_ValueChanged = false; }
            else
            {
                timeEP.Clear();
                if (!validateTime(TimeStart.Value, TimeEnd.Value))
                {
                    try
                    {
                        // The end is moved to the start's hour with the end's minute plus one;
                        // e.g. start 10:45 and end 10:30 give an end of 10:31, which makes
                        // TimeEnd_ValueChanged pull the start to 10:30, and the pair then passes
                        // validation. At minute 59 the constructor throws, and the catch leaves
                        // the end as it was.
                        TimeEnd.Value = new DateTime(TimeStart.Value.Year,
                                                 TimeStart.Value.Month,
                                                 TimeStart.Value.Day,
                                                 TimeStart.Value.Hour,
                                                 TimeEnd.Value.Minute + 1 >= 0 ? TimeEnd.Value.Minute + 1 : 0,
                                                 TimeStart.Value.Second);
                    }
                    catch (Exception x) { }

                }
                if (whichTab == -1)
                    dataGridView_conflicts.DataSource = time.GetConflictedTimes(DateText.Value, TimeStart.Value, TimeEnd.Value, RoomId.Text.Trim() != "" ? RoomId.Text : "-1", AccountId.Text.Trim() != "" ? AccountId.Text : "-1");
                // The suggestions follow the new start time, as does the conflicts grid on its
                // tab.
                if (whichTab == 2) renderSuggestedTimes();
            }

        }
        /// <summary>
        /// The first end-time change is skipped in the same way as the start time.
        /// </summary>
        bool isTimeEnd_ValueChanged = true;
        private void TimeEnd_ValueChanged(object sender, EventArgs e)
        {
            if (isTimeEnd_ValueChanged) { isTimeEnd_ValueChanged = false; }
            else
            {
                timeEP.Clear();
                if (!validateTime(TimeStart.Value, TimeEnd.Value))
                {
                    try
                    {
                        // The start is moved to the end's hour with one minute less, e.g. start
                        // 10:20 and end 10:15 give a start of 10:14; a minute of 0 becomes 59 in
                        // the same hour, which sets off a further round of corrections through
                        // TimeStart_ValueChanged.
                        TimeStart.Value = new DateTime(TimeEnd.Value.Year,
                                                 TimeEnd.Value.Month,
                                                 TimeEnd.Value.Day,
                                                 TimeEnd.Value.Hour,
                                                 TimeEnd.Value.Minute - 1 >= 0 ? TimeEnd.Value.Minute - 1 : 59,
                                                 TimeEnd.Value.Second);
                    }
                    catch (Exception x) { }

                }
                if (whichTab == -1)
                    dataGridView_conflicts.DataSource = time.GetConflictedTimes(DateText.Value, TimeStart.Value, TimeEnd.Value, RoomId.Text.Trim() != "" ? RoomId.Text : "-1", AccountId.Text.Trim() != "" ? AccountId.Text : "-1");
                if (whichTab == 2) renderSuggestedTimes();
            }

        }

        private void AccountString_TextChanged(object sender, EventArgs e)
        {
            // Only the account error is cleared.
            accountEP.Clear();

            
            
        }

        private void RoomString_TextChanged(object sender, EventArgs e)
        {
            roomEP.Clear();
            // A room change refreshes the conflicts grid when the times are valid and the
            // conflicts tab is shown.
            if (validateTime(TimeStart.Value, TimeEnd.Value))
                if (whichTab == -1)
                    dataGridView_conflicts.DataSource = time.GetConflictedTimes(DateText.Value, TimeStart.Value, TimeEnd.Value, RoomId.Text.Trim() != "" ? RoomId.Text : "-1", AccountId.Text.Trim() != "" ? AccountId.Text : "-1");

            
        }

        private void UserString_TextChanged(object sender, EventArgs e)
        {
            userEP.Clear();
            // renderSuggestedTimes returns at once unless the suggestions tab is shown.
            renderSuggestedTimes();
            
        }

        private void dataGridView_Times_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A second note cannot be opened while one is being edited, so unsaved values are not
            // overwritten.
            if (isUpdate)
            {
                System.Windows.Forms.MessageBox.Show("يوجد ملاحظة في التعديل, قم بحفظها قبل المتابعة", "حفظ البيانات");
            }
            else { 
                FunEdit(null, null); 
            }
        }

        /// <summary>
        /// The Delete key in the registered grid goes through the same checks and confirmation as
        /// the delete button.
        /// </summary>
        private void dataGridView_Times_KeyDown_1(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                FunDelete(null, null);
        }

        private void P2_1_Paint(object sender, PaintEventArgs e)
        {

        }



        /// <summary>
        /// Reads "HH:mm" from the first five characters, hour at 0-1 and minutes at 3-4; e.g.
        /// "09:30:00" gives 570. Text shorter than 5 characters or not numeric gives -1.
        /// </summary>
        int getMinutes(string dum)
        {
            if (dum.Length < 5) return -1;
            int hour, minutes, total;
            try
            {
                hour = int.Parse(dum.Substring(0, 2));
            }
            catch (Exception x) { return -1; }
            try
            {
                minutes = int.Parse(dum.Substring(3, 2));
            }
            catch (Exception x) { return -1; }
            total = hour * 60 + minutes;
            return total;

        }
        int getMinutes(DateTime dum)
        {
            // Midnight hours count as the end of the day, so 00:15 gives 1455 and compares after
            // 23:59, while 09:30 gives 570.
            if (dum.Hour == 0) return 1440 + dum.Minute;
            return dum.Hour * 60 + dum.Minute;

        }
        int abs(int dum)
        {
            if (dum < 0) return -dum;
            return dum;
        }



        /// <summary>
        /// Checks a slot against every row of the conflicts grid, reading columns 1 and 2 as that
        /// row's start and end; the slot's minutes are computed directly, so 00:xx counts as 0
        /// here.
        /// </summary>
        bool isConflict(DateTime actualS, DateTime actualE, int roomNB)
        {
            if (dataGridView_conflicts.RowCount != 0)
            {
                for (int j = 0; j < dataGridView_conflicts.RowCount; j++)
                {
                            // Overlap test: e.g. slot 09:40-10:10 (580-610) against row
                            // 09:20-09:40 (560-580) gives 580 <= 580 and 560 < 610, so slots that
                            // only touch at the row's end count as conflicts.
                            if (
                                (actualS.Hour * 60 + actualS.Minute) <= getMinutes(dataGridView_conflicts[2, j].Value.ToString()) &&
                                getMinutes(dataGridView_conflicts[1, j].Value.ToString()) < (actualE.Hour * 60 + actualE.Minute)
                                || (actualS.Hour * 60 + actualS.Minute) < getMinutes(dataGridView_conflicts[1, j].Value.ToString()) &&
                                getMinutes(dataGridView_conflicts[2, j].Value.ToString()) <= (actualE.Hour * 60 + actualE.Minute)) return true;
                    }
            }

            return false;
        }
        bool IsContained(DateTime start1, DateTime end1, DateTime start2, DateTime end2)
        {
            // Works in minutes of the day; an end at or before its start is taken as crossing
            // midnight and gets 1440 added.
            int s1 = start1.Hour * 60 + start1.Minute,
                e1 = end1.Hour * 60 + end1.Minute,
                s2 = start2.Hour * 60 + start2.Minute,
                e2 = end2.Hour * 60 + end2.Minute;

            if (e1 <= s1)
            {
                e1 += 24 * 60;
            }
            if (e2 <= s2)
            {
                e2 += 24 * 60;
            }

            // True when the second range lies inside the first, e.g. 22:00-02:00 (1320-1560)
            // contains 23:00-01:00 (1380-1500).
            return s1 <= s2 && e1 >= e2;
        }
        bool isOneWay(DateTime st1, DateTime end1)
        {
            // Returns true for any input.
            return true;




        }

        private void renderSuggestedTimes()
        {
            if (whichTab != 2) return;
            int maxNB = 0;
            // The grid is emptied first, so a call that stops early leaves no old suggestions.
            dataGridView_suggestedTimes.Rows.Clear();
            dataGridView_suggestedTimes.Refresh();
            if (UserString.Text.Trim() == "") { userEP.SetError(userErrorP, Global.Functions.getLangStr("enterUsrName")); }

            else
            {
                if (!validateTime(TimeStart.Value, TimeEnd.Value)) { return; }
                // The conflicts grid is filled again first because isConflict reads its rows;
                // without this the suggestions would be tested against stale data.
                dataGridView_conflicts.DataSource = time.GetConflictedTimes(DateText.Value, TimeStart.Value, TimeEnd.Value, RoomId.Text.Trim() != "" ? RoomId.Text : "-1", AccountId.Text.Trim() != "" ? AccountId.Text : "-1");
                int st1, end1;
                st1 = TimeStart.Value.Hour * 60 + TimeStart.Value.Minute;
                end1 = TimeEnd.Value.Hour * 60 + TimeEnd.Value.Minute;
                // The slot length is the chosen range's length in minutes, e.g. 10:00-10:30 gives
                // 30, so candidates run 08:00-08:30, 08:30-09:00 and so on from the working start.
                int duration = abs(st1 - end1);
                DateTime actualS;
                actualS = new DateTime();
                TimeSpan d = new TimeSpan(duration / 60, duration % 60, 0);
                actualS = GlobalVars.workStartTime;
                
                // Candidates advance by whole slot lengths until the start reaches the working
                // end, so the last slot may run past it.
                for (; actualS < GlobalVars.workEndTime; actualS = (actualS.Add(d)))
                {
                    if (!isConflict(actualS, actualS.Add(d), 0))
                    {
                        maxNB++;
                        // The date column shows GlobalVars.NowDate and not the picked date, and
                        // the room column is left empty.
                        dataGridView_suggestedTimes.Rows.Add(
                        GlobalVars.NowDate.Date.ToShortDateString(),
                        actualS.ToString("hh:mm tt"),
                        actualS.Add(d).ToString("hh:mm tt"),
                        "");
                        // The check follows the increment, so at most 26 suggestions are added.
                        if (maxNB > 25) return;
                    }
                }

                

            }


        }





    }
}
