/*
 * Locks an Orders24 form, turns an edited order into a new invoice, returns an archived order, and
 * checks return-invoice quantities against stored item quantities. Each method takes the form and
 * reads or changes its state directly, such as its form type, process type, order, invoice and
 * account label. During conversion the invoice is saved first, and the order is deleted only after
 * that save.
 */
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Itqan2024.Global24;
using SelveLor.Itqan2024.Order24Helper.Helpers;
using SelveLor.Style;
using SelveLor.Welcome;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace SelveLor.Itqan2024.Order24Helper
{
    public class Helper
    {
        //Static Functions

        public static async Task DisableForm(Orders24 form)
        {
            form.P_Flow_Total.Enabled = false;
            form.P_Total.Enabled = false;
            form.P1.Enabled = false;
            // The item list is disabled last and awaited, so the caller resumes only after its
            // rows are locked.
            await form.ItemVScroll.DisableItems();
        }
        public static async Task ConvertOrder(Orders24 form)
        {
            // Runs only while an existing order is being edited; in any other form type or process
            // the form is left untouched.
            if (form.formType != FormType.Order || form.ProcessType != ProcessType.Edit) return;
            var isconvert = ScreenMessages.GetPanelWithNull("تأكيد !", "تحويل الطلبية لفاتورة؟", true, true, true);
            // A null answer is treated like No.
            if (!(isconvert ?? false)) return;
            // The same data is saved as a new invoice. The order is deleted with the invoiced
            // status only after that save succeeds.
            var order = form.order;
            StyleAndDefault.SetFormType(form, FormType.Invoice, form.opType, ProcessType.Add, false);
            StyleAndDefault.SetTitle(form);
            StyleAndDefault.ArrangeHeader(form);
            await TaxDiscClass.LoadTaxesAndDiscounts(form);
            form.btn_Save_Click(null, null);
            // When the save sets isError, the form stays in invoice mode and the order is not
            // deleted.
            if (form.isError)
            {
                Messages.Show(form, "أعد المحاولة", true, true);
                return;
            }
            order.delete("تمت الفوترة", true);
            await OrderStatusHelper.LogStatus(form);
        }
        public static async Task ReturnfromArchiveOrder(Orders24 form)
        {
            // Only an archived order can be returned.
            if (!(form.formType == FormType.ArchiveOrder)) return;
            var returnme = ScreenMessages.GetPanelWithNull("تأكيد !", "ارجاع الطلبية المؤرشفة؟", true, true, true);
            if (!(returnme ?? false)) return;
            // The boolean result of delete chooses between the success messages with closing the
            // current home tab and the retry message.
            if (form.order.delete(Functions.getLangStr("Back", ""), false))
            {
                Messages.Show(form, Functions.getLangStr("OpAccompSuc", ""), false, true);
                ScreenMessages.GetPanel("", "تم الإرجاع");
                StartForm.myHome.TabClose();
            }
            else Messages.Show(form, Functions.getLangStr("أعد المحاولة", ""));
        }

        /// <summary>
        /// Returns false on every path; quantity problems are reported only through error messages,
        /// one for each offending line.
        /// </summary>
        public static async Task<bool> CheckReturnItem(Orders24 form)
        {
            //هذا الاجراء يقوم بمنع ادخال الكمية أكبر من ما تم شراؤه أو أقل ما تم شراؤه
            
            if (!StaticVars.ReturnItemInvoiceAllow || form.formType != FormType.Invoice) return false;
            StaticVars.LogStage(form, "Start ", "CheckReturnItem");

            if (form.opType == OpType.ReturnBuy || form.opType == OpType.ReturnSell)
            {
                InvoicesDet idet;
                var Quantty = (double)0;
                //محاولة تصويب الكمية في حال كانت الصنف مضاعف
                for (int i = 0; i < form.invoice.InvoiceDetailList.Count; i++)
                {
                    idet = form.invoice.InvoiceDetailList[i];
                    // Totals every line of the same item, so split lines are checked together:
                    // lines of 3 and 2 give 5, and both lines repeat the same check.
                    Quantty = form.invoice.InvoiceDetailList.FindAll(it => it.theItemId.Equals(idet.theItemId)).Sum(it => it.Quantity);

                    var accquant = InvoicesDet.GetItemQuantity(idet.theItemId, "", idet.StoreId, "", "",
                            "", form.lbl_AccId.Text, form.invoice.InvoiceId.ToString());
                    // ReturnSell fails when accquant is positive or -Quantty is below it: with
                    // Quantty 5, accquant -8 passes and -3 fails. ReturnBuy fails when accquant is
                    // negative or -Quantty exceeds either accquant or the quantity fetched with an
                    // empty account: with Quantty -4, accquant 3 fails.
                    if (form.opType == OpType.ReturnSell ? accquant > 0 || -Quantty < accquant :
                            (accquant < 0 || (-Quantty > accquant) ||
                            (-Quantty > InvoicesDet.GetItemQuantity(idet.theItemId, "", idet.StoreId, "", "",
                            "", "", form.invoice.InvoiceId.ToString()))
                            ))
                    {
                        // The item name is inserted, and the wording depends on opType.
                        Messages.ShowError(form, "الكمية من ( " + Items.retreiveItemString(idet.theItemId) + " ) أكبر من " +
                            (form.opType == OpType.ReturnSell ? "المباع" : "المتوفر") + " لديك", true);
                    }


                }
            }
            StaticVars.LogStage(form, "End ", "CheckReturnItem");
            return false;
        }
    }
}
