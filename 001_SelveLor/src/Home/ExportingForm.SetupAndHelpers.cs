using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;
using SelveLor.Classes.Database;
using SelveLor.Style;
using Excel = Microsoft.Office.Interop.Excel;

namespace SelveLor.Home
{
    public partial class ExportingForm : Form
    {
        /// <summary>The screen of the imports and exports (MainForm's "HomeExporting"): its layout, in the screens' colours.</summary>
        public ExportingForm()
        {
            InitializeComponent();
            ControlsStyle.PanelBackground(PP, 0, 4);
            ControlsStyle.PanelBackground(P1, 1, 4);
        }

        /// <summary>The progress window of the import that runs.</summary>
        ProgressBarC PrgDialog;

        /// <summary>The names, colours and sizes that ReadExcel read, each followed by a comma.</summary>
        string itemsnames = "", itemscolors = "", itemssize = "";

        /// <summary>Shows the progress window with its title over the screen while an import runs.</summary>
        private void IntializeProgressBar(string title)
        {
            PrgDialog = new ProgressBarC(false);
            PrgDialog.lbl_Title.Text = title;
            PrgDialog.progressBar1.Value = 0;
            PrgDialog.Show(Welcome.StartForm.myHome);
            PrgDialog.Refresh();
        }

        /// <summary>Moves the progress window to row i of count, its title the text and "i / count".</summary>
        private void SetProgressValue(int i, int count, string text)
        {
            if (PrgDialog == null) return;
            PrgDialog.progressBar1.Value = Math.Max(0, Math.Min(99, count == 0 ? 0 : i * 100 / count));
            PrgDialog.lbl_Title.Text = text + i + " / " + count;
            PrgDialog.Refresh();
        }

        /// <summary>
        /// Closes the progress window and says how the import ended: doneText when fail is true (it did
        /// not fail), errorText, kept until clicked, when it is false.
        /// </summary>
        private void EndProgressDialog(bool fail, string doneText, string errorText)
        {
            PrgDialog?.Close();
            PrgDialog = null;
            if (fail) ControlsStyle.StatusBarStyle(PP, doneText, false);
            else ControlsStyle.StatusBarStyle(PP, errorText, true, holdOn: true);
        }

