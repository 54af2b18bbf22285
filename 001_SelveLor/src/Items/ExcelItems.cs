/*
 * Keeps a sheet of item rows in excelitems and turns them into items. KeepRows rewrites the table
 * from the grid, and the save button calls only that. EnterItems walks the rows from top to bottom
 * and hands each one to EnterItem. It removes every row that succeeds or has no name and stops at
 * the first error. It then gathers the quantities of new items into a single buy invoice and calls
 * KeepRows, so the table holds only the rows still in the grid. EnterItem checks the type, the
 * category and the four numbers before it writes anything.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome;
using FormType = SelveLor.Global.Enums.FormType;

namespace SelveLor.Items
{
    /// <summary>
    /// Items entered as on a sheet ("إدخال أصناف", MainForm's "ExcelItems"): rows of barcode, name, type,
    /// category, sell and buy prices, quantity, number range and English name, kept in the table
    /// excelitems (Classes.ExcelItems) until they are entered. "إدخال" (button1, the + key) enters them in
    /// order: an item under its category (its name or number; a row may name a category made above it)
    /// with the category's next number, or the item of that name updated; its prices in price list 1
    /// and, for a new item, its quantity in one opening buy invoice of the capital account. The first
    /// wrong row stops with its message and stays in the list with the rows after it.
    /// </summary>
    public class ExcelItems : Form
    {
        public Panel PP = new Panel { Name = "PP", AccessibleDescription = "ExcelItems", Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        readonly DataGridView dgv = new DataGridView { Name = "dgv", AllowUserToAddRows = true };
        readonly Button button1 = new Button { Name = "button1", Text = "إدخال", Size = new Size(100, 45), FlatStyle = FlatStyle.Flat, ForeColor = Color.White };
        readonly CustomButton btn_Save = new CustomButton { Name = "btn_Save", Icon = Properties.Resources.FunSave };
        readonly CustomButton btn_Back = new CustomButton { Name = "btn_Back", Icon = Properties.Resources.FunBack };
        /// <summary>
        /// Grid column i takes caption i. EnterItem reads the numeric columns at indexes 4 to 7 and
        /// names them by these captions in its messages.
        /// </summary>
        static readonly string[] Captions = { "باركود", "الاسم", "النوع", "الأب", "سعر البيع", "سعر الشراء", "الكمية", "مدى التسلسل", "الاسم بالإنجليزي" };

        public ExcelItems()
        {
            PP.BackColor = ControlsStyle.getColor(0, 0);
            dgv.Bounds = new Rectangle(20, 20, 850, 450);
            ControlsStyle.FormatDgv(dgv, true, true, false, true, 1, false, RightToLeft.Yes);
            dgv.ReadOnly = false;
            dgv.AllowUserToAddRows = true;
            // Columns are named c0 to c8 in the order of Captions, so Cell(row, i) reads the
            // column captioned Captions[i].
            foreach (string caption in Captions) dgv.Columns.Add("c" + dgv.Columns.Count, caption);
            foreach (Classes.ExcelItems row in Classes.ExcelItems.AllExcelItems())
                dgv.Rows.Add(row.itembarcode, row.itemname, row.itemtype, row.itemparent, row.itemsell, row.itembuy, row.itemquantity, row.itemchrange, row.itemengname);
            button1.BackColor = ControlsStyle.getColor(6);
            button1.Font = ControlsStyle.coconFont[4];
            btn_Save.labelText = Functions.getLangStr("Save", "");
            btn_Back.labelText = Functions.getLangStr("Back", "");
            PP.Controls.AddRange(new Control[] { dgv, button1, btn_Save, btn_Back });
            ControlsStyle.ArrangeButtons(870, 488, 20, button1, btn_Save, btn_Back);
            button1.Click += (s, e) => EnterItems();
            btn_Save.Click += (s, e) => { KeepRows(); ControlsStyle.StatusBarStyle(PP, "تم الحفظ", false, 20, 850, 60, 488, 2000); };
            btn_Back.Click += (s, e) => StartForm.myHome.TabClose(false);
        }

        /// <summary>
        /// An empty or null cell reads as an empty string; other values are trimmed.
        /// </summary>
        static string Cell(DataGridViewRow row, int i) => (row.Cells[i].Value?.ToString() ?? "").Trim();

        /// <summary>The rows of the list in excelitems, in place of those kept before.</summary>
        void KeepRows()
        {
            dgv.EndEdit();
            // Removes every kept row first, so a row deleted from the grid is gone from the table
            // too. Rows without a name are skipped below.
            new Classes.ExcelItems().delete();
            foreach (DataGridViewRow row in dgv.Rows)
                if (!row.IsNewRow && Cell(row, 1) != "")
                    new Classes.ExcelItems { itembarcode = Cell(row, 0), itemname = Cell(row, 1), itemtype = Cell(row, 2), itemparent = Cell(row, 3), itemsell = Cell(row, 4),
                        itembuy = Cell(row, 5), itemquantity = Cell(row, 6), itemchrange = Cell(row, 7), itemengname = Cell(row, 8) }.insert();
        }

        void EnterItems()
        {
            // Nothing is entered or kept while Vars.DisplayApp is set.
            if (Vars.DisplayApp) return;
            dgv.EndEdit();
            // Each type becomes a pair [id, name] so that a row can name its type either way.
            var types = Vars.ITQAN2024 ? ItemsTypes24.AllItemsType().Select(t => new[] { t.ItemTypeId, t.ItemTypeString })
                : ItemsTypes.AllItemsType().Select(t => new[] { t.ItemTypeId, t.ItemTypeString });
            var opening = new List<InvoicesDet>();
            string error = null;
            int line = 0;
            // Copied to a list first because rows are removed from the grid during the loop.
            foreach (DataGridViewRow row in dgv.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).ToList())
            {
                // Counts every non-new row, skipped empty ones included, so the number in a
                // message is the row's position when the loop started. For example, an error in
                // the third row reads "سطر 3" even though rows 1 and 2 were already removed.
                line++;
                // A row without a name is dropped without an error.
                if (Cell(row, 1) == "") { dgv.Rows.Remove(row); continue; }
                error = EnterItem(row, types.ToList(), opening);
                if (error != null)
                {
                    error = "سطر " + line + ": " + error;
                    break;
                }
                dgv.Rows.Remove(row);
            }
            // Only new items with a non-zero quantity reach this invoice, so no invoice is made
            // when there are none.
            if (opening.Count > 0)
            {
                // Charged to the user's default capital account. The project falls back to 1 when
                // the user's default project does not parse.
                Invoices invoice = new Invoices { theAccountId = UserParameter.CurrentUser.DefCapitalAcc, invoiceType = "Buy", InvoiceNote = "", ManualId = "",
                    DiscountValue = "0", ResourceId = 0, theProjectId = long.TryParse(UserParameter.CurrentUser.DefProject, out long project) ? project : 1 };
                invoice.GetDate = invoice.InvoiceDate = Welcome.Globals.GlobalVars.NowDate;
                invoice.InvoiceDetailList.AddRange(opening);
                // The total is quantity times buy price, summed over the lines. For example, 10 at
                // 2.5 and 4 at 3 give 37.
                invoice.totValue = opening.Sum(d => d.Quantity * d.Price);
                invoice.InsertInvoice(FormType._ADD, "", MySQLClass.cmd1);
                // When GlobalVars.STN is set, item costs are recalculated for the invoice's items,
                // passed as a comma-separated list of quoted, escaped ids.
                if (Classes.Database.GlobalVars.STN)
                    Classes.Items.UpdateItemsCost(string.Join(",", opening.Select(d => "'" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(d.theItemId) + "'")));
            }
            // Runs even after an error, so the failing row and the rows after it remain in
            // excelitems.
            KeepRows();
            ControlsStyle.StatusBarStyle(PP, error ?? "تم إدخال الأصناف", error != null, 20, 850, 60, 488, 3000);
        }

        /// <summary>Enters one row; its error, or null once the item is saved.</summary>
        static string EnterItem(DataGridViewRow row, List<string[]> types, List<InvoicesDet> opening)
        {
            string name = Cell(row, 1);
            // The row's type cell may hold either the type id or the type name.
            string[] type = types.FirstOrDefault(t => t[0] == Cell(row, 2) || t[1] == Cell(row, 2));
            if (type == null) return "النوع ( " + Cell(row, 2) + " ) غير موجود";
            Classes.Items parent = Classes.Items.retreiveItem(Cell(row, 3));
            // The parent must exist and must be either the item whose id is "0" or an item of type
            // c_cont or a_al; any other parent is refused.
            if (parent == null || !(parent.ItemId == "0" || parent.ItemType == "c_cont" || parent.ItemType == "a_al"))
                return "الفئة ( " + Cell(row, 3) + " ) غير موجودة";
            double[] numbers = new double[4];
            // Columns 4 to 7 (sell, buy, quantity, range) go into numbers[0..3]. An empty cell
            // stays 0, and a cell that does not parse stops the row with that column's caption.
            for (int i = 0; i < 4; i++)
                if (Cell(row, 4 + i) != "" && !double.TryParse(Cell(row, 4 + i), out numbers[i]))
                    return "تأكد من " + Captions[4 + i];
            // Looks the item up by name: a found item is updated, and a missing one is added.
            Classes.Items item = Classes.Items.retreiveItem(Classes.Items.retreiveItemId(name));
            bool add = item == null;
            if (add)
            {
                string newId;
                // IsFullTree also gives the next free id under the parent. A full category or an
                // empty id refuses the row.
                if (Classes.Items.IsFullTree(parent.ItemId, out newId) || newId == "")
                    return "لا يمكن اضافة اصناف اضافية في الفئة ( " + parent.ItemString + " ) لانها ممتلئة";
                item = new Classes.Items { ItemId = newId, ItemString = name, ItemParent = parent.ItemId, ItemDefStore = 1, ItemUnit = "قطعة" };
            }
            item.ItemType = type[0];
            item.Barcode = Cell(row, 0);
            item.prop6 = Cell(row, 8);
            bool holder = type[0] == "c_cont" || type[0] == "a_al";
            // Only the c_cont and a_al types keep a number range, and they take 4 when the cell is
            // empty or not positive; other types get 0. For example, range 6 on a category stays
            // 6, while range 6 on a plain item becomes 0.
            item.ChRange = holder ? (numbers[3] > 0 ? (int)numbers[3] : 4) : 0;
            if (!(add ? item.insert() : item.update())) return "لم يحفظ الصنف ( " + name + " )";
            // A category-type item takes no prices or quantity, so its row ends here. Because it
            // is already saved, a row below it can name it as parent.
            if (holder) return null;
            // Prices are written when either price cell is filled; the empty one goes in as 0.
            if (Cell(row, 4) != "" || Cell(row, 5) != "")
                new ItemsPrices { PriceListId = 1, ItemId = item.ItemId, SellPrice = numbers[0], BuyPrice = numbers[1], itemunit = "" }.Replace();
            // Only a new item gets an opening quantity, and an updated item's quantity cell is
            // ignored. The line is priced at the buy price and uses the user's default store, or 1
            // when that does not parse.
            if (add && numbers[2] != 0)
                opening.Add(new InvoicesDet { theItemId = item.ItemId, Quantity = numbers[2], Price = numbers[1], Used = 0, Status = "B",
                    StoreId = int.TryParse(UserParameter.CurrentUser.DefStore, out int store) ? store : 1 });
            return null;
        }
    }
}
