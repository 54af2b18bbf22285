/*
 * Imports selling prices for items into price lists from a user-chosen Excel workbook, read
 * through Office interop. Row 2 names the price lists, and each row from 3 on names an item and
 * gives one price per list. Cell (1,2) picks whether items are looked up by barcode from column 1
 * or by name from column 2. Each price is written as soon as it is read, so rows handled before a
 * failure stay saved. The finally block closes the workbook, quits Excel, releases the COM objects
 * and kills the Excel process if it is still running.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Data.SqlClient;
using MySql.Data;
using Ionic.Zip;
using SelveLor.Classes;
using System.Net.Http;
using System.Linq;
using System.Diagnostics;
using System.Data;
using SelveLor.Global;
using SelveLor.Style;
using System.Web;

namespace SelveLor.Home
{
    public partial class ExportingForm : Form
    {
        private async void BTT12_Click(object sender, EventArgs e)
        {
            Microsoft.Office.Interop.Excel.Application xlApp;
            Microsoft.Office.Interop.Excel.Workbook xlWorkBook;
            Microsoft.Office.Interop.Excel.Worksheet xlWorkSheet;
            Microsoft.Office.Interop.Excel.Range range;
            OpenFileDialog op = new OpenFileDialog();
            op.Title = "Open Text File";
            op.Filter = "XLSX files|*.xlsx";
            op.InitialDirectory = Application.StartupPath + "SystemFiles/C-Files";
            if (op.ShowDialog() == DialogResult.OK)
            {
                xlApp = null;
                xlWorkBook = null;
                xlWorkSheet = null;
                range = null;
                try
                {
                    xlApp = NewExcel();
                    // Opens the workbook read-only, and the code reads only the used range of the
                    // first worksheet.
                    xlWorkBook = xlApp.Workbooks.Open(op.FileName, 0, true, 5, "", "", true, Microsoft.Office.Interop.Excel.XlPlatform.xlWindows, "", true, false, 0, true, false, false);
                    xlWorkSheet = (Microsoft.Office.Interop.Excel.Worksheet)xlWorkBook.Worksheets[1];
                    range = xlWorkSheet.UsedRange;
                }
                catch (Exception)
                {
                    // If Excel cannot start or open the file, only the status bar reports it and
                    // no progress dialog is shown.
                    ControlsStyle.StatusBarStyle(PP, "هناك مشكلة في فتح الملف", true, 20, 850, 60, 488, 2000);
                    return;
                }

                IntializeProgressBar("جار استيراد أسعار الأصناف - ");

                // The list keeps the order of the header columns, so priceLists[j] matches the
                // price in column j + 3.
                List<PriceLists> priceLists = new List<PriceLists>();
                string priceListName = "";
                bool isImportFaild = false;
                string itemName = "";
                string itemCode = "";
                // Rows 1 and 2 hold the lookup mode and the price list names, so item rows start
                // at 3.
                int rowIndex = 3;
                Classes.Items item;
                object itemid = null;
                object ItemBarcode = null;
                bool isBarcode = false;
                try
                {
                    try
                    {
                        // The barcode mode is on only when the cell's trimmed text equals the
                        // fixed literal. An empty cell leaves it off.
                        if (range.Cells[1, 2].Value2 != null)
                            isBarcode = (range.Cells[1, 2] as Microsoft.Office.Interop.Excel.Range).Value2.ToString().Trim().Equals("نعم");
                        // Reads headers from column 3 and stops at the first empty cell, so there
                        // can be at most 47 price lists (columns 3 to 49).
                        for (int i = 3; i < 50; i++)
                        {
                            if ((range.Cells[2, i] as Microsoft.Office.Interop.Excel.Range).Value2 == null)
                                break;
                            priceListName = (range.Cells[2, i] as Microsoft.Office.Interop.Excel.Range).Value2.ToString();
                            PriceLists pll = PriceLists.retreivePriceList(priceListName);
                            // An unknown price list name stops the import before any price is
                            // written.
                            if (pll == null)
                            {
                                isImportFaild = true;
                                EndProgressDialog(false, "تمت العملية بنجاح", "تأكد من اسم قائمة الأسعار ( " + priceListName + " )");
                                break;
                            }
                            priceLists.Add(pll);
                        }
                        if (!isImportFaild)
                            while (rowIndex <= range.Rows.Count)
                            {
                                // Column 1 goes into itemCode and column 2 into itemName. A row
                                // with both cells empty is skipped without an error.
                                itemid = (range.Cells[rowIndex, 1] as Microsoft.Office.Interop.Excel.Range).Value2;
                                ItemBarcode = (range.Cells[rowIndex, 2] as Microsoft.Office.Interop.Excel.Range).Value2;
                                if (itemid != null || ItemBarcode != null)
                                {
                                    itemName = "";
                                    itemCode = "";
                                    if (itemid != null)
                                        itemCode = itemid.ToString().Trim();
                                    if (ItemBarcode != null)
                                        itemName = ItemBarcode.ToString().Trim();
                                    // A "#" in either column ends the import early and still
                                    // reports success.
                                    if (itemCode.Equals("#") || itemName.Equals("#"))
                                        break;
                                    // In barcode mode the lookup uses column 1. Otherwise it uses
                                    // column 2.
                                    if (isBarcode)
                                        item = Classes.Items.retreiveItemByBarcodeJust(itemCode);
                                    else
                                        item = Classes.Items.retreiveItem(itemName);
                                    // A missing item stops the import. Prices from earlier rows
                                    // have already been saved.
                                    if (item == null || string.IsNullOrWhiteSpace(item.ItemId))
                                    {
                                        isImportFaild = true;
                                        EndProgressDialog(false, "تمت العملية بنجاح", " الصنف ( " + itemName + " " + itemCode + " ) غير موجود سطر " + rowIndex);
                                        break;
                                    }
                                    for (int j = 0; j < priceLists.Count; j++)
                                    {
                                        object v = (range.Cells[rowIndex, j + 3] as Microsoft.Office.Interop.Excel.Range).Value2;
                                        // Only numeric cells are accepted, since Excel returns
                                        // them as Double. An empty price cell is null, so GetType
                                        // throws and the outer catch reports the row.
                                        if (!v.GetType().ToString().Contains("Double"))
                                        {
                                            isImportFaild = true;
                                            EndProgressDialog(false, "تمت العملية بنجاح", "تأكد من السعر للصنف ( " + itemName + " " + itemCode + " ) سطر " + rowIndex);
                                            break;

                                        }
                                        // Updates the existing price for this item and list, or
                                        // creates a new one, then saves it with Replace.
                                        ItemsPrices iop = ItemsPrices.retreiveItemsPrice(priceLists[j].PriceListId, item.ItemId);
                                        if (iop == null)
                                            iop = new ItemsPrices();
                                        iop.ItemId = item.ItemId;
                                        iop.PriceListId = priceLists[j].PriceListId;
                                        iop.SellPrice = double.Parse(v.ToString());
                                        iop.Replace(null);
                                    }
                                    // The break in the price loop leaves only that inner loop, so
                                    // this check also ends the row loop.
                                    if (isImportFaild)
                                        break;
                                }
                                rowIndex++;
                            }

                        // Each failure path has already closed the progress dialog with its own
                        // message, so the success call is skipped.
                        if (isImportFaild)
                            return;

                        EndProgressDialog(true, "تم استيراد الأسعار بنجاح", "");
                        itemid = null;
                        ItemBarcode = null;
                    }
                    catch (Exception)
                    {
                        // Any other exception is reported with the row that was being read when it
                        // happened.
                        EndProgressDialog(false, "تمت العملية بنجاح", "تأكد من سطر ( " + rowIndex + " )");
                        return;
                    }
                }
                finally
                {
                    // Closes the workbook without saving before Excel quits, then releases the
                    // sheet, workbook and application.
                    xlWorkBook.Close(0);
                    xlApp.Quit();
                    releaseObject(xlWorkSheet);
                    releaseObject(xlWorkBook);
                    releaseObject(xlApp);
                    // Picks the EXCEL process that NewExcel started here and kills it if Quit left
                    // it running.
                    Process p1 = StartedExcel();
                    if (p1 != null && !p1.HasExited)
                        p1.Kill();
                    p1 = null;
                }
            }
        }

    }
}
