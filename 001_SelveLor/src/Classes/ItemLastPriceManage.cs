/*
 * Keeps a MySQL table of item ids, each with an active flag, and answers whether an item, or any
 * item above it in its parent chain, is flagged active. Every method runs its SQL through the
 * shared static Database.MySQLClass.cmd1 command, so each call overwrites that one command's text
 * and parameters. Replace, DeleteAll and Permenantdelete write the table and, when
 * Global.Vars.SaveQueries is set, pass the command text to Global.Functions.SaveLogQueries.
 * isactive is the single-row check that Item_Privilage repeats while climbing parents through
 * Items.retreiveItemParent.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    public class ItemLastPriceManage
    {
        /// <summary>
        /// Schema run with CREATE TABLE IF NOT EXISTS, so running it again leaves an existing table
        /// untouched; theItemId is the primary key, so each item has at most one row.
        /// </summary>
        public static string StrQuery = @"CREATE TABLE IF NOT EXISTS ItemLastPriceManage (theItemId VARCHAR(30),isActive BOOL,PRIMARY KEY(theItemId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
        public string theItemId { get; set; }
        public bool isActive { get; set; }

        public ItemLastPriceManage()
        {
            theItemId = "";
            isActive = false;

        }

        /// <summary>
        /// REPLACE INTO on the primary key acts as an upsert: any existing row for theItemId is
        /// removed and the new pair inserted. The positional VALUES rely on the column order
        /// theItemId, isActive.
        /// </summary>
        public void Replace()
        {
            try
            {
                Database.MySQLClass.cmd1.Parameters.Clear();
                Database.MySQLClass.cmd1.CommandText = "Replace INTO itemlastpricemanage VALUES " +
                   "(@itemid, @isactive);";
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@itemid", theItemId);
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@isactive", isActive);
                Database.MySQLClass.cmd1.ExecuteNonQuery();
                // The logged text still contains the @ placeholders, not the bound values.
                if(Global.Vars.SaveQueries)Global.Functions.SaveLogQueries(Database.MySQLClass.cmd1.CommandText,null);
            }
            catch (MySqlException sqlex)
            {

            }
        }
        public static void DeleteAll()
        {
            try
            {
                Database.MySQLClass.cmd1.CommandText = "TRUNCATE TABLE itemlastpricemanage;";
                Database.MySQLClass.cmd1.ExecuteNonQuery();
                if (Global.Vars.SaveQueries) Global.Functions.SaveLogQueries(Database.MySQLClass.cmd1.CommandText, null);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns true whenever the DELETE runs, even if no row had this theItemId; false only on
        /// MySqlException.
        /// </summary>
        public bool Permenantdelete()
        {
            try
            {
                Database.MySQLClass.cmd1.Parameters.Clear();
                Database.MySQLClass.cmd1.CommandText = @"DELETE FROM itemlastpricemanage WHERE theItemId = @itemid;";
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@itemid", theItemId);
                Database.MySQLClass.cmd1.ExecuteNonQuery();
                if (Global.Vars.SaveQueries) Global.Functions.SaveLogQueries(Database.MySQLClass.cmd1.CommandText, null);
                return true;
            }
            catch (MySqlException sqlex)
            {
            }
            return false;
        }



        /// <summary>
        /// True only when a row for itemid exists with isactive true; a missing row or a false flag
        /// both give false. The optional command lets a caller keep the same command it also passes
        /// to other lookups.
        /// </summary>
        public static bool isactive(string itemid, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null) cmd1 = Database.MySQLClass.cmd1;
            try
            {
                cmd1.Parameters.Clear();
                cmd1.CommandText = "select isactive FROM itemlastpricemanage WHERE theItemId = @itemid and isactive = true;";
                cmd1.Parameters.AddWithValue("@itemid", itemid);
                using (MySqlDataReader dr = cmd1.ExecuteReader())
                    return dr.HasRows;

            }
            catch (MySqlException ex)
            {
            }
            return false;
        }

        /// <summary>
        /// Walks from itemid up through its parents and returns false as soon as any one, the start
        /// included, is active; returns true once the chain reaches "" or "0". The active check
        /// runs before the stop test, so "" and "0" are themselves looked up. Example: for the
        /// chain A12, A1, 0 with only A1 active, the second pass returns false.
        /// </summary>
        public static bool Item_Privilage(string itemid, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null) cmd1 = Database.MySQLClass.cmd1;
            var itm = itemid;
            while (true)
            {
                if (isactive(itm, cmd1))
                    return false;
                if (itm.Equals("") || itm.Equals("0"))
                    break;
                itm = Items.retreiveItemParent(itm, cmd1);
                continue;
            }
            return true;
        }

        public static List<ItemLastPriceManage> AllItemLastPriceManage()
        {
            List<ItemLastPriceManage> rt = new List<ItemLastPriceManage>();
            Database.MySQLClass.cmd1.CommandText = " SELECT *  FROM itemlastpricemanage  Order By theItemId;";
            MySqlDataReader dr = Database.MySQLClass.cmd1.ExecuteReader();
            while (dr.Read())
            {
                ItemLastPriceManage ni = new ItemLastPriceManage();
                // Column indexes 0 and 1 follow the CREATE TABLE order theItemId, isActive.
                ni.theItemId = dr.GetValue<string>(0);
                ni.isActive = dr.GetBoolean(1);


                rt.Add(ni);
            }
            dr.Close();
            return rt;
        }


        /// <summary>
        /// Looks up the ItemID argument, not this instance's theItemId.
        /// </summary>
        public bool CheckExistForItems(string ItemID)
        {
            // return true if is Exist 
            try
            {
                Database.MySQLClass.cmd1.Parameters.Clear();
                // SELECT EXISTS yields one row holding 1 or 0, which is read as a string and
                // compared with "1".
                Database.MySQLClass.cmd1.CommandText =
               "SELECT EXISTS(SELECT 1 FROM itemlastpricemanage WHERE theItemId = @itemid)";
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@itemid", ItemID);
                MySqlDataReader dr = Database.MySQLClass.cmd1.ExecuteReader();
                if (dr.HasRows)
                {
                    dr.Read();
                    var TheExist = dr.GetValue<string>(0);
                    dr.Close();
                    if (TheExist.Equals("1")) { return true; }
                    else { return false; }
                }
            }
            catch (MySqlException Error)
            {
            }
            return false;
        }


    }
}
