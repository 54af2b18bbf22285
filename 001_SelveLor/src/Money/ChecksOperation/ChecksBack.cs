using System;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;

namespace SelveLor.Money.ChecksOperation
{
    /// <summary>
    /// The returned cheques (راجع) still held (Check.ReturnChecks) given back to their owners: the
    /// ticked ones, grouped by their owner, the account that holds them and the currency
    /// (Check.GetCheckInGroupByAcc), each group a cheques' transfer from the holder back to the
    /// owner's account, whose balance takes them again.
    /// </summary>
    public class ChecksBack : Style.PlainScreen
    {
        public ChecksBack() : base("إرجاع الشيكات الراجعة لأصحابها", 0)
        {
            Button("btn_Back2Owner", "إرجاع", Properties.Resources.Send, GiveBack);
            Button("btn_Show", "تحديث", Properties.Resources.Refresh, ShowRows);
            BackButton();
            ShowRows();
        }

        void ShowRows()
        {
            FillTicked(Check.ReturnChecks("", "0") ?? new System.Data.DataTable(), "TYPE", "status");
        }

        void GiveBack()
        {
            var ticked = Ticked();
            if (ticked.Count == 0) { Message("اختر الشيكات"); return; }
            string notTicked = string.Join(",", dgv.Rows.Cast<DataGridViewRow>().Except(ticked).Select(r => Convert.ToInt64(r.Cells["الرقم"].Value)));
            foreach (var group in Check.GetCheckInGroupByAcc(notTicked, true))
            {
                string[] key = group.Key.Split(',');
                if (OperationMovements.Transfer(key[1], key[0], group.Value.Select(c => c.CheckId), "", "إرجاع شيكات راجعة", DateTime.Now) == 0)
                { Message("لم يتم الحفظ"); return; }
            }
            Message("تم الإرجاع", false);
            ShowRows();
        }

        protected override void RowOpened(DataGridViewRow row)
        {
            Open("ChecksMovements" + row.Cells["الرقم"].Value, "حركات الشيك");
        }
    }
}
