/*
 * Imports data from the first worksheet of an .xlsx workbook the user picks, read through Excel
 * automation. button1_Click creates an employee and a matching account for each new employee row.
 * button2_Click collects attendance punches and writes them only after the whole sheet has been
 * read. Both follow the same order: pick the file, start Excel through NewExcel, open the workbook
 * and take its used range, then walk rows from the fourth until a "#" mark or the last used row.
 * They finish by closing the workbook unsaved, quitting Excel and killing the process StartedExcel
 * returns. A file that fails to open, or a row that fails to read, is reported in the PP status
 * bar instead of being thrown.
 */
using SelveLor.Classes;
using SelveLor.Style;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
namespace SelveLor.Home
{
    public partial class ExportingForm : Form
    {
        /// <summary>
        /// Reads employees from columns 3 (code), 4 (section), 6 (name) and 7 (attendance id).
        /// Cells are indexed relative to the used range, so these numbers match sheet columns only
        /// when the used range starts at column A.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            OpenFileDialog OP = new OpenFileDialog();
            OP.Title = "Open Text File";
            OP.Filter = "XLSX files|*.xlsx";
            OP.InitialDirectory = Path.Combine(System.Windows.Forms.Application.StartupPath, @"SystemFiles/C-Files");
            // Cancelling returns before Excel is started, so there is nothing to close.
            if (OP.ShowDialog() != DialogResult.OK) return;

            // Missing.Value is passed for every optional parameter of Workbooks.Open so Excel
            // applies its own defaults.
            System.Object misValue = System.Reflection.Missing.Value;
            Microsoft.Office.Interop.Excel.Application xlApp = null;
            Workbook xlWorkBook = null;
            Worksheet xlWorkSheet = null;
            Range xlRange = null;

            try
            {
                xlApp = NewExcel();
                xlWorkBook = xlApp.Workbooks.Open(OP.FileName, misValue, misValue, misValue, misValue, misValue, misValue, misValue, misValue, misValue, misValue, misValue, misValue, misValue, misValue);
                xlWorkSheet = (Worksheet)xlWorkBook.Worksheets[1];
                // The row count of this range bounds both the loop below and the rows it can read.
                xlRange = xlWorkSheet.UsedRange;
            }
            catch (Exception)
            {
                ControlsStyle.StatusBarStyle(PP, "هناك مشكلة في فتح الملف", true, 20, 850, 60, 488, 2000, false, null, true);
                return;
            }

