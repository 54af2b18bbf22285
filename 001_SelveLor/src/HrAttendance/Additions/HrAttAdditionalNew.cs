/*
 * Shows one grid row per allowance or deduction kind, with the chosen employee's value for the
 * chosen period kind and month, and writes the edited values back. Changing the employee, the
 * period kind or the month reloads the employee's stored records into values, keyed by kind id,
 * and rebuilds the grid. Save walks the grid rows and matches each one to its stored record
 * through that same dictionary, so it relies on the last LoadRows having run for the current
 * selection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;

namespace SelveLor.HrAttendance.Additions
{
    /// <summary>
    /// The allowances and deductions of an employee (table hrattadditionalnew, Classes.
    /// HrAttAdditionalNew): a row for each kind of the table HrAddDisc (its name, whether it adds
    /// or deducts, its own value) with the employee's value, fixed ("E", every month) or of the
    /// chosen month only ("D"); the save keeps the values given and drops those emptied.
    /// </summary>
    public class HrAttAdditionalNew : Style.PlainScreen
    {
        /// <summary>
        /// Index-aligned with the entries of cmb_Kind: index 0 gives "E" and index 1 gives "D".
        /// </summary>
        static readonly string[] Kinds = { "E", "D" };
        readonly ComboBox cmb_Employee = EmployeeList();
        readonly ComboBox cmb_Kind;
        readonly DateTimePicker dtp_Month = new DateTimePicker { Name = "dtp_Month" };
        /// <summary>
        /// Stored records by kind id (ADId) for the current selection. Every LoadRows replaces it,
        /// and Save reads it to choose between insert, update and delete.
        /// </summary>
        Dictionary<long, Classes.HrAttAdditionalNew> values = new Dictionary<long, Classes.HrAttAdditionalNew>();

        public HrAttAdditionalNew() : base("الإضافات والخصومات", 1)
        {
            BackButton();
            Field("الموظف", cmb_Employee);
            cmb_Kind = Combo("cmb_Kind", "النوع", "ثابتة كل شهر", "لهذا الشهر");
            Field("الشهر", dtp_Month);
            cmb_Employee.SelectedIndexChanged += (s, e) => LoadRows();
            cmb_Kind.SelectedIndexChanged += (s, e) => LoadRows();
            dtp_Month.ValueChanged += (s, e) => LoadRows();
            Button("btn_Save", "حفظ", Properties.Resources.FunSave, () => Save());
            dgv.ReadOnly = false;
            // Runs after each binding so that only the value column stays editable, because
            // refilling the grid resets the per-column flags.
            dgv.DataBindingComplete += (s, e) => { foreach (DataGridViewColumn c in dgv.Columns) c.ReadOnly = c.Name != "القيمة"; };
            LoadRows();
        }

        void LoadRows()
        {
            values = Classes.HrAttAdditionalNew.AllHrAddDic(Selected(cmb_Employee), dtp_Month.Value, Kinds[cmb_Kind.SelectedIndex]);
            var rows = new DataTable();
            rows.Columns.Add("Id", typeof(long));
            foreach (string c in new[] { "البند", "النوع", "القيمة الافتراضية" }) rows.Columns.Add(c);
            rows.Columns.Add("القيمة", typeof(double));
            foreach (HrAddDisc kind in HrAddDisc.AllHrAddDic())
                rows.Rows.Add(kind.Id, kind.ANAME, kind.AType ? "إضافة" : "خصم", kind.AVal, values.ContainsKey(kind.Id) ? values[kind.Id].Val : 0);
            Fill(rows, "Id");
        }

        void Save()
        {
            if (Selected(cmb_Employee) == "") return;
            dgv.EndEdit();
            foreach (DataRow r in Rows())
            {
                long kind = (long)r["Id"];
                Classes.HrAttAdditionalNew value = values.ContainsKey(kind) ? values[kind] : new Classes.HrAttAdditionalNew();
                value.EmpId = Selected(cmb_Employee);
                value.ADId = kind;
                value.HRDate = dtp_Month.Value.Date;
                value.isActive = Kinds[cmb_Kind.SelectedIndex];
                value.Val = Number(r["القيمة"]);
                // A non-zero value is inserted when it was never stored (Id 0) and updated
                // otherwise. A zero deletes a stored record, and a zero on an unstored kind writes
                // nothing. For example, entering 0 for a stored kind removes that record.
                if (value.Val != 0) { if (value.Id == 0) value.insert(); else value.update(); }
                else if (value.Id != 0) value.delete();
            }
            LoadRows();
            Message("تم الحفظ بنجاح", false);
        }
    }
}
