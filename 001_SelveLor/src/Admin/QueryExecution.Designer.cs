namespace SelveLor.Admin
{
    partial class QueryExecution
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
            this.PP = new System.Windows.Forms.Panel();
            this.LLL = new System.Windows.Forms.Label();
            this.report = new Microsoft.Reporting.WinForms.ReportViewer();
            this.P_dgvResult = new System.Windows.Forms.Panel();
            this.lbl_Result = new System.Windows.Forms.Label();
            this.dgvResult = new System.Windows.Forms.DataGridView();
            this.P_txt_Query = new System.Windows.Forms.Panel();
            this.txt_QueryName = new System.Windows.Forms.TextBox();
            this.lbl_QueryNames = new System.Windows.Forms.Label();
            this.PLoading = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label9 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txt_Query = new System.Windows.Forms.RichTextBox();
            this.txt_Error = new System.Windows.Forms.RichTextBox();
            this.P_dgvQueryText = new System.Windows.Forms.Panel();
            this.dgvQueryText = new System.Windows.Forms.DataGridView();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.L_Sum = new System.Windows.Forms.Label();
            this.btn_Print = new SelveLor.Style.CustomButton();
            this.btn_Save = new SelveLor.Style.CustomButton();
            this.btn_New = new SelveLor.Style.CustomButton();
            this.btn_Execute = new SelveLor.Style.CustomButton();
            this.btn_Back = new SelveLor.Style.CustomButton();
            this.PP.SuspendLayout();
            this.P_dgvResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).BeginInit();
            this.P_txt_Query.SuspendLayout();
            this.PLoading.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.P_dgvQueryText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvQueryText)).BeginInit();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.LLL);
            this.PP.Controls.Add(this.report);
            this.PP.Controls.Add(this.P_dgvResult);
            this.PP.Controls.Add(this.btn_Print);
            this.PP.Controls.Add(this.P_txt_Query);
            this.PP.Controls.Add(this.P_dgvQueryText);
            this.PP.Controls.Add(this.btn_Save);
            this.PP.Controls.Add(this.btn_New);
            this.PP.Controls.Add(this.btn_Execute);
            this.PP.Controls.Add(this.btn_Back);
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
            this.LLL.Text = "QueryExecution";
            this.LLL.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // report
            // 
            this.report.DocumentMapWidth = 98;
            this.report.Location = new System.Drawing.Point(20, 20);
            this.report.Name = "report";
            this.report.ServerReport.BearerToken = null;
            this.report.Size = new System.Drawing.Size(100, 100);
            this.report.TabIndex = 65;
            this.report.Visible = false;
            this.report.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.PageWidth;
            // 
            // P_dgvResult
            // 
            this.P_dgvResult.Controls.Add(this.L_Sum);
            this.P_dgvResult.Controls.Add(this.lbl_Result);
            this.P_dgvResult.Controls.Add(this.dgvResult);
            this.P_dgvResult.Location = new System.Drawing.Point(20, 20);
            this.P_dgvResult.Name = "P_dgvResult";
            this.P_dgvResult.Size = new System.Drawing.Size(850, 449);
            this.P_dgvResult.TabIndex = 66;
            // 
            // lbl_Result
            // 
            this.lbl_Result.Location = new System.Drawing.Point(543, 418);
            this.lbl_Result.Name = "lbl_Result";
            this.lbl_Result.Size = new System.Drawing.Size(268, 20);
            this.lbl_Result.TabIndex = 13;
            this.lbl_Result.Text = "تم العثور على نتائج";
            this.lbl_Result.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // dgvResult
            // 
            this.dgvResult.AllowUserToDeleteRows = false;
            this.dgvResult.BackgroundColor = System.Drawing.Color.White;
            this.dgvResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvResult.Location = new System.Drawing.Point(40, 39);
            this.dgvResult.Name = "dgvResult";
            this.dgvResult.Size = new System.Drawing.Size(771, 371);
            this.dgvResult.TabIndex = 1;
            // 
            // P_txt_Query
            // 
            this.P_txt_Query.Controls.Add(this.txt_QueryName);
            this.P_txt_Query.Controls.Add(this.lbl_QueryNames);
            this.P_txt_Query.Controls.Add(this.PLoading);
            this.P_txt_Query.Controls.Add(this.txt_Query);
            this.P_txt_Query.Controls.Add(this.txt_Error);
            this.P_txt_Query.Location = new System.Drawing.Point(20, 20);
            this.P_txt_Query.Name = "P_txt_Query";
            this.P_txt_Query.Size = new System.Drawing.Size(850, 449);
            this.P_txt_Query.TabIndex = 9;
            // 
            // txt_QueryName
            // 
            this.txt_QueryName.Location = new System.Drawing.Point(400, 52);
            this.txt_QueryName.Name = "txt_QueryName";
            this.txt_QueryName.Size = new System.Drawing.Size(411, 20);
            this.txt_QueryName.TabIndex = 44;
            // 
            // lbl_QueryNames
            // 
            this.lbl_QueryNames.Location = new System.Drawing.Point(400, 22);
            this.lbl_QueryNames.Name = "lbl_QueryNames";
            this.lbl_QueryNames.Size = new System.Drawing.Size(411, 27);
            this.lbl_QueryNames.TabIndex = 43;
            this.lbl_QueryNames.Text = "اسم الكويري";
            this.lbl_QueryNames.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PLoading
            // 
            this.PLoading.Controls.Add(this.progressBar1);
            this.PLoading.Controls.Add(this.label9);
            this.PLoading.Controls.Add(this.pictureBox1);
            this.PLoading.Location = new System.Drawing.Point(0, 0);
            this.PLoading.Name = "PLoading";
            this.PLoading.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.PLoading.Size = new System.Drawing.Size(34, 43);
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
            // txt_Query
            // 
            this.txt_Query.Location = new System.Drawing.Point(40, 86);
            this.txt_Query.Name = "txt_Query";
            this.txt_Query.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txt_Query.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.txt_Query.Size = new System.Drawing.Size(771, 324);
            this.txt_Query.TabIndex = 41;
            this.txt_Query.Text = "";
            // 
            // txt_Error
            // 
            this.txt_Error.Location = new System.Drawing.Point(40, 86);
            this.txt_Error.Name = "txt_Error";
            this.txt_Error.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txt_Error.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.txt_Error.Size = new System.Drawing.Size(771, 324);
            this.txt_Error.TabIndex = 42;
            this.txt_Error.Text = "";
            // 
            // P_dgvQueryText
            // 
            this.P_dgvQueryText.Controls.Add(this.dgvQueryText);
            this.P_dgvQueryText.Location = new System.Drawing.Point(20, 20);
            this.P_dgvQueryText.Name = "P_dgvQueryText";
            this.P_dgvQueryText.Size = new System.Drawing.Size(850, 449);
            this.P_dgvQueryText.TabIndex = 67;
            // 
            // dgvQueryText
            // 
            this.dgvQueryText.AllowUserToDeleteRows = false;
            this.dgvQueryText.BackgroundColor = System.Drawing.Color.White;
            this.dgvQueryText.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvQueryText.Location = new System.Drawing.Point(40, 39);
            this.dgvQueryText.Name = "dgvQueryText";
            this.dgvQueryText.Size = new System.Drawing.Size(771, 371);
            this.dgvQueryText.TabIndex = 1;
            this.dgvQueryText.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellDoubleClick);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "Language files |*.lang";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // L_Sum
            // 
            this.L_Sum.Location = new System.Drawing.Point(37, 418);
            this.L_Sum.Name = "L_Sum";
            this.L_Sum.Size = new System.Drawing.Size(268, 20);
            this.L_Sum.TabIndex = 14;
            this.L_Sum.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // btn_Print
            // 
            this.btn_Print.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Print.color = 1;
            this.btn_Print.Enable = true;
            this.btn_Print.Icon = SelveLor.Properties.Resources.FunPrint;
            this.btn_Print.labelText = "طباعة";
            this.btn_Print.Location = new System.Drawing.Point(650, 488);
            this.btn_Print.Name = "btn_Print";
            this.btn_Print.Size = new System.Drawing.Size(60, 60);
            this.btn_Print.TabIndex = 69;
            this.btn_Print.Visible = false;
            this.btn_Print.Click += new System.EventHandler(this.btn_Print_Click);
            // 
            // btn_Save
            // 
            this.btn_Save.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Save.color = 1;
            this.btn_Save.Enable = true;
            this.btn_Save.Icon = SelveLor.Properties.Resources.FunSave;
            this.btn_Save.labelText = "حفظ";
            this.btn_Save.Location = new System.Drawing.Point(810, 488);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(60, 60);
            this.btn_Save.TabIndex = 11;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // btn_New
            // 
            this.btn_New.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_New.color = 1;
            this.btn_New.Enable = true;
            this.btn_New.Icon = SelveLor.Properties.Resources.FunNew;
            this.btn_New.labelText = "جديد";
            this.btn_New.Location = new System.Drawing.Point(810, 488);
            this.btn_New.Name = "btn_New";
            this.btn_New.Size = new System.Drawing.Size(60, 60);
            this.btn_New.TabIndex = 68;
            this.btn_New.Click += new System.EventHandler(this.btn_New_Click);
            // 
            // btn_Execute
            // 
            this.btn_Execute.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Execute.color = 1;
            this.btn_Execute.Enable = true;
            this.btn_Execute.Icon = SelveLor.Properties.Resources.FunEdit;
            this.btn_Execute.labelText = "تنفيذ";
            this.btn_Execute.Location = new System.Drawing.Point(730, 488);
            this.btn_Execute.Name = "btn_Execute";
            this.btn_Execute.Size = new System.Drawing.Size(60, 60);
            this.btn_Execute.TabIndex = 11;
            this.btn_Execute.Click += new System.EventHandler(this.btn_Execute_Click);
            // 
            // btn_Back
            // 
            this.btn_Back.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Back.color = 1;
            this.btn_Back.Enable = true;
            this.btn_Back.Icon = SelveLor.Properties.Resources.FunBack;
            this.btn_Back.labelText = "رجوع";
            this.btn_Back.Location = new System.Drawing.Point(650, 488);
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new System.Drawing.Size(60, 60);
            this.btn_Back.TabIndex = 11;
            this.btn_Back.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // QueryExecution
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(930, 588);
            this.Controls.Add(this.PP);
            this.Name = "QueryExecution";
            this.Text = "LangNew";
            this.PP.ResumeLayout(false);
            this.P_dgvResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).EndInit();
            this.P_txt_Query.ResumeLayout(false);
            this.P_txt_Query.PerformLayout();
            this.PLoading.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.P_dgvQueryText.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvQueryText)).EndInit();
            this.ResumeLayout(false);

        }

        public System.Windows.Forms.Panel PP;
        private System.Windows.Forms.Label LLL;
        private System.Windows.Forms.Panel P_txt_Query;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private SelveLor.Style.CustomButton btn_Save;
        private SelveLor.Style.CustomButton btn_Back;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private Microsoft.Reporting.WinForms.ReportViewer report;
        private System.Windows.Forms.Panel PLoading;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.RichTextBox txt_Query;
        private SelveLor.Style.CustomButton btn_Execute;
        private System.Windows.Forms.RichTextBox txt_Error;
        private System.Windows.Forms.Panel P_dgvResult;
        private System.Windows.Forms.DataGridView dgvResult;
        private System.Windows.Forms.Panel P_dgvQueryText;
        private System.Windows.Forms.DataGridView dgvQueryText;
        private System.Windows.Forms.Label lbl_Result;
        private SelveLor.Style.CustomButton btn_New;
        private System.Windows.Forms.Label lbl_QueryNames;
        private System.Windows.Forms.TextBox txt_QueryName;
        private SelveLor.Style.CustomButton btn_Print;
        private System.Windows.Forms.Label L_Sum;
    }
}
