using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Style;

namespace SelveLor.Items.ItemControls
{
    /// <summary>
    /// A row of the item card's opening-balance tab when the costs are kept by store (the cost
    /// system STN; P_Stores, the scroller kind "ItemsStores"): a store, the item's opening quantity
    /// there and its price (Stores.Quant, Stores.Price, as Stores.AllStores reads them from the
    /// store's opening invoice). Written for this port from the card, which saves getStores() of its
    /// rows through its opening quantity's check (CheckQuantity).
    /// </summary>
    public class ItemStoresControl : ItemCardRow
    {
        readonly Stores store;
        public readonly Label lbl_Store = new Label { TextAlign = System.Drawing.ContentAlignment.MiddleRight };
        public readonly TextBox txt_Quant = new TextBox(), txt_Price = new TextBox();

        public ItemStoresControl(int lbl, Panel P2, Stores store) : base(lbl, 4)
        {
            this.store = store;
            lbl_Store.Text = store.StoreString;
            txt_Quant.Text = store.Quant.ToString();
            txt_Price.Text = store.Price.ToString();
            ControlsStyle.TextBox_Effects(txt_Quant, "1");
            ControlsStyle.TextBox_Effects(txt_Price, "2");
            Columns(lbl_Store, txt_Quant, txt_Price);
        }

        /// <summary>The store with the quantity and price as the row shows them.</summary>
        public Stores getStores()
        {
            store.Quant = Number(txt_Quant);
            store.Price = Number(txt_Price);
            return store;
        }
    }
}
