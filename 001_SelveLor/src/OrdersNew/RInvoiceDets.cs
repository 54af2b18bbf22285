using SelveLor.Classes;

namespace SelveLor.OrdersNew
{
    /// <summary>
    /// A line of the new order screen (OrdersNew), one control a kind of item (StoreControl,
    /// StoreNoteControl, StoreTaxControl...): it takes its item (NameAndId), gives back what was
    /// typed on it as an invoice line (GetInvoiceDet) and its value (GetTotalPrice).
    /// </summary>
    public interface RInvoiceDets
    {
        void NameAndId(string ItemNAME, string ItemID);

        InvoicesDet GetInvoiceDet();

        double GetTotalPrice();
    }
}
