/*
 * A dialog for choosing an employee: the constructor centres and styles it, then hands its panels,
 * text box and id label to an A_Searcher. UserID reads and writes that label's text. Once the
 * label holds non-blank text, focus moves to the OK button. Pressing OK, or Enter in the text box,
 * closes the dialog with DialogResult.OK, so a caller reads UserID after ShowDialog returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Welcome;
using SelveLor.Style;
using SelveLor.Orders;
using SelveLor.Itqan2024;

using MySql.Data.MySqlClient;

using System.Web;



namespace SelveLor.HrAttendance
{
    public class Emp_Name : Form
    {
        private Panel P1;
        private Panel PP;
        private TextBox txt_EmpStr;
        private Label label1;
        private Button btn_Ok;
        private Label lbl_EmpId;
        public string UserID { get { return lbl_EmpId.Text; } set { lbl_EmpId.Text = value; } }
        private System.ComponentModel.IContainer components = null;
        public Emp_Name()
        {
            InitializeComponent();



            System.Drawing.Rectangle R = Screen.GetWorkingArea(this);
            // Centres the form on the working area, e.g. Right 1920 and width 340 give x = 960 -
            // 170 = 790.
            this.Location = new System.Drawing.Point(R.Right / 2 - this.Size.Width / 2, R.Bottom / 2 - this.Size.Height / 2);
            // StartForm.myMain must already exist before this dialog is constructed.
            this.Icon = StartForm.myMain.Icon;
            txt_EmpStr.Focus();
            ControlsStyle.PanelBackground(PP, 2, 4);
            ControlsStyle.PanelBackground(P1, 2, 4);


            label1.Font = ControlsStyle.coconFont[6];
            btn_Ok.Font = ControlsStyle.coconFont[5];
            btn_Ok.ForeColor = Color.White;




            // The searcher is only held in a local variable, so nothing here keeps a reference to
            // it after the constructor returns.
            A_Searcher Searcher = new A_Searcher(P1, PP,
                 txt_EmpStr, lbl_EmpId, lbl_EmpId,
                  txt_EmpStr,
                 "Employee", 4,
                 4, 0, false, false, true, false,
                 (PictureBox)null, (MySqlCommand)null, (Orders24)null, (OrdersByHandExperiment)null);
        }

        private void btn_Ok_Click(object sender, EventArgs e)
        {


            DialogResult = DialogResult.OK;
            Close();
        }


        private void txt_CustomerStr_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (char 13) runs the OK handler, which closes with OK whether or not UserID is
            // blank.
            if (e.KeyChar == (char)13) btn_Ok_Click(null, null);
        }

        private void lbl_EmpId_TextChanged(object sender, EventArgs e)
        {
            // With OK focused, a further Enter press activates the button.
            if (!string.IsNullOrWhiteSpace(lbl_EmpId.Text)) btn_Ok.Select();
        }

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
            this.PP = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.lbl_EmpId = new System.Windows.Forms.Label();
            this.btn_Ok = new System.Windows.Forms.Button();
            this.txt_EmpStr = new System.Windows.Forms.TextBox();
            this.P1 = new System.Windows.Forms.Panel();
            this.PP.SuspendLayout();
            this.P1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.P1);
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.PP.Size = new System.Drawing.Size(324, 157);
            this.PP.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(36, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(250, 35);
            this.label1.TabIndex = 0;
            this.label1.Text = "اسم الموظف";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_EmpId
            // 
            this.lbl_EmpId.Location = new System.Drawing.Point(64, 40);
            this.lbl_EmpId.Name = "lbl_EmpId";
            this.lbl_EmpId.Size = new System.Drawing.Size(84, 23);
            this.lbl_EmpId.TabIndex = 9;
            this.lbl_EmpId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lbl_EmpId.TextChanged += new System.EventHandler(this.lbl_EmpId_TextChanged);
            // 
            // btn_Ok
            // 
            this.btn_Ok.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Ok.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.btn_Ok.FlatAppearance.BorderSize = 4;
            this.btn_Ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Ok.Location = new System.Drawing.Point(64, 107);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Size = new System.Drawing.Size(203, 36);
            this.btn_Ok.TabIndex = 2;
            this.btn_Ok.Text = "موافق";
            this.btn_Ok.UseVisualStyleBackColor = true;
            this.btn_Ok.Click += new System.EventHandler(this.btn_Ok_Click);
            // 
            // txt_EmpStr
            // 
            this.txt_EmpStr.Location = new System.Drawing.Point(64, 66);
            this.txt_EmpStr.Name = "txt_EmpStr";
            this.txt_EmpStr.Size = new System.Drawing.Size(203, 20);
            this.txt_EmpStr.TabIndex = 1;
            this.txt_EmpStr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_CustomerStr_KeyPress);
            // 
            // P1
            // 
            this.P1.Controls.Add(this.label1);
            this.P1.Controls.Add(this.lbl_EmpId);
            this.P1.Controls.Add(this.txt_EmpStr);
            this.P1.Controls.Add(this.btn_Ok);
            this.P1.Location = new System.Drawing.Point(3, 3);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(318, 151);
            this.P1.TabIndex = 10;
            // 
            // Emp_Name
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(325, 157);
            this.Controls.Add(this.PP);
            this.Name = "Emp_Name";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Text = "ادخل اسم الموظف";
            this.PP.ResumeLayout(false);
            this.P1.ResumeLayout(false);
            this.P1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
