using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Global;

namespace SelveLor.Items
{
    /// <summary>
    /// The earnings of the items sold between two dates (MainForm's "ItemsEarningsAll" + an item):
    /// each sold line with its price, cost and profit (Items.allItemsEarningsBetween), of the chosen
    /// item or category, for the customer, supplier, project, store or manual number that the filter
    /// kind (filterIndex, as the invoices' earnings screen offers them) names; the totals of quantity,
    /// sales, cost and profit under them.
    /// </summary>
    public class EarningsByItems : Style.PlainScreen
    {
        protected readonly DateTimePicker dtp_From, dtp_To;
        protected readonly ComboBox cmb_Filter;
        protected readonly Label lbl_AccountId, lbl_ProjectId, lbl_StoreId, lbl_ItemId, lbl_CategoryId;
        protected readonly TextBox txt_Manual;
        static readonly Dictionary<string, string> Kinds = new Dictionary<string, string>
            { { "اسم الزبون", "Account" }, { "اسم المورد", "Supplier" }, { "اسم المشروع", "Project" }, { "المخزن", "Store" }, { "الرقم اليدوي", "ManualId" } };

        public EarningsByItems(int filterIndex, string itemId) : base("", 3)
        {
            dtp_From = Date("dtp_From", "من تاريخ", DateTime.Today.AddMonths(-1));
            dtp_To = Date("dtp_To", "إلى تاريخ", DateTime.Today.AddDays(1).AddSeconds(-1));
            cmb_Filter = Combo("cmb_Filter", "البحث حسب");
            cmb_Filter.Items.AddRange(Kinds.Keys.ToArray());
            cmb_Filter.SelectedIndex = filterIndex >= 0 && filterIndex < Kinds.Count ? filterIndex : 0;
            lbl_AccountId = Account("Account", Functions.getLangStr("AccountName", ""), "Account");
            lbl_ProjectId = Account("Project", Functions.getLangStr("Project", ""), "Project");
            lbl_StoreId = Account("Store", "المخزن", "Store");
            lbl_ItemId = Account("Item", "الصنف", "item");
            lbl_CategoryId = Account("Category", "الفئة", "ItemParent");
            txt_Manual = Box("txt_Manual", "الرقم اليدوي");
            Field("", lbl_Total, 3);
            Button("btn_Show", "عرض", Properties.Resources.FunSearch, ShowRows);
            BackButton(Functions.getLangStr("Back", ""));
            SetAccount(lbl_ItemId, itemId, Classes.Items.retreiveItemString(itemId ?? ""));
        }

        protected virtual string Color => "";
        protected virtual string Size => "";

        void ShowRows()
        {
            string[] totals = Classes.Items.allItemsEarningsBetween(dgv, dtp_From.Value, dtp_To.Value, Kinds[cmb_Filter.SelectedItem.ToString()],
                lbl_ItemId.Text != "" ? lbl_ItemId.Text : lbl_CategoryId.Text, lbl_AccountId.Text, long.TryParse(lbl_ProjectId.Text, out long project) ? project : 0,
                "", lbl_StoreId.Text, txt_Manual.Text.Trim(), "", 0, 0, false, Color, Size);
            lbl_Total.Text = "الكمية: " + totals[0] + "    المبيعات: " + totals[1] + "    التكلفة: " + totals[2] + "    صافي الربح: " + totals[3];
        }
    }
}
