/*
 * Imports asset rows from the first worksheet of a chosen .xlsx file through Excel automation,
 * checks every row, and writes the resulting money entries and resources to the database only
 * after all rows have passed. NewExcel records the id of the EXCEL process it started in excelPid,
 * and the cleanup code later uses StartedExcel to kill only that process. The two check-import
 * buttons first confirm that a default account is set and then hand off to CheckImport with a
 * direction flag. itemEquivelant creates or updates the unit-equivalent record for an item.
 */
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Welcome;
using System.Threading.Tasks;

namespace SelveLor.Home
{
    public partial class ExportingForm : Form
    {
        /// <summary>
        /// Creates or updates the unit-equivalent record for itemid and unit, and does nothing when
        /// unit is null. An existing record is looked up first. If the lookup returns null, or
        /// throws and the error is swallowed, the fresh instance from the line below is kept, and
        /// the insert path is taken.
        /// </summary>
        private void itemEquivelant(string unit, string itemid, string Barcode, double Quantity, bool AutoBarcode = false)
        {
            if (unit != null)
            {
                ItemUnitEquivalent theItemUnit = new ItemUnitEquivalent();

                try
                {

                    theItemUnit = ItemUnitEquivalent.RetreiveItemUnitEquiv(itemid, unit, null);

                    if (theItemUnit == null)
                        theItemUnit = new ItemUnitEquivalent();

                }
                catch {  }



                // With AutoBarcode, the Barcode passed in is replaced by the item id followed by
                // the quantity, padded on the left with '0' to at least four characters. Itemid
                // "15" with Quantity 3 gives "15" + "0003" = "150003". Longer quantities are not
                // cut, so 12345 gives "1512345".
                if (AutoBarcode)
                {
                    string BC = itemid + (Quantity.ToString()
                         .PadLeft(4, '0'));

                    Barcode = BC;
                }

                theItemUnit.ItemUnit = unit;
                theItemUnit.Quantity = Quantity;
                theItemUnit.Barcode = Barcode;
                theItemUnit.theItemId = itemid;

                // An Id of 0 means the record came from the constructor rather than from the
                // lookup, so it has no database row yet.
                if (theItemUnit.Id != 0)
                {
                    theItemUnit.update();

                }
                else
                {
                    theItemUnit.insert();
                }
            }
        }



