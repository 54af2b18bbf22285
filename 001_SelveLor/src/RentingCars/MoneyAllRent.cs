/*
 * A list screen of car bookings and rentals: the filters feed CarRent.GetAll, the grid shows the
 * result keyed by ID, and the total column is summed into lbl_Total.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SelveLor.Classes;

namespace SelveLor.RentingCars
{
    /// <summary>
    /// The cars' bookings and rentals (CarRent.GetAll) over two days, of a renter, back or not, with
    /// their total; a double click opens the rental.
    /// </summary>
    public class MoneyAllRent : Style.PlainScreen
    {
        readonly Label lbl_AccId;
        readonly ComboBox cmb_Type, cmb_Status;
        readonly DateTimePicker txt_Date1, txt_Date2;

        public MoneyAllRent() : base("التأجيرات", 2)
        {
            lbl_AccId = Account("AccId", "المستأجر");
            cmb_Type = Combo("cmb_Type", "النوع", "حجز", "تأجير", "الكل");
            cmb_Status = Combo("cmb_Status", "الحالة", "لم ترجع", "رجعت", "الكل");
            txt_Date1 = Date("txt_Date1", "من تاريخ", DateTime.Today.AddMonths(-1));
            txt_Date2 = Date("txt_Date2", "إلى تاريخ", DateTime.Today.AddMonths(1));
            Field("المجموع", lbl_Total);
            // The type starts on "All" (index 2). The renter starts empty and the dates span one
            // month either side of today.
            cmb_Type.SelectedIndex = 2;
            Button("btn_Show", "عرض", Properties.Resources.FunSearch, ShowRows);
            Button("btn_New", "جديد", Properties.Resources.FunNew, () => Open("CarRenting", "تأجير سيارة"));
            BackButton();
            ShowRows();
        }

        void ShowRows()
        {
            string f = Welcome.Globals.GlobalVars.DateOnlyFormat;
            // The type index passes as it is (0 booking, 1 rental, 2 all). The status maps to 'N'
            // (not returned), 'Y' (returned) or 'X' (all).
            DataTable rows = CarRent.GetAll(lbl_AccId.Text, txt_Date1.Value.ToString(f), txt_Date2.Value.ToString(f), cmb_Type.SelectedIndex,
                cmb_Status.SelectedIndex == 0 ? 'N' : cmb_Status.SelectedIndex == 1 ? 'Y' : 'X');
            Fill(rows, "ID");
            double total = 0;
            // Rows of 100 and 250.5 show "350.50".
            foreach (DataRow r in rows.Rows) total += Number(r["المجموع"]);
            lbl_Total.Text = total.ToString("0.00");
        }

        protected override void RowOpened(DataGridViewRow row)
        {
            // MoneyRent reads the digits of the form name, so this opens the rental with that ID.
            Open("CarRenting" + row.Cells["ID"].Value, "تأجير رقم " + row.Cells["ID"].Value);
        }
    }
}
