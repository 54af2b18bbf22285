/*
 * Imports minimum and maximum quantities for items from the first worksheet of an Excel workbook
 * the user picks. The click handler opens the file through Excel interop and reads used-range rows
 * from row 2 onward. For each row it looks up the item named in column A, checks that columns B, C
 * and D hold numbers, and saves them to the item. The first rejected row stops the import and
 * reports its row number through the progress dialog; if no row is rejected, a success message
 * ends it. The finally block closes and releases the Excel objects, then kills the Excel process
 * if it is still running.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.CodeDom.Compiler;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SelveLor.Home
{
    public partial class ExportingForm : Form
    {
        private async void BTT5_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                Title = "Open Text File",
                Filter = "XLSX files|*.xlsx",
                InitialDirectory = System.Windows.Forms.Application.StartupPath + "SystemFiles/C-Files"
            };
            // Cancelling the dialog leaves the handler without doing anything.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // These are declared outside the try blocks so the finally block further down can
                // close and release them.
                Microsoft.Office.Interop.Excel.Application excel = null;
                Microsoft.Office.Interop.Excel.Workbook workbook = null;
                Worksheet worksheet = null;
                Microsoft.Office.Interop.Excel.Range range = null;
                try
                {
                    excel = NewExcel();
                    // Type.Missing fills each optional parameter of Workbooks.Open.
                    workbook = excel.Workbooks.Open(openFileDialog.FileName ?? "", Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                    // Interop collections are 1-based, so index 1 is the first worksheet.
                    worksheet = (Worksheet)workbook.Worksheets[1];
                    range = worksheet.UsedRange;
                }
                catch (Exception)
                {
                    Style.ControlsStyle.StatusBarStyle(PP, "هناك مشكلة في فتح الملف");
                    return;
                }
                IntializeProgressBar("جار استيراد ملف اكسل ...");
                bool rowRejected = false;
                string itemName = "";
                // The row number is declared outside the loop so the catch block can report the
                // row that threw.
                int rowno = 2;
                try
                {
                    // Row 1 is treated as a header. Cells indexes are relative to the top-left
                    // cell of the used range, and Rows.Count is that range's height.
                    for (rowno = 2; rowno <= range.Rows.Count; rowno++)
                    {
                        // A row with an empty cell anywhere in columns A to D is skipped silently
                        // rather than rejected.
                        if ((range.Cells[rowno, 1] as Microsoft.Office.Interop.Excel.Range).Value2 == null || (range.Cells[rowno, 2] as Microsoft.Office.Interop.Excel.Range).Value2 == null || (range.Cells[rowno, 3] as Microsoft.Office.Interop.Excel.Range).Value2 == null || (range.Cells[rowno, 4] as Microsoft.Office.Interop.Excel.Range).Value2 == null)
                        {
                            continue;
                        }
                        itemName = (range.Cells[rowno, 1] as Microsoft.Office.Interop.Excel.Range).Value2.ToString();
                        // A "#" in column A marks the end of the data, and no later rows are read.
                        if ((range.Cells[rowno, 1] as Microsoft.Office.Interop.Excel.Range).Value2.ToString().Equals("#"))
                        {
                            break;
                        }
                        // An unknown item stops the loop. Rows already saved stay saved, and the
                        // rows after it are not imported.
                        Classes.Items items = Classes.Items.retreiveItem(itemName, Classes.Database.MySQLClass.cmd1);
                        if (items == null || string.IsNullOrWhiteSpace(items.ItemId))
                        {
                            EndProgressDialog(fail: false, "تمت العملية بنجاح", "الفئة أو الصنف ( " + itemName + " ) غير موجود سطر " + rowno);
                            rowRejected = true;
                            break;
                        }
                        SetProgressValue(rowno, range.Rows.Count, "جار الاستيراد - ");
                        object v = (range.Cells[rowno, 2] as Microsoft.Office.Interop.Excel.Range).Value2;
                        object v2 = (range.Cells[rowno, 3] as Microsoft.Office.Interop.Excel.Range).Value2;
                        object v3 = (range.Cells[rowno, 4] as Microsoft.Office.Interop.Excel.Range).Value2;
                        // Value2 returns numeric cells as Double, so a number stored as text is
                        // rejected here.
                        if (!v.GetType().ToString().Contains("Double"))
                        {
                            EndProgressDialog(fail: false, "تمت العملية بنجاح", "تأكد من الحد الأدنى 1 للصنف ( " + itemName + " ) سطر " + rowno);
                            rowRejected = true;
                            break;
                        }
                        if (!v2.GetType().ToString().Contains("Double"))
                        {
                            rowRejected = true;
                            EndProgressDialog(fail: false, "تمت العملية بنجاح", "تأكد من الحد الأدنى 2 للصنف ( " + itemName + " ) سطر " + rowno);
                            break;
                        }
                        if (!v3.GetType().ToString().Contains("Double"))
                        {
                            rowRejected = true;
                            EndProgressDialog(fail: false, "تمت العملية بنجاح", "تأكد من الحد الأعلى للصنف ( " + itemName + " ) سطر " + rowno);
                            break;
                        }
                        // These unboxing casts cannot fail, because the three checks above
                        // confirmed each value is a Double.
                        double min1 = (double)v;
                        double min2 = (double)v2;
                        double max = (double)v3;
                        // Swap so min1 holds the larger of the two minimums. For example, B=3 and
                        // C=5 give min1=5 and min2=3, so the maximum is checked against 5. The swap
                        // is for this check only: B and C (v and v2) are saved as minimum 1 and 2.
                        if (min1 < min2)
                        {
                            double swap = min1;
                            min1 = min2;
                            min2 = swap;
                        }
                        // Equal values pass the check: with min1 = 5, a max of 5 is accepted and a
                        // max of 4.9 is rejected.
                        if (max < min1)
                        {
                            rowRejected = true;
                            EndProgressDialog(fail: false, "تمت العملية بنجاح", "الحد الأعلى للفئة أو للصنف ( " + itemName + " ) يجب أن يكون أكبر من الحد الأدنى 1 / 2 سطر " + rowno);
                            break;
                        }
                        // For these item types, or a null type, the values are saved as Double
                        // strings, so 2.5 stays "2.5". Other items are converted with
                        // Convert.ToInt32, which rounds half to even, so 2.5 becomes 2 and 3.5
                        // becomes 4.
                        if (items.ItemType == null || items.ItemType.Equals("c_cont") || items.ItemType.Equals("a_al"))
                        {
                            items.updateitemMinMax(max.ToString(), v.ToString(), v2.ToString());
                            continue;
                        }
                        items.ItemMin1 = Convert.ToInt32(v);
                        items.ItemMin2 = Convert.ToInt32(v2);
                        items.ItemMax = Convert.ToInt32(max);
                        items.update();
                    }
                    // A rejected row has already shown its own message in the progress dialog, so
                    // the success message is skipped.
                    if (rowRejected)
                    {
                        return;
                    }
                    EndProgressDialog(fail: true, "تم الإستيراد بنجاح", "");
                }
                catch (Exception)
                {
                    // Any exception thrown while reading or saving a row lands here and reports
                    // the row number reached.
                    EndProgressDialog(fail: false, "تمت العملية بنجاح", "تأكد من سطر ( " + rowno + " )");
                    return;
                }
                finally
                {
                    if (excel != null)
                    {
                        // Passing 0 as SaveChanges closes the workbook without writing anything
                        // back to the file.
                        workbook.Close(0, Type.Missing, Type.Missing);
                        excel.Quit();
                        // The objects are released after Quit, from the innermost to the
                        // outermost: worksheet, then workbook, then the application.
                        releaseObject(worksheet);
                        releaseObject(workbook);
                        releaseObject(excel);
                        // Selects the EXCEL process that NewExcel started and ends it if it is
                        // still running after Quit.
                        Process process = StartedExcel();
                        if (process != null && !process.HasExited)
                        {
                            process.Kill();
                        }
                        process = null;
                    }
                }
            }
        }

    }
}
