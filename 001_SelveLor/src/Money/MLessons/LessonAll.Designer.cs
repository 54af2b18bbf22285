namespace SelveLor.Money.MLessons
{
    partial class LessonAll
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only created when the designer adds non-control components, so it can
            // be null here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.PP = new System.Windows.Forms.Panel();
            this.btn_Back = new SelveLor.Style.CustomButton();
            this.LLL = new System.Windows.Forms.Label();
            this.P1 = new System.Windows.Forms.Panel();
            this.cmb_Exam = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmb_Result = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_Student = new System.Windows.Forms.TextBox();
            this.lbl_StuId = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_TesterStr = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.txt_Date2 = new System.Windows.Forms.DateTimePicker();
            this.label23 = new System.Windows.Forms.Label();
            this.txt_Date1 = new System.Windows.Forms.DateTimePicker();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.P2 = new System.Windows.Forms.Panel();
            this.lbl_CarResId = new System.Windows.Forms.Label();
            this.txt_CarName = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.lbl_TrainerId = new System.Windows.Forms.Label();
            this.txt_TrainerName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lbl_TestCount = new System.Windows.Forms.Label();
            this.lbl_DgvRowCount = new System.Windows.Forms.Label();
            this.PP.SuspendLayout();
            this.P1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.P2.SuspendLayout();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.P2);
            this.PP.Controls.Add(this.btn_Back);
            this.PP.Controls.Add(this.LLL);
            this.PP.Controls.Add(this.P1);
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.PP.Size = new System.Drawing.Size(890, 567);
            this.PP.TabIndex = 0;
            this.PP.VisibleChanged += new System.EventHandler(this.PP_VisibleChanged);
            this.PP.Paint += new System.Windows.Forms.PaintEventHandler(this.PP_Paint);
            // 
            // btn_Back
            // 
            this.btn_Back.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Back.color = 1;
            this.btn_Back.Enable = true;
            this.btn_Back.Icon = global::SelveLor.Properties.Resources.FunBack;
            this.btn_Back.labelText = "رجوع";
            this.btn_Back.Location = new System.Drawing.Point(810, 488);
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new System.Drawing.Size(60, 60);
            this.btn_Back.TabIndex = 66;
            this.btn_Back.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // LLL
            // 
            this.LLL.BackColor = System.Drawing.Color.Transparent;
            this.LLL.Location = new System.Drawing.Point(343, 9);
            this.LLL.Name = "LLL";
            this.LLL.Size = new System.Drawing.Size(200, 20);
            this.LLL.TabIndex = 64;
            this.LLL.Text = "عرض السجلات";
            this.LLL.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // P1
            // 
            this.P1.Controls.Add(this.lbl_DgvRowCount);
            this.P1.Controls.Add(this.lbl_TestCount);
            this.P1.Controls.Add(this.cmb_Exam);
            this.P1.Controls.Add(this.label5);
            this.P1.Controls.Add(this.cmb_Result);
            this.P1.Controls.Add(this.label3);
            this.P1.Controls.Add(this.txt_Student);
            this.P1.Controls.Add(this.lbl_StuId);
            this.P1.Controls.Add(this.label2);
            this.P1.Controls.Add(this.txt_TesterStr);
            this.P1.Controls.Add(this.label1);
            this.P1.Controls.Add(this.label27);
            this.P1.Controls.Add(this.txt_Date2);
            this.P1.Controls.Add(this.label23);
            this.P1.Controls.Add(this.txt_Date1);
            this.P1.Controls.Add(this.dgv);
            this.P1.Location = new System.Drawing.Point(20, 20);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(850, 448);
            this.P1.TabIndex = 65;
            // 
            // cmb_Exam
            // 
            this.cmb_Exam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Exam.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_Exam.FormattingEnabled = true;
            this.cmb_Exam.Items.AddRange(new object[] {
            "الكل",
            "امتحان 1",
            "امتحان 2",
            "امتحان 3",
            "امتحان 4"});
            this.cmb_Exam.Location = new System.Drawing.Point(20, 58);
            this.cmb_Exam.Name = "cmb_Exam";
            this.cmb_Exam.Size = new System.Drawing.Size(142, 21);
            this.cmb_Exam.TabIndex = 6;
            this.cmb_Exam.SelectedIndexChanged += new System.EventHandler(this.cmb_Result_SelectedIndexChanged);
            this.cmb_Exam.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmb_Exam_KeyDown);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(34, 36);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(131, 20);
            this.label5.TabIndex = 21;
            this.label5.Text = "التست";
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // cmb_Result
            // 
            this.cmb_Result.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Result.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_Result.FormattingEnabled = true;
            this.cmb_Result.Items.AddRange(new object[] {
            "ناجح",
            "راسب"});
            this.cmb_Result.Location = new System.Drawing.Point(167, 58);
            this.cmb_Result.Name = "cmb_Result";
            this.cmb_Result.Size = new System.Drawing.Size(114, 21);
            this.cmb_Result.TabIndex = 5;
            this.cmb_Result.SelectedIndexChanged += new System.EventHandler(this.cmb_Result_SelectedIndexChanged);
            this.cmb_Result.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_TesterStr_KeyDown);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(167, 36);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(117, 20);
            this.label3.TabIndex = 19;
            this.label3.Text = "النتيجة";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_Student
            // 
            this.txt_Student.Location = new System.Drawing.Point(499, 58);
            this.txt_Student.Name = "txt_Student";
            this.txt_Student.Size = new System.Drawing.Size(155, 20);
            this.txt_Student.TabIndex = 2;
            this.txt_Student.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_TesterStr_KeyDown);
            // 
            // lbl_StuId
            // 
            this.lbl_StuId.Location = new System.Drawing.Point(499, 37);
            this.lbl_StuId.Name = "lbl_StuId";
            this.lbl_StuId.Size = new System.Drawing.Size(77, 20);
            this.lbl_StuId.TabIndex = 16;
            this.lbl_StuId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_StuId.TextChanged += new System.EventHandler(this.lbl_StuId_TextChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(581, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 20);
            this.label2.TabIndex = 17;
            this.label2.Text = "الطالب";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_TesterStr
            // 
            this.txt_TesterStr.Location = new System.Drawing.Point(660, 58);
            this.txt_TesterStr.Name = "txt_TesterStr";
            this.txt_TesterStr.Size = new System.Drawing.Size(170, 20);
            this.txt_TesterStr.TabIndex = 1;
            this.txt_TesterStr.TextChanged += new System.EventHandler(this.txt_TesterStr_TextChanged);
            this.txt_TesterStr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_TesterStr_KeyDown);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(700, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(133, 20);
            this.label1.TabIndex = 14;
            this.label1.Text = "الفاحص";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label27
            // 
            this.label27.BackColor = System.Drawing.Color.Transparent;
            this.label27.Location = new System.Drawing.Point(308, 36);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(82, 20);
            this.label27.TabIndex = 13;
            this.label27.Text = "إلى تاريخ";
            this.label27.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_Date2
            // 
            this.txt_Date2.CustomFormat = "yyyy-MM-dd";
            this.txt_Date2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txt_Date2.Location = new System.Drawing.Point(287, 58);
            this.txt_Date2.Name = "txt_Date2";
            this.txt_Date2.Size = new System.Drawing.Size(100, 20);
            this.txt_Date2.TabIndex = 4;
            this.txt_Date2.ValueChanged += new System.EventHandler(this.txt_Date1_ValueChanged);
            this.txt_Date2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_TesterStr_KeyDown);
            // 
            // label23
            // 
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.Location = new System.Drawing.Point(411, 37);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(85, 20);
            this.label23.TabIndex = 12;
            this.label23.Text = "من تاريخ";
            this.label23.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_Date1
            // 
            this.txt_Date1.CustomFormat = "yyyy-MM-dd";
            this.txt_Date1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txt_Date1.Location = new System.Drawing.Point(393, 58);
            this.txt_Date1.Name = "txt_Date1";
            this.txt_Date1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txt_Date1.RightToLeftLayout = true;
            this.txt_Date1.Size = new System.Drawing.Size(100, 20);
            this.txt_Date1.TabIndex = 3;
            this.txt_Date1.ValueChanged += new System.EventHandler(this.txt_Date1_ValueChanged);
            this.txt_Date1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_TesterStr_KeyDown);
            // 
            // dgv
            // 
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Location = new System.Drawing.Point(20, 95);
            this.dgv.Name = "dgv";
            this.dgv.Size = new System.Drawing.Size(810, 330);
            this.dgv.TabIndex = 0;
            this.dgv.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellDoubleClick);
            this.dgv.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgv_CellMouseDown);
            // 
            // P2
            // 
            this.P2.Controls.Add(this.lbl_CarResId);
            this.P2.Controls.Add(this.txt_CarName);
            this.P2.Controls.Add(this.label9);
            this.P2.Controls.Add(this.lbl_TrainerId);
            this.P2.Controls.Add(this.txt_TrainerName);
            this.P2.Controls.Add(this.label6);
            this.P2.Location = new System.Drawing.Point(20, 474);
            this.P2.Name = "P2";
            this.P2.Size = new System.Drawing.Size(387, 74);
            this.P2.TabIndex = 67;
            // 
            // lbl_CarResId
            // 
            this.lbl_CarResId.Location = new System.Drawing.Point(22, 15);
            this.lbl_CarResId.Name = "lbl_CarResId";
            this.lbl_CarResId.Size = new System.Drawing.Size(60, 19);
            this.lbl_CarResId.TabIndex = 19;
            this.lbl_CarResId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_CarResId.TextChanged += new System.EventHandler(this.lbl_StuId_TextChanged);
            // 
            // txt_CarName
            // 
            this.txt_CarName.Location = new System.Drawing.Point(22, 38);
            this.txt_CarName.Name = "txt_CarName";
            this.txt_CarName.Size = new System.Drawing.Size(135, 20);
            this.txt_CarName.TabIndex = 16;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(81, 16);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(76, 20);
            this.label9.TabIndex = 18;
            this.label9.Text = "رقم المركبة";
            this.label9.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lbl_TrainerId
            // 
            this.lbl_TrainerId.Location = new System.Drawing.Point(194, 12);
            this.lbl_TrainerId.Name = "lbl_TrainerId";
            this.lbl_TrainerId.Size = new System.Drawing.Size(100, 23);
            this.lbl_TrainerId.TabIndex = 17;
            this.lbl_TrainerId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_TrainerId.TextChanged += new System.EventHandler(this.lbl_StuId_TextChanged);
            // 
            // txt_TrainerName
            // 
            this.txt_TrainerName.Location = new System.Drawing.Point(194, 38);
            this.txt_TrainerName.Name = "txt_TrainerName";
            this.txt_TrainerName.Size = new System.Drawing.Size(170, 20);
            this.txt_TrainerName.TabIndex = 15;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(300, 16);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, 20);
            this.label6.TabIndex = 14;
            this.label6.Text = "المدرب";
            this.label6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lbl_TestCount
            // 
            this.lbl_TestCount.Location = new System.Drawing.Point(194, 425);
            this.lbl_TestCount.Name = "lbl_TestCount";
            this.lbl_TestCount.Size = new System.Drawing.Size(145, 23);
            this.lbl_TestCount.TabIndex = 22;
            this.lbl_TestCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_DgvRowCount
            // 
            this.lbl_DgvRowCount.Location = new System.Drawing.Point(51, 425);
            this.lbl_DgvRowCount.Name = "lbl_DgvRowCount";
            this.lbl_DgvRowCount.Size = new System.Drawing.Size(137, 23);
            this.lbl_DgvRowCount.TabIndex = 23;
            this.lbl_DgvRowCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LessonAll
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(968, 587);
            this.Controls.Add(this.PP);
            this.Name = "LessonAll";
            this.Text = "LessonAll";
            this.PP.ResumeLayout(false);
            this.P1.ResumeLayout(false);
            this.P1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.P2.ResumeLayout(false);
            this.P2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// Public, unlike the other controls, so the hosting screen can reach this panel.
        /// </summary>
        public System.Windows.Forms.Panel PP;
        private SelveLor.Style.CustomButton btn_Back;
        private System.Windows.Forms.Label LLL;
        private System.Windows.Forms.Panel P1;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.DateTimePicker txt_Date2;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.DateTimePicker txt_Date1;
        private System.Windows.Forms.TextBox txt_TesterStr;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_Student;
        private System.Windows.Forms.Label lbl_StuId;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmb_Result;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmb_Exam;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel P2;
        private System.Windows.Forms.Label lbl_CarResId;
        private System.Windows.Forms.TextBox txt_CarName;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lbl_TrainerId;
        private System.Windows.Forms.TextBox txt_TrainerName;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lbl_DgvRowCount;
        private System.Windows.Forms.Label lbl_TestCount;
        /// <summary>
        /// Starts true so FillDGV returns at once while the constructor sets dates and combo
        /// indexes; PP_Paint clears it on the first paint and runs the first real query.
        /// </summary>
        private bool FTime = true;
    }
}
