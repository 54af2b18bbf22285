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
    public class ItemDateReports : Style.PlainScreen
    {
        readonly Label lbl_ItemId, lbl_CategoryId;
        readonly DateTimePicker dtp_Date;
        readonly CheckBox chk_Sold;

        public ItemDateReports(string itemId, string date) : base("", 1)
        {
            lbl_ItemId = Account("Item", "الصنف", "item");
            lbl_CategoryId = Account("Category", "الفئة", "ItemParent");
            dtp_Date = Date("dtp_Date", "ينتهي حتى", DateTime.TryParse(date, out DateTime until) ? until : DateTime.Today.AddMonths(1));
            chk_Sold = Field("المباعة أيضاً", new CheckBox { Name = "chk_Sold" });
            Button("btn_Show", "عرض", Properties.Resources.FunSearch, ShowRows);
            BackButton(Global.Functions.getLangStr("Back", ""));
            SetAccount(lbl_ItemId, itemId, Classes.Items.retreiveItemString(itemId ?? ""));
            if (lbl_ItemId.Text != "") ShowRows();
        }

        void ShowRows()
        {
            string prefix = lbl_ItemId.Text != "" ? lbl_ItemId.Text : lbl_CategoryId.Text != "" ? lbl_CategoryId.Text : "0";
            dgv.DataSource = ItemDate.GetStoreItemsDate(prefix, dtp_Date.Value, chk_Sold.Checked);
        }
    }
}
