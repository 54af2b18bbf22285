/*
 * Stores pairs of item ids (ItemId and theItemId) in the itemspairs table, linking one item to
 * another. Its methods follow the same pattern as the item-account links: the shared
 * MySQLClass.cmd1 command, positional mapping of Id, ItemId and theItemId, and query logging when
 * Global.Vars.SaveQueries is set. Lookups by ItemId return the first pair, all pairs, or whether
 * any pair exists.
 */
using SelveLor.Classes.Database;
using System;
using System.Collections.Generic;
using System.Data;

namespace SelveLor.Classes
{
    public class ItemsPairs
    {
        public long Id { get; set; }
        public string ItemId { get; set; }
        public string theItemId { get; set; }

        public ItemsPairs()
        {
            this.ItemId = "";
            this.theItemId = "";
        }
        /// <summary>
        /// Inserts by column position with null for the key, and the id generated by
        /// LAST_INSERT_ID() becomes Id. Failures are swallowed, so on a new object an Id still at 0
        /// is the only sign the insert did not happen.
        /// </summary>
        public void insert()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = "INSERT INTO itemspairs VALUES (null, @ItemId, @theItemId);";
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                MySQLClass.cmd1.Parameters.AddWithValue("@ItemId", this.ItemId ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@theItemId", this.theItemId ?? "");
                this.Id = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                if (SelveLor.Global.Vars.SaveQueries)
                    Global.Functions.SaveLogQueries(MySQLClass.cmd1.CommandText);
            }
            catch (MySql.Data.MySqlClient.MySqlException)
            { }
        }

        /// <summary>
        /// Writes both ids to the row keyed by Id and returns false only on a MySqlException; a
        /// call that matches no row still returns true.
        /// </summary>
        public bool update()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = " UPDATE itemspairs SET " +
                                              " itemid = @ItemId, " +
                                              " theitemid = @theItemId " +
                                              " WHERE Id = '" + Id.ToString() + "';";
                MySQLClass.cmd1.Parameters.AddWithValue("@ItemId", this.ItemId ?? "");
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
        /// Removes every pair with TRUNCATE. Any exception is swallowed.
        /// </summary>
        public static void DeleteAll()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "TRUNCATE TABLE itemspairs;";
                MySQLClass.cmd1.ExecuteNonQuery();
                if (SelveLor.Global.Vars.SaveQueries)
                    Global.Functions.SaveLogQueries(MySQLClass.cmd1.CommandText);
            }
            catch
            { }
        }

        /// <summary>
        /// Deletes the row whose ID matches the argument, not this.Id, yet after a successful
        /// delete it sets this.Id to 0 whichever row was removed.
        /// </summary>
        public void DeleteById(string Id)
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = "DELETE FROM itemspairs WHERE ID = @Id;";
                MySQLClass.cmd1.Parameters.AddWithValue("@Id", Id ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                Id = "0";
                this.Id = 0;
                if (SelveLor.Global.Vars.SaveQueries)
                    Global.Functions.SaveLogQueries(MySQLClass.cmd1.CommandText);
            }
            catch
            { }
        }

        /// <summary>
        /// Returns the first pair whose ItemId matches, or null. Errors are not caught here and
        /// reach the caller.
        /// </summary>
        public static ItemsPairs retreiveItemsPairs(string ItemId)
        {
            ItemsPairs itemsPairs = null;
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = "SELECT * FROM itemspairs WHERE ItemId = @ItemId;";
            MySQLClass.cmd1.Parameters.AddWithValue("@ItemId", ItemId ?? "");
            var cr = MySQLClass.cmd1.ExecuteReader();
            if (cr.Read())
            {
                itemsPairs = new ItemsPairs();
                itemsPairs.Id = cr.GetInt64(0);
                itemsPairs.ItemId = cr.GetValue<string>(1);
                itemsPairs.theItemId = cr.GetValue<string>(2);
            }
            cr.Close();
            return itemsPairs;
        }

        /// <summary>
        /// Collects every pair for the given ItemId in the order the reader returns them. Null is
        /// bound as an empty string, and an id with no pairs gives an empty list.
        /// </summary>
        public static List<ItemsPairs> AllItemsPairs(string ItemId)
        {
            List<ItemsPairs> itemsPairs = new List<ItemsPairs>();
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = " SELECT *" +
                                          " FROM itemspairs WHERE ItemId = @ItemId;";
            MySQLClass.cmd1.Parameters.AddWithValue("@ItemId", ItemId ?? "");
            var cr = MySQLClass.cmd1.ExecuteReader();
            while (cr.Read())
            {
                ItemsPairs temp = new ItemsPairs();
                temp.Id = cr.GetInt64(0);
                temp.ItemId = cr.GetValue<string>(1);
                temp.theItemId = cr.GetValue<string>(2);

                itemsPairs.Add(temp);
            }
            cr.Close();
            return itemsPairs;
        }

        /// <summary>
        /// Uses SELECT EXISTS to test whether any pair has this ItemId; its single 0 or 1 value is
        /// compared as text with "1". A MySqlException or an empty result gives false.
        /// </summary>
        public bool CheckExistForItems(string ItemID)
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM itemspairs WHERE ItemId = @ItemID)";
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
