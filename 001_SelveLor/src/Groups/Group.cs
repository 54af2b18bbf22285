using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.HrAttendance;

namespace SelveLor.Groups
{
    /// <summary>
    /// A group of accounts, new or opened by its number: its name and description (table groups)
    /// and its accounts (groupjoins), with their phones and addresses when withPhones; "إضافة" joins
    /// the account chosen, "إزالة" takes the chosen one out.
    /// </summary>
    public class Group : HrScreen
    {
        readonly Classes.Groups group = new Classes.Groups();
        readonly bool withPhones;
        readonly TextBox txt_Name = new TextBox { Name = "txt_Name" }, txt_Desc = new TextBox { Name = "txt_Desc" }, txt_Account = new TextBox { Name = "txt_Account" };
        readonly Label lbl_AccId = new Label { Name = "lbl_AccId", Visible = false };

        public Group(string id, bool withPhones) : base("مجموعة جديدة")
        {
            this.withPhones = withPhones;
            if (!string.IsNullOrWhiteSpace(id) && group.retreiveGroup(id)) LLL.Text = "مجموعة " + group.GroupString;
            Box(txt_Name, "اسم المجموعة", 200).Text = group.GroupString;
            Box(txt_Desc, "وصف المجموعة", 300).Text = group.GroupDesc;
            Box(txt_Account, "حساب", 200);
            PP.Controls.Add(lbl_AccId);
            new A_Searcher(PP, PP, txt_Account, lbl_AccId, lbl_AccId, null, "Account");
            AddButton("btn_Save", "حفظ", Properties.Resources.FunSave, (s, e) => Save());
            AddButton("btn_Join", "إضافة", Properties.Resources.FunNew, (s, e) => Join());
            AddButton("btn_Remove", "إزالة", Properties.Resources.DeleteIco, (s, e) => Remove());
            PlaceGrid();
            LoadAccounts();
        }

        void LoadAccounts()
        {
            dgv.DataSource = group.GroupId == 0 ? null : group.GetAccounts(withPhones ? "WithPhones" : "");
        }

        void Save()
        {
            group.GroupString = txt_Name.Text.Trim();
            group.GroupDesc = txt_Desc.Text;
            bool saved = group.GroupId == 0 ? group.insert() && group.retreiveGroup(group.GroupString) : group.update();
            Status(saved ? "تم الحفظ بنجاح" : "لم يتم الحفظ", !saved);
            if (saved) LLL.Text = "مجموعة " + group.GroupString;
        }

        void Join()
        {
            if (group.GroupId == 0 || lbl_AccId.Text == "") return;
            if (!GroupJoins.joinNameToGroup(lbl_AccId.Text, group.GroupId)) Status("الحساب في المجموعة", true);
            txt_Account.Text = "";
            LoadAccounts();
        }

        void Remove()
        {
            if (dgv.CurrentRow == null) return;
            new GroupJoins(dgv.CurrentRow.Cells[0].Value.ToString(), group.GroupId).delete();
            LoadAccounts();
        }
    }
}
