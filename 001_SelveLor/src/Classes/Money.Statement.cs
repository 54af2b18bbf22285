/*
 * Builds an account statement: AddInvoicesToReport runs one SQL query over the account's money
 * details for a date range and walks the sorted rows once. It appends display rows to a
 * caller-supplied DataTable and returns the running totals. Consecutive rows of one invoice are
 * expanded into a header row, item rows and a summary row. Receipts, payments, checks, maintenance
 * and other movements become single lines carrying a running balance. State carried from row to
 * row decides where headers, blank separators and summaries go, so the query's sort order is part
 * of the logic. The previous invoice id, whether an invoice is being expanded, the last money id
 * and the current invoice's totals and texts make up that state. Lookups from other classes are
 * loaded before the reader opens and merged in during the walk: entries keyed by invoice, serial
 * numbers, notes, maintenance texts and item words.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Global;
using System.Collections;
using SelveLor.Welcome.Globals;
using SelveLor.Classes.Database;
using MySql.Data.MySqlClient;

namespace SelveLor.Classes
{
    public partial class Money : ICloneable
    {
        /// <summary>
        /// Appends the statement rows for AccountID between DateFrom and DateTo to dt and returns
        /// the four running totals. PrevSumIn, PrevSumOut, SumHola1 and SumHola2 seed those totals,
        /// so the balance continues from them. dt needs at least 16 columns, because item rows pass
        /// 16 values; rows that pass fewer leave the remaining cells at their defaults. PrjId and
        /// SrchStr filter only when not blank. JustForThisCurr keeps only movements in CurrId, and
        /// JustHolla keeps only rows with a nonzero gold sum. A non-blank langid selects translated
        /// words.
        /// </summary>
        public static double[] AddInvoicesToReport(string AccountID, string DateFrom, string DateTo, double PrevSumIn, double PrevSumOut, DataTable dt, string CurrVal, string CurrId, string PrjId,
            bool SpecOrderBy, string SrchStr, bool Show_AccStr = false, double SumHola1 = 0, double SumHola2 = 0, bool JustForThisCurr = false, bool JustHolla = false, string langid = "")
        {
            // Indexes 0 and 1 add up amounts in and out; their difference is the balance written
            // to cell 4 of money rows. Indexes 2 and 3 add up the absolute values of query columns
            // 35 and 36; their difference goes to cell 12 when either is nonzero.
            double[] sumInOut = new double[] { 0, 0, 0, 0 };
            sumInOut[0] = PrevSumIn;
            sumInOut[1] = PrevSumOut;
            sumInOut[2] = SumHola1;
            sumInOut[3] = SumHola2;

            // nm stays null when langid is blank and is passed as it stands to getItemStringLang
            // for every item text.
            Hashtable nm = null;
            if (!string.IsNullOrWhiteSpace(langid))
                nm = Words.getLangWords(langid, "Item");
            string itemkey = "", Pr, Am, DateStr, DetId;
            // InvType is the type of the invoice being expanded, and chkInvType is the last detail
            // type seen for it. A Sell or Buy invoice therefore gets a payment line only when the
            // detail type changes from one row to the next.
            string ItemStr = "", InvType = "", DetType = "", chkInvType = "", St = "", DiscStr, StrDebt = "";
            // MoneyType is the current row's money type. VouString holds the optional orders UNION
            // and stays empty when orders are not shown, which also changes the ORDER BY.
            string Note2 = "", MoneyType = "", VouString = "";
            // MPque and MOPTEXT keep the discount text and tax wording of the invoice last opened
            // until its summary row is written.
            string TaxString = "", MPque = "", MOPTEXT = "";
            // tempNum is the manual invoice number. serialString collects serial numbers or shoe
            // sizes for cell 7 of an item row and turns on the s flag in cell 6.
            string tempNum = "", serialString = "";
            // InvSumShow and MOP add up the shown quantities and item totals of the current
            // invoice and are reset to zero whenever its summary row is written. The other values
            // are scratch for one row.
            double MOD = 0, OilDay = 0, theMiles = 0, MileDay = 0, OilCost = 0, UnitQnt = 0, Price = 0, Quant = 0, CostPrice = 0, InvSumShow = 0, MOP = 0;
            // OnInv is true while following rows belong to the invoice being expanded. SellShown
            // marks a Sell invoice whose first row was not an item, and InvInc records that item
            // rows have started; together they decide the closing blank row.
            bool OnInv = false, SellShown = false, InvInc = false;
            // Invoice summary rows are written for any option value other than N, including an
            // empty one.
            bool InvDet = SelveLor.Classes.Database.SystemOptions.GetVal("Account-Money-Invoice-Details") != "N";
            // True when the lookup returns a non-empty item id for an item whose type contains
            // Shoes.
            bool Shoe = Functions.GetVal2("itemid", "items", "itemtype like '%Shoes%'") != "";
            // Unit conversion of quantity and price on item rows happens only when this option is
            // exactly Y.
            bool UnitEquivalent = SystemOptions.GetVal("Items-Unit-Equivalent").Equals("Y");
            // Passed to isLimited for every item row; the result is stored in cell 15 of that row.
            bool belowLimited = SystemOptions.GetVal("Account-Money-Below-Limited-Sell") == "Y";
            // True when Styling.containsForm reports any of the three note forms. Notes are then
            // loaded, but only when the account is the current user's default money box.
            bool chkNotes = Styling.containsForm("NoteWeddingsAll") || Styling.containsForm("NoteWeddingsAdd") || Styling.containsForm("NoteWeddingsSearchBySuitId");
            // When any maintenance form is reported, maintenance texts are loaded and replace the
            // description of matching money rows.
            bool chkMaint = Styling.containsForm("MaintenanceAllForm") || Styling.containsForm("MaintenanceAllCar") || Styling.containsForm("MaintenanceForm") || Styling.containsForm("MaintenanceCar");

            // ايجاد فاتورة واحد فقط بالتقرير
            long LeadInv = 0, lastinv = -1, moneyid = 0, preMoneysId = 0;
            // Running total of GetValueLesson results, shown as (#n) after each description that
            // carries the lesson marker.
            double theIndx = 0;
            // Collects item text and invoice id for every unit text that lacks the separator; a
            // non-empty list is shown in one message after reading.
            string strings = "";
            // Money ids whose note has already been appended to a description, so a money record
            // spread over several rows shows its note once.
            List<long> allMoneys = new List<long>();

            // Only receives int.TryParse output; the parse is used to test whether a detail type
            // is numeric.
            int CountIsBack = 0;

            // Keys are invoice id, line detid and item id joined by |. The dictionary stays empty
            // when account serials are off, so serial lookups then find nothing.
            Dictionary<string, string> itemSerials = new Dictionary<string, string>();

            // Each list item holds text, date, in, out and money id as strings, keyed by a number
            // compared with invoice ids. A list is written when the walk leaves an invoice whose
            // id is not below its key, and whatever is left is written after the last row.
            Dictionary<long, List<string[]>> santry = InvoiceReportDofa3(AccountID, DateFrom, DateTo);
            if (Vars.AccountMoneySerial)
                itemSerials = ItemSerial.GetItemserialForAccBtDates(AccountID, DateFrom, DateTo);

            // Keyed by money id as text; stays null unless notes apply, and the lookup below
            // checks for null first.
            Dictionary<string, string> allNotes = null;
            if (chkNotes && AccountID == UserParameter.CurrentUser.DefMoneyBox)
            {
                allNotes = Notes.allNotesData(AccountID, DateFrom, DateTo);
            }
            // Keyed by money id as text; stays null when no maintenance form is reported.
            Dictionary<string, string> maints = null;
            if (chkMaint)
            {
                maints = Maintenance.allMaintenanceNote(AccountID, DateFrom, DateTo);
            }

            // With Account-Money-Show-Orders set to Y, the account's order lines in the date range
            // are appended through UNION ALL.
            if (SystemOptions.GetVal("Account-Money-Show-Orders") == "Y")
            {
                // Every order line is shaped into the same columns in the same order as the money
                // query. Column 3 carries |quantity × price| as the amount in and column 4 zero.
                // Column 7 is 0, which keeps orders off the check path. Column 11 is the order id,
                // 13 the order type and 26 the fixed type Invoice_B. The loop therefore treats
                // each order as an invoice with InvType from ordertype. ddd is '1' here and '0'
                // for money rows, so the ORDER BY puts all order rows after all money rows.
                VouString = @"UNION ALL SELECT CONCAT('طلبية ',IF(o.ordertype = 'Sell','بيع','شراء'),' #',o.orderid) AS Rs1, " + Environment.NewLine +
                        "'',DATE_FORMAT(o.orderdate, '%Y-%m-%d') AS 'MoneyDate',ABS(odet.quantity * odet.price),0,  " + Environment.NewLine +
                        "'' AS RS2,0,0,IFNULL(it.ItemString, ''), " + Environment.NewLine +
                        "ABS(odet.price) AS '9',odet.quantity AS '10',IFNULL(odet.theorderId, 0) AS '11',odet.quantity* odet.price AS '12', " + Environment.NewLine +
                        "IFNULL(o.ordertype, '') AS '13','1' AS 'MoneyDetType',  IFNULL(o.orderNote, '')  AS '15',IFNULL(it.ItemType, '') AS '16',IFNULL(odet.Col5, '') AS '17', " + Environment.NewLine +
                        "IFNULL(odet.col4, '0') AS '18', IFNULL(odet.theitemid, '') AS '19', IFNULL(odet.detid, '') AS '20',IFNULL(odet.spcol7, '') AS '21',IFNULL(odet.spcol8, '') AS '22', " + Environment.NewLine +
                        "IFNULL(odet.spcol9, '') AS '23',IFNULL(odet.col2, '0') AS '24',0 AS '25','Invoice_B' AS 'moneytype','' AS '27','' AS '28','' AS '29', '' AS '30','' AS '31', " + Environment.NewLine +
                        "IFNULL(odet.col1, '0') AS '32',IFNULL(odet.col3, '0') AS '33',o.orderid AS 'MoneyId', 0 AS '35', 0 AS '36', 0 AS '37',0 AS '38', '' AS '39', " + Environment.NewLine +
                        "IFNULL(odet.spcol7, 'IEU█x') AS '40',IFNULL(odet.spcol9, '') AS '41', " + Environment.NewLine +
                        "IFNULL(odet.col1, '') AS '42',IFNULL(odet.col2, '') AS '43',IFNULL(odet.col3, '') AS '44', IFNULL(odet.col5, '') AS '45', IFNULL(odet.spcol8, '') AS '46', " + Environment.NewLine +
                        "'1' AS ddd,'' AS '48',odet.size,odet.color,odet.tsize,odet.tqnts,'' AS '53','' AS '54','' AS TYPECNTR,'' AS MoneyDetString,0 AS currid,'' AS currstring,0 AS currval,'' AS OtherAccStr,'' AS MoneyString FROM orders AS o LEFT JOIN ordersdet AS odet ON odet.theorderId = o.orderId " + Environment.NewLine +
                        "LEFT JOIN items AS it ON it.ItemId = odet.theItemId " + Environment.NewLine +
                        "WHERE o.theAccountId = @AccountID " + Environment.NewLine +
                        "AND DATE(o.orderDate) BETWEEN DATE(@DateFrom) AND DATE(@DateTo) " + Environment.NewLine;
            }
            #region Commands
            // One SELECT over moneydet joined to money, currency, checks, invoices, invoice lines,
            // items and both maintenance tables. The loop reads most columns by position, so their
            // order is fixed: 0 description, 1 note, 2 date, 3 and 4 in and out, 5 to 7 check
            // text, value and reference, 8 to 25 item and invoice fields, 26 money type, 34 money
            // id, 35 and 36 gold sums, 37 to 41 discount, tax and unit fields, 48 lesson text and
            // 54 manual number. Named columns follow. The orders UNION must match this count and
            // order.
            SelveLor.Classes.Database.MySQLClass.cmd1.CommandText =
                @" SELECT CONCAT(" +
                //MONEY
                "IF(m.MoneyString LIKE '" + Functions.getLangStr("MoneyIn") + "' || m.MoneyString LIKE '" + Functions.getLangStr("MoneyOut") + "',CONCAT(m.MoneyString,' " + Functions.getLangStr("Number", langid) + " ',m.TYPECNTR,' '),m.MoneyString)" +
                //MONEY DETAIL
                ",IF(d.MoneyDetString = '','',CONCAT(' - ' , d.MoneyDetString))" +
                //Account Involves
                (Show_AccStr ? ",IF(ISNULL(md.accountstring), '', CONCAT(IF(m.MoneyString LIKE 'سند قبض',' من ',' إلى '),md.accountstring))" : "") +
                //CURR
                ",IF(m.currid != @CurrId, CONCAT(' - ' , curr.currstring , ' (' , m.currval,')'),'')) AS Rs1,  " +
                //NOTE
                "m.MoneyNotes2," +
                //DATE
                "DATE_FORMAT(m.MoneyDate, '%Y-%m-%d') AS 'MoneyDate'," +
                //IN & OUT
                "SUM(IF(m.Currid=@CurrId,d.MoneyPos/m.currval,d.MoneyPos/@CurrVal))," +
                "SUM(IF(m.Currid=@CurrId,d.MoneyNeg/m.currval,d.MoneyNeg/@CurrVal))," +
                @" 
            IFNULL(CONCAT(IF(m.moneytype = 'MoneyIn', 'قبض شيك ', 
                   IF(m.moneytype = 'MoneyOut',
                   IF(d.moneydettype = 'ChecksP', ' صرف مجيّر ', 'صرف صادر '), 'نقل شيك ')),c.Returned,
                       IF(c.ChId != '', '#(', ''), c.ChId, IF(c.ChId != '', ') ', ''), ' تــ. ', DATE(c.CheckDate),
                IF(d.MoneyDetString = '' OR m.moneytype != 'MoneyChckB', '', CONCAT(' - (', d.MoneyDetString,')'))
                   ), '') AS RS2, " +
                //CHECKS
                "SUM(IF(m.Currid = @CurrId,IFNULL(c.CheckValue,0)/m.currval,IFNULL(c.CheckValue,0)/@CurrVal))," +
                "IFNULL(d.Checks,0),IFNULL(it.ItemString,'')," + Environment.NewLine +
                //PRICE COST QUANTITY INVOICE VALUE 9 10 11 12
                "IF(m.Currid=@CurrId,IFNULL(id.Price,0)/m.currval ,IFNULL(id.Price,0)/@CurrVal) AS '9'," +
                "IFNULL(id.Quantity,0) AS '10',IFNULL(d.theInvoiceId,0) AS '11'," +
                "IFNULL(IF(m.Currid=@CurrId,i.totvalue/m.currval,i.totvalue/@CurrVal),0) AS '12'," + Environment.NewLine +
                //INVOICE TYPE & DETTYPE & NOTE 13 14 15
                "IFNULL(i.invoicetype,'') AS '13',IFNULL(d.MoneyDetType,'0') AS 'MoneyDetType', " +
                 (SystemOptions.GetVal("Invoice-Note-Account-Money").Equals("Y") ? " IFNULL(i.InvoiceNote,'') " : "''") + " AS '15',IFNULL(it.ItemType,'') AS '16'" +
                //ITEM COST 17
                ",IFNULL(id.Col5,'') AS '17',IFNULL(id.col4,'0') AS '18', IFNULL(id.theitemid,'') AS '19', " +
                //DETID 20
                "IFNULL(id.detid,'') AS '20'," +
                //COLOR & SIZE 21 22
                "IFNULL(id.spcol7,'') AS '21', IFNULL(id.spcol8,'') AS '22'," +
                //باركود
                "IFNULL(id.spcol9,'') AS '23'," +
                //Length
                "IFNULL(id.col2,'0') AS '24'," +
                //COST as the out price
                "IFNULL(id.Price/(1+(SELECT moneypos FROM moneydet WHERE moneydettype = 'C' AND theinvoiceid = invoiceid AND moneypos != 0 LIMIT 1)/totvalue),0) AS 'InvCostIdx25'," +
                //MONEY MONEYTPE 26
                "m.moneytype as 'moneytype'," +
                //MAINTENANCE 27 28 29 30 31
                "IFNULL(mnew.itemstring,'') AS '27',IFNULL(mnew.itemserial,'') AS '28',IFNULL(mnew.status,'') AS '29', " +
                "IFNULL(cnew.resourcestring,'') AS '30',IFNULL(cnew.status,'') AS '31'," +
                "IFNULL(id.col1,'0') AS '32',IFNULL(id.col3,'0') AS '33',IFNULL(m.moneyid,0) as 'MoneyId', " +
                "IF(id.spcol8 = 'a_Gold' AND (i.invoicetype = 'Sell' || i.invoicetype = 'ReturnBuy'),(SELECT SUM(idett.quantity*idett.col1) FROM invoicesdet AS idett WHERE idett.theinvoiceid = i.invoiceid AND idett.spcol7 = '1'),0) AS n35, " +
                "IF(id.spcol8 = 'a_Gold' AND (i.invoicetype = 'Buy' || i.invoicetype = 'ReturnSell'),(SELECT SUM(idett.quantity*idett.col1) FROM invoicesdet AS idett WHERE idett.theinvoiceid = i.invoiceid AND idett.spcol7 = '1'),0) AS n36, " +
                "IFNULL(DiscountValue,'0') AS '37'," +
                "IF(i.taxid != 0,(SELECT CONCAT(tx.taxvalue,',',tx.taxtype) FROM taxes AS tx WHERE tx.taxid = i.taxid),0) AS '38', " +
                (Vars.ITQAN2024 ? " IFNULL(ieq.itemunit,'') " : " IF(id.spcol7 LIKE 'IEU%',IFNULL((SELECT itemunit FROM itemunitequivalent AS ieq WHERE ieq.id = id.spcol8 LIMIT 1),''),'') ")
                + " AS '39'," +
                " IFNULL(" + (Vars.ITQAN2024 ? "ABS(ieq.quantity)" : "id.spcol7") + ",'IEU█x') AS '40',"+
                "IFNULL(" + (Vars.ITQAN2024 ? "ABS(id.quantity/ieq.quantity)": "id.spcol9") + ",'') AS '41', " + Environment.NewLine +
                 //length width height
                "IFNULL(id.col1,'') AS '42',IFNULL(id.col2,'') AS '43',IFNULL(id.col3,'') AS '44', IFNULL(id.col5,'') AS '45', IFNULL(id.spcol8,'') AS '46'," +
                "'0' AS ddd,  " + Environment.NewLine +
                //CarLessonDetail
                " IF(m.moneytype = 'CarLesson' AND d.MoneyDettype LIKE 'Student%',GROUP_CONCAT(d.MoneyDetString SEPARATOR ' - '),'') AS '48', " +
                " IFNULL(id.size,'') AS 'size',IFNULL(id.color,'') AS 'color',IFNULL(id.tsize,'') AS 'tsize',IFNULL(id.tqnts,'') AS 'tqnts',IFNULL(id.Col6,'') AS '53',IFNULL(i.manualid,'') AS '54'," + Environment.NewLine + 
                //TYPECNTR 55 //MONEYDETSTRING 56 //CURRID //CURRSTRING //CURRVAL //ACCSTR
                "m.TYPECNTR,d.MoneyDetString,m.currid,curr.currstring,m.currval," + Environment.NewLine +
                (Show_AccStr ? "IFNULL(md.accountstring,'')" : " '' ") + " AS 'OtherAccStr',m.MoneyString " + Environment.NewLine +
                "FROM moneydet AS d LEFT JOIN checksdet AS c ON d.Checks = c.MoneyId " + Environment.NewLine +
                "JOIN money AS m ON d.MoneyId = m.MoneyId " + Environment.NewLine +
                "JOIN currency AS curr ON curr.currid = m.currid " + Environment.NewLine +
                "LEFT JOIN invoices AS i ON i.InvoiceId=d.theInvoiceId " + Environment.NewLine +
                "LEFT JOIN invoicesdet AS id ON id.theInvoiceId=i.InvoiceId " + Environment.NewLine +
                "LEFT JOIN items AS it ON it.ItemId=id.theItemId " + Environment.NewLine +
                "LEFT JOIN maintenancenew AS mnew ON mnew.moneyid = m.moneyid " + Environment.NewLine +
                "LEFT JOIN maintenancecar AS cnew ON cnew.moneyid = m.moneyid " + Environment.NewLine +
                (!Show_AccStr ? "" : " LEFT JOIN (SELECT moneydet.moneyid,accountstring FROM moneydet LEFT JOIN money ON money.moneyid = moneydet.moneyid " +
                                              " LEFT JOIN accounts ON accounts.accountid = moneydet.theaccountid " +
                                              " WHERE moneydettype = 'Cash' AND((moneyneg != 0 AND money.moneytype = 'MoneyIn') OR(moneypos != 0 AND money.moneytype = 'MoneyOut') )) AS md ON md.moneyid = m.moneyid ") + 
                (Vars.ITQAN2024 ? " LEFT JOIN itemunitequivalent AS ieq ON ieq.id = id.UnitId " : "") +
                " WHERE d.theAccountId = @AccountID " + Environment.NewLine +
                " AND DATE(m.MoneyDate) BETWEEN @DateFrom AND @DateTo " + Environment.NewLine +
                @" AND IF(m.moneytype != 'Maint' AND m.moneytype != 'ByHand',( d.MoneyPos != 0 OR d.MoneyNeg != 0 OR d.theinvoiceid != 0), TRUE) AND IFNULL(it.ItemType,'') != 'b_al' " + Environment.NewLine +
                (SelveLor.Global.Vars.Invoice_Zero || Users.AllUserString("DefDiscountInBox").Contains(AccountID) ? " " : " AND (d.moneydettype = 'dofaaAcc' OR m.moneytype NOT LIKE 'Invoice_%' OR IFNULL(i.totvalue,-5) != 0) ") + Environment.NewLine +
                (AccountID.Equals(Stores.StoresAccount(UserParameter.CurrentUser.DefStore)) ? " AND if(IFNULL(moneydettype,'') = 'C' , d.moneypos = 0,true) " : " ")
                + (JustForThisCurr ? " AND m.currid = @CurrId " : " ") + Environment.NewLine +
                (JustHolla ? " AND i.invoiceid != '0' " : " ") + Environment.NewLine +
                " AND m.moneytype != 'Invoice_ST' " + Environment.NewLine +
                (string.IsNullOrWhiteSpace(PrjId) ? "" : " AND m.moneyprjid = @PrjId ") + Environment.NewLine +
                @" AND IF(moneydettype = 'dofaaAcc' AND NOT ISNULL(id.detid),id.detid =1,TRUE) " + Environment.NewLine +
                @" AND IF(moneydettype = 'dofaaBox' AND NOT ISNULL(id.detid),id.detid =1,TRUE) " + Environment.NewLine +
                @" AND IF(moneydettype = 'C' AND NOT ISNULL(id.detid),id.detid =1,TRUE)  " + (Vars.Invoice_Zero ? "" : " AND (d.moneydettype = 'dofaaAcc' OR IFNULL(i.totvalue,'-1') != 0) ") + Environment.NewLine + 
                (SelveLor.Classes.Database.GlobalVars.FIFO24 ? "" : " AND IF(moneydettype LIKE '2%' AND NOT ISNULL(id.detid),IF(m.moneytype LIKE 'Invoice_B%' || m.moneytype LIKE 'Invoice_RS%',d.detid = 2,d.detid = 4),TRUE) ") + Environment.NewLine +
                " AND IF((m.moneytype = 'MoneyIn' OR m.moneytype = 'MoneyOut') AND d.theinvoiceid != 0,id.detid = 1,TRUE) " + Environment.NewLine +
                " GROUP BY m.moneyid,d.theaccountid,id.theitemid,id.detid,c.checkid," +
                "IF(m.moneytype = 'ByHand' OR m.moneytype LIKE 'Money%' OR d.moneydettype LIKE 'dofaa%',d.detid,TRUE) " + Environment.NewLine +
                (JustHolla? " HAVING ( n35 != 0 OR n36 != 0) " : " ") +
                (string.IsNullOrWhiteSpace(SrchStr) ? "" : (JustHolla ? " AND " : " HAVING ") + "Rs1 LIKE CONCAT('%', @SrchStr, '%') ") + Environment.NewLine +
                // vouchar
                (string.IsNullOrWhiteSpace(VouString) ? "" : VouString) +
                " ORDER BY " + (!string.IsNullOrWhiteSpace(VouString) ? " ddd ASC," : " ") +
                (SpecOrderBy?" moneytype ASC,":" ") +
                // A UNION's ORDER BY names the result's columns, not the tables'.
                (string.IsNullOrWhiteSpace(VouString) ? " CAST( m.MoneyDate AS DATETIME) ASC,m.MoneyId ASC,MoneyDetType ASC" + 
                (Shoe ? ",id.detid" : ",id.detid") : " MoneyDate ASC,MoneyId ASC,MoneyDetType ASC,`20` + 0") + ";" + Environment.NewLine;
            #endregion
            // cmd1 is a shared static command, so parameters left from an earlier use are cleared
            // before this query binds its own.
            SelveLor.Classes.Database.MySQLClass.cmd1.Parameters.Clear();
            // Rows are filtered on d.theAccountId, and order rows on the order's account. For the
            // current user's default store account, C details with a nonzero moneypos are dropped.
            // When the account appears in the DefDiscountInBox user strings, zero-total invoices
            // are kept as under Invoice_Zero.
            SelveLor.Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@AccountID", AccountID);
            // Both bounds compare against DATE(m.MoneyDate), so a movement on DateTo at any time
            // of day is included.
            SelveLor.Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@DateFrom", DateFrom);
            SelveLor.Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@DateTo", DateTo);
            // Amounts are divided by the money record's own currval when its currency is CurrId,
            // otherwise by CurrVal. For example, 100 at currval 4 in CurrId reads 25, while 100 in
            // another currency with CurrVal 2 reads 50. Descriptions get the currency name and
            // rate appended when the currency differs from CurrId.
            SelveLor.Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@CurrId", CurrId);
            SelveLor.Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@CurrVal", CurrVal);
            // Used only when PrjId is not blank, where it limits rows to m.moneyprjid.
            SelveLor.Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@PrjId", PrjId);
            // Matched against Rs1 in HAVING. It is joined with AND when JustHolla already opened a
            // HAVING that keeps only rows with n35 or n36 nonzero.
            SelveLor.Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@SrchStr", SrchStr);
            // The reader stays open until the end of the method and is closed in the finally
            // block, also when an exception is thrown while reading.
            MySqlDataReader dr = SelveLor.Classes.Database.MySQLClass.cmd1.ExecuteReader();
            try
            {
            // Set when the shoe look-ahead has already read the next row. The loop condition then
            // skips Read, so that row is processed instead of lost.
            bool rowPending = false;
            // Rows arrive sorted by date, money id, detail type and line detid, or by moneytype
            // first with SpecOrderBy. The state kept across iterations assumes all rows of one
            // money record, and of one invoice, are adjacent. With orders included, the line detid
            // sorts as a number through `20` + 0, so 9 comes before 10 instead of after it as
            // text.
            while (rowPending || dr.Read())
            {
                // Cleared so a row read normally never looks pending.
                rowPending = false;
                Pr = "";
                Am = "";
                // Column 2 is the date text from DATE_FORMAT; DateStr re-renders it in the
                // application's date-only format.
                DateTime theDate = dr.GetDateTime(2);
                DateStr = theDate.ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat);
                // Columns 3 and 4 are the converted sums in and out of the grouped details.
                double tempIn = dr.GetDouble(3);
                double tempOut = dr.GetDouble(4);

                // Column 7 is the detail's check reference, 0 when none. Nonzero while OnInv is
                // false sends the row to the check branch.
                long tempINV = dr.GetInt64(7);
                MoneyType = dr.GetValue<string>(26);
                // Column 34 is the money id. It goes into cell 14 of most rows and drives the
                // per-money separators and notes.
                moneyid = dr.GetInt64(34);

                // Column 14, the detail type: 1 marks item details, and non-numeric types such as
                // C mark payment details.
                DetType = dr.GetValue<string>(14);
                // Column 54, the invoice's manual number, appended to descriptions when not blank.
                tempNum = dr.GetValue<string>(54);
                // d gathers the line's extra fields for addThingsToNote and for the shoe grouping
                // below.
                OrdersDet d = new OrdersDet();
                // Numeric detail columns may hold text or NULL. Any failure here is swallowed,
                // leaving zero in MOD, OilDay, MileDay, theMiles and OilCost for the values not
                // yet read and a partly filled d.
                MOD = 0; OilDay = 0; MileDay = 0; theMiles = 0; OilCost = 0;
                try
                {
                    MOD = dr.GetDouble(32);
                    OilDay = dr.GetDouble(24);
                    MileDay = dr.GetDouble(33);
                    // Columns 35 and 36 are n35 and n36. For an a_Gold line of a Sell or ReturnBuy
                    // invoice (35), or of a Buy or ReturnSell invoice (36), they hold the sum of
                    // quantity × col1 over that invoice's lines with spcol7 '1'. Every other row
                    // gets 0.
                    theMiles = Math.Abs(dr.GetValue<double>(35));
                    OilCost = Math.Abs(dr.GetValue<double>(36));
                    d.Col1 = MOD;
                    d.Col2 = OilDay;
                    d.Col3 = MileDay;
                    d.Col4 = dr.GetDouble(18);
                    d.Col5 = dr.GetValue<string>(45);
                    d.Col6 = dr.GetValue<string>(53);
                    d.SPCol7 = dr.GetValue<string>(21);
                    d.SPCol8 = dr.GetValue<string>(22);
                    d.SPCol9 = dr.GetValue<string>(23);
                    // size, color, tsize and tqnts are read by name; the shoe grouping compares
                    // exactly these fields.
                    d.Size = dr.GetValue<string>(dr.GetOrdinal("size"));
                    d.Color = dr.GetValue<string>(dr.GetOrdinal("color"));
                    d.tSize = dr.GetValue<string>(dr.GetOrdinal("tsize"));
                    d.tQnts = dr.GetValue<string>(dr.GetOrdinal("tqnts"));
                }
                catch { }
                // Per-row item fields are cleared so nothing from the previous row leaks into this
                // one.
                Quant = 0;
                ItemStr = "";
                Price = 0;
                Note2 = "";
                serialString = "";
                // Column 19, the item id, used for translated item text and for serial keys.
                itemkey = dr.GetValue<string>(19);
                St = "";
                DetId = "";

                // Only Invoice* money types can continue an expansion; any other type ends it
                // here, before the invoice checks.
                if (!MoneyType.StartsWith("Invoice"))
                    OnInv = false;
                // Column 11 is the invoice id. Each money detail is joined to every line of its
                // invoice, so the query keeps C, dofaaAcc and dofaaBox details, and MoneyIn or
                // MoneyOut tied to an invoice, only on the joined line with detid 1. That way such
                // an amount appears once, not once per line, while item details come one row per
                // line.
                LeadInv = dr.GetInt64(11);
                // Continuation branch, reached only when the previous row started or continued an
                // invoice.
                if (OnInv == true)
                {
                    if (LeadInv != 0)
                    {
                        // Same invoice as the previous row: the row is a payment line, an item
                        // line or a signal to stop the expansion.
                        if (lastinv == LeadInv)
                        {
                            // For a Sell invoice, the first row of each new non-empty detail type
                            // becomes a payment line and adds its amounts to all four sums. Only
                            // this header and these payment lines change sumInOut; item rows never
                            // do.
                            if (InvType.Equals("Sell") && !chkInvType.Equals(DetType) && !DetType.Equals(""))
                            {
                                chkInvType = DetType;
                                sumInOut[0] += tempIn; sumInOut[1] += tempOut; sumInOut[2] += theMiles; sumInOut[3] += OilCost;
                                Pr = dr.GetValue<string>(0);
                                Am = dr.GetValue<string>(1);
                                // The note in column 1 and the invoice note in column 15 are
                                // appended when present.
                                if (!Am.Trim().Equals("")) Pr = Pr + " - " + Am;
                                if (!dr.GetValue<string>(15).Equals("")) Pr = Pr + " - " + dr.GetValue<string>(15);
                                // A numeric detail type gets no label. C gets the ByHandOut
                                // wording and any other non-numeric type gets the Dof3a wording.
                                if (!int.TryParse(DetType, out CountIsBack))
                                {
                                    if (DetType.Equals("C"))
                                        Pr = Pr + " - (" + Functions.getLangStr("ByHandOut", langid) + ")";
                                    else
                                        Pr = Pr + " - (" + Functions.getLangStr("Dof3a", langid) + ")";
                                }
                                // Cells 10 to 12 show the gold sums and their running difference
                                // only when one of them is nonzero; otherwise they show dashes.
                                if (theMiles == 0 && OilCost == 0)
                                    dt.Rows.Add(new object[] { Pr, DateStr, tempIn.ToString("0.00"), tempOut.ToString("0.00"), TotalFormat(sumInOut[0] - sumInOut[1], "0.00"), "2", "", "", "", "", "-", "-", "-", "", moneyid });
                                else
                                    dt.Rows.Add(new object[] { Pr, DateStr, tempIn.ToString("0.00"), tempOut.ToString("0.00"), TotalFormat(sumInOut[0] - sumInOut[1], "0.00"), "2", "", "", "", "", theMiles.ToString("0.00"), OilCost.ToString("0.00"), TotalFormat(sumInOut[2] - sumInOut[3], "0.0"), "", moneyid });
                            }
                            // For Buy, a changed non-numeric detail type adds a labelled payment
                            // line. A changed numeric type ends the expansion, and the row is then
                            // handled by the branches below in this same pass. Because of the
                            // else, a Buy row whose type changed never becomes an item row.
                            if (InvType.Equals("Buy") && !chkInvType.Equals(DetType) && lastinv == LeadInv)
                            {
                                if (!int.TryParse(DetType, out CountIsBack))
                                {
                                    chkInvType = DetType;
                                    sumInOut[0] += tempIn; sumInOut[1] += tempOut;
                                    Pr = dr.GetValue<string>(0);
                                    Am = dr.GetValue<string>(1);
                                    if (!Am.Trim().Equals("")) Pr = Pr + " - " + Am;
                                    if (!dr.GetValue<string>(15).Equals("")) Pr = Pr + " - " + dr.GetValue<string>(15);
                                    if (DetType.Equals("C"))
                                        Pr = Pr + " - (" + Functions.getLangStr("ByHandOut", langid) + ")";
                                    else
                                        Pr = Pr + " - (" + Functions.getLangStr("Dof3a", langid) + ")";
                                    dt.Rows.Add(new object[] { Pr, DateStr, tempIn.ToString("0.00"), tempOut.ToString("0.00"), TotalFormat(sumInOut[0] - sumInOut[1], "0.0"), "2", "", "", "", "", "", "", "", "", moneyid });
                                }
                                else
                                {
                                    OnInv = false;
                                }
                            }
                            else if (!InvType.Equals("Sell") || DetType.Equals("1"))
                            {
                                // The first item row of a block is preceded by a marker row of
                                // kind 4, added once while InvInc is false.
                                if (!InvInc) { InvInc = true; dt.Rows.Add(new object[] { "", "", "", "", "", "4" }); }
                                // Column 8 is the item text, replaced by its translation through
                                // nm when one applies.
                                ItemStr = dr.GetValue<string>(8);
                                getItemStringLang(nm, itemkey, ref ItemStr);
                                Price = dr.GetDouble(9);
                                // Column 25 is the line price with the invoice's C payment spread
                                // over it: Price / (1 + C amount / total). For example, 110 with a
                                // C amount of 10 on a total of 100 gives 100. It is 0 when there
                                // is no such payment, and it replaces the price only on non-Sell
                                // invoices.
                                CostPrice = dr.GetDouble(25);
                                if (!InvType.Equals("Sell") && CostPrice != 0)
                                    Price = CostPrice;
                                // Quantities are shown as absolute values and added to the
                                // invoice's quantity total.
                                Quant = Math.Abs(dr.GetDouble(10));
                                InvSumShow += Quant;
                                St = dr.GetValue<string>(16);
                                // TotalCost uses the price before unit conversion and is what MOP
                                // sums for the summary row.
                                double TotalCost = Price * Quant;
                                MOP += TotalCost;
                                // لجلب الوحدة المرجعية
                                bool useUnitEquivalent = isLimited(belowLimited, itemkey, dr.GetValue<string>(39), Price);
                                // With unit equivalents on, the shown quantity becomes column 41
                                // and the price is multiplied by the unit size. A line of 24
                                // pieces at 2.5 with a 12-piece unit under ITQAN2024 shows 2 at
                                // 30.00, while TotalCost stays 60. Unparsable text makes the
                                // quantity 0.
                                if (UnitEquivalent)
                                {
                                    double.TryParse(dr.GetValue<string>(41), out Quant);
                                    string strU = dr.GetValue<string>(40);
                                    if (!Vars.ITQAN2024)
                                    {
                                        // Without ITQAN2024, column 40 is spcol7 and the unit size
                                        // is the part after GlobalVars.SEP. Without the separator
                                        // the size is taken as 1, and the item is listed for the
                                        // message shown at the end.
                                        if (!strU.Contains(SelveLor.Welcome.Globals.GlobalVars.SEP))
                                        {
                                            UnitQnt = 1;
                                            strings += ItemStr + " inv " + LeadInv.ToString() + Environment.NewLine;
                                        }
                                        else
                                            double.TryParse(strU.Split(SelveLor.Welcome.Globals.GlobalVars.SEP)[1], out UnitQnt);
                                    }
                                    else double.TryParse(strU, out UnitQnt);
                                    Price = Math.Round(Price * UnitQnt, 2);
                                }
                                // The note combines the item type, the line's extra fields in d
                                // and the unit name from column 39.
                                Note2 = addThingsToNote(langid, St, d, dr.GetValue<string>(39));

                                // For a_withUnit lines whose column 40 is 1, quantity and total
                                // are divided by column 24. A quantity of 10 with column 24 at 4
                                // shows 2.5; a zero divisor gives an infinite or NaN double, not
                                // an exception.
                                if (St.Equals("a_withUnit"))
                                {
                                    string u = dr.GetValue<string>(40);
                                    string Qs = dr.GetValue<string>(46);
                                    if (u.Equals("1"))
                                    {
                                        Quant = Quant / OilDay;
                                        TotalCost = TotalCost / OilDay;
                                    }
                                }

                                // Gas gathering lines take their quantity from column 40 and
                                // recompute the total with the possibly converted price.
                                if (St.Equals("a_GatheringGaz"))
                                {
                                    double.TryParse(dr.GetValue<string>(40), out Quant);
                                    TotalCost = Quant * Price;
                                }
                                // A line whose col5 is * is not shown. The continue skips the
                                // lastinv update at the loop's end, which is harmless here because
                                // lastinv already equals LeadInv.
                                if (dr.GetValue<string>(45).Equals("*"))
                                    continue;
                                if (St.Equals("a_storeArea"))
                                {
                                    double area = Quant / double.Parse(dr.GetValue<string>(42)) / double.Parse(dr.GetValue<string>(43));
                                    area = Math.Round(area, 2);
                                }
                                else if (St.Equals("a_storeVol"))
                                {
                                    double vol = Quant / double.Parse(dr.GetValue<string>(42)) / double.Parse(dr.GetValue<string>(43)) / double.Parse(dr.GetValue<string>(44));
                                    vol = Math.Round(vol, 2);
                                }
                                else if (St.StartsWith("a_VegetableMarket"))
                                    TotalCost = double.Parse(dr.GetValue<string>(18));
                                else if (St.StartsWith("a_SerialNumber"))
                                {
                                    // The serial lookup key is invoice id, line detid and item id
                                    // joined by |, for example 120|3|45. A serial text with a
                                    // comma moves to cell 7 with the s flag instead of the note.
                                    itemkey = dr.GetValue<string>(19);
                                    DetId = dr.GetValue<string>(20);
                                    itemkey = LeadInv.ToString() + "|" + DetId + "|" + itemkey;
                                    if (itemSerials.ContainsKey(itemkey))
                                        Note2 = itemSerials[itemkey];
                                    if (Note2.Contains(","))
                                    {
                                        serialString = Note2;
                                        Note2 = "";
                                    }

                                }
                                else if (St.StartsWith("a_Shoes"))
                                {
                                    // Lines of a shoe set are grouped when the description (column
                                    // 0), col4 (column 18), color, tsize and tqnts all match the
                                    // first line.
                                    string i = dr.GetValue<string>(18) + d.Color + d.tSize + d.tQnts;
                                    string inv = dr.GetValue<string>(0);
                                    if (d.Color.Contains(Functions.getLangStr("ShoesSet"))) // خاص بالمحلات اللي فيهة سيت احذية
                                    {
                                        string sizee = d.Size;
                                        // serialString starts with this line's quantity and size.
                                        // For example, sizes 40 and 41 with quantities 2 and 1 end
                                        // as "2-40      1-41      " with Quant 3.
                                        serialString = Math.Abs(dr.GetDouble(10)) + "-" + sizee + "      ";

                                        bool sh = false;
                                        // Reads ahead inside the outer loop. Matching rows are
                                        // folded into Quant and serialString; the first
                                        // non-matching row ends the group.
                                        while (dr.Read())
                                        {
                                            // The colour and sizes of the new row are read from
                                            // the reader for the comparison.
                                            if (dr.GetValue<string>(0) == inv && i.Equals(dr.GetValue<string>(18) + dr.GetValue<string>(dr.GetOrdinal("color")) + dr.GetValue<string>(dr.GetOrdinal("tsize")) + dr.GetValue<string>(dr.GetOrdinal("tqnts"))))
                                            {
                                                sizee = dr.GetValue<string>(dr.GetOrdinal("size"));
                                                Quant = Quant + (Math.Abs(dr.GetDouble(10)));
                                                serialString = serialString + Math.Abs(dr.GetDouble(10)) + "-" + sizee + "      ";
                                            }
                                            else
                                            {
                                                // The grouped row is written once, then the row just
                                                // read is handed back to the outer loop through
                                                // rowPending.
                                                if (!string.IsNullOrWhiteSpace(ItemStr))
                                                {
                                                    sh = true;
                                                    dt.Rows.Add(new object[] { ItemStr, Quant.ToString("0.00"), Price.ToString("0.00"), (Quant * Price).ToString("0.00") + "   ", Note2, "1", "s", serialString, "", "", "", "", "", "", moneyid, useUnitEquivalent });
                                                }
                                                OnInv = true;
                                                rowPending = true;
                                                break;
                                            }
                                        }
                                        // Skips everything else for this row so the pending row is
                                        // processed next; lastinv already equals LeadInv in this
                                        // branch.
                                        if (rowPending)
                                            continue;
                                        // The reader ran out inside the look-ahead. The group is
                                        // written if it was not already, and break leaves the
                                        // outer loop because no rows remain. The final summary and
                                        // leftover entries below still run.
                                        if (!sh && !string.IsNullOrWhiteSpace(ItemStr))
                                            dt.Rows.Add(new object[] { ItemStr, Quant.ToString("0.00"), Price.ToString("0.00"), (Quant * Price).ToString("0.00") + "   ", Note2, "1", "s", serialString, "", "", "", "", "", "", moneyid, useUnitEquivalent });
                                        break;
                                    }
                                }
                                // Rows with no item text add nothing; the item type picks the row
                                // layout.
                                if (!string.IsNullOrWhiteSpace(ItemStr))
                                    if (St.Contains("a_storeArea_Note"))
                                    {
                                        // a_storeArea_Note lines become kind 6: column 33 goes in
                                        // the quantity cell, and columns 32 and 24 go in cells 8
                                        // and 9.
                                        dt.Rows.Add(new object[] { ItemStr, dr.GetDouble(33).ToString("0.00"), Price.ToString("0.00"), TotalCost.ToString("0.00") + "   ", Note2, "6", string.IsNullOrWhiteSpace(serialString)?"":"s", serialString, dr.GetValue<string>(32), dr.GetValue<string>(24), "", "", "", "", moneyid, useUnitEquivalent });
                                        // Scans back through the current block for the invoice
                                        // header of kind 3 and changes it to 5. The scan stops at
                                        // the first row with an empty first cell, so it never
                                        // reaches an earlier block.
                                        for (int i = dt.Rows.Count - 1; i >= 0; i--)
                                        {
                                            if (dt.Rows[i][0].ToString() == "")
                                            {
                                                break;
                                            }
                                            else if (dt.Rows[i][5].ToString() == "3")
                                            {
                                                dt.Rows[i][5] = "5";
                                                break;
                                            }
                                        }
                                    }
                                    else if (St.Contains("a_Gold"))
                                    {
                                        // Gold lines vary by spcol7 (column 21). With 2, cells 10
                                        // to 12 show dashes. With 1, they show quantity, col1 and
                                        // their product, for example 5 × 0.875 = 4.375. With any
                                        // other value, only col1 is shown.
                                        if (dr.GetValue<string>(21).Equals("2"))
                                            dt.Rows.Add(new object[] { ItemStr, Quant.ToString("0.00"), Price.ToString("0.00"), TotalCost.ToString("0.00") + "   ", Note2, "1", string.IsNullOrWhiteSpace(serialString) ? "" : "s", serialString, "", "", "-", "-", "-", "", moneyid, useUnitEquivalent });
                                        else if (dr.GetValue<string>(21).Equals("1"))
                                            dt.Rows.Add(new object[] { ItemStr, Quant.ToString("0.00"), Price.ToString("0.00"), TotalCost.ToString("0.00") + "   ", Note2, "1", string.IsNullOrWhiteSpace(serialString) ? "" : "s", serialString, "", "", Quant == 0 ? "-" : Quant.ToString("0.00"), MOD == 0 ? "-" : MOD.ToString("0.000"), (Quant * MOD).ToString("0.000"), "", moneyid, useUnitEquivalent });
                                        else
                                            dt.Rows.Add(new object[] { ItemStr, Quant.ToString("0.00"), Price.ToString("0.00"), TotalCost.ToString("0.00") + "   ", Note2, "1", string.IsNullOrWhiteSpace(serialString) ? "" : "s", serialString, "", "", "-", MOD == 0 ? "-" : MOD.ToString("0.00"), "-", "", moneyid, useUnitEquivalent });
                                    }
                                    else
                                        dt.Rows.Add(new object[] { ItemStr, Quant.ToString("0.00"), Price.ToString("0.00"), TotalCost.ToString("0.00") + "   ", Note2, "1", string.IsNullOrWhiteSpace(serialString) ? "" : "s", serialString, "", "", "", "", "", "", moneyid, useUnitEquivalent });
                                // Keeps the expansion going so the next row of this invoice
                                // continues it.
                                OnInv = true;
                            }
                        }
                        else
                        {
                            // A different invoice id ends the expansion. A Sell invoice that
                            // showed a non-item header and then item rows gets a closing blank
                            // row. The row itself is then handled below as a new entry in this
                            // same pass.
                            OnInv = false;
                            if (SellShown)
                            {
                                SellShown = false;
                                if (InvInc)
                                    dt.Rows.Add(new object[] { "", "", "", "", "", "2" });
                            }
                        }
                    }
                    else
                    {
                        // A row without invoice id while expanding closes the block with a blank
                        // row and is then handled below.
                        OnInv = false;
                        dt.Rows.Add(new object[] { "", "", "", "", "", "2" });
                    }
                }
                // Fires when the walk moves from one invoice id to another, but not before the
                // first row, since lastinv starts at -1.
                if (lastinv >= 0 && lastinv != LeadInv)
                {
                    if (santry.Count > 0)
                    {
                        foreach (var sasa in santry)
                        {
                            // Every list keyed at or below the invoice just left is written after
                            // a blank row. Its in and out texts are parsed and added to the
                            // running sums, and the list is cleared so it is not written again at
                            // the end.
                            if (sasa.Key <= lastinv)
                            {
                                dt.Rows.Add(new object[] { "", "", "", "", "", "2" });

                                sasa.Value.ForEach(sttt =>
                                {
                                    sumInOut[0] += double.Parse(sttt[2]);
                                    sumInOut[1] += double.Parse(sttt[3]);
                                    dt.Rows.Add(new object[] { sttt[0], sttt[1], sttt[2], sttt[3], TotalFormat(sumInOut[0] - sumInOut[1], "0.00"), "2", "", "", "", "", "", "", "", "", sttt[4] });
                                });
                                sasa.Value.Clear();
                            }
                        }
                    }
                }
                // Check branch: a detail with a check reference, outside an invoice expansion.
                if (tempINV != 0 && !OnInv)
                {
                    // Check details with no amount in either direction produce no row.
                    if (tempIn == 0 && tempOut == 0)
                    {
                        continue;
                    }
                    // lastinv > 0 means the previous row belonged to an invoice. Its summary row
                    // (quantity total, item total, discount and tax text) is written as kind 1 and
                    // the counters reset.
                    if (InvDet && lastinv > 0)
                    {
                        string Discount = "";
                        // The discount appears only when the invoice's discount text is neither
                        // empty nor 0.
                        if (MPque != "" && MPque != "0")
                            Discount = Discount + Functions.getLangStr("DiscountValue", langid) + ": " + MPque.ToString() + "   ";
                        dt.Rows.Add(new object[] { Discount, InvSumShow.ToString("0.00"), "", MOP.ToString("0.00") + "   ", MOPTEXT, "1" }); InvSumShow = 0; MOP = 0;
                    }
                    // A blank separator comes first when the money id differs from preMoneysId.
                    // This includes the first row, because lastinv starts at -1 and so is nonzero.
                    if ((preMoneysId != 0 || lastinv != 0) && preMoneysId != moneyid)
                    {
                        dt.Rows.Add(new object[] { "", "", "", "", "", "2" });
                    }
                    // Column 6 is the converted check value, column 5 the check description and
                    // column 1 the money note.
                    double DebtPrice = dr.GetDouble(6);
                    Pr = dr.GetValue<string>(5);
                    StrDebt = dr.GetValue<string>(1);
                    // For MoneyChckB the note goes in parentheses. Otherwise a non-empty note
                    // becomes its own dashed line, once per money id.
                    if (MoneyType.Equals("MoneyChckB") && !StrDebt.Trim().Equals(""))
                        Pr = Pr + " (" + StrDebt + ")";
                    else if (!string.IsNullOrWhiteSpace(StrDebt))
                    {
                        if (preMoneysId == 0 || preMoneysId != moneyid)
                        {
                            preMoneysId = moneyid;
                            dt.Rows.Add(new object[] { StrDebt, "-", "-", "-", "-", "2", "-", "", "", "", "", "", "", "", moneyid });
                        }

                    }
                    // The check value goes in when the detail's in amount is nonzero and out
                    // otherwise; the detail's own sums are not added.
                    if (tempIn != 0)
                    {
                        sumInOut[0] += DebtPrice;
                        dt.Rows.Add(new object[] { Pr, DateStr, DebtPrice.ToString("0.00"), "0.0", TotalFormat(sumInOut[0] - sumInOut[1], "0.00"), "2", "", "", "", "", "", "", "", "", moneyid });
                    }
                    else
                    {
                        sumInOut[1] += DebtPrice;
                        dt.Rows.Add(new object[] { Pr, DateStr, "0.0", DebtPrice.ToString("0.00"), TotalFormat(sumInOut[0] - sumInOut[1], "0.00"), "2", "", "", "", "", "", "", "", "", moneyid });
                    }
                }
                else if (!OnInv)//تقرير الحساب والدورات في المحلات التجارية
                {
                    // Invoices, receipts and payments get their localized type name and counter;
                    // every other type keeps the query's description in column 0.
                    if (MoneyType.StartsWith("Invoice") || MoneyType.StartsWith("MoneyIn") || MoneyType.StartsWith("MoneyOut"))
                        Pr = Functions.getLangStr(MoneyType, langid) + " " + Functions.getLangStr("Number", langid) + " " + dr.GetValue<string>("TYPECNTR");
                    else
                        Pr = dr.GetValue<string>(0);
                    if (MoneyType.StartsWith("MoneyIn") || MoneyType.StartsWith("MoneyOut"))
                    {
                        Pr = Pr + " - " + dr.GetString("MoneyDetString");
                        // OtherAccStr is filled only with Show_AccStr, from the cash detail on the
                        // other side of a MoneyIn or MoneyOut. Otherwise it is empty and nothing
                        // is added.
                        string othersr = dr.GetString("OtherAccStr");
                        if (!string.IsNullOrWhiteSpace(othersr))
                        {
                            if (MoneyType.StartsWith("MoneyIn"))
                                Pr = Pr + " - " + Functions.getLangStr("From", "") + " " + othersr;
                            else
                                Pr = Pr + " - " + Functions.getLangStr("To", "") + " " + othersr;
                        }
                        // The currency name and rate are appended only for a currency id above 1.
                        int curid = dr.GetValue<int>("currid");
                        if (curid > 1)
                        {
                            Pr = Pr + " - " + dr.GetValue<string>("currstring") + " (" + dr.GetValue<string>("currval") + ")";
                        }
                    }
                    Am = dr.GetValue<string>(1);
                    // For CarLesson rows, column 48 joins the Student* detail texts and replaces
                    // the description when not empty.
                    if (MoneyType == "CarLesson" && dr.GetValue<string>(48) != "")
                    {
                        Pr = dr.GetValue<string>(48);
                    }
                    // GetValueLesson's result is added to theIndx, so the (#n) shown is cumulative
                    // across rows. A failure inside is swallowed and leaves Pr and theIndx
                    // unchanged.
                    if (Pr.Contains("درس عدد"))
                    {
                        int index = Pr.IndexOf("درس عدد");
                        if (index >= 0)
                        {
                            try
                            {
                                theIndx += GetValueLesson(Pr);
                                Pr += string.Format(" (#{0})", theIndx);
                            }
                            catch { }
                        }
                    }
                    // The money note is appended only the first time its money id appears.
                    if (!Am.Trim().Equals("") && !allMoneys.Contains(moneyid))
                    {
                        Pr = Pr + " - " + Am;
                        allMoneys.Add(moneyid);
                    }
                    if (!tempNum.Trim().Equals("")) Pr = Pr + " - " + tempNum;
                    // Non-invoice types have their invoice link cleared, so a receipt or payment
                    // tied to an invoice is shown as a plain money line rather than expanded.
                    if (!MoneyType.StartsWith("Invoice"))
                        LeadInv = 0;
                    // Invoice header branch: the first row of an invoice opens a new block.
                    if (LeadInv != 0) //invoices in report
                    {
                        // Before a new invoice starts, the summary of the previous one is written
                        // and its counters reset.
                        if (InvDet && lastinv > 0)
                        {
                            string st = "";
                            if (MPque != "" && MPque != "0")
                                st = st + Functions.getLangStr("DiscountValue", langid) + ": " + MPque.ToString() + "   ";
                            dt.Rows.Add(new object[] { st, InvSumShow.ToString("0.00"), "", MOP.ToString("0.00") + "   ", MOPTEXT, "1" }); InvSumShow = 0; MOP = 0;
                        }
                        if (!dr.GetValue<string>(15).Equals(""))
                            Pr = Pr + " - " + dr.GetValue<string>(15);
                        // Column 37 is the invoice discount; its text is kept in MPque for this
                        // invoice's summary row.
                        DiscStr = dr.GetValue<string>(37);
                        double.TryParse(DiscStr, out UnitQnt);
                        MPque = DiscStr;
                        UnitQnt = 0;
                        // Column 38 holds the tax as value,type, or 0 when the invoice has none.
                        TaxString = dr.GetValue<string>(38);
                        double.TryParse(TaxString, out UnitQnt);
                        if (TaxString != "" && TaxString != "0")
                        {
                            try
                            {
                                // For "15,1", n is 15 and t is 1, which selects the second
                                // wording; t of 0 or 2 selects the first.
                                string n = TaxString.Split(',')[0];
                                string t = TaxString.Split(',')[1];
                                MOPTEXT = string.Format(Functions.getLangStr("Tax", langid) + " {0} {1}", n, (t == "0" || t == "2") ? "شامل" : "غير شامل");
                            }
                            catch { }
                        }
                        else
                            MOPTEXT = "";
                        // Column 13, the invoice type, steers the continuation branch for the
                        // following rows.
                        InvType = dr.GetValue<string>(13);
                        // The blank row separates the invoice from what came before. The header's
                        // amounts are the only part of the invoice added to the sums.
                        dt.Rows.Add(new object[] { "", "", "", "", "", "2" });
                        sumInOut[0] += tempIn;
                        sumInOut[1] += tempOut;
                        sumInOut[2] += theMiles;
                        sumInOut[3] += OilCost;
                        // The header's detail type is the baseline, so a payment line appears only
                        // when a later row brings a different type.
                        chkInvType = DetType;
                        if (!InvType.Equals("Sell") || DetType.Equals("1"))
                        {
                            InvInc = true;
                            ItemStr = dr.GetValue<string>(8);
                            getItemStringLang(nm, itemkey, ref ItemStr);
                            // The header is kind 3 when this row carries an item, so an
                            // a_storeArea_Note line can later find it and change it to 5.
                            if (theMiles == 0 && OilCost == 0)
                                dt.Rows.Add(new object[] { Pr, DateStr, tempIn.ToString("0.00"), tempOut.ToString("0.00"), TotalFormat(sumInOut[0] - sumInOut[1], "0.00")
                                    , string.IsNullOrWhiteSpace(ItemStr)? "2" : "3", "", "", "", "", "-", "-", "-", "", moneyid });
                            else
                                dt.Rows.Add(new object[] { Pr, DateStr, tempIn.ToString("0.00"), tempOut.ToString("0.00"), TotalFormat(sumInOut[0] - sumInOut[1], "0.00"),
                                    string.IsNullOrWhiteSpace(ItemStr) ? "2" : "3", "", "", "", "", theMiles.ToString("0.00"), OilCost.ToString("0.00"), TotalFormat(sumInOut[2] - sumInOut[3],"0.00"),
                                    "", moneyid });

                            // Price, quantity, unit conversion and type handling follow the same
                            // rules as in the continuation branch, for this first line.
                            Price = dr.GetDouble(9);
                            CostPrice = dr.GetDouble(25);
                            if (!InvType.Equals("Sell") && CostPrice != 0)
                                Price = CostPrice;
                            Quant = Math.Abs(dr.GetDouble(10));
                            InvSumShow += Quant;
                            St = dr.GetValue<string>(16);
                            double TotalCost = Quant * Price;
                            MOP += TotalCost;
                            // لجلب الوحدة المرجعية
                            bool useUnitEquivalent = isLimited(belowLimited, itemkey, dr.GetValue<string>(39), Price);
                            if (UnitEquivalent)
                            {
                                double.TryParse(dr.GetValue<string>(41), out Quant);
                                string strU = dr.GetValue<string>(40);
                                if (!Vars.ITQAN2024)
                                {
                                    if (!strU.Contains(SelveLor.Welcome.Globals.GlobalVars.SEP))
                                    {
                                        UnitQnt = 1;
                                        strings += ItemStr + " inv " + LeadInv.ToString() + Environment.NewLine;
                                    }
                                    else
                                        double.TryParse(strU.Split(SelveLor.Welcome.Globals.GlobalVars.SEP)[1], out UnitQnt);
                                }
                                else double.TryParse(strU, out UnitQnt);
                                Price = Math.Round(Price * UnitQnt, 2);
                            }
                            Note2 = addThingsToNote(langid, St, d, dr.GetValue<string>(39));

                            if (St.Equals("a_withUnit"))
                            {
                                string u = dr.GetValue<string>(40);
                                string Qs = dr.GetValue<string>(46);
                                if (u.Equals("1"))
                                {
                                    Quant = Quant / OilDay;
                                    TotalCost = TotalCost / OilDay;
                                }
                            }

                            if (St.Equals("a_GatheringGaz"))
                            {
                                double.TryParse(dr.GetValue<string>(40), out Quant);
                                TotalCost = Quant * Price;
                            }
                            else if (St.Equals("a_Gathering"))
                            {
                                // a_Gathering lines show the absolute value of col1 (column 32) as
                                // the quantity and recompute the total from it.
                                Quant = Math.Abs(MOD);
                                TotalCost = Quant * Price;
                            }
                            // A * line is not shown. OnInv and lastinv are set here because
                            // continue skips the update at the loop's end; without them the next
                            // line of this invoice would open a new block.
                            if (dr.GetValue<string>(45)?.Equals("*") == true)
                            {
                                OnInv = true; lastinv = LeadInv;
                                continue;
                            }
                            if (St.Equals("a_storeArea"))
                            {
                                double area = Quant / double.Parse(dr.GetValue<string>(42)) / double.Parse(dr.GetValue<string>(43));
                                area = Math.Round(area, 2);
                            }
                            else if (St.Equals("a_storeVol"))
                            {
                                double vol = Quant / double.Parse(dr.GetValue<string>(42)) / double.Parse(dr.GetValue<string>(43)) / double.Parse(dr.GetValue<string>(44));
                                vol = Math.Round(vol, 2);
                            }
                            else if (St.Contains("a_VegetableMarket"))
                                TotalCost = double.Parse(dr.GetValue<string>(18));
                            else if (St.StartsWith("a_SerialNumber"))
                            {
                                itemkey = dr.GetValue<string>(19);
                                DetId = dr.GetValue<string>(20);
                                itemkey = LeadInv.ToString() + "|" + DetId + "|" + itemkey;
                                if (itemSerials.ContainsKey(itemkey))
                                    Note2 = itemSerials[itemkey];
                                if (Note2.Contains(","))
                                {
                                    serialString = Note2;
                                    Note2 = "";
                                }

                            }
                            else if (St.StartsWith("a_Shoes"))
                            {
                                string i = dr.GetValue<string>(18) + d.Color + d.tSize + d.tQnts;
                                string inv = dr.GetValue<string>(0);
                                if (d.Color.Contains(Functions.getLangStr("ShoesSet"))) // خاص بالمحلات اللي فيهة سيت احذية
                                {
                                    string sizee = d.Size;
                                    serialString = Math.Abs(dr.GetDouble(10)) + "-" + sizee + "      ";

                                    bool sh = false;
                                    while (dr.Read())
                                    {
                                        if (dr.GetValue<string>(0) == inv && i.Equals(dr.GetValue<string>(18) + dr.GetValue<string>(dr.GetOrdinal("color")) + dr.GetValue<string>(dr.GetOrdinal("tsize")) + dr.GetValue<string>(dr.GetOrdinal("tqnts"))))
                                        {
                                            sizee = dr.GetValue<string>(dr.GetOrdinal("size"));
                                            Quant = Quant + (Math.Abs(dr.GetDouble(10)));
                                            serialString = serialString + Math.Abs(dr.GetDouble(10)) + "-" + sizee + "      ";
                                        }
                                        else
                                        {
                                            if (!string.IsNullOrWhiteSpace(ItemStr))
                                            {
                                                sh = true;
                                                dt.Rows.Add(new object[] { ItemStr, Quant.ToString("0.00"), Price.ToString("0.00"), (Quant * Price).ToString("0.00") + "   ", Note2, "1", "s", serialString, "", "", "", "", "", "", moneyid,useUnitEquivalent });
                                            }
                                            // The same hand-back as in the continuation branch.
                                            // lastinv is set here because the continue that
                                            // follows skips its update at the end of the loop.
                                            OnInv = true; lastinv = LeadInv;
                                            rowPending = true;
                                            break;
                                        }
                                    }
                                    if (rowPending)
                                        continue;
                                    if (!sh && !string.IsNullOrWhiteSpace(ItemStr))
                                        dt.Rows.Add(new object[] { ItemStr, Quant.ToString("0.00"), Price.ToString("0.00"), (Quant * Price).ToString("0.00") + "   ", Note2, "1", "s", serialString, "", "", "", "", "", "", moneyid, useUnitEquivalent });
                                    // The reader is exhausted, so the outer loop ends; the summary
                                    // and leftover entries follow.
                                    break;
                                }
                            }

                            if (!string.IsNullOrWhiteSpace(ItemStr))
                                if (St.Contains("a_storeArea_Note"))
                                {
                                    dt.Rows.Add(new object[] { ItemStr, dr.GetDouble(33).ToString("0.00"), Price.ToString("0.00"), TotalCost.ToString("0.00") + "   ", Note2, "6", string.IsNullOrWhiteSpace( serialString)?"":"s", serialString, dr.GetValue<string>(32), dr.GetValue<string>(24), "", "", "", "", moneyid, useUnitEquivalent });
                                    // Same backward scan as in the continuation branch, changing
                                    // this invoice's kind 3 header to 5.
                                    for (int i = dt.Rows.Count - 1; i >= 0; i--)
                                    {
                                        if (dt.Rows[i][0].ToString() == "")
                                        {
                                            break;
                                        }
                                        else if (dt.Rows[i][5].ToString() == "3")
                                        {
                                            dt.Rows[i][5] = "5";
                                            break;
                                        }
                                    }
                                }
                                else if (St.Contains("a_Gold"))
                                {
                                    if (dr.GetValue<string>(21).Equals("2"))
                                        dt.Rows.Add(new object[] { ItemStr, Quant.ToString("0.00"), Price.ToString("0.00"), TotalCost.ToString("0.00") + "   ", Note2, "1", string.IsNullOrWhiteSpace(serialString) ? "" : "s", serialString, "", "", "-", "-", "-", "", moneyid, useUnitEquivalent });
                                    else if (dr.GetValue<string>(21).Equals("1"))
                                        dt.Rows.Add(new object[] { ItemStr, Quant.ToString("0.00"), Price.ToString("0.00"), TotalCost.ToString("0.00") + "   ", Note2, "1", string.IsNullOrWhiteSpace(serialString) ? "" : "s", serialString, "", "", Quant == 0 ? "-" : Quant.ToString("0.00"), MOD == 0 ? "-" : MOD.ToString("0.000"), (Quant * MOD).ToString("0.000"), "", moneyid, useUnitEquivalent });
                                    else
                                        dt.Rows.Add(new object[] { ItemStr, Quant.ToString("0.00"), Price.ToString("0.00"), TotalCost.ToString("0.00") + "   ", Note2, "1", string.IsNullOrWhiteSpace(serialString) ? "" : "s", serialString, "", "", "-", MOD == 0 ? "-" : MOD.ToString("0.00"), "-", "", moneyid, useUnitEquivalent });
                                }
                                else
                                    dt.Rows.Add(new object[] { ItemStr, Quant.ToString("0.00"), Price.ToString("0.00"), TotalCost.ToString("0.00") + "   ", Note2, "1", string.IsNullOrWhiteSpace(serialString) ? "" : "s", serialString, "", "", "", "", "", "", moneyid, useUnitEquivalent });
                            // Later rows of this invoice go to the continuation branch.
                            OnInv = true;
                        }
                        else if (InvType.Equals("Sell"))
                        {
                            // A Sell invoice whose first row is not an item shows only the header.
                            // InvInc starts false so the first item row later adds its marker.
                            InvInc = false;
                            if (theMiles == 0 && OilCost == 0)
                                dt.Rows.Add(new object[] { Pr, DateStr, tempIn.ToString("0.00"), tempOut.ToString("0.00"), TotalFormat(sumInOut[0] - sumInOut[1], "0.00"), "2", "", "", "", "", "", "", "", "", moneyid });
                            else
                                dt.Rows.Add(new object[] { Pr, DateStr, tempIn.ToString("0.00"), tempOut.ToString("0.00"), TotalFormat(sumInOut[0] - sumInOut[1], "0.00"), "2", "", "", "", "", theMiles.ToString("0.00"), OilCost.ToString("0.00"), TotalFormat(sumInOut[2] - sumInOut[3],"0.00"), "", moneyid });
                            OnInv = true;
                            SellShown = true;
                        }
                    }
                    else
                    {
                        // A description containing that marker is cut so it starts at the marker.
                        if (Pr.Contains("عمولة شيك"))
                            Pr = Pr.Substring(Pr.IndexOf("عمولة شيك"));

                        // A note for this money id is appended. Otherwise a maintenance text
                        // replaces the description with MoneyString and the text minus its last
                        // three characters.
                        if (chkNotes && allNotes != null && allNotes.ContainsKey(moneyid.ToString()))
                        {
                            Pr += " - " + allNotes[moneyid.ToString()];
                        }
                        else if (chkMaint && maints != null && maints.ContainsKey(moneyid.ToString()))
                        {
                            string mantString = maints[moneyid.ToString()];
                            Pr = dr.GetString("MoneyString") + " - " + mantString.Substring(0, mantString.Length - 3);
                        }
                        // Plain money rows add their amounts and gold sums to the running totals.
                        sumInOut[0] += tempIn;
                        sumInOut[1] += tempOut;

                        sumInOut[2] += theMiles;
                        sumInOut[3] += OilCost;
                        // If the previous row belonged to an invoice, its summary row is written
                        // before this movement.
                        if (InvDet && lastinv > 0)
                        {
                            string st = "";
                            if (MPque != "" && MPque != "0")
                                st = st + Functions.getLangStr("DiscountValue", langid) + ": " + MPque.ToString() + "   ";
                            dt.Rows.Add(new object[] { st, InvSumShow.ToString("0.00"), "", MOP.ToString("0.00") + "   ", MOPTEXT, "1" });
                            InvSumShow = 0; MOP = 0;
                        }
                        // A blank separator comes first when the money id changed, by the same
                        // test as in the check branch.
                        if ((preMoneysId != 0 || lastinv != 0) && preMoneysId != moneyid)
                        {
                            dt.Rows.Add(new object[] { "", "", "", "", "", "2" });
                        }
                        // Maintenance rows carry the item name, serial and status from columns 27
                        // to 29 in cell 7 with the s flag, followed by a blank row.
                        if (MoneyType.Equals(Enums.MoneyType.Maint.ToString()))
                        {
                            dt.Rows.Add(new object[] { Pr, DateStr, tempIn.ToString("0.00"), tempOut.ToString("0.00"), TotalFormat(sumInOut[0] - sumInOut[1], "0.00"),
                                "2", "s", "اسم الصنف : " + dr.GetValue<string>(27) + "             **              السيريال : " + dr.GetValue<string>(28) + "             **              الحالة : " + dr.GetValue<string>(29),""
                                ,"","","", "", "", moneyid  });
                            dt.Rows.Add(new object[] { "", "", "", "", "", "2" });
                        }
                        else if (MoneyType.Equals(Enums.MoneyType.MaintCar.ToString()))
                        {
                            // Car maintenance rows carry the car name and status from columns 30
                            // and 31 in cell 7, followed by a blank row.
                            dt.Rows.Add(new object[] { Pr, DateStr, tempIn.ToString("0.00"), tempOut.ToString("0.00"), TotalFormat(sumInOut[0] - sumInOut[1], "0.00"),
                                "2", "s", "اسم السيارة : " + dr.GetValue<string>(30) + "             **              الحالة : " + dr.GetValue<string>(31), "", "", "", "", "", "", moneyid  });
                            dt.Rows.Add(new object[] { "", "", "", "", "", "2" });
                        }
                        else if (tempIn != 0 || tempOut != 0 || MoneyType.StartsWith("ByHand"))
                        {
                            // Other movements show only when an amount is nonzero or the type is
                            // ByHand. This matches the query, which lets zero-amount rows through
                            // only for Maint and ByHand.
                            dt.Rows.Add(new object[] { Pr, DateStr, tempIn.ToString("0.00"), tempOut.ToString("0.00"), TotalFormat(sumInOut[0] - sumInOut[1], "0.00"), 
                                "2", "", "", "", "", "","","","", moneyid  });
                        }
                        // Recorded so further rows of this money record get no separator and the
                        // check branch can tell a new record apart.
                        preMoneysId = moneyid;
                    }
                }
                // Becomes the previous invoice id for the next row; 0 marks a row outside any
                // invoice.
                lastinv = LeadInv;
            }
            // The last invoice of the walk has no following row to trigger its summary, so it is
            // written here.
            if (InvDet && lastinv > 0)
            {
                string st = "";
                if (MPque != "" && MPque != "0")
                    st = st + Functions.getLangStr("DiscountValue", langid) + ": " + MPque.ToString() + "   ";
                dt.Rows.Add(new object[] { st, InvSumShow.ToString("0.00"), "", MOP.ToString("0.00") + "   ", MOPTEXT, "1" });
                InvSumShow = 0; MOP = 0;
            }
            // Entries not yet written because their key was above every invoice left during the
            // walk are written now, each list after a blank row, still adding to the running sums.
            if (santry.Count > 0)
            {
                foreach (var v in santry.Values)
                {
                    if (v.Count > 0)
                    {
                        dt.Rows.Add(new object[] { "", "", "", "", "", "2" });
                        v.ForEach(sttt =>
                        {
                            sumInOut[0] += double.Parse(sttt[2]);
                            sumInOut[1] += double.Parse(sttt[3]);
                            dt.Rows.Add(new object[] { sttt[0], sttt[1], sttt[2], sttt[3], TotalFormat(sumInOut[0] - sumInOut[1], "0.00"), "2", "", "", "", "", "", "", "", "", sttt[4] });
                        });
                    }
                }
            }
            }
            finally
            {
                // Closing the reader frees the shared command's connection for later queries.
                dr.Close();
            }
            // Lists every item whose unit text lacked the separator.
            if (!string.IsNullOrWhiteSpace(strings))
                MessageBox.Show("Error " + Environment.NewLine + strings);
            // The totals after every row written, for the caller to carry on from.
            return sumInOut;
        }

    }
}
