namespace SelveLor.Admin
{
    partial class MyDBs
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
            this.PP = new System.Windows.Forms.Panel();
            this.P4 = new System.Windows.Forms.Panel();
            this.Close = new System.Windows.Forms.PictureBox();
            this.btn_Online = new System.Windows.Forms.Button();
            this.btn_Local = new System.Windows.Forms.Button();
            this.btn_Client = new System.Windows.Forms.Button();
            this.btn_Add = new SelveLor.Style.CustomButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.P_DBs = new System.Windows.Forms.FlowLayoutPanel();
            this.btn_Back = new SelveLor.Style.CustomButton();
            this.P_Data_Online = new System.Windows.Forms.Panel();
            this.btn_Close_O = new System.Windows.Forms.Button();
            this.Pic_Close_O = new System.Windows.Forms.PictureBox();
            this.btn_Del_O = new System.Windows.Forms.Button();
            this.O5 = new System.Windows.Forms.TextBox();
            this.btn_Ok_O = new System.Windows.Forms.Button();
            this.O4 = new System.Windows.Forms.TextBox();
            this.O3 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.O2 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.O1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.P_Data_LC = new System.Windows.Forms.Panel();
            this.Pic_Close_LC = new System.Windows.Forms.PictureBox();
            this.btn_Del_LC = new System.Windows.Forms.Button();
            this.btn_Close_LC = new System.Windows.Forms.Button();
            this.btn_Ok_LC = new System.Windows.Forms.Button();
            this.L2 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.L1 = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.PP.SuspendLayout();
            this.P4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Close)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.P_Data_Online.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Pic_Close_O)).BeginInit();
            this.P_Data_LC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Pic_Close_LC)).BeginInit();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.P4);
            this.PP.Controls.Add(this.btn_Add);
            this.PP.Controls.Add(this.groupBox1);
            this.PP.Controls.Add(this.btn_Back);
            this.PP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.PP.Name = "PP";
            this.PP.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.PP.Size = new System.Drawing.Size(1187, 698);
            this.PP.TabIndex = 0;
            this.PP.Paint += new System.Windows.Forms.PaintEventHandler(this.PP_Paint);
            // 
            // P4
            // 
            this.P4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.P4.Controls.Add(this.Close);
            this.P4.Controls.Add(this.btn_Online);
            this.P4.Controls.Add(this.btn_Local);
            this.P4.Controls.Add(this.btn_Client);
            this.P4.Location = new System.Drawing.Point(973, 406);
            this.P4.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.P4.Name = "P4";
            this.P4.Size = new System.Drawing.Size(193, 173);
            this.P4.TabIndex = 9;
            this.P4.Visible = false;
            // 
            // Close
            // 
            this.Close.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Close.Location = new System.Drawing.Point(4, 4);
            this.Close.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Close.Name = "Close";
            this.Close.Size = new System.Drawing.Size(33, 31);
            this.Close.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Close.TabIndex = 9;
            this.Close.TabStop = false;
            this.Close.Click += new System.EventHandler(this.Close_Click);
            // 
            // btn_Online
            // 
            this.btn_Online.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Online.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Online.Location = new System.Drawing.Point(28, 124);
            this.btn_Online.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btn_Online.Name = "btn_Online";
            this.btn_Online.Size = new System.Drawing.Size(144, 37);
            this.btn_Online.TabIndex = 1;
            this.btn_Online.Text = "Online";
            this.btn_Online.UseVisualStyleBackColor = true;
            this.btn_Online.Click += new System.EventHandler(this.btn_Local_Click);
            // 
            // btn_Local
            // 
            this.btn_Local.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Local.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Local.Location = new System.Drawing.Point(28, 36);
            this.btn_Local.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btn_Local.Name = "btn_Local";
            this.btn_Local.Size = new System.Drawing.Size(144, 37);
            this.btn_Local.TabIndex = 0;
            this.btn_Local.Text = "Local";
            this.btn_Local.UseVisualStyleBackColor = true;
            this.btn_Local.Click += new System.EventHandler(this.btn_Local_Click);
            // 
            // btn_Client
            // 
            this.btn_Client.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Client.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Client.Location = new System.Drawing.Point(28, 80);
            this.btn_Client.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btn_Client.Name = "btn_Client";
            this.btn_Client.Size = new System.Drawing.Size(144, 37);
            this.btn_Client.TabIndex = 0;
            this.btn_Client.Text = "Client";
            this.btn_Client.UseVisualStyleBackColor = true;
            this.btn_Client.Click += new System.EventHandler(this.btn_Local_Click);
            // 
            // btn_Add
            // 
            this.btn_Add.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Add.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Add.color = 2;
            this.btn_Add.Enable = true;
            this.btn_Add.Icon = SelveLor.Properties.Resources.FunNew;
            this.btn_Add.labelText = "جديد";
            this.btn_Add.Location = new System.Drawing.Point(1080, 601);
            this.btn_Add.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btn_Add.Name = "btn_Add";
            this.btn_Add.Size = new System.Drawing.Size(80, 74);
            this.btn_Add.TabIndex = 2;
            this.btn_Add.Click += new System.EventHandler(this.btn_Add_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.P_DBs);
            this.groupBox1.Location = new System.Drawing.Point(33, 32);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox1.Size = new System.Drawing.Size(1120, 542);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "قواعد البيانات";
            // 
            // P_DBs
            // 
            this.P_DBs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.P_DBs.AutoScroll = true;
            this.P_DBs.Location = new System.Drawing.Point(27, 31);
            this.P_DBs.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.P_DBs.Name = "P_DBs";
            this.P_DBs.Size = new System.Drawing.Size(1068, 489);
            this.P_DBs.TabIndex = 0;
            // 
            // btn_Back
            // 
            this.btn_Back.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Back.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Back.color = 2;
            this.btn_Back.Enable = true;
            this.btn_Back.Icon = SelveLor.Properties.Resources.FunBack;
            this.btn_Back.labelText = "رجوع";
            this.btn_Back.Location = new System.Drawing.Point(973, 601);
            this.btn_Back.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new System.Drawing.Size(80, 74);
            this.btn_Back.TabIndex = 1;
            this.btn_Back.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // P_Data_Online
            // 
            this.P_Data_Online.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.P_Data_Online.Controls.Add(this.btn_Close_O);
            this.P_Data_Online.Controls.Add(this.Pic_Close_O);
            this.P_Data_Online.Controls.Add(this.btn_Del_O);
            this.P_Data_Online.Controls.Add(this.O5);
            this.P_Data_Online.Controls.Add(this.btn_Ok_O);
            this.P_Data_Online.Controls.Add(this.O4);
            this.P_Data_Online.Controls.Add(this.O3);
            this.P_Data_Online.Controls.Add(this.label5);
            this.P_Data_Online.Controls.Add(this.label4);
            this.P_Data_Online.Controls.Add(this.label3);
            this.P_Data_Online.Controls.Add(this.O2);
            this.P_Data_Online.Controls.Add(this.label2);
            this.P_Data_Online.Controls.Add(this.O1);
            this.P_Data_Online.Controls.Add(this.label1);
            this.P_Data_Online.Location = new System.Drawing.Point(1208, 267);
            this.P_Data_Online.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.P_Data_Online.Name = "P_Data_Online";
            this.P_Data_Online.Size = new System.Drawing.Size(505, 407);
            this.P_Data_Online.TabIndex = 4;
            // 
            // btn_Close_O
            // 
            this.btn_Close_O.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Close_O.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 192, 192);
            this.btn_Close_O.FlatAppearance.BorderSize = 4;
            this.btn_Close_O.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Close_O.Location = new System.Drawing.Point(64, 345);
            this.btn_Close_O.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btn_Close_O.Name = "btn_Close_O";
            this.btn_Close_O.Size = new System.Drawing.Size(133, 44);
            this.btn_Close_O.TabIndex = 8;
            this.btn_Close_O.Text = "إغلاق";
            this.btn_Close_O.UseVisualStyleBackColor = true;
            this.btn_Close_O.Click += new System.EventHandler(this.btn_Close_LC_Click);
            // 
            // Pic_Close_O
            // 
            this.Pic_Close_O.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Pic_Close_O.InitialImage = null;
            this.Pic_Close_O.Location = new System.Drawing.Point(4, 4);
            this.Pic_Close_O.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Pic_Close_O.Name = "Pic_Close_O";
            this.Pic_Close_O.Size = new System.Drawing.Size(33, 31);
            this.Pic_Close_O.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Pic_Close_O.TabIndex = 4;
            this.Pic_Close_O.TabStop = false;
            this.Pic_Close_O.Click += new System.EventHandler(this.btn_Close_LC_Click);
            // 
            // btn_Del_O
            // 
            this.btn_Del_O.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Del_O.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 192, 192);
            this.btn_Del_O.FlatAppearance.BorderSize = 4;
            this.btn_Del_O.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Del_O.Location = new System.Drawing.Point(208, 345);
            this.btn_Del_O.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btn_Del_O.Name = "btn_Del_O";
            this.btn_Del_O.Size = new System.Drawing.Size(85, 44);
            this.btn_Del_O.TabIndex = 7;
            this.btn_Del_O.Text = "حذف";
            this.btn_Del_O.UseVisualStyleBackColor = true;
            this.btn_Del_O.Click += new System.EventHandler(this.btn_Del_O_Click);
            // 
            // O5
            // 
            this.O5.Location = new System.Drawing.Point(64, 290);
            this.O5.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.O5.Name = "O5";
            this.O5.PasswordChar = '*';
            this.O5.Size = new System.Drawing.Size(372, 22);
            this.O5.TabIndex = 5;
            this.O5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.O5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.L1_KeyDown);
            // 
            // btn_Ok_O
            // 
            this.btn_Ok_O.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Ok_O.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 192, 192);
            this.btn_Ok_O.FlatAppearance.BorderSize = 4;
            this.btn_Ok_O.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Ok_O.Location = new System.Drawing.Point(304, 345);
            this.btn_Ok_O.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btn_Ok_O.Name = "btn_Ok_O";
            this.btn_Ok_O.Size = new System.Drawing.Size(133, 44);
            this.btn_Ok_O.TabIndex = 6;
            this.btn_Ok_O.Text = "حفظ";
            this.btn_Ok_O.UseVisualStyleBackColor = true;
            this.btn_Ok_O.Click += new System.EventHandler(this.btn_Ok_O_Click);
            // 
            // O4
            // 
            this.O4.Location = new System.Drawing.Point(64, 230);
            this.O4.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.O4.Name = "O4";
            this.O4.Size = new System.Drawing.Size(372, 22);
            this.O4.TabIndex = 4;
            this.O4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.O4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.L1_KeyDown);
            // 
            // O3
            // 
            this.O3.Location = new System.Drawing.Point(64, 170);
            this.O3.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.O3.Name = "O3";
            this.O3.Size = new System.Drawing.Size(372, 22);
            this.O3.TabIndex = 3;
            this.O3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.O3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.L1_KeyDown);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(64, 258);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(373, 28);
            this.label5.TabIndex = 0;
            this.label5.Text = "DB Password";
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(64, 198);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(373, 28);
            this.label4.TabIndex = 0;
            this.label4.Text = "DB User";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(64, 138);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(373, 28);
            this.label3.TabIndex = 0;
            this.label3.Text = "DB Name";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // O2
            // 
            this.O2.Location = new System.Drawing.Point(64, 110);
            this.O2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.O2.Name = "O2";
            this.O2.Size = new System.Drawing.Size(372, 22);
            this.O2.TabIndex = 2;
            this.O2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.O2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.L1_KeyDown);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(64, 78);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(373, 28);
            this.label2.TabIndex = 0;
            this.label2.Text = "DB/IP";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // O1
            // 
            this.O1.Location = new System.Drawing.Point(64, 49);
            this.O1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.O1.Name = "O1";
            this.O1.Size = new System.Drawing.Size(372, 22);
            this.O1.TabIndex = 1;
            this.O1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.O1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.L1_KeyDown);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(64, 17);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(373, 28);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // P_Data_LC
            // 
            this.P_Data_LC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.P_Data_LC.Controls.Add(this.Pic_Close_LC);
            this.P_Data_LC.Controls.Add(this.btn_Del_LC);
            this.P_Data_LC.Controls.Add(this.btn_Close_LC);
            this.P_Data_LC.Controls.Add(this.btn_Ok_LC);
            this.P_Data_LC.Controls.Add(this.L2);
            this.P_Data_LC.Controls.Add(this.label9);
            this.P_Data_LC.Controls.Add(this.L1);
            this.P_Data_LC.Controls.Add(this.label10);
            this.P_Data_LC.Location = new System.Drawing.Point(1208, 15);
            this.P_Data_LC.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.P_Data_LC.Name = "P_Data_LC";
            this.P_Data_LC.Size = new System.Drawing.Size(505, 228);
            this.P_Data_LC.TabIndex = 4;
            // 
            // Pic_Close_LC
            // 
            this.Pic_Close_LC.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Pic_Close_LC.InitialImage = null;
            this.Pic_Close_LC.Location = new System.Drawing.Point(4, 4);
            this.Pic_Close_LC.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Pic_Close_LC.Name = "Pic_Close_LC";
            this.Pic_Close_LC.Size = new System.Drawing.Size(33, 31);
            this.Pic_Close_LC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Pic_Close_LC.TabIndex = 4;
            this.Pic_Close_LC.TabStop = false;
            this.Pic_Close_LC.Click += new System.EventHandler(this.btn_Close_LC_Click);
            // 
            // btn_Del_LC
            // 
            this.btn_Del_LC.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Del_LC.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 192, 192);
            this.btn_Del_LC.FlatAppearance.BorderSize = 4;
            this.btn_Del_LC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Del_LC.Location = new System.Drawing.Point(208, 162);
            this.btn_Del_LC.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btn_Del_LC.Name = "btn_Del_LC";
            this.btn_Del_LC.Size = new System.Drawing.Size(85, 44);
            this.btn_Del_LC.TabIndex = 4;
            this.btn_Del_LC.Text = "حذف";
            this.btn_Del_LC.UseVisualStyleBackColor = true;
            this.btn_Del_LC.Click += new System.EventHandler(this.btn_Del_LC_Click);
            // 
            // btn_Close_LC
            // 
            this.btn_Close_LC.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Close_LC.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 192, 192);
            this.btn_Close_LC.FlatAppearance.BorderSize = 4;
            this.btn_Close_LC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Close_LC.Location = new System.Drawing.Point(56, 162);
            this.btn_Close_LC.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btn_Close_LC.Name = "btn_Close_LC";
            this.btn_Close_LC.Size = new System.Drawing.Size(133, 44);
            this.btn_Close_LC.TabIndex = 5;
            this.btn_Close_LC.Text = "إغلاق";
            this.btn_Close_LC.UseVisualStyleBackColor = true;
            this.btn_Close_LC.Click += new System.EventHandler(this.btn_Close_LC_Click);
            // 
            // btn_Ok_LC
            // 
            this.btn_Ok_LC.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Ok_LC.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 192, 192);
            this.btn_Ok_LC.FlatAppearance.BorderSize = 4;
            this.btn_Ok_LC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Ok_LC.Location = new System.Drawing.Point(312, 162);
            this.btn_Ok_LC.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btn_Ok_LC.Name = "btn_Ok_LC";
            this.btn_Ok_LC.Size = new System.Drawing.Size(133, 44);
            this.btn_Ok_LC.TabIndex = 3;
            this.btn_Ok_LC.Text = "حفظ";
            this.btn_Ok_LC.UseVisualStyleBackColor = true;
            this.btn_Ok_LC.Click += new System.EventHandler(this.btn_Ok_LC_Click);
            // 
            // L2
            // 
            this.L2.Location = new System.Drawing.Point(56, 119);
            this.L2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.L2.Name = "L2";
            this.L2.Size = new System.Drawing.Size(388, 22);
            this.L2.TabIndex = 2;
            this.L2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.L2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.L1_KeyDown);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(56, 84);
            this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(389, 28);
            this.label9.TabIndex = 0;
            this.label9.Text = "DB/IP";
            this.label9.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // L1
            // 
            this.L1.Location = new System.Drawing.Point(56, 52);
            this.L1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.L1.Name = "L1";
            this.L1.Size = new System.Drawing.Size(388, 22);
            this.L1.TabIndex = 1;
            this.L1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.L1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.L1_KeyDown);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(56, 20);
            this.label10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(389, 28);
            this.label10.TabIndex = 0;
            this.label10.Text = "Name";
            this.label10.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // MyDBs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1187, 698);
            this.Controls.Add(this.P_Data_LC);
            this.Controls.Add(this.P_Data_Online);
            this.Controls.Add(this.PP);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "MyDBs";
            this.Text = "MyDBs";
            this.PP.ResumeLayout(false);
            this.P4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Close)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.P_Data_Online.ResumeLayout(false);
            this.P_Data_Online.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Pic_Close_O)).EndInit();
            this.P_Data_LC.ResumeLayout(false);
            this.P_Data_LC.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Pic_Close_LC)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Panel PP;
        private System.Windows.Forms.FlowLayoutPanel P_DBs;
        private System.Windows.Forms.GroupBox groupBox1;
        private SelveLor.Style.CustomButton btn_Back;
        private SelveLor.Style.CustomButton btn_Add;
        private System.Windows.Forms.Panel P_Data_Online;
        private System.Windows.Forms.TextBox O3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox O2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox O5;
        private System.Windows.Forms.TextBox O4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btn_Ok_LC;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btn_Del_LC;
        private System.Windows.Forms.Button btn_Del_O;
        private System.Windows.Forms.Button btn_Ok_O;
        private System.Windows.Forms.PictureBox Pic_Close_O;
        private System.Windows.Forms.Panel P_Data_LC;
        private System.Windows.Forms.PictureBox Pic_Close_LC;
        private System.Windows.Forms.TextBox L2;
        private System.Windows.Forms.TextBox L1;
        private System.Windows.Forms.TextBox O1;
        private System.Windows.Forms.Button btn_Close_O;
        private System.Windows.Forms.Button btn_Close_LC;
        private System.Windows.Forms.Panel P4;
        private System.Windows.Forms.PictureBox Close;
        private System.Windows.Forms.Button btn_Online;
        private System.Windows.Forms.Button btn_Local;
        private System.Windows.Forms.Button btn_Client;
    }
}
