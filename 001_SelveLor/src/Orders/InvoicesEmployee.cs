using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using InvoiceEmployee = SelveLor.Classes.InvoiceEmployee;
using SelveLor.Global;
using SelveLor.Properties;

namespace SelveLor.Orders
{
    /// <summary>
    /// The employees' points (table InvoiceEmployee, through Classes.InvoiceEmployee): between two
    /// dates, the points each employee earned on the invoices (AllEmployeeInvoiceDt, of a store when
    /// one is chosen) or the count of the notes credited to each (AllEmployeeNotesDt), with the total.
    /// </summary>
    public class InvoicesEmployee : Style.PlainScreen
    {
        readonly DateTimePicker date1, date2;
        readonly ComboBox cmb_Kind;
        readonly TextBox txt_StoreStr, txt_Total;
        readonly Label lbl_StoreId = new Label { Name = "lbl_StoreId" };

        public InvoicesEmployee() : base(Functions.getLangStr("InvoicesEmployee"), 2)
        {
            date1 = Date("date1", Functions.getLangStr("FromDate"));
            date2 = Date("date2", Functions.getLangStr("ToDate"));
            date1.Value = DateTime.Today.AddMonths(-1);
            cmb_Kind = Combo("cmb_Kind", Functions.getLangStr("Show"));
            cmb_Kind.Items.AddRange(new object[] { Functions.getLangStr("Invoices"), Functions.getLangStr("Notes") });
            cmb_Kind.SelectedIndex = 0;
            txt_StoreStr = Searcher("txt_StoreStr", Functions.getLangStr("Store"), lbl_StoreId, "Store");
            txt_Total = Box("txt_Total", Functions.getLangStr("Total"));
            txt_Total.ReadOnly = true;
            Button("btn_Show", Functions.getLangStr("Show"), Resources.FunSearch, ShowRows);
            BackButton(Functions.getLangStr("Back"));
        }

        void ShowRows()
        {
            string d1 = date1.Value.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat), d2 = date2.Value.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);
            DataTable rows = cmb_Kind.SelectedIndex == 0 ? InvoiceEmployee.AllEmployeeInvoiceDt(d1, d2, lbl_StoreId.Text) : InvoiceEmployee.AllEmployeeNotesDt(d1, d2);
            Fill(rows);
            txt_Total.Text = rows.Rows.Cast<DataRow>().Sum(r => Convert.ToDouble(r["النقاط"])).ToString("0.0");
        }
    }
}
