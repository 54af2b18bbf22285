namespace SelveLor.Money.MLessons
{
    partial class LessonNew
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LessonNew));
            this.PP = new System.Windows.Forms.Panel();
            this.LLL = new System.Windows.Forms.Label();
            this.P1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.P2 = new System.Windows.Forms.Panel();
            this.lbl_CarResId = new System.Windows.Forms.Label();
            this.txt_CarName = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.lbl_TrainerId = new System.Windows.Forms.Label();
            this.lbl_TesterId = new System.Windows.Forms.Label();
            this.cmb_Exam = new System.Windows.Forms.ComboBox();
            this.cmb_Result = new System.Windows.Forms.ComboBox();
            this.txt_Date = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_Student = new System.Windows.Forms.TextBox();
            this.lbl_StuId = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_TrainerName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txt_TesterStr = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_SendSms = new SelveLor.Style.CustomButton();
            this.btn_Back = new SelveLor.Style.CustomButton();
            this.btn_Save = new SelveLor.Style.CustomButton();
            this.btn_Del = new SelveLor.Style.CustomButton();
            this.PP.SuspendLayout();
            this.P1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.P2.SuspendLayout();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.btn_SendSms);
            this.PP.Controls.Add(this.LLL);
            this.PP.Controls.Add(this.btn_Back);
            this.PP.Controls.Add(this.btn_Save);
            this.PP.Controls.Add(this.P1);
            this.PP.Controls.Add(this.btn_Del);
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.PP.Size = new System.Drawing.Size(890, 567);
            this.PP.TabIndex = 0;
            this.PP.Paint += new System.Windows.Forms.PaintEventHandler(this.PP_Paint);
            // 
            // LLL
            // 
            this.LLL.BackColor = System.Drawing.Color.Transparent;
            this.LLL.Location = new System.Drawing.Point(326, 7);
            this.LLL.Name = "LLL";
            this.LLL.Size = new System.Drawing.Size(200, 20);
            this.LLL.TabIndex = 63;
            this.LLL.Text = "إضافة سجل";
            this.LLL.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // P1
            // 
            this.P1.Controls.Add(this.groupBox1);
            this.P1.Location = new System.Drawing.Point(20, 20);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(850, 448);
            this.P1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.P2);
            this.groupBox1.Location = new System.Drawing.Point(43, 75);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(772, 285);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "المعلومات";
            // 
            // P2
            // 
            this.P2.Controls.Add(this.lbl_CarResId);
            this.P2.Controls.Add(this.txt_CarName);
            this.P2.Controls.Add(this.label9);
            this.P2.Controls.Add(this.lbl_TrainerId);
            this.P2.Controls.Add(this.lbl_TesterId);
            this.P2.Controls.Add(this.cmb_Exam);
            this.P2.Controls.Add(this.cmb_Result);
            this.P2.Controls.Add(this.txt_Date);
            this.P2.Controls.Add(this.label5);
            this.P2.Controls.Add(this.label4);
            this.P2.Controls.Add(this.label3);
            this.P2.Controls.Add(this.txt_Student);
            this.P2.Controls.Add(this.lbl_StuId);
            this.P2.Controls.Add(this.label2);
            this.P2.Controls.Add(this.txt_TrainerName);
            this.P2.Controls.Add(this.label6);
            this.P2.Controls.Add(this.txt_TesterStr);
            this.P2.Controls.Add(this.label1);
            this.P2.Location = new System.Drawing.Point(6, 19);
            this.P2.Name = "P2";
            this.P2.Size = new System.Drawing.Size(760, 261);
            this.P2.TabIndex = 0;
            // 
            // lbl_CarResId
            // 
            this.lbl_CarResId.Location = new System.Drawing.Point(394, 153);
            this.lbl_CarResId.Name = "lbl_CarResId";
            this.lbl_CarResId.Size = new System.Drawing.Size(60, 19);
            this.lbl_CarResId.TabIndex = 13;
            this.lbl_CarResId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // txt_CarName
            // 
            this.txt_CarName.Location = new System.Drawing.Point(394, 176);
            this.txt_CarName.Name = "txt_CarName";
            this.txt_CarName.Size = new System.Drawing.Size(135, 20);
            this.txt_CarName.TabIndex = 5;
            this.txt_CarName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_TesterStr_KeyDown);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(453, 154);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(76, 20);
            this.label9.TabIndex = 7;
            this.label9.Text = "رقم المركبة";
            this.label9.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lbl_TrainerId
            // 
            this.lbl_TrainerId.Location = new System.Drawing.Point(551, 150);
            this.lbl_TrainerId.Name = "lbl_TrainerId";
            this.lbl_TrainerId.Size = new System.Drawing.Size(100, 23);
            this.lbl_TrainerId.TabIndex = 6;
            this.lbl_TrainerId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // lbl_TesterId
            // 
            this.lbl_TesterId.Location = new System.Drawing.Point(551, 48);
            this.lbl_TesterId.Name = "lbl_TesterId";
            this.lbl_TesterId.Size = new System.Drawing.Size(100, 23);
            this.lbl_TesterId.TabIndex = 6;
            this.lbl_TesterId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // cmb_Exam
            // 
            this.cmb_Exam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Exam.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_Exam.FormattingEnabled = true;
            this.cmb_Exam.Items.AddRange(new object[] {
            "",
            "امتحان 1",
            "امتحان 2",
            "امتحان 3",
            "امتحان 4"});
            this.cmb_Exam.Location = new System.Drawing.Point(68, 172);
            this.cmb_Exam.Name = "cmb_Exam";
            this.cmb_Exam.Size = new System.Drawing.Size(116, 21);
            this.cmb_Exam.TabIndex = 7;
            this.cmb_Exam.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_Exam_KeyDown);
            // 
            // cmb_Result
            // 
            this.cmb_Result.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Result.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_Result.FormattingEnabled = true;
            this.cmb_Result.Items.AddRange(new object[] {
            "ناجح",
            "راسب"});
            this.cmb_Result.Location = new System.Drawing.Point(68, 74);
            this.cmb_Result.Name = "cmb_Result";
            this.cmb_Result.Size = new System.Drawing.Size(116, 21);
            this.cmb_Result.TabIndex = 3;
            this.cmb_Result.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_TesterStr_KeyDown);
            // 
            // txt_Date
            // 
            this.txt_Date.CustomFormat = "yyyy-MM-dd";
            this.txt_Date.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txt_Date.Location = new System.Drawing.Point(257, 176);
            this.txt_Date.Name = "txt_Date";
            this.txt_Date.Size = new System.Drawing.Size(103, 20);
            this.txt_Date.TabIndex = 6;
            this.txt_Date.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_TesterStr_KeyDown);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(82, 150);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(105, 20);
            this.label5.TabIndex = 0;
            this.label5.Text = "التست";
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(257, 153);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(106, 20);
            this.label4.TabIndex = 0;
            this.label4.Text = "التاريخ";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(68, 52);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(119, 20);
            this.label3.TabIndex = 0;
            this.label3.Text = "النتيجة";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_Student
            // 
            this.txt_Student.Location = new System.Drawing.Point(288, 74);
            this.txt_Student.Name = "txt_Student";
            this.txt_Student.Size = new System.Drawing.Size(194, 20);
            this.txt_Student.TabIndex = 2;
            this.txt_Student.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_TesterStr_KeyDown);
            // 
            // lbl_StuId
            // 
            this.lbl_StuId.Location = new System.Drawing.Point(288, 52);
            this.lbl_StuId.Name = "lbl_StuId";
            this.lbl_StuId.Size = new System.Drawing.Size(101, 20);
            this.lbl_StuId.TabIndex = 0;
            this.lbl_StuId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(409, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 20);
            this.label2.TabIndex = 0;
            this.label2.Text = "الطالب";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_TrainerName
            // 
            this.txt_TrainerName.Location = new System.Drawing.Point(551, 176);
            this.txt_TrainerName.Name = "txt_TrainerName";
            this.txt_TrainerName.Size = new System.Drawing.Size(170, 20);
            this.txt_TrainerName.TabIndex = 4;
            this.txt_TrainerName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_TesterStr_KeyDown);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(657, 154);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, 20);
            this.label6.TabIndex = 0;
            this.label6.Text = "المدرب";
            this.label6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_TesterStr
            // 
            this.txt_TesterStr.Location = new System.Drawing.Point(551, 74);
            this.txt_TesterStr.Name = "txt_TesterStr";
            this.txt_TesterStr.Size = new System.Drawing.Size(170, 20);
            this.txt_TesterStr.TabIndex = 1;
            this.txt_TesterStr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_TesterStr_KeyDown);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(657, 52);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "الفاحص";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // btn_SendSms
            // 
            this.btn_SendSms.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_SendSms.color = 1;
            this.btn_SendSms.Enable = true;
            this.btn_SendSms.Icon = global::SelveLor.Properties.Resources.Send;
            this.btn_SendSms.labelText = "رسالة";
            this.btn_SendSms.Location = new System.Drawing.Point(730, 488);
            this.btn_SendSms.Name = "btn_SendSms";
            this.btn_SendSms.Size = new System.Drawing.Size(60, 60);
            this.btn_SendSms.TabIndex = 103;
            this.btn_SendSms.Click += new System.EventHandler(this.btn_SendSms_Click);
            // 
            // btn_Back
            // 
            this.btn_Back.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Back.color = 1;
            this.btn_Back.Enable = true;
            this.btn_Back.Icon = global::SelveLor.Properties.Resources.FunBack;
            this.btn_Back.labelText = "رجوع";
            this.btn_Back.Location = new System.Drawing.Point(570, 488);
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new System.Drawing.Size(60, 60);
            this.btn_Back.TabIndex = 2;
            this.btn_Back.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // btn_Save
            // 
            this.btn_Save.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Save.color = 1;
            this.btn_Save.Enable = true;
            this.btn_Save.Icon = global::SelveLor.Properties.Resources.FunSave;
            this.btn_Save.labelText = "حفظ";
            this.btn_Save.Location = new System.Drawing.Point(810, 488);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(60, 60);
            this.btn_Save.TabIndex = 1;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // btn_Del
            // 
            this.btn_Del.BackColor = System.Drawing.Color.Gray;
            this.btn_Del.color = 1;
            this.btn_Del.Enable = false;
            this.btn_Del.Icon = ((System.Drawing.Image)(resources.GetObject("btn_Del.Icon")));
            this.btn_Del.labelText = "حذف";
            this.btn_Del.Location = new System.Drawing.Point(650, 488);
            this.btn_Del.Name = "btn_Del";
            this.btn_Del.Size = new System.Drawing.Size(60, 60);
            this.btn_Del.TabIndex = 104;
            this.btn_Del.Click += new System.EventHandler(this.btn_Del_Click);
            // 
            // LessonNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(968, 587);
            this.Controls.Add(this.PP);
            this.Name = "LessonNew";
            this.Text = "LessonAdd";
            this.PP.ResumeLayout(false);
            this.P1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.P2.ResumeLayout(false);
            this.P2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Panel PP;
        private System.Windows.Forms.Panel P1;
        private SelveLor.Style.CustomButton btn_Save;
        private SelveLor.Style.CustomButton btn_Back;
        private System.Windows.Forms.Label LLL;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel P2;
        private System.Windows.Forms.DateTimePicker txt_Date;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txt_Student;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txt_TesterStr;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmb_Result;
        private System.Windows.Forms.Label lbl_StuId;
        private System.Windows.Forms.ComboBox cmb_Exam;
        private System.Windows.Forms.Label lbl_TesterId;
        private SelveLor.Style.CustomButton btn_SendSms;
        private System.Windows.Forms.TextBox txt_CarName;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lbl_TrainerId;
        private System.Windows.Forms.TextBox txt_TrainerName;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lbl_CarResId;
        private SelveLor.Style.CustomButton btn_Del;
    }
}
