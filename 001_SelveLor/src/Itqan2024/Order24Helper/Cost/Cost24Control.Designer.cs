namespace SelveLor.Itqan2024.Helper24.Cost
{
    partial class Cost24Control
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
            this.PP = new System.Windows.Forms.Panel();
            this.txt_Note = new System.Windows.Forms.TextBox();
            this.lbl_accid2 = new System.Windows.Forms.Label();
            this.txt_Items = new System.Windows.Forms.TextBox();
            this.cmb = new System.Windows.Forms.ComboBox();
            this.txt_CurrVal = new System.Windows.Forms.TextBox();
            this.lbl_CurrId = new System.Windows.Forms.Label();
            this.txt_CurrStr = new System.Windows.Forms.TextBox();
            this.lbl_accid1 = new System.Windows.Forms.Label();
            this.txt_NegVal = new System.Windows.Forms.TextBox();
            this.txt_AccountString2 = new System.Windows.Forms.TextBox();
            this.txt_AccountString1 = new System.Windows.Forms.TextBox();
            this.lbl_Number = new System.Windows.Forms.Label();
            this.PP.SuspendLayout();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.PP.Controls.Add(this.txt_Note);
            this.PP.Controls.Add(this.lbl_accid2);
            this.PP.Controls.Add(this.txt_Items);
            this.PP.Controls.Add(this.cmb);
            this.PP.Controls.Add(this.txt_CurrVal);
            this.PP.Controls.Add(this.lbl_CurrId);
            this.PP.Controls.Add(this.txt_CurrStr);
            this.PP.Controls.Add(this.lbl_accid1);
            this.PP.Controls.Add(this.txt_NegVal);
            this.PP.Controls.Add(this.txt_AccountString2);
            this.PP.Controls.Add(this.txt_AccountString1);
            this.PP.Controls.Add(this.lbl_Number);
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.Size = new System.Drawing.Size(801, 29);
            this.PP.TabIndex = 0;
            this.PP.Resize += new System.EventHandler(this.PP_Resize);
            // 
            // txt_Note
            // 
            this.txt_Note.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_Note.Location = new System.Drawing.Point(339, 2);
            this.txt_Note.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txt_Note.Name = "txt_Note";
            this.txt_Note.Size = new System.Drawing.Size(62, 20);
            this.txt_Note.TabIndex = 7;
            // 
            // lbl_accid2
            // 
            this.lbl_accid2.AutoSize = true;
            this.lbl_accid2.Location = new System.Drawing.Point(500, 8);
            this.lbl_accid2.Name = "lbl_accid2";
            this.lbl_accid2.Size = new System.Drawing.Size(0, 13);
            this.lbl_accid2.TabIndex = 13;
            this.lbl_accid2.Visible = false;
            // 
            // txt_Items
            // 
            this.txt_Items.Location = new System.Drawing.Point(162, 2);
            this.txt_Items.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txt_Items.Name = "txt_Items";
            this.txt_Items.ReadOnly = true;
            this.txt_Items.Size = new System.Drawing.Size(79, 20);
            this.txt_Items.TabIndex = 12;
            this.txt_Items.TabStop = false;
            this.txt_Items.Text = "جميع الأصناف";
            this.txt_Items.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_Items.Click += new System.EventHandler(this.txt_Items_Click);
            // 
            // cmb
            // 
            this.cmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb.FormattingEnabled = true;
            this.cmb.Items.AddRange(new object[] {
            "السعر الكلي",
            "الكمية",
            "الحجم",
            "يدوي"});
            this.cmb.Location = new System.Drawing.Point(243, 2);
            this.cmb.Name = "cmb";
            this.cmb.Size = new System.Drawing.Size(93, 21);
            this.cmb.TabIndex = 11;
            this.cmb.TabStop = false;
            // 
            // txt_CurrVal
            // 
            this.txt_CurrVal.Location = new System.Drawing.Point(56, 2);
            this.txt_CurrVal.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txt_CurrVal.Name = "txt_CurrVal";
            this.txt_CurrVal.Size = new System.Drawing.Size(50, 20);
            this.txt_CurrVal.TabIndex = 9;
            this.txt_CurrVal.Tag = "4";
            this.txt_CurrVal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_AccountString_KeyDown);
            // 
            // lbl_CurrId
            // 
            this.lbl_CurrId.AutoSize = true;
            this.lbl_CurrId.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lbl_CurrId.Location = new System.Drawing.Point(85, 2);
            this.lbl_CurrId.Name = "lbl_CurrId";
            this.lbl_CurrId.Size = new System.Drawing.Size(0, 16);
            this.lbl_CurrId.TabIndex = 10;
            this.lbl_CurrId.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_CurrId.Visible = false;
            this.lbl_CurrId.TextChanged += new System.EventHandler(this.lbl_CurrId_TextChanged);
            // 
            // txt_CurrStr
            // 
            this.txt_CurrStr.Location = new System.Drawing.Point(109, 2);
            this.txt_CurrStr.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txt_CurrStr.Name = "txt_CurrStr";
            this.txt_CurrStr.Size = new System.Drawing.Size(50, 20);
            this.txt_CurrStr.TabIndex = 8;
            // 
            // lbl_accid1
            // 
            this.lbl_accid1.AutoSize = true;
            this.lbl_accid1.Location = new System.Drawing.Point(341, 2);
            this.lbl_accid1.Name = "lbl_accid1";
            this.lbl_accid1.Size = new System.Drawing.Size(0, 13);
            this.lbl_accid1.TabIndex = 8;
            this.lbl_accid1.Visible = false;
            // 
            // txt_NegVal
            // 
            this.txt_NegVal.Location = new System.Drawing.Point(3, 2);
            this.txt_NegVal.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txt_NegVal.Name = "txt_NegVal";
            this.txt_NegVal.Size = new System.Drawing.Size(50, 20);
            this.txt_NegVal.TabIndex = 10;
            this.txt_NegVal.Tag = "2";
            this.txt_NegVal.Text = "0.0";
            this.txt_NegVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_NegVal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_AccountString_KeyDown);
            // 
            // txt_AccountString2
            // 
            this.txt_AccountString2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_AccountString2.Location = new System.Drawing.Point(402, 2);
            this.txt_AccountString2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txt_AccountString2.Name = "txt_AccountString2";
            this.txt_AccountString2.Size = new System.Drawing.Size(180, 20);
            this.txt_AccountString2.TabIndex = 6;
            this.txt_AccountString2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_AccountString_KeyDown);
            // 
            // txt_AccountString1
            // 
            this.txt_AccountString1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_AccountString1.Location = new System.Drawing.Point(585, 2);
            this.txt_AccountString1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txt_AccountString1.Name = "txt_AccountString1";
            this.txt_AccountString1.Size = new System.Drawing.Size(180, 20);
            this.txt_AccountString1.TabIndex = 5;
            this.txt_AccountString1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_AccountString_KeyDown);
            // 
            // lbl_Number
            // 
            this.lbl_Number.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_Number.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lbl_Number.Location = new System.Drawing.Point(768, 4);
            this.lbl_Number.Name = "lbl_Number";
            this.lbl_Number.Size = new System.Drawing.Size(26, 20);
            this.lbl_Number.TabIndex = 4;
            this.lbl_Number.Text = "11";
            this.lbl_Number.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_Number.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbl_Number_MouseDown);
            // 
            // Cost24Control
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.PP);
            this.Name = "Cost24Control";
            this.Size = new System.Drawing.Size(801, 29);
            this.Tag = "1";
            this.PP.ResumeLayout(false);
            this.PP.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel PP;
        private System.Windows.Forms.TextBox txt_NegVal;
        private System.Windows.Forms.TextBox txt_AccountString2;
        private System.Windows.Forms.TextBox txt_AccountString1;
        private System.Windows.Forms.Label lbl_Number;
        private System.Windows.Forms.Label lbl_accid1;
        private System.Windows.Forms.Label lbl_CurrId;
        private System.Windows.Forms.TextBox txt_CurrStr;
        private System.Windows.Forms.TextBox txt_CurrVal;
        private System.Windows.Forms.TextBox txt_Items;
        private System.Windows.Forms.ComboBox cmb;
        private System.Windows.Forms.Label lbl_accid2;
        private System.Windows.Forms.TextBox txt_Note;
    }
}
