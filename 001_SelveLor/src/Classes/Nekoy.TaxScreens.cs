using System;
using System.Data;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    /// <summary>The members of Nekoy that the invoice tax screens (InvoiceTax, InvoiceTaxPayment) call.</summary>
    public partial class Nekoy
    {
        private const string Columns = "NString,AccId,InvTotal,TaxValue,NekoyPer,OtherPer,CompanyId,CompanyPer,MaktabId,MaktabPer,MandobId,MandobPer,IsActive";

        private void AddParameters(MySqlCommand cmd)
        {
            cmd.Parameters.Clear();
            foreach (string col in Columns.Split(','))
            {
                object val = GetType().GetProperty(col).GetValue(this);
                if (val is char c) val = c == '\0' ? "" : c.ToString();
                cmd.Parameters.AddWithValue("@" + col, val ?? "");
            }
            cmd.Parameters.AddWithValue("@Id", Id);
        }

        /// <summary>Adds the row; Id takes its new number.</summary>
        public bool INSERT()
        {
            AddParameters(MySQLClass.cmd1);
            MySQLClass.cmd1.CommandText = "INSERT INTO nekoy (" + Columns + ") VALUES (@" + Columns.Replace(",", ",@") + ");SELECT LAST_INSERT_ID();";
            Id = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
            MySQLClass.cmd1.Parameters.Clear();
            return Id != 0;
        }

        public bool Update()
        {
            AddParameters(MySQLClass.cmd1);
            MySQLClass.cmd1.CommandText = "UPDATE nekoy SET " + string.Join(",", Array.ConvertAll(Columns.Split(','), c => c + " = @" + c)) + " WHERE Id = @Id;";
            MySQLClass.cmd1.ExecuteNonQuery();
            MySQLClass.cmd1.Parameters.Clear();
            return true;
        }

        /// <summary>The row id, or a new Nekoy when there is none.</summary>
        public static Nekoy RetrieveNekoy(string id)
        {
            Nekoy n = new Nekoy();
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@Id", id ?? "");
            MySQLClass.cmd1.CommandText = "SELECT Id," + Columns + " FROM nekoy WHERE Id = @Id;";
            using (MySqlDataReader r = MySQLClass.cmd1.ExecuteReader())
            {
                if (!r.Read()) return n;
                n.Id = Convert.ToInt64(r["Id"]);
                foreach (string col in Columns.Split(','))
                {
                    object val = r[col];
                    if (val == DBNull.Value) continue;
                    var prop = typeof(Nekoy).GetProperty(col);
                    if (prop.PropertyType == typeof(char)) prop.SetValue(n, val.ToString() == "" ? 'N' : val.ToString()[0]);
                    else prop.SetValue(n, Convert.ChangeType(val, prop.PropertyType));
                }
            }
            return n;
        }

        /// <summary>Marks the invoice's tax posted ("Y") or not ("N").</summary>
        public static void UpdateIsActive(string id, string isActive)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@Id", id ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@IsActive", isActive ?? "");
            MySQLClass.cmd1.CommandText = "UPDATE nekoy SET IsActive = @IsActive WHERE Id = @Id;";
            MySQLClass.cmd1.ExecuteNonQuery();
            MySQLClass.cmd1.Parameters.Clear();
        }

        /// <summary>
        /// The rows of the tax list: number (#), statement, customer, company, date (of the invoice's
        /// tax voucher), invoice value, tax (its rate on the value) and nekoy (the deducted share of
        /// the value with its tax), by date, between the dates, of the company and the customer when
        /// they are given; extra is an SQL condition on the rows (n).
        /// </summary>
        private static DataTable Table(string from, string to, string companyId, string accountId, string extra)
        {
            MySqlCommand cmd = MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@From", from ?? "");
            cmd.Parameters.AddWithValue("@To", to ?? "");
            cmd.Parameters.AddWithValue("@CompanyId", companyId ?? "");
            cmd.Parameters.AddWithValue("@AccId", accountId ?? "");
            cmd.CommandText = "SELECT n.Id AS `#`, n.NString AS `البيان`, IFNULL(a.AccountString, '') AS `الزبون`, IFNULL(c.AccountString, '') AS `الشركة`, " +
                "DATE_FORMAT(IFNULL(m.MoneyDate, NOW()), '%Y-%m-%d') AS `التاريخ`, ROUND(n.InvTotal, 2) AS `القيمة`, " +
                "ROUND(n.InvTotal * (REPLACE(IFNULL(n.TaxValue, '0'), '%', '') + 0) / 100, 2) AS `الضريبة`, " +
                "ROUND(n.NekoyPer * n.InvTotal * (1 + (REPLACE(IFNULL(n.TaxValue, '0'), '%', '') + 0) / 100), 2) AS nekoy " +
                "FROM nekoy AS n LEFT JOIN accounts AS a ON a.AccountId = n.AccId LEFT JOIN accounts AS c ON c.AccountId = n.CompanyId " +
                "LEFT JOIN money AS m ON m.FileId = n.Id AND m.MoneyType = 'Tax' " +
                "WHERE DATE(IFNULL(m.MoneyDate, NOW())) BETWEEN DATE(@From) AND DATE(@To) AND (@CompanyId = '' OR n.CompanyId = @CompanyId) " +
                "AND (@AccId = '' OR n.AccId = @AccId)" + extra + " ORDER BY m.MoneyDate, n.Id;";
            DataTable dt = new DataTable();
            new MySqlDataAdapter(cmd).Fill(dt);
            cmd.Parameters.Clear();
            return dt;
        }

        /// <summary>The invoices' taxes (see Table) whose state IsActive is isActive ("N" not posted, "Y" posted).</summary>
        public static DataTable TaxTable(string from, string to, string companyId, string accountId, string isActive)
        {
            return Table(from, to, companyId, accountId, " AND IFNULL(n.IsActive, 'N') = '" + (isActive == "Y" ? "Y" : "N") + "'");
        }

        /// <summary>
        /// The customer's invoices' taxes (see Table) for a payment: paid "N" gives those that no
        /// payment names yet (nekoymoney), "Y" those that one does; accountId is required.
        /// </summary>
        public static DataTable MoneyTaxTable(string from, string to, string companyId, string accountId, string paid)
        {
            return Table(from, to, companyId, accountId ?? "--", " AND n.AccId <> '' AND n.Id " + (paid == "Y" ? "" : "NOT ") + "IN (SELECT NId FROM nekoymoney)");
        }
    }
}
