using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SelveLor.Style;

namespace SelveLor.Android
{
    /// <summary>
    /// Data that an Android device sent, shown (MainForm's "DisplayDataIn" and "ExportSMS", from the admin panel's
    /// "بيانات اندرويد"): each list of rows of it in a tab of its own (Tables); the text right to left when asked
    /// ('$'), and with '@' the button that writes them into an Excel workbook (UserFiles/Excel).
    /// </summary>
    public class DisplayDataIn : Form
    {
        /// <summary>Set by the admin panel when the data given is that of the first or the second older pass ("Pass Old Data", "Pass Old Data 1").</summary>
        public static bool olddata, olddata1;
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        readonly TabControl tabs = new TabControl { Name = "tabs", Bounds = new Rectangle(20, 50, 850, 430) };
        readonly List<KeyValuePair<string, DataTable>> tables;
        protected readonly Label LLL;

        public DisplayDataIn(string data, bool checkRtl, bool excel)
        {
            LLL = ControlsStyle.TitleLabel(PP, "بيانات اندرويد");
            tables = Tables(data);
            foreach (var table in tables)
            {
                DataGridView dgv = new DataGridView { Name = "dgv_" + table.Key, Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false,
                    RightToLeft = checkRtl ? RightToLeft.Yes : RightToLeft.No };
                TabPage page = new TabPage(table.Key + " (" + table.Value.Rows.Count + ")") { Name = table.Key };
                page.Controls.Add(dgv);
                tabs.TabPages.Add(page);
                ControlsStyle.FormatDgv(dgv);
                dgv.DataSource = table.Value;
            }
            if (tables.Count == 0)
                PP.Controls.Add(new Label { Name = "lbl_Empty", Text = "لا يوجد بيانات", ForeColor = Color.White, Font = ControlsStyle.coconFont[7], Bounds = new Rectangle(300, 200, 300, 40) });
            CustomButton btn_Excel = new CustomButton { Name = "btn_Excel", labelText = "Excel", Icon = Properties.Resources.FunExport, Location = new Point(730, 488), Visible = excel };
            CustomButton btn_Back = new CustomButton { Name = "btn_Back", labelText = "رجوع", Icon = Properties.Resources.FunBack, Location = new Point(810, 488) };
            btn_Excel.Click += (s, e) => ToExcel();
            btn_Back.Click += (s, e) => Welcome.StartForm.myHome.TabClose(false);
            PP.Controls.AddRange(new Control[] { tabs, btn_Excel, btn_Back });
        }

        /// <summary>
        /// The lists of rows of the data: in JSON (as the devices send it, ClassesHolder) each array of rows found
        /// in it, by its path (cMoney.listMoney); in other text a row a line, its columns between '|'.
        /// </summary>
        public static List<KeyValuePair<string, DataTable>> Tables(string data)
        {
            var tables = new List<KeyValuePair<string, DataTable>>();
            JToken json = null;
            try { json = JToken.ReadFrom(new JsonTextReader(new StringReader(data ?? "")) { DateParseHandling = DateParseHandling.None }); }
            catch (JsonException) { }
            if (json is JContainer)
                Collect(json, "data", tables);
            else if (!string.IsNullOrWhiteSpace(data))
            {
                DataTable table = new DataTable();
                foreach (string line in data.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] cells = line.Split('|');
                    while (table.Columns.Count < cells.Length) table.Columns.Add((table.Columns.Count + 1).ToString());
                    table.Rows.Add(cells);
                }
                tables.Add(new KeyValuePair<string, DataTable>("data", table));
            }
            return tables;
        }

        static void Collect(JToken token, string path, List<KeyValuePair<string, DataTable>> tables)
        {
            if (token is JObject obj)
                foreach (JProperty p in obj.Properties())
                    Collect(p.Value, path == "data" ? p.Name : path + "." + p.Name, tables);
            else if (token is JArray array && array.Count > 0)
            {
                DataTable table = new DataTable();
                foreach (JToken row in array)
                {
                    var cells = row is JObject o ? o.Properties().ToDictionary(p => p.Name, p => p.Value) : new Dictionary<string, JToken> { ["value"] = row };
                    foreach (string name in cells.Keys.Where(n => !table.Columns.Contains(n)))
                        table.Columns.Add(name);
                    DataRow r = table.NewRow();
                    foreach (var cell in cells)
                        r[cell.Key] = cell.Value.Type == JTokenType.Null ? "" : cell.Value is JValue v ? v.ToString(System.Globalization.CultureInfo.InvariantCulture) : cell.Value.ToString(Formatting.None);
                    table.Rows.Add(r);
                }
                tables.Add(new KeyValuePair<string, DataTable>(path, table));
            }
        }

        /// <summary>The lists one under another in a workbook of UserFiles/Excel: the list's name, its titles, its rows.</summary>
        void ToExcel()
        {
            string file = Path.Combine(Directory.CreateDirectory(Path.Combine("UserFiles", "Excel")).FullName, "Android " + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss") + ".xlsx");
            var excel = new Microsoft.Office.Interop.Excel.Application();
            var book = excel.Workbooks.Add();
            var sheet = book.Worksheets[1];
            int row = 1;
            foreach (var table in tables)
            {
                sheet.Cells[row++, 1] = table.Key;
                for (int c = 0; c < table.Value.Columns.Count; c++)
                    sheet.Cells[row, c + 1] = table.Value.Columns[c].ColumnName;
                foreach (DataRow r in table.Value.Rows)
                {
                    row++;
                    for (int c = 0; c < table.Value.Columns.Count; c++)
                        sheet.Cells[row, c + 1] = r[c].ToString();
                }
                row += 2;
            }
            book.SaveAs(file);
            book.Close();
            excel.Quit();
            ControlsStyle.StatusBarStyle(PP, file);
        }
    }
}
