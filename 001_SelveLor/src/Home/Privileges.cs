/*
 * Edits privilege groups in a panel built entirely in the constructor. FillGroups loads the groups
 * into the list and chooses one. That selection fires ShowGroup, which binds the group's
 * privileges to the grid as a DataTable; Save later reads that same table back by column position.
 * The Group property always reads the current list selection, so every action works on whichever
 * group is highlighted, and each one returns at once when none is.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Style;

namespace SelveLor.Home
{
    /// <summary>
    /// The privilege groups (table privilegescategories) and each group's privileges (table privileges): a group
    /// chosen in the list shows its privileges, whose values are edited and saved ("حفظ"; the current user's group
    /// takes them at once); "مجموعة جديدة" adds a group with the chosen group's privileges; "حذف" deletes a group
    /// that no user belongs to, with its privileges.
    /// </summary>
    public class Privileges : Form
    {
        /// <summary>
        /// Every control and status message on this screen goes into this panel rather than into
        /// the form's own Controls.
        /// </summary>
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        /// <summary>
        /// DisplayMember makes the list show each group's CategoryString while its items stay whole
        /// PrivilegesCategories objects.
        /// </summary>
        public ListBox lst_Groups = new ListBox { Name = "lst_Groups", DisplayMember = "CategoryString" };
        public DataGridView dgv = new DataGridView { Name = "dgv" };

        public Privileges()
        {
            ControlsStyle.TitleLabel(PP, "الصلاحيات");
            lst_Groups.Bounds = new Rectangle(670, 50, 200, 420);
            lst_Groups.Font = ControlsStyle.coconFont[4];
            dgv.Bounds = new Rectangle(20, 50, 640, 420);
            ControlsStyle.FormatDgv(dgv, false, true, false, true);
            lst_Groups.SelectedIndexChanged += (s, e) => ShowGroup();
            PP.Controls.Add(lst_Groups);
            PP.Controls.Add(dgv);
            CustomButton btn_Save = new CustomButton { Name = "btn_Save", labelText = Functions.getLangStr("Save"), Icon = Properties.Resources.FunSave };
            CustomButton btn_New = new CustomButton { Name = "btn_New", labelText = "مجموعة جديدة", Icon = Properties.Resources.FunNew };
            CustomButton btn_Delete = new CustomButton { Name = "btn_Delete", labelText = "حذف", Icon = Properties.Resources.DeleteIco };
            CustomButton btn_Back = new CustomButton { Name = "btn_Back", labelText = "رجوع", Icon = Properties.Resources.FunBack };
            btn_Save.Click += (s, e) => Save();
            btn_New.Click += (s, e) => NewGroup();
            btn_Delete.Click += (s, e) => DeleteGroup();
            btn_Back.Click += (s, e) => Welcome.StartForm.myHome.TabClose(false);
            ControlsStyle.ArrangeButtonsNew(PP, 870, 485, 10, btn_Save, btn_New, btn_Delete, btn_Back);
            // Opens on the current user's group. With no current user, 0 is passed, and FillGroups
            // falls back to the first group unless some group has id 0.
            FillGroups(UserParameter.CurrentUser?.theCategoryId ?? 0);
        }

        PrivilegesCategories Group => lst_Groups.SelectedItem as PrivilegesCategories;

        void FillGroups(long select)
        {
            lst_Groups.Items.Clear();
            lst_Groups.Items.AddRange(PrivilegesCategories.retrieveCatList().ToArray());
            // FirstOrDefault yields null when no id matches, which leaves nothing selected so that
            // the next line can fall back to the first group. Changing the selection fires
            // ShowGroup.
            lst_Groups.SelectedItem = lst_Groups.Items.Cast<PrivilegesCategories>().FirstOrDefault(c => c.CategoryID == select);
            if (lst_Groups.SelectedIndex < 0 && lst_Groups.Items.Count > 0) lst_Groups.SelectedIndex = 0;
        }

        void ShowGroup()
        {
            if (Group == null) return;
            DataTable rows = new DataTable();
            rows.Columns.Add("الصلاحية");
            rows.Columns.Add("الوصف");
            rows.Columns.Add("القيمة");
            // Rows are sorted by PrivilegeId. The column order here (id, description, value) is
            // the order Save reads them back in by index.
            foreach (Classes.Privileges p in Classes.Privileges.AllPrivileges(Group.CategoryID.ToString()).OrderBy(p => p.PrivilegeId))
                rows.Rows.Add(p.PrivilegeId, p.PrivilegeDesc, p.PrivilegeVal);
            // The chained assignment makes the id and description read-only, so only the value
            // column can be edited.
            rows.Columns[0].ReadOnly = rows.Columns[1].ReadOnly = true;
            dgv.DataSource = rows;
        }

        void Save()
        {
            if (Group == null) return;
            // EndEdit commits the cell still being edited, so its value reaches the DataTable
            // before the rows are read.
            dgv.EndEdit();
            foreach (DataRow row in ((DataTable)dgv.DataSource).Rows)
                new Classes.Privileges(row[0].ToString(), Group.CategoryID, row[1].ToString(), row[2].ToString().Trim()).insert();
            // The in-memory privileges are reloaded only when the edited group is the current
            // user's own.
            if (UserParameter.CurrentUser != null && UserParameter.CurrentUser.theCategoryId == Group.CategoryID)
                Classes.Privileges.fillPrivilegesTable(Group.CategoryID);
            ControlsStyle.StatusBarStyle(PP, "تم الحفظ", false);
        }

        /// <summary>A new group with the privileges of the group chosen.</summary>
        void NewGroup()
        {
            // A blank or whitespace-only name cancels without creating anything.
            string name = ScreenMessages.GetPanelEditText("اسم المجموعة الجديدة", true, true).Trim();
            if (name == "") return;
            // The duplicate check compares exact, case-sensitive names among the groups loaded in
            // the list.
            if (lst_Groups.Items.Cast<PrivilegesCategories>().Any(c => c.CategoryString == name))
            {
                ControlsStyle.StatusBarStyle(PP, "الاسم مكرر", true);
                return;
            }
            PrivilegesCategories group = new PrivilegesCategories { CategoryString = name };
            group.insert();
            // The copy comes from the group still selected in the list; if none is selected, the
            // new group starts with no privileges. The copy and FillGroups both use the CategoryID
            // the new group holds after insert.
            if (Group != null)
                foreach (Classes.Privileges p in Classes.Privileges.AllPrivileges(Group.CategoryID.ToString()))
                {
                    p.theCategoryId = group.CategoryID;
                    p.insert();
                }
            FillGroups(group.CategoryID);
        }

        /// <summary>Deletes the chosen group with its privileges, unless a user belongs to it.</summary>
        void DeleteGroup()
        {
            if (Group == null) return;
            // Deletion is blocked whenever the returned count text is anything other than exactly
            // "0".
            if (Functions.GetVal("COUNT(*)", "users", "theCategoryId", Group.CategoryID.ToString()) != "0")
            {
                ControlsStyle.StatusBarStyle(PP, "لا يمكن حذف مجموعة لها مستخدمون", true);
                return;
            }
            // Declining the confirmation leaves both the group and its privileges untouched.
            if (!ScreenMessages.GetPanel("حذف", Group.CategoryString, true, true, false)) return;
            // The group's privileges are deleted before the group itself.
            foreach (Classes.Privileges p in Classes.Privileges.AllPrivileges(Group.CategoryID.ToString())) p.delete();
            Group.delete(Group.CategoryID);
            // Passing 0 reselects the first remaining group, unless some group has id 0.
            FillGroups(0);
        }
    }
}
