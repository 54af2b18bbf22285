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

// Bodies of ExportingForm's buttons written for another program (its ConnectionClass, FixedNamesStatic,
// AccountClass, ItemClass, Serializbale, SetDeviceStats and a Money with DetList); the buttons run this
// program's own bodies (see README). Out of the build.
namespace SelveLor.Home
{
    public partial class ExportingForm : Form
    {
        /// <summary>
        /// تصدير الأصناف
        /// </summary>
        private async void BTT3_1_Click(object sender, EventArgs e)
        {
            try
            {
                // The export file name is built from the current task id and task user id.
                FileName = "TASKUI_" + ConnectionClass._MyGeneral._TaskId + "_" + ConnectionClass._MyGeneral._TaskUserId;

                var exporting = Localization.FixedNamesStatic.ReturnString("Exporting").ToString();
                ControlsStyle.NotifiBarStyle(PP, exporting, false, 0, BTT3_1, 150, 488);
                // The short delay lets the notification bar show before the export starts.
                await Task.Delay(1000);


                await ItemClass.Export(FileName);
                ControlsStyle.NotifiBarStyle(PP, "تم التصدير بنجاح", false);
                


            }
            catch (Exception ee)
            {
                ControlsStyle.NotifiBarStyle(PP, "", false, 20, 850, 60, 488,2000,false,null,true);
            }
        }

        /// <summary>
        /// تصدير الحسابات
        /// </summary>
        private async void BTT5_Click(object sender, EventArgs e)
        {
            try
            {

                FileName = "ACCOUNTUI_" + ConnectionClass._MyGeneral._TaskId + "_" + ConnectionClass._MyGeneral._TaskUserId;

                var exporting = FixedNamesStatic.ReturnString("Exporting").ToString();
                ControlsStyle.NotifiBarStyle(PP, exporting, false, 0, BTT5, 150, 488);

                await Task.Delay(1000);

                await AccountClass.Export(FileName);
                ControlsStyle.NotifiBarStyle(PP, "تم التصدير بنجاح", false);
              

            }
            catch (Exception ee)
            {
                ControlsStyle.StatusBarStyle(PP, "الملف في الخدمة, أوقف العمليات الأخرى أولاً", false, 20, 150, 53,488);
            }
        }

