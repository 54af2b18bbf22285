using MySql.Data.MySqlClient;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using static SelveLor.Global.Vars;
using static SelveLor.Style.ControlsStyle;
using static SelveLor.Welcome.Globals.FunctionsClass;
using static SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes.Database
{
    /// <summary>
    /// Each instance mirrors one systemoptions row; GetAllSysOptions returns these, and insert,
    /// update and delete write them. The static members instead work by description, either on the
    /// shared cache or directly on the table.
    /// </summary>
    public class SystemOptions
    {
        /// <summary>
        /// A shared fixed-size array of 200 string slots, with valid indexes 0 to 199, each null
        /// until assigned.
        /// </summary>
        public static string[] Arr = new string[200];
        /// <summary>
        /// Cache from option description to value text, one copy for the whole process because it
        /// is static. loadOptions clears and refills it from the table. StoreOneOption and
        /// StoreOneOptionToDB2 put single values into it after their UPDATE, and GetVal reads it.
        /// Until loadOptions has run it is empty, so every GetVal answers "9999".
        /// </summary>
        public static Hashtable OptionsHash = new Hashtable();

        /// <summary>
        /// OptionId, OptionVal, OptionDesc and Hints hold the four columns of one row. OptionId is
        /// the key that update and delete match on, while the static methods match on the
        /// description instead.
        /// </summary>
        public long OptionId { get; set; }
        public string OptionVal { get; set; }
        public string OptionDesc { get; set; }
        public string Hints     { get; set; }
        
        /// <summary>
        /// Starts the text properties as empty strings rather than null, so an instance inserted
        /// without setting them stores empty text. OptionId keeps the long default of 0.
        /// </summary>
        public SystemOptions()
        {
            this.OptionVal = "";
            this.OptionDesc= "";
            this.Hints     = "";
        }

        /// <summary>
        /// Writes the default row for every listed option and then the default privilege rows, all
        /// as one SQL batch on MySQLClass.cmd1. It has no try/catch, so a failing statement throws
        /// to the caller, and statements earlier in the batch may already have run. MySQL's REPLACE
        /// deletes any existing row with the same primary-key or unique-key value before inserting.
        /// So for whichever key the table declares, a matching row is reset to the value written
        /// here each time this method runs.
        /// </summary>
        public static void loadDefOptions_and_Privileges()
        {
            // Q collects one REPLACE statement per option, each ending in a semicolon, so the
            // final text is a multi-statement batch. Each value is placed inside single quotes by
            // plain string joining, so a value added here must not contain a single quote of its
            // own, or the statement holding it breaks.
            string Q = "";
            // Id 0 stores MySQLClass.DB_Version as text under 'SQL-Version'. The literal 0000 is
            // just the number 0 to MySQL, as 0001 is 1 and so on. Because this value is built at
            // call time, the row carries whatever DB_Version holds when the method runs.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) values(0000, '"  + MySQLClass.DB_Version.ToString() + "', 'SQL-Version');" ;
            // Rows that list the hints column fill it. Rows that list only optionid, optionval and
            // optiondesc leave hints to the column's default. Because REPLACE removes the old row
            // first when it replaces one, any hint text that row had is not kept.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) values(0001, 'Empty',                   'SMS-Login','http://int.mtcsms.com/sendsms.aspx?username=xxxxxxx&password=xxxxx&from=xxxxxx&to=ttttt&msg=mmmmm&type=0');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) values(0002, '1',                             'Login-User');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) values(0003, '0',                             'Upload-Port');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) values(0004, '0',                             'Http-Port');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) values(0005, 'Y',                             'isActive-Projects');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) values(0006, 'Y',                             'isActive-Currency');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) values(0007, 'Y',                             'Choose-Version');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) values(0008, 'Y',                             'Change-Style');";
            // The ids are not all consecutive. Id 9 is skipped here, and further gaps follow at
            // 133, 148 and 149, 191, 217, and 370 to 389. A row stored under a skipped id is not
            // written by this method and keeps its value.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) values(0010, 'Y',                             'PriceToPriceList');";
            // Last-Backup, Last-Sync, Last-Access and Last-Internet start as the word 'Never'
            // instead of a date, so code reading them has to accept that text as well as a date.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) values(0011, 'Never',                         'Last-Backup');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) values(0012, 'Never',                         'Last-Sync');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) values(0013, '0',                             'Security-Type');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) values(0014, '0',                             'Security-HD');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) values(0015, 'Never',                         'Last-Access');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) values(0016, 'Never',                         'Last-Internet');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) values(0017, 'Ar',                            'DateTime-Lang');";
            // Empty defaults are stored as empty text. Once cached as empty text, GetVal returns
            // that empty text, not "9999", because only a missing key or a null value produces the
            // sentinel.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) values(0018, '',                              'Attendance-FilePath');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) values(0019, '',                              'Attendance-FileFormat');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) values(0020, 'N',                             'Items-MultiBarcode');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) values(0021, 'Y',                             'TouchScreen-Options');";
            // The value holds eight '|'-separated numbers, read as four width and height pairs per
            // the hint. The first pair, for example, is 88 and 51.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) values(0022, '88|51|88|51|88|51|88|51', 'TouchScreen-ButtonSize','Width|Height... Item|Categ|Table|TableMoney|PlayStationScreen');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) values(0023, 'N-8-27-8-27',                   'TouchScreen-MultiPrinters');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) values(0024, 'N',                             'Orders-DateFilter');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) values(0025, 'All',                           'Exporting-Button');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) values(0026, 'C:|ItqanBackUp',                'Path-Backup');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) values(0027, '0',                             'Company-ID');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) values(0028, 'Y',                             'TouchScreen-UsingTables');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) values(0029, 'N',                             'TouchScreen-UsingSMS');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) values(0030, '0',                             'Full-Screen');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) values(0031, 'Test',                          'TouchScreen-SMSMessage');";
            // Value '0|2' gives two report indexes separated by '|'. Per the hint, the first is
            // for the accounts-group case and the second for a single account.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0032, '0|2',                     'Report-Account-Money','A|B = Report index : where A form AccountsGroup and B for singleAccount');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0033, '0',                             'ServerChat-Port');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0034, '0',                             'ClientChat-Port');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0035, 'N',                             'Eng-Lang-ItemString');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0036, '192.168.1.1',                   'Attendance-IP');";
            // Numeric counters like this one are stored as text with a default of '0'. When
            // optionid is the table key, each run of this method puts such a counter back to '0',
            // as it does for every listed option.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0037, '0',                             'InvoiceID-Base');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0038, 'N',                             'Tel-MoneyFile');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0039, 'N',                             'Allow-Android-Device');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0040, 'N',                             'LandScape-AccountMoney');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0041, '1',                             'Android-GetData-InMonth');";
            // This value has three parts, a time, 30 and 8, joined by SEP. SEP is a static
            // separator field brought in through the using static directives, so the stored text
            // depends on SEP's value at run time.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0042, '08:00" +SEP + "30" + SEP + "8','MFile-Appointment');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0043,'Y',                              'Item-Max');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0044,'N',                              'Multi-Users-AND');";
            // Nine 'T' flags separated by commas, one per position.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0045,'T,T,T,T,T,T,T,T,T',              'Invoice-Reports');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0046,'Y',                              'Accounting-Tree');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0047,'N',                              'Invoice-Barcode');";
            // The value is a list of 16 entries joined by SEP, each entry a key and a display
            // label separated by '|'. The text ends with SEP just before the closing quote, so
            // splitting it on SEP gives a final empty element after the sixteenth entry.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0048,'AccountMoney|كشف حساب" +SEP + "ExportImportAcc|استيراد وتصدير" +SEP + "ByHandAll|عرض الدفعات" +SEP + "سند قبض|إضافة دفعة" +SEP + "OrderAll|عرض الطلبيات" +SEP + "SellOrder|إضافة طلبية" +SEP + "InvoiceAll|عرض الفواتير" +SEP + "SellInvoice|إضافة فاتورة" +SEP + "AccountForm|إضافة حساب" +SEP + "سند صرف|سند صرف" +SEP + "صنف جديد|صنف جديد" +SEP + "المخازن|المخازن" +SEP + "الشيكات الصادرة|الشيكات الصادرة" +SEP + "Invoice_Item_Viewer|بيع بالصور" +SEP + "إرسال مقترح|إرسال مقترح" +SEP + "تصوير الشيكات|تصوير الشيكات" +SEP + "','Android-Style');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0049,'N',                              'Invoice-Multiple-Stores');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0050,'',                               'Touch-Order-Sell-Note');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0051,'N',                              'Invoice-Costs');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0052,'',                               'C#-ID-Sync-Web');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0053,'',                               'Server-ID');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0054,'Y',                              'Invoice-Item-Cost');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0055,'N',                              'Item-Accounts');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0056,'N',                              'Clear-HrAtt-Clock');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0057,'N',                              'No-BackUp');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0058,'N',                              'CarsSec-AccountMoney');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0059,'',                               'Small-Barcode-Font');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0060,'N',                              'Items-Unit-Equivalent');";
            // Eleven comma-separated sizes, counting up by one from 35 to 45.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0061,'35,36,37,38,39,40,41,42,43,44,45','Order-Shoes-Size');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0062,'',                               'Order-Shoes-Quant');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0063,'N',                              'Order-Shoes-Print');";
            // Per the hint, Y shows the backup page on exit as optional and F forces it. The
            // default here is N.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0064,'N',                        'BackUp-ShutDown','Show BackUp Page On Exit ,Y: optional , F: Force');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0065,'Y',                              'MYPSSWD');";
            // Five entries joined by SEP, each a stage name and the number 1 separated by a comma.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0066,'تفصيل,1" +SEP + "ماكنجي,1" +SEP + "كندرجي,1" +SEP + "تلبيس,1" +SEP + "تفنيش,1',                     'Order-Shoes-Stages');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0067,'0" +SEP + "0" +SEP + "0','Order-Shoes-Type');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0068,'FIFO',                     'Cost-System','FIFO24 FIFO STN');";
            // Per the hint, a set value is a letter and a minute count separated by '|', such as
            // S|5 or T|5. The default N is neither form.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0069,'N',                        'Logout-Sleep', 'S|5 ==> Mean : ShutDown in 5 Minute Sleep // T|5 ==> LogOut In 5 Minute Sleep');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0070,'N-N-N',                          'Check-Move-Dt-Omola-Note');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0071,'Y-Y',                            'Account-Money-Prj-Place');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0072,'N',                              'Maintenance-Searcher');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0073,'1',                              'Decimal-Places');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0074,'Y|ماوس|شنطة|ذاكرة|سماعة|شاحن|شريحة','Maintenance-Options');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0075,'402',                            'Maintenance-MAcc');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0076,'Y',                              'Touch-Orders-Acc');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0077,'N',                              'Return-Item-Invoice-Allow');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0078,'N',                              'Defualt-Lang-AR-US');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0079,'WeddingTemplate.doc',            'Wedding-Report-Name');";
            // Percentages such as '70%' are stored as text with the percent sign, so a reader has
            // to strip it before using the number.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0080,'70%',                            'Finger-Print-Accuracy');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0081,'N',                        'Touch-Order-Point','Use Seperator : LIKE 1:20 Mean 20 Point Represent 1 Sheikle And 1:20,1:50 Between Systems');";
            // Two width:height pairs separated by '|', 500 by 500 and 500 by 600.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0082,'500:500|500:600',                'Items-Img-W-H');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0083,'0',                              'Touch-Order-Delivery-Cost');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0084,'N',                              'Tree-Color-Level');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0085,'Y',                              'Report-Cost-Preview');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0086,'1',                              'Wedding-Return-Date');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0087,'-1',                             'Account-Money-Start-Date');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0088,'1',                              'Android-Number-ItemsImages');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0089,'N',                        'HrAtt-Report-Footer','A4|F OR A5|F F:footer text');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0090,'N',                              'Account-Money-Signature');";
            // Two sections separated by '|', each a label, a ':' and five T flags joined by '-'.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0091,'Ord:T-T-T-T-T|Inv:T-T-T-T-T',    'OrderAll-Report');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0092,'Y',                              'Enable-Invoice-Date');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0093,'Y',                              'Auto-Employee');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0094,'Y',                              'Order-Report-Show-Price');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0095,'N',                              'NoRepeat-Barcode');";
            // Four '|'-separated fields in the order the hint names them. '-1M' and '0D' are
            // offsets from the current date, each a count with an optional minus and a unit of D,
            // M or Y for day, month or year. The two N fields are the switches for the first and
            // second time.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0096,'-1M|0D|N|N',               'Date-Filter-Values','FirstDateVal|SecDateVal|EnableFirstTime|EnableSecondTime; Add Values To Current Date For the Two Filters; Use: D(Day) M(Month) Y(Year) with (-) or w/o ');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0097,'Black',                          'DGV-Selection-Color');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0098,'N',                              'Barcode-Print-Visible');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0099,'N',                              'Account-Money-LastMovement');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0100,'N',                              'Simple-Items');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0101,'Y',                              'Account-Money-Serial');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0102,'N',                              'Account-Gold');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0103,'N',                              'Invoice-Zero');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0104,'N',                              'InvoiceAll-Item-Searcher');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0105,'Cost',                           'Inv-TaxOrCost');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0106,'N',                              'OrderTouch-BtnSave');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0107,'N',                              'OrderTouch-NumPanel');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0108,'N',                              'OrderTouch-LargeFont');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0109,'TestSMS Val',                    'SMS-Text');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0110,'N',                              'ItemsDetails-ItemTree');";
            // The hint allows Y, N, Y followed by one id, or Y followed by several ids, all joined
            // by '-'. The default Y-201 is the one-id form.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0111,'Y-201',                    'Order-Show-AccName','Like This // Y // N // Y-201 // Y-205-201-600001');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0112,'N',                              'Order-Show-UserNum');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0113,'Y',                              'MainScreen-AddItem');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0114,'Y',                              'MainScreen-Invoice-B-S');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0115,'N',                              'MainScreen-DirAccAdd');";
            // Per the hint, the value is either plain text or a letter C, R or L, a '|' and the
            // text. It is empty by default.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0116,'',                         'Print-Footer-Note','default:SomeText  ,or use other: C|SomeText,R|SomeText,L|SomeText');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0117,'N',                              'Touch-Orders-AddBtn');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0118,'N',                              'Touch-Orders-HideDiscount');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0119,'',                               'Gaz-Report');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0120,'N',                              'Barcode-6L-SCtrlName');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0121,'F:F',                            'Consignment-Store-TelNum');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0122,'N',                              'MainScreen-SMSBTN');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0123,'N',                              'Invoice-Edit-Total-Price');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0124,'Y',                              'Account-Money-Total');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0125,'N',                        'ByHand-Order-SMS','A:Auto Send Y:Show SMS BTN N:Disable');";
            // Two numbers separated by '|', both 2000 by default.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0126,'2000|2000',                      'Gaz-Inbox-Value');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0127,'N',                              'Crown-Report');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0128,'N',                              'Touch-Order-Small-Report');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0129,'Small',                          'Main-Screen-Searcher-Size');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0130,'N',                              'Log-Queries');";
            // Three '|'-separated fields: a Y or N flag, a number and a sign.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0131,'N|0|+',                          'Invoice-Round-Total');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0132,'N',                              'Hr-Attendance-Auto-Process');";
            // Id 133 is skipped, and 134 follows 132 directly.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0134,'N',                              'Money-File-Det-User');";
            // Per the hint, the value is a percentage, optionally followed by '|' and a table
            // code.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0135,'0%',                             'Touch-Order-TaxValue', 'Val%|SDT Safari Delivey Table');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0136,'5%',                             'Aluminum-Round');";
            // Per the hint, Y, R or M switch the feature on in different forms, and N leaves it
            // off.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0137,'N',                              'Car-Renting','Y or R or M R:ROOM M:MEDICAL');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0138,'0',                              'InvoiceID-Base-Safari');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0139,'0',                              'InvoiceID-Base-Delivery');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0140,'N',                              'OrderTouch-btnMainScreen');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0141,'N|N|N',                          'IMG-Price-SUMInvOrd');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0142,'50',                             'Import-Invoice-Det-Count');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0143,'N',                              'Commission-Sys');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0144,'',                               'Touch-Order-Header');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0145,'N',                              'Enable-Spec-Shoes-Barcode');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0146,'N',                              'Attendance-System-Shifting');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0147,'N',                        'Account-Money-Invoice-Details',    'In money report, show detailed tax,discount... info.');";
            // Ids 148 and 149 are skipped, and 150 follows 147 directly.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0150,'N',                        'Invoice-Machine',                  'Show/Hide Machine-related stuff from invoices.');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0151,'N',                        'Invoice-Allow-InOut',              'Add the inOut tabs in the invoice (sanad 8abe9` and 9arf)');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0152,'',                               'Delivery-Link');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0153,'N',                              'Dental-Doc');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0154,'N',                              'BarCode-Search');";
            // Company-Name defaults to one space, not an empty string.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0155,' ',                              'Company-Name');";
            // loadOptions turns this count into the CurrencyAccuracy format string, so '3' gives
            // '0.000'.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0156,'3',                              'Currency-Accuracy');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0157,'N',                              'Drive-Lessons');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0158,'N',                              'Touch-Order-Payments');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0159,'Y',                              'Invoice-Allow-Less-Than-Cost');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0160,'Y|N|Y|N|N',                      'Touchorder-Delete-All');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0161,'Y',                        'Search-Change-Lang',               'Ar to En and vice versa');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0162,'N',                        'TouchOrder-Print-Details',         'Also prints the contents of the note in the report.');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0163,'N',                              'Places-Privileges');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0164,'N',                        'Reports-New',                      'flexable in terms of cols number/order (currently in orders-all)');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0165,'N',                        'Touch-Orders-Zero-Number',         'Print touchinvoices with r8m 0 always.');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0166,'',                               'Bluetooth-Import-MACs');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0167,'N',                              'Sales-Man-Import');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0168,'N',                              'Print-Just-Selected');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0169,'Y',                              'Invoice-Old-Tax-Report');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0170,'',                               'Max-Out-Checks-Value');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0171,'Y',                        'Invoice-Allow-Attachments',        'Show/Hide Att. Tab');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0172,'110',                      'TabControl-TabWidth',              'Def. 110');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0173,'N',                        'Accounts-Print-Envelope',          'Show/Hide from optionsPanel');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0174,'',                         'TouchOrder-Printers',              'e.g. Printer2|Printer3');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0175,'0',                        'Items-Default-ID',                 'Default when added using CTRl+ENTER');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0176,'0',                        'Accounts-Default-ID',              'Default when added using CTRl+ENTER');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0177,'',                               'Commission-ItemS-IDs');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0178,'',                               'Production-Costs-Accounts');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0179,'N',                              'Orders-Unified-Number');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc) VALUES(0180,'N',                              'Invoice-Attached-Money-File');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0181,'N',                        'Car-Account',                      'Y-X : where x is Account Type');";
            // Per the hint, one of the three words Order, Today or Ask.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0182,'Order',                    'Invoice-From-Order-Date',          'Order, Today, Ask');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0183,'Thermal',                  'Invoice-F5-Type',                  'Thermal, Normal');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0184,'Y',                        'Advance-Search',                   'Advance Search In Main Form ex. Identity');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0185,'N',                        'Replace_Alm-Using-BarCode',        'Replace Almunium Items in Invoice using BarCode Not ItmID');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0186,'N',                        'Consider-Not-Ready',               'Make All Orders Not Ready when transfer it from user to another');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0187,'N',                        'Items-Tree-Invoice-Order-Quantity','Display Invoice Order Quantity Button');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0188,'1',                        'Shoes-ColorWidth-Factor',          'Increase or Decrease ColorBox Width in Invoice . double value from 0 to 1');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0189,'N',                        'Orders-Show-Stores',               'Show Stores Box in Orders Form');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0190,'0',                        'Barcode-Print-Mode',               '0 for New , 1 for Old');";
            // Id 191 is skipped, and 192 follows 190 directly.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0192,'N',                        'Enable-Participation',             'Enable Account Participation Add Del Disp');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0193,'Y',                        'Production-Shoes-Order-To-Invoice','Make Production When Convert');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0194,'Y',                        'Combo-Prevent-MWheel',             'Prevent MouseWheel in ComboBox  > Y:Yes ,Y-1 :Use Searcher');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0195,'N',                        'Shoes-Accumlate-Report',           'Accumlate items in Simple Report');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0196,'N',                        'Touch-Order-Loading-Items',        'Reload Items In Each Form Open');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0197,'N',                        'Item-Details-Sold-Quantity',       'Show Sold Quantity in Items Details Categories');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0198,'N',                        'Main-Search-Notes',                'Main Search By Note');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0199,'Y-1',                      'Item-Costs-Added-Factor',          'Multiply Item Costs with Factor');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0200,'',                         'Commission-Special-Bank',          'Bank ID form Commission System');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0201,'N',                        'Hr-Attendance-Solaf',              'Show Solaf For HR Attendance');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0202,'Y',                        'Phone-Validate-Add-Prefix',        'Add prefix 972 for mobile Numbers');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0203,'N',                        'BarCode-AutoSave',                 'Auto Save Invoice Every Barcode Read');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0204,'N',                        'BarCode-Auto-English',             'Change Keyboard Layout To English Automatically');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0205,'N',                        'Orders-Use-Dgv',                   'Use Data Grid View In Invoices');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0206,'8',                        'Report2-FontSize',                 'The Font Size for the 2nd Paper On Touch Print System');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0207,'',                         'Orders-AfterSave-Action',          'Values : Nothing,Print,PrintSend');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0208,'0',                        'Item-Tree-Options',                'Values : As It,NO c_cont IN c_cont,2nd OP + NO !c_cont IN c_cont=0');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0209,'Y',                        'User-Log',                         'Log User Actions');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0210,'N',                        'Freezed-Account-Alert',            'Alert Mssg for Use Freezed Account');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0211,'N',                        'LogOut-Same-UsrID',                'LogOut-Same-UsrID');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0212,'N',                        'BARCODE-Not-Found-Alarm',          'Invoice BARCODE Not Found Alarm');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0213,'1',                        'Invoice-Header-Report-Options',    'Prj 1 Address 2 Address and Tel 3 Tel 4');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0214,'Y',                        'Returned-Check-OR-Check-Values',   'N: No, D: With Details, Y: Yes without details');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0215,'N',                        'BARCODE-Search-New',               'New Way to Search In Barcode');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0216,'N',                        'Invoice-BTN-Touch',                'Show BTN Touch In Invoice');";
            // Id 217 is skipped, and 218 follows 216 directly.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0218,'N',                        'OptMenu-TypeRelated-Actions',      'Make Option Menu Action Related to Account Type');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0219,'N',                        'Check-Out-Repeat-Bank-Number',     'Warning When Bank Check Number Repeats');";
            // Seven file extensions separated by '|', six in upper case and one in lower case.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0220,'.BMP|.JPG|.GIF|.PNG|.TIFF|.PDF|.txt','Browser-Extentions',     'Files Can be Opened in Browser');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0221,'N',                        'Print-Without-Save',               'Print Without Save Invoice');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0222,'Y-Y-Y-Y',                  'Wedding-Dates-Visible',            'Wedding-Return-Out-Profa Visibility');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0223,'N',                        'Allow-Delete-Items',               'User Can Delete Items And Merger Quantity');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0224,'N',                        'Simple-Account-Money-Total',       'Show Sell Buy RSell RBuy In Out Money In Report');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0225,'N',                        'Auto-Save-Export-Data',            'Save Data From Client Directly');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0226,'0',                        'Defualt-Quantity-Item',            'Defualt Quantity For Item');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0227,'N',                        'Account-Money-First-Details',      'Import Previous Money Details');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0228,'',                         'PopUp-Return-Sell',                'Show POP UP Message IN Return Sell Invoice');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0229,'N',                        'C#-Import-Zero-Price',             'Put The Price Zero In First Imported Invoice');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0230,'I:30:E:30',                'C#-ImpExp-Time-Out',               'Import TimeOut:30 Export TimeOut:30');";
            // loadOptions copies this value into WebServerIP exactly as stored.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0231,'https://sync-server.example',  'Web-Server-IP',                    'Import && Export Server For C# or Android');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0232,'N',                        'Auto-Restart-Invoice-Counter',     'EX: 2018-07-03 14:25:49');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0233,'N',                        'TouchScreen-Clean-Table',          'Clean Table After Payment');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0234,'N',                        'Barcode-Thread',                   'Clear Invoice Without Opening New Form');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0235,'Y',                        'Invoice-Note-Account-Money',       'Show Invoice Note In Account Report');";
            // Empty by default. The hint shows the intended form, times of day separated by '|'.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0236,'',                         'Invoices-Print-Periods',           '11:00|15:00|16:00');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0237,'N',                        'Account-Money-Show-Orders',        'Show Orders In Account Report');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0238,'N',                        'ManualId-ComboBox',                'Show Manual ID as ComboBox');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0239,'N',                        'Order-Detail-Print-Barcode',       'Show Barcode beside Item Name');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0240,'N',                        'Gift-Print-Report',                'Print Report For Gift');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0241,'N',                        'Clock-Reader-Participation',       'Read Clock Data Then Open Participation File');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0242,'N',                        '3rod-Unit-Equivalent',             'Enable 3rod On Unit Equivelant');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0243,'N',                        'Update-Item-Price-Invoice',        'Update Item Price From Invoice');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0244,'N',                        'Order-Report-Tel1-Tel2-Address',   'Display Tel1 Tel2 Address');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0245,'',                         'Sales-Man-ReturnSell-StoreId',     'Store for Return Sell from Sales Man');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0246,'N',                        'Display-Barcode-Account-Money',    'Display Barcode in Account Money');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0247,'N',                        'Last-Dof3a-Account-Money',         'Display Last Dof3a in Days in Account Money');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0248,'N',                        '3rod-More-Than-One-Item',          'Order More Than One Item');";
            // Empty by default. The hint gives the expected date layout, year-month-day.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0249,'',                         'Hide-Orders-Before-Date',          'yyyy-MM-dd');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0250,'N',                        'Shoes-Multi-Barcode',              'Enable multi barcode for shoes');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0251,'N',                        'Wedding-Suit-Searcher',            'Wedding Suit Searcher');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0252,'N',                        'Print-Stickers',                   'Sticker in Printer2 kitchen (Zebra)');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0253,'10',                       'Report-FontSize',                  'Report Font Size');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0254,'N',                        'Barcode-Multi-Price-List',         'Display Total Invoice Depend on Price List');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0255,'N',                        'Update-Item-Pairs',                'Update All Item Related to Each Other');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0256,'N',                        'Enable-Item-Supplier-Accounts',    'Enable Item Supplier Accounts');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0257,'Y',                        'Change-Users-Point',               'Change User Payment When Reading Card Number');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0258,'N',                        'Item-Quantity-Item-Form',          'Show Item Quantity In Item Form');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0259,'',                         'Play-Station-Item-Id',             'Item Id For Play Station Timing');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0260,'N',                        'Report-Different-Lang',            'Print Report With Different Language');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0261,'Y',                        'Show-Money-InOut-Report',          'Show Money InOut Report');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0262,'N',                        'Force-Repeat-Barcode',             'Force Repeat Barcode In Each Case');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0263,'N',                        'Order-Returned-Check-OR-Check-Values','N: No, D: With Details, Y: Yes without details');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0264,'N',                        'OrderAll-Project-Search',          'Search by Account Project');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0265,'N',                        'Save-Order-Invoice-TAXDB',         'Save Order Invoice TAXDB');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0266,'N',                        'a_storePicture_AS_a_al',           'Add Weight And Piece Length to store Pic item');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0267,'Y,Y,Y,Y',                  'ItemProdMenu',                     'Enable Order Production ItemProd items');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0268,'N',                        'Order-Connect-RelationShip',       'Enable Order RelationShip');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0269,'',                         'Order-Report-Sign',                'Sign In Order Report');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0270,'N',                        'Order-Status-Notification',        'Enable Order Status Notification');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0271,'N',                        'Order-Status-Date',                'Enable Order Status Date');";
            // Per the hint, a count and a unit joined by ':', M for month or Y for year, such as
            // 1:M. It is empty by default.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0272,'',                         'Check-Max-Interval',               'ex 1:M OR 1:Y M:Month Y:Year');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0273,'N',                        'Item-Prop',                        '');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0274,'N',                        'Item-Grouping',                    'Consignment Print Item Grouping');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0275,'N',                        'Item-Web',                         'Item Web Prop');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0276,'N',                        'Chicken-Accounts',                 'Chicken-Accounts ParentID 4');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0277,'N',                        'Items-Collecting',                 'Items Gathering');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0278,'N',                        'Display-Copy',                     'Stop All Operation Except Display');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0279,'N',                        'Item-Parent-Img',                  'Put Image For Item Parent');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0280,'N',                        'Edit-Initial-Quantity',            'Enable Edit Initial Quantity');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0281,'N',                        'Scroll-To-Zero',                   'Scroll to Zero Quantity Or Price');";
            // Four color names separated by '|', matched in order to MAX, MIN2, MIN1 and Qnt in
            // the hint.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0282,'Green|DarkOrange|DarkSalmon|LightSeaGreen','Items-Detail-Color','MAX|MIN2|MIN1|Qnt');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0283,'N',                        'Order-Place-Search',               'Search by Place in Order All');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0284,'N',                        'isActive-UserName',                'Add User Name In InOut Money');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0285,'N',                        'Dress-Account-Searcher',           'Enable Account Searcher In Dress');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0286,'N',                        'Show_b_al_Group',                  'Show b_al Group');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0287,'N',                        'Dress-Item-Searcher',              'Enable Item Searcher In Dress');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0288,'N',                        'Invoice-InOut-Details',            'Show Cash Checks Disc in Invoice Report');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0289,'N',                        'Invoice-Report-Barcode',           'Print Barcode in Invoice Report');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0290,'N',                        'OrderAll-DifferentLang',           'Show Diff Lang in Order All');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0291,'Y',                        'Wedding-Suit2-Enable',             'Wedding Suit2 Enable');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0292,'N',                        'a_store_SecondNote2',              'Note2 in a_store Item Enable');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0293,'N',                        'Order-Emp-RelationShip',           'Enable Emp Order RelationShip');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0294,'N',                        'Account-Money-Numbering',          'Use 1 2 3 in Account Money');";
            // Stored as text like every value, so a caller that needs the number has to parse
            // '300'.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0295,'300',                      'SQLBackupCopies',                  'Number Of BackUp Files');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0296,'# اتقان في الإدارة والمحاسبة | 0500000000',   'CashPhoneNumber','Paper Cash Phone Number');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0297,'N',                        'TouchScreen-CatRight',             'Touch Screen Cat at Right');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0298,'N',                        'TouchScreen-PreparingTime',        'Touch Screen Show Preparing Time');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0299,'N',                        'OrderReport-al',                   'aluminum order report');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0300,'N',                        'TouchOrder-Cancel',                'Cancel Order');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0301,'N',                        'Item-ManualId2',                   'Second Manual Id');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0302,'Y',                        'Print-Thermal-Report',             'Print Thermal Report');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0303,'Y',                        'Print-Play-Station-Item',          'ask-(Ask Note) Y-(Print) N-(Dont Print)');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0304,'Y',                        'Change-Time-Play-Station',         'ChangeTime Play Station');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0305,'0',                        'Play-Station-Item-Width',          '-200 OR +200');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0306,'Y',                        'Order-Show-Man-Report',            'Show Num Man Id in Order Report');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0307,'N',                        'Simple-Cash-Invoice',              'Simple Cash Invoice');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0308,'N',                        'Table-Visa-Pay',                   'Pay Using Visa');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0309,'حجز لعرس|حجز لخطبة|عرس + حنّى','Wedding-Type',                  'عرس|خطوبة|حنّى وعرس');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0310,'N',                        'TouchOrder-NewStyle',              'Itqan,Printer');";
            // Empty by default. The hint shows entries of a code and a number joined by ':', with
            // entries separated by commas.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0311,'',                         'Wedding-Day-Restrection',          '00010001:9,00010002:3');";
            // Per the hint, Y allows negative amounts, N disallows them and R allows them shown in
            // red.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0312, 'Y',                       'Wedding-Negative-Amount',          'Y:Allow Neg N:Dis Allow R:Allow with Red Color');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0313, 'Y',                       'Account-Money-Show-Del-Acc',       'Y:Show All N:Hide Deleted Accounts');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0314, 'N',                       'Invoice-Vexa-Report',              'Use Vexa Style in Invoice Report');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0315, 'N',                       'Touch-Orders-SafariDelivery-MBox', 'Use Money Box in Safari AND Delivery');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0316, 'N',                       'Account-Money-Below-Limited-Sell', 'Y:Show Below Limited Sell');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0317, 'N',                       'Wedding-Total-DGV',                'Y:Show Total in DGV');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0318, 'N',                       'Play-Station-Icons',               'Pic Icons in Play Station');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0319, 'N',                       'Baladiya-Value-Percentage',        'Value or Percentage');";
            // Per the hint, two letters, each Y or N, the first for Printer1 and the second for
            // Printer2.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0320, 'YY',                      'TouchOrder-Control-Print',         'ex: YY NN YN NY Printer1 Printer2');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0321, '',                        'Account-Money-Font-Report',        'Account Money Font Report');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0322,'0',                        'InvoiceID-Base-Screen',            'Counter Screen');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0323,'0',                        'InvoiceID-Base-PlayStation',       'Counter PlayStation');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0324, 'N',                       'Invoice-Shoes-Map-Barcode',        'Map Barcode to Item Size & Color');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0325,'',                         'Link-PlayStation',                 'https://sync-server.example/gamingrooms/list.php?api');";
            // A percentage stored as text with its '%' sign, here 40%.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0326,'40%',                      'Tree-Width',                       'Account & Item Tree Width in 50%');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0327,'N',                        'Aluminum-Profil-Account',          'Profil Account Allowed');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0328,'N',                        'Itqan2024',                        'New Version');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0329,'Company1,Company2,Company3','Profil-Company',                  'Profil Barcode Company');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0330,'Y',                        'Shoes-Numbering-Colors',           'Numbering Shoes Colors');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0331,'N',                        'Touch-Orders-Online',              'Send Data Online');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0332,'200',                      'Searcher-Speed-Threshold',         '200 Milliseconds for Query Exc');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0333,'N',                        'Enable-Shipment-Order',            'Y N');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0334,'25%',                      'Item-Searcher-Width',              '25%');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0335,'Y',                        'Multi-Unit-Equivalent',            'حبة كرتونة ...');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0336,'Y',                        'TouchOrder-Negative',              'Allow Negative Items In TouchOrder');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0337,'N-N',                      'InOut-Cash-Accounts',              'Show Cash Acc Details');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0338,'N',                        '3rod-Manual-Change-Quantity',      '3rod Manual Change Quantity');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0339,'Y',                        'Wedding-Signature',                'Signature Tab');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0340,'N',                        'HrAtt-Calculate-Button',           'Y:Show N:Hide');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0341,'A',                        '2024-Item-Cost',                   'A:Avg L:Last');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0342,'N',                        '2024-Auto-Save',                   'Timer Auto Save Back Up');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0343,'N',                        'Touch-Order-Weight-Reader',        'Weight-Reader');";
            // Three number patterns separated by '|', for quantity, price and total in that order.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0344,'0.0|0.0|0.0',              'Print-Decimal-Places',             'Quantity Price Total');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0345,'انا الموقع ادناه تم استلام الشيك ومكان للتوقيع','Check-Details-Sign','Check Details Sign');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0346,'Y',                        'Open-Old-App',                     'Allow Open Not Update App');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0347,'N',                        'TextToSpeech',                     'Microsoft Hoda|-2|طلبيةُ رقمُ 100');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0348,'',                         'Invoice-Number-Prefix-Report',     'Add Prefix for InvId Tax Report');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0349,'Y-Y-Y-Y-Y-Y-Y-Y',          'Wedding-Report-Visibility',        'Show Hide Report Button');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0350,'IB',                       '2024-Cost-Panel',                  'IB:Invoice Buy//OS:Order Sell//OR IB|OS ...etc');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0351,'Y',                        '2024-Zero-Quantity',               'Allow Zero Quantity');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0352,'ws://192.168.0.100:8010/', 'HTTP-Web-Server',                  'SYNC DEVICES OVER HTTP SERVER');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0353,'Y',                        'Excel-BackUP',                     'Add Excel Files to BackUP');";
            // Last-Update gets today's date, formatted with DateOnlyFormat, each time this method
            // runs, so the stored date is that of the most recent call.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0354,'" + DateTime.Now.ToString(DateOnlyFormat) + "','Last-Update','Last Date of Update');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0355,'140:160',                  'Full-Search-Width-Height',         'Item Width Height in Full Search');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0356,'N',                        'Items-Ordering',                   'Enable Item Ordering');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0357,'0',                        'Earning-Cost-PriceListId',         'Earning Cost Calcuation By Buy Price List');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0358,'N',                        'Add-Bulk-Items',                   'ADD 10 100 1000 item in one click');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0359,'N',                        'Show-Offer-Price',                 'Show Offer Price in 2024');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0360,'',                         'Directory-Files-Prefix',           'Add Prefix for Item Acc Inv Dir Name');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0361,'0%',                       'Touch-Order-ServiceValue',         'Add Service to touch order');";
            // Empty by default, so this method leaves no licence id stored.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0362,'',                         'LicenceId',                        'Store Licence ID in DB');";
            // A number of units stored as text, '30' by default.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0363,'30',                       'SQLBackupTime',                    'SQL Backup Time');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0364,'Y',                        '2024-Items-Popup',                 'Show Items Popup');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0365,'N',                        'Shoes-Shifting',                   'Shoes Shifting +1');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0366,'N',                        'Enable-Chrange',                   'Enable chrange');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0367,'1',                        'Touch-Orders-Price-List',          'Touch Order Price List Id');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0368,'https://orders.example',   'Orders-Link-Server',               'Server Of Import Orders From Link');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0369,'http://updates.example',   'Update-Server',                    'Server Of Update Details');";
            // Ids jump from 369 to 390 here, so 370 to 389 are not written.
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0390,'https://sms-gateway.example','SMS-Server',                       'SMS Gateway Server');";
            Q = Q + "REPLACE INTO systemoptions(optionid,optionval,optiondesc,hints) VALUES(0391,'ftp://files.example/','FTP-Server',                       'FTP Server Of Files Download');";
            // The privilege statements are appended after the option statements, so both tables
            // are written by the same ExecuteNonQuery call, options first.
            Q = Q + GetPrivilegesStr();

            // Sends the whole batch in one ExecuteNonQuery call on MySQLClass.cmd1, replacing
            // whatever text that shared command held before.
            MySQLClass.cmd1.CommandText = Q;
            MySQLClass.cmd1.ExecuteNonQuery();
        }

        /// <summary>
        /// Builds, without touching the database, the REPLACE statements for the default
        /// privileges. It covers 47 privilege names, each with one row for the value 1 and one for
        /// the value 2 in the second column, 94 rows in all. The VALUES lists are positional, so
        /// they depend on the privileges table having exactly these four columns in this order. The
        /// caller appends the result to its own batch.
        /// </summary>
        public static string GetPrivilegesStr()
        {

            // Every row for 1 carries 'T'. The rows for 2 carry 'F', except for eight names, such
            // as Invoices-User and Edit-Item, where both rows are 'T'.
            string Q = "Replace into privileges values('Orders-SeeAll',             1, 'T', 'Can see all orders from all users');";
                   Q = Q + "Replace into privileges values('Orders-SeeAll',             2, 'F', 'Can see orders from his user only');";
                   Q = Q + "Replace into privileges values('Orders-SeeBuy',             1, 'T', 'Can see Buy orders');";
                   Q = Q + "Replace into privileges values('Orders-SeeBuy',             2, 'F', 'Can see Buy orders');";
                   Q = Q + "Replace into privileges values('Orders-SeeSell',            1, 'T', 'Can see Sell orders');";
                   Q = Q + "Replace into privileges values('Orders-SeeSell',            2, 'F', 'Can see Sell orders');";
                   Q = Q + "Replace into privileges values('Invoices-SeeBuy',           1, 'T', 'Can see Buy Invoices');";
                   Q = Q + "Replace into privileges values('Invoices-SeeBuy',           2, 'F', 'Can see Buy Invoices');";
                   Q = Q + "Replace into privileges values('Invoices-SeeReturnBuy',     1, 'T', 'Can see Return Buy Invoices');";
                   Q = Q + "Replace into privileges values('Invoices-SeeReturnBuy',     2, 'F', 'Can see Return Buy Invoices');";
                   Q = Q + "Replace into privileges values('Invoices-SeeSell',          1, 'T', 'Can see Sell Invoices');";
                   Q = Q + "Replace into privileges values('Invoices-SeeSell',          2, 'F', 'Can see Sell Invoices');";
                   Q = Q + "Replace into privileges values('Invoices-SeeReturnSell',    1, 'T', 'Can see Return Sell Invoices');";
                   Q = Q + "Replace into privileges values('Invoices-SeeReturnSell',    2, 'F', 'Can see Return Sell Invoices');";
                   Q = Q + "Replace into privileges values('Invoices-SeeMachine',       1, 'T', 'Can see Machine Invoices');";
                   Q = Q + "Replace into privileges values('Invoices-SeeMachine',       2, 'F', 'Can see Machine Invoices');";
                   Q = Q + "Replace into privileges values('Orders-ConvertToInvoice',   1, 'T', 'Can convert an order into an invoice');";
                   Q = Q + "Replace into privileges values('Orders-ConvertToInvoice',   2, 'F', 'Can convert an order into an invoice');";
                   Q = Q + "Replace into privileges values('Checks-Move',               1, 'T', 'Can move checks');";
                   Q = Q + "Replace into privileges values('Checks-Move',               2, 'F', 'Can not move checks');";
                   Q = Q + "Replace into privileges values('Main-Search',               1, 'T', 'Can Search');";
                   Q = Q + "Replace into privileges values('Main-Search',               2, 'F', 'Can not Search');";
                   Q = Q + "Replace into privileges values('Date-Search',               1, 'T', 'Can Search');";
                   Q = Q + "Replace into privileges values('Date-Search',               2, 'F', 'Can not Search');";
                   Q = Q + "Replace into privileges values('Prices-SeeSell',            1, 'T', 'Can See');";
                   Q = Q + "Replace into privileges values('Prices-SeeSell',            2, 'F', 'Can not See');";
                   Q = Q + "Replace into privileges values('Prices-SeeBuy',             1, 'T', 'Can See');";
                   Q = Q + "Replace into privileges values('Prices-SeeBuy',             2, 'F', 'Can not See');";
                   Q = Q + "Replace into privileges values('Prices-SeeMachine',         1, 'T', 'Can See');";
                   Q = Q + "Replace into privileges values('Prices-SeeMachine',         2, 'F', 'Can not See');";
                   Q = Q + "Replace into privileges values('Accounts-Privileges',       1, 'T', 'Can Change Privileges');";
                   Q = Q + "Replace into privileges values('Accounts-Privileges',       2, 'F', 'Can not Change Privileges');";
                   Q = Q + "Replace into privileges values('Invoice-Re-Save',           1, 'T', 'Can Change ReSave Invoice');";
                   Q = Q + "Replace into privileges values('Invoice-Re-Save',           2, 'F', 'Can not Change ReSave Invoice');";
                   Q = Q + "Replace into privileges values('Invoice-Item-Cost',         1, 'T', 'Can See Item Cost In Invoice');";
                   Q = Q + "Replace into privileges values('Invoice-Item-Cost',         2, 'F', 'Can See Item Cost In Invoice');";
                   Q = Q + "Replace into privileges values('Do-BackUp',                 1, 'T', 'Do BackUp');";
                   Q = Q + "Replace into privileges values('Do-BackUp',                 2, 'F', 'Do BackUp');";
                   Q = Q + "Replace into privileges values('Wedding-Money',             1, 'T', 'See Wedding Money');";
                   Q = Q + "Replace into privileges values('Wedding-Money',             2, 'F', 'See Wedding Money');";
                   Q = Q + "Replace into privileges values('Wedding-Money-Add',         1, 'T', 'See Wedding Money In Add');";
                   Q = Q + "Replace into privileges values('Wedding-Money-Add',         2, 'F', 'See Wedding Money In Add');";
                   Q = Q + "Replace into privileges values('Invoice-Save-OnExceedMaxValue',1, 'T', 'Can Save On Acc Exceed Max Val');";
                   Q = Q + "Replace into privileges values('Invoice-Save-OnExceedMaxValue',2, 'F', 'Can Save On Acc Exceed Max Val');";
                   Q = Q + "Replace into privileges values('Wedding-Can-Edit',          1, 'T', 'Can Edit Wedding');";
                   Q = Q + "Replace into privileges values('Wedding-Can-Edit',          2, 'F', 'Can Edit Wedding');";
                   Q = Q + "Replace into privileges values('Invoices-User',             1, 'T', 'Can see Other Users Invoices');";
                   Q = Q + "Replace into privileges values('Invoices-User',             2, 'T', 'Can see Other Users Invoices');";
                   Q = Q + "Replace into privileges values('MoneyFile-Edit',            1, 'T', 'Can Edit Money File');";
                   Q = Q + "Replace into privileges values('MoneyFile-Edit',            2, 'F', 'Can Edit Money File');";
                   Q = Q + "Replace into privileges values('Transfer-To-Other-Store',   1, 'T', 'Can Transfer To Other Store');";
                   Q = Q + "Replace into privileges values('Transfer-To-Other-Store',   2, 'F', 'Can Transfer To Other Store');";
                   Q = Q + "Replace into privileges values('Transfer-Item',             1, 'T', 'Can Transfer Item');";
                   Q = Q + "Replace into privileges values('Transfer-Item',             2, 'F', 'Can Transfer Item');";
                   Q = Q + "Replace into privileges values('Invoice-Edit-Price',        1, 'T', 'Can Edit Prices in Invoice');";
                   Q = Q + "Replace into privileges values('Invoice-Edit-Price',        2, 'T', 'Can Edit Prices in Invoice');";
                   Q = Q + "Replace into privileges values('Sell-Price-Unlimited',      1, 'T', 'Limit User To specific Sell Price');";
                   Q = Q + "Replace into privileges values('Sell-Price-Unlimited',      2, 'T', 'Limit User To specific Sell Price');";
                   Q = Q + "Replace into privileges values('Money-Re-Save',             1, 'T', 'Can Change ReSave Money In');";
                   Q = Q + "Replace into privileges values('Money-Re-Save',             2, 'F', 'Can not Change ReSave Money In');";
                   Q = Q + "Replace into privileges values('Show-MFile-Details',        1, 'T', 'Can Show Money File Details');";
                   Q = Q + "Replace into privileges values('Show-MFile-Details',        2, 'T', 'Can Show Money File Details');";
                   Q = Q + "Replace into privileges values('Show-MFile-Attatchments',   1, 'T', 'Can Show Money File Attatchments');";
                   Q = Q + "Replace into privileges values('Show-MFile-Attatchments',   2, 'T', 'Can Show Money File Attatchments');";
                   Q = Q + "Replace into privileges values('Edit-Item',                 1, 'T', 'Can Edit Item');";
                   Q = Q + "Replace into privileges values('Edit-Item',                 2, 'T', 'Can Edit Item');";
                   Q = Q + "Replace into privileges values('Change-Style',              1, 'T', 'Can Change Style');";
                   Q = Q + "Replace into privileges values('Change-Style',              2, 'F', 'Can Change Style');";
                   Q = Q + "Replace into privileges values('Order-Re-Save',             1, 'T', 'Can Change ReSave Order');";
                   Q = Q + "Replace into privileges values('Order-Re-Save',             2, 'F', 'Can not Change ReSave Order');";
                   Q = Q + "Replace into privileges values('Account-Menu',              1, 'T', 'Display Account Menu');";
                   Q = Q + "Replace into privileges values('Account-Menu',              2, 'F', 'Display Account Menu');";
                   Q = Q + "Replace into privileges values('Emp-Salary',                1, 'T', 'See Employee Salary');";
                   Q = Q + "Replace into privileges values('Emp-Salary',                2, 'F', 'See Employee Salary');";
                   Q = Q + "Replace into privileges values('Account-Money-Link',        1, 'T', 'Enable Open Link in Account Money');";
                   Q = Q + "Replace into privileges values('Account-Money-Link',        2, 'F', 'Disable Open Link in Account Money');";
                   Q = Q + "Replace into privileges values('Edit-Mode',                 1, 'T', 'Enable Edit Mode');";
                   Q = Q + "Replace into privileges values('Edit-Mode',                 2, 'F', 'Disable Edit Mode');";
                   Q = Q + "Replace into privileges values('ByHand-Re-Save',            1, 'T', 'Can Change ReSave ByHand');";
                   Q = Q + "Replace into privileges values('ByHand-Re-Save',            2, 'F', 'Can not Change ReSave ByHand');";
                   Q = Q + "Replace into privileges values('Open-Colors',               1, 'T', 'Can Open Colors Form');";
                   Q = Q + "Replace into privileges values('Open-Colors',               2, 'F', 'Can not Open Colors Form');";
                   Q = Q + "Replace into privileges values('Money-User',                1, 'T', 'Can see Other Users Money');";
                   Q = Q + "Replace into privileges values('Money-User',                2, 'F', 'Can see Other Users Money');";
                   Q = Q + "Replace into privileges values('Money-Date',                1, 'T', 'Can Edit Money Date');";
                   Q = Q + "Replace into privileges values('Money-Date',                2, 'F', 'Can not Edit Money Date');";
                   Q = Q + "Replace into privileges values('Invoice-Date',              1, 'T', 'Can Edit Invoice Date');";
                   Q = Q + "Replace into privileges values('Invoice-Date',              2, 'F', 'Can not Edit Invoice Date');";
                   // The description lists T, F and F1 as possible values, so this column's value
                   // is not limited to one letter.
                   Q = Q + "Replace into privileges values('NegativeAmount',            1, 'T', 'T:Allow Neg F:DisAllow F1:Allow with Red Color');";
                   Q = Q + "Replace into privileges values('NegativeAmount',            2, 'T', 'T:Allow Neg F:DisAllow F1:Allow with Red Color');";
                   Q = Q + "Replace into privileges values('Closing-Invoices',          1, 'T', 'Enable Disable Invoice Closing');";
                   Q = Q + "Replace into privileges values('Closing-Invoices',          2, 'T', 'Enable Disable Invoice Closing');";
                   Q = Q + "Replace into privileges values('Add-Account',               1, 'T', 'Can Add Account');";
                   Q = Q + "Replace into privileges values('Add-Account',               2, 'F', 'Can not Add Account');";
            
            // Q ends with a semicolon, so the caller can append further statements directly.
            return Q;

        }
        /// <summary>
        /// Reads an option from OptionsHash only, never from the database. It returns "9999" when
        /// the description is not cached, when the cached value is null, or when the lookup throws,
        /// as it does for a null key. Callers that test .Equals("Y") therefore read a missing
        /// option as false. Numeric callers must treat 9999 as not set, as loadOptions does for
        /// Currency-Accuracy.
        /// </summary>
        public static string GetVal(string Str)
        {
            try
            {
                // Hashtable's indexer returns null for a missing key instead of throwing, and ?.
                // turns that into a null string.
                string retVal = OptionsHash[Str]?.ToString();
                if (retVal == null) return "9999";
                return retVal;
            }
            catch
            {
                // A null Str makes the Hashtable indexer throw ArgumentNullException, which ends
                // up here.
                return "9999";
            }
        }
        /// <summary>
        /// Reads one value straight from the table by description, bypassing OptionsHash and not
        /// refreshing it, so it sees changes stored after loadOptions ran. It returns "-1", not
        /// GetVal's "9999", when no row matches or any error occurs, so callers must check for the
        /// sentinel of the method they use. When several rows share the description, the first row
        /// the reader returns wins.
        /// </summary>
        public static string GetValFromDB(string Str,MySqlCommand cmd2 = null)
        {
            // Without a command argument it borrows the shared MySQLClass.cmd2 and replaces that
            // command's text and parameters.
            if (cmd2 == null) cmd2 = MySQLClass.cmd2;

            string retVal = "-1";

            // Declared outside the try so the finally block can close it. MySql.Data allows one
            // open reader per connection, so a reader left open would block later commands on that
            // connection.
            MySqlDataReader reader1 = null;
            try
            {
                // The description is bound as a parameter, so its text never becomes part of the
                // SQL.
                cmd2.CommandText = "select OptionVal from systemoptions where optionDesc = ?OptDesc";
                // Clearing first drops parameters a previous user of the same command left behind,
                // which would otherwise be sent along or collide with ?OptDesc.
                cmd2.Parameters.Clear();
                // A null Str is sent as an empty string, which matches only a row whose
                // description is empty.
                cmd2.Parameters.Add(new MySqlParameter("?OptDesc", Str ?? ""));
                reader1 = cmd2.ExecuteReader();

                // Only the first row is read. With no row, retVal keeps "-1".
                if (reader1.Read())
                    retVal   = reader1.GetValue<string>(0);
            }
            catch { }
            finally { if (reader1 != null) reader1.Close(); }

            return retVal;
        }
        /// <summary>
        /// Increments a numeric option in the database and returns the new value, for use as the
        /// next counter number. For example, a stored "5" becomes 6 and 6 is returned. It returns 0
        /// on a missing row; an error reaches the caller. OptionsHash is not updated, so GetVal
        /// keeps returning the older value.
        /// </summary>
        public static long ForTouchOrderStoreOneOption(string OpDesc,MySqlCommand cmd1 = null)
        {
            MySqlDataReader reader1 = null;
            long RetID = 0;

            try
            {
                // Falls back to the shared MySQLClass.cmd1 when no command is given. Unlike
                // GetValFromDB, this try has no catch, so a failure goes to the caller once the
                // reader is closed.
                if (cmd1 == null) cmd1 = MySQLClass.cmd1;

                // The UPDATE records its new value for this connection, so the SELECT reads this
                // call's own increment even when another station increments at the same time.
                // Adding 1 makes MySQL convert the stored text to a number, and a non-numeric text
                // counts as 0.
                cmd1.CommandText = "Update systemoptions set OptionVal = LAST_INSERT_ID(OptionVal + 1) where optionDesc = ?OptDesc;" +
                                   "Select CAST(IF(ROW_COUNT() > 0, LAST_INSERT_ID(), 0) AS SIGNED);";
                // Clearing drops parameters from the command's earlier use before ?OptDesc is
                // added.
                cmd1.Parameters.Clear();
                // A null OpDesc is sent as an empty string. When no row has the given description,
                // the UPDATE changes nothing, ROW_COUNT() is 0 and the SELECT yields 0.
                cmd1.Parameters.Add(new MySqlParameter("?OptDesc", OpDesc ?? ""));

                reader1 = cmd1.ExecuteReader();
                // GetInt64 needs the column value to be convertible to a whole number.
                if (reader1.Read())
                    RetID = reader1.GetInt64(0);

            }
            finally { if (reader1 != null) reader1.Close(); }

            return RetID;
        }
        /// <summary>
        /// Writes one option's value to the table by description, through cmd2 or the given
        /// command, and then into OptionsHash, so later GetVal calls see it at once. It only
        /// updates: when no row has that description, the table is unchanged, yet the cache still
        /// gets the value and true is returned. Any error returns false. A null OpDesc reaches the
        /// table as an empty string and then makes the Hashtable assignment throw, so the UPDATE
        /// has run but the method still returns false.
        /// </summary>
        public static bool StoreOneOption(string OpDesc,string OpVal,MySqlCommand cmd2 = null)
        {
            try
            {
                if (cmd2 == null) cmd2 = MySQLClass.cmd2;

                // Every row whose description matches is changed, not only the first.
                cmd2.CommandText = "Update systemoptions set OptionVal = ?OptVal where optionDesc = ?OptDesc";
                cmd2.Parameters.Clear();
                cmd2.Parameters.Add(new MySqlParameter("?OptVal", OpVal ?? ""));
                cmd2.Parameters.Add(new MySqlParameter("?OptDesc", OpDesc ?? ""));
                cmd2.ExecuteNonQuery();

                // The cache is written only after the UPDATE succeeded. If the UPDATE throws, the
                // catch skips this line and the cached value stays as it was.
                OptionsHash[OpDesc] = OpVal;

                return true;
            }
            catch { }
            return false;
        }
        /// <summary>
        /// Works like StoreOneOption but always goes through MySQLClass.cmd4 and gives no result.
        /// Errors are swallowed, so the caller cannot tell whether the value was stored. The cache
        /// is set after the UPDATE, and a null OpDesc stops the method at that point, as in
        /// StoreOneOption.
        /// </summary>
        public static void StoreOneOptionToDB2(string OpDesc, string OpVal)
        {
            try
            {
                // Uses cmd4 rather than cmd2, so it leaves the text and parameters another method
                // has set on cmd2 untouched.
                MySQLClass.cmd4.CommandText = "Update systemoptions set OptionVal = ?OptVal where optionDesc = ?OptDesc";
                MySQLClass.cmd4.Parameters.Clear();
                MySQLClass.cmd4.Parameters.Add(new MySqlParameter("?OptVal", OpVal ?? ""));
                MySQLClass.cmd4.Parameters.Add(new MySqlParameter("?OptDesc", OpDesc ?? ""));
                MySQLClass.cmd4.ExecuteNonQuery();
                OptionsHash[OpDesc] = OpVal;
            }
            catch { }
        }
        /// <summary>
        /// Reloads OptionsHash from every table row and then copies selected options into static
        /// globals used elsewhere. It returns true only when the read and every assignment
        /// finished. On failure it returns false, and the cache may be empty or part-filled, so
        /// GetVal then answers "9999" for the missing descriptions. It must run after the table
        /// holds its rows and before code reads GetVal or these globals, and again after any write
        /// that bypasses the cache.
        /// </summary>
        public static bool loadOptions()
        {
            // Yes becomes true only at the end of the try, so any earlier exception leaves it
            // false.
            bool Yes = false;
            try
            {
                // Clearing first means descriptions deleted from the table since the last load
                // disappear from the cache too.
                if (OptionsHash != null)
                    OptionsHash.Clear();

                // Ordering by OptionId decides which row wins when two rows share a description:
                // the one with the lowest id wins, because later duplicates are skipped below.
                MySQLClass.cmd1.CommandText = "select OptionDesc, OptionVal from systemoptions order by OptionId";
                
                MySqlDataReader MyReader1;

                MyReader1 = MySQLClass.cmd1.ExecuteReader();

                string OptDesc = "";
                string OptValue = "";

                while (MyReader1.Read())
                {
                    try
                    {
                        // A failure converting one row is caught inside the loop, so that row is
                        // skipped and the remaining rows still load.
                        OptDesc  = MyReader1.GetValue<string>(0);
                        OptValue = MyReader1.GetValue<string>(1);

                        // Hashtable.Add throws on an existing key, so this check keeps the first
                        // value and ignores repeats. It never overwrites either, which is why the
                        // cache is cleared beforehand.
                        if (!OptionsHash.ContainsKey(OptDesc))
                            OptionsHash.Add(OptDesc, OptValue);
                    }
                    catch { }
                }
                
                // Closed before the globals are set. The rest of the method reads only the cache,
                // and cmd1's connection is free again for other callers.
                MyReader1.Close();

                // Each flag compares with "Y" exactly, case included, so 'y', a missing option
                // ("9999") or any other text gives false.
                addPriceToPriceList             = GetVal("PriceToPriceList").Equals("Y");
                // DateTimeLang gets the raw text, which is "9999" when the option is missing.
                DateTimeLang                    = GetVal("DateTime-Lang");
                allowChangeStyle                = GetVal("Change-Style").Equals("Y");
                BarcodeVisible                  = GetVal("Barcode-Print-Visible").Equals("Y");
                // Color.FromName accepts any string. A name that is not a known color, including
                // the "9999" of a missing option, gives a Color whose ARGB components are all 0.
                DGVColor                        = Color.FromName(GetVal("DGV-Selection-Color"));
                AccountMoneySerial              = GetVal("Account-Money-Serial").Equals("Y");
                SaveQueries                     = GetVal("Log-Queries").Equals("Y");
                Invoice_Zero                    = GetVal("Invoice-Zero").Equals("Y");
                Advance_Search                  = GetVal("Advance-Search").Equals("Y");
                Item_Invoice_Options            = GetVal("Item-Tree-Options");
                WebServerIP                     = GetVal("Web-Server-IP");
                Change_Lang                     = GetVal("Search-Change-Lang").Equals("Y");
                Shoes_Muti_Barcode              = GetVal("Shoes-Multi-Barcode").Equals("Y");

                // When ForceDisplayApp is already set, the Display-Copy option is ignored and
                // DisplayApp stays true.
                if (ForceDisplayApp)
                     DisplayApp                 = true;
                else DisplayApp                 = GetVal("Display-Copy").Equals("Y");

                ITQAN2024                       = GetVal("Itqan2024").Equals("Y");

                // DirPrefix is "9999", not empty, when Directory-Files-Prefix is missing.
                DirPrefix                       = GetVal("Directory-Files-Prefix");

                try
                {
                    // CurrencyAccuracy is rebuilt from "0." on each call, so repeated loads do not
                    // keep appending zeros.
                    CurrencyAccuracy            = "0.";
                    // int.Parse throws on text that is not a whole number, which sends control to
                    // the catch and the fixed format '0.0000'.
                    int Val                     = int.Parse(GetVal("Currency-Accuracy"));
                    // A missing option comes back as "9999", which parses without error, so it is
                    // mapped to 3 here. Without this line the loop would append 9999 zeros.
                    if (Val == 9999) Val = 3;
                    // Appends one '0' per decimal place: 3 gives '0.000', while 0 or a negative
                    // count leaves just '0.'.
                    for (int i = 0;i<Val;i++) CurrencyAccuracy += "0";
                }catch { CurrencyAccuracy       = "0.0000"; }

                try
                {
                    // A value such as 'a:b:c:d' is read as key and value pairs, giving DicDefLang
                    // the entries a to b and c to d. N, or text without ':', adds nothing.
                    string TXT                  = GetVal("Defualt-Lang-AR-US");
                    if(!TXT.Equals("N") && TXT.Contains(":"))
                    {
                        string[] arr            = TXT.Split(':');
                        // The index steps by two. With an odd number of parts, as in 'a:b:c', the
                        // pair a to b is added, then arr[i + 1] throws, and the catch ends the
                        // loop while keeping the pairs already added.
                        for (int i = 0; i < arr.Length; i += 2)
                        {
                            // DicDefLang is not cleared in this method, so entries from an earlier
                            // call are still present when these are added.
                            DicDefLang.Add(arr[i], arr[i + 1]);
                        }
                    }

                }catch { }

                // Reached only after every global above was assigned. A false result can still
                // leave the globals that were assigned before the failure changed.
                Yes = true;
            }
            catch (Exception)
            {

            }
            return Yes;
        }
        /// <summary>
        /// Lists whole rows, with id, value, description and hints, ordered by id. An empty or
        /// whitespace-only LIKESMe lists every row. A filter matches rows whose description or
        /// value contains either the text as given or the text returned by changeLang. Rows that
        /// fail to convert are skipped. A failure of the query itself returns whatever was
        /// collected, possibly an empty list, rather than throwing.
        /// </summary>
        public static List<SystemOptions> GetAllSysOptions(string LIKESMe = "")
        {
            List<SystemOptions> OptionsList = new List<SystemOptions>();
            try
            {
                // Cleared before the filter check, so an unfiltered call does not send parameters
                // left on cmd1 by an earlier query.
                MySQLClass.cmd1.Parameters.Clear();
                if (!string.IsNullOrWhiteSpace(LIKESMe))
                {
                    // changeLang is given the search text and false. Its result becomes the second
                    // pattern, ?Like2.
                    string n1       = changeLang(LIKESMe,false);
                    // The user text goes only into parameters, wrapped in '%' so it matches
                    // anywhere; a '%' or '_' typed by the user still acts as a LIKE wildcard. For
                    // example 'Port' becomes '%Port%' and matches Upload-Port, Http-Port and the
                    // chat port rows.
                    MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?Like1", "%" + LIKESMe + "%"));
                    MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?Like2", "%" + n1 + "%"));
                    // LIKESMe is reused to hold the WHERE clause, which contains only
                    // placeholders, never the search text itself.
                    LIKESMe         = " WHERE OptionDesc LIKE ?Like1  OR OptionVal LIKE ?Like1  OR OptionDesc LIKE ?Like2  OR OptionVal LIKE ?Like2 ";
                }
                // With no filter LIKESMe is still empty here, so the statement reads every row.
                MySQLClass.cmd1.CommandText = "select OptionId,OptionVal,OptionDesc,hints from systemoptions " + LIKESMe + " order by OptionId";
                MySqlDataReader MyReader1;

                MyReader1 = MySQLClass.cmd1.ExecuteReader();

                while (MyReader1.Read())
                {
                    try
                    {
                        SystemOptions Options = new SystemOptions();

                        // GetInt64 needs a whole number in the first column. A row whose
                        // conversion fails here or in the lines below is skipped by the catch.
                        Options.OptionId    = MyReader1.GetInt64(0);
                        Options.OptionVal   = MyReader1.GetValue<string>(1);
                        Options.OptionDesc  = MyReader1.GetValue<string>(2);
                        Options.Hints       = MyReader1.GetValue<string>(3);

                        OptionsList.Add(Options);
                    }
                    catch { }
                }
                MyReader1.Close();

            }
            catch { }

            return OptionsList;
        }
        /// <summary>
        /// Adds this instance as a new row using a positional VALUES list, so it relies on the
        /// table's columns being, in order, id, value, description and hints. Any error, such as a
        /// duplicate key, is swallowed and nothing reports it. OptionsHash is not touched, so
        /// GetVal sees the new option only after loadOptions runs again.
        /// </summary>
        public void insert()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "Insert INTO systemoptions VALUES(?OptionId, ?OptionVal,?OptionDesc,?Hints); ";

                // Cleared so parameters from an earlier use of cmd1 do not collide with the four
                // added here.
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?OptionId", OptionId));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?OptionVal", OptionVal));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?OptionDesc", OptionDesc));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?Hints", Hints));

                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }
        }
        /// <summary>
        /// Rewrites value, description and hints of the row whose id equals OptionId. With no such
        /// row nothing changes, and errors are swallowed. Changing the description here leaves the
        /// old description in OptionsHash, and the new one absent, until the next loadOptions.
        /// </summary>
        public void update()
        {
            try
            {
                MySQLClass.cmd1.CommandText = " Update systemoptions set  OptionVal = ?OptionVal, OptionDesc = ?OptionDesc, Hints = ?Hints  Where OptionId = ?OptionId;";

                MySQLClass.cmd1.Parameters.Clear();
                // All four properties are sent, so fields left at their constructor defaults
                // overwrite the stored ones with empty text.
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?OptionId", OptionId));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?OptionVal", OptionVal));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?OptionDesc", OptionDesc));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?Hints", Hints));

                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }
        }
        /// <summary>
        /// Removes the row whose id equals OptionId. It returns true whenever the statement ran,
        /// even if no row had that id, and false only on an error. The cache keeps the deleted
        /// option until loadOptions runs.
        /// </summary>
        public bool delete()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "Delete From systemoptions Where OptionId = ?OptionId;";

                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?OptionId", OptionId));

                MySQLClass.cmd1.ExecuteNonQuery();
                // ExecuteNonQuery's count of deleted rows is not checked, so true does not mean a
                // row was removed.
                return true;
            }
            catch { }
            return false;
        }
        /// <summary>
        /// Static counterpart that deletes by description, so every row with that description is
        /// removed, whatever its id. The cache is not updated, and the result follows the same
        /// rules as delete.
        /// </summary>
        public static bool Delete(string OptionDesc)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "Delete From systemoptions Where OptionDesc = ?OptionDesc;";

                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?OptionDesc", OptionDesc));

                MySQLClass.cmd1.ExecuteNonQuery();
                // As in delete, true means only that the statement ran without error.
                return true;
            }
            catch { }
            return false;
        }
    }
}
