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
            P1.Height += 55;
            dgv.Top += 55;
            dgv.Height -= 55;
            txt_Color = Box("txt_Color", "اللون");
            txt_Size = Box("txt_Size", "المقاس");
        }

        protected override string Color => txt_Color.Text.Trim();
        protected override string Size => txt_Size.Text.Trim();
    }
}
