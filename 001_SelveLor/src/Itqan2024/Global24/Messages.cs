/*
 * Shows status-bar messages on an Orders24 form, placed using the item panel's left edge and width
 * and the back button's top. ShowError is Show with the error flag set.
 */
using System.Drawing;
using System.Windows.Forms;
using Style = SelveLor.Style.ControlsStyle;

namespace SelveLor.Itqan2024.Global24
{
    public class Messages
    {
        public static void Show(Orders24 form, string Message, bool Error = false, bool ShowIfExist = true, bool SeeF1 = false, Color? clr = null)
        {
            // Height and display time are passed as fixed values.
            SelveLor.Style.ControlsStyle.StatusBarStyle(form.PP, Message, Error, form.P_SubItemsAll_Alm.Left, form.P_SubItemsAll_Alm.Width, 60, form.btn_Back.Top, 2000, SeeF1, clr, ShowIfExist);
        }
        public static void ShowError(Orders24 form, string Message, bool ShowIfExist = true, bool SeeF1 = false, Color? clr = null)
        {
            Show(form, Message, true, ShowIfExist, SeeF1, clr);

        }
    }
}
