namespace SelveLor.Notes
{
    partial class AddAppointment
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.PP = new System.Windows.Forms.Panel();
            this.P2 = new System.Windows.Forms.Panel();
            this.P2_3 = new System.Windows.Forms.Panel();
            this.dataGridView_suggestedTimes = new System.Windows.Forms.DataGridView();
            this.col_Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_startApp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_endApp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_room = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.P2_1 = new System.Windows.Forms.Panel();
            this.dataGridView_Times = new System.Windows.Forms.DataGridView();
            this.P2_2 = new System.Windows.Forms.Panel();
            this.dataGridView_conflicts = new System.Windows.Forms.DataGridView();
            this.P1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.L01 = new System.Windows.Forms.Label();
            this.timeErrorP = new System.Windows.Forms.Panel();
            this.userErrorP = new System.Windows.Forms.Panel();
            this.roomErrorP = new System.Windows.Forms.Panel();
            this.accountErrorP = new System.Windows.Forms.Panel();
            this.UserId = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.noteString = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.TimeEnd = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.TimeStart = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.DateText = new System.Windows.Forms.DateTimePicker();
            this.UserString = new System.Windows.Forms.TextBox();
            this.RoomId = new System.Windows.Forms.Label();
            this.AccountId = new System.Windows.Forms.Label();
            this.RoomString = new System.Windows.Forms.TextBox();
            this.AccountString = new System.Windows.Forms.TextBox();
            this.PP.SuspendLayout();
            this.P2.SuspendLayout();
            this.P2_3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_suggestedTimes)).BeginInit();
            this.P2_1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Times)).BeginInit();
            this.P2_2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_conflicts)).BeginInit();
            this.P1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.P2);
            this.PP.Controls.Add(this.P1);
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Margin = new System.Windows.Forms.Padding(0);
            this.PP.Name = "PP";
            this.PP.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.PP.Size = new System.Drawing.Size(891, 568);
            this.PP.TabIndex = 4;
            this.PP.Paint += new System.Windows.Forms.PaintEventHandler(this.PP_Paint);
            // 
            // P2
            // 
            this.P2.BackColor = System.Drawing.SystemColors.WindowFrame;
            this.P2.Controls.Add(this.P2_3);
            this.P2.Controls.Add(this.P2_1);
            this.P2.Controls.Add(this.P2_2);
            this.P2.Location = new System.Drawing.Point(29, 162);
            this.P2.Name = "P2";
            this.P2.Size = new System.Drawing.Size(830, 304);
            this.P2.TabIndex = 49;
            // 
            // P2_3
            // 
            this.P2_3.BackColor = System.Drawing.Color.Transparent;
            this.P2_3.Controls.Add(this.dataGridView_suggestedTimes);
            this.P2_3.Location = new System.Drawing.Point(23, 21);
            this.P2_3.Name = "P2_3";
            this.P2_3.Size = new System.Drawing.Size(801, 278);
            this.P2_3.TabIndex = 9;
            // 
            // dataGridView_suggestedTimes
            // 
            this.dataGridView_suggestedTimes.AllowUserToAddRows = false;
            this.dataGridView_suggestedTimes.AllowUserToDeleteRows = false;
            this.dataGridView_suggestedTimes.AllowUserToResizeColumns = false;
            this.dataGridView_suggestedTimes.AllowUserToResizeRows = false;
            this.dataGridView_suggestedTimes.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView_suggestedTimes.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView_suggestedTimes.ColumnHeadersHeight = 30;
            this.dataGridView_suggestedTimes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_suggestedTimes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_Date,
            this.col_startApp,
            this.col_endApp,
            this.col_room});
            this.dataGridView_suggestedTimes.Location = new System.Drawing.Point(35, 29);
            this.dataGridView_suggestedTimes.MultiSelect = false;
            this.dataGridView_suggestedTimes.Name = "dataGridView_suggestedTimes";
            this.dataGridView_suggestedTimes.ReadOnly = true;
            this.dataGridView_suggestedTimes.RowHeadersWidth = 20;
            this.dataGridView_suggestedTimes.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView_suggestedTimes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_suggestedTimes.Size = new System.Drawing.Size(698, 230);
            this.dataGridView_suggestedTimes.TabIndex = 2;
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
            // P2_1
            // 
            this.P2_1.BackColor = System.Drawing.Color.Transparent;
            this.P2_1.Controls.Add(this.dataGridView_Times);
            this.P2_1.Location = new System.Drawing.Point(15, 13);
            this.P2_1.Name = "P2_1";
            this.P2_1.Size = new System.Drawing.Size(801, 278);
            this.P2_1.TabIndex = 7;
            // 
            // dataGridView_Times
            // 
            this.dataGridView_Times.AllowUserToAddRows = false;
            this.dataGridView_Times.AllowUserToDeleteRows = false;
            this.dataGridView_Times.AllowUserToResizeColumns = false;
            this.dataGridView_Times.AllowUserToResizeRows = false;
            this.dataGridView_Times.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView_Times.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView_Times.ColumnHeadersHeight = 30;
            this.dataGridView_Times.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_Times.Location = new System.Drawing.Point(35, 29);
            this.dataGridView_Times.MultiSelect = false;
            this.dataGridView_Times.Name = "dataGridView_Times";
            this.dataGridView_Times.ReadOnly = true;
            this.dataGridView_Times.RowHeadersWidth = 20;
            this.dataGridView_Times.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView_Times.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_Times.Size = new System.Drawing.Size(698, 230);
            this.dataGridView_Times.TabIndex = 2;
            this.dataGridView_Times.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView_Times_KeyDown_1);
            this.dataGridView_Times.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dataGridView_Times_MouseDoubleClick);
            // 
            // P2_2
            // 
            this.P2_2.BackColor = System.Drawing.SystemColors.Window;
            this.P2_2.Controls.Add(this.dataGridView_conflicts);
            this.P2_2.Location = new System.Drawing.Point(15, 13);
            this.P2_2.Name = "P2_2";
            this.P2_2.Size = new System.Drawing.Size(801, 278);
            this.P2_2.TabIndex = 8;
            // 
            // dataGridView_conflicts
            // 
            this.dataGridView_conflicts.AllowUserToAddRows = false;
            this.dataGridView_conflicts.AllowUserToDeleteRows = false;
            this.dataGridView_conflicts.AllowUserToResizeColumns = false;
            this.dataGridView_conflicts.AllowUserToResizeRows = false;
            this.dataGridView_conflicts.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView_conflicts.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView_conflicts.ColumnHeadersHeight = 30;
            this.dataGridView_conflicts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_conflicts.Location = new System.Drawing.Point(35, 29);
            this.dataGridView_conflicts.MultiSelect = false;
            this.dataGridView_conflicts.Name = "dataGridView_conflicts";
            this.dataGridView_conflicts.ReadOnly = true;
            this.dataGridView_conflicts.RowHeadersWidth = 20;
            this.dataGridView_conflicts.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView_conflicts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_conflicts.Size = new System.Drawing.Size(698, 230);
            this.dataGridView_conflicts.TabIndex = 3;
            // 
            // P1
            // 
            this.P1.BackColor = System.Drawing.SystemColors.Window;
            this.P1.Controls.Add(this.label3);
            this.P1.Controls.Add(this.label1);
            this.P1.Controls.Add(this.L01);
            this.P1.Controls.Add(this.timeErrorP);
            this.P1.Controls.Add(this.userErrorP);
            this.P1.Controls.Add(this.roomErrorP);
            this.P1.Controls.Add(this.accountErrorP);
            this.P1.Controls.Add(this.UserId);
            this.P1.Controls.Add(this.label6);
            this.P1.Controls.Add(this.noteString);
            this.P1.Controls.Add(this.label5);
            this.P1.Controls.Add(this.TimeEnd);
            this.P1.Controls.Add(this.label4);
            this.P1.Controls.Add(this.TimeStart);
            this.P1.Controls.Add(this.label2);
            this.P1.Controls.Add(this.DateText);
            this.P1.Controls.Add(this.UserString);
            this.P1.Controls.Add(this.RoomId);
            this.P1.Controls.Add(this.AccountId);
            this.P1.Controls.Add(this.RoomString);
            this.P1.Controls.Add(this.AccountString);
            this.P1.Location = new System.Drawing.Point(29, 24);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(830, 129);
            this.P1.TabIndex = 47;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(76, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(178, 20);
            this.label3.TabIndex = 70;
            this.label3.Text = "اسم المستخدم";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(325, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(178, 20);
            this.label1.TabIndex = 69;
            this.label1.Text = "السيارة";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // L01
            // 
            this.L01.BackColor = System.Drawing.Color.Transparent;
            this.L01.Location = new System.Drawing.Point(635, 3);
            this.L01.Name = "L01";
            this.L01.Size = new System.Drawing.Size(178, 20);
            this.L01.TabIndex = 68;
            this.L01.Text = "اسم الحساب";
            this.L01.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // timeErrorP
            // 
            this.timeErrorP.Location = new System.Drawing.Point(257, 94);
            this.timeErrorP.Name = "timeErrorP";
            this.timeErrorP.Size = new System.Drawing.Size(10, 22);
            this.timeErrorP.TabIndex = 67;
            // 
            // userErrorP
            // 
            this.userErrorP.Location = new System.Drawing.Point(1, 25);
            this.userErrorP.Name = "userErrorP";
            this.userErrorP.Size = new System.Drawing.Size(10, 22);
            this.userErrorP.TabIndex = 66;
            // 
            // roomErrorP
            // 
            this.roomErrorP.Location = new System.Drawing.Point(253, 25);
            this.roomErrorP.Name = "roomErrorP";
            this.roomErrorP.Size = new System.Drawing.Size(10, 22);
            this.roomErrorP.TabIndex = 65;
            // 
            // accountErrorP
            // 
            this.accountErrorP.Location = new System.Drawing.Point(509, 24);
            this.accountErrorP.Name = "accountErrorP";
            this.accountErrorP.Size = new System.Drawing.Size(10, 22);
            this.accountErrorP.TabIndex = 64;
            // 
            // UserId
            // 
            this.UserId.Location = new System.Drawing.Point(32, 2);
            this.UserId.Name = "UserId";
            this.UserId.Size = new System.Drawing.Size(69, 20);
            this.UserId.TabIndex = 58;
            this.UserId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(152, 57);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(99, 20);
            this.label6.TabIndex = 63;
            this.label6.Text = "الملاحظات";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // noteString
            // 
            this.noteString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.noteString.Location = new System.Drawing.Point(29, 80);
            this.noteString.Multiline = true;
            this.noteString.Name = "noteString";
            this.noteString.Size = new System.Drawing.Size(222, 43);
            this.noteString.TabIndex = 62;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(351, 73);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(99, 20);
            this.label5.TabIndex = 61;
            this.label5.Text = "نهاية الموعد";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TimeEnd
            // 
            this.TimeEnd.CustomFormat = "tt mm:h";
            this.TimeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.TimeEnd.Location = new System.Drawing.Point(290, 96);
            this.TimeEnd.Name = "TimeEnd";
            this.TimeEnd.ShowUpDown = true;
            this.TimeEnd.Size = new System.Drawing.Size(160, 20);
            this.TimeEnd.TabIndex = 53;
            this.TimeEnd.ValueChanged += new System.EventHandler(this.TimeEnd_ValueChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(535, 73);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(99, 20);
            this.label4.TabIndex = 60;
            this.label4.Text = "بداية الموعد";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TimeStart
            // 
            this.TimeStart.CustomFormat = "tt mm:h";
            this.TimeStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.TimeStart.Location = new System.Drawing.Point(474, 96);
            this.TimeStart.Name = "TimeStart";
            this.TimeStart.ShowUpDown = true;
            this.TimeStart.Size = new System.Drawing.Size(160, 20);
            this.TimeStart.TabIndex = 52;
            this.TimeStart.ValueChanged += new System.EventHandler(this.TimeStart_ValueChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(712, 73);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(99, 20);
            this.label2.TabIndex = 59;
            this.label2.Text = "التاريخ";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DateText
            // 
            this.DateText.CustomFormat = "yyyy-MM-dd";
            this.DateText.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DateText.Location = new System.Drawing.Point(651, 96);
            this.DateText.Name = "DateText";
            this.DateText.Size = new System.Drawing.Size(160, 20);
            this.DateText.TabIndex = 51;
            this.DateText.ValueChanged += new System.EventHandler(this.DateText_ValueChanged);
            // 
            // UserString
            // 
            this.UserString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.UserString.Location = new System.Drawing.Point(29, 25);
            this.UserString.Name = "UserString";
            this.UserString.Size = new System.Drawing.Size(222, 20);
            this.UserString.TabIndex = 50;
            this.UserString.TextChanged += new System.EventHandler(this.UserString_TextChanged);
            // 
            // RoomId
            // 
            this.RoomId.Location = new System.Drawing.Point(284, 2);
            this.RoomId.Name = "RoomId";
            this.RoomId.Size = new System.Drawing.Size(69, 20);
            this.RoomId.TabIndex = 56;
            this.RoomId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AccountId
            // 
            this.AccountId.Location = new System.Drawing.Point(543, 3);
            this.AccountId.Name = "BuyAccountId";
            this.AccountId.Size = new System.Drawing.Size(69, 20);
            this.AccountId.TabIndex = 55;
            this.AccountId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // RoomString
            // 
            this.RoomString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.RoomString.Location = new System.Drawing.Point(284, 25);
            this.RoomString.Name = "RoomString";
            this.RoomString.Size = new System.Drawing.Size(222, 20);
            this.RoomString.TabIndex = 48;
            this.RoomString.TextChanged += new System.EventHandler(this.RoomString_TextChanged);
            // 
            // AccountString
            // 
            this.AccountString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.AccountString.Location = new System.Drawing.Point(539, 25);
            this.AccountString.Name = "AccountString";
            this.AccountString.Size = new System.Drawing.Size(272, 20);
            this.AccountString.TabIndex = 47;
            this.AccountString.TextChanged += new System.EventHandler(this.AccountString_TextChanged);
            // 
            // AddAppointment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(917, 593);
            this.Controls.Add(this.PP);
            this.Name = "AddAppointment";
            this.Text = "AddAppointment";
            this.PP.ResumeLayout(false);
            this.P2.ResumeLayout(false);
            this.P2_3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_suggestedTimes)).EndInit();
            this.P2_1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Times)).EndInit();
            this.P2_2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_conflicts)).EndInit();
            this.P1.ResumeLayout(false);
            this.P1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Panel PP;
        private System.Windows.Forms.Panel P1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker TimeEnd;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker TimeStart;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker DateText;
        private System.Windows.Forms.Label UserId;
        private System.Windows.Forms.TextBox UserString;
        private System.Windows.Forms.Label RoomId;
        private System.Windows.Forms.Label AccountId;
        private System.Windows.Forms.TextBox RoomString;
        private System.Windows.Forms.TextBox AccountString;
        private System.Windows.Forms.Panel P2;
        private System.Windows.Forms.TextBox noteString;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel P2_2;
        private System.Windows.Forms.DataGridView dataGridView_conflicts;
        private System.Windows.Forms.Panel P2_1;
        private System.Windows.Forms.DataGridView dataGridView_Times;
        private System.Windows.Forms.Panel accountErrorP;
        private System.Windows.Forms.Panel userErrorP;
        private System.Windows.Forms.Panel roomErrorP;
        private System.Windows.Forms.Panel P2_3;
        private System.Windows.Forms.DataGridView dataGridView_suggestedTimes;
        private System.Windows.Forms.Panel timeErrorP;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_startApp;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_endApp;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_room;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label L01;
    }
}
