using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    public partial class Invoices
    {
        /// <summary>
        /// The invoices between two dates with their value, what was paid with them (their dofaa
        /// lines), what remains, and their account.
        /// </summary>
        public static DataTable AllInvoiceMoney(string date1, string date2)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@date1", date1 + " 00:00:00");
            MySQLClass.cmd1.Parameters.AddWithValue("@date2", date2 + " 23:59:59");
            MySQLClass.cmd1.CommandText = @"SELECT i.InvoiceId AS 'الرقم', IFNULL(a.AccountString, '') AS 'البيان', ROUND(i.totValue, 2) AS 'القيمة',
                ROUND(IFNULL((SELECT ABS(SUM(d.MoneyPos - d.MoneyNeg)) FROM moneydet AS d WHERE d.theinvoiceid = i.InvoiceId AND d.MoneyDetType = 'dofaaAcc'), 0), 2) AS 'الدفعة',
                0.0 AS 'المتبقي', DATE_FORMAT(i.InvoiceDate, '%Y-%m-%d') AS 'التاريخ'
                FROM invoices AS i LEFT JOIN accounts AS a ON a.AccountId = i.theAccountId
                WHERE i.InvoiceDate BETWEEN @date1 AND @date2 ORDER BY i.InvoiceId DESC;";
            DataTable dt = new DataTable();
            new MySqlDataAdapter(MySQLClass.cmd1).Fill(dt);
            MySQLClass.cmd1.Parameters.Clear();
            dt.Columns["المتبقي"].ReadOnly = false;
            foreach (DataRow r in dt.Rows)
                r["المتبقي"] = System.Math.Round(System.Convert.ToDouble(r["القيمة"]) - System.Convert.ToDouble(r["الدفعة"]), 2);
            return dt;
        }

        /// <summary>The invoices between two dates, each with its closed mark (table closed, kind "Invoice") to tick or untick.</summary>
        public static DataTable AllInvoiceMoneytoClose(string date1, string date2)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@date1", date1 + " 00:00:00");
            MySQLClass.cmd1.Parameters.AddWithValue("@date2", date2 + " 23:59:59");
            MySQLClass.cmd1.CommandText = @"SELECT i.InvoiceId AS 'الرقم', IFNULL(a.AccountString, '') AS 'البيان', ROUND(i.totValue, 2) AS 'القيمة',
                DATE_FORMAT(i.InvoiceDate, '%Y-%m-%d') AS 'التاريخ', IFNULL(c.isClosed, 0) AS 'مغلق'
                FROM invoices AS i LEFT JOIN accounts AS a ON a.AccountId = i.theAccountId
                LEFT JOIN closed AS c ON c.MyId = i.InvoiceId AND c.MyType = 'Invoice'
                WHERE i.InvoiceDate BETWEEN @date1 AND @date2 ORDER BY i.InvoiceId DESC;";
            DataTable read = new DataTable();
            new MySqlDataAdapter(MySQLClass.cmd1).Fill(read);
            MySQLClass.cmd1.Parameters.Clear();
            // The closed mark is a tick box: its column holds booleans.
            DataTable dt = read.Clone();
            dt.Columns["مغلق"].DataType = typeof(bool);
            foreach (DataRow r in read.Rows)
                dt.Rows.Add(r[0], r[1], r[2], r[3], System.Convert.ToInt32(r[4]) != 0);
            return dt;
        }
            /// <summary>
        /// Saves the edit of a commission (vegetable market) buy invoice: its header, its lines
        /// (numbered after the lines it had) and, under the voucher moneyId, the cost lines
        /// costDets in place of the old ones (the caller deleted the old lines). currVal scales
        /// the amounts into the base currency. The tax and discount of these invoices are kept on
        /// the header (TaxId, DiscountValue), so taxValue, discountValue and their accounts post
        /// nothing when they are 0.
        /// </summary>
        public bool updateCommission_Buy(MySqlCommand cmd, string moneyId, double totValue, List<MoneyDet> costDets, double taxValue, double discountValue,
            string taxAccountId, string discountAccountId, double currVal, double costCurrVal, long logId)
        {
            try
            {
                this.totValue = totValue * currVal;
                if (!UpdateHeader(cmd)) return false;
                int detId = 1;
                foreach (InvoicesDet det in InvoiceDetailList)
                {
                    det.theInvoiceId = InvoiceId;
                    det.DetId = detId++;
                    det.insert(cmd);
                }
                long money;
                if (long.TryParse(moneyId, out money) && money != 0)
                {
                    foreach (MoneyDet det in costDets)
                    {
                        det.MoneyId = money;
                        det.invoiceId = InvoiceId;
                        det.insert(cmd);
                    }
                    PostTaxAndDiscount(cmd, money, taxValue, discountValue, taxAccountId, discountAccountId);
                }
                return true;
            }
            catch (MySqlException) { return false; }
        }

        /// <summary>
        /// Saves the edit of a commission (vegetable market) sale invoice: its header and lines
        /// (replaced as update does); moneyId is the voucher of the buy invoice it sells from,
        /// whose lines take the tax and discount when they are not 0.
        /// </summary>
        public bool updateCommission_Sell(MySqlCommand cmd, string moneyId, double taxValue, double discountValue, string taxAccountId, string discountAccountId,
            double currVal, double costCurrVal, long logId)
        {
            try
            {
                if (!UpdateHeader(cmd)) return false;
                InvoicesDet.deleteInvoiceDetList(InvoiceId, cmd, "invoicesdet");
                int detId = 1;
                foreach (InvoicesDet det in InvoiceDetailList)
                {
                    det.theInvoiceId = InvoiceId;
                    det.DetId = detId++;
                    det.insert(cmd);
                }
                long money;
                if (long.TryParse(moneyId, out money) && money != 0)
                    PostTaxAndDiscount(cmd, money, taxValue, discountValue, taxAccountId, discountAccountId);
                return true;
            }
            catch (MySqlException) { return false; }
        }

        private bool UpdateHeader(MySqlCommand cmd)
        {
            cmd.Parameters.Clear();
            cmd.CommandText = "UPDATE invoices SET InvoiceDate = ?InvoiceDate, InvoiceNote = ?InvoiceNote, theAccountId = ?theAccountId, totValue = ?totValue, " +
                "DiscountId = ?DiscountId, DiscountValue = ?DiscountValue, TaxId = ?TaxId WHERE InvoiceId = ?InvoiceId;";
            cmd.Parameters.AddWithValue("?InvoiceDate", InvoiceDate);
            cmd.Parameters.AddWithValue("?InvoiceNote", InvoiceNote ?? "");
            cmd.Parameters.AddWithValue("?theAccountId", theAccountId ?? "");
            cmd.Parameters.AddWithValue("?totValue", totValue);
            cmd.Parameters.AddWithValue("?DiscountId", DiscountId);
            cmd.Parameters.AddWithValue("?DiscountValue", DiscountValue ?? "");
            cmd.Parameters.AddWithValue("?TaxId", TaxId);
            cmd.Parameters.AddWithValue("?InvoiceId", InvoiceId);
            bool ok = cmd.ExecuteNonQuery() > 0;
            cmd.Parameters.Clear();
            return ok;
        }

        private void PostTaxAndDiscount(MySqlCommand cmd, long moneyId, double taxValue, double discountValue, string taxAccountId, string discountAccountId)
        {
            if (taxValue != 0 && !string.IsNullOrWhiteSpace(taxAccountId) && taxAccountId != "0")
                new MoneyDet { MoneyId = moneyId, theAccountId = taxAccountId, MoneyDetType = "5", MoneyNeg = taxValue, invoiceId = InvoiceId }.insert(cmd);
            if (discountValue != 0 && !string.IsNullOrWhiteSpace(discountAccountId) && discountAccountId != "0")
                new MoneyDet { MoneyId = moneyId, theAccountId = discountAccountId, MoneyDetType = "6", MoneyPos = discountValue, invoiceId = InvoiceId }.insert(cmd);
        }

        /// <summary>
        /// What is left to sell of the buy line that a commission sale invoice sells from (the
        /// line named in its costsdet): its quantity less what the sales used; 0 when there is none.
        /// </summary>
        public static double availableQnt(string invoiceId)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@inv", invoiceId ?? "");
            MySQLClass.cmd1.CommandText = "SELECT IFNULL(SUM(d.Quantity - IFNULL(d.Used, 0)), 0) FROM invoicesdet AS d JOIN (SELECT DISTINCT relatedinvoiceid, relateddetid " +
                "FROM costsdet WHERE theinvoiceid = @inv) AS c ON d.theInvoiceId = c.relatedinvoiceid AND d.DetId = c.relateddetid;";
            double q = Convert.ToDouble(MySQLClass.cmd1.ExecuteScalar());
            MySQLClass.cmd1.Parameters.Clear();
            return q;
        }
            private static DataTable Query(string sql, params (string name, object value)[] parameters)
        {
            MySQLClass.cmd1.Parameters.Clear();
            foreach (var p in parameters) MySQLClass.cmd1.Parameters.AddWithValue(p.name, p.value ?? "");
            MySQLClass.cmd1.CommandText = sql;
            var dt = new DataTable();
            new MySqlDataAdapter(MySQLClass.cmd1).Fill(dt);
            MySQLClass.cmd1.Parameters.Clear();
            return dt;
        }

        private static string QuotedList(string csv)
        {
            return string.Join(",", (csv ?? "").Split(',').Select(id => id.Trim().Trim('\'')).Where(id => id != "").Select(id => "'" + MySqlHelper.EscapeString(id) + "'"));
        }

        /// <summary>
        /// The lines of the commission invoices to work out again (invoiceIds, "1,2"): invoice,
        /// line, price, price typed over it (Col1), quantity, the two extra amounts (Col2, Col3),
        /// then the commission's percent and fixed amount, which the schema keeps nowhere (0).
        /// </summary>
        public static DataTable GetInvRelayData(string invoiceIds)
        {
            string ids = QuotedList(invoiceIds);
            if (ids == "") ids = "''";
            return Query("SELECT theInvoiceId, DetId, Price, IFNULL(Col1, 0), Quantity, IFNULL(Col2, 0), IFNULL(Col3, 0), 0, 0 FROM invoicesdet " +
                "WHERE theInvoiceId IN (" + ids + ") ORDER BY theInvoiceId, DetId;");
        }

        /// <summary>
        /// The daily report of a station (option Gaz-Report, nine items): one row a day into dt
        /// (C1 the day, C2..C10 the quantity sold of each item, C11 their value, C12 the value of
        /// the other items, C13 all sales, C14 the purchases, C15 the cash received), and the
        /// totals of the period in the same order from C2 (index 0..8 the quantities, 9 the nine
        /// items' value, 10 the others', 11 all sales, 12 the purchases, 13 the cash received,
        /// 14 the sales on credit). otherItems gets the other items sold ("'1','2'"). Null when
        /// nothing was sold in the period.
        /// </summary>
        public static double[] Month_Acc_Report1(DataTable dt, string date1, string date2, string itemIds, ref string otherItems)
        {
            string[] items = (itemIds ?? "").Split(',').Select(i => i.Trim()).ToArray();
            DataTable lines = Query("SELECT DATE(i.InvoiceDate), i.InvoiceType, d.theItemId, d.Quantity, d.Price FROM invoices AS i JOIN invoicesdet AS d ON d.theInvoiceId = i.InvoiceId " +
                "WHERE i.InvoiceDate BETWEEN @d1 AND @d2 ORDER BY i.InvoiceDate;", ("@d1", date1), ("@d2", date2));
            if (lines.Rows.Count == 0) return null;
            DataTable cash = Query("SELECT DATE(m.MoneyDate), SUM(d.MoneyPos) FROM money AS m JOIN moneydet AS d ON d.MoneyId = m.MoneyId " +
                "WHERE m.MoneyType = 'MoneyIn' AND m.MoneyDate BETWEEN @d1 AND @d2 AND d.MoneyPos > 0 GROUP BY DATE(m.MoneyDate);", ("@d1", date1), ("@d2", date2));
            var totals = new double[15];
            var others = new HashSet<string>();
            foreach (var day in lines.Rows.Cast<DataRow>().GroupBy(r => Convert.ToDateTime(r[0]).Date).OrderBy(g => g.Key))
            {
                var row = new double[14];
                foreach (DataRow r in day)
                {
                    string type = r[1].ToString(), item = r[2].ToString();
                    double q = Convert.ToDouble(r[3]), value = Math.Abs(q) * Convert.ToDouble(r[4]);
                    bool sale = type == "Sell" || type == "ReturnSell";
                    double sign = type == "ReturnSell" ? -1 : 1;
                    if (type == "Buy") { row[12] += value; continue; }
                    if (!sale) continue;
                    int at = Array.IndexOf(items, item);
                    if (at >= 0 && at < 9) { row[at] += sign * Math.Abs(q); row[9] += sign * value; }
                    else { row[10] += sign * value; others.Add("'" + MySqlHelper.EscapeString(item) + "'"); }
                    row[11] += sign * value;
                }
                DataRow paid = cash.Rows.Cast<DataRow>().FirstOrDefault(c => Convert.ToDateTime(c[0]).Date == day.Key);
                row[13] = paid == null ? 0 : Convert.ToDouble(paid[1]);
                var values = new List<object> { day.Key.ToString(GlobalVars.DateOnlyFormat) };
                values.AddRange(row.Select(v => (object)v.ToString("0.##")));
                while (values.Count < dt.Columns.Count) values.Add("");
                dt.Rows.Add(values.Take(dt.Columns.Count).ToArray());
                for (int i = 0; i < 14; i++) totals[i] += row[i];
            }
            totals[14] = totals[11] - totals[13];
            otherItems = string.Join(",", others);
            return totals;
        }

        /// <summary>
        /// The payments made in the period (payment vouchers, MoneyOut) into debStack (C1 the
        /// account, C2 the amount, C3 the note); their sum. withAccounts adds the accounts' names,
        /// grouped sums them by account.
        /// </summary>
        public static double Month_Acc_OutValues_Report(DataTable debStack, string date1, string date2, bool grouped, bool withAccounts)
        {
            DataTable rows = Query("SELECT d.theAccountId, d.MoneyPos, IFNULL(m.MoneyNotes1, '') FROM money AS m JOIN moneydet AS d ON d.MoneyId = m.MoneyId " +
                "WHERE m.MoneyType = 'MoneyOut' AND m.MoneyDate BETWEEN @d1 AND @d2 AND d.MoneyPos > 0 ORDER BY m.MoneyDate;", ("@d1", date1), ("@d2", date2));
            double sum = 0;
            foreach (var group in rows.Rows.Cast<DataRow>().GroupBy(r => grouped ? r[0].ToString() : Guid.NewGuid().ToString()))
            {
                DataRow first = group.First();
                double amount = group.Sum(r => Convert.ToDouble(r[1]));
                sum += amount;
                string account = withAccounts ? Accounts.RetreiveAccountString(first[0].ToString()) : first[0].ToString();
                if (debStack.Columns.Count >= 3) debStack.Rows.Add(account, amount.ToString("0.00"), first[2].ToString());
            }
            return sum;
        }

        /// <summary>
        /// The other items sold in the period (otherItems, "'1','2'", not those of itemIds): C1 the
        /// item, C2 the quantity, C3 the average price, C4 the value, C5 the sales, C6 the returns.
        /// </summary>
        public static DataTable Month_Acc_Others_Report(string otherItems, string itemIds, string date1, string date2)
        {
            var result = new DataTable();
            for (int i = 1; i <= 6; i++) result.Columns.Add("C" + i);
            string ids = QuotedList((otherItems ?? "").Replace("'", ""));
            if (ids == "") return result;
            string excluded = QuotedList(itemIds);
            DataTable rows = Query("SELECT d.theItemId, SUM(IF(i.InvoiceType = 'Sell', ABS(d.Quantity), 0)), SUM(IF(i.InvoiceType = 'ReturnSell', ABS(d.Quantity), 0)), " +
                "SUM(IF(i.InvoiceType = 'Sell', 1, -1) * ABS(d.Quantity) * d.Price) FROM invoices AS i JOIN invoicesdet AS d ON d.theInvoiceId = i.InvoiceId " +
                "WHERE i.InvoiceDate BETWEEN @d1 AND @d2 AND i.InvoiceType IN ('Sell', 'ReturnSell') AND d.theItemId IN (" + ids + ")" +
                (excluded == "" ? "" : " AND d.theItemId NOT IN (" + excluded + ")") + " GROUP BY d.theItemId;", ("@d1", date1), ("@d2", date2));
            foreach (DataRow r in rows.Rows)
            {
                double sold = Convert.ToDouble(r[1]), returned = Convert.ToDouble(r[2]), value = Convert.ToDouble(r[3]), q = sold - returned;
                result.Rows.Add(Items.retreiveItemString(r[0].ToString()), q.ToString("0.##"), (q == 0 ? 0 : value / q).ToString("0.00"), value.ToString("0.00"),
                    sold.ToString("0.##"), returned.ToString("0.##"));
            }
            return result;
        }
    }
}
