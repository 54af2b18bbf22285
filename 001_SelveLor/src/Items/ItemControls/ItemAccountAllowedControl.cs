/*
 * A row editor for one ItemAccounts record. The constructor loads a passed record, or a new one
 * when null, into the price, note and account boxes and shows the row number as lbl + 1.
 * getItemAccounts writes the edited values back into that same instance and returns it.
 * ChangeCursorType runs after both steps and styles the number label by whether the hidden
 * account-id label is empty.
 */
using System;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Style;

namespace SelveLor.Items.ItemControls
{
    public class ItemAccountAllowedControl : UserControl
    {
        private Label lbl_Number;
        private TextBox txt_note;
        private TextBox txt_price;
        private TextBox txt_AccStr;
        private Panel panel1;
        private Label lbl_AccId;
        private System.ComponentModel.IContainer components = null;
        private Panel P2;
        private ItemAccounts itemaccount;

        public ItemAccountAllowedControl(int lbl, Panel P2, ItemAccounts itemacc)
        {
            InitializeComponent();
            this.P2 = P2;
            this.itemaccount = itemacc;
            LoadItemAccounts();
            lbl_Number.Text = (lbl + 1).ToString();

            // The parity of P2's child count at construction picks the background, so rows
            // alternate when each one is added to P2 after it is built.
            if (P2.Controls.Count % 2 == 0)
                ControlsStyle.PanelBackground(panel1, 9, 4);
            else
                ControlsStyle.PanelBackground(panel1, 0, 4);

            // txt_AccStr and lbl_AccId are handed over here, and getItemAccounts later reads the
            // account id back from lbl_AccId.
            new A_Searcher(panel1, P2, txt_AccStr, lbl_AccId, lbl_AccId, txt_AccStr, "AccountChild", 4, 4, 0, false, false, true, false, null, null, null, null);
        }

        private void LoadItemAccounts()
        {
            if (itemaccount == null)
            {
                itemaccount = new ItemAccounts();
            }
            else
            {
                // Only an existing record shows its price, so a new record leaves the price box
                // empty.
                txt_price.Text = itemaccount.ItemPrice.ToString();
            }
            lbl_AccId.Text = itemaccount.ItemAccountId;
            txt_AccStr.Text = Classes.Accounts.RetreiveAccountString(itemaccount.ItemAccountId, null);
            txt_note.Text = itemaccount.ItemNote;
            ChangeCursorType();
        }

        public ItemAccounts getItemAccounts()
        {
            itemaccount.ItemAccountId = lbl_AccId.Text;
            itemaccount.ItemNote = txt_note.Text;
            double price;
            // Blank or unparsable text stores 0, so "abc" gives 0 while "12.5" gives 12.5 under
            // the current culture's number format.
            if (string.IsNullOrWhiteSpace(txt_price.Text) || !double.TryParse(txt_price.Text, out price))
                itemaccount.ItemPrice = 0;
            else
                itemaccount.ItemPrice = price;
            ChangeCursorType();
            return itemaccount;
        }

        public void ChangeCursorType()
        {
            // An empty account id gives the default cursor and a transparent background; any other
            // value gives a hand cursor on dark gray.
            if (lbl_AccId.Text.Equals(""))
            {
                lbl_Number.Cursor = Cursors.Default;
                lbl_Number.BackColor = System.Drawing.Color.Transparent;
            }
            else
            {
                lbl_Number.Cursor = Cursors.Hand;
                lbl_Number.BackColor = System.Drawing.Color.DarkGray;
            }
        }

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
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new Padding(2,3,2,3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(625, 23);
            this.panel1.TabIndex = 0;
            // 
            // lbl_AccId
            // 
            this.lbl_AccId.AutoSize = true;
            this.lbl_AccId.Location = new System.Drawing.Point(415, 22);
            this.lbl_AccId.Margin = new Padding(2, 0, 2, 0);
            this.lbl_AccId.Name = "lbl_AccId";
            this.lbl_AccId.Size = new System.Drawing.Size(0, 13);
            this.lbl_AccId.TabIndex = 3;
            this.lbl_AccId.Visible = false;
            // 
            // txt_note
            // 
            this.txt_note.Location = new System.Drawing.Point(137, 2);
            this.txt_note.Margin = new Padding(2,3,2,3);
            this.txt_note.Name = "txt_note";
            this.txt_note.Size = new System.Drawing.Size(265, 20);
            this.txt_note.TabIndex = 2;
            // 
            // txt_price
            // 
            this.txt_price.Location = new System.Drawing.Point(21, 2);
            this.txt_price.Margin = new Padding(2,3,2,3);
            this.txt_price.Name = "txt_price";
            this.txt_price.Size = new System.Drawing.Size(103, 20);
            this.txt_price.TabIndex = 3;
            this.txt_price.TextAlign = HorizontalAlignment.Center;
            // 
            // txt_AccStr
            // 
            this.txt_AccStr.Location = new System.Drawing.Point(418, 2);
            this.txt_AccStr.Margin = new Padding(2,3,2,3);
            this.txt_AccStr.Name = "txt_AccStr";
            this.txt_AccStr.Size = new System.Drawing.Size(169, 20);
            this.txt_AccStr.TabIndex = 1;
            // 
            // lbl_Number
            // 
            this.lbl_Number.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lbl_Number.Location = new System.Drawing.Point(591, 2);
            this.lbl_Number.Margin = new Padding(2, 0, 2, 0);
            this.lbl_Number.Name = "lbl_Number";
            this.lbl_Number.Size = new System.Drawing.Size(24, 19);
            this.lbl_Number.TabIndex = 1;
            this.lbl_Number.Text = "11";
            this.lbl_Number.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ItemAccountAllowedControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Margin = new Padding(2,3,2,3);
            this.Name = "ItemAccsControl";
            this.Size = new System.Drawing.Size(625, 23);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
