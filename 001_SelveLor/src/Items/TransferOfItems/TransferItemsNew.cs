/*
 * One screen creates, sends, receives, shows and deletes a transfer of items between two stores.
 * It keeps the transfer as a pair of invoices: a sell invoice out of the source store and a buy
 * invoice into the target store. The constructor loads the transfer either from the global
 * hand-off or by id, and takes both stores from the first detail line of each invoice. Save builds
 * the pair of invoices, then either posts them or stores them as drafts, and then inserts or
 * updates the transfer record. A posted transfer is locked and cannot be saved again; a sent one
 * stays editable until it is received.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;

namespace SelveLor.Items.TransferOfItems
{
    /// <summary>
    /// An internal transfer (table transferitems, Classes.TransferItems): items moved from one store
    /// to another, as a sell invoice out of the first at their cost and a buy invoice into the second
    /// at the same cost, with the transfer's vouchers. Saving posts it; a transfer sent
    /// (active false, "TransferItemsSend") waits in the production tables until it is opened as a
    /// transfer and saved (received). notSaved shows the transfer that another screen made
    /// (GlobalVars._TransferItem, the stores' minimums). A posted transfer is shown and may be deleted.
    /// </summary>
    public class TransferItemsNew : ItemMovementForm
    {
        /// <summary>
        /// The item lines grid, keyed by item id, with each line's quantity as its value.
        /// </summary>
        public readonly ItemLines Lines;
        readonly Label lbl_StoreFrom, lbl_StoreTo;
        /// <summary>
        /// False when the screen sends the transfer as drafts; true when it posts the transfer (or
        /// receives a sent one).
        /// </summary>
        readonly bool active;
        /// <summary>
        /// Null for a new transfer. Its TransferItemId stays 0 until Save inserts it.
        /// </summary>
        TransferItems transfer;

        public TransferItemsNew(string id, bool notSaved = false, bool active = true) : base(active ? "نقل داخلي" : "إرسال نقل داخلي")
        {
            this.active = active;
            long transferId;
            // A failed parse, including a null or non-numeric id, leaves 0, which means a new
            // transfer.
            long.TryParse(id, out transferId);
            if (notSaved && Welcome.Globals.GlobalVars._TransferItem != null)
            {
                // The pending transfer is cleared from the global as soon as it is taken, so it
                // opens only once.
                transfer = Welcome.Globals.GlobalVars._TransferItem;
                Welcome.Globals.GlobalVars._TransferItem = null;
            }
            else if (transferId > 0 && (transfer = TransferItems.GetTransferItemsByTransferItemId(transferId)) != null)
            {
                // For a sent transfer (IsActive 'N') the flag is true, matching the drafts that
                // Save stores with ItemMovement.Draft.
                transfer.InvoiceSell = ItemMovement.Retrieve(transfer.InvoiceSellId, transfer.IsActive == 'N');
                transfer.InvoiceBuy = ItemMovement.Retrieve(transfer.InvoiceBuyId, transfer.IsActive == 'N');
            }
            InvoicesDet from = transfer?.InvoiceSell?.InvoiceDetailList.FirstOrDefault(), to = transfer?.InvoiceBuy?.InvoiceDetailList.FirstOrDefault();
            // With no invoice line to read, the source store defaults to the user's store and the
            // target store stays empty.
            lbl_StoreFrom = StoreField("من مخزن", "StoreFrom", from != null ? from.StoreId.ToString() : UserParameter.CurrentUser.DefStore);
            lbl_StoreTo = StoreField("إلى مخزن", "StoreTo", to != null ? to.StoreId.ToString() : "");
            StripField("ملاحظات", txt_Note, 0);
            Lines = new ItemLines("Lines", "الأصناف", PP, new Rectangle(20, 110, 850, 370));
            PP.Controls.Add(Lines);
            txt_String.Text = "نقل داخلي";
            // A new transfer stops here with the default text; nothing else is loaded.
            if (transfer == null) return;
            txt_String.Text = transfer.TransferItemString;
            txt_Note.Text = transfer.Note;
            dtp_Date.Value = transfer.TransferItemDate;
            // Lines whose quantity is zero are skipped when filling the grid from the sell
            // invoice.
            Lines.Load(transfer.InvoiceSell.InvoiceDetailList.Where(d => d.Quantity != 0));
            // Only a posted transfer is locked. A sent one, or one handed over and not yet
            // inserted, stays editable.
            if (transfer.TransferItemId > 0 && transfer.IsActive != 'N') Lock(Lines, P1);
        }

        /// <summary>
        /// A stored transfer that was sent but not yet received; its invoices are still drafts.
        /// </summary>
        bool Sent => transfer != null && transfer.TransferItemId > 0 && transfer.IsActive == 'N';

        protected override void Save()
        {
            // A posted transfer is never saved again. The return is silent.
            if (transfer != null && transfer.TransferItemId > 0 && transfer.IsActive != 'N') return;
            // The target store is asked for only when the source store is valid, so a zero from
            // either one ends the save.
            long from = Store(lbl_StoreFrom, "المخزن المحول منه"), to = from == 0 ? 0 : Store(lbl_StoreTo, "المخزن المحول إليه");
            if (to == 0) return;
            if (from == to) { Message("اختر مخزنين مختلفين"); return; }
            var lines = Lines.Lines;
            if (lines.Count == 0) { Message("أدخل الأصناف"); return; }
            Invoices sell = ItemMovement.NewInvoice("Sell", from, dtp_Date.Value, txt_Note.Text), buy = ItemMovement.NewInvoice("Buy", to, dtp_Date.Value, txt_Note.Text);
            // Sending checks no stock and uses price 0: each line goes out of the source as a
            // negative quantity and into the target as a positive one. For example, 5 units give
            // -5 and +5.
            if (!active)
                foreach (var line in lines)
                {
                    ItemMovement.AddLine(sell, line.Key, -line.Value, 0, from);
                    ItemMovement.AddLine(buy, line.Key, line.Value, 0, to);
                }
            else
            {
                foreach (var line in lines)
                {
                    // TakeOut fills the sell invoice from stock. The first error ends the save
                    // before anything below removes, posts or writes the transfer.
                    string error = ItemMovement.TakeOut(sell, line.Key, line.Value, from);
                    if (error != "") { Message(error); return; }
                }
                // The buy invoice mirrors each sell detail with its sign reversed and the same
                // price. For example, a sell detail of -3 at 12 becomes +3 at 12, so the target
                // store receives the cost the source gave up.
                foreach (InvoicesDet det in sell.InvoiceDetailList)
                    ItemMovement.AddLine(buy, det.theItemId, -det.Quantity, det.Price, to);
            }
            // When a sent transfer is received, its draft invoices are removed before the new pair
            // is posted.
            if (Sent) ItemMovement.Remove(transfer.InvoiceSellId, transfer.InvoiceBuyId, true);
            if (active) ItemMovement.Post(sell, buy, "TransferItem");
            else ItemMovement.Draft(sell, buy);
            // True for a new transfer and for a handed-over one that was never inserted (id 0).
            bool added = transfer == null || transfer.TransferItemId == 0;
            if (added) transfer = new TransferItems(active ? 'Y' : 'N');
            transfer.IsActive = active ? 'Y' : 'N';
            transfer.TransferItemString = txt_String.Text;
            transfer.Note = txt_Note.Text;
            transfer.TransferItemDate = dtp_Date.Value;
            transfer.InvoiceSell = sell;
            transfer.InvoiceBuy = buy;
            // The invoice ids are read after Post or Draft has stored the invoices.
            transfer.InvoiceSellId = sell.InvoiceId;
            transfer.InvoiceBuyId = buy.InvoiceId;
            if (added) transfer.Insert();
            else transfer.UpdatesSTN();
            // Only a posted transfer locks; a sent one stays open so it can be received later.
            if (active) Lock(Lines, P1);
            Message(active ? "تم الحفظ" : "تم الإرسال", false);
        }

        protected override void Delete()
        {
            // A transfer that was never stored has nothing to delete.
            if (transfer == null || transfer.TransferItemId == 0) return;
            // The invoices are removed first, as drafts when the transfer was only sent, then the
            // record is deleted and the tab is closed.
            ItemMovement.Remove(transfer.InvoiceSellId, transfer.InvoiceBuyId, transfer.IsActive == 'N');
            transfer.Delete();
            Welcome.StartForm.myHome.TabClose(false);
        }
    }
}
