using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Style;

namespace SelveLor.Itqan2024.Production
{
    /// <summary>
    /// The look of a part row of production stage 2: its number and stripe colour, its part
    /// searcher, and its boxes laid out from right to left.
    /// </summary>
    public class SubItemProStyle
    {
        readonly SubItemProdControl control;

        public SubItemProStyle(SubItemProdControl control)
        {
            this.control = control;
            control.SubItemSearcher = new A_Searcher(control.PP, control.startProduction.form.P_SubItemsProAll, control.txt_ItemStr, control.lbl_ItemId, control.Barcode, control.txt_Quantity,
                "ItemBarCode24", 4, 4, 0, false, false, true, false, null, control.startProduction.form.DB24.cmd24, control.startProduction.form);
        }

        public void InitColorANumber(int number)
        {
            control.LNumber.Text = number.ToString();
            ControlsStyle.PanelBackground(control.PP, number % 2 != 0 ? 9 : 0, 4);
            control.LNumber.BackColor = ControlsStyle.getColor(number % 2 != 0 ? 0 : 9, 0);
        }

        public void InitGUI()
        {
            ControlsStyle.setBoxesBounds(1, 22, 4, null, 4, control.LNumber.Left - 4, new double[] { 1, 1, 1, 1, 1, 3.5 },
                control.txt_TotPrice, control.txt_PriceCal, control.txt_Total, control.txt_Quantity, control.Barcode, control.txt_ItemStr);
        }
    }
}
