/*
 * Shows one editable money-detail row: a negative amount, a currency rate, a note and an account,
 * numbered and striped by its position in P2. The constructor fills the fields from a Currency and
 * a MoneyDet, then attaches searchers for the account and currency boxes. getmoneyDet writes the
 * fields back into that same MoneyDet, scaling the amounts by the rate.
 */
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Style;
using System;
using System.Windows.Forms;

namespace SelveLor.Orders
{
    public partial class OrderEXPControl : UserControl
    {
        Panel P2; MoneyDet moneyDet; Currency Crr;
        /// <summary>
        /// lbl is zero-based, so 0 shows as "1". A null moneydet is replaced by a new MoneyDet, so
        /// getmoneyDet always has an object to fill.
        /// </summary>
        public OrderEXPControl(int lbl, Panel P2, Currency Crr, MoneyDet moneydet = null)
        {
            this.InitializeComponent();
            this.Crr = Crr;
            this.Left = 0;
            this.P2 = P2;
            moneyDet = moneydet;
            LoadMoneyDet();
            this.lbl_Number.Text = (lbl + 1).ToString();
            // The row background depends on whether P2 already holds an odd or even number of
            // controls.
            if(P2.Controls.Count%2!=0)ControlsStyle.PanelBackground(panel1, 9, 4);
            else ControlsStyle.PanelBackground(panel1, 0, 4);
            new A_Searcher(this.panel1, P2, txt_AccountString,lbl_accid,lbl_accid, txt_AccountString, "AccountChild", 4, 4);
            new A_Searcher(this.panel1, P2, txt_CurrStr, txt_CurrVal, lbl_CurrId, txt_CurrVal, "CurrVal", 4, 4);
        }

        private void LoadMoneyDet()
        {
            txt_CurrStr.Enabled= false;
            txt_CurrStr.Text = Crr.CurrString;
            lbl_CurrId.Text = Crr.CurrId.ToString();
            txt_CurrVal.Text = Crr.CurrVal.ToString(Vars.CurrencyAccuracy);
            txt_CurrStr.Enabled = true;
            if (moneyDet == null) moneyDet = new MoneyDet();
            else txt_AccountString.Text = Classes.Accounts.RetreiveAccountString(moneyDet.theAccountId);
            lbl_accid.Text = moneyDet.theAccountId;
            txt_NoteStr.Text = moneyDet.MoneyDetString;
            // Amounts are shown divided by the rate, so MoneyNeg 50 at CurrVal 2.5 shows "20.00".
            // A zero rate shows "0.00" instead.
            if (Crr.CurrVal == 0) txt_NegVal.Text = "0.00";
            else txt_NegVal.Text = (moneyDet.MoneyNeg/ Crr.CurrVal).ToString("0.00");
        }

        public MoneyDet getmoneyDet()
        {
            moneyDet.theAccountId = lbl_accid.Text;
            moneyDet.MoneyDetString = txt_NoteStr.Text;
            if (txt_NegVal.Text.Trim().Equals("")) moneyDet.MoneyNeg = 0;
            else { double.TryParse(txt_NegVal.Text, out double neg); moneyDet.MoneyNeg = neg; }
            // The amounts are multiplied back by the rate in the box, so 20.00 at 2.5 gives 50.
            // Unparseable text counts as 0.
            double.TryParse(txt_CurrVal.Text, out double Crr);
            moneyDet.MoneyPos *= Crr;
            moneyDet.MoneyNeg *= Crr;
            return moneyDet;
        }
        public double getVal() 
        { 
            // The "0" prefix turns empty text into 0, while "12.5" still reads as 12.5.
            return double.Parse("0"+txt_NegVal.Text);
        }

        public void SetFocusTo(string name)
        {
            if (name.Equals("AccountString")) txt_AccountString.Focus();
            else if (name.Equals("Pos")) txt_NegVal.Focus();
        }

        private void txt_AccountString_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves focus like Tab, and suppressing the key keeps it out of the text box.
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
                e.Handled = e.SuppressKeyPress = true;
            }
        }

    }
}
