/*
 * Shows one editable cost row: two accounts, a currency with its rate, a cost type, an item scope,
 * a note and an amount. The constructor reads the decimal-places option, then LoadCost24 either
 * fills the boxes from a given Cost24 or starts a new one with a copy of the form's currency.
 * GetCost24 writes the boxes back into that same Cost24 and rebuilds its money details as two
 * entries: the first account carries the amount as MoneyPos and the second as MoneyNeg, both
 * multiplied by the rate. On resize the boxes are laid out by weight, and their widths and
 * positions are copied to the labels LC1 to LC9 in the P_CostHeader panel beside P2.
 */
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Orders;
using SelveLor.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SelveLor.Itqan2024.Helper24.Cost
{
    public partial class Cost24Control : UserControl
    {
        Panel P2;
        Cost24 cost24;
        Currency Crr;
        /// <summary>
        /// Number format for the amount box. An option value of 3 turns it into "0.000"; values of
        /// 0 or 1 keep "0.0".
        /// </summary>
        string DecimalPlaces = "0.0";
        Orders24 form;
        /// <summary>
        /// lbl is zero-based, so the row label shows lbl + 1. form must be assigned before
        /// LoadCost24 runs, because a new row copies form.Crr.
        /// </summary>
        public Cost24Control(int lbl, Orders24 form, Panel P2, Cost24 cost24 = null)
        {
            InitializeComponent();
            var valus = SystemOptions.GetVal("Decimal-Places");
            // int.Parse throws if the option is not a whole number.
            if (int.Parse(valus) > 1)
            {
                DecimalPlaces = "0.";
                for (int i = 0; i < int.Parse(valus); i++)
                    DecimalPlaces += "0";
            }
            txt_NegVal.Tag = valus;
            this.form = form;
            Anchor = (AnchorStyles.Left | AnchorStyles.Right);
            Left = 0;
            this.P2 = P2;
            this.cost24 = cost24;
            LoadCost24();
            lbl_Number.Text = (lbl + 1).ToString();
            // Rows alternate between two backgrounds, based on how many controls P2 holds when
            // this row is built.
            if (P2.Controls.Count % 2 != 0)
                ControlsStyle.PanelBackground(PP, 9);
            else
                ControlsStyle.PanelBackground(PP, 0);

            #region Properity
            new A_Searcher(PP, P2, txt_AccountString1, lbl_accid1,
                lbl_accid1, txt_AccountString1, "AccountChild", 4, 4);
            new A_Searcher(PP, P2, txt_AccountString2, lbl_accid2,
                lbl_accid2, txt_AccountString2, "AccountChild", 4, 4);
            new A_Searcher(PP, P2, txt_CurrStr, txt_CurrVal,
                lbl_CurrId, txt_CurrVal, "CurrVal", 4, 4);
            #endregion
            // A loaded row already got its type from LoadCost24, so only a new row defaults to the
            // first entry.
            if (cost24 == null)
                cmb.SelectedIndex = 0;
        }
        void LoadCost24()
        {
            if (cost24 == null)
            {
                cost24 = new Cost24();
                Crr = SelveLor.Global.Functions.CopyObject(form.Crr);
            }
            else
            {
                Crr = Currency.RetreiveCurrency(cost24.money.CurrId.ToString());
                // When details exist, at least two are expected: index 0 is the first account and
                // index 1 the second, the same order GetCost24 adds them in.
                if (cost24.money.MoneyDetailList.Count > 0)
                {
                    var stockNegative = cost24.money.MoneyDetailList[0];
                    var stockPositive = cost24.money.MoneyDetailList[1];
                    txt_AccountString1.Text = Classes.Accounts.RetreiveAccountString(stockNegative.theAccountId);
                    lbl_accid1.Text = stockNegative.theAccountId;
                    txt_AccountString2.Text = Classes.Accounts.RetreiveAccountString(stockPositive.theAccountId);
                    lbl_accid2.Text = stockPositive.theAccountId;
                }
                // The enum value is used as the combo index, so the enum order must match the
                // order of the combo items.
                cmb.SelectedIndex = (int)cost24.CostType;
                txt_Items.Text = cost24.Items;
                txt_Note.Text = cost24.Note;
            }
            txt_CurrStr.Enabled = false;
            txt_CurrStr.Text = Crr.CurrString;
            // Setting this label fires lbl_CurrId_TextChanged, which loads Crr again from the id.
            lbl_CurrId.Text = Crr.CurrId.ToString();
            txt_CurrVal.Text = cost24.money.CurrVal.ToString(Vars.CurrencyAccuracy);
            txt_CurrStr.Enabled = true;
            // The stored amount is divided by the rate to undo GetCost24's multiplication. For
            // example, MoneyPos 150 at rate 1.5 shows as 100.0. With no details, or a zero rate on
            // Crr, the format string itself is shown as the zero value.
            if (Crr.CurrVal == 0 || cost24.money.MoneyDetailList.Count == 0)
                txt_NegVal.Text = DecimalPlaces;
            else
                txt_NegVal.Text = ((double)cost24.money.MoneyDetailList[0].MoneyPos / cost24.money.CurrVal).ToString(DecimalPlaces);
            ChangeBackGround();
        }
        /// <summary>
        /// Changes the held cost24 in place and returns the same instance.
        /// </summary>
        public Cost24 GetCost24()
        {
            cost24.CostType = (Enums.CostType)cmb.SelectedIndex;
            cost24.Items = txt_Items.Text;
            cost24.Note = txt_Note.Text;
            var m = cost24.money;
            m.MoneyType = Enums.MoneyType.ByHand.ToString();
            m.MoneyString = "مصروفات فواتير";
            // If no currency was picked, currency id 1 with rate 1 is used.
            if (!string.IsNullOrWhiteSpace(lbl_CurrId.Text))
            {
                m.CurrId = int.Parse(lbl_CurrId.Text);
                m.CurrVal = double.Parse(txt_CurrVal.Text);
            }
            else
            {
                m.CurrId = 1;
                m.CurrVal = 1;
            }
            m.MoneyDetailList.Clear();
            MoneyDet firstStock = new MoneyDet(),
                secondtStock = new MoneyDet();
            firstStock.theAccountId = lbl_accid1.Text;
            secondtStock.theAccountId = lbl_accid2.Text;
            // A blank amount gives zero on both sides. Any other text that is not a number makes
            // double.Parse throw.
            if (txt_NegVal.Text.Trim().Equals(""))
            {
                firstStock.MoneyPos = 0;
                secondtStock.MoneyPos = 0;
            }
            else
            {
                firstStock.MoneyPos = double.Parse(txt_NegVal.Text);
                secondtStock.MoneyNeg = double.Parse(txt_NegVal.Text);
            }
            double val;
            // If the rate text fails to parse, val stays 0 and both amounts become zero. For
            // example, amount 100 at rate 1.5 stores 150 on each side.
            double.TryParse(txt_CurrVal.Text, out val);
            firstStock.MoneyPos *= val;
            secondtStock.MoneyNeg *= val;
            m.MoneyDetailList.Add(firstStock);
            m.MoneyDetailList.Add(secondtStock);
            cost24.money = m;
            return cost24;
        }

        /// <summary>
        /// A gray number marks a row that has been saved (Id not 0).
        /// </summary>
        public void ChangeBackGround()
        {
            if (cost24.Id == 0)
                lbl_Number.BackColor = Color.Transparent;
            else
                lbl_Number.BackColor = Color.Gray;
        }

        /// <summary>
        /// The delete menu is attached only to saved rows, and a new menu is built on each mouse
        /// press.
        /// </summary>
        private void lbl_Number_MouseDown(object sender, MouseEventArgs e)
        {
            if (cost24.Id != 0)
            {
                ContextMenuStrip contextMenuStrip = new ContextMenuStrip();
                contextMenuStrip.Font = ControlsStyle.coconFont[3];
                contextMenuStrip.Items.Add("حذف");
                contextMenuStrip.Items[0].Click += Del_Click;
                lbl_Number.ContextMenuStrip = contextMenuStrip;
            }
        }

        private void Del_Click(object sender, EventArgs e)
        {
            // After confirmation, deletes the cost record and then its money record if it has one.
            // It then resets the accounts, type and amount and swaps in a fresh Cost24, so the
            // next GetCost24 builds a new record. Currency, items and note are left as they are.
            if (Style.ScreenMessages.GetPanel("هل تود الحذف فعلاً ؟", "تأكيد حذف", true, true, true))
            {
                cost24.Delete();
                if (cost24.money != null && cost24.money.MoneyId != 0)
                {
                    cost24.money.PermenantDeleteMoney();
                    cost24.money.MoneyId = 0;
                }
                txt_AccountString1.Text = "";
                txt_AccountString2.Text = "";
                lbl_accid1.Text = "";
                lbl_accid2.Text = "";
                cmb.SelectedIndex = 0;
                txt_NegVal.Text = "0.0";
                cost24 = new Cost24();
                ChangeBackGround();
            }
        }
        /// <summary>
        /// The leading "0" lets an empty box parse as 0, while ".5" becomes "0.5".
        /// </summary>
        public double getVal()
        {
            return double.Parse("0" + txt_NegVal.Text);
        }
        public void SetFocusTo(string name)
        {
            if (name.Equals("AccountString"))
                txt_AccountString1.Focus();
            else if (name.Equals("Pos"))
                txt_NegVal.Focus();
        }
        /// <summary>
        /// Enter moves focus like Tab. Suppressing the key stops the box from handling Enter
        /// itself.
        /// </summary>
        private void txt_AccountString_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                System.Windows.Forms.SendKeys.Send("{TAB}");
                e.SuppressKeyPress = e.Handled = true;
            }
        }

        private void txt_Items_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Keeps Crr matching the currency id the searcher writes into this label.
        /// </summary>
        private void lbl_CurrId_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(lbl_CurrId.Text))
                return;
            Crr = Currency.RetreiveCurrency(lbl_CurrId.Text);
        }

        /// <summary>
        /// Any layout error is swallowed, and the header is still synced afterwards.
        /// </summary>
        private void PP_Resize(object sender, EventArgs e)
        {
            try
            {
                if (PP.Width == 0 || PP.Height == 0)
                    return;
                SearcherWidth();
                List<Control> cntrols = new List<Control>(new Control[]
                {
                    txt_Note , cmb, txt_Items , txt_CurrStr , txt_CurrVal ,txt_NegVal
                });
                // Weights pair with the controls by position. Both lists are reversed together so
                // the pairs stay aligned.
                List<double> toalPorpor = new List<double>(new double[] {
                    2.0,
                    1.5,
                    1.5,
                    1.0,
                    1.0,
                    1.0,
                });

                cntrols.Reverse();
                toalPorpor.Reverse();
                // The proportional boxes fill the space to the left of the second account box.
                ControlsStyle.setBoxesBounds(txt_AccountString1.Top, txt_AccountString1.Height, 2, null, 3, txt_AccountString2.Left + 5, toalPorpor.ToArray(), cntrols.ToArray());
                cntrols.ForEach(it => it.Visible = true);
            }
            catch
            { }
            CopyProperityForParent();
        }
        private void CopyProperityForParent()
        {
            try
            {
                // Header labels LC1 to LC9 follow the order of this list. If the header or a label
                // is missing, the exception is ignored.
                var cons = P2.Parent.Controls["P_CostHeader"];
                List<Control> cntrols = new List<Control>(new Control[]
                {
                    lbl_Number ,txt_AccountString1 ,txt_AccountString2 ,txt_Note , cmb, txt_Items ,
                    txt_CurrStr , txt_CurrVal ,txt_NegVal
                });
                for (int i = 0; i < cntrols.Count; i++)
                {
                    cons.Controls[string.Format("LC{0}", i + 1)].Width = cntrols[i].Width;
                    cons.Controls[string.Format("LC{0}", i + 1)].Left = cntrols[i].Left;
                }
            }
            catch { }
        }
        private void SearcherWidth()
        {
            if (PP.Width == 0 || PP.Height == 0)
                return;
            // Each account box gets 22% of the row width, so 801 px gives 176 px. The boxes are
            // placed right to left from the number label with 5 px gaps.
            int width = (int)(PP.Width * 0.22);
            txt_AccountString1.Width = width;
            txt_AccountString1.Left = lbl_Number.Left - txt_AccountString1.Width - 5;
            txt_AccountString2.Width = txt_AccountString1.Width;
            txt_AccountString2.Left = txt_AccountString1.Left - txt_AccountString2.Width - 5;
        }
    }
}
