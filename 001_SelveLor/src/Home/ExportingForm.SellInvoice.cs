/*
 * Imports a sell invoice from an Excel workbook the user picks: row 2 of the first sheet's used
 * range gives two accounts, a project, a store, a currency and an optional rate, and each of those
 * is looked up and rejected if it is missing or unsuitable. Item rows from row 4 onward supply a
 * barcode, quantity and price, which become invoice detail lines until a row whose first cell is
 * "#" closes the list and fills in the invoice header. Any bad row stops the loop and sets a flag
 * so nothing is inserted. Excel is closed on every exit path, either just before an early return
 * or in the finally block.
 */
#pragma warning disable
using SelveLor.Style;
using SelveLor.Welcome.Globals;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;
using Ionic.Zip;
using Microsoft.Office.Interop.Excel;
using MySql.Data.MySqlClient;
using System;
using System.Data.SqlClient;
using System.Management;
using System.Windows.Forms;

using SelveLor.Global;
using SelveLor.Classes;
using SelveLor.Classes.Database;

namespace SelveLor.Home
{
    public partial class ExportingForm : Form
    {
       /// <summary>
       /// Runs the whole import synchronously on the UI thread; nothing in the body is awaited.
       /// </summary>
       private async void BTT9_Click(object sender, EventArgs e)
        {

            OpenFileDialog theDialog = new OpenFileDialog();
            theDialog.Title = "Open Text File";
            theDialog.Filter = "XLSX files|*.xlsx";
            theDialog.InitialDirectory = System.Windows.Forms.Application.StartupPath + "/SystemFiles/C-Files";
            if (theDialog.ShowDialog() == DialogResult.OK)
            {
                // These start as null so CloseExcel in the catch below can be handed whatever was
                // opened before a failure.
                Microsoft.Office.Interop.Excel.Application application = null;
                Workbook workBook = null;
               
                Microsoft.Office.Interop.Excel.Worksheet workSheet = null;
               Microsoft.Office.Interop.Excel.Range range = null;

                try
                {
                    application = NewExcel();
                    workBook = application.Workbooks.Open(theDialog.FileName);
                    workSheet = (Microsoft.Office.Interop.Excel.Worksheet)(workBook.Worksheets[1]);

                    // Cells on this range are indexed relative to the used range's top-left cell,
                    // so row 2 and row 4 below mean positions inside the used area, not
                    // necessarily sheet rows 2 and 4.
                    range = workSheet.UsedRange;
                }
                catch (Exception ex)
                {
                    ControlsStyle.StatusBarStyle(PP, "هناك مشكلة في فتح الملف", true, 20, 850, 60, 488, 2000);
                    CloseExcel(workBook, workSheet, application);
                    return;
                }
                IntializeProgressBar("جار استيراد ملف اكسل ...");
                // Convert.ToString turns an empty cell (null Value2) into an empty string, so a
                // blank cell is looked up like any other id and fails the existence check below.
                var accId = Convert.ToString((object)(range.Cells[2, 1] as Range).Value2);
                SelveLor.Classes.Accounts acc = new Classes.Accounts();
                acc.retreiveAccount(accId, "", null);
                // An empty AccountString after the lookup is treated as "account not found".
                if (string.IsNullOrWhiteSpace(acc.AccountString))
                {
                    EndProgressDialog(false, "تمت العملية بنجاح", "الحساب ( " + accId + " ) غير موجود");
                    CloseExcel(workBook, workSheet, application);
                    return;
                }
                else
                {
                    // Accounts of type 2 are refused; the message asks for a sub-account instead.
                    if (acc.AccountType == 2)
                    {

                        EndProgressDialog(false, "تمت العملية بنجاح", "الحساب " + accId + " يجب أن يكون فرعي");
                        CloseExcel(workBook, workSheet, application);
                        return;
                    }

                }
                accId = "";
                // The second account in column 2 goes through the same existence and type checks
                // as the first one.
                accId = Convert.ToString((object)(range.Cells[2, 2] as Range).Value2);
                Classes.Accounts acc2 = new Classes.Accounts();
                acc2.retreiveAccount(accId, "", null);
                if (string.IsNullOrWhiteSpace(acc2.AccountString))
                {
                    EndProgressDialog(false, "تمت العملية بنجاح", "الحساب ( " + accId + " ) غير موجود");
                    CloseExcel(workBook, workSheet, application);
                    return;
                }
                else
                {
                    if (acc2.AccountType == 2)
                    {

                        EndProgressDialog(false, "تمت العملية بنجاح", "الحساب " + accId + " يجب أن يكون فرعي");
                        CloseExcel(workBook, workSheet, application);
                        return;
                    }

                }
                var projectId = Convert.ToString((object)(range.Cells[2, 3] as Range).Value2);
              
                Projects proj = new Projects();
                proj.retreiveProjectByNameOrId(projectId);
                // A ProjectId of 0 after the lookup by name or id means no project matched.
                if (proj.ProjectId == 0)
                {
                    EndProgressDialog(false, "تمت العملية بنجاح", "المشروع ( " + projectId + " ) غير موجود");
                    CloseExcel(workBook, workSheet, application);
                    return;
                }

                var store = Convert.ToString((object)(range.Cells[2, 4] as Range).Value2);
                Stores stor = new Stores();
                stor.retreiveStore1(store);
                // A StoreId of 0 means the store in column 4 was not found.
                if (stor.StoreId == 0)
                {
                    EndProgressDialog(false, "تمت العملية بنجاح", "المخزن ( " + store + " ) غير موجود");
                    CloseExcel(workBook, workSheet, application);
                    return;
                }
                var CurrVal = 1.0;
                Currency curr = new Currency();
                string theCurr;
                // If column 5 is blank, the currency name comes from the current user's default
                // currency. When that default is "0" or blank, a fixed currency name is used
                // instead.
                if ((range.Cells[2, 5] as Range).Value2 != null) theCurr = (range.Cells[2, 5] as Range).Value2.ToString();
                else
                {
                    if (UserParameter.CurrentUser.DefCurrency.Equals("0") || UserParameter.CurrentUser.DefCurrency.Trim().Equals(""))
                    {
                        theCurr = "شيكل";

                    }
                    else
                    {
                        Currency curr0 = new Currency();
                        // The user's default currency is stored as a numeric id string, so it is
                        // parsed and resolved back to a currency name before the name lookup
                        // below.
                        curr0.retreiveCurrency(long.Parse(UserParameter.CurrentUser.DefCurrency));
                        theCurr = curr0.CurrString;
                        curr0 = null;
                    }
                }



                curr.retreiveCurrencyByCurrString(theCurr);
                if (curr.CurrId == 0)
                {
                    EndProgressDialog(false, "تمت العملية بنجاح", "تأكد من اسم العملة موجود");
                    CloseExcel(workBook, workSheet, application);
                    return;
                }
                else
                {
                    // A blank column 6 takes the rate stored on the currency. Otherwise the cell
                    // must hold a number.
                    if ((range.Cells[2, 6] as Range).Value2 == null)
                    {
                        CurrVal = curr.CurrVal;
                    }
                    else
                    {
                        var nmbVar = (range.Cells[2, 6] as Range).Value2;
                        // Excel returns numeric cells through Value2 as double, so a runtime type
                        // name without "Double" (for example a string) marks the cell as
                        // non-numeric.
                        if (!nmbVar.GetType().ToString().Contains("Double"))
                        {
                            EndProgressDialog(false, "تمت العملية بنجاح", "تأكد من قيمة العملة");
                            CloseExcel(workBook, workSheet, application);
                            return;
                        }
                        else
                        {
                            CurrVal = (double)nmbVar;
                        }

                    }


                }
                // validItem is true when a row failed validation, despite the name. It blocks the
                // insert after the loop.
                bool validItem = false;
                var ItemBarcode = "";
                double invoiceValue = 0;
                // Item rows are read starting at row 4 of the used range. x is kept outside the
                // try so the catch can report which row failed.
                int x = 4;
                try
                {
                    var NewInvoice = new Invoices();

                    var detailsNewInvoice = new InvoicesDet();
                    while (x <= range.Rows.Count)
                    {
                        // Rows whose barcode or quantity cell is empty are skipped. The
                        // terminating "#" row therefore also needs a non-empty second cell to be
                        // recognised.
                        if ((range.Cells[x, 1] as Range).Value2 != null && (range.Cells[x, 2] as Range).Value2 != null)
                        {
                            dynamic nmbVar2 = null;
                            // A blank price is treated as 0.0 instead of failing the numeric
                            // check.
                            if ((range.Cells[x, 3] as Range).Value2 == null) nmbVar2 = 0.0;
                            // The "#" row ends the item list and fills the invoice header,
                            // including totValue, from the running total. totValue is assigned
                            // only here, so the insert below depends on this row being present.
                            if ((range.Cells[x, 1] as Range).Value2.ToString().Equals("#"))
                            {
                                NewInvoice.theAccountId = acc.AccountId;
                                NewInvoice.invoiceType = "Sell";
                                NewInvoice.GetDate = GlobalVars.NowDate;
                                NewInvoice.InvoiceNote = "";
                                NewInvoice.ManualId = "";
                                NewInvoice.DiscountValue = "0";
                                NewInvoice.totValue = invoiceValue;
                                NewInvoice.theProjectId = proj.ProjectId;
                                break;
                            }

                            ItemBarcode = (range.Cells[x, 1] as Range).Value2.ToString();
                            var TheItem = Classes.Items.retreiveItem(ItemBarcode, MySQLClass.cmd1);
                            // A missing ItemId means the barcode matched no item. The error is
                            // shown and the loop stops.
                            if (string.IsNullOrWhiteSpace(TheItem.ItemId))
                            {
                                EndProgressDialog(false, "تمت العملية بنجاح", "الصنف ( " + ItemBarcode + " ) غير موجود");
                                validItem = true;
                                break;
                            }
                            else
                            {
                                // An item with no type but a specific fixed name is treated as a
                                // category container ("c_cont").
                                if (TheItem.ItemType == null && TheItem.ItemString.Equals("شجرة الأصناف"))
                                    TheItem.ItemType = "c_cont";
                            }
                            // Category items cannot be sold, so they stop the import.
                            if (TheItem.ItemType.Equals("c_cont"))
                            {
                                validItem = true;
                                EndProgressDialog(false, "تمت العملية بنجاح", "الصنف ( " + ItemBarcode + " ) يجب أن لا يكون من نوع فئة");
                                break;
                            }

                            var nmbVar = (range.Cells[x, 2] as Range).Value2;

                            if (!nmbVar.GetType().ToString().Contains("Double"))
                            {
                                validItem = true;
                                EndProgressDialog(false, "تمت العملية بنجاح", "تأكد من الكمية للصنف ( " + ItemBarcode + " ) سطر " + x.ToString());
                                break;
                            }
                            if ((range.Cells[x, 3] as Range).Value2 != null) nmbVar2 = (range.Cells[x, 3] as Range).Value2;

                            if (!nmbVar2.GetType().ToString().Contains("Double"))
                            {
                                validItem = true;
                                EndProgressDialog(false, "تمت العملية بنجاح", "تأكد من السعر للصنف ( " + ItemBarcode + " ) سطر " + x.ToString());
                                break;
                            }
                            // The total accumulates price times quantity per row, e.g. quantity 2
                            // at price 5.5 adds 11.
                            invoiceValue += (double)nmbVar2 * (double)nmbVar;
                            detailsNewInvoice = new InvoicesDet();
                            // Quantity is stored negated, so 2 sold becomes -2 on the detail line.
                            detailsNewInvoice.Quantity = ((double)nmbVar) * -1;
                            detailsNewInvoice.Status = "B";
                            detailsNewInvoice.Price = (double)nmbVar2;
                            detailsNewInvoice.StoreId = Convert.ToInt32(stor.StoreId);
                            detailsNewInvoice.Used = 0;
                            detailsNewInvoice.theItemId = TheItem.ItemId;
                            // Lines with quantity 0 still add 0 to the total but are not added to
                            // the invoice.
                            if (detailsNewInvoice.Quantity != 0)
                            {
                                NewInvoice.InvoiceDetailList.Add(detailsNewInvoice);
                            }
                            TheItem = null;

                        }
                        x++;
                    }
                    if (!validItem)
                    {
                        // A zero total means no invoice is inserted, although the success message
                        // is still shown below.
                        if (NewInvoice.totValue != 0)
                        {
                            NewInvoice.InsertInvoice(SelveLor.Global.Enums.FormType._ADD, "", null, 0, 0, "0",
                                "0", 1, 1, 0, 1);

                            // GetVal counts items whose type is "a_withUnit". The follow-up update
                            // runs only if such items exist.
                            var countWeigTransation = int.Parse(SelveLor.Global.Functions.GetVal("count(itemid)", "items", "itemtype", "a_withUnit"));
                            if (countWeigTransation != 0)
                            {

                                // For this invoice's lines on "a_withUnit" items, quantity is
                                // copied into col1, price into col3, and spcol7 is reset to 0. It
                                // uses the InvoiceId assigned by InsertInvoice.
                                MySQLClass.cmd1.CommandText = "update invoicesdet join items ON itemid = theitemid set col1 = quantity, col3=price,spcol7 = 0 where itemtype = 'a_withUnit' and theinvoiceid = @invoiceId;";
                                // The shared command is cleared before and after use so parameters
                                // from other callers of MySQLClass.cmd1 do not leak into this
                                // query or out of it.
                                MySQLClass.cmd1.Parameters.Clear();
                                MySQLClass.cmd1.Parameters.AddWithValue("@invoiceId", NewInvoice.InvoiceId);
                                MySQLClass.cmd1.ExecuteNonQuery();
                                MySQLClass.cmd1.Parameters.Clear();
                            }
                        }

                        EndProgressDialog(true, "تم استيراد فاتورة البيع بنجاح", "");
                    }

                    NewInvoice = null;
                    detailsNewInvoice = null;

                }
                catch (Exception ex)
                {

                    // Any exception while reading rows or inserting is reported with the row index
                    // x that was being processed.
                    EndProgressDialog(false, "تمت العملية بنجاح", "تأكد من سطر ( " + x.ToString() + " )");
                }
                finally
                {
                        // Runs on success, validation failure and exception alike, so the Excel
                        // instance is released on every path that gets past the header checks.
                        CloseExcel(workBook, workSheet, application);
                    
                }

            }
        }
    }
}
