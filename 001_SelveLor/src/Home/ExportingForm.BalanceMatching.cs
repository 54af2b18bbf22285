/*
 * Reconciles account balances against an Excel workbook the user picks, where each data row holds
 * an account identifier in column 1 and a target amount in column 2. Identifiers are resolved to
 * account ids, the current totals for all of them are fetched in one call, and each nonzero
 * difference becomes a pair of money detail lines against the user's default capital account,
 * inserted as a single money record. Excel runs through COM interop, and the process it starts is
 * found by comparing process ids before and after startup, so only that process is killed at the
 * end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using MySql.Data.MySqlClient;
using SelveLor.Global;
using System.IO;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using System.Security.Cryptography;
using Mono.Nat;
using System.Management;
using System.ServiceProcess;

using System.Net.NetworkInformation;
using Suprema;






using Excel = Microsoft.Office.Interop.Excel;
using System.Security.Authentication;
using System.Text.Json;

namespace SelveLor.Home
{
    public partial class ExportingForm : System.Windows.Forms.Form
    {
        private void btn_CompareAcc_Click(object sender, EventArgs e)
        {

            // Without a logged-in user nothing is opened, because the posting needs the user's id
            // and default capital account.
            if (SelveLor.Global.UserParameter.CurrentUser == null)
            {
                Style.ControlsStyle.StatusBarStyle(PP, "الرجاء تسجيل الدخول أولاً", true, 20, 850, 60, 488, 2000);
            }
            else
            {
                string ErrMsg = "";

                System.Windows.Forms.OpenFileDialog ofd = new OpenFileDialog();

                ofd.Title = "Open Text File";
                ofd.Filter = "XLSX files|*.xlsx";
                ofd.InitialDirectory = Application.StartupPath + @"SystemFiles/C-Files";
                if (ofd.ShowDialog() != DialogResult.OK) return;

                Excel.Application xlApp = null;
                // Ids of Excel processes already running are recorded before interop starts Excel,
                // so that the new process can be told apart from them.
                var excelBefore = System.Diagnostics.Process.GetProcessesByName("EXCEL").Select(p => p.Id).ToList();
                int xlPid = -1;
                Excel.Workbook xlWorkbook = null;
                Excel.Worksheet xlSheet;
                Excel.Range xlWs;
                try
                {
                    xlApp = new Excel.Application();
                    var xlNew = System.Diagnostics.Process.GetProcessesByName("EXCEL").FirstOrDefault(p => !excelBefore.Contains(p.Id));
                    // If no new process is found, xlPid stays -1 and the cleanup in finally kills
                    // nothing.
                    if (xlNew != null) xlPid = xlNew.Id;
                    xlWorkbook = xlApp.Workbooks.Open(ofd.FileName);
                    xlSheet = xlWorkbook.Worksheets[1];
                    xlWs = xlSheet.UsedRange;
                }
                catch (Exception ex)
                {
                    SelveLor.Style.ControlsStyle.StatusBarStyle(PP, "هناك مشكلة في فتح الملف", true, 20, 850, 60, 488, 2000);
                    return;
                }

                IntializeProgressBar("جار مطابقة الأرصدة ... انتظر قليلاً");

                //Header is 1 line ;

                bool ErrMode = false;

                string AccFileId = "";
                string AccId = "";
                string InClause = "";
                string sTemp2 = "";
                double AccAmt = 0;

                Classes.Money MoneyHed = new Classes.Money();
                Classes.MoneyDet MoneyDtl;
                Classes.MoneyDet MoneyDtl2;

                Dictionary<string, double> FileAmts = new Dictionary<string, double>();

                try
                {
                    // Row 1 of the used range is the header, so reading starts at row 2.
                    for (int i = 2; i <= xlWs.Rows.Count; i++)
                    {
                        // Rows with either cell empty are skipped without any error, and so are
                        // rows marked with "#" below.
                        if (((xlWs.Cells[i, 1] as Excel.Range).Value2 == null) || ((xlWs.Cells[i, 2] as Excel.Range).Value2 == null)) continue;

                        AccFileId = (xlWs.Cells[i, 1] as Excel.Range).Value2.ToString();
                        sTemp2 = (xlWs.Cells[i, 2] as Excel.Range).Value2.ToString();



                        if (AccFileId == "#" || sTemp2 == "#") continue;

                        SetProgressValue(i, xlWs.Rows.Count, "جار مطابقة الأرصدة - ");


                        // The identifier is first matched as an account id, and only if that fails
                        // is it looked up as a file id.
                        AccId = Functions.GetVal2("accountid", "accounts", "accountid = '" + MySqlHelper.EscapeString(AccFileId) + "' ");
                        if (string.IsNullOrWhiteSpace(AccId))
                            AccId = Classes.Accounts.RetreiveAccIdByFileId(AccFileId);


                        // Unknown identifiers are collected rather than stopping at the first one,
                        // so the user sees all of them at once, and nothing is posted afterwards.
                        if (string.IsNullOrWhiteSpace(AccId))
                        {
                            ErrMsg = ErrMsg + AccFileId + " غير معرّف" + Environment.NewLine;
                            ErrMode = true;
                            continue;
                        }

                        // Builds a quoted, comma-separated id list, for example '12','15', whose
                        // trailing comma is removed before the totals query.
                        InClause = InClause + "'" + AccId + "',";
                        // A repeated account or a non-numeric amount throws here, and the outer
                        // catch reports it as a file error.
                        FileAmts.Add(AccId, double.Parse(sTemp2));
                    }

                    if (ErrMode == true)
                    {
                        EndProgressDialog(false, "تمت العملية بنجاح", "تأكد من البيانات في الملف" + Environment.NewLine + ErrMsg);

                        return;
                    }

                    if (string.IsNullOrWhiteSpace(InClause)) return;

                    MoneyHed.MoneyDetailList.Clear();

                    InClause = InClause.Substring(0, InClause.Length - 1);
                    Dictionary<string, double> AccAmts = Classes.Accounts.TotalMoneyAccounts(InClause);


                    foreach (var item in FileAmts)
                    {
                        // The adjustment is the file amount minus the current total. For example,
                        // a file value of 500 against a total of 300 gives 200, so the account
                        // gets MoneyPos 200 and the capital account gets MoneyNeg 200. A total of
                        // 700 gives -200, and the sides swap. Equal values add no lines. An id
                        // missing from AccAmts makes the indexer throw, which is also caught
                        // below.
                        AccAmt = item.Value - AccAmts[item.Key];

                        if (AccAmt > 0)
                        {
                            MoneyDtl = new Classes.MoneyDet();
                            MoneyDtl.theAccountId = item.Key;
                            MoneyDtl.MoneyPos = item.Value - AccAmts[item.Key];
                            MoneyHed.MoneyDetailList.Add(MoneyDtl);
                            MoneyDtl2 = new Classes.MoneyDet();
                            MoneyDtl2.theAccountId = Global.UserParameter.CurrentUser.DefCapitalAcc;
                            MoneyDtl2.MoneyNeg = MoneyDtl.MoneyPos;
                            MoneyHed.MoneyDetailList.Add(MoneyDtl2);
                        }
                        else if (AccAmt < 0)
                        {
                            MoneyDtl = new Classes.MoneyDet();
                            MoneyDtl.theAccountId = item.Key;
                            MoneyDtl.MoneyNeg = Math.Abs(item.Value - AccAmts[item.Key]);
                            MoneyHed.MoneyDetailList.Add(MoneyDtl);
                            MoneyDtl2 = new Classes.MoneyDet();
                            MoneyDtl2.theAccountId = Global.UserParameter.CurrentUser.DefCapitalAcc;
                            MoneyDtl2.MoneyPos = MoneyDtl.MoneyNeg;
                            MoneyHed.MoneyDetailList.Add(MoneyDtl2);
                        }
                    }

                    // The header fields are fixed: currency 1 at rate 1, project 1, and the record
                    // marked active.
                    MoneyHed.MoneyType = Enums.MoneyType.ImptMoney.ToString();
                    MoneyHed.MoneyString = "مطابقة أرصدة";
                    MoneyHed.CurrId = 1;
                    MoneyHed.CurrVal = 1;
                    MoneyHed.MoneyUserId = Global.UserParameter.CurrentUser.UserId;
                    MoneyHed.TypeCNTR = 1;
                    MoneyHed.MoneyPrjId = 1;
                    MoneyHed.isActive = 'Y';


                    // Nothing is inserted when every balance already matches.
                    if (MoneyHed.MoneyDetailList.Count > 0)
                    {
                        MoneyHed.Insert(Classes.Database.MySQLClass.cmd1, "money", "moneydet");
                        EndProgressDialog(true, "تم مطابقة الأرصدة بنجاح", "");
                    }
                    else
                        EndProgressDialog(true, "جميع الأرصدة تم مطابقتها", "");

                }
                catch (Exception EX)
                {
                    EndProgressDialog(false, "تمت العملية بنجاح", "تأكد من البيانات في الملف" + Environment.NewLine + EX.Message);
                }
                finally
                {
                    // This also runs after the early returns inside try, so the workbook is always
                    // closed without saving and Excel is told to quit.
                    xlWorkbook.Close(0);
                    xlApp.Quit();

                    // The COM references are released before the process is killed.
                    releaseObject(xlSheet);
                    releaseObject(xlWorkbook);
                    releaseObject(xlApp);

                    //kill excel process
                    var process = System.Diagnostics.Process.GetProcessesByName("EXCEL");
                    // Only the EXCEL process that appeared when this method started Excel is killed.
                    System.Diagnostics.Process result1 = process.FirstOrDefault(p => p.Id == xlPid);
                    // The process may already have exited after Quit, so it is killed only if it
                    // is still running.
                    if (result1 != null && !result1.HasExited)
                        result1.Kill();
                }
            }
        }

         

 
    }

     
}
