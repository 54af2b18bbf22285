using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Items
{
    /// <summary>
    /// The items' cost put right (تعديل التكلفة, the admin panel's "ItemsCostRepair"): the items of a
    /// category (or one item) with their cost; "تعديل التكلفة" works each one's cost out again from its
    /// purchases (Items.UpdateItemsCost: their average with the option Item-Costs-Added-Factor "Y-...",
    /// else its last purchase).
    /// </summary>
    public class ItemCostRepair : Style.PlainScreen
    {
        readonly Label lbl_ItemId, lbl_CategoryId;

        public ItemCostRepair() : base("", 1)
        {
            lbl_ItemId = Account("Item", "الصنف", "item");
            lbl_CategoryId = Account("Category", "الفئة", "ItemParent");
            Button("btn_Show", "عرض", Properties.Resources.FunSearch, ShowRows);
            Button("btn_Repair", "تعديل التكلفة", Properties.Resources.Process, Repair);
            BackButton(Global.Functions.getLangStr("Back", ""));
            ShowRows();
        }

        DataTable Listed() => Table("SELECT ItemId AS 'رقم الصنف', ItemString AS 'اسم الصنف', ItemCost AS 'التكلفة' FROM items WHERE ItemId <> '0' AND IFNULL(ItemType, '') <> 'c_cont' " +
            "AND IFNULL(isActive, 'Y') = 'Y' AND (@item = '' OR ItemId = @item) AND ItemId LIKE CONCAT(@category, '%') ORDER BY ItemId;",
            "@item", lbl_ItemId.Text, "@category", lbl_CategoryId.Text);

        void ShowRows() => dgv.DataSource = Listed();

        void Repair()
        {
            var ids = Listed().Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToList();
            if (ids.Count == 0) return;
            if (SystemOptions.GetVal("Item-Costs-Added-Factor").Split('-')[0].Trim() == "Y")
                Classes.Items.UpdateItemsCost(string.Join(",", ids.Select(id => "'" + MySqlHelper.EscapeString(id) + "'")));
            else
                foreach (string id in ids)
                {
                    object last = Table("SELECT MAX(d.theInvoiceId) FROM invoicesdet AS d JOIN invoices AS i ON i.InvoiceId = d.theInvoiceId " +
                        "WHERE d.theItemId = @item AND i.InvoiceType = 'Buy' AND i.ManualId != '***';", "@item", id).Rows[0][0];
                    if (last != DBNull.Value)
                        Classes.Items.UpdateItemsCost("'" + MySqlHelper.EscapeString(id) + "'", last.ToString());
                }
            Message("تم تعديل التكلفة بنجاح", false);
            ShowRows();
        }
    }
}
