/*
 * Imports an Excel sheet of serial-numbered purchases: it creates one new item per item row under
 * an existing category, gives each item a price on the first price list, and books all rows as a
 * single buy invoice against an account named on a marker row. The sheet is read row by row into
 * an in-memory invoice and serial list, while items and prices are written to the database at
 * once. The invoice and serials are only written after the whole sheet has been read. Any failing
 * row, or a sheet with no account, deletes the items inserted so far and stops the import.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Welcome;
using System.Linq;
using MySql.Data.MySqlClient;

namespace SelveLor.Home
{
    public partial class ExportingForm : Form
    {
        /// <summary>
        /// Handles the import button: picks a workbook and parses its first sheet. It then either
        /// commits the invoice with its serials or rolls back the items it inserted. The progress
        /// dialog is opened after the file opens and is closed on every path that returns after
        /// that.
        /// </summary>
        private async void BTT3_1_Click(object sender, EventArgs e)
        {
            var file = new OpenFileDialog();
            file.Title = "Open EXCEL File";
            file.Filter = "XLSX files|*.xlsx";
            file.InitialDirectory = System.Windows.Forms.Application.StartupPath + "SystemFiles/C-Files";
            if (file.ShowDialog() == DialogResult.OK)
            {
                Microsoft.Office.Interop.Excel.Application app = null;
                Workbook sourceBook = null;
                Worksheet sourceSheet = null;
                Range myRange = null;

                try
                {
                    // Starts a new Excel instance through COM interop. Only the first worksheet's
                    // used range is read, so data must sit on sheet 1.
                    app = new Microsoft.Office.Interop.Excel.Application();
                    sourceBook = app.Workbooks.Open(file.FileName);
                    sourceSheet = (Worksheet)sourceBook.Worksheets[1];
                    myRange = sourceSheet.UsedRange;
                }
                catch (Exception Exc)
                {
                    // If the file cannot be opened, the method shows an error and returns before
                    // the progress bar starts. Nothing has been written to the database at this
                    // point.
                    MessageBox.Show("هناك مشكلة في فتح الملف", "خطا");
                    return;
                }
                IntializeProgressBar("جار استيراد السيريالات ...");


                try
                {
                    // Ids of every item inserted during this import; both rollback paths delete by
                    // these ids.
                    List<string> ItemIdList = new List<string>();
                    string _Link = "";
                    string _ItemString = "";
                    string _Barcode = "";
                    string _ItemSerial = "";
                    string _Cost = "";
                    string _Price = "";
                    string _Addition = "";
                    string _ExpDate = "";
                    // Set only by an account marker row. If the sheet has none it stays empty, and
                    // the check after the loop rejects the import.
                    string _VendorId = "";
                    // All new items are priced on the first list that AllPriceLists(false)
                    // returns.
                    long priceListId = PriceLists.AllPriceLists(false)[0].PriceListId;

                    // The invoice is built in memory and inserted only after the loop. Its detail
                    // list doubles as the running record of item rows that continuation rows add
                    // to.
                    SelveLor.Classes.Invoices invoice = new SelveLor.Classes.Invoices();

                    List<SelveLor.Classes.ItemSerial> itemSerialsList = new List<SelveLor.Classes.ItemSerial>();

                    List<string> listOfNotes = new List<string>();

                    // Row 1 is treated as a header and skipped. Each row then has one of three
                    // shapes, chosen by the text in column 1.
                    for (int index = 2; index <= myRange.Rows.Count; index++)
                    {
                        SetProgressValue(index, myRange.Rows.Count, "جار الاستيراد - ");
                        bool hasExpDate = false;
                        try
                        {
                            try
                            {
                                // An empty or missing first cell makes Value2 null, so ToString
                                // throws. The catch maps that to an empty string, which marks the
                                // row as a continuation row.
                                _Link = (myRange.Cells[index, 1] as Range).Value2.ToString();
                            }
                            catch (Exception)
                            {
                                _Link = "";
                            }

                            // Account marker row: column 2 holds the account name, resolved to an
                            // id. If the sheet has several marker rows, the last one decides the
                            // account.
                            if (_Link.Equals("الحساب"))
                            {
                                string _VendorName = (myRange.Cells[index, 2] as Range).Value2.ToString();
                                _VendorId = Classes.Accounts.RetreiveAccountID(_VendorName);
                                if (string.IsNullOrWhiteSpace(_VendorId))
                                {
                                    EndProgressDialog(false,
                                                     "تمت العملية بنجاح",
                                                     $"هذا الحساب غير موجود {_VendorName}");
                                    throw new ArgumentException($"هذا الحساب غير موجود {_VendorName}");

                                }
                                else
                                {
                                    _VendorName = null;
                                }

                            }
                            else if (_Link.Trim().Length == 0)
                            {
                                // Continuation row: only column 4, an extra serial, is read. It
                                // adds one more unit of the item from the nearest item row above.
                                _ItemSerial = (myRange.Cells[index, 4] as Range).Value2.ToString();
                                // A continuation row before any item row has nothing to attach to
                                // and aborts the import. Each item row adds to both the detail
                                // list and the serial list, so the Last() calls below always find
                                // an element once this check passes.
                                if (invoice == null || invoice.InvoiceDetailList.Count == 0)
                                {
                                    EndProgressDialog(false,
                                                     "تمت العملية بنجاح",
                                                     $"لا يوجد صنف لاضافة السيريال له {index.ToString()}");
                                    throw new ArgumentException($"لا يوجد صنف لاضافة السيريال له {index.ToString()}");
                                }
                                else
                                {
                                    InvoicesDet invoicedetail = invoice.InvoiceDetailList.Last();
                                    // Quantity grows by one per extra serial. For example, an item
                                    // row followed by two continuation rows yields quantity 3, and
                                    // that quantity is later multiplied by the cost in the invoice
                                    // total.
                                    invoicedetail.Quantity = invoicedetail.Quantity + 1;
                                    ItemSerial itemserial = new ItemSerial();
                                    // The new serial copies the item, detail id, status and expiry
                                    // date of the previous serial, so it joins the same invoice
                                    // line.
                                    itemserial.EndDate = itemSerialsList.Last().EndDate;
                                    itemserial.InvoiceDetId = itemSerialsList.Last().InvoiceDetId;
                                    itemserial.ItemId = itemSerialsList.Last().ItemId;
                                    itemserial.Status = itemSerialsList.Last().Status;
                                    itemserial.SerialString = _ItemSerial;
                                    itemSerialsList.Add(itemserial);
                                    invoicedetail = null;
                                    itemserial = null;
                                }
                            }
                            else
                            {
                                // Item row: column 1 names an existing category and columns 2 to 6
                                // are barcode, item name, serial, cost and price. If any of these
                                // cells is empty, ToString throws, and the catch below reports the
                                // row and rolls back.
                                _Barcode = (myRange.Cells[index, 2] as Range).Value2.ToString();
                                _ItemString = (myRange.Cells[index, 3] as Range).Value2.ToString();
                                _ItemSerial = (myRange.Cells[index, 4] as Range).Value2.ToString();
                                _Cost = (myRange.Cells[index, 5] as Range).Value2.ToString();
                                _Price = (myRange.Cells[index, 6] as Range).Value2.ToString();
                                try
                                {
                                    // Columns 7 (expiry date) and 8 (source text) are optional and
                                    // fall back to empty strings.
                                    _ExpDate = (myRange.Cells[index, 7] as Range).Value2.ToString();
                                }
                                catch (Exception)
                                {
                                    _ExpDate = "";
                                }
                                if (!string.IsNullOrWhiteSpace(_ExpDate))
                                    hasExpDate = true;
                                try
                                {
                                    _Addition = (myRange.Cells[index, 8] as Range).Value2.ToString();
                                }
                                catch (Exception)
                                {
                                    _Addition = "";
                                }
                                // Each item row adds one note line made of its name and column 8,
                                // even when column 8 is empty.
                                listOfNotes.Add(_ItemString + " من : " + _Addition);
                                // The category must already exist as an item whose itemstring
                                // equals column 1. The text is escaped before it is placed into
                                // the SQL.
                                if (Functions.GetVal2("count(*)", "items", "itemstring = '" + MySqlHelper.EscapeString(_Link) + "' ").Equals("0"))
                                {
                                    EndProgressDialog(false,
                                                     "تمت العملية بنجاح",
                                                     "الفئة" + _Link + " سطر " + index + " غير موجودة ");
                                    throw new ArgumentException("الفئة" + _Link + " سطر " + index.ToString() + " غير موجودة ");
                                }
                                else
                                {
                                    // From here on _Link holds the category's item id rather than
                                    // its name. That id becomes the new item's parent.
                                    _Link = Classes.Items.retreiveItemId(_Link, false);

                                    Classes.Items parentItem = Classes.Items.retreiveItem(_Link, MySQLClass.cmd1);

                                    // The new id is the value returned here plus one, zero-padded
                                    // back to the same width. For example, "0099" gives format
                                    // "0000" and yields "0100", and "1203" yields "1204".
                                    string nextItemIdOfGroup = Classes.Items.getNextIdOf(parentItem.ItemId);
                                    int SL = nextItemIdOfGroup.Length;
                                    string SS = "";
                                    for (int i = 0; i < SL; i++)
                                        SS += "0";
                                    SelveLor.Classes.Items item = new SelveLor.Classes.Items()
                                    {
                                        ItemId = (int.Parse(nextItemIdOfGroup) + 1).ToString(SS)
                                    };
                                    // A category's children must fit in ChRange extra digits after
                                    // the parent id. For example, parent 12 with ChRange 2 allows
                                    // ids up to 12*100+100-1 = 1299, so 1300 is rejected as a full
                                    // category.
                                    if (long.Parse(item.ItemId) > long.Parse(parentItem.ItemId) * Math.Pow(10, parentItem.ChRange) + Math.Pow(10, parentItem.ChRange) - 1)
                                    {
                                        EndProgressDialog(false,
                                                        "تمت العملية بنجاح",
                                                        "الفئة ممتلئة ولا يمكن اضافة صنف جديد لها  سطر " + index);
                                        throw new ArgumentException("الفئة ممتلئة ولا يمكن اضافة صنف جديد لها  سطر " + index, "خطا");
                                    }
                                    else
                                    {
                                        item.ItemString = _ItemString;
                                        // Item names must be unique: a name already in items
                                        // aborts the import rather than reusing the existing item.
                                        if (!Functions.GetVal2("count(*)", "items", "itemstring = '" + MySqlHelper.EscapeString(item.ItemString) + "'").Equals("0"))
                                        {
                                            EndProgressDialog(false,
                                                     "تمت العملية بنجاح",
                                                     "صنف مكرر سطر " + index);
                                            throw new ArgumentException("صنف مكرر سطر " + index);
                                        }
                                        else
                                        {
                                            // The item type depends only on whether this row has
                                            // an expiry date.
                                            item.ItemType = hasExpDate ? "a_SerialNumberDate" : "a_SerialNumber";
                                            item.Barcode = _Barcode;
                                            item.ItemUnit = "قطعة";
                                            item.ItemParent = _Link;
                                            item.ItemDefStore = int.Parse(UserParameter.CurrentUser.DefStore);
                                            item.ItemCost = double.Parse(_Cost);
                                            // With ChRange 0, the bound at the category check
                                            // works out to the item's own id for any children, so
                                            // the new item leaves no room for child items.
                                            item.ChRange = 0;
                                            item.prop5 = "1";
                                            item.isActive = 'Y';
                                            // The item is written immediately, ahead of the
                                            // invoice. Its id is recorded right after a successful
                                            // insert, so rollback covers it.
                                            if (!item.insert())
                                            {
                                                EndProgressDialog(false,
                                                     "تمت العملية بنجاح",
                                                     "فشل اضافة الصنف سطر  " + index);
                                                throw new ArgumentException("فشل اضافة الصنف سطر  " + index);
                                            }


                                            ItemIdList.Add(item.ItemId);

                                            SelveLor.Classes.ItemsPrices itemsPrices = new SelveLor.Classes.ItemsPrices();

                                            itemsPrices.PriceListId = priceListId;
                                            itemsPrices.ItemId = item.ItemId;
                                            itemsPrices.SellPrice = double.Parse(_Price);
                                            itemsPrices.BuyPrice = double.Parse(_Cost);
                                            // The price row is also written immediately; rollback
                                            // deletes it by item id.
                                            itemsPrices.insert();

                                            InvoicesDet theInvoicesDet = new InvoicesDet();
                                            // Detail ids are numbered 1, 2, 3 in the order of item
                                            // rows. Serials link to their line through this number
                                            // until the invoice is inserted.
                                            theInvoicesDet.DetId = invoice.InvoiceDetailList.Count + 1;
                                            theInvoicesDet.Quantity = 1;
                                            theInvoicesDet.Status = "B";
                                            theInvoicesDet.Col1 = 0;
                                            theInvoicesDet.Col2 = 0;
                                            theInvoicesDet.Col3 = 0;
                                            theInvoicesDet.Col4 = 0;
                                            // The invoice line is priced at the cost column, not
                                            // the sale price, because this is a buy invoice.
                                            theInvoicesDet.Price = double.Parse(_Cost);
                                            theInvoicesDet.InvCost = "0";
                                            theInvoicesDet.StoreId = int.Parse(UserParameter.CurrentUser.DefStore);
                                            theInvoicesDet.theItemId = item.ItemId;
                                            theInvoicesDet.Used = 0;

                                            invoice.InvoiceDetailList.Add(theInvoicesDet);

                                            ItemSerial itemserial = new ItemSerial();
                                            itemserial.SerialString = _ItemSerial;
                                            itemserial.InvoiceDetId = theInvoicesDet.DetId;
                                            itemserial.ItemId = item.ItemId;
                                            itemserial.Status = "Buy";

                                            if (hasExpDate)
                                            {
                                                DateTime theExpDate = DateTime.Now;
                                                try
                                                {
                                                    // The expiry date must match the application's
                                                    // date-only format exactly, using the invariant
                                                    // culture. Anything else aborts the import with the
                                                    // row number.
                                                    theExpDate = DateTime.ParseExact(_ExpDate,
                                                    SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat,
                                                    System.Globalization.CultureInfo.InvariantCulture);
                                                }
                                                catch
                                                {
                                                    EndProgressDialog(false,
                                                    "تمت العملية بنجاح",
                                                    "تنسيق التاريخ خطا سطر " + index);
                                                    throw new ArgumentException("تنسيق التاريخ خطا سطر " + index);
                                                }
                                                itemserial.EndDate = theExpDate;
                                            }

                                            // Zero in both used fields leaves the serial
                                            // unattached to any sale.
                                            itemserial.UsedInvoice = 0;
                                            itemserial.UsedInvoiceDetId = 0;
                                            itemSerialsList.Add(itemserial);

                                            nextItemIdOfGroup = null;
                                            SS = null;
                                            theInvoicesDet = null;
                                            itemserial = null;
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception Exc)
                        {
                            // Every abort above has already shown its own message before throwing
                            // ArgumentException. Any other exception, such as a null cell, shows a
                            // generic message with the row here. The check compares exact types,
                            // so subclasses of ArgumentException also take the generic message.
                            if (Exc.GetType() != typeof(ArgumentException))
                                EndProgressDialog(false,
                                                 "تمت العملية بنجاح",
                                                 "خطا سطر " + index + " : " + Exc.Message);
                            // Deletes each item inserted so far, with its prices and serials, and
                            // then stops. The return still runs the finally block that closes the
                            // workbook, but skips the success dialog.
                            foreach (string itemId in ItemIdList)
                            {
                                MySQLClass.cmd1.CommandText = "Delete From items where itemid = '" + itemId + "' ;";
                                MySQLClass.cmd1.CommandText += "Delete From itemsprices where itemid = '" + itemId + "' ;";
                                MySQLClass.cmd1.CommandText += "Delete From itemserials where itemid = '" + itemId + "' ;";
                                MySQLClass.cmd1.ExecuteNonQuery();
                            }
                            return;
                        }
                    }
                    // With no marker row in the sheet, no invoice is booked. The items and prices
                    // inserted above are removed.
                    if (_VendorId.Trim().Length == 0)
                    {
                        foreach (string itemId in ItemIdList)
                        {
                            MySQLClass.cmd1.CommandText = "Delete From items where itemid = '" + itemId + "' ;";
                            MySQLClass.cmd1.CommandText += "Delete From itemsprices where itemid = '" + itemId + "' ;";
                            MySQLClass.cmd1.ExecuteNonQuery();
                        }
                        EndProgressDialog(false,
                                                 "تمت العملية بنجاح",
                                                 "لا يوجد حساب للفاتورة");
                        return;
                    }
                    else
                    {
                        // Both the invoice date and the received date are set to the moment of
                        // import. The project comes from the current user's default project.
                        invoice.GetDate = DateTime.Now;
                        invoice.InvoiceDate = DateTime.Now;
                        invoice.theAccountId = _VendorId;
                        invoice.invoiceType = "Buy";
                        invoice.totValue = 0;
                        invoice.theProjectId = long.Parse(UserParameter.CurrentUser.DefProject);
                        if (listOfNotes.Count > 0)
                        {
                            // The note starts with a heading line followed by one line per item
                            // row, in sheet order.
                            invoice.InvoiceNote = "مصدر الجهاز :" + Environment.NewLine;
                            foreach (var item in listOfNotes)
                            {
                                invoice.InvoiceNote += item + Environment.NewLine;
                            }
                        }

                        // The total is the sum of quantity times cost over all lines. For example,
                        // lines of 2×50 and 1×80 give 180.
                        double totValue = 0.0;
                        foreach (InvoicesDet theDet in invoice.InvoiceDetailList)
                        {
                            totValue += theDet.Quantity * theDet.Price;
                        }

                        invoice.totValue = totValue;

                        // The invoice is inserted before the serials, because each serial takes
                        // invoice.InvoiceId as it stands after this call.
                        invoice.InsertInvoice(Enums.FormType._ADD, "");

                        foreach (ItemSerial theSerial in itemSerialsList)
                        {
                            theSerial.InvoiceId = invoice.InvoiceId;
                            theSerial.Insert();
                        }
                    }


                    ItemIdList = null;
                    _Link = null;
                    _ItemString = null;
                    _Barcode = null;
                    _ItemSerial = null;
                    _Cost = null;
                    _Price = null;
                    _Addition = null;
                    _ExpDate = null;
                    _VendorId = null;
                    invoice = null;
                    itemSerialsList = null;
                    listOfNotes = null;
                }
                finally
                {
                    // Closes the workbook on every exit from the try block once it has opened,
                    // including both early returns.
                    sourceBook.Close();
                }


                // Reached only when the loop finished without an abort and an account was present.
                EndProgressDialog(true, "تم استيراد الاصناف مع السيريالات بنجاح", "");
            }
        }
    }
}
