/*
 * Saves a production run stage by stage, working on the production24 record held by the given
 * StartProduction. Every write uses the form's shared DB24.cmd24 command, and each save then
 * repaints the stage display with StyleProduction.StageColor. Stage 2 writes a sell order of
 * consumed materials, and SaveCostStage3 writes a cost voucher from the stage-3 controls. Stage 3
 * turns that order into a sell invoice, stage 4 writes a buy invoice for the produced items, and
 * stage 5 sells them to the customer account and deactivates the run. Later stages read Order1,
 * Order2, InvoiceSell1, CostMoney and InvoiceBuy as stored by earlier ones, so the stages must run
 * in order.
 */
using SelveLor.Classes;
using SelveLor.Global;
using static SelveLor.Global.Enums;
using SelveLor.Itqan2024.Global24;
using SelveLor.Itqan2024.Production.Stage2;
using SelveLor.Itqan2024.Production.Stage3;
using SelveLor.Properties;
using SelveLor.Style;
using SelveLor.Welcome;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.TrackBar;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.Window;

namespace SelveLor.Itqan2024.Production
{
    /// <summary>
    /// Holds only static methods and no fields; all shared state lives on
    /// startProduction.production24 and the form.
    /// </summary>
    public class SaveProduction
    {
        /// <summary>
        /// Tags the record as a production, links Order1 to the form's current order, and then
        /// inserts it when Id is 0 or updates the existing row otherwise.
        /// </summary>
        public static async Task SaveStage1(StartProduction startProduction)
        {
            startProduction.production24.ProdString = "انتاج";
            startProduction.production24.ProdType = "Production";
            startProduction.production24.Order1 = startProduction.form.order;

            // The status is only ever raised: re-saving stage 1 on a record already at Stage3
            // leaves Stage3 in place.
            if ((int)startProduction.production24.ProdStatus < 1) startProduction.production24.ProdStatus = ProductionStages.Stage1;
            if (startProduction.production24.Id == 0) startProduction.production24.INSERT(startProduction.form.DB24.cmd24);
            else startProduction.production24.UPDATE(startProduction.form.DB24.cmd24);
            StyleProduction.StageColor(startProduction);
        }
        /// <summary>
        /// Refuses to run without a production account id, and calls SaveLeftPro before building
        /// the order. The order is edited on the object returned by CopyObject and stored back into
        /// Order2 only after it is written.
        /// </summary>
        public static async Task SaveStage2(StartProduction startProduction)
        {
            if (string.IsNullOrWhiteSpace(startProduction.form.lbl_AccProId.Text))
            {
                Messages.ShowError(startProduction.form, "أدخل اسم الحساب في المرحلة الثانية");
                return;
            }
            await startProduction.SaveLeftPro();
            Classes.Orders order2 = Functions.CopyObject(startProduction.production24.Order2);
            order2.orderType = "Sell";
            order2.theAccountId = startProduction.form.lbl_AccProId.Text;

            // Dates the consumption order one second after Order1, so an Order1 at 10:00:00 gives
            // 10:00:01.
            order2.OrderDate = startProduction.production24.Order1.OrderDate.AddSeconds(1);
            // int.Parse throws if the store label is empty or not numeric, and this happens before
            // any order is written.
            int store = int.Parse(startProduction.form.lbl_StoreId.Text);
            order2.OrderDetailList.Clear();
            // Reads only the first rscindex controls, each of which holds its material lines in
            // leftodetList; a control with no lines is skipped.
            for (int i = 0; i < startProduction.RightStage2VScroller.rscindex; i++)
            {
                var odetList = ((Stage2RightControl)startProduction.RightStage2VScroller.MyControl[i]).leftodetList;
                if (odetList.Count == 0) continue;
                foreach (OrdersDet item in odetList)
                {
                    // A line with price 0 takes the item's cost price, parsed as a double. Every
                    // line, priced or not, is moved to the selected store.
                    if (item.Price == 0) item.Price = double.Parse(Stage2Fun.getCostPrice(startProduction.form, item.theItemId));
                    item.StoreId = store;
                }
                // The added lines are the same objects held by the control lists, so the changes
                // made below also show in those lists.
                order2.OrderDetailList.AddRange(odetList);
            }
            order2.OrderDetailList.ForEach(it =>
            {
                // Resetting DetId to 0 makes every line save as a new row. Quantities are forced
                // negative, so both 5 and -5 become -5, and the profile quantities get the same
                // treatment.
                it.DetId = 0;
                it.Quantity = -Math.Abs(it.Quantity);
                it.odetProfList.ForEach(prof => prof.Quantity = -Math.Abs(prof.Quantity));
            });
            // An OrderId of 0 means the order is inserted into the orders table; otherwise the
            // existing order is updated.
            if (order2.OrderId == 0) order2.insert("orders", false, startProduction.form.DB24.cmd24);
            else order2.update(startProduction.form.DB24.cmd24);
            startProduction.production24.Order2 = order2;

            // The stage is raised only when lower, and the record is updated either way, so the
            // new Order2 link is saved.
            if ((int)startProduction.production24.ProdStatus < 2) startProduction.production24.ProdStatus = ProductionStages.Stage2;
            startProduction.production24.UPDATE(startProduction.form.DB24.cmd24);
            StyleProduction.StageColor(startProduction);

            Messages.Show(startProduction.form, "تم الحفظ");


        }
        /// <summary>
        /// Builds or refreshes the production cost voucher from the stage-3 controls. It returns
        /// true after the voucher is written or cleared, and false if any step throws; in that case
        /// CostMoney keeps its previous value.
        /// </summary>
        internal static async Task<bool> SaveCostStage3(StartProduction startProduction)
        {
            try
            {
                Classes.Money money = Functions.CopyObject(startProduction.production24.CostMoney);
                money.MoneyType = MoneyType.Prods24.ToString();
                money.MoneyString = "مصروفات انتاج";
                money.MoneyDate = startProduction.form.txt_Date.Value;
                // An empty project label falls back to the current user's default project, and
                // either value must parse as an int.
                if (string.IsNullOrWhiteSpace(startProduction.form.lbl_Project.Text))
                    money.MoneyPrjId = int.Parse(UserParameter.CurrentUser.DefProject);
                else money.MoneyPrjId = int.Parse(startProduction.form.lbl_Project.Text);
                money.MoneyHand = "***";
                money.MoneyDetailList.Clear();
                for (int i = 0; i < startProduction.RightStage3VScroller.rscindex; i++)
                {
                    var mdetList = ((Stage3RightControl)startProduction.RightStage3VScroller.MyControl[i]).leftmdetList;
                    if (mdetList.Count == 0) continue;
                    // The tag is the control's 1-based position, so the third control's lines get
                    // "3". SaveStage4 groups the costs by this tag to match them to produced item
                    // rows.
                    foreach (MoneyDet mdet in mdetList) mdet.MoneyDetType = (i + 1).ToString();//حتى لا يتكرر نفس المجمع في السند
                    money.MoneyDetailList.AddRange(mdetList);
                }
                // With no cost lines, a voucher that was already stored is deleted and its id
                // reset, leaving CostMoney as an empty unsaved voucher.
                if (money.MoneyDetailList.Count == 0)
                {
                    if (money.MoneyId != 0) money.PermenantDeleteMoney();
                    money.MoneyDetailList.Clear();//احتياطا
                    money.MoneyId = 0;
                }
                else
                {
                    // Adds a balancing line on the production account whose MoneyPos is the sum of
                    // every MoneyNeg; for example, costs of 100 and 50 give a MoneyPos of 150.
                    MoneyDet mdetOther = new MoneyDet();
                    mdetOther.theAccountId = startProduction.form.lbl_AccProId.Text;
                    mdetOther.MoneyPos = money.MoneyDetailList.Sum(it => it.MoneyNeg);
                    money.MoneyDetailList.Add(mdetOther);

                    // Every line, including lines loaded from an earlier save, is written as a new
                    // row.
                    money.MoneyDetailList.ForEach(it => it.DetId = 0);

                    if (money.MoneyId == 0) money.Insert(startProduction.form.DB24.cmd24);
                    else money.Update(startProduction.form.DB24.cmd24);
                }
                startProduction.production24.CostMoney = money;

                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }
        /// <summary>
        /// Stops before writing anything if the stage-2 quantities or the profile sub-item
        /// quantities would go negative. Otherwise it builds the consumption invoice from Order2
        /// the first time, or from a copy of the stored invoice on later saves.
        /// </summary>
        public static async Task SaveStage3(StartProduction startProduction)
        {
            bool isneg = !await Stage2Fun.CheckNegQntLeftStage2(startProduction, true);
            if (isneg) { Messages.ShowError(startProduction.form, "أصلح الكميات في المخزن أو الانتاج"); return; }
            isneg = !await Stage2Fun.CheckNegQntLeftSubItemAlmStage2(startProduction);
            if (isneg) { Messages.ShowError(startProduction.form, "كميات سالبة في البروفيلات"); return; }
            //save order-> new invoiceold (SCOPE_IDENTITY) if i use invoiceold.invoice.InvoiceId =0 -> save invoiceold (SCOPE_IDENTITY)new
            //then order delete
            //newInvoiceRow->invoiceid =0 -> insert  (SCOPE_IDENTITY)new
            Invoices invoice;
            if (startProduction.production24.InvoiceSell1 == null || startProduction.production24.InvoiceSell1.InvoiceId == 0) invoice = Invoices.invoiceFromOrder(startProduction.production24.Order2);
            else invoice = Functions.CopyObject(startProduction.production24.InvoiceSell1);
            // Takes the stored invoice id, or 0 when no consumption invoice has been stored yet.
            invoice.InvoiceId = startProduction.production24.InvoiceSell1 == null ? 0 : startProduction.production24.InvoiceSell1.InvoiceId;
            invoice.invoiceType = "Sell";
            // The current time plus 1, 2 or 3 seconds in stages 3, 4 and 5 keeps the three
            // invoices in stage order.
            invoice.InvoiceDate = DateTime.Now.AddSeconds(1);
            invoice.theAccountId = startProduction.form.lbl_AccProId.Text;
            invoice.InvoiceDetailList.ForEach(it =>
            {
                it.DetId = 0;
                if (it.Price == 0) it.Price = double.Parse(Stage2Fun.getCostPrice(startProduction.form, it.theItemId));
                // For example, a price of 12.345678 is stored as 12.3457.
                it.Price = Math.Round(it.Price, 4);
                //سالب لتنقيذله في حسابات الجرد
                it.Quantity = -Math.Abs(it.Quantity);
                // Gets the invoice id chosen above, which is 0 for a new invoice.
                it.theInvoiceId = invoice.InvoiceId;
                it.idetProfList.ForEach(prof => prof.Quantity = -Math.Abs(prof.Quantity));
            });
            // Totals use the absolute quantity: a line of -3 units at 10 adds 30.
            invoice.totValue = invoice.InvoiceDetailList.Sum(it => it.Price * Math.Abs(it.Quantity));
            if (invoice.InvoiceId == 0) invoice.InsertInvoice(Enums.FormType._ADD, "", startProduction.form.DB24.cmd24);
            else invoice.InsertInvoice(Enums.FormType._EDIT, "", startProduction.form.DB24.cmd24);

            // The order is deleted only after its lines have been written as an invoice.
            startProduction.production24.Order2.delete("", true, startProduction.form.DB24.cmd24, true);

            startProduction.production24.InvoiceSell1 = invoice;
            if ((int)startProduction.production24.ProdStatus < 3) startProduction.production24.ProdStatus = ProductionStages.Stage3;
            startProduction.production24.UPDATE(startProduction.form.DB24.cmd24);
            StyleProduction.StageColor(startProduction);

            Messages.Show(startProduction.form, "تم الحفظ");
        }
        /// <summary>
        /// Blocked while the form shows a warning. Order1 is rebuilt from the form's current order,
        /// and the produced items are bought into the production account with positive quantities.
        /// InvoiceBuy must already be non-null, because its id is read directly.
        /// </summary>
        public static async Task SaveStage4(StartProduction startProduction)
        {
            if (startProduction.form.isWarning)
            {
                Messages.ShowError(startProduction.form, "الرجاء تأكيد الحفظ");
                return;
            }
            //save order-> new invoiceold (SCOPE_IDENTITY) if i use invoiceold.invoice.InvoiceId =0 -> save invoiceold (SCOPE_IDENTITY)new
            //then order delete
            //newInvoiceRow->invoiceid =0 -> insert  (SCOPE_IDENTITY)new
            startProduction.production24.Order1 = Classes.Orders.orderFromorder(startProduction.form.order, true);
            Invoices invoiceBuy = Invoices.invoiceFromOrder(startProduction.production24.Order1);
            invoiceBuy.InvoiceId = startProduction.production24.InvoiceBuy.InvoiceId;
            invoiceBuy.InvoiceDate = DateTime.Now.AddSeconds(2);
            invoiceBuy.invoiceType = "Buy";
            invoiceBuy.theAccountId = startProduction.form.lbl_AccProId.Text;
            invoiceBuy.InvoiceDetailList.ForEach(it =>
            {
                it.Quantity = Math.Abs(it.Quantity);
                it.idetProfList.ForEach(prof => prof.Quantity = Math.Abs(prof.Quantity));
            });

            // Sums the material value of the consumption invoice for each Col3 key, using the
            // absolute value of quantity times price.
            var ItemIdxInvoice = startProduction.production24.InvoiceSell1.InvoiceDetailList.GroupBy(s => s.Col3).Select(g => new ab<double, double>(g.Key, g.Sum(x => Math.Abs(x.Quantity * x.Price))));
            // Sums the absolute MoneyNeg of the cost lines for each tag written by SaveCostStage3.
            var CostIdxMoney = startProduction.production24.CostMoney.MoneyDetailList.GroupBy(s => s.MoneyDetType).Select(g => new ab<string, double>(g.Key, g.Sum(x => Math.Abs(x.MoneyNeg))));
            double cost = 0;
            double price = 0;
            foreach (var itm in ItemIdxInvoice)
            {
                cost = 0;
                price = 0;
                if (CostIdxMoney != null)
                {
                    foreach (var cst in CostIdxMoney)
                    {
                        // Matches the tag against Col3's text form, so a Col3 of 2 matches the tag
                        // "2".
                        if (cst.col3 == itm.col3.ToString())
                        {
                            cost = cst.totval;
                            break;
                        }
                    }
                }
                // Col3 is used as a 1-based row index into the buy invoice, so Col3 1 is the first
                // line; a key of 0 or above the line count throws.
                price = invoiceBuy.InvoiceDetailList[(int)itm.col3 - 1].Price;
                // The unit price is (material value + cost) divided by the quantity: 400 plus 100
                // over 50 units gives 10. A zero quantity keeps the line's existing price.
                if (invoiceBuy.InvoiceDetailList[(int)itm.col3 - 1].Quantity != 0)
                    price = (itm.totval + cost) / invoiceBuy.InvoiceDetailList[(int)itm.col3 - 1].Quantity;
                // A NaN or infinite result leaves the line's price unchanged; only the local
                // variable is reset.
                if (Double.IsNaN(price) || price == Double.PositiveInfinity) price = 0;
                else invoiceBuy.InvoiceDetailList[(int)itm.col3 - 1].Price = Math.Round(price, 4);
            }
            invoiceBuy.totValue = invoiceBuy.InvoiceDetailList.Sum(it => it.Price * Math.Abs(it.Quantity));
            if (Double.IsNaN(invoiceBuy.totValue) || invoiceBuy.totValue == Double.PositiveInfinity) invoiceBuy.totValue = 0;
            invoiceBuy.InvoiceDetailList.ForEach(it =>
            {
                it.DetId = 0;
                // Lines point at the stored buy invoice's id, or 0 when the invoice is new.
                it.theInvoiceId = startProduction.production24.InvoiceBuy.InvoiceId;
            });
            if (invoiceBuy.InvoiceId == 0) invoiceBuy.InsertInvoice(Enums.FormType._ADD, "", startProduction.form.DB24.cmd24);
            else invoiceBuy.InsertInvoice(Enums.FormType._EDIT, "", startProduction.form.DB24.cmd24);

            startProduction.production24.InvoiceBuy = invoiceBuy;
            if ((int)startProduction.production24.ProdStatus < 4) startProduction.production24.ProdStatus = ProductionStages.Stage4;
            startProduction.production24.UPDATE(startProduction.form.DB24.cmd24);
            StyleProduction.StageColor(startProduction);

            Messages.Show(startProduction.form, "تم الحفظ");
        }
        /// <summary>
        /// Sells the produced items from Order1 to the customer account as negative quantities,
        /// then deletes Order1. It sets Stage5 and deactivates the record without a status
        /// comparison, and closes the tab.
        /// </summary>
        public static async Task SaveStage5(StartProduction startProduction)
        {
            //save order-> new invoiceold (SCOPE_IDENTITY) if i use invoiceold.invoice.InvoiceId =0 -> save invoiceold (SCOPE_IDENTITY)new
            //then order delete
            //newInvoiceRow->invoiceid =0 -> insert  (SCOPE_IDENTITY)new
            Invoices invoice2 = Invoices.invoiceFromOrder(startProduction.production24.Order1);
            invoice2.invoiceType = "Sell";
            invoice2.theAccountId = startProduction.form.lbl_AccId.Text;
            invoice2.InvoiceDate = DateTime.Now.AddSeconds(3);
            invoice2.InvoiceDetailList.ForEach(it =>
            {
                it.DetId = 0;
                //سالب لتنقيذله في حسابات الجرد
                it.Quantity = -Math.Abs(it.Quantity);
                it.idetProfList.ForEach(prof => prof.Quantity = -Math.Abs(prof.Quantity));
            });
            invoice2.totValue = invoice2.InvoiceDetailList.Sum(it => it.Price * Math.Abs(it.Quantity));
            if (invoice2.InvoiceId == 0) invoice2.InsertInvoice(Enums.FormType._ADD, "", startProduction.form.DB24.cmd24);
            else invoice2.InsertInvoice(Enums.FormType._EDIT, "", startProduction.form.DB24.cmd24);
            // Order1 is deleted only after its invoice has been written.
            startProduction.production24.Order1.delete("",true, startProduction.form.DB24.cmd24,true);

            startProduction.production24.InvoiceSell2 = invoice2;

            startProduction.production24.ProdStatus = ProductionStages.Stage5;
            startProduction.production24.IsActive = 'N';
            startProduction.production24.UPDATE(startProduction.form.DB24.cmd24);
            StyleProduction.StageColor(startProduction);
            Messages.Show(startProduction.form, "تم الحفظ");
            // The dialog shows before TabClose removes the production tab.
            BeautifulDialog.Show("سيتم إغلاق الانتاج", "تم الحفظ", DialogType.Success, true, RightToLeft.Yes, "", "");
            StartForm.myHome.TabClose();
        }
        /// <summary>
        /// Ends a run at stage 4 after the user confirms. It deletes Order1 and deactivates the
        /// record without changing ProdStatus. Any exception shows an error dialog followed by the
        /// exception message.
        /// </summary>
        public static void CloseProductionStage4(StartProduction startProduction)
        {
            try
            {
                var res = BeautifulDialog.Show("تحذير", "سيتم إغلاق الانتاج !", DialogType.Warning, true, RightToLeft.Yes, "", "");
                // A null or false dialog result returns with nothing changed.
                if (res == null || !(bool)res) return;
                startProduction.production24.Order1.delete("",true, startProduction.form.DB24.cmd24,true);
                startProduction.production24.IsActive = 'N';
                startProduction.production24.UPDATE(startProduction.form.DB24.cmd24);
                StyleProduction.StageColor(startProduction);
                Messages.Show(startProduction.form, "تم الحفظ");
                BeautifulDialog.Show("سيتم إغلاق الانتاج", "تم الحفظ", DialogType.Success, true, RightToLeft.Yes, "", "");
                StartForm.myHome.TabClose();
            }
            catch (Exception ex)
            {
                BeautifulDialog.ShowError("خطأ", "حاول مرة أخرى", RightToLeft.Yes, "", "");
                MessageBox.Show(ex.Message);
            }
        }
    }
}
