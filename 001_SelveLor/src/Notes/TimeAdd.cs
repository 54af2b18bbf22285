/*
 * Builds a form that records a time entry from an account, a resource and a user plus a date and a
 * start and end time. AccountString, RoomString and UserString are each handed to an A_Searcher,
 * and the id labels AccountId, RoomId and UserId are what the rest of the code reads. The add
 * button checks those labels and copies the form into the shared time object. It then calls
 * checkTimesExist and insert on that object and reloads the grid. Status text goes through
 * showNoteMsg, and the resetNote timer clears it.
 */
namespace SelveLor.Notes
{
    public class TimeAdd : System.Windows.Forms.Form
    {
        public System.Windows.Forms.Panel PP;

        private System.Windows.Forms.Label IMGLBL1;
        private System.Windows.Forms.PictureBox IMGBTN1;
        private System.Windows.Forms.Label L_TextName;
        private System.Windows.Forms.TextBox AccountString;
        private System.Windows.Forms.Label noteLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox RoomString;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage_OtherTimes;
        private System.Windows.Forms.Label AccountId;
        private System.Windows.Forms.Label UserId;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox UserString;
        private System.Windows.Forms.Label RoomId;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker DateText;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker TimeEnd;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker TimeStart;
        private System.Windows.Forms.Timer resetNote;

        /// <summary>
        /// One Times instance shared by the grid queries, FillTimeData, the existence check and the
        /// insert. Each FillTimeData call overwrites its fields.
        /// </summary>
        private SelveLor.Classes.Times time = new Classes.Times();
        private System.Windows.Forms.DataGridView dataGridView_Times;
        /// <summary>
        /// Set to true after the first paint of PP, so the searchers are created only once.
        /// </summary>
        private bool isNotFirstTime = false;
        private System.ComponentModel.IContainer components = null;

        public TimeAdd()
        {
            this.InitializeComponent();
            // Only direct children of PP are scanned, so controls inside tabControl1 are not
            // styled. On this layout the matches are the three search text boxes.
            for (int i = 0; i < PP.Controls.Count; i++)
                if (PP.Controls[i].GetType().ToString().EndsWith("TextBox"))
                    Welcome.Globals.EffectsClass.TextBox_Effects((System.Windows.Forms.TextBox)PP.Controls[i], "");

            this.noteLabel.BackColor = Style.ControlsStyle.getColor(0, 0);
            this.noteLabel.ForeColor = System.Drawing.Color.White;
            this.noteLabel.Font = Style.ControlsStyle.coconFont[5];
            Welcome.Globals.EffectsClass.IMGBTN_Effects(this.IMGBTN1, 0, this.IMGLBL1);
            DateText.Font = TimeStart.Font = TimeEnd.Font = Style.ControlsStyle.coconFont[5];

            // The first grid load runs on the Times instance created at the field initializer,
            // before the field is replaced on the next line.
            FillTimeGridView();
            time = new Classes.Times();
        }
        private void FillTimeGridView()
        {
            dataGridView_Times.DataSource = time.GetTimes();
        }

        private void PP_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            if (!isNotFirstTime)
            {
                // Each searcher gets a text box, an id label and the next control in the chain:
                // Account to RoomString, Resource to UserString, User to DateText.
                new Classes.A_Searcher(PP, PP, AccountString, AccountId, AccountId, RoomString, "Account", 3, 3);
                new Classes.A_Searcher(PP, PP, RoomString, RoomId, RoomId, UserString, "Resource", 3, 3);
                new Classes.A_Searcher(PP, PP, UserString, UserId, UserId, DateText, "User", 3, 3);
                this.isNotFirstTime = true;

                AccountString.Focus();
            }

        }

