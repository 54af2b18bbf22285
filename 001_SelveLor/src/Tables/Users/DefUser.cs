/*
 * Builds the options form in code. It lays out a user combo, two password boxes, then one text box
 * and a hidden id label per entry of Fields in two columns, each box with a searcher when its
 * entry names one. Choosing a user reloads that user's record into the boxes through Fill. Save
 * writes every box back into the same record by reflection on the property named in Fields, then
 * calls update. Both methods walk Fields, so adding a default means adding one entry whose first
 * item is a string property of Classes.Users.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Style;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Tables.Users
{
    /// <summary>
    /// A user's options (the main window's options button, UserOptions: the current user, GlobalVars.userId;
    /// DefUser: the user chosen): the password, and the defaults that the screens start with, the store,
    /// currency, project, resource, the accounts of the cash box, cheques, discounts, purchases, sales,
    /// capital, exchange and bank, the lowest price list and the items' root; saved by Users.update.
    /// </summary>
    public class DefUser : Form
    {
        /// <summary>
        /// Every control, the status messages and the buttons all go on this one scrolling
        /// right-to-left panel.
        /// </summary>
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes, AutoScroll = true };
        readonly ComboBox cmb_User = new ComboBox { Name = "cmb_User", DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "UserString" };
        readonly TextBox txt_Pass = new TextBox { Name = "txt_Pass", UseSystemPasswordChar = true }, txt_RepPass = new TextBox { Name = "txt_RepPass", UseSystemPasswordChar = true };
        // Each default: the user's field, its caption and the searcher that fills it ("" a plain box).
        static readonly string[][] Fields =
        {
            new[] { "DefStore", "المخزن", "Store" }, new[] { "DefCurrency", "العملة", "CurrVal" }, new[] { "DefProject", "المشروع", "project" },
            new[] { "DefResource", "المورد", "Resource" }, new[] { "DefMoneyBox", "الصندوق", "AccountChild" }, new[] { "DefCheckInBox", "الشيكات الواردة", "AccountChild" },
            new[] { "DefCheckOutBox", "الشيكات الصادرة", "AccountChild" }, new[] { "DefDiscountInBox", "الخصم المسموح به", "AccountChild" },
            new[] { "DefDiscountOutBox", "الخصم المكتسب", "AccountChild" }, new[] { "DefBuyBox", "المشتريات", "AccountChild" }, new[] { "DefSellBox", "المبيعات", "AccountChild" },
            new[] { "DefCapitalAcc", "رأس المال", "AccountChild" }, new[] { "DefMExchAcc", "فروق العملة", "AccountChild" }, new[] { "BankAcc", "البنك", "AccountChild" },
            new[] { "MinPriceList", "أدنى قائمة أسعار", "pricelist" }, new[] { "ItemsRoot", "جذر الأصناف", "" }
        };
        /// <summary>
        /// Both dictionaries are keyed by the field name from Fields: the box holds what is shown,
        /// and the label holds the id that Save writes for searcher fields.
        /// </summary>
        readonly Dictionary<string, TextBox> boxes = new Dictionary<string, TextBox>();
        readonly Dictionary<string, Label> ids = new Dictionary<string, Label>();
        Classes.Users user;

        public DefUser()
        {
            ControlsStyle.TitleLabel(PP, "الخيارات");
            // Rows step down 34 pixels: the user row sits at y 50, the passwords at 84 and 118,
            // and the first six defaults follow at 152 to 322 in the same right column.
            int y = 50;
            Row("المستخدم", cmb_User, 870, ref y);
            Row("كلمة المرور", txt_Pass, 870, ref y);
            Row("تأكيد كلمة المرور", txt_RepPass, 870, ref y);
            // The remaining defaults start a second column at x 430, again from y 50, so the
            // seventh entry sits level with the user combo.
            int y2 = 50;
            for (int i = 0; i < Fields.Length; i++)
            {
                TextBox box = new TextBox { Name = "txt_" + Fields[i][0] };
                Label id = new Label { Name = "lbl_" + Fields[i][0], Visible = false };
                boxes[Fields[i][0]] = box;
                ids[Fields[i][0]] = id;
                PP.Controls.Add(id);
                // Row puts the caption in the 150 pixels left of right and the box, 260 wide, from
                // right minus 420; for 870 the box spans 450 to 710.
                if (i < 6) Row(Fields[i][1], box, 870, ref y); else Row(Fields[i][1], box, 430, ref y2);
                if (Fields[i][2] != "") new A_Searcher(PP, PP, box, id, id, box, Fields[i][2], 3, 3, 0, false, false, true);
            }
            // The data source is set before the handler is attached, so the selection the combo
            // makes on binding does not run Fill yet.
            cmb_User.DataSource = Classes.Users.AllUsers();
            string only = GlobalVars.userId;
            // Taken once: the next DefUser opened (without UserOptions) chooses among all users again.
            GlobalVars.userId = "";
            cmb_User.SelectedIndexChanged += (s, e) => Fill(cmb_User.SelectedItem as Classes.Users);
            // The combo is locked when a user id was handed in; the first user shown is then that
            // one, otherwise the user now logged in.
            cmb_User.Enabled = string.IsNullOrWhiteSpace(only);
            Fill(((List<Classes.Users>)cmb_User.DataSource).FirstOrDefault(u => u.UserId.ToString() == (cmb_User.Enabled ? UserParameter.CurrentUser?.UserId.ToString() : only)));
            CustomButton btn_Save = new CustomButton { Name = "btn_Save", labelText = Functions.getLangStr("Save"), Icon = Properties.Resources.FunSave };
            CustomButton btn_Back = new CustomButton { Name = "btn_Back", labelText = "رجوع", Icon = Properties.Resources.FunBack };
            btn_Save.Click += (s, e) => Save();
            btn_Back.Click += (s, e) => Welcome.StartForm.myHome.TabClose(false);
            ControlsStyle.ArrangeButtonsNew(PP, 870, 485, 10, btn_Save, btn_Back);
        }

        void Row(string caption, Control box, int right, ref int y)
        {
            PP.Controls.Add(new Label { Text = caption, Bounds = new Rectangle(right - 150, y, 150, 26), ForeColor = Color.White, Font = ControlsStyle.coconFont[3] });
            box.Bounds = new Rectangle(right - 420, y, 260, 26);
            box.Font = ControlsStyle.coconFont[3];
            PP.Controls.Add(box);
            y += 34;
        }

        /// <summary>Shows the user's defaults: each box the name of the record its id names.</summary>
        void Fill(Classes.Users chosen)
        {
            if (chosen == null) return;
            user = new Classes.Users();
            // A fresh record is read by id instead of using the combo's object, so the boxes show
            // what is stored now.
            user.retreiveUser(chosen.UserId.ToString());
            // Setting the selection raises SelectedIndexChanged and calls Fill again; the nested
            // call finds the chosen user already selected and stops there.
            if (cmb_User.SelectedItem != chosen) cmb_User.SelectedItem = chosen;
            // The stored password is never shown; the boxes stay empty until a new one is typed.
            txt_Pass.Text = txt_RepPass.Text = "";
            foreach (string[] f in Fields)
            {
                // Each property named in Fields is read as a string, with null becoming "".
                string value = (string)typeof(Classes.Users).GetProperty(f[0]).GetValue(user) ?? "";
                ids[f[0]].Text = "";
                boxes[f[0]].Text = "";
                if (f[2] == "") boxes[f[0]].Text = value;
                else Welcome.Globals.FunctionsClass.PopulateSercherValue(ids[f[0]], boxes[f[0]], value);
                // If the id is still empty, the raw value goes into it, so a save without changes
                // writes the same value back.
                if (ids[f[0]].Text == "") ids[f[0]].Text = value;
            }
        }

        /// <summary>Saves the defaults, and the password when one is typed twice the same.</summary>
        void Save()
        {
            if (user == null) return;
            if (txt_Pass.Text != txt_RepPass.Text)
            {
                ControlsStyle.StatusBarStyle(PP, "كلمتا المرور غير متطابقتين", true);
                return;
            }
            // An empty password keeps the old one.
            if (txt_Pass.Text != "") user.UserPassword = txt_Pass.Text;
            foreach (string[] f in Fields)
                typeof(Classes.Users).GetProperty(f[0]).SetValue(user, f[2] == "" || boxes[f[0]].Text.Trim() == "" ? boxes[f[0]].Text.Trim() : ids[f[0]].Text);
            user.update();
            // The logged-in user's copy is reloaded when it is the user just saved, so the open
            // session uses the new defaults at once.
            if (UserParameter.CurrentUser != null && UserParameter.CurrentUser.UserId == user.UserId)
                UserParameter.CurrentUser.retreiveUser(user.UserId.ToString());
            txt_Pass.Text = txt_RepPass.Text = "";
            ControlsStyle.StatusBarStyle(PP, "تم الحفظ", false);
        }
    }
}