        /// <summary>
        /// Row 1 is skipped as a header. Each later row gives a name (column 1), an optional
        /// barcode (column 2), a numeric value (column 3) and an account name (column 4). A "#" in
        /// the barcode or account column stops reading, and the rows read before it are still
        /// imported.
        /// </summary>
        private void BTT4_Click(object sender, EventArgs e)
        {
            var OpenFileDialog1 = new OpenFileDialog();
            OpenFileDialog1.Title = "Open Text File";
            OpenFileDialog1.Filter = "XLSX files|*.xlsx";
            OpenFileDialog1.InitialDirectory = Application.StartupPath + @"SystemFiles/C-Files";

            if (OpenFileDialog1.ShowDialog() != DialogResult.OK)
                return;

            Microsoft.Office.Interop.Excel.Application xlApp = null;
            Microsoft.Office.Interop.Excel.Workbook xlWorkBook = null;
            Microsoft.Office.Interop.Excel.Worksheet xlWorkSheet = null;
            Microsoft.Office.Interop.Excel.Range range = null;

            try
            {

                // Excel must be created through NewExcel so that excelPid names the process that
                // the finally block kills.
                xlApp = NewExcel();
                xlWorkBook = xlApp.Workbooks.Open(OpenFileDialog1.FileName);
                xlWorkSheet = (Microsoft.Office.Interop.Excel.Worksheet)xlWorkBook.Worksheets[1];
                range = xlWorkSheet.UsedRange;
            }
            catch (Exception ex)
            {
                // On a failed open the handler returns here, before the second try. Its finally
                // block therefore runs only after the workbook and app have been opened.
                ControlsStyle.StatusBarStyle(PP, "هناك مشكلة في فتح الملف", true, 20, 850, 60, 488, 2000, false, null, true);
                return;

            }

            // validationFailed marks a validation failure. It stops the insert loop even when the row loop
            // ends with break rather than return.
            bool validationFailed = false;
            string name = "";
            string Acc = "";
            string barcode = "";
            var x = new List<Resources>();
            var m = new List<Classes.Money>();
            Resources R;
            Classes.Money mon;
            MoneyDet Md = new MoneyDet();
            MoneyDet Mdd = new MoneyDet();

            try
            {
                // UsedRange.Rows.Count bounds the loop at the last used row. Earlier exits happen
                // through the "#" markers or a failed check.
                for (int i = 2; i <= range.Rows.Count; i++)
                {
                    mon = new Classes.Money();
                    R = new Resources();

                    if ((range.Cells[i, 1] as Microsoft.Office.Interop.Excel.Range).Value2 == null)
                    {
                        validationFailed = true;
                        ControlsStyle.StatusBarStyle(PP, "يرجى إدخال الاسم", true, 20, 850, 60, 488, 2000, false, null, true);
                        // A return inside the try still runs the finally block, so Excel is closed
                        // on this path as on the break paths.
                        return;
                    }


                    name = (range.Cells[i, 1] as Microsoft.Office.Interop.Excel.Range).Value2.ToString();
                    barcode = "";

                    if ((range.Cells[i, 2] as Microsoft.Office.Interop.Excel.Range).Value2 != null)
                    {
                        barcode = (range.Cells[i, 2] as Microsoft.Office.Interop.Excel.Range).Value2.ToString();
                        if (barcode.Equals("#"))
                        {
                            break;
                        }

                    }


                    if ((range.Cells[i, 3] as Microsoft.Office.Interop.Excel.Range).Value2 == null)
                    {
                        validationFailed = true;
                        ControlsStyle.StatusBarStyle(PP, "لا يمكن أن يكون قيمة القيد فارغة", true, 20, 850, 60, 488, 2000, false, null, true);
                        break;
                    }

                    var val = (range.Cells[i, 3] as Microsoft.Office.Interop.Excel.Range).Value2;

                    // Only numeric cells pass, since Excel hands numbers to Value2 as double. A
                    // cell holding the text "100" is rejected.
                    if (!val.GetType().ToString().Contains("Double"))
                    {
                        validationFailed = true;
                        ControlsStyle.StatusBarStyle(PP, "تأكد من خانة القيمة", true, 20, 850, 60, 488, 2000, false, null, true);
                        break;
                    }

                    // The same amount goes to both detail lines, positive on the asset account and
                    // negative on the capital account, so each entry balances.
                    Md.MoneyPos = val;
                    Mdd.MoneyNeg = val;

                    if ((range.Cells[i, 4] as Microsoft.Office.Interop.Excel.Range).Value2 == null)
                    {
                        validationFailed = true;
                        ControlsStyle.StatusBarStyle(PP, "أدخل اسم الحساب", true, 20, 850, 60, 488, 2000, false, null, true);
                        break;
                    }

                    Acc = (range.Cells[i, 4] as Microsoft.Office.Interop.Excel.Range).Value2.ToString();

                    if (Acc.Equals("#"))
                    {
                        break;
                    }

                    var account = Classes.Accounts.staticRetreiveAccount(Acc);

                    // An unknown account is detected by an empty AccountString on the returned
                    // object.
                    if (string.IsNullOrWhiteSpace(account.AccountString))
                    {
                        validationFailed = true;
                        ControlsStyle.StatusBarStyle(PP, $"الحساب {Acc} غير موجود", true, 20, 850, 60, 488, 2000, false, null, true);
                        break;
                    }

                    // Parent (FormFather) accounts are rejected, so entries go to sub-accounts
                    // only.
                    if (account.AccountType == (int)Global.Enums.AccountType.FormFather)
                    {
                        validationFailed = true;
                        ControlsStyle.StatusBarStyle(PP, $"حساب {Acc} يجب أن يكون فرعي", true, 20, 850, 60, 488, 2000, false, null, true);
                        return;
                    }

                    Md.theAccountId = account.AccountId;

                    // The value "0" means no default capital account has been configured. The
                    // capital account becomes the opposite side of each entry.
                    if (UserParameter.CurrentUser.DefCapitalAcc.Equals("0"))
                    {
                        validationFailed = true;
                        ControlsStyle.StatusBarStyle(PP, "أدخل حساب رأس المال في الخيارات", true, 20, 850, 60, 488, 2000, false, null, true);
                        return;
                    }


                    R.ResourceString = name;
                    R.ResourceF1 = barcode;
                    R.ResourceF2 = val.ToString();
                    R.ResourceF7 = "";
                    R.ResourceAcc = account.AccountId;
                    R.ResourceType = Enums.ResourcesType.Asset.ToString();
                    Mdd.theAccountId = UserParameter.CurrentUser.DefCapitalAcc;
                    mon.MoneyString = name;
                    mon.MoneyType = Enums.MoneyType.Asset.ToString();


                    // A DefProject of "0" means no default project, so project 1 is used.
                    // Otherwise the setting is parsed, so "7" gives 7.
                    if (!UserParameter.CurrentUser.DefProject.Equals("0"))
                        mon.MoneyPrjId = long.Parse(UserParameter.CurrentUser.DefProject);
                    else
                        mon.MoneyPrjId = 1;
                    mon.MoneyDetailList.Add(Md);
                    mon.MoneyDetailList.Add(Mdd);
                    m.Add(mon);
                    x.Add(R);

                }

                if (validationFailed)
                    return;

                // m and x are filled in the same loop step, so index j pairs each money entry with
                // its resource. The money entry is inserted first so that its new MoneyId can be
                // stored in ResourceF7 before the resource is inserted.
                for (int j = 0; j < m.Count; j++)
                {
                    m[j].Insert(MySQLClass.cmd1, "money", "moneydet");
                    x[j].ResourceF7 = m[j].MoneyId.ToString();
                    x[j].insert();
                }
                ControlsStyle.StatusBarStyle(PP, "تم استيراد الأصول بنجاح", false, 20, 850, 60, 488, 2000, false, null, true);
            }
            catch (Exception ex)
            {

            }
            finally
            {
                // Reached only after a successful open, so the workbook and app are not null here.
                xlWorkBook.Close(0);
                xlApp.Quit();

                releaseObject(xlWorkSheet);
                releaseObject(xlWorkBook);
                releaseObject(xlApp);

                // Ends the EXCEL process that NewExcel started, because Quit and releasing the COM
                // objects may leave it running.
                var prc = StartedExcel();
                if (prc != null && !prc.HasExited) prc.Kill();
            }
        }


