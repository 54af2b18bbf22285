/*
 * Builds account statements from the money tables through the shared command MySQLClass.cmd1,
 * which each method clears and binds again before running. MainMofassalWithoutZeros reads money
 * detail rows ordered by account and date and walks them with a set of flags. When the account
 * changes it writes an opening balance row. It then writes entry, check and invoice item rows with
 * running debit and credit totals, and a closing balance row when the next account starts or the
 * reader ends. AccountMoneySummary returns per-sub-account sums for entries dated outside a range.
 */
using ClientHttpServer.Classes.Accounts;
using ClientHttpServer.Classes.Database;
using ClientHttpServer.Classes.HelperClasses;
using ClientHttpServer.Classes.ClientConnection;
using ClientHttpServer.Classes.Items;
using ClientHttpServer.Global;
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Linq;
using System.Data.OleDb;
namespace ClientHttpServer.Classes
{
    public partial class Money : ICloneable
    {
        /// <summary>
        /// Appends rows to dt with eleven values each: description, date, debit, credit, balance, a
        /// row kind marker from HelperVars, account title, account name, then running debit,
        /// running credit and balance. Amounts arrive already converted by the query. Returns
        /// [debit, credit] for the last account read, including its closing sums, or [0, 0] when no
        /// row matches.
        /// </summary>
        public double[] MainMofassalWithoutZeros(string AccountID, string DateFrom, string DateTo, DataTable dt, string CurrVal, string CurrId, string PrjId, string lateAcc)
        {
            // Running totals: l[0] is debit and l[1] is credit. They are replaced with the opening
            // sums at each new account, so totals never carry from one account into the next.
            double[] l = new double[2];
            // Turns the comma list into bare ids by trimming spaces and quote marks: the text
            // '101', "102" gives 101 and 102. Each id is later bound as its own parameter rather
            // than pasted into the SQL.
            string[] lateAccIds = string.IsNullOrWhiteSpace(lateAcc) ? new string[0] : lateAcc.Split(',').Select(s => s.Trim().Trim('\'', '"').Trim()).ToArray();
            // One placeholder per id for the IN clause; two ids give @lateAcc0,@lateAcc1. The
            // clause is added only when lateAcc is not blank.
            string lateAccIn = string.Join(",", lateAccIds.Select((s, i) => "@lateAcc" + i));
            // Columns read by index below: 0 entry text, 1 notes, 2 date, 3 and 4 debit and
            // credit, 5 check text, 6 check value, 7 linked check id, 8 item name, 9 price, 10
            // quantity, 11 invoice id, 13 invoice type, 14 detail type, 15 invoice note, 16 item
            // type, 17 and 18 extra item columns, 19 account name, 20 title, 21 account id.
            // Amounts are divided by the entry's own rate when its currency is CurrId, else by
            // CurrVal. The invoice line join repeats a detail row once per invoice line.
            MySQLClass.cmd1.CommandText = " SELECT IF(d.MoneyDetString = '',IF(m.MoneyString LIKE 'سند قبض' || m.MoneyString LIKE 'سند صرف',CONCAT(m.MoneyString,' رقم ',m.TYPECNTR,' '),m.MoneyString), " + Environment.NewLine +
            " CONCAT(IF(m.MoneyString LIKE 'سند قبض' || m.MoneyString LIKE 'سند صرف',CONCAT(m.MoneyString,' رقم ',m.TYPECNTR,' '),m.MoneyString),' - ',d.MoneyDetString)) AS Rs1, " + Environment.NewLine +

            " m.MoneyNotes2,m.MoneyDate ,IFNULL(IF(m.Currid=@currId,d.MoneyPos/m.currval,d.MoneyPos/@currVal),0),IFNULL(IF(m.Currid=@currId,d.MoneyNeg/m.currval,d.MoneyNeg/@currVal),0), " + Environment.NewLine +
            " CONCAT('شيك ',IF(c.ChId != '','#(', ''),c.ChId,IF(c.ChId != '',') ', ''),'ت. استحقاق ',DATE(c.CheckDate)), " + Environment.NewLine +
            " IF(m.Currid=@currId,IFNULL(c.CheckValue,0)/m.currval,IFNULL(c.CheckValue,0)/@currVal),IFNULL(d.Checks,0),IFNULL(it.ItemString,''), " + Environment.NewLine +

            " IFNULL(id.Price,0),IFNULL(id.Quantity,0),IFNULL(d.theInvoiceId,0),IFNULL(i.totvalue,0),IFNULL(i.invoicetype,''),IFNULL(d.MoneyDetType,'0'), " + Environment.NewLine +
            " IFNULL(i.InvoiceNote,''),IFNULL(it.ItemType,''),IFNULL(id.Col5,''),IFNULL(id.col4,'0'),ac.AccountString,IFNULL(actit.accounttitlestring,''),ac.AccountId  " + Environment.NewLine +

            " FROM moneydet AS d LEFT JOIN checksdet AS c ON d.Checks = c.MoneyId " + Environment.NewLine +
            " JOIN money AS m ON d.MoneyId = m.MoneyId " + Environment.NewLine +
            " LEFT JOIN invoices AS i ON i.InvoiceId=d.theInvoiceId " + Environment.NewLine +
            " LEFT JOIN invoicesdet AS id ON id.theInvoiceId=i.InvoiceId " + Environment.NewLine +
            " LEFT JOIN items AS it ON it.ItemId=id.theItemId " + Environment.NewLine +
            " JOIN accounts AS ac ON d.theAccountId = ac.AccountId " + Environment.NewLine +
            " LEFT JOIN accounttitles AS actit ON ac.accounttitle= actit.accounttitleid " + Environment.NewLine +
            " WHERE ac.AccountId LIKE CONCAT(@accountId,'%') AND ac.AccountType != 2 " + (!string.IsNullOrWhiteSpace(lateAcc) ? " AND ac.AccountID IN (" + lateAccIn + ") " : "") +
            Environment.NewLine + " AND DATE(m.MoneyDate) BETWEEN @dateFrom AND @dateTo " + Environment.NewLine +
            " AND (d.MoneyPos != 0 OR d.MoneyNeg != 0)  AND IFNULL(it.ItemType,'') != 'b_al' " + Environment.NewLine +
            (string.IsNullOrWhiteSpace(PrjId) ? "" : " AND m.moneyprjid = @prjId ")
            + Environment.NewLine + " ORDER BY AccountId ASC,DATE_FORMAT(m.MoneyDate, '%Y-%m-%d') ASC,m.MoneyId ASC,d.MoneyDetType ASC;";
            // cmd1 is shared, so parameters left by an earlier query are removed before this one's
            // are bound.
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@currId", CurrId);
            MySQLClass.cmd1.Parameters.AddWithValue("@currVal", CurrVal);
            MySQLClass.cmd1.Parameters.AddWithValue("@accountId", AccountID);
            MySQLClass.cmd1.Parameters.AddWithValue("@dateFrom", DateFrom);
            MySQLClass.cmd1.Parameters.AddWithValue("@dateTo", DateTo);
            // Bound even when PrjId is blank; the project condition is added to the SQL text only
            // when PrjId has content.
            MySQLClass.cmd1.Parameters.AddWithValue("@prjId", PrjId);
            for (int i = 0; i < lateAccIds.Length; i++)
            {
                MySQLClass.cmd1.Parameters.AddWithValue("@lateAcc" + i, lateAccIds[i]);
            }
            // Rows arrive grouped by account, then by date, money entry and detail type, which the
            // account change test and the invoice grouping below both depend on.
            MySqlDataReader dr = MySQLClass.cmd1.ExecuteReader();
            string y, e2, Date9;
            string TRef = "";
            double nzeka = 0, cvalue = 0;
            // True while the rows of one invoice are being expanded: later rows with the same
            // invoice id are handled as further lines instead of new entries. Cleared when the
            // invoice id changes or is zero.
            bool OneChecOut = false;
            // Invoice id of the open group; each following row's invoice id (theChecfId2) is
            // compared with it.
            long theCheckId = 0;
            long theChecfId2 = 0;
            // isIn records that a header or item row was written for the open group. CloseFor
            // marks a sale group, which writes a closing blank row on the next invoice change when
            // isIn is set.
            bool isIn = false, CloseFor = false;
            // belongToInv holds the open group's invoice type and lastInvRef the detail type last
            // added to the totals. itIN4, itIN2 and itIN1 hold the id, name and title of the
            // account being printed, needed for its closing row after the reader has moved on.
            string belongToInv = "", theIName2 = "", theINazeka = "", itIN1 = "", itIN2 = "", lastInvRef = "", itIN4 = "";
            try
            {
            // Each pass handles one detail row, possibly twice: once as part of an open invoice
            // group and, if that group ends on it, again as a new entry.
            while (dr.Read())
            {
                y = "";
                e2 = "";
                // Date formatted once and reused by every row written for this detail line.
                Date9 = dr.GetDateTime(2).ToString(HelperVars.DateOnlyFormat);
                
                // New account id: close the previous account, then open this one. This relies on
                // the ORDER BY keeping an account's rows together.
                if (!itIN4.Equals(dr.GetValue<string>(21)))
                {
                    if (!string.IsNullOrWhiteSpace(itIN4))//لو لم يكن اول تكرار لمعرفة نهاية الحساب
                    {
                        // The "Nxt" sums for the finished account at DateTo are added to its
                        // totals; the end-of-period row is written only when either sum is
                        // nonzero.
                        double[] xxDebcre = new Money().RetreivePrevOrNxtSumInOut(itIN4, DateTo, "Nxt", CurrVal, CurrId, PrjId, "", false);
                        l[0] += xxDebcre[0];
                        l[1] += xxDebcre[1];
                       
                        if (xxDebcre[0] != 0 || xxDebcre[1] != 0)
                        {
                            dt.Rows.Add("رصيد نهاية المدة", DateTo, xxDebcre[0].ToString("0.0"), xxDebcre[1].ToString("0.0"), TotalFormat(l[0] - l[1], "0.0"),
                            HelperVars.ReportClosedForImportantValue, itIN1, itIN2, l[0].ToString("0.0"), l[1].ToString("0.0"), TotalFormat(l[0] - l[1], "0.0"));
                        }
                    }
                    // Totals restart from the new account's "Prev" sums at DateFrom, so every
                    // later balance in this account includes what came before the range.
                    l = new Money().RetreivePrevOrNxtSumInOut(dr.GetValue<string>(21), DateFrom, "Prev",
                          CurrVal, CurrId, PrjId, "", false);
                    if (l[0] != 0 || l[1] != 0)
                    {
                        dt.Rows.Add("رصيد بداية المدة", DateFrom, l[0].ToString("0.0"), l[1].ToString("0.0"), TotalFormat(l[0] - l[1], "0.0"),
                         HelperVars.ReportClosedForImportantValue, dr.GetValue<string>(20), dr.GetValue<string>(19),
                         l[0].ToString("0.0"), l[1].ToString("0.0"), TotalFormat(l[0] - l[1], "0.0"));
                    }
                }
                // Remember the account now being printed, for the closing row written once a
                // different account id or the end of the reader is reached.
                itIN4 = dr.GetValue<string>(21);itIN2 = dr.GetValue<string>(19);itIN1 = dr.GetValue<string>(20);
                double d = dr.GetDouble(3), c = dr.GetDouble(4);
                // Non-zero when the detail line is linked to a check; such a line is written from
                // the check's value and text instead of its own amounts.
                long MainMoneyDetID = dr.GetInt64(7);
                // Item fields are reset so values from the previous row never leak into this one.
                cvalue = 0;TRef = "";nzeka = 0; theINazeka = "";
                // An invoice group is open: decide whether this row continues it, ends it, or
                // repeats its entry for another invoice line.
                if (OneChecOut)
                {
                    theChecfId2 = dr.GetInt64(11);
                    if (theChecfId2 != 0)
                    {
                        // A different invoice id ends the group; the flag is cleared so the same
                        // row is then handled below as a new entry or check.
                        if (theCheckId != theChecfId2)//تأكد من أن الفاتورة مرتبطة بشيك نفسه
                        {
                            // For a non-sale group only the stored id is reset and no closing row
                            // is written.
                            if (!CloseFor)//مهمة في حالة عدم ارتباط شيك بفاتورة
                            {
                                theCheckId = 0; OneChecOut = false;
                            }
                            else
                            {
                                // A sale group closes with a blank row, but only if isIn shows
                                // that rows were opened for it.
                                OneChecOut = false; CloseFor = false;
                                if (isIn)
                                {
                                    dt.Rows.Add("", "", "", "", "", HelperVars.ReportClosedForImportantValue, dr.GetValue<string>(20), dr.GetValue<string>(19),
                                    l[0].ToString("0.0"), l[1].ToString("0.0"), TotalFormat(l[0] - l[1], "0.0"));
                                }
                            }
                        }
                        else
                        {                           
                            // Same invoice id: this row is another invoice line or another money
                            // detail on that invoice.
                            theIName2 = dr.GetValue<string>(14);
                            // For a sale, a detail type not yet shown starts a new entry row and
                            // is added to the totals once. Rows repeating lastInvRef are the same
                            // amount joined to another invoice line and are skipped, which keeps
                            // them from being counted twice.
                            if (belongToInv.Equals("Sell") && !lastInvRef.Equals(theIName2) && !theIName2.Equals(""))
                            {
                                lastInvRef = theIName2; l[0] += d; l[1] += c;                               
                                y = dr.GetValue<string>(0);
                                e2 = dr.GetValue<string>(1);
                                if (!e2.Trim().Equals(""))
                                {
                                    y = y + " - " + e2;
                                }
                                if (!dr.GetValue<string>(15).Equals(""))
                                {
                                    y = y + " - " + dr.GetValue<string>(15);
                                }
                                // A detail type that is not a whole number gets the Dof3a label
                                // appended.
                                if (!int.TryParse(theIName2, out _))
                                {
                                    y = y + " - (" + Global.Functions.getLangStr("Dof3a", "") + ")";
                                }
                                dt.Rows.Add(y, Date9, d.ToString("0.0"), c.ToString("0.0"),
                                TotalFormat(l[0] - l[1], "0.0"), HelperVars.ReportClosedForImportantValue, dr.GetValue<string>(20), dr.GetValue<string>(19),
                                l[0].ToString("0.0"), l[1].ToString("0.0"), TotalFormat(l[0] - l[1], "0.0"));
                            }
                            // For a purchase, a new non-numeric detail type is written as a
                            // labelled entry row. A new numeric one ends the group with a blank
                            // row, and the row then falls through to the handling below.
                            if (belongToInv.Equals("Buy") && !lastInvRef.Equals(theIName2) && theCheckId == theChecfId2)
                            {
                                if (!int.TryParse(theIName2, out _))
                                {
                                    lastInvRef = theIName2; l[0] += d; l[1] += c;
                                    y = dr.GetValue<string>(0);
                                    e2 = dr.GetValue<string>(1);
                                    if (!e2.Trim().Equals(""))
                                    {
                                        y = y + " - " + e2;
                                    }
                                    if (!dr.GetValue<string>(15).Equals(""))
                                    {
                                        y = y + " - " + dr.GetValue<string>(15);
                                    }
                                    dt.Rows.Add(y + " -  - (" + Global.Functions.getLangStr("Dof3a", "") + ")", Date9, d.ToString("0.0"), c.ToString("0.0"),
                                TotalFormat(l[0] - l[1], "0.0"), HelperVars.ReportClosedForImportantValue, dr.GetValue<string>(20), dr.GetValue<string>(19),
                                l[0].ToString("0.0"), l[1].ToString("0.0"), TotalFormat(l[0] - l[1], "0.0"));
                                }
                                else
                                {
                                    OneChecOut = false;
                                    dt.Rows.Add("", "", "", "", "", HelperVars.ReportClosedForImportantValue, dr.GetValue<string>(20), dr.GetValue<string>(19),
                                    l[0].ToString("0.0"), l[1].ToString("0.0"), TotalFormat(l[0] - l[1], "0.0"));
                                }
                            }
                            else if (!belongToInv.Equals("Sell") || theIName2.Equals("1"))//تابع لأي فاتورة أو مردود مبيعات
                            {
                                // The header row tagged ReportClosedForC is written once per
                                // group, before its first item row.
                                if (!isIn)
                                {
                                    isIn = true;
                                    dt.Rows.Add("", "", "", "", "", HelperVars.ReportClosedForC, dr.GetValue<string>(20), dr.GetValue<string>(19),
                                    l[0].ToString("0.0"), l[1].ToString("0.0"), TotalFormat(l[0] - l[1], "0.0"));
                                }
                                // Item values: name, price (nzeka) and absolute quantity (cvalue).
                                // The amount is price times quantity; a price of 2.5 and a
                                // quantity of 4 give 10.0.
                                TRef = dr.GetValue<string>(8);
                                nzeka = dr.GetDouble(9);
                                cvalue = Math.Abs(dr.GetDouble(10));
                                double cvalue2 = nzeka * cvalue;
                                // Item types containing Note, or equal to a_Yard, show column 17
                                // in the last text field. For a_VegetableMarket the amount is
                                // taken from column 18 instead of computed; the query turns a null
                                // there into '0'.
                                if (dr.GetValue<string>(16).Contains("Note") || dr.GetValue<string>(16).Equals("a_Yard"))
                                {
                                    theINazeka = dr.GetValue<string>(17);
                                }
                                else if(dr.GetValue<string>(16).Contains("a_VegetableMarket"))
                                {
                                    cvalue2 = double.Parse(dr.GetValue<string>(18));
                                }
                                // Item rows put the quantity in the date field and price and
                                // amount in the debit and credit fields, and leave the running
                                // totals unchanged.
                                dt.Rows.Add(TRef, cvalue, nzeka.ToString("0.0"), cvalue2.ToString("0.0")+"   ", theINazeka, HelperVars.ReportClosedForD, 
                                    dr.GetValue<string>(20), dr.GetValue<string>(19), 
                                       l[0].ToString("0.0"), l[1].ToString("0.0"), TotalFormat(l[0] - l[1], "0.0"));
                            }
                        }
                    }
                    else
                    {
                        // A row with no invoice ends the group; after the blank row it is handled
                        // below as an ordinary entry or check.
                        OneChecOut = false; 
                        dt.Rows.Add("", "", "", "", "", HelperVars.ReportClosedForImportantValue, dr.GetValue<string>(20), dr.GetValue<string>(19),
                            l[0].ToString("0.0"), l[1].ToString("0.0"), TotalFormat(l[0] - l[1], "0.0"));//نهاية عرض المجموعة
                    }
                }
                // Runs for every row once no group is open, including a row that has just ended
                // one. A check link takes priority over the entry text.
                if (MainMoneyDetID != 0 && !OneChecOut)//معالجه صف الشيك
                {
                    // Value and text come from the check columns 6 and 5; d only chooses the side.
                    // With d = 0 and a check value of 500, 500 is added to credit.
                    double cd = dr.GetDouble(6);
                    y = dr.GetValue<string>(5);                     
                    if (d != 0)//شيكات مرتجعة
                    {
                        l[0] += cd;
                        dt.Rows.Add(y, Date9, cd.ToString("0.0"), "0.0", TotalFormat(l[0] - l[1], "0.0"),
                            HelperVars.ReportClosedForImportantValue, dr.GetValue<string>(20), dr.GetValue<string>(19),
                              l[0].ToString("0.0"), l[1].ToString("0.0"), TotalFormat(l[0] - l[1], "0.0"));
                    }
                    else//شيكات
                    {
                        l[1] += cd;
                        dt.Rows.Add(y, Date9, "0.0", cd.ToString("0.0"), TotalFormat(l[0] - l[1], "0.0"),
                         HelperVars.ReportClosedForImportantValue, dr.GetValue<string>(20), dr.GetValue<string>(19),
                              l[0].ToString("0.0"), l[1].ToString("0.0"), TotalFormat(l[0] - l[1], "0.0"));
                    }
                }
                else if (!OneChecOut)//صف المجموعة
                {
                    // Ordinary entry: description, plus the notes when they are not blank.
                    y = dr.GetValue<string>(0); e2 = dr.GetValue<string>(1);
                    if (!e2.Trim().Equals(""))
                    {
                        y = y + " - " + e2;
                    }
                    // Invoice id of this detail line; non-zero opens an invoice group.
                    theChecfId2 = dr.GetInt64(11);
                    if (theChecfId2 != 0)//لها علاقة بالفاتورة
                    {
                        if (!dr.GetValue<string>(15).Equals(""))
                        {
                            y = y + " - " + dr.GetValue<string>(15);
                        }
                        // A blank row separates the group from the rows before it.
                        dt.Rows.Add("", "", "", "", "", HelperVars.ReportClosedForImportantValue, dr.GetValue<string>(20), dr.GetValue<string>(19),
                              l[0].ToString("0.0"), l[1].ToString("0.0"), TotalFormat(l[0] - l[1], "0.0"));
                        theIName2 = dr.GetValue<string>(14);
                        belongToInv = dr.GetValue<string>(13);
                        // The entry amount is counted here once. Later rows of the same invoice
                        // check lastInvRef and theCheckId so it is not counted again.
                        l[0] += d; l[1] += c; lastInvRef = theIName2;//معالجه نوع الفاتررة بداية الجولة
                        theCheckId = theChecfId2;
                        // Purchases, and sales whose detail type is "1", print the first item line
                        // right away.
                        if (!belongToInv.Equals("Sell") || theIName2.Equals("1"))
                        {
                            // A non-numeric detail type writes only a labelled entry row and opens
                            // no group.
                            if (!int.TryParse(theIName2, out _))//فاتورة شراء بدون شيك
                            {
                                dt.Rows.Add(y + " - (" + Global.Functions.getLangStr("Dof3a", "") + ")", Date9, d.ToString("0.0"), c.ToString("0.0"),
                          TotalFormat(l[0] - l[1], "0.0"), HelperVars.ReportClosedForImportantValue, dr.GetValue<string>(20), dr.GetValue<string>(19),
                                l[0].ToString("0.0"), l[1].ToString("0.0"), TotalFormat(l[0] - l[1], "0.0"));
                            }
                            else//بضاعة
                            {
                                // isIn is set because the ReportClosedForE header is written here,
                                // so later rows of this invoice skip the ReportClosedForC header.
                                isIn = true;
                                dt.Rows.Add(y, Date9, d.ToString("0.0"), c.ToString("0.0"),
                          TotalFormat(l[0] - l[1], "0.0"), HelperVars.ReportClosedForE, dr.GetValue<string>(20), dr.GetValue<string>(19),
                                l[0].ToString("0.0"), l[1].ToString("0.0"), TotalFormat(l[0] - l[1], "0.0"));
                                TRef = dr.GetValue<string>(8);
                                nzeka = dr.GetDouble(9);
                                cvalue = Math.Abs(dr.GetDouble(10));
                                double cvalue2 = cvalue * nzeka;
                                if (dr.GetValue<string>(16).Contains("Note") || dr.GetValue<string>(16).Equals("a_Yard"))
                                {
                                    theINazeka = dr.GetValue<string>(17);
                                }
                                else if (dr.GetValue<string>(16).Contains("a_VegetableMarket"))
                                {
                                    cvalue2 = double.Parse(dr.GetValue<string>(18));
                                }
                                dt.Rows.Add(TRef, cvalue, nzeka.ToString("0.0"), cvalue2.ToString("0.0") + "   ", theINazeka, HelperVars.ReportClosedForD, dr.GetValue<string>(20), dr.GetValue<string>(19),
                                        l[0].ToString("0.0"), l[1].ToString("0.0"), TotalFormat(l[0] - l[1], "0.0"));//شراء تحوي شيكات
                                // Following rows with the same invoice id are now treated as
                                // further item lines.
                                OneChecOut = true;
                            }
                        }
                        else if (belongToInv.Equals("Sell"))
                        {
                            // Non-numeric sale detail types get a labelled row and open no group.
                            if (!int.TryParse(theIName2, out _))//فاتورة مبيع بدون شيك
                            {
                                dt.Rows.Add(y + " - (" + Global.Functions.getLangStr("Dof3a", "") + ")", Date9, d.ToString("0.0"), c.ToString("0.0"),
                        TotalFormat(l[0] - l[1], "0.0"), HelperVars.ReportClosedForImportantValue, dr.GetValue<string>(20), dr.GetValue<string>(19),
                                l[0].ToString("0.0"), l[1].ToString("0.0"), TotalFormat(l[0] - l[1], "0.0"));
                            }
                            else//بضاعة
                            {
                                // A numeric sale detail type opens a group without an item header.
                                // CloseFor makes the next invoice change write a closing blank row
                                // if isIn has been set by then.
                                isIn = false;
                                dt.Rows.Add(y, Date9, d.ToString("0.0"), c.ToString("0.0"),
                         TotalFormat(l[0] - l[1], "0.0"), HelperVars.ReportClosedForImportantValue, dr.GetValue<string>(20), dr.GetValue<string>(19),
                                l[0].ToString("0.0"), l[1].ToString("0.0"), TotalFormat(l[0] - l[1], "0.0"));
                                OneChecOut = true; CloseFor = true;
                            }
                        }
                    }
                    else// لا علاقة لها بالفاتورة
                    {
                        // An entry with neither check nor invoice goes straight into the running
                        // totals.
                        l[0] += d; l[1] += c;
                        dt.Rows.Add(y, Date9, d.ToString("0.0"), c.ToString("0.0"),
                        TotalFormat(l[0] - l[1], "0.0"), HelperVars.ReportClosedForImportantValue, dr.GetValue<string>(20), dr.GetValue<string>(19),
                                l[0].ToString("0.0"), l[1].ToString("0.0"), TotalFormat(l[0] - l[1], "0.0"));
                    }
                }             
            }
            }
            finally
            {
                // The reader is closed even if reading a row throws, so cmd1's connection is not
                // left with an open reader.
                dr.Close();
            }
            // The loop closes an account only when the next one begins, so the last account gets
            // its closing sums here. itIN4 is blank when no row was read, and l then stays [0, 0].
            if (!string.IsNullOrWhiteSpace(itIN4))//آخر حساب
            {
                double[] xxDebcre = new Money().RetreivePrevOrNxtSumInOut(itIN4, DateTo, "Nxt", CurrVal, CurrId, PrjId, "", false);
                l[0] += xxDebcre[0]; l[1] += xxDebcre[1];               
                if (xxDebcre[0] != 0 || xxDebcre[1] != 0)
                {
                    dt.Rows.Add("رصيد نهاية المدة", DateTo, xxDebcre[0].ToString("0.0"), xxDebcre[1].ToString("0.0"), TotalFormat(l[0] - l[1], "0.0"),
                    HelperVars.ReportClosedForImportantValue, itIN1, itIN2, l[0].ToString("0.0"), l[1].ToString("0.0"), TotalFormat(l[0] - l[1], "0.0"));
                }
            }
            dr.Close();
            // Totals of the last account, including its closing sums.
            return l;
        }


