namespace SelveLor.LabReports.AccountsReportsController
{
    partial class AccountsReportsHeaderControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbl_DocId = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmb_Gender = new System.Windows.Forms.ComboBox();
            this.txt_Age = new System.Windows.Forms.TextBox();
            this.txt_DoctorString = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txt_Date1 = new System.Windows.Forms.DateTimePicker();
            this.txt_identity = new System.Windows.Forms.TextBox();
            this.txt_AccString = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lbl_accid = new System.Windows.Forms.Label();
            this.cmb_Year = new System.Windows.Forms.ComboBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(320, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 17);
            this.label1.TabIndex = 39;
            this.label1.Text = "العمر";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbl_DocId);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.cmb_Gender);
            this.panel1.Controls.Add(this.txt_Age);
            this.panel1.Controls.Add(this.txt_DoctorString);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.txt_Date1);
            this.panel1.Controls.Add(this.txt_identity);
            this.panel1.Controls.Add(this.txt_AccString);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lbl_accid);
            this.panel1.Controls.Add(this.cmb_Year);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.panel1.Size = new System.Drawing.Size(583, 44);
            this.panel1.TabIndex = 1;
            // 
            // lbl_DocId
            // 
            this.lbl_DocId.AutoSize = true;
            this.lbl_DocId.Location = new System.Drawing.Point(121, 23);
            this.lbl_DocId.Name = "lbl_DocId";
            this.lbl_DocId.Size = new System.Drawing.Size(0, 13);
            this.lbl_DocId.TabIndex = 52;
            this.lbl_DocId.Visible = false;
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(121, 2);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 17);
            this.label2.TabIndex = 39;
            this.label2.Text = "الجنس";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // cmb_Gender
            // 
            this.cmb_Gender.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Gender.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_Gender.FormattingEnabled = true;
            this.cmb_Gender.Items.AddRange(new object[] {
            " ",
            "M",
            "F"});
            this.cmb_Gender.Location = new System.Drawing.Point(6, 2);
            this.cmb_Gender.Name = "cmb_Gender";
            this.cmb_Gender.Size = new System.Drawing.Size(109, 21);
            this.cmb_Gender.TabIndex = 4;
            // 
            // txt_Age
            // 
            this.txt_Age.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Age.Location = new System.Drawing.Point(244, 2);
            this.txt_Age.Name = "txt_Age";
            this.txt_Age.Size = new System.Drawing.Size(77, 20);
            this.txt_Age.TabIndex = 2;
            this.txt_Age.Tag = "0";
            this.txt_Age.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txt_DoctorString
            // 
            this.txt_DoctorString.Location = new System.Drawing.Point(6, 23);
            this.txt_DoctorString.Name = "txt_DoctorString";
            this.txt_DoctorString.Size = new System.Drawing.Size(109, 20);
            this.txt_DoctorString.TabIndex = 7;
            this.txt_DoctorString.Tag = "";
            this.txt_DoctorString.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_Age_KeyDown);
            // 
            // label6
            // 
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label6.Location = new System.Drawing.Point(121, 23);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(49, 17);
            this.label6.TabIndex = 51;
            this.label6.Text = "الدكتور";
            this.label6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txt_Date1
            // 
            this.txt_Date1.CustomFormat = "yyyy-MM-dd";
            this.txt_Date1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txt_Date1.Location = new System.Drawing.Point(176, 23);
            this.txt_Date1.Name = "txt_Date1";
            this.txt_Date1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txt_Date1.RightToLeftLayout = true;
            this.txt_Date1.Size = new System.Drawing.Size(145, 20);
            this.txt_Date1.TabIndex = 6;
            // 
            // txt_identity
            // 
            this.txt_identity.Location = new System.Drawing.Point(361, 23);
            this.txt_identity.Name = "txt_identity";
            this.txt_identity.Size = new System.Drawing.Size(167, 20);
            this.txt_identity.TabIndex = 5;
            this.txt_identity.Tag = "0";
            // 
            // txt_AccString
            // 
            this.txt_AccString.Location = new System.Drawing.Point(361, 2);
            this.txt_AccString.Name = "txt_AccString";
            this.txt_AccString.Size = new System.Drawing.Size(167, 20);
            this.txt_AccString.TabIndex = 1;
            this.txt_AccString.Tag = "";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(534, 23);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(46, 17);
            this.label5.TabIndex = 43;
            this.label5.Text = "الهوية";
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(320, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 17);
            this.label4.TabIndex = 42;
            this.label4.Text = "التاريخ";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(534, 2);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 17);
            this.label3.TabIndex = 41;
            this.label3.Text = "الزبون";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lbl_accid
            // 
            this.lbl_accid.Location = new System.Drawing.Point(361, 2);
            this.lbl_accid.Name = "lbl_accid";
            this.lbl_accid.Size = new System.Drawing.Size(167, 21);
            this.lbl_accid.TabIndex = 49;
            this.lbl_accid.Text = "0";
            this.lbl_accid.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lbl_accid.TextChanged += new System.EventHandler(this.lbl_accid_TextChanged);
            // 
            // cmb_Year
            // 
            this.cmb_Year.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Year.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_Year.FormattingEnabled = true;
            this.cmb_Year.Items.AddRange(new object[] {
            "",
            "Y",
            "M",
            "D"});
            this.cmb_Year.Location = new System.Drawing.Point(176, 2);
            this.cmb_Year.Name = "cmb_Year";
            this.cmb_Year.Size = new System.Drawing.Size(62, 21);
            this.cmb_Year.TabIndex = 3;
            // 
            // AccountsReportsHeaderControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Name = "AccountsReportsHeaderControl";
            this.Size = new System.Drawing.Size(583, 44);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txt_identity;
        private System.Windows.Forms.DateTimePicker txt_Date1;
        public System.Windows.Forms.Label lbl_accid;
        private System.Windows.Forms.TextBox txt_DoctorString;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmb_Gender;
        private System.Windows.Forms.TextBox txt_Age;
        private System.Windows.Forms.ComboBox cmb_Year;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox txt_AccString;
        private System.Windows.Forms.Label lbl_DocId;
    }
}
