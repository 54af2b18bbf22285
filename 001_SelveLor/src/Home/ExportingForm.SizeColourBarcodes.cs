/*
 * Imports items from the first worksheet of a chosen .xlsx file, with each row giving a barcode,
 * item name, group, colour, size, quantity, purchase price and sale price. Each valid row creates
 * the group and the item when they are missing, records the item's prices and any new colour
 * straight away, and queues a size/colour barcode map and a buy-invoice detail line. Queued detail
 * lines are grouped into buy invoices of at most a configured size. The maps and invoices are
 * saved only after every row passes its checks. The finally block always closes the workbook and
 * ends the Excel process, whichever way the import stops.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using static SelveLor.Global.Enums;
using SelveLor.Style;
using SelveLor.Welcome.Globals;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;
//الغرض من الكلاس هو تصدير نموذج بيانات صنف
#endregion

namespace SelveLor.Home
{
    /// <summary>
    ///     نموذج تصدير البيانات
    /// </summary>
    public partial class ExportingForm : Form
    {
        /// <summary>
        ///     دالة تنفذ بعض الاجراءات التي تحدث بعد النقر على زر استيراد المرفق
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void BTT13_Click(object sender, EventArgs e)
        {
            // The picker only lists .xlsx files and opens in SystemFiles/C-Files under the
            // application's startup folder; cancelling it leaves the handler without touching
            // Excel.
            var op = new OpenFileDialog();
            op.Title = "Open Text File";
            op.Filter = "XLSX files|*.xlsx";
            op.InitialDirectory = Path.Combine(Application.StartupPath, @"SystemFiles/C-Files");
            if (op.ShowDialog() == DialogResult.OK)
            {
                Microsoft.Office.Interop.Excel.Application xlApp = null;
                Microsoft.Office.Interop.Excel.Workbook xlWorkBook = null;
                Microsoft.Office.Interop.Excel.Worksheet xlWorkSheet = null;
                Microsoft.Office.Interop.Excel.Range xlRange = null;
                try
                {
                    // If opening the workbook or reading its used range throws, a status-bar
                    // message is shown and the handler returns before the import's try/finally is
                    // entered.
                    xlApp = NewExcel();
                    xlWorkBook = xlApp.Workbooks.Open(op.FileName);
                    xlWorkSheet = (Microsoft.Office.Interop.Excel.Worksheet)xlWorkBook.Worksheets[1];
                    xlRange = xlWorkSheet.UsedRange;
                }
                catch (Exception)
                {
                    ControlsStyle.StatusBarStyle(PP, "هناك مشكلة في فتح الملف", true, 20, 850, 60, 488, 2000, false);
                    return;
                }

                // The progress dialog started here is closed by EndProgressDialog on every path
                // out of the second try block: a validation break, the success path or the catch.
                IntializeProgressBar("جار استيراد");
                // isExited marks a row that failed a type check; it stops the loop and prevents
                // the deferred shoe maps and invoices from being saved.
                var isExited = false;
                var valuesRow2 = "";
                var valuesRow1 = "";
                var valuesRow3 = "";
                // Reading starts at row 2, so row 1 of the used range is never read; Cells indexes
                // count from the used range's top-left cell.
                var rowNumber = 2;
                try
                {
                    var NotesTypesList = NotesTypes.AllNotesTypes();
                    var LstItemsShoesMap = new List<ItemsShoesMap>();
                    Invoices invoice = new Invoices();
                    // countLimit is the maximum number of detail lines per generated invoice, read
                    // from the "Import-Invoice-Det-Count" option; int.Parse throws if it is not a
                    // whole number, which the outer catch reports against row 2.
                    int countLimit =
                        int.Parse(SystemOptions.GetVal("Import-Invoice-Det-Count"));
                    var Invoicess = new List<Invoices>();
                    var invoicesDetails = new List<InvoicesDet>();
                    while (rowNumber <= xlRange.Rows.Count)
                    {
                        dynamic value1 =
                            (xlRange.Cells[rowNumber, 1] as Microsoft.Office.Interop.Excel.Range).Value2;
                            // a باركود الصنف
                        dynamic value2 =
                            (xlRange.Cells[rowNumber, 2] as Microsoft.Office.Interop.Excel.Range).Value2;
                            // b اسم الصنف
                        if (value1 != null && value2 != null)
                        {
                            valuesRow1 = value1.ToString();
                            // A "#" in the barcode, name or group column ends the import as if the
                            // sheet had ended, so the rows read so far are still saved.
                            if (valuesRow1.ToString().Equals("#"))
                            {
                                break;
                            }

                            valuesRow2 = value2.ToString();
                            if (valuesRow2.ToString().Equals("#"))
                            {
                                break;
                            }

                            // If the group cell is empty, Value2 is null and the dynamic ToString
                            // call throws; the outer catch then reports this row number.
                            valuesRow3 = (xlRange.Cells[rowNumber, 3] as Microsoft.Office.Interop.Excel.Range)
                                .Value2.ToString(); // c مجموعة الصنف
                            if (valuesRow3.ToString().Equals("#"))
                            {
                                break;
                            }

                            SetProgressValue(rowNumber, xlRange.Rows.Count, "جار استيراد ");

                            valuesRow2 = valuesRow2.Trim();
                            valuesRow3 = valuesRow3.Trim();
                            valuesRow1 = valuesRow1.Trim();

                            // When the group text finds no item, a top-level category is created
                            // under parent "0", so later rows with the same group reuse it.
                            Classes.Items catg = Classes.Items.retreiveItem(valuesRow3);
                            if (catg == null)
                            {
                                catg = new Classes.Items();
                                catg.ItemId = Classes.Items.getNextIdOf("0");
                                catg.ItemString = valuesRow3.Trim();
                                catg.ChRange = 4;
                                catg.Barcode = "";
                                catg.ItemParent = "0";
                                catg.ItemType = "c_cont";
                                catg.insert();
                            }

                            // IS_Update stays true only when the item already existed, and it
                            // later decides whether the price row is updated or inserted.
                            var IS_Update = true;

                            Classes.Items mainItemShoes = Classes.Items.retreiveItem(valuesRow2);
                            if (mainItemShoes == null)
                            {
                                mainItemShoes = new Classes.Items();
                                mainItemShoes.ItemId = Classes.Items.getNextIdOf(catg.ItemId);
                                mainItemShoes.ItemString = valuesRow2;
                                // A barcode cell that is only whitespace becomes empty after
                                // trimming, so the new item's own ItemId is used as its barcode.
                                mainItemShoes.Barcode = string.IsNullOrWhiteSpace(valuesRow1) ? mainItemShoes.ItemId : valuesRow1.Trim();
                                mainItemShoes.ItemParent = catg.ItemId;
                                mainItemShoes.ItemType = "a_Shoes_SC";
                                mainItemShoes.ItemDefStore = 1;
                                mainItemShoes.insert();
                                IS_Update = false;
                            }

                            dynamic sizeVal =
                                (xlRange.Cells[rowNumber, 5] as Microsoft.Office.Interop.Excel.Range).Value2;
                                // e مقاس الصنف
                            if (sizeVal.GetType().ToString().Contains("Double") == false)
                            {
                                isExited = true;
                                EndProgressDialog(false, "تمت العملية بنجاح",
                                    "تأكد من النمرة للصنف ( " + valuesRow2 + " ) سطر " +
                                    rowNumber.ToString());
                                break;
                            }

                            // An empty colour cell gives colorId 0; a colour name not yet in
                            // NotesTypesList is inserted and added to the list, so later rows with
                            // the same name reuse it.
                            var lastColor = (xlRange.Cells[rowNumber, 4] as Microsoft.Office.Interop.Excel.Range)
                                .Value2 ?? ""; // d اللون
                            var colorId = 0;
                            if (lastColor.ToString().Trim() != "")
                            {
                                var color = NotesTypesList.FirstOrDefault(c => c.NotesTypesString == lastColor.ToString().Trim());;
                                if (color != null)
                                    colorId = (int) color.NotesTypesID;
                                else
                                {
                                    color = new NotesTypes();
                                    color.NotesTypesString = lastColor.ToString().Trim();
                                    color.UserId = 1;
                                    color.insert();
                                    NotesTypesList.Add(color);
                                    colorId = (int) color.NotesTypesID;
                                }

                                color = null;
                            }

                            dynamic realPriceVal =
                                (xlRange.Cells[rowNumber, 8] as Microsoft.Office.Interop.Excel.Range)
                                .Value2; // h سعر البيع
                            dynamic expPriceVal =
                                (xlRange.Cells[rowNumber, 7] as Microsoft.Office.Interop.Excel.Range)
                                .Value2; // g سعر الشراء
                            // A price passes if the cell is numeric or if its text parses with
                            // DoubleTryParse; quantity and size below accept numeric cells only.
                            if (realPriceVal.GetType().ToString().Contains("Double") == false &&
                                Functions.UtilTryParse.DoubleTryParse(realPriceVal.ToString()) == false)
                            {
                                isExited = true;
                                EndProgressDialog(false, "تمت العملية بنجاح",
                                    $"تأكد من سعر البيع للصنف {valuesRow2} - سطر ({rowNumber})");
                                break;
                            }

                            if (expPriceVal.GetType().ToString().Contains("Double") == false &&
                               Functions.UtilTryParse.DoubleTryParse(expPriceVal.ToString()) == false)
                            {
                                isExited = true;
                                EndProgressDialog(false, "تمت العملية بنجاح",
                                    $"تأكد من سعر الشراء للصنف {valuesRow2} - سطر ({rowNumber})");
                                break;
                            }

                            // Categories, items, colours and prices from the rows already
                            // processed have been written by this point, so a later validation
                            // break does not undo them.
                            double.TryParse(realPriceVal.ToString(), out double sellPrice);
                            double.TryParse(expPriceVal.ToString(), out double purshacesPrice);

                            var itemPrice = new ItemsPrices();
                            itemPrice.PriceListId = 1;
                            itemPrice.ItemId = mainItemShoes.ItemId;
                            itemPrice.SellPrice = sellPrice;
                            itemPrice.BuyPrice = purshacesPrice;
                            // A failure while saving the price is caught and ignored here, and the
                            // row goes on to its shoe map and detail line.
                            try
                            {
                                if (IS_Update)
                                    itemPrice.update();
                                else
                                    itemPrice.insert();
                            }
                            catch (Exception)
                            {
                            }

                            // Shoe maps are only queued here; they are inserted after the loop,
                            // and only when no row broke the loop on a failed check.
                            var newItemShoesMap = new ItemsShoesMap();
                            newItemShoesMap.Barcode = valuesRow1;
                            newItemShoesMap.RefItemId = mainItemShoes.ItemId;
                            newItemShoesMap.Color = colorId;
                            newItemShoesMap.Size = Convert.ToInt32(sizeVal);
                            LstItemsShoesMap.Add(newItemShoesMap);

                            dynamic qty =
                                (xlRange.Cells[rowNumber, 6] as Microsoft.Office.Interop.Excel.Range).Value2;
                                // f الكمية
                            if (qty.GetType().ToString().Contains("Double") == false)
                            {
                                isExited = true;
                                EndProgressDialog(false, "تمت العملية بنجاح",
                                    "تأكد من الكمية للصنف ( " + valuesRow2 + " ) سطر " +
                                    rowNumber.ToString());
                                break;
                            }

                            double.TryParse(qty.ToString(), out double q);

                            var invoicesDet = new InvoicesDet();
                            invoicesDet.Col1 = 1;
                            invoicesDet.Col4 = 1;
                            // Size is stored as text, and Color combines the "Walnut" language
                            // string, the SEP separator and the raw colour cell text.
                            invoicesDet.Size = sizeVal.ToString();
                            invoicesDet.Col6 = "";
                            invoicesDet.Color = Functions.getLangStr("Walnut", "") + Welcome.Globals.GlobalVars.SEP + lastColor.ToString();
                            invoicesDet.Quantity = q;
                            invoicesDet.theItemId = mainItemShoes.ItemId;
                            invoicesDet.Price = purshacesPrice;
                            invoicesDet.StoreId = 1;
                            // A zero-quantity row still keeps its price and shoe map but adds no
                            // invoice line; it must advance rowNumber itself because continue
                            // skips the increment at the loop's end.
                            if (invoicesDet.Quantity == 0)
                            {
                                ++rowNumber;
                                continue;
                            }
                            // Col1 holds the absolute quantity, so a quantity of -3 is stored as 3
                            // while Quantity keeps -3.
                            invoicesDet.Col1 = Math.Abs((invoicesDet.Quantity));
                            invoice.InvoiceDetailList.Add(invoicesDet);
                            invoicesDetails.Add(invoicesDet);
                            // With countLimit 50 and 120 non-zero rows, this block forms two
                            // 50-line invoices during the loop and the block after the loop forms
                            // one with the last 20.
                            if (invoicesDetails.Count >= countLimit)
                            {
                                var invoiceLocal = new Invoices();
                                invoiceLocal.InvoiceNote = "";
                                invoiceLocal.ManualId = "";
                                invoiceLocal.DiscountValue = "0";
                                invoiceLocal.theAccountId = UserParameter.CurrentUser.DefCapitalAcc;
                                invoiceLocal.GetDate = GlobalVars.NowDate;
                                invoiceLocal.invoiceType = "Buy";
                                invoiceLocal.theProjectId = 1;
                                invoiceLocal.totValue = Math.Abs(invoicesDetails.Sum(it => it.Quantity * it.Price));
                                invoiceLocal.InvoiceDetailList.AddRange(invoicesDetails);
                                Invoicess.Add(invoiceLocal);
                                invoicesDetails.Clear();
                            }

                            catg = null;
                            lastColor = null;
                            realPriceVal = null;
                            expPriceVal = null;
                            itemPrice = null;
                            sizeVal = null;
                            qty = null;
                            invoicesDet = null;
                        }

                        ++rowNumber;
                    }

                    // Returning here still runs the finally block, so Excel is closed even though
                    // no maps or invoices are saved.
                    if (isExited)
                        return;

                    for (var i = 0; i < LstItemsShoesMap.Count; i++)
                    {
                        LstItemsShoesMap[i].insert();
                    }

                    // Gathers the leftover detail lines, fewer than countLimit, into a final
                    // invoice with the same header values as the batched ones.
                    if (invoicesDetails.Count > 0)
                    {
                        var invoiceLocal = new Invoices();
                        invoiceLocal.InvoiceNote = "";
                        invoiceLocal.ManualId = "";
                        invoiceLocal.DiscountValue = "0";
                        invoiceLocal.theAccountId = UserParameter.CurrentUser.DefCapitalAcc;
                        invoiceLocal.GetDate = GlobalVars.NowDate;
                        invoiceLocal.invoiceType = "Buy";
                        invoiceLocal.theProjectId = 1;
                        invoiceLocal.totValue = Math.Abs(invoicesDetails.Sum(it => it.Quantity * it.Price));
                        invoiceLocal.InvoiceDetailList.AddRange(invoicesDetails);
                        Invoicess.Add(invoiceLocal);
                        invoicesDetails.Clear();
                    }

                    // Every invoice is saved in add mode only after all shoe maps have been
                    // inserted.
                    Invoicess.ForEach(it => it.InsertInvoice(FormType._ADD));
                    EndProgressDialog(true, "تم استيراد بيانات الأصناف بنجاح", "");

                    NotesTypesList = null;
                    LstItemsShoesMap = null;
                    invoice = null;
                    Invoicess = null;
                    invoicesDetails = null;
                }
                catch (Exception er)
                {
                    // Any exception in the import, including a null cell read through dynamic,
                    // ends with a message naming the row being processed.
                    EndProgressDialog(false, "تمت العملية بنجاح", "تأكد من سطر ( " + rowNumber.ToString() + " )");
                }
                finally
                {
                    // Close(0) closes the workbook without saving changes, and Quit ends the Excel
                    // application before its COM references are released.
                    xlWorkBook.Close(0);
                    xlApp.Quit();

                    releaseObject(xlWorkSheet);
                    releaseObject(xlWorkBook);
                    releaseObject(xlApp);

                    // Kills the EXCEL process started here if it is still running.
                    var proc = StartedExcel();
                    if (proc != null && proc.HasExited == false) proc.Kill();
                    proc = null;
                }
            }
        }
    }
}
