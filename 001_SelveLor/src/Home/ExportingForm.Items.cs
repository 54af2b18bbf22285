/*
 * Imports items from an Excel workbook into the item tree, together with their prices and
 * opening-stock invoices. The user picks an .xlsx file and a progress dialog opens. The first
 * worksheet is read through Excel interop: option flags come from row 1, row 2 maps header texts
 * to column numbers, and data starts at row 3. Each data row creates or updates a category or a
 * stock item, can write its two prices, and turns its quantity (or the difference from current
 * stock) into buy or sell invoice lines, grouped into invoices by a configured count. A stop
 * records errors and deletes the items and prices this run inserted; otherwise the invoices are
 * saved and price lists 1 and 2 are created if missing, and Excel is then closed and its process
 * killed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using static SelveLor.Global.Enums;
using SelveLor.Welcome.Globals;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Home
{
    public partial class ExportingForm : Form
    {
        /// <summary>
        /// Does the whole import inside the click handler, reading cells one at a time through
        /// interop. Every exit path ends the progress dialog through EndProgressDialog, either
        /// directly or from the finally block at the end.
        /// </summary>
        private async void BTT3_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = "Open Text File";
            ofd.Filter = "XLSX files|*.xlsx";
            // Only .xlsx files are offered, and the dialog starts in a folder built from the
            // application's startup path.
            ofd.InitialDirectory = Application.StartupPath + "SystemFiles/C-Files";


            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // The dialog must be open before the loop below can report progress through
                // SetProgressValue.
                IntializeProgressBar("جار استيراد الأصناف ...");
                int x = 0;
                // Polls up to 100 times at 100 ms each, about 10 seconds, for PrgDialog to exist
                // and be visible. Thread.Sleep blocks the click thread during the wait, and the
                // counter ends the wait even if the dialog never appears.
                while ((PrgDialog == null || PrgDialog.Visible == false) && x < 100)
                {
                    System.Threading.Thread.Sleep(100);
                    x++;
                }


                // These are declared outside the try blocks so that the finally block at the end
                // can close, quit and release them.
                Microsoft.Office.Interop.Excel.Application xlApp = null;
                Microsoft.Office.Interop.Excel.Workbook xlWorkbook = null;
                Microsoft.Office.Interop.Excel.Worksheet xlWorkSheet = null;
                Microsoft.Office.Interop.Excel.Range range = null;
                try
                {
                    xlApp = NewExcel();
                    xlWorkbook = xlApp.Workbooks.Open(ofd.FileName);
                    // Interop worksheet indexes start at 1, so this is the first sheet. UsedRange
                    // then sets how many rows the main loop visits.
                    xlWorkSheet = (Microsoft.Office.Interop.Excel.Worksheet)xlWorkbook.Worksheets[1];
                    range = xlWorkSheet.UsedRange;
                }
                catch (Exception)
                {
                    // If Excel cannot start or the file cannot be opened, the dialog ends with the
                    // failure text and the import returns before any row is read.
                    EndProgressDialog(false, "تمت العملية بنجاح", "هناك مشكلة في فتح الملف");
                    return;
                }


                // Cell (1,2) holding the yes text lets existing items receive stock adjustment
                // lines; without it, only newly added items get opening quantities (see the skip
                // before the quantity step).
                bool isUpdateQuantityItems = (string)(range.Cells[1, 2] as Microsoft.Office.Interop.Excel.Range).Value2 == "نعم";

                // Maps each expected header text to its column number in row 2. The value -1 means
                // the header was not found. Only some later lookups test for -1 (item id,
                // discount, note, unit), while the others use the index directly.
                var dic = new Dictionary<string, int>
                {
                    { "رقم الصنف", -1},
                    { "باركود", -1},
                    { "الاسم", -1},
                    { "النوع", -1},
                    { "الأب", -1},
                    { "سعر البيع", -1},
                    { "سعر الشراء", -1},
                    { "الكمية", -1},
                    { "مدى التسلسل", -1},
                    { "الاسم بالإنجليزي", -1},
                    { "ملاحظة (رقم الرف)", -1},
                    { "سعر البيع جملة", -1},
                    { "نسبة الخصم", -1},
                    { "الوحدة", -1},
                    { "التعبئة", -1}
                };


                // All five flags default to false and are read in the one try below, from cells
                // (1,12), (1,10), (1,8), (1,6) and (1,4) in that order. If one cast throws, the
                // flags after it keep false; for example, a number in (1,8) leaves isAddBarcode
                // and isSkipDuplicateNames false, while the images and duplicate-barcode flags are
                // already set.
                bool isIncludeNewPrice = false;
                bool isAddBarcode = false;
                bool isSkipDuplicateNames = false;
                bool isAllowDuplicateBarcode = false;
                bool isIncludeImages = false;

                try
                {
                    isIncludeImages = (string)(range.Cells[1, 12] as Microsoft.Office.Interop.Excel.Range).Value2 == "نعم";
                    isAllowDuplicateBarcode = (string)(range.Cells[1, 10] as Microsoft.Office.Interop.Excel.Range).Value2 == "نعم";
                    isIncludeNewPrice = (string)(range.Cells[1, 8] as Microsoft.Office.Interop.Excel.Range).Value2 == "نعم";
                    isAddBarcode = (string)(range.Cells[1, 6] as Microsoft.Office.Interop.Excel.Range).Value2 == "نعم";
                    isSkipDuplicateNames = (string)(range.Cells[1, 4] as Microsoft.Office.Interop.Excel.Range).Value2 == "نعم";
                }
                catch { }

                SetProgressValue(2, 100, "جار قراءة الاعدادات");

                string curD = "";
                // Scans the first 20 columns of header row 2. Empty cells are skipped, a non-text
                // cell makes the string cast throw and is ignored by the empty catch, and when a
                // header appears twice the later column wins.
                for (int ff = 1; ff <= 20; ff++)
                {
                    try
                    {
                        if ((range.Cells[2, ff] as Microsoft.Office.Interop.Excel.Range).Value2 == null)
                            continue;

                        curD = (string)(range.Cells[2, ff] as Microsoft.Office.Interop.Excel.Range).Value2;
                        // Any header containing the note word is normalised to the full note key,
                        // so differently worded note headers still map to the same entry.
                        if (curD.Contains("ملاحظة"))
                            curD = "ملاحظة (رقم الرف)";

                        if (dic.ContainsKey(curD))
                            dic[curD] = ff;
                    }
                    catch { }

                }



                string ItemSelect = "";
                string ItemParentId = "";

                string ItemParentIdNext = "";

                // The parent named in the first data row must already exist and be a category.
                // Later rows read their own parent at the start of each iteration, so this check
                // only covers row 3's parent.
                ItemSelect = (range.Cells[3, dic["الأب"]] as Microsoft.Office.Interop.Excel.Range).Value2.ToString();
                Classes.Items itParent = Classes.Items.retreiveItem(ItemSelect, MySQLClass.cmd1);

                if (itParent == null)
                    ItemParentId = "";
                else
                    ItemParentId = itParent.ItemId;

                ItemParentIdNext = ItemParentId;


                if (string.IsNullOrWhiteSpace(ItemParentId))
                {
                    EndProgressDialog(false, "تمت العملية بنجاح", "الفئة ( " + ItemSelect + " ) غير موجود");
                    return;
                }

                // The tree root, identified by its name, may have an empty type and is then
                // treated as a plain category. Any other parent must be of type c_cont or a_al.
                if (string.IsNullOrWhiteSpace(itParent.ItemType) && itParent.ItemString.Equals("شجرة الأصناف"))
                    itParent.ItemType = "c_cont";
                else if (!itParent.ItemType.Equals("c_cont") && !itParent.ItemType.Equals("a_al"))
                {
                    EndProgressDialog(false, "تمت العملية بنجاح", "الصنف ( " + ItemSelect + " ) يجب أن يكون من نوع فئة أصناف");
                    return;
                }


                bool isStopExport = false;
                string ItemID = "";
                string ItemName = "";
                string ItemType = "";
                // Read from a system option, this is the number of invoice lines that fills one
                // invoice before a new one is started.
                int count1 = Int32.Parse(SystemOptions.GetVal("Import-Invoice-Det-Count"));
                // A single Items instance is reused for every row. Properties that are set only on
                // some rows, such as prop3 and prop6, keep the value from the last row that set
                // them.
                Classes.Items it = new Classes.Items();
                InvoicesDet det = new InvoicesDet();
                InvoicesDet detFree = new InvoicesDet();
                // Lines waiting for an invoice sit in the Det lists, and finished invoices sit in
                // lstInvBuy and lstInvSell until the loop ends.
                List<Invoices> lstInvBuy = new List<Invoices>();
                List<Invoices> lstInvSell = new List<Invoices>();
                List<InvoicesDet> lstInvBuyDet = new List<InvoicesDet>();
                List<InvoicesDet> lstInvSellDet = new List<InvoicesDet>();
                // The three lists below record what this run inserted (stock item ids, category
                // ids, and item ids of inserted prices), so a stop or exception can delete them.
                // Updates to existing records are not recorded.
                List<string> lstint = new List<string>();
                List<string> lstintItems = new List<string>();
                List<string> lstintItemsPrice = new List<string>();
                try
                {
                    // Data starts at row 3 because row 1 holds the options and row 2 holds the
                    // headers.
                    int i3 = 3;
                    bool BuyData = false, SellData = false;
                    string errorText = "", itemunit = "";
                    double noprice = 0;


                    while (i3 <= range.Rows.Count)
                    {
                        SetProgressValue(i3, range.Rows.Count, "جار الاستيراد #" + i3 + "" + " - ");
                        itemunit = "";
                        noprice = 0;

                        // A row is skipped when its name, type or parent cell is empty.
                        if ((range.Cells[i3, dic["الاسم"]] as Microsoft.Office.Interop.Excel.Range).Value2 == null || (range.Cells[i3, dic["النوع"]] as Microsoft.Office.Interop.Excel.Range).Value2 == null || (range.Cells[i3, dic["الأب"]] as Microsoft.Office.Interop.Excel.Range).Value2 == null)
                        {
                            i3++;
                            continue;
                        }


                        ItemID = "";
                        // The id column is read only when it exists. ItemID is then replaced
                        // further down by the id found through the item name.
                        if (dic["رقم الصنف"] != -1 && (range.Cells[i3, dic["رقم الصنف"]] as Microsoft.Office.Interop.Excel.Range).Value2 != null)
                        {
                            ItemID = ((range.Cells[i3, dic["رقم الصنف"]] as Microsoft.Office.Interop.Excel.Range).Value2 + "").Trim();
                        }


                        ItemName = (range.Cells[i3, dic["الاسم"]] as Microsoft.Office.Interop.Excel.Range).Value2.ToString();
                        ItemType = (range.Cells[i3, dic["النوع"]] as Microsoft.Office.Interop.Excel.Range).Value2.ToString();

                        // Converts the sheet's type text into an internal type code, and the order
                        // of checks matters. Any text containing the category word becomes c_cont.
                        // Text containing both the detail and aluminium words becomes b_al,
                        // because it is tested before the plain aluminium check that would give
                        // a_al. Text matching none of the checks is kept as written.
                        ItemType = ItemType.Trim();
                        if (ItemType.Equals("مخزني"))
                            ItemType = "a_store";
                        else if (ItemType.Equals("مخزني مع صورة"))
                            ItemType = "a_storePicture";
                        else if (ItemType.Equals("مخزني مع ملاحظة"))
                            ItemType = "a_storeNote";
                        else if (ItemType.Equals("مخزني مع ملاحظة وصورة"))
                            ItemType = "a_storeNotePicture";
                        else if (ItemType.Contains("فئة"))
                            ItemType = "c_cont";
                        else if (ItemType.Equals("مخزني مع خصم نسبة"))
                            ItemType = "a_storeDiscountPercentage";
                        else if (ItemType.Contains("تفصيل") && ItemType.Contains("المنيوم"))
                            ItemType = "b_al";
                        else if (ItemType.Contains("المنيوم"))
                            ItemType = "a_al";
                        else if (ItemType.Contains("ضرب"))
                            ItemType = "a_multiply";


                        // A '#' in the name column of the next row ends the data. The current row
                        // then supplies an account code from the fixed column 2, and it must still
                        // have name, type and parent filled to get past the earlier skip.
                        var itemCheck = (range.Cells[i3 + 1, dic["الاسم"]] as Microsoft.Office.Interop.Excel.Range).Value2;
                        if (itemCheck != null && (range.Cells[i3 + 1, dic["الاسم"]] as Microsoft.Office.Interop.Excel.Range).Value2.ToString().Equals("#"))
                        {
                            string accountCode = (range.Cells[i3, 2] as Microsoft.Office.Interop.Excel.Range).Value2.ToString();
                            Classes.Accounts acc1 = new Classes.Accounts();
                            acc1.retreiveAccount(accountCode, "", null);

                            // When buy lines are pending but no buy invoice exists yet (fewer
                            // lines than count1), an empty invoice is created here. After the
                            // loop, the pending lines are appended to the last invoice in the
                            // list, and this is that invoice.
                            if (lstInvBuyDet.Count > 0 && lstInvBuy.Count == 0)
                            {
                                var newInv = new Invoices();
                                newInv.InvoiceNote = "";
                                newInv.ManualId = "";
                                newInv.DiscountValue = "0";

                                newInv.GetDate = GlobalVars.NowDate;

                                newInv.invoiceType = "Buy";
                                newInv.theProjectId = 1;
                                lstInvBuy.Add(newInv);
                                newInv = null;
                            }
                            // Every invoice collected so far, full or empty, gets the account read
                            // from this row.
                            lstInvBuy.ForEach(inv => inv.theAccountId = acc1.AccountId);

                            if (lstInvSellDet.Count > 0 && lstInvSell.Count == 0)
                            {
                                var newInv = new Invoices();
                                newInv.InvoiceNote = "";
                                newInv.ManualId = "";
                                newInv.DiscountValue = "0";

                                newInv.GetDate = GlobalVars.NowDate;

                                newInv.invoiceType = "Sell";
                                newInv.theProjectId = 1;
                                lstInvSell.Add(newInv);
                                newInv = null;
                            }
                            lstInvSell.ForEach(inv => inv.theAccountId = acc1.AccountId);

                            // Ends the row loop; the rows after the '#' marker are not read.
                            break;
                        }


                        ItemSelect = (range.Cells[i3, dic["الأب"]] as Microsoft.Office.Interop.Excel.Range).Value2.ToString();
                        // Each row resolves its own parent by name. retreiveItemId then looks the
                        // item up by name, and an empty result means the row adds a new item.
                        itParent = Classes.Items.retreiveItem(ItemSelect, MySQLClass.cmd1);

                        it.ItemId = Classes.Items.retreiveItemId(ItemName, false);
                        ItemID = it.ItemId;
                        bool isAdd = string.IsNullOrWhiteSpace(it.ItemId);


                        // With the skip-duplicates option, an existing name marks the import as
                        // stopped but the loop goes on, so that later rows add their errors to
                        // errorText. Anything inserted meanwhile is deleted when the loop ends.
                        if (isSkipDuplicateNames && !isAdd)
                        {
                            isStopExport = true;
                            errorText += "سطر" + i3 + " الصنف " + ItemName + " موجود سابقاً" + Environment.NewLine;
                            i3++;
                            continue;
                        }


                        if (isAdd)
                        {
                            // New ids are the parent's next child id, padded to the same length.
                            // For example, "0105" parses to 105 and is formatted with "0000" back
                            // to "0105", so leading zeros survive.
                            string nextItemId = Classes.Items.getNextIdOf(itParent.ItemId, null);
                            int count = nextItemId.Length;
                            string numberOfZeros = "";
                            for (int l = 0; l < count; l++)
                                numberOfZeros += "0";
                            it.ItemId = Int64.Parse(nextItemId).ToString(numberOfZeros);

                            // A child id may not exceed parent × 10^ChRange + 10^ChRange − 1. For
                            // parent 12 with ChRange 2 the limit is 1299, so a next id of 1300
                            // stops the import after showing the three numbers compared.
                            if (Int64.Parse(it.ItemId) > ((Int64.Parse(itParent.ItemId) * Math.Pow(10, itParent.ChRange)) + (Math.Pow(10, itParent.ChRange) - 1)))
                            {
                                MessageBox.Show(nextItemId + '|' + Int64.Parse(it.ItemId) + '|' + ((Int64.Parse(itParent.ItemId) * Math.Pow(10, itParent.ChRange)) + (Math.Pow(10, itParent.ChRange) - 1)));
                                isStopExport = true;
                                errorText += "سطر" + i3 + " تسلسل الصنف ( " + ItemSelect + ") قصير سابقاً" + Environment.NewLine;
                                break;
                            }
                        }

                        it.ItemString = ItemName;

                        // Categories and aluminium groups (c_cont, a_al) get a child range and no
                        // prices or stock.
                        if (ItemType.Equals("c_cont") || ItemType.Equals("a_al"))
                        {
                            // When the name lookup found no id but CheckExist still reports the
                            // name, the row is skipped without an error.
                            if (string.IsNullOrWhiteSpace(ItemID) && Classes.Items.CheckExist(it.ItemString))
                            {
                                i3++;
                                continue;
                            }
                            if ((range.Cells[i3 + 1, dic["الاسم"]] as Microsoft.Office.Interop.Excel.Range).Value2.ToString().Equals("#"))
                            {
                                isStopExport = true;
                                MessageBox.Show("الصنف ( " + it.ItemString + " ) يجب أن لا يكون فئة", "خطا");
                                break;
                            }


                            // A category needs a child range, because that range sets how many
                            // digits its children's ids add, as the bound check above uses.
                            if ((range.Cells[i3, dic["مدى التسلسل"]] as Microsoft.Office.Interop.Excel.Range).Value2 == null)
                            {
                                isStopExport = true;
                                MessageBox.Show("أدخل رقم التسلسل للصنف ( " + it.ItemString + " )", "خطا");
                                break;
                            }

                            // An English name already in use stops the import. Category errors are
                            // shown in a message box rather than written to errorText, so they
                            // produce no error file.
                            if ((range.Cells[i3, dic["الاسم بالإنجليزي"]] as Microsoft.Office.Interop.Excel.Range).Value2 != null)
                            {
                                string englishName = (range.Cells[i3, dic["الاسم بالإنجليزي"]] as Microsoft.Office.Interop.Excel.Range).Value2.ToString();
                                if (Classes.Items.CheckExist(englishName))
                                {
                                    isStopExport = true;
                                    MessageBox.Show("الاسم ( " + englishName + " ) موجود سابقاً", "خطا");
                                    break;
                                }
                                else
                                    it.prop6 = englishName;
                            }

                            it.ItemType = ItemType;
                            it.ItemParent = itParent.ItemId;
                            it.ChRange = (int)(range.Cells[i3, dic["مدى التسلسل"]] as Microsoft.Office.Interop.Excel.Range).Value2;
                            it.ItemUnit = "قطعة";

                            // Existing categories are updated. New ones are inserted and recorded
                            // in lstintItems so they can be deleted on a stop.
                            if (!isAdd)
                            {
                                it.update();
                            }
                            else
                            {
                                it.insert(null);
                                lstintItems.Add(it.ItemId);
                            }
                        }
                        else
                        {
                            // The default is an empty string so that the ToString calls below work
                            // when the barcode cell is empty.
                            object barcode = "";

                            if ((range.Cells[i3, dic["باركود"]] as Microsoft.Office.Interop.Excel.Range).Value2 != null)
                            {
                                barcode = (range.Cells[i3, dic["باركود"]] as Microsoft.Office.Interop.Excel.Range).Value2;
                                it.Barcode = barcode.ToString();
                            }
                            else
                            {
                                it.Barcode = "";
                            }


                            // Unless duplicate barcodes are allowed, a barcode already held by an
                            // item with a different name adds an error and skips the row.
                            if (!isAllowDuplicateBarcode && barcode.ToString().Trim() != "")
                            {

                                Classes.Items it1 = Classes.Items.retreiveItemByBarcode(barcode.ToString(), ItemName.Trim());
                                if (it1 != null && it1.ItemString.Trim() != ItemName.Trim())
                                {
                                    isStopExport = true;
                                    errorText += "سطر" + i3 + " تكرار الباركود " + ItemName + Environment.NewLine + Environment.NewLine;
                                    i3++;
                                    continue;
                                }
                                it1 = null;
                            }


                            var qty = (range.Cells[i3, dic["الكمية"]] as Microsoft.Office.Interop.Excel.Range).Value2;


                            // Excel returns numeric cells as Double, so they pass the type-name
                            // test; text cells must parse as a number. A bad quantity stops the
                            // import at this row.
                            if (!qty.GetType().ToString().Contains("Double") && !Global.Functions.UtilTryParse.DoubleTryParse(qty.ToString()))
                            {
                                isStopExport = true;
                                errorText += "سطر" + i3 + " تأكد من الكمية للصنف ( " + ItemName + " )" + Environment.NewLine;
                                break;
                            }

                            it.ItemType = ItemType;

                            // The discount percentage is stored in prop3, but only for the
                            // percentage-discount type and only when that column exists.
                            if (ItemType.Equals("a_storeDiscountPercentage") && dic["نسبة الخصم"] != -1)
                            {
                                var percentage = (range.Cells[i3, dic["نسبة الخصم"]] as Microsoft.Office.Interop.Excel.Range).Value2;
                                if (percentage != null)
                                {
                                    it.prop3 = percentage + "";
                                }
                                percentage = null;
                            }

                            if ((range.Cells[i3, dic["الاسم بالإنجليزي"]] as Microsoft.Office.Interop.Excel.Range).Value2 != null)
                            {
                                string englishName = (range.Cells[i3, dic["الاسم بالإنجليزي"]] as Microsoft.Office.Interop.Excel.Range).Value2.ToString();
                                if (Classes.Items.CheckExist(englishName))
                                {
                                    isStopExport = true;
                                    errorText += "سطر" + i3 + " الاسم ( " + englishName + " ) موجود سابقاً" + Environment.NewLine;
                                    break;
                                }
                                it.prop6 = englishName;
                            }

                            // With the add-barcode option, the item id replaces the sheet barcode.
                            // The duplicate check above still used the sheet value.
                            if (isAddBarcode)
                                it.Barcode = it.ItemId;

                            // prop1 holds the note or shelf text. For a_multiply items it also
                            // supplies the multiplier used in the quantity step below.
                            if (dic["ملاحظة (رقم الرف)"] != -1 && (range.Cells[i3, dic["ملاحظة (رقم الرف)"]] as Microsoft.Office.Interop.Excel.Range).Value2 != null)
                                it.prop1 = (range.Cells[i3, dic["ملاحظة (رقم الرف)"]] as Microsoft.Office.Interop.Excel.Range).Value2.ToString();
                            else
                                it.prop1 = "";

                            it.ItemParent = itParent.ItemId;
                            it.ChRange = 0;
                            it.ItemUnit = "قطعة";

                            // As with categories, only inserted stock items are recorded (in
                            // lstint) for rollback.
                            if (!isAdd)
                            {
                                it.update();
                            }
                            else
                            {
                                it.insert(null);
                                lstint.Add(it.ItemId);
                            }



                            // The unit and packing columns add unit conversions for the item. When
                            // there is no unit column, itemunit stays empty and the prices below
                            // are stored under an empty unit.
                            if (dic["الوحدة"] != -1)
                            {
                                itemunit = (range.Cells[i3, dic["الوحدة"]] as Microsoft.Office.Interop.Excel.Range).Value2;

                                object equivalent = (range.Cells[i3, dic["التعبئة"]] as Microsoft.Office.Interop.Excel.Range).Value2;
                                if (!equivalent.GetType().ToString().Contains("Double") && !Global.Functions.UtilTryParse.DoubleTryParse(equivalent.ToString()))
                                {
                                    isStopExport = true;
                                    errorText += "سطر" + i3 + " تأكد من التعبئة للصنف ( " + ItemName + " )" + Environment.NewLine;
                                    break;
                                }

                                if (itemunit != null)
                                {
                                    // For example, unit "box" with packing 12 adds the box with
                                    // factor 12 and the sheet barcode, and then the base piece
                                    // unit with factor 1 and no barcode.
                                    itemEquivelant(itemunit, it.ItemId, barcode?.ToString() ?? "", Convert.ToDouble(equivalent), isIncludeImages);

                                    if (Convert.ToDouble(equivalent) > 1)
                                    {
                                        itemEquivelant(Global.Functions.getLangStr("Segment", "قطعة"), it.ItemId, "", 1, isIncludeImages);
                                    }
                                }

                                equivalent = null;
                            }


                            var sellPricea = (range.Cells[i3, dic["سعر البيع"]] as Microsoft.Office.Interop.Excel.Range).Value2;
                            var buyPricea = (range.Cells[i3, dic["سعر الشراء"]] as Microsoft.Office.Interop.Excel.Range).Value2;

                            // Both prices are checked before either price is written, and a bad
                            // value stops the import.
                            if (!sellPricea.GetType().ToString().Contains("Double") && !Global.Functions.UtilTryParse.DoubleTryParse(sellPricea.ToString()))
                            {
                                isStopExport = true;
                                errorText += "سطر" + i3 + " تأكد من سعر البيع للصنف ( " + ItemName + " )" + Environment.NewLine;
                                break;
                            }
                            if (!buyPricea.GetType().ToString().Contains("Double") && !Global.Functions.UtilTryParse.DoubleTryParse(buyPricea.ToString()))
                            {
                                isStopExport = true;
                                errorText += "سطر" + i3 + " تأكد من سعر الشراء للصنف ( " + ItemName + " )" + Environment.NewLine;
                                break;
                            }

                            double SellPrice = 0;
                            Double.TryParse(sellPricea.ToString(), out SellPrice);
                            double Invprice = 0;
                            Double.TryParse(buyPricea.ToString(), out Invprice);

                            bool isedit = false;
                            // Price list 1 holds the retail prices. The existing row for this
                            // list, item and unit is updated; otherwise a new row is inserted.
                            // Either write happens only when the new-price option is set.
                            ItemsPrices ItPrice = ItemsPrices.retreiveItemsPrice(1, it.ItemId, itemunit, null);
                            if (ItPrice == null)
                                ItPrice = new ItemsPrices();
                            else
                                isedit = true;

                            ItPrice.PriceListId = 1;
                            ItPrice.ItemId = it.ItemId;
                            ItPrice.SellPrice = SellPrice;
                            ItPrice.BuyPrice = Invprice;
                            ItPrice.itemunit = itemunit;

                            if (isIncludeNewPrice)
                            {
                                if (isedit)
                                    ItPrice.update();
                                else
                                {
                                    ItPrice.insert(null);
                                    // Rollback deletes prices by item id, so the item id is
                                    // recorded here rather than a price id.
                                    lstintItemsPrice.Add(ItPrice.ItemId);
                                }
                            }


                            // Price list 2 takes the wholesale sell price, with an empty cell
                            // treated as 0, and reuses the retail buy price.
                            var sellPriceb = (range.Cells[i3, dic["سعر البيع جملة"]] as Microsoft.Office.Interop.Excel.Range).Value2;
                            var buyPriceb = buyPricea;

                            if (sellPriceb == null)
                                sellPriceb = 0.0;

                            if (!sellPriceb.GetType().ToString().Contains("Double") && !Global.Functions.UtilTryParse.DoubleTryParse(sellPriceb.ToString()))
                            {
                                isStopExport = true;
                                errorText += "سطر" + i3 + " تأكد من سعر البيع للجملة للصنف ( " + ItemName + " )" + Environment.NewLine;
                                break;
                            }
                            if (!buyPriceb.GetType().ToString().Contains("Double") && !Global.Functions.UtilTryParse.DoubleTryParse(buyPriceb.ToString()))
                            {
                                isStopExport = true;
                                errorText += "سطر" + i3 + " تأكد من سعر الشراء للصنف ( " + ItemName + " )" + Environment.NewLine;
                                break;
                            }


                            Double.TryParse(sellPriceb.ToString(), out SellPrice);
                            Double.TryParse(buyPriceb.ToString(), out Invprice);


                            isedit = false;
                            ItPrice = ItemsPrices.retreiveItemsPrice(2, it.ItemId, itemunit, null);
                            if (ItPrice == null)
                                ItPrice = new ItemsPrices();
                            else
                                isedit = true;

                            ItPrice.PriceListId = 2;
                            ItPrice.ItemId = it.ItemId;
                            ItPrice.SellPrice = SellPrice;
                            ItPrice.BuyPrice = Invprice;
                            ItPrice.itemunit = itemunit;

                            if (isIncludeNewPrice)
                            {
                                if (isedit)
                                {
                                    ItPrice.update();
                                }
                                else
                                {
                                    ItPrice.insert(null);
                                    lstintItemsPrice.Add(ItPrice.ItemId);
                                }
                            }


                            // Existing items skip the stock step unless the update-quantity option
                            // is set.
                            if (!isAdd && !isUpdateQuantityItems)
                            {
                                i3++;
                                continue;
                            }


                            noprice = 0;
                            Double.TryParse(qty.ToString(), out noprice);

                            det = new InvoicesDet();

                            // For a_multiply items the line quantity is the sheet quantity times
                            // the multiplier in prop1. For example, quantity 3 with prop1 "4"
                            // gives Col1 3, Col2 4 and Quantity 12.
                            if (ItemType == "a_multiply")
                            {
                                double temp_multiply_Count = 0;
                                Double.TryParse(it.prop1, out temp_multiply_Count);

                                det.Col1 = noprice;
                                det.Col2 = temp_multiply_Count;
                                det.Quantity = (noprice) * (temp_multiply_Count);
                            }
                            else
                            {
                                det.Quantity = noprice;
                            }

                            det.Status = "B";
                            // ItPrice now holds the list-2 record, whose BuyPrice was set from the
                            // sheet's buy price, so lines are valued at cost.
                            det.Price = ItPrice.BuyPrice;
                            det.StoreId = 1;
                            det.Used = 0;
                            det.theItemId = it.ItemId;

                            // For existing items the current free quantity is subtracted, so the
                            // line becomes the change needed to reach the sheet quantity. A sheet
                            // value of 10 against stock of 14 gives −4, a sell line; against stock
                            // of 6 it gives +4, a buy line. New items get their full quantity as a
                            // buy line.
                            if (!isAdd)
                                det.Quantity -= InvoicesDet.FreeQuantityItem(it.ItemId, 0, "", "", "", "");

                            // A zero difference produces no line at all.
                            if (det.Quantity != 0)
                            {
                                if (!isAdd && det.Quantity < 0)
                                {
                                    SellData = true;
                                    lstInvSellDet.Add(det);

                                    // When pending lines reach count1, they become one invoice
                                    // whose total is the absolute value of the sum of quantity ×
                                    // price, and the pending list is cleared.
                                    if (lstInvSellDet.Count >= count1)
                                    {
                                        var newInv = new Invoices();
                                        newInv.InvoiceNote = "";
                                        newInv.ManualId = "";
                                        newInv.DiscountValue = "0";

                                        newInv.GetDate = GlobalVars.NowDate;

                                        newInv.invoiceType = "Sell";
                                        newInv.theProjectId = 1;

                                        newInv.totValue = Math.Abs(lstInvSellDet.Sum(d => (d.Quantity) * (d.Price)));
                                        newInv.InvoiceDetailList.AddRange(lstInvSellDet);
                                        lstInvSell.Add(newInv);
                                        lstInvSellDet.Clear();
                                        newInv = null;
                                    }

                                }
                                else
                                {
                                    BuyData = true;
                                    lstInvBuyDet.Add(det);

                                    // With count1 = 50 and 120 buy lines, two invoices of 50 are
                                    // made here, and the remaining 20 are appended after the loop
                                    // to the second one, giving 70. With only 20 lines, they go to
                                    // the empty invoice created at the '#' row.
                                    if (lstInvBuyDet.Count >= count1)
                                    {
                                        var newInv = new Invoices();
                                        newInv.InvoiceNote = "";
                                        newInv.ManualId = "";
                                        newInv.DiscountValue = "0";

                                        newInv.GetDate = GlobalVars.NowDate;

                                        newInv.invoiceType = "Buy";
                                        newInv.theProjectId = 1;

                                        newInv.totValue = Math.Abs(lstInvBuyDet.Sum(d => (d.Quantity) * (d.Price)));
                                        newInv.InvoiceDetailList.AddRange(lstInvBuyDet);
                                        lstInvBuy.Add(newInv);
                                        lstInvBuyDet.Clear();
                                        newInv = null;
                                    }

                                }
                            }
                            ItPrice = null;
                        }

                        i3++;
                    }

                    // On a stop, the items and prices this run inserted are deleted in reverse
                    // order, the collected errors are written to ErrorFile.txt, and the method
                    // returns. The finally block still runs and reports failure.
                    if (isStopExport)
                    {
                        for (int i = lstint.Count - 1; i >= 0; i--)
                        {
                            Classes.Items.Permenantdelete(lstint[i]);
                        }
                        for (int i = lstintItems.Count - 1; i >= 0; i--)
                        {
                            Classes.Items.Permenantdelete(lstintItems[i]);
                        }
                        for (int i = lstintItemsPrice.Count - 1; i >= 0; i--)
                        {
                            ItemsPrices.Permenantdelete(lstintItemsPrice[i].ToString());
                        }

                        if (!string.IsNullOrWhiteSpace(errorText))
                        {
                            Global.Functions.TextErrorFile(PP, errorText, "ErrorFile.txt");
                        }
                        return;
                    }


                    // Invoices are saved only when no stop occurred. Pending lines are first
                    // appended to the last invoice in each list, and that invoice's total is
                    // recomputed over all its lines.
                    if (BuyData)
                    {
                        if (lstInvBuyDet.Count > 0)
                        {
                            lstInvBuy[lstInvBuy.Count - 1].InvoiceDetailList.AddRange(lstInvBuyDet);
                            lstInvBuy[lstInvBuy.Count - 1].totValue = Math.Abs(lstInvBuy[lstInvBuy.Count - 1].InvoiceDetailList.Sum(d => (d.Quantity) * (d.Price)));
                        }
                        lstInvBuy.ForEach(inv => inv.InsertInvoice(FormType._ADD, "", null, 0.0, 0.0, "0", "0", 1, 1.0, 0, 1, null, false, true, "", 0.0, null, ""));
                    }
                    if (SellData)
                    {
                        if (lstInvSellDet.Count > 0)
                        {
                            lstInvSell[lstInvSell.Count - 1].InvoiceDetailList.AddRange(lstInvSellDet);
                            lstInvSell[lstInvSell.Count - 1].totValue = Math.Abs(lstInvSell[lstInvSell.Count - 1].InvoiceDetailList.Sum(d => (d.Quantity) * (d.Price)));
                        }
                        lstInvSell.ForEach(inv => inv.InsertInvoice(FormType._ADD, "", null, 0.0, 0.0, "0", "0", 1, 1.0, 0, 1, null, false, true, "", 0.0, null, ""));
                    }

                    // Price lists 1 and 2 are created with default names when the name retrieved
                    // for them is blank.
                    PriceLists priceList = new PriceLists();
                    priceList.retreivePriceList(1);
                    if (string.IsNullOrWhiteSpace(priceList.PriceListString))
                    {
                        priceList.PriceListString = "قائمة الأسعار الأولى";
                        priceList.insert();
                    }
                    // The name is cleared before the second lookup, so list 1's name cannot make
                    // list 2 look present.
                    priceList.PriceListString = "";
                    priceList.retreivePriceList(2);
                    if (string.IsNullOrWhiteSpace(priceList.PriceListString))
                    {
                        priceList.PriceListString = "قائمة الأسعار الثانية";
                        priceList.insert();
                    }
                    priceList = null;
                }
                catch (Exception ex)
                {
                    isStopExport = true;

                    for (int i = lstint.Count - 1; i >= 0; i--)
                    {
                        Classes.Items.Permenantdelete(lstint[i]);
                    }

                    for (int i = lstintItems.Count - 1; i >= 0; i--)
                    {
                        Classes.Items.Permenantdelete(lstintItems[i]);
                    }

                    for (int i = lstintItemsPrice.Count - 1; i >= 0; i--)
                    {
                        ItemsPrices.Permenantdelete(lstintItemsPrice[i].ToString());
                    }
                }
                finally
                {
                    try
                    {
                        // Closes the workbook without saving, quits Excel and releases the COM
                        // references.
                        xlWorkbook.Close(0);
                        xlApp.Quit();

                        releaseObject(xlWorkSheet);
                        releaseObject(xlWorkbook);
                        releaseObject(xlApp);



                        // The EXCEL process started here is killed to remove the instance that Quit
                        // may leave behind.
                        var xlp = StartedExcel();
                        if (xlp != null && !xlp.HasExited)
                            xlp.Kill();

                        xlp = null;
                    }
                    catch { }

                    // The first argument reports success, choosing between the success text and
                    // the text that points the user to the error file.
                    EndProgressDialog(!isStopExport, "تم الاستيراد بنجاح", "افتح ملف الأخطاء على سطح المكتب");
                }
            }
        }
    }
}
