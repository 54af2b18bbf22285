using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Global;
using SelveLor.Welcome.Globals;

namespace SelveLor.Money
{
    /// <summary>
    /// The list of the entries (مستندات القيد) between two dates, through Money.MoneyBetween, with
    /// the total of those listed (Money.TotalInOutMoneyBetween): _Type1 the journal entries, _Type2 the receipt and
    /// payment vouchers (the filter: an account id), _Type3 the cheques' transfers, "الكل" every entry
    /// (the filter: an account id). The search panel's word (GlobalVars.SrchSerial) is searched in
    /// the notes. A double click opens the entry in its own screen.
    /// </summary>
    public class ByHandAll : Style.PlainScreen
    {
        public const string _Type1 = "1", _Type2 = "2", _Type3 = "3";
        readonly string type;
        readonly Label lbl_AccId;
        readonly TextBox txt_Search;
        readonly DateTimePicker txt_Date1, txt_Date2;
        readonly ComboBox cmb_Kind;

        public ByHandAll(string type, string filter) : base("مستندات القيد", 2)
        {
            this.type = type;
            txt_Date1 = Date("txt_Date1", "من تاريخ", new DateTime(DateTime.Today.Year, 1, 1));
            txt_Date2 = Date("txt_Date2", "إلى تاريخ", DateTime.Today);
            txt_Search = Box("txt_Search", "بحث في البيان", GlobalVars.SrchSerial);
            GlobalVars.SrchSerial = "";
            cmb_Kind = Combo("cmb_Kind", "النوع", "الكل", "سند قبض", "سند صرف", "نقدي", "خصم", "شيكات", "نقدي وشيكات");
            cmb_Kind.Enabled = type == _Type2;
            lbl_AccId = Account("AccId", "الحساب", "Account", filter);
            ((TextBox)lbl_AccId.Tag).Enabled = type == _Type2 || type == "الكل";
            Field("", lbl_Total);
            Button("btn_Show", "عرض", Properties.Resources.FunSearch, ShowRows);
            Button("btn_New", "جديد", Properties.Resources.FunNew, () =>
                Open(type == _Type2 ? "MoneyIn" : type == _Type3 ? "ChecksOperations" : "MoneyByHandNew", type == _Type2 ? "سند قبض" : "قيد جديد"));
            BackButton();
            txt_Search.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) ShowRows(); };
            ShowRows();
        }

        /// <summary>The money types that the list holds, as the condition MoneyBetween takes (ending in AND).</summary>
        string Condition()
        {
            switch (type)
            {
                case _Type1: return " money.MoneyType = 'ByHand' AND ";
                case _Type2: return " money.MoneyType IN ('MoneyIn', 'MoneyOut') AND ";
                case _Type3: return " money.MoneyType IN ('MoneyChckI', 'MoneyChckB') AND ";
                default: return "";
            }
        }

        async void ShowRows()
        {
            // MoneyBetween reads the account from the sixth character on, after either prefix.
            string account = type == _Type2 ? "InOut" + lbl_AccId.Text : type == "الكل" ? "All  " + lbl_AccId.Text : "";
            DataTable rows = await Classes.Money.MoneyBetween(Condition(), "", "", cmb_Kind.SelectedIndex, txt_Date1.Value, txt_Date2.Value, true, account, true, txt_Search.Text.Trim());
            Fill(rows, "MoneyType", "theinvoiceid");
            // The total of the entries found (their ids); none found, none summed.
            string ids = string.Join(",", rows.Rows.Cast<DataRow>().Select(r => r["#"]));
            lbl_Total.Text = "المجموع: " + (ids == "" ? "0.0" : Classes.Money.TotalInOutMoneyBetween(Condition(), "", "", Math.Min(cmb_Kind.SelectedIndex, 3), txt_Date1.Value, txt_Date2.Value, "", ids));
        }

        protected override void RowOpened(DataGridViewRow row)
        {
            OpenEntry(row.Cells["#"].Value.ToString());
        }

        /// <summary>Opens the entry in the screen of its kind (as the account statement opens it).</summary>
        public static void OpenEntry(string id)
        {
            string kind = Functions.GetVal("moneytype", "money", "moneyid", id, null);
            if (kind == Enums.MoneyType.MoneyIn.ToString() || kind == Enums.MoneyType.MoneyOut.ToString())
                Open(kind + id, "تعديل قيد");
            else if (kind == Enums.MoneyType.MoneyChckI.ToString() || kind == Enums.MoneyType.MoneyChckB.ToString())
                Open("ChecksOperations" + id, "حركات الشيكات");
            else if (IncomeOutcome.IncomesOutcomes.Screens.ContainsKey(kind))
                Open(IncomeOutcome.IncomesOutcomes.Screens[kind] + id, "تعديل قيد");
            else if (kind == Enums.MoneyType.Conversion.ToString())
                Open("MoneyCurrencyConversion" + id, "تحويل عملة");
            else if (kind.StartsWith("Invoice"))
            {
                GlobalVars.idParameter = Functions.GetVal("theInvoiceId", "moneydet", "moneyid", id, null);
                Open("InvoicesEdit", Functions.getLangStr("InvoiceEdit"));
            }
            else
                Open("MoneyByHandNew" + id, "تعديل قيد");
        }
    }
}
