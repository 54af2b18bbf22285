namespace SelveLor.Items.ItemControls
{
    partial class ItemShoesNewControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
                this.panel1 = new System.Windows.Forms.Panel();
                this.lbl_id = new System.Windows.Forms.Label();
                this.txt_Size = new System.Windows.Forms.TextBox();
                this.txt_Barcode = new System.Windows.Forms.TextBox();
                this.lbl_Number = new System.Windows.Forms.Label();
                this.cmb_Shoes_Color = new System.Windows.Forms.ComboBox();
                this.panel1.SuspendLayout();
                this.SuspendLayout();
                // 
                // panel1
                // 
                this.panel1.Controls.Add(this.lbl_id);
                this.panel1.Controls.Add(this.txt_Size);
                this.panel1.Controls.Add(this.txt_Barcode);
                this.panel1.Controls.Add(this.lbl_Number);
                this.panel1.Controls.Add(this.cmb_Shoes_Color);
                this.panel1.Location = new System.Drawing.Point(0, 0);
                this.panel1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.panel1.Name = "panel1";
                this.panel1.Size = new System.Drawing.Size(625, 23);
                this.panel1.TabIndex = 0;
                // 
                // lbl_id
                // 
                this.lbl_id.AutoSize = true;
                this.lbl_id.Location = new System.Drawing.Point(12, 5);
                this.lbl_id.Name = "lbl_id";
                this.lbl_id.Size = new System.Drawing.Size(13, 13);
                this.lbl_id.TabIndex = 1;
                this.lbl_id.Text = "0";
                this.lbl_id.Visible = false;
                // 
                // txt_Size
                // 
                this.txt_Size.Location = new System.Drawing.Point(15, 2);
                this.txt_Size.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.txt_Size.Name = "txt_Size";
                this.txt_Size.Size = new System.Drawing.Size(135, 20);
                this.txt_Size.TabIndex = 2;
                this.txt_Size.Tag = "0";
                this.txt_Size.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                this.txt_Size.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_ItemStr_KeyDown);
                // 
                // txt_Barcode
                // 
                this.txt_Barcode.Location = new System.Drawing.Point(358, 2);
                this.txt_Barcode.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.txt_Barcode.Name = "txt_Barcode";
                this.txt_Barcode.Size = new System.Drawing.Size(229, 20);
                this.txt_Barcode.TabIndex = 1;
                this.txt_Barcode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_ItemStr_KeyDown);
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
                this.lbl_Number.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbl_Number_Click);
                // 
                // cmb_Shoes_Color
                // 
                this.cmb_Shoes_Color.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.cmb_Shoes_Color.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                this.cmb_Shoes_Color.FormattingEnabled = true;
                this.cmb_Shoes_Color.Location = new System.Drawing.Point(155, 2);
                this.cmb_Shoes_Color.Name = "cmb_Shoes_Color";
                this.cmb_Shoes_Color.Size = new System.Drawing.Size(198, 21);
                this.cmb_Shoes_Color.TabIndex = 4;
                // 
                // ItemShoesNewControl
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.BackColor = System.Drawing.Color.Transparent;
                this.Controls.Add(this.panel1);
                this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.Name = "ItemShoesNewControl";
                this.Size = new System.Drawing.Size(625, 23);
                this.panel1.ResumeLayout(false);
                this.panel1.PerformLayout();
                this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbl_Number;
        private System.Windows.Forms.TextBox txt_Size;
        private System.Windows.Forms.TextBox txt_Barcode;
        private System.Windows.Forms.ComboBox cmb_Shoes_Color;
        private System.Windows.Forms.Label lbl_id;
    }
}
