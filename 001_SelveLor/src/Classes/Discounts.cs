/*
 * Maps rows of the discounts table to Discounts objects and back, using parameterized MySQL
 * commands. Most methods share the static MySQLClass.cmd1 command, so each one resets CommandText
 * and, where it binds values, clears the parameter list first. Every reader opened on that command
 * must be closed before the next call, because a MySQL connection serves only one open reader at a
 * time. Writes go through insert, update, the table-wide updateAll and the soft delete. Reads
 * return a single object, lists of active discounts, an id/label string list or a delimited export
 * string. The list and export methods can take a caller's own MySqlCommand instead of the shared
 * one.
 */
using SelveLor.Classes.Database;
using SelveLor.Global;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using static SelveLor.Classes.Discounts;

namespace SelveLor.Classes
{
    /// <summary>
    /// One discount row. DiscountType is stored as the integer value of the nested Type enum, and
    /// both account ids are kept as strings.
    /// </summary>
    public class Discounts
    {
        #region Fields
        public int DiscountId { get; set; }
        public string DiscountString { get; set; }
        public Type DiscountType { get; set; }
        public string DiscountDesc { get; set; }
        public string DiscountValue { get; set; }
        public string BuyAccountId { get; set; }
        public string SellAccountId { get; set; }
        /// <summary>
        /// Holds 'Y' for active and 'N' for soft-deleted; the object lists below only return rows
        /// holding 'Y'.
        /// </summary>
        public char isActive { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// New objects start active, with empty texts and both account ids set to "0". DiscountType
        /// keeps its default, the first enum member accDiscountsExclusive.
        /// </summary>
        public Discounts()
        {
            this.isActive = 'Y';
            DiscountDesc = "";
            DiscountString = "";
            DiscountValue = "";
            BuyAccountId = "0";
            SellAccountId = "0";
        }
        #endregion

        #region Methods
        //insert
        public bool insert()
        {
            // Any exception is swallowed here and reported only as a false return.
            try
            {
                MySQLClass.cmd1.CommandText =
                " INSERT INTO discounts (DiscountId,DiscountString,DiscountType,DiscountDesc,DiscountValue,BuyAccountId,SellAccountId,isActive) VALUES" +
                " (?DiscountId,?DiscountString,?DiscountType,?DiscountDesc,?DiscountValue,?BuyAccountId,?SellAccountId,?isActive);";
                // Without this, parameters bound by an earlier call on the shared command would
                // still be attached to it.
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add("?DiscountId", MySqlDbType.Int32).Value = this.DiscountId;
                MySQLClass.cmd1.Parameters.Add("?DiscountDesc", MySqlDbType.Text).Value = this.DiscountDesc;
                MySQLClass.cmd1.Parameters.Add("?DiscountString", MySqlDbType.VarChar).Value = this.DiscountString;
                // The enum is bound as an Int32, so accDiscountsExclusive is written as 0,
                // accDiscountsInclusive as 1 and ItemCostExclusive as 2.
                MySQLClass.cmd1.Parameters.Add("?DiscountType", MySqlDbType.Int32).Value = this.DiscountType;
                MySQLClass.cmd1.Parameters.Add("?DiscountValue", MySqlDbType.VarChar).Value = this.DiscountValue;
                MySQLClass.cmd1.Parameters.Add("?BuyAccountId", MySqlDbType.VarChar).Value = this.BuyAccountId;
                MySQLClass.cmd1.Parameters.Add("?SellAccountId", MySqlDbType.VarChar).Value = this.SellAccountId;
                MySQLClass.cmd1.Parameters.Add("?isActive", MySqlDbType.VarChar).Value = this.isActive;

                MySQLClass.cmd1.ExecuteNonQuery();
                // Replaces DiscountId with the key the server reports for the new row, so the
                // object leaves holding its stored id.
                DiscountId = (int)MySQLClass.cmd1.LastInsertedId;
                return true;
            }
            catch (Exception x)
            { }
            return false;
        }

        //update
        public bool update()
        {
            // Only MySqlException is caught here; any other exception reaches the caller.
            try
            {
                // Rewrites every column of the row whose DiscountId matches. When no row matches,
                // the method still returns true, because the affected-row count is not checked.
                MySQLClass.cmd1.CommandText =
                " UPDATE discounts SET " +
                " DiscountString = ?DiscountString, " +
                " DiscountType = ?DiscountType, " +
                " DiscountDesc = ?DiscountDesc, " +
                " DiscountValue = ?DiscountValue, " +
                " BuyAccountId = ?BuyAccountId, " +
                " SellAccountId = ?SellAccountId, " +
                " isActive = ?isActive " +
                " WHERE DiscountId = ?DiscountId;";

                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add("?DiscountId", MySqlDbType.Int32).Value = this.DiscountId;
                MySQLClass.cmd1.Parameters.Add("?DiscountDesc", MySqlDbType.Text).Value = this.DiscountDesc;
                MySQLClass.cmd1.Parameters.Add("?DiscountString", MySqlDbType.VarChar).Value = this.DiscountString;
                MySQLClass.cmd1.Parameters.Add("?DiscountType", MySqlDbType.Int32).Value = this.DiscountType;
                MySQLClass.cmd1.Parameters.Add("?DiscountValue", MySqlDbType.VarChar).Value = this.DiscountValue;
                MySQLClass.cmd1.Parameters.Add("?BuyAccountId", MySqlDbType.VarChar).Value = this.BuyAccountId;
                MySQLClass.cmd1.Parameters.Add("?SellAccountId", MySqlDbType.VarChar).Value = this.SellAccountId;
                MySQLClass.cmd1.Parameters.Add("?isActive", MySqlDbType.VarChar).Value = this.isActive;

                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException x)
            { }
            return false;
        }

        /// <summary>
        /// Sets BuyAccountId and SellAccountId to the same account on every row of the table,
        /// active or not. A null AccountId is written as an empty string.
        /// </summary>
        public static bool updateAll(string AccountId)
        {
            try
            {
                MySQLClass.cmd1.CommandText =
                " UPDATE discounts SET " +
                " BuyAccountId = ?AccountId," +
                "SellAccountId = ?AccountId;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?AccountId", AccountId ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException x)
            { }
            return false;
        } 
       

        //delete
        public bool delete()
        {
            // This is a soft delete: the row is kept and only isActive becomes 'N', so
            // retreiveDiscount still finds it by id. There is no try block, so database errors
            // propagate; otherwise the result is always true.
            MySQLClass.cmd1.CommandText =
                " UPDATE discounts SET " +
                " isActive = 'N' " +
                " WHERE DiscountId = '" + this.DiscountId.ToString() + "';";

            MySQLClass.cmd1.ExecuteNonQuery();

            // Keeps the in-memory object in step with the row, so it counts as inactive
            // afterwards.
            this.isActive = 'N';
            return true;
        }

        //retreive one discount
        public static Discounts retreiveDiscount(int ID)
        {
            // Looks up by id without filtering on isActive, so soft-deleted discounts are returned
            // too.
            MySQLClass.cmd1.CommandText = "SELECT * FROM discounts WHERE DiscountId = ?ID LIMIT 1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ID", ID));

