using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;

namespace SelveLor.Employees
{
    /// <summary>
    /// The employees' salaries of a month (table employeessalaries): every employee (of the category,
    /// his hierarchy, when one is given) with the salary of his last contract or salary change
    /// (employeeslog), else his cost; the save pays the month to those not paid yet, each salary row
    /// with its voucher (EmpSalary, file the row: the employee's account is owed the salary against
    /// the salaries' account chosen). "*id" opens the month of that salary row (as a voucher of the
    /// statement does); "حذف" takes the chosen paid salary back with its voucher.
    /// </summary>
    public class EmployeesSalaries : Style.PlainScreen
    {
        readonly string category = "", salaryId = "";
        readonly DateTimePicker dtp_Date = new DateTimePicker { Name = "dtp_Date" };
        readonly Label lbl_SalaryAccId = new Label { Name = "lbl_SalaryAccId", Visible = false };

        public EmployeesSalaries(string cat) : base("رواتب الموظفين", 1)
        {
            BackButton();
            if (cat.StartsWith("*")) salaryId = cat.Substring(1);
            else category = cat;
            if (salaryId != "")
            {
                DataTable saved = Table("SELECT TransDate FROM employeessalaries WHERE Id = @id;", "@id", salaryId);
                if (saved.Rows.Count > 0) dtp_Date.Value = (DateTime)saved.Rows[0][0];
            }
            Field("الشهر", dtp_Date);
            Searcher("txt_SalaryAcc", "حساب الرواتب", lbl_SalaryAccId, "Account");
            dtp_Date.ValueChanged += (s, e) => LoadRows();
            Button("btn_Save", "صرف", Properties.Resources.FunSave, () => Pay());
            Button("btn_Delete", "حذف", Properties.Resources.DeleteIco, () => DeleteSalary());
            dgv.ReadOnly = false;
            dgv.DataBindingComplete += (s, e) =>
            {
                foreach (DataGridViewRow r in dgv.Rows)
                    r.ReadOnly = Convert.ToInt64(r.Cells["Id"].Value) > 0;
                if (dgv.Columns.Contains("رقم الموظف")) dgv.Columns["رقم الموظف"].ReadOnly = dgv.Columns["اسم الموظف"].ReadOnly = true;
                // The salary that was opened is the chosen row.
                foreach (DataGridViewRow r in dgv.Rows)
                    if (salaryId != "" && r.Cells["Id"].Value.ToString() == salaryId) dgv.CurrentCell = r.Cells["اسم الموظف"];
            };
            LoadRows();
        }

        void LoadRows()
        {
            Fill(Table("SELECT e.EmployeeId AS 'رقم الموظف', e.EmployeeString AS 'اسم الموظف', IFNULL(s.Id, 0) AS Id, " +
                "IFNULL(s.Salary, IFNULL((SELECT EValue FROM employeeslog WHERE EmpID = e.EmployeeId AND EOpName <> '1' ORDER BY Id DESC LIMIT 1), e.CostPerHour)) AS 'الراتب', " +
                "IFNULL(s.Note, '') AS 'ملاحظة', IF(s.Id IS NULL, '', 'مصروف') AS 'الحالة' " +
                "FROM employees AS e LEFT JOIN employeessalaries AS s ON s.EmpId = e.EmployeeId AND YEAR(s.TransDate) = @y AND MONTH(s.TransDate) = @m " +
                "WHERE e.EmployeeId <> '0'" + (category == "" ? "" : " AND e.hierarchy = @cat") + " ORDER BY CAST(e.EmployeeId AS UNSIGNED), e.EmployeeId;",
                "@y", dtp_Date.Value.Year, "@m", dtp_Date.Value.Month, "@cat", category), "Id");
        }

        /// <summary>Pays the month's salary to each employee not paid yet: the salary row and its voucher.</summary>
        void Pay()
        {
            dgv.EndEdit();
            DataRow[] due = Rows().Where(r => Convert.ToInt64(r["Id"]) == 0 && Number(r["الراتب"]) > 0).ToArray();
            if (due.Length > 0 && lbl_SalaryAccId.Text == "")
            {
                Message("اختر حساب الرواتب");
                return;
            }
            int paid = 0;
            foreach (DataRow r in due)
            {
                string account = Classes.Accounts.GetAccountByEmpId(r["رقم الموظف"].ToString()).AccountId;
                if (account == "0")
                {
                    Message("لا يوجد حساب للموظف " + r["اسم الموظف"]);
                    continue;
                }
                double salary = Number(r["الراتب"]);
                Execute("INSERT INTO employeessalaries (EmpId, TransDate, Salary, Note) VALUES (@emp, @date, @salary, @note);",
                    "@emp", r["رقم الموظف"], "@date", dtp_Date.Value.Date, "@salary", salary, "@note", r["ملاحظة"]);
                long id = Convert.ToInt64(Global.Functions.GetVal("LAST_INSERT_ID()", "DUAL"));
                var money = new Classes.Money { MoneyType = Enums.MoneyType.EmpSalary.ToString(), MoneyString = "راتب " + r["اسم الموظف"], MoneyDate = dtp_Date.Value.Date, FileId = id };
                money.MoneyDetailList = new List<MoneyDet> {
                    new MoneyDet { theAccountId = lbl_SalaryAccId.Text, MoneyPos = salary, MoneyNeg = 0, MoneyDetString = money.MoneyString },
                    new MoneyDet { theAccountId = account, MoneyPos = 0, MoneyNeg = salary, MoneyDetString = money.MoneyString } };
                if (money.Insert()) paid++;
            }
            LoadRows();
            Message("تم صرف (" + paid + ") رواتب", false);
        }

        void DeleteSalary()
        {
            DataRow r = Current();
            if (r == null || Convert.ToInt64(r["Id"]) == 0) return;
            string id = r["Id"].ToString();
            foreach (Classes.Money money in Classes.Money.RetreiveListEmpSalaryMoney(id)) money.delete();
            Execute("DELETE FROM employeessalaries WHERE Id = @id;", "@id", id);
            LoadRows();
            Message("تم حذف الراتب", false);
        }
    }
}
