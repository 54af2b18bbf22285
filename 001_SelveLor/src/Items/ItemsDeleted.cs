using System.Windows.Forms;
using SelveLor.Global;
using SelveLor.Style;

namespace SelveLor.Items
{
    /// <summary>
    /// The deleted items (MainForm's "ItemsDeleted"; the items that the tree only marked deleted because
    /// documents name them), searched as the deleted accounts are; "استرداد" gives the chosen one back
    /// to its category.
    /// </summary>
    public class ItemsDeleted : ItemReport
    {
        readonly TextBox txt_SearchString;

        public ItemsDeleted() : base(60, false)
        {
            txt_SearchString = Filter(Functions.getLangStr("searchWords", ""), new TextBox { Name = "txt_SearchString" }, 0, 0);
            txt_SearchString.TextChanged += (s, e) => ShowRows();
            // The list follows the search as it is typed; the button gives the chosen item back.
            AddButton("btn_Restore", "استرداد", Properties.Resources.Refresh, Restore);
            ShowRows();
        }

        protected override void ShowRows()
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
            ControlsStyle.StatusBarStyle(PP, "تم الاسترداد بنجاح", false, 20, 850, 60, 488, 2000);
            ShowRows();
        }
    }
}
