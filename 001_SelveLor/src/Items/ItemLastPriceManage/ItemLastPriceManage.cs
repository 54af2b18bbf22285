using System.Windows.Forms;
using SelveLor.Global;

namespace SelveLor.Items.ItemLastPriceManage
{
    /// <summary>
    /// The items and categories whose price the invoices do not take from the account's last price
    /// (table itemlastpricemanage, Classes.ItemLastPriceManage: a row switched on covers the item or all
    /// the items of the category, Item_Privilage): an item or a category is added, switched on or off in
    /// the list, or taken off it.
    /// </summary>
    public class ItemLastPriceManage : Style.PlainScreen
    {
        readonly Label lbl_ItemId;

        public ItemLastPriceManage() : base("", 1)
        {
            lbl_ItemId = Account("ItemId", Functions.getLangStr("ItemName", ""), "item");
            Searcher("txt_Category", Functions.getLangStr("Category", ""), lbl_ItemId, "ItemParent");
            dgv.ReadOnly = false;
            dgv.Columns.Add("theItemId", Functions.getLangStr("ItemId", ""));
            dgv.Columns.Add("ItemString", Functions.getLangStr("ItemName", ""));
            dgv.Columns.Add(new DataGridViewCheckBoxColumn { Name = "isActive", HeaderText = Functions.getLangStr("Active", "") });
            dgv.Columns[0].ReadOnly = dgv.Columns[1].ReadOnly = true;
            dgv.CurrentCellDirtyStateChanged += (s, e) => dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
            dgv.CellValueChanged += (s, e) =>
            {
                if (e.RowIndex >= 0 && e.ColumnIndex == 2)
                    Save(dgv.Rows[e.RowIndex].Cells[0].Value.ToString(), (bool)dgv.Rows[e.RowIndex].Cells[2].Value);
            };
            Button("btn_Add", Functions.getLangStr("Add", ""), Properties.Resources.FunNew, Add);
            Button("btn_Delete", Functions.getLangStr("Delete", ""), Properties.Resources.DeleteIco, Delete);
            BackButton(Functions.getLangStr("Back", ""));
            ShowRows();
        }

        void ShowRows()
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
                Message("اختر الصنف أو الفئة");
                return;
            }
            Save(id, true);
            P1.Controls["txt_ItemId"].Text = P1.Controls["txt_Category"].Text = "";
            ShowRows();
        }

        void Delete()
        {
            if (dgv.CurrentRow == null) return;
            new Classes.ItemLastPriceManage { theItemId = dgv.CurrentRow.Cells[0].Value.ToString() }.Permenantdelete();
            ShowRows();
        }
    }
}
