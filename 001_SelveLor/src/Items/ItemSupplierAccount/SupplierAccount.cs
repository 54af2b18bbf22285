using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome;

namespace SelveLor.Items.ItemSupplierAccount
{
    /// <summary>
    /// The items of each supplier (table itemsupplieraccounts, Classes.ItemSupplierAccounts): the rows of
    /// the chosen account (all the suppliers' rows while none is chosen), an item added to it or a row
    /// taken off.
    /// </summary>
    public class SupplierAccount : Form
    {
        public Panel PP = new Panel { Name = "PP", Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        readonly Panel P1 = new Panel { Name = "P1" };
        readonly TextBox txt_Account = new TextBox { Name = "txt_Account" }, txt_Item = new TextBox { Name = "txt_Item" };
        readonly Label lbl_AccountId = new Label { Name = "lbl_AccountId", Visible = false }, lbl_ItemId = new Label { Name = "lbl_ItemId", Visible = false };
        readonly DataGridView dgv = new DataGridView { Name = "dgv", ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
        readonly CustomButton btn_Add = new CustomButton { Name = "btn_Add", Icon = Properties.Resources.FunNew };
        readonly CustomButton btn_Delete = new CustomButton { Name = "btn_Delete", Icon = Properties.Resources.DeleteIco };
        readonly CustomButton btn_Back = new CustomButton { Name = "btn_Back", Icon = Properties.Resources.FunBack };

        public SupplierAccount()
        {
            PP.BackColor = ControlsStyle.getColor(0, 0);
            P1.Bounds = new Rectangle(20, 20, 850, 60);
            ControlsStyle.PanelBackground(P1, 1, 4);
            P1.Controls.Add(new Label { Text = Functions.getLangStr("Supplier", ""), Bounds = new Rectangle(730, 18, 110, 25), ForeColor = Color.White, Font = ControlsStyle.coconFont[3] });
            P1.Controls.Add(new Label { Text = Functions.getLangStr("ItemName", ""), Bounds = new Rectangle(310, 18, 110, 25), ForeColor = Color.White, Font = ControlsStyle.coconFont[3] });
            txt_Account.Bounds = new Rectangle(440, 15, 280, 30);
            txt_Item.Bounds = new Rectangle(20, 15, 280, 30);
            txt_Account.Font = txt_Item.Font = ControlsStyle.coconFont[4];
            P1.Controls.AddRange(new Control[] { txt_Account, txt_Item, lbl_AccountId, lbl_ItemId });
            dgv.Bounds = new Rectangle(20, 90, 850, 385);
            ControlsStyle.FormatDgv(dgv, true, false, false, true, 1, false, RightToLeft.Yes);
            btn_Add.labelText = Functions.getLangStr("Add", "");
            btn_Delete.labelText = Functions.getLangStr("Delete", "");
            btn_Back.labelText = Functions.getLangStr("Back", "");
            PP.Controls.AddRange(new Control[] { P1, dgv, btn_Add, btn_Delete, btn_Back });
            ControlsStyle.ArrangeButtons(870, 488, 20, btn_Add, btn_Delete, btn_Back);
            new A_Searcher(P1, PP, txt_Account, lbl_AccountId, lbl_AccountId, txt_Item, "AccountChild");
            new A_Searcher(P1, PP, txt_Item, lbl_ItemId, lbl_ItemId, btn_Add, "item");
            lbl_AccountId.TextChanged += (s, e) => Fill();
            // The account's id (the list's fourth column) is not shown.
            dgv.DataBindingComplete += (s, e) => { if (dgv.Columns.Count > 3) dgv.Columns[3].Visible = false; };
            btn_Add.Click += (s, e) => Add();
            btn_Delete.Click += (s, e) => Delete();
            btn_Back.Click += (s, e) => StartForm.myHome.TabClose(false);
            Fill();
        }

        void Fill()
        {
            dgv.DataSource = ItemSupplierAccounts.AllItemsPairsDT(lbl_AccountId.Text);
        }

        void Add()
        {
            string account = lbl_AccountId.Text, item = lbl_ItemId.Text;
            if (account == "" || item == "")
            {
                ControlsStyle.StatusBarStyle(PP, "اختر المورد والصنف", true, 20, 850, 60, 488, 2000);
                return;
            }
            if (dgv.Rows.Cast<DataGridViewRow>().Any(r => r.Cells[2].Value.ToString() == Classes.Items.retreiveItemString(item)))
            {
                ControlsStyle.StatusBarStyle(PP, "الصنف موجود سابقا", true, 20, 850, 60, 488, 2000);
                return;
            }
            new ItemSupplierAccounts { itemaccountid = account, theItemId = item }.insert();
            txt_Item.Text = "";
            Fill();
        }

        void Delete()
        {
            if (dgv.CurrentRow == null) return;
            new ItemSupplierAccounts { Id = Convert.ToInt64(dgv.CurrentRow.Cells[0].Value) }.DeleteById();
            Fill();
        }
    }
}
