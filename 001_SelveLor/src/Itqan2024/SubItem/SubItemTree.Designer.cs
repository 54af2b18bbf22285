namespace SelveLor.Itqan2024.SubItem
{
    partial class SubItemTree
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
            this.P_Tree = new System.Windows.Forms.Panel();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.P2 = new System.Windows.Forms.Panel();
            this.PH = new System.Windows.Forms.Panel();
            this.L9 = new System.Windows.Forms.Label();
            this.L8 = new System.Windows.Forms.Label();
            this.L6 = new System.Windows.Forms.Label();
            this.L2 = new System.Windows.Forms.Label();
            this.L3 = new System.Windows.Forms.Label();
            this.L4 = new System.Windows.Forms.Label();
            this.L7 = new System.Windows.Forms.Label();
            this.L5 = new System.Windows.Forms.Label();
            this.L1 = new System.Windows.Forms.Label();
            this.L10 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.PALL = new System.Windows.Forms.Panel();
            this.LineLabel = new System.Windows.Forms.Label();
            this.Scroll_D = new System.Windows.Forms.PictureBox();
            this.Scroll_U = new System.Windows.Forms.PictureBox();
            this.P1 = new System.Windows.Forms.Panel();
            this.lbl_ParentId = new System.Windows.Forms.Label();
            this.lbl_ItemId = new System.Windows.Forms.Label();
            this.txt_ItemString = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.LLL = new System.Windows.Forms.Label();
            this.SAVECLK = new System.Windows.Forms.Button();
            this.PP = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.btn_Customize = new SelveLor.Style.CustomButton();
            this.btn_Back = new SelveLor.Style.CustomButton();
            this.btn_Save = new SelveLor.Style.CustomButton();
            this.P_Tree.SuspendLayout();
            this.P2.SuspendLayout();
            this.PH.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Scroll_D)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Scroll_U)).BeginInit();
            this.P1.SuspendLayout();
            this.PP.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // P_Tree
            // 
            this.P_Tree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.P_Tree.Controls.Add(this.treeView1);
            this.P_Tree.Location = new System.Drawing.Point(27, 25);
            this.P_Tree.Margin = new System.Windows.Forms.Padding(4);
            this.P_Tree.Name = "P_Tree";
            this.P_Tree.Size = new System.Drawing.Size(1133, 555);
            this.P_Tree.TabIndex = 1;
            // 
            // treeView1
            // 
            this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView1.Location = new System.Drawing.Point(32, 25);
            this.treeView1.Margin = new System.Windows.Forms.Padding(4);
            this.treeView1.Name = "treeView1";
            this.treeView1.RightToLeftLayout = true;
            this.treeView1.Size = new System.Drawing.Size(1075, 502);
            this.treeView1.TabIndex = 0;
            this.treeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseClick);
            this.treeView1.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseDoubleClick);
            // 
            // P2
            // 
            this.P2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.P2.Controls.Add(this.PH);
            this.P2.Controls.Add(this.button1);
            this.P2.Controls.Add(this.PALL);
            this.P2.Controls.Add(this.LineLabel);
            this.P2.Controls.Add(this.Scroll_D);
            this.P2.Controls.Add(this.Scroll_U);
            this.P2.Location = new System.Drawing.Point(27, 187);
            this.P2.Margin = new System.Windows.Forms.Padding(4);
            this.P2.Name = "P2";
            this.P2.Size = new System.Drawing.Size(1133, 393);
            this.P2.TabIndex = 0;
            // 
            // PH
            // 
            this.PH.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PH.Controls.Add(this.L9);
            this.PH.Controls.Add(this.L8);
            this.PH.Controls.Add(this.L6);
            this.PH.Controls.Add(this.L2);
            this.PH.Controls.Add(this.L3);
            this.PH.Controls.Add(this.L4);
            this.PH.Controls.Add(this.L7);
            this.PH.Controls.Add(this.L5);
            this.PH.Controls.Add(this.L1);
            this.PH.Controls.Add(this.L10);
            this.PH.Location = new System.Drawing.Point(49, 6);
            this.PH.Margin = new System.Windows.Forms.Padding(4);
            this.PH.Name = "PH";
            this.PH.Size = new System.Drawing.Size(1036, 31);
            this.PH.TabIndex = 100;
            // 
            // L9
            // 
            this.L9.Location = new System.Drawing.Point(67, 4);
            this.L9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.L9.Name = "L9";
            this.L9.Size = new System.Drawing.Size(77, 25);
            this.L9.TabIndex = 100;
            this.L9.Text = "رفيع/خميل";
            this.L9.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // L8
            // 
            this.L8.Location = new System.Drawing.Point(135, 4);
            this.L8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.L8.Name = "L8";
            this.L8.Size = new System.Drawing.Size(87, 25);
            this.L8.TabIndex = 95;
            this.L8.Text = "مغلق/مفتوح";
            this.L8.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // L6
            // 
            this.L6.Location = new System.Drawing.Point(300, 4);
            this.L6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.L6.Name = "L6";
            this.L6.Size = new System.Drawing.Size(141, 25);
            this.L6.TabIndex = 93;
            this.L6.Text = "مساحة المقطع";
            this.L6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // L2
            // 
            this.L2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.L2.Location = new System.Drawing.Point(775, 5);
            this.L2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.L2.Name = "L2";
            this.L2.Size = new System.Drawing.Size(168, 25);
            this.L2.TabIndex = 91;
            this.L2.Text = "اسم البروفيل";
            this.L2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // L3
            // 
            this.L3.Location = new System.Drawing.Point(697, 4);
            this.L3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.L3.Name = "L3";
            this.L3.Size = new System.Drawing.Size(97, 25);
            this.L3.TabIndex = 99;
            this.L3.Text = "الباركود";
            this.L3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // L4
            // 
            this.L4.Location = new System.Drawing.Point(513, 4);
            this.L4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.L4.Name = "L4";
            this.L4.Size = new System.Drawing.Size(109, 25);
            this.L4.TabIndex = 91;
            this.L4.Text = "طول القطعة";
            this.L4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // L7
            // 
            this.L7.Location = new System.Drawing.Point(229, 4);
            this.L7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.L7.Name = "L7";
            this.L7.Size = new System.Drawing.Size(77, 25);
            this.L7.TabIndex = 94;
            this.L7.Text = "ع. الربطة";
            this.L7.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // L5
            // 
            this.L5.Location = new System.Drawing.Point(428, 4);
            this.L5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.L5.Name = "L5";
            this.L5.Size = new System.Drawing.Size(87, 25);
            this.L5.TabIndex = 92;
            this.L5.Text = "وزن المتر";
            this.L5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // L1
            // 
            this.L1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.L1.Location = new System.Drawing.Point(969, 5);
            this.L1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.L1.Name = "L1";
            this.L1.Size = new System.Drawing.Size(52, 25);
            this.L1.TabIndex = 98;
            this.L1.Text = "#";
            this.L1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // L10
            // 
            this.L10.Location = new System.Drawing.Point(4, 4);
            this.L10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.L10.Name = "L10";
            this.L10.Size = new System.Drawing.Size(77, 25);
            this.L10.TabIndex = 96;
            this.L10.Text = "ملاحظة";
            this.L10.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(933, 7);
            this.button1.Margin = new System.Windows.Forms.Padding(4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(0, 0);
            this.button1.TabIndex = 90;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // PALL
            // 
            this.PALL.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PALL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PALL.Location = new System.Drawing.Point(49, 38);
            this.PALL.Margin = new System.Windows.Forms.Padding(4);
            this.PALL.Name = "PALL";
            this.PALL.Size = new System.Drawing.Size(1035, 347);
            this.PALL.TabIndex = 89;
            // 
            // LineLabel
            // 
            this.LineLabel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.LineLabel.Location = new System.Drawing.Point(32, 62);
            this.LineLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LineLabel.Name = "LineLabel";
            this.LineLabel.Size = new System.Drawing.Size(3, 294);
            this.LineLabel.TabIndex = 88;
            // 
            // Scroll_D
            // 
            this.Scroll_D.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Scroll_D.Location = new System.Drawing.Point(23, 359);
            this.Scroll_D.Margin = new System.Windows.Forms.Padding(4);
            this.Scroll_D.Name = "Scroll_D";
            this.Scroll_D.Size = new System.Drawing.Size(21, 20);
            this.Scroll_D.TabIndex = 87;
            this.Scroll_D.TabStop = false;
            // 
            // Scroll_U
            // 
            this.Scroll_U.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Scroll_U.Location = new System.Drawing.Point(23, 43);
            this.Scroll_U.Margin = new System.Windows.Forms.Padding(4);
            this.Scroll_U.Name = "Scroll_U";
            this.Scroll_U.Size = new System.Drawing.Size(21, 20);
            this.Scroll_U.TabIndex = 86;
            this.Scroll_U.TabStop = false;
            // 
            // P1
            // 
            this.P1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.P1.Controls.Add(this.lbl_ParentId);
            this.P1.Controls.Add(this.lbl_ItemId);
            this.P1.Controls.Add(this.txt_ItemString);
            this.P1.Controls.Add(this.label5);
            this.P1.Location = new System.Drawing.Point(27, 25);
            this.P1.Margin = new System.Windows.Forms.Padding(4);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(1133, 150);
            this.P1.TabIndex = 1;
            // 
            // lbl_ParentId
            // 
            this.lbl_ParentId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_ParentId.Location = new System.Drawing.Point(691, 102);
            this.lbl_ParentId.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_ParentId.Name = "lbl_ParentId";
            this.lbl_ParentId.Size = new System.Drawing.Size(417, 33);
            this.lbl_ParentId.TabIndex = 13;
            this.lbl_ParentId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_ParentId.Visible = false;
            // 
            // lbl_ItemId
            // 
            this.lbl_ItemId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_ItemId.Location = new System.Drawing.Point(691, 47);
            this.lbl_ItemId.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_ItemId.Name = "lbl_ItemId";
            this.lbl_ItemId.Size = new System.Drawing.Size(193, 25);
            this.lbl_ItemId.TabIndex = 10;
            this.lbl_ItemId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // txt_ItemString
            // 
            this.txt_ItemString.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_ItemString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_ItemString.Location = new System.Drawing.Point(691, 74);
            this.txt_ItemString.Margin = new System.Windows.Forms.Padding(4);
            this.txt_ItemString.Name = "txt_ItemString";
            this.txt_ItemString.Size = new System.Drawing.Size(417, 22);
            this.txt_ItemString.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.Location = new System.Drawing.Point(915, 47);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(196, 25);
            this.label5.TabIndex = 7;
            this.label5.Text = "المجموعة";
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // LLL
            // 
            this.LLL.BackColor = System.Drawing.Color.Transparent;
            this.LLL.Location = new System.Drawing.Point(451, 6);
            this.LLL.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LLL.Name = "LLL";
            this.LLL.Size = new System.Drawing.Size(267, 25);
            this.LLL.TabIndex = 64;
            this.LLL.Text = "بروفيلات الألمنيوم";
            this.LLL.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // SAVECLK
            // 
            this.SAVECLK.Location = new System.Drawing.Point(0, 0);
            this.SAVECLK.Margin = new System.Windows.Forms.Padding(4);
            this.SAVECLK.Name = "SAVECLK";
            this.SAVECLK.Size = new System.Drawing.Size(0, 0);
            this.SAVECLK.TabIndex = 65;
            this.SAVECLK.UseVisualStyleBackColor = true;
            this.SAVECLK.Click += new System.EventHandler(this.SAVECLK_Click);
            // 
            // PP
            // 
            this.PP.AccessibleDescription = "SubItemTree";
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.panel1);
            this.PP.Controls.Add(this.LLL);
            this.PP.Controls.Add(this.P_Tree);
            this.PP.Controls.Add(this.btn_Customize);
            this.PP.Controls.Add(this.SAVECLK);
            this.PP.Controls.Add(this.P1);
            this.PP.Controls.Add(this.P2);
            this.PP.Controls.Add(this.btn_Back);
            this.PP.Controls.Add(this.btn_Save);
            this.PP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Margin = new System.Windows.Forms.Padding(4);
            this.PP.Name = "PP";
            this.PP.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.PP.Size = new System.Drawing.Size(1187, 699);
            this.PP.TabIndex = 0;
            this.PP.Paint += new System.Windows.Forms.PaintEventHandler(this.PP_Paint);
            this.PP.Resize += new System.EventHandler(this.PP_Resize);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtSearch);
            this.panel1.Location = new System.Drawing.Point(27, 601);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(347, 74);
            this.panel1.TabIndex = 67;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(25, 6);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(291, 25);
            this.label1.TabIndex = 16;
            this.label1.Text = "بحث";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(25, 34);
            this.txtSearch.Margin = new System.Windows.Forms.Padding(4);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(289, 22);
            this.txtSearch.TabIndex = 15;
            this.txtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyDown);
            // 
            // btn_Customize
            // 
            this.btn_Customize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Customize.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Customize.color = 1;
            this.btn_Customize.Enable = true;
            this.btn_Customize.Icon = SelveLor.Properties.Resources.FunExport;
            this.btn_Customize.labelText = "تخصيص";
            this.btn_Customize.Location = new System.Drawing.Point(973, 601);
            this.btn_Customize.Margin = new System.Windows.Forms.Padding(4);
            this.btn_Customize.Name = "btn_Customize";
            this.btn_Customize.Size = new System.Drawing.Size(80, 74);
            this.btn_Customize.TabIndex = 66;
            this.btn_Customize.Visible = false;
            this.btn_Customize.Click += new System.EventHandler(this.btn_Customize_Click);
            // 
            // btn_Back
            // 
            this.btn_Back.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Back.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Back.color = 1;
            this.btn_Back.Enable = true;
            this.btn_Back.Icon = SelveLor.Properties.Resources.FunBack;
            this.btn_Back.labelText = "رجوع";
            this.btn_Back.Location = new System.Drawing.Point(867, 601);
            this.btn_Back.Margin = new System.Windows.Forms.Padding(4);
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new System.Drawing.Size(80, 74);
            this.btn_Back.TabIndex = 1;
            this.btn_Back.Click += new System.EventHandler(this.Btn_Back_Click);
            // 
            // btn_Save
            // 
            this.btn_Save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Save.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Save.color = 1;
            this.btn_Save.Enable = true;
            this.btn_Save.Icon = SelveLor.Properties.Resources.FunSave;
            this.btn_Save.labelText = "حفظ";
            this.btn_Save.Location = new System.Drawing.Point(1080, 601);
            this.btn_Save.Margin = new System.Windows.Forms.Padding(4);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(80, 74);
            this.btn_Save.TabIndex = 1;
            this.btn_Save.Visible = false;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // SubItemTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1187, 699);
            this.Controls.Add(this.PP);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "SubItemTree";
            this.Text = "SubItemTreeForm";
            this.P_Tree.ResumeLayout(false);
            this.P2.ResumeLayout(false);
            this.PH.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Scroll_D)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Scroll_U)).EndInit();
            this.P1.ResumeLayout(false);
            this.P1.PerformLayout();
            this.PP.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel P_Tree;
        private System.Windows.Forms.TreeView treeView1;
        private SelveLor.Style.CustomButton btn_Back;
        private SelveLor.Style.CustomButton btn_Save;
        private System.Windows.Forms.Panel P2;
        private System.Windows.Forms.Label L3;
        private System.Windows.Forms.Label L7;
        private System.Windows.Forms.Label L1;
        private System.Windows.Forms.Label L10;
        private System.Windows.Forms.Label L8;
        private System.Windows.Forms.Label L6;
        private System.Windows.Forms.Label L5;
        private System.Windows.Forms.Label L4;
        private System.Windows.Forms.Label L2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Panel PALL;
        private System.Windows.Forms.Label LineLabel;
        private System.Windows.Forms.PictureBox Scroll_D;
        private System.Windows.Forms.PictureBox Scroll_U;
        private System.Windows.Forms.Panel P1;
        private System.Windows.Forms.Label lbl_ItemId;
        private System.Windows.Forms.TextBox txt_ItemString;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label LLL;
        private System.Windows.Forms.Button SAVECLK;
        public System.Windows.Forms.Panel PP;
        private System.Windows.Forms.Label lbl_ParentId;
        private SelveLor.Style.CustomButton btn_Customize;
        private System.Windows.Forms.Panel PH;
        private System.Windows.Forms.Label L9;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSearch;
    }
}