            MySqlDataReader read = MySQLClass.cmd1.ExecuteReader();
            // Stays null when no row matches, which is the only not-found signal callers get.
            Discounts Discount = null;
            if (read.Read())
            {
                Discount = new Discounts();
                Discount.DiscountId = read.GetInt32(read.GetOrdinal("DiscountId"));
                // Each as string cast turns a DBNull column into null instead of throwing.
                Discount.DiscountDesc = read["DiscountDesc"] as string;
                Discount.DiscountString = read["DiscountString"] as string;
                Discount.DiscountType = (Type)read.GetInt32(read.GetOrdinal("DiscountType"));
                Discount.DiscountValue = read["DiscountValue"] as string;
                Discount.BuyAccountId = read["BuyAccountId"] as string;
                Discount.SellAccountId = read["SellAccountId"] as string;
                Discount.isActive = read.GetChar(read.GetOrdinal("isActive"));
            }
            // Closed before returning so the shared command's connection can run the next query.
            read.Close();
            return Discount;

        }

        /// <summary>
        /// Returns every discount, inactive ones included, as strings of the form id,
        /// GlobalVars.SEP, DiscountString, ordered by ascending id. With no rows the list is empty.
        /// </summary>
        public static List<String> allDiscounts(MySqlCommand cmd = null)
        {
            if (cmd == null)
                cmd = MySQLClass.cmd1;
            List<string> Discounts = new List<string>();
            cmd.CommandText =
                    " SELECT DiscountId, DiscountString" +
                    " FROM discounts ORDER BY DiscountId ASC;";

            

          MySqlDataReader read = cmd.ExecuteReader();

            if (read.HasRows)
            {
                Discounts = new List<string>();
            }
            while (read.Read())
            {
                 Discounts.Add(read.GetValue<string>(0) + Welcome.Globals.GlobalVars.SEP.ToString() + read.GetValue<string>(1));
            }

            read.Close();
            return Discounts;
        }

