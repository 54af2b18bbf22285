using System;
using System.Collections.Generic;
using System.Data;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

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
    }
}
