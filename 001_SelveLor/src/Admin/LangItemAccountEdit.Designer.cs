namespace SelveLor.Admin
{
    partial class LangItemAccountEdit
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
            this.LLL = new System.Windows.Forms.Label();
            this.P2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cb_type = new System.Windows.Forms.ComboBox();
            this.cb_Lang = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cb_SearchBy = new System.Windows.Forms.ComboBox();
            this.txt_SearchStr = new System.Windows.Forms.TextBox();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.PLoading = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label9 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.chk_Rredundance = new System.Windows.Forms.CheckBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.btn_Import = new SelveLor.Style.CustomButton();
            this.btn_Back = new SelveLor.Style.CustomButton();
            this.btn_Delete = new SelveLor.Style.CustomButton();
            this.btn_Save = new SelveLor.Style.CustomButton();
            this.btn_ImportOverInternet = new SelveLor.Style.CustomButton();
            this.PP.SuspendLayout();
            this.P2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.PLoading.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.btn_Import);
            this.PP.Controls.Add(this.btn_Back);
            this.PP.Controls.Add(this.btn_Delete);
            this.PP.Controls.Add(this.btn_Save);
            this.PP.Controls.Add(this.LLL);
            this.PP.Controls.Add(this.btn_ImportOverInternet);
            this.PP.Controls.Add(this.P2);
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.Size = new System.Drawing.Size(890, 567);
            this.PP.TabIndex = 3;
            // 
            // LLL
            // 
            this.LLL.Location = new System.Drawing.Point(310, 9);
            this.LLL.Name = "LLL";
            this.LLL.Size = new System.Drawing.Size(268, 20);
            this.LLL.TabIndex = 10;
            this.LLL.Text = "تعديل لغة الحسابات والأصناف";
            this.LLL.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // P2
            // 
            this.P2.Controls.Add(this.panel1);
            this.P2.Controls.Add(this.dgv);
            this.P2.Controls.Add(this.chk_Rredundance);
            this.P2.Controls.Add(this.PLoading);
            this.P2.Location = new System.Drawing.Point(20, 20);
            this.P2.Name = "P2";
            this.P2.Size = new System.Drawing.Size(850, 449);
            this.P2.TabIndex = 9;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.cb_type);
            this.panel1.Controls.Add(this.cb_Lang);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.cb_SearchBy);
            this.panel1.Controls.Add(this.txt_SearchStr);
            this.panel1.Location = new System.Drawing.Point(40, 16);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(771, 80);
            this.panel1.TabIndex = 12;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(186, 17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(166, 26);
            this.label4.TabIndex = 10;
            this.label4.Text = "النوع";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(14, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(166, 26);
            this.label2.TabIndex = 10;
            this.label2.Text = "اختيار اللغة";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // cb_type
            // 
            this.cb_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_type.FormattingEnabled = true;
            this.cb_type.Items.AddRange(new object[] {
            "الحسابات",
            "الأصناف"});
            this.cb_type.Location = new System.Drawing.Point(186, 46);
            this.cb_type.Name = "cb_type";
            this.cb_type.Size = new System.Drawing.Size(166, 21);
            this.cb_type.TabIndex = 9;
            this.cb_type.SelectedIndexChanged += new System.EventHandler(this.cb_Lang_SelectedIndexChanged);
            // 
            // cb_Lang
            // 
            this.cb_Lang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Lang.FormattingEnabled = true;
            this.cb_Lang.Location = new System.Drawing.Point(14, 46);
            this.cb_Lang.Name = "cb_Lang";
            this.cb_Lang.Size = new System.Drawing.Size(166, 21);
            this.cb_Lang.TabIndex = 9;
            this.cb_Lang.SelectedIndexChanged += new System.EventHandler(this.cb_Lang_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(649, 46);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 21);
            this.label3.TabIndex = 7;
            this.label3.Text = "كلمة البحث";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(649, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 21);
            this.label1.TabIndex = 7;
            this.label1.Text = "بحث بـواسطة";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // cb_SearchBy
            // 
            this.cb_SearchBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_SearchBy.FormattingEnabled = true;
            this.cb_SearchBy.Items.AddRange(new object[] {
            "الرقم",
            "الكلمة",
            "ترجمتها"});
            this.cb_SearchBy.Location = new System.Drawing.Point(358, 17);
            this.cb_SearchBy.Name = "cb_SearchBy";
            this.cb_SearchBy.Size = new System.Drawing.Size(285, 21);
            this.cb_SearchBy.TabIndex = 6;
            this.cb_SearchBy.SelectedIndexChanged += new System.EventHandler(this.cb_Lang_SelectedIndexChanged);
            // 
            // txt_SearchStr
            // 
            this.txt_SearchStr.Location = new System.Drawing.Point(358, 46);
            this.txt_SearchStr.Name = "txt_SearchStr";
            this.txt_SearchStr.Size = new System.Drawing.Size(285, 20);
            this.txt_SearchStr.TabIndex = 8;
            this.txt_SearchStr.TextChanged += new System.EventHandler(this.txt_SearchStr_TextChanged);
            // 
            // dgv
            // 
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.BackgroundColor = System.Drawing.Color.White;
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Location = new System.Drawing.Point(40, 98);
            this.dgv.Name = "dgv";
            this.dgv.Size = new System.Drawing.Size(771, 312);
            this.dgv.TabIndex = 0;
            // 
            // PLoading
            // 
            this.PLoading.Controls.Add(this.progressBar1);
            this.PLoading.Controls.Add(this.label9);
            this.PLoading.Controls.Add(this.pictureBox1);
            this.PLoading.Location = new System.Drawing.Point(0, 0);
            this.PLoading.Name = "PLoading";
            this.PLoading.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.PLoading.Size = new System.Drawing.Size(850, 449);
            this.PLoading.TabIndex = 40;
            this.PLoading.Visible = false;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(192, 371);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(442, 23);
            this.progressBar1.TabIndex = 41;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(192, 302);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(442, 42);
            this.label9.TabIndex = 1;
            this.label9.Text = "انتظر قليلا ...";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(354, 146);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(128, 128);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // chk_Rredundance
            // 
            this.chk_Rredundance.Location = new System.Drawing.Point(619, 416);
            this.chk_Rredundance.Name = "chk_Rredundance";
            this.chk_Rredundance.Size = new System.Drawing.Size(192, 30);
            this.chk_Rredundance.TabIndex = 42;
            this.chk_Rredundance.Text = "عرض بدون تكرار";
            this.chk_Rredundance.UseVisualStyleBackColor = true;
            this.chk_Rredundance.CheckedChanged += new System.EventHandler(this.cb_Lang_SelectedIndexChanged);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "Language files |*.lang";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Language files |*.lang";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // btn_Import
            // 
            this.btn_Import.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Import.color = 1;
            this.btn_Import.Enable = true;
            this.btn_Import.Icon = global::SelveLor.Properties.Resources.FunExport;
            this.btn_Import.labelText = "استيراد";
            this.btn_Import.Location = new System.Drawing.Point(570, 488);
            this.btn_Import.Name = "btn_Import";
            this.btn_Import.Size = new System.Drawing.Size(60, 60);
            this.btn_Import.TabIndex = 11;
            this.btn_Import.Click += new System.EventHandler(this.btn_Import_Click);
            // 
            // btn_Back
            // 
            this.btn_Back.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Back.color = 1;
            this.btn_Back.Enable = true;
            this.btn_Back.Icon = global::SelveLor.Properties.Resources.FunBack;
            this.btn_Back.labelText = "رجوع";
            this.btn_Back.Location = new System.Drawing.Point(490, 488);
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new System.Drawing.Size(60, 60);
            this.btn_Back.TabIndex = 11;
            this.btn_Back.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // btn_Delete
            // 
            this.btn_Delete.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Delete.color = 1;
            this.btn_Delete.Enable = true;
            this.btn_Delete.Icon = global::SelveLor.Properties.Resources.DeleteIco;
            this.btn_Delete.labelText = "حذف";
            this.btn_Delete.Location = new System.Drawing.Point(730, 488);
            this.btn_Delete.Name = "btn_Delete";
            this.btn_Delete.Size = new System.Drawing.Size(60, 60);
            this.btn_Delete.TabIndex = 11;
            this.btn_Delete.Click += new System.EventHandler(this.btn_Delete_Click);
            // 
            // btn_Save
            // 
            this.btn_Save.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Save.color = 1;
            this.btn_Save.Enable = true;
            this.btn_Save.Icon = global::SelveLor.Properties.Resources.FunSave;
            this.btn_Save.labelText = "حفظ";
            this.btn_Save.Location = new System.Drawing.Point(810, 488);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(60, 60);
            this.btn_Save.TabIndex = 11;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // btn_ImportOverInternet
            // 
            this.btn_ImportOverInternet.BackColor = System.Drawing.Color.Gray;
            this.btn_ImportOverInternet.color = 1;
            this.btn_ImportOverInternet.Enable = false;
            this.btn_ImportOverInternet.Icon = global::SelveLor.Properties.Resources.File;
            this.btn_ImportOverInternet.labelText = "اون لاين";
            this.btn_ImportOverInternet.Location = new System.Drawing.Point(650, 488);
            this.btn_ImportOverInternet.Name = "btn_ImportOverInternet";
            this.btn_ImportOverInternet.Size = new System.Drawing.Size(60, 60);
            this.btn_ImportOverInternet.TabIndex = 11;
            this.btn_ImportOverInternet.Click += new System.EventHandler(this.btn_ImportOverInternet_Click);
            // 
            // LangItemAccountEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(930, 588);
            this.Controls.Add(this.PP);
            this.Name = "LangItemAccountEdit";
            this.Text = "LangNew";
            this.PP.ResumeLayout(false);
            this.P2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.PLoading.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.Label LLL;
        private System.Windows.Forms.Panel P2;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_SearchStr;
        private System.Windows.Forms.Panel panel1;
        private SelveLor.Style.CustomButton btn_Save;
        private SelveLor.Style.CustomButton btn_Back;
        private SelveLor.Style.CustomButton btn_Delete;
        private System.Windows.Forms.ComboBox cb_SearchBy;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cb_Lang;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cb_type;
        private SelveLor.Style.CustomButton btn_ImportOverInternet;
        private SelveLor.Style.CustomButton btn_Import;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Panel PLoading;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.CheckBox chk_Rredundance;
    }
}