        #region
        private void IMGBTN1_Click(object sender, System.EventArgs e)
        {
            // Only exact empty strings are rejected here. DateChanged treats whitespace-only ids
            // as empty as well.
            if (AccountId.Text.Equals("") || RoomId.Text.Equals("") || UserId.Text.Equals(""))
            {
                showNoteMsg("تأكد من تعبئة الخانات الفارغة", "Error", true);
                return;
            }

            IMGLBL1.Text = "أضافة موعد";
            // The form values must be copied into time before checkTimesExist and insert are
            // called on that same object. Otherwise they would act on whatever the last
            // FillTimeData call left there.
            FillTimeData();
            if (time.checkTimesExist(AccountId.Text))
            {
                showNoteMsg("الموعد محجوز", "Error", true);
                return;
            }
            if (!time.insert()) { showNoteMsg("حدث خطأ اثناء الاضافة, يرجى المحاولة مرة اخرى", "Error", true); return; };
            FillTimeGridView();
            showNoteMsg("تم اضافة الموعد بنجاح", "", true);
        }

        private void FillTimeData()
        {
            time.NoteAccountId = AccountId.Text;
            // int.Parse throws FormatException unless RoomId holds an integer, so this needs a
            // filled, numeric room id.
            time.NoteRoomId = int.Parse(RoomId.Text);
            time.NoteDate1 = DateText.Value.Date;
            time.NoteDate2 = TimeStart.Value;
            // The start and end pickers are passed through ChangeDateOnly together with the date
            // from DateText, and the result replaces the raw picker value.
            time.NoteDate2 = Welcome.Globals.ExtensionsMethods.ChangeDateOnly(time.NoteDate2, time.NoteDate1);
            time.NoteDate3 = TimeEnd.Value;
            time.NoteDate3 = Welcome.Globals.ExtensionsMethods.ChangeDateOnly(time.NoteDate3, time.NoteDate1);
            time.NoteUsers = UserId.Text;
        }


