/*
 * Lists saved insurances filtered by a date range on a chosen date column, a type, and the
 * customer and supplier accounts. It sums their amounts and opens the card for a double-clicked
 * row. ShowRows runs once from the constructor and again from the show button.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace SelveLor.Money.Insurances
{
    /// <summary>
    /// The insurances (Classes.GeneralInsurance.GetAllGeneralInsurances) whose date, start or end
    /// falls between two days, of a customer, a supplier or a type, with their total; a double
    /// click opens the insurance's card.
    /// </summary>
    public class InsuranceAll : Style.PlainScreen
    {
        /// <summary>
        /// Holds column names in the same order as the combo's three items, so the selected index
        /// picks the date column the search filters on.
        /// </summary>
        static readonly string[] dateTypes = { "InsuranceDate", "StartDate", "EndDate" };
        readonly ComboBox cmb_DateType;
        readonly DateTimePicker txt_Date1, txt_Date2;
        readonly Label lbl_Client, lbl_Income;
        readonly TextBox txt_Type;

        public InsuranceAll() : base("التأمينات", 2)
        {
            cmb_DateType = Combo("cmb_DateType", "حسب", "التاريخ", "بداية التأمين", "نهاية التأمين");
            txt_Date1 = Date("txt_Date1", "من تاريخ", DateTime.Today.AddYears(-1));
            txt_Date2 = Date("txt_Date2", "إلى تاريخ", DateTime.Today.AddYears(1));
            txt_Type = Box("txt_Type", "نوع التأمين");
            lbl_Client = Account("Client", "الزبون");
            lbl_Income = Account("Income", "المورد");
            Field("المجموع", lbl_Total);
            Button("btn_Show", "عرض", Properties.Resources.FunSearch, ShowRows);
            Button("btn_New", "جديد", Properties.Resources.FunNew, () => Open("InsuranceGeneral", "تأمين جديد"));
            BackButton();
            ShowRows();
        }

        void ShowRows()
        {
            // A null result becomes an empty table, so the grid clears and the total shows 0.00.
            DataTable rows = Classes.GeneralInsurance.GetAllGeneralInsurances(txt_Date1.Value.Date, txt_Date2.Value.Date, dateTypes[cmb_DateType.SelectedIndex],
                txt_Type.Text.Trim(), lbl_Client.Text, lbl_Income.Text) ?? new DataTable();
            Fill(rows);
            double total = 0;
            // The total adds the amount column of every row returned, e.g. rows of 500 and 750.5
            // show 1250.50.
            foreach (DataRow r in rows.Rows) total += Number(r["قيمة التأمين"]);
            lbl_Total.Text = total.ToString("0.00");
        }

        protected override void RowOpened(DataGridViewRow row)
        {
            // Opens by the name "InsuranceGeneral" followed by the row's insurance number, whereas
            // the new button opens the same name with no number, giving a blank card.
            Open("InsuranceGeneral" + row.Cells["رقم التأمين"].Value, "تأمين رقم " + row.Cells["رقم التأمين"].Value);
        }
    }
}
