/*
 * Edits one car maintenance order together with its money entry and its status log. ShowOrder
 * loads the order, its entry and the log, and fills the fields; the log's first row gives the
 * company, which is remembered so Save can tell whether it changed. Save checks the inputs, copies
 * the fields into the order, and writes the entry first so its MoneyId can be stored on the order.
 * It then inserts or updates the order, adds a log row when the order is new or its status or
 * company changed, and reloads. Delete removes the order and its entry and closes the tab.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;

namespace SelveLor.Money.MaintenanceCar
{
    /// <summary>
    /// A car's maintenance order (Classes.MaintenanceCar), "MaintenanceCar" + its id: the car, the
    /// customer and guarantor, the problem, its cause and solution, the state (مفتوح / مغلق, as the
    /// list MaintenanceAllCar filters them), the status and the company that repairs it, each status
    /// kept in the log (maintenancelog); its estimated cost is charged to the customer in an entry of
    /// the type MaintCar against the income account, the entry that the customer's statement shows
    /// with the car and the status.
    /// </summary>
    public class MaintenanceCar : Style.PlainScreen
    {
        readonly Label lbl_CarId, lbl_AccId, lbl_Income;
        readonly TextBox txt_Guarantor, txt_Status, txt_Company, txt_Cost, txt_Cause, txt_Problem, txt_Solution, txt_Notes;
        readonly DateTimePicker txt_Start, txt_End;
        readonly ComboBox cmb_State;
        /// <summary>
        /// Id 0 marks a new order; ShowOrder replaces it with the loaded one.
        /// </summary>
        Classes.MaintenanceCar order = new Classes.MaintenanceCar();
        /// <summary>
        /// Holds the order's entry, kept between loads so Save updates the same entry rather than
        /// adding another.
        /// </summary>
        Classes.Money money = new Classes.Money();
        /// <summary>
        /// Holds the company as last loaded from the log, compared on save to decide whether to
        /// write a new log row.
        /// </summary>
        string company = "";

        public MaintenanceCar(string maintenanceId) : base("جديد صيانة", 4)
        {
            lbl_CarId = Account("CarId", "السيارة", "Resource");
            lbl_AccId = Account("AccId", "الزبون");
            txt_Guarantor = Box("txt_Guarantor", "الكفيل");
            cmb_State = Combo("cmb_State", "الوضع", "مفتوح", "مغلق");
            txt_Status = Box("txt_Status", "الحالة");
            txt_Company = Box("txt_Company", "الشركة");
            txt_Start = Date("txt_Start", "تاريخ البدء", DateTime.Today);
            txt_End = Date("txt_End", "تاريخ الانتهاء", DateTime.Today);
            txt_Cost = Box("txt_Cost", "التكلفة المقدرة", "0");
            // Preset to the user's default sale box, or left empty when there is none.
            lbl_Income = Account("Income", "حساب الإيراد", "Account", UserParameter.CurrentUser.DefSellBox ?? "");
            txt_Cause = Box("txt_Cause", "السبب");
            txt_Problem = Box("txt_Problem", "المشكلة");
            txt_Solution = Box("txt_Solution", "الحل");
            txt_Notes = Field("ملاحظات", new TextBox { Name = "txt_Notes" }, 3);
            Button("btn_Save", "حفظ", Properties.Resources.FunSave, Save);
            Button("btn_Delete", "حذف", Properties.Resources.DeleteIco, Delete);
            Button("btn_All", "الصيانات", Properties.Resources.NotesAll, () => Open("MaintenanceAllCar", "صيانة السيارات"));
            BackButton();
            if (long.TryParse(maintenanceId, out long id) && id > 0) ShowOrder(id.ToString());
        }

        void ShowOrder(string id)
        {
            order = new Classes.MaintenanceCar();
            order.retreiveMaintenance(id);
            // An id that loads nothing returns here with a blank order, so a following Save would
            // create a new one.
            if (order.MaintenanceId == 0) return;
            money = Classes.Money.retreiveMoney(order.MoneyId) ?? new Classes.Money();
            // The title shows the entry's TypeCNTR when it has one, otherwise the order's own id.
            LLL.Text = "صيانة رقم " + (money.TypeCNTR == 0 ? order.MaintenanceId : money.TypeCNTR);
            SetAccount(lbl_CarId, order.ResourceId, order.ResourceString);
            SetAccount(lbl_AccId, order.AccId);
            // The income account is the first line of the entry whose account is not the
            // customer's; with no such line the field keeps its current value, such as the default
            // box.
            SetAccount(lbl_Income, money.MoneyDetailList.FirstOrDefault(d => d.theAccountId != order.AccId)?.theAccountId ?? lbl_Income.Text);
            txt_Guarantor.Text = order.Guarantor;
            cmb_State.SelectedItem = order.State;
            txt_Status.Text = order.Status;
            txt_Start.Value = order.StartDate;
            txt_End.Value = order.EndDate;
            txt_Cost.Text = order.ETCost;
            txt_Cause.Text = order.Cause;
            txt_Problem.Text = order.Problem;
            txt_Solution.Text = order.Solution;
            txt_Notes.Text = order.Notes;
            // The log's rows of the car (the items' orders share the log's numbers).
            System.Data.DataTable log = MaintenanceNew.MaintenaceItemSerialLog.Log(order.MaintenanceId.ToString(), order.ResourceId, "");
            Fill(log, "AccId", "ItemId");
            // The log's first row supplies the company; an empty log gives an empty company.
            txt_Company.Text = company = log.Rows.Count > 0 ? log.Rows[0]["الشركة"].ToString() : "";
        }

        void Save()
        {
            if (lbl_CarId.Text == "" || lbl_AccId.Text == "") { Message("اختر السيارة والزبون"); return; }
            if (!Number(txt_Cost, out double cost) || cost < 0) { Message("أدخل التكلفة"); return; }
            if (cost > 0 && lbl_Income.Text == "") { Message("اختر حساب الإيراد"); return; }
            // Decided before the fields are copied, because it compares the stored status with the
            // field; a new order always gets a log row.
            bool logIt = order.MaintenanceId == 0 || order.Status != txt_Status.Text || txt_Company.Text != company;
            order.ResourceId = lbl_CarId.Text;
            // The car's shown name is read from the text box held in the label's Tag.
            order.ResourceString = ((TextBox)lbl_CarId.Tag).Text;
            order.AccId = lbl_AccId.Text;
            order.Guarantor = txt_Guarantor.Text;
            order.State = cmb_State.SelectedItem.ToString();
            order.Status = txt_Status.Text;
            order.StartDate = txt_Start.Value.Date;
            order.EndDate = txt_End.Value.Date;
            order.ETCost = cost.ToString();
            order.Cause = txt_Cause.Text;
            order.Problem = txt_Problem.Text;
            order.Solution = txt_Solution.Text;
            order.Notes = txt_Notes.Text;
            // The income account can be empty only when the cost is 0, and then the customer
            // stands on both sides of the entry.
            if (!SaveEntry(money, Enums.MoneyType.MaintCar.ToString(), "صيانة سيارة " + order.ResourceString, order.StartDate, order.AccId, true, lbl_Income.Text == "" ? order.AccId : lbl_Income.Text, cost))
            { Message("لم يتم الحفظ"); return; }
            // Stored after the entry is written, because a new entry has its MoneyId only then.
            order.MoneyId = money.MoneyId;
            bool isNew = order.MaintenanceId == 0;
            if (!(isNew ? order.insert() : order.update())) { Message("لم يتم الحفظ"); return; }
            if (logIt)
                new MaintenanceLog { MaintId = order.MaintenanceId, AccId = order.AccId, ItemId = order.ResourceId, ItemString = order.ResourceString, ItemSerial = "",
                    Status = order.Status, Company = txt_Company.Text, LogDate = DateTime.Now }.insert();
            // Only a new order is announced through RowAdded, as MNT followed by its id.
            if (isNew) Welcome.Globals.GlobalVars.RowAdded = "MNT" + order.MaintenanceId;
            // Reloading picks up the new id, the title counter and the log's company, so a second
            // Save compares against what was just written.
            ShowOrder(order.MaintenanceId.ToString());
            Message("تم الحفظ", false);
        }

        void Delete()
        {
            if (order.MaintenanceId == 0) { Message("الصيانة غير محفوظة"); return; }
            if (!Style.ScreenMessages.GetPanel("حذف", "هل تريد حذف الصيانة وقيدها؟", true, true, false)) return;
            // The order and its entry are deleted together by their ids.
            Classes.MaintenanceCar.Permenantdelete(order.MaintenanceId.ToString(), order.MoneyId.ToString());
            Message("تم الحذف", false);
            Welcome.StartForm.myHome.TabClose(false);
        }
    }
}
