using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.POS;
using static SelveLor.Global.Enums;

namespace SelveLor.Orders
{
    /// <summary>
    /// The point of sale: the buttons designed in the POS buttons' designer (table POSButtons, built by
    /// PosButtonsUi with their hotkeys) work the sale on the left: an items' button (ItemsList) adds its
    /// item at the user's price list (MinPriceList), the quantity's buttons add or take one or ask for
    /// the chosen line's quantity or price, SAVE saves the sale for the account (else the user's cash
    /// customer) paid into the user's money box as the touch screen saves it (Invoices.InsertInvoice),
    /// SAVE_OPEN saves and empties, OPEN and DELETE empty, NEW_TAB opens another point of sale, PRINT
    /// prints the last sale (PrintInvoiceHelper), OpenDrawer opens the cash drawer and EXIT closes the
    /// screen. An item typed in its box is added too.
    /// </summary>
    public class PointOfSale : Style.PlainScreen
    {
        readonly TextBox txt_AccStr, txt_ItemStr, txt_Total;
        readonly Label lbl_AccId = new Label { Name = "lbl_AccId" }, lbl_ItemId = new Label { Name = "lbl_ItemId" };
        public TableLayoutPanel P_Buttons = new TableLayoutPanel { Name = "P_Buttons" };
        readonly List<POSButtons> buttons = POSButtons.LoadButtons();
        public long lastInvoice;

        public PointOfSale(int id) : base(Functions.getLangStr("PointOfSale"), 1)
        {
            txt_AccStr = Searcher("txt_AccStr", Functions.getLangStr("AccountName"), lbl_AccId, "Account");
            txt_ItemStr = Searcher("txt_ItemStr", Functions.getLangStr("ItemName"), lbl_ItemId, "Item");
            txt_Total = Box("txt_Total", Functions.getLangStr("TotalPrice"));
            txt_Total.ReadOnly = true;
            foreach (string c in new[] { "ItemId", "ItemName", "Amount", "Price", "TotalPrice" }) dgv.Columns.Add(c, Functions.getLangStr(c));
            dgv.Columns[0].Visible = false;
            dgv.Bounds = new Rectangle(380, dgv.Top, 490, dgv.Height);
            P_Buttons.Bounds = new Rectangle(20, dgv.Top, 350, dgv.Height);
            PP.Controls.Add(P_Buttons);
            PosButtonsUi.Build(P_Buttons, buttons, Act);
            // In its tab the buttons' hotkeys are bound to the main window.
            PP.ParentChanged += (s, e) => { if (PP.FindForm() != null) PosButtonsUi.Build(P_Buttons, buttons, Act); };
            lbl_ItemId.TextChanged += (s, e) => { if (lbl_ItemId.Text != "") AddItem(lbl_ItemId.Text); };
            Button("btn_Save", Functions.getLangStr("Save"), Properties.Resources.FunSave, () => Act(new POSButtons { Action = ButtonAction.SAVE_OPEN }));
            BackButton(Functions.getLangStr("Back"));
        }

