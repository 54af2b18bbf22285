/*
 * Attaches a context menu to a sub-item row's number label with one entry that opens a quantity
 * report. The entry is enabled only when the "Edit-Item" privilege is "T" and ISFormInUserStyle
 * approves "ItemsTree". CreateMenu attaches the menu and RemoveMenu detaches it. The click handler
 * merges stock quantities and reservation figures per sub-item id and color into a DataTable. It
 * then gives the columns display headers and shows the table in an SDGV dialog.
 */
using SelveLor.Itqan2024.Helper24;
using SelveLor.Classes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using static SelveLor.Itqan2024.Global24.Messages;
using static SelveLor.Itqan2024.Global24.StaticVars;
using static SelveLor.Global.Functions;
using static SelveLor.Itqan2024.Controls.SubItemFolder.SubItemFunc;
using static SelveLor.Welcome.Globals.GlobalVars;
using static SelveLor.Classes.Styling;

namespace SelveLor.Itqan2024.Controls.SubItemFolder
{
    public class SubItemToolStripItemManage
    {
        private SubItemControl subItemControl = null;
        /// <summary>
        /// The field initializer runs before the constructor body, which can only narrow the result
        /// further.
        /// </summary>
        bool Priv_Edit_Item = PrivilegesTable["Edit-Item"]?.ToString() == "T";
        public SubItemToolStripItemManage(SubItemControl subItemControl)
        {
            this.subItemControl = subItemControl;
            Priv_Edit_Item = Priv_Edit_Item && (ISFormInUserStyle("ItemsTree",0, subItemControl.itemControl.form.DB24.cmd24) );
        }

        public async Task CreateMenu()
        {
            ContextMenuStrip itemMenu = new ContextMenuStrip();
            ToolStripItem ItemQuantities = new ToolStripMenuItem();
            ItemQuantities.Text = getLangStr("ItemQuantities", "الكميات");
            ItemQuantities.Name = ItemQuantities.Text;
            ItemQuantities.Enabled = Priv_Edit_Item;
            ItemQuantities.Click += ItemQuantities_Click;
            itemMenu.Items.Add(ItemQuantities);
            subItemControl.LNumber.ContextMenuStrip = itemMenu;
        }

        public async Task RemoveMenu()
        {
            subItemControl.LNumber.ContextMenuStrip = null;
        }
        /// <summary>
        /// Builds one report row per sub-item id and color. The first four columns come from stock,
        /// and the last four are filled from reservation entries whose keys have the form
        /// "id|color|column".
        /// </summary>
        private void ItemQuantities_Click(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Id"); dt.Columns.Add("String"); dt.Columns.Add("Color");
            dt.Columns.Add("Qnt"); dt.Columns.Add("Buy1"); dt.Columns.Add("Buy0");  dt.Columns.Add("Sell1"); dt.Columns.Add("Sell0");
            Dictionary<string, string> dc = new Dictionary<string, string> {
                          { "Id", "#" }, { "String", "البروفيل" }, {"Color", "اللون" }, { "Qnt", "الكمية" },
                            { "Buy1", "شراء م." }, { "Buy0", "شراء غ." }, { "Sell1", "بيع م." }, { "Sell0", "بيع غ." } };
            string ColorSelected = "";
            // A color filter is used only for colored parent items. Otherwise ColorSelected stays
            // empty, and the Color column is removed later.
            if (ItemIdType[subItemControl.ParentItemId].Color == SelveLor.Global.Enums.Color.Color)
                ColorSelected = subItemControl.itemControl.cmb_Color.SelectedValue == null ? "" : subItemControl.itemControl.cmb_Color.SelectedValue.ToString();
            var QuantityItemsString = InvoicesDetProfiles.GetQuantityColor(subItemControl.ParentItemId, ColorSelected, subItemControl.itemControl.form.DB24.cmd24);
            var ReservedItemsString = OrdersDetProfiles.GetQuantityColor(subItemControl.ParentItemId, ColorSelected, subItemControl.itemControl.form.DB24.cmd24);
            // Adds every id and color pair that appears in the reservation keys to the stock map
            // with quantity 0, so it still gets a row. Example: a key "A|X|Buy1" with no stock for
            // A adds A with ("X", 0).
            foreach (var item in ReservedItemsString)
            {
                if (!QuantityItemsString.ContainsKey(item.Key.Split('|')[0]))
                    QuantityItemsString.Add(item.Key.Split('|')[0], new List<Tuple<string, double>>());
                if (QuantityItemsString[item.Key.Split('|')[0]].FirstOrDefault(it => it.Item1 == item.Key.Split('|')[1]) == null)
                    QuantityItemsString[item.Key.Split('|')[0]].Add(new Tuple<string, double>(item.Key.Split('|')[1], 0));
            }
            List<string> dic = new List<string>();
            // Visits the first rscindex rows and lists each distinct item id once, using dic to
            // remember ids already seen. Rows with no stock entry are skipped.
            for (int i = 0; i < subItemControl.itemControl.SubItemVScroller.rscindex; i++)
            {
                SubItemControl si = (SubItemControl)subItemControl.itemControl.SubItemVScroller.MyControl[i];
                if (string.IsNullOrWhiteSpace(si.lbl_ItemId.Text) || !QuantityItemsString.ContainsKey(si.lbl_ItemId.Text) || dic.Contains(si.lbl_ItemId.Text))
                    continue;
                dic.Add(si.lbl_ItemId.Text);
                foreach (var item in QuantityItemsString[si.lbl_ItemId.Text])
                {
                    dt.Rows.Add(si.lbl_ItemId.Text, si.txt_ItemStr.Text, item.Item1, item.Item2.ToString("0.0"));
                }
            }
            // With no rows, a message is shown and no dialog opens.
            if (dt.Rows.Count == 0)
            {
                Show(subItemControl.itemControl.form, "لا يوجد بيانات");
                return;
            }
            if (ReservedItemsString.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Columns from index 4 onward are Buy1 through Sell0. Each name completes the
                    // lookup key, so a value is written only where that exact id, color and column
                    // was reserved.
                    for (int j = 4; j < dt.Columns.Count; j++)
                    {
                        string key = dt.Rows[i]["Id"].ToString() + "|" + dt.Rows[i]["Color"].ToString() + "|" + dt.Columns[j].ColumnName;
                        if (ReservedItemsString.ContainsKey(key))
                            dt.Rows[i][j] = ReservedItemsString[key];
                    }
                }
            }
            // Id is removed before renaming; every remaining column name has a display entry in
            // dc.
            dt.Columns.Remove("Id");
            if (string.IsNullOrEmpty(ColorSelected))
                dt.Columns.Remove("Color");
            foreach (DataColumn column in dt.Columns)
                column.ColumnName = dc[column.ColumnName];
            SDGV sdgv = new SDGV(dt, stringColumnNames: new string[] { getLangStr("OrderStoreReport", "") });
            sdgv.FillDgvFit(sdgv.dgv_Stores, new string[] { sdgv.dgv_Stores.Columns[0].Name });
            sdgv.ShowDialog();
        }
    }
}
