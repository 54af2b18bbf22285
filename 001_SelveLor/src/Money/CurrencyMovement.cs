using System;
using System.Linq;
using SelveLor.Classes;

namespace SelveLor.Money
{
    /// <summary>
    /// The movements of the currencies' rates (حركات العملات: each change of a rate, its old and new
    /// value and when, kept in CurrenyMovement by the currencies' table) of one currency or all,
    /// between two dates (CurrenyMovement.DTAllCurrenyMovement).
    /// </summary>
    public class CurrencyMovement : Style.PlainScreen
    {
        readonly System.Windows.Forms.ComboBox cmb_Curr;
        readonly System.Windows.Forms.DateTimePicker txt_Date1, txt_Date2;
        readonly Currency[] currencies = Currency.AllCurrency().ToArray();

        public CurrencyMovement() : base("حركات العملات", 1)
        {
            cmb_Curr = Combo("cmb_Curr", "العملة", new[] { "الكل" }.Concat(currencies.Select(c => c.CurrString)).ToArray());
            txt_Date1 = Date("txt_Date1", "من تاريخ", DateTime.Today.AddMonths(-1));
            txt_Date2 = Date("txt_Date2", "إلى تاريخ", DateTime.Today);
            Button("btn_Show", "عرض", Properties.Resources.FunSearch, ShowRows);
            BackButton();
            cmb_Curr.SelectedIndexChanged += (s, e) => ShowRows();
            ShowRows();
        }

        void ShowRows()
        {
            string f = Welcome.Globals.GlobalVars.DateOnlyFormat;
            string id = cmb_Curr.SelectedIndex <= 0 ? "0" : currencies[cmb_Curr.SelectedIndex - 1].CurrId.ToString();
            Fill(new CurrenyMovement().DTAllCurrenyMovement(id, txt_Date1.Value.ToString(f), txt_Date2.Value.ToString(f)));
        }
    }
}
