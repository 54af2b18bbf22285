/*
 * Imports a buy invoice from an Excel workbook through Office interop. The click handler reads
 * header values from row 2 of the first sheet's used range: two accounts, a project, a store, a
 * currency name and a rate. It checks each against the database and stops with a message through
 * EndProgressDialog at the first one that fails. Item rows from row 4 give item, quantity, price
 * and, for unknown items, a parent category under which a new item is created. Accepted rows
 * become InvoicesDet lines on one Invoices object, which is inserted only when no row failed, and
 * a finally block then closes the workbook and shuts down Excel.
 */
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using static SelveLor.Global.Enums;
using SelveLor.Style;
using SelveLor.Welcome.Globals;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;
using Excel = Microsoft.Office.Interop.Excel;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace SelveLor.Home
{
    public partial class ExportingForm : Form
    {
        /// <summary>
        /// Cancelling the dialog leaves the handler without doing anything. Every value is read
        /// from a fixed cell position, so the sheet must follow this layout: header in row 2, items
        /// from row 4, and row 3 never read.
        /// </summary>
        private async void BTT8_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Title = "Open Text File";
            fileDialog.Filter = "XLSX files|*.xlsx";
            fileDialog.InitialDirectory = Application.StartupPath + "SystemFiles/C-Files";
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                Excel.Application xlApp = null;
                Excel.Workbook xlWorkBook = null;

                Excel.Worksheet xlWorkSheet = null;
                Excel.Range xlRange = null;

                try
                {
                    xlApp = NewExcel();
                    xlWorkBook = xlApp.Workbooks.Open(fileDialog.FileName);

                    // Worksheets is 1-based in Excel interop, so index 1 is the first sheet. Later
                    // Cells[row, col] lookups are relative to the top-left cell of UsedRange, so
                    // row 2 means the second row of the used area, which is sheet row 2 only when
                    // that area starts at A1.
                    xlWorkSheet = (Excel.Worksheet)xlWorkBook.Worksheets[1];
                    xlRange = xlWorkSheet.UsedRange;
                }
                catch (Exception)
                {
                    ControlsStyle.StatusBarStyle(PP, "هناك مشكلة في فتح الملف", true, 20, 850, 60, 488, 2000);
                    return;
                }

                this.IntializeProgressBar("جار استيراد ملف اكسل ...");
                // Convert.ToString turns an empty cell (null Value2) into an empty string, which
                // fails the lookup below and is reported as a missing account.
                string account_string = Convert.ToString((object)((Excel.Range)(xlRange.Cells[2, 1])).Value2);
                Classes.Accounts account = new Classes.Accounts();
                account.retreiveAccount(account_string, "");
                if (string.IsNullOrWhiteSpace(account.AccountString))
                {
                    this.EndProgressDialog(false, "تمت العملية بنجاح", "الحساب ( " + account_string + " ) غير موجود");//هنا إظهار رسالة بأن الحساب غير موجود
                    return;
                }
                // AccountType 2 is rejected with the message that the account must be a sub
                // account; any other type passes.
                if (account.AccountType == 2)
                {
                    this.EndProgressDialog(false, "تمت العملية بنجاح", "الحساب " + account_string + " يجب أن يكون فرعي");//هنا إظهار رسالة بأن الحساب يجب أن يكون فرعي
                    return;
                }
                account_string = "";
                // Column 2 of row 2 goes through the same two checks as column 1.
                account_string = Convert.ToString((object)((Excel.Range)(xlRange.Cells[2, 2])).Value2);
                Classes.Accounts account1 = new Classes.Accounts();
                account1.retreiveAccount(account_string, "");
                if (string.IsNullOrWhiteSpace(account1.AccountString))
                {
                    this.EndProgressDialog(false, "تمت العملية بنجاح", "الحساب ( " + account_string + " ) غير موجود");//هنا إظهار رسالة بأن الحساب غير موجود
                    return;
                }
                if (account1.AccountType == 2)
                {
                    this.EndProgressDialog(false, "تمت العملية بنجاح", "الحساب " + account_string + " يجب أن يكون فرعي");//هنا إظهار رسالة بأن الحساب يجب أن يكون فرعي
                    return;
                }
                string projectString = Convert.ToString((object)((Excel.Range)(xlRange.Cells[2, 3])).Value2);
                Projects project = new Projects();
                project.retreiveProjectByNameOrId(projectString);
                // Lookups report "not found" as a zero id rather than an exception, so these 0L
                // checks, here and for the store, are what stop the import.
                if (project.ProjectId == 0L)
                {
                    this.EndProgressDialog(false, "تمت العملية بنجاح", "المشروع ( " + projectString + " ) غير موجود");
                    return;
                }
                string storeString = Convert.ToString((object)((Excel.Range)(xlRange.Cells[2, 4])).Value2);
                Stores store = new Stores();
                store.retreiveStore1(storeString);
                if (store.StoreId == 0L)
                {
                    this.EndProgressDialog(false, "تمت العملية بنجاح", "المخزن ( " + storeString + " ) غير موجود");
                    return;
                }
                string currString = "";
                double currVal = 1;
                Currency currency = new Currency();
                // The currency name comes from column 5 when it is filled. Otherwise the user's
                // default currency id is used: a default of "0" or blank falls back to a fixed
                // currency name, while a default such as "3" loads currency 3 and takes its name.
                if (((Excel.Range)(xlRange.Cells[2, 5])).Value2 != null)
                {
                    currString = ((Excel.Range)(xlRange.Cells[2, 5])).Value2.ToString();
                }else if(UserParameter.CurrentUser.DefCurrency.Equals("0") || UserParameter.CurrentUser.DefCurrency.Trim().Equals(""))
                {
                        currString = "شيكل";
                }
                else
                {
                    Currency curr = new Currency();
                    curr.retreiveCurrency(long.Parse(UserParameter.CurrentUser.DefCurrency));
                    currString = curr.CurrString;
                    curr = null;
                }

                // However the name was chosen, it must match a stored currency; CurrId 0 means no
                // match.
                currency.retreiveCurrencyByCurrString(currString);
                if(currency.CurrId == 0)
                {
                    this.EndProgressDialog(false, "تمت العملية بنجاح", "تأكد من اسم العملة موجود");
                    return;
                }
                // For the rate in column 6, an empty cell takes the currency's stored rate.
                // Otherwise the cell must hold a number, which Excel returns as a Double, so a
                // rate stored as text is rejected.
                if(((Excel.Range)(xlRange.Cells[2, 6])).Value2 == null)
                    currVal = currency.CurrVal;
                else
                {
                    object val = ((Excel.Range)(xlRange.Cells[2, 6])).Value2;
                    if(!val.GetType().ToString().Contains("Double"))
                    {
                        this.EndProgressDialog(false, "تمت العملية بنجاح", "تأكد من قيمة العملة");
                        return;
                    }
                    currVal = (double)val;
                    val = null;
                }


                bool errorFlag = false;
                string ItemString = "";
                object price = null;
                double total = 0;
                
                // i is declared outside the try so the catch can report the row being read when an
                // exception occurred.
                int i = 4;
                try
                {
                    Invoices inv = new Invoices();
                    InvoicesDet invDet = new InvoicesDet();
                    for (; i <= xlRange.Rows.Count; i++)
                    {
                        // A row with an empty item (column 1) or, save the end mark, an empty
                        // quantity (column 2) is skipped without any error.
                        if (((Excel.Range)xlRange.Cells[i, 1]).Value2 == null || (((Excel.Range)xlRange.Cells[i, 2]).Value2 == null && !((Excel.Range)xlRange.Cells[i, 1]).Value2.ToString().Equals("#")))
                            continue;
                        // An empty price becomes 0 before the end-mark check, so an item without a
                        // price is imported at price 0.
                        if (((Excel.Range)xlRange.Cells[i, 3]).Value2 == null)
                            price = 0.0;
                        // A "#" in column 1 ends the item rows, and any rows after it are never
                        // read.
                        if (((Excel.Range)xlRange.Cells[i, 1]).Value2.ToString().Equals("#"))
                            break;
                        ItemString = ((Excel.Range)xlRange.Cells[i, 1]).Value2.ToString();
                        // The item is looked up by the text in column 1. When nothing matches, a
                        // new item is created under the parent named in column 4.
                        Classes.Items item = Classes.Items.retreiveItem(ItemString, MySQLClass.cmd1);

                        if (item == null || string.IsNullOrWhiteSpace(item.ItemId))
                        {
                            item = new Classes.Items();
                            object parentValue = ((Excel.Range)xlRange.Cells[i, 4]).Value2;
                            // A new item needs a parent, and without one the import stops with the
                            // row number. Because this return is inside the try, the finally block
                            // still closes Excel.
                            if (parentValue == null || string.IsNullOrWhiteSpace(parentValue.ToString()))
                            {
                                errorFlag = true;
                                this.EndProgressDialog(false, "تمت العملية بنجاح", "تأكد من حساب الأب للصنف ( "+ItemString+" ) سطر "+i);
                                return;
                            }
                            string ItemParentString = parentValue.ToString();
                            Classes.Items ParentItem = Classes.Items.retreiveItem(ItemParentString, MySQLClass.cmd1);
                            // The parent must be a category (c_cont) or have an empty type.
                            // Otherwise the loop is left with errorFlag set, so no invoice is
                            // inserted, but items created for earlier rows have already been
                            // inserted and stay.
                            if(!ParentItem.ItemType.Equals("c_cont") && !string.IsNullOrWhiteSpace(ParentItem.ItemType))
                            {
                                errorFlag = true;
                                this.EndProgressDialog(false, "تمت العملية بنجاح", "الحساب ( " + ItemParentString + " ) ليس من نوع فئة");
                                break;
                            }
                            string nextId = Classes.Items.getNextIdOf(ParentItem.ItemId);
                            int lenOfChild = nextId.Length;
                            string strOfChildZeroes = "";

                            for (int z = 0; z < lenOfChild; z++)
                            {
                                strOfChildZeroes += "0";
                            }
                            // The format string has as many zeros as nextId has characters, so the
                            // number is padded back to that width. For example, nextId "0105"
                            // gives format "0000" and id "0105".
                            item.ItemId = long.Parse(nextId).ToString(strOfChildZeroes);
                            // The new id must stay inside the parent's child block, whose upper
                            // bound is parentId * 10^ChRange + 10^ChRange - 1. For example, parent
                            // 12 with ChRange 2 allows ids up to 1299, so a next id of 1300 stops
                            // the import.
                            if(long.Parse(item.ItemId)> (long.Parse(ParentItem.ItemId) * Math.Pow(10, ParentItem.ChRange)) + Math.Pow(10, ParentItem.ChRange) - 1)
                            {
                                errorFlag = true;
                                this.EndProgressDialog(false, "تمت العملية بنجاح", "تسلسل الصنف ( " + ItemParentString + " ) قصير");
                                break;
                            }
                            item.ItemString = ItemString;
                            item.ItemParent = ParentItem.ItemId;
                            // A created item is always a stock item of type "a_store" with no
                            // barcode. It is inserted at once, so it remains even if the quantity
                            // or price check on the same row then fails.
                            item.ItemType = "a_store";
                            item.Barcode = "";
                            item.insert();
                            parentValue = null;
                            ItemParentString = null;
                            ParentItem = null;
                            nextId = null;
                            strOfChildZeroes = null;

                        }

                        // An item with this particular name and no type is given the category
                        // type, so the check below rejects it.
                        if(item.ItemType == null && item.ItemString.Equals("شجرة الأصناف"))
                            item.ItemType = "c_cont";
                        // Items of the category type cannot go on an invoice line.
                        if (item.ItemType.Equals("c_cont"))
                        {
                            errorFlag = true;
                            this.EndProgressDialog(false, "تمت العملية بنجاح", "الصنف ( " + ItemString + " ) يجب أن لا يكون من نوع فئة");
                            return;

                        }

                        // Empty quantities were skipped at the top of the loop, so quantity is not
                        // null here. It must still be a Double, meaning a numeric cell.
                        object quantity = ((Excel.Range)xlRange.Cells[i, 2]).Value2;
                        if (!quantity.GetType().ToString().Contains("Double"))
                        {
                            errorFlag = true;
                            this.EndProgressDialog(false, "تمت العملية بنجاح", "تأكد من الكمية للصنف ( "+ItemString+" ) سطر "+i);
                            return;
                        }
                        
                        if (((Excel.Range)xlRange.Cells[i, 3]).Value2 != null)
                            price = ((Excel.Range)xlRange.Cells[i, 3]).Value2;
                        // Price must also be numeric. An empty price cell keeps the 0 set above.
                        if (!price.GetType().ToString().Contains("Double"))
                        {
                            errorFlag = true;
                            this.EndProgressDialog(false, "تمت العملية بنجاح", "تأكد من السعر للصنف ( " + ItemString + " ) سطر " + i);
                            return;

                        }
                        // For example, price 2.5 and quantity 4 add 10 to total.
                        total += (double)price * (double)quantity;
                        invDet = new InvoicesDet();
                        invDet.Quantity =   (double)quantity;
                        // Every line gets status "B", the store from the header and Used 0.
                        invDet.Status = "B";
                        invDet.Price = (double)price;
                        invDet.StoreId = Convert.ToInt32(store.StoreId);
                        invDet.Used = 0;
                        invDet.theItemId = item.ItemId;
                        // Zero-quantity rows are left off the invoice. They still pass through
                        // total, but their product adds nothing.
                        if(invDet.Quantity != 0)
                        inv.InvoiceDetailList.Add(invDet);

                        item = null;
                    }
                    // The invoice header is filled from the accumulated total, whether the rows
                    // ended at the "#" row or at the last used row.
                    inv.theAccountId = account.AccountId;
                    inv.invoiceType = "Buy";
                    inv.GetDate = GlobalVars.NowDate;
                    inv.InvoiceNote = "";
                    inv.ManualId = "";
                    inv.DiscountValue = "0";
                    inv.totValue = total;
                    inv.theProjectId = project.ProjectId;
                    // The error break paths inside the loop set errorFlag, so this guard is what
                    // keeps a partly read sheet from being inserted.
                    if (!errorFlag)
                    {

                        // The invoice is inserted once, after all rows are read, carrying every
                        // accumulated line.
                        inv.InsertInvoice(FormType._ADD, "", null, 0, 0, "0", "0", 1, 1, 0, 1, null, false, true);

                        //Check if invoice is with units:


                        int val1 = int.Parse(Functions.GetVal("count(itemid)", "items", "itemtype", "a_withUnit"));
                        if (val1 != 0)
                        {
                            // For this invoice's detail rows whose item is of type a_withUnit,
                            // quantity is copied to col1 and price to col3, and spcol7 is set to
                            // 0. It runs after InsertInvoice because it selects rows by
                            // inv.InvoiceId.
                            MySQLClass.cmd1.CommandText = "update invoicesdet join items ON itemid = theitemid set col1 = quantity, col3=price,spcol7 = 0 where itemtype = 'a_withUnit' and theinvoiceid = '"+inv.InvoiceId.ToString()+"';";
                            MySQLClass.cmd1.ExecuteNonQuery();
                        }
                        this.EndProgressDialog(true, "تم استيراد فاتورة الشراء بنجاح", "");
                        inv = null;
                        invDet = null;
                    }

                }
                catch (Exception es)
                {
                    Exception ex = es;
                    // i is the row being read, or one past the last used row if the failure came
                    // after the loop, for example during insertion.
                    this.EndProgressDialog(false, "تمت العملية بنجاح", "تأكد من سطر ( " + i.ToString() + " )"+Environment.NewLine + ex.Message);
                    
                }
                finally
                {
                    // Close(0) closes the workbook without saving, since the file is only read.
                    // Quitting and releasing come first, so the kill below only hits an Excel
                    // process still running after that.
                    xlWorkBook.Close(0);
                    xlApp.Quit();
                    this.releaseObject(xlWorkSheet);
                    this.releaseObject(xlWorkBook);
                    this.releaseObject(xlApp);
                    // After the COM objects are released, the EXCEL process that NewExcel started
                    // is killed if it is still running.
                    var proc = StartedExcel();

                    if (proc != null && !proc.HasExited)
                        proc.Kill();
                    proc = null;
                }

            }
        }
    }
}
