namespace SelveLor.Money
{
    partial class MoneyInOut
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
        private void InitializeComponent() {
            this.PP = new System.Windows.Forms.Panel();
            this.PTotal = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_Total = new System.Windows.Forms.TextBox();
            this.P2 = new System.Windows.Forms.Panel();
            this.txt_AccountId = new System.Windows.Forms.Label();
            this.LL = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.txt_Date2 = new System.Windows.Forms.DateTimePicker();
            this.lbl_Cat2 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_Cat2 = new System.Windows.Forms.TextBox();
            this.lbl_Cat1 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.txt_Cat1 = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txt_Note2 = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txt_Note1 = new System.Windows.Forms.TextBox();
            this.lbl_Project = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txt_Project = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txt_Date1 = new System.Windows.Forms.DateTimePicker();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.txt_Curr2 = new System.Windows.Forms.TextBox();
            this.txt_Curr1 = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txt_AccountString = new System.Windows.Forms.TextBox();
            this.P1 = new System.Windows.Forms.Panel();
            this.L1 = new System.Windows.Forms.Label();
            this.L0 = new System.Windows.Forms.Label();
            this.PP.SuspendLayout();
            this.PTotal.SuspendLayout();
            this.P2.SuspendLayout();
            this.P1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.PTotal);
            this.PP.Controls.Add(this.P2);
            this.PP.Controls.Add(this.P1);
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.PP.Size = new System.Drawing.Size(891, 573);
            this.PP.TabIndex = 3;
            this.PP.Paint += new System.Windows.Forms.PaintEventHandler(this.PP_Paint);
            // 
            // PTotal
            // 
            this.PTotal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.PTotal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PTotal.Controls.Add(this.label3);
            this.PTotal.Controls.Add(this.txt_Total);
            this.PTotal.Location = new System.Drawing.Point(25, 483);
            this.PTotal.Name = "PTotal";
            this.PTotal.Size = new System.Drawing.Size(238, 60);
            this.PTotal.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(123, 2);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 18);
            this.label3.TabIndex = 106;
            this.label3.Text = "إجمالي السند";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_Total
            // 
            this.txt_Total.BackColor = System.Drawing.Color.White;
            this.txt_Total.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Total.Location = new System.Drawing.Point(123, 21);
            this.txt_Total.MaxLength = 200;
            this.txt_Total.Name = "txt_Total";
            this.txt_Total.ReadOnly = true;
            this.txt_Total.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txt_Total.Size = new System.Drawing.Size(90, 20);
            this.txt_Total.TabIndex = 105;
            this.txt_Total.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // P2
            // 
            this.P2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.P2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.P2.Controls.Add(this.txt_AccountId);
            this.P2.Controls.Add(this.LL);
            this.P2.Controls.Add(this.label27);
            this.P2.Controls.Add(this.txt_Date2);
            this.P2.Controls.Add(this.lbl_Cat2);
            this.P2.Controls.Add(this.label2);
            this.P2.Controls.Add(this.txt_Cat2);
            this.P2.Controls.Add(this.lbl_Cat1);
            this.P2.Controls.Add(this.label18);
            this.P2.Controls.Add(this.txt_Cat1);
            this.P2.Controls.Add(this.label20);
            this.P2.Controls.Add(this.txt_Note2);
            this.P2.Controls.Add(this.label21);
            this.P2.Controls.Add(this.txt_Note1);
            this.P2.Controls.Add(this.lbl_Project);
            this.P2.Controls.Add(this.label22);
            this.P2.Controls.Add(this.txt_Project);
            this.P2.Controls.Add(this.label23);
            this.P2.Controls.Add(this.txt_Date1);
            this.P2.Controls.Add(this.label24);
            this.P2.Controls.Add(this.label25);
            this.P2.Controls.Add(this.txt_Curr2);
            this.P2.Controls.Add(this.txt_Curr1);
            this.P2.Controls.Add(this.label26);
            this.P2.Controls.Add(this.txt_AccountString);
            this.P2.Location = new System.Drawing.Point(615, 21);
            this.P2.Name = "P2";
            this.P2.Size = new System.Drawing.Size(255, 525);
            this.P2.TabIndex = 4;
            // 
            // txt_AccountId
            // 
            this.txt_AccountId.BackColor = System.Drawing.Color.Transparent;
            this.txt_AccountId.ForeColor = System.Drawing.Color.White;
            this.txt_AccountId.Location = new System.Drawing.Point(30, 53);
            this.txt_AccountId.Name = "txt_AccountId";
            this.txt_AccountId.Size = new System.Drawing.Size(67, 20);
            this.txt_AccountId.TabIndex = 101;
            this.txt_AccountId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.txt_AccountId.TextChanged += new System.EventHandler(this.txt_AccountId_TextChanged);
            // 
            // LL
            // 
            this.LL.BackColor = System.Drawing.Color.Transparent;
            this.LL.ForeColor = System.Drawing.Color.White;
            this.LL.Location = new System.Drawing.Point(30, 14);
            this.LL.Name = "LL";
            this.LL.Size = new System.Drawing.Size(195, 33);
            this.LL.TabIndex = 100;
            this.LL.Text = "بيانات سند القبض";
            this.LL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label27
            // 
            this.label27.BackColor = System.Drawing.Color.Transparent;
            this.label27.ForeColor = System.Drawing.Color.White;
            this.label27.Location = new System.Drawing.Point(140, 438);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(85, 20);
            this.label27.TabIndex = 99;
            this.label27.Text = "وقت انشاء القيد";
            this.label27.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_Date2
            // 
            this.txt_Date2.CustomFormat = "tt mm:hh       yyyy-MM-dd";
            this.txt_Date2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txt_Date2.Location = new System.Drawing.Point(30, 459);
            this.txt_Date2.Name = "txt_Date2";
            this.txt_Date2.Size = new System.Drawing.Size(195, 20);
            this.txt_Date2.TabIndex = 98;
            // 
            // lbl_Cat2
            // 
            this.lbl_Cat2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_Cat2.Location = new System.Drawing.Point(30, 386);
            this.lbl_Cat2.Name = "lbl_Cat2";
            this.lbl_Cat2.Size = new System.Drawing.Size(19, 17);
            this.lbl_Cat2.TabIndex = 97;
            this.lbl_Cat2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_Cat2.Visible = false;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(43, 383);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(83, 20);
            this.label2.TabIndex = 96;
            this.label2.Text = "تصنيف ثاني";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_Cat2
            // 
            this.txt_Cat2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Cat2.Location = new System.Drawing.Point(30, 404);
            this.txt_Cat2.MaxLength = 200;
            this.txt_Cat2.Name = "txt_Cat2";
            this.txt_Cat2.Size = new System.Drawing.Size(90, 20);
            this.txt_Cat2.TabIndex = 95;
            // 
            // lbl_Cat1
            // 
            this.lbl_Cat1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_Cat1.Location = new System.Drawing.Point(135, 386);
            this.lbl_Cat1.Name = "lbl_Cat1";
            this.lbl_Cat1.Size = new System.Drawing.Size(19, 17);
            this.lbl_Cat1.TabIndex = 94;
            this.lbl_Cat1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_Cat1.Visible = false;
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.ForeColor = System.Drawing.Color.White;
            this.label18.Location = new System.Drawing.Point(165, 383);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(60, 20);
            this.label18.TabIndex = 93;
            this.label18.Text = "تصنيف أول";
            this.label18.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_Cat1
            // 
            this.txt_Cat1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Cat1.Location = new System.Drawing.Point(135, 404);
            this.txt_Cat1.MaxLength = 200;
            this.txt_Cat1.Name = "txt_Cat1";
            this.txt_Cat1.Size = new System.Drawing.Size(90, 20);
            this.txt_Cat1.TabIndex = 92;
            // 
            // label20
            // 
            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.label20.ForeColor = System.Drawing.Color.White;
            this.label20.Location = new System.Drawing.Point(76, 328);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(149, 20);
            this.label20.TabIndex = 91;
            this.label20.Text = "ملاحظة لا تظهر في الكشف";
            this.label20.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_Note2
            // 
            this.txt_Note2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Note2.Location = new System.Drawing.Point(30, 349);
            this.txt_Note2.MaxLength = 200;
            this.txt_Note2.Name = "txt_Note2";
            this.txt_Note2.Size = new System.Drawing.Size(195, 20);
            this.txt_Note2.TabIndex = 90;
            // 
            // label21
            // 
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.ForeColor = System.Drawing.Color.White;
            this.label21.Location = new System.Drawing.Point(99, 273);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(126, 20);
            this.label21.TabIndex = 89;
            this.label21.Text = "ملاحظة تظهر في الكشف";
            this.label21.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_Note1
            // 
            this.txt_Note1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Note1.Location = new System.Drawing.Point(30, 294);
            this.txt_Note1.MaxLength = 200;
            this.txt_Note1.Name = "txt_Note1";
            this.txt_Note1.Size = new System.Drawing.Size(195, 20);
            this.txt_Note1.TabIndex = 88;
            // 
            // lbl_Project
            // 
            this.lbl_Project.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_Project.Location = new System.Drawing.Point(30, 239);
            this.lbl_Project.MaxLength = 200;
            this.lbl_Project.Name = "lbl_Project";
            this.lbl_Project.ReadOnly = true;
            this.lbl_Project.Size = new System.Drawing.Size(58, 20);
            this.lbl_Project.TabIndex = 87;
            this.lbl_Project.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label22
            // 
            this.label22.BackColor = System.Drawing.Color.Transparent;
            this.label22.ForeColor = System.Drawing.Color.White;
            this.label22.Location = new System.Drawing.Point(136, 218);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(89, 20);
            this.label22.TabIndex = 86;
            this.label22.Text = "المشروع";
            this.label22.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_Project
            // 
            this.txt_Project.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Project.Location = new System.Drawing.Point(94, 239);
            this.txt_Project.MaxLength = 200;
            this.txt_Project.Name = "txt_Project";
            this.txt_Project.Size = new System.Drawing.Size(131, 20);
            this.txt_Project.TabIndex = 85;
            // 
            // label23
            // 
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.ForeColor = System.Drawing.Color.White;
            this.label23.Location = new System.Drawing.Point(140, 163);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(85, 20);
            this.label23.TabIndex = 84;
            this.label23.Text = "تاريخ القيد";
            this.label23.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_Date1
            // 
            this.txt_Date1.CustomFormat = "tt mm:hh       yyyy-MM-dd";
            this.txt_Date1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txt_Date1.Location = new System.Drawing.Point(30, 184);
            this.txt_Date1.Name = "txt_Date1";
            this.txt_Date1.Size = new System.Drawing.Size(195, 20);
            this.txt_Date1.TabIndex = 83;
            // 
            // label24
            // 
            this.label24.BackColor = System.Drawing.Color.Transparent;
            this.label24.ForeColor = System.Drawing.Color.White;
            this.label24.Location = new System.Drawing.Point(15, 108);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(73, 20);
            this.label24.TabIndex = 82;
            this.label24.Text = "قيمة العملة";
            this.label24.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label25
            // 
            this.label25.BackColor = System.Drawing.Color.Transparent;
            this.label25.ForeColor = System.Drawing.Color.White;
            this.label25.Location = new System.Drawing.Point(116, 108);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(109, 20);
            this.label25.TabIndex = 81;
            this.label25.Text = "عملة القيد";
            this.label25.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_Curr2
            // 
            this.txt_Curr2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Curr2.Location = new System.Drawing.Point(30, 129);
            this.txt_Curr2.MaxLength = 200;
            this.txt_Curr2.Name = "txt_Curr2";
            this.txt_Curr2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txt_Curr2.Size = new System.Drawing.Size(58, 20);
            this.txt_Curr2.TabIndex = 80;
            this.txt_Curr2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txt_Curr1
            // 
            this.txt_Curr1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Curr1.Location = new System.Drawing.Point(94, 129);
            this.txt_Curr1.MaxLength = 200;
            this.txt_Curr1.Name = "txt_Curr1";
            this.txt_Curr1.Size = new System.Drawing.Size(131, 20);
            this.txt_Curr1.TabIndex = 79;
            // 
            // label26
            // 
            this.label26.BackColor = System.Drawing.Color.Transparent;
            this.label26.ForeColor = System.Drawing.Color.White;
            this.label26.Location = new System.Drawing.Point(96, 53);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(129, 20);
            this.label26.TabIndex = 59;
            this.label26.Text = "اسم الحساب";
            this.label26.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_AccountString
            // 
            this.txt_AccountString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_AccountString.Location = new System.Drawing.Point(30, 74);
            this.txt_AccountString.MaxLength = 200;
            this.txt_AccountString.Name = "txt_AccountString";
            this.txt_AccountString.Size = new System.Drawing.Size(195, 20);
            this.txt_AccountString.TabIndex = 58;
            // 
            // P1
            // 
            this.P1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.P1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.P1.Controls.Add(this.L1);
            this.P1.Controls.Add(this.L0);
            this.P1.Location = new System.Drawing.Point(25, 21);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(550, 390);
            this.P1.TabIndex = 2;
            // 
            // L1
            // 
            this.L1.BackColor = System.Drawing.Color.Transparent;
            this.L1.ForeColor = System.Drawing.Color.White;
            this.L1.Location = new System.Drawing.Point(6, 174);
            this.L1.Name = "L1";
            this.L1.Size = new System.Drawing.Size(537, 109);
            this.L1.TabIndex = 102;
            this.L1.Text = "قم باختيار اسم الحساب لتتمكن\r\nبعدها من إضافة التفاصيل المالية\r\nلهذا القيد";
            this.L1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // L0
            // 
            this.L0.BackColor = System.Drawing.Color.Transparent;
            this.L0.ForeColor = System.Drawing.Color.White;
            this.L0.Location = new System.Drawing.Point(8, 14);
            this.L0.Name = "L0";
            this.L0.Size = new System.Drawing.Size(537, 33);
            this.L0.TabIndex = 101;
            this.L0.Text = "تفاصيل سند القبض";
            this.L0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MoneyInOut
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 662);
            this.Controls.Add(this.PP);
            this.Name = "MoneyInOut";
            this.Text = "MoneyInOut";
            this.PP.ResumeLayout(false);
            this.PTotal.ResumeLayout(false);
            this.PTotal.PerformLayout();
            this.P2.ResumeLayout(false);
            this.P2.PerformLayout();
            this.P1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