        private async void CheckImport(bool DispOutPerson = false)
        {
            var OpenFileDialog1 = new OpenFileDialog();
            OpenFileDialog1.Title = "Open Text File";
            OpenFileDialog1.Filter = "XLSX files|*.xlsx";
            OpenFileDialog1.InitialDirectory = Application.StartupPath + @"SystemFiles/C-Files";

            if (OpenFileDialog1.ShowDialog() != DialogResult.OK)
                return;

            Microsoft.Office.Interop.Excel.Application xlApp =
                new Microsoft.Office.Interop.Excel.Application();

            Microsoft.Office.Interop.Excel.Workbook xlWorkBook =
               xlApp.Workbooks.Open(OpenFileDialog1.FileName, 0, true, 5, "",
                "", true, Microsoft.Office.Interop.Excel.XlPlatform.xlWindows, "\t",
                false, false, 0, true, 1, 0);

            Microsoft.Office.Interop.Excel.Worksheet xlWorkSheet =
                (Microsoft.Office.Interop.Excel.Worksheet)xlWorkBook.Worksheets.get_Item(1);

           Microsoft.Office.Interop.Excel.Range range = xlWorkSheet.UsedRange;
            string no;
            string bankName = "";
            string docNo = "";
            DateTime dueDate = DateTime.Now.Date;
            DateTime indDate = DateTime.Now.Date;
            var cName = "";
            double val;
            long cid = 0;
            var flag = false;
            var cList = new List<Cheque>();
            var chequ = new Cheque();
            // The Out type is matched to cheque code "8" and In to "7" when looking for duplicates
            // below.
            ChequeType ch = DispOutPerson ? ChequeType.Out : ChequeType.In;

            try
            {
                // All per-row values are reset so a blank optional cell such as bank or customer
                // does not carry over from the previous row.
                for (int i = 2; i <= range.Rows.Count; i++)
                {

                    bankName = "";
                    docNo = "";
                    cid = 0;
                    cName = "";
                    val = 0;
                    no = "";
                    dueDate = DateTime.Now.Date;
                    indDate = DateTime.Now.Date;
                    flag = false;

                    chequ = new Cheque();

                    if ((range.Cells[i, 1] as Microsoft.Office.Interop.Excel.Range).Value2 == null)
                    {
                        flag = true;
                        ControlsStyle.StatusBarStyle(PP, "يرجى إدخال الرقم", true, 20, 850, 60, 488, 2000, false, null, true);
                        return;
                    }


                    no = (range.Cells[i, 1] as Microsoft.Office.Interop.Excel.Range).Value2.ToString();

                    if (no.Equals("#"))
                    {
                        break;
                    }

                    Cheque CC = Cheque.RetreiveChequeByNo(no, (ch == ChequeType.In ? "7" : "8"));

                    // An existing cheque with the same number and type stops the import of the
                    // whole sheet.
                    if (CC.ChequeNo.Length > 0)
                    {
                        flag = true;
                        ControlsStyle.StatusBarStyle(PP, "الشيك مكرر", true, 20, 850, 60, 488, 2000, false, null, true);
                        return;
                    }

                    if ((range.Cells[i, 2] as Microsoft.Office.Interop.Excel.Range).Value2 != null)
                    {
                        bankName = (range.Cells[i, 2] as Microsoft.Office.Interop.Excel.Range).Value2.ToString();
                    }


                    if ((range.Cells[i, 3] as Microsoft.Office.Interop.Excel.Range).Value2 == null)
                    {
                        flag = true;
                        ControlsStyle.StatusBarStyle(PP, "أدخل مستند الدفع", true, 20, 850, 60, 488, 2000, false, null, true);
                        break;
                    }

                    docNo = (range.Cells[i, 3] as Microsoft.Office.Interop.Excel.Range).Value2.ToString();

                    if (docNo.Equals("#"))
                    {
                        break;
                    }


                    Document d = Document.retrieveDocument_ByVouch(docNo);

                    if (d.DocNo.Length == 0)
                    {
                        flag = true;
                        ControlsStyle.StatusBarStyle(PP, $"السند {docNo} غير موجود", true, 20, 850, 60, 488, 2000, false, null, true);
                        break;
                    }

                    // Only outgoing cheques are refused against a voucher whose RemoveCheque is
                    // "5".
                    if (DispOutPerson && d.RemoveCheque.Equals("5"))
                    {
                        flag = true;
                        ControlsStyle.StatusBarStyle(PP, $"السند {docNo} ملغى", true, 20, 850, 60, 488, 2000, false, null, true);
                        break;
                    }

                    if ((range.Cells[i, 4] as Microsoft.Office.Interop.Excel.Range).Value2 == null)
                    {
                        flag = true;
                        ControlsStyle.StatusBarStyle(PP, "يرجى إدخال تاريخ الإصدار", true, 20, 850, 60, 488, 2000, false, null, true);
                        break;
                    }

                    // A cell Excel stored as a date comes back as DateTime. Anything else is
                    // parsed from its text using the current culture.
                    indDate = (range.Cells[i, 4] as Microsoft.Office.Interop.Excel.Range).Value2.GetType().ToString().Contains("DateTime") ? (DateTime)(range.Cells[i, 4] as Microsoft.Office.Interop.Excel.Range).Value2 : Convert.ToDateTime((range.Cells[i, 4] as Microsoft.Office.Interop.Excel.Range).Value2.ToString());


                    if ((range.Cells[i, 5] as Microsoft.Office.Interop.Excel.Range).Value2 == null)
                    {
                        flag = true;
                        ControlsStyle.StatusBarStyle(PP, $"يرجى إدخال تاريخ الاستحقاق للسطر {docNo}", true, 20, 850, 60, 488, 2000, false, null, true);
                        break;
                    }

                    try
                    {
                        dueDate = (range.Cells[i, 5] as Microsoft.Office.Interop.Excel.Range).Value2.GetType().ToString().Contains("DateTime") ? (DateTime)(range.Cells[i, 5] as Microsoft.Office.Interop.Excel.Range).Value2 : Convert.ToDateTime((range.Cells[i, 5] as Microsoft.Office.Interop.Excel.Range).Value2.ToString());
                    }
                    catch (Exception ex)
                    {
                        flag = true;
                        ControlsStyle.StatusBarStyle(PP, $"عذراً، الصيغة غير صحيحة للسطر {docNo}", true, 20, 850, 60, 488, 2000, false, null, true);
                        break;
                    }


                    if ((range.Cells[i, 6] as Microsoft.Office.Interop.Excel.Range).Value2 == null)
                    {
                        flag = true;
                        ControlsStyle.StatusBarStyle(PP, $"يرجى إدخال قيمة الشيك للسطر {docNo}", true, 20, 850, 60, 488, 2000, false, null, true);
                        break;
                    }

                    val = Convert.ToDouble((range.Cells[i, 6] as Microsoft.Office.Interop.Excel.Range).Value2);


                    if ((range.Cells[i, 7] as Microsoft.Office.Interop.Excel.Range).Value2 == null)
                    {
                        flag = true;
                        ControlsStyle.StatusBarStyle(PP, $"يرجى إدخال اسم الحساب للسطر {docNo}", true, 20, 850, 60, 488, 2000, false, null, true);
                        break;
                    }

                    var Acc = (range.Cells[i, 7] as Microsoft.Office.Interop.Excel.Range).Value2.ToString().Trim();


                    var account = Classes.Accounts.staticRetreiveAccount(Acc);

                    if (string.IsNullOrWhiteSpace(account.AccountString))
                    {
                        flag = true;

                        ControlsStyle.StatusBarStyle(PP, $"الحساب {Acc} غير موجود للسطر {docNo}", true, 20, 850, 60, 488, 2000, false, null, true);
                        break;
                    }

                    if (account.AccountType == Global.Enums.AccountType.FormFather)
                    {
                        flag = true;
                        ControlsStyle.StatusBarStyle(PP, $"حساب {Acc} يجب أن يكون فرعي للسطر {docNo}", true, 20, 850, 60, 488, 2000, false, null, true);
                        break;
                    }


                    // The customer is optional. When it is given it must exist, and its id is
                    // stored along with the name.
                    if ((range.Cells[i, 8] as Microsoft.Office.Interop.Excel.Range).Value2 != null)
                    {
                        cName = (range.Cells[i, 8] as Microsoft.Office.Interop.Excel.Range).Value2.ToString().Trim();

                        if (cName.Equals("#"))
                        {
                            break;
                        }

                        CustomerSupplier cs = CustomerSupplier.retrieveCustomerByName(cName);

                        if (cs.CusId == 0)
                        {
                            flag = true;
                            ControlsStyle.StatusBarStyle(PP, $"الزبون {cName} غير موجود للسطر {docNo}", true, 20, 850, 60, 488, 2000, false, null, true);
                            break;
                        }

                        cid = cs.CusId;
                    }


                    string Cbox = "";
                    string Cbank = "";

                    // These checks repeat the ones done before the file opened, for the "0" case
                    // only.
                    if (UserParameter.CurrentUser.DefCheckInBox.Equals("0") && !DispOutPerson)
                    {
                        flag = true;
                        ControlsStyle.StatusBarStyle(PP, "يرجى إدخال الحساب الإفتراضي للشيكات الواردة", true, 20, 850, 60, 488, 2000, false, null, true);
                        break;
                    }

                    if (UserParameter.CurrentUser.BankAcc.Equals("0") && DispOutPerson)
                    {
                        flag = true;
                        ControlsStyle.StatusBarStyle(PP, "يرجى إدخال الحساب الإفتراضي للشيكات الصادرة", true, 20, 850, 60, 488, 2000, false, null, true);
                        break;
                    }


                    chequ.CheBank = bankName;
                    chequ.CheNo = no;
                    chequ.CheType = ch.ToString();
                    chequ.DocId = d.DocId;
                    chequ.DueDate = dueDate;
                    chequ.InDate = indDate;
                    chequ.CusName = cName;
                    chequ.CusId = cid;
                    chequ.Val = val;
                    // For outgoing cheques the row account is used directly. For incoming cheques
                    // its related H account is looked up.
                    chequ.AccountH = DispOutPerson ? account.AccountId : Classes.Accounts.staticRetreiveAccountH(account.AccountId, null);
                    chequ.AccIdC = DispOutPerson ? UserParameter.CurrentUser.BankAcc : UserParameter.CurrentUser.DefCheckInBox;
                    chequ.Status = Global.Enums.ChequeStatus.OnOperation.ToString();

                    cList.Add(chequ);
                }

                if (flag)
                    return;

                ConnectionClass.cmd1 = new MySqlCommand("SELECT MAX(CreationTime) FROM cheques", ConnectionClass.DMsql);

                var cT = ConnectionClass.getCmd1(ConnectionClass.cmd1, "SELECT MAX(CreationTime) FROM cheques");


                // Numbering restarts at 1 when the cheques table is empty or its latest
                // CreationTime does not convert to today's date; otherwise it continues from that
                // stored value plus one. Each imported cheque then gets its own value because n is
                // incremented after every insert.
                var n = cT == null ? 1 : (Hijri.HConvert(new TimeSpan(long.Parse(cT)), default, default) != DateTime.Now.Date ? 1 : int.Parse(cT) + 1);
                // CreationTime is stored as the seconds of a TimeSpan of n ticks, so n = 1 gives
                // "1E-07" and n = 10000000 gives "1".
                var cr = new TimeSpan(n).TotalSeconds.ToString();


                for (int j = 0; j < cList.Count; j++)
                {
                    ConnectionClass.cmd1 = new MySqlCommand("INSERT INTO cheques (CheNo,CheBank,CheType,InDate,DueDate,CusName,CusId,Val,CreationTime,DocId,AccIdC,AccHId,Status)" +
                        " VALUES(@CheNo,@CheBank,@CheType,str_to_date(@InDate,'%d/%m/%Y'),str_to_date(@DueDate,'%d/%m/%Y'),@CusName,@CusId,@Val,@CreationTime,@DocId,@AccIdC,@AccHId,@Status)", ConnectionClass.DMsql);

                    ConnectionClass.cmd1.Parameters.AddWithValue("@CheBank", cList[j].CheBank);
                    ConnectionClass.cmd1.Parameters.AddWithValue("@CheNo", cList[j].CheNo);
                    ConnectionClass.cmd1.Parameters.AddWithValue("@CheType", cList[j].CheType);
                    // Dates are formatted by Hijri.HConvert with a "-" separator, and the SQL
                    // parses the text with the format '%d/%m/%Y'.
                    ConnectionClass.cmd1.Parameters.AddWithValue("@InDate", Hijri.HConvert(cList[j].InDate, "-", default));
                    ConnectionClass.cmd1.Parameters.AddWithValue("@DueDate", Hijri.HConvert(cList[j].DueDate, "-", default));
                    // Apostrophes in the customer name become backticks and hyphens become
                    // underscores before saving.
                    ConnectionClass.cmd1.Parameters.AddWithValue("@CusName", cList[j].CusName.Replace("'", "`").Replace("-", "_"));
                    ConnectionClass.cmd1.Parameters.AddWithValue("@CusId", cList[j].CusId);
                    ConnectionClass.cmd1.Parameters.AddWithValue("@Val", cList[j].Val);
                    ConnectionClass.cmd1.Parameters.AddWithValue("@CreationTime", cr);
                    ConnectionClass.cmd1.Parameters.AddWithValue("@DocId", cList[j].DocId);
                    ConnectionClass.cmd1.Parameters.AddWithValue("@AccIdC", cList[j].AccIdC);
                    ConnectionClass.cmd1.Parameters.AddWithValue("@AccHId", cList[j].AccountH);
                    ConnectionClass.cmd1.Parameters.AddWithValue("@Status", cList[j].Status);

                    ConnectionClass.cmd1.ExecuteNonQuery();

                    // Advance after the insert so the next row gets a different CreationTime from
                    // the row just written.
                    n++;
                    cr = new TimeSpan(n).TotalSeconds.ToString();

                }

                ControlsStyle.StatusBarStyle(PP, "تم استيراد الشيكات بنجاح", false, 20, 850, 60, 488, 2000, false, null, true);
            }
            catch (Exception ex)
            {
                ControlsStyle.StatusBarStyle(PP, "لا يمكن الوصول للملف", true, 20, 850, 60, 488, 2000, false, null, true);
                return;
            }

            finally
            {
                // Excel is closed and its process ended on every path, including returns from
                // validation failures.
                CloseExcel(xlWorkBook, xlWorkSheet, xlApp);
            }

        }

