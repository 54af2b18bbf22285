/*
 * Records, for a privilege group and a screen name, the names of controls that the group's users
 * do not see, and applies those records when a screen opens. The group combo and the screen-name
 * box together key the list: a change to either reloads it through ShowComponents. Add and Delete
 * each write one record with those keys, then reload. Hide is static and independent of this
 * window: it reads the records for the current user's category and the given screen name. It then
 * hides every control of a listed name anywhere in the screen's tree.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Style;

namespace SelveLor.Notes
{
    /// <summary>
    /// The controls that a privilege group does not see (table privilegesmanager): for a group and a screen (its
    /// name as the main window opens it, e.g. MoneyIn), the names of the controls hidden from the group's users
    /// ("إضافة", "حذف"). Hide applies them when the main window opens a screen.
    /// </summary>
    public class PrivilegesManager : Form
    {
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        /// <summary>
        /// Items are PrivilegesCategories objects shown by their CategoryString, so Group casts
        /// SelectedItem straight back to read CategoryID.
        /// </summary>
        readonly ComboBox cmb_Group = new ComboBox { Name = "cmb_Group", DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "CategoryString" };
        readonly TextBox txt_Form = new TextBox { Name = "txt_Form" }, txt_Component = new TextBox { Name = "txt_Component" };
        readonly ListBox lst_Components = new ListBox { Name = "lst_Components" };

        public PrivilegesManager()
        {
            ControlsStyle.TitleLabel(PP, "إدارة الصلاحيات");
            string[] captions = { "المجموعة", "الشاشة", "العنصر" };
            Control[] boxes = { cmb_Group, txt_Form, txt_Component };
            for (int i = 0; i < boxes.Length; i++)
            {
                // Fields run right to left in 270-pixel steps from x 870: the group at 600, the
                // screen at 330, the component at 60.
                PP.Controls.Add(new Label { Text = captions[i], Bounds = new Rectangle(870 - (i + 1) * 270, 48, 260, 22), ForeColor = Color.White, Font = ControlsStyle.coconFont[3] });
                boxes[i].Bounds = new Rectangle(870 - (i + 1) * 270, 72, 260, 26);
                boxes[i].Font = ControlsStyle.coconFont[3];
                PP.Controls.Add(boxes[i]);
            }
            lst_Components.Bounds = new Rectangle(20, 110, 850, 360);
            lst_Components.Font = ControlsStyle.coconFont[4];
            PP.Controls.Add(lst_Components);
            // Groups are loaded before the handlers are attached and the first is selected after,
            // so that selection runs ShowComponents, which leaves the list empty while no screen
            // name is typed.
            cmb_Group.Items.AddRange(PrivilegesCategories.retrieveCatList().ToArray());
            cmb_Group.SelectedIndexChanged += (s, e) => ShowComponents();
            txt_Form.TextChanged += (s, e) => ShowComponents();
            if (cmb_Group.Items.Count > 0) cmb_Group.SelectedIndex = 0;
            CustomButton btn_Add = new CustomButton { Name = "btn_Add", labelText = "إضافة", Icon = Properties.Resources.FunNew };
            CustomButton btn_Delete = new CustomButton { Name = "btn_Delete", labelText = "حذف", Icon = Properties.Resources.DeleteIco };
            CustomButton btn_Back = new CustomButton { Name = "btn_Back", labelText = "رجوع", Icon = Properties.Resources.FunBack };
            btn_Add.Click += (s, e) => Add();
            btn_Delete.Click += (s, e) => Delete();
            btn_Back.Click += (s, e) => Welcome.StartForm.myHome.TabClose(false);
            ControlsStyle.ArrangeButtonsNew(PP, 870, 485, 10, btn_Add, btn_Delete, btn_Back);
        }

        /// <summary>
        /// Null when nothing is selected or the combo has no groups; every action checks it first.
        /// </summary>
        PrivilegesCategories Group => cmb_Group.SelectedItem as PrivilegesCategories;

        void ShowComponents()
        {
            lst_Components.Items.Clear();
            // Both keys are needed; without either the list stays cleared.
            if (Group == null || txt_Form.Text.Trim() == "") return;
            // Each keystroke in the screen box queries again with the trimmed text, so the list
            // follows the name as typed.
            lst_Components.Items.AddRange(Classes.PrivilegesManager.retrievePrivilegesManagerList(txt_Form.Text.Trim(), Group.CategoryID.ToString())
                .Select(c => c.ComponentName).ToArray());
        }

        void Add()
        {
            string form = txt_Form.Text.Trim(), component = txt_Component.Text.Trim();
            // A name already shown, that is already recorded for this group and screen, is not
            // added twice; empty keys also stop the add.
            if (Group == null || form == "" || component == "" || lst_Components.Items.Contains(component)) return;
            new Classes.PrivilegesManager { FormName = form, PrivilegesCategoryID = Group.CategoryID, ComponentName = component }.insert();
            // Only the component box is cleared, keeping group and screen for the next name.
            txt_Component.Text = "";
            ShowComponents();
        }

        void Delete()
        {
            if (Group == null || lst_Components.SelectedItem == null) return;
            // The record is named by the same keys that filled the list, with the selected entry
            // as component.
            new Classes.PrivilegesManager { FormName = txt_Form.Text.Trim(), PrivilegesCategoryID = Group.CategoryID, ComponentName = lst_Components.SelectedItem.ToString() }.delete();
            ShowComponents();
        }

        /// <summary>Hides from the current user the controls of the screen (form, as the main window opens it) that the user's group does not see.</summary>
        public static void Hide(string form, Control screen)
        {
            // With no signed-in user or no screen nothing is hidden and the screen stays whole.
            if (UserParameter.CurrentUser == null || screen == null) return;
            // The category id goes as text, as in ShowComponents. Controls.Find with true searches
            // nested containers too, so a name inside a panel is found and several controls of one
            // name are all hidden.
            foreach (Classes.PrivilegesManager c in Classes.PrivilegesManager.retrievePrivilegesManagerList(form, UserParameter.CurrentUser.theCategoryId.ToString()))
                foreach (Control hidden in screen.Controls.Find(c.ComponentName, true))
                    hidden.Visible = false;
        }
    }
}
