using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;

namespace SelveLor.Items
{
    /// <summary>
    /// A customer's price list (MainForm's "ClientPriceList"): the items of the price list that the
    /// account sells at (its DefPrc), or of a price list chosen, of one category or all, with their
    /// units and sell prices (itemsprices).
    /// </summary>
    public class ClientPriceList : ItemReport
    {
        readonly Label lbl_AccountId, lbl_PriceListId, lbl_CategoryId;

        public ClientPriceList() : base(100)
        {
            lbl_AccountId = Searcher(Functions.getLangStr("AccountName", ""), "Account", "Account", 0, 0);
            lbl_PriceListId = Searcher("قائمة الأسعار", "PriceList", "pricelist", 1, 0);
            lbl_CategoryId = Searcher("الفئة", "Category", "ItemParent", 0, 1);
            lbl_AccountId.TextChanged += (s, e) =>
            {
                if (lbl_AccountId.Text == "") return;
                lbl_PriceListId.Text = new Classes.Accounts(lbl_AccountId.Text).DefPrc.ToString();
                P1.Controls["txt_PriceList"].Text = PriceLists.retreivePriceList(lbl_PriceListId.Text)?.PriceListString ?? "";
            };
        }

        protected override void ShowRows()
        {
            dgv.DataSource = Table("SELECT i.ItemId AS 'رقم الصنف', i.ItemString AS 'اسم الصنف', IFNULL(p.ItemUnit, '') AS 'الوحدة', p.SellPrice AS 'السعر' " +
                "FROM itemsprices AS p JOIN items AS i ON i.ItemId = p.ItemId WHERE p.PriceListId = @list AND IFNULL(i.isActive, 'Y') = 'Y' AND i.ItemId LIKE CONCAT(@category, '%') " +
                "ORDER BY i.ItemParent, i.ItemId, p.ItemUnit;", ("@list", lbl_PriceListId.Text), ("@category", lbl_CategoryId.Text));
        }
    }
}