        public void Act(POSButtons b)
        {
            DataGridViewRow line = dgv.CurrentRow;
            switch (b.Action)
            {
                case ButtonAction.ItemsList:
                    if (!string.IsNullOrEmpty(b.ItemId)) AddItem(b.ItemId);
                    break;
                case ButtonAction.AddQuantity:
                case ButtonAction.SubtractQuantity:
                    if (line == null) break;
                    double quantity = double.Parse(Cell(line, 2)) + (b.Action == ButtonAction.AddQuantity ? 1 : -1);
                    if (quantity <= 0) dgv.Rows.Remove(line);
                    else line.Cells[2].Value = quantity;
                    break;
                case ButtonAction.PopUPQuantity:
                case ButtonAction.PopUPPrice:
                    if (line == null) break;
                    int cell = b.Action == ButtonAction.PopUPQuantity ? 2 : 3;
                    double value;
                    if (double.TryParse(Style.ScreenMessages.GetValue(dgv.Columns[cell].HeaderText, Cell(line, cell)), out value) && value > 0)
                        line.Cells[cell].Value = value;
                    break;
                case ButtonAction.SAVE:
                case ButtonAction.SAVE_OPEN:
                    Save();
                    break;
                case ButtonAction.OPEN:
                    dgv.Rows.Clear();
                    break;
                case ButtonAction.DELETE:
                    if (dgv.Rows.Count > 0 && Confirm(Functions.getLangStr("DeleteConfirm"))) dgv.Rows.Clear();
                    break;
                case ButtonAction.NEW_TAB:
                    Welcome.StartForm.myHome.TabMethod("new", "OrdersPointOfSale", Functions.getLangStr("PointOfSale"));
                    break;
                case ButtonAction.PRINT:
                    if (lastInvoice > 0) new Printing.PrintInvoiceHelper().PrintInvoice(Invoices.retreiveInvoice(lastInvoice));
                    break;
                case ButtonAction.OpenDrawer:
                    CashDrawerClass.OpenCashDrawer(File.Exists("ConfigFiles/PrinterName.txt") ? File.ReadAllText("ConfigFiles/PrinterName.txt") : "Printer1");
                    break;
                case ButtonAction.EXIT:
                    Welcome.StartForm.myHome.TabClose(false);
                    break;
            }
            Total();
        }

        /// <summary>An item already on a line takes one more; a new one comes at its price.</summary>
        void AddItem(string itemId)
        {
            DataGridViewRow line = dgv.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Cell(r, 0) == itemId);
            if (line != null) line.Cells[2].Value = double.Parse(Cell(line, 2)) + 1;
            else
            {
                long priceListId;
                if (!long.TryParse(UserParameter.CurrentUser.MinPriceList, out priceListId)) priceListId = 1;
                ItemsPrices price = ItemsPrices.retreiveItemsPrice(priceListId, itemId);
                line = dgv.Rows[dgv.Rows.Add(itemId, Classes.Items.retreiveItemString(itemId), 1.0, price == null ? 0 : price.SellPrice)];
            }
            dgv.CurrentCell = line.Cells[1];
            Total();
        }

        void Total()
        {
            foreach (DataGridViewRow r in dgv.Rows) r.Cells[4].Value = double.Parse(Cell(r, 2)) * double.Parse(Cell(r, 3));
            txt_Total.Text = dgv.Rows.Cast<DataGridViewRow>().Sum(r => (double)r.Cells[4].Value).ToString();
        }

        void Save()
        {
            if (dgv.Rows.Count == 0)
            {
                Message(Functions.getLangStr("NoItems"));
                return;
            }
            int store;
            if (!int.TryParse(UserParameter.CurrentUser.DefStore, out store) || store <= 0) store = 1;
            string account = lbl_AccId.Text != "" ? lbl_AccId.Text : UserParameter.CurrentUser.DefDiscountOutBox;
            Invoices invoice = new Invoices { invoiceType = "Sell", InvoiceDate = DateTime.Now, GetDate = DateTime.Now,
                theAccountId = string.IsNullOrWhiteSpace(account) || account == "0" ? UserParameter.CurrentUser.DefMoneyBox : account };
            int det = 1;
            foreach (DataGridViewRow r in dgv.Rows)
                invoice.InvoiceDetailList.Add(new InvoicesDet { DetId = det++, theItemId = Cell(r, 0), Quantity = -double.Parse(Cell(r, 2)), Price = double.Parse(Cell(r, 3)), StoreId = store });
            invoice.totValue = double.Parse(txt_Total.Text);
            invoice.InsertInvoice(FormType._ADD, "", Classes.Database.MySQLClass.cmd1, 0, 0, "0", "0", 1, 1, 0, store, null, true, true, "", invoice.totValue);
            lastInvoice = invoice.InvoiceId;
            Message(Functions.getLangStr("SavedSuccessfully") + " " + invoice.InvoiceId, false);
            dgv.Rows.Clear();
        }
    }
}
