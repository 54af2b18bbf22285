using System;
using System.Windows.Forms;
using SelveLor.Classes;

namespace SelveLor.Items
{
    /// <summary>
    /// The expiry dates of the dated items (type a_storeDate; table itemdate, Classes.ItemDate): the
    /// batches of an item, or of all the items of a category, that expire by the date chosen, with
    /// their bought, sold and remaining counts (ItemDate.GetStoreItemsDate), the sold-out ones too when
    /// asked. MainForm opens it for "ItemsDateReport" + the item (and "*" and the date).
    /// </summary>
    public class ItemDateReports : ItemReport
    {
        readonly Label lbl_ItemId, lbl_CategoryId;
        readonly DateTimePicker dtp_Date;
        readonly CheckBox chk_Sold;

        public ItemDateReports(string itemId, string date) : base(100)
        {
            lbl_ItemId = Searcher("الصنف", "Item", "item", 0, 0);
            lbl_CategoryId = Searcher("الفئة", "Category", "ItemParent", 1, 0);
            dtp_Date = DateFilter("ينتهي حتى", "dtp_Date", DateTime.TryParse(date, out DateTime until) ? until : DateTime.Today.AddMonths(1), 0, 1);
            chk_Sold = Filter("المباعة أيضاً", new CheckBox { Name = "chk_Sold" }, 1, 1);
            lbl_ItemId.Text = itemId ?? "";
            P1.Controls["txt_Item"].Text = Classes.Items.retreiveItemString(lbl_ItemId.Text);
            if (lbl_ItemId.Text != "") ShowRows();
        }

        protected override void ShowRows()
        {
            string prefix = lbl_ItemId.Text != "" ? lbl_ItemId.Text : lbl_CategoryId.Text != "" ? lbl_CategoryId.Text : "0";
            dgv.DataSource = ItemDate.GetStoreItemsDate(prefix, dtp_Date.Value, chk_Sold.Checked);
        }
    }
}
