namespace SelveLor.Money.MFile
{
    partial class MoneyFileControl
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.txt_MoneyString = new System.Windows.Forms.TextBox();
            this.Cmb_User = new System.Windows.Forms.ComboBox();
            this.Label_In = new System.Windows.Forms.Label();
            this.lbl_MoneyId = new System.Windows.Forms.Label();
            this.txt_NegVal = new System.Windows.Forms.TextBox();
            this.txt_PosVal = new System.Windows.Forms.TextBox();
            this.lbl_Number = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_Date = new System.Windows.Forms.DateTimePicker();
            this.lbl_AddNote = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txt_MoneyString);
            this.panel1.Controls.Add(this.Cmb_User);
            this.panel1.Controls.Add(this.Label_In);
            this.panel1.Controls.Add(this.lbl_MoneyId);
            this.panel1.Controls.Add(this.txt_NegVal);
            this.panel1.Controls.Add(this.txt_PosVal);
            this.panel1.Controls.Add(this.lbl_Number);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txt_Date);
            this.panel1.Controls.Add(this.lbl_AddNote);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(680, 30);
            this.panel1.TabIndex = 0;
            // 
            // txt_MoneyString
            // 
            this.txt_MoneyString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_MoneyString.Location = new System.Drawing.Point(296, 5);
            this.txt_MoneyString.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txt_MoneyString.Name = "txt_MoneyString";
            this.txt_MoneyString.Size = new System.Drawing.Size(340, 20);
            this.txt_MoneyString.TabIndex = 3;
            this.txt_MoneyString.TextChanged += new System.EventHandler(this.txt_MoneyString_TextChanged);
            this.txt_MoneyString.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_MoneyString_KeyDown);
            this.txt_MoneyString.Leave += new System.EventHandler(this.txt_MoneyString_Leave);
            // 
            // Cmb_User
            // 
            this.Cmb_User.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cmb_User.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Cmb_User.FormattingEnabled = true;
            this.Cmb_User.Location = new System.Drawing.Point(296, 5);
            this.Cmb_User.Name = "Cmb_User";
            this.Cmb_User.Size = new System.Drawing.Size(58, 21);
            this.Cmb_User.TabIndex = 14;
            this.Cmb_User.Visible = false;
            // 
            // Label_In
            // 
            this.Label_In.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Label_In.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Label_In.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.Label_In.Location = new System.Drawing.Point(3, 5);
            this.Label_In.Name = "Label_In";
            this.Label_In.Size = new System.Drawing.Size(20, 20);
            this.Label_In.TabIndex = 13;
            this.Label_In.Tag = "0";
            this.Label_In.Text = "+";
            this.Label_In.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Label_In.Click += new System.EventHandler(this.Label_In_Click);
            // 
            // lbl_MoneyId
            // 
            this.lbl_MoneyId.AutoSize = true;
            this.lbl_MoneyId.Location = new System.Drawing.Point(3, 12);
            this.lbl_MoneyId.Name = "lbl_MoneyId";
            this.lbl_MoneyId.Size = new System.Drawing.Size(0, 13);
            this.lbl_MoneyId.TabIndex = 8;
            this.lbl_MoneyId.Visible = false;
            // 
            // txt_NegVal
            // 
            this.txt_NegVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_NegVal.Location = new System.Drawing.Point(29, 5);
            this.txt_NegVal.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txt_NegVal.Name = "txt_NegVal";
            this.txt_NegVal.Size = new System.Drawing.Size(65, 20);
            this.txt_NegVal.TabIndex = 7;
            this.txt_NegVal.Tag = "1";
            this.txt_NegVal.Text = "0.0";
            this.txt_NegVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_NegVal.TextChanged += new System.EventHandler(this.txt_NegVal_TextChanged);
            // 
            // txt_PosVal
            // 
            this.txt_PosVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_PosVal.Location = new System.Drawing.Point(100, 5);
            this.txt_PosVal.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txt_PosVal.Name = "txt_PosVal";
            this.txt_PosVal.Size = new System.Drawing.Size(65, 20);
            this.txt_PosVal.TabIndex = 6;
            this.txt_PosVal.Tag = "1";
            this.txt_PosVal.Text = "0.0";
            this.txt_PosVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_PosVal.TextChanged += new System.EventHandler(this.txt_PosVal_TextChanged);
            // 
            // lbl_Number
            // 
            this.lbl_Number.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lbl_Number.Location = new System.Drawing.Point(642, 5);
            this.lbl_Number.Name = "lbl_Number";
            this.lbl_Number.Size = new System.Drawing.Size(30, 20);
            this.lbl_Number.TabIndex = 0;
            this.lbl_Number.Text = "11";
            this.lbl_Number.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_Number.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbl_Number_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(173, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(117, 22);
            this.label1.TabIndex = 10;
            // 
            // txt_Date
            // 
            this.txt_Date.CustomFormat = "yyyy-MM-dd";
            this.txt_Date.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txt_Date.Location = new System.Drawing.Point(209, 5);
            this.txt_Date.Name = "txt_Date";
            this.txt_Date.Size = new System.Drawing.Size(81, 20);
            this.txt_Date.TabIndex = 9;
            // 
            // lbl_AddNote
            // 
            this.lbl_AddNote.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_AddNote.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_AddNote.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lbl_AddNote.Location = new System.Drawing.Point(173, 5);
            this.lbl_AddNote.Name = "lbl_AddNote";
            this.lbl_AddNote.Size = new System.Drawing.Size(30, 20);
            this.lbl_AddNote.TabIndex = 12;
            this.lbl_AddNote.Text = "+";
            this.lbl_AddNote.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_AddNote.Click += new System.EventHandler(this.lbl_AddNote_Click);
            // 
            // MoneyFileControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel1);
            this.Name = "MoneyFileControl";
            this.Size = new System.Drawing.Size(680, 30);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbl_Number;
        private System.Windows.Forms.TextBox txt_MoneyString;
        private System.Windows.Forms.TextBox txt_NegVal;
        private System.Windows.Forms.TextBox txt_PosVal;
        private System.Windows.Forms.Label lbl_MoneyId;
        private System.Windows.Forms.DateTimePicker txt_Date;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbl_AddNote;
        private System.Windows.Forms.Label Label_In;
        private System.Windows.Forms.ComboBox Cmb_User;
    }
}
