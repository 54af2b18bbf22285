/*
 * Builds an account statement for one account and date range. A single MySQL query pulls money
 * detail rows joined with checks, money headers, invoices, invoice lines and items, and the reader
 * loop turns them into display rows appended to the caller's DataTable. Two running sums, seeded
 * from PrevSumIn and PrevSumOut, grow as rows are written, and each row's balance cell shows their
 * difference. State carried between reader rows (the open invoice, its type, the last money id,
 * the last line's text and price) decides whether a row starts a new entry, continues an invoice
 * or merges into the previous table row, so the query's ORDER BY is part of the logic. The final
 * pair of sums is returned.
 */
using System.Collections.Generic;
using System.Data;
using ClientHttpServer.Classes.Database;
using ClientHttpServer.Global;
using MySql.Data.MySqlClient;
using System;
using System.Linq;
using static ClientHttpServer.Global.Enums;

namespace ClientHttpServer.Classes
{
    public partial class Money : ICloneable
    {
        /// <summary>
        /// Appends statement rows for AccountID to dt and returns the updated {in, out} sums.
        /// CurrId and CurrVal drive the currency conversion in the query. A blank PrjId or SrchStr
        /// leaves its filter out. SpecOrderBy sorts by money type before date. dt must accept
        /// 15-value rows whose last value is the money id, plus the shorter 6- and 9-value blank
        /// rows used as separators.
        /// </summary>
        public static double[] AddInvoicesToSimpleReport(string AccountID, string DateFrom, string DateTo, double PrevSumIn, double PrevSumOut,
            DataTable dt,string CurrVal,string CurrId,string PrjId, bool SpecOrderBy,string SrchStr)
        {
            // Index 0 collects the in side and index 1 the out side, and every balance cell is
            // PrevArray[0] - PrevArray[1]. For example, opening sums of 500 and 200 followed by a
            // 100 in row show a balance of 400.
            var PrevArray = new double[] { PrevSumIn, PrevSumOut };

            MySqlDataReader dr;

            // Maps "invoiceId|lineDetId|itemId" to serial text for the serial-number item
            // branches. It stays empty when Vars.AccountMoneySerial is off, so those lookups then
            // find nothing.
            var AccountMoneySerial = new Dictionary<string, string>();
            if (Vars.AccountMoneySerial)
                AccountMoneySerial = ItemSerial.GetItemserialForAccBtDates(AccountID, DateFrom, DateTo);
            bool dofaa1 = false;

            bool have_shoes = Global.Functions.GetVal2("itemid", "items","itemtype like '%Shoes%'") != "";

            // The reader indexes below depend on this column order: 0 description, 1 notes, 2
            // date, 3 and 4 pos and neg, 5 and 6 check text and value, 7 check id, 8 to 10 item
            // text, price and quantity, 11 invoice id, 13 invoice type, 14 detail type, 22
            // adjusted price, 24 and 25 discount, 26 raw total, 27 money id, 28 money type.
            // Amounts are divided by the money row's own currval when its currency equals @CurrId,
            // and by @CurrVal otherwise. For example, MoneyPos 150 with currval 1.5 gives 100.
            MySQLClass.cmd1.CommandText = " SELECT IF(d.MoneyDetString = '',IF(m.MoneyString LIKE 'سند قبض' || m.MoneyString LIKE 'سند صرف'," + (!dofaa1 ? "m.MoneyString" : "CONCAT(m.MoneyString,' الرقم ',m.TYPECNTR,' ')") + ",m.MoneyString), " + Environment.NewLine +
               " CONCAT(IF(m.MoneyString LIKE 'سند قبض' || m.MoneyString LIKE 'سند صرف'," + (!dofaa1 ? "m.MoneyString" : "CONCAT(m.MoneyString,' الرقم ',m.TYPECNTR,' ')") + ",m.MoneyString),' - ',d.MoneyDetString)) AS Rs1, " + Environment.NewLine +
               " m.MoneyNotes2,m.MoneyDate ,IF(m.Currid=@CurrId,d.MoneyPos/m.currval,d.MoneyPos/@CurrVal),IF(m.Currid=@CurrId,d.MoneyNeg/m.currval,d.MoneyNeg/@CurrVal), " + Environment.NewLine +
               " IFNULL(CONCAT(IF(m.moneytype = 'MoneyIn','قبض شيك ',IF(m.moneytype = 'MoneyOut',IF(d.moneydettype = 'ChecksP',' صرف مجيّر ','صرف صادر '),'نقل شيك')),IF(c.ChId != '','#(', ''),c.ChId,IF(c.ChId != '',') ', ''),' تــ. ',DATE(c.CheckDate)),''), " + Environment.NewLine +
               " IF(m.Currid=@CurrId,IFNULL(c.CheckValue,0)/m.currval,IFNULL(c.CheckValue,0)/@CurrVal),IFNULL(d.Checks,0),CONCAT(IFNULL(it.ItemString,'') , IF(i.invoicetype = 'ReturnSell',' (م. بيع)',IF(i.invoicetype = 'ReturnBuy',' (م. شراء)',''))), " + Environment.NewLine +
               " IF(m.Currid=@CurrId,IFNULL(id.Price,0)/m.currval,IFNULL(id.Price,0)/@CurrVal),IFNULL(id.Quantity,0),IFNULL(d.theInvoiceId,0),IF(m.Currid=@CurrId,IFNULL(i.totvalue,0)/m.currval,IFNULL(i.totvalue,0)/@CurrVal)," + Environment.NewLine +
               " IFNULL(i.invoicetype,''),IFNULL(d.MoneyDetType,'0'),  " + (SystemOptions.GetVal("Invoice-Note-Account-Money").Equals("Y") ? " IFNULL(i.InvoiceNote,'') " : "''") + " ,IFNULL(it.ItemType,''),IFNULL(id.col1,''),IFNULL(id.col2,''),IFNULL(id.col4,'0'), " + Environment.NewLine +
               " IFNULL(id.theitemid,''),IFNULL(id.detid,''), " + Environment.NewLine +
               " IFNULL(id.Price/(1+(SELECT moneypos FROM moneydet WHERE moneydettype = 'C' AND theinvoiceid = invoiceid AND moneypos != 0 LIMIT 1)/totvalue),0) AS 'InvCostIdx22', " + Environment.NewLine +
               " IFNULL(id.col5,'0') 'idx23',IFNULL(Discountid,0) AS 'idx24',IFNULL(Discountvalue,0) AS 'idx25',IFNULL(totvalue,0) as 'idx26',m.moneyid as 'idx27',m.MoneyType as 'idx28',ifnull(c.Returned,'') as 'idx29', " + Environment.NewLine +
               " IFNULL(m.monayhand,'') 'idx30',IFNULL(it.barcode,'') 'idx31',IFNULL(m.MoneyNotes1,'') 'idx32',IFNULL(id.col6,'') 'idx33' " + Environment.NewLine +
               " FROM moneydet AS d LEFT JOIN checksdet AS c ON d.Checks = c.MoneyId " + Environment.NewLine +
               " JOIN money AS m ON d.MoneyId = m.MoneyId " + Environment.NewLine +
               " LEFT JOIN invoices AS i ON i.InvoiceId=d.theInvoiceId " + Environment.NewLine +
               " LEFT JOIN invoicesdet AS id ON id.theInvoiceId=i.InvoiceId " + Environment.NewLine +
               " LEFT JOIN items AS it ON it.ItemId=id.theItemId " + Environment.NewLine +
               " WHERE d.theAccountId = @AccountID " + Environment.NewLine +
               " AND DATE(m.MoneyDate) BETWEEN @DateFrom AND @DateTo " + Environment.NewLine +
               " AND IF(m.moneytype != 'Maint',( d.MoneyPos != 0 OR d.MoneyNeg != 0 OR d.theinvoiceid != 0), TRUE) AND IFNULL(it.ItemType,'') != 'b_al' " + Environment.NewLine +
               (Vars.Invoice_Zero || (Users.AllUserString("DefDiscountInBox").Contains(AccountID)) ? " " : " AND (d.moneydettype = 'dofaaAcc' OR m.moneytype NOT LIKE 'Invoice_%' OR IFNULL(i.totvalue,-5) != 0) ") + Environment.NewLine +
               (AccountID.Equals(Stores.StoresAccount(Global.UserParameter.CurrentUser.DefStore)) ? " AND if(IFNULL(moneydettype,'') = 'C' , d.moneypos = 0,true) " : " ") +
               " AND m.moneytype != 'Invoice_ST' " + Environment.NewLine +
               (String.IsNullOrWhiteSpace(PrjId) ? "" : " AND m.moneyprjid = @PrjId ") + Environment.NewLine +
               " AND IF(moneydettype = 'dofaaAcc' AND NOT ISNULL(id.detid),id.detid =1,TRUE) " + Environment.NewLine +
               " AND IF(moneydettype = 'dofaaBox' AND NOT ISNULL(id.detid),id.detid =1,TRUE) " + Environment.NewLine +
               " AND IF(moneydettype = 'C' AND NOT ISNULL(id.detid),id.detid =1,TRUE)  " + (Vars.Invoice_Zero ? "" : " AND (d.moneydettype = 'dofaaAcc' OR IFNULL(i.totvalue,'-1') != 0) ") + Environment.NewLine +
               " AND IF(moneydettype LIKE '2%' AND NOT ISNULL(id.detid),IF(m.moneytype LIKE 'Invoice_B%' || m.moneytype LIKE 'Invoice_RS%',d.detid = 2,d.detid = 4),TRUE)  AND IF((m.moneytype = 'MoneyIn' OR m.moneytype = 'MoneyOut') AND d.theinvoiceid != 0,id.detid = 1,TRUE) " + Environment.NewLine +
               " GROUP BY m.moneyid,d.theaccountid,id.theitemid,id.detid,c.checkid,IF(m.moneytype = 'ByHand' OR m.moneytype LIKE 'Money%' OR d.moneydettype LIKE 'dofaa%',d.detid,TRUE) " + Environment.NewLine +
               (String.IsNullOrWhiteSpace(SrchStr) ? "" : " HAVING Rs1 LIKE CONCAT('%', @SrchStr, '%') ") + Environment.NewLine +
               " ORDER BY " + (SpecOrderBy ? " m.moneytype ASC," : " ") + " CAST( m.MoneyDate AS DATETIME) ASC,m.MoneyId ASC,MoneyDetType ASC" + (have_shoes ? ",id.detid" : ",id.detid") + ";" + Environment.NewLine;

            // cmd1 is reached through a static member, so clearing drops any parameters left from
            // an earlier query before these are bound. All seven are bound even when the PrjId or
            // SrchStr clause is absent from the SQL.
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@AccountID", AccountID);
            MySQLClass.cmd1.Parameters.AddWithValue("@DateFrom", DateFrom);
            MySQLClass.cmd1.Parameters.AddWithValue("@DateTo", DateTo);
            MySQLClass.cmd1.Parameters.AddWithValue("@CurrId", CurrId);
            MySQLClass.cmd1.Parameters.AddWithValue("@CurrVal", CurrVal);
            MySQLClass.cmd1.Parameters.AddWithValue("@PrjId", PrjId);
            MySQLClass.cmd1.Parameters.AddWithValue("@SrchStr", SrchStr);
            // The reader yields only filtered rows. Non-Maint rows with zero pos, zero neg and no
            // invoice are dropped, as are 'b_al' items and Invoice_ST money. Zero-total invoices
            // are dropped unless Vars.Invoice_Zero is set or the account is listed in
            // DefDiscountInBox. dofaaAcc, dofaaBox and C details, and MoneyIn or MoneyOut rows
            // tied to an invoice, keep only invoice line detid 1, so a single payment detail is
            // not repeated once per invoice line.
            dr = MySQLClass.cmd1.ExecuteReader();
            // IvTYes holds the open invoice's type and Dr4s its last detail type. SohpNotes and
            // Dr2s hold the previous line's text and price for the merge check, and PrevInv holds
            // the open invoice id.
            String D1s = "", R1s = "", Dr2s = "", Dr4s = "", IvTYes = "", TheProgText = "", PrevDate = "";
            // CurrRow is true while rows belong to an invoice already opened. CurrRow2 marks that
            // the open invoice is a Sell summarized by detail type rather than listed line by
            // line.
            bool CurrRow = false, CurrRow2 = false;
            // PreIDvisccout holds the money id of the last plain or check row written, so the
            // notes heading above outgoing checks is written once per money id.
            long InvId = 0, PrevInv = 0, PreIDvisccout = 0;
            bool DisplayShoeAccumlate = SystemOptions.GetVal("Shoes-Accumlate-Report").Equals("Y");
            bool DisplayBarcode = SystemOptions.GetVal("Display-Barcode-Account-Money").Equals("Y");
            string SohpNotes = "";
            // Money ids whose notes have already been appended to a description. Later rows of the
            // same money show the description without repeating the notes.
            List<long> ItemsInMony = new List<long>();

            try
            {
            while (dr.Read())
            {
                D1s = "";
                R1s = "";

                var D0s = dr.GetDateTime(2).ToString(HelperVars.DateOnlyFormat);

                // Rows arrive ordered by date, so a change of date inserts a 9-cell empty
                // separator row. The first row has an empty PrevDate and gets no separator.
                if (!String.IsNullOrWhiteSpace(PrevDate) && !D0s.Equals(PrevDate))
                    dt.Rows.Add("", "", "", "", "", "", "", "", "");
                PrevDate = D0s;

                double D3s = dr.GetDouble(3);
                double D4s = dr.GetDouble(4);
                Int64 ChecksId = dr.GetInt64(7);

                Int64 IdIns = dr.GetInt64(27);
                string moneytype = dr.GetValue<string>(28);
                TheProgText = dr.GetValue<string>(14);

                // Only invoice money types can continue an open invoice. Any other type closes it,
                // and the row is handled as a new entry further down in the same pass.
                if (!moneytype.StartsWith("Invoice"))
                    CurrRow = false;

                // Continuation of an open invoice. A row from a different invoice resets the flags
                // here and then falls through to the new-entry branches below.
                if (CurrRow)
                {
                    InvId = dr.GetInt64(11);
                    if (InvId != 0)
                    {
                        if (PrevInv != InvId)
                        {
                            // When the open invoice was not a Sell summary, PrevInv is also
                            // cleared. Otherwise PrevInv keeps the old id until the new invoice
                            // overwrites it.
                            if (!CurrRow2)
                            {
                                PrevInv = 0;
                                CurrRow = false;
                            }
                            else
                            {
                                CurrRow = false;
                                CurrRow2 = false;
                            }
                        }
                        else
                        {
                            // Within the same Sell, a new non-empty detail type gets its own
                            // summary row built from this row's pos and neg amounts. Dr4s
                            // remembers that type, so further rows of the same type do not repeat
                            // the summary. Non-numeric detail types are tagged with the Dof3a
                            // text.
                            if (IvTYes.Equals("Sell") && !Dr4s.Equals(TheProgText) && !TheProgText.Equals(""))
                            {
                                Dr4s = TheProgText;
                                PrevArray[0] += D3s;
                                PrevArray[1] += D4s;

                                D1s = dr.GetValue<string>(0) + (dr.GetValue<string>(1).Trim().Equals("") ? "" : " - " + dr.GetValue<string>(1)) +
                                      (dr.GetValue<string>(15).Equals("") ? "" : " - " + dr.GetValue<string>(15)) +
                                      (Int32.TryParse(TheProgText, out _) ? "" : " - (" + Functions.getLangStr("Dof3a") + ")");

                                dt.Rows.Add(D1s, D0s, "-", "-", D3s.ToString("0.00"), D4s.ToString("0.00"), TotalFormat((PrevArray[0] - PrevArray[1]), "0.0"), "", "-", "", "", "", "", "", IdIns);
                            }

                            // For a Buy, a change of detail type closes the invoice. The row then
                            // reaches the new-entry branch below and is reopened there with the
                            // new type.
                            if (IvTYes.Equals("Buy") && !Dr4s.Equals(TheProgText) && PrevInv == InvId)
                                CurrRow = false;
                            else if (!IvTYes.Equals("Sell") || TheProgText.Equals("1"))
                            {
                                string Ppr1 = dr.GetValue<string>(8);
                                double Dr2 = dr.GetDouble(9);

                                // The adjusted price (column 22) replaces the converted price when
                                // it is nonzero. It divides the line price by 1 plus the first
                                // nonzero C-type pos amount over the invoice total. For example,
                                // price 100 with a C amount of 100 and a total of 1000 gives 100 /
                                // 1.1 ≈ 90.91.
                                double QtyPrice = dr.GetDouble(22);
                                if (QtyPrice != 0)
                                    Dr2 = QtyPrice;

                                // The quantity's sign is dropped. The invoice type alone decides
                                // which running sum the line value goes to.
                                double Dr3 = Math.Abs(dr.GetDouble(10));

                                // Non-numeric detail types are shown as an amount row using the
                                // row's pos and neg, not quantity × price. D1s is empty at this
                                // point unless the Sell summary above just filled it.
                                if (!Int32.TryParse(TheProgText, out _))
                                {
                                    D1s = D1s + " - (" + Functions.getLangStr("Dof3a") + ")";

                                    // Sell, ReturnBuy and Machine add pos to the in sum and neg to
                                    // the out sum. Every other invoice type swaps them.
                                    if (IvTYes.Equals("Sell") || IvTYes.Equals("ReturnBuy") || IvTYes.Equals("Machine"))
                                    {
                                        PrevArray[0] += D3s;
                                        PrevArray[1] += D4s;
                                    }
                                    else
                                    {
                                        PrevArray[1] += D3s;
                                        PrevArray[0] += D4s;
                                    }
                                    dt.Rows.Add(D1s, D0s, "-", "-", D3s.ToString("0.00"), D4s.ToString("0.00"), TotalFormat((PrevArray[0] - PrevArray[1]), "0.0"), "", "-", "", "", "", "", "", IdIns);
                                }
                                else
                                {
                                    // The line value is quantity × price, for example 3 × 12.50 =
                                    // 37.50.
                                    double TDAX = Dr3 * Dr2;

                                    var showsserials = "";
                                    var showscolorsizs = "-";
                                    var sitemintoret = "-";

                                    // Vegetable-market items show col1 and col2 in cells 8 and 9
                                    // ("-" when empty) and take the value from col4 as stored. A
                                    // non-numeric col4 makes double.Parse throw out of the loop.
                                    if (dr.GetValue<string>(16).Equals("a_VegetableMarket"))
                                    {
                                        showscolorsizs = dr.GetValue<string>(17);
                                        showscolorsizs = showscolorsizs.Equals("") ? "-" : showscolorsizs;
                                        sitemintoret = dr.GetValue<string>(18);
                                        sitemintoret = sitemintoret.Equals("") ? "-" : sitemintoret;
                                        TDAX = double.Parse(dr.GetValue<string>(19));
                                    }
                                    else if (dr.GetValue<string>(16).StartsWith("a_SerialNumber"))
                                    {
                                        // The key has the same shape as the serial dictionary's
                                        // keys: invoice id, line detid, item id.
                                        string ipkey = InvId + "|" + dr.GetValue<string>(21) + "|" + dr.GetValue<string>(20);

                                        if (AccountMoneySerial.ContainsKey(ipkey))
                                            showsserials = AccountMoneySerial[ipkey];
                                    }
                                    else if (dr.GetValue<string>(16).StartsWith("a_storeNote"))
                                    {
                                        // Store-note items append col5, and also col6 when option
                                        // a_store_SecondNote2 is "Y".
                                        if (!String.IsNullOrWhiteSpace(dr.GetValue<string>(23)))
                                            Ppr1 += " - " + dr.GetValue<string>(23);

                                        if (!String.IsNullOrWhiteSpace(dr.GetValue<string>(33)) && SystemOptions.GetVal("a_store_SecondNote2") == "Y")
                                            Ppr1 += " - " + dr.GetValue<string>(33);
                                    }
                                    if (DisplayBarcode && !String.IsNullOrWhiteSpace(dr.GetValue<string>(31)))
                                        Ppr1 += " - " + dr.GetValue<string>(31);


                                    // The value counts toward the sum even when Ppr1 is blank and
                                    // no row is written.
                                    if (IvTYes.Equals("Sell") || IvTYes.Equals("ReturnBuy") || IvTYes.Equals("Machine"))
                                    {
                                        PrevArray[0] += TDAX;
                                        if (!String.IsNullOrWhiteSpace(Ppr1))
                                        {
                                            // With the accumulate option on, a line from the same
                                            // invoice with the same text and price as the previous
                                            // line is merged into the last table row. Its quantity
                                            // and in amount are added and the balance cell is
                                            // refreshed. For example, a last row of qty 2 and
                                            // 20.00 plus a line of qty 1 and 10 gives qty 3 and
                                            // 30.00.
                                            if (DisplayShoeAccumlate && PrevInv == InvId && SohpNotes.Trim().Equals(Ppr1) && Dr2s.Trim().Equals(Dr2.ToString()))
                                            {
                                                double TotQt = 0;
                                                double.TryParse(dt.Rows[dt.Rows.Count - 1][2].ToString(), out TotQt);
                                                dt.Rows[dt.Rows.Count - 1][2] = TotQt + Dr3;

                                                double TotValIn = 0;
                                                double.TryParse(dt.Rows[dt.Rows.Count - 1][4].ToString(), out TotValIn);
                                                dt.Rows[dt.Rows.Count - 1][4] = (TDAX + TotValIn).ToString("0.00");


                                                dt.Rows[dt.Rows.Count - 1][6] = TotalFormat((PrevArray[0] - PrevArray[1]), "0.0");
                                            }
                                            else
                                                dt.Rows.Add(Ppr1, D0s, Dr3.ToString(), Dr2.ToString("0.00"), TDAX.ToString("0.00"), "-", TotalFormat((PrevArray[0] - PrevArray[1]), "0.0"), showsserials, showscolorsizs, sitemintoret, "", "", "", "", IdIns);
                                        }
                                    }
                                    else
                                    {
                                        // Mirror of the in side. The value goes to the out sum,
                                        // and a merge adds into the out cell (column 5).
                                        PrevArray[1] += TDAX;
                                        if (!String.IsNullOrWhiteSpace(Ppr1))
                                        {
                                            if (DisplayShoeAccumlate && PrevInv == InvId && SohpNotes.Trim().Equals(Ppr1.Trim()) && Dr2s.Trim().Equals(Dr2.ToString()))
                                            {
                                                double TotQt = 0;
                                                double.TryParse(dt.Rows[dt.Rows.Count - 1][2].ToString(), out TotQt);
                                                dt.Rows[dt.Rows.Count - 1][2] = TotQt + Dr3;

                                                double TotValOut = 0;
                                                double.TryParse(dt.Rows[dt.Rows.Count - 1][5].ToString(), out TotValOut);
                                                dt.Rows[dt.Rows.Count - 1][5] = (TDAX + TotValOut).ToString("0.00");

                                                dt.Rows[dt.Rows.Count - 1][6] = TotalFormat((PrevArray[0] - PrevArray[1]), "0.0");
                                            }
                                            else
                                                dt.Rows.Add(Ppr1, D0s, Dr3.ToString(), Dr2.ToString("0.00"), "-", TDAX.ToString("0.00"), TotalFormat((PrevArray[0] - PrevArray[1]), "0.0"), showsserials, showscolorsizs, sitemintoret, "", "", "", "", IdIns);
                                        }
                                    }

                                    // Remembered so the next line of this invoice can be checked
                                    // for merging.
                                    SohpNotes = Ppr1;
                                    Dr2s = Dr2.ToString();
                                }
                            }
                        }
                    }
                    else
                        CurrRow = false;
                }

                // Check rows outside an open invoice. A nonzero pos means the check value goes to
                // the in sum. Otherwise it goes to the out sum, preceded by a notes heading row.
                if (ChecksId != 0 && !CurrRow)
                {
                    // The check value already carries the same currency conversion as the other
                    // amounts.
                    var DebitOth = dr.GetDouble(6);
                    D1s = dr.GetValue<string>(5) + " " + dr.GetValue<string>(29);
                    if (D3s != 0)
                    {
                        PreIDvisccout = IdIns;

                        PrevArray[0] += DebitOth;
                        dt.Rows.Add(D1s, D0s, "-", "-", DebitOth.ToString("0.00"), "0.0", TotalFormat((PrevArray[0] - PrevArray[1]), "0.0"), "", "", "", "", "", "", "", IdIns);
                    }
                    else
                    {
                        var S1s = dr.GetValue<string>(1);
                        if (!String.IsNullOrWhiteSpace(S1s))
                        {
                            // The heading row is written when no money id is recorded yet or when
                            // the money id changed, so consecutive checks of one money share one
                            // heading.
                            if (PreIDvisccout == 0)
                            {
                                PreIDvisccout = IdIns;
                                dt.Rows.Add(S1s, " ", "-", "-", "-", "-", "-", "", "","","","","","", IdIns);
                            }
                            else if (PreIDvisccout != IdIns)
                            {
                                PreIDvisccout = IdIns;
                                dt.Rows.Add(S1s, " ", "-", "-", "-", "-", "-", "", "", "", "", "", "", "", IdIns);
                            }
                        }

                        PrevArray[1] += DebitOth;

                        dt.Rows.Add(D1s, D0s, "-", "-", "0.0", DebitOth.ToString("0.00"), TotalFormat((PrevArray[0] - PrevArray[1]), "0.0"), "", "", "", "", "", "", "", IdIns);
                    }
                }
                else if (!CurrRow)
                {
                    // New-entry path for non-check rows and for rows that just closed an invoice.
                    D1s = dr.GetValue<string>(0);

                    R1s = dr.GetValue<string>(1);

                    // The notes are appended only on the first row seen for a money id.
                    if (!R1s.Trim().Equals("") && !ItemsInMony.Contains(IdIns))
                    {
                        D1s += " - " + R1s;
                        ItemsInMony.Add(IdIns);
                    }

                    InvId = dr.GetInt64(11);
                    // The raw invoice total (column 26) is the base for a percentage discount.
                    var QtyPriceDis = dr.GetDouble(26);
                    // An invoice id on a non-invoice money row is ignored, and the row is shown as
                    // a plain amount row. A Cash detail first gets a 6-cell blank row.
                    if (InvId != 0 && !moneytype.StartsWith("Invoice"))
                    {
                        if (TheProgText.Equals(MoneyDetailType.Cash.ToString()))
                            dt.Rows.Add("", "", "", "", "", "");
                        InvId = 0;
                    }

                    // This row opens an invoice: its type, detail type and id become the state
                    // that later rows compare against.
                    if (InvId != 0)
                    {
                        IvTYes = dr.GetValue<string>(13);
                        TheProgText = dr.GetValue<string>(14);

                        Dr4s = TheProgText;
                        PrevInv = InvId;

                        if (dr.GetInt32(24) != 0)
                        {

                            // A percentage discount is rebuilt from the post-discount total. For
                            // example, a total of 90 with "10%" gives 90 / 0.9 − 90 = 10. A fixed
                            // value is parsed as is, and a non-numeric value throws.
                            string ValLast = dr.GetValue<string>(25);
                            double ValNow = 0;

                            if (ValLast.Contains("%"))
                            {
                                ValLast = ValLast.Replace("%", "");
                                ValNow = (QtyPriceDis / (1 - (double.Parse(ValLast)) / 100)) - (QtyPriceDis);
                            }
                            else
                                ValNow = double.Parse(ValLast);

                            // The discount goes against the line direction: to the out sum for
                            // Sell, ReturnBuy and Machine, and to the in sum for Buy and
                            // ReturnSell. Other types get no discount row.
                            if (IvTYes.Equals("Sell") || IvTYes.Equals("ReturnBuy") || IvTYes.Equals("Machine"))
                            {
                                PrevArray[1] += ValNow;
                                dt.Rows.Add(D1s + " - خصم", D0s, "-", "-", "-", ValNow.ToString("0.00"), TotalFormat((PrevArray[0] - PrevArray[1]), "0.0"), "", "-", "", "", "", "", "", IdIns);
                            }
                            else if (IvTYes.Equals("Buy") || IvTYes.Equals("ReturnSell"))
                            {
                                PrevArray[0] += ValNow;
                                dt.Rows.Add(D1s + " - خصم", D0s, "-", "-", ValNow.ToString("0.00"), "-", TotalFormat((PrevArray[0] - PrevArray[1]), "0.0"), "", "-", "", "", "", "", "", IdIns);
                            }

                        }

                        // The first line of the invoice is handled like a continuation line,
                        // except that the invoice note (column 15) is appended to the text.
                        if (!IvTYes.Equals("Sell") || TheProgText.Equals("1"))
                        {
                            string Ppr1 = dr.GetValue<string>(8);

                            double Dr2 = dr.GetDouble(9);

                            double QtyPrice = dr.GetDouble(22);
                            if (QtyPrice != 0)
                                Dr2 = QtyPrice;


                            double Dr3 = Math.Abs(dr.GetDouble(10));

                            if (!Int32.TryParse(TheProgText, out _))
                            {
                                if (!dr.GetValue<string>(15).Equals(""))
                                    D1s = D1s + " - " + dr.GetValue<string>(15);

                                D1s = D1s + " - (" + Functions.getLangStr("Dof3a") + ")";

                                if (IvTYes.Equals("Sell") || IvTYes.Equals("ReturnBuy") || IvTYes.Equals("Machine"))
                                {
                                    PrevArray[0] += D3s;
                                    PrevArray[1] += D4s;
                                }
                                else
                                {
                                    PrevArray[1] += D3s;
                                    PrevArray[0] += D4s;
                                }
                                dt.Rows.Add(D1s, D0s, "-", "-", D3s.ToString("0.00"), D4s.ToString("0.00"), TotalFormat((PrevArray[0] - PrevArray[1]), "0.0"), "", "-", "", "", "", "", "", IdIns);
                            }
                            else
                            {
                                // The invoice note is added to the item text only on this opening
                                // line.
                                if (!dr.GetValue<string>(15).Equals(""))
                                    Ppr1 = Ppr1 + " - " + dr.GetValue<string>(15);

                                if (DisplayBarcode && !String.IsNullOrWhiteSpace(dr.GetValue<string>(31)))
                                    Ppr1 += " - " + dr.GetValue<string>(31);


                                double TDAX = Dr3 * Dr2;

                                var showsserials = "";
                                var showscolorsizs = "-";
                                var sitemintoret = "-";

                                if (dr.GetValue<string>(16).Equals("a_VegetableMarket"))
                                {
                                    showscolorsizs = dr.GetValue<string>(17);
                                    showscolorsizs = showscolorsizs.Equals("") ? "-" : showscolorsizs;
                                    sitemintoret = dr.GetValue<string>(18);
                                    sitemintoret = sitemintoret.Equals("") ? "-" : sitemintoret;
                                    TDAX = double.Parse(dr.GetValue<string>(19));
                                }
                                else if (dr.GetValue<string>(16).StartsWith("a_SerialNumber"))
                                {
                                    string ipkey = InvId + "|" + dr.GetValue<string>(21) + "|" + dr.GetValue<string>(20);


                                    if (AccountMoneySerial.ContainsKey(ipkey))
                                        showsserials = AccountMoneySerial[ipkey];
                                }
                                else if (dr.GetValue<string>(16).StartsWith("a_storeNote"))
                                {
                                    if (!String.IsNullOrWhiteSpace(dr.GetValue<string>(23)))
                                        Ppr1 += " - " + dr.GetValue<string>(23);

                                    if (!String.IsNullOrWhiteSpace(dr.GetValue<string>(33)) && SystemOptions.GetVal("a_store_SecondNote2") == "Y")
                                        Ppr1 += " - " + dr.GetValue<string>(33);
                                }

                                if (IvTYes.Equals("Sell") || IvTYes.Equals("ReturnBuy") || IvTYes.Equals("Machine"))
                                {
                                    PrevArray[0] += TDAX;
                                    if (!String.IsNullOrWhiteSpace(Ppr1))
                                        dt.Rows.Add(Ppr1, D0s, Dr3.ToString(), Dr2.ToString("0.00"), TDAX.ToString("0.00"), "-", TotalFormat((PrevArray[0] - PrevArray[1]), "0.0"), showsserials, showscolorsizs, sitemintoret, "", "", "", "", IdIns);
                                }
                                else
                                {
                                    PrevArray[1] += TDAX;
                                    if (!String.IsNullOrWhiteSpace(Ppr1))
                                        dt.Rows.Add(Ppr1, D0s, Dr3.ToString(), Dr2.ToString("0.00"), "-", TDAX.ToString("0.00"), TotalFormat((PrevArray[0] - PrevArray[1]), "0.0"), showsserials, showscolorsizs, sitemintoret, "", "", "", "", IdIns);
                                }
                                // Seeds the merge check for the invoice's next line.
                                Dr2s = Dr2.ToString();
                                SohpNotes = Ppr1;
                            }
                            // Later rows of this invoice now take the continuation path at the top
                            // of the loop.
                            CurrRow = true;
                        }
                        else if (IvTYes.Equals("Sell"))
                        {
                            // A Sell with a detail type other than "1" is summarized by amounts
                            // instead of item lines. CurrRow2 marks this, so the continuation path
                            // adds a row only when the detail type changes or is "1".
                            if (!dr.GetValue<string>(15).Equals(""))
                                D1s = D1s + " - " + dr.GetValue<string>(15);

                            if (!Int32.TryParse(TheProgText, out _))
                                D1s = D1s + " - (" + Functions.getLangStr("Dof3a") + ")";

                            PrevArray[0] += D3s;
                            PrevArray[1] += D4s;
                            dt.Rows.Add(D1s, D0s, "-", "-", D3s.ToString("0.00"), D4s.ToString("0.00"), TotalFormat((PrevArray[0] - PrevArray[1]), "0.0"), "", "-", "", "", "", "", "", IdIns);
                            CurrRow = true;
                            CurrRow2 = true;

                        }

                    }
                    else if (D3s != 0 || D4s != 0)
                    {

                        // A plain money row with a nonzero amount. Its money id is recorded for
                        // the check-heading logic.
                        PreIDvisccout = IdIns;

                        PrevArray[0] += D3s;

                        PrevArray[1] += D4s;

                        dt.Rows.Add(D1s, D0s, "-", "-", D3s.ToString("0.00"), D4s.ToString("0.00"), TotalFormat((PrevArray[0] - PrevArray[1]), "0.0"), "", "-", "", "", "", "", "", IdIns);


                        try
                        {
                            // For ShoesMoney, MoneyNotes1 can carry entries separated by '$', each
                            // in the form "model*qty*price". For example, "A*2*5$B*1*3" gives a
                            // header row, then A with value 10 and sum 10, then B with value 3 and
                            // sum 13. QtyAcc is a separate sum, and these rows never touch
                            // PrevArray.
                            if (moneytype.StartsWith("ShoesMoney"))
                            {
                                var showsdyns = dr.GetValue<string>(32);

                                if (showsdyns.Contains('*'))
                                {
                                    var ipo = showsdyns.Split('$');
                                    dt.Rows.Add("الموديل", "", "الكمية", "السعر", "مدين", "دائن", "المجموع", "", "-", "", "", "", "", "", 0);
                                    double QtyAcc = 0;
                                    for (int i = 0; i < ipo.Length; i++)
                                    {
                                        if (!String.IsNullOrWhiteSpace(ipo[i]))
                                        {
                                            var idpr2 = ipo[i].Split('*');

                                            double qty = double.Parse(idpr2[1]);
                                            double pricsy = double.Parse(idpr2[2]);

                                            qty = qty * pricsy;
                                            QtyAcc += qty;

                                            // The line value goes into the out cell. The balance
                                            // cell shows QtyAcc, not the account balance.
                                            dt.Rows.Add(idpr2[0], "", idpr2[1], idpr2[2], "0.00", qty.ToString("0.00"), TotalFormat(QtyAcc, "0.0"), "", "-", "", "", "", "", "", IdIns);
                                        }
                                    }

                                    // Closing blank row after the breakdown. A parse failure or an
                                    // entry with fewer than three parts jumps to the empty catch,
                                    // which keeps the rows already added but skips this one.
                                    dt.Rows.Add("", "", "", "", "", "");
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            }
            finally
            {
                // The reader is closed even when a Parse call throws. An open reader would block
                // further commands on the same connection.
                dr.Close();
            }
            dr.Close();

            // Returns the in and out sums after every row, including the opening values passed in.
            return PrevArray;
        }
    }
}
