/*
 * Imports an Excel sheet as purchase ("Buy") invoices charged to the current user's default
 * capital account, with one routine for plain items and one for serialised items. Each routine
 * reads the first sheet and merges consecutive rows that share name, price and colour into a
 * single detail line whose quantities are summed. It checks every item against its type before
 * anything is written, so a bad row stops the import with nothing saved. The detail lines are then
 * split into invoices of at most the configured count. The serial routine keeps each line's serial
 * rows by a running line number and saves them after the invoice that owns that line.
 */
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;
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

using System.Management;

namespace SelveLor.Home
{
    public partial class ExportingForm : Form
    {
        /// <summary>
        /// Adds item quantities through buy invoices; the sheet needs name, price, colour and
        /// quantity columns.
        /// </summary>
        private async void btn_ExcelItems24_Click(object sender, EventArgs e)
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
            // The capital account becomes the account of every created invoice, so the import
            // cannot go on without it.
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
            // Upper limit of detail lines per saved invoice, read from a system option and used as
            // the chunk size below.
            int cnt = int.Parse(SystemOptions.GetVal("Import-Invoice-Det-Count"));
            int detId = 0;
            ItemsTypes24 itemType = null;
            foreach (DataRow row in getTbl.Rows)
            {
                // Rows with a blank name are skipped entirely in this routine, so their quantity
                // is not added to the previous line.
                if (string.IsNullOrWhiteSpace(row["الاسم"].ToString().Trim())) continue;
                // A new detail line starts whenever name, price or colour differs from the
                // previous kept row. Only consecutive matches merge: rows A, A, B, A give three
                // lines, with the two leading A rows summed.
                if (itName != row["الاسم"].ToString().Trim() || string.IsNullOrWhiteSpace(row["الاسم"].ToString().Trim()) || itPrice != row["السعر"].ToString().Trim() || itColor != row["اللون"].ToString().Trim())
                {
                    detId++;
                    if (!string.IsNullOrWhiteSpace(row["الاسم"].ToString().Trim())) itName = row["الاسم"].ToString().Trim();
                    itPrice = row["السعر"].ToString().Trim();
                    itColor = row["اللون"].ToString().Trim();
                    // An unknown item name returns at once; since nothing is saved until after the
                    // loop, earlier rows are not saved either.
                    itId = Classes.Items.retreiveItemId(itName);
                    if (string.IsNullOrWhiteSpace(itId))
                    {
                        BeautifulDialog.ShowError("غير موجود", itName);
                        return;
                    }
                    itemType = ItemsTypes24.retreiveItemsType(Classes.Items.retreiveItemType(itId));
                    // A colour is only allowed when the item's type supports colours. If the type
                    // lookup gives null, the comparison is false and the row passes.
                    if (!string.IsNullOrWhiteSpace(itColor) && itemType?.Color == Enums.Color.None)
                    {
                        BeautifulDialog.ShowError("تأكد من نوع الصنف (الوان)", itName);
                        return;
                    }

                    invDet = new InvoicesDet();
                    invDet.theItemId = itId;
                    // Prefixing "0" lets an empty price cell become 0, while "12.5" becomes
                    // "012.5", which is 12.5.
                    invDet.Price = System.Convert.ToDouble("0" + itPrice);
                    invDet.StoreId = int.Parse(Global.UserParameter.CurrentUser.DefStore);
                    invDet.UnitId = int.Parse(ItemUnitEquivalent.ItemUnitEquivId(itId, "1"));
                    invDet.Color = itColor;
                    inv.InvoiceDetailList.Add(invDet);
                }
                string serialQ = row["الكمية"].ToString().Trim();
                // Runs for every kept row, including the one that opened the line, so a merged
                // line's quantity is the sum of all its rows.
                invDet.Quantity += System.Convert.ToDouble("0" + serialQ);
            }
            if (inv.InvoiceDetailList.Count > 0)
            {
                // Splits the lines into invoices of up to cnt lines each. For example, 25 lines
                // with cnt 10 give invoices of 10, 10 and 5 lines.
                for (int i = 0; i < inv.InvoiceDetailList.Count; i += cnt)
                {
                    Invoices inv2 = new Invoices();
                    inv2.invoiceType = inv.invoiceType;
                    inv2.theAccountId = inv.theAccountId;
                    inv2.InvoiceDetailList = inv.InvoiceDetailList.Skip(i).Take(cnt).ToList();
                    if (inv2.InvoiceDetailList.Count == 0) break;
                    // Each invoice total covers only its own chunk, as quantity times price summed
                    // over its lines.
                    inv2.totValue = inv2.InvoiceDetailList.Sum(it => it.Quantity * it.Price);

                    await inv2.InsertInvoiceAsync(Enums.FormType._ADD);
                }
                BeautifulDialog.Show("رسالة", "تم استيراد الأصناف بنجاح", DialogType.Success);
            }
        }