            bool ErrorInFile = false;
            string EmpName = "";
            string EmpCode = "";
            string SectionCode = "";
            string AttendanceID = "";
            try
            {
                Classes.Accounts Account1;
                for (int j = 4; j <= xlRange.Rows.Count; j++)
                {
                    // Rows with an empty name cell are skipped before any other cell is read.
                    if (!((xlRange.Cells[j, 6] as Range).Value2 != null))
                        continue;

                    EmpName = (xlRange.Cells[j, 6] as Range).Value2.ToString();
                    // The section is read before the code check, so an empty section cell throws
                    // on ToString and ends the import through the catch below.
                    SectionCode = ((xlRange.Cells[j, 4] as Range).Value2.ToString());

                    if ((xlRange.Cells[j, 3] as Range).Value2 == null)
                        continue;

                    Account1 = new Classes.Accounts();
                    EmpCode = (xlRange.Cells[j, 3] as Range).Value2.ToString();
                    // An empty attendance cell throws here in the same way.
                    AttendanceID = (xlRange.Cells[j, 7] as Range).Value2.ToString();

                    if (EmpName.Equals("#"))
                        break;
                    // Value2 returns numeric cells as doubles, so a section cell holding 40 gives
                    // "40" and the parent "800008". A code not in this list leaves ParentId as the
                    // new Accounts object holds it.
                    if (SectionCode.Equals("33"))
                        Account1.ParentId = "800001";
                    else if (SectionCode.Equals("34"))
                        Account1.ParentId = "800002";
                    else if (SectionCode.Equals("35"))
                        Account1.ParentId = "800003";
                    else if (SectionCode.Equals("36"))
                        Account1.ParentId = "800004";
                    else if (SectionCode.Equals("37"))
                        Account1.ParentId = "800005";
                    else if (SectionCode.Equals("38"))
                        Account1.ParentId = "800006";
                    else if (SectionCode.Equals("39"))
                        Account1.ParentId = "800007";
                    else if (SectionCode.Equals("40"))
                        Account1.ParentId = "800008";
                    else if (SectionCode.Equals("41"))
                        Account1.ParentId = "800009";
                    else if (SectionCode.Equals("42"))
                        Account1.ParentId = "800010";
                    else if (SectionCode.Equals("45"))
                        Account1.ParentId = "800011";
                    else if (SectionCode.Equals("50"))
                        Account1.ParentId = "800012";
                    else if (SectionCode.Equals("52"))
                        Account1.ParentId = "800013";
                    else if (SectionCode.Equals("57"))
                        Account1.ParentId = "800014";
                    else if (SectionCode.Equals("75"))
                        Account1.ParentId = "800015";
                    else if (SectionCode.Equals("77"))
                        Account1.ParentId = "800016";
                    else if (SectionCode.Equals("2000"))
                        Account1.ParentId = "800017";
                    else if (SectionCode.Equals("5000"))
                        Account1.ParentId = "800018";
                    else if (SectionCode.Equals("6000"))
                        Account1.ParentId = "800019";

                    Account1.AccountType = 1;


                    // Existence is checked by name, not by code. A name that already has an
                    // account skips both inserts, so importing the same file again adds no second
                    // row for that name.
                    if (Classes.Accounts.CheckExist(EmpName))
                        continue;

                    // The employee is inserted before its account, so an exception from the
                    // account steps leaves the employee written and ends the loop.
                    SelveLor.Classes.Employee Emp = new SelveLor.Classes.Employee();

                    Emp.EmployeeId = EmpCode;
                    Emp.CostPerHour = Convert.ToDouble(0);
                    Emp.Relathionship = 'S';
                    Emp.NumOfChildren = 0;
                    Emp.Salary = 1;
                    Emp.GrpID = 1;
                    // int.Parse throws on text that is not a whole number, such as "12.5", which
                    // stops the import at that row.
                    Emp.AttendanceID = int.Parse(AttendanceID);
                    Emp.EmployeeString = EmpName;
                    Emp.insert();

                    // getNextIdOf draws the new id under the section's parent, so it must run
                    // after ParentId has been chosen above.
                    Account1.AccountId = Classes.Accounts.getNextIdOf(Account1.ParentId);
                    Account1.AccountString = EmpName;
                    Account1.EmployeeId = EmpCode;
                    Account1.ChRange = 3;
                    Account1.AccountTitle = 3;
                    Account1.insert();

                }
                if (ErrorInFile)
                    return;
            }
            catch (Exception)
            {
                // A row that cannot be read stops the import, the employees before it staying
                // imported; the end mark "#" read with its other cells empty is no error.
                if (!EmpName.Equals("#"))
                    ControlsStyle.StatusBarStyle(PP, "توقف الاستيراد عند الموظف " + EmpName, true, 20, 850, 60, 488, 2000, false, null, true);
            }
            finally
            {
                // SaveChanges is passed as 0 (false), so the workbook on disk is left unchanged.
                // Then Excel quits, and the sheet, book and application go to releaseObject in
                // that order.
                xlWorkBook.Close(0, misValue, misValue);
                xlApp.Quit();
                releaseObject(xlWorkSheet);
                releaseObject(xlWorkBook);
                releaseObject(xlApp);
                // Kills the Excel process that NewExcel started above if it is still running.
                System.Diagnostics.Process ExcelProcess = StartedExcel();
                if (ExcelProcess != null && !ExcelProcess.HasExited)
                    ExcelProcess.Kill(); ;
            }
        }

        /// <summary>
        /// Reads punches: column 1 holds the employee id, and columns 5 and 6 hold the date and
        /// time cells combined below.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            OpenFileDialog OP = new OpenFileDialog();
            OP.Title = "Open Text File";
            OP.Filter = "XLSX files|*.xlsx";
            OP.InitialDirectory = Path.Combine(System.Windows.Forms.Application.StartupPath, @"SystemFiles/C-Files");
            if (OP.ShowDialog() != DialogResult.OK) return;

            System.Object misValue = System.Reflection.Missing.Value;
            Microsoft.Office.Interop.Excel.Application xlApp = null;
            Workbook xlWorkBook = null;
            Worksheet xlWorkSheet = null;
            Range xlRange = null;

            try
            {
                xlApp = NewExcel();
                xlWorkBook = xlApp.Workbooks.Open(OP.FileName, misValue, misValue, misValue, misValue, misValue, misValue, misValue, misValue, misValue, misValue, misValue, misValue, misValue, misValue);
                xlWorkSheet = (Worksheet)xlWorkBook.Worksheets[1];
                xlRange = xlWorkSheet.UsedRange;
            }
            catch (Exception)
            {
                ControlsStyle.StatusBarStyle(PP, "هناك مشكلة في فتح الملف", true, 20, 850, 60, 488, 2000, false, null, true);
                return;
            }

