namespace SelveLor.Items.ItemControls
{
    partial class ItemShoesControl
    {
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbl_Number;
        private System.Windows.Forms.TextBox txt_quantity;
        private System.Windows.Forms.TextBox txt_ItemStr;
        private System.Windows.Forms.Label lbl_ItemId;
        private System.Windows.Forms.ComboBox cmb_Shoes_Color;
        private System.Windows.Forms.Label lbl_Num;
        private System.Windows.Forms.CheckBox Chk_State;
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.Chk_State = new System.Windows.Forms.CheckBox();
            this.lbl_Num = new System.Windows.Forms.Label();
            this.cmb_Shoes_Color = new System.Windows.Forms.ComboBox();
            this.lbl_ItemId = new System.Windows.Forms.Label();
            this.txt_quantity = new System.Windows.Forms.TextBox();
            this.txt_ItemStr = new System.Windows.Forms.TextBox();
            this.lbl_Number = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.Chk_State);
            this.panel1.Controls.Add(this.lbl_Num);
            this.panel1.Controls.Add(this.cmb_Shoes_Color);
            this.panel1.Controls.Add(this.lbl_ItemId);
            this.panel1.Controls.Add(this.txt_quantity);
            this.panel1.Controls.Add(this.txt_ItemStr);
            this.panel1.Controls.Add(this.lbl_Number);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(625, 23);
            this.panel1.TabIndex = 0;
            // 
            // Chk_State
            // 
            this.Chk_State.Location = new System.Drawing.Point(155, 2);
            this.Chk_State.Name = "Chk_State";
            this.Chk_State.Size = new System.Drawing.Size(18, 18);
            this.Chk_State.TabIndex = 6;
            this.Chk_State.UseVisualStyleBackColor = true;
            // 
            // lbl_Num
            // 
            this.lbl_Num.AutoSize = true;
            this.lbl_Num.Location = new System.Drawing.Point(333, 5);
            this.lbl_Num.Name = "lbl_Num";
            this.lbl_Num.Size = new System.Drawing.Size(15, 13);
            this.lbl_Num.TabIndex = 5;
            this.lbl_Num.Text = "**";
            this.lbl_Num.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_Num.Visible = false;
            // 
            // cmb_Shoes_Color
            // 
            this.cmb_Shoes_Color.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Shoes_Color.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_Shoes_Color.FormattingEnabled = true;
            this.cmb_Shoes_Color.Location = new System.Drawing.Point(179, 2);
            this.cmb_Shoes_Color.Name = "cmb_Shoes_Color";
            this.cmb_Shoes_Color.Size = new System.Drawing.Size(150, 21);
            this.cmb_Shoes_Color.TabIndex = 4;
            this.cmb_Shoes_Color.Visible = false;
            // 
            // lbl_ItemId
            // 
            this.lbl_ItemId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_ItemId.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_ItemId.Location = new System.Drawing.Point(179, 2);
            this.lbl_ItemId.Name = "lbl_ItemId";
            this.lbl_ItemId.Size = new System.Drawing.Size(149, 20);
            this.lbl_ItemId.TabIndex = 3;
            this.lbl_ItemId.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_ItemId.TextChanged += new System.EventHandler(this.lbl_ItemId_TextChanged);
            // 
            // txt_quantity
            // 
            this.txt_quantity.Location = new System.Drawing.Point(15, 2);
            this.txt_quantity.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.txt_quantity.Name = "txt_quantity";
            this.txt_quantity.Size = new System.Drawing.Size(135, 20);
            this.txt_quantity.TabIndex = 2;
            this.txt_quantity.Tag = "2";
            this.txt_quantity.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_quantity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_ItemStr_KeyDown);
            // 
            // txt_ItemStr
            // 
            this.txt_ItemStr.Location = new System.Drawing.Point(358, 2);
            this.txt_ItemStr.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.txt_ItemStr.Name = "txt_ItemStr";
            this.txt_ItemStr.Size = new System.Drawing.Size(229, 20);
            this.txt_ItemStr.TabIndex = 1;
            this.txt_ItemStr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_ItemStr_KeyDown);
            // 
            // lbl_Number
            // 
            this.lbl_Number.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lbl_Number.Location = new System.Drawing.Point(591, 2);
            this.lbl_Number.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_Number.Name = "lbl_Number";
            this.lbl_Number.Size = new System.Drawing.Size(24, 19);
            this.lbl_Number.TabIndex = 1;
            this.lbl_Number.Text = "11";
            this.lbl_Number.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ItemShoesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "ItemShoesControl";
            this.Size = new System.Drawing.Size(625, 23);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
