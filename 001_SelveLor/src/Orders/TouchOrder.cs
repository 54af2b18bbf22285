/*
 * Defines the order form's controls and builds the shared item caches the form reads from.
 * fillDicItems queries categories and their items with a barcode filter and stores them in
 * GlobalVars.cats and GlobalVars.DicItems. FillDicItemQnt then gathers every cached item id and
 * loads stock quantities for those ids into DicItemQnt. ResetVars empties the quantity and group
 * caches and sets DicItems to null, so fillDicItems has to run again before FillDicItemQnt, which
 * enumerates DicItems.Values.
 */
using SelveLor.Classes;
using SelveLor.Welcome.Globals;
using ExcelDataReader;
using Microsoft.Reporting.WinForms;
using Newtonsoft.Json;
using Suprema;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Management;
using System.Windows.Forms;
using Zen.Barcode;

namespace SelveLor.Orders
{
    public partial class TouchOrder : Form
    {
        public Dictionary<DataGridViewRow, string> ItemsSpec = new Dictionary<DataGridViewRow, string>();
        public string OptionType;
        public UsersLog userlog = new UsersLog();
        A_Searcher accSearcher = null;
        public Panel PP;
        public Style.CustomButton btnReport;
        public Style.CustomButton btnBack;
        public Panel PInfo;
        public TextBox total;
        public Label LTotalMoney;
        public Panel PItemsList;
        public Panel PItemsAll;
        public DataGridView dgvItems;
        public DataGridViewTextBoxColumn itemId;
        public DataGridViewTextBoxColumn ItemName;
        public DataGridViewTextBoxColumn Count;
        public DataGridViewTextBoxColumn price;
        public DataGridViewTextBoxColumn Dof3a;
        public DataGridViewTextBoxColumn raf;
        public DataGridViewTextBoxColumn مجموع;
        public DataGridViewTextBoxColumn اضافي;
        public DataGridViewTextBoxColumn ملاحظة;
        public TextBox TWeight;
        public Label L01;
        public Label L02;
        public Label L03;
        public Panel PCats;
        public Panel PItems;
        public Style.CustomButton btn_AddClient;
        public Style.CustomButton btn_Print;
        public Panel PDiscount;
        public TextBox txt_DiscountAmount;
        public Label LDiscountAccount;
        public Style.CustomButton btnSend;
        public Panel PNote;
        public TextBox txt_AccString;
        public Label LAccountName;
        public Label lblAccId;
        public Panel P_Salat;
        public Label lblCat;
        public Panel NumbersP;
        public TextBox p_Back;
        public Label label5;
        public TextBox p_Payment;
        public Label label4;
        public Button SAVECLK;
        public ReportViewer reportViewer1;
        public Panel PNumbers;
        public Label BN7;
        public Label BN6;
        public Label BN5;
        public Label BN4;
        public Label BN1;
        public Label BN2;
        public Label BN3;
        public Panel P_Curr;
        public TextBox textBox1;
        public Label label1;
        public TextBox txt_Currval;
        public Label label6;
        public TextBox txt_StrCrr;
        public Label label3;
        public Label L_JD;
        public Label L_DR;
        public TextBox txt_RemainCurr;
        public Label label7;
        public Label L_YR;
        public Panel P_SearchItem;
        public Button btn_Ok;
        public TextBox txt_ItemStr;
        public Label label8;
        public Label lbl_itemid;
        public TextBox txt_NoteStr;
        public Label LNote;
        public Label L02_2;
        public Label InvDownload;
        public Panel PSpec;
        public Label lblItem;
        public Label lblTable;
        public Label lbl_TotTime;
        private CheckBox checkBox1;
        private CheckBox checkBox2;

        /// <summary>
        /// Static, so it clears caches that are shared by every instance of the form, not only this
        /// one.
        /// </summary>
        public static void ResetVars()
        {
            DicItemQnt.Clear();
            DicItemGroup.Clear();
            GlobalVars.DicItems = null;
        }
        private void FillDicItemQnt()
        {
            // When negative stock is allowed, no quantities are looked up and the quantity cache
            // is simply emptied.
            if (AllowNegative)
            {
                DicItemQnt.Clear();
                return;
            }
            // Builds a quoted, comma-separated id list from all category lists; for example, items
            // 5 and 7 give '5','7', once the trailing comma is cut below.
            string ids = "";
            foreach (List<Classes.Items> l in GlobalVars.DicItems.Values)
            {
                l.ForEach(it =>
                {
                    ids += "'" + it.ItemId + "',";
                });
            }
            // If the cache holds no items, the list stays empty and DicItemQnt keeps whatever it
            // held before.
            if(!string.IsNullOrWhiteSpace( ids))
            {
                ids = ids.Substring(0, ids.Length - 1);
                DicItemQnt = Classes.Items.DicItemsQuantity(ids);
            }
        }
        public void fillDicItems(string type = "")
        {
            // A type of "*" selects only items whose barcode is '***', while any other value,
            // including the default, excludes them; IFNULL makes a null barcode compare as an
            // empty string.
            string filter = "AND IFNULL(BARCODE,'') " + (type == "*" ? "" : "!") + "= '***' ";

            // Taken as a whole, this clause keeps every row whose barcode is not 'A'.
            filter += " AND (IFNULL(BARCODE,'') != 'A' OR IFNULL(BARCODE,'') = 'C') ";
            // The same filter is used for both the category query and the item queries below.
            GlobalVars.cats = Classes.Items.allCats(filter);
            GlobalVars.DicItems = new Dictionary<string, List<Classes.Items>>();
            // With no categories, all items go into one list under the empty-string key.
            if (GlobalVars.cats.Count == 0) GlobalVars.DicItems.Add("", Classes.Items.allItemsList("<>", false, 'Y', filter));
            else
            {
                // Adds one list per category, keyed by the category's ItemId, so a repeated id
                // would make Dictionary.Add throw.
                for (int i = 0; i < GlobalVars.cats.Count; i++)
                    GlobalVars.DicItems.Add(GlobalVars.cats[i].ItemId, Classes.Items.allItemsCat(GlobalVars.cats[i].ItemId, "", 'Y', filter));
            }
        }
    }
}
