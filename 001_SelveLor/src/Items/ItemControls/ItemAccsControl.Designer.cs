using System.Drawing;
using System.Windows.Forms;

namespace SelveLor.Items.ItemControls
{
    partial class ItemAccsControl
    {
        private System.ComponentModel.IContainer components = null;
        private Panel panel1;
        private Label lbl_Number;
        private TextBox txt_note;
        private TextBox txt_price;
        private TextBox txt_AccStr;
        private Label lbl_AccId;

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
            this.panel1 = new Panel();
            this.lbl_AccId = new Label();
            this.txt_note = new TextBox();
            this.txt_price = new TextBox();
            this.txt_AccStr = new TextBox();
            this.lbl_Number = new Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbl_AccId);
            this.panel1.Controls.Add(this.txt_note);
            this.panel1.Controls.Add(this.txt_price);
            this.panel1.Controls.Add(this.txt_AccStr);
            this.panel1.Controls.Add(this.lbl_Number);
            this.panel1.Location = new Point(0, 0);
            this.panel1.Margin = new Padding(2, 3, 2, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(625, 23);
            this.panel1.TabIndex = 0;
            // 
            // lbl_AccId
            // 
            this.lbl_AccId.AutoSize = true;
            this.lbl_AccId.Location = new Point(415, 22);
            this.lbl_AccId.Margin = new Padding(2, 0, 2, 0);
            this.lbl_AccId.Name = "lbl_AccId";
            this.lbl_AccId.Size = new Size(0, 13);
            this.lbl_AccId.TabIndex = 3;
            this.lbl_AccId.Visible = false;
            // 
            // txt_note
            // 
            this.txt_note.Location = new Point(137, 2);
            this.txt_note.Margin = new Padding(2, 3, 2, 3);
            this.txt_note.Name = "txt_note";
            this.txt_note.Size = new Size(265, 20);
            this.txt_note.TabIndex = 2;
            // 
            // txt_price
            // 
            this.txt_price.Location = new Point(21, 2);
            this.txt_price.Margin = new Padding(2, 3, 2, 3);
            this.txt_price.Name = "txt_price";
            this.txt_price.Size = new Size(103, 20);
            this.txt_price.TabIndex = 3;
            this.txt_price.TextAlign = HorizontalAlignment.Center;
            // 
            // txt_AccStr
            // 
            this.txt_AccStr.Location = new Point(418, 2);
            this.txt_AccStr.Margin = new Padding(2, 3, 2, 3);
            this.txt_AccStr.Name = "txt_AccStr";
            this.txt_AccStr.Size = new Size(169, 20);
            this.txt_AccStr.TabIndex = 1;
            // 
            // lbl_Number
            // 
            this.lbl_Number.Font = new Font("Tahoma", 9.75F);
            this.lbl_Number.Location = new Point(591, 2);
            this.lbl_Number.Margin = new Padding(2, 0, 2, 0);
            this.lbl_Number.Name = "lbl_Number";
            this.lbl_Number.Size = new Size(24, 19);
            this.lbl_Number.TabIndex = 1;
            this.lbl_Number.Text = "11";
            this.lbl_Number.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // ItemAccsControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Margin = new Padding(2, 3, 2, 3);
            this.Name = "ItemAccsControl";
            this.Size = new Size(625, 23);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
