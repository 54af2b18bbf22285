using System;
using System.Windows.Forms;

namespace SelveLor.Money
{
    /// <summary>
    /// The machines' maintenances (Classes.Maintenance), open or closed: of a machine or of a
    /// project's machines started between two days (AllMaintenanceA), or holding the words searched
    /// in their cause, problem, solution, notes or machine (AllMaintenanceSearcher); a double click
    /// opens the maintenance (MaintenanceEdit, its id in GlobalVars.idParameter).
    /// </summary>
    public class MaintenanceAll : Style.PlainScreen
    {
        readonly ComboBox cmb_State;
        readonly Label lbl_Machine, lbl_Project;
        readonly TextBox txt_Search;
        readonly DateTimePicker txt_Date1, txt_Date2;

        public MaintenanceAll() : base("صيانة الماكنات", 2)
        {
            cmb_State = Combo("cmb_State", "الوضع", "مفتوح", "مغلق");
            lbl_Machine = Account("Machine", "الماكنة", "Resource");
            lbl_Project = Account("Project", "المشروع", "Project");
            txt_Search = Box("txt_Search", "بحث");
            txt_Date1 = Date("txt_Date1", "من تاريخ", DateTime.Today.AddMonths(-1));
            txt_Date2 = Date("txt_Date2", "إلى تاريخ", DateTime.Today);
            Button("btn_Show", "عرض", Properties.Resources.FunSearch, ShowRows);
            Button("btn_New", "جديد", Properties.Resources.FunNew, () => Open("MaintenanceNew", "صيانة جديدة"));
            BackButton();
            cmb_State.SelectedIndexChanged += (s, e) => ShowRows();
            ShowRows();
        }

        void ShowRows()
        {
            string f = Welcome.Globals.GlobalVars.DateOnlyFormat, state = cmb_State.SelectedItem.ToString();
            Fill(txt_Search.Text.Trim() != "" ? Classes.Maintenance.AllMaintenanceSearcher(txt_Search.Text.Trim(), state)
                : new Classes.Maintenance().AllMaintenanceA(state, lbl_Machine.Text, lbl_Project.Text, txt_Date1.Value.ToString(f), txt_Date2.Value.ToString(f)));
        }

        protected override void RowOpened(DataGridViewRow row)
        {
            Welcome.Globals.GlobalVars.idParameter = row.Cells["رقم الحركة"].Value.ToString();
            Open("MaintenanceEdit", "صيانة رقم " + Welcome.Globals.GlobalVars.idParameter);
        }
    }
}
