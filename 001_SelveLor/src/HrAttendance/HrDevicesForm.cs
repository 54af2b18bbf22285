using System.Collections.Generic;
using System.Data;
using System.Linq;
using SelveLor.Classes.Database;

namespace SelveLor.HrAttendance
{
    /// <summary>
    /// The attendance clocks that the attendance screens read: their addresses and ports, kept in the
    /// option Attendance-IP as "address:port" separated by commas (an address alone takes the clock's
    /// own port). A row is added at the list's end; "حفظ" keeps the rows that have an address.
    /// </summary>
    public class HrDevicesForm : Style.PlainScreen
    {
        public HrDevicesForm() : base("ساعات الدوام", 0)
        {
            BackButton();
            Button("btn_Save", "حفظ", Properties.Resources.FunSave, () => Save());
            dgv.ReadOnly = false;
            Style.ControlsStyle.DgvNewRow(dgv);
            var rows = new DataTable();
            rows.Columns.Add("العنوان");
            rows.Columns.Add("المنفذ");
            foreach (string[] device in Devices()) rows.Rows.Add(device[0], device[1]);
            dgv.DataSource = rows;
        }

        /// <summary>The clocks of the option: each its address and port ("" when not given).</summary>
        public static List<string[]> Devices()
        {
            return (SystemOptions.GetVal("Attendance-IP") ?? "").Split(',').Select(d => d.Trim()).Where(d => d != "")
                .Select(d => d.Contains(":") ? new[] { d.Substring(0, d.IndexOf(':')), d.Substring(d.IndexOf(':') + 1) } : new[] { d, "" }).ToList();
        }

        void Save()
        {
            dgv.EndEdit();
            SystemOptions.StoreOneOption("Attendance-IP", string.Join(",", ((DataTable)dgv.DataSource).Rows.Cast<DataRow>()
                .Where(r => r.RowState != DataRowState.Deleted && r[0].ToString().Trim() != "")
                .Select(r => r[0].ToString().Trim() + (r[1].ToString().Trim() == "" ? "" : ":" + r[1].ToString().Trim()))));
            Message("تم الحفظ بنجاح", false);
        }
    }
}
