/*
 * Maps rows of the consignmentinvoice table (two string ids, a quantity, a price, a date, two more
 * string ids and a numeric MoneyId) and reads and writes them through the shared command
 * MySQLClass.cmd1. insert fills Id from the generated key, and update and delete match on it, so
 * an object must be inserted or loaded before it is changed. Unlike the bill classes, delete
 * removes the row entirely. liConsignmentInv lists one day's rows, split into those with MoneyId 0
 * and those with any other MoneyId.
 */
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    public class ConsignmentInvoice
    {
        public long Id { get; set; }
        public string AccId { get; set; }
        public string ItemId { get; set; }
        public double Quantity { get; set; }
        public double Price { get; set; }
        public DateTime CDate { get; set; }
        public string DRId { get; set; }
        public string CRId { get; set; }
        /// <summary>
        /// Defaults to 0. liConsignmentInv treats 0 and any non-zero value as two separate groups.
        /// </summary>
        public long MoneyId { get; set; }

        public ConsignmentInvoice()
        {
            AccId = "";
            ItemId = "";
            Quantity = 0;
            Price = 0;
            CDate = DateTime.Now;
            DRId = "";
            CRId = "";
            MoneyId = 0;
        }

        public bool insert()
        {
            try
            {
                // Quantity, Price and MoneyId are written as quoted text built with ToString, with
                // the invariant culture for the two decimals; only the four string
                // fields go through parameters.
                MySQLClass.cmd1.CommandText = " INSERT INTO consignmentinvoice " +
                " (AccId," +
                "ItemId," +
                "Quantity," +
                "Price," +
                "CDate," +
                "DRId," +
                "CRId," +
                "MoneyId) VALUES " +
                " (?AccId, " +
                " ?ItemId, " +
                    " '" + Quantity.ToString(CultureInfo.InvariantCulture) + "', " +
                    " '" + Price.ToString(CultureInfo.InvariantCulture) + "', " +
                " '" + CDate.ToString(GlobalVars.DateOnlyFormat) + "', " +
                " ?DRId, " +
                " ?CRId, " +
                    " '" + MoneyId.ToString() + "');";
                // The appended SELECT makes ExecuteScalar return the key generated by this INSERT,
                // and that key becomes Id.
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?AccId", AccId ?? ""));
                MySQLClass.cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?ItemId", ItemId ?? ""));
                MySQLClass.cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?DRId", DRId ?? ""));
                MySQLClass.cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?CRId", CRId ?? ""));
                // Id is assigned only when the whole command succeeds. A MySqlException leaves it
                // unchanged and returns false.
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
                // Overwrites every column of the row with this Id. The decimals are
                // invariant-culture text, so a Quantity of 2.5 is written as '2.5' in any locale.
                MySQLClass.cmd1.CommandText = " UPDATE consignmentinvoice SET " +
                "  AccId = ?AccId, " +
                "  ItemId = ?ItemId, " +
                "  Quantity = '" + Quantity.ToString(CultureInfo.InvariantCulture) + "', " +
                "  Price = '" + Price.ToString(CultureInfo.InvariantCulture) + "', " +
                "  CDate = '" + CDate.ToString(GlobalVars.DateOnlyFormat) + "', " +
                "  DRId = ?DRId, " +
                "  CRId = ?CRId, " +
                    "  MoneyId = '" + MoneyId.ToString() + "'" +
                "  WHERE Id = '" + Id.ToString() + "';";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?AccId", AccId ?? ""));
                MySQLClass.cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?ItemId", ItemId ?? ""));
                MySQLClass.cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?DRId", DRId ?? ""));
                MySQLClass.cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?CRId", CRId ?? ""));
                // Returns true whether or not a row had this Id, because the affected-row count is
                // ignored.
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySql.Data.MySqlClient.MySqlException)
            {
                return false;
            }
        }
        /// <summary>
        /// Hard delete: the row is removed, but this object keeps its Id and values. A later update
        /// then matches nothing, and insert would add a new row with a new key.
        /// </summary>
        public bool delete()
        {
            try
            {
                MySQLClass.cmd1.CommandText = " DELETE FROM consignmentinvoice " +
                " WHERE Id = '" + Id.ToString() + "';";
                
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySql.Data.MySqlClient.MySqlException)
            {
                return false;
            }
        }
        /// <summary>
        /// Loads the row into this instance, and nothing changes when no row matches. Id is taken
        /// from the argument instead of column 0, which the WHERE makes equal.
        /// </summary>
        public void retreiveConsignment(long ID)
        {
            MySQLClass.cmd1.CommandText = "SELECT * FROM consignmentinvoice WHERE Id = ?ID LIMIT 1;"; MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?ID", ID));
            MySql.Data.MySqlClient.MySqlDataReader dataReader = MySQLClass.cmd1.ExecuteReader();

            try
            {
            if (dataReader.Read())
            {
                Id = ID;
				AccId = dataReader.GetValue<string>(1);
				ItemId = dataReader.GetValue<string>(2);
				Quantity = dataReader.GetDouble(3);
				Price = dataReader.GetDouble(4);
				CDate = dataReader.GetDateTime(5);
				DRId = dataReader.GetValue<string>(6);
				CRId = dataReader.GetValue<string>(7);
				MoneyId = dataReader.GetInt64(8);
        }

            }
            finally
            {
            // The reader is closed even when a read above throws.
            dataReader.Close();
            }
        }
        /// <summary>
        /// Static form of retreiveConsignment: returns a new object, or null when no row has that
        /// Id.
        /// </summary>
        public static ConsignmentInvoice staticRetreiveConsignment(long ID)
        {
            MySQLClass.cmd1.CommandText = "SELECT * FROM consignmentinvoice WHERE Id = ?ID LIMIT 1;"; MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?ID", ID));
            MySql.Data.MySqlClient.MySqlDataReader dataReader = MySQLClass.cmd1.ExecuteReader();
            ConsignmentInvoice obj = null;

            if (dataReader.Read())
            {
                obj = new ConsignmentInvoice();
                obj.Id = ID;
				obj.AccId = dataReader.GetValue<string>(1);
				obj.ItemId = dataReader.GetValue<string>(2);
				obj.Quantity = dataReader.GetDouble(3);
				obj.Price = dataReader.GetDouble(4);
				obj.CDate = dataReader.GetDateTime(5);
				obj.DRId = dataReader.GetValue<string>(6);
				obj.CRId = dataReader.GetValue<string>(7);
				obj.MoneyId = dataReader.GetInt64(8);
            }

            dataReader.Close();
            return obj;
        }
        /// <summary>
        /// Returns rows whose CDate falls on the calendar day of date; date() on both sides ignores
        /// the time part. With WMoney false, a row from that day with MoneyId 0 is listed and one
        /// with MoneyId 7 is not; WMoney true reverses this.
        /// </summary>
        public static List<ConsignmentInvoice> liConsignmentInv(string date= "", bool WMoney = false)
        {
            List <ConsignmentInvoice> list = new List<ConsignmentInvoice>();
            ConsignmentInvoice obj = null;
            // Only the MoneyId condition changes with WMoney. The day filter and the ?date
            // parameter are the same in both cases.
            MySQLClass.cmd1.CommandText = "SELECT * FROM consignmentinvoice where date(CDate) = date(?date) "
                + (WMoney?" AND MoneyId != '0'" : " AND MoneyId = '0'") + " ;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?date", date ?? ""));
            MySql.Data.MySqlClient.MySqlDataReader dataReader = MySQLClass.cmd1.ExecuteReader();

            try
            {
            while (dataReader.Read())
            {
                obj = new ConsignmentInvoice();
                // Here Id comes from column 0, because no single Id is known in advance as it is
                // in the two single-row readers.
                obj.Id = dataReader.GetInt64(0);
                obj.AccId = dataReader.GetValue<string>(1);
                obj.ItemId = dataReader.GetValue<string>(2);
                obj.Quantity = dataReader.GetDouble(3);
                obj.Price = dataReader.GetDouble(4);
                obj.CDate = dataReader.GetDateTime(5);
                obj.DRId = dataReader.GetValue<string>(6);
                obj.CRId = dataReader.GetValue<string>(7);
                obj.MoneyId = dataReader.GetInt64(8);
                list.Add (obj);
            }
            }
            finally
            {
            // Closing in finally releases the connection even when a read in the loop throws.
            dataReader.Close();
            }
            return list;
        }
    }
}
