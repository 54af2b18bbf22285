/*
 * Saves a production run in five stages. Each static method takes the shared StartProduction
 * holder and writes through its form's DB24.cmd24. Stage 1 stores the production record with the
 * form's order as Order1, and stage 2 gathers the materials kept on each product control into
 * Order2 as a sell order. Stage 3 turns Order2 into a sell invoice and deletes the order, and
 * stage 4 turns Order1 into a buy invoice priced from that sell invoice. Stage 5 turns Order1 into
 * a sell invoice to the form's account, deletes Order1 and closes the tab. Stages 3 to 5 read
 * objects set by earlier stages, so they must run in order, and each stage ends by recoloring the
 * stage labels from ProdStatus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SelveLor.Classes;
using SelveLor.Style;
using SelveLor.Welcome;

namespace SelveLor.Itqan2024.Helper24.Production
{
    public class SaveProduction
    {

        public static async Task SaveStage1(StartProduction startProduction)
        {
            startProduction.production24.ProdString = "انتاج";
            startProduction.production24.ProdType = "Production";
            startProduction.production24.Order1 = startProduction.form.order;

            // ProdStatus only moves forward: a status already past Stage1 is kept when stage 1 is
            // saved again, and stages 2 to 4 use the same guard for their own stage.
            if ((int)startProduction.production24.ProdStatus < 1) startProduction.production24.ProdStatus = Global.Enums.ProductionStages.Stage1;
            // An Id of 0 marks a record not yet stored, so it is inserted; later saves update that
            // same record.
            if (startProduction.production24.Id == 0) startProduction.production24.INSERT(startProduction.form.DB24.cmd24);
            else startProduction.production24.UPDATE(startProduction.form.DB24.cmd24);

            StyleProduction.StageColor(startProduction);
        }



        public static async Task SaveStage2(StartProduction startProduction)
        {
            //add order for sell
            Orders order = startProduction.production24.Order2;
            order.orderType = "Sell";
            order.theAccountId = startProduction.production24.Order1.theAccountId;
            // Dates the sell order one second after Order1, so the two orders have distinct times
            // in stage order.
            order.OrderDate = startProduction.production24.Order1.OrderDate.AddSeconds(1);
            var store = int.Parse(startProduction.form.lbl_StoreId.Text);
            // The detail list is rebuilt from the controls on every save, so materials removed
            // from a product do not linger from an earlier save.
            order.OrderDetailList.Clear();
            for (int i = 0; i < startProduction.RightVScroller.rscindex; i++)
            {
                List<OrdersDet> odetList;
                // Each product control holds its own material lines in leftodetList; products with
                // no materials add nothing and are skipped.
                var sssss = (RightControl)startProduction.RightVScroller.MyControl[i];
                odetList = sssss.leftodetList;
                if (odetList.Count == 0)
                {
                    continue;
                }

                // Col1 records the index of the product each material belongs to; stage 4 groups
                // the sell invoice by this value to price the Order1 line at the same index.
                odetList.ForEach(it => it.Col1 = i);

                if (Global24.StaticVars.EnableItemUnitEquivalent)
                {
                    foreach (var item in odetList)
                    {
                        // With unit equivalents enabled, each material's unit is looked up by its
                        // item; int.Parse throws if the lookup does not return a number.
                        var unitid = SelveLor.Classes.ItemUnitEquivalent.ItemUnitEquivId(item.theItemId, "1", startProduction.form.DB24.cmd24);
                        item.UnitId = int.Parse(unitid);
                    }
                }

                odetList.ForEach(it => it.StoreId = store);

                order.OrderDetailList.AddRange(odetList);
            }

            // Detail ids are cleared so no line carries an id from the list it was gathered from.
            order.OrderDetailList.ForEach(it => it.DetId = 0);
            if (order.OrderId == 0) order.insert("orders", false, startProduction.form.DB24.cmd24);
            else order.update(startProduction.form.DB24.cmd24);

            startProduction.production24.Order2 = order;
            if ((int)startProduction.production24.ProdStatus < 2) startProduction.production24.ProdStatus = Global.Enums.ProductionStages.Stage2;
            startProduction.production24.UPDATE(startProduction.form.DB24.cmd24);

            StyleProduction.StageColor(startProduction);

            Itqan2024.Global24.Messages.Show(startProduction.form, "تم الحفظ");
        }
        public static async Task SaveStage3(StartProduction startProduction)
        {
            //add invoice for sell
            Invoices invoice = Invoices.invoiceFromOrder(startProduction.production24.Order2);
            invoice.invoiceType = "Sell";
            // Invoice times are Now plus 1, 2 and 3 seconds in stages 3, 4 and 5, so invoices
            // saved in one sitting keep stage order.
            invoice.InvoiceDate = DateTime.Now.AddSeconds(1);
            // Sell lines get negative quantities whatever sign the order held, while the total
            // uses absolute quantities and stays positive; lines of -10 at 3 and -2 at 5 total 40.
            invoice.InvoiceDetailList.ForEach(it => it.Quantity = -Math.Abs(it.Quantity));
            invoice.totValue = invoice.InvoiceDetailList.Sum(it => it.Price * Math.Abs(it.Quantity));
            invoice.InvoiceDetailList.ForEach(it => it.DetId = 0);
            if (invoice.InvoiceId == 0) invoice.InsertInvoice(Global.Enums.FormType._ADD, "", startProduction.form.DB24.cmd24);
            else invoice.InsertInvoice(Global.Enums.FormType._EDIT, "", startProduction.form.DB24.cmd24);
            // Order2 is deleted once invoiced; stage 4 reads InvoiceSell1, not the order.
            startProduction.production24.Order2.delete("", true, startProduction.form.DB24.cmd24, true);
            startProduction.production24.InvoiceSell1 = invoice;
            if ((int)startProduction.production24.ProdStatus < 3) startProduction.production24.ProdStatus = Global.Enums.ProductionStages.Stage3;
            startProduction.production24.UPDATE(startProduction.form.DB24.cmd24);

            StyleProduction.StageColor(startProduction);

            Itqan2024.Global24.Messages.Show(startProduction.form, "تم الحفظ");
        }
        public static async Task SaveStage4(StartProduction startProduction)
        {
            //add invoice for buy
            Invoices invoiceBuy = Invoices.invoiceFromOrder(startProduction.production24.Order1);
            invoiceBuy.InvoiceDate = DateTime.Now.AddSeconds(2);
            invoiceBuy.invoiceType = "Buy";
            invoiceBuy.InvoiceDetailList.ForEach(it => it.Quantity = Math.Abs(it.Quantity));
            // Sums the absolute value of the sell lines for each Col1, giving the material cost of
            // each product.
            var listgrouped = startProduction.production24.InvoiceSell1.InvoiceDetailList.GroupBy(s => s.Col1).Select(g => new ac<double, double>(g.Key, g.Sum(x => Math.Abs(x.Quantity * x.Price))));

            foreach (var itm in listgrouped)
            {
                // Each Order1 line at index Col1 gets a unit price equal to its material cost
                // divided by its quantity. For example, materials of 10 at 3 and 2 at 5 under Col1
                // 0 cost 40, and a product quantity of 4 gives a price of 10. A quantity of 0
                // gives an infinite or NaN price.
                invoiceBuy.InvoiceDetailList[(int)itm.col1].Price = itm.totval / invoiceBuy.InvoiceDetailList[(int)itm.col1].Quantity;
            }
            // The total is recomputed from the new prices, so in the example that product adds 40.
            invoiceBuy.totValue = invoiceBuy.InvoiceDetailList.Sum(it => it.Price * Math.Abs(it.Quantity));
            invoiceBuy.InvoiceDetailList.ForEach(it => it.DetId = 0);
            if (invoiceBuy.InvoiceId == 0) invoiceBuy.InsertInvoice(Global.Enums.FormType._ADD, "", startProduction.form.DB24.cmd24);
            else invoiceBuy.InsertInvoice(Global.Enums.FormType._EDIT, "", startProduction.form.DB24.cmd24);
            startProduction.production24.InvoiceBuy = invoiceBuy;
            if ((int)startProduction.production24.ProdStatus < 4) startProduction.production24.ProdStatus = Global.Enums.ProductionStages.Stage4;
            startProduction.production24.UPDATE(startProduction.form.DB24.cmd24);

            StyleProduction.StageColor(startProduction);

            Itqan2024.Global24.Messages.Show(startProduction.form, "تم الحفظ");
        }
        public static async Task SaveStage5(StartProduction startProduction)
        {
            //add invoice for sell
            Invoices invoice = Invoices.invoiceFromOrder(startProduction.production24.Order1);
            invoice.invoiceType = "Sell";
            // The final sale is booked to the account shown on the form rather than to Order1's
            // account.
            invoice.theAccountId = startProduction.form.lbl_AccId.Text;
            invoice.InvoiceDate = DateTime.Now.AddSeconds(3);
            invoice.InvoiceDetailList.ForEach(it => it.Quantity = -Math.Abs(it.Quantity));
            invoice.totValue = invoice.InvoiceDetailList.Sum(it => it.Price * Math.Abs(it.Quantity));
            invoice.InvoiceDetailList.ForEach(it => it.DetId = 0);
            if (invoice.InvoiceId == 0) invoice.InsertInvoice(Global.Enums.FormType._ADD, "", startProduction.form.DB24.cmd24);
            else invoice.InsertInvoice(Global.Enums.FormType._EDIT, "", startProduction.form.DB24.cmd24);
            // Order1 is deleted once both invoices built from it exist.
            startProduction.production24.Order1.delete("", true, startProduction.form.DB24.cmd24, true);
            startProduction.production24.InvoiceSell2 = invoice;
            // Set without the forward-only guard, since Stage5 is the last stage.
            startProduction.production24.ProdStatus = Global.Enums.ProductionStages.Stage5;
            startProduction.production24.UPDATE(startProduction.form.DB24.cmd24);

            StyleProduction.StageColor(startProduction);

            Itqan2024.Global24.Messages.Show(startProduction.form, "تم الحفظ");
            
            ScreenMessages.GetPanel("", "تم الحفظ");
            // After the final save, the production tab is closed.
            StartForm.myHome.TabClose(false);


        }


    }
}
