/*
 * Imports monthly vacation quantities from an .xlsx workbook through Excel interop and stores them
 * as HrAttVacMonth records. Cell B1 gives the month for every record. From row 3 down, each row
 * gives an employee code, a name and a quantity. Every row is checked and buffered first, and
 * records are inserted only after the whole sheet passes. The shared progress-dialog helpers
 * report progress and the result. The finally block closes and releases Excel whether the import
 * succeeds, fails or returns early.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using Microsoft.Office.Interop.Excel;
using SelveLor.Style;
using System.Data.OleDb;
using System.IO;

namespace SelveLor.Home
{
    public partial class ExportingForm : Form
    {
       
        private async void BTT14_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg1 = new OpenFileDialog();

            dlg1.Title = "Open Text File";
            dlg1.Filter = "XLSX files|*.xlsx";
            // The dialog starts in the SystemFiles/C-Files folder beside the executable.
            dlg1.InitialDirectory = Path.Combine(System.Windows.Forms.Application.StartupPath, @"SystemFiles/C-Files");

            if (dlg1.ShowDialog() == DialogResult.OK)
            {
                Microsoft.Office.Interop.Excel.Application excelApp = null;
                Microsoft.Office.Interop.Excel._Workbook workbook = null;
                Microsoft.Office.Interop.Excel._Worksheet worksheet = null;
                Microsoft.Office.Interop.Excel.Range excelRange = null;

                try
                {
                    excelApp = NewExcel();
                    workbook = excelApp.Workbooks.Open(dlg1.FileName);
                    // Interop collections are 1-based, so index 1 is the first worksheet.
                    worksheet = (Microsoft.Office.Interop.Excel._Worksheet)workbook.Worksheets[1];
                    // Cell indices used below are relative to the top-left cell of the used range.
                    // They match sheet addresses only when the used area starts at A1.
                    excelRange = worksheet.UsedRange;
                }
                catch (Exception ex)
                {
                    // When opening fails, the method returns before the finally block below, so the
                    // Excel that NewExcel started is quit here and its process killed if still alive.
                    if (excelApp != null)
                        CloseExcel(null, null, excelApp);
                    ControlsStyle.StatusBarStyle(this.PP, "هناك مشكلة في فتح الملف", true, 20, 850, 60, 488, 2000,false);
                    return;
                }
                IntializeProgressBar("جار استيراد بيانات الإجازات - ");

                bool dontContinue = false;

                // Declared outside the try so the catch block can name the row that failed.
                int i = 3; //row 
                try
                {
                    string EmpCode = "";
                    string EmpName = "";
                    object VacValue = null;
                    HrAttVacMonth vacation = null;
                    
                    double Qty = 0;  //quantity

                    List < HrAttVacMonth> typelist = new List<HrAttVacMonth>();

                    // A blank period cell stops the import before any row is read. Because the
                    // return sits inside the try, the finally block still closes Excel.
                    if ((excelRange.Cells[1, 2] as Microsoft.Office.Interop.Excel.Range).Value2 == null)
                    {
                        dontContinue = true;
                        EndProgressDialog(false, "تمت العملية بنجاح", "الرجاء ادخال التاريخ");
                        return ;
                    }
                    DateTime tdate = DateTime.Now;
                    try
                    {
                        // The two-pattern parse accepts both a zero-padded month and a one-digit
                        // month: a one-digit month fails "MM.yyyy" and is retried with "M.yyyy".
                        // If both fail, the outer catch reports the expected format. The parsed
                        // date always falls on day 1 of that month.
                        string orgDate = (excelRange.Cells[1, 2] as Microsoft.Office.Interop.Excel.Range).Value2.ToString();
                        try
                        {
                            tdate = DateTime.ParseExact(orgDate, "MM.yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            tdate = DateTime.ParseExact(orgDate, "M.yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        }
                        orgDate = null;
                    }
                    catch
                    {
                        dontContinue = true;
                        EndProgressDialog(false, "تمت العملية بنجاح", "الرجاء التأكد من صيغة التاريخ MM-yyyy");
                        return ;
                    }
                    
                    // Rows.Count is read again on every pass; the loop ends at the last used row
                    // or at a "#" marker.
                    while (i <= excelRange.Rows.Count)
                    {
                        //Check whether the row is empty
                        if ((excelRange.Cells[i, 2] as Microsoft.Office.Interop.Excel.Range).Value2 != null && (excelRange.Cells[i, 3] as Microsoft.Office.Interop.Excel.Range).Value2 != null)
                        {
                            // Rows missing either the code or the name are skipped without a
                            // message.
                            EmpCode = (excelRange.Cells[i, 2] as Microsoft.Office.Interop.Excel.Range).Value2.ToString();

                            // A "#" in the code or name column ends reading; rows below it are
                            // ignored.
                            if ((excelRange.Cells[i, 2] as Microsoft.Office.Interop.Excel.Range).Value2.ToString().Equals("#"))
                                break;

                            EmpName = (excelRange.Cells[i, 3] as Microsoft.Office.Interop.Excel.Range).Value2.ToString();
                            if ((excelRange.Cells[i, 3] as Microsoft.Office.Interop.Excel.Range).Value2.ToString().Equals("#"))
                                break;

                            // Progress is the current row index out of the used-row count.
                            SetProgressValue(i, excelRange.Rows.Count, "جار استيراد بيانات الإجازات - ");

                            Employee emp = new Employee();

                            // EmployeeId "0" is taken to mean the code was not found. One unknown
                            // employee aborts the whole import before any insert, so nothing from
                            // the sheet is saved.
                            emp.retreiveEmployee(EmpCode, null);

                            if (emp.EmployeeId == "0")
                            {
                                dontContinue = true;
                                EndProgressDialog(false, "تمت العملية بنجاح", " الموظف ( " + EmpName + " ) غير موجود سطر " + i);
                                 return;
                            }
                      
                            // The quantity is read from column 15. TryParse sets Qty to 0 on
                            // failure, so text such as "abc" is stored as 0, the same as an empty
                            // cell.
                            VacValue = (excelRange.Cells[i, 15] as Microsoft.Office.Interop.Excel.Range).Value2  ;
                            if (VacValue != null)
                                double.TryParse(VacValue.ToString(), out Qty);
                            else
                                Qty = 0;

                            vacation = new HrAttVacMonth();
                            // The code from the sheet is stored as typed, not the EmployeeId that
                            // was looked up.
                            vacation.EmpId = EmpCode;
                            vacation.TDate = tdate;
                            vacation.Quantity=Qty;
                       
                            typelist.Add(vacation);

                            emp = null;

                        }
                        i++;
                    } //end while

                    if (dontContinue)
                        return;

                    // Inserts run only after every row has been read and checked. An exception
                    // here goes to the catch below.
                    for (int j = 0; j < typelist.Count; j++)
                        typelist[j].insert();
                    
          
                    EndProgressDialog(true, "تم استيراد بيانات الإجازات بنجاح", "");

                    EmpCode = null; EmpName = null;   
                    VacValue=null;vacation=null;typelist=null;

                }  //try
                catch (Exception ex)
                {
                   // i still holds the row being read when the exception was thrown.
                   EndProgressDialog( false, "تمت العملية بنجاح", "تأكد من سطر ( " + i + " )");
                   return;
               }
                finally
                {
                    // Close(0) passes false for SaveChanges, so the workbook closes without
                    // saving.
                    workbook.Close(0);
                    excelApp.Quit();

                    // COM references are released after Quit so the Excel process can end. The
                    // process check below covers the case where it has not ended.
                    releaseObject(worksheet);
                    releaseObject(workbook);
                    releaseObject(excelApp);


                    // Picks the EXCEL process that NewExcel started here and kills it if it is still
                    // alive.
                    Process oProc = StartedExcel();

                    if (oProc != null && !oProc.HasExited)
                        oProc.Kill();

                    oProc = null;
                }

            }
        }
      
    }
}
