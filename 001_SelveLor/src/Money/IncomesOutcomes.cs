using System;
using System.Linq;
using System.Windows.Forms;

namespace SelveLor.Money
{
    /// <summary>
    /// The incomes and expenses (الإيرادات والمصاريف: the entries of IncomeOutcome.IncomesOutcomes, of
    /// one kind or all) between two dates, through Money.MoneyBetween, with their total; a double
    /// click opens the entry, the buttons a new one of each kind.
    /// </summary>
    public class IncomesOutcomes : Style.PlainScreen
    {
        static readonly string[] types = IncomeOutcome.IncomesOutcomes.Screens.Keys.ToArray();
        readonly ComboBox cmb_Kind;
        readonly DateTimePicker txt_Date1, txt_Date2;
        readonly TextBox txt_Search;

        /// <param name="kind">the kind shown first: 0 to 3 one of the four kinds, any other all</param>
        public IncomesOutcomes(int mode, int kind) : base("الإيرادات والمصاريف", 2)
        {
            cmb_Kind = Combo("cmb_Kind", "النوع", "إيراد", "مصروف", "إيراد مع دفعة", "مصروف مع دفعة", "الكل");
            cmb_Kind.SelectedIndex = kind >= 0 && kind < 4 ? kind : 4;
            txt_Date1 = Date("txt_Date1", "من تاريخ", DateTime.Today.AddMonths(-1));
            txt_Date2 = Date("txt_Date2", "إلى تاريخ", DateTime.Today);
            txt_Search = Box("txt_Search", "بحث في البيان");
            Field("المجموع", lbl_Total);
            Button("btn_Show", "عرض", Properties.Resources.FunSearch, ShowRows);
            Button("btn_Income", "إيراد", Properties.Resources.FunNew, () => Open("MoneyIncomesNew", "إيراد"));
            Button("btn_Outcome", "مصروف", Properties.Resources.FunNew, () => Open("MoneyOutcomesNew", "مصروف"));
            BackButton();
            cmb_Kind.SelectedIndexChanged += (s, e) => ShowRows();
            ShowRows();
        }

        async void ShowRows()
        {
            string[] kinds = cmb_Kind.SelectedIndex < 4 ? new[] { types[cmb_Kind.SelectedIndex] } : types;
            string condition = " money.MoneyType IN ('" + string.Join("', '", kinds) + "') AND ";
            Fill(await Classes.Money.MoneyBetween(condition, "", "", 0, txt_Date1.Value, txt_Date2.Value, true, "", true, txt_Search.Text.Trim()), "theinvoiceid");
            lbl_Total.Text = Classes.Money.TotalInOutMoneyBetween(condition, "", "", 0, txt_Date1.Value, txt_Date2.Value, "", "");
        }

        protected override void RowOpened(DataGridViewRow row)
        {
            ByHandAll.OpenEntry(row.Cells["#"].Value.ToString());
        }
    }
}
