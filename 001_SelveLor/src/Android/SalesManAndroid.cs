using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using SelveLor.Classes.Database;
using SelveLor.Connections.ItqanServer;
using SelveLor.Style;

namespace SelveLor.Android
{
    /// <summary>
    /// What a salesman's Android device exported (MainForm's "ExportSalesMan" + its data, which the admin panel
    /// opens as given when option Sales-Man-Import is Y): shown as the devices' data is (DisplayDataIn), and
    /// "حفظ" takes its invoices and vouchers, each with its lines, into the database, once; a returned sale's
    /// items go back to the store of option Sales-Man-ReturnSell-StoreId when it names one.
    /// </summary>
    public class SalesManAndroid : DisplayDataIn
    {
        readonly string data;

        public SalesManAndroid(string data) : base(data, true, false)
        {
            this.data = data;
            LLL.Text = "تصدير مندوب";
            CustomButton btn_Save = new CustomButton { Name = "btn_Save", labelText = "حفظ", Icon = Properties.Resources.FunSave, Location = new Point(650, 488) };
            btn_Save.Click += (s, e) => { if (Save()) btn_Save.Enable = false; };
            PP.Controls.Add(btn_Save);
        }

        bool Save()
        {
            ClassesHolder holder;
            try { holder = JsonConvert.DeserializeObject<ClassesHolder>(data); }
            catch (JsonException) { holder = null; }
            if (holder == null || holder.cInvoice?.listinvoice == null && holder.cMoney?.listMoney == null)
            {
                ControlsStyle.StatusBarStyle(PP, "لا يوجد فواتير أو سندات", true);
                return false;
            }
            int store, invoices = 0, vouchers = 0;
            bool returnStore = int.TryParse(SystemOptions.GetVal("Sales-Man-ReturnSell-StoreId"), out store);
            foreach (Classes.Invoices invoice in holder.cInvoice?.listinvoice ?? Enumerable.Empty<Classes.Invoices>())
            {
                invoice.InvoiceDetailList = (holder.cInvoice.listinvoicesdets ?? Enumerable.Empty<Classes.InvoicesDet>().ToList())
                    .Where(d => d.theInvoiceId == invoice.InvoiceId).OrderBy(d => d.DetId).ToList();
                if (returnStore && invoice.invoiceType == "ReturnSell")
                    invoice.InvoiceDetailList.ForEach(d => d.StoreId = store);
                if (invoice.insert()) invoices++;
            }
            foreach (Classes.Money money in holder.cMoney?.listMoney ?? Enumerable.Empty<Classes.Money>())
            {
                money.MoneyDetailList = (holder.cMoney.listMoneyDet ?? Enumerable.Empty<Classes.MoneyDet>().ToList())
                    .Where(d => d.MoneyId == money.MoneyId).OrderBy(d => d.DetId).ToList();
                if (money.Insert()) vouchers++;
            }
            ControlsStyle.StatusBarStyle(PP, "تم حفظ " + invoices + " فاتورة و " + vouchers + " سند");
            return true;
        }
    }
}
