/*
 * Builds and shows one item partition. The constructor either loads a saved partition by id, fills
 * both line lists from its two invoices and locks the screen, or opens a blank screen on the
 * user's default store. Save turns the lines into a sell invoice that takes the split items out
 * and a buy invoice that brings the parts in. It posts both invoices, then inserts the partition
 * record that refers to them. Once a partition exists, Save returns at once, so a saved partition
 * can only be deleted; Delete removes both invoices, then the record, and closes the tab.
 */
using System.Drawing;
using System.Linq;
using SelveLor.Classes;
using SelveLor.Global;

namespace SelveLor.Items.ItemPartition
{
    /// <summary>
    /// The partition of items into their parts (table itempartition, Classes.ItemPartition): the
    /// items split leave the store at their cost (a sell invoice), their parts come in at that cost
    /// shared by their quantities (a buy invoice), with the partition's vouchers. A saved partition
    /// is shown and may be deleted.
    /// </summary>
    public class ItemPartition : ItemMovementForm
    {
        public readonly ItemLines Items, Parts;
        readonly System.Windows.Forms.Label lbl_StoreId;
        Classes.ItemPartition partition;

        public ItemPartition(string id) : base("تجزئة صنف")
        {
            long partitionId;
            // An empty or non-numeric id leaves partitionId at 0, so nothing is loaded and the
            // screen opens for a new partition.
            long.TryParse(id, out partitionId);
            if (partitionId > 0) partition = Classes.ItemPartition.RetrievePartition(partitionId);
            // The store shown comes from the first sell line. With no partition, or no lines, the
            // user's default store is used.
            InvoicesDet first = partition?.InvoiceSell.InvoiceDetailList.FirstOrDefault();
            lbl_StoreId = StoreField("المخزن", "Store", first != null ? first.StoreId.ToString() : UserParameter.CurrentUser.DefStore);
            StripField("ملاحظات", txt_Note, 0);
            Items = new ItemLines("Items", "الصنف المجزأ", PP, new Rectangle(450, 110, 420, 370));
            Parts = new ItemLines("Parts", "الأجزاء", PP, new Rectangle(20, 110, 420, 370));
            PP.Controls.AddRange(new System.Windows.Forms.Control[] { Items, Parts });
            txt_String.Text = "تجزئة";
            // A new partition stops here, keeping the default title text.
            if (partition == null) return;
            txt_String.Text = partition.PartitionString;
            txt_Note.Text = partition.Note;
            dtp_Date.Value = partition.PartitionDate;
            Items.Load(partition.InvoiceSell.InvoiceDetailList);
            Parts.Load(partition.InvoiceBuy.InvoiceDetailList);
            Lock(Items, Parts, P1);
        }

        protected override void Save()
        {
            // A partition already saved or loaded is never saved again.
            if (partition != null) return;
            // Store gives 0 when no usable store is chosen, and saving stops there.
            long store = Store(lbl_StoreId, "المخزن");
            if (store == 0) return;
            var items = Items.Lines;
            var parts = Parts.Lines;
            if (items.Count == 0) { Message("أدخل الصنف المجزأ"); return; }
            if (parts.Count == 0) { Message("أدخل الأجزاء"); return; }
            Invoices sell = ItemMovement.NewInvoice("Sell", store, dtp_Date.Value, txt_Note.Text), buy = ItemMovement.NewInvoice("Buy", store, dtp_Date.Value, txt_Note.Text);
            foreach (var item in items)
            {
                // Each line's Key is passed as the item and its Value as the quantity. The first
                // failing take-out shows its message and returns before anything is posted.
                string error = ItemMovement.TakeOut(sell, item.Key, item.Value, store);
                if (error != "") { Message(error); return; }
            }
            // The cost of the split items is spread evenly over every unit of the parts. For
            // example, a sell total of 300 and part quantities 2 and 4 give each part a price of
            // 300 / 6 = 50.
            double price = sell.totValue / parts.Sum(p => p.Value);
            foreach (var part in parts) ItemMovement.AddLine(buy, part.Key, part.Value, price, store);
            // Posting happens before the partition record is inserted, and the record holds both
            // invoices.
            ItemMovement.Post(sell, buy, "ItemPartition");
            partition = new Classes.ItemPartition { PartitionString = txt_String.Text, Note = txt_Note.Text, PartitionDate = dtp_Date.Value, InvoiceSell = sell, InvoiceBuy = buy };
            partition.Insert();
            // Locking, together with the now non-null partition, keeps the saved lines from being
            // changed or saved twice.
            Lock(Items, Parts, P1);
            Message("تم الحفظ", false);
        }

        protected override void Delete()
        {
            if (partition == null) return;
            // Both invoices are removed before the partition record itself.
            ItemMovement.Remove(partition.InvoiceSell.InvoiceId, partition.InvoiceBuy.InvoiceId, false);
            partition.Delete();
            Welcome.StartForm.myHome.TabClose(false);
        }
    }
}
