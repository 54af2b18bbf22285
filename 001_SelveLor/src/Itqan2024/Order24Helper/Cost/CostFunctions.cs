/*
 * Sets up the invoice cost list only when the form is adding a new record (formType 0). The number
 * of 29-pixel rows that fit in the cost panel is calculated first, and the list is trimmed to
 * exactly that many rows. A single scroller is then created if none exists, and it is loaded with
 * the invoice's cost lines.
 */
using SelveLor.Classes;
using SelveLor.Style;
using System.Threading.Tasks;

namespace SelveLor.Itqan2024.Order24Helper.Cost
{
    public class CostFunctions
    {
        // ============================================================
        // حساب عدد السجلات بناءً على الارتفاع
        // ============================================================
        public static int CalculateHeight(Orders24 form)
        {
            // Space left below the list's top, less a 10-pixel margin; for example 300 - 50 - 10 =
            // 240.
            int num1 = form.P_ItemCost.Height - form.P2N21.Top - 10;
            // Integer division drops partial rows: 240 / 29 = 8.
            int num2 = num1 / 29;
            // Snaps the list height to whole rows, so 8 * 29 = 232.
            form.P2N21.Height = num2 * 29;
            return num2;
        }

        // ============================================================
        // تهيئة تبويب تكاليف الفاتورة
        // ============================================================
        public static async Task InitCostScroller(Orders24 form)
        {
            // التأكد من أننا في وضع الإضافة أولاً
            if (form.formType != 0 || form.opType != OperationType.Add)
            {
                return;
            }
            
            // The panel is shown while rows are measured and loaded, then hidden again at the end.
            form.P_ItemCost.Visible = true;
            
            // حساب العدد
            int NumP2Rec = CalculateHeight(form);
            
            // إنشاء السكرول فقط إذا لم يكن موجوداً
            if (form.CostItemVScroll == null)
            {
                form.CostItemVScroll = new VerticalScroller(
                    form.P2N21,
                    form.Scroll_U_1,
                    form.Scroll_D_1,
                    "InvoiceCost24",
                    NumP2Rec,
                    form,
                    true,
                    form.LineLabel1);
            }
            
            // These values are set on every call, so a reused scroller gets the current row count.
            form.CostItemVScroll.objects = new object[1] { form };
            form.CostItemVScroll.NumofP2Records = NumP2Rec;
            
            // تحميل البيانات
            form.CostItemVScroll.LoadData<Cost24>(Cost24.RetrieveCost24(form.invoice.InvoiceId.ToString(), null), null);
            
            form.P_ItemCost.Visible = false;
        }
    }
}
