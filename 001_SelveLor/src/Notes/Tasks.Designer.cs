namespace SelveLor.Notes
{
    partial class Tasks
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

        private void InitializeComponent()
        {
            this.PP = new System.Windows.Forms.Panel();
            this.P2 = new System.Windows.Forms.Panel();
            this.P2_1 = new System.Windows.Forms.Panel();
            this.prev_cb = new System.Windows.Forms.CheckBox();
            this.dataGridView_tasks = new System.Windows.Forms.DataGridView();
            this.P1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.weeklyRep_rb = new System.Windows.Forms.RadioButton();
            this.daliyRep_rb = new System.Windows.Forms.RadioButton();
            this.noRep_rb = new System.Windows.Forms.RadioButton();
            this.noteTitleP = new System.Windows.Forms.Panel();
            this.taskDateP = new System.Windows.Forms.Panel();
            this.priority_cb = new System.Windows.Forms.ComboBox();
            this.userErrorP = new System.Windows.Forms.Panel();
            this.usrId_lbl = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.taskDate_picker = new System.Windows.Forms.DateTimePicker();
            this.RoomId = new System.Windows.Forms.Label();
            this.AccountId = new System.Windows.Forms.Label();
            this.noteTitle_txt = new WatermarkTextBox();
            this.noteBody_txt = new WatermarkTextBox();
            this.user_txt = new WatermarkTextBox();
            this.PP.SuspendLayout();
            this.P2.SuspendLayout();
            this.P2_1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_tasks)).BeginInit();
            this.P1.SuspendLayout();
            this.groupBox1.SuspendLayout();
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
            this.PP.Size = new System.Drawing.Size(891, 568);
            this.PP.TabIndex = 5;
            this.PP.Paint += new System.Windows.Forms.PaintEventHandler(this.PP_Paint);
            // 
            // P2
            // 
            this.P2.BackColor = System.Drawing.SystemColors.WindowFrame;
            this.P2.Controls.Add(this.P2_1);
            this.P2.Location = new System.Drawing.Point(29, 221);
            this.P2.Name = "P2";
            this.P2.Size = new System.Drawing.Size(830, 256);
            this.P2.TabIndex = 49;
            // 
            // P2_1
            // 
            this.P2_1.BackColor = System.Drawing.SystemColors.Window;
            this.P2_1.Controls.Add(this.prev_cb);
            this.P2_1.Controls.Add(this.dataGridView_tasks);
            this.P2_1.Location = new System.Drawing.Point(14, 17);
            this.P2_1.Name = "P2_1";
            this.P2_1.Size = new System.Drawing.Size(801, 236);
            this.P2_1.TabIndex = 8;
            // 
            // prev_cb
            // 
            this.prev_cb.AutoSize = true;
            this.prev_cb.ForeColor = System.Drawing.Color.White;
            this.prev_cb.Location = new System.Drawing.Point(52, 14);
            this.prev_cb.Name = "prev_cb";
            this.prev_cb.Size = new System.Drawing.Size(79, 17);
            this.prev_cb.TabIndex = 9;
            this.prev_cb.Text = "عرض الفائت";
            this.prev_cb.UseVisualStyleBackColor = true;
            this.prev_cb.CheckedChanged += new System.EventHandler(this.prev_cb_CheckedChanged);
            // 
            // dataGridView_tasks
            // 
            this.dataGridView_tasks.AllowUserToAddRows = false;
            this.dataGridView_tasks.AllowUserToDeleteRows = false;
            this.dataGridView_tasks.AllowUserToResizeColumns = false;
            this.dataGridView_tasks.AllowUserToResizeRows = false;
            this.dataGridView_tasks.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView_tasks.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView_tasks.ColumnHeadersHeight = 30;
            this.dataGridView_tasks.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_tasks.Location = new System.Drawing.Point(52, 43);
            this.dataGridView_tasks.MultiSelect = false;
            this.dataGridView_tasks.Name = "dataGridView_tasks";
            this.dataGridView_tasks.ReadOnly = true;
            this.dataGridView_tasks.RowHeadersWidth = 20;
            this.dataGridView_tasks.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView_tasks.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_tasks.Size = new System.Drawing.Size(698, 185);
            this.dataGridView_tasks.TabIndex = 3;
            this.dataGridView_tasks.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_tasks_CellDoubleClick);
            this.dataGridView_tasks.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView_tasks_KeyDown);
            // 
            // P1
            // 
            this.P1.BackColor = System.Drawing.SystemColors.Window;
            this.P1.Controls.Add(this.groupBox1);
            this.P1.Controls.Add(this.noteTitleP);
            this.P1.Controls.Add(this.taskDateP);
            this.P1.Controls.Add(this.priority_cb);
            this.P1.Controls.Add(this.noteTitle_txt);
            this.P1.Controls.Add(this.userErrorP);
            this.P1.Controls.Add(this.usrId_lbl);
            this.P1.Controls.Add(this.noteBody_txt);
            this.P1.Controls.Add(this.label2);
            this.P1.Controls.Add(this.taskDate_picker);
            this.P1.Controls.Add(this.user_txt);
            this.P1.Controls.Add(this.RoomId);
            this.P1.Controls.Add(this.AccountId);
            this.P1.Location = new System.Drawing.Point(29, 24);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(830, 185);
            this.P1.TabIndex = 47;
            this.P1.Paint += new System.Windows.Forms.PaintEventHandler(this.P1_Paint);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.weeklyRep_rb);
            this.groupBox1.Controls.Add(this.daliyRep_rb);
            this.groupBox1.Controls.Add(this.noRep_rb);
            this.groupBox1.ForeColor = System.Drawing.Color.White;
            this.groupBox1.Location = new System.Drawing.Point(363, 69);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(104, 106);
            this.groupBox1.TabIndex = 76;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "تكرار";
            // 
            // weeklyRep_rb
            // 
            this.weeklyRep_rb.AutoSize = true;
            this.weeklyRep_rb.Location = new System.Drawing.Point(17, 79);
            this.weeklyRep_rb.Name = "weeklyRep_rb";
            this.weeklyRep_rb.Size = new System.Drawing.Size(66, 17);
            this.weeklyRep_rb.TabIndex = 75;
            this.weeklyRep_rb.TabStop = true;
            this.weeklyRep_rb.Text = "أسبوعي";
            this.weeklyRep_rb.UseVisualStyleBackColor = true;
            // 
            // daliyRep_rb
            // 
            this.daliyRep_rb.AutoSize = true;
            this.daliyRep_rb.Location = new System.Drawing.Point(30, 56);
            this.daliyRep_rb.Name = "daliyRep_rb";
            this.daliyRep_rb.Size = new System.Drawing.Size(50, 17);
            this.daliyRep_rb.TabIndex = 74;
            this.daliyRep_rb.TabStop = true;
            this.daliyRep_rb.Text = "يومي";
            this.daliyRep_rb.UseVisualStyleBackColor = true;
            // 
            // noRep_rb
            // 
            this.noRep_rb.AutoSize = true;
            this.noRep_rb.Location = new System.Drawing.Point(27, 33);
            this.noRep_rb.Name = "noRep_rb";
            this.noRep_rb.Size = new System.Drawing.Size(58, 17);
            this.noRep_rb.TabIndex = 73;
            this.noRep_rb.TabStop = true;
            this.noRep_rb.Text = "لا تكرار";
            this.noRep_rb.UseVisualStyleBackColor = true;
            // 
            // noteTitleP
            // 
            this.noteTitleP.Location = new System.Drawing.Point(3, 28);
            this.noteTitleP.Name = "noteTitleP";
            this.noteTitleP.Size = new System.Drawing.Size(10, 22);
            this.noteTitleP.TabIndex = 75;
            // 
            // taskDateP
            // 
            this.taskDateP.Location = new System.Drawing.Point(310, 33);
            this.taskDateP.Name = "taskDateP";
            this.taskDateP.Size = new System.Drawing.Size(10, 22);
            this.taskDateP.TabIndex = 74;
            // 
            // priority_cb
            // 
            this.priority_cb.ForeColor = System.Drawing.Color.White;
            this.priority_cb.FormattingEnabled = true;
            this.priority_cb.Items.AddRange(new object[] {
            "عالية جدا",
            "عالية",
            "متوسطة",
            "منخفضة",
            "منخفضة جدا"});
            this.priority_cb.Location = new System.Drawing.Point(585, 77);
            this.priority_cb.Name = "priority_cb";
            this.priority_cb.Size = new System.Drawing.Size(222, 21);
            this.priority_cb.TabIndex = 69;
            this.priority_cb.Text = "الأولوية";
            // 
            // userErrorP
            // 
            this.userErrorP.Location = new System.Drawing.Point(557, 31);
            this.userErrorP.Name = "userErrorP";
            this.userErrorP.Size = new System.Drawing.Size(10, 22);
            this.userErrorP.TabIndex = 66;
            // 
            // usrId_lbl
            // 
            this.usrId_lbl.Location = new System.Drawing.Point(587, 10);
            this.usrId_lbl.Name = "usrId_lbl";
            this.usrId_lbl.Size = new System.Drawing.Size(69, 20);
            this.usrId_lbl.TabIndex = 58;
            this.usrId_lbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(397, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(99, 20);
            this.label2.TabIndex = 59;
            this.label2.Text = "التاريخ";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // taskDate_picker
            // 
            this.taskDate_picker.CustomFormat = "yyyy-MM-dd";
            this.taskDate_picker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.taskDate_picker.Location = new System.Drawing.Point(336, 33);
            this.taskDate_picker.Name = "taskDate_picker";
            this.taskDate_picker.Size = new System.Drawing.Size(160, 20);
            this.taskDate_picker.TabIndex = 51;
            this.taskDate_picker.ValueChanged += new System.EventHandler(this.taskDate_picker_ValueChanged);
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
            // noteTitle_txt
            // 
            this.noteTitle_txt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.noteTitle_txt.ForeColor = System.Drawing.Color.Gray;
            this.noteTitle_txt.Location = new System.Drawing.Point(29, 28);
            this.noteTitle_txt.Name = "noteTitle_txt";
            this.noteTitle_txt.Size = new System.Drawing.Size(222, 20);
            this.noteTitle_txt.TabIndex = 68;
            this.noteTitle_txt.Text = "[Value is not Set]";
            this.noteTitle_txt.WatermarkActive = true;
            this.noteTitle_txt.WatermarkText = "[Value is not Set]";
            this.noteTitle_txt.TextChanged += new System.EventHandler(this.noteTitle_txt_TextChanged);
            // 
            // noteBody_txt
            // 
            this.noteBody_txt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.noteBody_txt.ForeColor = System.Drawing.Color.Gray;
            this.noteBody_txt.Location = new System.Drawing.Point(29, 80);
            this.noteBody_txt.Multiline = true;
            this.noteBody_txt.Name = "noteBody_txt";
            this.noteBody_txt.Size = new System.Drawing.Size(222, 95);
            this.noteBody_txt.TabIndex = 62;
            this.noteBody_txt.Text = "[Value is not Set]";
            this.noteBody_txt.WatermarkActive = true;
            this.noteBody_txt.WatermarkText = "[Value is not Set]";
            // 
            // user_txt
            // 
            this.user_txt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.user_txt.ForeColor = System.Drawing.Color.Gray;
            this.user_txt.Location = new System.Drawing.Point(585, 33);
            this.user_txt.Name = "user_txt";
            this.user_txt.Size = new System.Drawing.Size(222, 20);
            this.user_txt.TabIndex = 50;
            this.user_txt.Text = "[Value is not Set]";
            this.user_txt.WatermarkActive = true;
            this.user_txt.WatermarkText = "[Value is not Set]";
            this.user_txt.MouseClick += new System.Windows.Forms.MouseEventHandler(this.UserString_MouseClick);
            this.user_txt.TextChanged += new System.EventHandler(this.user_txt_TextChanged);
            // 
            // Tasks
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 557);
            this.Controls.Add(this.PP);
            this.Name = "Tasks";
            this.Text = "Tasks";
            this.PP.ResumeLayout(false);
            this.P2.ResumeLayout(false);
            this.P2_1.ResumeLayout(false);
            this.P2_1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_tasks)).EndInit();
            this.P1.ResumeLayout(false);
            this.P1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.Panel PP;
        private System.Windows.Forms.Panel P2;
        private System.Windows.Forms.Panel P2_1;
        private System.Windows.Forms.DataGridView dataGridView_tasks;
        private System.Windows.Forms.Panel P1;
        private System.Windows.Forms.Panel userErrorP;
        private System.Windows.Forms.Label usrId_lbl;
        private WatermarkTextBox noteBody_txt;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker taskDate_picker;
        private WatermarkTextBox user_txt;
        private System.Windows.Forms.Label RoomId;
        private System.Windows.Forms.Label AccountId;
        private WatermarkTextBox noteTitle_txt;
        private System.Windows.Forms.ComboBox priority_cb;
        private System.Windows.Forms.Panel taskDateP;
        private System.Windows.Forms.Panel noteTitleP;
        private System.Windows.Forms.CheckBox prev_cb;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton weeklyRep_rb;
        private System.Windows.Forms.RadioButton daliyRep_rb;
        private System.Windows.Forms.RadioButton noRep_rb;
    }
}