        /// <summary>
        /// Async form of AllDiscounts. With AddNothing set, the list starts with a placeholder
        /// entry with id -1, the fixed label below and isActive 'N'. The active rows follow in the
        /// order the server returns them.
        /// </summary>
        public static async Task<List<Discounts>> AllDiscountsAsync(bool AddNothing = false, MySqlCommand cmd = null)
        {
            if (cmd == null)
                cmd = MySQLClass.cmd1;
            List<Discounts> Discounts = new List<Discounts>();
            if (AddNothing)
            {
                Discounts dh = new Discounts();
                dh.DiscountId = -1;
                dh.DiscountDesc = "";
                dh.DiscountString = "لا يوجد";
                dh.DiscountValue = "";
                dh.BuyAccountId = "";
                dh.SellAccountId = "";
                dh.isActive = 'N';
                Discounts.Add(dh);
            }

            // Only active rows are read, which is why isActive is set to 'Y' below instead of
            // being read from the row.
            cmd.CommandText = "SELECT * FROM discounts WHERE isActive = 'Y';";

            // Execution is awaited, but the rows are then fetched with the synchronous Read.
            var read = await cmd.ExecuteReaderAsync();
            while (read.Read())
            {
                Discounts Discount = new Discounts();
                Discount.DiscountId = read.GetInt32(read.GetOrdinal("DiscountId"));
                Discount.DiscountDesc = read["DiscountDesc"] as string;
                Discount.DiscountString = read["DiscountString"] as string;
                Discount.DiscountType = (Type)read.GetInt32(read.GetOrdinal("DiscountType"));
                Discount.DiscountValue = read["DiscountValue"] as string;
                Discount.BuyAccountId = read["BuyAccountId"] as string;
                Discount.SellAccountId = read["SellAccountId"] as string;
                Discount.isActive = 'Y';
                Discounts.Add(Discount);
            }

            read.Close();
            return Discounts;
        }

        /// <summary>
        /// Synchronous twin of AllDiscountsAsync with the same placeholder rule and active-only
        /// filter; a change to the row mapping belongs in both.
        /// </summary>
        public static List<Discounts> AllDiscounts(bool AddNothing = false, MySqlCommand cmd = null)
        {
            if (cmd == null)
                cmd = MySQLClass.cmd1;

            List<Discounts> Discounts = new List<Discounts>();
            if (AddNothing)
            {
                Discounts dh = new Discounts();
                dh.DiscountId = -1;
                dh.DiscountDesc = "";
                dh.DiscountString = "لا يوجد";
                dh.DiscountValue = "";
                dh.BuyAccountId = "";
                dh.SellAccountId = "";
                dh.isActive = 'N';
                Discounts.Add(dh);
            }

            cmd.CommandText = "SELECT * FROM discounts WHERE isActive = 'Y';";

            MySqlDataReader read = cmd.ExecuteReader();
            while (read.Read())
            {
                Discounts Discount = new Discounts();
                Discount.DiscountId = read.GetInt32(read.GetOrdinal("DiscountId"));
                Discount.DiscountDesc = read["DiscountDesc"] as string;
                Discount.DiscountString = read["DiscountString"] as string;
                Discount.DiscountType = (Type)read.GetInt32(read.GetOrdinal("DiscountType"));
                Discount.DiscountValue = read["DiscountValue"] as string;
                Discount.BuyAccountId = read["BuyAccountId"] as string;
                Discount.SellAccountId = read["SellAccountId"] as string;
                Discount.isActive = 'Y';
                Discounts.Add(Discount);
            }

            read.Close();
            return Discounts;
        }

