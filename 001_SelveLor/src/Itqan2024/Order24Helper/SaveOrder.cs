/*
 * Saves the Orders24 screen as an order. GetData copies the header fields and the scroller rows
 * into form.order. Save then serializes the form and inserts or updates the order through
 * form.DB24.cmd24. No journal entry, expiry dates or serials are written here.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Itqan2024.Global24;
using SelveLor.Itqan2024.Helper24.Helpers;
using SelveLor.Itqan2024.Scroller;

namespace SelveLor.Itqan2024.Helper24
{
    /// <summary>
    /// Save Order
    /// </summary>
    public class SaveOrder
    {
        #region Save Order


        /// <summary>
        /// After checking the data save in database
        /// </summary>
        /// <param name="form">Orders24</param>
        /// <returns></returns>
        public static async Task<bool> Save(Orders24 form)
        {

            // Shows a message and returns false when form.isError is set after serialization,
            // clearing the flag for the next attempt. A ProcessType other than Edit or Add writes
            // nothing and still returns true.
            StaticVars.LogStage(form, "Start ", "SaveOrder Save");


            await GetData(form);

            await Serializer.SerializeData(form, true, false);

            if (form.isError)
            {
                Messages.Show(form, "أعد المحاولة", true);
                form.isError = false;
                return false;
            }

            if (form.ProcessType == ProcessType.Edit)
            {
                StaticVars.LogStage(form, "Start ", "order.update");
                form.order.update(form.DB24.cmd24);
                StaticVars.LogStage(form, "End ", "order.update");
            }
            else if (form.ProcessType == ProcessType.Add)
            {
                StaticVars.LogStage(form, "Start ", "order.insert");
                form.order.insert("orders", false, form.DB24.cmd24);
                StaticVars.LogStage(form, "End ", "order.insert");
            }

            StaticVars.LogStage(form, "End ", "SaveOrder Save");
            return true;
        }

        /// <summary>
        /// Reads the header and the rows of the screen into form.order.
        /// </summary>
        public static async Task GetData(Orders24 form)
        {
            // int.Parse throws if no store is set; every row is given this store.
            int StoreId = int.Parse(form.lbl_StoreId.Text);

            form.order.orderType = form.opType.ToString();
            form.order.theAccountId = form.lbl_AccId.Text;
            form.order.GetDate = form.txt_GetDate.Value;
            form.order.OrderDate = form.txt_Date.Value;
            form.order.ManualId = form.txt_ManualId.Text;
            form.order.OrderNote = form.txt_Note.Text;
            form.order.NoteInVis = form.txt_NoteInVis.Text;
            // The leading "0" turns a blank label into 0 and leaves a number's value unchanged:
            // "12" reads as "012", which is 12, and "1.5" as "01.5".
            form.order.CurrId = int.Parse("0" + form.lbl_Curr1.Text);
            form.order.CurrVal = double.Parse("0" + form.txt_Curr2.Text);
            // The status is read only when the combo has a ValueMember; otherwise 0 is stored.
            if (form.cmb_Status.ValueMember != null)
                form.order.orderstatus = Convert.ToInt32(form.cmb_Status.SelectedValue);
            else
                form.order.orderstatus = 0;

            // Rows are rebuilt from the screen. Their expiry dates go to a new list that is not
            // kept, so the order stores none of them.
            form.order.OrderDetailList.Clear();

            (await GetItemControl.getOrdersDets(form.ItemVScroll, new List<ItemDate>())).ForEach(it =>
            {
                it.StoreId = StoreId;
                form.order.OrderDetailList.Add(OrdersDet.orderDetFromOrderDet(it, true));
            });
        }

        #endregion //Save Order
    }
}
