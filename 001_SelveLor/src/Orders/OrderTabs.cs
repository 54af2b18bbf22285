using System.Drawing;
using System.Windows.Forms;
using SelveLor.Classes.Database;
using SelveLor.Global;

namespace SelveLor.Orders
{
    /// <summary>
    /// The tabs of the invoice/order screen (its PTab): the item lines first (the panel that holds
    /// PAll and its scroll arrows), then the document's other fields (PInformation), its extra
    /// costs (P_Costs), its attachments (PImages), and, when their options are on, the linked
    /// orders (P_OrderConnect), the employees (P_Employee), an order's status log (P_StatusLog) and an
    /// invoice's receipt or payment voucher (inOutForm).
    /// </summary>
    public class OrderTabs
    {
        public OrderTabs(OrdersByHandExperiment form)
        {
            TabControl tabs = form.PTab;
            if (form.PItemsTab.Parent != tabs)
                tabs.AddItemToTab(form.PItemsTab, Functions.getLangStr("Items"), true);
            Add(tabs, form.PInformation, Functions.getLangStr("Information"));
            if (form.isInvoice)
                Add(tabs, form.P_Costs, Functions.getLangStr("ExpensesDetails"));
            Add(tabs, form.PImages, Functions.getLangStr("Attach"));
            if (SystemOptions.GetVal("Order-Connect-RelationShip") == "Y")
                Add(tabs, form.P_OrderConnect, Functions.getLangStr("Orders"));
            if (SystemOptions.GetVal("Order-Emp-RelationShip") == "Y")
                Add(tabs, form.P_Employee, Functions.getLangStr("Employees"));
            if (!form.isInvoice && form.order != null)
                Add(tabs, form.P_StatusLog, Functions.getLangStr("Status"));
            if (form.isInvoice && form.allowInOut)
            {
                // The invoice's voucher (option Invoice-Allow-InOut): a payment for what comes in, a receipt
                // for the rest; its details tab stands here and adds its cheques' tabs when it first shows,
                // and the invoice's save saves it (performSave).
                string type = (form.isbuy ? Enums.MoneyType.MoneyOut : Enums.MoneyType.MoneyIn).ToString();
                form.inOutForm = new Money.InOut(type, Classes.Money.getInOutIdFromInvoice(form.invoice?.InvoiceId ?? 0).ToString(), true, form.LogId, true);
                Add(tabs, form.inOutForm.P6, Functions.getLangStr(type));
            }
        }

        private static void Add(TabControl tabs, Control panel, string title)
        {
            if (panel == null || panel.Parent == tabs) return;
            panel.Parent?.Controls.Remove(panel);
            tabs.AddItemToTab(panel, title);
        }
    }

    /// <summary>The header row of an inner panel's item rows (InnerItemPanel): number, item, barcode, quantity, price, weight, total.</summary>
    public class innerLabels : UserControl
    {
        public innerLabels() : this(new[] { "#", "الصنف", "الباركود", "الكمية", "السعر", "الوزن", "المجموع" },
            new[] { 692, 453, 371, 258, 178, 99, 20 }, new[] { 50, 239, 80, 70, 70, 70, 70 })
        {
        }

        protected innerLabels(string[] titles, int[] lefts, int[] widths)
        {
            Panel row = new Panel { Size = new Size(742, 29), BackColor = Style.ControlsStyle.getColor(1, 0) };
            for (int i = 0; i < titles.Length; i++)
                row.Controls.Add(new Label { Text = titles[i], Bounds = new Rectangle(lefts[i], 4, widths[i], 22), ForeColor = Color.White,
                    TextAlign = ContentAlignment.MiddleCenter, Font = Style.ControlsStyle.coconFont[3] });
            Controls.Add(row);
        }
    }

    /// <summary>The header row of a gathering's item rows (InnerItemPanelCollection).</summary>
    public class innerLabelsOfCollection : innerLabels
    {
        public innerLabelsOfCollection() : base(new[] { "#", "الصنف", "الباركود", "الكمية", "السعر", "المجموع" },
            new[] { 692, 453, 371, 258, 178, 20 }, new[] { 50, 239, 80, 70, 70, 150 })
        {
        }
    }
}
