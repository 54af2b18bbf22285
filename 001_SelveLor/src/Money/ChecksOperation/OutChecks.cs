using System;
using System.Data;
using System.Windows.Forms;
using SelveLor.Classes;

namespace SelveLor.Money.ChecksOperation
{
    /// <summary>
    /// The endorsed cheques (given in payment vouchers: Check.OutChecks) between two due dates, of
    /// an account (the one that gave or took them), searched by owner, bank or account name; a
    /// double click shows the cheque's movements.
    /// </summary>
    public class OutChecks : Style.PlainScreen
    {
        readonly Label lbl_AccId;
        readonly TextBox txt_Search;
        readonly DateTimePicker txt_Date1, txt_Date2;

        public OutChecks() : base("الشيكات المجيرة", 2)
        {
            lbl_AccId = Account("AccId", "الحساب");
            txt_Search = Box("txt_Search", "بحث");
            txt_Date1 = Date("txt_Date1", "استحقاق من", DateTime.Today.AddMonths(-1));
            txt_Date2 = Date("txt_Date2", "إلى", DateTime.Today.AddMonths(1));
            Field("المجموع", lbl_Total);
            Button("btn_Show", "عرض", Properties.Resources.FunSearch, ShowRows);
            BackButton();
            ShowRows();
        }

        void ShowRows()
        {
            string f = Welcome.Globals.GlobalVars.DateOnlyFormat;
            DataTable rows = Check.OutChecks(lbl_AccId.Text, txt_Search.Text.Trim(), txt_Date1.Value.ToString(f), txt_Date2.Value.ToString(f)) ?? new DataTable();
            Fill(rows);
            double total = 0;
            foreach (DataRow r in rows.Rows) total += Number(r["المبلغ"]);
            lbl_Total.Text = total.ToString("0.00");
        }

        protected override void RowOpened(DataGridViewRow row)
        {
            Open("ChecksMovements" + row.Cells["#"].Value, "حركات الشيك");
        }
    }
}
