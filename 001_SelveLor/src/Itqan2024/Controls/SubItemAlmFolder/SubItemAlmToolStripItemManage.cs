/*
 * Shows a quantity report for a sub-item row through a right-click menu on its number label.
 * CreateMenu attaches a one-entry menu to the label and RemoveMenu detaches it. Clicking the entry
 * merges invoice quantities with order values for the parent item. It then walks the visible
 * sub-item rows to fill a table and shows that table in a dialog.
 */
using SelveLor.Classes;
using SelveLor.Global;
using static SelveLor.Global.Enums;
using SelveLor.Itqan2024.Global24;
using SelveLor.Itqan2024.Helper24;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Welcome.Globals;

namespace SelveLor.Itqan2024.Controls.SubItemAlmFolder
{
    public class SubItemAlmToolStripItemManage
    {
        private SubItemAlmControl subItemControl = null;
        /// <summary>
        /// Edit rights need the privilege value "T" here and a passing style check in the
        /// constructor; both are read once per instance, so later changes are not seen.
        /// </summary>
        private bool Priv_Edit_Item = GlobalVars.PrivilegesTable["Edit-Item"]?.ToString() == "T";
        //-------------------------------------------------------------
        public SubItemAlmToolStripItemManage(SubItemAlmControl subItemControl)
        {
            this.subItemControl = subItemControl;
            // The &= keeps the flag true only when both the privilege and the style check hold.
            Priv_Edit_Item &= Styling.ISFormInUserStyle("ItemsTree", 0, subItemControl.itemControl.form.DB24.cmd24);
        }
        //===================================================================
        public async System.Threading.Tasks.Task CreateMenu()
        {

            // Each call builds a new menu that replaces whatever menu the label held before.
            ContextMenuStrip itemMenu = new ContextMenuStrip();

            ToolStripItem ItemQuantities = new ToolStripMenuItem();
            ItemQuantities.Text = Functions.getLangStr("ItemQuantities", "");
            ItemQuantities.Name = ItemQuantities.Text;
            ItemQuantities.Enabled = Priv_Edit_Item;
            ItemQuantities.Click += ItemQuantities_Click;
            itemMenu.Items.Add(ItemQuantities);

            subItemControl.LNumber.ContextMenuStrip = itemMenu;
        }
        //===================================================================
        public async System.Threading.Tasks.Task RemoveMenu()
        {
            subItemControl.LNumber.ContextMenuStrip = null;
        }

        //===================================================================  QUANTITY report

        private void ItemQuantities_Click(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Id");
            dt.Columns.Add("String");
            dt.Columns.Add("Color");
            dt.Columns.Add("Qnt");
            dt.Columns.Add("Buy1");
            dt.Columns.Add("Buy0");
            dt.Columns.Add("Sell1");
            dt.Columns.Add("Sell0");

            Dictionary<string, string> columns = new Dictionary<string, string>()
            {
                {"Id", "#" },
                {"String", "البروفيل" },
                {"Color", "اللون" },
                {"Qnt", "الكمية" },
                {"Buy1", "شراء م." },
                {"Buy0", "شراء غ." },
                {"Sell1", "بيع م." },
                {"Sell0", "بيع غ." },
            };
            string color = "";
            // A color filter is used only for colored parent items; otherwise the empty string is
            // passed and the Color column is dropped before display.
            if (StaticVars.ItemIdType[subItemControl.ParentItemId].Color == Color.Color)
                color = subItemControl.itemControl.cmb_Color.SelectedValue == null ? "" : subItemControl.itemControl.cmb_Color.SelectedValue.ToString();

            var quantValues = InvoicesDetProfiles.GetQuantityColor(subItemControl.ParentItemId, color, subItemControl.itemControl.form.DB24.cmd24);
            // quantValues maps a sub-item id to (color, quantity) tuples, while orderValues keys
            // have the form "id|color|column", for example "12|White|Buy1".
            var orderValues = global::SelveLor.Classes.OrdersDetProfiles.GetQuantityColor(subItemControl.ParentItemId, color, subItemControl.itemControl.form.DB24.cmd24);

            foreach (var item in orderValues)
            {
                // Each order key makes sure its id and color appear in quantValues with quantity
                // 0, so "12|White|Sell0" with no invoice data still produces a row for sub-item 12
                // in White.
                if (!quantValues.ContainsKey(item.Key.Split('|')[0]))
                    quantValues.Add(item.Key.Split('|')[0], new List<Tuple<string, double>>());
                if (quantValues[item.Key.Split('|')[0]].FirstOrDefault(it => it.Item1 == item.Key.Split('|')[1]) == null)
                    quantValues[item.Key.Split('|')[0]].Add(new Tuple<string, double>(item.Key.Split('|')[1], 0));
            }

            List<string> filledRows = new List<string>();
            // Rows are read up to rscindex, and filledRows stops an id repeated on screen from
            // being listed twice.
            for (int i = 0; i < subItemControl.itemControl.SubItemAlmVScroller.rscindex; i++)
            {
                var mysubitem = (SubItemAlmControl)subItemControl.itemControl.SubItemAlmVScroller.MyControl[i];
                if (string.IsNullOrWhiteSpace(mysubitem.lbl_SubItemId.Text) || !quantValues.ContainsKey(mysubitem.lbl_SubItemId.Text) || filledRows.Contains(mysubitem.lbl_SubItemId.Text))
                    continue;
                filledRows.Add(mysubitem.lbl_SubItemId.Text);

                foreach (var item in quantValues[mysubitem.lbl_SubItemId.Text])
                {
                    // Only Id, String, Color and Qnt are set here, with Qnt at one decimal (3
                    // becomes "3.0"); the buy and sell cells stay empty until the order pass.
                    dt.Rows.Add(mysubitem.lbl_SubItemId.Text, mysubitem.txt_SubItemStr.Text, item.Item1, item.Item2.ToString("0.0"));
                }
            }




            // With no matching rows a message is shown and no dialog opens.
            if (dt.Rows.Count == 0)
            {
                Messages.Show(subItemControl.itemControl.form, "لا يوجد بيانات", true, true, false, default(System.Drawing.Color?));
                return;
            }


            if (orderValues.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Columns from index 4 on are the buy and sell columns, and each builds an
                    // "id|color|column" key that matches the orderValues keys.
                    for (int j = 4; j < dt.Columns.Count; j++)
                    {
                        string key = dt.Rows[i]["Id"].ToString() + "|" + dt.Rows[i]["Color"].ToString() + "|" + dt.Columns[j].ColumnName;
                        if (orderValues.ContainsKey(key))
                            dt.Rows[i][j] = orderValues[key];
                    }
                }
            }
            // Id is removed only after the order lookups, because those lookups build their keys
            // from it.
            dt.Columns.Remove("Id");
            if (string.IsNullOrEmpty(color))
                dt.Columns.Remove("Color");
            // Every column left has an entry in the dictionary, so each one is renamed to its
            // display header.
            foreach (DataColumn col in dt.Columns)
                col.ColumnName = columns[col.ColumnName];


            SDGV sdgv = new SDGV(dt, null, null, new string[] { Functions.getLangStr("OrderStoreReport", "") });
            // After the removals, column 0 is the sub-item text column, and its name is passed to
            // FillDgvFit.
            sdgv.FillDgvFit(sdgv.dgv_Stores, new string[] { sdgv.dgv_Stores.Columns[0].Name });
            sdgv.ShowDialog();

        }
        //===================================================================
    }
}
