using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;

namespace SelveLor.Items
{
    /// <summary>
    /// The suppliers' items (أصناف الموردون, MainForm's "ItemsAccount"; table itemaccounts, Classes.ItemAccounts,
    /// which the item card's suppliers tab also keeps): the items of the chosen account with its note and
    /// price for each; an item added or saved again with them, or taken off.
    /// </summary>
    public class ItemAccount : Style.PlainScreen
    {
        readonly Label lbl_AccountId, lbl_ItemId;
        readonly TextBox txt_Note, txt_Price;

        public ItemAccount() : base("", 1)
        {
            lbl_AccountId = Account("AccountId", Functions.getLangStr("Supplier", ""), "AccountChild");
            lbl_ItemId = Account("ItemId", Functions.getLangStr("ItemName", ""), "item");
            txt_Note = Box("txt_Note", Functions.getLangStr("Note", ""));
            txt_Price = Box("txt_Price", Functions.getLangStr("Price", ""));
            lbl_AccountId.TextChanged += (s, e) => ShowRows();
            Button("btn_Add", Functions.getLangStr("Save", ""), Properties.Resources.FunNew, Add);
            Button("btn_Delete", Functions.getLangStr("Delete", ""), Properties.Resources.DeleteIco, Delete);
            BackButton(Functions.getLangStr("Back", ""));
        }

        void ShowRows() => dgv.DataSource = ItemAccounts.GetItemAccount(lbl_AccountId.Text);

        void Add()
        {
            double price = 0;
            if (lbl_AccountId.Text == "" || lbl_ItemId.Text == "" || (txt_Price.Text.Trim() != "" && !double.TryParse(txt_Price.Text, out price)))
            {
                Message("اختر المورد والصنف وسعره");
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
