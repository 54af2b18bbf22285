/*
 * Stores values for item properties in a MySQL table, each row holding an item id, a numeric Prop
 * and a text value, through the shared MySQLClass.cmd1 command with escaped string concatenation.
 * insert, update and the deletes catch every exception, and insert and update report failure
 * through their return value. AllItemsPropValue reads back all values of one item in id order and
 * catches no errors.
 */
using SelveLor.Classes.Database;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System;

namespace SelveLor.Classes
{
    public class ItemsPropValue
    {
        public long Id { get; set; }
        public string theItemId { get; set; }
        public long Prop { get; set; }
        public string Value { get; set; }
        public static string StrQuery = @"CREATE TABLE IF NOT EXISTS ItemsPropValue (
Id BIGINT AUTO_INCREMENT,
theItemId VARCHAR(30),
Prop BIGINT,
Value VARCHAR(400),
PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
        public ItemsPropValue()
        {
            // Prop starts at 0 and the text fields start empty, so an object inserted without
            // being filled stores those values.
            theItemId = "";
            Prop = 0;
            Value = "";
        }
        private static string Sql(string value)
        {
            return value == null ? "" : MySqlHelper.EscapeString(value);
        }
        /// <summary>
        /// Returns false when the row was not saved; Id then keeps its previous value.
        /// </summary>
        public bool insert()
        {
            try
            {
                MySQLClass.cmd1.CommandText =
@"INSERT INTO itemspropvalue VALUES (null, '" + Sql(theItemId) + "', '" + Prop.ToString() + "','" + Sql(Value) + "');";
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                Id = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch
            {
                // Any exception ends up here, not only a MySqlException.
                return false;
            }
        }
        public bool update()
        {
            try
            {
                MySQLClass.cmd1.CommandText =
@" UPDATE itemspropvalue SET " +
@" theItemId = '" + Sql(theItemId) + "', " +
@" Prop = '" + Prop.ToString() + "', " +
@" Value = '" + Sql(Value) + "' " +
" WHERE Id = '" + Id.ToString() + "';";
                // Success only means the statement ran; an Id with no matching row still returns
                // true because the affected-row count is not checked.
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch
            {

            }
            return false;
        }
        public static void DeleteAll()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "TRUNCATE TABLE itemspropvalue;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {

            }
        }
        public static void DeleteById(string Id)
        {
            try
            {
                // Removes a single row by its own key, unlike ItemsBuyCost.DeleteById, which
                // matches on the invoice.
                MySQLClass.cmd1.CommandText = "DELETE FROM itemspropvalue WHERE Id = '" + Sql(Id) + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {

            }
        }
        public static List<ItemsPropValue> AllItemsPropValue(string itemid)
        {
            List<ItemsPropValue> TmpList = new List<ItemsPropValue>();
            // Ordering by Id returns the item's values in key order; an item with no values gives
            // an empty list.
            MySQLClass.cmd1.CommandText = " SELECT * FROM itemspropvalue where theItemId = '" + Sql(itemid) + "' order by id;";
            MySql.Data.MySqlClient.MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader();
            while (reader.Read())
            {
                ItemsPropValue tmpObj = new ItemsPropValue();
                tmpObj.Id = reader.GetInt64(0);
                tmpObj.theItemId = reader.GetValue<string>(1);
                // Columns are read by position (Id, theItemId, Prop, Value), in the order of the
                // CREATE TABLE.
                tmpObj.Prop = reader.GetInt64(2);
                tmpObj.Value = reader.GetValue<string>(3);
                TmpList.Add(tmpObj);
            }
            reader.Close();
            return TmpList;
        }
    }
}
