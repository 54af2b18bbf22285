/*
 * Builds a user's cash statement between two dates into an embedded RDLC report. The user starts
 * as the current user. ShowReport fetches one table of voucher lines and one of box totals, sums
 * the voucher amounts into money in and money out, and passes both tables and the sums to the
 * report as data sources and parameters. The viewer sits over the screen's grid and is brought in
 * front of it once filled.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace SelveLor.Money
{
    /// <summary>
    /// The cash closing report (كشف حساب الصندوق) of a user between two dates: the receipts and
    /// payments of the user's vouchers (Money.UserMoney) and the totals of the boxes that took them
    /// (Money.UserMoney1), with the sums in and out, in the report viewer.
    /// </summary>
    public class CloseCashReport : Style.PlainScreen
    {
        readonly Label lbl_UserId;
        readonly DateTimePicker txt_Date1, txt_Date2;
        readonly ReportViewer report = new ReportViewer { Name = "report" };

        public CloseCashReport() : base("كشف حساب الصندوق", 1, false)
        {
            lbl_UserId = Account("UserId", "المستخدم", "User");
            SetAccount(lbl_UserId, Global.UserParameter.CurrentUser.UserId.ToString(), Global.UserParameter.CurrentUser.UserString);
            txt_Date1 = Date("txt_Date1", "من تاريخ", DateTime.Today);
            txt_Date2 = Date("txt_Date2", "إلى تاريخ", DateTime.Today);
            // The viewer takes the grid's place on the panel, and BringToFront later puts it above
            // the grid.
            report.Bounds = dgv.Bounds;
            PP.Controls.Add(report);
            Button("btn_Show", "عرض", Properties.Resources.FunSearch, ShowReport);
            BackButton();
        }

        void ShowReport()
        {
            if (lbl_UserId.Text == "") { Message("اختر المستخدم"); return; }
            // The same formatted strings go to both queries and appear in the report as FromDate
            // and ToDate.
            string f = Welcome.Globals.GlobalVars.DateOnlyFormat, from = txt_Date1.Value.ToString(f), to = txt_Date2.Value.ToString(f);
            DataTable vouchers = Classes.Money.UserMoney(lbl_UserId.Text, from, to), boxes = Classes.Money.UserMoney1(lbl_UserId.Text, from, to);
            double inSum = 0, outSum = 0;
            foreach (DataRow r in vouchers.Rows)
                if (r["C3"].ToString() == "قبض") inSum += Convert.ToDouble(r["C4"]); else outSum += Convert.ToDouble(r["C4"]);
            // Reset clears the previous run. The resource is then loaded before SetParameters,
            // which checks parameter names against the loaded definition.
            report.Reset();
            report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.CloseCashReport.rdlc";
            report.LocalReport.DisplayName = "كشف حساب الصندوق";
            report.LocalReport.DataSources.Clear();
            report.LocalReport.DataSources.Add(new ReportDataSource("DS", vouchers));
            report.LocalReport.DataSources.Add(new ReportDataSource("DS1", boxes));
            // The user's name shown in the report is read from the TextBox held in the label's
            // Tag.
            report.LocalReport.SetParameters(new[] { new ReportParameter("UserString", ((TextBox)lbl_UserId.Tag).Text), new ReportParameter("FromDate", from),
                new ReportParameter("ToDate", to), new ReportParameter("SumIn", inSum.ToString("0.00")), new ReportParameter("SumOut", outSum.ToString("0.00")) });
            report.RefreshReport();
            report.BringToFront();
        }
    }
}
