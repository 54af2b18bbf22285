using System.Windows.Forms;
namespace CheckTemplate
{
    partial class CheckPrinterForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckPrinterForm));
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.FontTxt = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.pageHeightTxt = new System.Windows.Forms.TextBox();
            this.pageWidthTxt = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.PaddingLeft = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.PaddingRight = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.PaddingBottom = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.PaddingUp = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.printPreviewControl1 = new System.Windows.Forms.PrintPreviewControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn_Next = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.L_CurrentPage = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.L_NumOfItem = new System.Windows.Forms.Label();
            this.btn_RefreshPreview = new System.Windows.Forms.Button();
            this.btn_Print = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.P_Data = new System.Windows.Forms.Panel();
            this.groupBox6.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // printDocument1
            // 
            this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_BeginPrint);
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.FontTxt);
            this.groupBox6.Controls.Add(this.label1);
            this.groupBox6.Controls.Add(this.label7);
            this.groupBox6.Controls.Add(this.pageHeightTxt);
            this.groupBox6.Controls.Add(this.pageWidthTxt);
            this.groupBox6.Controls.Add(this.label8);
            this.groupBox6.Location = new System.Drawing.Point(4, 3);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(179, 99);
            this.groupBox6.TabIndex = 13;
            this.groupBox6.TabStop = false;
            // 
            // FontTxt
            // 
            this.FontTxt.Location = new System.Drawing.Point(20, 63);
            this.FontTxt.Name = "FontTxt";
            this.FontTxt.Size = new System.Drawing.Size(57, 20);
            this.FontTxt.TabIndex = 19;
            this.FontTxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(83, 63);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 20);
            this.label1.TabIndex = 20;
            this.label1.Text = "حجم الخط";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(83, 15);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(76, 20);
            this.label7.TabIndex = 16;
            this.label7.Text = "طول الصفحة";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pageHeightTxt
            // 
            this.pageHeightTxt.Location = new System.Drawing.Point(20, 15);
            this.pageHeightTxt.Name = "pageHeightTxt";
            this.pageHeightTxt.Size = new System.Drawing.Size(57, 20);
            this.pageHeightTxt.TabIndex = 15;
            this.pageHeightTxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.pageHeightTxt.Leave += new System.EventHandler(this.textBox7_Leave);
            // 
            // pageWidthTxt
            // 
            this.pageWidthTxt.Location = new System.Drawing.Point(20, 39);
            this.pageWidthTxt.Name = "pageWidthTxt";
            this.pageWidthTxt.Size = new System.Drawing.Size(57, 20);
            this.pageWidthTxt.TabIndex = 17;
            this.pageWidthTxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.pageWidthTxt.Leave += new System.EventHandler(this.textBox8_Leave);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(83, 39);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(76, 20);
            this.label8.TabIndex = 18;
            this.label8.Text = "عرض الصفحة";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.PaddingLeft);
            this.groupBox9.Controls.Add(this.label16);
            this.groupBox9.Controls.Add(this.PaddingRight);
            this.groupBox9.Controls.Add(this.label18);
            this.groupBox9.Controls.Add(this.PaddingBottom);
            this.groupBox9.Controls.Add(this.label11);
            this.groupBox9.Controls.Add(this.PaddingUp);
            this.groupBox9.Controls.Add(this.label10);
            this.groupBox9.Location = new System.Drawing.Point(4, 108);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.groupBox9.Size = new System.Drawing.Size(179, 119);
            this.groupBox9.TabIndex = 22;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "محاذاة";
            // 
            // PaddingLeft
            // 
            this.PaddingLeft.Location = new System.Drawing.Point(20, 15);
            this.PaddingLeft.Name = "PaddingLeft";
            this.PaddingLeft.Size = new System.Drawing.Size(57, 20);
            this.PaddingLeft.TabIndex = 7;
            this.PaddingLeft.Text = "0";
            this.PaddingLeft.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(86, 18);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(48, 20);
            this.label16.TabIndex = 6;
            this.label16.Text = "يسار";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PaddingRight
            // 
            this.PaddingRight.Location = new System.Drawing.Point(20, 38);
            this.PaddingRight.Name = "PaddingRight";
            this.PaddingRight.Size = new System.Drawing.Size(57, 20);
            this.PaddingRight.TabIndex = 5;
            this.PaddingRight.Text = "0";
            this.PaddingRight.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(86, 40);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(48, 20);
            this.label18.TabIndex = 4;
            this.label18.Text = "يمين";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PaddingBottom
            // 
            this.PaddingBottom.Location = new System.Drawing.Point(20, 61);
            this.PaddingBottom.Name = "PaddingBottom";
            this.PaddingBottom.Size = new System.Drawing.Size(57, 20);
            this.PaddingBottom.TabIndex = 3;
            this.PaddingBottom.Text = "0";
            this.PaddingBottom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(86, 62);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(48, 20);
            this.label11.TabIndex = 2;
            this.label11.Text = "اسفل";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PaddingUp
            // 
            this.PaddingUp.Location = new System.Drawing.Point(20, 84);
            this.PaddingUp.Name = "PaddingUp";
            this.PaddingUp.Size = new System.Drawing.Size(57, 20);
            this.PaddingUp.TabIndex = 1;
            this.PaddingUp.Text = "0";
            this.PaddingUp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(86, 84);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(48, 20);
            this.label10.TabIndex = 0;
            this.label10.Text = "اعلى";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // printPreviewControl1
            // 
            this.printPreviewControl1.AutoZoom = false;
            this.printPreviewControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.printPreviewControl1.Location = new System.Drawing.Point(210, 12);
            this.printPreviewControl1.Name = "printPreviewControl1";
            this.printPreviewControl1.Size = new System.Drawing.Size(728, 566);
            this.printPreviewControl1.TabIndex = 23;
            this.printPreviewControl1.Zoom = 0.7D;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btn_Next);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.groupBox6);
            this.panel1.Controls.Add(this.groupBox9);
            this.panel1.Controls.Add(this.btn_RefreshPreview);
            this.panel1.Controls.Add(this.btn_Print);
            this.panel1.Location = new System.Drawing.Point(14, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(190, 566);
            this.panel1.TabIndex = 25;
            // 
            // btn_Next
            // 
            this.btn_Next.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Next.Enabled = false;
            this.btn_Next.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btn_Next.FlatAppearance.BorderSize = 2;
            this.btn_Next.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Next.Location = new System.Drawing.Point(16, 403);
            this.btn_Next.Name = "btn_Next";
            this.btn_Next.Size = new System.Drawing.Size(159, 46);
            this.btn_Next.TabIndex = 30;
            this.btn_Next.Text = "التالي";
            this.btn_Next.UseVisualStyleBackColor = true;
            this.btn_Next.Click += new System.EventHandler(this.btn_Next_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.L_CurrentPage);
            this.groupBox2.Location = new System.Drawing.Point(4, 316);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.groupBox2.Size = new System.Drawing.Size(179, 77);
            this.groupBox2.TabIndex = 22;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "الصحفة الحالية";
            // 
            // L_CurrentPage
            // 
            this.L_CurrentPage.Location = new System.Drawing.Point(12, 14);
            this.L_CurrentPage.Name = "L_CurrentPage";
            this.L_CurrentPage.Size = new System.Drawing.Size(155, 48);
            this.L_CurrentPage.TabIndex = 20;
            this.L_CurrentPage.Text = "1";
            this.L_CurrentPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.L_NumOfItem);
            this.groupBox1.Location = new System.Drawing.Point(4, 233);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.groupBox1.Size = new System.Drawing.Size(179, 77);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "عدد الأصناف";
            // 
            // L_NumOfItem
            // 
            this.L_NumOfItem.Location = new System.Drawing.Point(16, 16);
            this.L_NumOfItem.Name = "L_NumOfItem";
            this.L_NumOfItem.Size = new System.Drawing.Size(147, 44);
            this.L_NumOfItem.TabIndex = 20;
            this.L_NumOfItem.Text = "0";
            this.L_NumOfItem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btn_RefreshPreview
            // 
            this.btn_RefreshPreview.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_RefreshPreview.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btn_RefreshPreview.FlatAppearance.BorderSize = 2;
            this.btn_RefreshPreview.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_RefreshPreview.Location = new System.Drawing.Point(16, 507);
            this.btn_RefreshPreview.Name = "btn_RefreshPreview";
            this.btn_RefreshPreview.Size = new System.Drawing.Size(159, 46);
            this.btn_RefreshPreview.TabIndex = 28;
            this.btn_RefreshPreview.Text = "تحديث المعاينة";
            this.btn_RefreshPreview.UseVisualStyleBackColor = true;
            this.btn_RefreshPreview.Click += new System.EventHandler(this.btnRefreshPreview_Click);
            // 
            // btn_Print
            // 
            this.btn_Print.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Print.Enabled = false;
            this.btn_Print.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btn_Print.FlatAppearance.BorderSize = 2;
            this.btn_Print.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Print.Location = new System.Drawing.Point(16, 455);
            this.btn_Print.Name = "btn_Print";
            this.btn_Print.Size = new System.Drawing.Size(159, 46);
            this.btn_Print.TabIndex = 29;
            this.btn_Print.Text = "طباعة";
            this.btn_Print.UseVisualStyleBackColor = true;
            this.btn_Print.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "data.it";
            this.openFileDialog1.Filter = "Items Files (*.it)|*.it";
            // 
            // P_Data
            // 
            this.P_Data.Location = new System.Drawing.Point(944, 12);
            this.P_Data.Name = "P_Data";
            this.P_Data.Size = new System.Drawing.Size(315, 566);
            this.P_Data.TabIndex = 30;
            // 
            // CheckPrinterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1271, 604);
            this.Controls.Add(this.P_Data);
            this.Controls.Add(this.printPreviewControl1);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CheckPrinterForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "JALMETRO Check Printer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private GroupBox groupBox6;
        private Label label7;
        private TextBox pageHeightTxt;
        private TextBox pageWidthTxt;
        private Label label8;
        private GroupBox groupBox9;
        private TextBox PaddingLeft;
        private Label label16;
        private TextBox PaddingRight;
        private Label label18;
        private TextBox PaddingBottom;
        private Label label11;
        private TextBox PaddingUp;
        private Label label10;
        private PrintPreviewControl printPreviewControl1;
        private Panel panel1;
        private Button btn_RefreshPreview;
        private Button btn_Print;
        private OpenFileDialog openFileDialog1;
        private Panel P_Data;
        private TextBox FontTxt;
        private Label label1;
        private GroupBox groupBox1;
        private Label L_NumOfItem;
        private GroupBox groupBox2;
        private Label L_CurrentPage;
        private Button btn_Next;
    }
}
