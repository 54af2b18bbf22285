namespace SelveLor.Money.MFile
{
    partial class AddNewNote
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
            this.PPAll = new System.Windows.Forms.Panel();
            this.PP = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.P1 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.Cmb_User = new System.Windows.Forms.ComboBox();
            this.Cmb_SysType = new System.Windows.Forms.ComboBox();
            this.Cmb_Room = new System.Windows.Forms.ComboBox();
            this.lbl_UserId = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lbl_ResId = new System.Windows.Forms.Label();
            this.txt_Date = new System.Windows.Forms.DateTimePicker();
            this.btn_Del = new System.Windows.Forms.Button();
            this.btn_Close = new System.Windows.Forms.Button();
            this.btn_Ok = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txt_NoteBody = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txt_days = new System.Windows.Forms.Label();
            this.txt_ReserveType = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.PPAll.SuspendLayout();
            this.PP.SuspendLayout();
            this.SuspendLayout();
            // 
            // PPAll
            // 
            this.PPAll.BackColor = System.Drawing.Color.White;
            this.PPAll.Controls.Add(this.PP);
            this.PPAll.Location = new System.Drawing.Point(0, 0);
            this.PPAll.Name = "PPAll";
            this.PPAll.Size = new System.Drawing.Size(664, 501);
            this.PPAll.TabIndex = 0;
            // 
            // PP
            // 
            this.PP.Controls.Add(this.label6);
            this.PP.Controls.Add(this.P1);
            this.PP.Controls.Add(this.label7);
            this.PP.Controls.Add(this.Cmb_User);
            this.PP.Controls.Add(this.Cmb_SysType);
            this.PP.Controls.Add(this.Cmb_Room);
            this.PP.Controls.Add(this.lbl_UserId);
            this.PP.Controls.Add(this.label3);
            this.PP.Controls.Add(this.lbl_ResId);
            this.PP.Controls.Add(this.txt_Date);
            this.PP.Controls.Add(this.btn_Del);
            this.PP.Controls.Add(this.btn_Close);
            this.PP.Controls.Add(this.btn_Ok);
            this.PP.Controls.Add(this.label4);
            this.PP.Controls.Add(this.txt_NoteBody);
            this.PP.Controls.Add(this.label5);
            this.PP.Controls.Add(this.txt_days);
            this.PP.Controls.Add(this.txt_ReserveType);
            this.PP.Controls.Add(this.label2);
            this.PP.Location = new System.Drawing.Point(11, 12);
            this.PP.Name = "PP";
            this.PP.Size = new System.Drawing.Size(635, 477);
            this.PP.TabIndex = 8;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(228, 17);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(131, 20);
            this.label6.TabIndex = 12;
            this.label6.Text = "اليوم";
            this.label6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // P1
            // 
            this.P1.BackColor = System.Drawing.Color.White;
            this.P1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.P1.Location = new System.Drawing.Point(21, 133);
            this.P1.Name = "P1";
            this.P1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.P1.Size = new System.Drawing.Size(595, 196);
            this.P1.TabIndex = 11;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(507, 71);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(110, 20);
            this.label7.TabIndex = 10;
            this.label7.Text = "نظام الحجز";
            this.label7.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // Cmb_User
            // 
            this.Cmb_User.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cmb_User.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Cmb_User.FormattingEnabled = true;
            this.Cmb_User.Location = new System.Drawing.Point(21, 93);
            this.Cmb_User.Name = "Cmb_User";
            this.Cmb_User.Size = new System.Drawing.Size(207, 21);
            this.Cmb_User.TabIndex = 9;
            this.Cmb_User.SelectedIndexChanged += new System.EventHandler(this.Cmb_SysType_SelectedIndexChanged);
            // 
            // Cmb_SysType
            // 
            this.Cmb_SysType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cmb_SysType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Cmb_SysType.FormattingEnabled = true;
            this.Cmb_SysType.Items.AddRange(new object[] {
            "1/2 ساعة",
            "ساعة"});
            this.Cmb_SysType.Location = new System.Drawing.Point(487, 93);
            this.Cmb_SysType.Name = "Cmb_SysType";
            this.Cmb_SysType.Size = new System.Drawing.Size(129, 21);
            this.Cmb_SysType.TabIndex = 9;
            this.Cmb_SysType.SelectedIndexChanged += new System.EventHandler(this.Cmb_SysType_SelectedIndexChanged);
            // 
            // Cmb_Room
            // 
            this.Cmb_Room.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cmb_Room.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Cmb_Room.FormattingEnabled = true;
            this.Cmb_Room.Location = new System.Drawing.Point(264, 93);
            this.Cmb_Room.Name = "Cmb_Room";
            this.Cmb_Room.Size = new System.Drawing.Size(187, 21);
            this.Cmb_Room.TabIndex = 8;
            this.Cmb_Room.SelectedIndexChanged += new System.EventHandler(this.Cmb_SysType_SelectedIndexChanged);
            // 
            // lbl_UserId
            // 
            this.lbl_UserId.AutoSize = true;
            this.lbl_UserId.Location = new System.Drawing.Point(21, 76);
            this.lbl_UserId.Name = "lbl_UserId";
            this.lbl_UserId.Size = new System.Drawing.Size(0, 13);
            this.lbl_UserId.TabIndex = 7;
            this.lbl_UserId.Visible = false;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(494, 14);
            this.label3.Name = "label3";
            this.label3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label3.Size = new System.Drawing.Size(123, 20);
            this.label3.TabIndex = 0;
            this.label3.Text = "تاريخ الملاحظة";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // lbl_ResId
            // 
            this.lbl_ResId.AutoSize = true;
            this.lbl_ResId.Location = new System.Drawing.Point(303, 77);
            this.lbl_ResId.Name = "lbl_ResId";
            this.lbl_ResId.Size = new System.Drawing.Size(0, 13);
            this.lbl_ResId.TabIndex = 7;
            this.lbl_ResId.Visible = false;
            // 
            // txt_Date
            // 
            this.txt_Date.CustomFormat = "tt mm:hh  yyyy-MM-dd";
            this.txt_Date.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txt_Date.Location = new System.Drawing.Point(407, 37);
            this.txt_Date.Name = "txt_Date";
            this.txt_Date.Size = new System.Drawing.Size(210, 20);
            this.txt_Date.TabIndex = 2;
            this.txt_Date.ValueChanged += new System.EventHandler(this.Cmb_SysType_SelectedIndexChanged);
            // 
            // btn_Del
            // 
            this.btn_Del.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Del.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.btn_Del.FlatAppearance.BorderSize = 4;
            this.btn_Del.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Del.Location = new System.Drawing.Point(467, 431);
            this.btn_Del.Name = "btn_Del";
            this.btn_Del.Size = new System.Drawing.Size(149, 36);
            this.btn_Del.TabIndex = 6;
            this.btn_Del.Text = "إلغاء";
            this.btn_Del.UseVisualStyleBackColor = true;
            this.btn_Del.Click += new System.EventHandler(this.btn_Del_Click);
            // 
            // btn_Close
            // 
            this.btn_Close.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Close.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.btn_Close.FlatAppearance.BorderSize = 4;
            this.btn_Close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Close.Location = new System.Drawing.Point(21, 431);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(149, 36);
            this.btn_Close.TabIndex = 6;
            this.btn_Close.Text = "إغلاق";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            // 
            // btn_Ok
            // 
            this.btn_Ok.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Ok.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.btn_Ok.FlatAppearance.BorderSize = 4;
            this.btn_Ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Ok.Location = new System.Drawing.Point(176, 431);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Size = new System.Drawing.Size(285, 36);
            this.btn_Ok.TabIndex = 6;
            this.btn_Ok.Text = "موافق";
            this.btn_Ok.UseVisualStyleBackColor = true;
            this.btn_Ok.Click += new System.EventHandler(this.btn_Ok_Click);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(351, 71);
            this.label4.Name = "label4";
            this.label4.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label4.Size = new System.Drawing.Size(100, 20);
            this.label4.TabIndex = 0;
            this.label4.Text = "المكان";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // txt_NoteBody
            // 
            this.txt_NoteBody.Location = new System.Drawing.Point(21, 356);
            this.txt_NoteBody.Multiline = true;
            this.txt_NoteBody.Name = "txt_NoteBody";
            this.txt_NoteBody.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txt_NoteBody.Size = new System.Drawing.Size(595, 69);
            this.txt_NoteBody.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(105, 71);
            this.label5.Name = "label5";
            this.label5.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label5.Size = new System.Drawing.Size(123, 20);
            this.label5.TabIndex = 0;
            this.label5.Text = "الموعد مع";
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // txt_days
            // 
            this.txt_days.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_days.Cursor = System.Windows.Forms.Cursors.Hand;
            this.txt_days.Location = new System.Drawing.Point(228, 37);
            this.txt_days.Name = "txt_days";
            this.txt_days.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txt_days.Size = new System.Drawing.Size(131, 28);
            this.txt_days.TabIndex = 0;
            this.txt_days.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txt_ReserveType
            // 
            this.txt_ReserveType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_ReserveType.Location = new System.Drawing.Point(21, 37);
            this.txt_ReserveType.Name = "txt_ReserveType";
            this.txt_ReserveType.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txt_ReserveType.Size = new System.Drawing.Size(131, 28);
            this.txt_ReserveType.TabIndex = 0;
            this.txt_ReserveType.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(404, 333);
            this.label2.Name = "label2";
            this.label2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label2.Size = new System.Drawing.Size(212, 20);
            this.label2.TabIndex = 0;
            this.label2.Text = "نص الملاحظة";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // AddNewNote
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(664, 501);
            this.Controls.Add(this.PPAll);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddNewNote";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.Text = "ملاحظة جديدة";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AddNewNote_KeyPress);
            this.PPAll.ResumeLayout(false);
            this.PP.ResumeLayout(false);
            this.PP.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel PPAll;
        private System.Windows.Forms.DateTimePicker txt_Date;
        private System.Windows.Forms.TextBox txt_NoteBody;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btn_Ok;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lbl_UserId;
        private System.Windows.Forms.Label lbl_ResId;
        private System.Windows.Forms.Panel PP;
        private System.Windows.Forms.ComboBox Cmb_User;
        private System.Windows.Forms.ComboBox Cmb_Room;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btn_Close;
        private System.Windows.Forms.Label txt_ReserveType;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox Cmb_SysType;
        private System.Windows.Forms.Panel P1;
        private System.Windows.Forms.Button btn_Del;
        private System.Windows.Forms.Label txt_days;
        private System.Windows.Forms.Label label6;
    }
}
