using System;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;

namespace SelveLor.Items.ItemSupplierAccount
{
    /// <summary>
    /// The items of each supplier (table itemsupplieraccounts, Classes.ItemSupplierAccounts): the rows of
    /// the chosen account (all the suppliers' rows while none is chosen), an item added to it or a row
    /// taken off.
    /// </summary>
    public class SupplierAccount : Style.PlainScreen
    {
        readonly Label lbl_AccountId, lbl_ItemId;

        public SupplierAccount() : base("", 1)
        {
            lbl_AccountId = Account("AccountId", Functions.getLangStr("Supplier", ""), "AccountChild");
            lbl_ItemId = Account("ItemId", Functions.getLangStr("ItemName", ""), "item");
            lbl_AccountId.TextChanged += (s, e) => ShowRows();
            Button("btn_Add", Functions.getLangStr("Add", ""), Properties.Resources.FunNew, Add);
            Button("btn_Delete", Functions.getLangStr("Delete", ""), Properties.Resources.DeleteIco, Delete);
            BackButton(Functions.getLangStr("Back", ""));
            ShowRows();
        }

        /// <summary>The rows without the account's id.</summary>
        void ShowRows() => Fill(ItemSupplierAccounts.AllItemsPairsDT(lbl_AccountId.Text), "itemaccountid");

        void Add()
        {
            string account = lbl_AccountId.Text, item = lbl_ItemId.Text;
            string error = account == "" || item == "" ? "اختر المورد والصنف"
                : dgv.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value.ToString()).Contains(Classes.Items.retreiveItemString(item)) ? "الصنف موجود سابقا" : null;
            if (error != null)
            {
                Message(error);
                return;
            }
            new ItemSupplierAccounts { itemaccountid = account, theItemId = item }.insert();
            P1.Controls["txt_ItemId"].Text = "";
            ShowRows();
        }

        void Delete()
        {
            if (dgv.CurrentRow == null) return;
            new ItemSupplierAccounts { Id = Convert.ToInt64(dgv.CurrentRow.Cells[0].Value) }.DeleteById();
            ShowRows();
        }
    }
}
