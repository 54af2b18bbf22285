using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome;

namespace SelveLor.Items
{
    /// <summary>
    /// The suppliers' items (أصناف الموردون, MainForm's "ItemsAccount"; table itemaccounts, Classes.ItemAccounts,
    /// which the item card's suppliers tab also keeps): the items of the chosen account with its note and
    /// price for each; an item added or saved again with them, or taken off.
    /// </summary>
    public class ItemAccount : Form
    {
        public Panel PP = new Panel { Name = "PP", Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        readonly Panel P1 = new Panel { Name = "P1" };
        readonly TextBox txt_Account = new TextBox { Name = "txt_Account" }, txt_Item = new TextBox { Name = "txt_Item" },
            txt_Note = new TextBox { Name = "txt_Note" }, txt_Price = new TextBox { Name = "txt_Price" };
        readonly Label lbl_AccountId = new Label { Name = "lbl_AccountId", Visible = false }, lbl_ItemId = new Label { Name = "lbl_ItemId", Visible = false };
        readonly DataGridView dgv = new DataGridView { Name = "dgv", ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
        readonly CustomButton btn_Add = new CustomButton { Name = "btn_Add", Icon = Properties.Resources.FunNew };
        readonly CustomButton btn_Delete = new CustomButton { Name = "btn_Delete", Icon = Properties.Resources.DeleteIco };
        readonly CustomButton btn_Back = new CustomButton { Name = "btn_Back", Icon = Properties.Resources.FunBack };

        public ItemAccount()
        {
            PP.BackColor = ControlsStyle.getColor(0, 0);
            P1.Bounds = new Rectangle(20, 20, 850, 100);
            ControlsStyle.PanelBackground(P1, 1, 4);
            int i = 0;
            foreach (var field in new (string, TextBox)[] { ("Supplier", txt_Account), ("ItemName", txt_Item), ("Note", txt_Note), ("Price", txt_Price) })
            {
                int x = i % 2 == 0 ? 440 : 20, y = i < 2 ? 10 : 55;
                P1.Controls.Add(new Label { Text = Functions.getLangStr(field.Item1, ""), Bounds = new Rectangle(x + 290, y + 3, 110, 25), ForeColor = Color.White, Font = ControlsStyle.coconFont[3] });
                field.Item2.Bounds = new Rectangle(x, y, 280, 30);
                field.Item2.Font = ControlsStyle.coconFont[4];
                P1.Controls.Add(field.Item2);
                i++;
            }
            P1.Controls.AddRange(new Control[] { lbl_AccountId, lbl_ItemId });
            dgv.Bounds = new Rectangle(20, 130, 850, 345);
            ControlsStyle.FormatDgv(dgv, true, false, false, true, 1, false, RightToLeft.Yes);
            btn_Add.labelText = Functions.getLangStr("Save", "");
            btn_Delete.labelText = Functions.getLangStr("Delete", "");
            btn_Back.labelText = Functions.getLangStr("Back", "");
            PP.Controls.AddRange(new Control[] { P1, dgv, btn_Add, btn_Delete, btn_Back });
            ControlsStyle.ArrangeButtons(870, 488, 20, btn_Add, btn_Delete, btn_Back);
            new A_Searcher(P1, PP, txt_Account, lbl_AccountId, lbl_AccountId, txt_Item, "AccountChild");
            new A_Searcher(P1, PP, txt_Item, lbl_ItemId, lbl_ItemId, txt_Note, "item");
            lbl_AccountId.TextChanged += (s, e) => dgv.DataSource = ItemAccounts.GetItemAccount(lbl_AccountId.Text);
            btn_Add.Click += (s, e) => Add();
            btn_Delete.Click += (s, e) => Delete();
            btn_Back.Click += (s, e) => StartForm.myHome.TabClose(false);
        }

        void Add()
        {
            double price = 0;
            if (lbl_AccountId.Text == "" || lbl_ItemId.Text == "" || (txt_Price.Text.Trim() != "" && !double.TryParse(txt_Price.Text, out price)))
            {
                ControlsStyle.StatusBarStyle(PP, "اختر المورد والصنف وسعره", true, 20, 850, 60, 488, 2000);
                return;
            }
            ItemAccounts row = new ItemAccounts { ItemAccountId = lbl_AccountId.Text, theItemId = lbl_ItemId.Text, ItemNote = txt_Note.Text, ItemPrice = price };
            if (ItemAccounts.AllItemAccounts(row.theItemId).Any(r => r.ItemAccountId == row.ItemAccountId)) row.update();
            else row.insert();
            txt_Item.Text = txt_Note.Text = txt_Price.Text = "";
            dgv.DataSource = ItemAccounts.GetItemAccount(lbl_AccountId.Text);
        }

        /// <summary>Takes the item off this account's list; its other suppliers keep it.</summary>
        void Delete()
        {
            if (dgv.CurrentRow == null) return;
            string item = dgv.CurrentRow.Cells[0].Value.ToString();
            var others = ItemAccounts.AllItemAccounts(item).Where(r => r.ItemAccountId != lbl_AccountId.Text).ToList();
            ItemAccounts.delete(item);
            others.ForEach(r => r.insert());
            dgv.DataSource = ItemAccounts.GetItemAccount(lbl_AccountId.Text);
        }
    }
}
