/*
 * Builds one account's statement for a date range into a DataTable, and continues the running
 * totals passed in from an earlier period. A single query returns every money detail row of the
 * account, joined to its voucher, invoice lines, checks, banks and maintenance records, and sorted
 * by date and voucher. The loop turns each row into an invoice header, item line, payment line,
 * voucher header or check line. Flags and previous ids carried from one iteration to the next
 * decide whether a row continues an invoice that is already open. Groups from InvoiceReportDofa3
 * are slotted in once the invoice ids pass their keys, and any left over are appended after the
 * reader closes.
 */
using ClientHttpServer.Classes.Database;
using ClientHttpServer.Global;
using ClientHttpServer.Global.Enums;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ClientHttpServer.Classes
{
    public partial class Money : ICloneable
    {
        /// <summary>
        /// Returns three numbers: the accumulated in total, the accumulated out total, and the
        /// summed quantity of the item lines written. Amounts are converted using CurrId and
        /// CurrVal. PrjId and SrchStr narrow the query only when they are not blank, SpecOrderBy
        /// sorts by voucher type before date, and langid is passed on to addThingsToNote. The
        /// longest Add calls pass fifteen values, so dt needs at least fifteen columns or
        /// DataRowCollection.Add throws.
        /// </summary>
        public static double[] AddInvoicesToNewReport2(string AccountID, string DateFrom, string DateTo, double PrevSumIn, double PrevSumOut, DataTable dt, string CurrVal, string CurrId, string PrjId, bool SpecOrderBy, string SrchStr, string langid = "")
        {
            // Indexes 0 and 1 are the running in and out totals, seeded from the previous period,
            // so every balance column equals PrevSumIn minus PrevSumOut plus what this call adds.
            // Index 2 starts at zero and grows only by item quantities.
            var SumInOut = new double[3] { PrevSumIn, PrevSumOut, 0 };
            var itemSerial = new Dictionary<string, string>();
            // Keys are compared with invoice ids. Each value is a list of five-string entries,
            // written out as description, date, in, out, and a last column where other rows carry
            // the money id. The in and out strings are parsed back to doubles when they are added
            // to the totals.
            var dict = InvoiceReportDofa3(AccountID, DateFrom, DateTo);
            // When this option is off the dictionary stays empty, so the serial-number lookups
            // below find nothing and item notes come from addThingsToNote alone.
            if (Vars.AccountMoneySerial)
            {
                itemSerial = ItemSerial.GetItemserialForAccBtDates(AccountID, DateFrom, DateTo);
            }
            // Read once per call. When it is on, item lines replace their quantity with column 42
            // and scale their unit price by the multiplier in column 41.
            bool EquivActive = SystemOptions.GetVal("Items-Unit-Equivalent").Equals("Y");
            bool ContainsShoes = Global.Functions.GetVal2("itemid", "items", "itemtype like '%Shoes%'") != "";
            // Columns are read by ordinal below, so their order must not change: 0 description, 3
            // and 4 the converted in and out sums, 7 the check id, 11 the invoice id, 14 the
            // detail type, 33 and 34 the voucher type and id. The WHERE clause requires invoice
            // line detid 1 for several detail types so one payment is not repeated per line. It
            // also excludes Invoice_ST vouchers and b_al items, and drops zero-total invoices
            // unless Vars.Invoice_Zero is set. Detail id joins the grouping only for ByHand, Money
            // and dofaa rows.
            MySQLClass.cmd1.CommandText =
            " SELECT CONCAT(IF(m.MoneyString LIKE 'سند قبض' || m.MoneyString LIKE 'سند صرف',CONCAT(m.MoneyString,' رقم ',m.TYPECNTR,' '),m.MoneyString),IF(m.currid != @CurrId, CONCAT(' - ' , curr.currstring , ' (' , m.currval,')'),'')) AS Rs1, " + Environment.NewLine +
            " m.MoneyNotes2,m.MoneyDate ,SUM(IF(m.Currid = @CurrId,d.MoneyPos/m.currval,d.MoneyPos/@CurrVal)),SUM(IF(m.Currid=@CurrId,d.MoneyNeg/m.currval,d.MoneyNeg/@CurrVal)), " + Environment.NewLine +
            " IF(d.MoneyDetType = 'Cash','نقداً',IF(d.MoneyDetType = 'DisCount','خصم','-')), " + Environment.NewLine +
            " SUM(IF(m.Currid=@CurrId,IFNULL(c.CheckValue,0)/m.currval,IFNULL(c.CheckValue,0)/@CurrVal)),IFNULL(c.Checkid,0),IFNULL(it.ItemString,''), " + Environment.NewLine +
            " IF(m.Currid=@CurrId,IFNULL(id.Price,0)/m.currval,IFNULL(id.Price,0)/@CurrVal),IFNULL(id.Quantity,0),IFNULL(d.theInvoiceId,0),IF(m.Currid=@CurrId,i.totvalue/m.currval,i.totvalue/@CurrVal)," + Environment.NewLine +
            " IFNULL(i.invoicetype,'') AS '13',IFNULL(d.MoneyDetType,'0') AS '14',  " + (SystemOptions.GetVal("Invoice-Note-Account-Money").Equals("Y") ? " IFNULL(i.InvoiceNote,'') " : "''") + "  AS '15',IFNULL(it.ItemType,'') AS '16',IFNULL(id.Col5,'') AS '17',IFNULL(id.col4,'0') AS '18', IFNULL(id.theitemid,'') AS '19', IFNULL(id.detid,'') AS '20',IFNULL(id.spcol7,'') AS '21',IFNULL(id.spcol8,'') AS '22',IFNULL(id.spcol9,'') AS '23',IFNULL(id.col2,'0') AS '24', " + Environment.NewLine +
            " IFNULL(id.Price/(1+(SELECT moneypos FROM moneydet WHERE moneydettype = 'C' AND theinvoiceid = invoiceid AND moneypos != 0 LIMIT 1)/totvalue),0) AS 'InvCostIdx25', " + Environment.NewLine +
            " IFNULL(accountownerno,'') AS '26',IFNULL(chid,'') AS '27',IFNULL(DATE_FORMAT(c.checkdate, '%Y-%m-%d'),'') AS '28',IFNULL(b.bankstring,'') AS '29',IFNULL(c.checkstring,'') AS '30', " + Environment.NewLine +
            " (SELECT SUM(IF(m.Currid=@CurrId,moneypos/m.currval,moneypos/@CurrVal)) FROM moneydet WHERE moneyid = d.moneyid AND theaccountid = d.theaccountid LIMIT 1) AS '31'," +
            "(SELECT SUM(IF(m.Currid=@CurrId,moneyneg/m.currval,moneyneg/@CurrVal)) FROM moneydet WHERE moneyid = d.moneyid AND theaccountid = d.theaccountid LIMIT 1) AS '32'," +
            "m.moneytype AS '33',m.moneyid as '34', " + Environment.NewLine +
            " IFNULL(mnew.itemstring,'') AS '35',IFNULL(mnew.itemserial,'') AS '36',IFNULL(mnew.status,'') AS '37',IFNULL(cnew.Resourcestring,'') AS '38',IFNULL(cnew.status,'') AS '39', " + Environment.NewLine +
            (Vars.JALMETRO2024 ? " IFNULL(ieq.itemunit,'') " : " IF(id.spcol7 LIKE 'IEU%',IFNULL((SELECT itemunit FROM itemunitequivalent AS ieq WHERE ieq.id = id.spcol8 LIMIT 1),''),'') ") + " AS '40', " + Environment.NewLine +
            " IFNULL(" + (Vars.JALMETRO2024 ? "ABS(ieq.quantity)" : "id.spcol7") + ",'IEU█x') AS '41',IFNULL(" + (Vars.JALMETRO2024 ? "ABS(id.quantity/ieq.quantity)" : "id.spcol9") + ",'') AS '42',id.col1 AS '43',id.col2 AS '44',id.col3 AS '45',c.Returned AS '46',id.size,id.color,id.tsize,id.tqnts,IFNULL(id.Col6,'') AS '51' " + Environment.NewLine +
            " FROM moneydet AS d LEFT JOIN checksdet AS c ON d.Checks = c.MoneyId " + Environment.NewLine +
            " JOIN money AS m ON d.MoneyId = m.MoneyId " + Environment.NewLine +
            " JOIN currency AS curr ON curr.currid = m.currid " + Environment.NewLine +
            " LEFT JOIN invoices AS i ON i.InvoiceId=d.theInvoiceId " + Environment.NewLine +
            " LEFT JOIN invoicesdet AS id ON id.theInvoiceId=i.InvoiceId " + Environment.NewLine +
            " LEFT JOIN items AS it ON it.ItemId=id.theItemId " + Environment.NewLine +
            " LEFT JOIN banks AS b ON b.bankid = c.bankid " + Environment.NewLine +
            " LEFT JOIN maintenancenew as mnew on mnew.moneyid = m.moneyid " + Environment.NewLine +
            " LEFT JOIN maintenancecar as cnew on cnew.moneyid = m.moneyid " + Environment.NewLine +
            (Vars.JALMETRO2024 ? " LEFT JOIN itemunitequivalent AS ieq ON ieq.id = id.UnitId " : "") +

            " WHERE d.theAccountId = @AccountID " + Environment.NewLine +

            " AND DATE(m.MoneyDate) BETWEEN @DateFrom AND @DateTo " + Environment.NewLine +

            " AND IF(m.moneytype != 'Maint' AND m.moneytype != 'ByHand',( d.MoneyPos != 0 OR d.MoneyNeg != 0 OR d.theinvoiceid != 0), TRUE) AND IFNULL(it.ItemType,'') != 'b_al' " + Environment.NewLine +
            " AND IF(moneydettype = 'dofaaAcc' AND NOT ISNULL(id.detid),id.detid =1,TRUE) " + Environment.NewLine +
            " AND IF(moneydettype = 'dofaaBox' AND NOT ISNULL(id.detid),id.detid =1,TRUE) " + Environment.NewLine +
            " AND IF(moneydettype = 'C' AND NOT ISNULL(id.detid),id.detid =1,TRUE)  " + (Vars.Invoice_Zero ? "" : " AND IFNULL(i.totvalue,'-1') != 0 ") + Environment.NewLine +
            " AND IF(moneydettype LIKE '2%' AND NOT ISNULL(id.detid),IF(m.moneytype LIKE 'Invoice_B%' || m.moneytype LIKE 'Invoice_RS%',d.detid = 2,d.detid = 4),TRUE) " +
            " AND IF((m.moneytype = 'MoneyIn' OR m.moneytype = 'MoneyOut') AND d.theinvoiceid != 0,id.detid = 1,TRUE) " + Environment.NewLine +
            " AND m.moneytype != 'Invoice_ST' " + Environment.NewLine +
            (Vars.Invoice_Zero ? "" : " AND (m.moneytype NOT LIKE 'Invoice_%' OR IFNULL(i.totvalue,-5) != 0) ") + Environment.NewLine +
            (!String.IsNullOrWhiteSpace(PrjId) ? " AND m.moneyprjid = @PrjId " : "") + Environment.NewLine +
            " GROUP BY m.moneyid,d.theaccountid,id.theitemid,id.detid,c.checkid,IF(m.moneytype = 'ByHand' OR m.moneytype LIKE 'Money%' OR d.moneydettype LIKE 'dofaa%',d.detid,TRUE) " + Environment.NewLine +
            (String.IsNullOrWhiteSpace(SrchStr) ? "" : " HAVING Rs1 LIKE CONCAT('%', @SrchStr, '%') ") + Environment.NewLine +
            " ORDER BY " + (SpecOrderBy ? " m.moneytype ASC," : " ") + "DATE_FORMAT(m.MoneyDate, '%Y-%m-%d') ASC,m.MoneyId ASC,d.MoneyDetType ASC" + (ContainsShoes ? ",id.detid" : ",id.detid") + ";" + Environment.NewLine;


            // cmd1 is a shared static command, so its earlier parameters are cleared first. @PrjId
            // and @SrchStr are added even when the query text does not reference them.
            MySQLClass.cmd1.Parameters.Clear();
            // An amount on a voucher in the chosen currency is divided by that voucher's own
            // stored rate, and any other amount is divided by CurrVal. For example, 300 on a
            // voucher in CurrId with currval 1.5 shows as 200.
            MySQLClass.cmd1.Parameters.AddWithValue("@CurrId", CurrId);
            MySQLClass.cmd1.Parameters.AddWithValue("@CurrVal", CurrVal);
            MySQLClass.cmd1.Parameters.AddWithValue("@AccountID", AccountID);
            MySQLClass.cmd1.Parameters.AddWithValue("@DateFrom", DateFrom);
            MySQLClass.cmd1.Parameters.AddWithValue("@DateTo", DateTo);
            MySQLClass.cmd1.Parameters.AddWithValue("@PrjId", PrjId);
            MySQLClass.cmd1.Parameters.AddWithValue("@SrchStr", SrchStr);
            // The reader stays open until the finally block. The inner shoe-grouping loops advance
            // this same reader.
            MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader();
            string RS, Cq, moneyType, theinvid, currentDetail, showdetails, attr1, itemunits, itemdesc;
            string invoicetype = "", inOUTMV2 = "";
            var invoiceProcessed = false;
            var Ops = new OrdersDet();
            double SimpleUnit, IU_Price, TotQnt, InvCostPrice, SumInOut12, checkamount;
            int InvMoveType;
            long theinvoiceID, curInvItemID, prevInvItemID = 0, curmoneyid, prevmoneyid = 0;
            bool written = false;
            var Inv_Cost_Value = string.Empty;
            // Set when an inner loop has already read the next row. The outer while then handles
            // that row without calling Read again; otherwise it would be skipped.
            var rowPending = false;
            try
            {
            while (rowPending || reader.Read())
            {
                rowPending = false;
                RS = "";
                Cq = "";
                DateTime _moneydate = reader.GetDateTime(2);
                string date = _moneydate.ToString(HelperVars.DateOnlyFormat);
                var moneypos = reader.GetDouble(3);
                var moneyneg = reader.GetDouble(4);
                // Column 7 is the check id, or 0 when the detail has no check. A nonzero value
                // sends the row to the check branch below unless an invoice is being continued.
                curInvItemID = reader.GetInt64(7);
                curmoneyid = reader.GetInt64(34);
                moneyType = reader.GetValue<string>(33);
                TotQnt = 0;
                theinvid = "";
                IU_Price = 0;
                currentDetail = "";
                showdetails = "";
                attr1 = "";
                itemunits = "";
                itemdesc = "";
                // A fresh OrdersDet for each row keeps values from the last row out of this row's
                // notes.
                Ops = new OrdersDet();
                // A failing read leaves the remaining fields at their defaults instead of aborting
                // the report. Later code still reads Ops.Color and the size fields when grouping
                // shoe sets.
                try
                {
                    Ops.Col1 = reader.GetDouble(43);
                    Ops.Col2 = reader.GetDouble(44);
                    Ops.Col3 = reader.GetDouble(45);
                    Ops.Col4 = reader.GetDouble(18);
                    Ops.Col5 = reader.GetValue<string>(17);
                    Ops.Col6 = reader.GetValue<string>(51);
                    Ops.SPCol7 = reader.GetValue<string>(41);
                    Ops.SPCol8 = reader.GetValue<string>(22);
                    Ops.SPCol9 = reader.GetValue<string>(42);
                    Ops.Size = reader.GetValue<string>(reader.GetOrdinal("size"));
                    Ops.Color = reader.GetValue<string>(reader.GetOrdinal("color"));
                    Ops.tSize = reader.GetValue<string>(reader.GetOrdinal("tsize"));
                    Ops.tQnts = reader.GetValue<string>(reader.GetOrdinal("tqnts"));
                }
                catch { }
                // Only Invoice vouchers can continue an open invoice, so any other voucher type
                // ends it before the tests below.
                if (!moneyType.StartsWith("Invoice")) { invoiceProcessed = false; }
                theinvoiceID = reader.GetInt64(11);
                // Handles later rows of an invoice whose header was already written by the general
                // branch further down.
                if (invoiceProcessed)
                {
                    if (theinvoiceID != 0)
                    {
                        if (prevInvItemID != theinvoiceID)
                        {
                            // Both arms clear invoiceProcessed, so a new invoice id falls through
                            // to the general branch and gets its own header. written is reset as
                            // well.
                            if (written) { invoiceProcessed = false; written = false; } else { invoiceProcessed = false; }
                        }
                        else
                        {
                            // inOUTMV2 holds the detail type last written for this invoice, so a
                            // Sell payment line appears only when the type changes. For example,
                            // after a header of type "1", a row of type "C" adds a line labelled
                            // ByHandOut, and further "C" rows of the same invoice add nothing.
                            theinvid = reader.GetValue<string>(14);
                            if (invoicetype.Equals("Sell") && !inOUTMV2.Equals(theinvid) && !theinvid.Equals(""))
                            {
                                inOUTMV2 = theinvid;
                                SumInOut[0] += moneypos; SumInOut[1] += moneyneg;
                                RS = reader.GetValue<string>(0);
                                Cq = reader.GetValue<string>(1);
                                if (!Cq.Trim().Equals("")) RS += " - " + Cq;
                                if (!reader.GetValue<string>(15).Equals(""))
                                    RS += " - " + reader.GetValue<string>(15);
                                // Numeric detail types get no label. Text types get ByHandOut for
                                // "C" and Dof3a for any other text.
                                if (!int.TryParse(theinvid, out InvMoveType))
                                {
                                    if (theinvid.Equals("C"))
                                    {
                                        RS += " - (" + Functions.getLangStr("ByHandOut", "") + ")";
                                    }
                                    else
                                        RS += " - (" + Functions.getLangStr("Dof3a", "") + ")";
                                }
                                dt.Rows.Add(RS, date, moneypos.ToString("0.00"), moneyneg.ToString("0.00"), TotalFormat(SumInOut[0] - SumInOut[1], "0.0"), "2", "", "", "", "", "", "", "", "", curmoneyid);

                            }
                            // For Buy invoices, a new text detail type writes a payment line. A
                            // new numeric type clears invoiceProcessed so the branches below treat
                            // the row afresh, which for an invoice without a check means a new
                            // header.
                            if (invoicetype.Equals("Buy") && !inOUTMV2.Equals(theinvid) && theinvoiceID == prevInvItemID)
                            {
                                if (!int.TryParse(theinvid, out InvMoveType))
                                {
                                    inOUTMV2 = theinvid;
                                    SumInOut[0] += moneypos; SumInOut[1] += moneyneg;
                                    RS = reader.GetValue<string>(0);
                                    Cq = reader.GetValue<string>(1);
                                    if (!Cq.Trim().Equals("")) RS += " - " + Cq;
                                    if (!reader.GetValue<string>(15).Equals(""))
                                        RS += " - " + reader.GetValue<string>(15);
                                    if (theinvid.Equals("C"))
                                    {
                                        RS += " - (" + Functions.getLangStr("ByHandOut", "") + ")";
                                    }
                                    else
                                        RS += " - (" + Functions.getLangStr("Dof3a", "") + ")";
                                    dt.Rows.Add(RS, date, moneypos.ToString("0.00"), moneyneg.ToString("0.00"), TotalFormat(SumInOut[0] - SumInOut[1], "0.0"), "2", "", "", "", "", "", "", "", "", curmoneyid);
                                }
                                else
                                {
                                    invoiceProcessed = false;
                                }
                            }
                            else if (!invoicetype.Equals("Sell") || theinvid.Equals("1"))
                            {
                                currentDetail = reader.GetValue<string>(8);
                                IU_Price = reader.GetDouble(9);
                                // Column 25 is the line price with the invoice's first nonzero
                                // C-type amount taken out in proportion to the invoice total.
                                // Price 100, a C amount of 10 and a total of 200 give 100 / 1.05 =
                                // 95.24. The column is 0 when no such amount exists, and then the
                                // plain price is kept.
                                InvCostPrice = reader.GetDouble(25);
                                if (InvCostPrice != 0) IU_Price = InvCostPrice;
                                TotQnt = Math.Abs(reader.GetDouble(10));
                                itemdesc = reader.GetValue<string>(16);
                                if (EquivActive)
                                {
                                    // A failed parse leaves TotQnt at 0.
                                    double.TryParse(reader.GetValue<string>(42), out TotQnt);

                                    // When Vars.JALMETRO2024 is set, column 41 is a plain
                                    // multiplier. Otherwise the multiplier is the second
                                    // HelperVars.SEP-separated part. Without a separator the
                                    // multiplier is 1, and the item name and invoice id are
                                    // appended to Inv_Cost_Value.
                                    var SC7 = reader.GetValue<string>(41);
                                    if (Vars.JALMETRO2024)
                                        double.TryParse(SC7, out SimpleUnit);
                                    else if (!SC7.Contains(HelperVars.SEP))
                                    {
                                        SimpleUnit = 1;
                                        Inv_Cost_Value = Inv_Cost_Value + currentDetail + " inv " + theinvoiceID + Environment.NewLine;
                                    }
                                    else double.TryParse(SC7.Split(HelperVars.SEP)[1], out SimpleUnit);

                                    // Scales the price by the multiplier and rounds to two
                                    // decimals. A price of 2.5 with a multiplier of 12 becomes
                                    // 30.00.
                                    IU_Price = Math.Round(IU_Price * SimpleUnit, 2);
                                }
                                // This line total uses the price and quantity after any conversion
                                // above.
                                SumInOut12 = IU_Price * TotQnt;
                                SumInOut[2] += TotQnt;
                                // Column 40 is the equivalent unit name used in the note text.
                                showdetails = addThingsToNote(langid, itemdesc, Ops, reader.GetValue<string>(40));
                                if (itemdesc.StartsWith("a_VegetableMarket"))
                                {
                                    // Vegetable-market items take their line total from column 18
                                    // (col4) instead of price times quantity. double.Parse throws
                                    // if that text is not numeric.
                                    SumInOut12 = double.Parse(reader.GetValue<string>(18));
                                }
                                else if (itemdesc.StartsWith("a_SerialNumber"))
                                {
                                    // The lookup key is the invoice id, the invoice line id and
                                    // the item id joined by "|", for example "55|3|812". A found
                                    // value containing a comma moves to itemunits and is printed
                                    // with the "s" flag instead of as the note.
                                    attr1 = reader.GetValue<string>(19);
                                    theinvid = reader.GetValue<string>(20);

                                    attr1 = theinvoiceID + "|" + theinvid + "|" + attr1;
                                    if (itemSerial.ContainsKey(attr1))
                                        showdetails = itemSerial[attr1];
                                    itemunits = "";
                                    if (showdetails.Contains(",")) { itemunits = showdetails; showdetails = ""; }
                                }
                                else if (itemdesc.StartsWith("a_Shoes"))
                                {
                                    // Shoe-set rows are merged while the description and the col4,
                                    // colour, size and quantity texts stay equal. Each merged row
                                    // adds its quantity and a "quantity-size" entry to itemunits.
                                    attr1 = reader.GetValue<string>(18) + Ops.Color + Ops.tSize + Ops.tQnts;
                                    var prevItemId = reader.GetValue<string>(0);
                                    if (Ops.Color.Contains(Functions.getLangStr("ShoesSet", "")))
                                    {
                                        itemunits = Math.Abs(reader.GetDouble(10)).ToString() + "-" + Ops.Size + "      ";
                                        var atEnd = false;
                                        // Reads ahead on the shared reader. The first row that
                                        // does not match ends the group: its combined line is
                                        // written, and rowPending hands that row to the outer
                                        // loop.
                                        while (reader.Read())
                                        {
                                            if (reader.GetValue<string>(0) == prevItemId && attr1.Equals(reader.GetValue<string>(18) + reader.GetValue<string>(reader.GetOrdinal("color")) + reader.GetValue<string>(reader.GetOrdinal("tsize")) + reader.GetValue<string>(reader.GetOrdinal("tqnts"))))
                                            {
                                                TotQnt += Math.Abs(reader.GetDouble(10));
                                                itemunits = itemunits + Math.Abs(reader.GetDouble(10)) + "-" + reader.GetValue<string>(reader.GetOrdinal("size")) + "      ";
                                            }
                                            else
                                            {
                                                if (!String.IsNullOrWhiteSpace(currentDetail))
                                                {
                                                    atEnd = true;
                                                    dt.Rows.Add(currentDetail, TotQnt.ToString("0.00"), IU_Price.ToString("0.00"), (TotQnt * IU_Price).ToString("0.00") + "   ", showdetails, "1", "s", itemunits, "", "", "", "", "", "", curmoneyid);
                                                }
                                                invoiceProcessed = true;
                                                rowPending = true;
                                                break;
                                            }
                                        }
                                        // continue skips the plain item line at the end of this
                                        // branch, which would duplicate the grouped line. It also
                                        // skips the previous-id updates, but on this path
                                        // prevInvItemID already equals this invoice id.
                                        if (rowPending) continue;
                                        // The reader is exhausted here, so these breaks leave the
                                        // outer while. The grouped line is written first when
                                        // there is an item name.
                                        if (atEnd || String.IsNullOrWhiteSpace(currentDetail)) break;
                                        dt.Rows.Add(currentDetail, TotQnt.ToString("0.00"), IU_Price.ToString("0.00"), (TotQnt * IU_Price).ToString("0.00") + "   ", showdetails, "1", "s", itemunits, "", "", "", "", "", "", curmoneyid);
                                        break;
                                    }
                                }
                                // A row with an empty item name writes no item line. The seventh
                                // value is "s" only when itemunits holds text.
                                if (!String.IsNullOrWhiteSpace(currentDetail))
                                    dt.Rows.Add(currentDetail, TotQnt.ToString("0.00"), IU_Price.ToString("0.00"), (SumInOut12).ToString("0.00") + "   ", showdetails, "1", !(String.IsNullOrWhiteSpace(itemunits)) ? "s" : "", itemunits, "", "", "", "", "", "", curmoneyid);
                                invoiceProcessed = true;
                            }
                        }
                    }
                    else
                    {
                        // A row with invoice id 0 cannot continue an invoice.
                        invoiceProcessed = false;
                    }
                }
                // When the invoice id changes, every InvoiceReportDofa3 group whose key is at or
                // below the previous invoice id is written after a separator row, and each entry
                // moves the running balance. With a previous id of 40 and keys 35 and 52, only
                // group 35 is written now. Group 52 waits for a later change that passes it, or
                // for the final flush.
                if (prevInvItemID >= 0 && prevInvItemID != theinvoiceID && dict.Count > 0)
                {
                    bool first = true;
                    foreach (var item in dict)
                    {
                        if (item.Key <= prevInvItemID)
                        {
                            first = true;
                            dt.Rows.Add("", "", "", "", "", "2");
                            item.Value.ForEach(sttt =>
                            {
                                SumInOut[0] += double.Parse(sttt[2]);
                                SumInOut[1] += double.Parse(sttt[3]);
                                dt.Rows.Add(sttt[0], sttt[1], sttt[2], sttt[3], TotalFormat(SumInOut[0] - SumInOut[1], "0.00"), "2", "", "", "", "", "", "", "", "", sttt[4]);
                                first = false;
                            });
                            item.Value.Clear();
                        }
                    }
                }
                // Check lines for rows that carry a check id and do not continue an invoice.
                if (curInvItemID != 0 && !invoiceProcessed)
                {
                    // A new voucher gets a separator and a header. The header's balance already
                    // includes the whole voucher: column 32 is subtracted for MoneyIn and column
                    // 31 is added for MoneyOut. With in 1000, out 400 and a MoneyIn voucher whose
                    // column 32 is 250, the header shows 350.
                    if (prevmoneyid != curmoneyid)
                    {
                        RS = reader.GetValue<string>(0);
                        Cq = reader.GetValue<string>(1);
                        if (!Cq.Trim().Equals("")) RS += " - " + Cq;
                        dt.Rows.Add("", "", "", "", "", "7");
                        if (moneyType.Equals(MoneyType.MoneyIn.ToString()))
                            dt.Rows.Add(
                                RS, date, "0.0", reader.GetDouble(32).ToString("0.00"),
                                TotalFormat(SumInOut[0] - SumInOut[1] - reader.GetDouble(32), "0.0"), "5", "", "", "", "", "", "", "", "", curmoneyid);
                        else if (moneyType.Equals(MoneyType.MoneyOut.ToString()))
                            dt.Rows.Add(
                                RS, date, reader.GetDouble(31).ToString("0.00"), "0.0",
                                TotalFormat(SumInOut[0] - SumInOut[1] + reader.GetDouble(31), "0.0"), "5", "", "", "", "", "", "", "", "", curmoneyid);
                    }
                    // Column 5 gives the label and column 6 the converted check value. The check
                    // counts as in when column 3 is nonzero, and as out otherwise.
                    RS = reader.GetValue<string>(5);
                    checkamount = reader.GetDouble(6);
                    theinvid = reader.GetValue<string>(14);
                    if (moneypos != 0)
                    {
                        SumInOut[0] += checkamount;
                    }
                    else
                    {
                        SumInOut[1] += checkamount;
                    }
                    // For MoneyOut vouchers the column 5 label is replaced by one of two labels,
                    // depending on whether the detail type is ChecksP.
                    if (moneyType.Equals(MoneyType.MoneyOut.ToString()))
                    {
                        if (theinvid.Equals(MoneyDetailType.ChecksP.ToString())) { RS = "صادر"; }
                        else { RS = "مجيَّر"; }
                    }
                    // Check-transfer vouchers get their own description built from column 46 and
                    // the notes. In kind "7" rows, owner number, chid, check date and bank fill
                    // positions two to five, the check text fills seven and the amount fills
                    // eight.
                    if (moneyType.Equals(MoneyType.MoneyChckB.ToString()))
                    {
                        var checkStr = reader.GetValue<string>(1);
                        dt.Rows.Add("نقل شيك " + reader.GetValue<string>(46) + (!String.IsNullOrWhiteSpace(checkStr) ? " (" + reader.GetValue<string>(1) + ")" : ""), reader.GetValue<string>(26), reader.GetValue<string>(27), reader.GetValue<string>(28), reader.GetValue<string>(29), "7", reader.GetValue<string>(30), checkamount.ToString("0.00"), "", "", "", "", "", "", curmoneyid);
                    }
                    else
                        dt.Rows.Add(RS, reader.GetValue<string>(26), reader.GetValue<string>(27), reader.GetValue<string>(28), reader.GetValue<string>(29), "7", reader.GetValue<string>(30), checkamount.ToString("0.00"), "", "", "", "", "", "", curmoneyid);
                }
                else if (!invoiceProcessed)
                {
                    // General branch: either opens an invoice header or writes a plain money
                    // movement.
                    RS = reader.GetValue<string>(0);
                    Cq = reader.GetValue<string>(1);
                    if (!Cq.Trim().Equals("")) RS += " - " + Cq;
                    // Non-invoice vouchers ignore any linked invoice id here, so prevInvItemID
                    // becomes 0 after such a row.
                    if (moneyType.StartsWith("Invoice") == false) theinvoiceID = 0;
                    invoiceProcessed = false;
                    if (theinvoiceID != 0)
                    {
                        if (!reader.GetValue<string>(15).Equals(""))
                            RS += " - " + reader.GetValue<string>(15);
                        // A separator comes before each header. The header's amounts enter the
                        // running totals once, and inOUTMV2 records its detail type for the
                        // continuation branch.
                        dt.Rows.Add("", "", "", "", "", "2");
                        invoicetype = reader.GetValue<string>(13);
                        theinvid = reader.GetValue<string>(14);
                        SumInOut[0] += moneypos; SumInOut[1] += moneyneg;

                        inOUTMV2 = theinvid;
                        if (!invoicetype.Equals("Sell") || theinvid.Equals("1"))
                        {
                            // A text detail type produces a single labelled line with no item.
                            if (!int.TryParse(theinvid, out InvMoveType))
                            {
                                if (theinvid.Equals("C"))
                                {
                                    RS += " - (" + Functions.getLangStr("ByHandOut", "") + ")";
                                }
                                else
                                    RS += " - (" + Functions.getLangStr("Dof3a", "") + ")";
                                dt.Rows.Add(RS, date, moneypos.ToString("0.00"), moneyneg.ToString("0.00"), TotalFormat(SumInOut[0] - SumInOut[1], "0.0"), "2", "", "", "", "", "", "", "", "", curmoneyid);
                            }
                            else
                            {
                                currentDetail = reader.GetValue<string>(8);
                                // The header kind is "3" when the row carries an item and "2"
                                // otherwise. The first item line of the invoice follows the
                                // header.
                                dt.Rows.Add(RS, date, moneypos.ToString("0.00"), moneyneg.ToString("0.00"), TotalFormat(SumInOut[0] - SumInOut[1], "0.0"), string.IsNullOrWhiteSpace(currentDetail) ? "2" : "3", "", "", "", "", "", "", "", "", curmoneyid);
                                IU_Price = reader.GetDouble(9);
                                InvCostPrice = reader.GetDouble(25);
                                if (InvCostPrice != 0) IU_Price = InvCostPrice;
                                TotQnt = Math.Abs(reader.GetDouble(10));
                                itemdesc = reader.GetValue<string>(16);
                                // In this branch the line total comes from the price and quantity
                                // before the equivalent-unit block below changes them.
                                SumInOut12 = IU_Price * TotQnt;
                                // Same conversion as in the continuation branch: column 42 gives
                                // the quantity and column 41 the price multiplier.
                                if (EquivActive)
                                {
                                    double.TryParse(reader.GetValue<string>(42), out TotQnt);
                                    double SC7;
                                    var SC7str = reader.GetValue<string>(41);
                                    if (Vars.JALMETRO2024)
                                        double.TryParse(SC7str, out SC7);
                                    else if (!SC7str.Contains(HelperVars.SEP))
                                    {
                                        SC7 = 1;
                                        Inv_Cost_Value = Inv_Cost_Value + currentDetail + " inv " + theinvoiceID + Environment.NewLine;
                                    }
                                    else double.TryParse(SC7str.Split(HelperVars.SEP)[1], out SC7);

                                    IU_Price = Math.Round(IU_Price * SC7, 2);
                                }
                                showdetails = addThingsToNote(langid, reader.GetValue<string>(16), Ops, reader.GetValue<string>(40));
                                SumInOut[2] += TotQnt;
                                // Here any item type containing a_VegetableMarket takes its line
                                // total from column 18.
                                if (reader.GetValue<string>(16).Contains("a_VegetableMarket"))
                                {
                                    SumInOut12 = double.Parse(reader.GetValue<string>(18));
                                }
                                else if (itemdesc.StartsWith("a_SerialNumber"))
                                {
                                    attr1 = reader.GetValue<string>(19);
                                    theinvid = reader.GetValue<string>(20);

                                    attr1 = theinvoiceID + "|" + theinvid + "|" + attr1;
                                    if (itemSerial.ContainsKey(attr1))
                                        showdetails = itemSerial[attr1];
                                    itemunits = "";
                                    if (showdetails.Contains(",")) { itemunits = showdetails; showdetails = ""; }
                                }
                                else if (itemdesc.StartsWith("a_Shoes"))
                                {
                                    // Same shoe-set grouping as in the continuation branch,
                                    // reading ahead on the shared reader.
                                    attr1 = reader.GetValue<string>(18) + Ops.Color + Ops.tSize + Ops.tQnts;
                                    var prevItemId = reader.GetValue<string>(0);
                                    if (Ops.Color.Contains(Functions.getLangStr("ShoesSet", "")))
                                    {
                                        itemunits = Math.Abs(reader.GetDouble(10)).ToString() + "-" + Ops.Size + "      ";
                                        var atEnd = false;
                                        while (reader.Read())
                                        {
                                            if (reader.GetValue<string>(0) == prevItemId && attr1.Equals(reader.GetValue<string>(18) + reader.GetValue<string>(reader.GetOrdinal("color")) + reader.GetValue<string>(reader.GetOrdinal("tsize")) + reader.GetValue<string>(reader.GetOrdinal("tqnts"))))
                                            {
                                                TotQnt += Math.Abs(reader.GetDouble(10));
                                                itemunits = itemunits + Math.Abs(reader.GetDouble(10)) + "-" + reader.GetValue<string>(reader.GetOrdinal("size")) + "      ";
                                            }
                                            else
                                            {
                                                if (!String.IsNullOrWhiteSpace(currentDetail))
                                                {
                                                    atEnd = true;
                                                    dt.Rows.Add(currentDetail, TotQnt.ToString("0.00"), IU_Price.ToString("0.00"), (TotQnt * IU_Price).ToString("0.00") + "   ", showdetails, "1", "s", itemunits, "", "", "", "", "", "", curmoneyid);
                                                }
                                                invoiceProcessed = true;
                                                rowPending = true;
                                                break;
                                            }
                                        }
                                        if (rowPending)
                                        {
                                            // The pending row belongs to this invoice: it must not open its header again.
                                            prevInvItemID = theinvoiceID;
                                            continue;
                                        }
                                        if (atEnd || String.IsNullOrWhiteSpace(currentDetail)) break;
                                        dt.Rows.Add(currentDetail, TotQnt.ToString("0.00"), IU_Price.ToString("0.00"), (TotQnt * IU_Price).ToString("0.00") + "   ", showdetails, "1", "s", itemunits, "", "", "", "", "", "", curmoneyid);
                                        break;
                                    }
                                }
                                if (!String.IsNullOrWhiteSpace(currentDetail))
                                    dt.Rows.Add(currentDetail, TotQnt.ToString("0.00"), IU_Price.ToString("0.00"), (SumInOut12).ToString("0.00") + "   ", showdetails, "1", !(String.IsNullOrWhiteSpace(itemunits)) ? "s" : "", itemunits, "", "", "", "", "", "", curmoneyid);
                                invoiceProcessed = true;
                            }
                        }
                        else if (invoicetype.Equals("Sell"))
                        {
                            if (!int.TryParse(theinvid, out InvMoveType))
                            {
                                if (theinvid.Equals("C"))
                                {
                                    RS += " - (" + Functions.getLangStr("ByHandOut", "") + ")";
                                }
                                else
                                    RS += " - (" + Functions.getLangStr("Dof3a", "") + ")";
                                dt.Rows.Add(RS, date, moneypos.ToString("0.00"), moneyneg.ToString("0.00"), TotalFormat(SumInOut[0] - SumInOut[1], "0.0"), "2", "", "", "", "", "", "", "", "", curmoneyid);
                            }
                            else
                            {
                                // A numeric detail type writes only the header. invoiceProcessed
                                // sends the invoice's later rows to the continuation branch, and
                                // written records that the header came from this path.
                                dt.Rows.Add(RS, date, moneypos.ToString("0.00"), moneyneg.ToString("0.00"), TotalFormat(SumInOut[0] - SumInOut[1], "0.0"), "2", "", "", "", "", "", "", "", "", curmoneyid);
                                invoiceProcessed = true;
                                written = true;
                                // لن يكون هناك حركات بعد المبيع لأنه الحركة الأخيرة
                            }
                        }
                    }
                    else
                    {
                        // When the description contains the check-fee phrase, everything before it
                        // is dropped.
                        if (RS.Contains("عمولة شيك"))
                            RS = RS.Substring(RS.IndexOf("عمولة شيك"));

                        // Column 5 is the cash, discount or "-" label, used as the description of
                        // detail lines.
                        Cq = reader.GetValue<string>(5);
                        // A new voucher gets a header whose balance includes the whole voucher:
                        // column 32 is subtracted when it is positive, otherwise column 31 is
                        // added.
                        if (curmoneyid != prevmoneyid)
                        {
                            dt.Rows.Add("", "", "", "", "", "7");
                            if (reader.GetDouble(32) > 0)
                                dt.Rows.Add(
                                    RS, date, "0.0", reader.GetDouble(32).ToString("0.00"),
                                    TotalFormat(SumInOut[0] - SumInOut[1] - reader.GetDouble(32), "0.0"), "5", "", "", "", "", "", "", "", "", curmoneyid);
                            else
                                dt.Rows.Add(
                                    RS, date, reader.GetDouble(31).ToString("0.00"), "0.0",
                                    TotalFormat(SumInOut[0] - SumInOut[1] + reader.GetDouble(31), "0.0"), "5", "", "", "", "", "", "", "", "", curmoneyid);
                        }
                        // Added after the header is written, so the header's balance preview stays
                        // independent of these amounts.
                        SumInOut[0] += moneypos; SumInOut[1] += moneyneg;

                        // ByHand and EmpSalary write one line. MaintCar and Maint also put car or
                        // item name, serial and status into the eighth value, with the "s" flag.
                        if (moneyType.Equals(MoneyType.ByHand.ToString()) || moneyType.Equals(MoneyType.EmpSalary.ToString()))
                            dt.Rows.Add(RS, date, moneypos.ToString("0.00"), moneyneg.ToString("0.00"), TotalFormat(SumInOut[0] - SumInOut[1], "0.0"), "2", "", "", "", "", "", "", "", "", curmoneyid);
                        else if (moneyType.Equals(MoneyType.MaintCar.ToString()))
                            dt.Rows.Add(RS, date, moneypos.ToString("0.00"), moneyneg.ToString("0.00"), TotalFormat(SumInOut[0] - SumInOut[1], "0.0"), "2", "s", "اسم السيارة : " + reader.GetValue<string>(38) + "  **  الحالة : " + reader.GetValue<string>(39), "", "", "", "", "", "", curmoneyid);
                        else if (moneyType.Equals(MoneyType.Maint.ToString()))
                            dt.Rows.Add(RS, date, moneypos.ToString("0.00"), moneyneg.ToString("0.00"), TotalFormat(SumInOut[0] - SumInOut[1], "0.0"), "2", "s", "اسم الصنف : " + reader.GetValue<string>(35) + "  **  السيريال : " + reader.GetValue<string>(36) + "  **  الحالة : " + reader.GetValue<string>(37), "", "", "", "", "", "", curmoneyid);
                        else if (moneypos != 0)
                            dt.Rows.Add(Cq, "-", "-", "-", "-", "7", "-", moneypos.ToString("0.00"), "", "", "", "", "", "", curmoneyid);

                        else if (moneypos != 0 || moneyneg != 0)
                            dt.Rows.Add(Cq, "-", "-", "-", "-", "7", "-", moneyneg.ToString("0.00"), "", "", "", "", "", "", curmoneyid);
                    }
                }
                // Kept for the next row. The invoice id (0 for non-invoice vouchers) drives the
                // continuation and flush tests, and the money id decides whether a new voucher
                // header is due.
                prevInvItemID = theinvoiceID;
                prevmoneyid = reader.GetInt64(34);
            }
            }
            finally
            {
                // Closes the reader even when a row throws, for example on a failed double.Parse.
                reader.Close();
            }
            // Groups never reached by an invoice id change are appended after all rows. Empty
            // lists are skipped, and each entry still moves the running totals.
            if (dict.Count > 0)
            {
                foreach (var item in dict.Values)
                {
                    if (item.Count > 0)
                    {
                        dt.Rows.Add("", "", "", "", "", "2");
                        item.ForEach(sttt =>
                        {
                            SumInOut[0] += double.Parse(sttt[2]);
                            SumInOut[1] += double.Parse(sttt[3]);
                            dt.Rows.Add(sttt[0], sttt[1], sttt[2], sttt[3], TotalFormat(SumInOut[0] - SumInOut[1], "0.00"), "2", "", "", "", "", "", "", "", "", sttt[4]);
                        });
                    }
                }
            }
            reader.Close();
            // The in and out totals include the appended groups, and index 2 holds the summed item
            // quantities.
            return SumInOut;
        }
    }
}
