/*
 * Runs one text search over accounts, items and money records and lists the hits in a single grid.
 * It then opens the chosen hit in a new home tab, chosen by the hit's kind. The search query's
 * first three columns are kind, id and name, and OpenSelected reads them by that position. Enter,
 * the search button, or a SAVECLK click whose Tag does not end in F2 run the search. A double
 * click, or SAVECLK with a Tag ending in F2, opens the current row. With withImages, every item
 * row also gets a picture fetched from the file server.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;

namespace SelveLor.Welcome
{
    /// <summary>
    /// The full search: the accounts (name, number, phone), the items (name, barcode) and the vouchers and
    /// invoices (text, notes, number) that hold the text typed, in one list; a double click or F2 opens the
    /// one chosen, F3 searches again. withImages (FullSearchImage) shows the items' pictures of the file server.
    /// </summary>
    public class FullSearch : Form
    {
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        public DataGridView dgv = new DataGridView { Name = "dgv", RowTemplate = { Height = 28 } };
        readonly TextBox txt_Search = new TextBox { Name = "txt_Search" };
        /// <summary>
        /// Zero-sized so it takes no room. Its Click is driven by Tag alone, and a missing Tag
        /// means search.
        /// </summary>
        readonly Button SAVECLK = new Button { Name = "SAVECLK", Size = new Size(0, 0) };
        readonly bool withImages;

        public FullSearch(bool withImages)
        {
            this.withImages = withImages;
            PP.AccessibleDescription = withImages ? "FullSearchImage" : "FullSearch";
            ControlsStyle.TitleLabel(PP, "بحث شامل");
            txt_Search.Bounds = new Rectangle(380, 50, 490, 30);
            txt_Search.Font = ControlsStyle.coconFont[5];
            txt_Search.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Search(); };
            dgv.Bounds = new Rectangle(20, 90, 850, 385);
            ControlsStyle.FormatDgv(dgv);
            // Taller rows make room for the Bitmap column that Search adds when pictures are on.
            if (withImages) dgv.RowTemplate.Height = 80;
            // A row without a picture (an account, a voucher, an item with none) holds DBNull, which Mono's image cell cannot show.
            dgv.CellFormatting += (s, e) => { if (e.Value is DBNull) { e.Value = null; e.FormattingApplied = true; } };
            dgv.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) OpenSelected(); };
            SAVECLK.Click += (s, e) => { if ((SAVECLK.Tag ?? "").ToString().EndsWith("F2")) OpenSelected(); else Search(); };
            CustomButton btn_Search = new CustomButton { Name = "btn_Search", labelText = "بحث", Icon = Properties.Resources.FunSearch };
            CustomButton btn_Back = new CustomButton { Name = "btn_Back", labelText = "رجوع", Icon = Properties.Resources.FunBack };
            btn_Search.Click += (s, e) => Search();
            btn_Back.Click += (s, e) => StartForm.myHome.TabClose(false);
            PP.Controls.AddRange(new Control[] { txt_Search, dgv, SAVECLK });
            ControlsStyle.ArrangeButtonsNew(PP, 870, 485, 10, btn_Search, btn_Back);
        }

        /// <summary>Lists what holds the text: kind (Account, Item, the voucher's type), number and name.</summary>
        void Search()
        {
            string text = txt_Search.Text.Trim();
            // Blank or whitespace-only input returns without a query and leaves the previous
            // results in the grid.
            if (text == "") return;
            MySqlCommand cmd = MySQLClass.cmd1;
            cmd.Parameters.Clear();
            // @Text wraps the input in % for substring matches on names, phones and notes. @Id
            // holds the raw text for exact matches on ids and barcodes. For example, typing 12
            // finds account 12 and also any account whose name or phone contains 12.
            cmd.Parameters.AddWithValue("@Text", "%" + text + "%");
            cmd.Parameters.AddWithValue("@Id", text);
            // The LIMIT at the end applies to the whole UNION, so at most 300 rows come back
            // across all three tables. Money rows take their kind from MoneyType, which
            // OpenSelected later matches.
            cmd.CommandText = "SELECT 'Account' AS Kind, AccountId AS Id, AccountString AS Name FROM accounts " +
                "WHERE AccountString LIKE @Text OR AccountId = @Id OR Tel1 LIKE @Text OR Tel2 LIKE @Text " +
                "UNION ALL SELECT 'Item', ItemId, ItemString FROM items WHERE ItemString LIKE @Text OR ItemId = @Id OR Barcode = @Id " +
                "UNION ALL SELECT MoneyType, MoneyId, CONCAT(IFNULL(MoneyString, ''), ' ', IFNULL(MoneyNotes1, '')) FROM money " +
                "WHERE MoneyString LIKE @Text OR MoneyNotes1 LIKE @Text OR MoneyId = @Id LIMIT 300;";
            DataTable rows = new DataTable();
            new MySqlDataAdapter(cmd).Fill(rows);
            if (withImages)
            {
                // Only rows of kind Item get a picture, fetched by the item id with the suffix
                // _0.png. Other rows keep DBNull in this column.
                rows.Columns.Add("Image", typeof(Bitmap));
                foreach (DataRow row in rows.Rows)
                    if (row[0].ToString() == "Item")
                        row["Image"] = Orders.OrderFunction.Image_Functions.ImageFromServer("http://" + GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/Items" + Vars.DirPrefix + "/" + row[1] + "_0.png");
            }
            dgv.DataSource = rows;
        }

        /// <summary>Opens the chosen account's card, item's card or voucher.</summary>
        void OpenSelected()
        {
            if (dgv.CurrentRow == null) return;
            // Reads the cells by position, which matches the Kind, Id, Name order of the query's
            // first three columns.
            string kind = dgv.CurrentRow.Cells[0].Value.ToString(), id = dgv.CurrentRow.Cells[1].Value.ToString(), name = dgv.CurrentRow.Cells[2].Value.ToString();
            if (kind == "Account")
                StartForm.myHome.TabMethod("new", "Account_" + id, name);
            else if (kind == "Item")
            {
                Globals.GlobalVars.idParameter = id;
                // The item's parent is looked up here, and both values are placed in shared
                // globals just before the edit tab opens.
                Globals.GlobalVars.parameter2 = Functions.GetVal("ItemParent", "items", "itemid", id);
                StartForm.myHome.TabMethod("new", "ItemsEdit", name);
            }
            else if (kind.Contains("Invoice"))
            {
                // An invoice row carries a money id, so the invoice id is first looked up in
                // moneydet through that money id.
                Globals.GlobalVars.idParameter = Functions.GetVal("theInvoiceId", "moneydet", "moneyid", id);
                StartForm.myHome.TabMethod("new", "InvoicesEdit", Functions.getLangStr("InvoiceEdit"));
            }
            else if (kind.Contains("MoneyIn") || kind.Contains("MoneyOut"))
                StartForm.myHome.TabMethod("new", (kind.Contains("MoneyIn") ? "MoneyIn" : "MoneyOut") + id, "تعديل قيد");
            else
                StartForm.myHome.TabMethod("new", "MoneyByHandNew" + id, "تعديل قيد");
        }
    }
}
