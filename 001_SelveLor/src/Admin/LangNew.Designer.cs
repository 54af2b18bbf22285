namespace SelveLor.Admin
{
    partial class LangNew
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
            this.P2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.gridviewWords = new System.Windows.Forms.DataGridView();
            this.Lreplace = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbSearchBy = new System.Windows.Forms.ComboBox();
            this.tbSearchStr = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tbWord = new System.Windows.Forms.TextBox();
            this.tbOtherWord = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.PP.SuspendLayout();
            this.P2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridviewWords)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.LLL);
            this.PP.Controls.Add(this.P2);
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.Size = new System.Drawing.Size(890, 567);
            this.PP.TabIndex = 3;
            // 
            // LLL
            // 
            this.LLL.Location = new System.Drawing.Point(375, 9);
            this.LLL.Name = "LLL";
            this.LLL.Size = new System.Drawing.Size(160, 20);
            this.LLL.TabIndex = 10;
            this.LLL.Text = "تعديل لغة";
            this.LLL.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // P2
            // 
            this.P2.Controls.Add(this.label1);
            this.P2.Controls.Add(this.gridviewWords);
            this.P2.Controls.Add(this.Lreplace);
            this.P2.Controls.Add(this.panel1);
            this.P2.Controls.Add(this.panel2);
            this.P2.Location = new System.Drawing.Point(20, 20);
            this.P2.Name = "P2";
            this.P2.Size = new System.Drawing.Size(850, 449);
            this.P2.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(681, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 20);
            this.label1.TabIndex = 7;
            this.label1.Text = "بحث بـواسطة";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // gridviewWords
            // 
            this.gridviewWords.AllowUserToDeleteRows = false;
            this.gridviewWords.BackgroundColor = System.Drawing.Color.White;
            this.gridviewWords.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridviewWords.Location = new System.Drawing.Point(40, 98);
            this.gridviewWords.Name = "gridviewWords";
            this.gridviewWords.Size = new System.Drawing.Size(771, 312);
            this.gridviewWords.TabIndex = 0;
            this.gridviewWords.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridviewWords_CellEnter);
            // 
            // Lreplace
            // 
            this.Lreplace.Location = new System.Drawing.Point(340, 48);
            this.Lreplace.Name = "Lreplace";
            this.Lreplace.Size = new System.Drawing.Size(90, 20);
            this.Lreplace.TabIndex = 11;
            this.Lreplace.Text = "استبدال";
            this.Lreplace.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.cbSearchBy);
            this.panel1.Controls.Add(this.tbSearchStr);
            this.panel1.Location = new System.Drawing.Point(532, 16);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(177, 80);
            this.panel1.TabIndex = 12;
            // 
            // cbSearchBy
            // 
            this.cbSearchBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSearchBy.FormattingEnabled = true;
            this.cbSearchBy.Items.AddRange(new object[] {
            "Word String",
            "Word Id"});
            this.cbSearchBy.Location = new System.Drawing.Point(17, 17);
            this.cbSearchBy.Name = "cbSearchBy";
            this.cbSearchBy.Size = new System.Drawing.Size(115, 21);
            this.cbSearchBy.TabIndex = 6;
            // 
            // tbSearchStr
            // 
            this.tbSearchStr.Location = new System.Drawing.Point(17, 46);
            this.tbSearchStr.Name = "tbSearchStr";
            this.tbSearchStr.Size = new System.Drawing.Size(115, 20);
            this.tbSearchStr.TabIndex = 8;
            this.tbSearchStr.TextChanged += new System.EventHandler(this.tbSearchStr_TextChanged);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.tbWord);
            this.panel2.Controls.Add(this.tbOtherWord);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.button1);
            this.panel2.Location = new System.Drawing.Point(42, 16);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(315, 80);
            this.panel2.TabIndex = 13;
            // 
            // tbWord
            // 
            this.tbWord.Location = new System.Drawing.Point(139, 18);
            this.tbWord.Name = "tbWord";
            this.tbWord.Size = new System.Drawing.Size(106, 20);
            this.tbWord.TabIndex = 0;
            // 
            // tbOtherWord
            // 
            this.tbOtherWord.Location = new System.Drawing.Point(139, 47);
            this.tbOtherWord.Name = "tbOtherWord";
            this.tbOtherWord.Size = new System.Drawing.Size(106, 20);
            this.tbOtherWord.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(251, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(36, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "الكلمة";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(251, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(28, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "بــــــ";
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.YellowGreen;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Location = new System.Drawing.Point(39, 31);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 27);
            this.button1.TabIndex = 5;
            this.button1.Text = "استبدل";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "Language files |*.lang";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Language files |*.lang";
            // 
            // LangNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(930, 588);
            this.Controls.Add(this.PP);
            this.Name = "LangNew";
            this.Text = "LangNew";
            this.PP.ResumeLayout(false);
            this.P2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridviewWords)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView gridviewWords;
        private System.Windows.Forms.Label LLL;
        private System.Windows.Forms.Panel P2;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label Lreplace;
        private System.Windows.Forms.TextBox tbOtherWord;
        private System.Windows.Forms.TextBox tbWord;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbSearchBy;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbSearchStr;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
    }
}
