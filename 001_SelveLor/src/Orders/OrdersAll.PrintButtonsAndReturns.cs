/*
 * Collects the invoices listed in the grid `dgv` to print a summary report, to zero or recompute
 * the selected invoices in the database, and to open the search or detail-print panels depending
 * on the mouse button and the tag of `cmb_ShowType`. Summary printing reads grid cells by fixed
 * column index into a `DataTable`, then prints it and shows it in `Report_InvoiceAll`.
 * `InvoicesReturn` and `InvoicesRelay` rewrite the `invoicesdet`, `invoices` and `moneydet` rows
 * of the selected invoices, then call `showType_SelectedIndexChanged` so the grid reloads with the
 * stored values. The two box values edited in `P_Gaz_Inbox` travel through the `Gaz-Inbox-Value`
 * system option as one `|`-joined string.
 */
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Orders.OrderFunction;
using SelveLor.Style;
using Microsoft.Reporting.WinForms;
using MySql.Data.MySqlClient;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using static SelveLor.Global.Functions;
namespace SelveLor.Orders
{
    public partial class OrdersAll : Form
    {
        private void btn_PrintAll2_Click(object sender, EventArgs e)
        {
            int rowCount = dgv.Rows.Count;
            // The print panel is hidden before the empty check, so it closes even when nothing is
            // printed.
            Panel_Print.Visible = false;
            if (rowCount == 0)
            {
                ControlsStyle.StatusBarStyle(PP, Functions.getLangStr("NoResults", ""), negative: true, PInfo.Left, PMid.Width, PInfo.Height, PInfo.Top, 2000, holdOn: false, null, left: true);
                return;
            }
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("C1");
            dataTable.Columns.Add("C2");
            dataTable.Columns.Add("C3");
            dataTable.Columns.Add("C4");
            dataTable.Columns.Add("C5");
            // Running net total: for example, rows of 100 and 30 where only the first has the
            // fixed sale text in column 4, plus a row "*5", give 100 − 30 = 70, printed as "70.0".
            double sum = 0.0;
            for (int i = 0; i < rowCount; i++)
            {
                // A value starting with "*" is left out of the total but its row is still copied
                // into the report table below.
                if (!dgv.Rows[i].Cells[3].Value.ToString().StartsWith("*"))
                {
                    if (dgv.Rows[i].Cells[4].Value.ToString().Equals("بيع"))
                    {
                        // `double.Parse` throws on any other non-numeric amount, which stops the
                        // whole print.
                        sum += double.Parse(dgv.Rows[i].Cells[3].Value.ToString());
                    }
                    else
                    {
                        sum -= double.Parse(dgv.Rows[i].Cells[3].Value.ToString());
                    }
                }
                // Column order here must match the report's C1–C5 fields: grid columns 1, 3, 4, 5
                // and 6.
                dataTable.Rows.Add(dgv.Rows[i].Cells[1].Value.ToString(), dgv.Rows[i].Cells[3].Value.ToString(), dgv.Rows[i].Cells[4].Value.ToString(), dgv.Rows[i].Cells[5].Value.ToString(), dgv.Rows[i].Cells[6].Value.ToString());
            }
            LocalReport reportObj = new LocalReport();
            // The embedded resource name must match the `.rdlc` built into the assembly, and the
            // data source name "DS" below must match the dataset the report expects.
            reportObj.ReportEmbeddedResource = "SelveLor.Reports.Small_PrintInvoiceAll.rdlc";
            ReportDataSource ourDataSet = new ReportDataSource("DS", dataTable);
            reportObj.DataSources.Clear();
            reportObj.DataSources.Add(ourDataSet);
            List<ReportParameter> reportParameters = new List<ReportParameter>();
            // The image is fetched over HTTP from the files host, which only works because
            // external images are enabled before the parameters are set.
            reportParameters.Add(new ReportParameter("P_Image1URL", "http://" + SelveLor.Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/black.png"));
            reportParameters.Add(new ReportParameter("W_ReportTitle", "إجمالي"));
            reportParameters.Add(new ReportParameter("D_SumAll", sum.ToString("0.0")));
            reportParameters.Add(new ReportParameter("P_FontName", ControlsStyle.coconFont[0].FontFamily.Name.ToString()));
            reportParameters.Add(new ReportParameter("CashPhoneNumber", SelveLor.Classes.Database.SystemOptions.GetVal("CashPhoneNumber")));
            reportObj.EnableExternalImages = true;
            reportObj.SetParameters(reportParameters);
            Printer printer = new Printer();
            // The printer name comes from `ConfigFiles/PrinterName1.txt` when that file exists,
            // else "Printer1"; the file text is used unchanged.
            printer.Print(reportObj, (File.Exists("ConfigFiles/PrinterName1.txt") ? File.ReadAllText("ConfigFiles/PrinterName1.txt") : "Printer1"), "");
            // After the physical print, the same report, data source and parameters are also
            // loaded into the on-screen viewer.
            Functions.SmallReport(Report_InvoiceAll, reportObj, ourDataSet, reportParameters);
        }
        private void btn_PrintDet3_MouseDown(object sender, MouseEventArgs e)
        {
            // A right click only opens the box-value editor and skips every print path below.
            if (e.Button == MouseButtons.Right)
            {
                // The option is expected as "box1|box2", the form btn_OK_Click stores. Without a
                // '|' the second box is left empty.
                string[] boxValues = SelveLor.Classes.Database.SystemOptions.GetVal("Gaz-Inbox-Value").Split('|');
                txt_Box1.Text = boxValues[0];
                txt_Box2.Text = boxValues.Length > 1 ? boxValues[1] : "";
                P_Gaz_Inbox.Visible = true;
                P_Gaz_Inbox.BringToFront();
                return;
            }
            // The show-type tag picks the action: 7 or 8 recalculates the selected invoices, 9
            // zeroes them, and any other tag opens the detail-print panel.
            if (cmb_ShowType.Tag.ToString() == "7" || cmb_ShowType.Tag.ToString() == "8")
            {
                InvoicesRelay();
                return;
            }
            if (cmb_ShowType.Tag.ToString() == "9")
            {
                InvoicesReturn();
                return;
            }
            // Centers `P1` horizontally over `btn_Print` and places it 10 pixels above it.
            P1.Location = new Point(btn_Print.Left - P1.Width / 2 + btn_Print.Width / 2, btn_Print.Top - P1.Height - 10);
            // The searcher is created once and then reused on later clicks, keeping its bindings
            // to the same search text box and id label.
            if (searcher == null)
            {
                searcher = new A_Searcher(P1, PP, txt_ItemStringSearch, lbl_ItemStringId, lbl_ItemStringId, txt_ItemStringSearch, "ItemParent2", 4, 4, 0, false, false, true);
            }
            Panel_Print.Visible = false;
            P1.Visible = true;
            cmb_sort.SelectedIndex = 0;
            cmb_sorttype.SelectedIndex = 0;
            P1.BringToFront();
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            try
            {
                // Both boxes are required because `btn_PrintDet3_MouseDown` splits the stored
                // value on '|' back into exactly these two fields.
                if (string.IsNullOrWhiteSpace(txt_Box1.Text) || string.IsNullOrWhiteSpace(txt_Box2.Text))
                {
                    ControlsStyle.StatusBarStyle(PP, "أدخل جميع الحقول", negative: true, PInfo.Left, PMid.Width, PInfo.Height, PInfo.Top, 2000, holdOn: false, null, left: true);
                    return;
                }
                // Only after the option is stored does the print panel replace the search and box
                // panels; any exception is caught and ignored, leaving the panels as they were.
                SelveLor.Classes.Database.SystemOptions.StoreOneOption("Gaz-Inbox-Value", txt_Box1.Text + "|" + txt_Box2.Text, null);
                Panel_Print.Visible = true;
                Panel_Search.Visible = false;
                P_Gaz_Inbox.Visible = false;
                Panel_Print.BringToFront();
            }
            catch
            {
            }
        }

        private void btn_PrintAll1_Click(object sender, EventArgs e)
        {
            // Prints with layout 1 through the shared `dgv_Print` routine.
            dgv_Print(1);
        }

        private void InvoicesReturn()
        {
            // Acts only on selected rows, not on the whole grid.
            if (dgv.SelectedRows.Count == 0)
            {
                ControlsStyle.StatusBarStyle(PP, Functions.getLangStr("PleaseSelectItemFirst", ""), negative: true, PInfo.Left, PMid.Width, PInfo.Height, PInfo.Top, 2000, holdOn: false, null, left: true);
                return;
            }
            StringBuilder txt = new StringBuilder();
            foreach (DataGridViewRow item in dgv.SelectedRows)
            {
                if (txt.Length > 0)
                {
                    txt.Append(",");
                }
                // Cell 0 holds the invoice id; each id is escaped and quoted to build the list for
                // the SQL `in (...)` conditions, for example '12','15'.
                txt.Append("'" + MySqlHelper.EscapeString(item.Cells[0].Value.ToString()) + "'");
            }
            // Zeroes the line prices, then the invoice totals and discounts with the marker `$_$`
            // in `manualid`, then the money rows other than type 'C'; the three updates are
            // separate calls with no shared transaction in this code.
            Functions.setval(Classes.Database.MySQLClass.cmd1, "price", "0", "invoicesdet", "theinvoiceid in (" + txt + ")");
            Functions.setvalmultiple(Classes.Database.MySQLClass.cmd1, "totvalue = 0,manualid = '$_$' ,discountid = '0',discountvalue = '0' ", "invoices", "invoiceid in (" + txt + ")");
            Functions.setvalmultiple(Classes.Database.MySQLClass.cmd1, " moneypos =0,moneyneg = 0 ", "moneydet", "theinvoiceid in  (" + txt + ")  and moneydettype != 'C' ");
            ControlsStyle.StatusBarStyle(PP, "تم ارجاع الفواتير", negative: false, PInfo.Left, PMid.Width, PInfo.Height, PInfo.Top, 2000, holdOn: false, null, left: true);
            // Re-running the show-type handler reloads the grid so it reflects the zeroed values.
            showType_SelectedIndexChanged(cmb_ShowType, null);
        }

        private void InvoicesRelay()
        {
            // Per invoice id: Key accumulates the gross line value and Value accumulates the
            // discount.
            Dictionary<string, KeyValuePair<double, double>> invoiceTotals = new Dictionary<string, KeyValuePair<double, double>>();
            if (dgv.SelectedRows.Count == 0)
            {
                ControlsStyle.StatusBarStyle(PP, Functions.getLangStr("PleaseSelectItemFirst", ""), negative: true, PInfo.Left, PMid.Width, PInfo.Height, PInfo.Top, 2000, holdOn: false, null, left: true);
                return;
            }
            StringBuilder sb = new StringBuilder();
            foreach (DataGridViewRow item in dgv.SelectedRows)
            {
                if (sb.Length > 0)
                {
                    sb.Append(",");
                }
                // Ids are joined unquoted here because they go to `GetInvRelayData` as one
                // comma-separated string, not into this method's own SQL.
                sb.Append(item.Cells[0].Value.ToString());
            }
            // Rows are read by position: 0 invoice id, 1 line id, 2 price, 3 `col1`, 4 quantity, 5
            // `col2`, 6 `col3`, 7 discount percent, 8 discount amount.
            DataTable invRelayData = Classes.Invoices.GetInvRelayData(sb.ToString());
            double quantity = 0.0;
            double col1 = 0.0;
            double price = 0.0;
            double col2 = 0.0;
            double col3 = 0.0;
            double discountPercent = 0.0;
            double discountAmount = 0.0;
            foreach (DataRow row in invRelayData.Rows)
            {
                // Resets every value per row so a field that fails to parse counts as 0 instead of
                // carrying over from the previous row.
                quantity = (col1 = (price = (col2 = (col3 = (discountPercent = (discountAmount = 0.0))))));
                double.TryParse(row[2].ToString(), out price);
                double.TryParse(row[3].ToString(), out col1);
                double.TryParse(row[4].ToString(), out quantity);
                double.TryParse(row[5].ToString(), out col2);
                double.TryParse(row[6].ToString(), out col3);
                double.TryParse(row[7].ToString(), out discountPercent);
                double.TryParse(row[8].ToString(), out discountAmount);
                // A non-zero `col1` replaces the price; for example quantity 2 with `col1` 0 and
                // price 10 gives 20.
                double lineValue = quantity * ((col1 != 0.0) ? col1 : price);
                double lineDiscount = discountPercent / 100.0 * lineValue;
                if (!invoiceTotals.ContainsKey(row[0].ToString()))
                {
                    invoiceTotals.Add(row[0].ToString(), new KeyValuePair<double, double>(0.0, 0.0));
                }
                // The invoice-level discount amount is added only while the stored discount is
                // still 0. Example: a line worth 20 with 10% and amount 5 gives Value 5 + 2 = 7; a
                // next line worth 15 with no percent gives Key 35, Value 7.
                invoiceTotals[row[0].ToString()] = new KeyValuePair<double, double>(invoiceTotals[row[0].ToString()].Key + lineValue, ((invoiceTotals[row[0].ToString()].Value == 0.0) ? discountAmount : 0.0) + invoiceTotals[row[0].ToString()].Value + lineDiscount);
                // `col4` is price × quantity + price × `col2` + price × quantity × `col3`/100; for
                // price 10, quantity 2, `col2` 1, `col3` 5 this is 20 + 10 + 1 = "31.000". The
                // line is also flagged with `SPCOL9` = '1'.
                Functions.setvalmultiple(Classes.Database.MySQLClass.cmd1, "col1 = '" + col1 + "' ,col2='" + col2.ToString("0.000") + "',col3='" + col3.ToString("0.000") + "',col4 ='" + (price * quantity + price * col2 + price * quantity * (col3 / 100.0)).ToString("0.000") + "',price='" + quantity.ToString("0.00000") + "' , SPCOL9 = '1' ", "invoicesdet", "theinvoiceid = '" + MySqlHelper.EscapeString(row[0].ToString()) + "' and detid ='" + MySqlHelper.EscapeString(row[1].ToString()) + "'");
            }
            foreach (KeyValuePair<string, KeyValuePair<double, double>> item in invoiceTotals)
            {
                // The net total is gross minus discount (35 − 7 = 28.000 in the example above);
                // discount fields are written only when the discount is above 0, and `manualid`
                // gets the marker `$$$`.
                Functions.setvalmultiple(Classes.Database.MySQLClass.cmd1, "manualid = '$$$' , totvalue = '" + (item.Value.Key - item.Value.Value).ToString("0.000") + "'" + ((item.Value.Value > 0.0) ? " ,discountid = '1',discountvalue = '" + item.Value.Value.ToString("0.000") + "' " : ""), "invoices", "invoiceid = '" + MySqlHelper.EscapeString(item.Key) + "'");
                // Takes one `moneyid` for the invoice; a null result becomes an empty id, which
                // then matches no money row.
                string val = Functions.GetVal2("moneyid", "moneydet", "theinvoiceid = '" + MySqlHelper.EscapeString(item.Key) + "'", null);
                // The net total goes to `moneyneg` on type-1 rows and to `moneypos` on type-2
                // rows, and the other column is set to 0.
                Functions.setvalmultiple(Classes.Database.MySQLClass.cmd1, " moneyneg = IF(moneydettype=1," + (item.Value.Key - item.Value.Value).ToString("0.000") + ",0),moneypos = IF(moneydettype = 2," + (item.Value.Key - item.Value.Value).ToString("0.000") + ",0) ", "moneydet", "moneyid = '" + MySqlHelper.EscapeString(val ?? "") + "' and moneydettype != 'C' ");
            }
            ControlsStyle.StatusBarStyle(PP, "تم احتساب الفواتير", negative: false, PInfo.Left, PMid.Width, PInfo.Height, PInfo.Top, 2000, holdOn: false, null, left: true);
            showType_SelectedIndexChanged(cmb_ShowType, null);
        }

        /// <summary>
        /// Refreshes every visible caption from the language table, so it must be called again
        /// after the language changes.
        /// </summary>
        public void LoadLang()
        {
            LDate1.Text = Functions.getLangStr("From", "");
            LDate2.Text = Functions.getLangStr("To", "");
            lbl_stores.Text = Functions.getLangStr("Store", "");
            btn_Buy.labelText = Functions.getLangStr("Buy", "");
            btn_Sell.labelText = Functions.getLangStr("Sell", "");
            btn_Search.labelText = Functions.getLangStr("Filter", "");
            btn_SMS.labelText = Functions.getLangStr("Message", "");
            btn_Back.labelText = Functions.getLangStr("Back", "");
            btn_Print.labelText = Functions.getLangStr("Print", "");
            LManualId.Text = Functions.getLangStr("ManualNumber", "");
            LAccountName.Text = Functions.getLangStr("Account", "");
            LProjectName.Text = Functions.getLangStr("Project", "");
            LitemStr.Text = Functions.getLangStr("Item", "") + " (" + Functions.getLangStr("Name", "") + "/" + Functions.getLangStr("Number", "") + "/" + Functions.getLangStr("Barcode", "") + ")";
            label1.Text = Functions.getLangStr("User", "");
            cbox_ShowZeroInvoices.Text = Functions.getLangStr("ShowZeroInvoices", "");
            btn_Filter.Text = Functions.getLangStr("Search", "");
            btn_PrintAll.Text = Functions.getLangStr("TotReport", "");
            btn_PrintDet1.Text = Functions.getLangStr("DetReport", "") + " 1";
            btn_PrintDet2.Text = Functions.getLangStr("DetReport", "") + " 2";
            btn_PrintDet3.Text = Functions.getLangStr("DetReport", "") + " 3";
            btn_PrintDet4.Text = Functions.getLangStr("DetReport", "") + " 4";
            // For language id 1 the word order is "Box First"; every other language gets "First
            // Box".
            label3.Text = ((Welcome.Globals.GlobalVars.languageID == 1) ? (Functions.getLangStr("Box", "") + " " + Functions.getLangStr("First", "")) : (Functions.getLangStr("First", "") + " " + Functions.getLangStr("Box", "")));
            label4.Text = ((Welcome.Globals.GlobalVars.languageID == 1) ? (Functions.getLangStr("Box", "") + " " + Functions.getLangStr("Second", "")) : (Functions.getLangStr("Second", "") + " " + Functions.getLangStr("Box", "")));
            btn_OK.Text = Functions.getLangStr("OK", "");
        }

        /// <summary>
        /// Encodes the grid layout into `dgvFormat` as two comma lists, one entry per column in
        /// column-index order.
        /// </summary>
        private void updateDGVFormat()
        {
            string widths = "";
            string columnsOrder = "";
            List<double> fillWeights = new List<double>();
            List<int> displayIndexes = new List<int>();
            double totalFillWeight = 0.0;
            for (int i = 0; i < dgv.ColumnCount; i++)
            {
                fillWeights.Add(dgv.Columns[i].FillWeight);
                totalFillWeight += dgv.Columns[i].FillWeight;
                if (dgv.Columns[i].Visible)
                {
                    // Display indexes are stored 1-based so that hidden columns can be marked by a
                    // negative sign, which index 0 could not carry; a hidden column at position 0
                    // becomes -1.
                    displayIndexes.Add(dgv.Columns[i].DisplayIndex + 1);
                }
                else
                {
                    displayIndexes.Add(-(dgv.Columns[i].DisplayIndex + 1));
                }
            }
            for (int j = 0; j < displayIndexes.Count; j++)
            {
                if (j != 0)
                {
                    columnsOrder += ",";
                }
                columnsOrder += displayIndexes[j];
            }
            for (int k = 0; k < fillWeights.Count; k++)
            {
                if (k != 0)
                {
                    widths += ",";
                }
                // Widths are each column's share of the total fill weight as a percentage rounded
                // to 2 places; for example weights 50 and 150 give "25,75".
                widths += Math.Round(fillWeights[k] / totalFillWeight * 100.0, 2);
            }
            dgvFormat.DgvSize = widths;
            dgvFormat.colsOrder = columnsOrder;
        }

        private void btn_PrintDet4_MouseDown(object sender, MouseEventArgs e)
        {
            // The custom order print runs only when the `Items-Unit-Equivalent` option is "Y" and
            // an item of type `a_Shoes_C` exists; otherwise layout 5 is printed through
            // `dgv_Print`.
            if (SelveLor.Classes.Database.SystemOptions.GetVal("Items-Unit-Equivalent").Equals("Y") && Functions.GetVal("itemstring", "items", "itemtype", "a_Shoes_C", null) != "")
            {
                if (dgv.SelectedRows.Count == 0)
                {
                    Title.Visible = true;
                    Report_InvoiceAll.Visible = false;
                    ControlsStyle.StatusBarStyle(PP, Functions.getLangStr("PleaseSelectItemFirst", ""), negative: true, PInfo.Left, PMid.Width, PInfo.Height, PInfo.Top, 2000, holdOn: false, null, left: true);
                    return;
                }
                string invoiceNumbers = "";
                foreach (DataGridViewRow row in dgv.SelectedRows)
                {
                    // The invoice number is read from the column whose name is the translated
                    // "Number" text, so this depends on the grid columns being named in the
                    // current language.
                    invoiceNumbers = invoiceNumbers + row.Cells[getLangStr("Number", "")].Value.ToString() + ",";
                }
                if (string.IsNullOrWhiteSpace(invoiceNumbers))
                {
                    Title.Visible = true;
                    Report_InvoiceAll.Visible = false;
                    ControlsStyle.StatusBarStyle(PP, Functions.getLangStr("PleaseSelectItemFirst", ""), negative: true, PInfo.Left, PMid.Width, PInfo.Height, PInfo.Top, 2000, holdOn: false, null, left: true);
                    return;
                }
                // Drops the trailing comma left by the loop, so "5,9," becomes "5,9".
                invoiceNumbers = invoiceNumbers.Substring(0, invoiceNumbers.Length - 1);
                Panel_Search.Visible = false;
                Panel_Print.Visible = false;
                // The viewer is reset before `OrderPrint.PrintOrder` fills it, so no earlier
                // report stays loaded.
                Report_InvoiceAll.Reset();
                Report_InvoiceAll.BringToFront();
                OrderPrint.PrintOrder(null, Report_InvoiceAll, invoiceNumbers, isInvoice);
            }
            else
            {
                dgv_Print(5);
            }
        }
    }
}
