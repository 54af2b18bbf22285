/*
 * Builds a printable order or invoice report in which each item row of the source table spreads
 * its quantities across one column per distinct color. PrintOrder fetches rows from
 * Classes.Orders.OrderColorShoes and hides the viewer when none come back. Otherwise it derives a
 * column layout, passes it to ReportMethods, and merges consecutive rows of the same order, item
 * and price into one output row. It then binds the rows and a set of localized report parameters
 * to the viewer. CopyList is a separate helper that copies a string list or blanks it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.Reporting.WinForms;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Classes;
using SelveLor.Welcome.Globals;
using SelveLor.Classes.Database;
namespace SelveLor.Orders.OrderFunction
{
    public class OrderPrint
    {
        /// <summary>
        /// Ids is passed unchanged to the data query, and isInvoice picks the "invoice" or "order"
        /// query kind; form may be null, in which case the note parameter is empty.
        /// </summary>
        public static void PrintOrder(OrdersByHandExperiment form, ReportViewer InvoiceReport, string Ids, bool isInvoice)
        {
            DataTable dt = Classes.Orders.OrderColorShoes(isInvoice ? "invoice" : "order", Ids, true);
            if (dt.Rows.Count == 0)
            {
                InvoiceReport.Visible = false;
                Style.ScreenMessages.GetPanel("", Functions.getLangStr("NoResults"), true, false, true, "موافق", "إلغاء");
                return;
            }

            InvoiceReport.Visible = true;

            DataTable DataTable2 = new DataTable();
            ReportMethods ReportMethods = new ReportMethods("SystemFiles/Reports/Item-Color-Report.rdlc");
            List<object> parameters = new List<object>();
            List<object> styleparameters = new List<object>();

            int colNum = 1;

            // Header-to-value map passed as the third entry of each column triple; any source
            // column other than "الكمية" must appear here, or the lookup throws
            // KeyNotFoundException.
            Dictionary<string, int> _alignRight = new Dictionary<string, int>()
                                                        {
                                                            {"orderid", 0},
                                                            {"الحساب", 0},
                                                            {"langAccName", 0},
                                                            {"GetDate", 0},
                                                            {"OrderDate", 0},
                                                            {"#", 1},
                                                            {"الصنف", 4},
                                                            {"اللون", 1},
                                                            {"السعر", 2},
                                                            {"المجموع", 2},
                                                        };
            // Distinct trimmed color names in first-seen order; a color's index here is its offset
            // among the color columns of every output row.
            List<string> _colors = new List<string>();
            string colorname = "";
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                if (dt.Columns[i].ColumnName == "الكمية")
                {
                    // The quantity column gets no column of its own; its values are spread into
                    // the per-color columns instead.
                    continue;
                }
                else if (dt.Columns[i].ColumnName == "اللون")
                {
                    // One output column per distinct color across all rows, so rows colored "red",
                    // "blue", "red" yield two columns, C8 and C9 if seven columns came before.
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        colorname = dt.Rows[j]["اللون"].ToString().Trim();
                        if (_colors.Contains(colorname))
                            continue;
                        DataTable2.Columns.Add("C" + colNum);

                        if (colorname != "")
                            parameters.Add(colorname);
                        else
                            parameters.Add("الكمية");
                        // Parameters form a flat list of triples: header text, field name "C"+n,
                        // and the value from _alignRight.
                        parameters.Add("C" + colNum);
                        parameters.Add(_alignRight[dt.Columns[i].ColumnName]);
                        _colors.Add(colorname);
                        colNum++;
                    }
                 
                }
                else
                {
                    parameters.Add(dt.Columns[i].ColumnName);
                    parameters.Add("C" + colNum);
                    parameters.Add(_alignRight[dt.Columns[i].ColumnName]);
                    DataTable2.Columns.Add("C" + colNum);
                    colNum++;

                }
            }

            List<Tuple<string, int>> _cellswidth = new List<Tuple<string, int>>()
            {
                new Tuple<string, int>("الصنف",5),
                new Tuple<string, int>("الكمية",_colors.Count),
                new Tuple<string, int>("السعر",2),
                new Tuple<string, int>("المجموع",2),
            };



            ReportMethods.SetColumns(parameters.ToArray(), styleparameters.ToArray(), "Tablix1");

            InvoiceReport.LocalReport.ReportPath = "SystemFiles/Reports/Item-Color-Report.rdlc";
            string lastorder = "";
            int item = 1;
            // Loop variable i is also advanced inside the body, so each pass consumes a whole run
            // of matching rows.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // The item counter restarts at 1 whenever the order id changes, numbering items
                // within each order.
                if (dt.Rows[i]["orderid"].ToString() != lastorder)
                {
                    item = 1;
                    lastorder = dt.Rows[i]["orderid"].ToString();
                }

                List<string> row = new List<string>();
                row.Add(lastorder);
                row.Add(dt.Rows[i]["langAccName"].ToString());
                row.Add(dt.Rows[i]["الحساب"].ToString());
                row.Add(dt.Rows[i]["GetDate"].ToString());
                row.Add(dt.Rows[i]["OrderDate"].ToString());
                row.Add(string.Format("{0}", item));
                row.Add(dt.Rows[i]["الصنف"].ToString());
                // Placeholders for every color column, filled below only for colors present in
                // this run.
                for (int j = 0; j < _colors.Count; j++)
                {
                    row.Add("");
                }
                // Offset of the first color slot in the row; this relies on "اللون" sitting at the
                // same index in the source table as the slot after the seven leading values.
                int FirstCell = dt.Columns.IndexOf("اللون");

                // Merges consecutive rows sharing item, price and order id; e.g. (order 5, shirt,
                // red, 3) then (order 5, shirt, blue, 2) at the same price give one row with red=3
                // and blue=2.
                for (int j = i; j < dt.Rows.Count; j++)
                {
                    if (dt.Rows[i]["الصنف"].ToString() != dt.Rows[j]["الصنف"].ToString() ||
                        dt.Rows[i]["السعر"].ToString() != dt.Rows[j]["السعر"].ToString() ||
                         dt.Rows[i]["orderid"].ToString() != dt.Rows[j]["orderid"].ToString())
                        break;
                    string _colorname = dt.Rows[j]["اللون"].ToString().Trim();
                    int colorindex = _colors.IndexOf(_colorname);
                    // A repeated color within the run overwrites the earlier quantity.
                    row[colorindex + FirstCell] = dt.Rows[j]["الكمية"].ToString();
                    // Leaves i on the last merged row, so price and total below come from that row
                    // and the outer i++ moves to the next run.
                    i = j;

                }
                row.Add(dt.Rows[i]["السعر"].ToString());
                row.Add(dt.Rows[i]["المجموع"].ToString());

                DataTable2.Rows.Add(row.ToArray());
                item++;
            }

            InvoiceReport.Visible = true;


            InvoiceReport.LocalReport.DisplayName = "طلبية بيع";
            InvoiceReport.LocalReport.EnableExternalImages = true;

            List<ReportParameter> CReportParameter = new List<ReportParameter>();
            CReportParameter.Add(new ReportParameter("P_FontName", ControlsStyle.coconFont[0].FontFamily.Name.ToString()));
            // Image URLs are built from the files host and HTTP port, so the report can load them
            // only with external images enabled.
            CReportParameter.Add(new ReportParameter("P_Image1URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Global.Vars.HTTPPORT + "/cover.png"));
            CReportParameter.Add(new ReportParameter("P_Image2URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Global.Vars.HTTPPORT + "/footer.png"));
     CReportParameter.Add(new ReportParameter("W_ReportTitle", InvoiceReport.LocalReport.DisplayName));

            CReportParameter.Add(new ReportParameter("langAccountString",Functions.getLangStr("AccountName")));
            CReportParameter.Add(new ReportParameter("langInvoiceDate",Functions.getLangStr("OrderDate")));
            CReportParameter.Add(new ReportParameter("langTel1",Functions.getLangStr("Tel1")));
            CReportParameter.Add(new ReportParameter("langTel2",Functions.getLangStr("Tel2")));
            CReportParameter.Add(new ReportParameter("langAddress",Functions.getLangStr("Address")));
            CReportParameter.Add(new ReportParameter("langOutDate",Functions.getLangStr("GetDate")));
            CReportParameter.Add(new ReportParameter("langOrderNum", Functions.getLangStr("OrderNumber")));

            // Header fields are sent as empty strings, since the rows already carry order id,
            // account and dates.
            CReportParameter.Add(new ReportParameter("AccountString", ""));
            CReportParameter.Add(new ReportParameter("InvoiceId", ""));
            CReportParameter.Add(new ReportParameter("InvoiceDate", ""));
            CReportParameter.Add(new ReportParameter("tel1", ""));
            CReportParameter.Add(new ReportParameter("tel2", ""));
            CReportParameter.Add(new ReportParameter("address", ""));
            CReportParameter.Add(new ReportParameter("OutDate", ""));
            CReportParameter.Add(new ReportParameter("invNote", form != null ? form.txt_Note.Text : ""));
            Microsoft.Reporting.WinForms.ReportDataSource CReportDataSource = new Microsoft.Reporting.WinForms.ReportDataSource("DS", DataTable2);
            // Clearing first keeps repeated calls on the same viewer from stacking data sources.
            InvoiceReport.LocalReport.DataSources.Clear();


            InvoiceReport.LocalReport.SetParameters(CReportParameter);
            InvoiceReport.LocalReport.DataSources.Add(CReportDataSource);

            InvoiceReport.RefreshReport();
        }
        /// <summary>
        /// Returns a new list with as many entries as listfrom: a copy of its strings, or EmpStr
        /// repeated when empty is true.
        /// </summary>
        static List<string> CopyList(List<string> listfrom, bool empty = false, string EmpStr = "")
        {
            List<string> listto = new List<string>();
            for (int i = 0; i < listfrom.Count; i++)
                if (empty)
                    listto.Add(EmpStr);
                else
                    listto.Add(listfrom[i]);

            return listto;
        }
    }
}
