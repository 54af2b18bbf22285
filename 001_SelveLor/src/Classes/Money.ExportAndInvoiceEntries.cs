/*
 * Turns money records and invoices into exports, reports and ledger detail lines. Two export
 * methods pick money rows inside a look-back window of days set by an option; ExportMoneyBt2Date
 * returns them as objects and MoneyBt2Date returns them as delimited text. Both build an optional
 * id filter through AddMoneyIdParameters, which first clears the command's parameters. The report
 * methods run on the shared MySQLClass.cmd1 and clear its parameters before and after.
 * putMoneyData rebuilds an invoice's balanced debit/credit detail list, calling
 * MoneyDetailListSTN_C_CONT to split the newest summary line per item group;
 * putMoneyData_TransferAndProduction wraps it and then relabels the entry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    public partial class Money : ICloneable
    {
        /// <summary>
        /// Returns null if anything inside the try throws, and an empty list when nothing matches.
        /// The option parsing and AddMoneyIdParameters run before the try, so their exceptions
        /// reach the caller.
        /// </summary>
        public static async System.Threading.Tasks.Task<List<Money>> ExportMoneyBt2Date(String Ids, string ProfId, MySqlCommand cmd1)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd3;

            int getmonth = 0;
            var AP = AndroidProfiles.GetProfileById( ProfId, false, cmd1 );
            // Uses the profile's own option when the profile is found, otherwise the system-wide
            // value.
            var monthday = AP == null ? SystemOptions.GetVal("Android-GetData-InMonth") : AndroidSystemOptions.GetOptionValue("Android-GetData-InMonth", AP.ProfileID, cmd1);
            // A value ending in "d" counts days and a bare number counts 30-day months: "45d" or
            // "45D" gives 45 days, "3" gives 90.
            if (monthday.ToLower().Contains("d"))
                getmonth = int.Parse(monthday.ToLower().Replace("d", ""));
            else
                getmonth = int.Parse(monthday) * 30;

            // The day count is a parsed int, so concatenating it cannot inject text. The id filter
            // goes last because it supplies the closing semicolon.
            string query = " SELECT m.*  FROM money AS m  WHERE DATE(m.moneydate) >= DATE(DATE_ADD(NOW(), INTERVAL -1*" + getmonth.ToString() + " DAY)) " +
                                    AddMoneyIdParameters(cmd1, Ids);

            DbDataReader Reader = null;
            try
            {
                List<Money> listMoney = new List<Money>();

                cmd1.CommandText = query;

                Reader = await cmd1.ExecuteReaderAsync();
                while (Reader.Read())
                {
                    Money res = new Money();
                    // Columns are read by position, so this order must match the column order of
                    // the money table returned by m.*.
                    int i = 0;

                    res.MoneyId = Reader.GetInt64(i++);
                    res.MoneyType = Reader.GetValue<String>(i++);
                    res.MoneyString = Reader.GetValue<String>(i++);
                    res.MoneyDate = Reader.GetDateTime(i++);
                    res.MoneyInsertDate = Reader.GetDateTime(i++);
                    res.CurrId = Reader.GetInt32(i++);
                    res.CurrVal = Reader.GetDouble(i++);
                    res.MoneyUserId = Reader.GetInt32(i++);
                    res.TypeCNTR = Reader.GetInt32(i++);
                    res.MoneyNotes1 = Reader.GetValue<String>(i++);
                    res.MoneyNotes2 = Reader.GetValue<String>(i++);
                    res.MoneyHand = Reader.GetValue<String>(i++);
                    res.MoneyPrjId = Reader.GetInt64(i++);
                    res.FileId = Reader.GetInt64(i++);

                    listMoney.Add(res);
                }
                
                return listMoney;
            }
            catch { }
            finally
            {
                if (Reader != null)
                    Reader.Close();
                // Clears the id parameters so the shared command carries none into its next use.
                cmd1.Parameters.Clear();
            }



            return null;
        }

        /// <summary>
        /// Returns one record per row, fields joined by SEPD2 and each record ended by SEPR2. Gives
        /// a single space when nothing matches. If reading throws, it returns whatever text was
        /// built so far, untrimmed.
        /// </summary>
        public static String MoneyBt2Date(String Ids, string ProfId, MySqlCommand cmd1)
        {
            String res = "";

            int getmonth = 0;
                  var AP = AndroidProfiles.GetProfileById( ProfId );
                  // Same rule as ExportMoneyBt2Date: "d" suffix means days, otherwise months of 30
                  // days.
                  var monthday = AP == null ? SystemOptions.GetVal("Android-GetData-InMonth") : AndroidSystemOptions.GetOptionValue("Android-GetData-InMonth", AP.ProfileID);
                  if (monthday.ToLower().Contains("d"))
                      getmonth = int.Parse(monthday.ToLower().Replace("d", ""));
                  else
                      getmonth = int.Parse(monthday) * 30;

            // idCmd is the command the query actually runs on, so the id parameters are bound to
            // it and later cleared from it.
            MySqlCommand idCmd = cmd1 == null ? MySQLClass.cmd3 : cmd1;
            string query = " SELECT m.*  FROM money AS m  WHERE DATE(m.moneydate) >= DATE(DATE_ADD(NOW(), INTERVAL -1*" + getmonth.ToString() + " DAY)) " +
                                    AddMoneyIdParameters(idCmd, Ids);
            
            MySqlDataReader Reader = null;
            try
            {
                if (cmd1 == null)
                {
                    MySQLClass.cmd3.CommandText = query;
                    Reader = MySQLClass.cmd3.ExecuteReader();
                }
                else
                {
                    cmd1.CommandText = query;
                    Reader = cmd1.ExecuteReader();
                }

                while (Reader.Read())
                {
                    // Line breaks are removed from the free-text fields so they cannot split a
                    // record. The record takes columns 0 to 12 and then column 14.
                    res += Reader.GetInt64(0) + GlobalVars.SEPD2// move id
                        + Reader.GetValue<String>(1) + GlobalVars.SEPD2// type
                        + Reader.GetValue<String>(2).Replace(Environment.NewLine, "") + GlobalVars.SEPD2// string
                        + Reader.GetDateTime(3).ToString(GlobalVars.DateTimeFormat) + GlobalVars.SEPD2
                        + Reader.GetDateTime(4).ToString(GlobalVars.DateTimeFormat) + GlobalVars.SEPD2
                        + Reader.GetInt32(5) + GlobalVars.SEPD2
                        + Reader.GetDouble(6) + GlobalVars.SEPD2
                        + Reader.GetInt32(7) + GlobalVars.SEPD2
                        + Reader.GetInt32(8) + GlobalVars.SEPD2
                        + Reader.GetValue<String>(9).Replace(Environment.NewLine, "") + GlobalVars.SEPD2// note1
                        + Reader.GetValue<String>(10).Replace(Environment.NewLine, "") + GlobalVars.SEPD2// note2
                        + Reader.GetValue<String>(11).Replace(Environment.NewLine, "") + GlobalVars.SEPD2// handnumber
                        + Reader.GetInt64(12) + GlobalVars.SEPD2
                        + Reader.GetChar(14) + GlobalVars.SEPR2;
                }
                // Drops the last character of the text, the record separator after the final row.
                if (!res.Equals(""))
                    res = res.Substring(0, res.Length - 1);
                else
                    res = " ";
            }
            catch { }
            finally
            {
                if (Reader != null)
                    Reader.Close();
                idCmd.Parameters.Clear();
            }

            return res;
        }

        /// <summary>
        /// Rewrites the id list as bound parameters and returns the SQL tail. Because it clears the
        /// command's parameters, callers must add any other parameters after calling it.
        /// </summary>
        private static string AddMoneyIdParameters(MySqlCommand cmd, string Ids)
        {
            cmd.Parameters.Clear();
            // No ids means no id filter, so every row in the date window is returned.
            if (string.IsNullOrWhiteSpace(Ids))
                return "";

            List<string> names = new List<string>();
            foreach (string part in Ids.Split(','))
            {
                // Strips spaces and surrounding quotes, so "'5', 7,," binds @MoneyId0 = "5" and
                // @MoneyId1 = "7" and skips the empty parts.
                string id = part.Trim().Trim('\'', '"').Trim();
                if (id.Length == 0)
                    continue;
                string name = "@MoneyId" + names.Count;
                cmd.Parameters.AddWithValue(name, id);
                names.Add(name);
            }

            // When the list held only empty parts, " AND 1 = 0" matches no rows instead of
            // dropping the filter. Otherwise the result is e.g. " AND m.moneyid IN
            // (@MoneyId0,@MoneyId1);".
            return names.Count == 0 ? " AND 1 = 0;" : " AND m.moneyid IN (" + string.Join(",", names) + ");";
        }

        public static DataTable ReportDainKasia(String from, String to, String prjId)
        {
            // moneynotes1 is split on '-': the first part joins items, the last part is the
            // quantity (C5), and the second part divided by C5 is the unit price (C6). For
            // "12-300-5": item 12, C5 = 5, C6 = 60.00, C7 = 300.00. The @row user variable numbers
            // the grouped rows from 1.
            MySQLClass.cmd1.CommandText = " SELECT (@row:=@row+1) AS 'C1',C2,C3,C4,C5,C6,C7 FROM (" +
                // حساب الذمة
                // مشروع 
                // الصنف
                // الكمية
                // السعر
                // الاجمالي
                " SELECT ac.accountstring AS 'C2',mp.projectstring AS 'C3',i.itemstring AS 'C4',SUBSTRING_INDEX(moneynotes1,'-',-1) AS 'C5', " + Environment.NewLine +
                      " FORMAT(SUBSTRING_INDEX(SUBSTRING_INDEX(moneynotes1,'-',2),'-',-1)/ (SELECT C5),2) AS 'C6',FORMAT((SELECT C5) * (SELECT C6),2) AS 'C7' " + Environment.NewLine +
                      " FROM money AS m JOIN moneydet AS mdet ON m.moneyid = mdet.moneyid " + Environment.NewLine +
                      " JOIN items AS i ON i.itemid = SUBSTRING_INDEX(moneynotes1,'-',1)  JOIN accounts AS ac ON ac.accountid = mdet.theaccountid  JOIN projects AS mp ON mp.projectid = m.MoneyPrjId " + Environment.NewLine +

                      " ,(SELECT @row := 0) r " +

                      " WHERE m.moneytype = 'KasiaDain' AND DATE(MoneyDate) BETWEEN DATE(@DkFrom) AND DATE(@DkTo) " + Environment.NewLine +
                      (
                        (string.IsNullOrWhiteSpace(prjId) || prjId == "0") ? "" :
                        " AND mp.projectid = @DkPrjId "
                      ) +
                      " GROUP BY DATE(MoneyDate),i.itemid,MoneyPrjId ORDER BY m.moneyid) AS SS,(SELECT @row := 0) qr " + Environment.NewLine;
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@DkFrom", from);
            MySQLClass.cmd1.Parameters.AddWithValue("@DkTo", to);
            // Always bound, but only referenced when a project id other than blank or "0" adds the
            // project condition.
            MySQLClass.cmd1.Parameters.AddWithValue("@DkPrjId", prjId);

            DataTable dt = new DataTable();
            MySqlDataAdapter adap = new MySqlDataAdapter(MySQLClass.cmd1);
            // Fill opens and closes the connection if needed and runs the query on the shared
            // cmd1.
            adap.Fill(dt);
            MySQLClass.cmd1.Parameters.Clear();
            return dt;
        }

        public static DataTable BuySellRBRSInOut(String AccId, String FromDate, String ToDate)
        {
            // Groups money lines for one account and date range, folding MoneyChckB into MoneyOut
            // and positive ImptMoney into MoneyIn. C2 is the rounded absolute net of pos minus
            // neg. C3 is the total invoice quantity for the matching invoice type. Any invoice
            // type other than Buy, ReturnBuy or Sell is labelled Invoice_RS in the subquery.
            MySQLClass.cmd1.CommandText = " SELECT IF(MoneyType = 'MoneyChckB' ,'الصرف',IF(MoneyType = 'ImptMoney' AND moneypos > 0,'القبض',MoneyType)) AS 'C1',ROUND(ABS(SUM(MoneyPos) - SUM(MoneyNeg)),1) AS 'C2',IFNULL(ROUND(subquery.C3,1),'') AS 'C3' " + Environment.NewLine +
                                          " FROM money AS m JOIN moneydet AS mdet ON m.moneyid = mdet.moneyid " + Environment.NewLine +
                                          " LEFT JOIN (SELECT IF(invoicetype = 'Buy','Invoice_B',IF(invoicetype = 'ReturnBuy','Invoice_RB',IF(invoicetype = 'Sell','Invoice_S','Invoice_RS'))) AS C1,ROUND(ABS(SUM(Quantity)),1) AS C3 " + Environment.NewLine +
                                          " FROM invoices AS i JOIN invoicesdet AS idet ON i.invoiceid = idet.theinvoiceid " + Environment.NewLine +
                                          " WHERE invoicetype IN('Buy', 'Sell', 'ReturnSell', 'ReturnBuy') " + Environment.NewLine +
                                          " AND i.theaccountid = @BsAccId AND DATE(i.invoicedate) BETWEEN DATE(@BsFrom) AND DATE(@BsTo) " + Environment.NewLine +
                                          " GROUP BY invoicetype) AS subquery ON MoneyType = subquery.C1 " + Environment.NewLine +

                                          " WHERE MoneyType IN('Invoice_S','Invoice_RS','Invoice_B','Invoice_RB','MoneyIn','MoneyOut','MoneyChckB','ImptMoney') " + Environment.NewLine +
                                          " AND mdet.theaccountid = @BsAccId AND DATE(m.moneydate) BETWEEN DATE(@BsFrom) AND DATE(@BsTo) " + Environment.NewLine +
                                          " GROUP BY IF(MoneyType = 'MoneyChckB' ,'MoneyOut',IF(MoneyType = 'ImptMoney' AND moneypos > 0,'MoneyIn',MoneyType)) " + Environment.NewLine +
                                          " ORDER BY FIELD(MoneyType, 'Invoice_S','Invoice_RS','Invoice_B','Invoice_RB','MoneyIn','MoneyOut','MoneyChckB','ImptMoney') ; " + Environment.NewLine;
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@BsAccId", AccId);
            MySQLClass.cmd1.Parameters.AddWithValue("@BsFrom", FromDate);
            MySQLClass.cmd1.Parameters.AddWithValue("@BsTo", ToDate);

            DataTable dt = new DataTable();
            MySqlDataAdapter adap = new MySqlDataAdapter(MySQLClass.cmd1);
            adap.Fill(dt);
            MySQLClass.cmd1.Parameters.Clear();
            // Replaces the remaining type codes in column C1 with display labels. Rows the SQL
            // already labelled, or other codes such as a non-positive ImptMoney, are left
            // unchanged.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i][0].ToString() == "Invoice_B")
                    dt.Rows[i][0] = "المشتريات";
                else if (dt.Rows[i][0].ToString() == "Invoice_S")
                    dt.Rows[i][0] = "المبيعات";
                else if (dt.Rows[i][0].ToString() == "Invoice_RB")
                    dt.Rows[i][0] = "مردود المشتريات";
                else if (dt.Rows[i][0].ToString() == "Invoice_RS")
                    dt.Rows[i][0] = "مردود المبيعات";
                else if (dt.Rows[i][0].ToString() == "MoneyIn")
                    dt.Rows[i][0] = "القبض";
                else if (dt.Rows[i][0].ToString() == "MoneyOut")
                    dt.Rows[i][0] = "الصرف";
            }
            return dt;
        }

        

        /// <summary>
        /// Clears money.MoneyDetailList and rebuilds it from the invoice. For the default flags and
        /// amounts the positive and negative totals balance (see the worked sums below). Relies on
        /// UserParameter.CurrentUser for default accounts.
        /// </summary>
        public static void putMoneyData(Money money, Invoices invoice, MySqlCommand cmd1, double totalCost = 0, double taxValue = 0,
                                            double discountValue = 0, string discountAcc = "", string taxAcc = "", bool Paid = false,
                                            bool KeepDof3a = false, double dofaa = 0)
        {
            String storeAccStr = "";
            if (invoice.InvoiceDetailList.Count != 0)
            {
                // The store account comes from the first invoice line's store, falling back to
                // StoresAccount when FStoresAccount returns blank; with no lines it stays "".
                storeAccStr = Stores.FStoresAccount(invoice.InvoiceDetailList[0].StoreId.ToString(), cmd1);
                if (string.IsNullOrWhiteSpace(storeAccStr))
                    storeAccStr = Stores.StoresAccount(invoice.InvoiceDetailList[0].StoreId.ToString(), cmd1);
            }
            money.MoneyUserId = UserParameter.CurrentUser.UserId;
            money.MoneyPrjId = invoice.theProjectId;

            money.MoneyDate = invoice.InvoiceDate;
            money.MoneyInsertDate = DateTime.Now;
            money.MoneyNotes1 = invoice.InvoiceNote;


            // The payment pair is captured before the list is cleared so it can be reused when
            // KeepDof3a is set.
            MoneyDet dofaaMDet = money.MoneyDetailList.FirstOrDefault(det => det.MoneyDetType.Equals("dofaaAcc"));
            MoneyDet dofaaBox = money.MoneyDetailList.FirstOrDefault(det => det.MoneyDetType.Equals("dofaaBox"));
            money.MoneyDetailList.Clear();
            MoneyDet first = new MoneyDet();
            MoneyDet second = new MoneyDet();
            MoneyDet third = new MoneyDet();
            MoneyDet forth = new MoneyDet();
            MoneyDet tax = null;
            MoneyDet discount = null;

            // Fresh payment lines replace the old ones unless reuse was requested and both old
            // lines exist. Reused lines keep their previous amounts unless dofaa or Paid
            // overwrites them below.
            if (!KeepDof3a || dofaaMDet == null || dofaaBox == null)
            {
                dofaaMDet = new MoneyDet();
                dofaaBox = new MoneyDet();
            }

            // Every generated line is tied to the invoice id, including reused payment lines.
            forth.invoiceId = third.invoiceId = second.invoiceId = first.invoiceId = dofaaMDet.invoiceId = dofaaBox.invoiceId = invoice.InvoiceId;
            first.MoneyPos = invoice.totValue;
            second.MoneyNeg = invoice.totValue;

            dofaaMDet.theAccountId = invoice.theAccountId;
            // The payment pair moves money between the invoice's account and the current user's
            // default money box.
            dofaaBox.theAccountId = UserParameter.CurrentUser.DefMoneyBox;

            dofaaMDet.MoneyDetType = "dofaaAcc";
            dofaaBox.MoneyDetType = "dofaaBox";
            // money detailes

            if (discountValue != 0)
            {
                discount = new MoneyDet();
                discount.MoneyDetType = "6";
                // A blank or "0" discount account falls back to the user's default discount
                // account; the tax account has no fallback.
                discount.theAccountId = (discountAcc == "" || discountAcc == "0") ? UserParameter.CurrentUser.DefDiscountInBox : discountAcc;
                discount.invoiceId = invoice.InvoiceId;
                money.MoneyDetailList.Add(discount);
            }

            if (taxValue != 0)
            {
                tax = new MoneyDet();
                tax.MoneyDetType = "5";
                tax.theAccountId = taxAcc;
                tax.invoiceId = invoice.InvoiceId;
                money.MoneyDetailList.Add(tax);
            }

            // Purchases and sales returns credit the invoice account and debit stock or expense,
            // with tax on the debit side and discount on the credit side.
            if (invoice.invoiceType == "Buy" || invoice.invoiceType == "ReturnSell")// دائن البضاعة مدين اصناف
            {
                money.MoneyType = "Invoice_B";
                if (invoice.invoiceType == "ReturnSell")
                    money.MoneyType = "Invoice_RS";

                // An explicit down payment takes precedence over Paid; with neither, the payment
                // pair stays at zero and is not added.
                if (dofaa != 0)
                {
                    dofaaMDet.MoneyPos = dofaa;
                    dofaaBox.MoneyNeg = dofaa;
                }
                else if (Paid)
                {
                    dofaaMDet.MoneyPos = invoice.totValue;
                    dofaaBox.MoneyNeg = invoice.totValue;
                }

                second.theAccountId = invoice.theAccountId;
                second.MoneyDetType = "1";
                money.MoneyDetailList.Add(second);

                // المشتريات للمخزن
                if (Database.GlobalVars.STN)
                {
                    // Debit account priority is the invoice's outcomes account, then the store
                    // account, then the user's default purchase account.
                    if (!invoice.theOutcomesAccID.Equals("0"))
                        first.theAccountId = invoice.theOutcomesAccID;
                    else if (!string.IsNullOrWhiteSpace(storeAccStr) && storeAccStr != "0")
                        first.theAccountId = storeAccStr;
                    else
                        first.theAccountId = UserParameter.CurrentUser.DefBuyBox;
                    first.MoneyDetType = "2";

                    // Worked sums: total 1000, discount 50, tax 20 gives first +1030 and tax +20
                    // against second −1000 and discount −50, so both sides reach 1050.
                    first.MoneyPos += Math.Round(discountValue - taxValue, 2, MidpointRounding.AwayFromZero);

                    // Must be the last line added before the split, because
                    // MoneyDetailListSTN_C_CONT splits the list's last element.
                    money.MoneyDetailList.Add(first);

                    // detailed store account money detailes
                    MoneyDetailListSTN_C_CONT(money, invoice, true);
                }
                else if (Database.GlobalVars.FIFO)
                {
                    // STN is checked first, so this FIFO branch only runs when STN is off; when
                    // both are off, no debit stock line is added.
                    first.theAccountId = storeAccStr;
                    first.MoneyDetType = "2";

                    first.MoneyPos += Math.Round(discountValue - taxValue, 2, MidpointRounding.AwayFromZero);

                    money.MoneyDetailList.Add(first);
                }
                if (tax != null)
                    tax.MoneyPos = taxValue;
                if (discount != null)
                    discount.MoneyNeg = discountValue;

                // The pair is added only with a nonzero amount, as account +amount and box
                // −amount.
                if (dofaaMDet.MoneyPos != 0)
                {
                    money.MoneyDetailList.Add(dofaaMDet);
                    money.MoneyDetailList.Add(dofaaBox);
                }
            }
            else
            {
                // Any invoice type other than Sell or Machine on this branch is recorded as
                // Invoice_RB.
                if (invoice.invoiceType == "Sell")
                    money.MoneyType = "Invoice_S";
                else if (invoice.invoiceType == "Machine")
                    money.MoneyType = "Invoice_M";
                else
                    money.MoneyType = "Invoice_RB";

                if (dofaa != 0)
                {
                    dofaaMDet.MoneyNeg = dofaa;
                    dofaaBox.MoneyPos = dofaa;
                }
                else if (Paid)
                {
                    dofaaMDet.MoneyNeg = invoice.totValue;
                    dofaaBox.MoneyPos = invoice.totValue;
                }

                // The customer or supplier account is debited with the full invoice total.
                first.theAccountId = invoice.theAccountId;
                first.MoneyDetType = "1";
                money.MoneyDetailList.Add(first);

                if (tax != null)
                    tax.MoneyNeg = taxValue;
                if (discount != null)
                    discount.MoneyPos = discountValue;

                // المبيعات من المخزن

                if (Database.GlobalVars.FIFO)
                {
                    // Under FIFO, stock is credited at cost (totalCost), balanced by the cost line
                    // added further below.
                    second.theAccountId = storeAccStr;
                    second.MoneyDetType = "2";
                    second.MoneyNeg = totalCost;
                    money.MoneyDetailList.Add(second);
                }

                // Credit account priority is the incomes account, then the store account when the
                // user's default sell account is "0", then that default.
                if (!invoice.theIncomesAccID.Equals("0"))
                    third.theAccountId = invoice.theIncomesAccID;
                else if (UserParameter.CurrentUser.DefSellBox.Equals("0"))
                    third.theAccountId = storeAccStr;
                else
                    third.theAccountId = UserParameter.CurrentUser.DefSellBox;
                third.MoneyNeg = invoice.totValue;
                third.MoneyDetType = "3";

                // Same sums as the purchase side: total 1000, discount 50, tax 20 gives third
                // −1030 plus tax −20 against first +1000 plus discount +50. Unlike the purchase
                // side, this adjustment is not rounded.
                third.MoneyNeg += discountValue - taxValue;
                // third must be the last line added when the STN split runs next, since the split
                // takes the last element.
                money.MoneyDetailList.Add(third);

                // detailed store account money detailes
                if (Database.GlobalVars.STN)
                    MoneyDetailListSTN_C_CONT(money, invoice, false);

                // البضاعة المباعة من المخزن
                if (!invoice.theOutcomesAccID.Equals("0"))
                    forth.theAccountId = invoice.theOutcomesAccID;
                else if (UserParameter.CurrentUser.DefBuyBox.Equals("0"))
                    forth.theAccountId = storeAccStr;
                else
                    forth.theAccountId = UserParameter.CurrentUser.DefBuyBox;

                // The cost-of-goods debit is only added under FIFO, matching the FIFO stock credit
                // of the same totalCost.
                if (Database.GlobalVars.FIFO)
                {
                    forth.MoneyPos = totalCost;
                    forth.MoneyDetType = "4";
                    money.MoneyDetailList.Add(forth);
                }

                // Sale-side payments post account −amount and box +amount, the reverse of
                // purchases.
                if (dofaaMDet.MoneyNeg != 0)
                {
                    money.MoneyDetailList.Add(dofaaMDet);
                    money.MoneyDetailList.Add(dofaaBox);
                }

            }
        }

        /// <summary>
        /// Appends caller-built cost lines and one balancing "C" line. Two inputs with MoneyNeg 30
        /// and 70 give a "C" line with MoneyPos 100 on CostsAccid. An empty or null list adds
        /// nothing.
        /// </summary>
        static public void putCostDetsData(Money money, Invoices invoice, List<MoneyDet> listmdets, string CostsAccid)
        {
            if (listmdets == null || listmdets.Count == 0)
                return;

            String storeAccStr = "";
                        if (invoice.InvoiceDetailList.Count != 0)
                        {
                            storeAccStr = Stores.FStoresAccount(invoice.InvoiceDetailList[0].StoreId.ToString());
                            if (string.IsNullOrWhiteSpace(storeAccStr))
                                storeAccStr = Stores.StoresAccount(invoice.InvoiceDetailList[0].StoreId.ToString());
                        }
            double totalPos = 0;
            for (int i = 0; i < listmdets.Count; i++)
            {
                // Each supplied line is stamped with the invoice id and added as-is, so the
                // caller's objects end up in the list.
                listmdets[i].invoiceId = invoice.InvoiceId;
                totalPos += listmdets[i].MoneyNeg;
                money.MoneyDetailList.Add(listmdets[i]);
            }

            MoneyDet mdet = new MoneyDet();
            mdet.theAccountId = CostsAccid;
            mdet.MoneyDetType = "C";
            mdet.MoneyPos = totalPos;
            mdet.invoiceId = invoice.InvoiceId;
            money.MoneyDetailList.Add(mdet);
        }

        static void MoneyDetailListSTN_C_CONT(Money money, Invoices invoice, bool buy)
        {
            Dictionary<string, Items> mapItem = new Dictionary<string, Items>();
            Dictionary<string, ItemsMoneyAccounts> mapIMAcc = ItemsMoneyAccounts.RetreiveItemMAccDic();

            string itemids = "";
            // Builds a quoted, comma-separated id list such as "'7','9'" for the item lookup; with
            // no invoice lines no items load and nothing is split.
            invoice.InvoiceDetailList.ForEach(it => { itemids += "'" + it.theItemId + "',"; });
            if (!string.IsNullOrWhiteSpace(itemids))
            {
                itemids = itemids.Substring(0, itemids.Length - 1);
                mapItem = Items.retreiveInvItemDic(itemids, MySQLClass.cmd1);
            }

            // The line to split is whatever was added last, so callers must add it right before
            // calling.
            MoneyDet mdetN = money.MoneyDetailList[money.MoneyDetailList.Count - 1];
            string gpId = "";
            int i = 0;
            int j = 0;
            while (i < invoice.InvoiceDetailList.Count)
            {
                // Lines whose item or parent group has no account mapping stay inside the original
                // line.
                if (!mapItem.ContainsKey(invoice.InvoiceDetailList[i].theItemId))
                { i++; continue; }

                gpId = mapItem[invoice.InvoiceDetailList[i].theItemId].ItemParent;

                if (!mapIMAcc.ContainsKey(gpId))
                { i++; continue; }

                // j counts lines that reach a group mapping, including ones later skipped for a
                // blank account, so type suffixes can have gaps.
                j++;
                ItemsMoneyAccounts imAcc = mapIMAcc[gpId];
                // The clone keeps the original's invoice id and type. DetId 0 marks it as a new
                // line.
                MoneyDet newMdet = (MoneyDet)mdetN.Clone();
                newMdet.DetId = 0;

                if (buy)
                {
                    // Purchases charged to the user's capital account use the group's F account.
                    // Other purchases use B, and sales returns use RS.
                    newMdet.theAccountId = invoice.invoiceType == "Buy" && invoice.theAccountId == UserParameter.CurrentUser.DefCapitalAcc ? imAcc.FDefAccount :
                                    (invoice.invoiceType == "Buy" ? imAcc.BDefAccount : imAcc.RSDefAccount);

                    // The absolute line value is moved out of the original, so negative quantities
                    // or prices still reduce it.
                    newMdet.MoneyPos = Math.Abs(invoice.InvoiceDetailList[i].Price * invoice.InvoiceDetailList[i].Quantity);
                    mdetN.MoneyPos -= newMdet.MoneyPos;
                }
                else
                {
                    newMdet.theAccountId = invoice.invoiceType == "ReturnBuy" ? imAcc.RBDefAccount : imAcc.SDefAccount;
                    newMdet.MoneyDetType += j;
                    newMdet.MoneyNeg = Math.Abs(invoice.InvoiceDetailList[i].Price * invoice.InvoiceDetailList[i].Quantity);

                    mdetN.MoneyNeg -= newMdet.MoneyNeg;
                }

                newMdet.MoneyDetType += j;

                // The amount has already been subtracted from mdetN at this point, and it is added
                // back when the line is then skipped because it has no account.
                if (string.IsNullOrWhiteSpace(newMdet.theAccountId))
                {
                    if (buy)
                        mdetN.MoneyPos += newMdet.MoneyPos;
                    else
                        mdetN.MoneyNeg += newMdet.MoneyNeg;
                    i++;
                    continue;
                }

                // Any existing line with the same account, the original or the tax and discount
                // lines included, absorbs the amount instead of a new line being added.
                if (money.MoneyDetailList.LastOrDefault(it => it.theAccountId == newMdet.theAccountId) != null)
                {
                    if (buy)
                        money.MoneyDetailList.LastOrDefault(it => it.theAccountId == newMdet.theAccountId).MoneyPos += newMdet.MoneyPos;
                    else
                        money.MoneyDetailList.LastOrDefault(it => it.theAccountId == newMdet.theAccountId).MoneyNeg += newMdet.MoneyNeg;
                }
                else
                {
                    money.MoneyDetailList.Add(newMdet);
                }
                i++;
            }
        }

        /// <summary>
        /// Builds the entry with putMoneyData without a payment pair (Paid false, no dofaa), then
        /// relabels it for stock transfers, production and item partitions. Invoice types other
        /// than Buy and Sell keep putMoneyData's type and text.
        /// </summary>
        public static void putMoneyData_TransferAndProduction(Money money, Invoices invoice, MySqlCommand cmd1, string OperationType, double totalCost = 0, double taxValue = 0,
                                            double discountValue = 0, string discountId = "", string taxId = "", string PrdId = "")
        {

            // Must run first, because putMoneyData sets MoneyType, which the cases below then
            // overwrite.
            putMoneyData(money, invoice, cmd1, totalCost, taxValue, discountValue, discountId, taxId);

            if (OperationType == "TransferItem")
            {
                switch (invoice.invoiceType)
                {
                    case "Buy":
                        // The type is changed before getTypeCount is called, so the number comes
                        // from the new type.
                        money.MoneyType = "Invoice_BT";
                        money.MoneyHand = "***";
                        // Only new entries (MoneyId not positive) get a generated description;
                        // saved entries keep their existing text.
                        if (money.MoneyId <= 0)
                            money.MoneyString = "نقل داخلي رقم " + getTypeCount(money.MoneyType, cmd1);
                        break;
                    case "Sell":
                        money.MoneyType = "Invoice_ST";
                        money.MoneyHand = "***";
                        if (money.MoneyId <= 0)
                            money.MoneyString = "نقل داخلي رقم " + getTypeCount(money.MoneyType, cmd1);
                        break;
                }
            }
            else if (OperationType == "Production")
            {
                switch (invoice.invoiceType)
                {
                    case "Buy":
                        money.MoneyType = "Invoice_BT";
                        money.MoneyHand = "***";
                        // Production entries are numbered with the caller's PrdId rather than a
                        // type count.
                        if (money.MoneyId <= 0)
                            money.MoneyString = "عملية انتاج  - ادخال رقم " + PrdId;
                        break;
                    case "Sell":
                        money.MoneyType = "Invoice_ST";
                        money.MoneyHand = "***";
                        if (money.MoneyId <= 0)
                            money.MoneyString = "عملية انتاج  - اخراج رقم " + PrdId;
                        break;
                }
            }
            else if (OperationType == "ItemPartition")
            {
                switch (invoice.invoiceType)
                {
                    case "Buy":
                        money.MoneyType = "Invoice_BT";
                        money.MoneyHand = "***";
                        if (money.MoneyId <= 0)
                            money.MoneyString = "عملية تجزئة - ادخال رقم " + getTypeCount(money.MoneyType, cmd1);
                        break;
                    case "Sell":
                        money.MoneyType = "Invoice_ST";
                        money.MoneyHand = "***";
                        if (money.MoneyId <= 0)
                            money.MoneyString = "عملية تجزئة - اخراج رقم " + getTypeCount(money.MoneyType, cmd1);
                        break;
                }
            }
        }
    }
}
