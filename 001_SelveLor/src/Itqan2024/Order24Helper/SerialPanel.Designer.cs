namespace SelveLor.Itqan2024.Helper24
{
    partial class SerialPanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.PP = new System.Windows.Forms.Panel();
            this.btn_txtStr = new SelveLor.Style.CustomButton();
            this.btn_Back = new SelveLor.Style.CustomButton();
            this.btn_Save = new SelveLor.Style.CustomButton();
            this.P1 = new System.Windows.Forms.Panel();
            this.L_Counter = new System.Windows.Forms.Label();
            this.L_Serial = new System.Windows.Forms.Label();
            this.txt_SearchStr = new System.Windows.Forms.TextBox();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.اختر = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.السيريالات = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.P_ListSerial = new System.Windows.Forms.Panel();
            this.L_CounterFile = new System.Windows.Forms.Label();
            this.txt_SerialsLines = new System.Windows.Forms.TextBox();
            this.PP.SuspendLayout();
            this.P1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.P_ListSerial.SuspendLayout();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.btn_txtStr);
            this.PP.Controls.Add(this.btn_Back);
            this.PP.Controls.Add(this.btn_Save);
            this.PP.Controls.Add(this.P1);
            this.PP.Controls.Add(this.P_ListSerial);
            this.PP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.PP.Size = new System.Drawing.Size(890, 568);
            this.PP.TabIndex = 0;
            // 
            // btn_txtStr
            // 
            this.btn_txtStr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_txtStr.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_txtStr.color = 1;
            this.btn_txtStr.Enable = true;
            this.btn_txtStr.Icon = SelveLor.Properties.Resources.NotesAll;
            this.btn_txtStr.labelText = "ملف";
            this.btn_txtStr.Location = new System.Drawing.Point(730, 488);
            this.btn_txtStr.Name = "btn_txtStr";
            this.btn_txtStr.Size = new System.Drawing.Size(60, 60);
            this.btn_txtStr.TabIndex = 67;
            this.btn_txtStr.Click += new System.EventHandler(this.btn_txtStr_Click);
            // 
            // btn_Back
            // 
            this.btn_Back.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Back.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Back.color = 1;
            this.btn_Back.Enable = true;
            this.btn_Back.Icon = SelveLor.Properties.Resources.FunBack;
            this.btn_Back.labelText = "اغلاق";
            this.btn_Back.Location = new System.Drawing.Point(650, 488);
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new System.Drawing.Size(60, 60);
            this.btn_Back.TabIndex = 66;
            this.btn_Back.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // btn_Save
            // 
            this.btn_Save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Save.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Save.color = 1;
            this.btn_Save.Enable = true;
            this.btn_Save.Icon = SelveLor.Properties.Resources.FunSave;
            this.btn_Save.labelText = "موافق";
            this.btn_Save.Location = new System.Drawing.Point(810, 488);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(60, 60);
            this.btn_Save.TabIndex = 65;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // P1
            // 
            this.P1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.P1.BackColor = System.Drawing.Color.White;
            this.P1.Controls.Add(this.L_Counter);
            this.P1.Controls.Add(this.L_Serial);
            this.P1.Controls.Add(this.txt_SearchStr);
            this.P1.Controls.Add(this.dgv);
            this.P1.Location = new System.Drawing.Point(20, 20);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(850, 448);
            this.P1.TabIndex = 0;
            // 
            // L_Counter
            // 
            this.L_Counter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.L_Counter.BackColor = System.Drawing.Color.Transparent;
            this.L_Counter.Location = new System.Drawing.Point(2, 406);
            this.L_Counter.Name = "L_Counter";
            this.L_Counter.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.L_Counter.Size = new System.Drawing.Size(52, 41);
            this.L_Counter.TabIndex = 88;
            this.L_Counter.Text = "0";
            this.L_Counter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // L_Serial
            // 
            this.L_Serial.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.L_Serial.BackColor = System.Drawing.Color.Transparent;
            this.L_Serial.Location = new System.Drawing.Point(85, 27);
            this.L_Serial.Name = "L_Serial";
            this.L_Serial.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.L_Serial.Size = new System.Drawing.Size(680, 20);
            this.L_Serial.TabIndex = 86;
            this.L_Serial.Text = "ادخل السيريال";
            this.L_Serial.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txt_SearchStr
            // 
            this.txt_SearchStr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_SearchStr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_SearchStr.Location = new System.Drawing.Point(85, 50);
            this.txt_SearchStr.MaxLength = 200;
            this.txt_SearchStr.Name = "txt_SearchStr";
            this.txt_SearchStr.Size = new System.Drawing.Size(680, 20);
            this.txt_SearchStr.TabIndex = 2;
            this.txt_SearchStr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_SearchStr.TextChanged += new System.EventHandler(this.txt_SearchStr_TextChanged);
            this.txt_SearchStr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_SearchStr_KeyDown);
            // 
            // dgv
            // 
            this.dgv.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.اختر,
            this.السيريالات});
            this.dgv.Location = new System.Drawing.Point(85, 88);
            this.dgv.Name = "dgv";
            this.dgv.Size = new System.Drawing.Size(680, 333);
            this.dgv.TabIndex = 87;
            this.dgv.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellClick);
            this.dgv.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellContentClick);
            this.dgv.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellDoubleClick);
            this.dgv.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellValueChanged);
            // 
            // اختر
            // 
            this.اختر.FalseValue = "false";
            this.اختر.FillWeight = 10F;
            this.اختر.HeaderText = "اختر";
            this.اختر.Name = "اختر";
            this.اختر.TrueValue = "true";
            // 
            // السيريالات
            // 
            this.السيريالات.FillWeight = 90F;
            this.السيريالات.HeaderText = "السيريالات";
            this.السيريالات.Name = "السيريالات";
            // 
            // P_ListSerial
            // 
            this.P_ListSerial.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.P_ListSerial.BackColor = System.Drawing.Color.White;
            this.P_ListSerial.Controls.Add(this.L_CounterFile);
            this.P_ListSerial.Controls.Add(this.txt_SerialsLines);
            this.P_ListSerial.Location = new System.Drawing.Point(20, 20);
            this.P_ListSerial.Name = "P_ListSerial";
            this.P_ListSerial.Size = new System.Drawing.Size(850, 448);
            this.P_ListSerial.TabIndex = 68;
            // 
            // L_CounterFile
            // 
            this.L_CounterFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.L_CounterFile.BackColor = System.Drawing.Color.Transparent;
            this.L_CounterFile.Location = new System.Drawing.Point(2, 405);
            this.L_CounterFile.Name = "L_CounterFile";
            this.L_CounterFile.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.L_CounterFile.Size = new System.Drawing.Size(52, 41);
            this.L_CounterFile.TabIndex = 90;
            this.L_CounterFile.Text = "0";
            this.L_CounterFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txt_SerialsLines
            // 
            this.txt_SerialsLines.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_SerialsLines.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_SerialsLines.Location = new System.Drawing.Point(85, 39);
            this.txt_SerialsLines.Multiline = true;
            this.txt_SerialsLines.Name = "txt_SerialsLines";
            this.txt_SerialsLines.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.txt_SerialsLines.Size = new System.Drawing.Size(680, 371);
            this.txt_SerialsLines.TabIndex = 89;
            this.txt_SerialsLines.TextChanged += new System.EventHandler(this.txt_SerialsLines_TextChanged);
            // 
            // SerialPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(890, 568);
            this.ControlBox = false;
            this.Controls.Add(this.PP);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "SerialPanel";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "شاشة السيريالات";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SerialPanel_KeyDown);
            this.PP.ResumeLayout(false);
            this.P1.ResumeLayout(false);
            this.P1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.P_ListSerial.ResumeLayout(false);
            this.P_ListSerial.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel PP;
        private System.Windows.Forms.Panel P1;
        public System.Windows.Forms.TextBox txt_SearchStr;
        private System.Windows.Forms.DataGridView dgv;
        public System.Windows.Forms.Label L_Serial;
        public System.Windows.Forms.Label L_Counter;
        public SelveLor.Style.CustomButton btn_Save;
        public SelveLor.Style.CustomButton btn_Back;
        private System.Windows.Forms.DataGridViewCheckBoxColumn اختر;
        private System.Windows.Forms.DataGridViewTextBoxColumn السيريالات;
        public SelveLor.Style.CustomButton btn_txtStr;
        private System.Windows.Forms.Panel P_ListSerial;
        public System.Windows.Forms.TextBox txt_SerialsLines;
        public System.Windows.Forms.Label L_CounterFile;
    }
}
