using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;
using AxFP_CLOCKLib;
using ExcelDataReader;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using System.Xml.Serialization;
using SelveLor.Home;
using SelveLor;
using Application = System.Windows.Forms.Application;

using Microsoft.Win32;
using System.Management;

namespace SelveLor.Home
{
    public partial class ExportingForm : Form
    {
        private async void button5_Click(object sender, EventArgs e)
        {
            // These imports run only when the ITQAN 24 system is selected.
            if (!Vars.ITQAN2024)
            {
                BeautifulDialog.ShowError("خطأ", "Change System to ITQAN 24");
                return;
            }
            DataTable getTbl = null;
            using (OpenFileDialog openFileDialog = new OpenFileDialog
            {
                Filter = "Excel Files|*.xlsx;*.xls|All Files|*.*",
                Title = "Select Excel file"
            })
            {
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                    getTbl = ReadExcelToDataTable(openFileDialog.FileName, sheetIndex: 0);
            }
            if (getTbl == null)
            {
                BeautifulDialog.ShowError("خطأ", "لا يوجد بيانات");
                return;
            }
            // The capital account is the invoice account, so imports cannot proceed without it.
            if (string.IsNullOrWhiteSpace(Global.UserParameter.CurrentUser.DefCapitalAcc))
            {
                BeautifulDialog.ShowError("خطأ", "أدخل حساب رأس المال في الخيارات الافتراضية");
                return;
            }
            Invoices inv = new Invoices();
            inv.invoiceType = "Buy";
            inv.theAccountId = UserParameter.CurrentUser.DefCapitalAcc;
            InvoicesDet invDet = null;
            string itName = "";
            string itPrice = "";
            string itColor = "";
            string itId = "";
            int cnt = int.Parse(SystemOptions.GetVal("Import-Invoice-Det-Count"));
            int detId = 0;
            ItemsTypes24 itemType = null;
            foreach (DataRow row in getTbl.Rows)
            {
                if (string.IsNullOrWhiteSpace(row["الاسم"].ToString().Trim())) continue;
                // A new detail line starts whenever the name, price or colour differs from the
                // previous kept row. Consecutive rows with the same three values add their
                // quantities to one line, but the same item appearing again later becomes a
                // separate line.
                if (itName != row["الاسم"].ToString().Trim() || string.IsNullOrWhiteSpace(row["الاسم"].ToString().Trim()) || itPrice != row["السعر"].ToString().Trim() || itColor != row["اللون"].ToString().Trim())
                {
                    detId++;
                    if (!string.IsNullOrWhiteSpace(row["الاسم"].ToString().Trim())) itName = row["الاسم"].ToString().Trim();
                    itPrice = row["السعر"].ToString().Trim();
                    itColor = row["اللون"].ToString().Trim();
                    // The import stops at the first name not found. Nothing has been saved yet,
                    // because all inserts happen after the loop.
                    itId = Items.retreiveItemId(itName);
                    if (string.IsNullOrWhiteSpace(itId))
                    {
                        BeautifulDialog.ShowError("غير موجود", itName);
                        return;
                    }
                    itemType = ItemsTypes24.retreiveItemsType(Items.retreiveItemType(itId));
                    // A colour in the sheet is accepted only for items whose type allows colours.
                    if (!string.IsNullOrWhiteSpace(itColor) && itemType?.Color == Enums.Color.None)
                    {
                        BeautifulDialog.ShowError("تأكد من نوع الصنف (الوان)", itName);
                        return;
                    }

                    invDet = new InvoicesDet();
                    invDet.theItemId = itId;
                    // The "0" prefix makes an empty cell parse as 0. A value of "12.5" becomes
                    // "012.5", which is 12.5.
                    invDet.Price = System.Convert.ToDouble("0" + itPrice);
                    invDet.StoreId = int.Parse(Global.UserParameter.CurrentUser.DefStore);
                    // The detail uses the item's unit equivalence for unit "1".
                    invDet.UnitId = int.Parse(ItemUnitEquivalent.ItemUnitEquivId(itId, "1"));
                    invDet.Color = itColor;
                    inv.InvoiceDetailList.Add(invDet);
                }
                string serialQ = row["الكمية"].ToString().Trim();
                invDet.Quantity += System.Convert.ToDouble("0" + serialQ);
            }
            if (inv.InvoiceDetailList.Count > 0)
            {
                // Details are split into invoices of at most cnt lines. For example, 25 details
                // with cnt 10 give invoices of 10, 10 and 5 lines.
                for (int i = 0; i < inv.InvoiceDetailList.Count; i += cnt)
                {
                    Invoices inv2 = new Invoices();
                    inv2.invoiceType = inv.invoiceType;
                    inv2.theAccountId = inv.theAccountId;
                    inv2.InvoiceDetailList = inv.InvoiceDetailList.Skip(i).Take(cnt).ToList();
                    if (inv2.InvoiceDetailList.Count == 0) break;
                    // Each batch's total is the sum of quantity × price over its own lines only.
                    // For example, 3 × 12.5 plus 2 × 4 gives 45.5.
                    inv2.totValue = inv2.InvoiceDetailList.Sum(it => it.Quantity * it.Price);

                    await inv2.InsertInvoiceAsync(Enums.FormType._ADD);
                }
                BeautifulDialog.Show("رسالة", "تم استيراد الأصناف بنجاح", DialogType.Success);
            }
        }

