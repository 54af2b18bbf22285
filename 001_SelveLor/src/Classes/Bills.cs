/*
 * Maps one row of the bills table to an object, reads and writes it through the shared static
 * command MySQLClass.cmd1, and builds a report table that joins bills with their instalment rows
 * in billsdet. Every method replaces the command's text and parameters before running it, so calls
 * must not overlap. insert fills Id from the generated key, and update and delete find the row by
 * that Id, so a Bills object must be inserted or loaded before it is changed. Deleting only sets
 * the status to "N", and the row stays in the table.
 */
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;
using System;
using System.Linq;
using System.Windows.Forms;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    public class Bills
    {
        /// <summary>
        /// Generated key of the row. It is 0 until insert or a load sets it, and update and delete
        /// match on it.
        /// </summary>
        public long Id { get; set; }
        public string AccId { get; set; }
        public string DevType { get; set; }
        /// <summary>
        /// Only the date part reaches the table, formatted with GlobalVars.DateOnlyFormat in insert
        /// and update.
        /// </summary>
        public DateTime BuyDate { get; set; }
        public string Tel1 { get; set; }
        public string DevSource { get; set; }
        public double Price { get; set; }
        public double FPay { get; set; }
        public int NumOfMonths { get; set; }
        /// <summary>
        /// "Y" for live bills and "N" after delete. DTAllBills filters on this value.
        /// </summary>
        public string BStatus { get; set; }

        /// <summary>
        /// Sets empty strings instead of nulls, a purchase date of now and status "Y", so a new
        /// object can be inserted as it is.
        /// </summary>
        public Bills()
        {
            AccId = "";
            DevType = "";
            BuyDate = DateTime.Now;
            Tel1 = "";
            DevSource = "";
            // In this chained assignment NumOfMonths gets 0 first, and that int becomes 0.0 for
            // FPay and Price.
            Price = FPay = NumOfMonths = 0;
            BStatus = "Y";
        }

        public bool insert()
        {
            try
            {
                // The string fields go through ?-named parameters. The date and the three numbers
                // are put into the text as quoted values, and Price and FPay use plain ToString(),
                // which follows the current culture.
                MySQLClass.cmd1.CommandText = " INSERT INTO bills " +
                " (AccId," +
                "DevType," +
                "BuyDate," +
                "Tel1," +
                "DevSource," +
                "Price," +
                "FPay," +
                "NumOfMonths," +
                "BStatus) VALUES " +
                " (?AccId, " +
                " ?DevType, " +
                " '" + BuyDate.ToString(GlobalVars.DateOnlyFormat) + "', " +
                " ?Tel1, " +
                " ?DevSource, " +
                    " '" + Price.ToString() + "', " +
                    " '" + FPay.ToString() + "', " +
                    " '" + NumOfMonths.ToString() + "', " +
                " ?BStatus);";
                // This makes two statements in one command. The INSERT returns no result set, so
                // the first value ExecuteScalar sees is the key that LAST_INSERT_ID reports for
                // this insert.
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                // Clearing drops parameters left on the shared command by an earlier call, so only
                // the five names added here are bound.
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?AccId", AccId ?? ""));
                MySQLClass.cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?DevType", DevType ?? ""));
                MySQLClass.cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?Tel1", Tel1 ?? ""));
                MySQLClass.cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?DevSource", DevSource ?? ""));
                MySQLClass.cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?BStatus", BStatus ?? ""));
                // Id changes only on success. On a MySqlException it keeps its old value and false
                // is returned; other exception types are not caught.
                Id = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (MySql.Data.MySqlClient.MySqlException)
            {
                return false;
            }
        }
        public bool update()
        {
            try
            {
                // Rewrites every column of the row with this Id, so each property must hold its
                // current value; a property still at its default overwrites the stored one.
                MySQLClass.cmd1.CommandText = " UPDATE bills SET " +
                "  AccId = ?AccId, " +
                "  DevType = ?DevType, " +
                "  BuyDate = '" + BuyDate.ToString(GlobalVars.DateOnlyFormat) + "', " +
                "  Tel1 = ?Tel1, " +
                "  DevSource = ?DevSource, " +
                "  Price = '" + Price.ToString() + "', " +
                "  FPay = '" + FPay.ToString() + "', " +
                    "  NumOfMonths = '" + NumOfMonths.ToString() + "', " +
                "  BStatus = ?BStatus" +
                "  WHERE Id = '" + Id.ToString() + "';";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?AccId", AccId ?? ""));
                MySQLClass.cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?DevType", DevType ?? ""));
                MySQLClass.cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?Tel1", Tel1 ?? ""));
                MySQLClass.cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?DevSource", DevSource ?? ""));
                MySQLClass.cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?BStatus", BStatus ?? ""));
                // Returns true even when no row matched, because the affected-row count is not
                // checked.
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySql.Data.MySqlClient.MySqlException)
            {
                return false;
            }
        }
        public bool delete()
        {
            try
            {
                // Soft delete: the row stays and only its status becomes "N", which DTAllBills can
                // filter out by asking for "Y".
                MySQLClass.cmd1.CommandText = " UPDATE bills SET " +
                "  bstatus = 'N'" +
                "  WHERE Id = '" + Id.ToString() + "';";

                MySQLClass.cmd1.ExecuteNonQuery();
                // The in-memory status changes only after the statement succeeds, so the object
                // and the row stay in step.
                BStatus = "N";
                return true;
            }
            catch (MySql.Data.MySqlClient.MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Loads the row with the given Id into this instance. When no row matches, every property
        /// keeps its current value.
        /// </summary>
        public void retreiveBill(string ID)
        {
            MySQLClass.cmd1.CommandText = "SELECT * FROM bills WHERE Id = ?ID LIMIT 1;"; MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?ID", ID));
            MySql.Data.MySqlClient.MySqlDataReader dataReader = MySQLClass.cmd1.ExecuteReader();

            // The ordinals assume SELECT * returns the columns in the order Id, AccId, DevType,
            // BuyDate, Tel1, DevSource, Price, FPay, NumOfMonths, BStatus.
            if (dataReader.Read())
            {
                Id = dataReader.GetInt64(0);
                AccId = dataReader.GetValue<string>(1);
                DevType = dataReader.GetValue<string>(2);
                BuyDate = dataReader.GetDateTime(3);
                Tel1 = dataReader.GetValue<string>(4);
                DevSource = dataReader.GetValue<string>(5);
                Price = dataReader.GetDouble(6);
                FPay = dataReader.GetDouble(7);
                NumOfMonths = dataReader.GetInt32(8);
                BStatus = dataReader.GetValue<string>(9);
            }

            // Closing the reader frees the connection for the next command run through cmd1.
            dataReader.Close();
        }
        /// <summary>
        /// Runs the same query as retreiveBill but returns a new object, or null when no bill has
        /// that Id.
        /// </summary>
        public static Bills staticRetreiveBill(string ID)
        {
            MySQLClass.cmd1.CommandText = "SELECT * FROM bills WHERE Id = ?ID LIMIT 1;"; MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?ID", ID));
            MySql.Data.MySqlClient.MySqlDataReader dataReader = MySQLClass.cmd1.ExecuteReader();
            Bills obj = null;

            if (dataReader.Read())
            {
                obj = new Bills();
                obj.Id = dataReader.GetInt64(0);
                obj.AccId = dataReader.GetValue<string>(1);
                obj.DevType = dataReader.GetValue<string>(2);
                obj.BuyDate = dataReader.GetDateTime(3);
                obj.Tel1 = dataReader.GetValue<string>(4);
                obj.DevSource = dataReader.GetValue<string>(5);
                obj.Price = dataReader.GetDouble(6);
                obj.FPay = dataReader.GetDouble(7);
                obj.NumOfMonths = dataReader.GetInt32(8);
                obj.BStatus = dataReader.GetValue<string>(9);
            }

            dataReader.Close();
            return obj;
        }
        /// <summary>
        /// Builds a report of instalments whose due date (pdate) falls between from and to
        /// inclusive, for bills with the given status, optionally limited to one account.
        /// </summary>
        public static System.Data.DataTable DTAllBills(string AccId, string status, string from, string to)
        {
            // The join gives one row per instalment, so a bill with three instalments in range
            // gives three rows. The one-row derived table r sets @row to 0 when the query runs,
            // which starts the counter at 1. The unaliased id column carries the bill key, the
            // customer name is looked up in accounts by accid, and the other headers are Arabic
            // display aliases.
            MySQLClass.cmd1.CommandText = " Select id,(@row:=@row+1) AS 'الرقم'," + Environment.NewLine +
                                    "(SELECT AccountString FROM accounts WHERE accountid = accid) as 'اسم الزبون',COST AS 'القيمة'," + Environment.NewLine +
                                    "DATE_FORMAT(pdate, '%Y-%m-%d') as 'ت. الإستحقاق'," + Environment.NewLine +
                                    "DATE_FORMAT(BuyDate, '%Y-%m-%d') as 'تاريخ الشراء'," + Environment.NewLine +
                                    "Tel1 AS 'رقم الجوال',DevType AS 'نوع الجهاز'," +
                                    "NumOfMonths AS 'عدد الأشهر' " + Environment.NewLine +
                                    " FROM Bills JOIN billsdet ON id = theid,(SELECT @row := 0) r " + Environment.NewLine +
                                    " WHERE DATE(pdate) BETWEEN DATE(?from) AND DATE(?to) AND BSTATUS = ?status "
                                        + Environment.NewLine +
                                        (string.IsNullOrWhiteSpace(AccId) ? "" : " AND AccId = ?AccId ") + Environment.NewLine +
                                    " ORDER BY pdate;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?from", from ?? ""));
            MySQLClass.cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?to", to ?? ""));
            MySQLClass.cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?status", status ?? ""));
            // ?AccId is bound even when a blank AccId left its clause out of the text. In that
            // case the parameter is unused and every account is listed.
            MySQLClass.cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?AccId", AccId ?? ""));
            System.Data.DataTable dtbh = new System.Data.DataTable();
            // Any exception during Fill is swallowed, so a failed query returns an empty or partly
            // filled table instead of an error.
            try
            {
                MySql.Data.MySqlClient.MySqlDataAdapter da = new MySql.Data.MySqlClient.MySqlDataAdapter(MySQLClass.cmd1);
                da.Fill(dtbh);
            }
            catch
            {
            }
            return dtbh;
        }
    }
}
