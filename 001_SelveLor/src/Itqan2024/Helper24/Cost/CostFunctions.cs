/*
 * Sets up the cost-item list on an order or invoice form. It sizes the row panel to whole rows,
 * creates or reuses the form's vertical scroller, and loads cost records into it. The cost panel
 * is shown while this runs and hidden again at the end.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using SelveLor.Classes ; 
using SelveLor.Itqan2024.Global24;
using SelveLor.Style;
using System.Windows.Forms ; 

namespace SelveLor.Itqan2024.Helper24.Cost
{
    public class CostFunctions
    {
        public static int CalculateHeight(Orders24 form)
        {
            // Example: panel height 400 and P2N21.Top 50 give 340; 340/29 = 11 rows, so P2N21
            // becomes 319 pixels tall.
            var height = form.P_ItemCost.Height - form.P2N21.Top - 10 ;
            var newheight = height / 29 ; 
            form.P2N21.Height = newheight * 29 ; 
            return newheight ; 
        }

        public static async Task InitCostScroller(Orders24 form)
        {
            // Does nothing unless this form-type and operation-type pair is listed in CostPanel24.
            if (!StaticVars.CostPanel24.Contains($"{form.formType}{form.opType}")) return ;
            form.P_ItemCost.Visible = true;
            var NumP2Rec = CalculateHeight(form);
            // The scroller is built only once per form; later calls only update its row count and
            // data.
            if (form.CostItemVScroll == null) form.CostItemVScroll = new VerticalScroller(
                  panel: form.P2N21,
                  ScrollUpButton: form.Scroll_U_1,
                  ScrollDownButton: form.Scroll_D_1,
                  Formname: "InvoiceCost24",
                  NumP2Rec: NumP2Rec,
                  form: form,
                  IsLabel: true,
                  LineLabel: form.LineLabel1);

            form.CostItemVScroll.objects = new object[] { form };
            form.CostItemVScroll.NumofP2Records = NumP2Rec;
            // Invoice forms read the "money" tables by invoice id; other forms read the "24"
            // tables by order id.
            var TblMoney = form.formType == FormType.Invoice ? "money" : "money24";
            var TblMoneyDet = form.formType == FormType.Invoice ? "moneydet" : "moneydet24";
            form.CostItemVScroll.LoadData(Cost24.RetrieveCost24((form.formType == FormType.Invoice ? form.invoice.InvoiceId.ToString() : form.order.OrderId.ToString()),
                                                form.formType, TblMoney, TblMoneyDet));
            form.P_ItemCost.Visible = false;

        }
    }
}
