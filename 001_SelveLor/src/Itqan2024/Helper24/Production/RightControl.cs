/*
 * Shows one read-only row in the right-hand list of the production screen: the item text plus its
 * colour. Clicking the picture hands the matching left-side details to
 * startProduction.LoadStageLeft. Those details are the entries of Order2.OrderDetailList whose
 * Col1 equals this row's zero-based index. ColorSelected highlights the row number when the given
 * index matches that row.
 */
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Itqan2024.Global24;
using SelveLor.Style;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Welcome.Globals;

namespace SelveLor.Itqan2024.Helper24.Production
{
    public class RightControl : UserControl
    {
        private Panel P2;
        private StartProduction startProduction;
        public OrdersDet odet;
        private Panel PP;
        private TextBox txt_Item;
        private Label lbl_Number;
        private PictureBox Pic_Open;
        public Label lbl_ItemId;
        public List<OrdersDet> leftodetList = new List<OrdersDet>();
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The left list is built after lbl_Number is set because it parses that text. For example,
        /// i = 2 shows "3" and selects details with Col1 == 2.
        /// </summary>
        public RightControl(int i, Panel P2, OrdersDet odet, StartProduction startProduction)
        {
            InitializeComponent();

            this.P2 = P2;
            this.startProduction = startProduction;
            this.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.odet = odet;
            LoadItems();
            lbl_Number.Text = (i + 1).ToString();
            if (i % 2 == 0)
            {
                PP.PanelBackground(9);
                lbl_Number.BackColor = 0.getColor();
            }
            else
            {
                PP.PanelBackground(0);
                lbl_Number.BackColor = 9.getColor();
            }

            leftodetList = (from it in startProduction.production24.Order2.OrderDetailList
                            where it.Col1 == int.Parse(lbl_Number.Text) - 1
                            select it).ToList();

            // Loaded from a path relative to the working directory and rotated 270 degrees.
            Pic_Open.Image = Image.FromFile("SystemFiles/C-Icons/upload-1.png");
            Pic_Open.Image.RotateFlip(RotateFlipType.Rotate270FlipNone);

        }

        /// <summary>
        /// With a null detail the row stays empty, so clicking the picture does nothing.
        /// </summary>
        void LoadItems()
        {
            if (odet != null)
            {
                txt_Item.Text = Items.retreiveItemString(odet.theItemId) + " " + odet.Color;
                lbl_ItemId.Text = odet.theItemId;
            }
        }



        private void txt_Quantity_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
                e.Handled = e.SuppressKeyPress = true;
            }
        }

        private void Pic_Open_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(lbl_ItemId.Text))
                startProduction.LoadStageLeft(leftodetList, int.Parse(lbl_Number.Text) - 1);
        }

        /// <summary>
        /// colorSelect changed
        /// </summary>
        public void ColorSelected(int idx)
        {
            // A matching index gets colour 3, and any other row returns to the constructor's
            // alternating pattern. For example, idx = 1 highlights the row showing "2".
            int number = int.Parse(lbl_Number.Text) - 1;
            if (number == idx)
                lbl_Number.BackColor = 3.getColor();
            else
                if (number % 2 == 0)
                lbl_Number.BackColor = 0.getColor();
            else
                lbl_Number.BackColor = 9.getColor();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// txt_Item is read-only, and pressing Enter in it only moves focus on.
        /// </summary>
        private void InitializeComponent()
        {
            this.PP = new System.Windows.Forms.Panel();
            this.Pic_Open = new System.Windows.Forms.PictureBox();
            this.txt_Item = new System.Windows.Forms.TextBox();
            this.lbl_Number = new System.Windows.Forms.Label();
            this.lbl_ItemId = new System.Windows.Forms.Label();
            this.PP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Pic_Open)).BeginInit();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.PP.Controls.Add(this.Pic_Open);
            this.PP.Controls.Add(this.txt_Item);
            this.PP.Controls.Add(this.lbl_Number);
            this.PP.Controls.Add(this.lbl_ItemId);
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.Size = new System.Drawing.Size(263, 35);
            this.PP.TabIndex = 1;
            // 
            // Pic_Open
            // 
            this.Pic_Open.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Pic_Open.Location = new System.Drawing.Point(3, 4);
            this.Pic_Open.Name = "Pic_Open";
            this.Pic_Open.Size = new System.Drawing.Size(27, 27);
            this.Pic_Open.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Pic_Open.TabIndex = 10;
            this.Pic_Open.TabStop = false;
            this.Pic_Open.Click += new System.EventHandler(this.Pic_Open_Click);
            // 
            // txt_Item
            // 
            this.txt_Item.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txt_Item.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Item.Location = new System.Drawing.Point(43, 5);
            this.txt_Item.Name = "txt_Item";
            this.txt_Item.ReadOnly = true;
            this.txt_Item.Size = new System.Drawing.Size(182, 20);
            this.txt_Item.TabIndex = 2;
            this.txt_Item.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_Quantity_KeyDown);
            // 
            // lbl_Number
            // 
            this.lbl_Number.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl_Number.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lbl_Number.Location = new System.Drawing.Point(231, 0);
            this.lbl_Number.Name = "lbl_Number";
            this.lbl_Number.Size = new System.Drawing.Size(32, 35);
            this.lbl_Number.TabIndex = 1;
            this.lbl_Number.Text = "11";
            this.lbl_Number.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_ItemId
            // 
            this.lbl_ItemId.AutoSize = true;
            this.lbl_ItemId.Location = new System.Drawing.Point(382, 9);
            this.lbl_ItemId.Name = "lbl_ItemId";
            this.lbl_ItemId.Size = new System.Drawing.Size(0, 13);
            this.lbl_ItemId.TabIndex = 9;
            this.lbl_ItemId.Visible = false;
            // 
            // RightControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.PP);
            this.Name = "RightControl";
            this.Size = new System.Drawing.Size(263, 35);
            this.PP.ResumeLayout(false);
            this.PP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Pic_Open)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