        private async void BTT6_Click(object sender, EventArgs e)
        {

            // The incoming-check default account counts as unset when it is "0" or empty. With it
            // set, CheckImport runs with false.
            if (UserParameter.CurrentUser.DefCheckInBox.Equals("0") || UserParameter.CurrentUser.DefCheckInBox.Equals(""))
            {
                ControlsStyle.StatusBarStyle(PP, "يرجى إدخال الحساب الإفتراضي للشيكات الواردة", true, 20, 850, 60, 488, 2000, false, null, true);
                return;
            }

            CheckImport(false);

        }

        private async void BTT7_Click(object sender, EventArgs e)
        {

            // Same guard for outgoing checks, using BankAcc. With it set, CheckImport runs with
            // true.
            if (UserParameter.CurrentUser.BankAcc.Equals("0") || UserParameter.CurrentUser.BankAcc.Equals(""))
            {
                ControlsStyle.StatusBarStyle(PP, "يرجى إدخال الحساب الإفتراضي للشيكات الصادرة", true, 20, 850, 60, 488, 2000, false, null, true);
                return;
            }

            CheckImport(true);
        }






        /// <summary>
        /// Each step is null-checked, so this cleanup also works when only part of the Excel
        /// objects were created.
        /// </summary>
        private void CloseExcel(Microsoft.Office.Interop.Excel.Workbook xlWorkBook, Microsoft.Office.Interop.Excel.Worksheet xlWorkSheet, Microsoft.Office.Interop.Excel.Application xlApp)
        {
            if (xlWorkBook != null)
                xlWorkBook.Close(0);

            if (xlApp != null)
                xlApp.Quit();

            releaseObject(xlWorkSheet);
            releaseObject(xlWorkBook);
            releaseObject(xlApp);

            // Like the import handlers, this kills the Excel process that NewExcel started.
            var prc = StartedExcel();
            if (prc != null && !prc.HasExited) prc.Kill();
        }

        /// <summary>The id of the EXCEL process that NewExcel saw start; -1 when none did.</summary>
        int excelPid = -1;

        /// <summary>
        /// Starts Excel and keeps the id of the EXCEL process that appeared with it, so that only that
        /// process is killed after the import, never an Excel that the user opened meanwhile.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Application NewExcel()
        {
            // Takes the EXCEL process ids before and after starting Excel. If {100, 200} exist
            // before and {100, 200, 350} after, excelPid becomes 350. When no new process shows up
            // yet, excelPid is -1.
            var before = System.Diagnostics.Process.GetProcessesByName("EXCEL").Select(p => p.Id).ToList();
            var app = new Microsoft.Office.Interop.Excel.Application();
            var started = System.Diagnostics.Process.GetProcessesByName("EXCEL").FirstOrDefault(p => !before.Contains(p.Id));
            excelPid = started == null ? -1 : started.Id;
            return app;
        }

        /// <summary>The EXCEL process that NewExcel started, or null when it is gone.</summary>
        private System.Diagnostics.Process StartedExcel()
        {
            // Returns null when the process has exited or excelPid is -1, because no process has
            // that id.
            return System.Diagnostics.Process.GetProcessesByName("EXCEL").FirstOrDefault(p => p.Id == excelPid);
        }

        /// <summary>
        /// The back button closes this tab through the home form held by StartForm.
        /// </summary>
        private void btn_Back_Click(object sender, EventArgs e)
        {
            StartForm.myHome.TabClose();
        }
    }
}
