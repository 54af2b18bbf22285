namespace SelveLor.Tables
{
    public partial class All : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
    {
        private void InitializeComponent()
        {
            this.PP = new System.Windows.Forms.Panel();
            this.Panel_NewProfile = new System.Windows.Forms.Panel();
            this.btn_NewProfileBack = new System.Windows.Forms.Button();
            this.lbl_NewProfile = new System.Windows.Forms.Label();
            this.tb_NewProfile = new System.Windows.Forms.TextBox();
            this.btn_NewProfileSave = new System.Windows.Forms.Button();
            this.P2 = new System.Windows.Forms.Panel();
            this.Notes_Panel = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.Pos = new System.Windows.Forms.TextBox();
            this.Negatives = new System.Windows.Forms.TextBox();
            this.LineLabel = new System.Windows.Forms.Label();
            this.Scroll_D = new System.Windows.Forms.PictureBox();
            this.Scroll_U = new System.Windows.Forms.PictureBox();
            this.P_AndroidProfUsers = new System.Windows.Forms.Panel();
            this.SAVECLK = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.P1 = new System.Windows.Forms.Panel();
            this.btn_AssetP = new System.Windows.Forms.Button();
            this.btn_AssetD = new System.Windows.Forms.Button();
            this.LLL = new System.Windows.Forms.Label();
            this.Cat_Acc_panel = new System.Windows.Forms.Panel();
            this.Combo_UserName = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.PGroup = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.Cmb_GroupName = new System.Windows.Forms.ComboBox();
            this.txt_GroupName = new System.Windows.Forms.TextBox();
            this.AndProfilesPanel = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.txt_AndSearch = new System.Windows.Forms.TextBox();
            this.btn_AndroidProf_Users = new System.Windows.Forms.Button();
            this.Combo_AndProfiles = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txt_profileStr = new System.Windows.Forms.TextBox();
            this.PItemsTypesOptions = new System.Windows.Forms.Panel();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnSelectNone = new System.Windows.Forms.Button();
            this.PSearch = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.tbSearch = new System.Windows.Forms.TextBox();
            this.ResultPanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.result = new System.Windows.Forms.TextBox();
            this.resButton = new System.Windows.Forms.Button();
            this.Curr_Panel = new System.Windows.Forms.Panel();
            this.Combo_CurrName = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.ComboSearch = new System.Windows.Forms.ComboBox();
            this.label = new System.Windows.Forms.Label();
            this.ProjectSearcher = new System.Windows.Forms.TextBox();
            this.lbl_projectid = new System.Windows.Forms.Label();
            this.txt_SearchString = new System.Windows.Forms.TextBox();
            this.report_Projects = new Microsoft.Reporting.WinForms.ReportViewer();
            this.N = new System.Windows.Forms.Button();
            this.btn_CurrMovement = new SelveLor.Style.CustomButton();
            this.btn_Import_Curr = new SelveLor.Style.CustomButton();
            this.btn_Notes = new SelveLor.Style.CustomButton();
            this.btn_Back = new SelveLor.Style.CustomButton();
            this.btn_Print = new SelveLor.Style.CustomButton();
            this.btn_Search = new SelveLor.Style.CustomButton();
            this.btn_Save = new SelveLor.Style.CustomButton();
            this.btn_Reset = new SelveLor.Style.CustomButton();
            this.PP.SuspendLayout();
            this.Panel_NewProfile.SuspendLayout();
            this.P2.SuspendLayout();
            this.Notes_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Scroll_D)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Scroll_U)).BeginInit();
            this.P1.SuspendLayout();
            this.Cat_Acc_panel.SuspendLayout();
            this.PGroup.SuspendLayout();
            this.AndProfilesPanel.SuspendLayout();
            this.PItemsTypesOptions.SuspendLayout();
            this.PSearch.SuspendLayout();
            this.ResultPanel.SuspendLayout();
            this.Curr_Panel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // PP
            this.PP.AccessibleDescription = "All";
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.P_AndroidProfUsers);
            this.PP.Controls.Add(this.Panel_NewProfile);
            this.PP.Controls.Add(this.P2);
            this.PP.Controls.Add(this.SAVECLK);
            this.PP.Controls.Add(this.button1);
            this.PP.Controls.Add(this.P1);
            this.PP.Controls.Add(this.btn_CurrMovement);
            this.PP.Controls.Add(this.btn_Import_Curr);
            this.PP.Controls.Add(this.LLL);
            this.PP.Controls.Add(this.btn_Notes);
            this.PP.Controls.Add(this.btn_Back);
            this.PP.Controls.Add(this.btn_Print);
            this.PP.Controls.Add(this.btn_Search);
            this.PP.Controls.Add(this.btn_Save);
            this.PP.Controls.Add(this.btn_Reset);
            this.PP.Controls.Add(this.Cat_Acc_panel);
            this.PP.Controls.Add(this.PGroup);
            this.PP.Controls.Add(this.AndProfilesPanel);
            this.PP.Controls.Add(this.PItemsTypesOptions);
            this.PP.Controls.Add(this.PSearch);
            this.PP.Controls.Add(this.ResultPanel);
            this.PP.Controls.Add(this.Curr_Panel);
            this.PP.Controls.Add(this.panel1);
            this.PP.Controls.Add(this.report_Projects);
            this.PP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Margin = new System.Windows.Forms.Padding(4);
            this.PP.Name = "PP";
            this.PP.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.PP.Size = new System.Drawing.Size(1187, 698);
            this.PP.TabIndex = 3;
            this.PP.Paint += new System.Windows.Forms.PaintEventHandler(this.PP_Paint);
            this.PP.Resize += new System.EventHandler(this.PP_Resize);
            // Panel_NewProfile
            this.Panel_NewProfile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Panel_NewProfile.Controls.Add(this.btn_NewProfileBack);
            this.Panel_NewProfile.Controls.Add(this.lbl_NewProfile);
            this.Panel_NewProfile.Controls.Add(this.tb_NewProfile);
            this.Panel_NewProfile.Controls.Add(this.btn_NewProfileSave);
            this.Panel_NewProfile.Location = new System.Drawing.Point(347, 438);
            this.Panel_NewProfile.Margin = new System.Windows.Forms.Padding(4);
            this.Panel_NewProfile.Name = "Panel_NewProfile";
            this.Panel_NewProfile.Size = new System.Drawing.Size(181, 152);
            this.Panel_NewProfile.TabIndex = 82;
            this.Panel_NewProfile.Visible = false;
            // btn_NewProfileBack
            this.btn_NewProfileBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_NewProfileBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_NewProfileBack.Location = new System.Drawing.Point(_Discounts, 90);
            this.btn_NewProfileBack.Margin = new System.Windows.Forms.Padding(4);
            this.btn_NewProfileBack.Name = "btn_NewProfileBack";
            this.btn_NewProfileBack.Size = new System.Drawing.Size(61, _Components);
            this.btn_NewProfileBack.TabIndex = 82;
            this.btn_NewProfileBack.Text = "رجوع";
            this.btn_NewProfileBack.UseVisualStyleBackColor = true;
            this.btn_NewProfileBack.Click += new System.EventHandler(this.btn_NewProfileBack_Click);
            // lbl_NewProfile
            this.lbl_NewProfile.Location = new System.Drawing.Point(_Discounts, _CategoryAccount);
            this.lbl_NewProfile.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_NewProfile.Name = "lbl_NewProfile";
            this.lbl_NewProfile.Size = new System.Drawing.Size(149, _Suit);
            this.lbl_NewProfile.TabIndex = 81;
            this.lbl_NewProfile.Text = "اسم البروفايل";
            this.lbl_NewProfile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // tb_NewProfile
            this.tb_NewProfile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tb_NewProfile.Location = new System.Drawing.Point(_Discounts, _Doctors);
            this.tb_NewProfile.Margin = new System.Windows.Forms.Padding(4);
            this.tb_NewProfile.Name = "tb_NewProfile";
            this.tb_NewProfile.Size = new System.Drawing.Size(149, _RESOURCES_Salat);
            this.tb_NewProfile.TabIndex = 70;
            // btn_NewProfileSave
            this.btn_NewProfileSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_NewProfileSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_NewProfileSave.Location = new System.Drawing.Point(80, 90);
            this.btn_NewProfileSave.Margin = new System.Windows.Forms.Padding(4);
            this.btn_NewProfileSave.Name = "btn_NewProfileSave";
            this.btn_NewProfileSave.Size = new System.Drawing.Size(84, _Components);
            this.btn_NewProfileSave.TabIndex = 0;
            this.btn_NewProfileSave.Text = "حفظ";
            this.btn_NewProfileSave.UseVisualStyleBackColor = true;
            this.btn_NewProfileSave.Click += new System.EventHandler(this.btn_NewProfileSave_Click);
            // P2
            this.P2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.P2.Controls.Add(this.Notes_Panel);
            this.P2.Controls.Add(this.LineLabel);
            this.P2.Controls.Add(this.Scroll_D);
            this.P2.Controls.Add(this.Scroll_U);
            this.P2.Location = new System.Drawing.Point(_SystemOptions, _Suit);
            this.P2.Margin = new System.Windows.Forms.Padding(4);
            this.P2.Name = "P2";
            this.P2.Size = new System.Drawing.Size(1133, 549);
            this.P2.TabIndex = 1;
            // Notes_Panel
            this.Notes_Panel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Notes_Panel.Controls.Add(this.label3);
            this.Notes_Panel.Controls.Add(this.label2);
            this.Notes_Panel.Controls.Add(this.Pos);
            this.Notes_Panel.Controls.Add(this.Negatives);
            this.Notes_Panel.Location = new System.Drawing.Point(0, 0);
            this.Notes_Panel.Margin = new System.Windows.Forms.Padding(4);
            this.Notes_Panel.Name = "Notes_Panel";
            this.Notes_Panel.Size = new System.Drawing.Size(1133, 540);
            this.Notes_Panel.TabIndex = 74;
            this.Notes_Panel.Visible = false;
            // label3
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(500, 300);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(133, _UserGroup);
            this.label3.TabIndex = 156;
            this.label3.Text = "السلبيات:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // label2
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(500, 81);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(133, _UserGroup);
            this.label2.TabIndex = 155;
            this.label2.Text = "الإيجابيات:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // Pos
            this.Pos.Location = new System.Drawing.Point(116, 117);
            this.Pos.Margin = new System.Windows.Forms.Padding(4);
            this.Pos.Multiline = true;
            this.Pos.Name = "Pos";
            this.Pos.Size = new System.Drawing.Size(909, 138);
            this.Pos.TabIndex = 157;
            // Negatives
            this.Negatives.Location = new System.Drawing.Point(116, 336);
            this.Negatives.Margin = new System.Windows.Forms.Padding(4);
            this.Negatives.Multiline = true;
            this.Negatives.Name = "Negatives";
            this.Negatives.Size = new System.Drawing.Size(909, 138);
            this.Negatives.TabIndex = 158;
            // LineLabel
            this.LineLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.LineLabel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.LineLabel.Location = new System.Drawing.Point(_Suit, 82);
            this.LineLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LineLabel.Name = "LineLabel";
            this.LineLabel.Size = new System.Drawing.Size(_EvaluationDetails, 405);
            this.LineLabel.TabIndex = 73;
            // Scroll_D
            this.Scroll_D.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.Scroll_D.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Scroll_D.Location = new System.Drawing.Point(16, 491);
            this.Scroll_D.Margin = new System.Windows.Forms.Padding(4);
            this.Scroll_D.Name = "Scroll_D";
            this.Scroll_D.Size = new System.Drawing.Size(_Places, _BanksAccounts);
            this.Scroll_D.TabIndex = 72;
            this.Scroll_D.TabStop = false;
            this.Scroll_D.Click += new System.EventHandler(this.Scroll_D_Click);
            this.Scroll_D.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Scroll_D_MouseDown);
            // Scroll_U
            this.Scroll_U.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.Scroll_U.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Scroll_U.Location = new System.Drawing.Point(16, 62);
            this.Scroll_U.Margin = new System.Windows.Forms.Padding(4);
            this.Scroll_U.Name = "Scroll_U";
            this.Scroll_U.Size = new System.Drawing.Size(_Places, _BanksAccounts);
            this.Scroll_U.TabIndex = 71;
            this.Scroll_U.TabStop = false;
            this.Scroll_U.Click += new System.EventHandler(this.Scroll_U_Click);
            this.Scroll_U.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Scroll_U_MouseDown);
            // P_AndroidProfUsers
            this.P_AndroidProfUsers.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.P_AndroidProfUsers.Location = new System.Drawing.Point(481, 469);
            this.P_AndroidProfUsers.Margin = new System.Windows.Forms.Padding(4);
            this.P_AndroidProfUsers.Name = "P_AndroidProfUsers";
            this.P_AndroidProfUsers.Size = new System.Drawing.Size(326, 131);
            this.P_AndroidProfUsers.TabIndex = 106;
            this.P_AndroidProfUsers.Visible = false;
            // SAVECLK
            this.SAVECLK.Location = new System.Drawing.Point(0, 0);
            this.SAVECLK.Margin = new System.Windows.Forms.Padding(4);
            this.SAVECLK.Name = "SAVECLK";
            this.SAVECLK.Size = new System.Drawing.Size(0, 0);
            this.SAVECLK.TabIndex = 101;
            this.SAVECLK.UseVisualStyleBackColor = true;
            this.SAVECLK.Click += new System.EventHandler(this.SAVECLK_Click);
            // button1
            this.button1.Location = new System.Drawing.Point(0, 0);
            this.button1.Margin = new System.Windows.Forms.Padding(4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(0, 0);
            this.button1.TabIndex = 82;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // P1
            this.P1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.P1.Controls.Add(this.btn_AssetP);
            this.P1.Controls.Add(this.btn_AssetD);
            this.P1.Location = new System.Drawing.Point(815, 438);
            this.P1.Margin = new System.Windows.Forms.Padding(4);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(181, 152);
            this.P1.TabIndex = 81;
            this.P1.Visible = false;
            // btn_AssetP
            this.btn_AssetP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_AssetP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_AssetP.Location = new System.Drawing.Point(_Suit, 91);
            this.btn_AssetP.Margin = new System.Windows.Forms.Padding(4);
            this.btn_AssetP.Name = "btn_AssetP";
            this.btn_AssetP.Size = new System.Drawing.Size(127, _ParticipationType);
            this.btn_AssetP.TabIndex = 0;
            this.btn_AssetP.Text = "تقرير إجمالي";
            this.btn_AssetP.UseVisualStyleBackColor = true;
            this.btn_AssetP.Click += new System.EventHandler(this.btn_AssetP_Click);
            // btn_AssetD
            this.btn_AssetD.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_AssetD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_AssetD.Location = new System.Drawing.Point(_Suit, _Privileges);
            this.btn_AssetD.Margin = new System.Windows.Forms.Padding(4);
            this.btn_AssetD.Name = "btn_AssetD";
            this.btn_AssetD.Size = new System.Drawing.Size(127, _ParticipationType);
            this.btn_AssetD.TabIndex = 0;
            this.btn_AssetD.Text = "تقرير تفصيلي";
            this.btn_AssetD.UseVisualStyleBackColor = true;
            this.btn_AssetD.Click += new System.EventHandler(this.btn_AssetD_Click);
            // LLL
            this.LLL.BackColor = System.Drawing.Color.Transparent;
            this.LLL.Location = new System.Drawing.Point(467, 16);
            this.LLL.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LLL.Name = "LLL";
            this.LLL.Size = new System.Drawing.Size(251, _NoteTypePrivilege);
            this.LLL.TabIndex = 62;
            this.LLL.Text = "عنوان الحركات";
            this.LLL.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // Cat_Acc_panel
            this.Cat_Acc_panel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Cat_Acc_panel.Controls.Add(this.Combo_UserName);
            this.Cat_Acc_panel.Controls.Add(this.label5);
            this.Cat_Acc_panel.Location = new System.Drawing.Point(_SystemOptions, 601);
            this.Cat_Acc_panel.Margin = new System.Windows.Forms.Padding(4);
            this.Cat_Acc_panel.Name = "Cat_Acc_panel";
            this.Cat_Acc_panel.Size = new System.Drawing.Size(284, 74);
            this.Cat_Acc_panel.TabIndex = 77;
            this.Cat_Acc_panel.Visible = false;
            // Combo_UserName
            this.Combo_UserName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Combo_UserName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Combo_UserName.FormattingEnabled = true;
            this.Combo_UserName.Location = new System.Drawing.Point(_Suit, _Privileges);
            this.Combo_UserName.Margin = new System.Windows.Forms.Padding(4);
            this.Combo_UserName.Name = "Combo_UserName";
            this.Combo_UserName.Size = new System.Drawing.Size(239, _ItemsTypes);
            this.Combo_UserName.TabIndex = 78;
            this.Combo_UserName.SelectedIndexChanged += new System.EventHandler(this.Combo_UserName_SelectedIndexChanged);
            // label5
            this.label5.Location = new System.Drawing.Point(136, 5);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(133, _Suit);
            this.label5.TabIndex = 78;
            this.label5.Text = "اسم المستخدم";
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // PGroup
            this.PGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.PGroup.BackColor = System.Drawing.Color.Transparent;
            this.PGroup.Controls.Add(this.label10);
            this.PGroup.Controls.Add(this.Cmb_GroupName);
            this.PGroup.Controls.Add(this.txt_GroupName);
            this.PGroup.Location = new System.Drawing.Point(_SystemOptions, 601);
            this.PGroup.Margin = new System.Windows.Forms.Padding(4);
            this.PGroup.Name = "PGroup";
            this.PGroup.Size = new System.Drawing.Size(265, 74);
            this.PGroup.TabIndex = 104;
            this.PGroup.Visible = false;
            // label10
            this.label10.Location = new System.Drawing.Point(_RESOURCES_Rooms, 7);
            this.label10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(205, _Suit);
            this.label10.TabIndex = 79;
            this.label10.Text = "اسم المجموعة";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label10.Click += new System.EventHandler(this.label10_Click);
            // Cmb_GroupName
            this.Cmb_GroupName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cmb_GroupName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Cmb_GroupName.FormattingEnabled = true;
            this.Cmb_GroupName.Location = new System.Drawing.Point(_SystemOptions, _RESOURCES_Kasia);
            this.Cmb_GroupName.Margin = new System.Windows.Forms.Padding(4);
            this.Cmb_GroupName.Name = "Cmb_GroupName";
            this.Cmb_GroupName.Size = new System.Drawing.Size(205, _ItemsTypes);
            this.Cmb_GroupName.TabIndex = 159;
            this.Cmb_GroupName.SelectedIndexChanged += new System.EventHandler(this.Cmb_GroupName_SelectedIndexChanged);
            // txt_GroupName
            this.txt_GroupName.BackColor = System.Drawing.Color.White;
            this.txt_GroupName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_GroupName.Location = new System.Drawing.Point(_SystemOptions, _RESOURCES_Kasia);
            this.txt_GroupName.Margin = new System.Windows.Forms.Padding(4);
            this.txt_GroupName.Name = "txt_GroupName";
            this.txt_GroupName.Size = new System.Drawing.Size(206, _RESOURCES_Salat);
            this.txt_GroupName.TabIndex = 69;
            this.txt_GroupName.Visible = false;
            // AndProfilesPanel
            this.AndProfilesPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.AndProfilesPanel.Controls.Add(this.label9);
            this.AndProfilesPanel.Controls.Add(this.txt_AndSearch);
            this.AndProfilesPanel.Controls.Add(this.btn_AndroidProf_Users);
            this.AndProfilesPanel.Controls.Add(this.Combo_AndProfiles);
            this.AndProfilesPanel.Controls.Add(this.label8);
            this.AndProfilesPanel.Controls.Add(this.txt_profileStr);
            this.AndProfilesPanel.Location = new System.Drawing.Point(_SystemOptions, 601);
            this.AndProfilesPanel.Margin = new System.Windows.Forms.Padding(4);
            this.AndProfilesPanel.Name = "AndProfilesPanel";
            this.AndProfilesPanel.Size = new System.Drawing.Size(707, 74);
            this.AndProfilesPanel.TabIndex = 105;
            this.AndProfilesPanel.Visible = false;
            // label9
            this.label9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label9.Location = new System.Drawing.Point(97, 5);
            this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(133, _Suit);
            this.label9.TabIndex = 85;
            this.label9.Text = "كلمة للبحث";
            this.label9.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // txt_AndSearch
            this.txt_AndSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_AndSearch.Location = new System.Drawing.Point(16, _UserGroup);
            this.txt_AndSearch.Margin = new System.Windows.Forms.Padding(4);
            this.txt_AndSearch.Name = "txt_AndSearch";
            this.txt_AndSearch.Size = new System.Drawing.Size(215, _RESOURCES_Salat);
            this.txt_AndSearch.TabIndex = 83;
            this.txt_AndSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_AndSearch_KeyPress);
            // btn_AndroidProf_Users
            this.btn_AndroidProf_Users.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_AndroidProf_Users.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_AndroidProf_Users.Location = new System.Drawing.Point(563, _Discounts);
            this.btn_AndroidProf_Users.Margin = new System.Windows.Forms.Padding(4);
            this.btn_AndroidProf_Users.Name = "btn_AndroidProf_Users";
            this.btn_AndroidProf_Users.Size = new System.Drawing.Size(113, _Components);
            this.btn_AndroidProf_Users.TabIndex = 83;
            this.btn_AndroidProf_Users.Text = "المستخدمون";
            this.btn_AndroidProf_Users.UseVisualStyleBackColor = true;
            this.btn_AndroidProf_Users.Click += new System.EventHandler(this.btn_AndroidProf_Users_Click);
            // Combo_AndProfiles
            this.Combo_AndProfiles.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Combo_AndProfiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Combo_AndProfiles.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Combo_AndProfiles.FormattingEnabled = true;
            this.Combo_AndProfiles.Location = new System.Drawing.Point(272, _Privileges);
            this.Combo_AndProfiles.Margin = new System.Windows.Forms.Padding(4);
            this.Combo_AndProfiles.Name = "Combo_AndProfiles";
            this.Combo_AndProfiles.Size = new System.Drawing.Size(239, _ItemsTypes);
            this.Combo_AndProfiles.TabIndex = 78;
            this.Combo_AndProfiles.SelectedIndexChanged += new System.EventHandler(this.Combo_AndProfiles_SelectedIndexChanged);
            // label8
            this.label8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label8.Location = new System.Drawing.Point(383, 5);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(133, _Suit);
            this.label8.TabIndex = 78;
            this.label8.Text = "اسم البروفايل";
            this.label8.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.label8.Click += new System.EventHandler(this.label8_Click);
            // txt_profileStr
            this.txt_profileStr.Location = new System.Drawing.Point(272, _Privileges);
            this.txt_profileStr.Margin = new System.Windows.Forms.Padding(4);
            this.txt_profileStr.Name = "txt_profileStr";
            this.txt_profileStr.Size = new System.Drawing.Size(237, _RESOURCES_Salat);
            this.txt_profileStr.TabIndex = 84;
            this.txt_profileStr.Visible = false;
            this.txt_profileStr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_profileStr_KeyPress);
            // PItemsTypesOptions
            this.PItemsTypesOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.PItemsTypesOptions.BackColor = System.Drawing.Color.Transparent;
            this.PItemsTypesOptions.Controls.Add(this.btnSelectAll);
            this.PItemsTypesOptions.Controls.Add(this.btnSelectNone);
            this.PItemsTypesOptions.Location = new System.Drawing.Point(_SystemOptions, 601);
            this.PItemsTypesOptions.Margin = new System.Windows.Forms.Padding(4);
            this.PItemsTypesOptions.Name = "PItemsTypesOptions";
            this.PItemsTypesOptions.Size = new System.Drawing.Size(265, 70);
            this.PItemsTypesOptions.TabIndex = 103;
            this.PItemsTypesOptions.Visible = false;
            // btnSelectAll
            this.btnSelectAll.BackColor = System.Drawing.Color.YellowGreen;
            this.btnSelectAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelectAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectAll.Location = new System.Drawing.Point(136, _BanksAccounts);
            this.btnSelectAll.Margin = new System.Windows.Forms.Padding(4);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(125, _ItemUnit);
            this.btnSelectAll.TabIndex = _ItemProp;
            this.btnSelectAll.Text = "تفعيل الكل";
            this.btnSelectAll.UseVisualStyleBackColor = false;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // btnSelectNone
            this.btnSelectNone.BackColor = System.Drawing.Color.YellowGreen;
            this.btnSelectNone.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelectNone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectNone.Location = new System.Drawing.Point(9, _BanksAccounts);
            this.btnSelectNone.Margin = new System.Windows.Forms.Padding(4);
            this.btnSelectNone.Name = "btnSelectNone";
            this.btnSelectNone.Size = new System.Drawing.Size(119, _ItemUnit);
            this.btnSelectNone.TabIndex = _Doctors;
            this.btnSelectNone.Text = "تعطيل الكل";
            this.btnSelectNone.UseVisualStyleBackColor = false;
            this.btnSelectNone.Click += new System.EventHandler(this.btnSelectNone_Click);
            // PSearch
            this.PSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.PSearch.BackColor = System.Drawing.Color.Transparent;
            this.PSearch.Controls.Add(this.label7);
            this.PSearch.Controls.Add(this.tbSearch);
            this.PSearch.Location = new System.Drawing.Point(299, 601);
            this.PSearch.Margin = new System.Windows.Forms.Padding(4);
            this.PSearch.Name = "PSearch";
            this.PSearch.Size = new System.Drawing.Size(265, 70);
            this.PSearch.TabIndex = 104;
            this.PSearch.Visible = false;
            // label7
            this.label7.Location = new System.Drawing.Point(5, 7);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(256, _Suit);
            this.label7.TabIndex = 79;
            this.label7.Text = "بحث عن";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // tbSearch
            this.tbSearch.BackColor = System.Drawing.Color.Gray;
            this.tbSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbSearch.Location = new System.Drawing.Point(4, _RESOURCES_Kasia);
            this.tbSearch.Margin = new System.Windows.Forms.Padding(4);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Size = new System.Drawing.Size(257, _RESOURCES_Salat);
            this.tbSearch.TabIndex = 69;
            this.tbSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            // ResultPanel
            this.ResultPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ResultPanel.BackColor = System.Drawing.Color.YellowGreen;
            this.ResultPanel.Controls.Add(this.label1);
            this.ResultPanel.Controls.Add(this.result);
            this.ResultPanel.Controls.Add(this.resButton);
            this.ResultPanel.Location = new System.Drawing.Point(_SystemOptions, 601);
            this.ResultPanel.Margin = new System.Windows.Forms.Padding(4);
            this.ResultPanel.Name = "ResultPanel";
            this.ResultPanel.Size = new System.Drawing.Size(284, 74);
            this.ResultPanel.TabIndex = 75;
            // label1
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(75, 6);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(143, _RESOURCES_Salat);
            this.label1.TabIndex = 108;
            this.label1.Text = "النتيجة";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // result
            this.result.BackColor = System.Drawing.Color.White;
            this.result.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.result.Location = new System.Drawing.Point(75, _UserGroup);
            this.result.Margin = new System.Windows.Forms.Padding(4);
            this.result.MaxLength = 200;
            this.result.Name = "result";
            this.result.ReadOnly = true;
            this.result.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.result.Size = new System.Drawing.Size(138, _RESOURCES_Salat);
            this.result.TabIndex = 107;
            this.result.TabStop = false;
            this.result.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // resButton
            this.resButton.Location = new System.Drawing.Point(164, _UserFilesPrivilege);
            this.resButton.Margin = new System.Windows.Forms.Padding(4);
            this.resButton.Name = "resButton";
            this.resButton.Size = new System.Drawing.Size(_SystemOptions, _Banks);
            this.resButton.TabIndex = 66;
            this.resButton.UseVisualStyleBackColor = true;
            this.resButton.Click += new System.EventHandler(this.resButton_Click);
            // Curr_Panel
            this.Curr_Panel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Curr_Panel.Controls.Add(this.Combo_CurrName);
            this.Curr_Panel.Controls.Add(this.label6);
            this.Curr_Panel.Location = new System.Drawing.Point(_SystemOptions, 601);
            this.Curr_Panel.Margin = new System.Windows.Forms.Padding(4);
            this.Curr_Panel.Name = "Curr_Panel";
            this.Curr_Panel.Size = new System.Drawing.Size(284, 74);
            this.Curr_Panel.TabIndex = 79;
            this.Curr_Panel.Visible = false;
            // Combo_CurrName
            this.Combo_CurrName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Combo_CurrName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Combo_CurrName.FormattingEnabled = true;
            this.Combo_CurrName.Location = new System.Drawing.Point(_Suit, _Privileges);
            this.Combo_CurrName.Margin = new System.Windows.Forms.Padding(4);
            this.Combo_CurrName.Name = "Combo_CurrName";
            this.Combo_CurrName.Size = new System.Drawing.Size(239, _ItemsTypes);
            this.Combo_CurrName.TabIndex = 80;
            this.Combo_CurrName.SelectedIndexChanged += new System.EventHandler(this.Combo_CurrName_SelectedIndexChanged);
            // label6
            this.label6.Location = new System.Drawing.Point(180, 4);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(89, _Suit);
            this.label6.TabIndex = 78;
            this.label6.Text = "العملة";
            this.label6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // panel1
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.ComboSearch);
            this.panel1.Controls.Add(this.label);
            this.panel1.Controls.Add(this.ProjectSearcher);
            this.panel1.Controls.Add(this.lbl_projectid);
            this.panel1.Controls.Add(this.txt_SearchString);
            this.panel1.Location = new System.Drawing.Point(_SystemOptions, 601);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(447, 74);
            this.panel1.TabIndex = 65;
            this.panel1.Visible = false;
            // label4
            this.label4.Location = new System.Drawing.Point(327, 5);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(104, _Suit);
            this.label4.TabIndex = 67;
            this.label4.Text = "بحث في";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // ComboSearch
            this.ComboSearch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ComboSearch.FormattingEnabled = true;
            this.ComboSearch.Items.AddRange(new object[] {
            "المشروع",
            "النوع",
            "الرمز",
            "الرقم",
            "المدينة",
            "الشركة",
            "التاريخ",
            "أخرى",
            "الاسم"});
            this.ComboSearch.Location = new System.Drawing.Point(240, _Privileges);
            this.ComboSearch.Margin = new System.Windows.Forms.Padding(4);
            this.ComboSearch.Name = "ComboSearch";
            this.ComboSearch.Size = new System.Drawing.Size(185, _ItemsTypes);
            this.ComboSearch.TabIndex = 66;
            this.ComboSearch.SelectedIndexChanged += new System.EventHandler(this.ComboSearch_SelectedIndexChanged);
            // label
            this.label.Location = new System.Drawing.Point(119, 5);
            this.label.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(104, _Suit);
            this.label.TabIndex = 65;
            this.label.Text = "المشروع";
            this.label.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // ProjectSearcher
            this.ProjectSearcher.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ProjectSearcher.Location = new System.Drawing.Point(16, _Privileges);
            this.ProjectSearcher.Margin = new System.Windows.Forms.Padding(4);
            this.ProjectSearcher.Name = "ProjectSearcher";
            this.ProjectSearcher.Size = new System.Drawing.Size(202, _RESOURCES_Salat);
            this.ProjectSearcher.TabIndex = 63;
            // lbl_projectid
            this.lbl_projectid.AutoSize = true;
            this.lbl_projectid.Location = new System.Drawing.Point(16, _EvaluationPar);
            this.lbl_projectid.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_projectid.Name = "lbl_projectid";
            this.lbl_projectid.Size = new System.Drawing.Size(_Taxes, 16);
            this.lbl_projectid.TabIndex = 64;
            this.lbl_projectid.Text = "0";
            this.lbl_projectid.Visible = false;
            // txt_SearchString
            this.txt_SearchString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_SearchString.Location = new System.Drawing.Point(16, _Privileges);
            this.txt_SearchString.Margin = new System.Windows.Forms.Padding(4);
            this.txt_SearchString.Name = "txt_SearchString";
            this.txt_SearchString.Size = new System.Drawing.Size(202, _RESOURCES_Salat);
            this.txt_SearchString.TabIndex = 68;
            this.txt_SearchString.Visible = false;
            // report_Projects
            this.report_Projects.DocumentMapWidth = _Doctors;
            this.report_Projects.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Projects.rdlc";
            this.report_Projects.Location = new System.Drawing.Point(_SystemOptions, 16);
            this.report_Projects.Margin = new System.Windows.Forms.Padding(4);
            this.report_Projects.Name = "report_Projects";
            this.report_Projects.ServerReport.BearerToken = null;
            this.report_Projects.Size = new System.Drawing.Size(1133, 557);
            this.report_Projects.TabIndex = 67;
            this.report_Projects.Visible = false;
            this.report_Projects.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.FullPage;
            // N
            this.N.Cursor = System.Windows.Forms.Cursors.Hand;
            this.N.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.N.Location = new System.Drawing.Point(_CurrMovement, 74);
            this.N.Name = "N";
            this.N.Size = new System.Drawing.Size(_BankBranchs, _AndroidSystemOptions);
            this.N.TabIndex = 82;
            this.N.Text = "رجوع";
            this.N.UseVisualStyleBackColor = true;
            // btn_CurrMovement
            this.btn_CurrMovement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_CurrMovement.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_CurrMovement.color = SelveLor.Style.CustomButton.colorType.BBlue;
            this.btn_CurrMovement.Enable = true;
            this.btn_CurrMovement.Icon = global::SelveLor.Properties.Resources.FunActive;
            this.btn_CurrMovement.labelText = "الحركات";
            this.btn_CurrMovement.Location = new System.Drawing.Point(547, 601);
            this.btn_CurrMovement.Margin = new System.Windows.Forms.Padding(4);
            this.btn_CurrMovement.Name = "btn_CurrMovement";
            this.btn_CurrMovement.Size = new System.Drawing.Size(80, 74);
            this.btn_CurrMovement.TabIndex = 80;
            this.btn_CurrMovement.Visible = false;
            this.btn_CurrMovement.Click += new System.EventHandler(this.btn_CurrMovement_Click);
            // btn_Import_Curr
            this.btn_Import_Curr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Import_Curr.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Import_Curr.color = SelveLor.Style.CustomButton.colorType.BBlue;
            this.btn_Import_Curr.Enable = true;
            this.btn_Import_Curr.Icon = global::SelveLor.Properties.Resources.FunExport;
            this.btn_Import_Curr.labelText = "استيراد";
            this.btn_Import_Curr.Location = new System.Drawing.Point(547, 601);
            this.btn_Import_Curr.Margin = new System.Windows.Forms.Padding(4);
            this.btn_Import_Curr.Name = "btn_Import_Curr";
            this.btn_Import_Curr.Size = new System.Drawing.Size(80, 74);
            this.btn_Import_Curr.TabIndex = 78;
            this.btn_Import_Curr.Visible = false;
            this.btn_Import_Curr.Click += new System.EventHandler(this.btn_Import_Curr_Click);
            // btn_Notes
            this.btn_Notes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Notes.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Notes.color = SelveLor.Style.CustomButton.colorType.BBlue;
            this.btn_Notes.Enable = true;
            this.btn_Notes.Icon = global::SelveLor.Properties.Resources.NotesAll;
            this.btn_Notes.labelText = "ملاحظات";
            this.btn_Notes.Location = new System.Drawing.Point(653, 601);
            this.btn_Notes.Margin = new System.Windows.Forms.Padding(4);
            this.btn_Notes.Name = "btn_Notes";
            this.btn_Notes.Size = new System.Drawing.Size(80, 74);
            this.btn_Notes.TabIndex = 76;
            this.btn_Notes.Visible = false;
            this.btn_Notes.Click += new System.EventHandler(this.btn_Notes_Click);
            // btn_Back
            this.btn_Back.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Back.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Back.color = SelveLor.Style.CustomButton.colorType.BBlue;
            this.btn_Back.Enable = true;
            this.btn_Back.Icon = global::SelveLor.Properties.Resources.FunBack;
            this.btn_Back.labelText = "رجوع";
            this.btn_Back.Location = new System.Drawing.Point(760, 601);
            this.btn_Back.Margin = new System.Windows.Forms.Padding(4);
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new System.Drawing.Size(80, 74);
            this.btn_Back.TabIndex = 71;
            this.btn_Back.Click += new System.EventHandler(this.customButton4_Click);
            // btn_Print
            this.btn_Print.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Print.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Print.color = SelveLor.Style.CustomButton.colorType.BBlue;
            this.btn_Print.Enable = true;
            this.btn_Print.Icon = global::SelveLor.Properties.Resources.FunPrint;
            this.btn_Print.labelText = "طباعة";
            this.btn_Print.Location = new System.Drawing.Point(867, 601);
            this.btn_Print.Margin = new System.Windows.Forms.Padding(4);
            this.btn_Print.Name = "btn_Print";
            this.btn_Print.Size = new System.Drawing.Size(80, 74);
            this.btn_Print.TabIndex = 70;
            this.btn_Print.Click += new System.EventHandler(this.customButton3_Click);
            // btn_Search
            this.btn_Search.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Search.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Search.color = SelveLor.Style.CustomButton.colorType.BBlue;
            this.btn_Search.Enable = true;
            this.btn_Search.Icon = global::SelveLor.Properties.Resources.FunSearch;
            this.btn_Search.labelText = "بحث";
            this.btn_Search.Location = new System.Drawing.Point(973, 601);
            this.btn_Search.Margin = new System.Windows.Forms.Padding(4);
            this.btn_Search.Name = "btn_Search";
            this.btn_Search.Size = new System.Drawing.Size(80, 74);
            this.btn_Search.TabIndex = 69;
            this.btn_Search.Click += new System.EventHandler(this.customButton2_Click);
            // btn_Save
            this.btn_Save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Save.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Save.color = SelveLor.Style.CustomButton.colorType.BBlue;
            this.btn_Save.Enable = true;
            this.btn_Save.Icon = global::SelveLor.Properties.Resources.FunSave;
            this.btn_Save.labelText = "حفظ";
            this.btn_Save.Location = new System.Drawing.Point(1080, 601);
            this.btn_Save.Margin = new System.Windows.Forms.Padding(4);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(80, 74);
            this.btn_Save.TabIndex = 68;
            this.btn_Save.Click += new System.EventHandler(this.Btn_Save_Click);
            // btn_Reset
            this.btn_Reset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Reset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Reset.color = SelveLor.Style.CustomButton.colorType.BBlue;
            this.btn_Reset.Enable = true;
            this.btn_Reset.Icon = global::SelveLor.Properties.Resources.FunActive;
            this.btn_Reset.labelText = "تصفير";
            this.btn_Reset.Location = new System.Drawing.Point(973, 601);
            this.btn_Reset.Margin = new System.Windows.Forms.Padding(4);
            this.btn_Reset.Name = "btn_Reset";
            this.btn_Reset.Size = new System.Drawing.Size(80, 74);
            this.btn_Reset.TabIndex = 102;
            this.btn_Reset.Visible = false;
            this.btn_Reset.Click += new System.EventHandler(this.btn_Reset_Click);
            // All
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1187, 698);
            this.Controls.Add(this.PP);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "All";
            this.Text = "ByHand";
            this.PP.ResumeLayout(false);
            this.Panel_NewProfile.ResumeLayout(false);
            this.Panel_NewProfile.PerformLayout();
            this.P2.ResumeLayout(false);
            this.Notes_Panel.ResumeLayout(false);
            this.Notes_Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Scroll_D)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Scroll_U)).EndInit();
            this.P1.ResumeLayout(false);
            this.Cat_Acc_panel.ResumeLayout(false);
            this.PGroup.ResumeLayout(false);
            this.PGroup.PerformLayout();
            this.AndProfilesPanel.ResumeLayout(false);
            this.AndProfilesPanel.PerformLayout();
            this.PItemsTypesOptions.ResumeLayout(false);
            this.PSearch.ResumeLayout(false);
            this.PSearch.PerformLayout();
            this.ResultPanel.ResumeLayout(false);
            this.ResultPanel.PerformLayout();
            this.Curr_Panel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