        private async void button6_Click(object sender, EventArgs e)
        {
            if (!Vars.ITQAN2024)
            {
                BeautifulDialog.ShowError("خطأ", "Change System to ITQAN 24");
                return;
            }
            DataTable getTbl = null;
            using (OpenFileDialog openFileDialog = new OpenFileDialog
            {
                Filter = "Excel Files|*.xlsx;*.xls|All Files|*.*",
                Title = "Select Excel file"
            })
            {
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                    getTbl = ReadExcelToDataTable(openFileDialog.FileName, sheetIndex: 0);
            }
            if (getTbl == null)
            {
                BeautifulDialog.ShowError("خطأ", "لا يوجد بيانات");
                return;
            }
            if (string.IsNullOrWhiteSpace(Global.UserParameter.CurrentUser.DefCapitalAcc))
            {
                BeautifulDialog.ShowError("خطأ", "أدخل حساب رأس المال في الخيارات الافتراضية");
                return;
            }
            Invoices inv = new Invoices();
            inv.invoiceType = "Buy";
            inv.theAccountId = UserParameter.CurrentUser.DefCapitalAcc;
            InvoicesDet invDet = null;
            ItemSerialNew taka = null;
            string itName = "";
            string itPrice = "";
            string itColor = "";
            string itId = "";
            int cnt = int.Parse(SystemOptions.GetVal("Import-Invoice-Det-Count"));
            Dictionary<int, List<ItemSerialNew>> dictS = new Dictionary<int, List<ItemSerialNew>>();
            int detId = 0;
            ItemsTypes24 itemType = null;
            foreach (DataRow row in getTbl.Rows)
            {
                // A row with a blank name is kept only if it has a serial. It then counts as a
                // continuation of the previous item: itName keeps its old value, and the
                // blank-name test below is true, so each such row opens its own detail line for
                // that item.
                if (string.IsNullOrWhiteSpace(row["الاسم"].ToString().Trim()))
                    if (string.IsNullOrWhiteSpace(row["السيريال"].ToString())) continue;
                if (itName != row["الاسم"].ToString().Trim() || string.IsNullOrWhiteSpace(row["الاسم"].ToString().Trim()) || itPrice != row["السعر"].ToString().Trim() || itColor != row["اللون"].ToString().Trim())
                {
                    detId++;
                    if (!string.IsNullOrWhiteSpace(row["الاسم"].ToString().Trim())) itName = row["الاسم"].ToString().Trim();
                    itPrice = row["السعر"].ToString().Trim();
                    itColor = row["اللون"].ToString().Trim();
                    itId = Items.retreiveItemId(itName);
                    if (string.IsNullOrWhiteSpace(itId))
                    {
                        BeautifulDialog.ShowError("غير موجود", itName);
                        return;
                    }
                    itemType = ItemsTypes24.retreiveItemsType(Items.retreiveItemType(itId));
                    // This import accepts only items whose type carries serials.
                    if (itemType?.Serial == Enums.Serial.None)
                    {
                        BeautifulDialog.ShowError("تأكد من نوع الصنف (سيريال)", itName);
                        return;
                    }
                    if (!string.IsNullOrWhiteSpace(itColor) && itemType?.Color == Enums.Color.None)
                    {
                        BeautifulDialog.ShowError("تأكد من نوع الصنف (الوان)", itName);
                        return;
                    }
                    invDet = new InvoicesDet();
                    invDet.theItemId = itId;
                    invDet.Price = System.Convert.ToDouble("0" + itPrice);
                    invDet.StoreId = int.Parse(Global.UserParameter.CurrentUser.DefStore);
                    invDet.UnitId = int.Parse(ItemUnitEquivalent.ItemUnitEquivId(itId, "1"));
                    invDet.Color = itColor;
                    inv.InvoiceDetailList.Add(invDet);
                    // Serial lists are keyed by detId, which runs 1, 2, 3 in the same order the
                    // details are added. The batching loop below pairs them with each invoice
                    // batch by position.
                    dictS.Add(detId, new List<ItemSerialNew>());
                }
                string serialNO = row["السيريال"].ToString();
                string serialQ = row["الكمية"].ToString().Trim();
                taka = new ItemSerialNew();
                taka.ItemId = itId;
                taka.SerialString = serialNO;
                taka.Quantity = System.Convert.ToDouble("0" + serialQ);
                invDet.Quantity += taka.Quantity;
                dictS[detId].Add(taka);
            }
            if (inv.InvoiceDetailList.Count > 0)
            {
                for (int i = 0; i < inv.InvoiceDetailList.Count; i += cnt)
                {
                    Invoices inv2 = new Invoices();
                    inv2.invoiceType = inv.invoiceType;
                    inv2.theAccountId = inv.theAccountId;
                    inv2.InvoiceDetailList = inv.InvoiceDetailList.Skip(i).Take(cnt).ToList();
                    if (inv2.InvoiceDetailList.Count == 0) break;
                    inv2.totValue = inv2.InvoiceDetailList.Sum(it => it.Quantity * it.Price);

                    await inv2.InsertInvoiceAsync(Enums.FormType._ADD);

                    int detId2 = 0;
                    // The same Skip/Take window as the details, so each batch's serial lists line
                    // up with inv2's detail lines.
                    foreach (var item1 in dictS.Skip(i).Take(cnt).ToList())
                    {
                        detId2++;
                        foreach (var item in item1.Value)
                        {
                            // A copy is saved so the stored template in dictS keeps its original
                            // fields.
                            ItemSerialNew takaX = item.CopyObject();
                            // InvoiceId is read only after InsertInvoiceAsync, so the serials
                            // attach to the invoice just saved.
                            takaX.InvId = inv2.InvoiceId;
                            // DetId restarts at 1 for every invoice. It is the detail's position
                            // inside inv2, not inside the whole sheet.
                            takaX.DetId = detId2;
                            takaX.InvType = inv2.invoiceType;
                            takaX.LDetId = takaX.LInvId = 0;

                            if (takaX.SerialId == 0)
                                await takaX.Insert();
                            else
                                await takaX.Update();
                        }
                    }
                    if (i >= inv.InvoiceDetailList.Count) break;
                }
                BeautifulDialog.Show("رسالة", "تم استيراد السيريالات بنجاح", DialogType.Success);
            }
        }
        private async void button7_Click(object sender, EventArgs e)
        {
            if (!Vars.ITQAN2024)
            {
                BeautifulDialog.ShowError("خطأ", "Change System to ITQAN 24");
                return;
            }
            using (OpenFileDialog openFileDialog = new OpenFileDialog
            {
                Filter = "Excel Files|*.xlsx;*.xls|All Files|*.*",
                Title = "اختر ملف الإكسل"
            })
            {
                if (openFileDialog.ShowDialog() != DialogResult.OK)
                    return;

                Microsoft.Office.Interop.Excel.Application excelApp = null;
                Microsoft.Office.Interop.Excel.Workbook workbook = null;
                Microsoft.Office.Interop.Excel.Worksheet worksheet = null;
                Microsoft.Office.Interop.Excel.Range usedRange = null;
                try
                {
                    bool ui = false;

                    string note = "";

                    excelApp = new Microsoft.Office.Interop.Excel.Application();
                    workbook = excelApp.Workbooks.Open(openFileDialog.FileName);
                    worksheet = workbook.Sheets[1];  // Get the first worksheet
                    usedRange = worksheet.UsedRange;

                    string dbName = "";
                    string accName = "";
                    string currName = "";
                    double cur_Val = 0;

                    Money m = null;
                    Currency currCurrency = null;
                    Check theCheck = null;
                    Bank theBank = null;

                    int cnter = 0;

                    object cell1 = null;
                    object cell2 = null;
                    object cell3 = null;
                    object cell_0 = null;

                    Dictionary<string, Money> dic = new Dictionary<string, Money>();

                    MoneyDet detD = null, detC = null;
                    string oo = "";
                    Accounts acc = null;
                    string b = "";
                    Accounts a = null;

                    Currency currX = null;

                    for (int row = 1; row <= usedRange.Rows.Count; row++)
                    {
                        cell1 = (usedRange.Cells[row, 1] as Microsoft.Office.Interop.Excel.Range).Value;
                        cell2 = (usedRange.Cells[row, 2] as Microsoft.Office.Interop.Excel.Range).Value;
                        cell3 = (usedRange.Cells[row, 3] as Microsoft.Office.Interop.Excel.Range).Value;
                        cell_0 = (usedRange.Cells[row, 0] as Microsoft.Office.Interop.Excel.Range).Value;

                        // A header row with "حساب", "عملة" and "القيمة" starts an account block.
                        // Column 1 holds the account id, which becomes the key. Every block with
                        // the same id adds to one Money entry, so each account gets a single
                        // balance document.
                        if (cell_0?.ToString()?.Trim() == "حساب" && cell2?.ToString()?.Trim() == "عملة" && cell3?.ToString()?.Trim() == "القيمة")
                        {
                            dbName = cell1?.ToString()?.Trim();
                            accName = cell_0?.ToString()?.Trim();
                            if (!dic.ContainsKey(dbName))
                                dic[dbName] = new Money() { State = Enums.FormType._ADD, Type = Enums.MoneyType.Payment, UserDate = DateTime.Now, AccTime = DateTime.Now, BalTimeDate = DateTime.Now };
                            m = dic[dbName];
                        }

                        // "النقدي" in column 1 opens the cash section. Rows are read only while ui
                        // is true, until a column-3 "الرصيد" row closes it.
                        if (cell1?.ToString()?.Trim() == "النقدي")
                        {
                            ui = true;
                            continue;
                        }

                        if (cell3?.ToString()?.Trim() == "الرصيد")
                            ui = false;

                        if (!ui) continue;

                        currName = cell2.ToString().Trim();
                        if (string.IsNullOrWhiteSpace(currName)) continue;
                        // This lenient value is overwritten by the strict parse below. A bad
                        // number stops the whole import before any balance is saved.
                        cur_Val = System.Convert.ToDouble("0" + cell3.ToString().Trim());

                        try
                        {
                            cur_Val = System.Convert.ToDouble(cell3.ToString().Trim());
                        }
                        catch (Exception e1)
                        {
                            BeautifulDialog.ShowError($"خطأ في سطر {row}", e1.Message + "\n" + cell3, RightToLeft.No);
                            return;
                        }

                        currCurrency = Currency.selectData_Name(currName);
                        if (currCurrency == null)
                        {
                            BeautifulDialog.ShowError("خطأ", "العملة (" + currName + ") غير مسجلة");
                            // An unknown currency shows a message and skips only this row. The
                            // rest of the sheet continues.
                            continue;
                        }

                        detD = new MoneyDet();
                        // DetId numbers detail lines 1, 2, 3 within each account's Money.
                        detD.DetId = m.DetList.Count + 1;
                        detD.State = Enums.FormType._ADD;
                        detD.OppAccountType = 1;
                        try
                        {
                            // The opposite account is taken from an existing debit detail at rate
                            // 1 if one is present. Otherwise the capital account is used.
                            detC = m.DetList.FirstOrDefault(it => it.CurrVal == 1 && it.Debit == 1);
                        }
                        catch (Exception ex)
                        {
                            BeautifulDialog.ShowError("خطأ", "استعلام لأكثر من صف");
                            return;
                        }

                        detD.OppAccountId = detC != null ? detC.AccountId : UserParameter.CurrentUser.DefCapitalAcc;
                        detD.AccountType = 1;
                        detD.CurrId = int.Parse(currCurrency.CurrId);
                        detD.CurrVal = currCurrency.CurrVal;
                        detD.Val = cur_Val;
                        detD.Debit = 1;
                        oo = Accounts.retreiveParentAccountId(UserParameter.CurrentUser.DefCapitalAcc);
                        acc = Accounts.selectData2(detD.OppAccountId, 1, detD.CurrId);
                        // When the capital account's parent is 24, or the account is not indexed,
                        // the capital account's indexed id is set as the opposite index.
                        if (oo == $"{24}" || acc.IndexedAcc == 0)
                            detD.OppIndexedAcc = Accounts.retreiveIndexedAccId(UserParameter.CurrentUser.DefCapitalAcc) ?? "";
                        b = Accounts.retreiveParentAccountId(detD.OppAccountId);
                        if (b == $"{25}" || acc.IndexedAcc == 0)
                            detD.OppIndexedAcc2 = Accounts.retreiveIndexedAccId(UserParameter.CurrentUser.DefCapitalAcc) ?? "";

                        detD.AccountId = dbName;
                        a = Accounts.selectData2(detD.AccountId, 1, detD.CurrId);
                        // An account that is not indexed gets its indexed id filled from dbName.
                        if (a.IndexedAcc == 0)
                            detD.IndexedAcc = Accounts.retreiveIndexedAccId(dbName);

                        // Each detail adds two linking entries: one for the document itself and
                        // one for this detail.
                        LinkingQueryList lstD = new LinkingQueryList(m, null);
                        m.listLinkingQuery.Add(lstD);

                        LinkingQueryList lstC = new LinkingQueryList(m, detD);
                        m.listLinkingQuery.Add(lstC);

                        m.DetList.Add(detD);

                        currX = Currency.selectData(UserParameter.CurrentUser.DefCurr);
                        // The total is kept in the user's default currency. For example, Val 100
                        // at CurrVal 1500 with a default CurrVal of 1 adds 150000.
                        m.totValue += System.Convert.ToDouble(detD.Val * detD.CurrVal / currX.CurrVal);
                    }
                    foreach (var item in dic.Values)
                    {
                        cnter++;
                        await item.InsertBalance(Enums.FormType._ADD);
                        // After every second saved balance the loop waits one second, so with five
                        // accounts it pauses twice.
                        if (cnter % 2 == 0)
                            await Task.Delay(1000);
                    }

                    BeautifulDialog.Show("رسالة", "تم الاستيراد بنجاح");
                }
                catch (Exception ex)
                {
                    BeautifulDialog.ShowError("خطأ", ex.Message + "\n" + ex.GetFilteredStackTrace());
                }
                finally
                {
                    // COM objects are released from innermost to outermost. The workbook is closed
                    // and Excel quit, so no Excel process stays running after an error or a
                    // return.
                    if (usedRange != null) Marshal.ReleaseComObject(usedRange);
                    if (worksheet != null) Marshal.ReleaseComObject(worksheet);
                    if (workbook != null)
                    {
                        workbook.Close();
                        Marshal.ReleaseComObject(workbook);
                    }
                    if (excelApp != null)
                    {
                        excelApp.Quit();
                        Marshal.ReleaseComObject(excelApp);
                    }
                }
            }
        }
    }
}
