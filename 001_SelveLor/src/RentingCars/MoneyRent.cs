/*
 * Editing screen of one rental. The constructor builds the fields, hooks every priced field to a
 * live total, and loads a rental when mode is 1. The money figures are properties recomputed from
 * the boxes on each read, so the total, the saved figures and the entry always agree. Save
 * validates, rejects clashes, then writes the entry, the rental and its money row in that order.
 * Delete removes them in the reverse order and closes the tab.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;

namespace SelveLor.RentingCars
{
    /// <summary>
    /// A car's rental or booking (Classes.CarRent), "CarRenting" + its id (new without one): the car
    /// (a resource of the type Car), the renter, from when to when, the daily charge, the meters and
    /// whether the car is back; its money (Classes.MoneyRent): the rent for the hours, the extra
    /// kilometres, the damage, the discount and the VAT, charged to the renter in an entry against
    /// the income account. A car booked or rented over the same days is refused. Its payment is a
    /// receipt voucher from the renter (GlobalVars.InOutAccount) that the rental keeps (GlobalVars.RentID).
    /// </summary>
    public class MoneyRent : Style.PlainScreen
    {
        readonly Label lbl_CarId, lbl_AccId, lbl_Income;
        readonly ComboBox cmb_Type, cmb_Status;
        readonly DateTimePicker txt_From, txt_To;
        readonly TextBox txt_Daily, txt_OutMeter, txt_InMeter, txt_Info, txt_KM, txt_Damage, txt_Discount, txt_Vat, txt_Total;
        CarRent rent = new CarRent();
        Classes.MoneyRent money = new Classes.MoneyRent();
        Classes.Money entry = new Classes.Money();

        public MoneyRent(int mode, string rentId) : base("تأجير سيارة", 4, false)
        {
            lbl_CarId = Account("CarId", "السيارة", "Resource");
            lbl_AccId = Account("AccId", "المستأجر");
            cmb_Type = Combo("cmb_Type", "النوع", "حجز", "تأجير");
            cmb_Status = Combo("cmb_Status", "الحالة", "لم ترجع", "رجعت");
            txt_From = Field("من", new DateTimePicker { Name = "txt_From" });
            txt_To = Field("إلى", new DateTimePicker { Name = "txt_To" });
            Style.ControlsStyle.DateTimePicker_LangProblem(txt_From, "DateTime");
            Style.ControlsStyle.DateTimePicker_LangProblem(txt_To, "DateTime");
            txt_From.Value = DateTime.Today.AddHours(8);
            txt_To.Value = txt_From.Value.AddDays(1);
            txt_Daily = Box("txt_Daily", "الأجرة اليومية", "0");
            lbl_Income = Account("Income", "حساب الإيراد", "Account", UserParameter.CurrentUser.DefSellBox ?? "");
            txt_OutMeter = Box("txt_OutMeter", "العداد عند الخروج", "0");
            txt_InMeter = Box("txt_InMeter", "العداد عند الرجوع", "0");
            txt_KM = Box("txt_KM", "بدل كيلومترات", "0");
            txt_Damage = Box("txt_Damage", "أضرار", "0");
            txt_Discount = Box("txt_Discount", "خصم", "0");
            txt_Vat = Box("txt_Vat", "الضريبة %", "0");
            txt_Total = Box("txt_Total", "المجموع");
            txt_Total.ReadOnly = true;
            txt_Info = Box("txt_Info", "معلومات إضافية");
            // The meters and the extra information do not take part in the total, so only these
            // fields recompute it.
            foreach (Control c in new Control[] { txt_From, txt_To, txt_Daily, txt_KM, txt_Damage, txt_Discount, txt_Vat })
                c.TextChanged += (s, e) => txt_Total.Text = Total().ToString("0.00");
            Button("btn_Save", "حفظ", Properties.Resources.FunSave, Save);
            Button("btn_Pay", "دفعة", Properties.Resources.FunNew, () =>
            {
                // A payment needs a saved rental. The ID and the renter are set in the globals
                // before the receipt screen opens.
                if (rent.ID == 0) { Message("احفظ التأجير أولا"); return; }
                Welcome.Globals.GlobalVars.RentID = rent.ID.ToString();
                Welcome.Globals.GlobalVars.InOutAccount = rent.AccId;
                Open("MoneyIn", "سند قبض");
            });
            Button("btn_Delete", "حذف", Properties.Resources.DeleteIco, Delete);
            Button("btn_All", "التأجيرات", Properties.Resources.NotesAll, () => Open("MoneyAllRent", "التأجيرات"));
            BackButton();
            // The account card's new rental: "RentX" + the renter's id + "-" + his name.
            if ((rentId ?? "").StartsWith("RentX"))
            {
                // "RentX1020-Name" becomes "1020-Name" after Substring(5), and Split then leaves
                // "1020".
                SetAccount(lbl_AccId, rentId.Substring(5).Split('-')[0]);
                return;
            }
            // The id may come after a word ("CarRentingRent" + id from the account statement).
            string id = new string((rentId ?? "").Where(char.IsDigit).ToArray());
            if (mode == 1 && id != "") ShowRent(id);
        }

        /// <summary>
        /// A return time before the start counts as 0 hours.
        /// </summary>
        double Hours => Math.Max(0, (txt_To.Value - txt_From.Value).TotalHours);

        /// <summary>
        /// The rent is charged by the hour: 36 hours at 120 a day is 36 × 120 / 24 = 180. A daily
        /// charge that does not parse gives 0.
        /// </summary>
        double Rent => Number(txt_Daily, out double daily) ? Math.Round(Hours * daily / 24, 2) : 0;

        double BeforeVat => Rent + Value(txt_KM) + Value(txt_Damage) - Value(txt_Discount);

        /// <summary>
        /// With a rent of 180, KM 20, damage 0 and discount 10, BeforeVat is 190. At 15% the VAT is
        /// 28.5, so Total is 218.5.
        /// </summary>
        double Vat => Math.Round(BeforeVat * Value(txt_Vat) / 100, 2);

        double Total() => BeforeVat + Vat;

        /// <summary>
        /// An empty or unreadable box counts as 0.
        /// </summary>
        static double Value(TextBox box) => Number(box, out double v) ? v : 0;

        void ShowRent(string id)
        {
            rent = new CarRent();
            rent.RetrieveCarRent(id);
            // An ID that is not found leaves the screen as a new rental.
            if (rent.ID == 0) return;
            money = new Classes.MoneyRent();
            money.RetrieveMoneyRent(rent.ID.ToString());
            // A rental with no entry gets a new one, which Save then creates.
            entry = Classes.Money.retreiveMoney(rent.MoneyId) ?? new Classes.Money();
            LLL.Text = "تأجير رقم " + rent.ID;
            SetAccount(lbl_CarId, rent.ResId.ToString(), Classes.Resources.retreiveResourceString(rent.ResId.ToString()));
            SetAccount(lbl_AccId, rent.AccId);
            // The income account is the entry's first line that is not the renter's. Without such
            // a line the default account stays.
            SetAccount(lbl_Income, entry.MoneyDetailList.FirstOrDefault(d => d.theAccountId != rent.AccId)?.theAccountId ?? lbl_Income.Text);
            // CType 1 selects "rental"; any other value shows as a booking.
            cmb_Type.SelectedIndex = rent.CType == 1 ? 1 : 0;
            cmb_Status.SelectedIndex = rent.RentStatus == 'Y' ? 1 : 0;
            txt_From.Value = rent.ReturnDate;
            txt_To.Value = rent.CarInBy;
            txt_Daily.Text = rent.DailyCharges.ToString();
            txt_OutMeter.Text = rent.OutMeter.ToString();
            txt_InMeter.Text = rent.InMeter.ToString();
            txt_Info.Text = rent.AddInfo;
            txt_KM.Text = money.InsteadKM.ToString();
            txt_Damage.Text = money.Damage.ToString();
            txt_Discount.Text = money.Discount.ToString();
            // The VAT percent is rebuilt from the stored amounts: 28.5 × 100 / 190 = 15. A zero
            // base gives 0 and avoids dividing by zero.
            txt_Vat.Text = money.TotBeforeVat == 0 ? "0" : Math.Round(money.Vat * 100 / money.TotBeforeVat, 2).ToString();
        }

        void Save()
        {
            // The checks run in order: car and renter, then the dates, then the daily charge, then
            // the income account. The first one that fails stops the save with its message.
            if (!int.TryParse(lbl_CarId.Text, out int car) || lbl_AccId.Text == "") { Message("اختر السيارة والمستأجر"); return; }
            if (txt_To.Value <= txt_From.Value) { Message("تاريخ الرجوع قبل الخروج"); return; }
            if (!Number(txt_Daily, out double daily) || daily < 0) { Message("أدخل الأجرة اليومية"); return; }
            if (lbl_Income.Text == "") { Message("اختر حساب الإيراد"); return; }
            // Clashes are matched by the car's name from the box in lbl_CarId.Tag, not by its ID.
            // The rental's own ID is excluded, so saving it again does not clash with itself.
            string name = ((TextBox)lbl_CarId.Tag).Text;
            DataTable busy = CarRent.GetConflict(txt_From.Value.ToString(Welcome.Globals.GlobalVars.DateTimeFormat), txt_To.Value.ToString(Welcome.Globals.GlobalVars.DateTimeFormat), "Car");
            if (busy.Rows.Cast<DataRow>().Any(r => r["الاسم"].ToString() == name && Convert.ToInt64(r["ID"]) != rent.ID)) { Message("السيارة محجوزة في هذه الأيام"); return; }
            rent.ResId = car;
            rent.AccId = lbl_AccId.Text;
            rent.CType = cmb_Type.SelectedIndex;
            rent.RentStatus = cmb_Status.SelectedIndex == 1 ? 'Y' : 'N';
            // The start time is stored both as ReturnDate and as CarOutBy, and ShowRent reads it
            // back from ReturnDate.
            rent.ReturnDate = rent.CarOutBy = txt_From.Value;
            rent.CarInBy = txt_To.Value;
            rent.noofHours = Math.Round(Hours, 2);
            rent.DailyCharges = daily;
            rent.OutMeter = (int)Value(txt_OutMeter);
            rent.InMeter = (int)Value(txt_InMeter);
            rent.AddInfo = txt_Info.Text;
            // The entry is written first so its MoneyId can be stored on the rental. If it fails,
            // nothing else is written.
            if (!SaveEntry(entry, Enums.MoneyType.ByHand.ToString(), "تأجير " + name, txt_From.Value, rent.AccId, true, lbl_Income.Text, Total()))
            { Message("لم يتم الحفظ"); return; }
            rent.MoneyId = entry.MoneyId;
            if (!(rent.ID == 0 ? rent.insert() : rent.update())) { Message("لم يتم الحفظ"); return; }
            // The money row points to rent.ID, so it is written only after the rental.
            money.CarRentId = rent.ID;
            money.InsteadOfRenting = Rent;
            money.InsteadKM = Value(txt_KM);
            money.Damage = Value(txt_Damage);
            money.Discount = Value(txt_Discount);
            money.TotBeforeVat = BeforeVat;
            money.Vat = Vat;
            if (money.ID == 0) money.insert(); else money.update();
            LLL.Text = "تأجير رقم " + rent.ID;
            Message("تم الحفظ", false);
        }

        void Delete()
        {
            if (rent.ID == 0) { Message("التأجير غير محفوظ"); return; }
            if (!Style.ScreenMessages.GetPanel("حذف", "هل تريد حذف التأجير وقيده؟", true, true, false)) return;
            // The entry and the money row are removed before the rental, and only if they were
            // ever saved.
            if (entry.MoneyId != 0) entry.PermenantDeleteMoney();
            if (money.ID != 0) money.delete();
            rent.delete();
            Message("تم الحذف", false);
            Welcome.StartForm.myHome.TabClose(false);
        }
    }
}
