using SelveLor.HrAttendance;

namespace SelveLor.Groups
{
    /// <summary>
    /// The groups of accounts (table groups, Classes.Groups): "فتح" (or a double click) opens the
    /// chosen group's card, "جديد" a new one.
    /// </summary>
    public class GroupAll : HrScreen
    {
        public GroupAll() : base("المجموعات")
        {
            AddButton("btn_Open", "فتح", Properties.Resources.File, (s, e) => Open(dgv.CurrentRow?.Cells[0].Value.ToString()));
            AddButton("btn_New", "جديد", Properties.Resources.FunNew, (s, e) => Open(""));
            dgv.CellDoubleClick += (s, e) => Open(dgv.CurrentRow?.Cells[0].Value.ToString());
            PlaceGrid();
            dgv.DataSource = Classes.Groups.GetAllGroups();
        }

        void Open(string id)
        {
            if (id == null) return;
            Welcome.StartForm.myHome.TabMethod("new", "Groups" + id, id == "" ? "مجموعة جديدة" : "مجموعة " + id);
        }
    }
}
