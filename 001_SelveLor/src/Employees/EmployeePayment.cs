/*
 * The day view builds its own DataTable from Classes.EmployeePayment.AllEmployeesPayment. Its
 * hidden Id and MoneyId columns carry the saved payment and its voucher, and only price, hours and
 * workplace are editable. Save walks those rows: a row with hours writes or updates a two-line
 * Salary voucher for hours × price and then the payment that points to it; a saved row whose hours
 * drop to zero or below is deleted with its voucher. The all view binds the month's data straight
 * to the grid and can overlay a report. LoadRows runs again after every change of date, employee
 * or data.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;

namespace SelveLor.Employees
{
    /// <summary>
    /// The employees' daily hours (table employeepayment, Classes.EmployeePayment): "تسجيل اليومية"
    /// lists every employee on the chosen day with his hour price, hours and workplace (a project);
    /// the save keeps each row with hours and its voucher of the day (Salary: the employee's account
    /// is owed hours x price, against the wages' account chosen), and drops the rows whose hours were
    /// cleared. "عرض الكل" (all) lists the month's saved days, of one employee or all, and prints the
    /// period's account of each employee (hours, cost, paid, remaining). With addEmployee the screen
    /// also adds an employee (name and hour price) to the day's list.
    /// </summary>
    public class EmployeePayment : Style.PlainScreen
    {
        /// <summary>
        /// Fixed at construction; it chooses the layout and which branch of LoadRows runs.
        /// </summary>
        readonly bool all;
        readonly DateTimePicker dtp_Date = new DateTimePicker { Name = "dtp_Date" };
        readonly Label lbl_WageAccId = new Label { Name = "lbl_WageAccId", Visible = false };
        readonly ComboBox cmb_Employee;
        readonly TextBox txt_Name = new TextBox { Name = "txt_Name" }, txt_Cost = new TextBox { Name = "txt_Cost" };
        /// <summary>
        /// Hidden, and given the grid's bounds below; PrintPeriod shows it over the grid, and
        /// LoadRows hides it again.
        /// </summary>
        readonly Microsoft.Reporting.WinForms.ReportViewer report = new Microsoft.Reporting.WinForms.ReportViewer { Name = "report", Visible = false };

        public EmployeePayment(string paymentId, bool all, bool addEmployee) : base(all ? "عرض يومية الموظفين" : addEmployee ? "إضافة موظف" : "تسجيل اليومية", 1)
        {
            BackButton();
            this.all = all;
            // With a payment id, the screen opens on that payment's date.
            if (!string.IsNullOrWhiteSpace(paymentId))
            {
                var saved = new Classes.EmployeePayment();
                saved.retreiveEmployeePayment(paymentId);
                dtp_Date.Value = saved.MDate;
            }
            Field(all ? "الشهر" : "التاريخ", dtp_Date);
            dtp_Date.ValueChanged += (s, e) => LoadRows();
            if (all)
            {
                cmb_Employee = Field("الموظف", EmployeeList(true));
                cmb_Employee.SelectedIndexChanged += (s, e) => LoadRows();
                Button("btn_Print", "طباعة", Properties.Resources.FunPrint, () => PrintPeriod());
            }
            else
            {
                Searcher("txt_WageAcc", "حساب الأجور", lbl_WageAccId, "Account");
                if (addEmployee)
                {
                    Field("اسم الموظف", txt_Name);
                    Field("سعر الساعة", txt_Cost);
                    Button("btn_AddEmp", "إضافة موظف", Properties.Resources.FunNew, () => AddEmployee());
                }
                Button("btn_Save", "حفظ", Properties.Resources.FunSave, () => Save());
                dgv.ReadOnly = false;
            }
            report.Bounds = dgv.Bounds;
            PP.Controls.Add(report);
            LoadRows();
        }

        void LoadRows()
        {
            report.Visible = false;
            if (all)
            {
                // The date is passed with the selected employee, and the returned data is bound as
                // it is.
                dgv.DataSource = Classes.EmployeePayment.AllEmployeesPaymentDGV(dtp_Date.Value.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat), Selected(cmb_Employee));
                return;
            }
            var rows = new DataTable();
            rows.Columns.Add("Id", typeof(long));
            rows.Columns.Add("MoneyId", typeof(long));
            rows.Columns.Add("رقم الموظف");
            rows.Columns.Add("اسم الموظف");
            rows.Columns.Add("سعر الساعة", typeof(double));
            rows.Columns.Add("عدد الساعات", typeof(double));
            rows.Columns.Add("الورشة");
            foreach (var p in Classes.EmployeePayment.AllEmployeesPayment(dtp_Date.Value.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat)))
                rows.Rows.Add(p.Id, p.MoneyId, p.EmployeeId, p.EmpNameDump, p.Cost, p.NoHour, p.WorkPlace == "" ? "1" : p.WorkPlace);
            // The columns are rebuilt on every load, with auto-generation off, so each DataTable
            // column maps by DataPropertyName and the project list is fresh.
            dgv.Columns.Clear();
            dgv.AutoGenerateColumns = false;
            foreach (DataColumn c in rows.Columns)
            {
                // ProjectId is cast to text so the combo's values have the same type as the text
                // workplace column they are bound to.
                DataGridViewColumn column = c.ColumnName == "الورشة"
                    ? new DataGridViewComboBoxColumn { DataSource = Table("SELECT CAST(ProjectId AS CHAR) AS ProjectId, ProjectString FROM projects WHERE IFNULL(isActive,'Y') <> 'N';"), ValueMember = "ProjectId", DisplayMember = "ProjectString" }
                    : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                column.Name = column.HeaderText = column.DataPropertyName = c.ColumnName;
                // Id and MoneyId stay in the rows but are hidden; Save uses them to choose between
                // insert and update.
                column.Visible = c.ColumnName != "Id" && c.ColumnName != "MoneyId";
                column.ReadOnly = c.ColumnName == "رقم الموظف" || c.ColumnName == "اسم الموظف";
                dgv.Columns.Add(column);
            }
            dgv.DataSource = rows;
        }

        /// <summary>Keeps the day's rows with hours (each with its voucher) and drops the cleared ones.</summary>
        void Save()
        {
            // Commits the cell being edited so its value is in the table before the rows are read.
            dgv.EndEdit();
            DataRow[] rows = Rows();
            // The wages account is required only if some row has hours; a save that only clears
            // rows needs none.
            if (rows.Any(r => Number(r["عدد الساعات"]) > 0) && lbl_WageAccId.Text == "")
            {
                Message("اختر حساب الأجور");
                return;
            }
            int saved = 0;
            foreach (DataRow r in rows)
            {
                var payment = new Classes.EmployeePayment
                {
                    Id = (long)r["Id"], MoneyId = (long)r["MoneyId"], EmployeeId = r["رقم الموظف"].ToString(), Cost = Number(r["سعر الساعة"]),
                    NoHour = Number(r["عدد الساعات"]), WorkPlace = r["الورشة"].ToString(), MDate = dtp_Date.Value.Date
                };
                // The existing voucher is loaded first so it is updated or deleted rather than
                // duplicated.
                Classes.Money money = payment.MoneyId > 0 ? Classes.Money.retreiveMoney(payment.MoneyId) : null;
                if (payment.NoHour <= 0)
                {
                    // An unsaved row without hours is skipped; a saved one is deleted together
                    // with its voucher.
                    if (payment.Id == 0) continue;
                    payment.delete();
                    money?.delete();
                    continue;
                }
                string account = Classes.Accounts.GetAccountByEmpId(payment.EmployeeId).AccountId;
                // "0" means the employee has no linked account; the row is skipped with a message,
                // and the loop goes on, so several messages can appear.
                if (account == "0")
                {
                    Message("لا يوجد حساب للموظف " + r["اسم الموظف"]);
                    continue;
                }
                money = money ?? new Classes.Money();
                money.MoneyType = Enums.MoneyType.Salary.ToString();
                money.MoneyString = "يومية " + r["اسم الموظف"];
                money.MoneyDate = payment.MDate;
                // A workplace that is not a number goes to project 1.
                money.MoneyPrjId = long.TryParse(payment.WorkPlace, out long project) ? project : 1;
                // e.g. 8 hours at 12.5 gives 100: MoneyPos 100 on the wages account and MoneyNeg
                // 100 on the employee's.
                double amount = payment.NoHour * payment.Cost;
                // The detail list is rebuilt from scratch for both insert and update.
                money.MoneyDetailList = new System.Collections.Generic.List<MoneyDet> {
                    new MoneyDet { theAccountId = lbl_WageAccId.Text, MoneyPos = amount, MoneyNeg = 0, MoneyDetString = money.MoneyString },
                    new MoneyDet { theAccountId = account, MoneyPos = 0, MoneyNeg = amount, MoneyDetString = money.MoneyString } };
                // If the voucher is not written, the payment is not written either and is not
                // counted.
                if (!(money.MoneyId > 0 ? money.Update() : money.Insert())) continue;
                // MoneyId is read after Insert; the payment's link to its voucher relies on that
                // value.
                payment.MoneyId = money.MoneyId;
                if (payment.Id == 0 ? payment.insert() : payment.update()) saved++;
            }
            // Reloading brings in the new Ids and MoneyIds, so the next save updates these rows
            // instead of inserting them.
            LoadRows();
            Message("تم حفظ (" + saved + ") من اليومية", false);
        }

        void AddEmployee()
        {
            if (txt_Name.Text.Trim() == "")
            {
                Message("أدخل اسم الموظف");
                return;
            }
            // A null result means the employee was not created.
            if (NewEmployee("", txt_Name.Text.Trim(), Number(txt_Cost.Text)) == null)
            {
                Message("لم تتم إضافة الموظف");
                return;
            }
            txt_Name.Text = txt_Cost.Text = "";
            LoadRows();
            Message("تمت إضافة الموظف", false);
        }

        /// <summary>The month's account of each employee: his days, hours and cost, what he was paid and what remains.</summary>
        void PrintPeriod()
        {
            // Runs from the first day of the chosen month to the day before the next month's
            // first; any day of a 30-day month gives the 1st through the 30th.
            DateTime first = new DateTime(dtp_Date.Value.Year, dtp_Date.Value.Month, 1);
            report.LocalReport.DataSources.Clear();
            // The data source name "DS" must match the dataset name in the report definition for
            // the data to reach it.
            report.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DS",
                Classes.EmployeePayment.AttendanceData(first.ToString("yyyy-MM-dd"), first.AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd"))));
            report.RefreshReport();
            report.Visible = true;
            report.BringToFront();
        }
    }
}
