using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome;

namespace SelveLor.Items.ItemLastPriceManage
{
    /// <summary>
    /// The items and categories whose price the invoices do not take from the account's last price
    /// (table itemlastpricemanage, Classes.ItemLastPriceManage: a row switched on covers the item or all
    /// the items of the category, Item_Privilage): an item or a category is added, switched on or off in
    /// the list, or taken off it.
    /// </summary>
    public class ItemLastPriceManage : Form
    {
        public Panel PP = new Panel { Name = "PP", Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        readonly Panel P1 = new Panel { Name = "P1" };
        readonly TextBox txt_Item = new TextBox { Name = "txt_Item" }, txt_Category = new TextBox { Name = "txt_Category" };
        readonly Label lbl_ItemId = new Label { Name = "lbl_ItemId", Visible = false };
        readonly DataGridView dgv = new DataGridView { Name = "dgv", AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
        readonly CustomButton btn_Add = new CustomButton { Name = "btn_Add", Icon = Properties.Resources.FunNew };
        readonly CustomButton btn_Delete = new CustomButton { Name = "btn_Delete", Icon = Properties.Resources.DeleteIco };
        readonly CustomButton btn_Back = new CustomButton { Name = "btn_Back", Icon = Properties.Resources.FunBack };

        public ItemLastPriceManage()
        {
            PP.BackColor = ControlsStyle.getColor(0, 0);
            P1.Bounds = new Rectangle(20, 20, 850, 60);
            ControlsStyle.PanelBackground(P1, 1, 4);
            P1.Controls.Add(new Label { Text = Functions.getLangStr("ItemName", ""), Bounds = new Rectangle(730, 18, 110, 25), ForeColor = Color.White, Font = ControlsStyle.coconFont[3] });
            P1.Controls.Add(new Label { Text = Functions.getLangStr("Category", ""), Bounds = new Rectangle(310, 18, 110, 25), ForeColor = Color.White, Font = ControlsStyle.coconFont[3] });
            txt_Item.Bounds = new Rectangle(440, 15, 280, 30);
            txt_Category.Bounds = new Rectangle(20, 15, 280, 30);
            txt_Item.Font = txt_Category.Font = ControlsStyle.coconFont[4];
            P1.Controls.AddRange(new Control[] { txt_Item, txt_Category, lbl_ItemId });
            dgv.Bounds = new Rectangle(20, 90, 850, 385);
            ControlsStyle.FormatDgv(dgv, true, true, false, true, 1, false, RightToLeft.Yes);
            dgv.Columns.Add("theItemId", Functions.getLangStr("ItemId", ""));
            dgv.Columns.Add("ItemString", Functions.getLangStr("ItemName", ""));
            dgv.Columns.Add(new DataGridViewCheckBoxColumn { Name = "isActive", HeaderText = Functions.getLangStr("Active", "") });
            dgv.Columns[0].ReadOnly = dgv.Columns[1].ReadOnly = true;
            btn_Add.labelText = Functions.getLangStr("Add", "");
            btn_Delete.labelText = Functions.getLangStr("Delete", "");
            btn_Back.labelText = Functions.getLangStr("Back", "");
            PP.Controls.AddRange(new Control[] { P1, dgv, btn_Add, btn_Delete, btn_Back });
            ControlsStyle.ArrangeButtons(870, 488, 20, btn_Add, btn_Delete, btn_Back);
            new A_Searcher(P1, PP, txt_Item, lbl_ItemId, lbl_ItemId, btn_Add, "item");
            new A_Searcher(P1, PP, txt_Category, lbl_ItemId, lbl_ItemId, btn_Add, "ItemParent");
            btn_Add.Click += (s, e) => Add();
            btn_Delete.Click += (s, e) => Delete();
            btn_Back.Click += (s, e) => StartForm.myHome.TabClose(false);
            dgv.CurrentCellDirtyStateChanged += (s, e) => dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
            dgv.CellValueChanged += (s, e) =>
            {
                if (e.RowIndex >= 0 && e.ColumnIndex == 2)
                    Save(dgv.Rows[e.RowIndex].Cells[0].Value.ToString(), (bool)dgv.Rows[e.RowIndex].Cells[2].Value);
            };
            Fill();
        }

        void Fill()
        {
            dgv.Rows.Clear();
            foreach (Classes.ItemLastPriceManage row in Classes.ItemLastPriceManage.AllItemLastPriceManage())
                dgv.Rows.Add(row.theItemId, Classes.Items.retreiveItemString(row.theItemId), row.isActive);
        }

        static void Save(string itemId, bool active) => new Classes.ItemLastPriceManage { theItemId = itemId, isActive = active }.Replace();

        void Add()
        {
            string id = lbl_ItemId.Text.Trim();
            if (id == "" || Classes.Items.retreiveItem(id) == null)
            {
                ControlsStyle.StatusBarStyle(PP, "اختر الصنف أو الفئة", true, 20, 850, 60, 488, 2000);
                return;
            }
            Save(id, true);
            txt_Item.Text = txt_Category.Text = "";
            Fill();
        }

        void Delete()
        {
            if (dgv.CurrentRow == null) return;
            new Classes.ItemLastPriceManage { theItemId = dgv.CurrentRow.Cells[0].Value.ToString() }.Permenantdelete();
            Fill();
        }
    }
}
