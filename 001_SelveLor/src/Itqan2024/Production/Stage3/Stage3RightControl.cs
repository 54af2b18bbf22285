/*
 * One read-only row of the right list for an OrdersDet, showing the item string with its color, a
 * hidden item id and a clickable icon. The constructor collects the CostMoney entries whose
 * MoneyDetType equals this row's zero-based index into leftmdetList. SaveLeftStage3Pro later
 * replaces that list. Clicking the icon opens the list in the left scroller through
 * LoadStage3Left, and ColorSelected highlights whichever row is opened.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelveLor.Itqan2024.Production.Stage3
{
    public class Stage3RightControl : UserControl
    {
        public Classes.OrdersDet odet;
        private Panel P2;
        private StartProduction startProduction;
        private Panel PP;
        private TextBox txt_Item;
        private Label lbl_Number;
        private PictureBox Pic_Open;
        public Label lbl_ItemId;
        /// <summary>
        /// These are the money details shown in the left list when this row is opened.
        /// </summary>
        public List<Classes.MoneyDet> leftmdetList = new List<Classes.MoneyDet>();

        private IContainer components = null;

        public Stage3RightControl(int i, Panel P2, Classes.OrdersDet odet, StartProduction startProduction)
        {
            InitializeComponent();
            this.P2 = P2;
            this.startProduction = startProduction;
            this.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.odet = odet;
            LoadItems();
            lbl_Number.Text = (i+1).ToString();
            if (i % 2 == 0)
            {
                Style.ControlsStyle.PanelBackground(PP, 9, 4);
                lbl_Number.BackColor = Style.ControlsStyle.getColor(0, 0);
            }
            else
            {
                Style.ControlsStyle.PanelBackground(PP, 0, 4);
                lbl_Number.BackColor = Style.ControlsStyle.getColor(9, 0);
            }
            // This depends on lbl_Number being set above. For example, i = 2 gives the label "3",
            // so entries with MoneyDetType "2" are taken.
            leftmdetList = startProduction.production24.CostMoney.MoneyDetailList.FindAll(it => it.MoneyDetType == (int.Parse(lbl_Number.Text) - 1).ToString());
            // The relative path resolves against the process's current directory, and the loaded
            // image is rotated by 270 degrees.
            Pic_Open.Image = Image.FromFile("SystemFiles/C-Icons/upload-1.png");
            Pic_Open.Image.RotateFlip(RotateFlipType.Rotate270FlipNone);
        }

        private void LoadItems()
        {
            if (odet != null)
            {
                txt_Item.Text = Classes.Items.retreiveItemString(odet.theItemId) + " " + odet.Color;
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
            // Rows without an item id do not open the left list.
            if (!string.IsNullOrWhiteSpace(lbl_ItemId.Text))
                Stage3Fun.LoadStage3Left(startProduction, leftmdetList, int.Parse(lbl_Number.Text) - 1);
        }

        public void ColorSelected(int idx)
        {
            // The row index is recovered from the displayed number. For example, "3" gives 2.
            int i = int.Parse(lbl_Number.Text) - 1;
            // The opened row gets color 3. Every other row goes back to the stripe color that the
            // constructor chose for it.
            if (i == idx)
            {
                lbl_Number.BackColor = Style.ControlsStyle.getColor(3, 0);
            }
            else if (i % 2 == 0)
                lbl_Number.BackColor = Style.ControlsStyle.getColor(0, 0);
            else
                lbl_Number.BackColor = Style.ControlsStyle.getColor(9, 0);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            PP = new System.Windows.Forms.Panel();
            this.Pic_Open = new System.Windows.Forms.PictureBox();
            this.txt_Item = new System.Windows.Forms.TextBox();
            this.lbl_Number = new System.Windows.Forms.Label();
            this.lbl_ItemId = new System.Windows.Forms.Label();
            PP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Pic_Open)).BeginInit();
            this.SuspendLayout();
            // 
            // PP
            // 
            PP.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            PP.Controls.Add(this.Pic_Open);
            PP.Controls.Add(this.txt_Item);
            PP.Controls.Add(this.lbl_Number);
            PP.Controls.Add(this.lbl_ItemId);
            PP.Location = new System.Drawing.Point(0, 0);
            PP.Name = "PP";
            PP.Size = new System.Drawing.Size(263, 35);
            PP.TabIndex = 1;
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
            this.Controls.Add(PP);
            this.Name = "RightControl";
            this.Size = new System.Drawing.Size(263, 35);
            PP.ResumeLayout(false);
            PP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Pic_Open)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
