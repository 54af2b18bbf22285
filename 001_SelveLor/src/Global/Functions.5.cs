using SelveLor.Itqan2024.Global24;
using SelveLor.Welcome;

namespace SelveLor.Global
{
    /// <summary>The members of Functions that the 2024 screens (Itqan2024) call.</summary>
    public static partial class Functions
    {
        /// <summary>
        /// Opens the 2024 order or invoice screen through the main window: an empty one for a blank
        /// id, else the document with that id; the screen's name is the one TabLoad reads
        /// ("InvoicesSell2024|15", "OrdersBuyReturn2024|", ...).
        /// </summary>
        public static void OpenInvoice(string id, FormType formType, OpType opType, string extraParameter = "", string op = "new")
        {
            string kind = formType == FormType.Invoice ? "Invoices" : formType == FormType.ArchiveOrder ? "OrdersArchive" : "Orders";
            string side = opType == OpType.ReturnBuy ? "BuyReturn" : opType == OpType.ReturnSell ? "SellReturn" : opType == OpType.Buy ? "Buy" : "Sell";
            string title = getLangStr(opType.ToString() + formType + (string.IsNullOrWhiteSpace(id) ? "New" : "Edit"));
            StartForm.myHome.TabMethod(op, kind + side + "2024|" + id + "|" + extraParameter, title);
        }
    }
}
