/*
 * Turns a screen name into a screen. Each branch of one long if/else chain tests the name by
 * prefix, exact match or substring, builds the matching screen object and adds its panel, usually
 * PP, to tabControl1.SelectedTab. Only the first matching branch runs, so a branch has to sit
 * before any broader test that would also match its names. Text after a prefix is parsed as
 * arguments, often split on Globals.GlobalVars.SEP, SEPSTOP or SEPRAMBR. Several branches read or
 * rewrite shared Globals.GlobalVars values such as idParameter, userlog and InvAccountID. A name
 * that matches nothing, or an unlisted suffix, leaves the selected tab empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Welcome;
using Globals = SelveLor.Welcome.Globals;

namespace SelveLor.Home
{
    public partial class MainForm : System.Windows.Forms.Form, IMessageFilter
    {
        /// <summary>
        /// Adds at most one screen per call, to the tab that is selected when the add runs; the
        /// homeform branch first moves the selection to tab 0 itself. The prefix and exact tests
        /// are case-sensitive, so "Notes…" and "notes" reach different branches. Many branches call
        /// int.Parse, long.Parse or index split arrays without guards, so a malformed suffix throws
        /// out of this method and nothing is added to the tab.
        /// </summary>
        public void TabLoad(string name)
        {
            // people
            if (name.StartsWith("adminpanel"))
            {
                // The offset 10 is the length of "adminpanel", so "adminpanel_sms" leaves "_sms"
                // and opens the SMS options. Any other suffix, including none, opens the admin
                // login screen instead.
                string adminPanelName = name.Substring(10);
                if (adminPanelName.Equals("_sms"))
                    tabControl1.SelectedTab.Controls.Add(new Admin.SMS_Options().PP);
                else
                    tabControl1.SelectedTab.Controls.Add(new Admin.AdminLogin().PP);
            }
            else if (name.StartsWith("SmallAdminPanel"))
            {
                // StartsWith lets any text after "SmallAdminPanel" through and then ignores it;
                // most single-screen branches below treat a trailing suffix the same way.
                tabControl1.SelectedTab.Controls.Add(new Admin.SmallAdminPanel().PP);
            }
            else if (name.StartsWith("FreshVersion"))
            {
                // As in the previous branch, a trailing suffix is accepted and discarded, because
                // the screen takes no arguments.
                tabControl1.SelectedTab.Controls.Add(new Admin.FreshVersion().PP);
            }
            else if (name.StartsWith("Login"))
            {
                // Offset 5 is the length of "Login", so "LoginAdmin" passes "Admin" to LoginForm
                // and a bare "Login" passes an empty string.
                string type = name.Substring(5);
                tabControl1.SelectedTab.Controls.Add(new LoginForm(type).PP);
                // The resize handler is called directly, with a null sender and null arguments, to
                // rerun the form's layout now that the login panel is in the tab. The Update and
                // homeform branches make the same call.
                MainForm_Resize(null, null);
            }
            else if (name.Equals("Recovery"))
            {
                // This is an exact match, unlike the prefix tests around it, so "Recovery"
                // followed by any further text adds nothing here.
                tabControl1.SelectedTab.Controls.Add(new Orders.Recovery().PP);
            }
            else if (name.StartsWith("Admin_"))
            {
                // Offset 6 strips "Admin_". Only the two listed suffixes are handled, and any
                // other suffix leaves the tab without a screen.
                string adminName = name.Substring(6);
                if (adminName.Equals("UploadOptions"))
                    tabControl1.SelectedTab.Controls.Add(new Admin.Admin_UploadOptions().PP);
                else if (adminName.Equals("TheLicenceForm"))
                    tabControl1.SelectedTab.Controls.Add(new TheLicenceForm().PP);
            }
            else if (name.StartsWith("UsersLog"))
            {
                // UsersLog is tested before UserLog, but the two prefixes differ at their fifth
                // character, so neither branch can capture the other's names.
                tabControl1.SelectedTab.Controls.Add(new Admin.UsersLog().PP);
            }
            else if (name.StartsWith("UserLog"))
            {
                // Offset 8 is the length of "UserLog|", so the text after the first bar is kept
                // whole, trailing bars included. Without a bar the sub-name is empty. Contains
                // searches the whole name, yet the cut is always made at the same fixed offset.
                string subname = name.Contains("|") ? name.Substring(8) : "";    ///UserLog|Current|

                // When TabLoad runs off the UI thread, the add is queued with BeginInvoke and this
                // method returns before the screen exists. tabControl1.SelectedTab is read only
                // when the queued delegate runs, so a tab change in between sends the screen to
                // the newly selected tab.
                if (InvokeRequired)
                {
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        tabControl1.SelectedTab.Controls.Add(new Admin.UserLog(subname).PP);
                    }));
                }
                else
                {
                    tabControl1.SelectedTab.Controls.Add(new Admin.UserLog(subname).PP);
                }
            }
            else if (name.Equals("LogOptions"))
            {
                // Exact match only, unlike the LogData prefix test that follows, so "LogOptions"
                // with a suffix opens nothing.
                tabControl1.SelectedTab.Controls.Add(new Admin.LogOptions().PP);
            }
            else if (name.StartsWith("LogData"))
            {
                // Any name beginning with LogData opens the same screen; the rest of the name is
                // not passed on.
                tabControl1.SelectedTab.Controls.Add(new Admin.LogData().PP);
            }

            // orders
            else if (name.StartsWith("CollectingConsignment"))
            {
                // CollectingConsignment, ConsignmentInvoice and Consignments are prefixes that
                // never overlap, so their relative order does not decide which branch wins.
                tabControl1.SelectedTab.Controls.Add(new Orders.CollectingConsignment().PP);
            }
            else if (name.StartsWith("ConsignmentInvoice"))
            {
                tabControl1.SelectedTab.Controls.Add(new Orders.ConsignmentInvoice.ConsignmentInvoice().PP);
            }
            else if (name.StartsWith("Consignments"))
            {
                // The prefix is cut by the literal's Length, so "ConsignmentsSell" yields "Sell"
                // and a bare "Consignments" yields an empty string, which matches none of the
                // modes below.
                string orderName = name.Substring("Consignments".Length);
                // All opens the consignment list. Buy and Sell open a new entry with -1 and the
                // direction 0 or 1. Edit opens the entry whose id is in
                // Globals.GlobalVars.idParameter, and int.Parse throws if that global does not
                // hold an integer. Any other remainder adds nothing.
                if (orderName.Equals("All"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersAll(false, false, true).PP);
                else if (orderName.Equals("Buy"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersByHandExperiment(-1, false, 0, "", false, false, true).PP);
                else if (orderName.Equals("Sell"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersByHandExperiment(-1, false, 1, "", false, false, true).PP);
                else if (orderName.Equals("Edit"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersByHandExperiment(int.Parse(Globals.GlobalVars.idParameter), false, 0, "", false, false, true).PP);
            }
            else if (name.StartsWith("EasyOrder"))
            {
                // Contains, not StartsWith, decides the direction, and Buy is tested first. A name
                // holding both words opens the buy form, and a name with neither falls to the
                // final else, which also passes false.
                if (name.Contains("Buy"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.EasyOrder.EOrder(false).PP);
                else if (name.Contains("Sell"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.EasyOrder.EOrder(true).PP);
                else
                    tabControl1.SelectedTab.Controls.Add(new Orders.EasyOrder.EOrder(false).PP);
            }
            else if (name.StartsWith("OrdersNew"))
            {
                // This prefix test comes before both the Orders branch and the 2024 branch, so no
                // OrdersNew name reaches either of them. "Barcode" anywhere in the name turns on
                // the last constructor flag; every other argument is fixed.
                if (name.Contains("Barcode"))
                    tabControl1.SelectedTab.Controls.Add(new OrdersNew.OrdersNew(1, 0, 1, true).PP);
                else
                    tabControl1.SelectedTab.Controls.Add(new OrdersNew.OrdersNew(1, 0, 1, false).PP);
            }

            // Accounts - حسابات
            else if (name.StartsWith("Account"))
            {
                // Offset 7 removes "Account", so "AccountsTree" leaves "sTree" and "Account_5"
                // leaves "_5". The sub-tests below run in order, and the final else treats
                // whatever is left as an account id.
                string account = name.Substring(7);
                // Only the exact "Account_0" matches here. Later tests handle "Account__text",
                // which passes "text" as the third argument, and "Account_0_5", which becomes the
                // id "05". Anything else falls to the final else, which cuts 8 characters:
                // "Account_123" opens id "123", and a bare "Account" throws
                // ArgumentOutOfRangeException.
                if (account.Equals("_0"))
                    tabControl1.SelectedTab.Controls.Add(new Accounts.AccountForm("0", 0, "").PP);
                else if (account.Equals("sTelBook"))
                    tabControl1.SelectedTab.Controls.Add(new Accounts.TelBook(Accounts.TelBook.accounts).PP);
                else if (account.StartsWith("Money"))
                {
                    // Offset 5 strips "Money". With a bar, the text before the first bar becomes
                    // the type and the second piece becomes dtStr; any third piece is ignored.
                    // Without a bar, the whole remainder moves into editCurrtype and type is
                    // cleared. For "AccountMoneyX", editCurrtype is "X", type is "", and
                    // Account_Money gets (false, "", "", "X").
                    string type = account.Substring(5);
                    string dtStr = "";
                    string editCurrtype = "";

                    if (type.Contains("|"))                     //AccountMoneySimple3|1250515001|Edit
                    {                                           //AccountMoneySimple|Edit
                        // parts[1] always exists, because the bar test above guarantees at least
                        // two pieces, even when the second piece is empty.
                        string[] parts = type.Split('|');
                        dtStr = parts[1];
                        type = parts[0];
                    }
                    else
                    {
                        editCurrtype = type;
                        type = "";
                    }

                    // This compares the full remainder, not the parsed type, so
                    // "AccountMoneySummary" is caught here even though the parsing above has
                    // already set editCurrtype to "Summary".
                    if (account == "MoneySummary")
                        tabControl1.SelectedTab.Controls.Add(new Money.AccountMoneySummary().PP);
                    else if (type == "")
                        tabControl1.SelectedTab.Controls.Add(new Money.Account_Money(false, "", dtStr, editCurrtype).PP);
                    else if (type.Equals("Simple"))
                        tabControl1.SelectedTab.Controls.Add(new Money.Account_Money(true, "", dtStr, editCurrtype).PP);
                    else
                        tabControl1.SelectedTab.Controls.Add(new Money.Account_Money(false, type, dtStr, editCurrtype).PP);
                }
                else if (account.Equals("sTree"))
                    tabControl1.SelectedTab.Controls.Add(new Accounts.AccountsTree().PP);
                else if (account.StartsWith("__"))
                    tabControl1.SelectedTab.Controls.Add(new Accounts.AccountForm("0", 0, name.Substring("Account__".Length)).PP);
                else if (account.StartsWith("_0_"))
                    tabControl1.SelectedTab.Controls.Add(new Accounts.AccountForm("0" + name.Substring("Account_0_".Length), 0, "").PP);
                else if (account.StartsWith("sEnvelope"))
                {
                    // The envelope suffix overwrites account, so "AccountsEnvelope7" passes "7"
                    // and a bare "AccountsEnvelope" passes an empty string.
                    account = account.Substring("sEnvelope".Length);
                    tabControl1.SelectedTab.Controls.Add(new Accounts.EnveleopePrint(account).PP);
                }
                else if (account.Equals("sDeleted"))
                    tabControl1.SelectedTab.Controls.Add(new Accounts.AccountsDeleted().PP);
                else
                    tabControl1.SelectedTab.Controls.Add(new Accounts.AccountForm(name.Substring("Account_".Length), 0, "").PP);
            }

            // Attachments - المرفقات
            else if (name.StartsWith("Attachments"))
            {
                // Only the exact "AttachmentsAll" builds a screen here. The lowercase
                // "attachments" and "attachment" names are handled by separate branches near the
                // end.
                string attach = name.Substring("Attachments".Length);
                if (attach.Equals("All"))
                    tabControl1.SelectedTab.Controls.Add(new Accounts.TelBook(Accounts.TelBook.attachments).PP);
            }

            else if (name.StartsWith("HomeExporting"))
            {
                // Only "Home" is cut, so "Exporting" stays in the remainder and the exact test
                // below admits just "HomeExporting" itself.
                string home = name.Substring("Home".Length);
                if (home.Equals("Exporting"))
                    tabControl1.SelectedTab.Controls.Add(new ExportingForm().PP);
            }
            else if (name.StartsWith("ClientImport"))
            {
                // ClientImport with any suffix opens the same import form, which takes no
                // arguments.
                tabControl1.SelectedTab.Controls.Add(new ClientImportForm().PP);
            }

            // Appointment - مواعيد
            else if (name.StartsWith("Appointment"))
            {
                // A remainder of exactly "All" opens the appointment list. Anything else is split
                // on Globals.GlobalVars.SEP and only the first piece is used, so "Appointment12"
                // followed by SEP and more text opens appointment "12".
                string appo = name.Substring("Appointment".Length);
                if (appo.Equals("All"))
                    tabControl1.SelectedTab.Controls.Add(new Notes.Appointments.AppointmentsAll().PP);
                else
                {
                    // The substring is taken from name again rather than reusing appo, but the two
                    // are equal. An empty remainder still splits into one empty piece, so parts[0]
                    // always exists.
                    string[] parts = name.Substring("Appointment".Length).Split(Globals.GlobalVars.SEP);
                    tabControl1.SelectedTab.Controls.Add(new Notes.Appointments.Appointment(parts[0]).PP);
                }
            }

            // Attendance - حضور
            else if (name.StartsWith("Attendance"))
            {
                // The Home test is a separate if, not part of the else-if chain below. Because
                // "Home" equals none of the later values, at most one screen is still added.
                string att = name.Substring("Attendance".Length);
                if (att.Equals("Home"))
                    tabControl1.SelectedTab.Controls.Add(new Attendance.AttendanceHome().PP);

                // Each remaining value is an exact match. "AttendanceR_Complete" opens its report
                // with the current time as both ends of the range and an empty account list.
                if (att.Equals("System"))
                    tabControl1.SelectedTab.Controls.Add(new Attendance.AttendanceSystem(-1).PP);
                else if (att.Equals("View"))
                    tabControl1.SelectedTab.Controls.Add(new Attendance.AttendanceView().PP);
                else if (att.Equals("ViewReport"))
                    tabControl1.SelectedTab.Controls.Add(new Attendance.AttendanceViewReport().PP);
                else if (att.Equals("R_Complete"))
                    tabControl1.SelectedTab.Controls.Add(new Attendance.AttendanceR_Complete(DateTime.Now, DateTime.Now, new List<Classes.Accounts>()).PP);
                else if (att.Equals("AddNotReady"))
                    tabControl1.SelectedTab.Controls.Add(new Attendance.AttendanceAddNotReady().PP);
                else if (att.Equals("ViewResults"))
                    tabControl1.SelectedTab.Controls.Add(new Attendance.AttendanceViewResults().PP);
                else if (att.Equals("Format"))
                    tabControl1.SelectedTab.Controls.Add(new Attendance.AttendanceFormat().PP);
            }

            //Connections

            // ChatManager - محادثة
            else if (name.StartsWith("ChatManager"))
            {
                // Only remainders starting with "New" do anything; every other ChatManager name
                // leaves the tab empty.
                string chatmanager = name.Substring("ChatManager".Length);
                if (chatmanager.StartsWith("New"))
                {
                    // openedChat is shared with the ITQANHTTPSERVER branch, and TabLoad only ever
                    // sets it, never resets it. While it is true, both branches show a message box
                    // and add nothing.
                    if (!openedChat)
                    {
                        openedChat = true;
                        // The new manager is also kept in the chatmanagernew field, so the form
                        // holds a reference to the instance after its panel is added.
                        chatmanagernew = new Connections.ChatNew.ChatManagerNew();
                        tabControl1.SelectedTab.Controls.Add(chatmanagernew.PP);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("هناك شاشة أخرى تعمل");
                    }
                }
            }

            // HTTPServer
            else if (name.StartsWith("ITQANHTTPSERVER"))
            {
                // This branch is guarded by the same openedChat flag as the chat manager, so the
                // two screens exclude each other as well as a second copy of themselves.
                if (!openedChat)
                {
                    openedChat = true;
                    tabControl1.SelectedTab.Controls.Add(new Connections.ItqanServer.ITQANHTTPSERVER().PP);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("هناك شاشة أخرى تعمل");
                }
            }

            // Items

            // Client Price List - الأسعار الشخصية
            else if (name.StartsWith("ClientPriceList"))
                tabControl1.SelectedTab.Controls.Add(new Items.ClientPriceList().PP);

            // Androids

            else if (name.StartsWith("Android"))
            {
                // Only remainders starting with "GuiArrangement" are handled, and this screen
                // contributes its P_Phone panel rather than PP.
                string androidname = name.Substring("Android".Length);
                if (androidname.StartsWith("GuiArrangement"))
                    tabControl1.SelectedTab.Controls.Add(new Android.AndroidScreen().P_Phone);
            }

            // ExportSMS - ارسال الرسائل النصية
            else if (name.StartsWith("ExportSMS") || name.StartsWith("DisplayDataIn")
                )
            {
                // dataStart starts as the length of the matched prefix (13 or 9). The one or two
                // characters after it may be the markers '$' (right-to-left check) and '@'
                // (Excel), in either order.
                int dataStart = (name.StartsWith("DisplayDataIn") ? "DisplayDataIn" : "ExportSMS").Length;
                // name[dataStart + 1] is read only when name[dataStart] is not '$'. The name must therefore
                // reach that index, or an IndexOutOfRangeException is thrown.
                bool blnCheckRtl = name[dataStart] == '$' || name[dataStart + 1] == '$';
                bool blnExcel = name[dataStart] == '@' || name[dataStart + 1] == '@';
                // Each marker that is present moves the data start one place further. For example,
                // "ExportSMS$@Items" gives dataStart = 9 + 1 + 1 = 11 and data "Items".
                dataStart = dataStart + (blnCheckRtl ? 1 : 0) + (blnExcel ? 1 : 0);
                // The offset computed from name is applied to the user log's OPName, not to name,
                // so OPName must be at least dataStart characters long or Substring throws. The
                // text after the markers becomes LData.
                Globals.GlobalVars.userlog.LData = Globals.GlobalVars.userlog.OPName.Substring(dataStart);
                // Both prefixes are logged under the single operation name "DisplayDataIn". OPName
                // is overwritten only after LData has been cut from its old value, so these two
                // assignments cannot change places.
                Globals.GlobalVars.userlog.OPName = "DisplayDataIn";
                // The log entry is written before the screen is built, so it is already saved if
                // the constructor below throws.
                Globals.GlobalVars.userlog.update();
                // The screen receives the same data text plus both flags. For
                // "DisplayDataIn@Orders", dataStart becomes 13 + 1 = 14, the data is "Orders",
                // blnExcel is true and blnCheckRtl is false.
                tabControl1.SelectedTab.Controls.Add(new Android.DisplayDataIn(name.Substring(dataStart), blnCheckRtl, blnExcel).PP);
            }

            else if (name.StartsWith("DisplayCommingData")
                )
            {
                //DisplayCommingData|Orders|Order|Name|Data|Caption|bold|italic|underline|strikeout|align|colWidth|cont1-colName|cont1-colorName|cont1-align|cont1-image|cont1-fontSize|cont1-Radio|cont2-colName|cont2-align|cont2-image|cont2-fontSize|cont2-Radio|color|pBI|pBF|pBC1|pBC2|wF|wC|hF|hC|
                string[] parts = name.Split('|');
                // The name is split on bars. For "DisplayCommingData|3|Orders|…", parts[1] is "3"
                // and is parsed into the int argument, and parts[2], "Orders", is the first
                // argument. A name with fewer than three bar-separated pieces throws
                // IndexOutOfRangeException, and a non-numeric second piece throws FormatException.
                int datapos = "DisplayCommingData".Length;
                // The offset is the prefix length, 18, and as in the DisplayDataIn branch it is
                // applied to the user log's OPName. LData therefore keeps everything after the
                // prefix, starting with the first bar, before OPName is replaced by the fixed
                // name.
                Globals.GlobalVars.userlog.LData = Globals.GlobalVars.userlog.OPName.Substring(datapos);
                Globals.GlobalVars.userlog.OPName = "DisplayCommingData";
                Globals.GlobalVars.userlog.update();

                // parts[1] = itemType
                tabControl1.SelectedTab.Controls.Add(new Connections.ItqanServer.DisplayCommingData(parts[2], int.Parse(parts[1])).PP);
            }

            // ExportToWeb - تصدير الأصناف إلى الموقع الإلكتروني
            else if (name.StartsWith("ExportToWeb"))
            {
                tabControl1.SelectedTab.Controls.Add(new ExportToWeb().PP);
            }

            // ExportSalesMan - تصدير مندوب
            else if (name.StartsWith("ExportSalesMan"))
            {
                // The remainder after "ExportSalesMan" goes to the screen unchanged and may be
                // empty.
                tabControl1.SelectedTab.Controls.Add(new Android.SalesManAndroid(name.Substring("ExportSalesMan".Length)).PP);
            }

            // ExcelItems - رفع ملف أصناف إكسل
            else if (name.StartsWith("ExcelItems"))
                tabControl1.SelectedTab.Controls.Add(new Items.ExcelItems().PP);

            // Employees
            else if (name.StartsWith("Employees"))
            {
                // Remainders are matched in order. EvaluationPar reuses table screen 11, the same
                // screen the TableEmpEvalPar name opens.
                string arg = name.Substring("Employees".Length);
                if (arg.Equals("EvaluationDetails"))
                    tabControl1.SelectedTab.Controls.Add(new Employees.EmployeesEvaluationDetails().PP);
                else if (arg.Equals("EvaluationPar"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(11).PP);
                else if (arg.Equals("Log"))
                    tabControl1.SelectedTab.Controls.Add(new Employees.EmployeeLog("").PP);

                else if (arg.Equals("_Show_Res"))
                    tabControl1.SelectedTab.Controls.Add(new Employees.Emp_Show_Res().PP);
                else if (arg.Equals("_Show"))
                    tabControl1.SelectedTab.Controls.Add(new Employees.Employees_Show().PP);

                else if (arg.Equals("EvaluationReport"))
                    tabControl1.SelectedTab.Controls.Add(new Employees.EmployeesEvaluationReport().PP);
                else if (arg.StartsWith("Salaries"))
                {
                    // cat stays empty for a bare "EmployeesSalaries", while "EmployeesSalariesB"
                    // passes "B".
                    string cat = "";
                    if (arg.Length > "Salaries".Length) cat = arg.Substring("Salaries".Length);
                    tabControl1.SelectedTab.Controls.Add(new Employees.EmployeesSalaries(cat).PP);
                }
                else if (arg.Equals("Payment"))
                {
                    string[] cmb = arg.Substring("Payment".Length).Split(Globals.GlobalVars.SEP);
                    tabControl1.SelectedTab.Controls.Add(new Employees.EmployeePayment(cmb[0], false, false).PP);
                }
                else if (arg.Equals("PaymentAll"))
                {
                    tabControl1.SelectedTab.Controls.Add(new Employees.EmployeePayment("", true, false).PP);
                }
                else if (arg.StartsWith("Card"))
                {
                    // Only the first SEP-separated piece of the card remainder is used as the
                    // employee key, so "EmployeesCard7" opens "7".
                    string[] cmb = arg.Substring("Card".Length).Split(Globals.GlobalVars.SEP);
                    tabControl1.SelectedTab.Controls.Add(new Employees.EmployeeCard(cmb[0]).PP);
                }
            }
            else if (name.StartsWith("AddEmployee"))
            {
                // AddEmployee reuses the payment screen with its third flag set, whereas
                // PaymentAll sets the second flag instead.
                tabControl1.SelectedTab.Controls.Add(new Employees.EmployeePayment("", false, true).PP);
            }

            // FingerPrint - البصمة
            else if (name.StartsWith("FingerPrint"))
            {
                // Offset 11 strips "FingerPrint". An "Add" prefix opens the enrolment form, an
                // "All" prefix opens ParticipationAll, and any other remainder, including none,
                // opens the HR fingerprint screen.
                string finger = name.Substring("FingerPrint".Length);
                if (finger.StartsWith("Add"))
                {
                    // Args is captured by the queued lambda, so Args[0] is read when the delegate
                    // runs; for "FingerPrintAdd3" it is "3".
                    string[] Args = finger.Substring("Add".Length).Split(Globals.GlobalVars.SEP);
                    // The add is queued with BeginInvoke on StartForm.myHome even when TabLoad is
                    // already on the UI thread. The screen is therefore added after this method
                    // returns, to whatever tab is selected at that moment.
                    StartForm.myHome.BeginInvoke(
                    new MethodInvoker(
                    () =>
                    {
                        tabControl1.SelectedTab.Controls.Add(new FingerPrint.FingerPrint(Args[0]).PP);
                    }
                    ));
                }
                else if (finger.StartsWith("All"))
                    tabControl1.SelectedTab.Controls.Add(new FingerPrint.ParticipationAll().PP);
                else
                    tabControl1.SelectedTab.Controls.Add(new HrAttendance.FingerPrint().PP);
            }

            else if (name.StartsWith("Hr"))
            {
                // Each remainder is an exact match. AttAddtional and AttAdditionalNew open two
                // different screens, and an unlisted remainder adds nothing.
                string hr = name.Substring("Hr".Length);
                if (hr.Equals("AttSystems"))
                    tabControl1.SelectedTab.Controls.Add(new HrAttendance.HrAttSystems().PP);
                else if (hr.Equals("AttendanceHome"))
                    tabControl1.SelectedTab.Controls.Add(new HrAttendance.HrAttendanceHome().PP);
                else if (hr.Equals("AttendanceNew"))
                    tabControl1.SelectedTab.Controls.Add(new HrAttendance.HRAttendanceNew().PP);
                else if (hr.Equals("AttVacations"))
                    tabControl1.SelectedTab.Controls.Add(new HrAttendance.Vacations().PP);
                else if (hr.Equals("AttGroupOut"))
                    tabControl1.SelectedTab.Controls.Add(new HrAttendance.HrGroupOut().PP);
                else if (hr.Equals("AttAddtional"))
                    tabControl1.SelectedTab.Controls.Add(new HrAttendance.HrAttAddtional().PP);
                else if (hr.Equals("AttAdditionalNew"))
                    tabControl1.SelectedTab.Controls.Add(new HrAttendance.Additions.HrAttAdditionalNew().PP);
                else if (hr.Equals("VacationSystem"))
                    tabControl1.SelectedTab.Controls.Add(new HrAttendance.VacationSystem().PP);
                else if (hr.Equals("Devices"))
                    tabControl1.SelectedTab.Controls.Add(new HrAttendance.HrDevicesForm().PP);
            }

            // Groups - كروبات
            else if (name.StartsWith("Groups"))
            {
                string grp = name.Substring("Groups".Length);
                if (grp.Equals("All"))
                    tabControl1.SelectedTab.Controls.Add(new Groups.GroupAll().PP);
                else
                {
                    // This mirrors the appointment branch: everything except "All" is split on
                    // SEP, and the first piece names the group, which opens with the second
                    // argument false.
                    string[] parts = name.Substring("Groups".Length).Split(Globals.GlobalVars.SEP);
                    tabControl1.SelectedTab.Controls.Add(new Groups.Group(parts[0], false).PP);
                }
            }

            // Checks - شيكات
            else if (name.StartsWith("Checks"))
            {
                // This branch comes before the Check branch further down, so names starting with
                // "Checks" never reach that branch.
                string checks = name.Substring("Checks".Length);
                if (checks.StartsWith("Operations"))
                {
                    string[] parts = checks.Substring("Operations".Length).Split(Globals.GlobalVars.SEP);
                    tabControl1.SelectedTab.Controls.Add(new Money.ChecksOperation.OperationMovements(parts[0]).PP);
                }
                else if (checks.StartsWith("Insert"))
                {
                    Money.InOut.secondTabe = true;
                    // The InOut.secondTabe static flag above is set before the InOut instance is
                    // created, and this method never resets it. The first SEP piece is passed as
                    // the second argument, with the MoneyIn type name as a string.
                    string[] parts = checks.Substring("Insert".Length).Split(Globals.GlobalVars.SEP);
                    tabControl1.SelectedTab.Controls.Add(new Money.InOut(Global.Enums.MoneyType.MoneyIn.ToString(), parts[0]).PP);
                }
                else if (checks.StartsWith("Movements"))
                {
                    string[] parts = checks.Substring("Movements".Length).Split(Globals.GlobalVars.SEP);
                    tabControl1.SelectedTab.Controls.Add(new Money.ChecksOperation.ChecksMovements(parts[0]).PP);
                }
                else if (checks.StartsWith("NotCollected"))
                {
                    // The letter after "NotCollected" picks the mode, N for 1 and R for 2, and the
                    // rest is an account. "ChecksNotCollectedN45" opens mode 1 with "45",
                    // "ChecksNotCollectedN" opens it with no account, and any other letter adds
                    // nothing.
                    string check = checks.Substring("NotCollected".Length);
                    if (check.StartsWith("N"))
                    {
                        if (check.Length == 1)  ////This to check if there is a selected account 
                        {
                            tabControl1.SelectedTab.Controls.Add(new Money.ChecksOperation.ChecksNotCollected(1, "").PP);
                        }
                        else
                        {
                            string inv = check.Substring(1);
                            tabControl1.SelectedTab.Controls.Add(new Money.ChecksOperation.ChecksNotCollected(1, inv).PP);
                        }
                    }
                    else if (check.StartsWith("R"))
                    {
                        if (check.Length == 1)  ////This to check if there is a selected account 
                        {
                            tabControl1.SelectedTab.Controls.Add(new Money.ChecksOperation.ChecksNotCollected(2, "").PP);
                        }
                        else
                        {
                            string inv = check.Substring(1);
                            tabControl1.SelectedTab.Controls.Add(new Money.ChecksOperation.ChecksNotCollected(2, inv).PP);
                        }
                    }
                }
                else if (checks.StartsWith("Return"))
                {
                    // A bare "ChecksReturn" passes an empty state and "ChecksReturnX" passes "X".
                    // The first two flags are true, false here; OutPerson uses false, true, and
                    // the Money ProccessChecks name uses false, false.
                    if (checks.Length > "Return".Length)
                    {
                        string state = checks.Substring("Return".Length);
                        tabControl1.SelectedTab.Controls.Add(new Money.ChecksOperation.ReturnedChecks(true, false, state).PP);
                    }
                    else
                    {
                        tabControl1.SelectedTab.Controls.Add(new Money.ChecksOperation.ReturnedChecks(true, false, "").PP);
                    }
                }
                else if (checks.StartsWith("OutPerson"))
                {
                    tabControl1.SelectedTab.Controls.Add(new Money.ChecksOperation.ReturnedChecks(false, true, "").PP);
                }
                else if (checks.StartsWith("Back"))
                {
                    tabControl1.SelectedTab.Controls.Add(new Money.ChecksOperation.ChecksBack().PP);
                }
            }

            // Money - نقود
            else if (name.StartsWith("Money"))
            {
                // The Money sub-tests depend on their order. TouchNew precedes Touch, InOut and
                // Incomes precede In, and Outcomes precedes Out, because each shorter prefix would
                // otherwise capture the longer names.
                string money = name.Substring("Money".Length);

                if (money.StartsWith("NPost"))
                {
                    tabControl1.SelectedTab.Controls.Add(new Money.NPostMoney.NPostMoney().PP);
                }
                else if (money.StartsWith("Collection"))
                {
                    tabControl1.SelectedTab.Controls.Add(new Money.MoneyCollection.MoneyCollectionForm().PP);
                }
                else if (money.StartsWith("AllRent"))
                {
                    tabControl1.SelectedTab.Controls.Add(new RentingCars.MoneyAllRent().PP);
                }
                else if (money.StartsWith("TouchNew"))
                {
                    tabControl1.SelectedTab.Controls.Add(new Money.TouchMoney.TouchMoneyNew().PP);
                }
                else if (money.StartsWith("Touch"))
                {
                    tabControl1.SelectedTab.Controls.Add(new Money.TouchMoney.TouchMoney().PP);
                }
                else if (money.StartsWith("File"))
                {
                    // Within File, Notes is an exact match tested before the Note prefix, and
                    // AllIn, AllOut and AllOnly come before All. The second MoneyFile argument is
                    // 0 for In, 1 for Out, 2 for Only and 3 for Note.
                    string money1 = money.Substring("File".Length);
                    if (money1.StartsWith("Appointment"))
                    {
                        tabControl1.SelectedTab.Controls.Add(new Money.MFile.MFileAppointment().PP);
                    }
                    else if (money1.Equals("Notes"))
                    {
                        tabControl1.SelectedTab.Controls.Add(new Money.MFile.MFileNotes().PP);
                    }
                    else if (money1.StartsWith("AllIn"))
                    {
                        tabControl1.SelectedTab.Controls.Add(new Money.MFile.MFileAll("In").PP);
                    }
                    else if (money1.StartsWith("AllOut"))
                    {
                        tabControl1.SelectedTab.Controls.Add(new Money.MFile.MFileAll("Out").PP);
                    }
                    else if (money1.StartsWith("AllOnly"))
                    {
                        tabControl1.SelectedTab.Controls.Add(new Money.MFile.MFileAll("Only").PP);
                    }
                    else if (money1.StartsWith("All"))
                    {
                        tabControl1.SelectedTab.Controls.Add(new Money.MFile.MFileAll("").PP);
                    }
                    else if (money1.StartsWith("In"))
                    {
                        // An empty first piece opens a blank file with mode 0; otherwise mode 1
                        // opens the file named by that piece, so "MoneyFileIn9" gives MoneyFile(1,
                        // 0, "9").
                        string money2 = money1.Substring("In".Length);
                        string[] parts = money2.Split(Globals.GlobalVars.SEP);
                        if (parts[0].Equals(""))
                        {
                            parts[0] = "0";
                            tabControl1.SelectedTab.Controls.Add(new Money.MFile.MoneyFile(0, 0, "").PP);
                        }
                        else
                        {
                            tabControl1.SelectedTab.Controls.Add(new Money.MFile.MoneyFile(1, 0, parts[0]).PP);
                        }
                    }
                    else if (money1.StartsWith("Out"))
                    {
                        // Out uses the same parsing as In, with kind 1, so "MoneyFileOut" alone
                        // opens a blank outgoing file.
                        string money2 = money1.Substring("Out".Length);
                        string[] parts = money2.Split(Globals.GlobalVars.SEP);
                        if (parts[0].Equals(""))
                        {
                            parts[0] = "0";
                            tabControl1.SelectedTab.Controls.Add(new Money.MFile.MoneyFile(0, 1, "").PP);
                        }
                        else
                        {
                            tabControl1.SelectedTab.Controls.Add(new Money.MFile.MoneyFile(1, 1, parts[0]).PP);
                        }
                    }
                    else if (money1.StartsWith("Only"))
                    {
                        // Only uses the same two-mode parsing with kind 2.
                        string money2 = money1.Substring("Only".Length);
                        string[] parts = money2.Split(Globals.GlobalVars.SEP);
                        if (parts[0].Equals(""))
                        {
                            parts[0] = "0";
                            tabControl1.SelectedTab.Controls.Add(new Money.MFile.MoneyFile(0, 2, "").PP);
                        }
                        else
                        {
                            tabControl1.SelectedTab.Controls.Add(new Money.MFile.MoneyFile(1, 2, parts[0]).PP);
                        }
                    }
                    else if (money1.StartsWith("Note"))
                    {
                        // Note uses the same parsing with kind 3. It is reached only for
                        // remainders other than the exact "Notes", which was tested earlier.
                        string money2 = money1.Substring("Note".Length);
                        string[] parts = money2.Split(Globals.GlobalVars.SEP);
                        if (parts[0].Equals(""))
                        {
                            parts[0] = "0";
                            tabControl1.SelectedTab.Controls.Add(new Money.MFile.MoneyFile(0, 3, "").PP);
                        }
                        else
                        {
                            tabControl1.SelectedTab.Controls.Add(new Money.MFile.MoneyFile(1, 3, parts[0]).PP);
                        }
                    }
                }
                else if (money.StartsWith("InOut"))
                {
                    // A bare "MoneyInOut" passes an empty filter. The screen is the _Type2 list,
                    // the same type the ByHandOut branch uses.
                    string money1 = "";
                    if (money.Length > "InOut".Length) money1 = money.Substring("InOut".Length);
                    tabControl1.SelectedTab.Controls.Add(new Money.ByHandAll(Money.ByHandAll._Type2, money1).PP);
                }
                else if (money.StartsWith("ByHand"))
                {
                    // After "ByHand", In opens the _Type1 list, Out opens the _Type2 list with any
                    // trailing text, and All opens a list with a fixed Arabic label. An empty
                    // remainder or "New" opens a blank entry. Any other remainder has its first
                    // three characters dropped, so a remainder shorter than three characters
                    // throws.
                    string money1 = money.Substring("ByHand".Length);
                    if (money1.StartsWith("In"))
                    {
                        tabControl1.SelectedTab.Controls.Add(new Money.ByHandAll(Money.ByHandAll._Type1, "").PP);
                    }
                    else if (money1.StartsWith("Out"))
                    {
                        string txt = "";
                        if (money1.Length > "Out".Length) txt = money1.Substring("Out".Length);
                        tabControl1.SelectedTab.Controls.Add(new Money.ByHandAll(Money.ByHandAll._Type2, txt).PP);
                    }
                    else
                    {
                        if (money1.StartsWith("All"))
                        {
                            string txt = "";
                            if (money1.Length > "All".Length) txt = money1.Substring("All".Length);
                            tabControl1.SelectedTab.Controls.Add(new Money.ByHandAll("الكل", txt).PP);
                        }
                        else if (money1.Equals("") || money1.Equals("New"))
                            tabControl1.SelectedTab.Controls.Add(new Money.MByHand.ByHand(0, "").PP);
                        else
                            tabControl1.SelectedTab.Controls.Add(new Money.MByHand.ByHand(1, money1.Substring(3)).PP);
                    }
                }
                else if (money.StartsWith("CurrencyMovement"))
                {
                    tabControl1.SelectedTab.Controls.Add(new Money.CurrencyMovement().PP);
                }
                else if (money.StartsWith("CurrencyConversion"))
                {
                    // Only the first SEP piece after "CurrencyConversion" is passed to the
                    // conversion screen.
                    string[] parts = money.Substring("CurrencyConversion".Length).Split(Globals.GlobalVars.SEP);
                    tabControl1.SelectedTab.Controls.Add(new Money.CurrencyConversion(parts[0]).PP);
                }
                else if (money.StartsWith("CloseCash"))
                {
                    tabControl1.SelectedTab.Controls.Add(new Money.CloseCashReport().PP);
                }
                else if (money.StartsWith("OperationMovements"))
                {
                    // OperationMovements reuses the ByHandAll list with _Type3 and no filter.
                    tabControl1.SelectedTab.Controls.Add(new Money.ByHandAll(Money.ByHandAll._Type3, "").PP);
                }
                else if (money.StartsWith("Outcomes"))
                {
                    // NewOne is tested before New because New is a prefix of it. Any other
                    // Outcomes remainder adds nothing, unlike Incomes, which falls back to a
                    // summary screen.
                    string money1 = money.Substring("Outcomes".Length);
                    if (money1.StartsWith("NewOne"))
                    {
                        string[] parts = money1.Substring("NewOne".Length).Split(Globals.GlobalVars.SEP);
                        if (parts[0].Equals(""))
                        {
                            // The empty piece is replaced by "0" so that the int.Parse in the same
                            // call succeeds. "MoneyOutcomesNew" gives mode 0 and id 0,
                            // "MoneyOutcomesNew25" gives mode 1 and id 25, and a non-numeric piece
                            // throws FormatException.
                            parts[0] = "0";
                            tabControl1.SelectedTab.Controls.Add(new Money.IncomeOutcome.IncomesOutcomesOneTOne(0, "مصروف مع دفعة", int.Parse(parts[0])).PP);
                        }
                        else
                        {
                            tabControl1.SelectedTab.Controls.Add(new Money.IncomeOutcome.IncomesOutcomesOneTOne(1, "مصروف مع دفعة", int.Parse(parts[0])).PP);
                        }
                    }
                    else if (money1.StartsWith("New"))
                    {
                        // New, reached only after NewOne has failed, follows the same two-mode
                        // rule with the plain screen and its own label.
                        string[] parts = money1.Substring("New".Length).Split(Globals.GlobalVars.SEP);
                        if (parts[0].Equals(""))
                        {
                            parts[0] = "0";
                            tabControl1.SelectedTab.Controls.Add(new Money.IncomeOutcome.IncomesOutcomes(0, "مصروف", int.Parse(parts[0])).PP);
                        }
                        else
                        {
                            tabControl1.SelectedTab.Controls.Add(new Money.IncomeOutcome.IncomesOutcomes(1, "مصروف", int.Parse(parts[0])).PP);
                        }
                    }
                }
                else if (money.StartsWith("Incomes"))
                {
                    // Incomes mirrors Outcomes with income labels. An unmatched remainder,
                    // including a bare "MoneyIncomes", opens IncomesOutcomes(0, 4).
                    string money1 = money.Substring("Incomes".Length);
                    if (money1.StartsWith("NewOne"))
                    {
                        string[] parts = money1.Substring("NewOne".Length).Split(Globals.GlobalVars.SEP);
                        if (parts[0].Equals(""))
                        {
                            parts[0] = "0";
                            tabControl1.SelectedTab.Controls.Add(new Money.IncomeOutcome.IncomesOutcomesOneTOne(0, "إيراد مع دفعة", int.Parse(parts[0])).PP);
                        }
                        else
                        {
                            tabControl1.SelectedTab.Controls.Add(new Money.IncomeOutcome.IncomesOutcomesOneTOne(1, "إيراد مع دفعة", int.Parse(parts[0])).PP);
                        }
                    }
                    else if (money1.StartsWith("New"))
                    {
                        string[] parts = money1.Substring("New".Length).Split(Globals.GlobalVars.SEP);
                        if (parts[0].Equals(""))
                        {
                            parts[0] = "0";
                            tabControl1.SelectedTab.Controls.Add(new Money.IncomeOutcome.IncomesOutcomes(0, "إيراد", int.Parse(parts[0])).PP);
                        }
                        else
                        {
                            tabControl1.SelectedTab.Controls.Add(new Money.IncomeOutcome.IncomesOutcomes(1, "إيراد", int.Parse(parts[0])).PP);
                        }
                    }
                    else
                        tabControl1.SelectedTab.Controls.Add(new Money.IncomesOutcomes(0, 4).PP);
                }
                else if (money.StartsWith("In"))
                {
                    // Simple is searched anywhere in the remainder and tested first, so it wins
                    // over a SEPRAMBR separator in the same name.
                    if (money.Contains("Simple"))
                    {
                        tabControl1.SelectedTab.Controls.Add(new Money.InOut(Global.Enums.MoneyType.MoneyIn.ToString(), "", false, 0, true).PP);
                    }
                    else if (money.Contains(Globals.GlobalVars.SEPRAMBR))
                    {
                        // The text after the first SEPRAMBR is split on SEPSTOP. The first piece
                        // is the account and the second is parsed as a long, so the name needs
                        // both separators or it throws. The Out branch below parses the same way.
                        money = money.Split(Globals.GlobalVars.SEPRAMBR)[1];
                        string[] parts = money.Split(Globals.GlobalVars.SEPSTOP);
                        tabControl1.SelectedTab.Controls.Add(new Money.InOut(Global.Enums.MoneyType.MoneyIn.ToString(), parts[0], false, long.Parse(parts[1]), false).PP);
                    }
                    else
                    {
                        // Without either marker, "MoneyIn5" passes "5", the first SEP piece of the
                        // remainder.
                        string[] parts = money.Substring("In".Length).Split(Globals.GlobalVars.SEP);
                        tabControl1.SelectedTab.Controls.Add(new Money.InOut(Global.Enums.MoneyType.MoneyIn.ToString(), parts[0]).PP);
                    }
                }
                else if (money.StartsWith("Out"))
                {
                    // Out has no Simple form; otherwise it parses like In, using the MoneyOut type
                    // name.
                    if (money.Contains(Globals.GlobalVars.SEPRAMBR))
                    {
                        money = money.Split(Globals.GlobalVars.SEPRAMBR)[1];
                        string[] parts = money.Split(Globals.GlobalVars.SEPSTOP);
                        tabControl1.SelectedTab.Controls.Add(new Money.InOut(Global.Enums.MoneyType.MoneyOut.ToString(), parts[0], false, long.Parse(parts[1]), false).PP);
                    }
                    else
                    {
                        string[] parts = money.Substring("Out".Length).Split(Globals.GlobalVars.SEP);
                        tabControl1.SelectedTab.Controls.Add(new Money.InOut(Global.Enums.MoneyType.MoneyOut.ToString(), parts[0]).PP);
                    }
                }
                else if (money.StartsWith("ProccessChecks"))
                {
                    // filter is empty for a bare name, and whitespace-only text is treated as
                    // empty too, so both cases build the unfiltered screen.
                    string filter = money.Length > "ProccessChecks".Length ? money.Substring("ProccessChecks".Length) : "";
                    if (string.IsNullOrWhiteSpace(filter))

                        tabControl1.SelectedTab.Controls.Add(new Money.ChecksOperation.ReturnedChecks(false, false, "").PP);
                    else

                        tabControl1.SelectedTab.Controls.Add(new Money.ChecksOperation.ReturnedChecks(false, false, filter).PP);
                }
                else if (money.StartsWith("Lessons"))
                {
                    // TaoriaAll is tested before Taoria. Any remainder outside the three prefixes,
                    // including All itself, opens LessonAll.
                    string money1 = money.Substring("Lessons".Length);
                    if (money1.StartsWith("TaoriaAll"))
                    {
                        tabControl1.SelectedTab.Controls.Add(new Money.MLessons.TaoriaAll().PP);
                    }
                    else if (money1.StartsWith("Taoria"))
                    {
                        // Taoria and New both hand the first SEP piece to their screens, and that
                        // piece may be empty.
                        string[] parts1 = money1.Substring("Taoria".Length).Split(Globals.GlobalVars.SEP);
                        tabControl1.SelectedTab.Controls.Add(new Money.MLessons.LessonTaoria(parts1[0]).PP);
                    }
                    else if (money1.StartsWith("New"))
                    {
                        string[] parts1 = money1.Substring("New".Length).Split(Globals.GlobalVars.SEP);
                        tabControl1.SelectedTab.Controls.Add(new Money.MLessons.LessonNew(parts1[0]).PP);
                    }
                    else if (money1.StartsWith("All"))
                        tabControl1.SelectedTab.Controls.Add(new Money.MLessons.LessonAll().PP);
                    else
                        tabControl1.SelectedTab.Controls.Add(new Money.MLessons.LessonAll().PP);
                }
                else if (money.StartsWith("NewYear"))
                {
                    tabControl1.SelectedTab.Controls.Add(new Money.NewYear().PP);
                }
            }

            // Masroof
            else if (name.StartsWith("MasroofDof3a"))
            {
                tabControl1.SelectedTab.Controls.Add(new Money.Masroof.MasroofDof3a().PP);
            }

            // Cash
            else if (name.Contains("Cash"))
            {
                // This branch matches "Cash" anywhere in the name, so it takes every remaining
                // name containing that word. Only CashDelivery, PrintCash and CashItems build a
                // screen, with modes 0, 1 and 2, and any later branch whose names contain Cash is
                // never reached.
                if (name.Equals("CashDelivery"))
                    tabControl1.SelectedTab.Controls.Add(new Items.CashDelivery.CashDelivery(0).PP);

                else if (name.StartsWith("PrintCash"))
                    tabControl1.SelectedTab.Controls.Add(new Items.CashDelivery.CashDelivery(1).PP);
                else if (name.StartsWith("CashItems"))
                    tabControl1.SelectedTab.Controls.Add(new Items.CashDelivery.CashDelivery(2).PP);
            }

            //Files Management
            else if (name.StartsWith("FilesTree"))
            {
                tabControl1.SelectedTab.Controls.Add(new Files.FilesTree().PP);
            }

            // Out Checks - شيكات صادرة
            else if (name.StartsWith("OutChecks"))
            {
                tabControl1.SelectedTab.Controls.Add(new Money.ChecksOperation.OutChecks().PP);
            }

            // POSButtons - أزرار نقطة بيع
            else if (name.StartsWith("POSButtons"))
            {
                // This screen supplies its _split control rather than a PP panel.
                tabControl1.SelectedTab.Controls.Add(new POS.PosDesignerDemo()._split);
            }

            // Paint
            else if (name.StartsWith("Paint"))
            {
                // Only the exact "PaintForm" opens a screen. PlayStation below follows the same
                // single-value pattern with "New".
                string txt = name.Substring("Paint".Length);
                if (txt.Equals("Form"))
                {
                    tabControl1.SelectedTab.Controls.Add(new Utility.PaintForm().PP);
                }
            }

            //PlayStation
            else if (name.StartsWith("PlayStation"))
            {
                string txt = name.Substring("PlayStation".Length);
                if (txt.Equals("New"))
                {
                    tabControl1.SelectedTab.Controls.Add(new PlayStation.PlayStationNew().PP);
                }
            }

            // ReportEngine - محرك التقارير
            else if (name.StartsWith("ProductionTemplates"))
            {
                // ProductionTemplates must come before the Production branch, because that shorter
                // prefix would otherwise capture it. WordTemplates has no such conflict.
                tabControl1.SelectedTab.Controls.Add(new Report.ItemTemplate.ProductionTemplates().PP);
            }
            else if (name.StartsWith("WordTemplates"))
            {
                tabControl1.SelectedTab.Controls.Add(new Report.WordTemplate.WordTemplates().PP);
            }

            // Items Production
            else if (name.StartsWith("Production"))
            {
                // All24 and All are exact matches. Send opens the production form with 'N', and
                // anything else opens it with 'Y'. An empty first SEP piece becomes "-1", so
                // "ProductionSend" gives ("-1", 'N') and "Production8" gives ("8", 'Y').
                string txt = name.Substring("Production".Length);
                if (txt.Equals("All24"))
                {
                    /// ProductionAll24
                    tabControl1.SelectedTab.Controls.Add(new Forms24.ProductionAll24().PP);
                }
                else if (txt.Equals("All"))
                {
                    tabControl1.SelectedTab.Controls.Add(new Items.Production.ProductionAll().PP);
                }
                else if (txt.StartsWith("Send"))
                {
                    string[] parts = txt.Substring("Send".Length).Split(Globals.GlobalVars.SEP);
                    if (parts[0].Equals("")) parts[0] = "-1";

                    tabControl1.SelectedTab.Controls.Add(new Items.Production.Production(parts[0], 'N').PP);
                }
                else
                {
                    // Cutting from name again gives the same text as txt.
                    string[] parts = name.Substring("Production".Length).Split(Globals.GlobalVars.SEP);
                    if (parts[0].Equals("")) parts[0] = "-1";

                    tabControl1.SelectedTab.Controls.Add(new Items.Production.Production(parts[0], 'Y').PP);
                }
            }

            // NotesAdd - إضافة مذكرة
            else if (name.StartsWith("Note"))
            {
                // Case matters: "Note…" names come here, while lowercase "notes" and "note…" are
                // handled near the end. The sub-tests run in order, so "WeddingsSearchBySuitId*"
                // has to precede the unstarred prefix that also matches it.
                // "NoteWeddingsSearchBySuitId*77" passes -991 with "77", and the unstarred form
                // passes -999 with "77".
                string note = name.Substring("Note".Length);
                if (note.Equals("sAll"))
                    tabControl1.SelectedTab.Controls.Add(new Accounts.TelBook(Accounts.TelBook.notes).PP);

                else if (note.Equals("WeddingsAll"))
                    tabControl1.SelectedTab.Controls.Add(new Notes.NoteWeddingsAll(0, "", "", new int[] { 1, 2, 4, 5, 11, 12, 15 }, 'A', "").PP);

                else if (note.Equals("WeddingsAdd"))
                    tabControl1.SelectedTab.Controls.Add(new Notes.NoteWeddings(-1).PP);

                else if (note.Equals("WeddingsEdit"))
                {
                    // idParameter may carry a second id after SEPSTOP. "12" SEPSTOP "34" gives id2
                    // = 34 and rewrites the shared global to "12" before it is parsed, so the
                    // global no longer holds the second part. Without SEPSTOP, id2 stays 0.
                    long id2 = 0;
                    if (Globals.GlobalVars.idParameter.Contains(Globals.GlobalVars.SEPSTOP))
                    {
                        id2 = long.Parse(Globals.GlobalVars.idParameter.Split(Globals.GlobalVars.SEPSTOP)[1]);
                        Globals.GlobalVars.idParameter = Globals.GlobalVars.idParameter.Split(Globals.GlobalVars.SEPSTOP)[0];
                    }
                    tabControl1.SelectedTab.Controls.Add(new Notes.NoteWeddings(int.Parse(Globals.GlobalVars.idParameter), id2).PP);
                }

                else if (note.Equals("WeddingsMonthMoney"))
                {
                    // The list variants pass a number, two strings, an int array and a char, plus
                    // a search string. Here the two strings come from DateTime.ToString, so their
                    // format follows the current culture. This variant spans the last month and
                    // passes null instead of an int array.
                    tabControl1.SelectedTab.Controls.Add(new Notes.NoteWeddingsAll(2,
                            DateTime.Now.AddMonths(-1).ToString(), DateTime.Now.ToString(),
                            null, 'B', "").PP);
                }
                else if (note.Equals("WeddingsNearGive"))
                {
                    // The range runs from now to ten days ahead. WeddingsReserved below uses the
                    // same range with a shorter int array and 'R'.
                    tabControl1.SelectedTab.Controls.Add(new Notes.NoteWeddingsAll(3,
                           DateTime.Now.ToString(), DateTime.Now.AddDays(10).ToString(),
                           new int[] { 1, 2, 4, 5, 11, 12, 15 }, 'A', "").PP);
                }

                else if (note.Equals("WeddingsReserved"))
                {
                    tabControl1.SelectedTab.Controls.Add(new Notes.NoteWeddingsAll(0,
                           DateTime.Now.ToString(), DateTime.Now.AddDays(10).ToString(),
                           new int[] { 5, 11, 12, 14, 15 }, 'R', "").PP);
                }

                else if (note.Equals("WeddingsDeleted"))
                    tabControl1.SelectedTab.Controls.Add(new Notes.NoteWeddingsAll(0, "", "",
                        new int[] { 1, 2, 4, 5, 11, 12, 15 }, 'N', "").PP);

                else if (note.StartsWith("WeddingsSearchBySuitId*"))
                    tabControl1.SelectedTab.Controls.Add(new Notes.NoteWeddingsAll(-991, "", "",
                        new int[] { 1, 2, 4, 5, 11, 12, 15 }, 'A', note.Substring("WeddingsSearchBySuitId*".Length)).PP);

                else if (note.StartsWith("WeddingsSearchBySuitId"))
                    tabControl1.SelectedTab.Controls.Add(new Notes.NoteWeddingsAll(-999, "", "",
                        new int[] { 1, 2, 4, 5, 11, 12, 15 }, 'A', note.Substring("WeddingsSearchBySuitId".Length)).PP);

                else if (note.Equals("WeddingsSearchByUserId"))
                    tabControl1.SelectedTab.Controls.Add(new Notes.NoteWeddingsAll(-888, "", "",
                        new int[] { 1, 2, 4, 5, 11, 12, 15 }, 'A', "").PP);

                else if (note.Equals("WeddingsSubmitted"))
                    tabControl1.SelectedTab.Controls.Add(new Notes.NoteWeddingsAll(-777, "", "",
                        new int[] { 1, 2, 4, 5, 11, 12, 15 }, 'T', "").PP);

                else if (note.Equals("WeddingsCanceled"))
                    tabControl1.SelectedTab.Controls.Add(new Notes.NoteWeddingsAll(-666, "", "",
                        new int[] { 1, 2, 4, 5, 11, 12, 15 }, 'C', "").PP);

                else if (note.Equals("WeddingsToDryClean"))
                    tabControl1.SelectedTab.Controls.Add(new Notes.NoteWeddingsAll(-555, "", "",
                        new int[] { 1, 2, 4, 5, 11, 12, 15 }, 'D', "").PP);

                else if (note.Equals("WeddingsFromDryClean"))
                    tabControl1.SelectedTab.Controls.Add(new Notes.NoteWeddingsAll(-444, "", "",
                        new int[] { 1, 2, 4, 5, 11, 12, 15 }, 'F', "").PP);

                else if (note.Equals("WeddingsPending"))
                    tabControl1.SelectedTab.Controls.Add(new Notes.NoteWeddingsAll(-333, "", "",
                        new int[] { 1, 2, 4, 5, 11, 12, 15 }, 'P', "").PP);

                else if (note.Equals("WeddingsVIP"))
                    tabControl1.SelectedTab.Controls.Add(new Notes.NoteWeddingsAll(-222, "", "",
                        new int[] { 1, 2, 4, 5, 11, 12, 15 }, 'A', "").PP);

                else if (note.Equals("WeddingsPremium"))
                    tabControl1.SelectedTab.Controls.Add(new Notes.NoteWeddingsAll(-111, "", "",
                        new int[] { 1, 2, 4, 5, 11, 12, 15 }, 'A', "").PP);

                else if (note.Equals("sTypes"))
                    tabControl1.SelectedTab.Controls.Add(new Notes.NotesTypes().PP);

                else if (note.Equals("WeddingsReports"))
                    tabControl1.SelectedTab.Controls.Add(new Notes.Wedding.WeddingReports().PP);

            }

            // Items - أصناف
            else if (name.StartsWith("Items"))
            {
                // New and Edit take their arguments from Globals.GlobalVars.parameter2 and
                // idParameter, which must already hold the values. The last flag is true for New
                // and false for Edit.
                string item = name.Substring("Items".Length);
                if (item.Equals("Tree"))
                    tabControl1.SelectedTab.Controls.Add(new Items.ItemsTree().PP);
                else if (item.Equals("Old"))
                    tabControl1.SelectedTab.Controls.Add(new Items.ItemsForm("").PP);
                else if (item.Equals("New"))
                    tabControl1.SelectedTab.Controls.Add(new Items.ItemsNew(Globals.GlobalVars.parameter2, Globals.GlobalVars.idParameter, true).PP);
                else if (item.Equals("Edit"))
                    tabControl1.SelectedTab.Controls.Add(new Items.ItemsNew(Globals.GlobalVars.parameter2, Globals.GlobalVars.idParameter, false).PP);

                else if (item.StartsWith("EarningsAllColorSize"))
                {
                    // EarningsAllColorSize is tested before EarningsAll, whose prefix it shares.
                    // Both pass the rest of the name as the second argument.
                    string item1 = (item.Substring("EarningsAllColorSize".Length));
                    tabControl1.SelectedTab.Controls.Add(new Items.EarningsByItemsColorSize(0, item1).PP);
                }

                else if (item.StartsWith("EarningsAll"))
                {
                    string item1 = (item.Substring("EarningsAll".Length));
                    tabControl1.SelectedTab.Controls.Add(new Items.EarningsByItems(0, item1).PP);
                }
                else if (item.Equals("Details"))
                    tabControl1.SelectedTab.Controls.Add(new Items.ItemDetails("", "").PP);
                else if (item.StartsWith("DetailsEdit"))
                {
                    // DetailsEdit reads idParameter, builds the screen from it and then clears it,
                    // so a later branch that reads the global finds an empty string.
                    string itemr = item.Substring("DetailsEdit".Length);
                    tabControl1.SelectedTab.Controls.Add(new Items.ItemDetails(Globals.GlobalVars.idParameter, itemr).PP);
                    Globals.GlobalVars.idParameter = "";
                }
                else if (item.Equals("QuantityComparator"))
                    tabControl1.SelectedTab.Controls.Add(new Items.ItemQuantityComparator.QuantityComparator(false).PP);
                else if (item.Equals("QuantityComparatorSub"))
                    tabControl1.SelectedTab.Controls.Add(new Items.ItemQuantityComparator.QuantityComparator(true).PP);

                else if (item.StartsWith("NewPartition"))
                {
                    // An empty first piece becomes "-1". The Production, Insurance and
                    // TransferItems branches use the same default.
                    string[] parts = (item.Substring("NewPartition".Length)).Split(Globals.GlobalVars.SEP);
                    if (parts[0].Equals("")) parts[0] = "-1";
                    tabControl1.SelectedTab.Controls.Add(new Items.ItemPartition.ItemPartition(parts[0]).PP);
                }
                else if (item.Equals("PartitionAll"))
                {
                    tabControl1.SelectedTab.Controls.Add(new Items.ItemPartition.ItemPartitionAll().PP);
                }
                else if (item.StartsWith("Stores"))
                {
                    // A first piece starting with "Order" is stripped and opens the store screen
                    // with true as an extra argument. "ItemsStoresOrder5" gives ("5", true), and
                    // "ItemsStores5" gives ("5").
                    string[] parts = (item.Substring("Stores".Length)).Split(Globals.GlobalVars.SEP);
                    if (parts[0].StartsWith("Order"))
                    {
                        tabControl1.SelectedTab.Controls.Add(new Items.ItemStores(parts[0].Substring("Order".Length), true).PP);
                    }
                    else
                        tabControl1.SelectedTab.Controls.Add(new Items.ItemStores(parts[0]).PP);
                }
                else if (item.StartsWith("SerialReport"))
                {
                    string[] parts = (item.Substring("SerialReport".Length)).Split(Globals.GlobalVars.SEP);
                    if (parts[0].Equals("")) parts[0] = "";
                    tabControl1.SelectedTab.Controls.Add(new Items.Serials.ItemSerialReports(parts[0]).PP);
                }
                else if (item.StartsWith("SerialMovement"))
                {
                    string[] parts = (item.Substring("SerialMovement".Length)).Split(Globals.GlobalVars.SEP);
                    if (parts[0].Equals("")) parts[0] = "";
                    tabControl1.SelectedTab.Controls.Add(new Items.Serials.SerialMovement(parts[0]).PP);
                }
                else if (item.StartsWith("SizeCol"))
                {
                    tabControl1.SelectedTab.Controls.Add(new Items.ItemColSizeReport(item.Substring("SizeCol".Length)).PP);
                }
                else if (item.StartsWith("DateReport"))
                {
                    // A first piece with exactly one '*' is split into two arguments, so "A*B"
                    // gives ("A", "B"). With no star the call is ("A", ""). With two or more stars
                    // the whole piece is passed with "", because Count is then not 2.
                    string[] parts = (item.Substring("DateReport".Length)).Split(Globals.GlobalVars.SEP);
                    if (parts[0].Equals("")) parts[0] = "";
                    if (parts[0].Split('*').Count() == 2)
                        tabControl1.SelectedTab.Controls.Add(new Items.ItemDateReports(parts[0].Split('*')[0], parts[0].Split('*')[1]).PP);
                    else
                        tabControl1.SelectedTab.Controls.Add(new Items.ItemDateReports(parts[0], "").PP);
                }
                else if (item.Equals("ProductionAll"))
                {
                    // ProductionAll is exact and tested first. ProductionSend ('N') and
                    // ProductionPartial ('P') come before the plain Production prefix ('Y'), which
                    // would otherwise catch them. "ItemsProductionAllX" fails the exact test and
                    // reaches the 'Y' form with "AllX".
                    tabControl1.SelectedTab.Controls.Add(new Items.ItemProduction.ItemProductionAll().PP);
                }
                else if (item.StartsWith("ProductionSend"))
                {
                    string[] parts = (item.Substring("ProductionSend".Length)).Split(Globals.GlobalVars.SEP);
                    if (parts[0].Equals("")) parts[0] = "-1";
                    tabControl1.SelectedTab.Controls.Add(new Items.ItemProduction.ItemProductionForm(parts[0], 'N').PP);
                }
                else if (item.StartsWith("ProductionPartial"))
                {
                    string[] parts = (item.Substring("ProductionPartial".Length)).Split(Globals.GlobalVars.SEP);
                    if (parts[0].Equals("")) parts[0] = "-1";
                    tabControl1.SelectedTab.Controls.Add(new Items.ItemProduction.ItemProductionForm(parts[0], 'P').PP);
                }
                else if (item.StartsWith("Production"))
                {
                    string[] parts = (item.Substring("Production".Length)).Split(Globals.GlobalVars.SEP);
                    if (parts[0].Equals("")) parts[0] = "-1";
                    tabControl1.SelectedTab.Controls.Add(new Items.ItemProduction.ItemProductionForm(parts[0], 'Y').PP);
                }
                else if (item.Equals("Account"))
                    tabControl1.SelectedTab.Controls.Add(new Items.ItemAccount().PP);
                else if (item.Equals("Hesba"))
                    tabControl1.SelectedTab.Controls.Add(new Items.ItemHesba.HesbaAccounts().PP);
                else if (item.Equals("HesbaAccountsInvoice"))
                    tabControl1.SelectedTab.Controls.Add(new Items.ItemHesba.HesbaAccountsInvoice().PP);
                else if (item.StartsWith("WarrantyReport"))
                {
                    // item is reused to hold the suffix passed to the warranty report.
                    item = item.Substring("WarrantyReport".Length);
                    tabControl1.SelectedTab.Controls.Add(new Items.WarrantyReport(item).PP);
                }
                else if (item.Equals("Pairs"))
                    tabControl1.SelectedTab.Controls.Add(new Items.ItemPairs.ItemPairs().PP);
                else if (item.Equals("CostRepair"))
                    tabControl1.SelectedTab.Controls.Add(new Items.ItemCostRepair().PP);
                else if (item.StartsWith("Link"))
                    tabControl1.SelectedTab.Controls.Add(new Items.ItemLink.ItemLink().PP);
                else if (item.StartsWith("ShoesColorMap"))
                    tabControl1.SelectedTab.Controls.Add(new Items.ItemShoesColorMap.ItemShoesColorMap(item.Substring("ShoesColorMap".Length)).PP);
                else if (item.StartsWith("Deleted"))
                    tabControl1.SelectedTab.Controls.Add(new Items.ItemsDeleted().PP);
            }
            else if (name.StartsWith("ProfilReport"))
            {
                tabControl1.SelectedTab.Controls.Add(new Itqan2024.SubItem.ProfilReport(name.Substring("ProfilReport".Length)).PP);
            }
            else if (name.StartsWith("SubItem"))
            {
                // Excel and Custom are searched anywhere in the name, in that order. Custom always
                // cuts 13 characters, the length of "SubItemCustom", and the fallback always cuts
                // 11, the length of "SubItemTree", whatever the name actually holds.
                // "SubItemTree5" passes "5", and a fallback name shorter than 11 characters
                // throws.
                if (name.Contains("Excel"))
                {
                    tabControl1.SelectedTab.Controls.Add(new Forms24.SubItemExcel().PP);
                }
                else if (name.Contains("Custom"))
                    tabControl1.SelectedTab.Controls.Add(new Itqan2024.SubItem.SubItemCustom(name.Substring("SubItemCustom".Length)).PP);
                else
                    tabControl1.SelectedTab.Controls.Add(new Itqan2024.SubItem.SubItemTree(name.Substring("SubItemTree".Length)).PP);
            }
            else if (name.StartsWith("QrCodeGenerator"))
            {
                tabControl1.SelectedTab.Controls.Add(new Forms24.QrCodeGenerator.QrCodeGenerator().PP);
            }
            // Items Multi Production
            else if (name.StartsWith("MultiItemsProduction"))
            {
                // MultiItemsProduction works only when the STN flag is set; otherwise a message
                // box is shown and nothing is added.
                if (!Classes.Database.GlobalVars.STN)
                {
                    System.Windows.Forms.MessageBox.Show("Just For Standard (STN) Program.");
                }
                else
                {
                    string txt = name.Substring("MultiItemsProduction".Length);
                    if (txt.Equals("All"))
                    {
                        tabControl1.SelectedTab.Controls.Add(new Items.MultiItemProduction.ItemProductionAll().PP);
                    }
                    else if (txt.StartsWith("Send"))
                    {
                        string[] parts = txt.Substring("Send".Length).Split(Globals.GlobalVars.SEP);
                        if (parts[0].Equals("")) parts[0] = "-1";

                        tabControl1.SelectedTab.Controls.Add(new Items.MultiItemProduction.ItemProductionForm(parts[0], 'N').PP);
                    }
                    else
                    {
                        // Unlike the Production branch, the fallback splits txt directly.
                        // "MultiItemsProduction4" gives ("4", 'Y'), and an empty remainder gives
                        // "-1".
                        string[] parts = txt.Split(Globals.GlobalVars.SEP);
                        if (parts[0].Equals("")) parts[0] = "-1";

                        tabControl1.SelectedTab.Controls.Add(new Items.MultiItemProduction.ItemProductionForm(parts[0], 'Y').PP);
                    }
                }
            }

            // Styling - تصميم
            else if (name.StartsWith("Styling"))
            {
                // Only the exact "StylingForm" opens the icon selector, with an empty argument.
                string styling = name.Substring("Styling".Length);
                if (styling.Equals("Form"))
                    tabControl1.SelectedTab.Controls.Add(new Style.IconSelectForm("").PP);
            }

            // Lang - لغة
            else if (name.StartsWith("Lang"))
            {
                // Edit reads the language id from idParameter. New and ItemAccountEdit are prefix
                // tests, so any text after them is ignored.
                string lang = name.Substring("Lang".Length);
                if (lang.Equals("All"))
                    tabControl1.SelectedTab.Controls.Add(new Admin.LangAll().PP);
                else if (lang.Equals("Edit"))
                    tabControl1.SelectedTab.Controls.Add(new Admin.LangNew(Globals.GlobalVars.idParameter).PP);
                else if (lang.StartsWith("New"))
                    tabControl1.SelectedTab.Controls.Add(new Admin.Language().PP);

                else if (lang.StartsWith("ItemAccountEdit"))
                    tabControl1.SelectedTab.Controls.Add(new Admin.LangItemAccountEdit("").PP);
            }

            // DrAppointment - مواعيد أطباء
            else if (name.StartsWith("DrAppointment"))
            {
                // DrAppointment does not start with "Appointment", so the earlier appointment
                // branch cannot capture it.
                tabControl1.SelectedTab.Controls.Add(new Money.MFile.DRAppointmentAll().PP);
            }
            // TaxCalculation - フォーム
            else if (name.Equals("TaxCalculation"))
            {   // 税計算フォームを開く
                tabControl1.SelectedTab.Controls.Add(new Orders.TaxClaculation().PP);
            }


            // Orders 2024
            else if ((name.Contains("Order") || name.Contains("Invoice")) && name.Contains("2024"))
            {
                ///OrdersBuy2024 , OrdersSell2024 , OrdersIvoiceBuy2024 , OrdersIvoiceSell2024 , OrdersArchiveBuy2024

                if (!Classes.Database.GlobalVars.FIFO24)
                {
                    // When the FIFO24 cost mode is off, the user is asked to switch.
                    // GetValueOrDefault turns a null answer into false, so a dismissed dialog
                    // counts as a refusal. On refusal the tab is closed and the method returns
                    // before adding anything. On acceptance the options are stored, the cost
                    // system is changed, and loading continues below.
                    if (Style.BeautifulDialog.Show("تنبيه", "نظام حساب التكلفة مختلف !\nهل تود اعتماد النظام الجديد؟", Style.DialogType.Warning, true, RightToLeft.Yes, "موافق", "").GetValueOrDefault())
                    {
                        Classes.Database.SystemOptions.StoreOneOption("Itqan2024", "Y");
                        Classes.Database.SystemOptions.StoreOneOption("Items-Unit-Equivalent", "Y");
                        // The cost mode changes only after both options are stored. The Style
                        // ITQAN24 branch makes the same three calls.
                        Global.Functions.ChangeSystemCost("FIFO24", true);
                        Style.BeautifulDialog.Show("تم", "سيتم تطبيق النظام الجديد من الآن فصاعداً", Style.DialogType.Info, false, RightToLeft.Yes, "موافق", "");
                    }
                    else
                    {
                        TabClose();
                        return;
                    }
                }

                // Fields after the first bar are optional. "OrdersSell2024|55|x" gives
                // argsParameter "55" and extraParameter "x", while "OrdersSell2024" gives two
                // empty strings.
                string[] parts = name.Split('|');
                string argsParameter = parts.Length > 1 ? parts[1] : "";
                string extraParameter = parts.Length > 2 ? parts[2] : "";

                // Archive is tested first, then Order, so only names with neither word become
                // invoices; "InvoicesBuy2024" opens an invoice form.
                Itqan2024.Global24.FormType formType = name.Contains("Archive")
                                                        ? Itqan2024.Global24.FormType.ArchiveOrder
                                                        : (name.Contains("Order")
                                                            ? Itqan2024.Global24.FormType.Order
                                                            : Itqan2024.Global24.FormType.Invoice);

                // Buy is searched anywhere in the name, and Return refines either side. A name
                // with neither Buy nor Sell is treated as a sale, and "InvoicesBuyReturn2024"
                // yields ReturnBuy.
                Itqan2024.Global24.OpType opType = name.Contains("Buy")
                                                    ? (name.Contains("Return") ? Itqan2024.Global24.OpType.ReturnBuy : Itqan2024.Global24.OpType.Buy)
                                                    : (name.Contains("Return") ? Itqan2024.Global24.OpType.ReturnSell : Itqan2024.Global24.OpType.Sell);

                // A non-blank first argument switches to edit mode, so "OrdersSell2024|55" edits
                // and a bare name adds.
                Itqan2024.Global24.ProcessType processType = string.IsNullOrWhiteSpace(argsParameter)
                                                                ? Itqan2024.Global24.ProcessType.Add
                                                                : Itqan2024.Global24.ProcessType.Edit;

                // The fifth constructor argument is always false in this branch.
                tabControl1.SelectedTab.Controls.Add(new Itqan2024.Orders24(argsParameter, formType, opType, processType, false, extraParameter).PP);
            }
            // Orders
            else if (name.StartsWith("Orders"))
            {
                // This branch sees only names that start with "Orders" and missed both the
                // OrdersNew test and the 2024 test above. An unlisted remainder adds nothing.
                string orders = name.Substring("Orders".Length);
                if (orders.Equals("BuyNew"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersByHandExperiment(-1, false, 0).PP);
                else if (orders.Equals("SellNew"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersByHandExperiment(-1, false, 1).PP);
                else if (orders.Equals("Ready"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersReady().PP);
                else if (orders.Equals("DoReady"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersByHandExperiment(-1, false, 0, Globals.GlobalVars.idParameter).PP);
                else if (orders.Equals("All"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersAll(false, false, false).PP);
                else if (orders.Equals("AllSell"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersAll(false, false, false, Global.Functions.getLangStr("Sell", "")).PP);
                else if (orders.Equals("AllBuy"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersAll(false, false, false, Global.Functions.getLangStr("Buy", "")).PP);
                else if (orders.Equals("AllRSell"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersAll(false, false, false, Global.Functions.getLangStr("SmallReturnSell", "")).PP);
                else if (orders.Equals("AllRBuy"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersAll(false, false, false, Global.Functions.getLangStr("SmallReturnBuy", "")).PP);
                else if (orders.Equals("AllCom"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersAll(false, false, false, "Com").PP);
                else if (orders.Equals("Delivery"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.DeliveryOrders().PP);

                else if (orders.Equals("GPS"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersGPS().PP);
                else if (orders.Equals("BestPrice"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrderBestPrice.OrderBestPrice().PP);
                else if (orders.Equals("ArchiveAll"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersAll(false, true, false).PP);

                else if (orders.Equals("Edit"))
                {
                    string txt = "";
                    // idParameter may hold an id, SEPSTOP, a number and optionally another SEPSTOP
                    // with text. The second piece is parsed as a long, and a third piece
                    // containing "Archive" sets chkArc. When there is no third piece, the index
                    // error is caught and chkArc stays false.
                    if (Globals.GlobalVars.idParameter.Contains(Globals.GlobalVars.SEPSTOP))
                    {
                        bool chkArc = false;
                        txt = Globals.GlobalVars.idParameter.Split(Globals.GlobalVars.SEPSTOP)[1];
                        try
                        {
                            chkArc = Globals.GlobalVars.idParameter.Split(Globals.GlobalVars.SEPSTOP)[2].Contains("Archive");
                        }
                        catch { }
                        // The shared global is cut down to the bare id before int.Parse reads it,
                        // so after this branch it no longer holds the extra pieces.
                        Globals.GlobalVars.idParameter = Globals.GlobalVars.idParameter.Split(Globals.GlobalVars.SEPSTOP)[0];
                        tabControl1.SelectedTab.Controls.Add(new Orders.OrdersByHandExperiment(int.Parse(Globals.GlobalVars.idParameter), false, 0, "", false, false, false, "", long.Parse(txt), chkArc).PP);
                    }
                    else
                        tabControl1.SelectedTab.Controls.Add(new Orders.OrdersByHandExperiment(int.Parse(Globals.GlobalVars.idParameter), false, 0).PP);
                }
                else if (orders.Equals("EditNotSaved"))
                {
                    // Here the form opens with -1 and the long taken from the second piece.
                    // idParameter is still cut down to its first piece.
                    string txt = "";
                    if (Globals.GlobalVars.idParameter.Contains(Globals.GlobalVars.SEPSTOP))
                    {
                        txt = Globals.GlobalVars.idParameter.Split(Globals.GlobalVars.SEPSTOP)[1];
                        Globals.GlobalVars.idParameter = Globals.GlobalVars.idParameter.Split(Globals.GlobalVars.SEPSTOP)[0];
                        tabControl1.SelectedTab.Controls.Add(new Orders.OrdersByHandExperiment(-1, false, 0, "", false, true, false, "", long.Parse(txt)).PP);
                    }
                    else
                        tabControl1.SelectedTab.Controls.Add(new Orders.OrdersByHandExperiment(-1, false, 0, "", false, true).PP);
                }
                else if (orders.Equals("Test"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.testSlider().PP);
                else if (orders.Equals("Touch"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.TouchOrder().PP);
                else if (orders.Equals("Touch*"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.TouchOrder("*").PP);
                else if (orders.Equals("TouchSell"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.Touch_Order_Sell().PP);
                else if (orders.Equals("Minimum"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersMinimum().PP);
                else if (orders.Equals("PointOfSale"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.PointOfSale(0).PP);
                else if (orders.StartsWith("Shoes"))
                {
                    // Only the first SEP piece after "Shoes" reaches the shoes form.
                    string[] parts = orders.Substring("Shoes".Length).Split(Globals.GlobalVars.SEP);
                    tabControl1.SelectedTab.Controls.Add(new Money.ShoesOrders.ShoesOrdersForm(parts[0]).PP);
                }
                else if (orders.StartsWith("Commission"))
                {
                    tabControl1.SelectedTab.Controls.Add(new Orders.commission().PP);
                }
                else if (orders.StartsWith("Preparing"))
                {
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrderPreparing().PP);
                }

                else if (orders.Equals("Status"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrderStatus.OrderStatus().PP);

                else if (orders.Equals("StatusPrivilege"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrderStatus.OrderStatusPrivilege().PP);

                else if (orders.Equals("CarDayLocation"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.CarDayLocation.OrderCarDayLocation().PP);

                else if (orders.StartsWith("DateConfirm"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrderStatus.OrderDateConfirm(orders.Substring("DateConfirm".Length)).PP);

                else if (orders.Equals("Reports"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrderReports.OrderReports().PP);

                else if (orders.Equals("Quality"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.Quality.OrderQuality().PP);
            }

            // Invoices
            else if (name.StartsWith("Invoices"))
            {
                // An invoice name with SEPRAMBR carries a required account after it:
                // "InvoicesSellNew" SEPRAMBR "A7" opens a new sale form with "A7". Only the five
                // New kinds are handled in that form; any other kind with SEPRAMBR adds nothing.
                string invs = name.Substring("Invoices".Length);

                string requiredAccount = "";
                if (invs.Contains(Globals.GlobalVars.SEPRAMBR))
                {
                    requiredAccount = invs.Split(Globals.GlobalVars.SEPRAMBR)[1];
                    invs = invs.Split(Globals.GlobalVars.SEPRAMBR)[0];

                    // The third argument runs from 0 to 4 for Buy, Sell, Machine, BuyReturn and
                    // SellReturn. The plain and B variants below use the same codes.
                    if (invs.Equals("BuyNew"))
                        tabControl1.SelectedTab.Controls.Add(new Orders.OrdersByHandExperiment(-1, true, 0, "", false, false, false, requiredAccount).PP);
                    else if (invs.Equals("SellNew"))
                        tabControl1.SelectedTab.Controls.Add(new Orders.OrdersByHandExperiment(-1, true, 1, "", false, false, false, requiredAccount).PP);
                    else if (invs.Equals("MachineNew"))
                        tabControl1.SelectedTab.Controls.Add(new Orders.OrdersByHandExperiment(-1, true, 2, "", false, false, false, requiredAccount).PP);
                    else if (invs.Equals("BuyReturnNew"))
                        tabControl1.SelectedTab.Controls.Add(new Orders.OrdersByHandExperiment(-1, true, 3, "", false, false, false, requiredAccount).PP);
                    else if (invs.Equals("SellReturnNew"))
                        tabControl1.SelectedTab.Controls.Add(new Orders.OrdersByHandExperiment(-1, true, 4, "", false, false, false, requiredAccount).PP);
                }
                else if (invs.Equals("BuyNew"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersByHandExperiment(-1, true, 0).PP);
                else if (invs.Equals("SellNew"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersByHandExperiment(-1, true, 1).PP);
                else if (invs.Equals("SellPayment"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersByHandExperiment(-1, true, 1, "", false, false, false, "", 0, false, false, false, false, true).PP);

                else if (invs.Equals("BuyDgv"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersByHandExperiment(-1, true, 0, "", false, false, false, "", 0, false, false, true, false, false).PP);
                else if (invs.Equals("SellDgv"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersByHandExperiment(-1, true, 1, "", false, false, false, "", 0, false, false, true, false, false).PP);

                else if (invs.Equals("BuyBarcodeAcc"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersByHandExperiment(-1, true, 0, "", false, false, false, "", 0, false, true, false, true, false).PP);
                else if (invs.Equals("SellBarcodeAcc"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersByHandExperiment(-1, true, 1, "", false, false, false, "", 0, false, true, false, true, false).PP);

                else if (invs.Equals("BuyBarcode"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersByHandExperiment(-1, true, 0, "", false, false, false, "", 0, false, true).PP);
                else if (invs.Equals("SellBarcode"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersByHandExperiment(-1, true, 1, "", false, false, false, "", 0, false, true).PP);

                else if (invs.Equals("MachineNew"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersByHandExperiment(-1, true, 2).PP);
                else if (invs.Equals("BuyReturnNew"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersByHandExperiment(-1, true, 3).PP);
                else if (invs.Equals("SellReturnNew"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersByHandExperiment(-1, true, 4).PP);
                else if (invs.Equals("AllSell"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersAll(true, false, false, Global.Functions.getLangStr("Sell", "")).PP);
                else if (invs.Equals("AllBuy"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersAll(true, false, false, Global.Functions.getLangStr("Buy", "")).PP);
                else if (invs.Equals("AllRSell"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersAll(true, false, false, Global.Functions.getLangStr("SmallReturnSell", "")).PP);
                else if (invs.Equals("AllRBuy"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersAll(true, false, false, Global.Functions.getLangStr("SmallReturnBuy", "")).PP);
                else if (invs.Equals("AllCom"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersAll(true, false, false, "Com").PP);
                else if (invs.StartsWith("AllVegetable"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersAll(true, false, false, "فواتير أصناف خضار").PP);

                else if (invs.StartsWith("All"))
                {
                    // The exact All… names above must come before this prefix test, and the
                    // AllVegetable prefix is tested before it too. With an underscore, the text
                    // after the first one is stored in Globals.GlobalVars.InvAccountID before the
                    // list opens, so "InvoicesAll_12_3" stores "12". Without an underscore, the
                    // global keeps whatever it held.
                    if (invs.Contains("_")) Globals.GlobalVars.InvAccountID = invs.Split('_')[1];
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersAll(true, false, false, "").PP);
                }
                else if (invs.Equals("Edit"))
                {
                    // idParameter is parsed as in the Orders Edit branch, but the invoice flag is
                    // true and no archive piece is read.
                    string txt = "";
                    if (Globals.GlobalVars.idParameter.Contains(Globals.GlobalVars.SEPSTOP))
                    {
                        txt = Globals.GlobalVars.idParameter.Split(Globals.GlobalVars.SEPSTOP)[1];
                        Globals.GlobalVars.idParameter = Globals.GlobalVars.idParameter.Split(Globals.GlobalVars.SEPSTOP)[0];
                        tabControl1.SelectedTab.Controls.Add(new Orders.OrdersByHandExperiment(int.Parse(Globals.GlobalVars.idParameter), true, 0, "", false, false, false, "", long.Parse(txt)).PP);
                    }
                    else
                        tabControl1.SelectedTab.Controls.Add(new Orders.OrdersByHandExperiment(int.Parse(Globals.GlobalVars.idParameter), true, 0).PP);
                }
                else if (invs.Equals("EditNotSaved"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersByHandExperiment(-1, true, 0, "", false, true).PP);
                else if (invs.Equals("EarningsAll"))
                {
                    string all = invs.Substring("EarningsAll".Length);
                    tabControl1.SelectedTab.Controls.Add(new Items.EarningsByItems(0, all).PP);
                }
                else if (invs.Equals("DeleteAll"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.ExportTouchOrderData().PP);
                else if (invs.Equals("BuyNewB"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersByHandExperiment(-1, true, 0, "", true).PP);
                else if (invs.Equals("SellNewB"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersByHandExperiment(-1, true, 1, "", true).PP);
                else if (invs.Equals("MachineNewB"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersByHandExperiment(-1, true, 2, "", true).PP);
                else if (invs.Equals("BuyReturnNewB"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersByHandExperiment(-1, true, 3, "", true).PP);
                else if (invs.Equals("SellReturnNewB"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrdersByHandExperiment(-1, true, 4, "", true).PP);
                else if (invs.StartsWith("TaxPayment"))
                    tabControl1.SelectedTab.Controls.Add(new Money.InvoiceTax.InvoiceTaxPayment("").PP);
                else if (invs.StartsWith("TaxAll"))
                    tabControl1.SelectedTab.Controls.Add(new Money.InvoiceTax.InvoiceTax("").PP);
                else if (invs.StartsWith("Tax"))
                    tabControl1.SelectedTab.Controls.Add(new Money.InvoiceTax.InvoiceTax(invs.Substring("Tax".Length)).PP);
                else if (invs.StartsWith("Employees"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.InvoicesEmployee().PP);
                else if (invs.StartsWith("Money"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.InvoicesMoney().PP);
            }

            // Vacations - إجازات
            else if (name.StartsWith("VacationsDashBoard"))
            {
                tabControl1.SelectedTab.Controls.Add(new HrAttendance.VacationsDashBoard().PP);
            }

            // Kasia - خزينة
            else if (name.StartsWith("Kasia"))
            {
                // The Kasia name opens the form from the Kasia namespace, while the TableKasia
                // name opens table screen 36.
                tabControl1.SelectedTab.Controls.Add(new Kasia.kasiaForm().PP);
            }

            // Tanks - صهاريج
            else if (name.StartsWith("Tanks"))
            {
                tabControl1.SelectedTab.Controls.Add(new GerashiFile.TanksGrsh().PP);
            }

            // CloseInBox - اقفال صناديق
            else if (name.StartsWith("CloseInBox"))
            {
                tabControl1.SelectedTab.Controls.Add(new GerashiFile.CloseInBox().PP);
            }

            // CloseInvoices - اقفال فواتير
            else if (name.StartsWith("CloseInvoices"))
            {
                tabControl1.SelectedTab.Controls.Add(new Orders.CloseInvoices().PP);
            }

            // FtpServerDownload
            else if (name.StartsWith("FtpServerDownload"))
            {
                tabControl1.SelectedTab.Controls.Add(new Files.FtpServerDownload().PP);
            }

            // Insurance - أقساط
            else if (name.StartsWith("Insurance"))
            {
                // New and General open the same insurance screen, and both turn an empty first SEP
                // piece into "-1". Only All opens the list.
                string insur = name.Substring("Insurance".Length);
                if (insur.StartsWith("New"))
                {
                    string[] parts = insur.Substring("New".Length).Split(Globals.GlobalVars.SEP);
                    if (parts[0].Equals("")) parts[0] = "-1";
                    tabControl1.SelectedTab.Controls.Add(new Money.Insurances.GeneralInsurance(parts[0]).PP);
                }
                else if (insur.StartsWith("General"))
                {
                    string[] parts = insur.Substring("General".Length).Split(Globals.GlobalVars.SEP);
                    if (parts[0].Equals("")) parts[0] = "-1";
                    tabControl1.SelectedTab.Controls.Add(new Money.Insurances.GeneralInsurance(parts[0]).PP);
                }
                else if (insur.StartsWith("All"))
                {
                    tabControl1.SelectedTab.Controls.Add(new Money.Insurances.InsuranceAll().PP);
                }
            }
            // SMS - رسائل
            else if (name.StartsWith("SMS"))
            {
                // This test is case-sensitive: it takes "SMS…" names, while the lowercase
                // "smshome" name near the end opens the same SMS01 screen as "SMSHome". The API
                // remainder is passed on unchanged.
                string sms = name.Substring("SMS".Length);
                if (sms.Equals("Home"))
                    tabControl1.SelectedTab.Controls.Add(new Connections.SMS01().PP);
                else if (sms.StartsWith("API"))
                {
                    string smsapi = sms.Substring("API".Length);
                    tabControl1.SelectedTab.Controls.Add(new Admin.SMS_API(smsapi).PP);
                }
            }
            // Imports From HTTP
            else if (name.StartsWith("ImportOrdersFromLink"))
            {
                tabControl1.SelectedTab.Controls.Add(new ImportOrdersFromLink().PP);
            }
            // ImportDBServer
            else if (name.StartsWith("ImportDBServer"))
            {
                tabControl1.SelectedTab.Controls.Add(new ImportDBServer().PP);
            }
            // Import/Export Accounts&Items To Web Server
            else if (name.StartsWith("ImportAccountsItemsWeb"))
            {
                // Import and export share one screen, told apart by the constructor flag: false
                // for import, true for export.
                tabControl1.SelectedTab.Controls.Add(new ImportAccountsItemsWeb(false).PP);
            }
            else if (name.StartsWith("ExportAccountsItemsWeb"))
            {
                tabControl1.SelectedTab.Controls.Add(new ImportAccountsItemsWeb(true).PP);
            }
            else if (name.StartsWith("MyDBs"))
            {
                tabControl1.SelectedTab.Controls.Add(new Admin.MyDBs().PP);
            }
            // Style - ستايل
            else if (name.StartsWith("Style"))
            {
                string txt = name.Substring("Style".Length);
                if (txt == "ITQAN24")
                {
                    // Switching on ITQAN24 stores both options. Then, for each privilege category,
                    // it retrieves the NegativeAmount privilege, sets it to "F1" and inserts it. A
                    // null or empty category list skips the loop.
                    Classes.Database.SystemOptions.StoreOneOption("Itqan2024", "Y");
                    Classes.Database.SystemOptions.StoreOneOption("Items-Unit-Equivalent", "Y");

                    var categories = Classes.PrivilegesCategories.retrieveCatList();
                    if (categories != null && categories.Count > 0)
                    {
                        foreach (var category in categories)
                        {
                            var p = Classes.Privileges.retreivePrivilege("NegativeAmount", category.CategoryID.ToString());
                            p.PrivilegeVal = "F1";
                            p.insert();
                        }
                    }

                    // The in-memory privilege table and Global.Vars.ITQAN2024 are updated as well,
                    // so the values held in memory match what was just stored.
                    Globals.GlobalVars.PrivilegesTable["NegativeAmount"] = "F1";
                    Global.Vars.ITQAN2024 = true;
                    Global.Functions.ChangeSystemCost("FIFO24", true);
                }
                else
                {
                    // Any other style name reverts to STN only when ITQAN2024 was on, so switching
                    // between two styles other than ITQAN24 leaves the options and the cost mode
                    // untouched.
                    if (Global.Vars.ITQAN2024)
                    {
                        Classes.Database.SystemOptions.StoreOneOption("Items-Unit-Equivalent", "N");
                        Classes.Database.SystemOptions.StoreOneOption("Itqan2024", "N");
                        Global.Vars.ITQAN2024 = false;
                        Global.Functions.ChangeSystemCost("STN", true);
                    }
                }
                // The styling is applied after any cost-mode change, and the home icons are
                // reloaded afterwards; the style's tab holds no screen, so it closes onto the home page.
                Classes.Styling.ImportStylingWithChoose(txt, false);
                home.LoadIcon();
                if (tabControl1.SelectedIndex > 0) TabCloseFunction();
            }

            // Transfer of Items - تحويل مواد
            else if (name.StartsWith("TransferItems"))
            {
                // All is exact. NotSaved opens a new transfer with -1 and true, Send passes the
                // first SEP piece with two false flags, and any other remainder passes just that
                // piece. An empty piece becomes "-1".
                string tr = name.Substring("TransferItems".Length);
                if (tr.Equals("All"))
                    tabControl1.SelectedTab.Controls.Add(new Items.TransferOfItems.TransferItemsAll().PP);
                else if (tr.StartsWith("NotSaved"))
                {
                    tabControl1.SelectedTab.Controls.Add(new Items.TransferOfItems.TransferItemsNew("-1", true).PP);
                }
                else if (tr.StartsWith("Send"))
                {
                    string[] parts = tr.Substring("Send".Length).Split(Globals.GlobalVars.SEP);
                    if (parts[0].Equals("")) parts[0] = "-1";
                    tabControl1.SelectedTab.Controls.Add(new Items.TransferOfItems.TransferItemsNew(parts[0], false, false).PP);
                }
                else
                {
                    string[] parts = name.Substring("TransferItems".Length).Split(Globals.GlobalVars.SEP);
                    if (parts[0].Equals("")) parts[0] = "-1";
                    tabControl1.SelectedTab.Controls.Add(new Items.TransferOfItems.TransferItemsNew(parts[0]).PP);
                }
            }

            // Tables - جداول
            else if (name.StartsWith("Table"))
            {
                // Most table names map to a numbered Tables.All screen. The numbers do not follow
                // name order (CategoryPlaces is 49), and some are reused elsewhere: 1 by
                // ResourcesMachines, 3 by CarModule and 11 by EmployeesEvaluationPar. Employees,
                // SMS, PoliceReport, OrderStatusNotification and the lab report names open their
                // own screens instead.
                string tb = name.Substring("Table".Length);
                if (tb.Equals("Machines"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(1).PP);
                else if (tb.Equals("Projects"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(2).PP);
                else if (tb.Equals("Employees"))
                    tabControl1.SelectedTab.Controls.Add(new Money.MaintenanceAll().PP);
                else if (tb.Equals("PriceLists"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(4).PP);
                else if (tb.Equals("Currency"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(5).PP);
                else if (tb.Equals("Users"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(6).PP);
                else if (tb.Equals("Stores"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(7).PP);
                else if (tb.Equals("AccountType"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(8).PP);
                else if (tb.Equals("AccountTitle"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(9).PP);
                else if (tb.Equals("NotesTypes"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(10).PP);
                else if (tb.Equals("EmpEvalPar"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(11).PP);
                else if (tb.Equals("Banks"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(12).PP);
                else if (tb.Equals("EvaluationDetails"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(13).PP);
                else if (tb.Equals("Taxes"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(14).PP);
                else if (tb.Equals("Discounts"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(15).PP);
                else if (tb.Equals("DefBoxes"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(16).PP);
                else if (tb.Equals("CheckOwnB"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(17).PP);
                else if (tb.Equals("CategoryAccount"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(18).PP);
                else if (tb.Equals("CategoryPlaces"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(49).PP);
                else if (tb.Equals("CurrencyMovement"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(19).PP);
                else if (tb.Equals("BanksAccounts"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(20).PP);
                else if (tb.Equals("Places"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(21).PP);
                else if (tb.Equals("Salat"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(22).PP);
                else if (tb.Equals("Asset"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(23).PP);
                else if (tb.Equals("ItemsTypes"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(24).PP);
                else if (tb.Equals("Suit"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(25).PP);
                else if (tb.Equals("KeyWords"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(26).PP);
                else if (tb.Equals("SystemOption"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(27).PP);
                else if (tb.Equals("AndroidSystemOption"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(35).PP);
                else if (tb.Equals("Rooms"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(28).PP);
                else if (tb.Equals("Cars"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(29).PP);
                else if (tb.Equals("NotesPrivileges"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(30).PP);
                else if (tb.Equals("Privileges"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(31).PP);
                else if (tb.Equals("UserGroup"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(32).PP);
                else if (tb.Equals("ItemUnit"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(33).PP);
                else if (tb.Equals("ReportVariables"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(34).PP);
                else if (tb.Equals("Kasia"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(36).PP);
                else if (tb.Equals("SMS"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.SMS.SMSTable().PP);
                else if (tb.Equals("ParticipationType"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(37).PP);
                else if (tb.Equals("UserFilesPrivilege"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(38).PP);
                else if (tb.Equals("Depreciation"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(39).PP);
                else if (tb.Equals("Reports"))
                    tabControl1.SelectedTab.Controls.Add(new LabReports.LabReports(0, "").PP);
                else if (tb.StartsWith("NormalRange"))
                    tabControl1.SelectedTab.Controls.Add(new LabReports.LabReports(3, tb.Substring("NormalRange".Length)).PP);
                else if (tb.Equals("DropDownList"))
                    tabControl1.SelectedTab.Controls.Add(new LabReports.LabReports(2, "").PP);
                else if (tb.StartsWith("Components"))
                    tabControl1.SelectedTab.Controls.Add(new LabReports.LabReports(1, tb.Substring("Components".Length)).PP);
                else if (tb.Equals("PoliceReport"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.Police.PoliceReport().PP);
                else if (tb.Equals("OrderOutDate"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(44).PP);
                else if (tb.Equals("OrderStatusNotification"))
                    tabControl1.SelectedTab.Controls.Add(new Orders.OrderStatus.OrderStatusNotification().PP);
                else if (tb.Equals("CarsDayLocation"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(45).PP);
                else if (tb.Equals("BankBranchs"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(46).PP);
                else if (tb.Equals("Doctors"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(47).PP);
                else if (tb.Equals("ItemProp"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(48).PP);
                else if (tb.Equals("ItemsTypes24"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(50).PP);
                else if (tb.Equals("Shipments"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(51).PP);
                else if (tb.Equals("HrAddDisc"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(52).PP);


            }

            // SalesEarnings - أرباح المبيعات
            else if (name.StartsWith("SalesEarnings"))
            {
                tabControl1.SelectedTab.Controls.Add(new Orders.SalesEarnings(0).PP);
            }

            // FullSearch - بحث شامل
            else if (name.StartsWith("FullSearch"))
            {
                // EndsWith checks the end of the full name, so "FullSearchImage" passes true and
                // any other FullSearch name passes false.
                tabControl1.SelectedTab.Controls.Add(new Welcome.FullSearch(name.EndsWith("Image")).PP);
            }

            // Update - تحديث
            else if (name.StartsWith("Update"))
            {
                string upd = name.Substring("Update".Length);
                if (upd.Equals("Form"))
                {
                    // The stored SQL-Version option is parsed as a long, which throws if it is not
                    // numeric. UpdateForm25 opens only when that value is at least 1981 and the
                    // version reported by MySQLClass is higher. A stored 1990 with 2000 gives
                    // UpdateForm25, while 1975, or 2000 with 2000, gives UpdateForm.
                    long verSys = long.Parse(Classes.Database.SystemOptions.GetVal("SQL-Version"));
                    if (verSys >= 1981 && Classes.Database.MySQLClass.DB_Version > verSys)
                        tabControl1.SelectedTab.Controls.Add(new UpdateForm25().PP);
                    else
                        tabControl1.SelectedTab.Controls.Add(new UpdateForm().PP);

                    // As in the Login branch, the layout is rerun once the update panel is in the
                    // tab.
                    MainForm_Resize(null, null);
                }
                else if (upd.Equals("Details"))
                {
                    tabControl1.SelectedTab.Controls.Add(new UpdateDetails().PP);
                }
            }

            // ExportTouchOrderData - تصدير بيانات الطلبيات التي تم حذفها من البرنامج الجديد
            else if (name.StartsWith("ExportTouchOrderData"))
            {
                tabControl1.SelectedTab.Controls.Add(new Orders.ExportTouchOrderData().PP);
            }

            // BackUpForm - حفظ الاحتياطي
            else if (name.StartsWith("BackUpForm"))
            {
                // Any text after "BackUpForm", possibly empty, is handed to the backup screen.
                string subName = name.Substring("BackUpForm".Length);
                tabControl1.SelectedTab.Controls.Add(new BackUpForm(subName).PP);
            }

            // UserOptions - صلاحيات مستخدم محدد
            else if (name.StartsWith("UserOptions"))
            {
                // The user id global is set to the current user before DefUser is built. The
                // DefUser name further down opens the same screen without setting it.
                Globals.GlobalVars.userId = Global.UserParameter.CurrentUser.UserId.ToString();
                tabControl1.SelectedTab.Controls.Add(new Tables.Users.DefUser().PP);
            }

            // Car - سيارة
            else if (name.StartsWith("Car"))
            {
                // AccountMoney and Module are exact matches. Renting opens mode 0 when its first
                // SEP piece is empty and mode 1 with that piece otherwise, so "CarRenting4" gives
                // (1, "4").
                string car = name.Substring("Car".Length);
                if (car.Equals("AccountMoney"))
                    tabControl1.SelectedTab.Controls.Add(new Money.MLessons.AccMoney().PP);
                else if (car.Equals("Module"))
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(3).PP);
                else if (car.StartsWith("Renting"))
                {
                    string[] parts = car.Substring("Renting".Length).Split(Globals.GlobalVars.SEP);
                    if (parts[0].Equals(""))
                        tabControl1.SelectedTab.Controls.Add(new RentingCars.MoneyRent(0, "").PP);
                    else
                        tabControl1.SelectedTab.Controls.Add(new RentingCars.MoneyRent(1, parts[0]).PP);
                }
            }
            else if (name.StartsWith("AllOrderCarDayLocation"))
            {
                tabControl1.SelectedTab.Controls.Add(new Orders.CarDayLocation.AllOrderCarDayLocation().PP);
            }

            // TimeAdd - أوقات إضافية
            else if (name.StartsWith("TimeAdd"))
            {
                tabControl1.SelectedTab.Controls.Add(new Notes.TimeAdd().PP);
            }

            // Maintenance - صيانة
            else if (name.StartsWith("Maintenance"))
            {
                // Car, Form, AllCar, AllForm and ItemSerialLog are prefixes that do not overlap.
                // New and Edit open the same TestTab screen with 0 or 1, and AllForm passes an
                // empty string when nothing follows it.
                string mainten = name.Substring("Maintenance".Length);
                if (mainten.StartsWith("Car"))
                {
                    string[] parts = mainten.Substring("Car".Length).Split(Globals.GlobalVars.SEP);
                    tabControl1.SelectedTab.Controls.Add(new Money.MaintenanceCar.MaintenanceCar(parts[0]).PP);
                }
                else if (mainten.Equals("New"))
                    tabControl1.SelectedTab.Controls.Add(new Money.TestTab(0).PP);
                else if (mainten.Equals("Edit"))
                    tabControl1.SelectedTab.Controls.Add(new Money.TestTab(1).PP);
                else if (mainten.Equals("EmpReport"))
                    tabControl1.SelectedTab.Controls.Add(new Money.Maintenance.MaintEmpReport().PP);
                else if (mainten.StartsWith("Form"))
                {
                    string[] parts = mainten.Substring("Form".Length).Split(Globals.GlobalVars.SEP);
                    tabControl1.SelectedTab.Controls.Add(new Money.MaintenanceNew.MaintenanceForm(parts[0]).PP);
                }
                else if (mainten.StartsWith("AllCar"))
                    tabControl1.SelectedTab.Controls.Add(new Money.MaintenanceCar.MaintenanceAllCar().PP);
                else if (mainten.StartsWith("AllForm"))
                {
                    string txt = mainten.Length > "AllForm".Length ? mainten.Substring("AllForm".Length) : "";
                    tabControl1.SelectedTab.Controls.Add(new Money.MaintenanceNew.MaintenanceAllForm(txt).PP);
                }
                else if (mainten.StartsWith("ItemSerialLog"))
                {
                    string[] parts = mainten.Substring("ItemSerialLog".Length).Split(Globals.GlobalVars.SEP);
                    tabControl1.SelectedTab.Controls.Add(new Money.MaintenanceNew.MaintenaceItemSerialLog(parts[0]).PP);
                }
            }

            // Check More Detail - شيكات
            else if (name.StartsWith("Check"))
            {
                // Names starting with "Checks" were already taken by the earlier Checks branch, so
                // this branch sees only other Check… names. Everything except the exact
                // "CheckMoreDetail" opens the screen with true.
                string txt = name.Substring("Check".Length);
                if (txt.Equals("MoreDetail"))
                    tabControl1.SelectedTab.Controls.Add(new Money.CheckMoreDetail(false).PP);
                else
                    tabControl1.SelectedTab.Controls.Add(new Money.CheckMoreDetail(true).PP);
            }

            // Memo2 - مذكرات
            else if (name.StartsWith("AddMemo2"))
            {
                // The static whichTab is set before the memo screen is built: 1 by default, 2 when
                // the name contains Activities (tested first), and 0 when it contains Show.
                Notes.AddMemo2.whichTab = 1;
                if (name.Contains("Activities"))
                    Notes.AddMemo2.whichTab = 2;
                else if (name.Contains("Show"))
                    Notes.AddMemo2.whichTab = 0;
                tabControl1.SelectedTab.Controls.Add(new Notes.AddMemo2().PP);
            }
            // ReportSearcher - محرك جلب التقارير
            else if (name.StartsWith("ReportSearcher"))
            {
                string file = name.Substring("ReportSearcher".Length);
                // The rest of the name after "ReportSearcher" is handed to the searcher as its
                // file argument.
                tabControl1.SelectedTab.Controls.Add(new ReportsEngine.ReportSearcher(file).PP);
            }
            // Privileges - صلاحيات
            else if (name.Equals("Privileges"))
            {
                // Privileges is an exact test, so "PrivilegesManager" does not match it and
                // reaches the next branch.
                tabControl1.SelectedTab.Controls.Add(new Privileges().PP);
            }
            // PrivilegesManager
            else if (name.StartsWith("PrivilegesManager"))
            {
                tabControl1.SelectedTab.Controls.Add(new Notes.PrivilegesManager().PP);
            }
            // Tasks - مهمات
            else if (name.StartsWith("Tasks"))
            {
                tabControl1.SelectedTab.Controls.Add(new Notes.Tasks().PP);
            }
            // Offers - عروض
            else if (name.StartsWith("Offers"))
            {
                tabControl1.SelectedTab.Controls.Add(new Items.ItemOffers.Offers().PP);
            }
            // Accounts Allowed
            else if (name.StartsWith("ItemAccountsAllowed"))
            {
                tabControl1.SelectedTab.Controls.Add(new Items.ItemAccountAllowed.ItemAccountAllowed().PP);
            }
            // Supplier Accounts
            else if (name.StartsWith("ItemSupplierAccounts"))
            {
                tabControl1.SelectedTab.Controls.Add(new Items.ItemSupplierAccount.SupplierAccount().PP);
            }
            // ItemLastPriceManage
            else if (name.StartsWith("ItemLastPriceManage"))
            {
                tabControl1.SelectedTab.Controls.Add(new Items.ItemLastPriceManage.ItemLastPriceManage().PP);
            }

            // AddAppointment - إضافة موعد
            else if (name.StartsWith("AddAppointment"))
            {
                tabControl1.SelectedTab.Controls.Add(new Notes.AddAppointment().PP);
            }

            // Agenda - عطل وأعياد
            else if (name.StartsWith("Agenda"))
            {
                tabControl1.SelectedTab.Controls.Add(new Notes.Agenda().PP);
            }

            // Def - ضبط تلقائي
            else if (name.StartsWith("Def"))
            {
                string def = name.Substring("Def".Length);
                if (def.Equals("User"))
                {
                    tabControl1.SelectedTab.Controls.Add(new Tables.Users.DefUser().PP);
                }
            }

            // RestartCounter
            else if (name.StartsWith("RestartCounter"))
            {
                // RestartCounter opens the same screen as the ExportTouchOrderData and
                // InvoicesDeleteAll names.
                tabControl1.SelectedTab.Controls.Add(new Orders.ExportTouchOrderData().PP);
            }

            // Resources - موارد
            else if (name.StartsWith("Resources"))
            {
                string r = name.Substring("Resources".Length);
                if (r.Equals("Machines"))
                {
                    // This is the same table screen 1 that TableMachines opens.
                    tabControl1.SelectedTab.Controls.Add(new Tables.All(1).PP);
                }
            }

            // Gold - ذهب
            else if (name.StartsWith("Gold"))
            {
                tabControl1.SelectedTab.Controls.Add(new Orders.Gold.GoldSell().PP);
            }

            // sms - ارسال أو استقبال رسائل نصية
            else if (name.Equals("smshome"))
                tabControl1.SelectedTab.Controls.Add(new Connections.SMS01().PP);

            // Home - الرئيسية
            else if (name.StartsWith("homeform"))
            {
                // Unlike the other branches, this one moves the selection to tab 0 itself. It
                // stores the new HomeForm in the home field, which the Style branch later uses to
                // reload the icons.
                Global.Functions.LogLogin("Start ", "MainForm Call HomeForm");
                home = new HomeForm();
                tabControl1.SelectedIndex = 0;
                tabControl1.SelectedTab.Controls.Add(home.PP);
                home.PP.Focus();
                // Controls[0] is the home panel only when tab 0 was empty before the add, since
                // Controls.Add appends.
                tabControl1.SelectedTab.Controls[0].Click += new System.EventHandler(PanelMouseClicked);
                try
                {
                    // The search and image panels are created and wired inside this try, and any
                    // exception here is ignored. The home form therefore still gets its layout
                    // pass, and the selection still moves on.
                    createSearchPanel();
                    home.SetsearchOptionPanel(searchOptionPanel);
                    createImagesPanel();
                    searchPanel.Controls["tbSearch"].Select();
                    searchPanel.Hide();
                    searchOptionPanel.PP.Hide();
                    tabControl1.SelectedTab.Controls[0].VisibleChanged += new EventHandler(PanelVisibleChanged);
                }
                catch { }
                MainForm_Resize(null, null);
                // After the home tab is built, the selection moves to the last tab.
                tabControl1.SelectedIndex = tabControl1.TabCount - 1;
                Global.Functions.LogLogin("End ", "MainForm Call HomeForm");
            }

            // Custom Payment - دفعة زبون
            else if (name.Equals("CustomerPayment"))
                tabControl1.SelectedTab.Controls.Add(new Orders.CustomerPayment.CustomerPayment().PP);

            // Telbook - دفتر هاتف
            else if (name.Equals("telbook"))
                tabControl1.SelectedTab.Controls.Add(new Accounts.TelBook(Accounts.TelBook.accounts).PP);

            // Groups - كروبات
            else if (name.Equals("groups"))
                tabControl1.SelectedTab.Controls.Add(new Groups.GroupAll().PP);

            // Additional Times - أوقات إضافية
            else if (name.Equals("timeadd"))
                tabControl1.SelectedTab.Controls.Add(new Notes.TimeAdd().PP);

            // Transport - قطاع نقل
            else if (name.Equals("Transport"))
                tabControl1.SelectedTab.Controls.Add(new Orders.Transport.Transport().PP);

            // Notes - مذكرات
            else if (name.Equals("notes"))
                tabControl1.SelectedTab.Controls.Add(new Accounts.TelBook(Accounts.TelBook.notes).PP);

            // Attachments - مرفقات
            else if (name.Equals("attachments"))
                tabControl1.SelectedTab.Controls.Add(new Accounts.TelBook(Accounts.TelBook.attachments).PP);

            // Order - طلبية
            else if (name.StartsWith("order"))
                tabControl1.SelectedTab.Controls.Add(new Orders.OrderForm(0).PP);

            // Lab Reports
            else if (name.StartsWith("LabReports"))
            {
                // A remainder starting with "Add" opens mode 4 with "New", and any other remainder
                // is passed to mode 4 as is. The Table branch uses modes 0 to 3 of the same
                // screen.
                if (name.Substring("LabReports".Length).StartsWith("Add"))
                    tabControl1.SelectedTab.Controls.Add(new LabReports.LabReports(4, "New").PP);
                else
                    tabControl1.SelectedTab.Controls.Add(new LabReports.LabReports(4, name.Substring("LabReports".Length)).PP);
            }

            // NoteAdd - اضافة تذكير
            else if (name.StartsWith("note"))
            {
                // The exact "notes" was matched earlier, so it never gets here. "note_15" opens
                // note 15, while "note", "note_" and "note_x" fail the underscore test or the
                // parse and open a new note with -1.
                if (name.Contains("_") && long.TryParse(name.Substring("note_".Length), out var parTester))
                {
                    tabControl1.SelectedTab.Controls.Add(new Notes.NoteAdd(parTester).PP);
                }
                else
                    tabControl1.SelectedTab.Controls.Add(new Notes.NoteAdd(-1).PP);
            }

            // QueryExecution - تنفيذ استعلامات
            else if (name.StartsWith("QueryExecution"))
            {
                tabControl1.SelectedTab.Controls.Add(new Admin.QueryExecution().PP);
            }

            // BananaSystem
            else if (name.StartsWith("BananaSystem"))
            {
                // Replace removes every occurrence of "BananaSystem", not only the leading one,
                // before the rest is passed on.
                tabControl1.SelectedTab.Controls.Add(new Orders.ConsignmentInvoice.BananaSystem(name.Replace("BananaSystem", "")).PP);
            }

            // Attachment - مرفق
            else if (name.StartsWith("attachment"))
            {
                // The exact lowercase "attachments" was matched earlier. Every other name starting
                // with "attachment" passes its remainder as the id, so "attachment42" gives "42".
                string id = "";
                string idNumeric = name.Substring("attachment".Length);
                id = idNumeric;
                tabControl1.SelectedTab.Controls.Add(new Attachments.FileAdd(id).PP);
            }

            // TextFiles - ملفات نصية
            else if (name.StartsWith("TextFiles"))
            {
                tabControl1.SelectedTab.Controls.Add(new Admin.TextFiles().PP);
            }

            // TextToSpeech - نص إلى صوت
            else if (name.StartsWith("TextToSpeech"))
            {
                tabControl1.SelectedTab.Controls.Add(new Admin.TextToSpeech().PP);
            }

            else if (name.StartsWith("InventoryValue"))
            {
                tabControl1.SelectedTab.Controls.Add(new Forms24.InventoryValue().PP);
            }
            else if (name.StartsWith("CostLinking"))
            {
                tabControl1.SelectedTab.Controls.Add(new Forms24.CostLinkingForm(name.Substring("CostLinking".Length)).PP);
            }
            else if (name.StartsWith("RegForm"))
            {
                // When the licence status is "Reg", a warning panel is shown and the tab is
                // closed, so nothing is added; any other status opens the registration form.
                if (TheLicenceForm.ConfigStatus == "Reg")
                {
                    Style.ScreenMessages.GetPanel("تحذير", "البرنامج مرخص",
                        showCancel: false, yesText: "موافق", cancelText: "إلغاء", fullWidth: true);
                    TabClose();
                }
                else tabControl1.SelectedTab.Controls.Add(new Admin.RegForm().PP);
            }
            else if (name.StartsWith("ClientHttpServer"))
                tabControl1.SelectedTab.Controls.Add(new Connections.HTTPServer.ClientHttpServer().PP);

            else if (name.StartsWith("TransmitMoney2Account"))
                tabControl1.SelectedTab.Controls.Add(new Money.TransmitMoney2Account().PP);
        }
    }
}