        private async void BTT8_Click(object sender, EventArgs e)
        {
            var OpenFileDialog1 = new OpenFileDialog();
            OpenFileDialog1.Title = "Open Text File";
            OpenFileDialog1.Filter = "XLSX files|*.xlsx";
            OpenFileDialog1.InitialDirectory = Application.StartupPath + @"SystemFiles/C-Files";

            if (OpenFileDialog1.ShowDialog() != DialogResult.OK)
                return;

            try
            {

                Microsoft.Office.Interop.Excel.Application xlApp =
                    new Microsoft.Office.Interop.Excel.Application();

                Microsoft.Office.Interop.Excel.Workbook xlWorkBook =
                   xlApp.Workbooks.Open(OpenFileDialog1.FileName, 0, true, 5, "",
                    "", true, Microsoft.Office.Interop.Excel.XlPlatform.xlWindows, "\t",
                    false, false, 0, true, 1, 0);

                Microsoft.Office.Interop.Excel.Worksheet xlWorkSheet =
                    (Microsoft.Office.Interop.Excel.Worksheet)xlWorkBook.Worksheets.get_Item(1);

                Microsoft.Office.Interop.Excel.Range range = xlWorkSheet.UsedRange;
                // Reading cell F1 throws when it is empty, and the empty catch then skips the
                // import with no message.
                string no = (range.Cells[1, 6] as Microsoft.Office.Interop.Excel.Range).Value2.ToString();

                // The voucher import reads the open workbook, and its returned text is shown in
                // the status bar.
                ControlsStyle.StatusBarStyle(PP, Serializbale.Voucher(xlWorkBook, xlWorkSheet), false);

                xlWorkBook.Close(0);
                xlApp.Quit();

                releaseObject(xlWorkSheet);
                releaseObject(xlWorkBook);
                releaseObject(xlApp);

                var prc = System.Diagnostics.Process.GetProcessesByName("EXCEL").OrderByDescending(p => p.StartTime).First();
                if (!prc.HasExited) prc.Kill();
            }
            catch (Exception ex)
            {

            }

        }

