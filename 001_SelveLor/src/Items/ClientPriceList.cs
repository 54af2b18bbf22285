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
    public class ClientPriceList : Style.PlainScreen
    {
        readonly Label lbl_AccountId, lbl_PriceListId, lbl_CategoryId;

        public ClientPriceList() : base("", 1)
        {
            lbl_AccountId = Account("Account", Functions.getLangStr("AccountName", ""), "Account");
            lbl_PriceListId = Account("PriceList", "قائمة الأسعار", "pricelist");
            lbl_CategoryId = Account("Category", "الفئة", "ItemParent");
            Button("btn_Show", "عرض", Properties.Resources.FunSearch, ShowRows);
            BackButton(Functions.getLangStr("Back", ""));
            lbl_AccountId.TextChanged += (s, e) =>
            {
                if (lbl_AccountId.Text == "") return;
                string list = new Classes.Accounts(lbl_AccountId.Text).DefPrc.ToString();
                SetAccount(lbl_PriceListId, list, PriceLists.retreivePriceList(list)?.PriceListString ?? "");
            };
        }

        void ShowRows()
        {
            dgv.DataSource = Table("SELECT i.ItemId AS 'رقم الصنف', i.ItemString AS 'اسم الصنف', IFNULL(p.ItemUnit, '') AS 'الوحدة', p.SellPrice AS 'السعر' " +
                "FROM itemsprices AS p JOIN items AS i ON i.ItemId = p.ItemId WHERE p.PriceListId = @list AND IFNULL(i.isActive, 'Y') = 'Y' AND i.ItemId LIKE CONCAT(@category, '%') " +
                "ORDER BY i.ItemParent, i.ItemId, p.ItemUnit;", "@list", lbl_PriceListId.Text, "@category", lbl_CategoryId.Text);
        }
    }
}
