using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Style;

namespace SelveLor.Items
{
    /// <summary>
    /// The item lines of the stock movement screens (internal transfer, production, partition): the
    /// item's searcher and its quantity; "إضافة" adds the line (or adds to the item's line), Delete
    /// takes the chosen line off.
    /// </summary>
    public class ItemLines : Panel
    {
        public readonly TextBox txt_Item = new TextBox { Name = "txt_Item" };
        public readonly Label lbl_ItemId = new Label { Name = "lbl_ItemId", Visible = false };
        public readonly TextBox txt_Quantity = new TextBox { Name = "txt_Quantity", Text = "1" };
        public readonly CustomButton btn_Add = new CustomButton { Name = "btn_Add", labelText = "إضافة", Icon = Properties.Resources.FunNew };
        public readonly DataGridView dgv = new DataGridView { Name = "dgv" };
        readonly DataTable rows = new DataTable();
        readonly Control PP;

        public ItemLines(string name, string title, Control PP, Rectangle bounds)
        {
            Name = name;
            Bounds = bounds;
            this.PP = PP;
            RightToLeft = RightToLeft.Yes;
            Label L = new Label { Text = title, Bounds = new Rectangle(0, 0, Width, 25), ForeColor = Color.White, TextAlign = ContentAlignment.MiddleCenter };
            txt_Item.Bounds = new Rectangle(Width - 205, 30, 200, 25);
            txt_Quantity.Bounds = new Rectangle(Width - 290, 30, 80, 25);
            btn_Add.Location = new Point(Width - 420, 27);
            dgv.Bounds = new Rectangle(5, 92, Width - 10, Height - 97);
            Controls.AddRange(new Control[] { L, txt_Item, lbl_ItemId, txt_Quantity, btn_Add, dgv });
            ControlsStyle.PanelBackground(this, 1, 4);
            rows.Columns.Add("رقم الصنف");
            rows.Columns.Add("الصنف");
            rows.Columns.Add("الكمية", typeof(double));
            dgv.DataSource = rows;
            ControlsStyle.FormatDgv(dgv, false, false, false, true);
            new A_Searcher(this, PP, txt_Item, lbl_ItemId, lbl_ItemId, txt_Quantity, "Item");
            btn_Add.Click += (s, e) =>
            {
                double quantity;
                double.TryParse(txt_Quantity.Text, out quantity);
                if (Add(lbl_ItemId.Text, quantity)) txt_Item.Text = "";
            };
            dgv.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Delete && Enabled && dgv.CurrentRow != null)
                    rows.Rows.RemoveAt(dgv.CurrentRow.Index);
            };
        }

        /// <summary>Adds quantity of the item to its line; false (with the reason shown) for no item or no quantity.</summary>
        public bool Add(string itemId, double quantity)
        {
            if (string.IsNullOrWhiteSpace(itemId))
            {
                ControlsStyle.StatusBarStyle(PP, "اختر الصنف", true);
                return false;
            }
            if (quantity <= 0)
            {
                ControlsStyle.StatusBarStyle(PP, "أدخل الكمية", true);
                return false;
            }
            DataRow row = rows.Rows.Cast<DataRow>().FirstOrDefault(r => r[0].ToString() == itemId);
            if (row != null) row[2] = (double)row[2] + quantity;
            else rows.Rows.Add(itemId, Classes.Items.retreiveItemString(itemId), quantity);
            return true;
        }

        /// <summary>The lines: item id and quantity.</summary>
        public List<KeyValuePair<string, double>> Lines =>
            rows.Rows.Cast<DataRow>().Select(r => new KeyValuePair<string, double>(r[0].ToString(), (double)r[2])).ToList();

        /// <summary>Shows the items of an invoice's lines (their quantities without sign, one line an item).</summary>
        public void Load(IEnumerable<InvoicesDet> dets)
        {
            rows.Rows.Clear();
            foreach (InvoicesDet det in dets) Add(det.theItemId, Math.Abs(det.Quantity));
        }
    }

    /// <summary>
    /// The two invoices of a stock movement (an internal transfer, a production, a partition): the
    /// sell invoice takes the items out of their store at their cost (the store's buy lines, first in
    /// first out), the buy invoice puts the items in; posted with their cost links and the vouchers
    /// of the movement's kind (Money.putMoneyData_TransferAndProduction), as the order screen posts a
    /// production (ShoesProduction). A movement not done yet is kept in the production tables.
    /// </summary>
    public static class ItemMovement
    {
        public const string DraftTable = "invoicesproduction", DraftDetTable = "invoicesdetproduction";

        /// <summary>An invoice of the movement on the store's account.</summary>
        public static Invoices NewInvoice(string type, long storeId, DateTime date, string note)
        {
            string account = Stores.retreiveStore(storeId, MySQLClass.cmd1)?.DefAccount ?? "";
            return new Invoices { invoiceType = type, theAccountId = account, theIncomesAccID = account, theOutcomesAccID = account,
                ManualId = "***", InvoiceDate = date, GetDate = date, InvoiceNote = note ?? "", DiscountValue = "0" };
        }

        /// <summary>
        /// Adds to the sell invoice the lines that take quantity of the item out of the store at the
        /// prices of its buy lines (InvoicesDet.GetItemProdCosts); "" or why it cannot (not enough in the store).
        /// </summary>
        public static string TakeOut(Invoices sell, string itemId, double quantity, long storeId)
        {
            var costs = new List<Tuple<double, double>>();
            string error = InvoicesDet.GetItemProdCosts(costs, Classes.Items.retreiveItemType(itemId), 0, "", "", 0, itemId, quantity, storeId, "");
            double found = costs.Sum(c => c.Item1);
            if (error == "" && found < quantity - 0.000001)
                error = "لا يوجد كميات من الصنف (" + Classes.Items.retreiveItemString(itemId) + ") ك " + Math.Round(quantity - found, 3);
            if (error != "") return error;
            foreach (var c in costs)
                sell.InvoiceDetailList.Add(new InvoicesDet { theItemId = itemId, Quantity = -c.Item1, Price = c.Item2, StoreId = (int)storeId });
            sell.totValue += costs.Sum(c => c.Item1 * c.Item2);
            return "";
        }

        /// <summary>A line of quantity of the item (out when negative) at price.</summary>
        public static void AddLine(Invoices invoice, string itemId, double quantity, double price, long storeId)
        {
            invoice.InvoiceDetailList.Add(new InvoicesDet { theItemId = itemId, Quantity = quantity, Price = price, StoreId = (int)storeId });
            invoice.totValue += Math.Abs(quantity) * price;
        }

        /// <summary>Saves the invoices (those with lines) with their cost links and vouchers of the operation.</summary>
        public static void Post(Invoices sell, Invoices buy, string operation, string number = "")
        {
            MySqlCommand cmd = MySQLClass.cmd1;
            if (sell.InvoiceDetailList.Count > 0)
            {
                sell.insert(cmd);
                List<CostsDet> costs = CostsDet.costsdetsFromInvoice(sell, cmd);
                Invoices.putConnectionOn(costs, sell, sell.InvoiceDetailList[0].StoreId, cmd);
                foreach (CostsDet cost in costs) cost.insert(cmd);
                Classes.Money money = new Classes.Money();
                Classes.Money.putMoneyData_TransferAndProduction(money, sell, cmd, operation, sell.totValue, 0, 0, "", "", number);
                money.Insert(cmd);
            }
            if (buy.InvoiceDetailList.Count > 0)
            {
                buy.insert(cmd);
                Invoices.putConnectionsUsing(buy.InvoiceDetailList, cmd);
                Classes.Money money = new Classes.Money();
                Classes.Money.putMoneyData_TransferAndProduction(money, buy, cmd, operation, buy.totValue, 0, 0, "", "", number);
                money.Insert(cmd);
            }
        }

        /// <summary>Keeps the invoices of a movement not done yet in the production tables (no stock, no voucher).</summary>
        public static void Draft(Invoices sell, Invoices buy)
        {
            sell.insert(MySQLClass.cmd1, DraftTable, DraftDetTable);
            buy.insert(MySQLClass.cmd1, DraftTable, DraftDetTable);
        }

        /// <summary>Deletes the movement's invoices: a posted sell invoice gives back the stock it took, then goes with its voucher and costs.</summary>
        public static void Remove(long sellId, long buyId, bool draft)
        {
            foreach (long id in new[] { sellId, buyId }.Where(i => i > 0))
            {
                if (draft)
                {
                    new Invoices().PermenantDelete(id.ToString(), DraftTable, DraftDetTable);
                    continue;
                }
                Invoices.removeConnections(CostsDet.retreiveCostsDetList(id, MySQLClass.cmd1), MySQLClass.cmd1);
                Invoices.ClearInvoiceAndDet(id.ToString());
            }
        }

        /// <summary>The invoice of the id from the movement's tables; an empty one for 0.</summary>
        public static Invoices Retrieve(long id, bool draft) =>
            id <= 0 ? new Invoices() : Invoices.retreiveInvoice(id, MySQLClass.cmd1, draft ? DraftTable : "invoices", draft ? DraftDetTable : "invoicesdet") ?? new Invoices();
    }

    /// <summary>
    /// The screen of a stock movement, on the plain frame without its list: its title, the movement's
    /// name, date, stores and note in one strip on the card, and the save, delete and back buttons; the
    /// screens put their item lines between.
    /// </summary>
    public class ItemMovementForm : Style.PlainScreen
    {
        public readonly TextBox txt_String = new TextBox { Name = "txt_String" }, txt_Note = new TextBox { Name = "txt_Note" };
        public readonly DateTimePicker dtp_Date = new DateTimePicker { Name = "dtp_Date", Format = DateTimePickerFormat.Short };
        public readonly CustomButton btn_Save;
        int right = 840;

        protected ItemMovementForm(string title) : base(title, 1, false)
        {
            ControlsStyle.DateTimePicker_LangProblem(dtp_Date);
            StripField("البيان", txt_String, 180);
            StripField("التاريخ", dtp_Date, 110);
            btn_Save = Button("btn_Save", "حفظ", Properties.Resources.FunSave, Save);
            Button("btn_Delete", "حذف", Properties.Resources.DeleteIco, () =>
            {
                if (ScreenMessages.GetPanel("حذف", "هل تود حذف العملية؟", true, true, false)) Delete();
            });
            BackButton();
        }

        /// <summary>A box of the card's strip under its caption, at the left of the ones before (the rest of the width for 0).</summary>
        protected void StripField(string caption, Control box, int width)
        {
            if (width == 0) width = right - 10;
            P1.Controls.Add(new Label { Text = caption, Bounds = new Rectangle(right - width, 3, width, 22), ForeColor = Color.White });
            box.Bounds = new Rectangle(right - width, 27, width, 25);
            P1.Controls.Add(box);
            right -= width + 10;
        }

        /// <summary>A store's searcher on the top panel, starting at the store storeId; its label holds the chosen store's id.</summary>
        protected Label StoreField(string caption, string name, string storeId)
        {
            long id;
            long.TryParse(storeId, out id);
            Label lbl_StoreId = new Label { Name = "lbl_" + name, Visible = false, Text = id > 0 ? id.ToString() : "" };
            TextBox txt_Store = new TextBox { Name = "txt_" + name, Text = id > 0 ? Stores.retreiveStore(id, MySQLClass.cmd1)?.StoreString ?? "" : "" };
            StripField(caption, txt_Store, 160);
            P1.Controls.Add(lbl_StoreId);
            new A_Searcher(P1, PP, txt_Store, lbl_StoreId, lbl_StoreId, null, "Store");
            return lbl_StoreId;
        }

        /// <summary>The store chosen in a store's label; 0 (with the message) when there is none.</summary>
        protected long Store(Label lbl_StoreId, string caption)
        {
            long id;
            if (long.TryParse(lbl_StoreId.Text, out id) && id > 0) return id;
            Message("اختر " + caption);
            return 0;
        }

        /// <summary>A posted movement is only shown (and deleted): its lines and save are locked.</summary>
        protected void Lock(params Control[] controls)
        {
            foreach (Control c in controls) c.Enabled = false;
            btn_Save.Visible = false;
        }

        protected virtual void Save() { }
        protected virtual void Delete() { }
    }
}
