using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Properties;

namespace SelveLor.Orders
{
    /// <summary>
    /// The commission system's accounts (Money.GetMainCommissionDetails, the data of the account
    /// statement's commission report): the sub-accounts of a chosen account with their phone, the days
    /// since their last payment and since their last movement, their counters (the items of the option
    /// Commission-ItemS-IDs, from their last prices) and their balance as owed to them or by them, with
    /// the totals and the net; accounts with a zero balance only when asked.
    /// </summary>
    public class commission : Style.PlainScreen
    {
        readonly TextBox txt_AccountStr, txt_TotalNeg, txt_TotalPos, txt_Total;
        readonly Label lbl_AccountId = new Label { Name = "lbl_AccountId" };
        readonly CheckBox chk_Zero;

        public commission() : base(Functions.getLangStr("CommissionReport"), 2)
        {
            txt_AccountStr = Searcher("txt_AccountStr", Functions.getLangStr("AccountName"), lbl_AccountId, "AccountParent");
            chk_Zero = Field("", new CheckBox { Name = "chk_Zero", Text = Functions.getLangStr("ClipZero"), ForeColor = System.Drawing.Color.White });
            txt_TotalNeg = Box("txt_TotalNeg", Functions.getLangStr("TotalSumNeg"));
            txt_TotalPos = Box("txt_TotalPos", Functions.getLangStr("TotalSumPos"));
            txt_Total = Box("txt_Total", Functions.getLangStr("TotalSum"));
            foreach (TextBox box in new[] { txt_TotalNeg, txt_TotalPos, txt_Total }) box.ReadOnly = true;
            Button("btn_Show", Functions.getLangStr("Show"), Resources.FunSearch, ShowRows);
            BackButton(Functions.getLangStr("Back"));
        }

        void ShowRows()
        {
            if (lbl_AccountId.Text == "")
            {
                Message(Functions.getLangStr("FillAllFields"));
                return;
            }
            DataTable rows = new DataTable();
            for (int i = 1; i <= 15; i++) rows.Columns.Add("C" + i);
            double[] sums = new Classes.Money().GetMainCommissionDetails(lbl_AccountId.Text, rows, "", chk_Zero.Checked);
            dgv.DataSource = rows;
            // The counters' columns under their items' names; the columns of no counter are hidden.
            string[] counters = SystemOptions.GetVal("Commission-ItemS-IDs").Replace(" ", "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Take(8).Select(id => Classes.Items.retreiveItemString(id)).ToArray();
            string[] titles = { "AccountId", "AccountName", "Tel1", "LastDof3a", "LastMovement" };
            for (int i = 0; i < 15; i++)
            {
                DataGridViewColumn column = dgv.Columns[i];
                if (i < 5) column.HeaderText = Functions.getLangStr(titles[i]);
                else if (i < 13) { column.Visible = i - 5 < counters.Length; column.HeaderText = column.Visible ? counters[i - 5] : ""; }
                else column.HeaderText = Functions.getLangStr(i == 13 ? "Credit" : "Debit");
            }
            txt_TotalNeg.Text = sums[0].ToString("0.00");
            txt_TotalPos.Text = sums[1].ToString("0.00");
            txt_Total.Text = (Math.Abs(sums[1]) - Math.Abs(sums[0])).ToString("0.00");
        }
    }
}
