using System;
using System.Data;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Classes.Database;

namespace SelveLor.Money.ChecksOperation
{
    /// <summary>
    /// The cheques of a customer that are not yet collected ("ChecksNotCollectedN" + the account:
    /// mode 1, those still held and due from the date on, Check.NotCollectedChecks) or that came back
    /// returned ("ChecksNotCollectedR" + the account: mode 2, Check.ReturnChecks), with their total;
    /// a double click shows the cheque's movements.
    /// </summary>
    public class ChecksNotCollected : Style.PlainScreen
    {
        readonly int mode;
        readonly Label lbl_AccId;
        readonly DateTimePicker txt_Date;

        public ChecksNotCollected(int mode, string accountId) : base(mode == 1 ? "شيكات غير محصلة" : "شيكات راجعة", 1)
        {
            this.mode = mode;
            lbl_AccId = Account("AccId", "الحساب", "Account", accountId);
            txt_Date = Date("txt_Date", "مستحقة من تاريخ", DateTime.Today);
            txt_Date.Enabled = mode == 1;
            Field("المجموع", lbl_Total);
            Button("btn_Show", "عرض", Properties.Resources.FunSearch, ShowRows);
            BackButton();
            lbl_AccId.TextChanged += (s, e) => ShowRows();
            ShowRows();
        }

        void ShowRows()
        {
            DataTable rows;
            if (mode == 1)
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@acc", lbl_AccId.Text);
                rows = Check.NotCollectedChecks(lbl_AccId.Text == "" ? "" : " AND acc.AccountId = @acc ", txt_Date.Value.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat));
            }
            else
                rows = Check.ReturnChecks(lbl_AccId.Text, "0") ?? new DataTable();
            Fill(rows, "CheckId", "TYPE", "status");
            double total = 0;
            foreach (DataRow r in rows.Rows) total += Number(r[mode == 1 ? "المبلغ" : "القيمة"]);
            lbl_Total.Text = total.ToString("0.00");
        }

        protected override void RowOpened(DataGridViewRow row)
        {
            Open("ChecksMovements" + row.Cells[mode == 1 ? "CheckId" : "الرقم"].Value, "حركات الشيك");
        }
    }
}
