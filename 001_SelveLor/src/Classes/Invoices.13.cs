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
    }
}