        /// <summary>
        /// Same flow as the item import, with an extra serial column; each row becomes one serial
        /// record attached to its detail line.
        /// </summary>
        private async void btn_ExcelShoes24_Click(object sender, EventArgs e)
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
                // Unlike the item import, a row with a blank name is kept if it has a serial.
                // Through the blank-name test below, each such row opens its own line for the last
                // named item.
                if (string.IsNullOrWhiteSpace(row["الاسم"].ToString().Trim()))
                    if (string.IsNullOrWhiteSpace(row["السيريال"].ToString())) continue;
                if (itName != row["الاسم"].ToString().Trim() || string.IsNullOrWhiteSpace(row["الاسم"].ToString().Trim()) || itPrice != row["السعر"].ToString().Trim() || itColor != row["اللون"].ToString().Trim())
                {
                    detId++;
                    if (!string.IsNullOrWhiteSpace(row["الاسم"].ToString().Trim())) itName = row["الاسم"].ToString().Trim();
                    itPrice = row["السعر"].ToString().Trim();
                    itColor = row["اللون"].ToString().Trim();
                    itId = Classes.Items.retreiveItemId(itName);
                    if (string.IsNullOrWhiteSpace(itId))
                    {
                        BeautifulDialog.ShowError("غير موجود", itName);
                        return;
                    }
                    itemType = ItemsTypes24.retreiveItemsType(Classes.Items.retreiveItemType(itId));
                    // The item's type must be serial-tracked. A null type lookup does not match
                    // None, so it passes this check.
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
                    // The key matches the detail line just added, so dictS holds one serial list
                    // per line, keyed 1, 2, 3 in line order.
                    dictS.Add(detId, new List<ItemSerialNew>());
                }
                string serialNO = row["السيريال"].ToString();
                string serialQ = row["الكمية"].ToString().Trim();
                // Serial text is used untrimmed, while quantity is trimmed and parsed with the
                // same "0" prefix as the price.
                taka = new ItemSerialNew();
                taka.ItemId = itId;
                taka.SerialString = serialNO;
                taka.Quantity = System.Convert.ToDouble("0" + serialQ);
                invDet.Quantity += taka.Quantity;
                // The serial is filed under the current line, so rows merged into one line share a
                // single list.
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

                    // The invoice must be saved first, because its InvoiceId is what links the
                    // serial records below.
                    await inv2.InsertInvoiceAsync(Enums.FormType._ADD);

                    int detId2 = 0;
                    // Takes the same window of dictionary entries as the detail lines in this
                    // invoice, so the serials go with the lines of this chunk.
                    foreach (var item1 in dictS.Skip(i).Take(cnt).ToList())
                    {
                        // Line numbers restart at 1 in each invoice, giving each serial its
                        // position within the newly saved invoice, not in the whole sheet.
                        detId2++;
                        foreach (var item in item1.Value)
                        {
                            // Works on a copy, so the stored serial objects keep their original
                            // fields while the copy gets this invoice's ids.
                            ItemSerialNew takaX = Functions.CopyObject(item);
                            takaX.InvId = inv2.InvoiceId;
                            takaX.DetId = detId2;
                            takaX.InvType = inv2.invoiceType;
                            // Both L fields are cleared to 0 on every saved serial.
                            takaX.LInvId = takaX.LDetId = 0;

                            // Insert or update is chosen by SerialId, where 0 means the record is
                            // inserted as new.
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
    }
}
