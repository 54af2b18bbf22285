using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Localization;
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
using EpsonBankDriver;

namespace SelveLor.Home
{
    public partial class ExportingForm : Form
    {
        private void itemEquivelant(string unit, string itemid, string Barcode, double Quantity, bool AutoBarcode = false)
        {
            if (unit != null)
            {
                ItemUnitEquivalent theItemUnit = new ItemUnitEquivalent();

                try
                {

                    // A failed lookup leaves a new, empty equivalent, so the Id check below falls
                    // through to insert.
                    theItemUnit = ItemUnitEquivalent.RetreiveItemUnitEquiv(itemid, unit, null);

                    if (theItemUnit == null)
                        theItemUnit = new ItemUnitEquivalent();

                }
                catch {  }



                // In the auto barcode, the item id is followed by the quantity padded to four
                // characters, so item "12" with quantity 5 gives "120005". A quantity with a
                // decimal part is padded as text, so 2.5 gives "122.5".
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

                // An Id of 0 means no stored unit equivalent exists for this item and unit, so it
                // is inserted; otherwise the existing one is updated.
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

        private void BTT4_Click(object sender, EventArgs e)
        {
            var OpenFileDialog1 = new OpenFileDialog();
            OpenFileDialog1.Title = "Open Text File";
            OpenFileDialog1.Filter = "XLSX files|*.xlsx";
            OpenFileDialog1.InitialDirectory = Application.StartupPath + @"SystemFiles\C-Files";

            if (OpenFileDialog1.ShowDialog() != DialogResult.OK)
                return;

            Microsoft.Office.Interop.Excel.Application xlApp = null;
            Microsoft.Office.Interop.Excel.Workbook xlWorkBook = null;
            Microsoft.Office.Interop.Excel.Worksheet xlWorkSheet = null;
            Microsoft.Office.Interop.Excel.Range range = null;

            try
            {

                xlApp = new Microsoft.Office.Interop.Excel.Application();
                xlWorkBook = xlApp.Workbooks.Open(OpenFileDialog1.FileName);
                xlWorkSheet = (Microsoft.Office.Interop.Excel.Worksheet)xlWorkBook.Worksheets[1];
                range = xlWorkSheet.UsedRange;
            }
            catch (Exception ex)
            {
                ControlsStyle.StatusBarStyle(PP, "هناك مشكلة في فتح الملف", true, 20, 850, 60, 488, 2000, false, null, true);
                return;

            }

            // flag marks a validation failure. It stops the insert loop even when the row loop
            // ends with break rather than return.
            bool flag = false;
            string name = "";
            string Acc = "";
            string barcode = "";
            var x = new List<Resources>();
            var m = new List<Money>();
            Resources R;
            Money mon;
            MoneyDet Md = new MoneyDet();
            MoneyDet Mdd = new MoneyDet();

            try
            {
                // Row 1 is a header row. A "#" in a checked column ends the import at that row,
                // and rows after it are never read.
                for (int i = 2; i <= range.Rows.Count; i++)
                {
                    mon = new Money();
                    R = new Resources();

                    if ((range.Cells[i, 1] as Microsoft.Office.Interop.Excel.Range).Value2 == null)
                    {
                        flag = true;
                        ControlsStyle.StatusBarStyle(PP, "يرجى إدخال الاسم", true, 20, 850, 60, 488, 2000, false, null, true);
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
                        flag = true;
                        ControlsStyle.StatusBarStyle(PP, "لا يمكن أن يكون قيمة القيد فارغة", true, 20, 850, 60, 488, 2000, false, null, true);
                        break;
                    }

                    var val = (range.Cells[i, 3] as Microsoft.Office.Interop.Excel.Range).Value2;

                    // Excel passes numbers through Value2 as Double, so text or a date in the
                    // value column is rejected here.
                    if (!val.GetType().ToString().Contains("Double"))
                    {
                        flag = true;
                        ControlsStyle.StatusBarStyle(PP, "تأكد من خانة القيمة", true, 20, 850, 60, 488, 2000, false, null, true);
                        break;
                    }

                    // Md and Mdd are created once before the loop, and every Money in m holds
                    // these same two objects. Each row overwrites their amounts and accounts, so
                    // the values set here are also seen through every earlier Money in the list.
                    Md.MoneyPos = val;
                    // The same cell value goes to the positive side on the row's account and to
                    // the negative side on the capital account, so each asset voucher balances.
                    Mdd.MoneyNeg = val;

                    if ((range.Cells[i, 4] as Microsoft.Office.Interop.Excel.Range).Value2 == null)
                    {
                        flag = true;
                        ControlsStyle.StatusBarStyle(PP, "أدخل اسم الحساب", true, 20, 850, 60, 488, 2000, false, null, true);
                        break;
                    }

                    Acc = (range.Cells[i, 4] as Microsoft.Office.Interop.Excel.Range).Value2.ToString();

                    if (Acc.Equals("#"))
                    {
                        break;
                    }

                    var account = Accounts.staticRetreiveAccount(Acc);

                    if (string.IsNullOrWhiteSpace(account.AccountString))
                    {
                        flag = true;
                        ControlsStyle.StatusBarStyle(PP, $"الحساب {Acc} غير موجود", true, 20, 850, 60, 488, 2000, false, null, true);
                        break;
                    }

                    // Only sub-accounts may take entries, and a parent account stops the whole
                    // import. This check returns, unlike the break used for other errors, so the
                    // finally block still closes Excel.
                    if (account.AccountType == Global.Enums.AccountType.FormFather)
                    {
                        flag = true;
                        ControlsStyle.StatusBarStyle(PP, $"حساب {Acc} يجب أن يكون فرعي", true, 20, 850, 60, 488, 2000, false, null, true);
                        return;
                    }

                    Md.theAccountId = account.AccountId;

                    // Every asset voucher credits the default capital account, so a user with none
                    // set cannot import.
                    if (UserParameter.CurrentUser.DefCapitalAcc.Equals("0"))
                    {
                        flag = true;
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


                    // When the user has no default project, the voucher uses project id 1.
                    if (!UserParameter.CurrentUser.DefProject.Equals("0"))
                        mon.MoneyPrjId = long.Parse(UserParameter.CurrentUser.DefProject);
                    else
                        mon.MoneyPrjId = 1;
                    mon.MoneyDetailList.Add(Md);
                    mon.MoneyDetailList.Add(Mdd);
                    m.Add(mon);
                    x.Add(R);

                }

                if (flag)
                    return;

                // Money and Resources were added to their lists in the same iteration, so m[j] and
                // x[j] describe the same asset row. Nothing is written until every row has passed
                // validation.
                for (int j = 0; j < m.Count; j++)
                {
                    // Insert runs first because the resource row stores the new MoneyId in
                    // ResourceF7.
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
                // These calls run even when opening the file failed before xlApp or xlWorkBook
                // were assigned. In that case the earlier return has already left the method, so
                // this block is not reached with null references.
                xlWorkBook.Close(0);
                xlApp.Quit();

                releaseObject(xlWorkSheet);
                releaseObject(xlWorkBook);
                releaseObject(xlApp);

                // Ends the most recently started EXCEL process on the assumption that it is the
                // one this form opened, because Quit and releasing the COM objects may leave it
                // running. First throws when no Excel process remains.
                var prc = System.Diagnostics.Process.GetProcessesByName("EXCEL").OrderByDescending(p => p.StartTime).First();
                if (!prc.HasExited) prc.Kill();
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

        private async void BTT6_Click(object sender, EventArgs e)
        {

            // Incoming cheques credit the default incoming cheque box, so the import cannot start
            // without it.
            if (UserParameter.CurrentUser.DefCheckInBox.Equals("0") || UserParameter.CurrentUser.DefCheckInBox.Equals(""))
            {
                ControlsStyle.StatusBarStyle(PP, "يرجى إدخال الحساب الإفتراضي للشيكات الواردة", true, 20, 850, 60, 488, 2000, false, null, true);
                return;
            }

            CheckImport(false);

        }

        private async void BTT7_Click(object sender, EventArgs e)
        {

            // Outgoing cheques credit the default bank account, so the import cannot start without
            // it.
            if (UserParameter.CurrentUser.BankAcc.Equals("0") || UserParameter.CurrentUser.BankAcc.Equals(""))
            {
                ControlsStyle.StatusBarStyle(PP, "يرجى إدخال الحساب الإفتراضي للشيكات الصادرة", true, 20, 850, 60, 488, 2000, false, null, true);
                return;
            }

            CheckImport(true);
        }

        private async void CheckImport(bool DispOutPerson = false)
        {
            var OpenFileDialog1 = new OpenFileDialog();
            OpenFileDialog1.Title = "Open Text File";
            OpenFileDialog1.Filter = "XLSX files|*.xlsx";
            OpenFileDialog1.InitialDirectory = Application.StartupPath + @"SystemFiles\C-Files";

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


                    var account = Accounts.staticRetreiveAccount(Acc);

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
                    chequ.AccountH = DispOutPerson ? account.AccountId : Accounts.staticRetreiveAccountH(account.AccountId, null);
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
            OpenFileDialog1.InitialDirectory = Application.StartupPath + @"SystemFiles\C-Files";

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

        private void CloseExcel(Microsoft.Office.Interop.Excel.Workbook xlWorkBook, Microsoft.Office.Interop.Excel.Worksheet xlWorkSheet, Microsoft.Office.Interop.Excel.Application xlApp)
        {
            if (xlWorkBook != null)
                xlWorkBook.Close(0);

            if (xlApp != null)
                xlApp.Quit();

            releaseObject(xlWorkSheet);
            releaseObject(xlWorkBook);
            releaseObject(xlApp);

            // Like the import handlers, this kills the newest Excel process; First throws when
            // none is running.
            var prc = System.Diagnostics.Process.GetProcessesByName("EXCEL").OrderByDescending(p => p.StartTime).First();
            if (!prc.HasExited) prc.Kill();
        }

        private void btn_Back_Click(object sender, EventArgs e)
        {
            // Back closes the current tab in the home form rather than this window.
            StartForm.myHome.TabClose();
        }
    }
}