            bool ErrorInFile = false;
            string EmpID = "";
            string Time = "";
            string Time2 = "";
            try
            {

                SelveLor.Classes.Employee Emp = new SelveLor.Classes.Employee();
                TimeSpan ShiftHours = new TimeSpan(4, 0, 0);
                // Punches are only gathered here and inserted after the loop, so a row that stops
                // the loop leaves the file's punches unwritten.
                List<HrAttNotReady> HrAttNotReadyList = new List<HrAttNotReady>();
                HrAttNotReady HrAttNotReady;
                for (int j = 4; j <= xlRange.Rows.Count; j++)
                {
                    // Rows with no value in the id column are skipped before their time cells are
                    // read.
                    if ((xlRange.Cells[j, 1] as Range).Value2 == null)
                        continue;
                    HrAttNotReady = new HrAttNotReady();
                    EmpID = (xlRange.Cells[j, 1] as Range).Value2.ToString();
                    if (EmpID.Equals("#")) break;
                    // An empty time cell throws on ToString and is caught below, with the status
                    // bar naming this row's id.
                    Time = (xlRange.Cells[j, 5] as Range).Value2.ToString();
                    Time2 = (xlRange.Cells[j, 6] as Range).Value2.ToString();
                    if (EmpID.ToString().Trim().Equals(""))
                        continue;
                    // Rows whose id CheckExistByEmpID rejects are skipped without any message.
                    if (!SelveLor.Classes.Employee.CheckExistByEmpID(EmpID))
                    {
                        continue;
                    }
                    // A time cell equal to 0 sets ErrorInFile and ends the loop. The return after
                    // the loop then leaves with no status message, while the finally still shuts
                    // Excel down.
                    if (Time.Equals("0"))
                    {
                        ErrorInFile = true;
                        break;
                    }
                    if (Time2.Equals("0"))
                    {
                        ErrorInFile = true;
                        break;
                    }
                    // Value2 gives a date or time cell as an OLE Automation date number: 0.5625 is
                    // 13:30, since 0.5625 × 24 = 13.5 hours. ToString and double.Parse both use
                    // the current culture, so the text converts back to the same number.
                    double tempDbl = double.Parse(Time);
                    DateTime Date1 = DateTime.FromOADate(tempDbl);
                    tempDbl= double.Parse(Time2);
                    DateTime Date2 = DateTime.FromOADate(tempDbl);

                    HrAttNotReady.EmpID = EmpID;
                    // Takes the date part of the first time cell and the time-of-day part of the
                    // second, kept as read: the processing moves it back by its fixed four-hour shift.
                    // Example: a first cell of 2024-03-10 and a second cell of 13:30 gives 13:30 on 2024-03-10.
                    HrAttNotReady.TransInfo = Date1.Date + Date2.TimeOfDay;
                    // 240 minutes is the same four hours held in ShiftHours above.
                    HrAttNotReady.ShiftMinutes = 240;
                    HrAttNotReady.Edited = "XL";
                    HrAttNotReady.Processed = 'N';
                    HrAttNotReadyList.Add(HrAttNotReady);
                }
                if (ErrorInFile)
                    return;
                // Each punch is inserted in the order it was read. If insert throws partway
                // through, the punches before it stay written, and the status message names the
                // last id read from the sheet.
                for (int j = 0; j < HrAttNotReadyList.Count; j++)
                    HrAttNotReadyList[j].insert(null);

            }
            catch (Exception)
            {
                // A row that cannot be read (an empty or unreadable time) stops the import before
                // any punch of the file is written.
                ControlsStyle.StatusBarStyle(PP, "توقف الاستيراد عند الموظف " + EmpID, true, 20, 850, 60, 488, 2000, false, null, true);
            }
            finally
            {
                // The same shutdown as the employee import: the workbook closes unsaved, Excel
                // quits, and the COM objects and the process are released.
                xlWorkBook.Close(0, misValue, misValue);
                xlApp.Quit();
                releaseObject(xlWorkSheet);
                releaseObject(xlWorkBook);
                releaseObject(xlApp);
                System.Diagnostics.Process ExcelProcess = StartedExcel();
                if (ExcelProcess != null && !ExcelProcess.HasExited)
                    ExcelProcess.Kill(); ;
            }
        }
    }
}
