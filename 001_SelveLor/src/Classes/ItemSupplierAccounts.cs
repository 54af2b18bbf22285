/*
 * Keeps links between an item (theItemId) and an account (itemaccountid) in the
 * itemsupplieraccounts table, read and written through the shared MySQLClass.cmd1 command. Each
 * method resets that command's text and parameters first, so callers must finish one call,
 * including reading its result, before starting the next. When Global.Vars.SaveQueries is set,
 * writes log the executed SQL text, which holds parameter names such as @theItemId rather than
 * their values. Lookups map columns by position (0 Id, 1 itemaccountid, 2 theItemId), and the
 * DataTable variant joins items and accounts to add readable names.
 */
using SelveLor.Classes.Database;
using System;
using System.Collections.Generic;
using System.Data;

namespace SelveLor.Classes
{
    public class ItemSupplierAccounts
    {
        public long Id { get; set; }
        public string itemaccountid { get; set; }
        public string theItemId { get; set; }

        public ItemSupplierAccounts()
        {
            this.itemaccountid = "";
            this.theItemId = "";
        }
        /// <summary>
        /// The VALUES list has no column names, so it relies on the table's column order. The null
        /// first value lets the database assign the key, which LAST_INSERT_ID() returns and
        /// ExecuteScalar stores in Id. A MySqlException is swallowed, which leaves Id unchanged and
        /// skips the log.
        /// </summary>
        public void insert()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = "INSERT INTO itemsupplieraccounts VALUES (null, @itemaccountid, @theItemId);";
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                MySQLClass.cmd1.Parameters.AddWithValue("@itemaccountid", this.itemaccountid ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@theItemId", this.theItemId ?? "");
                this.Id = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                if (SelveLor.Global.Vars.SaveQueries)
                    Global.Functions.SaveLogQueries(MySQLClass.cmd1.CommandText);
            }
            catch (MySql.Data.MySqlClient.MySqlException)
            { }
        }

        /// <summary>
        /// Returns false only on a MySqlException. A call that changes no row, such as one with Id
        /// 0 before insert, still returns true.
        /// </summary>
        public bool update()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = " UPDATE itemsupplieraccounts SET " +
                                              " itemaccountid = @itemaccountid, " +
                                              " theitemid = @theItemId " +
                                              " WHERE Id = '" + Id.ToString() + "';";
                MySQLClass.cmd1.Parameters.AddWithValue("@itemaccountid", this.itemaccountid ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@theItemId", this.theItemId ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                if (SelveLor.Global.Vars.SaveQueries)
                    Global.Functions.SaveLogQueries(MySQLClass.cmd1.CommandText);
                return true;
            }
            catch (MySql.Data.MySqlClient.MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Empties the whole table. Every exception type is swallowed, so the caller gets no sign
        /// of failure.
        /// </summary>
        public static void DeleteAll()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "TRUNCATE TABLE itemsupplieraccounts;";
                MySQLClass.cmd1.ExecuteNonQuery();
                if (SelveLor.Global.Vars.SaveQueries)
                    Global.Functions.SaveLogQueries(MySQLClass.cmd1.CommandText);
            }
            catch
            { }
        }

        /// <summary>
        /// Id is reset to 0 only when the DELETE succeeds, because an exception skips the rest of
        /// the try block.
        /// </summary>
        public void DeleteById()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "DELETE FROM itemsupplieraccounts WHERE ID = '" + this.Id.ToString() + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                this.Id = 0;
                if (SelveLor.Global.Vars.SaveQueries)
                    Global.Functions.SaveLogQueries(MySQLClass.cmd1.CommandText);
            }
            catch
            { }
        }

        /// <summary>
        /// Returns the first link whose theItemId matches, or null when none does. There is no
        /// catch, so a database error reaches the caller.
        /// </summary>
        public static ItemSupplierAccounts retreiveItemsPairs(string ItemId)
        {
            ItemSupplierAccounts itemsPairs = null;
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = "SELECT * FROM itemsupplieraccounts WHERE theItemId = @ItemId;";
            MySQLClass.cmd1.Parameters.AddWithValue("@ItemId", ItemId ?? "");
            var cr = MySQLClass.cmd1.ExecuteReader();
            if (cr.Read())
            {
                itemsPairs = new ItemSupplierAccounts();
                itemsPairs.Id = cr.GetInt64(0);
                itemsPairs.itemaccountid = cr.GetValue<string>(1);
                itemsPairs.theItemId = cr.GetValue<string>(2);
            }
            cr.Close();
            return itemsPairs;
        }

        /// <summary>
        /// Filters on the id column, not on the item or the account. Null is converted to an empty
        /// string before binding.
        /// </summary>
        public static List<ItemSupplierAccounts> AllItemsPairs(string Id)
        {
            List<ItemSupplierAccounts> itemsPairs = new List<ItemSupplierAccounts>();
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = " SELECT *" +
                                          " FROM itemsupplieraccounts" +
                                          " WHERE id = @Id;";
            MySQLClass.cmd1.Parameters.AddWithValue("@Id", Id ?? "");
            var cr = MySQLClass.cmd1.ExecuteReader();
            while (cr.Read())
            {
                ItemSupplierAccounts temp = new ItemSupplierAccounts();
                temp.Id = cr.GetInt64(0);
                temp.itemaccountid = cr.GetValue<string>(1);
                temp.theItemId = cr.GetValue<string>(2);

                itemsPairs.Add(temp);
            }
            cr.Close();
            return itemsPairs;
        }

        /// <summary>
        /// A blank or whitespace AccId drops the WHERE clause and returns every link; otherwise
        /// only that account's links are returned. The inner joins leave out links whose item or
        /// account row is missing. The adapter runs the shared command and fills the table, with
        /// the first two columns given display aliases.
        /// </summary>
        public static DataTable AllItemsPairsDT(string AccId)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = " SELECT Id AS 'الرقم',accountstring AS 'اسم الحساب',itemstring AS 'اسم الصنف',itemaccountid " +
                                          " FROM itemsupplieraccounts" +
                                          " JOIN items ON itemid = theItemId " +
                                          " JOIN accounts ON accountid = itemaccountid " +
                                          ((string.IsNullOrWhiteSpace(AccId)) ? " " : " WHERE itemaccountid = @AccId ") +
                                          "ORDER BY 'اسم الحساب' ;";
            if (!string.IsNullOrWhiteSpace(AccId))
                MySQLClass.cmd1.Parameters.AddWithValue("@AccId", AccId);
            DataTable dt = new DataTable();
            var adapter = new MySql.Data.MySqlClient.MySqlDataAdapter(MySQLClass.cmd1);
            adapter.Fill(dt);
            return dt;
        }

        /// <summary>
        /// SELECT EXISTS yields one row holding 0 or 1, which is read as text and compared with
        /// "1". A MySqlException or an empty result gives false. The check uses only the argument,
        /// not this instance's fields.
        /// </summary>
        public bool CheckExistForItems(string ItemID)
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM itemsupplieraccounts WHERE theItemId = @ItemID)";
                MySQLClass.cmd1.Parameters.AddWithValue("@ItemID", ItemID ?? "");
                var cr = MySQLClass.cmd1.ExecuteReader();
                if (cr.HasRows)
                {
                    cr.Read();
                    string Status = cr.GetValue<string>(0);
                    cr.Close();
                    if (Status.Equals("1"))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (MySql.Data.MySqlClient.MySqlException)
            { }
            return false;
        }
    }
}
