using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Global;
using SelveLor.Style;

namespace SelveLor.Items
{
    /// <summary>
    /// The earnings of the items sold between two dates (MainForm's "ItemsEarningsAll" + an item):
    /// each sold line with its price, cost and profit (Items.allItemsEarningsBetween), of the chosen
    /// item or category, for the customer, supplier, project, store or manual number that the filter
    /// kind (filterIndex, as the invoices' earnings screen offers them) names; the totals of quantity,
    /// sales, cost and profit under them.
    /// </summary>
    public class EarningsByItems : ItemReport
    {
        protected readonly DateTimePicker dtp_From, dtp_To;
        protected readonly ComboBox cmb_Filter;
        protected readonly Label lbl_AccountId, lbl_ProjectId, lbl_StoreId, lbl_ItemId, lbl_CategoryId;
        protected readonly TextBox txt_Manual;
        static readonly Dictionary<string, string> Kinds = new Dictionary<string, string>
            { { "اسم الزبون", "Account" }, { "اسم المورد", "Supplier" }, { "اسم المشروع", "Project" }, { "المخزن", "Store" }, { "الرقم اليدوي", "ManualId" } };

        public EarningsByItems(int filterIndex, string itemId) : base(140)
        {
            dtp_From = DateFilter("من تاريخ", "dtp_From", DateTime.Today.AddMonths(-1), 0, 0);
            dtp_To = DateFilter("إلى تاريخ", "dtp_To", DateTime.Today.AddDays(1).AddSeconds(-1), 1, 0);
            cmb_Filter = Filter("البحث حسب", new ComboBox { Name = "cmb_Filter", DropDownStyle = ComboBoxStyle.DropDownList }, 2, 0);
            cmb_Filter.Items.AddRange(Kinds.Keys.ToArray());
            cmb_Filter.SelectedIndex = filterIndex >= 0 && filterIndex < Kinds.Count ? filterIndex : 0;
            lbl_AccountId = Searcher(Functions.getLangStr("AccountName", ""), "Account", "Account", 0, 1);
            lbl_ProjectId = Searcher(Functions.getLangStr("Project", ""), "Project", "Project", 1, 1);
            lbl_StoreId = Searcher("المخزن", "Store", "Store", 2, 1);
            lbl_ItemId = Searcher("الصنف", "Item", "item", 0, 2);
            lbl_CategoryId = Searcher("الفئة", "Category", "ItemParent", 1, 2);
            txt_Manual = Filter("الرقم اليدوي", new TextBox { Name = "txt_Manual" }, 2, 2);
            lbl_ItemId.Text = itemId ?? "";
        }

        protected virtual string Color => "";
        protected virtual string Size => "";

        protected override void ShowRows()
        {
            string[] totals = Classes.Items.allItemsEarningsBetween(dgv, dtp_From.Value, dtp_To.Value, Kinds[cmb_Filter.SelectedItem.ToString()],
                lbl_ItemId.Text != "" ? lbl_ItemId.Text : lbl_CategoryId.Text, lbl_AccountId.Text, long.TryParse(lbl_ProjectId.Text, out long project) ? project : 0,
                "", lbl_StoreId.Text, txt_Manual.Text.Trim(), "", 0, 0, false, Color, Size);
            lbl_Total.Text = "الكمية: " + totals[0] + "    المبيعات: " + totals[1] + "    التكلفة: " + totals[2] + "    صافي الربح: " + totals[3];
        }
    }
}
