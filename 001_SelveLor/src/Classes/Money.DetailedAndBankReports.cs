/*
 * Builds two kinds of account report from the MySQL database. The statement method reads ledger
 * detail lines for an account prefix and appends display rows to a caller-supplied DataTable,
 * expanding invoice lines into their items. It brackets each account with opening and closing sums
 * fetched from RetreivePrevOrNxtSumInOut. The summary method returns per-sub-account totals for
 * dates outside a range. The bank report lists cash movements and then cheques from the Check
 * helpers as one running balance. Every query goes through the command object on MySQLClass, so
 * its parameters are cleared before binding and again after executing.
 */
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using System;
using System.Collections;
using System.Data;
using System.Text;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    public partial class Money : ICloneable
    {
        /// <summary>
        /// Appends one group of rows per account to dt, each with eleven columns: text, date, in,
        /// out, balance, a row-kind code, title string, account string, cumulative in, cumulative
        /// out and balance again; returns the in/out pair held when the last account was closed.
        /// </summary>
        public double[] MainMofassalWithoutZeros(string AccountID, string DateFrom, string DateTo, DataTable dt, string CurrVal,
              string CurrId, string PrjId, string lateAcc)
        {
            // Running totals: index 0 is money in and index 1 is money out. They are replaced by
            // the opening sums each time the account changes, so the returned pair describes only
            // the last account read.
            double[] retVals = new double[2] { 0, 0 };
            // lateAcc is an optional comma-separated list of account IDs; blank input adds no IN
            // filter at all.
            string[] lateAccIds = string.IsNullOrWhiteSpace(lateAcc) ? new string[0] : lateAcc.Split(',');
            StringBuilder lateAccIn = new StringBuilder();
            for (int i = 0; i < lateAccIds.Length; i++)
            {
                if (lateAccIn.Length != 0)
                    lateAccIn.Append(',');
                // Builds one placeholder per ID, e.g. three IDs give
                // "@mfLateAcc0,@mfLateAcc1,@mfLateAcc2", bound in the same order below.
                lateAccIn.Append("@mfLateAcc" + i);
            }
            // Column order matters because the loop reads by index: 0 text, 1 notes, 2 date, 3/4
            // in/out, 5/6 cheque text/value, 7 cheque link, 8-10 item/price/quantity, 11 invoice
            // id, 13 invoice type, 14 detail type, 15 invoice note, 16 item type, 17/18 Col5/col4,
            // 19 account, 20 title, 21 account id. Amounts are divided by the row's own rate when
            // its currency is CurrId, else by CurrVal; e.g. MoneyPos 150 at currval 1.5 gives 100.
            // The invoicesdet join yields one row per invoice item.
            MySQLClass.cmd1.CommandText = " SELECT IF(d.MoneyDetString = '',IF(m.MoneyString LIKE 'سند قبض' || m.MoneyString LIKE 'سند صرف',CONCAT(m.MoneyString,' رقم ',m.TYPECNTR,' '),m.MoneyString), " + Environment.NewLine +
                                    " CONCAT(IF(m.MoneyString LIKE 'سند قبض' || m.MoneyString LIKE 'سند صرف',CONCAT(m.MoneyString,' رقم ',m.TYPECNTR,' '),m.MoneyString),' - ',d.MoneyDetString)) AS Rs1, " + Environment.NewLine +
                                    " m.MoneyNotes2,m.MoneyDate ,IFNULL(IF(m.Currid=@mfCurrId,d.MoneyPos/m.currval,d.MoneyPos/@mfCurrVal),0),IFNULL(IF(m.Currid=@mfCurrId,d.MoneyNeg/m.currval,d.MoneyNeg/@mfCurrVal),0), " + Environment.NewLine +
                                    " CONCAT('شيك ',IF(c.ChId != '','#(', ''),c.ChId,IF(c.ChId != '',') ', ''),'ت. استحقاق ',DATE(c.CheckDate)), " + Environment.NewLine +
                                    " IF(m.Currid=@mfCurrId,IFNULL(c.CheckValue,0)/m.currval,IFNULL(c.CheckValue,0)/@mfCurrVal),IFNULL(d.Checks,0),IFNULL(it.ItemString,''), " + Environment.NewLine +
                                    " IFNULL(id.Price,0),IFNULL(id.Quantity,0),IFNULL(d.theInvoiceId,0),IFNULL(i.totvalue,0),IFNULL(i.invoicetype,''),IFNULL(d.MoneyDetType,'0'), " + Environment.NewLine +
                                    " IFNULL(i.InvoiceNote,''),IFNULL(it.ItemType,''),IFNULL(id.Col5,''),IFNULL(id.col4,'0'),ac.AccountString,IFNULL(actit.accounttitlestring,''),ac.AccountId  " + Environment.NewLine +
                                    " FROM moneydet AS d LEFT JOIN checksdet AS c ON d.Checks = c.MoneyId " + Environment.NewLine +
                                    " JOIN money AS m ON d.MoneyId = m.MoneyId " + Environment.NewLine +
                                    " LEFT JOIN invoices AS i ON i.InvoiceId=d.theInvoiceId " + Environment.NewLine +
                                    " LEFT JOIN invoicesdet AS id ON id.theInvoiceId=i.InvoiceId " + Environment.NewLine +
                                    " LEFT JOIN items AS it ON it.ItemId=id.theItemId " + Environment.NewLine +
                                    " JOIN accounts AS ac ON d.theAccountId = ac.AccountId " + Environment.NewLine +
                                    " LEFT JOIN accounttitles AS actit ON ac.accounttitle= actit.accounttitleid " + Environment.NewLine +
                                    " WHERE ac.AccountId LIKE CONCAT(@mfAccountId,'%') AND ac.AccountType != 2 " +
                                    (lateAccIds.Length == 0 ? "" : " AND ac.AccountID IN (" + lateAccIn.ToString() + ") ") + Environment.NewLine +
                                    " AND DATE(m.MoneyDate) BETWEEN @mfDateFrom AND @mfDateTo " + Environment.NewLine +
                                    " AND (d.MoneyPos != 0 OR d.MoneyNeg != 0)  AND IFNULL(it.ItemType,'') != 'b_al' " + Environment.NewLine +
                                    (!String.IsNullOrWhiteSpace(PrjId) ? " AND m.moneyprjid = @mfPrjId " : "") + Environment.NewLine +
                                    " ORDER BY AccountId ASC,DATE_FORMAT(m.MoneyDate, '%Y-%m-%d') ASC,m.MoneyId ASC,d.MoneyDetType ASC;";
            // The command object is reused by other queries, so any leftover parameters are
            // removed before binding.
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@mfAccountId", AccountID ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@mfDateFrom", DateFrom);
            MySQLClass.cmd1.Parameters.AddWithValue("@mfDateTo", DateTo);
            // PrjId is bound even when blank; the project filter is only added to the SQL when it
            // is non-blank.
            MySQLClass.cmd1.Parameters.AddWithValue("@mfPrjId", PrjId);
            MySQLClass.cmd1.Parameters.AddWithValue("@mfCurrId", CurrId);
            MySQLClass.cmd1.Parameters.AddWithValue("@mfCurrVal", CurrVal);
            for (int i = 0; i < lateAccIds.Length; i++)
                MySQLClass.cmd1.Parameters.AddWithValue("@mfLateAcc" + i, lateAccIds[i].Trim().Trim('\'', '"').Trim());
            // The loop depends on the ORDER BY: rows of one account, and lines of one invoice,
            // arrive together.
            MySqlDataReader msqldr = MySQLClass.cmd1.ExecuteReader();
            // Parameters are cleared once the reader is open, so the next use of the command
            // starts empty.
            MySQLClass.cmd1.Parameters.Clear();
            string description, moneyNotes2, dateStr;
            string sell = "", proid = "", lastProid = "";
            string FoundItem = "", FoundUnit = "";
            double FoundPrice = 0, FoundAmount = 0;
            // True while the rows being read belong to an invoice whose lines are being expanded.
            bool hasInvoiceProduct = false;
            // lInvoiceId is the invoice being expanded; lInvoiceId2 is the invoice of the current
            // row, compared against it.
            long lInvoiceId = 0, lInvoiceId2 = 0;
            // Set for a "Sell" invoice whose header was written without items, so a spacer row is
            // added when that invoice ends.
            bool nextLineFound = false;
            // Records whether the kind "4" header row before item lines has been written.
            bool anyLine = false;
            // Account id, account string and title of the previous row, used to write that
            // account's closing row after the id changes.
            string AllAccountString = "", lastacid = "", allsumstr = "";

            try
            {
            while (msqldr.Read())
            {
                description = "";
                moneyNotes2 = "";
                // Dates are shown with the application's date-only format; column 2 must be a
                // non-null date.
                dateStr = msqldr.GetDateTime(2).ToString(GlobalVars.DateOnlyFormat);
                // A new account id starts a new group: the previous account is closed first, then
                // the new one is opened.
                if (!lastacid.Equals(msqldr.GetValue<string>(21)))
                {
                    if (!string.IsNullOrWhiteSpace(lastacid))
                    {
                        // The closing row uses allsumstr and AllAccountString still holding the
                        // previous account's values, because they are only overwritten below.
                        double[] SumInOut = new Money().RetreivePrevOrNxtSumInOut(lastacid, DateTo, "Nxt",
                            CurrVal, CurrId, PrjId, "", false);
                        retVals[0] += SumInOut[0];
                        retVals[1] += SumInOut[1];
                        if (SumInOut[0] != 0 || SumInOut[1] != 0)
                            dt.Rows.Add("رصيد نهاية المدة", DateTo, (SumInOut[0]).ToString("0.0"), (SumInOut[1]).ToString("0.0"),
                            TotalFormat(retVals[0] - retVals[1], "0.0"), "2", allsumstr, AllAccountString, retVals[0].ToString("0.0"), retVals[1].ToString("0.0"),
                            TotalFormat(retVals[0] - retVals[1], "0.0"));
                    }

                    // The opening sums replace retVals outright, so the new account's running
                    // balance starts from them; the opening row is only written when either sum is
                    // non-zero.
                    retVals = new Money().RetreivePrevOrNxtSumInOut(msqldr.GetValue<string>(21), DateFrom, "Prev", CurrVal, CurrId
                        , PrjId, "", false);
                    if (retVals[0] != 0 || retVals[1] != 0)
                        dt.Rows.Add("رصيد بداية المدة", DateFrom, (retVals[0]).ToString("0.0"), (retVals[1]).ToString("0.0"),
                            TotalFormat(retVals[0] - retVals[1], "0.0"), "2", msqldr.GetValue<string>(20), msqldr.GetValue<string>(19), retVals[0].ToString("0.0"), retVals[1].ToString("0.0"),
                            TotalFormat(retVals[0] - retVals[1], "0.0"));
                }
                // Updated after the group check so that the check above compares against the
                // previous row's account.
                lastacid = msqldr.GetValue<string>(21);
                AllAccountString = msqldr.GetValue<string>(19);
                allsumstr = msqldr.GetValue<string>(20);
                // In and out amounts are already converted to the report currency by the query.
                double dPos = msqldr.GetDouble(3), dNeg = msqldr.GetDouble(4);
                long idchecks = msqldr.GetInt64(7);
                
                // If there is next line with another product
                FoundAmount = 0; FoundItem = ""; FoundPrice = 0; FoundUnit = "";
                // Continues an invoice opened on an earlier row. When this block ends the group,
                // hasInvoiceProduct becomes false and the same row is processed again by the cash,
                // cheque and invoice branches below.
                if (hasInvoiceProduct)
                {
                    lInvoiceId2 = msqldr.GetInt64(11);
                    if (lInvoiceId2 != 0)
                    {
                        // A different invoice id means the previous invoice's rows are finished.
                        if (lInvoiceId != lInvoiceId2)
                        {
                            if (!nextLineFound)
                            {
                                // No header-only Sell invoice is pending, so the state is reset
                                // with no spacer.
                                lInvoiceId = 0; hasInvoiceProduct = false;
                            }
                            else
                            {
                                // A header-only Sell invoice ends here; a spacer row is written
                                // only if item lines were shown.
                                hasInvoiceProduct = false; nextLineFound = false;
                                if (anyLine)
                                    dt.Rows.Add("", "", "", "", "", "2", msqldr.GetValue<string>(20), msqldr.GetValue<string>(19), retVals[0].ToString("0.0"), retVals[1].ToString("0.0"),
                                    TotalFormat(retVals[0] - retVals[1], "0.0"));
                            }
                        }
                        else
                        {
                            // Same invoice: column 14 tells whether this row is another money
                            // detail of the invoice or a further item line.
                            proid = msqldr.GetValue<string>(14);
                            // For "Sell", a new non-empty detail type adds this row's amounts to
                            // the totals and writes its own line; lastProid stops the repeated
                            // item rows from counting the same detail twice.
                            if (sell.Equals("Sell") && !lastProid.Equals(proid) && !proid.Equals(""))
                            {
                                lastProid = proid;
                                retVals[0] += dPos; retVals[1] += dNeg;
                                description = msqldr.GetValue<string>(0);
                                moneyNotes2 = msqldr.GetValue<string>(1);

                                if (!moneyNotes2.Trim().Equals(""))
                                    description = description + " - " + moneyNotes2;
                                if (!msqldr.GetValue<string>(15).Equals(""))
                                    description = description + " - " + msqldr.GetValue<string>(15);
                                // A detail type that is not an integer gets the "Dof3a" text
                                // appended to its description.
                                if (!int.TryParse(proid, out var proidInt))
                                {
                                    description = description + " - (" + Functions.getLangStr("Dof3a", "") + ")";
                                }
                                dt.Rows.Add(description, dateStr, dPos.ToString("0.0"), dNeg.ToString("0.0"), // subtrate returned inv
                                TotalFormat(retVals[0] - retVals[1], "0.0"), "2", msqldr.GetValue<string>(20), msqldr.GetValue<string>(19), retVals[0].ToString("0.0"), retVals[1].ToString("0.0"),
                                TotalFormat(retVals[0] - retVals[1], "0.0"));
                            }
                            // For "Buy", a new non-integer detail type is counted and listed; a
                            // new integer type ends the invoice group with a spacer.
                            if (sell.Equals("Buy") && !lastProid.Equals(proid) && lInvoiceId == lInvoiceId2)
                            {
                                if (!int.TryParse(proid, out var proidInt))
                                {
                                    lastProid = proid;
                                    retVals[0] += dPos; retVals[1] += dNeg;
                                    description = msqldr.GetValue<string>(0);
                                    moneyNotes2 = msqldr.GetValue<string>(1);

                                    if (!moneyNotes2.Trim().Equals(""))
                                        description = description + " - " + moneyNotes2;
                                    if (!msqldr.GetValue<string>(15).Equals(""))
                                        description = description + " - " + msqldr.GetValue<string>(15);
                                    dt.Rows.Add(description + " -  - (" + Functions.getLangStr("Dof3a", "") + ")",
                                    dateStr, dPos.ToString("0.0"), dNeg.ToString("0.0"), // subtrate returned inv
                                    TotalFormat(retVals[0] - retVals[1], "0.0"), "2", msqldr.GetValue<string>(20), msqldr.GetValue<string>(19), retVals[0].ToString("0.0"), retVals[1].ToString("0.0"),
                                    TotalFormat(retVals[0] - retVals[1], "0.0"));
                                }
                                else
                                {
                                    // Ending the group here lets the cash and cheque branches
                                    // below handle the row.
                                    hasInvoiceProduct = false;
                                    dt.Rows.Add("", "", "", "", "", "2", msqldr.GetValue<string>(20), msqldr.GetValue<string>(19), retVals[0].ToString("0.0"), retVals[1].ToString("0.0"),
                                     TotalFormat(retVals[0] - retVals[1], "0.0"));
                                }
                            }
                            else if (!sell.Equals("Sell") || proid.Equals("1"))
                            {
                                if (!anyLine)
                                {
                                    // enhance for nicer output
                                    anyLine = true;
                                    // Written once before the first item line, until anyLine is
                                    // cleared by a later Sell header.
                                    dt.Rows.Add("", "", "", "", "", "4", msqldr.GetValue<string>(20), msqldr.GetValue<string>(19), retVals[0].ToString("0.0"), retVals[1].ToString("0.0"),
                                      TotalFormat(retVals[0] - retVals[1], "0.0"));
                                }

                                FoundItem = msqldr.GetValue<string>(8);
                                FoundPrice = msqldr.GetDouble(9);
                                // Quantity is taken as absolute, so returned items show positive
                                // amounts; e.g. price 2.5 and quantity -4 give amount 4 and value
                                // 10.0.
                                FoundAmount = Math.Abs(msqldr.GetDouble(10));
                                var amt = FoundPrice * FoundAmount;
                                // Item types containing "Note" or equal to "a_Yard" show Col5 in
                                // the unit column; "a_VegetableMarket" items take the value from
                                // col4 instead of price times amount.
                                if (msqldr.GetValue<string>(16).Contains("Note") ||
                                   msqldr.GetValue<string>(16).Equals("a_Yard"))
                                    FoundUnit = msqldr.GetValue<string>(17);
                                else if (msqldr.GetValue<string>(16).Contains("a_VegetableMarket"))
                                {
                                    // col4 must parse as a number, or Parse throws; the reader is
                                    // still closed by the finally block.
                                    amt = double.Parse(msqldr.GetValue<string>(18));
                                }
                                dt.Rows.Add(FoundItem, FoundAmount, FoundPrice.ToString("0.0"), (amt).ToString("0.0") + "   ", FoundUnit,
                               "1", msqldr.GetValue<string>(20), msqldr.GetValue<string>(19), retVals[0].ToString("0.0"), retVals[1].ToString("0.0"),
                               TotalFormat(retVals[0] - retVals[1], "0.0"));
                            }
                        }
                    }
                    else
                    {
                        // A row with no invoice ends the invoice group with a spacer, then falls
                        // through to be listed as a cash or cheque row.
                        hasInvoiceProduct = false;
                        dt.Rows.Add("", "", "", "", "", "2", msqldr.GetValue<string>(20), msqldr.GetValue<string>(19), retVals[0].ToString("0.0"), retVals[1].ToString("0.0"),
                                     TotalFormat(retVals[0] - retVals[1], "0.0"));
                    }
                }

                // Cheque rows use the cheque value from column 6, not the detail amounts, and are
                // skipped while an invoice is being expanded.
                if (idchecks != 0 && !hasInvoiceProduct)
                {
                    // check and cash
                    double dcheckvalue = msqldr.GetDouble(6);
                    description = msqldr.GetValue<string>(5);
                    // The side is chosen by the detail row: a non-zero in amount books the whole
                    // cheque value as money in, otherwise as money out.
                    if (dPos != 0)
                    {
                        retVals[0] += dcheckvalue;
                        dt.Rows.Add(description, dateStr, dcheckvalue.ToString("0.0"), "0.0",
                            TotalFormat(retVals[0] - retVals[1], "0.0"), "2", msqldr.GetValue<string>(20), msqldr.GetValue<string>(19), retVals[0].ToString("0.0"), retVals[1].ToString("0.0"),
                            TotalFormat(retVals[0] - retVals[1], "0.0"));
                    }
                    else
                    {
                        retVals[1] += dcheckvalue;
                        dt.Rows.Add(description, dateStr, "0.0", dcheckvalue.ToString("0.0"),
                            TotalFormat(retVals[0] - retVals[1], "0.0"), "2", msqldr.GetValue<string>(20), msqldr.GetValue<string>(19), retVals[0].ToString("0.0"), retVals[1].ToString("0.0"),
                            TotalFormat(retVals[0] - retVals[1], "0.0"));
                    }
                }
                else if (!hasInvoiceProduct)
                {
                    // Plain row: description is the voucher text plus notes, if any, separated by
                    // " - ".
                    description = msqldr.GetValue<string>(0);
                    moneyNotes2 = msqldr.GetValue<string>(1);

                    if (!moneyNotes2.Trim().Equals(""))
                        description = description + " - " + moneyNotes2;
                    // A linked invoice starts a new group: a spacer row, then the invoice's
                    // amounts added once to the totals.
                    lInvoiceId = msqldr.GetInt64(11);
                    if (lInvoiceId != 0)
                    {
                        if (!msqldr.GetValue<string>(15).Equals(""))
                            description = description + " - " + msqldr.GetValue<string>(15);
                        dt.Rows.Add("", "", "", "", "", "2", msqldr.GetValue<string>(20), msqldr.GetValue<string>(19), retVals[0].ToString("0.0"), retVals[1].ToString("0.0"),
                        TotalFormat(retVals[0] - retVals[1], "0.0"));
                        // Column 13 is the invoice type ("Sell" or "Buy" in the checks above) and
                        // column 14 the detail type; both are kept for the following rows.
                        sell = msqldr.GetValue<string>(13); proid = msqldr.GetValue<string>(14);

                        retVals[0] += dPos;
                        retVals[1] += dNeg;
                        lastProid = proid;
                        lInvoiceId2 = lInvoiceId;
                        // Non-Sell invoices, and Sell rows with detail type "1", show their first
                        // item straight away.
                        if (!sell.Equals("Sell") ||
                              proid.Equals("1"))
                        {
                            // A non-integer detail type is listed as one "Dof3a" line and no items
                            // are expanded.
                            if (!int.TryParse(proid, out var proidInt))
                            {
                                dt.Rows.Add(description + " - (" + Functions.getLangStr("Dof3a", "") + ")", dateStr, dPos.ToString("0.0"), dNeg.ToString("0.0"),
                                TotalFormat(retVals[0] - retVals[1], "0.0"), "2", msqldr.GetValue<string>(20), msqldr.GetValue<string>(19), retVals[0].ToString("0.0"), retVals[1].ToString("0.0"),
                                    TotalFormat(retVals[0] - retVals[1], "0.0"));
                            }
                            else
                            {
                                // some lines have no products ( sold by lum or weght) , keep listing next line, and display then column 2
                                anyLine = true;
                                // Kind "3" marks an invoice header that is directly followed by
                                // its item lines.
                                dt.Rows.Add(description, dateStr, dPos.ToString("0.0"), dNeg.ToString("0.0"), // subtrate returned inv
                                TotalFormat(retVals[0] - retVals[1], "0.0"), "3", msqldr.GetValue<string>(20), msqldr.GetValue<string>(19), retVals[0].ToString("0.0"), retVals[1].ToString("0.0"),
                                TotalFormat(retVals[0] - retVals[1], "0.0"));

                                FoundItem = msqldr.GetValue<string>(8);
                                FoundPrice = msqldr.GetDouble(9);
                                FoundAmount = Math.Abs(msqldr.GetDouble(10));
                                var amt = FoundAmount * FoundPrice;
                                if (msqldr.GetValue<string>(16).Contains("Note") ||
                                   msqldr.GetValue<string>(16).Equals("a_Yard"))
                                    FoundUnit = msqldr.GetValue<string>(17);
                                else if (msqldr.GetValue<string>(16).Contains("a_VegetableMarket"))
                                    amt = double.Parse(msqldr.GetValue<string>(18));
                                dt.Rows.Add(FoundItem, FoundAmount, FoundPrice.ToString("0.0"), (amt).ToString("0.0") + "   ", FoundUnit,
                               "1", msqldr.GetValue<string>(20), msqldr.GetValue<string>(19), retVals[0].ToString("0.0"), retVals[1].ToString("0.0"),
                               TotalFormat(retVals[0] - retVals[1], "0.0"));
                                // Later rows of this invoice are now read by the continuation
                                // block above.
                                hasInvoiceProduct = true;
                            }
                        }
                        else if (sell.Equals("Sell"))
                        {
                            // Other Sell detail types: a non-integer one is listed as a single
                            // "Dof3a" line.
                            if (!int.TryParse(proid, out var proidInt))
                            {
                                dt.Rows.Add(description + " - (" + Functions.getLangStr("Dof3a", "") + ")", dateStr, dPos.ToString("0.0"), dNeg.ToString("0.0"), // subtrate returned inv
                                TotalFormat(retVals[0] - retVals[1], "0.0"), "2", msqldr.GetValue<string>(20), msqldr.GetValue<string>(19), retVals[0].ToString("0.0"), retVals[1].ToString("0.0"),
                                    TotalFormat(retVals[0] - retVals[1], "0.0"));
                            }
                            else
                            {
                                // anyLine is cleared so the kind "4" header is written again
                                // before this invoice's first item line.
                                anyLine = false;
                                dt.Rows.Add(description, dateStr, dPos.ToString("0.0"), dNeg.ToString("0.0"), // subtrate returned inv
                                TotalFormat(retVals[0] - retVals[1], "0.0"), "2", msqldr.GetValue<string>(20), msqldr.GetValue<string>(19), retVals[0].ToString("0.0"), retVals[1].ToString("0.0"),
                                    TotalFormat(retVals[0] - retVals[1], "0.0"));
                                // The header is written without items; nextLineFound makes the end
                                // of this invoice add a spacer.
                                hasInvoiceProduct = true;
                                nextLineFound = true;
                            }
                        }
                    }
                    else
                    {
                        // Rows with no invoice are counted and listed directly, e.g. totals
                        // 500/200 plus a line of 0/50 show a balance of 500 - 250.
                        retVals[0] += dPos;
                        retVals[1] += dNeg;
                        dt.Rows.Add(description, dateStr, dPos.ToString("0.0"), dNeg.ToString("0.0"), // subtrate returned inv
                        TotalFormat(retVals[0] - retVals[1], "0.0"), "2", msqldr.GetValue<string>(20), msqldr.GetValue<string>(19), retVals[0].ToString("0.0"), retVals[1].ToString("0.0"),
                            TotalFormat(retVals[0] - retVals[1], "0.0"));
                    }
                }

            }

            // Closes the last account, which no later account change can close; with no rows read,
            // lastacid stays empty and nothing is added.
            if (!string.IsNullOrWhiteSpace(lastacid))
            {
                double[] SumInOut = new Money().RetreivePrevOrNxtSumInOut(lastacid, DateTo, "Nxt",
                            CurrVal, CurrId, PrjId, "", false);
                retVals[0] += SumInOut[0];
                retVals[1] += SumInOut[1];
                if (SumInOut[0] != 0 || SumInOut[1] != 0)
                    dt.Rows.Add("رصيد نهاية المدة", DateTo, (SumInOut[0]).ToString("0.0"), (SumInOut[1]).ToString("0.0"),
                    TotalFormat(retVals[0] - retVals[1], "0.0"), "2", allsumstr, AllAccountString, retVals[0].ToString("0.0"), retVals[1].ToString("0.0"),
                    TotalFormat(retVals[0] - retVals[1], "0.0"));
            }
            }
            finally
            {
                // The reader is closed on every path so the shared connection is released.
                msqldr.Close();
            }
            // retVals holds the last account's opening sums, its listed lines and its closing
            // sums, or zeros if no row was read.
            return retVals;

        }

        /// <summary>
        /// Returns one row per sub-account of accountsStr with formatted in, out and net sums,
        /// counting only money dated outside date1 to date2.
        /// </summary>
        public DataTable AccountMoneySummary(string accountsStr, string date1, string date2)
        {
            // Sub-accounts are matched by id prefix, and the account itself is excluded; grouped
            // rows whose net total is zero are dropped by the outer query.
            MySQLClass.cmd1.CommandText =
                "SELECT * FROM (SELECT accountstring ,format(SUM(moneypos),2) ,format(SUM( moneyneg),2),format(SUM(moneypos - moneyneg),2) AS total " +
                " FROM moneydet " +
                " LEFT JOIN accounts ON theaccountid = accountid WHERE theaccountid " +
                " LIKE CONCAT(@amsAccounts,'%') AND theaccountid != @amsAccounts" +
                " AND moneyid IN" +
                " (SELECT moneyid FROM money WHERE DATE(moneydate) NOT BETWEEN DATE(@amsDate1) AND DATE(@amsDate2))" +
                " GROUP BY theaccountid) AS tx WHERE total != 0";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@amsAccounts", accountsStr ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@amsDate1", date1);
            MySQLClass.cmd1.Parameters.AddWithValue("@amsDate2", date2);

            // The adapter runs the query when filling, using the parameters bound above.
            MySqlDataAdapter MySQLDa = new MySqlDataAdapter(MySQLClass.cmd1);
            DataSet MySQLDt = null;
            // A failure while filling is caught and not rethrown, leaving the DataSet without the
            // result table.
            try
            {
                MySQLDt = new DataSet();
                MySQLDa.Fill(MySQLDt);

            }
            catch (Exception)
            {
            }
            finally
            {
                // Parameters are cleared here so the reused command starts empty whether or not
                // the fill succeeded.
                MySQLDa.Dispose();
                MySQLClass.cmd1.Parameters.Clear();
            }
            // The query's result is the first table of the DataSet.
            return MySQLDt.Tables[0];
        }

        /// <summary>
        /// Fills dt with cash movements and then cheques of an account, as one running balance, and
        /// returns withdrawn, deposited and final balance in that order.
        /// </summary>
        public double[] BankReport(string AccountID, DataTable dt, string from, string to)
        {
            // Collects the sub-account ids (prefix match, the account itself excluded), which are
            // needed for the cheque query.
            MySQLClass.cmd1.CommandText =
                "select accountid from accounts" +
                 " where accountid like CONCAT(@brAccountId,'%') AND accountid != @brAccountId ";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@brAccountId", AccountID ?? "");
            ArrayList list = new ArrayList();

            MySqlDataReader retrieve = MySQLClass.cmd1.ExecuteReader();
            MySQLClass.cmd1.Parameters.Clear();
            bool complete = false;
            try
            {
                while (retrieve.Read())
                {
                    // Each id is stored as a string for the quoted list built later.
                    list.Add(retrieve.GetValue<string>(0));
                }
                complete = true;
            }
            finally
            {
                retrieve.Close();
            }

            // An account with no sub-accounts gets three zeros and no rows added.
            if (!complete || list.Count == 0) return new double[3];
            else
            {
                // Cash movements: column 1 is the description and column 2 a signed amount.
                DataTable rt = Check.getAccountsMoneyWithoutChecks(AccountID, from, to);
                double totaladd = 0, withdrawn = 0, total = 0, number = 0; int iRowNumber = 0;
                foreach (DataRow data in rt.Rows)
                {
                    number = 0;
                    // An amount that does not parse counts as 0 and is shown as a deposit of 0.0.
                    _ = double.TryParse(data[2].ToString(), out number);
                    total += number;
                    // Zero and positive amounts are deposits, negatives withdrawals; e.g. 100,
                    // -30, -90 give balances "100.0 +", "70.0 +", "20.0 -", the last marked RED.
                    if (number >= 0)
                    {
                        totaladd += Math.Abs(number);

                        // A zero balance shows "0.0" with no sign; the last three values are
                        // colour and size strings for the row.
                        dt.Rows.Add(data[1].ToString(), "#", "#", number.ToString("0.0"), "0.0", total == 0 ? "0.0" : total > 0 ? total.ToString("0.0") + " +" :
                               Math.Abs(total).ToString("0.0") + " -", iRowNumber++.ToString() ?? "", total < 0 ? "RED" : "", "10pt", total < 0 ? "White" : "Black");
                    }
                    else
                    {
                        withdrawn += Math.Abs(number);

                        dt.Rows.Add(data[1].ToString(), "#", "#", "0.0", Math.Abs(number).ToString("0.0"), total == 0 ? "0.0" : total > 0 ? total.ToString("0.0") + " +" :
                     Math.Abs(total).ToString("0.0") + " -", iRowNumber++.ToString() ?? "", total < 0 ? "RED" : "", "10pt", total < 0 ? "White" : "Black");
                    }
                }
                // A thin WhiteSmoke separator between the cash and cheque sections, added only if
                // dt already has rows.
                if (dt.Rows.Count != 0)
                    dt.Rows.Add(" ", "", "", "", "", "", iRowNumber++.ToString() ?? "", "WhiteSmoke", "3pt", "White");

                // Ids are single-quoted and joined with commas, e.g. '1011','1012', and passed as
                // one string.
                StringBuilder arr = new StringBuilder();
                foreach (var d in list)
                {
                    if (arr.Length != 0)
                        arr.Append(',');
                    arr.Append("'" + d + "'");
                }
                // Cheque rows: column 0 is the direction, 1 the description, 2 the amount, 3 and 4
                // the two dates.
                DataTable rt2 = Check.GetChecksReportData(arr.ToString(), from, to);

                double number2 = 0;
                // firstline skips the separator on the first cheque, so olddate's starting value
                // is never compared.
                DateTime olddate = new DateTime(2000, 1, 1), checkdate, realdate;
                bool firstline = true;

                foreach (DataRow data in rt2.Rows)
                {

                    // A value that fails to parse becomes 0 or DateTime.MinValue.
                    _ = double.TryParse(data[2].ToString(), out number2);
                    _ = DateTime.TryParse(data[3].ToString(), out checkdate);
                    _ = DateTime.TryParse(data[4].ToString(), out realdate);

                    if (firstline) firstline = false;
                    else
                    {
                        // A separator is inserted whenever the cheque date differs from the
                        // previous cheque's.
                        if (olddate.CompareTo(checkdate) != 0 && dt.Rows.Count != 0)
                            dt.Rows.Add(" ", "", "", "", "", "", iRowNumber++.ToString() ?? "", "WhiteSmoke", "3pt", "White");
                    }
                    if (data[0].ToString() == "In")
                    {
                        // Incoming cheques add to the balance and are tallied in totaladd, as the
                        // deposits of the cash section; outgoing ones go to withdrawn.
                        totaladd += Math.Abs(number2);
                        total += number2;
                        dt.Rows.Add("وارد : " + data[1].ToString(), checkdate.ToString(GlobalVars.DateOnlyFormat), realdate.ToString(GlobalVars.DateOnlyFormat),
                        number2.ToString("0.0"), "0.0", total >= 0 ? total.ToString("0.0") + " +" :
                      Math.Abs(total).ToString("0.0") + " -", iRowNumber++.ToString(), total < 0 ? "RED" : "", "10pt", total < 0 ? "White" : "Black");
                    }
                    else
                    {
                        // Cheques not marked "In" are subtracted; unlike the cash section, a zero
                        // balance shows as "0.0 +".
                        withdrawn += Math.Abs(number2);
                        total -= number2;
                        dt.Rows.Add("صادر : " + data[1].ToString(), checkdate.ToString(GlobalVars.DateOnlyFormat), realdate.ToString(GlobalVars.DateOnlyFormat),
                        "0.0", number2.ToString("0.0"), total >= 0 ? total.ToString("0.0") + " +" :
                        Math.Abs(total).ToString("0.0") + " -", iRowNumber++.ToString(), total < 0 ? "RED" : "", "10pt", total < 0 ? "White" : "Black");
                    }
                    // Remembered so the next cheque can detect a change of date.
                    olddate = checkdate;
                }

                // total carries over from the cash section, so it is the balance after both
                // sections.
                return new double[] { withdrawn, totaladd, total };
            }
        }
    }
}
