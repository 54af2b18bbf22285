/*
 * Stores cost rows in a MySQL table, each tying an item id to an invoice id with a cost, a
 * currency id and a currency value. It uses the same shared MySQLClass.cmd1 command and escaped
 * string concatenation as Doctors. insert and update write rows, AllItemsBuyCost reads back the
 * rows for one invoice, and CheckExistForItems reports whether any row mentions an item. Deletion
 * goes by invoice, not by row key. Successful writes are logged through Functions.SaveLogQueries
 * when Vars.SaveQueries is set, and MySQL errors are swallowed.
 */
using SelveLor.Classes.Database;
using SelveLor.Global;

using MySql.Data.MySqlClient;

using System;
using System.Collections.Generic;

namespace SelveLor.Classes
{
    public class ItemsBuyCost
    {
        public long Id { get; set; }
        /// <summary>
        /// The item key is stored as text, up to 30 characters in the table.
        /// </summary>
        public string theItemId { get; set; }
        public double Cost { get; set; }
        public int CostCurrId { get; set; }
        public double CostCurrVal { get; set; }
        public long theInvoiceid { get; set; }
        public static string StrQuery = @"CREATE TABLE IF NOT EXISTS ItemsBuyCost (
Id BIGINT AUTO_INCREMENT,
theItemId VARCHAR(30),
Cost DOUBLE,
CostCurrId INT,
CostCurrVal DOUBLE,
theInvoiceid BIGINT,
PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
        /// <summary>
        /// A new row defaults to currency id 1 with value 1, and to zero cost and zero invoice.
        /// </summary>
        public ItemsBuyCost()
        {
            theItemId = "";
            Cost = 0;
            theInvoiceid = 0;
            CostCurrId = 1;
            CostCurrVal = 1;
        }
        private static string Sql(string value)
        {
            return value == null ? "" : MySqlHelper.EscapeString(value);
        }
        public void insert()
        {
            try
            {
                // Numbers are written with ToString and quoted, and MySQL converts the quoted text
                // back to DOUBLE, INT or BIGINT when it inserts.
                MySQLClass.cmd1.CommandText =
 "INSERT INTO itemsbuycost VALUES (null, '" + Sql(theItemId) + "','" + Cost.ToString() + "','" + CostCurrId.ToString() + "','" + CostCurrVal.ToString() + "','" + theInvoiceid.ToString() + "');";
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                // The appended LAST_INSERT_ID query supplies the scalar. If the insert throws a
                // MySqlException, Id keeps its previous value and the caller gets no signal, since
                // the method returns void.
                Id = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                if (Vars.SaveQueries) Functions.SaveLogQueries(MySQLClass.cmd1.CommandText);
            }
            catch (MySqlException)
            {
            }
        }
        public bool update()
        {
            try
            {
                MySQLClass.cmd1.CommandText = " UPDATE itemsbuycost SET " +
@" theItemId = '" + Sql(theItemId) + "', " +
@" Cost = '" + Cost.ToString() + "', " +
@" CostCurrId = '" + CostCurrId.ToString() + "', " +
@" CostCurrVal = '" + CostCurrVal.ToString() + "', " +
@" theInvoiceid = '" + theInvoiceid.ToString() + "' " +
" WHERE Id = '" + Id.ToString() + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                if (Vars.SaveQueries) Functions.SaveLogQueries(MySQLClass.cmd1.CommandText);
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }
        public static void DeleteAll()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "TRUNCATE TABLE itemsbuycost;";
                MySQLClass.cmd1.ExecuteNonQuery();
                if (Vars.SaveQueries) Functions.SaveLogQueries(MySQLClass.cmd1.CommandText);
            }
            catch
            {

            }
        }
        /// <summary>
        /// The match is on theinvoiceid, not on the row key, so one call removes every cost row of
        /// that invoice; an invoice with no rows deletes nothing.
        /// </summary>
        public static void DeleteById(string Id)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "DELETE FROM itemsbuycost WHERE theinvoiceid = '" + Sql(Id) + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                if (Vars.SaveQueries) Functions.SaveLogQueries(MySQLClass.cmd1.CommandText);
            }
            catch
            {

            }
        }
        public static List<ItemsBuyCost> AllItemsBuyCost(string theinvoiceid)
        {
            List<ItemsBuyCost> TmpList = new List<ItemsBuyCost>();
            // There is no ORDER BY, so rows come in whatever order the server returns them; an
            // invoice with no rows gives an empty list.
            MySQLClass.cmd1.CommandText = " SELECT * FROM itemsbuycost WHERE theinvoiceid = '" + Sql(theinvoiceid) + "';";
            MySql.Data.MySqlClient.MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader();
            while (reader.Read())
            {
                ItemsBuyCost tmpObj = new ItemsBuyCost();
                tmpObj.Id = reader.GetInt64(0);
                tmpObj.theItemId = reader.GetValue<string>(1);
                tmpObj.Cost = reader.GetDouble(2);
                // Each column is read by position with its declared type, so column 3 is read as
                // INT and columns 2 and 4 as DOUBLE.
                tmpObj.CostCurrId = reader.GetInt32(3);
                tmpObj.CostCurrVal = reader.GetDouble(4);
                tmpObj.theInvoiceid = reader.GetInt64(5);
                TmpList.Add(tmpObj);
            }
            reader.Close();
            return TmpList;
        }
        /// <summary>
        /// Reads no field of the instance, so any ItemsBuyCost object can answer for any item id.
        /// </summary>
        public bool CheckExistForItems(string ItemID)
        {
            try
            {
                // EXISTS always yields one row holding 0 or 1.
                MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM itemsbuycost WHERE theItemId = '" + Sql(ItemID) + "')";
                MySqlDataReader MyDataReader;
                MyDataReader = MySQLClass.cmd1.ExecuteReader();
                if (MyDataReader.HasRows)
                {
                    MyDataReader.Read();
                    // The flag is read as text, so the item counts as present only when the value
                    // reads exactly "1"; a MySqlException during the query gives false.
                    var name0 = MyDataReader.GetValue<string>(0);
                    MyDataReader.Close();

                    if (name0.Equals("1"))
                    {
                        return true;
                    }

                    return false;
                }
            }
            catch (MySqlException)
            {
            }
            return false;
        }
    }
}
