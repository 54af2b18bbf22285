namespace SelveLor.Accounts
{
    partial class AccountsTree
        {
            /// <summary>
            /// Required designer variable.
            /// </summary>
            public System.ComponentModel.IContainer components = null;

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
        public void InitializeComponent()
            {
                this.components = new System.ComponentModel.Container();
                this.PP = new System.Windows.Forms.Panel();
                this.SAVECLK = new System.Windows.Forms.Button();
                this.btn_Places = new SelveLor.Style.CustomButton();
                this.P3 = new System.Windows.Forms.Panel();
                this.lbl_AccId = new System.Windows.Forms.Label();
                this.label1 = new System.Windows.Forms.Label();
                this.txt_AccString = new System.Windows.Forms.TextBox();
                this.P0 = new System.Windows.Forms.Panel();
                this.tree_Accounts = new System.Windows.Forms.TreeView();
                this.P2 = new System.Windows.Forms.Panel();
                this.dgv_Accounts = new System.Windows.Forms.DataGridView();
                this.P1 = new System.Windows.Forms.Panel();
                this.L01 = new System.Windows.Forms.Label();
                this.txt_SearchString = new System.Windows.Forms.TextBox();
                this.btn_Choices = new SelveLor.Style.CustomButton();
                this.btn_PhoneBook = new SelveLor.Style.CustomButton();
                this.btn_AccTypes = new SelveLor.Style.CustomButton();
                this.btn_AccTitle = new SelveLor.Style.CustomButton();
                this.btn_Back = new SelveLor.Style.CustomButton();
                this.btn_Add = new SelveLor.Style.CustomButton();
                this.btn_SendSms = new SelveLor.Style.CustomButton();
                this.SMSTimer = new System.Windows.Forms.Timer(this.components);
                this.PP.SuspendLayout();
                this.P3.SuspendLayout();
                this.P0.SuspendLayout();
                this.P2.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.dgv_Accounts)).BeginInit();
                this.P1.SuspendLayout();
                this.SuspendLayout();
                // 
                // PP
                // 
                this.PP.AccessibleDescription = "AccountsTree";
                this.PP.BackColor = System.Drawing.Color.White;
                this.PP.Controls.Add(this.SAVECLK);
                this.PP.Controls.Add(this.btn_Places);
                this.PP.Controls.Add(this.P3);
                this.PP.Controls.Add(this.P0);
                this.PP.Controls.Add(this.P2);
                this.PP.Controls.Add(this.P1);
                this.PP.Controls.Add(this.btn_Choices);
                this.PP.Controls.Add(this.btn_PhoneBook);
                this.PP.Controls.Add(this.btn_AccTypes);
                this.PP.Controls.Add(this.btn_AccTitle);
                this.PP.Controls.Add(this.btn_Back);
                this.PP.Controls.Add(this.btn_Add);
                this.PP.Controls.Add(this.btn_SendSms);
                this.PP.Dock = System.Windows.Forms.DockStyle.Fill;
                this.PP.Location = new System.Drawing.Point(0, 0);
                this.PP.Name = "PP";
                this.PP.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                this.PP.Size = new System.Drawing.Size(890, 567);
                this.PP.TabIndex = 4;
                this.PP.Tag = "AccountsTree";
                this.PP.Paint += new System.Windows.Forms.PaintEventHandler(this.PP_Paint);
                this.PP.Resize += new System.EventHandler(this.PP_Resize);
                // 
                // SAVECLK
                // 
                this.SAVECLK.Location = new System.Drawing.Point(0, 0);
                this.SAVECLK.Name = "SAVECLK";
                this.SAVECLK.Size = new System.Drawing.Size(0, 0);
                this.SAVECLK.TabIndex = 16;
                this.SAVECLK.Text = "SAVECLK";
                this.SAVECLK.UseVisualStyleBackColor = true;
                this.SAVECLK.Click += new System.EventHandler(this.SAVECLK_Click);
                // 
                // btn_Places
                // 
                this.btn_Places.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
                this.btn_Places.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
                this.btn_Places.color = 1;
                this.btn_Places.Enable = true;
                this.btn_Places.Icon = global::SelveLor.Properties.Resources.FunExport;
                this.btn_Places.labelText = "مناطق";
                this.btn_Places.Location = new System.Drawing.Point(410, 488);
                this.btn_Places.Name = "btn_Places";
                this.btn_Places.Size = new System.Drawing.Size(60, 60);
                this.btn_Places.TabIndex = 14;
                this.btn_Places.Click += new System.EventHandler(this.btn_Places_Click);
                // 
                // P3
                // 
                this.P3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
                this.P3.Controls.Add(this.lbl_AccId);
                this.P3.Controls.Add(this.label1);
                this.P3.Controls.Add(this.txt_AccString);
                this.P3.Location = new System.Drawing.Point(20, 488);
                this.P3.Name = "P3";
                this.P3.Size = new System.Drawing.Size(218, 60);
                this.P3.TabIndex = 10;
                this.P3.Visible = false;
                // 
                // lbl_AccId
                // 
                this.lbl_AccId.Location = new System.Drawing.Point(19, 2);
                this.lbl_AccId.Name = "lbl_AccId";
                this.lbl_AccId.Size = new System.Drawing.Size(100, 20);
                this.lbl_AccId.TabIndex = 11;
                this.lbl_AccId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
                // 
                // label1
                // 
                this.label1.Location = new System.Drawing.Point(106, 2);
                this.label1.Name = "label1";
                this.label1.Size = new System.Drawing.Size(100, 20);
                this.label1.TabIndex = 11;
                this.label1.Text = "اسم الحساب";
                this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
                // 
                // txt_AccString
                // 
                this.txt_AccString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.txt_AccString.Location = new System.Drawing.Point(19, 25);
                this.txt_AccString.Name = "txt_AccString";
                this.txt_AccString.Size = new System.Drawing.Size(184, 20);
                this.txt_AccString.TabIndex = 11;
                // 
                // P0
                // 
                this.P0.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                            | System.Windows.Forms.AnchorStyles.Right)));
                this.P0.Controls.Add(this.tree_Accounts);
                this.P0.Location = new System.Drawing.Point(455, 20);
                this.P0.Name = "P0";
                this.P0.Size = new System.Drawing.Size(415, 448);
                this.P0.TabIndex = 4;
                // 
                // tree_Accounts
                // 
                this.tree_Accounts.AllowDrop = true;
                this.tree_Accounts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                            | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
                this.tree_Accounts.Location = new System.Drawing.Point(20, 20);
                this.tree_Accounts.Name = "tree_Accounts";
                this.tree_Accounts.RightToLeftLayout = true;
                this.tree_Accounts.Size = new System.Drawing.Size(375, 408);
                this.tree_Accounts.TabIndex = 1;
                this.tree_Accounts.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tree_Accounts_NodeMouseClick);
                this.tree_Accounts.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tree_Accounts_NodeMouseDoubleClick);
                this.tree_Accounts.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tree_Accounts_MouseClick);
                // 
                // P2
                // 
                this.P2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                            | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
                this.P2.Controls.Add(this.dgv_Accounts);
                this.P2.Location = new System.Drawing.Point(20, 120);
                this.P2.Name = "P2";
                this.P2.Size = new System.Drawing.Size(415, 348);
                this.P2.TabIndex = 3;
                // 
                // dgv_Accounts
                // 
                this.dgv_Accounts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                            | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
                this.dgv_Accounts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                this.dgv_Accounts.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
                this.dgv_Accounts.Location = new System.Drawing.Point(20, 20);
                this.dgv_Accounts.Name = "dgv_Accounts";
                this.dgv_Accounts.Size = new System.Drawing.Size(375, 308);
                this.dgv_Accounts.TabIndex = 11;
                this.dgv_Accounts.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_Accounts_CellContentClick);
                this.dgv_Accounts.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_money_CellDoubleClick);
                this.dgv_Accounts.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgv_Accounts_CellMouseDown);
                // 
                // P1
                // 
                this.P1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
                this.P1.Controls.Add(this.L01);
                this.P1.Controls.Add(this.txt_SearchString);
                this.P1.Location = new System.Drawing.Point(20, 20);
                this.P1.Name = "P1";
                this.P1.Size = new System.Drawing.Size(415, 80);
                this.P1.TabIndex = 2;
                // 
                // L01
                // 
                this.L01.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
                this.L01.BackColor = System.Drawing.Color.Transparent;
                this.L01.Location = new System.Drawing.Point(20, 16);
                this.L01.Name = "L01";
                this.L01.Size = new System.Drawing.Size(375, 20);
                this.L01.TabIndex = 63;
                this.L01.Text = "كلمات البحث";
                this.L01.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
                // 
                // txt_SearchString
                // 
                this.txt_SearchString.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
                this.txt_SearchString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.txt_SearchString.Location = new System.Drawing.Point(20, 37);
                this.txt_SearchString.MaxLength = 200;
                this.txt_SearchString.Name = "txt_SearchString";
                this.txt_SearchString.Size = new System.Drawing.Size(375, 20);
                this.txt_SearchString.TabIndex = 62;
                this.txt_SearchString.TextChanged += new System.EventHandler(this.txt_SearchString_TextChanged);
                // 
                // btn_Choices
                // 
                this.btn_Choices.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
                this.btn_Choices.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
                this.btn_Choices.color = 1;
                this.btn_Choices.Enable = true;
                this.btn_Choices.Icon = global::SelveLor.Properties.Resources.FunActive;
                this.btn_Choices.labelText = "خيارات";
                this.btn_Choices.Location = new System.Drawing.Point(650, 488);
                this.btn_Choices.Name = "btn_Choices";
                this.btn_Choices.Size = new System.Drawing.Size(60, 60);
                this.btn_Choices.TabIndex = 12;
                this.btn_Choices.Click += new System.EventHandler(this.btn_Choices_Click);
                // 
                // btn_PhoneBook
                // 
                this.btn_PhoneBook.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
                this.btn_PhoneBook.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
                this.btn_PhoneBook.color = 1;
                this.btn_PhoneBook.Enable = true;
                this.btn_PhoneBook.Icon = global::SelveLor.Properties.Resources.FunExport;
                this.btn_PhoneBook.labelText = "الدليل";
                this.btn_PhoneBook.Location = new System.Drawing.Point(730, 488);
                this.btn_PhoneBook.Name = "btn_PhoneBook";
                this.btn_PhoneBook.Size = new System.Drawing.Size(60, 60);
                this.btn_PhoneBook.TabIndex = 9;
                this.btn_PhoneBook.Click += new System.EventHandler(this.btn_PhoneBook_Click);
                // 
                // btn_AccTypes
                // 
                this.btn_AccTypes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
                this.btn_AccTypes.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
                this.btn_AccTypes.color = 1;
                this.btn_AccTypes.Enable = true;
                this.btn_AccTypes.Icon = global::SelveLor.Properties.Resources.FunExport;
                this.btn_AccTypes.labelText = "أنواع";
                this.btn_AccTypes.Location = new System.Drawing.Point(570, 488);
                this.btn_AccTypes.Name = "btn_AccTypes";
                this.btn_AccTypes.Size = new System.Drawing.Size(60, 60);
                this.btn_AccTypes.TabIndex = 8;
                this.btn_AccTypes.Click += new System.EventHandler(this.btn_AccTypes_Click);
                // 
                // btn_AccTitle
                // 
                this.btn_AccTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
                this.btn_AccTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
                this.btn_AccTitle.color = 1;
                this.btn_AccTitle.Enable = true;
                this.btn_AccTitle.Icon = global::SelveLor.Properties.Resources.FunExport;
                this.btn_AccTitle.labelText = "ألقاب";
                this.btn_AccTitle.Location = new System.Drawing.Point(490, 488);
                this.btn_AccTitle.Name = "btn_AccTitle";
                this.btn_AccTitle.Size = new System.Drawing.Size(60, 60);
                this.btn_AccTitle.TabIndex = 7;
                this.btn_AccTitle.Click += new System.EventHandler(this.btn_AccTitle_Click);
                // 
                // btn_Back
                // 
                this.btn_Back.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
                this.btn_Back.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
                this.btn_Back.color = 1;
                this.btn_Back.Enable = true;
                this.btn_Back.Icon = global::SelveLor.Properties.Resources.FunBack;
                this.btn_Back.labelText = "رجوع";
                this.btn_Back.Location = new System.Drawing.Point(330, 488);
                this.btn_Back.Name = "btn_Back";
                this.btn_Back.Size = new System.Drawing.Size(60, 60);
                this.btn_Back.TabIndex = 5;
                this.btn_Back.Click += new System.EventHandler(this.btnBack_Click);
                // 
                // btn_Add
                // 
                this.btn_Add.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
                this.btn_Add.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
                this.btn_Add.color = 1;
                this.btn_Add.Enable = true;
                this.btn_Add.Icon = global::SelveLor.Properties.Resources.FunNew;
                this.btn_Add.labelText = "إضافة";
                this.btn_Add.Location = new System.Drawing.Point(810, 488);
                this.btn_Add.Name = "btn_Add";
                this.btn_Add.Size = new System.Drawing.Size(60, 60);
                this.btn_Add.TabIndex = 6;
                this.btn_Add.Click += new System.EventHandler(this.btnAdd_Click);
                // 
                // btn_SendSms
                // 
                this.btn_SendSms.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
                this.btn_SendSms.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
                this.btn_SendSms.color = 1;
                this.btn_SendSms.Enable = true;
                this.btn_SendSms.Icon = global::SelveLor.Properties.Resources.Send;
                this.btn_SendSms.labelText = "رسالة";
                this.btn_SendSms.Location = new System.Drawing.Point(570, 488);
                this.btn_SendSms.Name = "btn_SendSms";
                this.btn_SendSms.Size = new System.Drawing.Size(60, 60);
                this.btn_SendSms.TabIndex = 15;
                this.btn_SendSms.Click += new System.EventHandler(this.btn_SendSms_Click);
                // 
                // SMSTimer
                // 
                this.SMSTimer.Interval = 1;
                this.SMSTimer.Tick += new System.EventHandler(this.SMSTimer_Tick);
                // 
                // AccountsTree
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.ClientSize = new System.Drawing.Size(890, 567);
                this.Controls.Add(this.PP);
                this.Name = "AccountsTree";
                this.Text = "AccountsTree";
                this.PP.ResumeLayout(false);
                this.P3.ResumeLayout(false);
                this.P3.PerformLayout();
                this.P0.ResumeLayout(false);
                this.P2.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(this.dgv_Accounts)).EndInit();
                this.P1.ResumeLayout(false);
                this.P1.PerformLayout();
                this.ResumeLayout(false);

            }

            #endregion
            public System.Windows.Forms.Panel PP;
            public System.Windows.Forms.TreeView tree_Accounts;
            public System.Windows.Forms.Panel P2;
            public System.Windows.Forms.Panel P1;
            public System.Windows.Forms.Label L01;
            public System.Windows.Forms.TextBox txt_SearchString;
            public System.Windows.Forms.DataGridView dgv_Accounts;
            public System.Windows.Forms.Panel P0;
            public Style.CustomButton btn_Add;
            public Style.CustomButton btn_Back;
            public Style.CustomButton btn_AccTypes;
            public Style.CustomButton btn_AccTitle;
            public Style.CustomButton btn_PhoneBook;
            public System.Windows.Forms.Panel P3;
            public System.Windows.Forms.Label lbl_AccId;
            public System.Windows.Forms.Label label1;
            public System.Windows.Forms.TextBox txt_AccString;
            public Style.CustomButton btn_Choices;
            public Style.CustomButton btn_Places;
            public Style.CustomButton btn_SendSms;
            public System.Windows.Forms.Timer SMSTimer;
            public System.Windows.Forms.Button SAVECLK;
        }
}
