namespace SelveLor.Money.MLessons {
    partial class LessonTaoria {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        public System.Windows.Forms.Panel PP;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.PP = new System.Windows.Forms.Panel();
            this.btn_SendSms = new SelveLor.Style.CustomButton();
            this.LLL = new System.Windows.Forms.Label();
            this.btn_Back = new SelveLor.Style.CustomButton();
            this.btn_Save = new SelveLor.Style.CustomButton();
            this.P1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.P2 = new System.Windows.Forms.Panel();
            this.cmb_Result = new System.Windows.Forms.ComboBox();
            this.txt_Date = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_Student = new System.Windows.Forms.TextBox();
            this.lbl_StuId = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_Mark = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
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
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.PP.Size = new System.Drawing.Size(890, 567);
            this.PP.TabIndex = 0;
            this.PP.Paint += new System.Windows.Forms.PaintEventHandler(this.PP_Paint);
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
            // LLL
            // 
            this.LLL.BackColor = System.Drawing.Color.Transparent;
            this.LLL.Location = new System.Drawing.Point(326, 7);
            this.LLL.Name = "LLL";
            this.LLL.Size = new System.Drawing.Size(200, 20);
            this.LLL.TabIndex = 63;
            this.LLL.Text = "إضافة تؤوريا";
            this.LLL.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // btn_Back
            // 
            this.btn_Back.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Back.color = 1;
            this.btn_Back.Enable = true;
            this.btn_Back.Icon = global::SelveLor.Properties.Resources.FunBack;
            this.btn_Back.labelText = "رجوع";
            this.btn_Back.Location = new System.Drawing.Point(650, 488);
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
            this.groupBox1.Text = "معلومات الطالب";
            // 
            // P2
            // 
            this.P2.Controls.Add(this.cmb_Result);
            this.P2.Controls.Add(this.txt_Date);
            this.P2.Controls.Add(this.label4);
            this.P2.Controls.Add(this.label3);
            this.P2.Controls.Add(this.txt_Student);
            this.P2.Controls.Add(this.lbl_StuId);
            this.P2.Controls.Add(this.label2);
            this.P2.Controls.Add(this.txt_Mark);
            this.P2.Controls.Add(this.label1);
            this.P2.Location = new System.Drawing.Point(6, 19);
            this.P2.Name = "P2";
            this.P2.Size = new System.Drawing.Size(760, 261);
            this.P2.TabIndex = 0;
            // 
            // cmb_Result
            // 
            this.cmb_Result.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Result.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_Result.FormattingEnabled = true;
            this.cmb_Result.Items.AddRange(new object[] {
            "ناجح",
            "راسب"});
            this.cmb_Result.Location = new System.Drawing.Point(138, 159);
            this.cmb_Result.Name = "cmb_Result";
            this.cmb_Result.Size = new System.Drawing.Size(128, 21);
            this.cmb_Result.TabIndex = 4;
            this.cmb_Result.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_Exam_KeyDown);
            // 
            // txt_Date
            // 
            this.txt_Date.CustomFormat = "yyyy-MM-dd";
            this.txt_Date.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txt_Date.Location = new System.Drawing.Point(138, 75);
            this.txt_Date.Name = "txt_Date";
            this.txt_Date.Size = new System.Drawing.Size(128, 20);
            this.txt_Date.TabIndex = 3;
            this.txt_Date.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_TesterStr_KeyDown);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(138, 52);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(131, 20);
            this.label4.TabIndex = 0;
            this.label4.Text = "التاريخ";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(138, 137);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(131, 20);
            this.label3.TabIndex = 0;
            this.label3.Text = "النتيجة";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_Student
            // 
            this.txt_Student.Location = new System.Drawing.Point(551, 75);
            this.txt_Student.Name = "txt_Student";
            this.txt_Student.Size = new System.Drawing.Size(170, 20);
            this.txt_Student.TabIndex = 1;
            this.txt_Student.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_TesterStr_KeyDown);
            // 
            // lbl_StuId
            // 
            this.lbl_StuId.Location = new System.Drawing.Point(551, 53);
            this.lbl_StuId.Name = "lbl_StuId";
            this.lbl_StuId.Size = new System.Drawing.Size(77, 20);
            this.lbl_StuId.TabIndex = 0;
            this.lbl_StuId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(648, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 20);
            this.label2.TabIndex = 0;
            this.label2.Text = "الطالب";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_Mark
            // 
            this.txt_Mark.Location = new System.Drawing.Point(346, 75);
            this.txt_Mark.Name = "txt_Mark";
            this.txt_Mark.Size = new System.Drawing.Size(108, 20);
            this.txt_Mark.TabIndex = 2;
            this.txt_Mark.Tag = "1";
            this.txt_Mark.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_Mark.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_TesterStr_KeyDown);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(390, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "العلامة";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // LessonTaoria
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(968, 587);
            this.Controls.Add(this.PP);
            this.Name = "LessonTaoria";
            this.Text = "LessonAdd";
            this.PP.ResumeLayout(false);
            this.P1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.P2.ResumeLayout(false);
            this.P2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel P1;
        private Style.CustomButton btn_Save;
        private Style.CustomButton btn_Back;
        private System.Windows.Forms.Label LLL;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel P2;
        private System.Windows.Forms.DateTimePicker txt_Date;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txt_Student;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txt_Mark;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmb_Result;
        private System.Windows.Forms.Label lbl_StuId;
        private Style.CustomButton btn_SendSms;
    }
}
