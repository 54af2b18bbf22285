using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace SelveLor.Items
{
    /// <summary>
    /// Where an item's quantity stands (MainForm's "ItemsStores" + the item, as the invoices' "stores"
    /// menu shows it): its free quantity in each store (Items.ItemsParentStores), or with order (for
    /// "ItemsStoresOrder") what each kind of invoice moved and the open orders hold
    /// (Items.ItemQuantityOrderInvoice).
    /// </summary>
    public class ItemStores : Style.PlainScreen
    {
        readonly Label lbl_ItemId;
        readonly bool order;

        public ItemStores(string itemId, bool order = false) : base("", 1)
        {
            this.order = order;
            lbl_ItemId = Account("Item", "الصنف", "item");
            Button("btn_Show", "عرض", Properties.Resources.FunSearch, ShowRows);
            BackButton(Global.Functions.getLangStr("Back", ""));
            SetAccount(lbl_ItemId, itemId, Classes.Items.retreiveItemString(itemId ?? ""));
            lbl_ItemId.TextChanged += (s, e) => ShowRows();
            if (lbl_ItemId.Text != "") ShowRows();
        }

        /// <summary>The rows; the store's id is not shown.</summary>
        void ShowRows()
        {
            Fill(order ? Classes.Items.ItemQuantityOrderInvoice(lbl_ItemId.Text)
                : Classes.Items.ItemsParentStores("'" + MySqlHelper.EscapeString(lbl_ItemId.Text) + "'"), "StoreId");
        }
    }
}
