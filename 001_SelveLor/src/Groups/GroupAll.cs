
namespace SelveLor.Groups
{
    /// <summary>
    /// The groups of accounts (table groups, Classes.Groups): "فتح" (or a double click) opens the
    /// chosen group's card, "جديد" a new one.
    /// </summary>
    public class GroupAll : Style.PlainScreen
    {
        public GroupAll() : base("المجموعات", 0)
        {
            BackButton();
            Button("btn_Open", "فتح", Properties.Resources.File, () => Open(dgv.CurrentRow?.Cells[0].Value.ToString()));
            Button("btn_New", "جديد", Properties.Resources.FunNew, () => Open(""));
            dgv.CellDoubleClick += (s, e) => Open(dgv.CurrentRow?.Cells[0].Value.ToString());
            dgv.DataSource = Classes.Groups.GetAllGroups();
        }

        void Open(string id)
        {
            if (id == null) return;
            Open("Groups" + id, id == "" ? "مجموعة جديدة" : "مجموعة " + id);
        }
    }
}
