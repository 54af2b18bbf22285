/*
 * Edits one item maintenance order, its money entry, its status log, and which of the customer's
 * sale invoices belong to it. ShowOrder loads the order, its entry and the company from the log,
 * then ShowInvoices lists the invoices with a tick column; changing the customer also reruns
 * ShowInvoices. Save checks the inputs, copies the fields, rewrites the entry, inserts or updates
 * the order, and logs a status or company change. It then links or unlinks each invoice whose tick
 * no longer matches its stored MaintenanceId. Delete removes the order and its entry and closes
 * the tab.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;

namespace SelveLor.Money.MaintenanceNew
{
    /// <summary>
    /// An item's maintenance order (أمر صيانة, Classes.MaintenanceNew), "MaintenanceForm" + its id:
    /// the item and its serial, the customer and guarantor, the problem, its cause and solution, the
    /// state (مفتوح / مغلق), the status and the company that repairs it, each status kept in the log
    /// (maintenancelog). Its entry (Maint) puts the order on the customer's statement; the
    /// customer's sale invoices ticked in the grid are the order's invoices (invoices.MaintenanceId),
    /// which the statement shows under it.
    /// </summary>
    public class MaintenanceForm : Style.PlainScreen
    {
        readonly Label lbl_ItemId, lbl_AccId;
        readonly TextBox txt_Serial, txt_Guarantor, txt_Status, txt_Company, txt_Cost, txt_Cause, txt_Problem, txt_Solution, txt_Notes;
        readonly DateTimePicker txt_Start, txt_End;
        readonly ComboBox cmb_State;
        /// <summary>
        /// Id 0 marks a new order; ShowOrder replaces it with the loaded one, and Save inserts or
        /// updates according to it.
        /// </summary>
        Classes.MaintenanceNew order = new Classes.MaintenanceNew();
        /// <summary>
        /// Holds the order's entry, kept between loads so an edit updates the same entry.
        /// </summary>
        Classes.Money money = new Classes.Money();
        /// <summary>
        /// Holds the company as last loaded from the log, compared on save to decide whether a new
        /// log row is written.
        /// </summary>
        string company = "";

        public MaintenanceForm(string maintenanceId) : base("أمر صيانة", 4)
        {
            lbl_ItemId = Account("ItemId", "الصنف", "Item");
            txt_Serial = Box("txt_Serial", "السيريال");
            lbl_AccId = Account("AccId", "الزبون");
            txt_Guarantor = Box("txt_Guarantor", "الكفيل");
            cmb_State = Combo("cmb_State", "الوضع", "مفتوح", "مغلق");
            txt_Status = Box("txt_Status", "الحالة");
            txt_Company = Box("txt_Company", "الشركة");
            txt_Cost = Box("txt_Cost", "التكلفة المقدرة", "0");
            txt_Start = Date("txt_Start", "تاريخ البدء", DateTime.Today);
            txt_End = Date("txt_End", "تاريخ الانتهاء", DateTime.Today);
            txt_Cause = Box("txt_Cause", "السبب");
            txt_Problem = Box("txt_Problem", "المشكلة");
            txt_Solution = Box("txt_Solution", "الحل");
            txt_Notes = Field("ملاحظات", new TextBox { Name = "txt_Notes" }, 3);
            Button("btn_Save", "حفظ", Properties.Resources.FunSave, Save);
            Button("btn_Delete", "حذف", Properties.Resources.DeleteIco, Delete);
            Button("btn_Log", "السجل", Properties.Resources.File, () => { if (order.MaintenanceId != 0) Open("MaintenanceItemSerialLog" + order.MaintenanceId, "سجل الصيانة"); });
            Button("btn_All", "أوامر الصيانة", Properties.Resources.NotesAll, () => Open("MaintenanceAllForm", "أوامر الصيانة"));
            BackButton();
            // Picking another customer reloads the invoice list, which drops any ticks not yet
            // saved.
            lbl_AccId.TextChanged += (s, e) => ShowInvoices();
            if (long.TryParse(maintenanceId, out long id) && id > 0) ShowOrder(id.ToString());
        }

        /// <summary>The customer's sale invoices: those of the order ticked, and those of no order.</summary>
        void ShowInvoices()
        {
            DataTable rows = Invoices.allInvoicesByMaintenanceId(order.MaintenanceId.ToString(), lbl_AccId.Text);
            // Merge adds the second table's rows to the first; when the tables have a primary key,
            // rows with the same key are combined rather than doubled.
            rows.Merge(Invoices.allInvoicesByDate("", lbl_AccId.Text));
            // The tick column is inserted at position 0 so it is the grid's first column.
            rows.Columns.Add("اختار", typeof(bool)).SetOrdinal(0);
            // A row is ticked only for a saved order whose id equals the row's MaintenanceId, so
            // on a new order every row starts unticked.
            foreach (DataRow r in rows.Rows) r["اختار"] = order.MaintenanceId != 0 && Convert.ToInt64(r["MaintenanceId"]) == order.MaintenanceId;
            // With no customer chosen, Clone gives the same columns with no rows and the grid is
            // empty; Save later reads the InvoiceId and MaintenanceId cells from this grid.
            FillTicked(lbl_AccId.Text == "" ? rows.Clone() : rows, "InvoiceId", "MaintenanceId");
        }

        void ShowOrder(string id)
        {
            order = new Classes.MaintenanceNew();
            order.retreiveMaintenance(id);
            if (order.MaintenanceId == 0) return;
            money = Classes.Money.retreiveMoney(order.MoneyId) ?? new Classes.Money();
            LLL.Text = "أمر صيانة رقم " + (money.TypeCNTR == 0 ? order.MaintenanceId : money.TypeCNTR);
            SetAccount(lbl_ItemId, order.ItemId, order.ItemString);
            txt_Serial.Text = order.ItemSerial;
            SetAccount(lbl_AccId, order.AccId);
            txt_Guarantor.Text = order.Guarantor;
            cmb_State.SelectedItem = order.State;
            txt_Status.Text = order.Status;
            txt_Cost.Text = order.ETCost;
            txt_Start.Value = order.StartDate;
            txt_End.Value = order.EndDate;
            txt_Cause.Text = order.Cause;
            txt_Problem.Text = order.Problem;
            txt_Solution.Text = order.Solution;
            txt_Notes.Text = order.Notes;
            // Unlike the car form, the log is read with the item's serial as well, and only its
            // first row is used.
            DataTable log = MaintenaceItemSerialLog.Log(id, order.ItemId, order.ItemSerial);
            txt_Company.Text = company = log.Rows.Count > 0 ? log.Rows[0]["الشركة"].ToString() : "";
            ShowInvoices();
        }

        void Save()
        {
            if (lbl_ItemId.Text == "" || lbl_AccId.Text == "") { Message("اختر الصنف والزبون"); return; }
            if (!Number(txt_Cost, out double cost) || cost < 0) { Message("أدخل التكلفة"); return; }
            // Both flags are fixed before the order's fields change: logIt compares the stored
            // status and the remembered company with the fields.
            bool isNew = order.MaintenanceId == 0, logIt = isNew || order.Status != txt_Status.Text || txt_Company.Text != company;
            order.ItemId = lbl_ItemId.Text;
            order.ItemString = ((TextBox)lbl_ItemId.Tag).Text;
            order.ItemSerial = txt_Serial.Text;
            order.AccId = lbl_AccId.Text;
            order.Guarantor = txt_Guarantor.Text;
            order.State = cmb_State.SelectedItem.ToString();
            order.Status = txt_Status.Text;
            order.ETCost = cost.ToString();
            order.StartDate = txt_Start.Value.Date;
            order.EndDate = txt_End.Value.Date;
            order.Cause = txt_Cause.Text;
            order.Problem = txt_Problem.Text;
            order.Solution = txt_Solution.Text;
            order.Notes = txt_Notes.Text;
            // The order's entry on the customer's statement (the statement shows it with no amount).
            money.MoneyType = Enums.MoneyType.Maint.ToString();
            money.MoneyString = "صيانة " + order.ItemString;
            money.MoneyDate = order.StartDate;
            // The detail lines are rebuilt on every save as a single line for the customer with no
            // amount set.
            money.MoneyDetailList.Clear();
            money.MoneyDetailList.Add(new MoneyDet { theAccountId = order.AccId, MoneyDetType = Enums.MoneyDetailType.Cash.ToString(), MoneyDetString = money.MoneyString });
            // The entry uses the same new-or-update choice as the order, so a new order always
            // gets a new entry.
            if (!(isNew ? money.Insert() : money.Update())) { Message("لم يتم الحفظ"); return; }
            order.MoneyId = money.MoneyId;
            if (!(isNew ? order.insert() : order.update())) { Message("لم يتم الحفظ"); return; }
            if (logIt)
                new MaintenanceLog { MaintId = order.MaintenanceId, AccId = order.AccId, ItemId = order.ItemId, ItemString = order.ItemString, ItemSerial = order.ItemSerial,
                    Status = order.Status, Company = txt_Company.Text, LogDate = DateTime.Now }.insert();
            // Ends any edit in progress so that a tick just clicked is in the cell's value before
            // the rows are read.
            dgv.EndEdit();
            foreach (DataGridViewRow r in dgv.Rows)
            {
                // A ticked row links to this order and an unticked one to 0, which frees the
                // invoice from any order.
                int link = r.Cells["اختار"].Value is bool b && b ? (int)order.MaintenanceId : 0;
                // Only rows whose link differs from the stored MaintenanceId are written. For
                // example, an invoice stored with 0 and now ticked on order 15 is updated to 15,
                // while one already on 15 and still ticked is left alone.
                if (Convert.ToInt64(r.Cells["MaintenanceId"].Value) != link)
                    new Invoices { InvoiceId = Convert.ToInt64(r.Cells["InvoiceId"].Value), MaintenanceId = link }.updateMaint();
            }
            if (isNew) Welcome.Globals.GlobalVars.RowAdded = "MNT" + order.MaintenanceId;
            // Reloading shows the new id and title and lists the invoices as now saved.
            ShowOrder(order.MaintenanceId.ToString());
            Message("تم الحفظ", false);
        }

        void Delete()
        {
            if (order.MaintenanceId == 0) { Message("الصيانة غير محفوظة"); return; }
            if (!Style.ScreenMessages.GetPanel("حذف", "هل تريد حذف أمر الصيانة وقيده؟", true, true, false)) return;
            Classes.MaintenanceNew.Permenantdelete(order.MaintenanceId.ToString(), order.MoneyId.ToString());
            Message("تم الحذف", false);
            Welcome.StartForm.myHome.TabClose(false);
        }
    }
}
