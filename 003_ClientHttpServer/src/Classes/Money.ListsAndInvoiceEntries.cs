/*
 * Reads and builds money vouchers (a header row in the money table with its moneydet lines and
 * check lines) over the shared MySQL command in MySQLClass.cmd1, unless a caller passes its own
 * command. The list loaders first read every header row by column position, close the reader, then
 * reuse the same command to load each voucher's lines. The DataTable methods return per-user and
 * per-account summaries for display, with Arabic labels. putMoneyData and putCostDetsData go the
 * other way: they turn an invoice into balanced debit (MoneyPos) and credit (MoneyNeg) lines on a
 * Money object.
 */
using ClientHttpServer.Classes.Database;
using ClientHttpServer.Global;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace ClientHttpServer.Classes
{
    public partial class Money : ICloneable
    {
        #region Money Permission C# for "money_report" Table

        /// <summary>
        /// Returns active vouchers whose type starts with MoneyType and whose date falls on the
        /// same calendar day as MoneyDate. For example, a MoneyType of "Invoice" matches both
        /// Invoice_B and Invoice_S.
        /// </summary>
        public static List<Money> GetMoneyByTypeAndMDate(string MoneyType, string MoneyDate,MySqlCommand cmd1=null,string prj="")
		{
            List<Money> Mylist = new List<Money>();
            // Without a command from the caller, the shared command is used, so its text and
            // parameters are overwritten.
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            // The project filter is added only when prj is not blank. @MoneyPrj is still bound
            // below, but the query ignores it when the clause is missing.
            cmd1.CommandText = "SELECT * FROM money WHERE MoneyType LIKE CONCAT(@MoneyType, '%') and Date(MoneyDate) = date(@MoneyDate) " + (string.IsNullOrWhiteSpace(prj)?" ":" AND MoneyPrjId = @MoneyPrj ") + " AND isActive='Y';";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@MoneyType", MoneyType ?? "");
            cmd1.Parameters.AddWithValue("@MoneyDate", MoneyDate ?? "");
            cmd1.Parameters.AddWithValue("@MoneyPrj", prj ?? "");
            MySqlDataReader reader = cmd1.ExecuteReader();
            while (reader.Read())
            {
                Money m = new Money();
                int i = 0;
                // Columns are read by position from SELECT *, so this depends on the money table
                // keeping exactly this column order.
                m.MoneyId = reader.GetInt64(i++);
                m.MoneyType = reader.GetValue<string>(i++);
                m.MoneyString = reader.GetValue<string>(i++);
                m.MoneyDate = reader.GetDateTime(i++);
                m.MoneyInsertDate = reader.GetDateTime(i++);
                m.CurrId = reader.GetInt32(i++);
                m.CurrVal = reader.GetDouble(i++);
                m.MoneyUserId = reader.GetInt32(i++);
                m.TypeCNTR = reader.GetInt32(i++);
                m.MoneyNotes1 = reader.GetValue<string>(i++);
                m.MoneyNotes2 = reader.GetValue<string>(i++);
                m.MoneyHand = reader.GetValue<string>(i++);
                m.MoneyPrjId = reader.GetInt64(i++);
                m.FileId = reader.GetInt64(i++);
                // Only rows with isActive='Y' are selected, so the flag can be set without reading
                // it.
                m.isActive = 'Y';
                Mylist.Add(m);
            }
            // The reader must be closed before the loop below reuses the same command, because a
            // MySQL connection allows only one open reader at a time.
            reader.Close();
            // Each voucher costs two more queries, one for its money lines and one for its check
            // lines.
            for (int x = 0; x < Mylist.Count; x++)
            {
                Mylist[x].MoneyDetailList = Mylist[x].retreiveMoneyDetList(cmd1, "moneydet", 0L);
                Mylist[x].CheckDetailList = Mylist[x].RetreiveCheckList(cmd1, "checksdet", 0L);
            }
            return Mylist;
        }
        #endregion
        #region User Money C# 

        /// <summary>
        /// Returns one row per MoneyIn or MoneyOut voucher of the user between the two dates. Each
        /// row holds a running row number (C1), an account name (C2), an Arabic label picked by
        /// whether the type is MoneyIn (C3) and the sum of the credit amounts (C4).
        /// </summary>
        public static DataTable UserMoney(string UserId, string from,string to)
        {
            // The session variable @row_number is reset to 0 by the cross-joined subquery and
            // increases once per output row. Only lines with a nonzero MoneyNeg count toward C4.
            MySQLClass.cmd1.CommandText= " SELECT  (@row_number:=@row_number + 1) AS 'C1',acc.`AccountString` AS 'C2',IF(m.`moneytype` = 'MoneyIn','قبض','صرف') AS 'C3',SUM(mdet.`MoneyNeg`) AS 'C4'  "+Environment.NewLine
                                       +" FROM money AS m JOIN moneydet AS mdet ON mdet.MoneyId = m.MoneyId  "+Environment.NewLine
                                       +" JOIN accounts AS acc  ON acc.accountid = mdet.`theAccountId` "+Environment.NewLine
                                       +"  "+Environment.NewLine
                                       +" ,(SELECT @row_number:= 0) AS temp  "+Environment.NewLine
                                       +" WHERE DATE(m.`MoneyDate`) BETWEEN DATE(@FromDate) AND DATE(@ToDate)   "+ Environment.NewLine
                                       + " AND (m.`MoneyType` = 'MoneyIn' || m.`MoneyType` = 'MoneyOut') AND mdet.moneyneg != 0 " + Environment.NewLine
                                       +" AND m.moneyuserid = @UserId "+Environment.NewLine
                                       +" GROUP BY m.moneyid " + Environment.NewLine
                                       +" ORDER BY m.moneyid;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@FromDate", from ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@ToDate", to ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@UserId", UserId ?? "");
            MySqlDataAdapter MyMonth = new MySqlDataAdapter(MySQLClass.cmd1);
            DataTable dt = new DataTable();
            MyMonth.Fill(dt);
            return dt;
        }
        /// <summary>
        /// Same shape as UserMoney, but it sums the debit amounts (MoneyPos) and groups by account
        /// instead of by voucher. The result is one row per account touched by the user's MoneyIn
        /// or MoneyOut vouchers in the range.
        /// </summary>
        public static DataTable UserMoney1(string UserId, string from, string to)
        {
            // Lines whose MoneyPos is zero are left out before grouping, so accounts that were
            // only credited do not appear.
            MySQLClass.cmd1.CommandText = " SELECT  (@row_number:=@row_number + 1) AS 'C1',acc.`AccountString` AS 'C2',IF(m.`moneytype` = 'MoneyIn','قبض','صرف') AS 'C3',SUM(mdet.`Moneypos`) AS 'C4'   " + Environment.NewLine
                                       + " FROM money AS m JOIN moneydet AS mdet ON mdet.MoneyId = m.MoneyId   " + Environment.NewLine
                                       + " JOIN accounts AS acc  ON acc.accountid = mdet.`theAccountId`  " + Environment.NewLine
                                       + " ,(SELECT @row_number:= 0) AS temp   " + Environment.NewLine
                                       + " WHERE DATE(m.`MoneyDate`) BETWEEN DATE(@FromDate) AND DATE(@ToDate)     " + Environment.NewLine
                                       + " AND (m.`MoneyType` = 'MoneyIn' || m.`MoneyType` = 'MoneyOut')  " + Environment.NewLine
                                       + " AND m.moneyuserid = @UserId AND mdet.moneypos != 0 " + Environment.NewLine
                                       + " GROUP BY acc.`accountid` " + Environment.NewLine
                                       + " ORDER BY m.moneyid;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@FromDate", from ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@ToDate", to ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@UserId", UserId ?? "");
            MySqlDataAdapter MyMonth = new MySqlDataAdapter(MySQLClass.cmd1);
            DataTable dt = new DataTable();
            MyMonth.Fill(dt);
            return dt;
        }
        #endregion
        /// <summary>
        /// Builds a lookup of money ids used as cost vouchers by Production rows. Only the keys
        /// matter; every value is 0.
        /// </summary>
        public static async Task<Dictionary<long,long>> DicProdIds()
        {
            Dictionary<long, long> Dic = new Dictionary<long, long>();
            // The join makes both columns equal, so DISTINCT leaves each money id once and the Add
            // below cannot meet a duplicate key.
            MySQLClass.cmd1.CommandText = "SELECT DISTINCT money.moneyid,Production.CostMoneyId FROM money join Production on CostMoneyId = moneyid;";
            var Reader = await MySQLClass.cmd1.ExecuteReaderAsync();
            while (await Reader.ReadAsync())
            {
                Dic.Add(Reader.GetInt64(0), 0);
            }
            Reader.Close();
            return Dic;
        }
        #region Money permission at Invoices form (Don't touch what u see) C#
        /// <summary>
        /// Returns active vouchers dated on or after StartFrom that have at least one line whose
        /// invoice id is 0, meaning at least one line not tied to an invoice. Each one comes with
        /// its lines and check lines.
        /// </summary>
        public static List<Money> AllMoney(string StartFrom)
        {
            List<Money> Mylist = new List<Money>();
            // The IN subquery keeps a voucher even if some of its other lines do carry an invoice
            // id.
            MySQLClass.cmd1.CommandText = "SELECT * FROM money WHERE Date(MoneyDate) >= date(@StartFrom" +
                ") AND isActive='Y' AND moneyid IN (SELECT moneyid FROM moneydet WHERE theinvoiceid = 0);";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@StartFrom", StartFrom ?? "");
            MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader();
            while (reader.Read())
            {
                Money m = new Money();
                int i = 0;
                m.MoneyId = reader.GetInt64(i++);
                m.MoneyType = reader.GetValue<string>(i++);
                m.MoneyString = reader.GetValue<string>(i++);
                m.MoneyDate = reader.GetDateTime(i++);
                m.MoneyInsertDate = reader.GetDateTime(i++);
                m.CurrId = reader.GetInt32(i++);
                m.CurrVal = reader.GetDouble(i++);
                m.MoneyUserId = reader.GetInt32(i++);
                m.TypeCNTR = reader.GetInt32(i++);
                m.MoneyNotes1 = reader.GetValue<string>(i++);
                m.MoneyNotes2 = reader.GetValue<string>(i++);
                m.MoneyHand = reader.GetValue<string>(i++);
                m.MoneyPrjId = reader.GetInt64(i++);
                m.FileId = reader.GetInt64(i++);
                m.isActive = 'Y';
                Mylist.Add(m);
            }
            reader.Close();
            // Lines are loaded only after the reader is closed, because they reuse the shared
            // command.
            for (int x = 0; x < Mylist.Count; x++)
            {
                Mylist[x].MoneyDetailList = Mylist[x].retreiveMoneyDetList(MySQLClass.cmd1, "moneydet", 0L);
                Mylist[x].CheckDetailList = Mylist[x].RetreiveCheckList(MySQLClass.cmd1, "checksdet", 0L);
            }
            return Mylist;
        }
        #endregion
        /// <summary>
        /// Loads the active rows of Table, and fills in lines from Table1. Table
        /// and Table1 are pasted into the SQL as they are.
        /// </summary>
        public static async Task< List<Money>> AllMoney(string Table = "money", string Table1 = "moneydet")
        {
            // An overload of AllMoney: a call with a single string argument binds to the
            // synchronous AllMoney(string StartFrom). To choose another header table, Table must
            // be named or Table1 given too.
            List<Money> res = new List<Money>();
            MySQLClass.cmd1.CommandText = "SELECT * FROM "+Table+" WHERE isActive='Y';";
            var Reader = await MySQLClass.cmd1.ExecuteReaderAsync();
            while (await Reader.ReadAsync())
            {
                Money m = new Money();
                int i = 0;
                m.MoneyId = Reader.GetInt64(i++);
                m.MoneyType = Reader.GetValue<string>(i++);
                m.MoneyString = Reader.GetValue<string>(i++);
                m.MoneyDate = Reader.GetDateTime(i++);
                m.MoneyInsertDate = Reader.GetDateTime(i++);
                m.CurrId = Reader.GetInt32(i++);
                m.CurrVal = Reader.GetDouble(i++);
                m.MoneyUserId = Reader.GetInt32(i++);
                m.TypeCNTR = Reader.GetInt32(i++);
                m.MoneyNotes1 = Reader.GetValue<string>(i++);
                m.MoneyNotes2 = Reader.GetValue<string>(i++);
                m.MoneyHand = Reader.GetValue<string>(i++);
                m.MoneyPrjId = Reader.GetInt64(i++);
                m.FileId = Reader.GetInt64(i++);
                m.isActive = 'Y';
                res.Add(m);
            }
            Reader.Close();
            // Money lines come from Table1, but check lines always come from checksdet, whatever
            // table was given.
            for (int x = 0; x < res.Count; x++)
            {
                res[x].MoneyDetailList = res[x].retreiveMoneyDetList(MySQLClass.cmd1, Table1, 0L);
                res[x].CheckDetailList = res[x].RetreiveCheckList(MySQLClass.cmd1, "checksdet", 0L);
            }
            return res;
        }
        /// <summary>
        /// To get PurchaseInvoice Credit Money 
        /// </summary>
        public static List<Money> GetMoneyInvoice(string S,ref string listinv)
        {
            // S is the suffix after "Invoice_". For example, "B" selects Invoice_B vouchers that
            // have at least one line tied to a nonzero invoice id.
            List<Money> Mylist = new List<Money>();
            MySQLClass.cmd1.CommandText = "SELECT DISTINCT m.* FROM money AS m JOIN moneydet AS mdet ON m.moneyid = mdet.moneyid WHERE theinvoiceid != '0' AND moneytype = CONCAT('Invoice_', @InvoiceKind);";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@InvoiceKind", S ?? "");
            MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader();
            while (reader.Read())
            {
                Money m = new Money();
                int i = 0;
                m.MoneyId = reader.GetInt64(i++);
                m.MoneyType = reader.GetValue<string>(i++);
                m.MoneyString = reader.GetValue<string>(i++);
                m.MoneyDate = reader.GetDateTime(i++);
                m.MoneyInsertDate = reader.GetDateTime(i++);
                m.CurrId = reader.GetInt32(i++);
                m.CurrVal = reader.GetDouble(i++);
                m.MoneyUserId = reader.GetInt32(i++);
                m.TypeCNTR = reader.GetInt32(i++);
                m.MoneyNotes1 = reader.GetValue<string>(i++);
                m.MoneyNotes2 = reader.GetValue<string>(i++);
                m.MoneyHand = reader.GetValue<string>(i++);
                m.MoneyPrjId = reader.GetInt64(i++);
                m.FileId = reader.GetInt64(i++);
                m.isActive = 'Y';
                Mylist.Add(m);
            }
            reader.Close();
            for (int x = 0; x < Mylist.Count; x++)
            {
                Mylist[x].MoneyDetailList = Mylist[x].retreiveMoneyDetList(MySQLClass.cmd1, "moneydet", 0L);
                Mylist[x].CheckDetailList = Mylist[x].RetreiveCheckList(MySQLClass.cmd1, "checksdet", 0L);
                // Appends the first line's invoice id in quotes with a trailing comma to the
                // caller's string. Two vouchers for invoices 12 and 15 add "'12','15',". Every
                // returned voucher must have at least one money line for index 0 to exist.
                listinv +="'" + Mylist[x].MoneyDetailList[0].invoiceId.ToString() + "',";
            }
            return Mylist;
        }
        #region To recount type count in money index for new item C#
        /// <summary>
        /// Returns the next sequence number for a voucher type, which is one more than the highest
        /// typecntr already stored for it. If the highest Invoice_S counter is 7, it returns 8.
        /// </summary>
        public static int getTypeCount(string type, MySqlCommand cmd1)
        {
            int cnt = 0;
            // IFNULL turns the MAX of no rows into 0, so a type with no vouchers yet gets 1.
            cmd1.CommandText = "SELECT 1 + IFNULL(MAX(typecntr),0) FROM money WHERE MoneyType = @TypeName;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@TypeName", type ?? "");
            MySqlDataReader reader = cmd1.ExecuteReader();
            // cnt stays 0 only if the query returns no row, which the IFNULL makes unlikely.
            if(reader.Read() && !reader.IsDBNull(0))
            {
                cnt = reader.GetInt32(0);
            }
            reader.Close();
            return cnt;
        }
        #endregion
        #region To get count of money has same Account for Delate Account
        /// <summary>
        /// Counts the money lines that reference the account, so a caller can tell whether the
        /// account is still in use. Returns 0 when none do.
        /// </summary>
        public static int getCountByAccountId(string AccountId)
        {
            int cnt = 0;
            // COUNT always yields one row, so the reader check below only guards against an
            // unexpected empty or null result.
            MySQLClass.cmd1.CommandText = " SELECT COUNT(MoneyId) FROM moneydet WHERE theAccountId= @AccountId; ";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@AccountId", AccountId ?? "");
            MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader();
            if (reader.Read() && !reader.IsDBNull(0))
            {
                cnt = reader.GetInt32(0);
            }
            reader.Close();
            return cnt;
        }
        #endregion
        #region To get Invoice Id
        /// <summary>
        /// Returns the last space-separated word of the MoneyString of one voucher that has a line
        /// for the given invoice. A MoneyString of "Invoice S 15" gives "15".
        /// </summary>
        public static string InvoiceIdTouch (string InvoiceId)
        {
            string res = "";
            // LIMIT 1 with no ORDER BY returns any one matching voucher, so this relies on all of
            // them sharing the same trailing word.
            MySQLClass.cmd1.CommandText = " SELECT SUBSTRING_INDEX(money.MoneyString,' ',-1) AS 'InvoiceId' FROM money JOIN moneydet ON money.MoneyId = moneydet.MoneyId WHERE moneydet.theInvoiceId = @InvoiceId LIMIT 1; ";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@InvoiceId", InvoiceId ?? "");
            MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader();
            // With no matching voucher the empty string is returned.
            if (reader.Read())
            {
                res = reader.GetValue<string>(0);
            }
            reader.Close();
            return res;
        }
        #endregion
        #region BSRBRSInOut C#
        /// <summary>
        /// Summarises one account's activity between two dates. It gives one row per voucher kind,
        /// with the absolute net amount (C2) and, for invoice kinds, the summed item quantity (C3)
        /// from the invoices of the same account and range.
        /// </summary>
        public static DataTable BuySellRBRSInOut(string AccId, string FromDate, string ToDate)
        {
            // The GROUP BY folds MoneyChckB into MoneyOut and ImptMoney lines with a positive
            // MoneyPos into MoneyIn. ImptMoney lines with no positive debit stay in their own
            // group, and their raw type code is returned. The subquery maps each invoice type to
            // its money type name so quantities join on MoneyType. Kinds with no matching invoice
            // get an empty C3.
            MySQLClass.cmd1.CommandText = " SELECT IF(MoneyType = 'MoneyChckB' ,'الصرف',IF(MoneyType = 'ImptMoney' AND moneypos > 0,'القبض',MoneyType)) AS 'C1',ROUND(ABS(SUM(MoneyPos) - SUM(MoneyNeg)),1) AS 'C2',IFNULL(ROUND(subquery.C3,1),'') AS 'C3' " + Environment.NewLine
                                       + " FROM money AS m JOIN moneydet AS mdet ON m.moneyid = mdet.moneyid " + Environment.NewLine
                                       + " LEFT JOIN (SELECT IF(invoicetype = 'Buy','Invoice_B',IF(invoicetype = 'ReturnBuy','Invoice_RB',IF(invoicetype = 'Sell','Invoice_S','Invoice_RS'))) AS C1,ROUND(ABS(SUM(Quantity)),1) AS C3 " + Environment.NewLine
                                       + " FROM invoices AS i JOIN invoicesdet AS idet ON i.invoiceid = idet.theinvoiceid " + Environment.NewLine
                                       + " WHERE invoicetype IN('Buy', 'Sell', 'ReturnSell', 'ReturnBuy') " + Environment.NewLine
                                       + " AND i.theaccountid = @AccId AND DATE(i.invoicedate) BETWEEN DATE(@FromDate) AND DATE(@ToDate) " + Environment.NewLine
                                       + " GROUP BY invoicetype) AS subquery ON MoneyType = subquery.C1 " + Environment.NewLine
                                       + " WHERE MoneyType IN('Invoice_S','Invoice_RS','Invoice_B','Invoice_RB','MoneyIn','MoneyOut','MoneyChckB','ImptMoney') " + Environment.NewLine
                                       + " AND mdet.theaccountid = @AccId AND DATE(m.moneydate) BETWEEN DATE(@FromDate) AND DATE(@ToDate) " + Environment.NewLine
                                       + " GROUP BY IF(MoneyType = 'MoneyChckB' ,'MoneyOut',IF(MoneyType = 'ImptMoney' AND moneypos > 0,'MoneyIn',MoneyType)) " + Environment.NewLine
                                       + " ORDER BY FIELD(MoneyType, 'Invoice_S','Invoice_RS','Invoice_B','Invoice_RB','MoneyIn','MoneyOut','MoneyChckB','ImptMoney') ; " + Environment.NewLine;
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@AccId", AccId ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@FromDate", FromDate ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@ToDate", ToDate ?? "");

            DataTable UserMoney = new DataTable();
            MySqlDataAdapter MyMonth = new MySqlDataAdapter(MySQLClass.cmd1);
            MyMonth.Fill(UserMoney);
            // Replaces the remaining type codes in C1 with Arabic display labels. Codes without an
            // entry here, such as ImptMoney, pass through unchanged.
            for (int i = 0; i < UserMoney.Rows.Count; i++)
            {
                if (UserMoney.Rows[i][0].ToString() == "Invoice_B")
                {
                    UserMoney.Rows[i][0] = "المشتريات";
                }
                else if (UserMoney.Rows[i][0].ToString() == "Invoice_S")
                {
                    UserMoney.Rows[i][0] = "المبيعات";
                }
                else if (UserMoney.Rows[i][0].ToString() == "Invoice_RB")
                {
                    UserMoney.Rows[i][0] = "مردود المشتريات";
                }
                else if (UserMoney.Rows[i][0].ToString() == "Invoice_RS")
                {
                    UserMoney.Rows[i][0] = "مردود المبيعات";
                }
                else if (UserMoney.Rows[i][0].ToString() == "MoneyIn")
                {
                    UserMoney.Rows[i][0] = "القبض";
                }
                else if (UserMoney.Rows[i][0].ToString() == "MoneyOut")
                {
                    UserMoney.Rows[i][0] = "الصرف";
                }
            }
            return UserMoney;
        }
        #endregion
        /// <summary>
        /// Rebuilds money.MoneyDetailList from an invoice as a balanced entry. For buying, the
        /// account is credited with the total, the goods account is debited with the total plus
        /// discount minus tax, the tax is debited and the discount is credited. Selling mirrors
        /// this, and under FIFO it adds a cost-of-goods pair. An optional payment pair (em/im)
        /// moves dofaa, or the whole total when Paid, between the invoice account and the user's
        /// default money box.
        /// </summary>
        public static void putMoneyData(Money money, Invoices invoice,MySqlCommand cmd1, double totalCost = 0,double taxValue = 0, double discountValue=0,
            string discountAcc = "",string taxAcc = "",bool Paid = false,bool KeepDof3a = false,double dofaa = 0)
        {
            // get Store Account If there is any
            string storeid = "";
            // The store account comes from the first invoice line's store. FStoresAccount is tried
            // first and StoresAccount is the fallback, and storeid stays empty when the invoice
            // has no lines.
            if (invoice.InvoiceDetailList.Count > 0)
            {
                storeid = Stores.FStoresAccount(invoice.InvoiceDetailList[0].StoreId.ToString(),cmd1);
                if (string.IsNullOrWhiteSpace(storeid))
                    storeid = Stores.StoresAccount(invoice.InvoiceDetailList[0].StoreId.ToString(), cmd1);
            }
            // Header fields are overwritten from the invoice and the current user before any lines
            // are built.
            money.MoneyUserId = UserParameter.CurrentUser.UserId;
            money.MoneyPrjId = invoice.theProjectId;
            money.MoneyDate = invoice.InvoiceDate;
            money.MoneyInsertDate = DateTime.Now;
            money.MoneyNotes1 = invoice.InvoiceNote;
            #region Money Detail List
            // Any existing payment lines are taken out before the list is cleared, so KeepDof3a
            // can reuse them with their stored amounts.
            MoneyDet em = money.MoneyDetailList.FirstOrDefault(det => det.MoneyDetType.Equals("dofaaAcc"));
            MoneyDet im = money.MoneyDetailList.FirstOrDefault(det => det.MoneyDetType.Equals("dofaaBox"));
            money.MoneyDetailList.Clear();
            MoneyDet md1 = new MoneyDet();
            MoneyDet md2 = new MoneyDet();
            MoneyDet md3 = new MoneyDet();
            MoneyDet md4 = new MoneyDet();
            MoneyDet md5 = null;
            MoneyDet md6 = null;
            // The old payment pair is kept only when KeepDof3a is set and both lines exist;
            // otherwise both start fresh at zero.
            if (!KeepDof3a || em == null || im == null)
            {
                em = new MoneyDet();
                im = new MoneyDet();
            }            

            // Every line, including any reused payment pair, is tagged with the invoice id.
            md4.invoiceId = md3.invoiceId = md2.invoiceId = md1.invoiceId = em.invoiceId = im.invoiceId = invoice.InvoiceId;
            // md2 and md4 start at the invoice total. Which of them is used, and how it is
            // adjusted, depends on the branch below.
            md2.MoneyPos = invoice.totValue;
            md4.MoneyNeg = invoice.totValue;
            em.theAccountId = invoice.theAccountId;
            im.theAccountId = UserParameter.CurrentUser.DefMoneyBox;
            em.MoneyDetType = "dofaaAcc";
            im.MoneyDetType = "dofaaBox";
            // Discount and tax lines are created only when their values are nonzero. Their sides
            // (debit or credit) are set inside each branch.
            if (discountValue != 0)
            {
                md6 = new MoneyDet();
                md6.MoneyDetType = "6";
                // An empty or "0" discount account falls back to the current user's
                // DefDiscountInBox.
                md6.theAccountId = (discountAcc==""||discountAcc=="0")? UserParameter.CurrentUser.DefDiscountInBox: discountAcc;
                md6.invoiceId = invoice.InvoiceId;
                money.MoneyDetailList.Add(md6);
            }
            if (taxValue != 0)
            {
                md5 = new MoneyDet();
                md5.MoneyDetType = "5";
                md5.theAccountId =taxAcc;
                md5.invoiceId = invoice.InvoiceId;
                money.MoneyDetailList.Add(md5);
            }
            // ReturnSell is booked like a purchase, since goods come back in, but it is marked
            // Invoice_RS.
            if (invoice.invoiceType == "Buy" || invoice.invoiceType == "ReturnSell")
            {
                    #region Buying
                    money.MoneyType = "Invoice_B";
                    if (invoice.invoiceType == "ReturnSell")
                        money.MoneyType = "Invoice_RS";
                    // A nonzero dofaa takes precedence over Paid. When neither applies, the pair
                    // keeps its amounts, which are zero unless reused through KeepDof3a.
                    if (dofaa != 0)
                    {
                        em.MoneyPos = dofaa;
                        im.MoneyNeg = dofaa;
                    }
                    else
                    if (Paid)
                    {
                        em.MoneyPos = invoice.totValue;
                        im.MoneyNeg = invoice.totValue;
                    }
                    // Credits the invoice account with the total. With total 100, discount 10 and
                    // tax 5, md1 credits 100, md2 debits 105, the tax line debits 5 and the
                    // discount line credits 10, so both sides come to 110.
                    md1.theAccountId = invoice.theAccountId;
                    md1.MoneyNeg = invoice.totValue;
                    md1.MoneyDetType = "1";
                    money.MoneyDetailList.Add(md1);
                    // The goods line is added only under STN or FIFO. STN picks the invoice's
                    // outcomes account, then the store account, then the user's DefBuyBox. FIFO
                    // always uses the store account.
                    if (GlobalVars.STN)
                    {
                        if (!invoice.theOutcomesAccID.Equals("0"))
                            md2.theAccountId = invoice.theOutcomesAccID;
                        else if (!string.IsNullOrWhiteSpace(storeid) && storeid != "0")
                            md2.theAccountId = storeid;
                        else
                            md2.theAccountId = UserParameter.CurrentUser.DefBuyBox;
                        md2.MoneyDetType = "2";
                        // The goods line absorbs the discount and tax so the entry balances,
                        // rounded to 2 decimals with midpoints rounded away from zero.
                        md2.MoneyPos += Math.Round(discountValue - taxValue, 2, MidpointRounding.AwayFromZero);
                        money.MoneyDetailList.Add(md2);
                    }
                    else if (GlobalVars.FIFO)
                    {
                        md2.theAccountId = storeid;
                        md2.MoneyDetType = "2";
                        md2.MoneyPos += Math.Round(discountValue - taxValue, 2, MidpointRounding.AwayFromZero);
                        money.MoneyDetailList.Add(md2);
                    }
                    #region md5,md6 values
                    // In a purchase the tax is a debit and the discount a credit, the opposite of
                    // selling.
                    if (md5 != null)
                    md5.MoneyPos = taxValue;
                    if (md6 != null)
                    md6.MoneyNeg = discountValue; 
                    #endregion
                    // The payment pair is written only when it carries an amount, and always as
                    // two lines so it balances itself.
                    if (em.MoneyPos != 0)
                    {
                        money.MoneyDetailList.Add(em);
                        money.MoneyDetailList.Add(im);
                    }
                    #endregion
            }
            else
            {
                    #region Selling or ReturnBuying
                    // Any invoice type other than Buy, ReturnSell, Sell or Machine is booked as
                    // Invoice_RB.
                    if (invoice.invoiceType == "Sell")
                        money.MoneyType = "Invoice_S";
                else if (invoice.invoiceType == "Machine")
                        money.MoneyType = "Invoice_M";
                    else
                        money.MoneyType = "Invoice_RB";
                    // The payment pair runs the other way from buying: the invoice account is
                    // credited and the money box debited.
                    if (dofaa != 0)
                    {
                        em.MoneyNeg = dofaa;
                        im.MoneyPos = dofaa;
                    }
                    else
                    if (Paid)
                    {
                        em.MoneyNeg = invoice.totValue;
                        im.MoneyPos = invoice.totValue;
                    }
                    // md2 already holds MoneyPos equal to the total from before the branch, so the
                    // invoice account is debited with the full total.
                    md2.theAccountId = invoice.theAccountId;
                    md2.MoneyDetType = "1";
                    money.MoneyDetailList.Add(md2);

                    #region md5,md6 values
                    // Tax is credited and discount debited here. With total 100, discount 10 and
                    // tax 5, the debits are 100 + 10 and the credits are 5 + md4's 105.
                    if (md5 != null)
                        md5.MoneyNeg = taxValue;
                    if (md6 != null)
                        md6.MoneyPos = discountValue;
                    #endregion
                    // Under FIFO the store is credited with the cost of the goods sold; md1 below
                    // takes the matching debit.
                    if (GlobalVars.FIFO)
                    {
                        md3.theAccountId = storeid;
                        md3.MoneyDetType = "2";
                        md3.MoneyNeg = totalCost;
                        money.MoneyDetailList.Add(md3);
                    }

                    // The sales line uses the invoice's incomes account. If that is "0", it uses
                    // the store account when the user's DefSellBox is "0", and DefSellBox
                    // otherwise.
                    if (!invoice.theIncomesAccID.Equals("0"))
                    {
                        md4.theAccountId = invoice.theIncomesAccID;
                    }
                    else if (UserParameter.CurrentUser.DefSellBox.Equals("0"))
                    {
                        md4.theAccountId = storeid;
                    }
                    else
                    {
                        md4.theAccountId = UserParameter.CurrentUser.DefSellBox;
                    }
                    md4.MoneyDetType = "3";
                    // The sales credit is the total plus discount minus tax, so the entry
                    // balances. Unlike the buying branch, no rounding is applied.
                    md4.MoneyNeg += discountValue - taxValue;
                    money.MoneyDetailList.Add(md4);
                    // The cost line's account is chosen in the same order: outcomes account, then
                    // the store when DefBuyBox is "0", then DefBuyBox.
                    if (!invoice.theOutcomesAccID.Equals("0"))
                    {
                        md1.theAccountId = invoice.theOutcomesAccID;
                    }
                    else if (UserParameter.CurrentUser.DefBuyBox.Equals("0"))
                    {
                        md1.theAccountId = storeid;
                    }
                    else
                    {
                        md1.theAccountId =UserParameter.CurrentUser.DefBuyBox;
                    }
                    // The cost debit is added only under FIFO, paired with md3, so without FIFO
                    // both cost lines are left out.
                    if (GlobalVars.FIFO)
                    {
                        md1.MoneyPos = totalCost;
                        md1.MoneyDetType = "4";
                        money.MoneyDetailList.Add(md1);
                    }
                    // The pair is written only when the invoice account side is nonzero.
                    if (em.MoneyNeg != 0)
                    {
                        money.MoneyDetailList.Add(em);
                        money.MoneyDetailList.Add(im);
                    }
                    #endregion
            }
            #endregion
        }
        /// <summary>
        /// Appends the given cost lines to the voucher and one balancing line of type "C" that
        /// debits CostsAccid with their summed credits. Lines for 30 and 20 give a "C" line with
        /// MoneyPos 50.
        /// </summary>
        public static void putCostDetsData(Money money, Invoices invoice, List<MoneyDet> listmdets,string CostsAccid)
        {
            // With no cost lines nothing is added, not even the balancing line.
            if (listmdets == null || listmdets.Count == 0)
                return;
            string storeid = "";
            if (invoice.InvoiceDetailList.Count > 0)
            {
                storeid = Stores.FStoresAccount(invoice.InvoiceDetailList[0].StoreId.ToString(), null);
                if (string.IsNullOrWhiteSpace(storeid))
                    storeid = Stores.StoresAccount(invoice.InvoiceDetailList[0].StoreId.ToString(), null);
            }
            double mydbtsum = 0;
            #region Money Detail List
            // Each line is tagged with the invoice id and added as the same object, so later
            // changes to the caller's list items also show up on the voucher.
            for (int i =0;i< listmdets.Count;i++)
            {
                listmdets[i].invoiceId = invoice.InvoiceId;
                mydbtsum += listmdets[i].MoneyNeg;
                money.MoneyDetailList.Add(listmdets[i]);
            }
            // The balancing line takes only the MoneyNeg amounts; any MoneyPos on the given lines
            // is not offset.
            MoneyDet Cst = new MoneyDet();
            Cst.theAccountId = CostsAccid;
            Cst.MoneyDetType = "C";
            Cst.MoneyPos = mydbtsum;
            Cst.invoiceId = invoice.InvoiceId;
            money.MoneyDetailList.Add(Cst);
            #endregion
        }
    }
}
