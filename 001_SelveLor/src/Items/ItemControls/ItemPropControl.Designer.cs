namespace SelveLor.Items.ItemControls
{
    partial class ItemPropControl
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
                this.lbl_PropId = new System.Windows.Forms.Label();
                this.lbl_Id = new System.Windows.Forms.Label();
                this.txt_Value = new System.Windows.Forms.TextBox();
                this.txt_PropString = new System.Windows.Forms.TextBox();
                this.lbl_Number = new System.Windows.Forms.Label();
                this.panel1.SuspendLayout();
                this.SuspendLayout();
                // 
                // panel1
                // 
                this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
                this.panel1.Controls.Add(this.lbl_PropId);
                this.panel1.Controls.Add(this.lbl_Id);
                this.panel1.Controls.Add(this.txt_Value);
                this.panel1.Controls.Add(this.txt_PropString);
                this.panel1.Controls.Add(this.lbl_Number);
                this.panel1.Location = new System.Drawing.Point(0, 0);
                this.panel1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.panel1.Name = "panel1";
                this.panel1.Size = new System.Drawing.Size(824, 32);
                this.panel1.TabIndex = 0;
                // 
                // lbl_PropId
                // 
                this.lbl_PropId.AutoSize = true;
                this.lbl_PropId.Location = new System.Drawing.Point(307, 6);
                this.lbl_PropId.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
                this.lbl_PropId.Name = "lbl_PropId";
                this.lbl_PropId.Size = new System.Drawing.Size(0, 13);
                this.lbl_PropId.TabIndex = 3;
                this.lbl_PropId.Visible = false;
                // 
                // lbl_Id
                // 
                this.lbl_Id.AutoSize = true;
                this.lbl_Id.Location = new System.Drawing.Point(415, 22);
                this.lbl_Id.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
                this.lbl_Id.Name = "lbl_Id";
                this.lbl_Id.Size = new System.Drawing.Size(0, 13);
                this.lbl_Id.TabIndex = 3;
                this.lbl_Id.Visible = false;
                // 
                // txt_Value
                // 
                this.txt_Value.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                        | System.Windows.Forms.AnchorStyles.Right)));
                this.txt_Value.Location = new System.Drawing.Point(27, 3);
                this.txt_Value.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.txt_Value.Name = "txt_Value";
                this.txt_Value.Size = new System.Drawing.Size(479, 20);
                this.txt_Value.TabIndex = 2;
                this.txt_Value.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_Value_KeyDown);
                // 
                // txt_PropString
                // 
                this.txt_PropString.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.txt_PropString.Enabled = false;
                this.txt_PropString.Location = new System.Drawing.Point(510, 3);
                this.txt_PropString.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.txt_PropString.Name = "txt_PropString";
                this.txt_PropString.ReadOnly = true;
                this.txt_PropString.Size = new System.Drawing.Size(263, 20);
                this.txt_PropString.TabIndex = 1;
                this.txt_PropString.TabStop = false;
                // 
                // lbl_Number
                // 
                this.lbl_Number.Anchor = System.Windows.Forms.AnchorStyles.Right;
                this.lbl_Number.Font = new System.Drawing.Font("Tahoma", 9.75F);
                this.lbl_Number.Location = new System.Drawing.Point(777, 2);
                this.lbl_Number.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
                this.lbl_Number.Name = "lbl_Number";
                this.lbl_Number.Size = new System.Drawing.Size(41, 29);
                this.lbl_Number.TabIndex = 1;
                this.lbl_Number.Text = "11";
                this.lbl_Number.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // ItemPropControl
                // 
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
                this.BackColor = System.Drawing.Color.Transparent;
                this.Controls.Add(this.panel1);
                this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
                this.Name = "ItemPropControl";
                this.Size = new System.Drawing.Size(824, 32);
                this.panel1.ResumeLayout(false);
                this.panel1.PerformLayout();
                this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbl_Number;
        private System.Windows.Forms.TextBox txt_Value;
        private System.Windows.Forms.TextBox txt_PropString;
        private System.Windows.Forms.Label lbl_Id;
        private System.Windows.Forms.Label lbl_PropId;
    }
}
