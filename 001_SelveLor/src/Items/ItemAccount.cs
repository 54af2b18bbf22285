using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Style;

namespace SelveLor.Items
{
    /// <summary>
    /// The suppliers' items (أصناف الموردون, MainForm's "ItemsAccount"; table itemaccounts, Classes.ItemAccounts,
    /// which the item card's suppliers tab also keeps): the items of the chosen account with its note and
    /// price for each; an item added or saved again with them, or taken off.
    /// </summary>
    public class ItemAccount : ItemReport
    {
        readonly Label lbl_AccountId, lbl_ItemId;
        readonly TextBox txt_Note, txt_Price;

        public ItemAccount() : base(100, false)
        {
            lbl_AccountId = Searcher(Functions.getLangStr("Supplier", ""), "AccountId", "AccountChild", 0, 0);
            lbl_ItemId = Searcher(Functions.getLangStr("ItemName", ""), "ItemId", "item", 1, 0);
            txt_Note = Filter(Functions.getLangStr("Note", ""), new TextBox { Name = "txt_Note" }, 0, 1);
            txt_Price = Filter(Functions.getLangStr("Price", ""), new TextBox { Name = "txt_Price" }, 1, 1);
            lbl_AccountId.TextChanged += (s, e) => ShowRows();
            AddButton("btn_Add", Functions.getLangStr("Save", ""), Properties.Resources.FunNew, Add);
            AddButton("btn_Delete", Functions.getLangStr("Delete", ""), Properties.Resources.DeleteIco, Delete);
        }

        protected override void ShowRows() => dgv.DataSource = ItemAccounts.GetItemAccount(lbl_AccountId.Text);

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
            P1.Controls["txt_ItemId"].Text = txt_Note.Text = txt_Price.Text = "";
            ShowRows();
        }

        /// <summary>Takes the item off this account's list; its other suppliers keep it.</summary>
        void Delete()
        {
            if (dgv.CurrentRow == null) return;
            string item = dgv.CurrentRow.Cells[0].Value.ToString();
            var others = ItemAccounts.AllItemAccounts(item).Where(r => r.ItemAccountId != lbl_AccountId.Text).ToList();
            ItemAccounts.delete(item);
            others.ForEach(r => r.insert());
            ShowRows();
        }
    }
}