        /// <summary>
        /// Reports whether any invoice row carries this DiscountId. EXISTS always yields one row
        /// holding 1 or 0, so the result is true only for 1; a MySqlException also yields false.
        /// </summary>
        public static bool CheckExistForDisIn(string DiscountId)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM invoices WHERE DiscountId = ?DiscountId)";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?DiscountId", DiscountId ?? "");
                MySqlDataReader read = MySQLClass.cmd1.ExecuteReader();
                if (read.HasRows)
                {
                    read.Read();
                    int x = read.GetInt32(0);
                    read.Close();
                    if (x == 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (MySqlException x) { }

            return false;
        }
        /// <summary>
        /// Works like CheckExistForDisIn but checks the discounts table. It matches the value
        /// either as an id or as a DiscountString, so "5" is found when a discount has id 5 or the
        /// label "5". Inactive rows count as existing.
        /// </summary>
        public static bool CheckExist(string DiscountId)
        {
                    try
            {
                MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM discounts WHERE DiscountId = ?DiscountId OR DiscountString = ?DiscountId)";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?DiscountId", DiscountId ?? "");
                MySqlDataReader read = MySQLClass.cmd1.ExecuteReader();
                if (read.HasRows)
                {
                    read.Read();
                    int x = read.GetInt32(0);
                    read.Close();
                    if (x == 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (MySqlException x) { }

            return false;
        }

        /// <summary>
        /// Serializes every discount, active or not and ordered by id, into one string. The eight
        /// columns of a row are joined by GlobalVars.SEPD2, and each row ends with
        /// GlobalVars.SEPR2. A null cmd1 falls back to the shared MySQLClass.cmd1.
        /// </summary>
        public static string AndroidDiscountsData(MySqlCommand cmd1)
        {
            MySqlDataReader read = null;
            string case_one = "";
            try
            {
                string SelectCommand = "SELECT * FROM discounts ORDER BY DiscountId;";
                if (cmd1 == null)
                {
                    MySQLClass.cmd1.CommandText = SelectCommand;
                    read = MySQLClass.cmd1.ExecuteReader();
                }
                else
                {
                    cmd1.CommandText = SelectCommand;
                    read = cmd1.ExecuteReader();
                }

                while (read.Read())
                {
                    case_one += read.GetValue<string>(read.GetOrdinal("DiscountId")) + Welcome.Globals.GlobalVars.SEPD2
                                       + read.GetValue<string>(read.GetOrdinal("DiscountString")) + Welcome.Globals.GlobalVars.SEPD2
                                       + read.GetValue<string>(read.GetOrdinal("DiscountType")) + Welcome.Globals.GlobalVars.SEPD2
                                       + read.GetValue<string>(read.GetOrdinal("DiscountDesc")) + Welcome.Globals.GlobalVars.SEPD2
                                       + read.GetValue<string>(read.GetOrdinal("DiscountValue")) + Welcome.Globals.GlobalVars.SEPD2
                                       + read.GetValue<string>(read.GetOrdinal("BuyAccountId")) + Welcome.Globals.GlobalVars.SEPD2
                                       + read.GetValue<string>(read.GetOrdinal("SellAccountId")) + Welcome.Globals.GlobalVars.SEPD2
                                       + read.GetValue<string>(read.GetOrdinal("isActive")) + Welcome.Globals.GlobalVars.SEPR2;

                }

                // Cuts the final character, which is the end of the last record's separator. When
                // no rows were read, the result becomes a single space instead of an empty string.
                if (!case_one.Equals(""))
                {
                    case_one = case_one.Substring(0, case_one.Length - 1);
                }
                else
                {
                    case_one = " ";
                }

            }
            catch (Exception x)
            {
            }
            finally
            {
                // On any exception the reader is still closed, and the text gathered so far is
                // returned without the final trim.
                if (read != null)
                {
                    read.Close();
                }
            }
            return case_one;
        }

        /// <summary>
        /// Asks the server to run REPAIR TABLE on discounts; failures are ignored and nothing is
        /// reported back.
        /// </summary>
        public static void Repair()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "REPAIR TABLE discounts;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
            }
        }
        #endregion

        /// <summary>
        /// Stored by integer value, so member order fixes the database codes 0, 1 and 2. Reordering
        /// or inserting members changes the meaning of existing rows.
        /// </summary>
        public enum Type
        {
            accDiscountsExclusive,
            accDiscountsInclusive,
            ItemCostExclusive
        };
    }

}
