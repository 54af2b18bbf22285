/*
 * Builds the rows of an account statement for one account over a date range. It appends them to a
 * caller-supplied DataTable and returns the running credit and debit totals. A single MySQL query
 * joins money details with their money headers, currency, invoices, invoice lines, items and
 * maintenance records, converting amounts into the requested currency, and the rows are walked
 * once in date and money-id order. Flags carried across rows (add, PrevInvNo, ss3, postdated,
 * PrevmoneyId) decide whether a row opens a new entry, continues the item lines of a detailed
 * invoice, or adds a subtotal for another payment part of the same invoice. Shoe sets are grouped
 * by reading ahead and re-entering the loop body at REPEAT with the row already read. Items whose
 * unit-equivalent text has no separator are collected and reported in one message box after the
 * reader is closed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.ServiceProcess;
using System.Windows.Forms;
using SelveLor.Global;
using SelveLor.Classes.Database;
using Ionic.Zip;
using SelveLor.Welcome.Globals;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    public partial class Money : ICloneable
    {

        /// <summary>
        /// عند إضافة صف واحد انسخ الدالة وغير ما هو موجود
        /// </summary>
        public static double[] AddInvoicesToNewReport3(string AccountID, string DateFrom, string DateTo,
                                                 double PrevSumIn, double PrevSumOut,
                                                 DataTable dt, string CurrVal, string CurrId, string PrjId, bool SpecOrderBy, string SrchStr, string langid = "")
        {
            // d[0] accumulates the credit column (moneypos) and d[1] the debit column (moneyneg),
            // starting from the totals passed in. Every balance shown is d[0] - d[1], so PrevSumIn
            // 1000 and PrevSumOut 400 start the balance at 600. The array is returned so the
            // caller gets the closing sums.
            double[] d = new double[2];
            d[0] = PrevSumIn;
            d[1] = PrevSumOut;

            MySql.Data.MySqlClient.MySqlDataReader dr;

            // Maintenance invoices keyed by maintenance id. Each value is split on '|' below: its
            // first part is shown in the date column and its second is parsed as an amount, so
            // entries of Maint money records can list them.
            var maintInv = Invoices.AllInvoicesByMaintenanceIdDic();
            Dictionary<string, string> iSerial = new Dictionary<string, string>();
            // When unit equivalents are on, item rows show the quantity and price in the selected
            // unit instead of the base unit.
            var IEquiv = SystemOptions.GetVal("Items-Unit-Equivalent").Equals("Y");
            var IS_Shosses = Functions.GetVal2("itemid","items","itemtype like '%Shoes%'") != "";
            // The serial lookup is filled only when account serials are enabled. Otherwise it
            // stays empty, every serial-number lookup below misses, and the note from
            // addThingsToNote is kept.
            if(Vars.AccountMoneySerial) iSerial = ItemSerial.GetItemserialForAccBtDates(AccountID, DateFrom, DateTo);
            
            // The loop reads columns by index: 0 description, 2 date, 3/4 converted credit/debit,
            // 11 invoice id, 13 invoice type, 14 detail type, 33 money type, 34 money id and 40
            // the '2'-type flag. Adding or moving a select item shifts every later index. Amounts
            // are divided by the record's own rate when it is already in CurrId, and by CurrVal
            // otherwise, e.g. moneypos 150 at rate 1.5 gives 100.
            MySQLClass.cmd1.CommandText = " SELECT CONCAT(IF(m.MoneyString LIKE 'سند قبض' || m.MoneyString LIKE 'سند صرف',CONCAT(m.MoneyString,' رقم ',m.TYPECNTR,' '),m.MoneyString),IF(m.currid != @CurrId, CONCAT(' - ' , curr.currstring , ' (' , m.currval,')'),'')) AS Rs1, " + Environment.NewLine +
                @" m.MoneyNotes2,m.MoneyDate ,IF(m.Currid=@CurrId,d.MoneyPos/m.currval,d.MoneyPos/@CurrVal),IF(m.Currid=@CurrId,d.MoneyNeg/m.currval,d.MoneyNeg/@CurrVal), " + Environment.NewLine +
                @"  IF(d.MoneyDetType = 'Cash','نقداً',IF(d.MoneyDetType = 'DisCount','خصم',IF(d.MoneyDetType = 'Checks','شيكات',m.MoneyString))), " + Environment.NewLine +
                @" '',IFNULL(d.Checks,0),IFNULL(it.ItemString,''), " + Environment.NewLine +
                @" IF(m.Currid=@CurrId,IFNULL(id.Price,0)/m.currval,IFNULL(id.Price,0)/@CurrVal),IFNULL(id.Quantity,0),IFNULL(d.theInvoiceId,0),IF(m.Currid=@CurrId,i.totvalue/m.currval,i.totvalue/@CurrVal)," + Environment.NewLine +
                @" IFNULL(i.invoicetype,''),IFNULL(d.MoneyDetType,'0'), " + (SystemOptions.GetVal("Invoice-Note-Account-Money").Equals("Y") ? " IFNULL(i.InvoiceNote,'') " : "''") + " ,IFNULL(it.ItemType,''),IFNULL(id.Col5,''),IFNULL(id.col4,'0'), IFNULL(id.theitemid,''), IFNULL(id.detid,''),IFNULL(id.spcol7,''),IFNULL(id.spcol8,''),IFNULL(id.spcol9,''),IFNULL(id.col2,'0'), " + Environment.NewLine +
                @" IFNULL(id.Price/(1+(SELECT moneypos FROM moneydet WHERE moneydettype = 'C' AND theinvoiceid = invoiceid AND moneypos != 0 LIMIT 1)/totvalue),0) AS 'InvCostIdx25', " + Environment.NewLine +  // إجمالي التكلفة, لذا يجب استخراج الضريبة وقسمة قيمة الفاتورة عليها في حالة وجود ضريبة
                @" '' AS '26','' AS '27','' AS '28','' AS '29','' AS '30', " + Environment.NewLine +
                @" (SELECT SUM(IF(m.Currid=@CurrId,moneypos/m.currval,moneypos/@CurrVal)) FROM moneydet WHERE moneyid = d.moneyid AND theaccountid = d.theaccountid LIMIT 1) AS '31',(SELECT SUM(IF(m.Currid=@CurrId,moneyneg/m.currval,moneyneg/@CurrVal)) FROM moneydet WHERE moneyid = d.moneyid AND theaccountid = d.theaccountid LIMIT 1) AS '32',m.moneytype AS '33',m.moneyid as '34', " + Environment.NewLine +
                @" IFNULL(mnew.itemstring,'') AS '35',IFNULL(mnew.itemserial,'') AS '36',IFNULL(mnew.status,'') AS '37',IFNULL(cnew.Resourcestring,'') AS '38',IFNULL(cnew.status,'') AS '39', " + Environment.NewLine +
                @" IF(moneydettype LIKE '2%' AND NOT ISNULL(id.detid),TRUE,FALSE) AS '40', " +
                (Vars.ITQAN2024 ? " IFNULL(ieq.itemunit,'') " : @" IF(id.spcol7 LIKE 'IEU%',IFNULL((SELECT itemunit FROM itemunitequivalent AS ieq WHERE ieq.id = id.spcol8 LIMIT 1),''),'') ") + @" AS '41', " + Environment.NewLine +
                @" IFNULL(" + (Vars.ITQAN2024 ? "ABS(ieq.quantity)" : "id.spcol7") + @",'IEU█x') AS '42',IFNULL(" + (Vars.ITQAN2024 ? "ABS(id.quantity/ieq.quantity)" : "id.spcol9") + @",'') AS '43',id.col1 AS '44',id.col2 AS '45',id.col3 AS '46',IF(d.MoneyDetString = '','',d.MoneyDetString) AS '47',id.size,id.color,id.tsize,id.tqnts,IFNULL(id.Col6,'') AS '52', " + Environment.NewLine +
                @" IFNULL(mnew.maintenanceid,0) AS '53' " + Environment.NewLine +
                @" FROM moneydet AS d " + Environment.NewLine +
                @" JOIN money AS m ON d.MoneyId = m.MoneyId " + Environment.NewLine +
                @" JOIN currency AS curr ON curr.currid = m.currid " + Environment.NewLine +
                @" LEFT JOIN invoices AS i ON i.InvoiceId=d.theInvoiceId " + Environment.NewLine +
                @" LEFT JOIN invoicesdet AS id ON id.theInvoiceId=i.InvoiceId " + Environment.NewLine +
                @" LEFT JOIN items AS it ON it.ItemId=id.theItemId " + Environment.NewLine +
                @" LEFT JOIN maintenancenew as mnew on mnew.moneyid = m.moneyid " + Environment.NewLine +
                @" LEFT JOIN maintenancecar as cnew on cnew.moneyid = m.moneyid " + Environment.NewLine +
                (Vars.ITQAN2024 ? @" LEFT JOIN itemunitequivalent AS ieq ON ieq.id = id.UnitId " : "") +
                @" WHERE d.theAccountId = @AccountID " + Environment.NewLine +
                @" AND DATE(m.MoneyDate) BETWEEN @DateFrom AND @DateTo " + Environment.NewLine +
                @" AND IFNULL(i.maintenanceid,0) = 0 " + /* To Show Maintenances Separately */ @" AND IF(m.moneytype != 'Maint' AND m.moneytype != 'ByHand',( d.MoneyPos != 0 OR d.MoneyNeg != 0 OR d.theinvoiceid != 0), TRUE)" +
                @"AND IFNULL(it.ItemType,'') != 'b_al' " + Environment.NewLine +  // أنواع المواد التي لا نريدها في التقرير، وهي المواد المصنعة التي تحقق أرباح خصم لذا نلغيها لأنها وهمية
                (Vars.Invoice_Zero ? "" : " AND IFNULL(i.totvalue,'-1') != 0 ") + Environment.NewLine +  // عدم إظهار الفواتير الصفرية
                @" AND IF(moneydettype = 'dofaaAcc' AND NOT ISNULL(id.detid),id.detid =1,TRUE) " + Environment.NewLine +  // لمنع التكرار من أجل فاتورة شراء نقدية
                @" AND IF(moneydettype = 'dofaaBox' AND NOT ISNULL(id.detid),id.detid =1,TRUE) " + Environment.NewLine +  // لمنع التكرار من أجل فاتورة شراء نقدية
                @" AND IF(moneydettype = 'C' AND NOT ISNULL(id.detid),id.detid =1,TRUE)  " + Environment.NewLine +   // لطباعة التكلفة في الفواتير الخاصة
                @" AND IF(moneydettype LIKE '2%' AND NOT ISNULL(id.detid),IF(m.moneytype LIKE 'Invoice_B%' || m.moneytype LIKE 'Invoice_RS%',d.detid = 2,d.detid = 4),TRUE) " + /*2 Money IN | 4 Money Out*/
                " AND IF((m.moneytype = 'MoneyIn' OR m.moneytype = 'MoneyOut') AND d.theinvoiceid != 0,id.detid = 1,TRUE) " + Environment.NewLine + // لعدم طباعة أكثر من صف عند إنشاء الصرف عن فاتورة شراء
                (Vars.Invoice_Zero ? "" : " AND (m.moneytype NOT LIKE 'Invoice_%' OR IFNULL(i.totvalue,-5) != 0) " + Environment.NewLine ) +  // عدم إظهار الفواتير الصفرية
                (string.IsNullOrWhiteSpace(PrjId) ? "" : " AND m.moneyprjid = @PrjId ") + Environment.NewLine +
                (string.IsNullOrWhiteSpace(SrchStr) ? "" : " HAVING Rs1 LIKE CONCAT('%', @SrchStr, '%') ") +  Environment.NewLine +
                @" ORDER BY " + (SpecOrderBy ? " m.moneytype ASC," : " ") + "DATE_FORMAT(m.MoneyDate, '%Y-%m-%d') ASC,m.MoneyId ASC,d.MoneyDetType ASC" + (IS_Shosses ? ",id.detid" : ",id.detid") + ";";
            // cmd1 is a static command object, so parameters left from an earlier use are cleared
            // before binding this query's. PrjId and SrchStr are bound even when the text does not
            // reference them.
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@CurrId", CurrId);
            MySQLClass.cmd1.Parameters.AddWithValue("@CurrVal", CurrVal);
            MySQLClass.cmd1.Parameters.AddWithValue("@AccountID", AccountID);
            MySQLClass.cmd1.Parameters.AddWithValue("@DateFrom", DateFrom);
            MySQLClass.cmd1.Parameters.AddWithValue("@DateTo", DateTo);
            MySQLClass.cmd1.Parameters.AddWithValue("@PrjId", PrjId);
            MySQLClass.cmd1.Parameters.AddWithValue("@SrchStr", SrchStr);
            // Several filters limit duplicates. dofaa, C, and MoneyIn/MoneyOut-with-invoice
            // details keep only the invoice line with detid 1. '2'-type details keep detail 2 for
            // Invoice_B/Invoice_RS and 4 otherwise. Rows with zero credit, debit and invoice are
            // dropped except for Maint and ByHand. When SrchStr is given, HAVING matches it
            // against the built description Rs1.
            dr = MySQLClass.cmd1.ExecuteReader();

            // ss3 holds the detail type last written for the current invoice, so a change of type
            // inside the same invoice triggers a subtotal row. ss5 collects the item names and
            // invoice numbers reported at the end.
            string aa = "", bb, cc, curInvMoneyTyp = "", curInvType = "", ss1 = "", ss2 = "", mi = "", itemnote, curitemtype = "", itemsq = "";
            string ss3 = "", ss4 = "", ss5 = "";
            double CryTot, itemQty, CryDebit, CryCredit;
            // PrevInvNo is the invoice whose lines are being listed. PrevmoneyId is the money
            // record of the previously processed row, used to write a voucher header only once per
            // voucher.
            long InvNo, PrevInvNo = 0, moneyid, PrevmoneyId = 0;
            // While add is true, the next row is treated as a continuation of the invoice in
            // PrevInvNo instead of a new entry.
            bool add = false;    //Detailed Invoice
            // Set when a Sell entry is written with a numeric detail type other than "1". The next
            // change of invoice then keeps PrevInvNo instead of zeroing it, and clears this flag.
            bool postdated = false;   //شيك آجل

            try
            {
            while (dr.Read())
            {
                // Re-entry point for the shoe-set read-ahead. The reader is already on a new row,
                // so control jumps here instead of calling Read again, which would skip that row.
                REPEAT:
                aa = "";
                bb = "";
                ss1 = "";
                ss2 = "";
                ss4 = "";
                cc = dr.GetDateTime(2).ToString(GlobalVars.DateOnlyFormat);
                CryCredit = dr.GetDouble(3);
                CryDebit = dr.GetDouble(4);
                InvNo = dr.GetInt64(7);
                // Column 40 is true for '2'-type details that have invoice lines. Their amounts
                // are replaced by the sums of all this money record's details for this account
                // (columns 31 and 32).
                if (dr.GetBoolean(40))
                {
                    CryCredit = dr.GetDouble(31);
                    CryDebit = dr.GetDouble(32);
                }
                moneyid = dr.GetInt64(34);
                curInvMoneyTyp = dr.GetValue<string>(33);
                CryTot = 0;
                itemQty = 0;
                itemsq = "";
                ss1 = "";
                ss2 = "";
                itemnote = "";
                curitemtype = "";
                OrdersDet OrderExtra = new OrdersDet();

                // Any failure while reading the extra line fields is swallowed, so the row is
                // still printed. Fields not yet set keep whatever a new OrdersDet starts with.
                try
                {
                    OrderExtra.Col1 = dr.GetDouble(44);
                    OrderExtra.Col2 = dr.GetDouble(45);
                    OrderExtra.Col3 = dr.GetDouble(46);
                    OrderExtra.Col4 = dr.GetDouble(18);
                    OrderExtra.Col5 = dr.GetValue<string>(17);
                    OrderExtra.Col6 = dr.GetValue<string>(52);
                    OrderExtra.SPCol7 = dr.GetValue<string>(42);
                    OrderExtra.SPCol8 = dr.GetValue<string>(22);
                    OrderExtra.SPCol9 = dr.GetValue<string>(43);
                    OrderExtra.Size = dr.GetValue<string>(dr.GetOrdinal("size"));
                    OrderExtra.Color = dr.GetValue<string>(dr.GetOrdinal("color"));
                    OrderExtra.tSize = dr.GetValue<string>(dr.GetOrdinal("tsize"));
                    OrderExtra.tQnts = dr.GetValue<string>(dr.GetOrdinal("tqnts"));
                }
                catch(Exception eex) { }

                if (!curInvMoneyTyp.StartsWith("Invoice")) add = false;  //Just because of a bug in DetFat not repeating here
                if (add)
                {
                    // Column 11 is the linked invoice id; zero means no invoice, which ends detail
                    // mode below.
                    InvNo = dr.GetInt64(11);
                    if (InvNo != 0)
                    {
                        // Same invoice as the previous row: the row is either another payment part
                        // (subtotal row) or another item line.
                        if (PrevInvNo == InvNo)
                        {
                            mi = dr.GetValue<string>(14);
                            // For Sell invoices, a new non-empty detail type writes a subtotal row
                            // and adds its amounts to the running totals. A non-numeric type gets
                            // a localized suffix: one label for "C" and another for any other
                            // text.
                            if (curInvType.Equals("Sell") && !ss3.Equals(mi) && !mi.Equals(""))
                            {
                                //Calculate Total and Insert SubTotal Row
                                ss3 = mi;
                                d[0] += CryCredit;
                                d[1] += CryDebit;
                                aa = dr.GetValue<string>(0);
                                bb = dr.GetValue<string>(1);
                                if (!bb.Trim().Equals(""))
                                    aa = aa + " - " + bb;

                                if (!(dr.GetValue<string>(15).Equals("")))
                                    aa = aa + " - " + dr.GetValue<string>(15);
                                int typenum;
                                if (!int.TryParse(mi, out typenum))
                                {
                                    if (mi.Equals("C"))
                                        aa = aa + " - (" + Functions.getLangStr("ByHandOut") + ")";
                                    else
                                        aa = aa + " - (" + Functions.getLangStr("Dof3a") + ")";
                                }
                                // Kind "2" marks an entry row with amounts and a balance; the last
                                // column keeps the money id on the row.
                                dt.Rows.Add(aa, cc, CryCredit.ToString("0.00"), CryDebit.ToString("0.00"), TotalFormat(d[0] - d[1]), "2", "", "", "", "", "", "", "", "", moneyid);
                            }
                            // For Buy invoices, a new non-numeric detail type gives a subtotal
                            // row. A new numeric type ends detail mode, so the !add block below
                            // writes the row as a fresh entry.
                            if (curInvType.Equals("Buy") && !ss3.Equals(mi) && PrevInvNo == InvNo)
                            {
                                if (!int.TryParse(mi, out int samNo))
                                {
                                    //Calculate Total and Insert SubTotal Row
                                    ss3 = mi;
                                    d[0] += CryCredit;
                                    d[1] += CryDebit;
                                    aa = dr.GetValue<string>(0);
                                    bb = dr.GetValue<string>(1);
                                    if (!bb.Trim().Equals(""))
                                        aa = aa + " - " + bb;

                                    if (!(dr.GetValue<string>(15).Equals("")))
                                        aa = aa + " - " + dr.GetValue<string>(15);
                                    if (mi.Equals("C"))
                                        aa = aa + " - (" + Functions.getLangStr("ByHandOut") + ")";
                                    else
                                        aa = aa + " - (" + Functions.getLangStr("Dof3a") + ")";
                                    dt.Rows.Add(aa, cc, CryCredit.ToString("0.00"), CryDebit.ToString("0.00"), TotalFormat(d[0] - d[1]), "2", "", "", "", "", "", "", "", "", moneyid);
                                }
                                else
                                    add = false;
                            }
                            else
                                if (!curInvType.Equals("Sell") || mi.Equals("1"))
                            {
                                // Item line. The query joins the invoice lines to every detail of
                                // the invoice, so each line comes back once per detail type. Buy
                                // and other invoices list every row, while Sell lists only rows
                                // whose detail type is "1".
                                ss1 = dr.GetValue<string>(8);
                                CryTot = dr.GetDouble(9);
                                // Column 25 is the line price divided by 1 + tax/total, with the
                                // tax taken from the invoice's 'C' detail. For example, price 110
                                // with tax 10 on a total of 100 gives 110 / 1.1 = 100. It is 0
                                // when the invoice has no such detail, and then the converted
                                // price from column 9 is kept.
                                var dPrice2 = dr.GetDouble(25);
                                if (dPrice2 != 0) CryTot = dPrice2;
                                itemQty = Math.Abs(dr.GetDouble(10));
                                curitemtype = dr.GetValue<string>(16);
                                // tot uses the price and quantity before any unit conversion, so
                                // it stays the line total. Price 2.5 × quantity 24 = 60; with an
                                // equivalent of 12 and column 43 giving 2, the row shows 2 × 30 =
                                // 60.
                                double tot = CryTot * itemQty;
                                if (IEquiv)
                                {
                                    double eqval = 1;
                                    // TryParse leaves itemQty at 0 when column 43 is not a number.
                                    double.TryParse(dr.GetValue<string>(43), out itemQty);

                                    // In ITQAN2024 mode column 42 is the unit's quantity.
                                    // Otherwise it is the spcol7 text, or the query's fallback
                                    // text when null, and the factor is the part after the first
                                    // GlobalVars.SEP.
                                    var itun = dr.GetValue<string>(42);
                                    if (Vars.ITQAN2024) double.TryParse(itun, out eqval);
                                    else
                                    {
                                        // Without a separator the factor falls back to 1, and the
                                        // item and invoice are noted for the warning shown after
                                        // the loop.
                                        if(!itun.Contains(GlobalVars.SEP))
                                        {
                                            eqval = 1;
                                            ss5 += ss1 + " inv " + InvNo + Environment.NewLine;
                                        }
                                        else double.TryParse(itun.Split(GlobalVars.SEP)[1], out eqval);
                                    }
                                        
                                    // For example, price 2.5 with factor 12 gives 30.00.
                                    CryTot = Math.Round(CryTot * eqval, 2);
                                }
                                itemnote = addThingsToNote(langid, curitemtype, OrderExtra, dr.GetValue<string>(41));
                                // Vegetable-market items take their line total from column 18
                                // (col4), parsed with double.Parse. Text there that is not a
                                // number throws out of the method after the finally block closes
                                // the reader.
                                if (curitemtype.StartsWith("a_VegetableMarket"))
                                {
                                    tot = double.Parse(dr.GetValue<string>(18));
                                }
                                else if (curitemtype.StartsWith("a_SerialNumber"))
                                {
                                    ss2 = dr.GetValue<string>(19);  // itemserial
                                    ss4 = dr.GetValue<string>(20);  // detid
                                    // The serial lookup key is the invoice id, column 20 (detid)
                                    // and column 19, joined by '|'.
                                    ss2 = InvNo + "|" + ss4 + "|" + ss2;
                                    if (iSerial.ContainsKey(ss2))
                                        itemnote = iSerial[ss2];
                                    // Several serials joined by commas go into the sub-list
                                    // column, marked "s", instead of the note.
                                    if (itemnote.Contains(","))
                                    {
                                        itemsq = itemnote;
                                        itemnote = "";
                                    }
                                } 
                                else if (curitemtype.StartsWith("a_Shoes"))
                                {
                                    var curItem = dr.GetValue<string>(18) + OrderExtra.Color + OrderExtra.tSize + OrderExtra.tQnts;
                                    var curBeyan = dr.GetValue<string>(0);
                                    // A shoe set is spread over rows that differ only in size.
                                    // They are merged into one item line with the quantities
                                    // summed and a "quantity-size" list.
                                    if (OrderExtra.Color.Contains(Functions.getLangStr("ShoesSet")))
                                    {
                                        //Set
                                        itemsq = Math.Abs(dr.GetDouble(10)) + "-" + OrderExtra.Size + "      ";
                                        var subAdded = false;
                                        // Reads ahead while rows have the same description and the
                                        // same col4, color, tsize and tqnts. For example, 2 pairs
                                        // of size 40 and 3 of size 41 become quantity 5 with the
                                        // list "2-40 3-41", padded with spaces.
                                        while (dr.Read())
                                        {
                                            if (dr.GetValue<string>(0) == curBeyan && curItem.Equals(dr.GetValue<string>(18) + dr.GetValue<string>(dr.GetOrdinal("color")) + dr.GetValue<string>(dr.GetOrdinal("tsize")) + dr.GetValue<string>(dr.GetOrdinal("tqnts"))))
                                            {
                                                itemQty += Math.Abs(dr.GetDouble(10));
                                                itemsq += Math.Abs(dr.GetDouble(10)) + "-" + dr.GetValue<string>(dr.GetOrdinal("size")) + "      ";
                                            }
                                            else
                                            {
                                                // The first non-matching row ends the set. The
                                                // merged line is written and, with add still true,
                                                // control returns to REPEAT to handle that row
                                                // without another Read.
                                                if (!string.IsNullOrWhiteSpace(ss1))
                                                {
                                                    subAdded = true;
                                                    dt.Rows.Add(ss1, itemQty.ToString("0.00"), CryTot.ToString("0.00"), (itemQty * CryTot).ToString("0.00") + "   ", itemnote, "1", "s", itemsq, "", "", "", "", "", "", moneyid);
                                                }
                                                add = true; goto REPEAT;
                                            }
                                        }
                                        // Reached only when the reader ran out inside the set. The
                                        // line is written here and AFTERALL skips the rest of the
                                        // body, after which the outer Read returns false.
                                        if(!subAdded && !string.IsNullOrWhiteSpace(ss1)) dt.Rows.Add(ss1, itemQty.ToString("0.00"), CryTot.ToString("0.00"), (itemQty * CryTot).ToString("0.00") + "   ", itemnote, "1", "s", itemsq, "", "", "", "", "", "", moneyid);
                                        goto AFTERALL;
                                    }
                                }
                                // Kind "1" marks an item line: name, quantity, price, total and
                                // note, with "s" and the sub-list when serials were collected.
                                if (!string.IsNullOrWhiteSpace(ss1)) dt.Rows.Add(ss1, itemQty.ToString("0.00"), CryTot.ToString("0.00"), (tot).ToString("0.00") + "   ", itemnote, "1", string.IsNullOrWhiteSpace(itemsq) ? "" : "s", itemsq, "", "", "", "", "", "", moneyid);
                            }
                        }
                        else
                        {
                            // A row of a different invoice ends detail mode; the !add block then
                            // writes it as a new entry.
                            if (!postdated)
                                PrevInvNo = 0;
                            else
                                postdated = false;
                            add = false;
                        }
                    }
                    else { add = false; }
                }

                // Writes a new entry: either a plain voucher detail or the header of an invoice
                // whose lines may follow.
                if (!add)
                {
                    aa = dr.GetValue<string>(0);
                    bb = dr.GetValue<string>(1);
                    if (!bb.Trim().Equals(""))
                        aa = aa + " - " + bb;

                    InvNo = dr.GetInt64(11);   // رقم الفاتورة بحالة كونها فاتورة بيع أو شراء مكثفة.
                    // Only Invoice money types are shown as invoices. Other types linked to an
                    // invoice, such as MoneyIn or MoneyOut made for one, are written as plain
                    // entries.
                    if (!curInvMoneyTyp.StartsWith("Invoice"))
                        InvNo = 0;

                    if (InvNo != 0)
                    {
                        if (!(dr.GetValue<string>(15).Equals("")))
                            aa = aa + " - " + dr.GetValue<string>(15);
                        dt.Rows.Add("", "", "", "", "", "2");   // لعدم دخول هذا الصف تجميع الإجمالي
                        // Invoice type, detail type and invoice id are kept for the following rows
                        // of the same invoice.
                        curInvType = dr.GetValue<string>(13);
                        mi = dr.GetValue<string>(14);
                        d[0] += CryCredit;
                        d[1] += CryDebit;
                        ss3 = mi;
                        PrevInvNo = InvNo;
                        // Non-Sell invoices and Sell rows of detail type "1" get a header. A
                        // numeric detail type makes it a detailed invoice whose first line comes
                        // from this row; a non-numeric one gives only a labelled summary row.
                        if (!curInvType.Equals("Sell") || mi.Equals("1"))
                        {
                            int typenum;
                            if (!int.TryParse(mi, out typenum))
                            {
                                if (mi.Equals("C"))
                                    aa = aa + " - (" + Functions.getLangStr("ByHandOut") + ")";
                                else
                                    aa = aa + " - (" + Functions.getLangStr("Dof3a") + ")";
                                dt.Rows.Add(aa, cc, CryCredit.ToString("0.00"), CryDebit.ToString("0.00"), TotalFormat(d[0] - d[1]), "2", "", "", "", "", "", "", "", "", moneyid);
                            }
                            else //A Sell Detailed
                            {
                                ss1 = dr.GetValue<string>(8);
                                // Kind "3" marks a header followed by item lines; without an item
                                // name it stays a plain "2" row.
                                dt.Rows.Add(aa, cc, CryCredit.ToString("0.00"), CryDebit.ToString("0.00"), TotalFormat(d[0] - d[1]), (string.IsNullOrWhiteSpace(ss1)? "2" : "3"), "", "", "", "", "", "", "", "", moneyid);
                                CryTot = dr.GetDouble(9);
                                var dPrice2 = dr.GetDouble(25);
                                if (dPrice2 != 0) CryTot = dPrice2;
                                itemQty = Math.Abs(dr.GetDouble(10));   // الكمية
                                curitemtype = dr.GetValue<string>(16);
                                double tot = CryTot * itemQty;
                                // Same unit conversion as for continuation lines above: quantity
                                // from column 43, price times the factor from column 42.
                                if (IEquiv)
                                {
                                    double.TryParse(dr.GetValue<string>(43), out itemQty);

                                    double eqval;
                                    var itun = dr.GetValue<string>(42);
                                    if (Vars.ITQAN2024) double.TryParse(itun, out eqval);
                                    else
                                    {
                                        if(!itun.Contains(GlobalVars.SEP))
                                        {
                                            eqval = 1;
                                            ss5 += ss1 + " inv " + InvNo + Environment.NewLine;
                                        } 
                                        else double.TryParse(itun.Split(GlobalVars.SEP)[1], out eqval);
                                    }
                                       
                                    CryTot = Math.Round(CryTot * eqval, 2);
                                }
                                itemnote = addThingsToNote(langid, curitemtype, OrderExtra, dr.GetValue<string>(41));  // السعر في التعبئة 1
                                if (dr.GetValue<string>(16).Contains("a_VegetableMarket"))
                                    tot = double.Parse(dr.GetValue<string>(18));  //BarCode إجمالي النقود لأصناف السوق, هنا نبقيها هكذا لأنها كانت مهملة, وهي موجودة في عمود
                                else if (curitemtype.StartsWith("a_SerialNumber"))
                                {
                                    ss2 = dr.GetValue<string>(19);  // itemserial
                                    ss4 = dr.GetValue<string>(20);  // detid
                                    ss2 = InvNo + "|" + ss4 + "|" + ss2;
                                    if (iSerial.ContainsKey(ss2))
                                        itemnote = iSerial[ss2];
                                    if (itemnote.Contains(","))
                                    {
                                        itemsq = itemnote;
                                        itemnote = "";
                                    }
                                }
                                else if (curitemtype.StartsWith("a_Shoes"))
                                {
                                    var curItem = dr.GetValue<string>(18) + OrderExtra.Color + OrderExtra.tSize + OrderExtra.tQnts;
                                    var curBeyan = dr.GetValue<string>(0);
                                    if (OrderExtra.Color.Contains(Functions.getLangStr("ShoesSet")))
                                    {
                                        //Set
                                        itemsq = Math.Abs(dr.GetDouble(10)) + "-" + OrderExtra.Size + "      ";
                                        var firstSub = false;
                                        // Same read-ahead grouping as for continuation lines; the
                                        // rows written here carry no money id column.
                                        while (dr.Read())
                                        {
                                            if (dr.GetValue<string>(0) == curBeyan && curItem.Equals(dr.GetValue<string>(18) + dr.GetValue<string>(dr.GetOrdinal("color")) + dr.GetValue<string>(dr.GetOrdinal("tsize")) + dr.GetValue<string>(dr.GetOrdinal("tqnts"))))
                                            {
                                                itemQty += Math.Abs(dr.GetDouble(10));
                                                itemsq += Math.Abs(dr.GetDouble(10)) + "-" + dr.GetValue<string>(dr.GetOrdinal("size")) + "      ";
                                            }
                                            else
                                            {
                                                if (!string.IsNullOrWhiteSpace(ss1))
                                                {
                                                    firstSub = true;
                                                    dt.Rows.Add(ss1, itemQty.ToString("0.00"), CryTot.ToString("0.00"), (itemQty * CryTot).ToString("0.00") + "   ", itemnote, "1", "s", itemsq);
                                                }
                                                add = true; goto REPEAT;
                                            }

                                        }
                                        if (!firstSub && !string.IsNullOrWhiteSpace(ss1)) dt.Rows.Add(ss1, itemQty.ToString("0.00"), CryTot.ToString("0.00"), (itemQty * CryTot).ToString("0.00") + "   ", itemnote, "1", "s", itemsq);
                                        goto AFTERALL;
                                    }
                                }
                                if (!string.IsNullOrWhiteSpace(ss1)) dt.Rows.Add(ss1, itemQty.ToString("0.00"), CryTot.ToString("0.00"), (tot).ToString("0.00") + "   ", itemnote, "1", string.IsNullOrWhiteSpace(itemsq) ? "" : "s", itemsq, "", "", "", "", "", "", moneyid);
                                add = true; //No subTotal line here
                            }
                        }
                        else if (curInvType.Equals("Sell"))
                        {
                            int typenum;
                            // Sell rows with a detail type other than "1". Non-numeric types give
                            // a labelled summary row. Numeric ones give a plain row, start detail
                            // mode so later rows of the invoice are read as its lines, and set
                            // postdated.
                            if (!int.TryParse(mi, out typenum))
                            {
                                if (mi.Equals("C"))
                                    aa = aa + " - (" + Functions.getLangStr("ByHandOut") + ")";
                                else
                                    aa = aa + " - (" + Functions.getLangStr("Dof3a") + ")";
                                dt.Rows.Add(aa, cc, CryCredit.ToString("0.00"), CryDebit.ToString("0.00"), TotalFormat(d[0] - d[1]), "2", "", "", "", "", "", "", "", "", moneyid);
                            }
                            else
                            {
                                dt.Rows.Add(aa, cc, CryCredit.ToString("0.00"), CryDebit.ToString("0.00"), TotalFormat(d[0] - d[1]), "2", "", "", "", "", "", "", "", "", moneyid);
                                add = true;
                                postdated = true;
                            }
                        }
                    }
                    else
                    { 
                        // For cheque commission entries the description is cut to start at that
                        // text, dropping whatever precedes it.
                        if (aa.Contains("عمولة شيك"))
                            aa = aa.Substring(aa.IndexOf("عمولة شيك"));
                        // bb becomes the localized detail type (cash, discount, cheques, otherwise
                        // the money string) and labels the per-detail rows below.
                        bb = dr.GetValue<string>(5);

                        // First detail of a new voucher: a kind "7" separator, then for MoneyIn
                        // and MoneyOut a kind "5" row with the voucher's total for this account.
                        // Its balance already includes that total, so a balance of 500 and a debit
                        // total of 200 show 300. The details below then add their own amounts to
                        // d.
                        if (moneyid != PrevmoneyId)
                        {
                            dt.Rows.Add("", "", "", "", "", "7");
                            if (curInvMoneyTyp.Equals(Enums.MoneyType.MoneyIn.ToString()))
                                dt.Rows.Add(aa, cc, "0.0", dr.GetDouble(32).ToString("0.00"), TotalFormat(d[0] - d[1] - dr.GetDouble(32)), "5", "", "", "", "", "", "", "", "", moneyid);
                            else if (curInvMoneyTyp.Equals(Enums.MoneyType.MoneyOut.ToString()))
                                dt.Rows.Add(aa, cc, dr.GetDouble(31).ToString("0.00"), "0.0", TotalFormat(d[0] - d[1] + dr.GetDouble(31)), "5", "", "", "", "", "", "", "", "", moneyid);
                        }
                        // Every plain detail updates the running totals, whether or not it gets
                        // its own row below.
                        d[0] += CryCredit;
                        d[1] += CryDebit;
                        // Cheque transfer records get a fixed label instead of the detail type.
                        if (curInvMoneyTyp.Equals(Enums.MoneyType.MoneyChckB.ToString()))
                            bb = "نقل شيك";
                        if (curInvMoneyTyp.Equals(Enums.MoneyType.Production.ToString()) && !dr.GetValue<string>(47).Trim().Equals(""))
                            bb += " - " + dr.GetValue<string>(47);
                        // ByHand, EmpSalary and Production details show as full rows with amounts
                        // and balance.
                        if (curInvMoneyTyp.Equals(Enums.MoneyType.ByHand.ToString()) || curInvMoneyTyp.Equals(Enums.MoneyType.EmpSalary.ToString()) ||
                            curInvMoneyTyp.Equals(Enums.MoneyType.Production.ToString()))
                            dt.Rows.Add(aa, cc, CryCredit.ToString("0.00"), CryDebit.ToString("0.00"), TotalFormat(d[0] - d[1]), "2", "", "", "", "", "", "", "", "", moneyid);
                        else if (curInvMoneyTyp.Equals(Enums.MoneyType.MaintCar.ToString()))
                            dt.Rows.Add(aa, cc, CryCredit.ToString("0.00"), CryDebit.ToString("0.00"), TotalFormat(d[0] - d[1]), "2", "s", "اسم السيارة : " + dr.GetValue<string>(38) + "  **  الحالة : " + dr.GetValue<string>(39), "", "", "", "", "", "", moneyid);
                        else if (curInvMoneyTyp.Equals(Enums.MoneyType.Maint.ToString()))
                        {
                            // Maintenance entries also carry the item, serial and status in the
                            // sub-list column.
                            dt.Rows.Add(aa, cc, CryCredit.ToString("0.00"), CryDebit.ToString("0.00"), TotalFormat(d[0] - d[1]), "2", "s",
                                    "اسم الصنف : " + dr.GetValue<string>(35) + "  **  السيريال : " + dr.GetValue<string>(36) + "  **  الحالة : " + dr.GetValue<string>(37), "", "", "", "", "", "", moneyid);

                            // Column 53 is the maintenance id. Each linked maintenance invoice is
                            // added to the credit total and listed, numbered from 1, with only its
                            // own amount in that row's balance column.
                            if (maintInv.ContainsKey(dr.GetValue<string>(53)))
                            {
                                int cntr = 1;
                                foreach (var val in maintInv[dr.GetValue<string>(53)])
                                {
                                    var spl = val.Split('|');
                                    // double.Parse throws if the amount part of the entry is not a
                                    // number.
                                    d[0] += double.Parse(spl[1]);
                                    dt.Rows.Add($"{cntr++}. فواتير صيانة", spl[0], double.Parse(spl[1]).ToString("0.00"), "0.00", TotalFormat(double.Parse(spl[1])), "2", "", "", "", "", "", "", "", "", moneyid);
                                }
                            }
                        }
                        else if (CryCredit != 0)
                            dt.Rows.Add(bb, cc, "-", "-", "-", "7", "-", CryCredit.ToString("0.00"), "", "", "", "", "", "", moneyid);   //7 علشان يظهر الخلفية في النهاية, يجب أن يكون أمامه حرف
                        else if (CryDebit != 0)
                            dt.Rows.Add(bb, cc, "-", "-", "-", "7", "-", CryDebit.ToString("0.00"), "", "", "", "", "", "", moneyid);
                    }
                }
                // Skipped by the shoe-set path, which jumps straight to AFTERALL.
                PrevmoneyId = moneyid;
                AFTERALL:;
            }
            }
            finally
            {
                // Closes the reader even when a row throws, because a MySQL connection cannot run
                // another command while a reader is still open on it.
                dr.Close();
            }

            // Lists items whose unit-equivalent text had no separator and were therefore priced
            // with a factor of 1.
            if (!string.IsNullOrWhiteSpace(ss5)) MessageBox.Show("Error " + Environment.NewLine + ss5);

            // The totals now include every amount added above, giving the caller the closing
            // credit and debit sums.
            return d;
        }
    }
}
