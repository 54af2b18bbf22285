namespace CopyImages
{
    partial class Form1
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.PP = new System.Windows.Forms.Panel();
            this.chk_CopyItemProp = new System.Windows.Forms.CheckBox();
            this.chk_OverWrite = new System.Windows.Forms.CheckBox();
            this.chk_CopyItems = new System.Windows.Forms.CheckBox();
            this.chk_CopyImages = new System.Windows.Forms.CheckBox();
            this.lbl_TItemString = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lbl_TItemId = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lbl_FItemString = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbl_FItemId = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_OK = new System.Windows.Forms.Button();
            this.PP.SuspendLayout();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.chk_CopyItemProp);
            this.PP.Controls.Add(this.chk_OverWrite);
            this.PP.Controls.Add(this.chk_CopyItems);
            this.PP.Controls.Add(this.chk_CopyImages);
            this.PP.Controls.Add(this.lbl_TItemString);
            this.PP.Controls.Add(this.label5);
            this.PP.Controls.Add(this.lbl_TItemId);
            this.PP.Controls.Add(this.label7);
            this.PP.Controls.Add(this.lbl_FItemString);
            this.PP.Controls.Add(this.label2);
            this.PP.Controls.Add(this.lbl_FItemId);
            this.PP.Controls.Add(this.label1);
            this.PP.Controls.Add(this.btn_OK);
            this.PP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.Size = new System.Drawing.Size(858, 557);
            this.PP.TabIndex = 0;
            // 
            // chk_CopyItemProp
            // 
            this.chk_CopyItemProp.Location = new System.Drawing.Point(69, 313);
            this.chk_CopyItemProp.Name = "chk_CopyItemProp";
            this.chk_CopyItemProp.Size = new System.Drawing.Size(339, 54);
            this.chk_CopyItemProp.TabIndex = 8;
            this.chk_CopyItemProp.Text = "نسخ الحد الأدنى والأعلى والرف";
            this.chk_CopyItemProp.UseVisualStyleBackColor = true;
            // 
            // chk_OverWrite
            // 
            this.chk_OverWrite.Checked = true;
            this.chk_OverWrite.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_OverWrite.Location = new System.Drawing.Point(269, 432);
            this.chk_OverWrite.Name = "chk_OverWrite";
            this.chk_OverWrite.Size = new System.Drawing.Size(321, 54);
            this.chk_OverWrite.TabIndex = 7;
            this.chk_OverWrite.Text = "كتابة فوق الملفات القديمة";
            this.chk_OverWrite.UseVisualStyleBackColor = true;
            // 
            // chk_CopyItems
            // 
            this.chk_CopyItems.Checked = true;
            this.chk_CopyItems.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_CopyItems.Location = new System.Drawing.Point(417, 313);
            this.chk_CopyItems.Name = "chk_CopyItems";
            this.chk_CopyItems.Size = new System.Drawing.Size(173, 54);
            this.chk_CopyItems.TabIndex = 7;
            this.chk_CopyItems.Text = "نسخ الأصناف";
            this.chk_CopyItems.UseVisualStyleBackColor = true;
            // 
            // chk_CopyImages
            // 
            this.chk_CopyImages.Checked = true;
            this.chk_CopyImages.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_CopyImages.Location = new System.Drawing.Point(269, 373);
            this.chk_CopyImages.Name = "chk_CopyImages";
            this.chk_CopyImages.Size = new System.Drawing.Size(321, 54);
            this.chk_CopyImages.TabIndex = 7;
            this.chk_CopyImages.Text = "نسخ الصور";
            this.chk_CopyImages.UseVisualStyleBackColor = true;
            // 
            // lbl_TItemString
            // 
            this.lbl_TItemString.Location = new System.Drawing.Point(15, 94);
            this.lbl_TItemString.Name = "lbl_TItemString";
            this.lbl_TItemString.Size = new System.Drawing.Size(297, 58);
            this.lbl_TItemString.TabIndex = 3;
            this.lbl_TItemString.Text = "الفئة الأولى";
            this.lbl_TItemString.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(318, 94);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(93, 58);
            this.label5.TabIndex = 4;
            this.label5.Text = "اسم الفئة";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_TItemId
            // 
            this.lbl_TItemId.Location = new System.Drawing.Point(15, 36);
            this.lbl_TItemId.Name = "lbl_TItemId";
            this.lbl_TItemId.Size = new System.Drawing.Size(297, 58);
            this.lbl_TItemId.TabIndex = 5;
            this.lbl_TItemId.Text = "10001";
            this.lbl_TItemId.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(318, 36);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(93, 58);
            this.label7.TabIndex = 6;
            this.label7.Text = "إلى الفئة";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_FItemString
            // 
            this.lbl_FItemString.Location = new System.Drawing.Point(417, 94);
            this.lbl_FItemString.Name = "lbl_FItemString";
            this.lbl_FItemString.Size = new System.Drawing.Size(273, 58);
            this.lbl_FItemString.TabIndex = 2;
            this.lbl_FItemString.Text = "الفئة الأولى";
            this.lbl_FItemString.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(696, 94);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(147, 58);
            this.label2.TabIndex = 2;
            this.label2.Text = "اسم الفئة";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_FItemId
            // 
            this.lbl_FItemId.Location = new System.Drawing.Point(417, 36);
            this.lbl_FItemId.Name = "lbl_FItemId";
            this.lbl_FItemId.Size = new System.Drawing.Size(273, 58);
            this.lbl_FItemId.TabIndex = 2;
            this.lbl_FItemId.Text = "10001";
            this.lbl_FItemId.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(696, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(147, 58);
            this.label1.TabIndex = 2;
            this.label1.Text = "رقم الفئة";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btn_OK
            // 
            this.btn_OK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_OK.FlatAppearance.BorderSize = 3;
            this.btn_OK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_OK.Font = new System.Drawing.Font("Microsoft Tai Le", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_OK.Location = new System.Drawing.Point(269, 186);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(321, 90);
            this.btn_OK.TabIndex = 0;
            this.btn_OK.Text = "ابدأ";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(858, 557);
            this.Controls.Add(this.PP);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "نسخ الأصناف وصورها";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.PP.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel PP;
        private System.Windows.Forms.Label lbl_FItemString;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbl_FItemId;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Label lbl_TItemString;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lbl_TItemId;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox chk_CopyImages;
        private System.Windows.Forms.CheckBox chk_OverWrite;
        private System.Windows.Forms.CheckBox chk_CopyItems;
        private System.Windows.Forms.CheckBox chk_CopyItemProp;
    }
}
