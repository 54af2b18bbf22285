namespace SelveLor.Money.MLessons
{
    partial class TaoriaAll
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
            this.cmb_Result = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_Student = new System.Windows.Forms.TextBox();
            this.lbl_StuId = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.txt_Date2 = new System.Windows.Forms.DateTimePicker();
            this.label23 = new System.Windows.Forms.Label();
            this.txt_Date1 = new System.Windows.Forms.DateTimePicker();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.PP.SuspendLayout();
            this.P1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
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
            this.LLL.Text = "عرض نتائج التؤوريا";
            this.LLL.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // P1
            // 
            this.P1.Controls.Add(this.cmb_Result);
            this.P1.Controls.Add(this.label3);
            this.P1.Controls.Add(this.txt_Student);
            this.P1.Controls.Add(this.lbl_StuId);
            this.P1.Controls.Add(this.label2);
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
            // cmb_Result
            // 
            this.cmb_Result.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Result.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_Result.FormattingEnabled = true;
            this.cmb_Result.Items.AddRange(new object[] {
            "ناجح",
            "راسب"});
            this.cmb_Result.Location = new System.Drawing.Point(20, 57);
            this.cmb_Result.Name = "cmb_Result";
            this.cmb_Result.Size = new System.Drawing.Size(134, 21);
            this.cmb_Result.TabIndex = 5;
            this.cmb_Result.SelectedIndexChanged += new System.EventHandler(this.cmb_Result_SelectedIndexChanged);
            this.cmb_Result.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmb_Result_KeyDown);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(20, 35);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(134, 20);
            this.label3.TabIndex = 19;
            this.label3.Text = "النتيجة";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_Student
            // 
            this.txt_Student.Location = new System.Drawing.Point(589, 58);
            this.txt_Student.Name = "txt_Student";
            this.txt_Student.Size = new System.Drawing.Size(241, 20);
            this.txt_Student.TabIndex = 2;
            this.txt_Student.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_TesterStr_KeyDown);
            // 
            // lbl_StuId
            // 
            this.lbl_StuId.Location = new System.Drawing.Point(589, 37);
            this.lbl_StuId.Name = "lbl_StuId";
            this.lbl_StuId.Size = new System.Drawing.Size(163, 20);
            this.lbl_StuId.TabIndex = 16;
            this.lbl_StuId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_StuId.TextChanged += new System.EventHandler(this.lbl_StuId_TextChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(757, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 20);
            this.label2.TabIndex = 17;
            this.label2.Text = "الطالب";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label27
            // 
            this.label27.BackColor = System.Drawing.Color.Transparent;
            this.label27.Location = new System.Drawing.Point(330, 36);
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
            this.txt_Date2.Location = new System.Drawing.Point(309, 58);
            this.txt_Date2.Name = "txt_Date2";
            this.txt_Date2.Size = new System.Drawing.Size(100, 20);
            this.txt_Date2.TabIndex = 4;
            this.txt_Date2.ValueChanged += new System.EventHandler(this.txt_Date1_ValueChanged);
            this.txt_Date2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_TesterStr_KeyDown);
            // 
            // label23
            // 
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.Location = new System.Drawing.Point(441, 37);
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
            this.txt_Date1.Location = new System.Drawing.Point(423, 58);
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
            // TaoriaAll
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(968, 587);
            this.Controls.Add(this.PP);
            this.Name = "TaoriaAll";
            this.Text = "LessonAll";
            this.PP.ResumeLayout(false);
            this.P1.ResumeLayout(false);
            this.P1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
