using System.Windows.Forms;
using SelveLor.Classes;

namespace SelveLor.Money.ChecksOperation
{
    /// <summary>
    /// The movements of one cheque ("ChecksMovements" + its CheckId): each voucher that took it from
    /// an account to another (Check.GetChecksMovements, of the cheques that share its first row); a
    /// double click opens the voucher.
    /// </summary>
    public class ChecksMovements : Style.PlainScreen
    {
        public ChecksMovements(string checkId) : base("حركات الشيك", 0)
        {
            long.TryParse(checkId, out long id);
            Check check = Check.GetCheckByCheckId(id);
            Button("btn_Details", "تفاصيل الشيك", Properties.Resources.File, () =>
            {
                Welcome.Globals.GlobalVars.check = check;
                Open("CheckMoreDetail01", "تفاصيل اكثر للشيك");
            }).Enable = check.CheckId != 0;
            BackButton();
            if (check.CheckId == 0)
            {
                Message("الشيك غير موجود");
                return;
            }
            LLL.Text = "حركات الشيك رقم " + check.ChID;
            Fill(Check.GetChecksMovements(id), "moneyid");
        }

        protected override void RowOpened(DataGridViewRow row)
        {
            ByHandAll.OpenEntry(row.Cells["moneyid"].Value.ToString());
        }
    }
}
