namespace SelveLor.Kasia
{
    partial class DainControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmb_Items = new System.Windows.Forms.ComboBox();
            this.lbl_Id = new System.Windows.Forms.Label();
            this.lbl_AccId = new System.Windows.Forms.Label();
            this.txt_Quantity = new System.Windows.Forms.TextBox();
            this.txt_AccountString = new System.Windows.Forms.TextBox();
            this.lbl_Number = new System.Windows.Forms.Label();
            this.txt_Price = new System.Windows.Forms.TextBox();
            this.txt_Tot = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cmb_Items);
            this.panel1.Controls.Add(this.lbl_Id);
            this.panel1.Controls.Add(this.lbl_AccId);
            this.panel1.Controls.Add(this.txt_Quantity);
            this.panel1.Controls.Add(this.txt_AccountString);
            this.panel1.Controls.Add(this.lbl_Number);
            this.panel1.Controls.Add(this.txt_Price);
            this.panel1.Controls.Add(this.txt_Tot);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(593, 37);
            this.panel1.TabIndex = 0;
            // 
            // cmb_Items
            // 
            this.cmb_Items.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Items.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_Items.FormattingEnabled = true;
            this.cmb_Items.Location = new System.Drawing.Point(262, 8);
            this.cmb_Items.Name = "cmb_Items";
            this.cmb_Items.Size = new System.Drawing.Size(131, 21);
            this.cmb_Items.TabIndex = 2;
            this.cmb_Items.SelectedIndexChanged += new System.EventHandler(this.cmb_Items_SelectedIndexChanged);
            this.cmb_Items.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_AccountString_KeyDown);
            // 
            // lbl_Id
            // 
            this.lbl_Id.AutoSize = true;
            this.lbl_Id.Location = new System.Drawing.Point(302, 6);
            this.lbl_Id.Name = "lbl_Id";
            this.lbl_Id.Size = new System.Drawing.Size(0, 13);
            this.lbl_Id.TabIndex = 9;
            this.lbl_Id.Visible = false;
            // 
            // lbl_AccId
            // 
            this.lbl_AccId.AutoSize = true;
            this.lbl_AccId.Location = new System.Drawing.Point(431, 2);
            this.lbl_AccId.Name = "lbl_AccId";
            this.lbl_AccId.Size = new System.Drawing.Size(0, 13);
            this.lbl_AccId.TabIndex = 6;
            this.lbl_AccId.Visible = false;
            this.lbl_AccId.TextChanged += new System.EventHandler(this.cmb_Items_SelectedIndexChanged);
            // 
            // txt_Quantity
            // 
            this.txt_Quantity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Quantity.Enabled = false;
            this.txt_Quantity.Location = new System.Drawing.Point(17, 8);
            this.txt_Quantity.Name = "txt_Quantity";
            this.txt_Quantity.ReadOnly = true;
            this.txt_Quantity.Size = new System.Drawing.Size(69, 20);
            this.txt_Quantity.TabIndex = 5;
            this.txt_Quantity.Tag = "3";
            this.txt_Quantity.Text = "0.000";
            this.txt_Quantity.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txt_AccountString
            // 
            this.txt_AccountString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_AccountString.Location = new System.Drawing.Point(399, 8);
            this.txt_AccountString.Name = "txt_AccountString";
            this.txt_AccountString.Size = new System.Drawing.Size(150, 20);
            this.txt_AccountString.TabIndex = 1;
            this.txt_AccountString.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_AccountString_KeyDown);
            // 
            // lbl_Number
            // 
            this.lbl_Number.Location = new System.Drawing.Point(554, 9);
            this.lbl_Number.Name = "lbl_Number";
            this.lbl_Number.Size = new System.Drawing.Size(29, 19);
            this.lbl_Number.TabIndex = 3;
            this.lbl_Number.Text = "11";
            this.lbl_Number.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_Number.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbl_Number_MouseDown);
            // 
            // txt_Price
            // 
            this.txt_Price.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Price.Location = new System.Drawing.Point(92, 8);
            this.txt_Price.Name = "txt_Price";
            this.txt_Price.Size = new System.Drawing.Size(78, 20);
            this.txt_Price.TabIndex = 4;
            this.txt_Price.Tag = "3";
            this.txt_Price.Text = "0.000";
            this.txt_Price.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_Price.TextChanged += new System.EventHandler(this.txt_Tot_TextChanged);
            this.txt_Price.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_AccountString_KeyDown);
            // 
            // txt_Tot
            // 
            this.txt_Tot.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Tot.Location = new System.Drawing.Point(176, 8);
            this.txt_Tot.Name = "txt_Tot";
            this.txt_Tot.Size = new System.Drawing.Size(80, 20);
            this.txt_Tot.TabIndex = 3;
            this.txt_Tot.Tag = "3";
            this.txt_Tot.Text = "0.000";
            this.txt_Tot.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txt_Tot.TextChanged += new System.EventHandler(this.txt_Tot_TextChanged);
            this.txt_Tot.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_AccountString_KeyDown);
            // 
            // DainControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Name = "DainControl";
            this.Size = new System.Drawing.Size(593, 37);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txt_Tot;
        private System.Windows.Forms.TextBox txt_AccountString;
        private System.Windows.Forms.Label lbl_Number;
        private System.Windows.Forms.TextBox txt_Quantity;
        private System.Windows.Forms.Label lbl_Id;
        private System.Windows.Forms.Label lbl_AccId;
        private System.Windows.Forms.TextBox txt_Price;
        private System.Windows.Forms.ComboBox cmb_Items;
    }
}
