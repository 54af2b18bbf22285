namespace SelveLor.Orders
{
    partial class OrderForm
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
            this.components = new System.ComponentModel.Container();
            this.PP = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.pnl_OrderDets = new System.Windows.Forms.FlowLayoutPanel();
            this.IMGLBL1 = new System.Windows.Forms.Label();
            this.IMGBTN1 = new System.Windows.Forms.PictureBox();
            this.IMGLBL2 = new System.Windows.Forms.Label();
            this.IMGBTN2 = new System.Windows.Forms.PictureBox();
            this.noteLabel = new System.Windows.Forms.Label();
            this.PP1 = new System.Windows.Forms.Panel();
            this.txt_accountStr = new System.Windows.Forms.TextBox();
            this.txt_OrderNote = new System.Windows.Forms.TextBox();
            this.L_TextFather = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbl_accountId = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.date_OrderDate = new System.Windows.Forms.DateTimePicker();
            this.resetNote = new System.Windows.Forms.Timer(this.components);
            this.PP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IMGBTN1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IMGBTN2)).BeginInit();
            this.PP1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.button1);
            this.PP.Controls.Add(this.pnl_OrderDets);
            this.PP.Controls.Add(this.IMGLBL1);
            this.PP.Controls.Add(this.IMGBTN1);
            this.PP.Controls.Add(this.IMGLBL2);
            this.PP.Controls.Add(this.IMGBTN2);
            this.PP.Controls.Add(this.noteLabel);
            this.PP.Controls.Add(this.PP1);
            this.PP.Location = new System.Drawing.Point(8, 21);
            this.PP.Margin = new System.Windows.Forms.Padding(0);
            this.PP.Name = "PP";
            this.PP.Size = new System.Drawing.Size(900, 568);
            this.PP.TabIndex = 3;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(5, 100);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(34, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // pnl_OrderDets
            // 
            this.pnl_OrderDets.AutoScroll = true;
            this.pnl_OrderDets.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_OrderDets.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnl_OrderDets.Location = new System.Drawing.Point(45, 147);
            this.pnl_OrderDets.Name = "pnl_OrderDets";
            this.pnl_OrderDets.Size = new System.Drawing.Size(815, 317);
            this.pnl_OrderDets.TabIndex = 40;
            this.pnl_OrderDets.WrapContents = false;
            // 
            // IMGLBL1
            // 
            this.IMGLBL1.Location = new System.Drawing.Point(129, 532);
            this.IMGLBL1.Name = "IMGLBL1";
            this.IMGLBL1.Size = new System.Drawing.Size(90, 17);
            this.IMGLBL1.TabIndex = 35;
            this.IMGLBL1.Text = "رجوع للخلف";
            this.IMGLBL1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // IMGBTN1
            // 
            this.IMGBTN1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.IMGBTN1.Location = new System.Drawing.Point(152, 485);
            this.IMGBTN1.Name = "IMGBTN1";
            this.IMGBTN1.Size = new System.Drawing.Size(46, 46);
            this.IMGBTN1.TabIndex = 34;
            this.IMGBTN1.TabStop = false;
            this.IMGBTN1.Tag = "back";
            this.IMGBTN1.Click += new System.EventHandler(this.IMGBTN1_Click);
            // 
            // IMGLBL2
            // 
            this.IMGLBL2.Location = new System.Drawing.Point(27, 532);
            this.IMGLBL2.Name = "IMGLBL2";
            this.IMGLBL2.Size = new System.Drawing.Size(90, 17);
            this.IMGLBL2.TabIndex = 32;
            this.IMGLBL2.Text = "إضافة جديدة";
            this.IMGLBL2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // IMGBTN2
            // 
            this.IMGBTN2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.IMGBTN2.Location = new System.Drawing.Point(50, 485);
            this.IMGBTN2.Name = "IMGBTN2";
            this.IMGBTN2.Size = new System.Drawing.Size(46, 46);
            this.IMGBTN2.TabIndex = 31;
            this.IMGBTN2.TabStop = false;
            this.IMGBTN2.Tag = "nameadd";
            this.IMGBTN2.Click += new System.EventHandler(this.Save);
            // 
            // noteLabel
            // 
            this.noteLabel.Location = new System.Drawing.Point(45, 515);
            this.noteLabel.Name = "noteLabel";
            this.noteLabel.Size = new System.Drawing.Size(797, 35);
            this.noteLabel.TabIndex = 33;
            this.noteLabel.Text = "noteLabel";
            this.noteLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.noteLabel.Visible = false;
            // 
            // PP1
            // 
            this.PP1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PP1.Controls.Add(this.txt_accountStr);
            this.PP1.Controls.Add(this.txt_OrderNote);
            this.PP1.Controls.Add(this.L_TextFather);
            this.PP1.Controls.Add(this.label2);
            this.PP1.Controls.Add(this.lbl_accountId);
            this.PP1.Controls.Add(this.label1);
            this.PP1.Controls.Add(this.date_OrderDate);
            this.PP1.Location = new System.Drawing.Point(45, 27);
            this.PP1.Name = "PP1";
            this.PP1.Size = new System.Drawing.Size(815, 96);
            this.PP1.TabIndex = 0;
            // 
            // txt_accountStr
            // 
            this.txt_accountStr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_accountStr.Location = new System.Drawing.Point(525, 32);
            this.txt_accountStr.Name = "txt_accountStr";
            this.txt_accountStr.Size = new System.Drawing.Size(275, 20);
            this.txt_accountStr.TabIndex = 6;
            // 
            // txt_OrderNote
            // 
            this.txt_OrderNote.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_OrderNote.Location = new System.Drawing.Point(17, 32);
            this.txt_OrderNote.Multiline = true;
            this.txt_OrderNote.Name = "txt_OrderNote";
            this.txt_OrderNote.Size = new System.Drawing.Size(275, 53);
            this.txt_OrderNote.TabIndex = 39;
            // 
            // L_TextFather
            // 
            this.L_TextFather.Location = new System.Drawing.Point(659, 9);
            this.L_TextFather.Name = "L_TextFather";
            this.L_TextFather.Size = new System.Drawing.Size(144, 20);
            this.L_TextFather.TabIndex = 7;
            this.L_TextFather.Text = "اسم الحساب";
            this.L_TextFather.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(159, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(136, 20);
            this.label2.TabIndex = 38;
            this.label2.Text = "ملاحظات";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_accountId
            // 
            this.lbl_accountId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_accountId.Location = new System.Drawing.Point(525, 9);
            this.lbl_accountId.Name = "lbl_accountId";
            this.lbl_accountId.Size = new System.Drawing.Size(79, 20);
            this.lbl_accountId.TabIndex = 8;
            this.lbl_accountId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(380, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(127, 20);
            this.label1.TabIndex = 37;
            this.label1.Text = "تاريخ الطلبية";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // date_OrderDate
            // 
            this.date_OrderDate.CustomFormat = "dd/MM/yyyy";
            this.date_OrderDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.date_OrderDate.Location = new System.Drawing.Point(313, 32);
            this.date_OrderDate.Name = "date_OrderDate";
            this.date_OrderDate.Size = new System.Drawing.Size(191, 20);
            this.date_OrderDate.TabIndex = 36;
            // 
            // resetNote
            // 
            this.resetNote.Interval = 3500;
            this.resetNote.Tick += new System.EventHandler(this.resetNote_Tick);
            // 
            // OrderForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(916, 610);
            this.Controls.Add(this.PP);
            this.Name = "OrderForm";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Text = "OrderForm";
            this.PP.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.IMGBTN1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IMGBTN2)).EndInit();
            this.PP1.ResumeLayout(false);
            this.PP1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        public System.Windows.Forms.Panel PP;
        private System.Windows.Forms.Label IMGLBL1;
        private System.Windows.Forms.PictureBox IMGBTN1;
        private System.Windows.Forms.Label IMGLBL2;
        private System.Windows.Forms.PictureBox IMGBTN2;
        private System.Windows.Forms.Label lbl_accountId;
        private System.Windows.Forms.Label L_TextFather;
        private System.Windows.Forms.TextBox txt_accountStr;
        private System.Windows.Forms.Label noteLabel;
        private System.Windows.Forms.DateTimePicker date_OrderDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_OrderNote;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.FlowLayoutPanel pnl_OrderDets;
        private System.Windows.Forms.Panel PP1;
        private System.Windows.Forms.Timer resetNote;
        private System.Windows.Forms.Button button1;
    }
}
