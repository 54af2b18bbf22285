using System.Drawing;
using System.Windows.Forms;

namespace SelveLor.Kasia
{
    /// <summary>
    /// The captions over the fuel-station log's rows (kasiaControl), each over its row's box: number,
    /// pump, previous and current reading, their difference, price and total. Written for this port
    /// from the rows' layout; kasiaForm puts it at the top of its log tab.
    /// </summary>
    public class kasiaHeaderControl : UserControl
    {
        public kasiaHeaderControl()
        {
            Size = new Size(593, 37);
            HeaderRow.Add(this, (554, 29, "#"), (434, 115, "المضخة"), (351, 77, "القراءة السابقة"), (265, 80, "القراءة الحالية"),
                (191, 68, "الفرق"), (116, 69, "السعر"), (9, 101, "المجموع"));
        }
    }

    /// <summary>
    /// The captions over the debts' rows (DainControl): number, account, item, total, price and
    /// quantity, each over its row's box. Written for this port from the rows' layout.
    /// </summary>
    public class DainHeaderControl : UserControl
    {
        public DainHeaderControl()
        {
            Size = new Size(593, 37);
            HeaderRow.Add(this, (554, 29, "#"), (399, 150, "الحساب"), (262, 131, "الصنف"), (176, 80, "المجموع"), (92, 78, "السعر"), (17, 69, "الكمية"));
        }
    }

    static class HeaderRow
    {
        /// <summary>A caption (left, width, text) a column on the header.</summary>
        public static void Add(Control header, params (int left, int width, string text)[] columns)
        {
            header.BackColor = Style.ControlsStyle.getColor(0);
            foreach (var c in columns)
                header.Controls.Add(new Label
                {
                    Text = c.text,
                    Bounds = new Rectangle(c.left, 8, c.width, 22),
                    TextAlign = ContentAlignment.MiddleCenter,
                    ForeColor = Color.White,
                    Font = Style.ControlsStyle.coconFont[4]
                });
        }
    }
}
