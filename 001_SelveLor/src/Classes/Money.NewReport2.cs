/*
 * Builds an account statement in one chosen currency into a caller-supplied DataTable and returns
 * the running totals. One SQL query fetches the account's filtered money details in the date
 * range, joined to invoices, invoice lines, checks, banks and maintenance records, with amounts
 * already converted. The rows are then walked in order through a small state machine. The
 * RdrInvoice and isodd flags, together with the previous row's invoice id and money id, decide
 * whether a row heads a movement, continues an open invoice as item lines, or is a check. Payment
 * rows prepared by InvoiceReportDofa3 are inserted once the reader passes their invoice id, and
 * any still unwritten are appended at the end. Every balance cell is taken from the same running
 * sums that are returned, so the order in which rows are written decides the balances shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes.Database;
using MySql.Data.MySqlClient;
using SelveLor.Global;
using SelveLor.Classes;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    public partial class Money : ICloneable
    {
        /// <summary> بيان الحركات المحاسبية بعملة خاصة </summary>
        /// <param name="DateFrom">تاريخ بداية النطاق</param>
        /// <param name="DateTo">تاريخ نهاية النطاق</param>
        /// <param name="PrevSumIn">الرصيد الدائن الابتدائي</param>
        /// <param name="PrevSumOut">الرصيد المدين الابتدائي</param>
        /// <param name="dt">جدول حركات الحساب</param>
        /// <param name="CurrVal">سعر صرف العملة</param>
        /// <param name="CurrId">رقم العملة</param>
        /// <param name="PrjId">رقم المشروع</param>
        public static double[] AddInvoicesToNewReport2(string AccountID, string DateFrom, string DateTo, double PrevSumIn, double PrevSumOut, DataTable dt, string CurrVal, string CurrId, string PrjId, bool SpecOrderBy, string SrchStr,string langid = "")
        {
            // Slot 0 accumulates the positive (MoneyPos) side and slot 1 the negative (MoneyNeg)
            // side, both starting from the previous balances passed in. Slot 2 collects the
            // quantity value of each item line for the caller. Every balance cell written below is
            // slot 0 minus slot 1 at the moment its row is added.
            double[] SumInOut = new double[3];
            SumInOut[0] = PrevSumIn;
            SumInOut[1] = PrevSumOut;
            // Serial texts are keyed as invoiceId|detid|itemId. The dictionary stays empty unless
            // the AccountMoneySerial setting is on, in which case every serial lookup below simply
            // misses.
            Dictionary<string, string> Itemserial = new Dictionary<string, string>();
            // Keyed by invoice id. Each value is a list of prepared rows whose fields 0 to 4 are
            // text, date, positive amount, negative amount and the id for the last cell. Fields 2
            // and 3 are parsed as numbers when the rows are written.
            Dictionary<long, List<string[]>> Dof3aBeforeInvIds = InvoiceReportDofa3(AccountID, DateFrom, DateTo);
            if (Global.Vars.AccountMoneySerial)
                Itemserial = ItemSerial.GetItemserialForAccBtDates(AccountID, DateFrom, DateTo);
            // Read once. When the option is Y, item-line quantity and price are recomputed from
            // the unit-equivalence columns 41 and 42.
            bool Items_Unit_Equivalent = SystemOptions.GetVal("Items-Unit-Equivalent").Equals("Y");
            bool ShoesExist = Functions.GetVal2("itemid", "items", "itemtype like '%Shoes%'") != "";
            // Rows are read by column position, so the numbering recorded by the aliases 13 to 51
            // must hold if columns change. An amount is divided by the movement's own rate when
            // its currency is the target one, and by the passed rate otherwise: MoneyPos 300 at
            // rate 3 gives 100. Filters drop empty details (except for maintenance and hand
            // entries), keep one invoice line for payment-type details, exclude Invoice_ST and,
            // unless zero invoices are allowed, zero-total invoices. The ordering keeps each
            // movement's details contiguous, which the invoice state below depends on.
            MySQLClass.cmd1.CommandText = " SELECT CONCAT(IF(m.MoneyString LIKE 'سند قبض' || m.MoneyString LIKE 'سند صرف',CONCAT(m.MoneyString,' رقم ',m.TYPECNTR,' '),m.MoneyString),IF(m.currid != @CurrId, CONCAT(' - ' , curr.currstring , ' (' , m.currval,')'),'')) AS Rs1, " + Environment.NewLine +
                " m.MoneyNotes2,m.MoneyDate ,SUM(IF(m.Currid = @CurrId,d.MoneyPos/m.currval,d.MoneyPos/@CurrVal)),SUM(IF(m.Currid=@CurrId,d.MoneyNeg/m.currval,d.MoneyNeg/@CurrVal)), " + Environment.NewLine +
                " IF(d.MoneyDetType = 'Cash','نقداً',IF(d.MoneyDetType = 'DisCount','خصم','-')), " + Environment.NewLine +
                " SUM(IF(m.Currid=@CurrId,IFNULL(c.CheckValue,0)/m.currval,IFNULL(c.CheckValue,0)/@CurrVal)),IFNULL(c.Checkid,0),IFNULL(it.ItemString,''), " + Environment.NewLine +
                " IF(m.Currid=@CurrId,IFNULL(id.Price,0)/m.currval,IFNULL(id.Price,0)/@CurrVal),IFNULL(id.Quantity,0),IFNULL(d.theInvoiceId,0),IF(m.Currid=@CurrId,i.totvalue/m.currval,i.totvalue/@CurrVal)," + Environment.NewLine +
                " IFNULL(i.invoicetype,'') AS '13',IFNULL(d.MoneyDetType,'0') AS '14',  " + (SystemOptions.GetVal("Invoice-Note-Account-Money").Equals("Y") ? " IFNULL(i.InvoiceNote,'') " : "''") + "  AS '15',IFNULL(it.ItemType,'') AS '16',IFNULL(id.Col5,'') AS '17',IFNULL(id.col4,'0') AS '18', IFNULL(id.theitemid,'') AS '19', IFNULL(id.detid,'') AS '20',IFNULL(id.spcol7,'') AS '21',IFNULL(id.spcol8,'') AS '22',IFNULL(id.spcol9,'') AS '23',IFNULL(id.col2,'0') AS '24', " + Environment.NewLine +
                " IFNULL(id.Price/(1+(SELECT moneypos FROM moneydet WHERE moneydettype = 'C' AND theinvoiceid = invoiceid AND moneypos != 0 LIMIT 1)/totvalue),0) AS 'InvCostIdx25', " + Environment.NewLine +
                " IFNULL(accountownerno,'') AS '26',IFNULL(chid,'') AS '27',IFNULL(DATE_FORMAT(c.checkdate, '%Y-%m-%d'),'') AS '28',IFNULL(b.bankstring,'') AS '29',IFNULL(c.checkstring,'') AS '30', " + Environment.NewLine +
                " (SELECT SUM(IF(m.Currid=@CurrId,moneypos/m.currval,moneypos/@CurrVal)) FROM moneydet WHERE moneyid = d.moneyid AND theaccountid = d.theaccountid LIMIT 1) AS '31',(SELECT SUM(IF(m.Currid=@CurrId,moneyneg/m.currval,moneyneg/@CurrVal)) FROM moneydet WHERE moneyid = d.moneyid AND theaccountid = d.theaccountid LIMIT 1) AS '32',m.moneytype AS '33',m.moneyid as '34', " + Environment.NewLine +
                " IFNULL(mnew.itemstring,'') AS '35',IFNULL(mnew.itemserial,'') AS '36',IFNULL(mnew.status,'') AS '37',IFNULL(cnew.Resourcestring,'') AS '38',IFNULL(cnew.status,'') AS '39', " + Environment.NewLine +
                (Global.Vars.ITQAN2024 ? " IFNULL(ieq.itemunit,'') " : " IF(id.spcol7 LIKE 'IEU%',IFNULL((SELECT itemunit FROM itemunitequivalent AS ieq WHERE ieq.id = id.spcol8 LIMIT 1),''),'') ") + " AS '40', " + Environment.NewLine +
                " IFNULL(" + (Global.Vars.ITQAN2024 ? "ABS(ieq.quantity)" : "id.spcol7") + ",'IEU█x') AS '41',IFNULL(" + (Global.Vars.ITQAN2024 ? "ABS(id.quantity/ieq.quantity)" : "id.spcol9") + ",'') AS '42',id.col1 AS '43',id.col2 AS '44',id.col3 AS '45',c.Returned AS '46',id.size,id.color,id.tsize,id.tqnts,IFNULL(id.Col6,'') AS '51' " + Environment.NewLine +
                " FROM moneydet AS d LEFT JOIN checksdet AS c ON d.Checks = c.MoneyId " + Environment.NewLine +
                " JOIN money AS m ON d.MoneyId = m.MoneyId " + Environment.NewLine +
                " JOIN currency AS curr ON curr.currid = m.currid " + Environment.NewLine +
                " LEFT JOIN invoices AS i ON i.InvoiceId=d.theInvoiceId " + Environment.NewLine +
                " LEFT JOIN invoicesdet AS id ON id.theInvoiceId=i.InvoiceId " + Environment.NewLine +
                " LEFT JOIN items AS it ON it.ItemId=id.theItemId " + Environment.NewLine +
                " LEFT JOIN banks AS b ON b.bankid = c.bankid " + Environment.NewLine +
                " LEFT JOIN maintenancenew as mnew on mnew.moneyid = m.moneyid " + Environment.NewLine +
                " LEFT JOIN maintenancecar as cnew on cnew.moneyid = m.moneyid " + Environment.NewLine +
                (Global.Vars.ITQAN2024 ? " LEFT JOIN itemunitequivalent AS ieq ON ieq.id = id.UnitId " : "") +
                " WHERE d.theAccountId = @AccountID " + Environment.NewLine +
                " AND DATE(m.MoneyDate) BETWEEN @DateFrom AND @DateTo " + Environment.NewLine +
                " AND IF(m.moneytype != 'Maint' AND m.moneytype != 'ByHand',( d.MoneyPos != 0 OR d.MoneyNeg != 0 OR d.theinvoiceid != 0), TRUE) AND IFNULL(it.ItemType,'') != 'b_al' " + Environment.NewLine +
                " AND IF(moneydettype = 'dofaaAcc' AND NOT ISNULL(id.detid),id.detid =1,TRUE) " + Environment.NewLine +
                " AND IF(moneydettype = 'dofaaBox' AND NOT ISNULL(id.detid),id.detid =1,TRUE) " + Environment.NewLine +
                " AND IF(moneydettype = 'C' AND NOT ISNULL(id.detid),id.detid =1,TRUE)  " + (Global.Vars.Invoice_Zero ? "" : " AND IFNULL(i.totvalue,'-1') != 0 ") + Environment.NewLine +
                " AND IF(moneydettype LIKE '2%' AND NOT ISNULL(id.detid),IF(m.moneytype LIKE 'Invoice_B%' || m.moneytype LIKE 'Invoice_RS%',d.detid = 2,d.detid = 4),TRUE)  AND IF((m.moneytype = 'MoneyIn' OR m.moneytype = 'MoneyOut') AND d.theinvoiceid != 0,id.detid = 1,TRUE) " + Environment.NewLine +
                " AND m.moneytype != 'Invoice_ST' " + Environment.NewLine +
                (Global.Vars.Invoice_Zero ? "" : " AND (m.moneytype NOT LIKE 'Invoice_%' OR IFNULL(i.totvalue,-5) != 0) ") + Environment.NewLine +
                (String.IsNullOrWhiteSpace(PrjId) ? "" : " AND m.moneyprjid = @PrjId ") + Environment.NewLine +
                " GROUP BY m.moneyid,d.theaccountid,id.theitemid,id.detid,c.checkid,IF(m.moneytype = 'ByHand' OR m.moneytype LIKE 'Money%' OR d.moneydettype LIKE 'dofaa%',d.detid,TRUE) " + Environment.NewLine +
                (String.IsNullOrWhiteSpace(SrchStr) ? "" : " HAVING Rs1 LIKE CONCAT('%', @SrchStr, '%') ") + Environment.NewLine +
                " ORDER BY " + (SpecOrderBy ? " m.moneytype ASC," : " ") + "DATE_FORMAT(m.MoneyDate, '%Y-%m-%d') ASC,m.MoneyId ASC,d.MoneyDetType ASC" + (ShoesExist ? ",id.detid" : ",id.detid") + ";" + Environment.NewLine;
            // Every parameter is bound even when its clause is absent from the text. PrjId and
            // SrchStr only take effect when non-blank, and the search text is matched inside the
            // composed description Rs1 through HAVING.
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@CurrId", CurrId);
            MySQLClass.cmd1.Parameters.AddWithValue("@CurrVal", CurrVal);
            MySQLClass.cmd1.Parameters.AddWithValue("@AccountID", AccountID);
            MySQLClass.cmd1.Parameters.AddWithValue("@DateFrom", DateFrom);
            MySQLClass.cmd1.Parameters.AddWithValue("@DateTo", DateTo);
            MySQLClass.cmd1.Parameters.AddWithValue("@PrjId", PrjId);
            MySQLClass.cmd1.Parameters.AddWithValue("@SrchStr", SrchStr);
            MySqlDataReader Rdr1 = MySQLClass.cmd1.ExecuteReader();
            string NewRow1_0;
            string NewRow1_1;
            string NewDate;
            string ItemId;
            string Inv_Note = "";
            string Inv_InvType = "";
            string moneytype = "";
            string Inv_DetType = "";
            string hsah3r = "";
            string Inv_ItemType = "";
            string LineBySerial = "";
            string ItemSerialNum = "";
            string showMoneyType = "";
            // Despite their names, QuantUnit ends up holding the line's price (column 9, or the
            // adjusted price in column 25) and OrgCost the absolute quantity. An item row
            // therefore shows OrgCost in its second cell and QuantUnit in its third.
            double QuantUnit = 0;
            double OrgCost = 0;
            double InvoiceTotalValue = 0;
            double CheckValue = 0;
            // RdrPreInvoiceId is the current row's invoice id (column 11, 0 when there is none)
            // and LastInvoiceId is the previous row's. Comparing the two detects the move to a new
            // invoice.
            long RdrPreInvoiceId = 0;
            long LastInvoiceId = 0;
            // InvoiceId actually carries the money id (column 34), which goes into the last cell
            // of every row. TheaccountId keeps the previous row's money id, so a movement's
            // heading line is written only on its first row.
            long InvoiceId = 0;
            long TheaccountId = 0;
            // RdrInvoice is true while rows belong to an invoice that already has its heading, so
            // further rows become item lines. isodd marks a Sell invoice that was headed on a
            // numeric detail type.
            bool isodd = false;
            bool RdrInvoice = false;
            string Error2 = "";
            double CurrencyValue, theMonth;
            long CheckId;
            OrdersDet omd;
            int MoneyDetTypeOfMoneyOut, MoneyDetTypeOfMoneyIn;
            double LineOrgCost, theUnitValue;
            string ItemCase, ShoesKey, EvCol4;
            bool shouldAdd, RepeatRow;
            // Set when a shoes-set look-ahead consumed the last row, so the outer loop must stop
            // without calling Read again.
            bool ReaderEnded = false;
            try
            {
            // Each pass handles one reader row. The inner loop exists so that a row already read
            // during a look-ahead can be handled again via continue, without another Read.
            while (Rdr1.Read())
            {
                while (true)
                {
                    NewRow1_0 = "";
                    NewRow1_1 = "";
                    // CurrencyValue and theMonth are the converted positive and negative sums of
                    // the detail (columns 3 and 4), later added to slots 0 and 1.
                    NewDate = Rdr1.GetDateTime(2).ToString(GlobalVars.DateOnlyFormat);
                    CurrencyValue = Rdr1.GetDouble(3);
                    theMonth = Rdr1.GetDouble(4);
                    CheckId = Rdr1.GetInt64(7);
                    InvoiceId = Rdr1.GetInt64(34);
                    showMoneyType = Rdr1.GetValue<string>(33);
                    OrgCost = 0;
                    Inv_Note = "";
                    QuantUnit = 0;
                    hsah3r = "";
                    ItemSerialNum = "";
                    LineBySerial = "";
                    Inv_ItemType = "";
                    ItemId = "";
                    // A fresh object for each row means optional invoice-line fields never carry
                    // over from the previous row.
                    omd = new OrdersDet();
                    // A failing read, such as GetDouble on a NULL col1 for a row without an
                    // invoice line, stops filling at that point. Fields not yet set keep whatever
                    // the new OrdersDet holds.
                    try
                    {
                        omd.Col1 = Rdr1.GetDouble(43);
                        omd.Col2 = Rdr1.GetDouble(44);
                        omd.Col3 = Rdr1.GetDouble(45);
                        omd.Col4 = Rdr1.GetDouble(18);
                        omd.Col5 = Rdr1.GetValue<string>(17);
                        omd.Col6 = Rdr1.GetValue<string>(51);
                        omd.SPCol7 = Rdr1.GetValue<string>(41);
                        omd.SPCol8 = Rdr1.GetValue<string>(22);
                        omd.SPCol9 = Rdr1.GetValue<string>(42);
                        omd.Size = Rdr1.GetValue<string>(Rdr1.GetOrdinal("size"));
                        omd.Color = Rdr1.GetValue<string>(Rdr1.GetOrdinal("color"));
                        omd.tSize = Rdr1.GetValue<string>(Rdr1.GetOrdinal("tsize"));
                        omd.tQnts = Rdr1.GetValue<string>(Rdr1.GetOrdinal("tqnts"));
                    }
                    catch { }
                    // Any non-invoice movement ends invoice mode, so its row is headed as a new
                    // movement further down.
                    if (!showMoneyType.StartsWith("Invoice"))
                        RdrInvoice = false;
                    RdrPreInvoiceId = Rdr1.GetInt64(11);
                    // Continues an invoice that is already headed: rows of the same invoice add
                    // either a payment line or an item line. A different invoice id drops out of
                    // invoice mode, so the same row is headed by the plain branch later in this
                    // pass.
                    if (RdrInvoice)
                    {
                        if (RdrPreInvoiceId != 0)
                        {
                            // Both branches clear RdrInvoice, and isodd is also cleared so that a
                            // new Sell heading starts fresh.
                            if (LastInvoiceId != RdrPreInvoiceId) // انتقال الى فاتورة جديدة
                            {
                                if (isodd) // إذا كانت الحركة السابقة لا تزال مفتوحة للإضافة اليها
                                {
                                    RdrInvoice = false;
                                    isodd = false;
                                }
                                else
                                {
                                    RdrInvoice = false;
                                }
                            }
                            else
                            {
                                // Column 14 is the detail type and Inv_DetType holds the last one
                                // seen, so a repeat of the same type is not written or summed
                                // twice.
                                moneytype = Rdr1.GetValue<string>(14);
                                // For Sell invoices, a new non-empty detail type within the same
                                // invoice is another payment detail: it is added to the sums and
                                // written as a movement line.
                                if (Inv_InvType.Equals("Sell") && !Inv_DetType.Equals(moneytype) && !moneytype.Equals(""))
                                {
                                    Inv_DetType = moneytype;
                                    SumInOut[0] += CurrencyValue;
                                    SumInOut[1] += theMonth;
                                    NewRow1_0 = Rdr1.GetValue<string>(0);
                                    NewRow1_1 = Rdr1.GetValue<string>(1);
                                    if (!NewRow1_1.Trim().Equals(""))
                                        NewRow1_0 = NewRow1_0 + " - " + NewRow1_1;
                                    if (!Rdr1.GetValue<string>(15).Equals(""))
                                        NewRow1_0 = NewRow1_0 + " - " + Rdr1.GetValue<string>(15);
                                    // A non-numeric detail type gets a suffix: C is labelled
                                    // ByHandOut and any other text Dof3a. Numeric types get no
                                    // suffix.
                                    if (!int.TryParse(moneytype, out MoneyDetTypeOfMoneyOut))
                                    {
                                        if (moneytype.Equals("C"))
                                            NewRow1_0 = NewRow1_0 + " - (" + Functions.getLangStr("ByHandOut") + ")";
                                        else
                                            NewRow1_0 = NewRow1_0 + " - (" + Functions.getLangStr("Dof3a") + ")";
                                    }
                                    // Movement row layout: text, date, positive, negative, running
                                    // balance, marker 2 in the sixth cell, and the money id last.
                                    dt.Rows.Add(new object[] { NewRow1_0, NewDate, CurrencyValue.ToString("0.00"), theMonth.ToString("0.00"), TotalFormat(SumInOut[0] - SumInOut[1], "0.0"), "2", "", "", "", "", "", "", "", "", InvoiceId });
                                }
                                // For Buy invoices, a change to a numeric detail type leaves
                                // invoice mode so the row is headed on its own below. A text type
                                // is written as a payment line.
                                if (Inv_InvType.Equals("Buy") && !Inv_DetType.Equals(moneytype) && LastInvoiceId == RdrPreInvoiceId)
                                {
                                    if (int.TryParse(moneytype, out MoneyDetTypeOfMoneyIn))
                                    {
                                        RdrInvoice = false;
                                    }
                                    else
                                    {
                                        Inv_DetType = moneytype;
                                        SumInOut[0] += CurrencyValue;
                                        SumInOut[1] += theMonth;
                                        NewRow1_0 = Rdr1.GetValue<string>(0);
                                        NewRow1_1 = Rdr1.GetValue<string>(1);
                                        if (!NewRow1_1.Trim().Equals(""))
                                            NewRow1_0 = NewRow1_0 + " - " + NewRow1_1;
                                        if (!Rdr1.GetValue<string>(15).Equals(""))
                                            NewRow1_0 = NewRow1_0 + " - " + Rdr1.GetValue<string>(15);
                                        if (moneytype.Equals("C")) NewRow1_0 = NewRow1_0 + " - (" + Functions.getLangStr("ByHandOut") + ")"; else NewRow1_0 = NewRow1_0 + " - (" + Functions.getLangStr("Dof3a") + ")";
                                        dt.Rows.Add(new object[] { NewRow1_0, NewDate, CurrencyValue.ToString("0.00"), theMonth.ToString("0.00"), TotalFormat(SumInOut[0] - SumInOut[1], "0.0"), "2", "", "", "", "", "", "", "", "", InvoiceId });
                                    }
                                }
                                else if (!Inv_InvType.Equals("Sell") || moneytype.Equals("1"))
                                {
                                    // Item line of the open invoice (for Sell only on detail type
                                    // 1). Example: price 12 and quantity -3 give OrgCost 3, and
                                    // the row shows 3, 12 and 36.
                                    Inv_Note = Rdr1.GetValue<string>(8);
                                    QuantUnit = Rdr1.GetDouble(9);
                                    // Column 25 is the price divided by one plus the invoice's C
                                    // payment over its total. Price 110 with a C payment of 100 on
                                    // a total of 1000 gives 110/1.1 = 100, which then replaces the
                                    // price.
                                    InvoiceTotalValue = Rdr1.GetDouble(25);
                                    if (InvoiceTotalValue != 0)
                                        QuantUnit = InvoiceTotalValue;
                                    OrgCost = Math.Abs(Rdr1.GetDouble(10));
                                    Inv_ItemType = Rdr1.GetValue<string>(16);
                                    LineOrgCost = QuantUnit * OrgCost;
                                    // With unit equivalence, the quantity comes from column 42 and
                                    // the price is multiplied by the unit size. Under ITQAN2024
                                    // column 41 holds the size itself; otherwise the size is the
                                    // second SEP-separated part of spcol7. Price 5 with size 12
                                    // becomes 60. A value that fails to parse counts as 0.
                                    if (Items_Unit_Equivalent)
                                    {
                                        double.TryParse(Rdr1.GetValue<string>(42), out OrgCost);
                                        ItemCase = Rdr1.GetValue<string>(41);
                                        if (Global.Vars.ITQAN2024)
                                            double.TryParse(ItemCase, out theUnitValue);
                                        else if (!ItemCase.Contains(GlobalVars.SEP))
                                        {
                                            theUnitValue = 1;
                                            // A line lacking the separator keeps its price and is
                                            // listed in Error2, which is shown to the user after
                                            // the table is filled.
                                            Error2 += Inv_Note + " inv " + RdrPreInvoiceId.ToString() + Environment.NewLine;
                                        }
                                        else
                                            double.TryParse(ItemCase.Split(GlobalVars.SEP)[1], out theUnitValue);
                                        QuantUnit = Math.Round(QuantUnit * theUnitValue, 2);
                                    }
                                    SumInOut[2] += OrgCost;
                                    // The result, built from the item type, the invoice-line
                                    // fields and the unit name in column 40, fills the fifth cell
                                    // unless a serial lookup replaces it.
                                    hsah3r = addThingsToNote(langid, Inv_ItemType, omd, Rdr1.GetValue<string>(40));
                                    if (Inv_ItemType.StartsWith("a_VegetableMarket"))
                                    {
                                        LineOrgCost = Double.Parse(Rdr1.GetValue<string>(18));
                                    }
                                    else if (Inv_ItemType.StartsWith("a_SerialNumber"))
                                    {
                                        // Despite the names, LineBySerial first takes the item id
                                        // (column 19) and ItemId the line's detid (column 20). The
                                        // lookup key is therefore invoiceId|detid|itemId, e.g.
                                        // 57|1|903.
                                        LineBySerial = Rdr1.GetValue<string>(19);
                                        ItemId = Rdr1.GetValue<string>(20);
                                        LineBySerial = RdrPreInvoiceId.ToString() + "|" + ItemId + "|" + LineBySerial;
                                        if (Itemserial.ContainsKey(LineBySerial))
                                            hsah3r = Itemserial[LineBySerial];
                                        // Serial text containing commas holds several serials: it
                                        // moves to the eighth cell and the fifth cell is emptied.
                                        // A single serial stays in the fifth cell.
                                        if (hsah3r.Contains(","))
                                        {
                                            ItemSerialNum = hsah3r;
                                            hsah3r = "";
                                        }
                                    }
                                    else if (Inv_ItemType.StartsWith("a_Shoes"))
                                    {
                                        // Consecutive rows of one shoes set share description,
                                        // col4, color, tsize and tqnts, and this key detects them.
                                        ShoesKey = Rdr1.GetValue<string>(18) + omd.Color + omd.tSize + omd.tQnts;
                                        EvCol4 = Rdr1.GetValue<string>(0);
                                        if (omd.Color.Contains(Functions.getLangStr("ShoesSet"))) // أطقم جزمة
                                        {
                                            // Starts the list of quantity-size pairs: 2 pieces of
                                            // size 40 give "2-40" followed by spaces.
                                            ItemSerialNum = Math.Abs(Rdr1.GetDouble(10)).ToString() + "-" + omd.Size + "      ";
                                            shouldAdd = false;
                                            RepeatRow = false;
                                            // Reads ahead, folding each matching row into this
                                            // line: quantities add to OrgCost and pairs are
                                            // appended, so 2 of size 40 then 3 of size 41 give
                                            // quantity 5. The first non-matching row ends the set,
                                            // and that row is then current in the reader.
                                            while (Rdr1.Read())
                                            {
                                                if (Rdr1.GetValue<string>(0) == EvCol4 &&
                                                    ShoesKey.Equals(Rdr1.GetValue<string>(18) + Rdr1.GetValue<string>(Rdr1.GetOrdinal("color")) + Rdr1.GetValue<string>(Rdr1.GetOrdinal("tsize")) + Rdr1.GetValue<string>(Rdr1.GetOrdinal("tqnts"))))
                                                {
                                                    OrgCost += Math.Abs(Rdr1.GetDouble(10));
                                                    ItemSerialNum = ItemSerialNum + Math.Abs(Rdr1.GetDouble(10)).ToString() + "-" + Rdr1.GetValue<string>(Rdr1.GetOrdinal("size")) + "      ";
                                                }
                                                else
                                                {
                                                    if (!String.IsNullOrWhiteSpace(Inv_Note))
                                                    {
                                                        shouldAdd = true;
                                                        // The set is written with marker s so that its pair
                                                        // list appears in the eighth cell.
                                                        dt.Rows.Add(new object[] { Inv_Note, OrgCost.ToString("0.00"), QuantUnit.ToString("0.00"), (QuantUnit * OrgCost).ToString("0.00") + "   ", hsah3r, "1", "s", ItemSerialNum, "", "", "", "", "", "", InvoiceId });
                                                    }
                                                    // The non-matching row is re-handled through
                                                    // continue with invoice mode on and LastInvoiceId
                                                    // unchanged. A row of the same invoice then becomes
                                                    // its next item line, while a new invoice id leaves
                                                    // invoice mode.
                                                    RdrInvoice = true;
                                                    RepeatRow = true;
                                                    break;
                                                }
                                            }
                                            if (RepeatRow)
                                                continue;
                                            // This is reached only when the reader ran out inside
                                            // the set. The set is written, and ReaderEnded stops
                                            // the outer loop because Read has already returned
                                            // false.
                                            if (!shouldAdd && !String.IsNullOrWhiteSpace(Inv_Note))
                                                dt.Rows.Add(new object[] { Inv_Note, OrgCost.ToString("0.00"), QuantUnit.ToString("0.00"), (QuantUnit * OrgCost).ToString("0.00") + "   ", hsah3r, "1", "s", ItemSerialNum, "", "", "", "", "", "", InvoiceId });
                                            ReaderEnded = true;
                                            break;
                                        }
                                    }
                                    // Ordinary item row: description, quantity, price, their
                                    // product, extra text and marker 1, with s in the seventh cell
                                    // only when serial text exists.
                                    if (!String.IsNullOrWhiteSpace(Inv_Note)) dt.Rows.Add(new object[] { Inv_Note, OrgCost.ToString("0.00"), QuantUnit.ToString("0.00"), (QuantUnit * OrgCost).ToString("0.00") + "   ", hsah3r, "1", String.IsNullOrWhiteSpace(ItemSerialNum) ? "" : "s", ItemSerialNum, "", "", "", "", "", "", InvoiceId });
                                }
                            }
                        }
                        else
                        {
                            RdrInvoice = false;
                        }
                    }
                    // When the invoice id changes, prepared payment rows whose invoice id is at
                    // most the one just finished are written with running balances. Each group
                    // follows an empty separator row.
                    if ((LastInvoiceId >= 0 && LastInvoiceId != RdrPreInvoiceId)) // إذا تغيرت الفاتورة أو الحركة
                    {
                        if (Dof3aBeforeInvIds.Count > 0)
                        {
                            foreach (KeyValuePair<long, List<string[]>> Dof3aEntry in Dof3aBeforeInvIds)
                            {
                                // Example: with lists for invoices 40 and 90 and invoice 50 just
                                // finished, only the list for 40 is written now.
                                if (Dof3aEntry.Key <= LastInvoiceId)
                                {
                                    dt.Rows.Add(new object[] { "", "", "", "", "", "2" });
                                    Dof3aEntry.Value.ForEach(delegate (string[] sttt)
                                    {
                                        SumInOut[0] += Double.Parse(sttt[2]);
                                        SumInOut[1] += Double.Parse(sttt[3]);
                                        dt.Rows.Add(new object[] { sttt[0], sttt[1], sttt[2], sttt[3], TotalFormat(SumInOut[0] - SumInOut[1], "0.00"), "2", "", "", "", "", "", "", "", "", sttt[4] });
                                    });
                                    // Emptying the list, instead of removing the entry, leaves the
                                    // dictionary unchanged during the foreach while keeping these
                                    // rows from being written again. Empty lists are skipped at
                                    // the end.
                                    Dof3aEntry.Value.Clear();
                                }
                            }
                        }
                    }
                    if (CheckId != 0 && !RdrInvoice) // الشيكات || إذا تغيرت الفاتورة وكانت الحركة شيك
                    {
                        // On the first row of a money id, a heading line shows the movement's
                        // whole amount from column 31 or 32, with a balance that already includes
                        // it. Example: balance 1000 and a MoneyIn of 300 show 700, while the sums
                        // themselves grow check by check below.
                        if (InvoiceId != TheaccountId)
                        {
                            NewRow1_0 = Rdr1.GetValue<string>(0);
                            NewRow1_1 = Rdr1.GetValue<string>(1);
                            if (!NewRow1_1.Trim().Equals(""))
                                NewRow1_0 = NewRow1_0 + " - " + NewRow1_1;
                            dt.Rows.Add(new object[] { "", "", "", "", "", "7" });
                            if (showMoneyType.Equals(Enums.MoneyType.MoneyIn.ToString()))
                                dt.Rows.Add(new object[] { NewRow1_0, NewDate, "0.0", Rdr1.GetDouble(32).ToString("0.00"), TotalFormat(SumInOut[0] - SumInOut[1] - Rdr1.GetDouble(32), "0.0"), "5", "", "", "", "", "", "", "", "", InvoiceId });
                            else if (showMoneyType.Equals(Enums.MoneyType.MoneyOut.ToString()))
                                dt.Rows.Add(new object[] { NewRow1_0, NewDate, Rdr1.GetDouble(31).ToString("0.00"), "0.0", TotalFormat(SumInOut[0] - SumInOut[1] + Rdr1.GetDouble(31), "0.0"), "5", "", "", "", "", "", "", "", "", InvoiceId });
                        }
                        NewRow1_0 = Rdr1.GetValue<string>(5);
                        CheckValue = Rdr1.GetDouble(6);
                        moneytype = Rdr1.GetValue<string>(14);
                        // A check's value goes to slot 0 when the detail has a positive sum and to
                        // slot 1 otherwise.
                        if (!(CurrencyValue == 0)) SumInOut[0] += CheckValue; else SumInOut[1] += CheckValue;
                        // For MoneyOut, the label becomes the issued wording for ChecksP details
                        // and the endorsed wording for any other type.
                        if (showMoneyType.Equals(Enums.MoneyType.MoneyOut.ToString()))
                            if (moneytype.Equals(Enums.MoneyDetailType.ChecksP.ToString())) NewRow1_0 = "صادر"; else NewRow1_0 = "مجيَّر";
                        // Check transfers show the transfer wording with the Returned value
                        // (column 46) and the notes. Other checks show the label. Cells 2 to 5 and
                        // 7 hold owner number, chid, check date, bank and check string (columns 26
                        // to 30), and the value goes in the eighth cell.
                        if (showMoneyType.Equals(Enums.MoneyType.MoneyChckB.ToString()))
                        {
                            NewRow1_1 = Rdr1.GetValue<string>(1);
                            dt.Rows.Add(new object[] { "نقل شيك " + Rdr1.GetValue<string>(46) + (!string.IsNullOrWhiteSpace(NewRow1_1) ? " (" + Rdr1.GetValue<string>(1) + ")" : ""), Rdr1.GetValue<string>(26), Rdr1.GetValue<string>(27), Rdr1.GetValue<string>(28), Rdr1.GetValue<string>(29), "7", Rdr1.GetValue<string>(30), CheckValue.ToString("0.00"), "", "", "", "", "", "", InvoiceId });
                        }
                        else
                            dt.Rows.Add(new object[] { NewRow1_0, Rdr1.GetValue<string>(26), Rdr1.GetValue<string>(27), Rdr1.GetValue<string>(28), Rdr1.GetValue<string>(29), "7", Rdr1.GetValue<string>(30), CheckValue.ToString("0.00"), "", "", "", "", "", "", InvoiceId });
                    }
                    else if (!RdrInvoice)
                    {
                        // Plain branch: heads a new invoice or writes a non-invoice movement.
                        NewRow1_0 = Rdr1.GetValue<string>(0);
                        NewRow1_1 = Rdr1.GetValue<string>(1);
                        if (!NewRow1_1.Trim().Equals(""))
                            NewRow1_0 = NewRow1_0 + " - " + NewRow1_1;
                        // Only invoice movements keep their invoice id, so receipts and payments
                        // linked to an invoice are written as plain movements.
                        if (!showMoneyType.StartsWith("Invoice"))
                        {
                            RdrPreInvoiceId = 0;
                        }
                        RdrInvoice = false;
                        if (RdrPreInvoiceId != 0)
                        {
                            if (!Rdr1.GetValue<string>(15).Equals(""))
                                NewRow1_0 = NewRow1_0 + " - " + Rdr1.GetValue<string>(15);
                            // An empty row with marker 2 separates each invoice from whatever
                            // precedes it.
                            dt.Rows.Add(new object[] { "", "", "", "", "", "2" });
                            Inv_InvType = Rdr1.GetValue<string>(13);
                            moneytype = Rdr1.GetValue<string>(14);
                            SumInOut[0] += CurrencyValue;
                            SumInOut[1] += theMonth;
                            Inv_DetType = moneytype;
                            // Non-Sell invoices, and Sell invoices on detail type 1, are headed
                            // here. A numeric type also writes this row as the first item line and
                            // enters invoice mode. A text type is written as a payment line only,
                            // and invoice mode stays off.
                            if (!Inv_InvType.Equals("Sell") || moneytype.Equals("1"))
                            {
                                if (!int.TryParse(moneytype, out MoneyDetTypeOfMoneyIn))
                                {
                                    if (moneytype.Equals("C")) NewRow1_0 = NewRow1_0 + " - (" + Functions.getLangStr("ByHandOut") + ")"; else NewRow1_0 = NewRow1_0 + " - (" + Functions.getLangStr("Dof3a") + ")";
                                    dt.Rows.Add(new object[] { NewRow1_0, NewDate, CurrencyValue.ToString("0.00"), theMonth.ToString("0.00"), TotalFormat(SumInOut[0] - SumInOut[1], "0.0"), "2", "", "", "", "", "", "", "", "", InvoiceId });
                                }
                                else
                                {
                                    Inv_Note = Rdr1.GetValue<string>(8);
                                    // Marker 3 replaces 2 when the row carries an item description
                                    // (column 8).
                                    dt.Rows.Add(new object[] { NewRow1_0, NewDate, CurrencyValue.ToString("0.00"), theMonth.ToString("0.00"), TotalFormat(SumInOut[0] - SumInOut[1], "0.0"), String.IsNullOrWhiteSpace(Inv_Note) ? "2" : "3", "", "", "", "", "", "", "", "", InvoiceId });
                                    QuantUnit = Rdr1.GetDouble(9);
                                    InvoiceTotalValue = Rdr1.GetDouble(25);
                                    if (InvoiceTotalValue != 0)
                                        QuantUnit = InvoiceTotalValue;
                                    OrgCost = Math.Abs(Rdr1.GetDouble(10));
                                    Inv_ItemType = Rdr1.GetValue<string>(16);
                                    LineOrgCost = QuantUnit * OrgCost;
                                    if (Items_Unit_Equivalent)
                                    {
                                        double.TryParse(Rdr1.GetValue<string>(42), out OrgCost);
                                        ItemCase = Rdr1.GetValue<string>(41);
                                        if (Global.Vars.ITQAN2024)
                                            double.TryParse(ItemCase, out theUnitValue);
                                        else if (!ItemCase.Contains(GlobalVars.SEP))
                                        {
                                            theUnitValue = 1;
                                            Error2 += Inv_Note + " inv " + RdrPreInvoiceId.ToString() + Environment.NewLine;
                                        }
                                        else
                                            double.TryParse(ItemCase.Split(GlobalVars.SEP)[1], out theUnitValue);
                                        QuantUnit = Math.Round(QuantUnit * theUnitValue, 2);
                                    }
                                    hsah3r = addThingsToNote(langid, Inv_ItemType, omd, Rdr1.GetValue<string>(40));
                                    SumInOut[2] += OrgCost;
                                    // This test matches a_VegetableMarket anywhere in the item
                                    // type (column 16). The line total then comes from col4 and is
                                    // used in the row written below. Double.Parse throws on a
                                    // non-numeric col4.
                                    if (Rdr1.GetValue<string>(16).Contains("a_VegetableMarket"))
                                        LineOrgCost = Double.Parse(Rdr1.GetValue<string>(18));
                                    else if (Inv_ItemType.StartsWith("a_SerialNumber"))
                                    {
                                        LineBySerial = Rdr1.GetValue<string>(19);
                                        ItemId = Rdr1.GetValue<string>(20);
                                        LineBySerial = RdrPreInvoiceId.ToString() + "|" + ItemId + "|" + LineBySerial;
                                        if (Itemserial.ContainsKey(LineBySerial))
                                            hsah3r = Itemserial[LineBySerial];
                                        if (hsah3r.Contains(","))
                                        {
                                            ItemSerialNum = hsah3r;
                                            hsah3r = "";
                                        }
                                    }
                                    else if (Inv_ItemType.StartsWith("a_Shoes"))
                                    {
                                        ShoesKey = Rdr1.GetValue<string>(18) + omd.Color + omd.tSize + omd.tQnts;
                                        EvCol4 = Rdr1.GetValue<string>(0);
                                        if (omd.Color.Contains(Functions.getLangStr("ShoesSet"))) // أطقم جزمة
                                        {
                                            ItemSerialNum = Math.Abs(Rdr1.GetDouble(10)).ToString() + "-" + omd.Size + "      ";
                                            shouldAdd = false;
                                            RepeatRow = false;
                                            while (Rdr1.Read())
                                            {
                                                if (Rdr1.GetValue<string>(0) == EvCol4 &&
                                                    ShoesKey.Equals(Rdr1.GetValue<string>(18) + Rdr1.GetValue<string>(Rdr1.GetOrdinal("color")) + Rdr1.GetValue<string>(Rdr1.GetOrdinal("tsize")) + Rdr1.GetValue<string>(Rdr1.GetOrdinal("tqnts"))))
                                                {
                                                    OrgCost += Math.Abs(Rdr1.GetDouble(10));
                                                    ItemSerialNum = ItemSerialNum + Math.Abs(Rdr1.GetDouble(10)).ToString() + "-" + Rdr1.GetValue<string>(Rdr1.GetOrdinal("size")) + "      ";
                                                }
                                                else
                                                {
                                                    if (!String.IsNullOrWhiteSpace(Inv_Note))
                                                    {
                                                        shouldAdd = true;
                                                        dt.Rows.Add(new object[] { Inv_Note, OrgCost.ToString("0.00"), QuantUnit.ToString("0.00"), (QuantUnit * OrgCost).ToString("0.00") + "   ", hsah3r, "1", "s", ItemSerialNum, "", "", "", "", "", "", InvoiceId });
                                                    }
                                                    RdrInvoice = true;
                                                    RepeatRow = true;
                                                    break;
                                                }
                                            }
                                            if (RepeatRow)
                                            {
                                                // Here LastInvoiceId is set before continuing, so a
                                                // re-handled row of the same invoice is treated as a
                                                // continuation rather than as a new invoice.
                                                LastInvoiceId = RdrPreInvoiceId;
                                                continue;
                                            }
                                            if (!shouldAdd && !String.IsNullOrWhiteSpace(Inv_Note)) dt.Rows.Add(new object[] { Inv_Note, OrgCost.ToString("0.00"), QuantUnit.ToString("0.00"), (QuantUnit * OrgCost).ToString("0.00") + "   ", hsah3r, "1", "s", ItemSerialNum, "", "", "", "", "", "", InvoiceId });
                                            ReaderEnded = true;
                                            break;
                                        }
                                    }
                                    // The fourth cell uses LineOrgCost here, so vegetable-market
                                    // lines show col4 instead of price times quantity.
                                    if (!String.IsNullOrWhiteSpace(Inv_Note)) dt.Rows.Add(new object[] { Inv_Note, OrgCost.ToString("0.00"), QuantUnit.ToString("0.00"), LineOrgCost.ToString("0.00") + "   ", hsah3r, "1", String.IsNullOrWhiteSpace(ItemSerialNum) ? "" : "s", ItemSerialNum, "", "", "", "", "", "", InvoiceId });
                                    // Further rows of this invoice now go to the invoice-mode
                                    // branch.
                                    RdrInvoice = true;
                                }
                            }
                            else if (Inv_InvType.Equals("Sell"))
                            {
                                // Sell invoices on other detail types: a text type is a payment
                                // line. A numeric type heads the invoice and enters invoice mode
                                // with isodd set, so that later type-1 rows become item lines.
                                if (!int.TryParse(moneytype, out MoneyDetTypeOfMoneyOut))
                                {
                                    if (moneytype.Equals("C")) NewRow1_0 = NewRow1_0 + " - (" + Functions.getLangStr("ByHandOut") + ")"; else NewRow1_0 = NewRow1_0 + " - (" + Functions.getLangStr("Dof3a") + ")";
                                    dt.Rows.Add(new object[] { NewRow1_0, NewDate, CurrencyValue.ToString("0.00"), theMonth.ToString("0.00"), TotalFormat(SumInOut[0] - SumInOut[1], "0.0"), "2", "", "", "", "", "", "", "", "", InvoiceId });
                                }
                                else
                                {
                                    dt.Rows.Add(new object[] { NewRow1_0, NewDate, CurrencyValue.ToString("0.00"), theMonth.ToString("0.00"), TotalFormat(SumInOut[0] - SumInOut[1], "0.0"), "2", "", "", "", "", "", "", "", "", InvoiceId });
                                    RdrInvoice = true;
                                    isodd = true;
                                }
                            }
                        }
                        else
                        {
                            // Keeps only the part of the description starting at the
                            // check-commission phrase, dropping what precedes it.
                            if (NewRow1_0.Contains("عمولة شيك"))
                                NewRow1_0 = NewRow1_0.Substring(NewRow1_0.IndexOf("عمولة شيك"));
                            // Column 5 is the cash or discount label, used for the marker-7 detail
                            // rows below.
                            NewRow1_1 = Rdr1.GetValue<string>(5);
                            // The first row of a money id gets a separator and a heading line. A
                            // positive column 32 shows as the negative amount, otherwise column 31
                            // shows as the positive one, with a balance that already includes it.
                            if (InvoiceId != TheaccountId)
                            {
                                dt.Rows.Add(new object[] { "", "", "", "", "", "7" });
                                if (Rdr1.GetDouble(32) > 0) dt.Rows.Add(new object[] { NewRow1_0, NewDate, "0.0", Rdr1.GetDouble(32).ToString("0.00"), TotalFormat(SumInOut[0] - SumInOut[1] - Rdr1.GetDouble(32), "0.0"), "5", "", "", "", "", "", "", "", "", InvoiceId });
                                else dt.Rows.Add(new object[] { NewRow1_0, NewDate, Rdr1.GetDouble(31).ToString("0.00"), "0.0", TotalFormat(SumInOut[0] - SumInOut[1] + Rdr1.GetDouble(31), "0.0"), "5", "", "", "", "", "", "", "", "", InvoiceId });
                            }
                            // The row's own sums are added only after that heading line is
                            // written.
                            SumInOut[0] += CurrencyValue;
                            SumInOut[1] += theMonth;
                            // Hand entries and salaries get a movement line, and car and item
                            // maintenance add descriptive text in the eighth cell with marker s.
                            // Any other movement adds a marker-7 detail row with the label and the
                            // positive sum, or the negative sum when the positive one is zero.
                            // When both are zero, nothing is added beyond the heading.
                            if (showMoneyType.Equals(Enums.MoneyType.ByHand.ToString()) || showMoneyType.Equals(Enums.MoneyType.EmpSalary.ToString()))
                                dt.Rows.Add(new object[] { NewRow1_0, NewDate, CurrencyValue.ToString("0.00"), theMonth.ToString("0.00"), TotalFormat(SumInOut[0] - SumInOut[1], "0.0"), "2", "", "", "", "", "", "", "", "", InvoiceId });
                            else if (showMoneyType.Equals(Enums.MoneyType.MaintCar.ToString()))
                                dt.Rows.Add(new object[] { NewRow1_0, NewDate, CurrencyValue.ToString("0.00"), theMonth.ToString("0.00"), TotalFormat(SumInOut[0] - SumInOut[1], "0.0"), "2", "s", "اسم السيارة : " + Rdr1.GetValue<string>(38) + "  **  الحالة : " + Rdr1.GetValue<string>(39), "", "", "", "", "", "", InvoiceId });
                            else if (showMoneyType.Equals(Enums.MoneyType.Maint.ToString()))
                                dt.Rows.Add(new object[] { NewRow1_0, NewDate, CurrencyValue.ToString("0.00"), theMonth.ToString("0.00"), TotalFormat(SumInOut[0] - SumInOut[1], "0.0"), "2", "s", "اسم الصنف : " + Rdr1.GetValue<string>(35) + "  **  السيريال : " + Rdr1.GetValue<string>(36) + "  **  الحالة : " + Rdr1.GetValue<string>(37), "", "", "", "", "", "", InvoiceId });
                            else if (CurrencyValue != 0)
                                dt.Rows.Add(new object[] { NewRow1_1, "-", "-", "-", "-", "7", "-", CurrencyValue.ToString("0.00"), "", "", "", "", "", "", InvoiceId });
                            else if ((CurrencyValue != 0 || theMonth != 0))
                                dt.Rows.Add(new object[] { NewRow1_1, "-", "-", "-", "-", "7", "-", theMonth.ToString("0.00"), "", "", "", "", "", "", InvoiceId });
                        }
                    }
                    // Normal exit: each row is handled once unless a continue re-entered the loop.
                    break;
                }
                // The reader is exhausted, so the outer Read is skipped.
                if (ReaderEnded)
                    break;
                // Remembers this row's invoice id and money id for the comparisons on the next
                // row.
                LastInvoiceId = RdrPreInvoiceId;
                TheaccountId = Rdr1.GetInt64(34);
            }
            }
            finally
            {
                // Runs whether the loop finished or threw.
                Rdr1.Close();
            }
            // Prepared rows whose invoice id was never passed, such as ids above the last invoice
            // seen, are written at the end in the dictionary's enumeration order.
            if (Dof3aBeforeInvIds.Count > 0)
            {
                foreach (List<string[]> Dof3aRows in Dof3aBeforeInvIds.Values)
                {
                    if (Dof3aRows.Count > 0)
                    {
                        dt.Rows.Add(new object[] { "", "", "", "", "", "2" });
                        Dof3aRows.ForEach(delegate (string[] sttt)
                        {
                            SumInOut[0] += Double.Parse(sttt[2]);
                            SumInOut[1] += Double.Parse(sttt[3]);
                            dt.Rows.Add(new object[] { sttt[0], sttt[1], sttt[2], sttt[3], TotalFormat(SumInOut[0] - SumInOut[1], "0.00"), "2", "", "", "", "", "", "", "", "", sttt[4] });
                        });
                    }
                }
            }
            Rdr1.Close();
            // Invoice lines that lacked a unit separator are reported together in one message box
            // after the table is filled.
            if (!String.IsNullOrWhiteSpace(Error2))
                System.Windows.Forms.MessageBox.Show("Error " + Environment.NewLine + Error2);
            // The caller gets the final sums; the closing balance is slot 0 minus slot 1.
            return SumInOut;
        }
    }
}
