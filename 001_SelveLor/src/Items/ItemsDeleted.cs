using System.Windows.Forms;
using SelveLor.Global;

namespace SelveLor.Items
{
    /// <summary>
    /// The deleted items (MainForm's "ItemsDeleted"; the items that the tree only marked deleted because
    /// documents name them), searched as the deleted accounts are; "استرداد" gives the chosen one back
    /// to its category.
    /// </summary>
    public class ItemsDeleted : Style.PlainScreen
    {
        readonly TextBox txt_SearchString;

        public ItemsDeleted() : base("", 1)
        {
            txt_SearchString = Box("txt_SearchString", Functions.getLangStr("searchWords", ""));
            txt_SearchString.TextChanged += (s, e) => ShowRows();
            // The list follows the search as it is typed; the button gives the chosen item back.
            Button("btn_Restore", "استرداد", Properties.Resources.Refresh, Restore);
            BackButton(Functions.getLangStr("Back", ""));
            ShowRows();
        }

        void ShowRows()
        {
            dgv.DataSource = Classes.Items.itemsSearcher(txt_SearchString.Text, 50, false, true, "N");
        }

        /// <summary>The chosen item is active again; the list no longer shows it.</summary>
        void Restore()
        {
            if (dgv.CurrentRow == null) return;
            Classes.Items item = Classes.Items.retreiveItem(dgv.CurrentRow.Cells[0].Value.ToString());
            item.isActive = 'Y';
            item.update();
            Message("تم الاسترداد بنجاح", false);
            ShowRows();
        }
    }
}