        private void resetNote_Tick(object sender, System.EventArgs e)
        {
            // Undoes showNoteMsg. It hides the note, resets its colour, stops the timer and shows
            // the add button and its label again.
            this.noteLabel.Visible = false;
            this.noteLabel.BackColor = Style.ControlsStyle.getColor(0, 0);
            this.resetNote.Enabled = false;
            this.IMGBTN1.Visible = this.IMGLBL1.Visible = true;
        }
        /// <summary>
        /// Only the exact, case-sensitive string "Error" gives a red note; any other type,
        /// including "", gives aqua. If isRemoved is false the timer stays off, and the note
        /// remains until a later call passes true.
        /// </summary>
        private void showNoteMsg(string Str, string theType, bool isRemoved)
        {
            this.IMGBTN1.Visible = this.IMGLBL1.Visible = false;
            this.noteLabel.Visible = true;
            this.noteLabel.Text = Str;
            if (theType.Equals("Error"))
                this.noteLabel.BackColor = System.Drawing.Color.Red;
            else
                this.noteLabel.BackColor = System.Drawing.Color.Aqua;

            this.resetNote.Enabled = isRemoved;
        }
        #endregion
        #region Do NOT DO
        /// <summary>
        /// Return moves focus through DateText, TimeStart, TimeEnd and then the add button. The key
        /// press is suppressed so the control does not also handle it.
        /// </summary>
        private void DateText_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return) { e.Handled = e.SuppressKeyPress = true; TimeStart.Focus(); }
        }
        private void TimeStart_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return) { e.Handled = e.SuppressKeyPress = true; TimeEnd.Focus(); }
        }

        private void TimeEnd_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return) { e.Handled = e.SuppressKeyPress = true; IMGBTN1.Focus(); }
        }
        private void tabPage_OtherTimes_Enter(object sender, System.EventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// This handler is also wired to the TextChanged events of RoomId and UserId and to
        /// DateText.ValueChanged, so any of those changes reaches DateChanged.
        /// </summary>
        private void AccountId_TextChanged(object sender, System.EventArgs e)
        {
            DateChanged();
        }
        private void DateChanged()
        {
            // While any id label is blank or whitespace, the grid keeps its previous data source.
            if (!string.IsNullOrWhiteSpace(AccountId.Text) &&
                !string.IsNullOrWhiteSpace(RoomId.Text) &&
                !string.IsNullOrWhiteSpace(UserId.Text))
            {
                dataGridView_Times.DataSource = time.GetTimesBy3(AccountId.Text, DateText.Value, RoomId.Text, UserId.Text);
                dataGridView_Times.Refresh();
            }
        }
        private void dataGridView_Times_RowPrePaint(object sender, System.Windows.Forms.DataGridViewRowPrePaintEventArgs e)
        {
            try
            {
                // Runs for each row as it is painted. Cells 0, 3, 4 and 5 are read as account,
                // date, start and end.
                System.Windows.Forms.DataGridViewRow Rows = dataGridView_Times.Rows[e.RowIndex];
                SelveLor.Classes.Times existTime = new Classes.Times();
                existTime.NoteAccountId = Rows.Cells[0].Value.ToString();
                existTime.NoteDate1 = System.DateTime.Parse(Rows.Cells[3].Value.ToString());
                existTime.NoteDate2 = System.DateTime.Parse(Rows.Cells[4].Value.ToString());
                existTime.NoteDate2 = Welcome.Globals.ExtensionsMethods.ChangeDateOnly(existTime.NoteDate2, existTime.NoteDate1);
                existTime.NoteDate3 = System.DateTime.Parse(Rows.Cells[5].Value.ToString());
                existTime.NoteDate3 = Welcome.Globals.ExtensionsMethods.ChangeDateOnly(existTime.NoteDate3, existTime.NoteDate1);
                // This also copies the current form into the shared time object on every row
                // paint. With an empty or non-numeric RoomId it throws, and the catch below ends
                // the handler.
                FillTimeData();
                if (IsCollectionDate(existTime))
                    Rows.DefaultCellStyle.BackColor = System.Drawing.Color.Red;
            }
            catch (System.Exception) { }
        }

        private bool IsCollectionDate(SelveLor.Classes.Times existTime)
        {
            bool IsCo = false;
            return IsCo;
        }

        private void dataGridView_Times_CellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// components holds the resetNote timer, so disposing it also disposes the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the tab order AccountString, RoomString, UserString, DateText, TimeStart, TimeEnd.
        /// It gives resetNote a 3500 ms interval and hooks the change, key, paint and click
        /// handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.PP = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.TimeEnd = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.TimeStart = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.DateText = new System.Windows.Forms.DateTimePicker();
            this.UserId = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.UserString = new System.Windows.Forms.TextBox();
            this.RoomId = new System.Windows.Forms.Label();
            this.AccountId = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.RoomString = new System.Windows.Forms.TextBox();
            this.IMGLBL1 = new System.Windows.Forms.Label();
            this.IMGBTN1 = new System.Windows.Forms.PictureBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage_OtherTimes = new System.Windows.Forms.TabPage();
            this.dataGridView_Times = new System.Windows.Forms.DataGridView();
            this.L_TextName = new System.Windows.Forms.Label();
            this.AccountString = new System.Windows.Forms.TextBox();
            this.noteLabel = new System.Windows.Forms.Label();
            this.resetNote = new System.Windows.Forms.Timer(this.components);
            this.PP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IMGBTN1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage_OtherTimes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Times)).BeginInit();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.label5);
            this.PP.Controls.Add(this.TimeEnd);
            this.PP.Controls.Add(this.label4);
            this.PP.Controls.Add(this.TimeStart);
            this.PP.Controls.Add(this.label2);
            this.PP.Controls.Add(this.DateText);
            this.PP.Controls.Add(this.UserId);
            this.PP.Controls.Add(this.label3);
            this.PP.Controls.Add(this.UserString);
            this.PP.Controls.Add(this.RoomId);
            this.PP.Controls.Add(this.AccountId);
            this.PP.Controls.Add(this.label1);
            this.PP.Controls.Add(this.RoomString);
            this.PP.Controls.Add(this.IMGLBL1);
            this.PP.Controls.Add(this.IMGBTN1);
            this.PP.Controls.Add(this.tabControl1);
            this.PP.Controls.Add(this.L_TextName);
            this.PP.Controls.Add(this.AccountString);
            this.PP.Controls.Add(this.noteLabel);
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Margin = new System.Windows.Forms.Padding(0);
            this.PP.Name = "PP";
            this.PP.Size = new System.Drawing.Size(900, 568);
            this.PP.TabIndex = 3;
            this.PP.Paint += new System.Windows.Forms.PaintEventHandler(this.PP_Paint);
            // 
            // label5
            // 
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label5.Location = new System.Drawing.Point(354, 106);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(99, 20);
            this.label5.TabIndex = 46;
            this.label5.Text = "نهاية الموعد";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TimeEnd
            // 
            this.TimeEnd.CustomFormat = "tt mm:h";
            this.TimeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.TimeEnd.Location = new System.Drawing.Point(293, 129);
            this.TimeEnd.Name = "TimeEnd";
            this.TimeEnd.ShowUpDown = true;
            this.TimeEnd.Size = new System.Drawing.Size(160, 20);
            this.TimeEnd.TabIndex = 5;
            this.TimeEnd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TimeEnd_KeyDown);
            // 
            // label4
            // 
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label4.Location = new System.Drawing.Point(559, 106);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(99, 20);
            this.label4.TabIndex = 44;
            this.label4.Text = "بداية الموعد";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TimeStart
            // 
            this.TimeStart.CustomFormat = "tt mm:h";
            this.TimeStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.TimeStart.Location = new System.Drawing.Point(498, 129);
            this.TimeStart.Name = "TimeStart";
            this.TimeStart.ShowUpDown = true;
            this.TimeStart.Size = new System.Drawing.Size(160, 20);
            this.TimeStart.TabIndex = 4;
            this.TimeStart.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TimeStart_KeyDown);
            // 
            // label2
            // 
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.Location = new System.Drawing.Point(760, 106);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(99, 20);
            this.label2.TabIndex = 42;
            this.label2.Text = "التاريخ";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DateText
            // 
            this.DateText.CustomFormat = "yyyy-MM-dd";
            this.DateText.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DateText.Location = new System.Drawing.Point(699, 129);
            this.DateText.Name = "DateText";
            this.DateText.Size = new System.Drawing.Size(160, 20);
            this.DateText.TabIndex = 3;
            this.DateText.ValueChanged += new System.EventHandler(this.AccountId_TextChanged);
            this.DateText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DateText_KeyDown);
            // 
            // UserId
            // 
            this.UserId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.UserId.Location = new System.Drawing.Point(44, 34);
            this.UserId.Name = "UserId";
            this.UserId.Size = new System.Drawing.Size(69, 20);
            this.UserId.TabIndex = 40;
            this.UserId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.UserId.TextChanged += new System.EventHandler(this.AccountId_TextChanged);
            // 
            // label3
            // 
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.Location = new System.Drawing.Point(167, 35);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(99, 20);
            this.label3.TabIndex = 39;
            this.label3.Text = "المدرب";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // UserString
            // 
            this.UserString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.UserString.Location = new System.Drawing.Point(44, 58);
            this.UserString.Name = "UserString";
            this.UserString.Size = new System.Drawing.Size(222, 20);
            this.UserString.TabIndex = 2;
            // 
            // RoomId
            // 
            this.RoomId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.RoomId.Location = new System.Drawing.Point(291, 35);
            this.RoomId.Name = "RoomId";
            this.RoomId.Size = new System.Drawing.Size(69, 20);
            this.RoomId.TabIndex = 37;
            this.RoomId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.RoomId.TextChanged += new System.EventHandler(this.AccountId_TextChanged);
            // 
            // AccountId
            // 
            this.AccountId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.AccountId.Location = new System.Drawing.Point(536, 36);
            this.AccountId.Name = "BuyAccountId";
            this.AccountId.Size = new System.Drawing.Size(69, 20);
            this.AccountId.TabIndex = 36;
            this.AccountId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.AccountId.TextChanged += new System.EventHandler(this.AccountId_TextChanged);
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Location = new System.Drawing.Point(414, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 20);
            this.label1.TabIndex = 35;
            this.label1.Text = "السيارة";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RoomString
            // 
            this.RoomString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.RoomString.Location = new System.Drawing.Point(291, 58);
            this.RoomString.Name = "RoomString";
            this.RoomString.Size = new System.Drawing.Size(222, 20);
            this.RoomString.TabIndex = 1;
            // 
            // IMGLBL1
            // 
            this.IMGLBL1.Location = new System.Drawing.Point(26, 532);
            this.IMGLBL1.Name = "IMGLBL1";
            this.IMGLBL1.Size = new System.Drawing.Size(90, 17);
            this.IMGLBL1.TabIndex = 32;
            this.IMGLBL1.Text = "اضافة موعد";
            this.IMGLBL1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // IMGBTN1
            // 
            this.IMGBTN1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.IMGBTN1.Location = new System.Drawing.Point(50, 485);
            this.IMGBTN1.Name = "IMGBTN1";
            this.IMGBTN1.Size = new System.Drawing.Size(46, 46);
            this.IMGBTN1.TabIndex = 31;
            this.IMGBTN1.TabStop = false;
            this.IMGBTN1.Tag = "names";
            this.IMGBTN1.Click += new System.EventHandler(this.IMGBTN1_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage_OtherTimes);
            this.tabControl1.Location = new System.Drawing.Point(30, 184);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.tabControl1.RightToLeftLayout = true;
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(829, 285);
            this.tabControl1.TabIndex = 6;
            // 
            // tabPage_OtherTimes
            // 
            this.tabPage_OtherTimes.BackColor = System.Drawing.Color.White;
            this.tabPage_OtherTimes.Controls.Add(this.dataGridView_Times);
            this.tabPage_OtherTimes.Location = new System.Drawing.Point(4, 22);
            this.tabPage_OtherTimes.Name = "tabPage_OtherTimes";
            this.tabPage_OtherTimes.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_OtherTimes.Size = new System.Drawing.Size(821, 259);
            this.tabPage_OtherTimes.TabIndex = 0;
            this.tabPage_OtherTimes.Text = "المواعيد الأخرى";
            this.tabPage_OtherTimes.Enter += new System.EventHandler(this.tabPage_OtherTimes_Enter);
            // 
            // dataGridView_Times
            // 
            this.dataGridView_Times.AllowUserToAddRows = false;
            this.dataGridView_Times.AllowUserToDeleteRows = false;
            this.dataGridView_Times.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView_Times.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_Times.Location = new System.Drawing.Point(64, 14);
            this.dataGridView_Times.Name = "dataGridView_Times";
            this.dataGridView_Times.ReadOnly = true;
            this.dataGridView_Times.Size = new System.Drawing.Size(698, 230);
            this.dataGridView_Times.TabIndex = 1;
            this.dataGridView_Times.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_Times_CellContentClick);
            this.dataGridView_Times.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dataGridView_Times_RowPrePaint);
            // 
            // L_TextName
            // 
            this.L_TextName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.L_TextName.Location = new System.Drawing.Point(760, 36);
            this.L_TextName.Name = "L_TextName";
            this.L_TextName.Size = new System.Drawing.Size(99, 20);
            this.L_TextName.TabIndex = 1;
            this.L_TextName.Text = "اسم الحساب";
            this.L_TextName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AccountString
            // 
            this.AccountString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.AccountString.Location = new System.Drawing.Point(536, 58);
            this.AccountString.Name = "AccountString";
            this.AccountString.Size = new System.Drawing.Size(323, 20);
            this.AccountString.TabIndex = 0;
            // 
            // noteLabel
            // 
            this.noteLabel.Location = new System.Drawing.Point(45, 515);
            this.noteLabel.Name = "noteLabel";
            this.noteLabel.Size = new System.Drawing.Size(797, 35);
            this.noteLabel.TabIndex = 33;
            this.noteLabel.Text = "noteLabel";
            this.noteLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.noteLabel.Visible = false;
            // 
            // resetNote
            // 
            this.resetNote.Interval = 3500;
            this.resetNote.Tick += new System.EventHandler(this.resetNote_Tick);
            // 
            // TimeAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 662);
            this.Controls.Add(this.PP);
            this.Name = "TimeAdd";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Text = "TimeAdd";
            this.PP.ResumeLayout(false);
            this.PP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IMGBTN1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage_OtherTimes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Times)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
