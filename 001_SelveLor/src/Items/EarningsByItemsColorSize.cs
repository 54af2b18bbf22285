using System.Windows.Forms;

namespace SelveLor.Items
{
    /// <summary>
    /// The items' earnings (EarningsByItems) of the invoices that sold the item in a colour and a
    /// size (MainForm's "ItemsEarningsAllColorSize"): the two more filters on a fourth row.
    /// </summary>
    public class EarningsByItemsColorSize : EarningsByItems
    {
        readonly TextBox txt_Color, txt_Size;

        public EarningsByItemsColorSize(int filterIndex, string itemId) : base(filterIndex, itemId)
        {
            P1.Height += 40;
            dgv.Top += 40;
            dgv.Height -= 40;
            txt_Color = Filter("اللون", new TextBox { Name = "txt_Color" }, 0, 3);
            txt_Size = Filter("المقاس", new TextBox { Name = "txt_Size" }, 1, 3);
        }

        protected override string Color => txt_Color.Text.Trim();
        protected override string Size => txt_Size.Text.Trim();
    }
}
