using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Style;

namespace SelveLor.Orders
{
    /// <summary>
    /// The touch screen's sale order ("طلبية بيع باللمس"): the touch screen of the sales (TouchOrder),
    /// whose save makes of its lines a sale order (tables orders and ordersdet, the invoice's lines as
    /// Orders.orderFromInvoice turns them into an order's) for the account, instead of a paid invoice,
    /// and empties the screen for the next one.
    /// </summary>
    public class Touch_Order_Sell : TouchOrder
    {
        /// <summary>The save of the touch screen (its button, and the main window's F5 and F2): an order.</summary>
        public override void btnReport_Click(object sender, EventArgs e)
        {
            if (Global.Vars.DisplayApp) return;
            List<DataGridViewRow> lines = dgvItems.Rows.Cast<DataGridViewRow>().Where(r => Convert.ToString(r.Cells[0].Value) != "").ToList();
            if (lines.Count == 0)
            {
                ControlsStyle.StatusBarStyle(PP, "لا يوجد أصناف", true, PItemsList.Left, PItemsAll.Right - PItemsList.Left, 60, PItemsAll.Bottom - 60, 2000);
                return;
            }
            Invoices lined = new Invoices();
            FillInvoice(lined, lines, false);
            Classes.Orders order = Classes.Orders.orderFromInvoice(lined);
            order.orderType = "Sell";
            order.OrderDate = order.GetDate = DateTime.Now;
            if (order.insert())
            {
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, PItemsList.Left, PItemsAll.Right - PItemsList.Left, 60, PItemsAll.Bottom - 60, 2000);
                btnDelete_Click(null, null);
            }
            else
                ControlsStyle.StatusBarStyle(PP, "لقد حدث خطأ اثناء عملية الحفظ", true, PItemsList.Left, PItemsAll.Right - PItemsList.Left, 60, PItemsAll.Bottom - 60, 2000);
        }
    }
}
