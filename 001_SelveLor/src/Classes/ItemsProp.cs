/*
 * Keeps text properties per item in a MySQL table, one row per property under an auto-increment
 * id, through the shared MySQLClass.cmd1 command and escaped string concatenation. Unlike Doctors
 * and ItemsBuyCost, these methods write no query log, and insert, update, the deletes and
 * ItemsProName swallow every exception, not only MySQL ones. AllItemsPro returns all properties
 * grouped into one list per item. AllItemsProByItemParent returns the flat list for a single item,
 * and ItemsProName looks up one property's text by its id.
 */
using SelveLor.Classes.Database;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System;

namespace SelveLor.Classes
{
    public class ItemsProp
    {
        public long Id { get; set; }
        public string theItemId { get; set; }
        public string prop { get; set; }
        public ItemsPropValue dumpItemsPropValue { get; set; }
        public static string StrQuery = @"CREATE TABLE IF NOT EXISTS ItemsProp (
Id BIGINT AUTO_INCREMENT,
theItemId VARCHAR(30),
prop VARCHAR(200),
PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
        public ItemsProp()
        {
            // One chained assignment sets both text fields to empty.
            theItemId = prop = "";
        }
        private static string Sql(string value)
        {
            return value == null ? "" : MySqlHelper.EscapeString(value);
        }
        public void insert()
        {
            try
            {
                MySQLClass.cmd1.CommandText =
@"INSERT INTO itemsprop VALUES (null, '" + Sql(theItemId) + "','" + Sql(prop) + "');";
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                // Id takes the key from the appended LAST_INSERT_ID query; on any failure it keeps
                // its previous value and no error surfaces.
                Id = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
            }
            catch
            {

            }
        }
        public bool update()
        {
            try
            {
                MySQLClass.cmd1.CommandText =
@" UPDATE itemsprop SET " +
@" theItemId = '" + Sql(theItemId) + "', " +
@" prop = '" + Sql(prop) + "' " +
" WHERE Id = '" + Id.ToString() + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                // Returns true even when no row has that Id, because the affected-row count is not
                // checked.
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
                MySQLClass.cmd1.CommandText = "TRUNCATE TABLE itemsprop;";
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
                MySQLClass.cmd1.CommandText = "DELETE FROM itemsprop WHERE Id = '" + Sql(Id) + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {

            }
        }
        /// <summary>
        /// Returns the prop text for the given row id, or an empty string when no row matches or
        /// anything throws.
        /// </summary>
        public static string ItemsProName(string propid)
        {
            var tt = "";
            // Starts as null so that finally can tell whether ExecuteReader returned a reader.
            MySql.Data.MySqlClient.MySqlDataReader reader = null;
            MySQLClass.cmd1.CommandText = " SELECT prop FROM itemsprop where Id = '" + Sql(propid) + "';";
            try
            {
                reader = MySQLClass.cmd1.ExecuteReader();
                if (reader.Read())
                    tt = reader.GetValue<string>(0);
            }
            catch
            {
            }
            finally
            {
                // Closes the reader only if one was opened, on every path, so the shared command
                // can run again.
                if (reader == null) { }
                else reader.Close();
            }
            return tt;
        }
        public static List<List<ItemsProp>> AllItemsPro()
        {
            List<List<ItemsProp>> TmpListG = new List<List<ItemsProp>>();
            // Sorting by theitemid and then by id makes all rows of one item consecutive, and the
            // grouping below relies on that.
            MySQLClass.cmd1.CommandText = " SELECT * FROM itemsprop  order by theitemid,id;";
            MySql.Data.MySqlClient.MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader();
            string ss = "";
            List<ItemsProp> TmpList = new List<ItemsProp>();
            while (reader.Read())
            {
                ItemsProp tmpObj = new ItemsProp();
                tmpObj.Id = reader.GetInt64(0);
                tmpObj.theItemId = reader.GetValue<string>(1);
                tmpObj.prop = reader.GetValue<string>(2);
                // A change of item id closes the current group, so rows A1, A2, B3 become [[A1,
                // A2], [B3]]. The empty-ss test stops the first row from closing the still-empty
                // starting list.
                if (ss != "" && ss != tmpObj.theItemId)
                {
                    TmpListG.Add(TmpList);
                    TmpList = new List<ItemsProp>();
                }
                TmpList.Add(tmpObj);
                ss = tmpObj.theItemId;
            }
            // The last group is added here because no later row closes it; with no rows nothing is
            // added and the outer list stays empty.
            if (TmpList.Count > 0)
                TmpListG.Add(TmpList);
            reader.Close();
            return TmpListG;
        }
        public static List<ItemsProp> AllItemsProByItemParent(string ItemParent)
        {
            // Returns the properties of one item in id order; an unknown item gives an empty list.
            MySQLClass.cmd1.CommandText = " SELECT * FROM itemsprop where theitemid = '" + Sql(ItemParent) + "' order by theitemid,id;";
            MySql.Data.MySqlClient.MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader();
            List<ItemsProp> TmpList = new List<ItemsProp>();
            while (reader.Read())
            {
                ItemsProp tmpObj = new ItemsProp();
                tmpObj.Id = reader.GetInt64(0);
                tmpObj.theItemId = reader.GetValue<string>(1);
                tmpObj.prop = reader.GetValue<string>(2);
                TmpList.Add(tmpObj);
            }
            reader.Close();
            return TmpList;
        }
    }
}
