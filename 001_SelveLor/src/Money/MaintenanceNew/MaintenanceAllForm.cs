using System;
using System.Windows.Forms;

namespace SelveLor.Money.MaintenanceNew
{
    /// <summary>
    /// The items' maintenance orders (Classes.MaintenanceNew.AllMaintenanceAnew), open or closed,
    /// started between two days, searched by number, customer, item, serial, status or company
    /// (the text after "MaintenanceAllForm" to begin with); a double click opens the order.
    /// </summary>
    public class MaintenanceAllForm : Style.PlainScreen
    {
        readonly ComboBox cmb_State;
        readonly TextBox txt_Search;
        readonly DateTimePicker txt_Date1, txt_Date2;

        public MaintenanceAllForm(string search) : base("أوامر الصيانة", 1)
        {
            cmb_State = Combo("cmb_State", "الوضع", "مفتوح", "مغلق");
            txt_Search = Box("txt_Search", "بحث", search);
            txt_Date1 = Date("txt_Date1", "من تاريخ", DateTime.Today.AddMonths(-1));
            txt_Date2 = Date("txt_Date2", "إلى تاريخ", DateTime.Today);
            Button("btn_Show", "عرض", Properties.Resources.FunSearch, ShowRows);
            Button("btn_New", "جديد", Properties.Resources.FunNew, () => Open("MaintenanceForm", "أمر صيانة"));
            BackButton();
            cmb_State.SelectedIndexChanged += (s, e) => ShowRows();
            txt_Search.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) ShowRows(); };
            ShowRows();
        }

        void ShowRows()
        {
            string f = Welcome.Globals.GlobalVars.DateOnlyFormat;
            Fill(Classes.MaintenanceNew.AllMaintenanceAnew(cmb_State.SelectedItem.ToString(), "0", txt_Search.Text.Trim(), "", txt_Date1.Value.ToString(f), txt_Date2.Value.ToString(f)), "MaintenanceId");
        }

        protected override void RowOpened(DataGridViewRow row)
        {
            Open("MaintenanceForm" + row.Cells["MaintenanceId"].Value, "أمر صيانة رقم " + row.Cells["رقم الحركة"].Value);
        }
    }
}
