using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelveLor.Style;

namespace SelveLor.Items.CashDelivery
{
    public partial  class QCControl : UserControl
    {
        private SelveLor.Classes.CashDelivery cashdelivery;
        private SelveLor.Classes.CashDeliveryItems cashdeliveryitems;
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_ItemId = new System.Windows.Forms.Label();
            this.txt_ItemString = new System.Windows.Forms.TextBox();
            this.lbl_Number = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbl_Id = new System.Windows.Forms.Label();
            this.txt_userquantity = new System.Windows.Forms.TextBox();
            this.txt_progquantity = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_ItemId
            // 
            this.lbl_ItemId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_ItemId.Location = new System.Drawing.Point(167, 6);
            this.lbl_ItemId.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_ItemId.Name = "lbl_ItemId";
            this.lbl_ItemId.Size = new System.Drawing.Size(123, 18);
            this.lbl_ItemId.TabIndex = 9;
            this.lbl_ItemId.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_ItemId.TextChanged += new System.EventHandler(this.lbl_ItemId_TextChanged);
            // 
            // txt_ItemString
            // 
            this.txt_ItemString.Location = new System.Drawing.Point(293, 6);
            this.txt_ItemString.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.txt_ItemString.Name = "txt_ItemString";
            this.txt_ItemString.ReadOnly = true;
            this.txt_ItemString.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txt_ItemString.Size = new System.Drawing.Size(256, 20);
            this.txt_ItemString.TabIndex = 1;
            this.txt_ItemString.Tag = "";
            this.txt_ItemString.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_ItemString_KeyDown);
            // 
            // lbl_Number
            // 
            this.lbl_Number.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lbl_Number.Location = new System.Drawing.Point(552, 0);
            this.lbl_Number.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.lbl_Number.Name = "lbl_Number";
            this.lbl_Number.Size = new System.Drawing.Size(26, 31);
            this.lbl_Number.TabIndex = 5;
            this.lbl_Number.Text = "11";
            this.lbl_Number.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.txt_userquantity);
            this.panel1.Controls.Add(this.txt_progquantity);
            this.panel1.Controls.Add(this.lbl_Id);
            this.panel1.Controls.Add(this.lbl_ItemId);
            this.panel1.Controls.Add(this.txt_ItemString);
            this.panel1.Controls.Add(this.lbl_Number);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(581, 31);
            this.panel1.TabIndex = 2;
            // 
            // lbl_Id
            // 
            this.lbl_Id.AutoSize = true;
            this.lbl_Id.Location = new System.Drawing.Point(66, 9);
            this.lbl_Id.Name = "lbl_Id";
            this.lbl_Id.Size = new System.Drawing.Size(0, 13);
            this.lbl_Id.TabIndex = 10;
            this.lbl_Id.Visible = false;
            // 
            // txt_userquantity
            // 
            this.txt_userquantity.Location = new System.Drawing.Point(12, 6);
            this.txt_userquantity.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.txt_userquantity.Name = "txt_userquantity";
            this.txt_userquantity.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txt_userquantity.Size = new System.Drawing.Size(75, 20);
            this.txt_userquantity.TabIndex = 11;
            this.txt_userquantity.Tag = "1";
            this.txt_userquantity.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txt_progquantity
            // 
            this.txt_progquantity.Location = new System.Drawing.Point(89, 6);
            this.txt_progquantity.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.txt_progquantity.Name = "txt_progquantity";
            this.txt_progquantity.ReadOnly = true;
            this.txt_progquantity.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txt_progquantity.Size = new System.Drawing.Size(75, 20);
            this.txt_progquantity.TabIndex = 11;
            this.txt_progquantity.Tag = "1";
            this.txt_progquantity.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // QCControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "QCControl";
            this.Size = new System.Drawing.Size(581, 31);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lbl_ItemId;
        private System.Windows.Forms.TextBox txt_ItemString;
        private System.Windows.Forms.Label lbl_Number;
        public System.Windows.Forms.Panel panel1;
        private Label lbl_Id;
        private TextBox txt_progquantity;
        private TextBox txt_userquantity;
    }
}
