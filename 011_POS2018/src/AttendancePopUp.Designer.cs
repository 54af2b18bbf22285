namespace POS2018
{
    partial class AttendancePopUp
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
            this.dateTimeE = new System.Windows.Forms.DateTimePicker();
            this.dateTimeI = new System.Windows.Forms.DateTimePicker();
            this.dateTimeS = new System.Windows.Forms.DateTimePicker();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // dateTimeE
            // 
            this.dateTimeE.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dateTimeE.Enabled = false;
            this.dateTimeE.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeE.Location = new System.Drawing.Point(133, 205);
            this.dateTimeE.Name = "dateTimeE";
            this.dateTimeE.Size = new System.Drawing.Size(215, 20);
            this.dateTimeE.TabIndex = 0;
            this.dateTimeE.Visible = false;
            // 
            // dateTimeI
            // 
            this.dateTimeI.CustomFormat = "ss:mm:HH dd-MM-yyyy";
            this.dateTimeI.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeI.Location = new System.Drawing.Point(99, 73);
            this.dateTimeI.Name = "dateTimeI";
            this.dateTimeI.Size = new System.Drawing.Size(259, 20);
            this.dateTimeI.TabIndex = 1;
            this.dateTimeI.ValueChanged += new System.EventHandler(this.dateTimeI_ValueChanged);
            // 
            // dateTimeS
            // 
            this.dateTimeS.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dateTimeS.Enabled = false;
            this.dateTimeS.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimeS.Location = new System.Drawing.Point(123, 179);
            this.dateTimeS.Name = "dateTimeS";
            this.dateTimeS.Size = new System.Drawing.Size(215, 20);
            this.dateTimeS.TabIndex = 2;
            this.dateTimeS.Visible = false;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(99, 125);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(259, 48);
            this.button1.TabIndex = 3;
            this.button1.Text = "اختيار";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // AttendancePopUp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 255);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.dateTimeS);
            this.Controls.Add(this.dateTimeI);
            this.Controls.Add(this.dateTimeE);
            this.Name = "AttendancePopUp";
            this.Text = "AttendancePopUp";
            this.Load += new System.EventHandler(this.AttendancePopUp_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DateTimePicker dateTimeE;
        private System.Windows.Forms.DateTimePicker dateTimeI;
        private System.Windows.Forms.DateTimePicker dateTimeS;
        private System.Windows.Forms.Button button1;
    }
}