        /// <summary>
        /// Returns one row per sub-account of accountsStr with debit, credit and net sums, each
        /// formatted to two decimals, over entries dated outside date1 to date2. Sub-accounts with
        /// a zero net are dropped. The account itself is excluded, so only ids that extend it
        /// count: 101 matches 1011 but not 101.
        /// </summary>
        public System.Data.DataTable AccountMoneySummary(string accountsStr, string date1, string date2)
        {
            //النقود خارج المده المختاره
            MySQLClass.cmd1.CommandText = "SELECT * FROM (SELECT accountstring ,format(SUM(moneypos),2) ,format(SUM( moneyneg),2),format(SUM(moneypos - moneyneg),2) AS total " +
                " FROM moneydet " +
        " LEFT JOIN accounts ON theaccountid = accountid WHERE theaccountid  LIKE CONCAT(@accountsStr,'%') AND theaccountid != @accountsStr " +
        " AND moneyid IN (SELECT moneyid FROM money WHERE DATE(moneydate) NOT BETWEEN DATE(@date1) AND DATE(@date2)) GROUP BY theaccountid) " +
         " AS tx WHERE total != 0";
            // The shared command's old parameters are removed before binding.
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@accountsStr", accountsStr);
            MySQLClass.cmd1.Parameters.AddWithValue("@date1", date1);
            MySQLClass.cmd1.Parameters.AddWithValue("@date2", date2);

            // The adapter runs cmd1 and fills a new DataSet, whose first table is returned.
            MySql.Data.MySqlClient.MySqlDataAdapter da = new MySql.Data.MySqlClient.MySqlDataAdapter(MySQLClass.cmd1);
            System.Data.DataSet ds = null;
            try
            {
                ds = new System.Data.DataSet();
                da.Fill(ds);
            }
            catch (Exception)
            {

            }
            finally
            {
                da.Dispose();
            }
            return ds.Tables[0];
        }
    }
}
