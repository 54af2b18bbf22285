/*
 * Edits one appointment record inside a Windows Forms tab. The constructor loads an existing
 * record by id or starts a blank one. The first paint of the root panel styles the controls,
 * attaches search boxes for account, user and room, fills in defaults and then the stored values.
 * Changing the start time, end time or room text redraws whichever of two overlapping grids its
 * radio button selects: free slots computed locally from the room's bookings within work hours, or
 * bookings returned by the conflict query. Saving validates the inputs, rejects overlaps, copies
 * the controls into the shared record and inserts or updates it according to _FormType, switching
 * to update after a successful insert.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using SelveLor.Classes;
using SelveLor.Style;

namespace SelveLor.Notes.Appointments
{
    public class Appointment : Form
    {
        /// <summary>
        /// The record being edited. The constructor replaces it after retrieval and BuildTimeObject
        /// fills it before each save; its NoteId identifies the record's own row in conflict
        /// results.
        /// </summary>
        private Times _Time;
        /// <summary>
        /// 0 makes the next save insert and 1 makes it update; set in the constructor and again by
        /// SetFormType once an insert succeeds.
        /// </summary>
        private int _FormType;

        /// <summary>
        /// Root panel holding every control; it also hosts the status bar messages, and its Paint
        /// event drives the one-time setup.
        /// </summary>
        public Panel PP;
        private Panel P_Tab1;
        private Label label_MainHeader;
        private Button button1;
        private CustomButton btn_Back;
        private CustomButton btn_NewForm;
        private CustomButton btn_SaveAppointment;
        private Panel P1;
        private Label lbl_accId;
        private Label L01;
        private TextBox txt_AccountString;
        private Label label7;
        private Label lbl_UserId;
        private TextBox txt_UserString;
        private Label label8;
        private Label lbl_RoomId;
        private TextBox txt_RoomString;
        private Label label_SecondMainHeader;
        private Label label1;
        private DateTimePicker txt_EndTime;
        private Label label4;
        private DateTimePicker txt_StartTime;
        private Label label2;
        private DateTimePicker txt_Date;
        private Label label6;
        private TextBox txt_Note;
        private Label lbl_TimeGridView;
        private DataGridView grd_ConflictTimes;
        private DataGridView grd_suggestedTimes;
        private DataGridViewTextBoxColumn col_Date;
        private DataGridViewTextBoxColumn col_startApp;
        private DataGridViewTextBoxColumn col_endApp;
        private DataGridViewTextBoxColumn col_room;
        private RadioButton rdb_AllowSuggestedTimes;
        private RadioButton rdb_AllowConflictTimes;

        /// <summary>
        /// Keeps PP_Paint's setup to the first paint, since Paint fires again on every redraw and
        /// would otherwise recreate the searchers and reset the fields.
        /// </summary>
        private bool IsPP_Paint = false;

        private IContainer components = null;

        public Appointment(String TimeId)
        {

            InitializeComponent();
            // TryParse sets the value to 0 on failure, so a non-numeric id still reaches the
            // lookup as id 0; only a null result from retreiveTime keeps the form in insert mode.
            long tempTimeId = -1;
            long.TryParse(TimeId, out tempTimeId);

            _FormType = 0;
            _Time = new Times();

            if (tempTimeId > -1)
            {
                _Time = Times.retreiveTime(tempTimeId);

                if (_Time == null)
                {
                    _Time = new Times();
                    _FormType = 0;
                   
                }
                else
                {
                    _FormType = 1;
                   
                }
            }

            SetFormType(_FormType);

            // Both time pickers start at the same moment, which ValidateInputData would reject as
            // shorter than one minute, so new appointments get a usable range.
            if (_FormType == 0) {
                label_MainHeader.Text = "اضافة موعد جديد " + "0000";
                txt_EndTime.Value = txt_EndTime.Value.AddHours(1); // add one hors to end time by default
            }
            else
                label_MainHeader.Text = "تعديل موعد  " + _Time.NoteId;

            // The room caption and the suggestion grid's room column take the localized resource
            // name, overriding the designer text.
            label8.Text = Global.Functions.getLangStr("ResourceName");

            grd_suggestedTimes.Columns["col_room"].HeaderText = Global.Functions.getLangStr("ResourceName");

        }

        private void PP_Paint(object sender, PaintEventArgs e)
        {
            if (!IsPP_Paint)
            {
                IsPP_Paint = true;

                PP.BackColor = ControlsStyle.getColor(0, 0);
                ControlsStyle.PanelBackground(P1, 1, 4);
                ControlsStyle.DateTimePicker_LangProblem(txt_Date, "EndDate");
                ControlsStyle.DateTimePicker_LangProblem(txt_StartTime, "Time");
                ControlsStyle.DateTimePicker_LangProblem(txt_EndTime, "Time");

                ControlsStyle.PanelBackground(P_Tab1, 1, 4);

                ControlsStyle.HeaderLabelStyle(label_MainHeader, P1);
                ControlsStyle.HeaderLabelStyle(label_SecondMainHeader, P_Tab1);

                
                // Each searcher binds a text box to the label that receives the chosen id;
                // validation and BuildTimeObject read those labels, not the text the user sees.
                SelveLor.Classes.A_Searcher searcher;
                searcher = new SelveLor.Classes.A_Searcher(P1, PP, txt_AccountString, lbl_accId, lbl_accId, txt_UserString, "AccountChild", 4, 4, 0, false, false, true);
                searcher = new SelveLor.Classes.A_Searcher(P1, PP, txt_UserString, lbl_UserId, lbl_UserId, txt_RoomString, "User", 3, 3, 0, false, false, true);
                searcher = new SelveLor.Classes.A_Searcher(P1, PP, txt_RoomString, lbl_RoomId, lbl_RoomId, txt_RoomString, "Resource", 3, 3, 0, false, false, true);

                // Account default comes from global values, while user and room defaults below
                // come from the current user's profile and default resource.
                if (!String.IsNullOrWhiteSpace(Welcome.Globals.GlobalVars.userId))
                {

                    Welcome.Globals.FunctionsClass.PopulateSercherValue(lbl_accId, txt_AccountString, Welcome.Globals.GlobalVars.parameter2);

                }

                if (Global.UserParameter.CurrentUser != null)
                {
                    Welcome.Globals.FunctionsClass.PopulateSercherValue(lbl_UserId, txt_UserString, Global.UserParameter.CurrentUser.UserString);



                    Resources defRoom = Resources.retreiveResource(int.Parse(Global.UserParameter.CurrentUser.DefResource));
                    if (defRoom != null)
                        Welcome.Globals.FunctionsClass.PopulateSercherValue(lbl_RoomId, txt_RoomString, defRoom.ResourceString);


                }


                // Runs after the defaults so that, in update mode, the stored account, user, room
                // and times replace them.
                LoadTimeData();
            }
        }

        /// <summary>
        /// Any value other than 0 or 1 leaves _FormType unchanged.
        /// </summary>
        private void SetFormType(int formType)
        {
            switch (formType)
            {
                case 0:
                    this._FormType = 0;
                    break;

                case 1:
                    this._FormType = 1;
                    break;
            }
        }

        

        private void btn_Back_Click(object sender, EventArgs e)
        {
            Welcome.StartForm.myHome.TabClose(false, null);
        }

        private void btn_NewForm_Click(object sender, EventArgs e)
        {
            Welcome.StartForm.myHome.TabMethod("new", "Appointment", "موعد جديد");
        }

        /// <summary>
        /// Order matters: validation must pass before BuildTimeObject parses the room id, and the
        /// insert or update result picks the status message; both branches reload the controls from
        /// the saved record on success.
        /// </summary>
        private void btn_SaveAppointment_Click(object sender, EventArgs e)
        {
            string validatemessage = ValidateData();
            if (!String.IsNullOrWhiteSpace(validatemessage))
            {
                ControlsStyle.StatusBarStyle(PP, validatemessage, true, 20, 850, 60, 488, 2000, false);
                return;
            }

            // Placed after validation because BuildTimeObject calls int.Parse on lbl_RoomId, which
            // ValidateInputData has already confirmed is not blank.
            BuildTimeObject();

            switch (_FormType)
            {
                case 0:
                    if (_Time.insert())
                    {
                        // From here on, pressing save updates this record instead of inserting
                        // another one.
                        SetFormType(1);
                        ControlsStyle.StatusBarStyle(PP, "تمت الإضافة بنجاح", false, 20, 850, 60, 488, 2000, false);
                        label_MainHeader.Text = "تعديل موعد  " + _Time.NoteId;
                        LoadTimeData();
                    }
                    else
                    {
                        ControlsStyle.StatusBarStyle(PP, "حدث خطأ في اضافة الموعد", false, 20, 850, 60, 488, 2000, false);

                    }


                    break;

                case 1:

                    if (_Time.update())
                    {
                        ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, 20, 850, 60, 488, 2000, false);
                        label_MainHeader.Text = "تعديل موعد  " + _Time.NoteId;
                        LoadTimeData();
                    }
                    else
                    {
                        ControlsStyle.StatusBarStyle(PP, "حدث خطأ في تعديل الموعد", false, 20, 850, 60, 488, 2000, false);

                    }


                    break;


            }
        }


        /// <summary>
        /// The date is truncated to midnight, while start and end keep the full DateTime from their
        /// pickers, date part included. Title, type, the F fields, repetition and priority are
        /// overwritten with fixed values on every save.
        /// </summary>
        private void BuildTimeObject()
        {

            _Time.NoteF = 'Y';
            _Time.NoteAccountId = lbl_accId.Text;
            _Time.NoteRoomId = int.Parse(lbl_RoomId.Text);
            _Time.NoteDate1 = txt_Date.Value;
            _Time.NoteDate1 = _Time.NoteDate1.Date;
            _Time.NoteDate2 = txt_StartTime.Value;
            _Time.NoteDate3 = txt_EndTime.Value;

            _Time.NoteUsers = lbl_UserId.Text;
            _Time.NoteBody = txt_Note.Text;
            _Time.NoteTitle = "";
            _Time.NoteType = "";

            _Time.NoteF1 = "";
            _Time.NoteF2 = "";
            _Time.NoteF3 = "";
            _Time.NoteCategory = 'A';
            _Time.NoteRepetition = "";
            _Time.NotePriority = 0;
        }

        /// <summary>
        /// Compares time of day only, ignoring dates. Example: with work hours 08:00 to 16:00, a
        /// 07:30 to 08:30 appointment gives 07:30 - 08:00 = -30 minutes and fails, and 15:00 to
        /// 16:00 gives 0 at both ends and passes. The two differences are in minutes.
        /// </summary>
        private bool validateTimeInWorkPeriod(DateTime startDate, DateTime endDate)
        {
            bool isValid = true;
            TimeSpan applicationStartTime = new TimeSpan(startDate.Hour, startDate.Minute, startDate.Second);
            TimeSpan applicationEndTime = new TimeSpan(endDate.Hour, endDate.Minute, endDate.Second);

            TimeSpan workStartTimeSpan = new TimeSpan(Welcome.Globals.GlobalVars.workStartTime.Hour, Welcome.Globals.GlobalVars.workStartTime.Minute, Welcome.Globals.GlobalVars.workStartTime.Second);
            DateTime workStartDateTime = new DateTime(startDate.Year, startDate.Month, startDate.Day, Welcome.Globals.GlobalVars.workStartTime.Hour, Welcome.Globals.GlobalVars.workStartTime.Minute, Welcome.Globals.GlobalVars.workStartTime.Second);

            TimeSpan workEndTimeSpan = new TimeSpan(Welcome.Globals.GlobalVars.workEndTime.Hour, Welcome.Globals.GlobalVars.workEndTime.Minute, Welcome.Globals.GlobalVars.workEndTime.Second);

            double TotalStartMsFromWorkStartTime = (applicationStartTime - workStartTimeSpan).TotalMinutes;
            double TotalEndMsFromWorkEndTime = (workEndTimeSpan - applicationEndTime).TotalMinutes;

            if (TotalStartMsFromWorkStartTime < 0 || TotalEndMsFromWorkEndTime < 0)
            {
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Returns the first failing message, or an empty string when everything passes. It checks
        /// the id labels filled by the searchers, then requires end minus start to be at least one
        /// minute on the full picker values. Because the full values are compared, their date parts
        /// count as well.
        /// </summary>
        private string ValidateInputData()
        {
            string message = "";

            string accountId = lbl_accId.Text;
            if (String.IsNullOrWhiteSpace(accountId))
            {
                message += "يرجى ادخال اسم الحساب";
                return message;
            }

            string userId = lbl_UserId.Text;
            if (String.IsNullOrWhiteSpace(userId))
            {
                message += "يرجى ادخال اسم المستخدم";
                return message;

            }
            string resourceId = lbl_RoomId.Text;
            if (String.IsNullOrWhiteSpace(resourceId))
            {
                message += "يرجى ادخال الغرفة";
                return message;
            }

            DateTime EndDate = txt_Date.Value;
            bool isValidStartDate = false;
            DateTime startTime = txt_StartTime.Value;
            bool isvalidEndDate = false;
            DateTime endTime = txt_EndTime.Value;
            bool isValidEndTime = false;


            if ((txt_EndTime.Value - txt_StartTime.Value).TotalMinutes < 1)
            {
                message += "يجب ان يكون نهاية الموعد اكبر من بداية الموعد";
                return message;
            }

            return message;
        }
        /// <summary>
        /// Input errors short-circuit before the database is queried. Otherwise the conflict grid
        /// is always shown, even when it is empty.
        /// </summary>
        private string ValidateData()
        {
            string message = "";

            
            message = ValidateInputData();
            if (!String.IsNullOrWhiteSpace(message))
            {
                return message;
            }

            DataTable conflictTimes;
            conflictTimes = Times.GetConflictedTimes1(txt_Date.Value, txt_StartTime.Value, txt_EndTime.Value, lbl_RoomId.Text, lbl_accId.Text);
            LoadGrd_Times(conflictTimes, TimeModeTable.conflict);

            bool isValid = true;
            if (conflictTimes != null && conflictTimes.Rows.Count > 0) // check if the interval is free. false mean not free
            {
                isValid = false;

                if (_FormType == 1) // edit
                {
                    // When editing, the only tolerated overlap is a single row that is the record
                    // itself. For example, editing record 42 with rows {42} passes, but rows {42,
                    // 57} fail.
                    if (conflictTimes.Rows.Count == 1)
                    {
                        long conflictApptoiontmentId = long.Parse(conflictTimes.Rows[0][0].ToString());

                        if (_Time.NoteId == conflictApptoiontmentId)
                        {
                            isValid = true;

                        }
                    }
                }
            }

            if (!isValid)
                message += "هناك تعارض مع موعد, لاحظ جدول المواعيد المتعارضة في الاعلى ";

            return message;
        }


        /// <summary>
        /// Both grids share one screen position, so showing one hides the other. The conflict grid
        /// is bound to the query table, whose first column holds the record id. The suggestion grid
        /// uses the designer's four columns.
        /// </summary>
        private void LoadGrd_Times(DataTable dataTable, TimeModeTable timeMode)
        {
            switch (timeMode)
            {

                case TimeModeTable.conflict:
                    grd_ConflictTimes.DataSource = dataTable;
                    grd_ConflictTimes.Columns[0].Visible = false; //hide front column that contains record id
                    lbl_TimeGridView.Text = "المواعيد المتعارضة";
                    grd_ConflictTimes.Visible = true;
                    grd_suggestedTimes.Visible = false;
                    lbl_TimeGridView.Visible = true;
                    break;

                case TimeModeTable.suggest:
                    grd_suggestedTimes.DataSource = dataTable;
                    lbl_TimeGridView.Text = "المواعيد المقترحة";
                    grd_suggestedTimes.Visible = true;
                    grd_ConflictTimes.Visible = false;
                    lbl_TimeGridView.Visible = true;

                    break;


            }
        }

       
        /// <summary>
        /// Does nothing in insert mode. In update mode it fills each searcher's text and id label
        /// from the stored record.
        /// </summary>
        private void LoadTimeData()
        {
           
            if (_FormType == 1)
            {
                Classes.Accounts accountObj = new Classes.Accounts();
                accountObj.retreiveAccount(_Time.NoteAccountId);
                Welcome.Globals.FunctionsClass.PopulateSercherValue(lbl_accId, txt_AccountString, accountObj.AccountString);

                Resources roomObj = new Resources();
                roomObj.retreiveResource1(_Time.NoteRoomId.Value);
                txt_RoomString.Enabled = false;
                // Setting this text fires TimePeriod_ValueChanged through TextChanged before
                // lbl_RoomId is updated on the next lines, so that redraw may still use the
                // previous room id.
                txt_RoomString.Text = roomObj.ResourceString;
                txt_RoomString.Enabled = true;
                lbl_RoomId.Text = _Time.NoteRoomId.ToString();



                Users userObj = new Users();
                userObj.retreiveUser(_Time.NoteUsers);
                txt_UserString.Enabled = false;
                txt_UserString.Text = userObj.UserString;
                txt_UserString.Enabled = true;
                lbl_UserId.Text = _Time.NoteUsers.ToString();


                // Setting the start and end pickers fires TimePeriod_ValueChanged again, so the
                // grids end up reflecting the loaded values.
                txt_Date.Value = _Time.NoteDate1;
                txt_StartTime.Value = _Time.NoteDate2;
                txt_EndTime.Value = _Time.NoteDate3;

                txt_Note.Text = _Time.NoteBody;


            }



        }


        /// <summary>
        /// Returns at once unless the suggestions radio is checked. Otherwise the grid is shown and
        /// cleared first, so invalid input or times outside work hours leave an empty grid rather
        /// than stale rows.
        /// </summary>
        private void renderSuggestedTimes()
        {
            if (rdb_AllowSuggestedTimes.Checked == true)
            {
                grd_suggestedTimes.Visible = true;
                lbl_TimeGridView.Text = "المواعيد المقترحة";


                lbl_TimeGridView.Visible = true;

                int suggestedTimesCounter = 0;

                grd_suggestedTimes.Rows.Clear();
                grd_suggestedTimes.Refresh();

                string validationStringResult = ValidateInputData();

                if (!String.IsNullOrWhiteSpace(validationStringResult))
                {
                    return;
                }
                if (!validateTimeInWorkPeriod(txt_StartTime.Value, txt_EndTime.Value))
                {
                    return;
                }




                DataTable conflictTimes = Times.GetTimesByRoomId(lbl_RoomId.Text, txt_Date.Value);
                // The requested length, in rounded absolute minutes, becomes the slot step.
                // Example: 09:00 to 10:30 gives 90, so TimeSpan(1, 30, 0). ValidateInputData has
                // ensured at least one minute, so the loop below always advances.
                int diff = Math.Abs((int)Math.Round((txt_StartTime.Value - txt_EndTime.Value).TotalMinutes));
                TimeSpan appointmentPeriodTimeSpan = new TimeSpan(diff / 60, diff % 60, 0);

                // Slots are laid end to end from the work start. With work hours 08:00 to 16:00
                // and a 90-minute step, candidates are 08:00, 09:30, 11:00, 12:30, 14:00 and
                // 15:30, and the last one ends at 17:00 because only the start is compared with
                // the work end.
                for (DateTime startTime = Welcome.Globals.GlobalVars.workStartTime; startTime < Welcome.Globals.GlobalVars.workEndTime; startTime = startTime.Add(appointmentPeriodTimeSpan))
                {
                    // Each candidate is tested against that room's bookings for the chosen date.
                    if (!isConflict(startTime, startTime.Add(appointmentPeriodTimeSpan), 0, conflictTimes))
                    {
                        suggestedTimesCounter++;


                        // Cells hold the date text, the start and end as "hh:mm tt", and an empty
                        // room cell; the double-click handler parses cells 1 and 2 back.
                        grd_suggestedTimes.Rows.Add(new String[]
                            {txt_Date.Value.ToShortDateString(),
                        startTime.ToString("hh:mm tt"),
                        startTime.Add(appointmentPeriodTimeSpan).ToString("hh:mm tt"),"" });

                        // The counter is checked after adding, so at most 26 rows are listed.
                        if (suggestedTimesCounter > 25)
                        {
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Acts only when the conflicts radio is checked. In update mode it removes the record's
        /// own row, at most one, before display, whereas ValidateData accepts only a single self
        /// row. A null table is passed on to the grid unchanged.
        /// </summary>
        private void RenderConflictTimes()
        {
            if (rdb_AllowConflictTimes.Checked == true)
            {
                DataTable conflictTimes;
                conflictTimes = null;

                conflictTimes = Times.GetConflictedTimes1(txt_Date.Value, txt_StartTime.Value, txt_EndTime.Value, lbl_RoomId.Text, lbl_accId.Text);

                if (conflictTimes != null)
                {
                    if (_FormType == 1) // edit
                    {
                        DataRow rowtoDelete = null;
                        foreach (DataRow dr in conflictTimes.Rows)
                        {

                            long conflictApptoiontmentId = long.Parse(dr[0].ToString());

                            if (_Time.NoteId == conflictApptoiontmentId)
                            {
                                rowtoDelete = dr;
                                break;
                            }
                        }

                        if (rowtoDelete != null)
                            conflictTimes.Rows.Remove(rowtoDelete);
                    }
                }

                LoadGrd_Times(conflictTimes, TimeModeTable.conflict);
            }
        }

        /// <summary>
        /// Columns 4 and 5 of each booking row hold its start and end. It returns true at the first
        /// clashing booking and false for an empty table.
        /// </summary>
        private bool isConflict(DateTime actualStartDate, DateTime actualEndDate, int roomId, DataTable conflictTimes)
        {

            if (conflictTimes.Rows.Count != 0)
            {
                for (int row = 0; row < conflictTimes.Rows.Count; row++)
                {

                    DateTime conflictedStartTime = GetDateTimeFromString(conflictTimes.Rows[row][4].ToString());
                    DateTime conflictedEndTime = GetDateTimeFromString(conflictTimes.Rows[row][5].ToString());


                    // A slot counts as clashing when its own start or end falls inside a
                    // booking, or when a booking's end falls inside the slot, which catches a
                    // slot that completely covers a shorter booking.
                    if (IsDateBetweenTimesPeriod(conflictedStartTime, conflictedEndTime, actualStartDate) || IsDateBetweenTimesPeriod(conflictedStartTime, conflictedEndTime, actualEndDate)
                        || IsDateBetweenTimesPeriod(actualStartDate, actualEndDate, conflictedEndTime))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Moves start and end onto the target's date, so only their time of day matters, then
        /// requires the target to be more than 50 ticks after the start and less than 50 ticks past
        /// the end. With a 10:00 to 11:00 booking, a 10:00 target is outside and an 11:00 target is
        /// inside, so a slot ending at 10:00 is free but one starting at 11:00 clashes.
        /// </summary>
        private bool IsDateBetweenTimesPeriod(DateTime StartDate, DateTime EndDate, DateTime TargetDate)
        {
            bool isDateBetween = false;

            StartDate = new DateTime(TargetDate.Year, TargetDate.Month, TargetDate.Day, StartDate.Hour, StartDate.Minute, StartDate.Second);
            EndDate = new DateTime(TargetDate.Year, TargetDate.Month, TargetDate.Day, EndDate.Hour, EndDate.Minute, EndDate.Second);
            if (TargetDate.Ticks - StartDate.Ticks > 50 && TargetDate.Ticks - EndDate.Ticks < 50)
            {
                isDateBetween = true;
            }

            return isDateBetween;
        }

        /// <summary>
        /// On a parse failure the exception is swallowed and new DateTime() (midnight, 1 January of
        /// year 1) is returned. A time-only string such as "09:30 AM" parses with today's date.
        /// </summary>
        private DateTime GetDateTimeFromString(String timeString)
        {
            DateTime parsedDateTime = new DateTime();

            try
            {
                parsedDateTime = DateTime.Parse(timeString);
            }
            catch (Exception e)
            {

            }

            return parsedDateTime;
        }

        /// <summary>
        /// Both renderers run, but each one returns unless its own radio is checked, so only the
        /// visible grid is recomputed.
        /// </summary>
        private void TimePeriod_ValueChanged(object sender, EventArgs e)
        {
            renderSuggestedTimes();
            RenderConflictTimes();

        }

        /// <summary>
        /// CheckedChanged fires on both the radio that gains the check and the one that loses it,
        /// so each handler re-checks its own radio.
        /// </summary>
        private void chbox_AllowSuggestedTimes_CheckedChanged(object sender, EventArgs e)
        {
            renderSuggestedTimes();
        }

        private void grd_suggestedTimes_DoubleClick(object sender, EventArgs e)
        {


        }

        /// <summary>
        /// Header clicks give a negative row index. The suggestions radio is unchecked while the
        /// pickers change, so their ValueChanged events do not rebuild this grid mid-update;
        /// re-checking it triggers a single rebuild with both new times. The parsed times carry
        /// today's date.
        /// </summary>
        private void grd_suggestedTimes_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            rdb_AllowSuggestedTimes.Checked = false;
            DateTime timeSpanStart = GetDateTimeFromString(grd_suggestedTimes.Rows[e.RowIndex].Cells[1].Value.ToString());
            DateTime timeSpanEnd = GetDateTimeFromString(grd_suggestedTimes.Rows[e.RowIndex].Cells[2].Value.ToString());

            txt_StartTime.Value = timeSpanStart;
            txt_EndTime.Value = timeSpanEnd;
            rdb_AllowSuggestedTimes.Checked = true;

        }

        private void chbox_AllowConflictTimes_CheckedChanged(object sender, EventArgs e)
        {
            RenderConflictTimes();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls. Both grids share the same position and size and start
        /// hidden, with the suggestions radio checked by default. Only the start and end pickers
        /// and the room text box are wired to TimePeriod_ValueChanged, so changing the date picker
        /// alone redraws neither grid.
        /// </summary>
        private void InitializeComponent()
        {
            this.PP = new System.Windows.Forms.Panel();
            this.label_SecondMainHeader = new System.Windows.Forms.Label();
            this.P_Tab1 = new System.Windows.Forms.Panel();
            this.rdb_AllowSuggestedTimes = new System.Windows.Forms.RadioButton();
            this.rdb_AllowConflictTimes = new System.Windows.Forms.RadioButton();
            this.grd_suggestedTimes = new System.Windows.Forms.DataGridView();
            this.col_Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_startApp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_endApp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_room = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lbl_TimeGridView = new System.Windows.Forms.Label();
            this.grd_ConflictTimes = new System.Windows.Forms.DataGridView();
            this.label6 = new System.Windows.Forms.Label();
            this.txt_Note = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_EndTime = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.txt_StartTime = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_Date = new System.Windows.Forms.DateTimePicker();
            this.label_MainHeader = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.btn_Back = new SelveLor.Style.CustomButton();
            this.btn_NewForm = new SelveLor.Style.CustomButton();
            this.btn_SaveAppointment = new SelveLor.Style.CustomButton();
            this.P1 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lbl_RoomId = new System.Windows.Forms.Label();
            this.lbl_accId = new System.Windows.Forms.Label();
            this.L01 = new System.Windows.Forms.Label();
            this.txt_RoomString = new System.Windows.Forms.TextBox();
            this.lbl_UserId = new System.Windows.Forms.Label();
            this.txt_AccountString = new System.Windows.Forms.TextBox();
            this.txt_UserString = new System.Windows.Forms.TextBox();
            this.PP.SuspendLayout();
            this.P_Tab1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grd_suggestedTimes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grd_ConflictTimes)).BeginInit();
            this.P1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.label_SecondMainHeader);
            this.PP.Controls.Add(this.P_Tab1);
            this.PP.Controls.Add(this.label_MainHeader);
            this.PP.Controls.Add(this.button1);
            this.PP.Controls.Add(this.btn_Back);
            this.PP.Controls.Add(this.btn_NewForm);
            this.PP.Controls.Add(this.btn_SaveAppointment);
            this.PP.Controls.Add(this.P1);
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.Size = new System.Drawing.Size(890, 567);
            this.PP.TabIndex = 2;
            this.PP.Paint += new System.Windows.Forms.PaintEventHandler(this.PP_Paint);
            // 
            // label_SecondMainHeader
            // 
            this.label_SecondMainHeader.AutoSize = true;
            this.label_SecondMainHeader.BackColor = System.Drawing.Color.Transparent;
            this.label_SecondMainHeader.Location = new System.Drawing.Point(407, 110);
            this.label_SecondMainHeader.Name = "label_SecondMainHeader";
            this.label_SecondMainHeader.Size = new System.Drawing.Size(80, 13);
            this.label_SecondMainHeader.TabIndex = 72;
            this.label_SecondMainHeader.Text = "معلومات الموعد";
            this.label_SecondMainHeader.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // P_Tab1
            // 
            this.P_Tab1.Controls.Add(this.rdb_AllowSuggestedTimes);
            this.P_Tab1.Controls.Add(this.rdb_AllowConflictTimes);
            this.P_Tab1.Controls.Add(this.grd_suggestedTimes);
            this.P_Tab1.Controls.Add(this.lbl_TimeGridView);
            this.P_Tab1.Controls.Add(this.grd_ConflictTimes);
            this.P_Tab1.Controls.Add(this.label6);
            this.P_Tab1.Controls.Add(this.txt_Note);
            this.P_Tab1.Controls.Add(this.label1);
            this.P_Tab1.Controls.Add(this.txt_EndTime);
            this.P_Tab1.Controls.Add(this.label4);
            this.P_Tab1.Controls.Add(this.txt_StartTime);
            this.P_Tab1.Controls.Add(this.label2);
            this.P_Tab1.Controls.Add(this.txt_Date);
            this.P_Tab1.Location = new System.Drawing.Point(20, 119);
            this.P_Tab1.Name = "P_Tab1";
            this.P_Tab1.Size = new System.Drawing.Size(850, 350);
            this.P_Tab1.TabIndex = 5;
            // 
            // rdb_AllowSuggestedTimes
            // 
            this.rdb_AllowSuggestedTimes.Checked = true;
            this.rdb_AllowSuggestedTimes.Location = new System.Drawing.Point(489, 103);
            this.rdb_AllowSuggestedTimes.Name = "rdb_AllowSuggestedTimes";
            this.rdb_AllowSuggestedTimes.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.rdb_AllowSuggestedTimes.Size = new System.Drawing.Size(157, 24);
            this.rdb_AllowSuggestedTimes.TabIndex = 76;
            this.rdb_AllowSuggestedTimes.TabStop = true;
            this.rdb_AllowSuggestedTimes.Text = "المواعيد المقترحة";
            this.rdb_AllowSuggestedTimes.UseVisualStyleBackColor = false;
            this.rdb_AllowSuggestedTimes.CheckedChanged += new System.EventHandler(this.chbox_AllowSuggestedTimes_CheckedChanged);
            // 
            // rdb_AllowConflictTimes
            // 
            this.rdb_AllowConflictTimes.Location = new System.Drawing.Point(493, 75);
            this.rdb_AllowConflictTimes.Name = "rdb_AllowConflictTimes";
            this.rdb_AllowConflictTimes.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.rdb_AllowConflictTimes.Size = new System.Drawing.Size(153, 24);
            this.rdb_AllowConflictTimes.TabIndex = 75;
            this.rdb_AllowConflictTimes.Text = "المواعيد المتعارضة";
            this.rdb_AllowConflictTimes.UseVisualStyleBackColor = true;
            this.rdb_AllowConflictTimes.CheckedChanged += new System.EventHandler(this.chbox_AllowConflictTimes_CheckedChanged);
            // 
            // grd_suggestedTimes
            // 
            this.grd_suggestedTimes.AllowUserToAddRows = false;
            this.grd_suggestedTimes.AllowUserToDeleteRows = false;
            this.grd_suggestedTimes.AllowUserToResizeColumns = false;
            this.grd_suggestedTimes.AllowUserToResizeRows = false;
            this.grd_suggestedTimes.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.grd_suggestedTimes.BackgroundColor = System.Drawing.Color.White;
            this.grd_suggestedTimes.ColumnHeadersHeight = 30;
            this.grd_suggestedTimes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grd_suggestedTimes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_Date,
            this.col_startApp,
            this.col_endApp,
            this.col_room});
            this.grd_suggestedTimes.Location = new System.Drawing.Point(26, 143);
            this.grd_suggestedTimes.MultiSelect = false;
            this.grd_suggestedTimes.Name = "grd_suggestedTimes";
            this.grd_suggestedTimes.ReadOnly = true;
            this.grd_suggestedTimes.RowHeadersWidth = 20;
            this.grd_suggestedTimes.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grd_suggestedTimes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grd_suggestedTimes.Size = new System.Drawing.Size(797, 182);
            this.grd_suggestedTimes.TabIndex = 72;
            this.grd_suggestedTimes.Visible = false;
            this.grd_suggestedTimes.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grd_suggestedTimes_CellDoubleClick);
            this.grd_suggestedTimes.DoubleClick += new System.EventHandler(this.grd_suggestedTimes_DoubleClick);
            // 
            // col_Date
            // 
            this.col_Date.HeaderText = "موعد التذكير";
            this.col_Date.Name = "col_Date";
            this.col_Date.ReadOnly = true;
            // 
            // col_startApp
            // 
            this.col_startApp.HeaderText = "بداية الموعد";
            this.col_startApp.Name = "col_startApp";
            this.col_startApp.ReadOnly = true;
            // 
            // col_endApp
            // 
            this.col_endApp.HeaderText = "نهاية الموعد";
            this.col_endApp.Name = "col_endApp";
            this.col_endApp.ReadOnly = true;
            // 
            // col_room
            // 
            this.col_room.HeaderText = "الغرفة";
            this.col_room.Name = "col_room";
            this.col_room.ReadOnly = true;
            // 
            // lbl_TimeGridView
            // 
            this.lbl_TimeGridView.Location = new System.Drawing.Point(709, 121);
            this.lbl_TimeGridView.Name = "lbl_TimeGridView";
            this.lbl_TimeGridView.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbl_TimeGridView.Size = new System.Drawing.Size(110, 20);
            this.lbl_TimeGridView.TabIndex = 71;
            this.lbl_TimeGridView.Text = "المواعيد المقترحة";
            this.lbl_TimeGridView.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_TimeGridView.Visible = false;
            // 
            // grd_ConflictTimes
            // 
            this.grd_ConflictTimes.AllowUserToAddRows = false;
            this.grd_ConflictTimes.AllowUserToDeleteRows = false;
            this.grd_ConflictTimes.AllowUserToResizeColumns = false;
            this.grd_ConflictTimes.AllowUserToResizeRows = false;
            this.grd_ConflictTimes.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.grd_ConflictTimes.BackgroundColor = System.Drawing.Color.White;
            this.grd_ConflictTimes.ColumnHeadersHeight = 30;
            this.grd_ConflictTimes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grd_ConflictTimes.Location = new System.Drawing.Point(26, 143);
            this.grd_ConflictTimes.MultiSelect = false;
            this.grd_ConflictTimes.Name = "grd_ConflictTimes";
            this.grd_ConflictTimes.ReadOnly = true;
            this.grd_ConflictTimes.RowHeadersWidth = 20;
            this.grd_ConflictTimes.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grd_ConflictTimes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grd_ConflictTimes.Size = new System.Drawing.Size(797, 182);
            this.grd_ConflictTimes.TabIndex = 70;
            this.grd_ConflictTimes.Visible = false;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(212, 22);
            this.label6.Name = "label6";
            this.label6.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label6.Size = new System.Drawing.Size(73, 20);
            this.label6.TabIndex = 69;
            this.label6.Text = "الملاحظات";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_Note
            // 
            this.txt_Note.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Note.Location = new System.Drawing.Point(26, 45);
            this.txt_Note.Multiline = true;
            this.txt_Note.Name = "txt_Note";
            this.txt_Note.Size = new System.Drawing.Size(261, 68);
            this.txt_Note.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(371, 22);
            this.label1.Name = "label1";
            this.label1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label1.Size = new System.Drawing.Size(99, 20);
            this.label1.TabIndex = 67;
            this.label1.Text = "نهاية الموعد";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_EndTime
            // 
            this.txt_EndTime.CustomFormat = "tt mm:h";
            this.txt_EndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txt_EndTime.Location = new System.Drawing.Point(310, 45);
            this.txt_EndTime.Name = "txt_EndTime";
            this.txt_EndTime.ShowUpDown = true;
            this.txt_EndTime.Size = new System.Drawing.Size(160, 20);
            this.txt_EndTime.TabIndex = 7;
            this.txt_EndTime.ValueChanged += new System.EventHandler(this.TimePeriod_ValueChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(547, 22);
            this.label4.Name = "label4";
            this.label4.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label4.Size = new System.Drawing.Size(99, 20);
            this.label4.TabIndex = 66;
            this.label4.Text = "بداية الموعد";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_StartTime
            // 
            this.txt_StartTime.CustomFormat = "tt mm:h";
            this.txt_StartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txt_StartTime.Location = new System.Drawing.Point(486, 45);
            this.txt_StartTime.Name = "txt_StartTime";
            this.txt_StartTime.ShowUpDown = true;
            this.txt_StartTime.Size = new System.Drawing.Size(160, 20);
            this.txt_StartTime.TabIndex = 6;
            this.txt_StartTime.ValueChanged += new System.EventHandler(this.TimePeriod_ValueChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(724, 22);
            this.label2.Name = "label2";
            this.label2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label2.Size = new System.Drawing.Size(99, 20);
            this.label2.TabIndex = 65;
            this.label2.Text = "التاريخ";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_Date
            // 
            this.txt_Date.CustomFormat = "yyyy-MM-dd";
            this.txt_Date.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txt_Date.Location = new System.Drawing.Point(663, 45);
            this.txt_Date.Name = "txt_Date";
            this.txt_Date.Size = new System.Drawing.Size(160, 20);
            this.txt_Date.TabIndex = 5;
            // 
            // label_MainHeader
            // 
            this.label_MainHeader.AutoSize = true;
            this.label_MainHeader.BackColor = System.Drawing.Color.Transparent;
            this.label_MainHeader.Location = new System.Drawing.Point(412, 9);
            this.label_MainHeader.Name = "label_MainHeader";
            this.label_MainHeader.Size = new System.Drawing.Size(73, 13);
            this.label_MainHeader.TabIndex = 71;
            this.label_MainHeader.Text = "بيانات اساسية";
            this.label_MainHeader.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(19, 104);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(0, 0);
            this.button1.TabIndex = 69;
            this.button1.UseVisualStyleBackColor = true;
            // 
            // btn_Back
            // 
            this.btn_Back.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Back.color = 1;
            this.btn_Back.Enable = true;
            this.btn_Back.Icon = global::SelveLor.Properties.Resources.FunBack;
            this.btn_Back.labelText = "رجوع";
            this.btn_Back.Location = new System.Drawing.Point(653, 488);
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new System.Drawing.Size(60, 60);
            this.btn_Back.TabIndex = 11;
            this.btn_Back.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // btn_NewForm
            // 
            this.btn_NewForm.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_NewForm.color = 1;
            this.btn_NewForm.Enable = true;
            this.btn_NewForm.Icon = global::SelveLor.Properties.Resources.FunNew;
            this.btn_NewForm.labelText = "جديد";
            this.btn_NewForm.Location = new System.Drawing.Point(732, 488);
            this.btn_NewForm.Name = "btn_NewForm";
            this.btn_NewForm.Size = new System.Drawing.Size(60, 60);
            this.btn_NewForm.TabIndex = 10;
            this.btn_NewForm.Click += new System.EventHandler(this.btn_NewForm_Click);
            // 
            // btn_SaveAppointment
            // 
            this.btn_SaveAppointment.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_SaveAppointment.color = 1;
            this.btn_SaveAppointment.Enable = true;
            this.btn_SaveAppointment.Icon = global::SelveLor.Properties.Resources.FunSave;
            this.btn_SaveAppointment.labelText = "حفظ";
            this.btn_SaveAppointment.Location = new System.Drawing.Point(810, 488);
            this.btn_SaveAppointment.Name = "btn_SaveAppointment";
            this.btn_SaveAppointment.Size = new System.Drawing.Size(60, 60);
            this.btn_SaveAppointment.TabIndex = 9;
            this.btn_SaveAppointment.Click += new System.EventHandler(this.btn_SaveAppointment_Click);
            // 
            // P1
            // 
            this.P1.Controls.Add(this.label8);
            this.P1.Controls.Add(this.label7);
            this.P1.Controls.Add(this.lbl_RoomId);
            this.P1.Controls.Add(this.lbl_accId);
            this.P1.Controls.Add(this.L01);
            this.P1.Controls.Add(this.txt_RoomString);
            this.P1.Controls.Add(this.lbl_UserId);
            this.P1.Controls.Add(this.txt_AccountString);
            this.P1.Controls.Add(this.txt_UserString);
            this.P1.Location = new System.Drawing.Point(20, 20);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(850, 80);
            this.P1.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(65, 13);
            this.label8.Name = "label8";
            this.label8.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label8.Size = new System.Drawing.Size(181, 20);
            this.label8.TabIndex = 99;
            this.label8.Text = "الغرفة";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(341, 13);
            this.label7.Name = "label7";
            this.label7.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label7.Size = new System.Drawing.Size(191, 20);
            this.label7.TabIndex = 96;
            this.label7.Text = "اسم المستخدم";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_RoomId
            // 
            this.lbl_RoomId.Location = new System.Drawing.Point(27, 12);
            this.lbl_RoomId.Name = "lbl_RoomId";
            this.lbl_RoomId.Size = new System.Drawing.Size(69, 20);
            this.lbl_RoomId.TabIndex = 98;
            this.lbl_RoomId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_accId
            // 
            this.lbl_accId.Location = new System.Drawing.Point(604, 14);
            this.lbl_accId.Name = "lbl_accId";
            this.lbl_accId.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbl_accId.Size = new System.Drawing.Size(98, 19);
            this.lbl_accId.TabIndex = 93;
            this.lbl_accId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // L01
            // 
            this.L01.BackColor = System.Drawing.Color.Transparent;
            this.L01.Location = new System.Drawing.Point(688, 14);
            this.L01.Name = "L01";
            this.L01.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.L01.Size = new System.Drawing.Size(132, 20);
            this.L01.TabIndex = 61;
            this.L01.Text = "اسم الحساب";
            this.L01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_RoomString
            // 
            this.txt_RoomString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_RoomString.Location = new System.Drawing.Point(26, 35);
            this.txt_RoomString.Name = "txt_RoomString";
            this.txt_RoomString.Size = new System.Drawing.Size(222, 20);
            this.txt_RoomString.TabIndex = 3;
            this.txt_RoomString.TextChanged += new System.EventHandler(this.TimePeriod_ValueChanged);
            // 
            // lbl_UserId
            // 
            this.lbl_UserId.Location = new System.Drawing.Point(311, 13);
            this.lbl_UserId.Name = "lbl_UserId";
            this.lbl_UserId.Size = new System.Drawing.Size(66, 20);
            this.lbl_UserId.TabIndex = 95;
            this.lbl_UserId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txt_AccountString
            // 
            this.txt_AccountString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_AccountString.Location = new System.Drawing.Point(601, 35);
            this.txt_AccountString.MaxLength = 200;
            this.txt_AccountString.Name = "txt_AccountString";
            this.txt_AccountString.Size = new System.Drawing.Size(222, 20);
            this.txt_AccountString.TabIndex = 1;
            // 
            // txt_UserString
            // 
            this.txt_UserString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_UserString.Location = new System.Drawing.Point(310, 35);
            this.txt_UserString.Name = "txt_UserString";
            this.txt_UserString.Size = new System.Drawing.Size(222, 20);
            this.txt_UserString.TabIndex = 2;
            // 
            // Appointment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(919, 611);
            this.Controls.Add(this.PP);
            this.Name = "Appointment";
            this.Text = "Appointment";
            this.PP.ResumeLayout(false);
            this.PP.PerformLayout();
            this.P_Tab1.ResumeLayout(false);
            this.P_Tab1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grd_suggestedTimes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grd_ConflictTimes)).EndInit();
            this.P1.ResumeLayout(false);
            this.P1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