        /// <summary>Frees an Excel object (a COM object of Excel) and collects.</summary>
        private void releaseObject(object obj)
        {
            try
            {
                if (System.Runtime.InteropServices.Marshal.IsComObject(obj))
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
            }
            catch { }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Reads the shoes sheet that BTT10 matches with the stock: A1 the account, row 2 the titles and
        /// from D2 the sizes, then from row 3 an item a row (name, colour, price and the count of each
        /// size) up to a "#". Fills the rows (name|colour), sizes and prices and the lists of names,
        /// colours and sizes, and gives the counts; null when no file is read.
        /// </summary>
        private double[,] ReadExcel(Dictionary<string, int> DicItemColor, Dictionary<double, int> DicSize, Dictionary<string, double> DicItemPrice, ref string accid)
        {
            OpenFileDialog ofd = new OpenFileDialog { Title = "Open Text File", Filter = "XLSX files|*.xlsx" };
            if (ofd.ShowDialog() != DialogResult.OK) return null;
            Excel.Application xlApp = new Excel.Application();
            Excel.Workbook xlWorkBook = null;
            try
            {
                xlWorkBook = xlApp.Workbooks.Open(ofd.FileName);
                Excel.Range range = ((Excel.Worksheet)xlWorkBook.Worksheets[1]).UsedRange;
                Classes.Accounts account = Classes.Accounts.staticRetreiveAccount(Convert.ToString(range.Cells[1, 1].Value2));
                if (account == null)
                {
                    ControlsStyle.StatusBarStyle(PP, "الحساب غير موجود", true);
                    return null;
                }
                accid = account.AccountId;
                IntializeProgressBar("جار قراءة الملف ...");
                for (int c = 4; range.Cells[2, c].Value2 != null; c++)
                {
                    double size = Convert.ToDouble(range.Cells[2, c].Value2);
                    DicSize[size] = DicSize.Count;
                    itemssize += size + ",";
                }
                var rows = new List<double[]>();
                for (int r = 3; range.Cells[r, 1].Value2 != null && Convert.ToString(range.Cells[r, 1].Value2) != "#"; r++)
                {
                    string name = Convert.ToString(range.Cells[r, 1].Value2).Trim(), color = Convert.ToString(range.Cells[r, 2].Value2).Trim();
                    if (DicItemColor.ContainsKey(name + "|" + color)) continue;
                    DicItemColor[name + "|" + color] = rows.Count;
                    DicItemPrice[name + "|" + color] = Convert.ToDouble(range.Cells[r, 3].Value2 ?? 0);
                    itemsnames += name + ",";
                    itemscolors += color + ",";
                    var counts = new double[DicSize.Count];
                    for (int c = 0; c < counts.Length; c++)
                        counts[c] = Convert.ToDouble(range.Cells[r, c + 4].Value2 ?? 0);
                    rows.Add(counts);
                }
                double[,] data = new double[rows.Count, DicSize.Count];
                for (int r = 0; r < rows.Count; r++)
                    for (int c = 0; c < DicSize.Count; c++) data[r, c] = rows[r][c];
                return data;
            }
            finally
            {
                xlWorkBook?.Close(0);
                xlApp.Quit();
            }
        }

        /// <summary>Opens the box of the accounts' import (its file kinds and its button).</summary>
        private void BTT2_Click(object sender, EventArgs e)
        {
            groupBox2.Visible = true;
            groupBox2.BringToFront();
        }

        /// <summary>Imports the accounts from an Excel file, in the Arabic sheet's columns when that kind is chosen.</summary>
        private async void BTImAcc_Click(object sender, EventArgs e)
        {
            groupBox2.Visible = false;
            await asyncImptAcc(radio_Arabi.Checked);
        }

        /// <summary>Imports the invoices and vouchers of a folder that BTB1 exported (BTT15 of the box).</summary>
        private void BTT1_Click(object sender, EventArgs e)
        {
            BTT15_Click(sender, e);
        }

        /// <summary>
        /// Exports the vouchers (those that no invoice made) and the invoices dated between the two dates,
        /// one JSON file each in the Money and Invoice folders of the chosen folder: what BTT15 imports.
        /// </summary>
        private void BTB1_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            if (fbd.ShowDialog() != DialogResult.OK) return;
            Directory.CreateDirectory(fbd.SelectedPath + "/Money");
            Directory.CreateDirectory(fbd.SelectedPath + "/Invoice");
            var money = new List<long>();
            var invoices = new List<long>();
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@From", FromDateTime.Value.Date);
            MySQLClass.cmd1.Parameters.AddWithValue("@To", ToDateTime.Value.Date.AddDays(1));
            MySQLClass.cmd1.CommandText = "SELECT MoneyId FROM money WHERE MoneyDate >= @From AND MoneyDate < @To AND MoneyId NOT IN (SELECT MoneyId FROM moneydet WHERE theInvoiceId > 0);";
            using (var dr = MySQLClass.cmd1.ExecuteReader())
                while (dr.Read()) money.Add(Convert.ToInt64(dr[0]));
            MySQLClass.cmd1.CommandText = "SELECT InvoiceId FROM invoices WHERE InvoiceDate >= @From AND InvoiceDate < @To;";
            using (var dr = MySQLClass.cmd1.ExecuteReader())
                while (dr.Read()) invoices.Add(Convert.ToInt64(dr[0]));
            foreach (long id in money)
                File.WriteAllText(fbd.SelectedPath + "/Money/" + id + ".json", JsonConvert.SerializeObject(Classes.Money.retreiveMoney(id)));
            foreach (long id in invoices)
                File.WriteAllText(fbd.SelectedPath + "/Invoice/" + id + ".json", JsonConvert.SerializeObject(Classes.Invoices.retreiveInvoice(id)));
            ControlsStyle.StatusBarStyle(PP, "تم التصدير: " + money.Count + " سند، " + invoices.Count + " فاتورة", false);
        }
    }
}
