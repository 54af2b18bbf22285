/*
 * Edits one cash entry of type KasiaDain as a single row inside a list panel, with an item, total,
 * unit price and account. The constructor fills the item list with a blank first entry, loads any
 * existing Money into the boxes, and attaches an A_Searcher to the account box. While the load
 * flag is true, the change handlers only recompute values locally. After that, edits to the total
 * or price recompute quantity as total / price and click a "caltot" button higher up the control
 * tree. getData writes the boxes back into the same Money, rebuilding its two detail lines.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using SelveLor.Welcome.Globals;
using SelveLor.Classes;
using SelveLor.Global;

namespace SelveLor.Kasia
{
    public partial class DainControl : UserControl
    {
        /// <summary>
        /// The record this row edits; LoadData creates an empty one when none is passed, and
        /// getData fills and returns this same instance.
        /// </summary>
        Classes.Money money;
        public DainControl(int lbl, Panel P2, Classes.Money money)
        {
            InitializeComponent();
            this.money = money;
            // The row number shown is the zero-based index plus one, so 0 shows "1".
            lbl_Number.Text = (lbl + 1).ToString();
            if (P2.Controls.Count % 2 == 0) Style.ControlsStyle.PanelBackground(panel1, 0, 4); else Style.ControlsStyle.PanelBackground(panel1, 9, 4);

            // The blank entry inserted at index 0, with ItemId and ItemString set to "", lets a
            // row start with no item chosen.
            List<Classes.Items> lis = Classes.Items.allItemsDain();
            lis.Insert(0, new Classes.Items());
            lis[0].ItemId = "";
            lis[0].ItemString = "";
            // Assigning DataSource raises SelectedIndexChanged, but the handler returns because
            // load is still true here.
            cmb_Items.DataSource = lis;
            cmb_Items.ValueMember = "ItemId";
            cmb_Items.DisplayMember = "ItemString";
            LoadData();
            new Classes.A_Searcher(panel1, P2, txt_AccountString, lbl_AccId, lbl_AccId,
                cmb_Items, "AccountChild", 4, 4, 0, false, false, true, false, null, null, null, null);
            // Only after this point do the handlers look up prices or click the parent's total
            // button.
            load = false;
        }
        void LoadData()
        {
            if (money == null) money = new Classes.Money();
            else
            {
                lbl_Id.Text = money.MoneyId.ToString();
                // Changing lbl_AccId raises cmb_Items_SelectedIndexChanged through its TextChanged
                // wiring; load is true, so the handler returns at once.
                lbl_AccId.Text = money.MoneyDetailList[0].theAccountId;
                txt_AccountString.Text = Classes.Accounts.RetreiveAccountString(lbl_AccId.Text, null);
                txt_Tot.Text = money.MoneyDetailList[0].MoneyPos.ToString("0.000");
                // The notes hold ItemId, total and quantity joined with '-', the form that getData
                // writes.
                string[] aRGS = money.MoneyNotes1.Split('-');
                List<Classes.Items> ItemList = (List<Classes.Items>)cmb_Items.DataSource;
                cmb_Items.SelectedItem = ItemList.Find(it => it.ItemId == aRGS[0]);
                // Setting txt_Tot runs txt_Tot_TextChanged, which recomputes quantity. The next
                // line overwrites that value from the notes, and setting the price then recomputes
                // it once more as total / price.
                txt_Tot.Text = aRGS[1];
                txt_Quantity.Text = aRGS[2];
                // The unit price is worked back from the notes. Example: a total of 30 and a
                // quantity of 20 give 1.500. A quantity of 0 gives a price of 0.000.
                double qty = double.Parse(aRGS[2]);
                txt_Price.Text = qty != 0 ? (double.Parse(aRGS[1]) / qty).ToString("0.000") : "0.000";
            }
            ChangeCursorType();
        }
        public Classes.Money getData()
        {
            // Prefixing "0" lets an empty label parse as 0, while "57" becomes "057", which is
            // still 57.
            money.MoneyId = long.Parse("0" + lbl_Id.Text);
            Classes.Items I = ((Classes.Items)cmb_Items.SelectedItem);
            // The description is the quantity, the litre word, the item's barcode (or its name
            // when the barcode is blank), " x " and the price, with GlobalVars.RLString between
            // the parts.
            money.MoneyString = double.Parse("0" + txt_Quantity.Text).ToString("0.000") + GlobalVars.RLString
             + " لتر " + GlobalVars.RLString + (string.IsNullOrWhiteSpace(I.Barcode) ? I.ItemString : I.Barcode)
                     + GlobalVars.RLString + " x " + GlobalVars.RLString + double.Parse("0" + txt_Price.Text).ToString("0.000");
            money.MoneyNotes1 = I.ItemId + "-" + txt_Tot.Text + "-" + txt_Quantity.Text;
            money.MoneyType = Enums.MoneyType.KasiaDain.ToString();
            // The details are rebuilt on each call. The first line puts the total as MoneyPos on
            // the chosen account, or on "x" when the item id is blank. The second puts the same
            // total as MoneyNeg on the current user's DefMoneyBox, carrying the account text.
            money.MoneyDetailList.Clear();
            Classes.MoneyDet MD = new Classes.MoneyDet();
            MD.theAccountId = string.IsNullOrWhiteSpace(I.ItemId)?"x":lbl_AccId.Text;
            MD.MoneyPos = double.Parse("0" + txt_Tot.Text);
            money.MoneyDetailList.Add(MD);
            MD = new Classes.MoneyDet();
            MD.theAccountId = UserParameter.CurrentUser.DefMoneyBox;
            MD.MoneyNeg = double.Parse("0" + txt_Tot.Text);
            MD.MoneyDetString = txt_AccountString.Text;
            money.MoneyDetailList.Add(MD);
            return money;
        }
        public void ChangeCursorType()
        {
            // A hand cursor and a dark grey back colour mark rows that have an account set.
            if (lbl_AccId.Text.Equals(""))
            {
                lbl_Number.Cursor = Cursors.Default;
                lbl_Number.BackColor = System.Drawing.Color.Transparent;
            }
            else if (!lbl_AccId.Text.Equals(""))
            {
                lbl_Number.Cursor = Cursors.Hand;
                lbl_Number.BackColor = System.Drawing.Color.DarkGray;
            }
        }
        public void Setlbl_ID(long x)
        {
            lbl_Id.Text = x.ToString();
        }
        /// <summary>
        /// Shows the row red for one second, then a one-shot timer restores the stripe chosen by
        /// the parity of the row number.
        /// </summary>
        public void SetForcus()
        {
            panel1.BackColor = Color.Red;
            Timer timer1 = new Timer();
            timer1.Interval = 1000;
            timer1.Tick += new System.EventHandler((sender, e) =>
            {
                timer1.Enabled = false;
                if (int.Parse(lbl_Number.Text) % 2 == 0) Style.ControlsStyle.PanelBackground(panel1, 9, 4); else Style.ControlsStyle.PanelBackground(panel1, 0, 4);
            });
            timer1.Enabled = true;
        }
        #region الأحداث
        /// <summary>
        /// Shared by the boxes and the combo: Enter is sent on as Tab to move focus, and the key
        /// itself is suppressed.
        /// </summary>
        private void txt_AccountString_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
                e.Handled = e.SuppressKeyPress = true;
            }
        }
        private void lbl_Number_MouseDown(object sender, MouseEventArgs e)
        {
            // Only saved rows (non-zero MoneyId) get the menu, and only on the right button.
            if (money.MoneyId != 0)
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    var my_menu = new ContextMenuStrip();
                    my_menu.Font = Style.ControlsStyle.coconFont[3];
                    my_menu.Items.Add("حذف");
                    my_menu.Items[0].Click += new System.EventHandler(delete_Click);
                    lbl_Number.ContextMenuStrip = my_menu;
                }
            }
        }
        private void delete_Click(object sender, EventArgs e)
        {
            // The fields reset only if the user confirms and money.delete() returns true; the
            // cleared lbl_AccId then lets ChangeCursorType restore the plain label.
            if (MessageBox.Show("هل تود الحذف فعلاً ؟", "تأكيد حذف", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                if (money.delete())
                {
                    lbl_AccId.Text = "";
                    lbl_Id.Text = "0";
                    txt_AccountString.Text = "";
                    txt_Tot.Text = "0.000";
                    txt_Price.Text = "0.000";
                    txt_Quantity.Text = "0.000";
                    ChangeCursorType();
                }
            }
        }

        /// <summary>
        /// True during construction, so handlers fired by loading do nothing beyond local
        /// recomputation.
        /// </summary>
        bool load = true;

        /// <summary>
        /// Example: a total of 45 and a price of 1.5 give a quantity of 30.000, and a price of 0
        /// gives 0.000. Text that doesn't parse throws into the empty catch and leaves the quantity
        /// as it was.
        /// </summary>
        private void txt_Tot_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double pr = 0;
                double to = 0;
                pr = double.Parse(txt_Price.Text);
                to = double.Parse(txt_Tot.Text);
                if (pr != 0) txt_Quantity.Text = (to / pr).ToString("0.000");
                else txt_Quantity.Text = "0.000";
                // Once loading is over, this clicks the "caltot" button found among the controls
                // four parents up; a missing parent or button also lands in the empty catch.
                if (load) return;
                ((Button)this.Parent.Parent.Parent.Parent.Controls["caltot"]).PerformClick();
            }
            catch { }
        }

        private void cmb_Items_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (load) return;
            try
            {
                double Price = 0;
                // The price is looked up only for unsaved rows (Id "0" or empty): first
                // Kasia.getprice, then the ItemsPrices SellPrice when that gives 0. Writing
                // txt_Price then recomputes quantity through txt_Tot_TextChanged.
                if (lbl_Id.Text.Equals("0") || lbl_Id.Text.Equals(""))
                {
                    Price = Classes.Kasia.getprice(cmb_Items.SelectedValue.ToString());
                    if (Price == 0) Price = Classes.ItemsPrices.retreiveItemsPrice(1, cmb_Items.SelectedValue.ToString(), "", null).SellPrice;
                    txt_Price.Text = Price.ToString("0.000");
                }
            }
            catch { }
        }
        #endregion
        #region مرحلب

        /// <summary>
        /// Returns the row's total, not the unit price, or 0 when the text doesn't parse.
        /// </summary>
        public double getprice()
        {
            try
            {
                return double.Parse(txt_Tot.Text);
            }
            catch
            {
                return 0;
            }
        }

        #endregion
    }
}
