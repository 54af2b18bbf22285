/*
 * Defines a Windows Forms window with no behavior of its own: InitializeComponent builds a white
 * right-to-left panel PP that holds three gray panels, P1 with two heading labels, P2 with the
 * entry's text boxes and date pickers, and PTotal with two read-only total boxes.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace SelveLor.Money
{
    public class MoneyByHand : System.Windows.Forms.Form
    {
        /// <summary>
        /// Never assigned here, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public Panel PP;
        private Panel P1;
        private Panel P2;
        private Label lbl_Cat2;
        private Label label2;
        private TextBox txt_Cat2;
        private Label lbl_Cat1;
        private Label label18;
        private TextBox txt_Cat1;
        private Label label20;
        private TextBox txt_Note2;
        private Label label21;
        private TextBox txt_Note1;
        /// <summary>
        /// A TextBox, not a Label; InitializeComponent makes it read-only.
        /// </summary>
        private TextBox lbl_Project;
        private Label label22;
        private TextBox txt_Project;
        private Label label23;
        private DateTimePicker txt_Date1;
        private Label label24;
        private Label label25;
        private TextBox txt_Curr2;
        private TextBox txt_Curr1;
        private Label label26;
        private TextBox txt_MoneyString;
        private Label label27;
        private DateTimePicker txt_Date2;
        private Label LL;
        private Label L1;
        private Label L0;
        private Panel PTotal;
        private Label label1;
        private TextBox TotalOut;
        private Label label3;
        private TextBox TotalIn;
        public MoneyByHand()
        {
            InitializeComponent();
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
        /// Layout is suspended on every panel and on the form before properties are set, and
        /// resumed at the end, so positions apply in one pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.PP = new System.Windows.Forms.Panel();
            this.PTotal = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.TotalOut = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.TotalIn = new System.Windows.Forms.TextBox();
            this.P2 = new System.Windows.Forms.Panel();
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
            this.txt_MoneyString = new System.Windows.Forms.TextBox();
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
            this.PP.TabIndex = 2;
            // 
            // PTotal
            // 
            this.PTotal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.PTotal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PTotal.Controls.Add(this.label1);
            this.PTotal.Controls.Add(this.TotalOut);
            this.PTotal.Controls.Add(this.label3);
            this.PTotal.Controls.Add(this.TotalIn);
            this.PTotal.Location = new System.Drawing.Point(25, 483);
            this.PTotal.Name = "PTotal";
            this.PTotal.Size = new System.Drawing.Size(238, 60);
            this.PTotal.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(23, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 18);
            this.label1.TabIndex = 108;
            this.label1.Text = "إجمالي دائن";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // TotalOut
            // 
            this.TotalOut.BackColor = System.Drawing.Color.White;
            this.TotalOut.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TotalOut.Location = new System.Drawing.Point(23, 21);
            this.TotalOut.MaxLength = 200;
            this.TotalOut.Name = "TotalOut";
            this.TotalOut.ReadOnly = true;
            this.TotalOut.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TotalOut.Size = new System.Drawing.Size(90, 20);
            this.TotalOut.TabIndex = 107;
            this.TotalOut.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(123, 2);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 18);
            this.label3.TabIndex = 106;
            this.label3.Text = "إجمالي مدين";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // TotalIn
            // 
            this.TotalIn.BackColor = System.Drawing.Color.White;
            this.TotalIn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TotalIn.Location = new System.Drawing.Point(123, 21);
            this.TotalIn.MaxLength = 200;
            this.TotalIn.Name = "TotalIn";
            this.TotalIn.ReadOnly = true;
            this.TotalIn.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TotalIn.Size = new System.Drawing.Size(90, 20);
            this.TotalIn.TabIndex = 105;
            this.TotalIn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // P2
            // 
            this.P2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.P2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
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
            this.P2.Controls.Add(this.txt_MoneyString);
            this.P2.Location = new System.Drawing.Point(615, 21);
            this.P2.Name = "P2";
            this.P2.Size = new System.Drawing.Size(255, 525);
            this.P2.TabIndex = 4;
            // 
            // LL
            // 
            this.LL.BackColor = System.Drawing.Color.Transparent;
            this.LL.ForeColor = System.Drawing.Color.White;
            this.LL.Location = new System.Drawing.Point(30, 14);
            this.LL.Name = "LL";
            this.LL.Size = new System.Drawing.Size(195, 33);
            this.LL.TabIndex = 100;
            this.LL.Text = "بيانات القيد";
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
            this.label26.Text = "عنوان القيد";
            this.label26.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_MoneyString
            // 
            this.txt_MoneyString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_MoneyString.Location = new System.Drawing.Point(30, 74);
            this.txt_MoneyString.MaxLength = 200;
            this.txt_MoneyString.Name = "txt_MoneyString";
            this.txt_MoneyString.Size = new System.Drawing.Size(195, 20);
            this.txt_MoneyString.TabIndex = 58;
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
            this.L1.Text = "قم بتعبئة عنوان القيد لتتمكنبعدها من إضافة الحركات الماليةلهذا القيد";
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
            this.L0.Text = "حركات القيد";
            this.L0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MoneyByHand
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 661);
            this.Controls.Add(this.PP);
            this.Name = "MoneyByHand";
            this.Text = "MoneyByHand";
            this.PP.ResumeLayout(false);
            this.PTotal.ResumeLayout(false);
            this.PTotal.PerformLayout();
            this.P2.ResumeLayout(false);
            this.P2.PerformLayout();
            this.P1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