        private async void BTT9_Click(object sender, EventArgs e)
        {
            var main = new SetDeviceStats();
            StartForm.myHome.TabPage_Add("الإعدادات >> مساعدة عند طباعة الشيكات", main, Global.TabsName.Help ,false);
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

                    Classes.Money m = null;
                    Currency currCurrency = null;
                    Check theCheck = null;
                    Bank theBank = null;

                    int cnter = 0;

                    object cell1 = null;
                    object cell2 = null;
                    object cell3 = null;
                    object cell_0 = null;

                    Dictionary<string, Classes.Money> dic = new Dictionary<string, Classes.Money>();

                    MoneyDet detD = null, detC = null;
                    string oo = "";
                    Classes.Accounts acc = null;
                    string b = "";
                    Classes.Accounts a = null;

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
                                dic[dbName] = new Classes.Money() { State = Enums.FormType._ADD, Type = Enums.MoneyType.Payment, UserDate = DateTime.Now, AccTime = DateTime.Now, BalTimeDate = DateTime.Now };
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
                        oo = Classes.Accounts.retreiveParentAccountId(UserParameter.CurrentUser.DefCapitalAcc);
                        acc = Classes.Accounts.selectData2(detD.OppAccountId, 1, detD.CurrId);
                        // When the capital account's parent is 24, or the account is not indexed,
                        // the capital account's indexed id is set as the opposite index.
                        if (oo == $"{24}" || acc.IndexedAcc == 0)
                            detD.OppIndexedAcc = Classes.Accounts.retreiveIndexedAccId(UserParameter.CurrentUser.DefCapitalAcc) ?? "";
                        b = Classes.Accounts.retreiveParentAccountId(detD.OppAccountId);
                        if (b == $"{25}" || acc.IndexedAcc == 0)
                            detD.OppIndexedAcc2 = Classes.Accounts.retreiveIndexedAccId(UserParameter.CurrentUser.DefCapitalAcc) ?? "";

                        detD.AccountId = dbName;
                        a = Classes.Accounts.selectData2(detD.AccountId, 1, detD.CurrId);
                        // An account that is not indexed gets its indexed id filled from dbName.
                        if (a.IndexedAcc == 0)
                            detD.IndexedAcc = Classes.Accounts.retreiveIndexedAccId(dbName);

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
