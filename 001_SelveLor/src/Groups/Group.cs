/*
 * Screen for one group: its name and description, plus a grid of the accounts joined to it. The
 * group record is read once in the constructor. Join and LoadAccounts need a saved group with a
 * GroupId, so a new group must be saved before accounts can be added.
 */
using System.Windows.Forms;
using SelveLor.Classes;

namespace SelveLor.Groups
{
    /// <summary>
    /// A group of accounts, new or opened by its number: its name and description (table groups)
    /// and its accounts (groupjoins), with their phones and addresses when withPhones; "إضافة" joins
    /// the account chosen, "إزالة" takes the chosen one out.
    /// </summary>
    public class Group : Style.PlainScreen
    {
        readonly Classes.Groups group = new Classes.Groups();
        /// <summary>
        /// Decides whether the member list is read with phones and addresses ("WithPhones") or
        /// without them.
        /// </summary>
        readonly bool withPhones;
        readonly TextBox txt_Name = new TextBox { Name = "txt_Name" }, txt_Desc = new TextBox { Name = "txt_Desc" }, txt_Account;
        readonly Label lbl_AccId = new Label { Name = "lbl_AccId", Visible = false };

        public Group(string id, bool withPhones) : base("مجموعة جديدة", 1)
        {
            BackButton();
            this.withPhones = withPhones;
            // An empty id, or one that is not found, leaves the group new with a GroupId of 0 and
            // keeps the default title.
            if (!string.IsNullOrWhiteSpace(id) && group.retreiveGroup(id)) LLL.Text = "مجموعة " + group.GroupString;
            Field("اسم المجموعة", txt_Name).Text = group.GroupString;
            Field("وصف المجموعة", txt_Desc, 2).Text = group.GroupDesc;
            txt_Account = Searcher("txt_Account", "حساب", lbl_AccId, "Account");
            Button("btn_Save", "حفظ", Properties.Resources.FunSave, () => Save());
            Button("btn_Join", "إضافة", Properties.Resources.FunNew, () => Join());
            Button("btn_Remove", "إزالة", Properties.Resources.DeleteIco, () => Remove());
            LoadAccounts();
        }

        void LoadAccounts()
        {
            // An unsaved group shows an empty grid.
            dgv.DataSource = group.GroupId == 0 ? null : group.GetAccounts(withPhones ? "WithPhones" : "");
        }

        void Save()
        {
            group.GroupString = txt_Name.Text.Trim();
            group.GroupDesc = txt_Desc.Text;
            // A new group is read back by its name after the insert, to obtain the GroupId that
            // Join and LoadAccounts depend on; saving only counts as done if both steps succeed.
            bool saved = group.GroupId == 0 ? group.insert() && group.retreiveGroup(group.GroupString) : group.update();
            Message(saved ? "تم الحفظ بنجاح" : "لم يتم الحفظ", !saved);
            if (saved) LLL.Text = "مجموعة " + group.GroupString;
        }

        void Join()
        {
            // Nothing happens without a saved group and a chosen account.
            if (group.GroupId == 0 || lbl_AccId.Text == "") return;
            // A false result is shown as the account already being in the group. The search box is
            // cleared and the list reloaded either way.
            if (!GroupJoins.joinNameToGroup(lbl_AccId.Text, group.GroupId)) Message("الحساب في المجموعة");
            txt_Account.Text = "";
            LoadAccounts();
        }

        void Remove()
        {
            if (dgv.CurrentRow == null) return;
            // The first grid column is taken as the account id of the member to remove.
            new GroupJoins(dgv.CurrentRow.Cells[0].Value.ToString(), group.GroupId).delete();
            LoadAccounts();
        }
    }
}
