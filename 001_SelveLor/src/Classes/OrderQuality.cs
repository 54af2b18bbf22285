/*
 * Stores a quality record for each order in the OrderQuality table, keyed by the pair (Id,
 * theOrderId), through the shared command MySQLClass.cmd1. Each record holds seven integer fields
 * and ten text fields. insert and update both call AddTextParameters to bind the text fields, then
 * build their own SQL with the integers spliced in. insert uses REPLACE, so it also overwrites an
 * existing row with the same key. getNext reports the highest stored id, and getlist rebuilds
 * objects from the rows that share one id.
 */
using SelveLor.Classes.Database;
using System;
using System.Collections.Generic;
namespace SelveLor.Classes
{
    public class OrderQuality
    {
        #region Attributes

        public long Id { get; set; }
        public long theOrderId { get; set; }
        public int cmb1 { get; set; }
        public int cmb2 { get; set; }
        public int cmb3 { get; set; }
        public int cmb4 { get; set; }
        public int cmb5 { get; set; }
        public int cmb6 { get; set; }
        public int cmb7 { get; set; }
        public string dhan { get; set; }
        public string profile { get; set; }
        public string lamaa { get; set; }
        public string DId { get; set; }
        public string DQntIn { get; set; }
        public string DQntOut { get; set; }
        public string DCalc { get; set; }
        public string DQnt { get; set; }
        public string DJanzer { get; set; }
        public string DTime { get; set; }

        #endregion

        #region Constractors
        public OrderQuality()
        {

        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns the current highest id as stored, with nothing added. An empty table gives 1
        /// through IFNULL, and any error also falls through to 1. For example, stored ids 4 and 7
        /// return 7. Any parameters left on cmd1 from an earlier call stay there, but this query
        /// references none.
        /// </summary>
        public static long getNext()
        {
            MySql.Data.MySqlClient.MySqlDataReader Reader = null;
            try
            {
            MySQLClass.cmd1.CommandText = "SELECT IFNULL(MAX(id),1) FROM OrderQuality;";
            Reader = MySQLClass.cmd1.ExecuteReader();
            if (Reader.Read())
            return Reader.GetInt64(0);
            }
            catch { }
            finally
            {
                // The reader must be closed before the shared command runs anything else on the
                // same connection.
                Reader?.Close();
            }
            return 1;
        }

        /// <summary>
        /// This clears cmd1's parameters first, so it must run before the caller sets CommandText,
        /// and it rebinds all ten text fields every time.
        /// </summary>
        private void AddTextParameters()
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@dhan", dhan);
            MySQLClass.cmd1.Parameters.AddWithValue("@profile", profile);
            MySQLClass.cmd1.Parameters.AddWithValue("@lamaa", lamaa);
            MySQLClass.cmd1.Parameters.AddWithValue("@DId", DId);
            MySQLClass.cmd1.Parameters.AddWithValue("@DQntIn", DQntIn);
            MySQLClass.cmd1.Parameters.AddWithValue("@DQntOut", DQntOut);
            MySQLClass.cmd1.Parameters.AddWithValue("@DCalc", DCalc);
            MySQLClass.cmd1.Parameters.AddWithValue("@DQnt", DQnt);
            MySQLClass.cmd1.Parameters.AddWithValue("@DJanzer", DJanzer);
            MySQLClass.cmd1.Parameters.AddWithValue("@DTime", DTime);
        }
        
        public bool insert()
        {
            try
            {
                AddTextParameters();
                // The explicit column list fixes the order: the nine formatted values fill Id,
                // theOrderId and cmb1 to cmb7, and the ten parameters fill the text columns. If a
                // row with the same (Id, theOrderId) already exists, REPLACE deletes it and writes
                // this one.
                MySQLClass.cmd1.CommandText = " REPLACE INTO OrderQuality (Id,theOrderId,cmb1,cmb2,cmb3,cmb4,cmb5,cmb6,cmb7,dhan,profile,lamaa,DId,DQntIn,DQntOut,DCalc,DQnt,DJanzer,DTime) VALUES " +
                                            "('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}'".Fmt(Id,theOrderId, cmb1, cmb2, cmb3, cmb4, cmb5, cmb6, cmb7) +
                                            ",@dhan,@profile,@lamaa,@DId,@DQntIn,@DQntOut,@DCalc,@DQnt,@DJanzer,@DTime);";
                MySQLClass.cmd1.ExecuteNonQuery();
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
                AddTextParameters();
                // The row is matched on both parts of the key, and the key itself is never
                // changed. When no row matches, nothing is written and the method still returns
                // true.
                MySQLClass.cmd1.CommandText = " UPDATE OrderQuality SET "+
                    "cmb1 = '{0}', ".Fmt(cmb1) +
                    "cmb2 = '{0}', ".Fmt(cmb2) +
                    "cmb3 = '{0}', ".Fmt(cmb3) +
                    "cmb4 = '{0}', ".Fmt(cmb4) +
                    "cmb5 = '{0}', ".Fmt(cmb5) +
                    "cmb6 = '{0}', ".Fmt(cmb6) +
                    "cmb7 = '{0}', ".Fmt(cmb7) +
                    "dhan = @dhan, profile = @profile, lamaa = @lamaa, DId = @DId, DQntIn = @DQntIn," +
                    "DQntOut = @DQntOut, DCalc = @DCalc, DQnt = @DQnt, DJanzer = @DJanzer, DTime = @DTime " +
                    "WHERE Id = '{0}' AND theOrderId = '{1}'".Fmt(Id, theOrderId) +
                    " ;";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySql.Data.MySqlClient.MySqlException)
            {
                return false;
            }
        }
        public static bool delete(string Id, string theOrderId)
        {

            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@Id", Id);
                MySQLClass.cmd1.Parameters.AddWithValue("@theOrderId", theOrderId);
                // Only the row matching both key parts is removed; when none matches, the method
                // still returns true.
                MySQLClass.cmd1.CommandText = "DELETE FROM OrderQuality WHERE Id = @Id AND theOrderId = @theOrderId;";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySql.Data.MySqlClient.MySqlException)
            {
                return false;
            }
        }

        public static List<OrderQuality> getlist(string theorderid)
        {
            List<OrderQuality> List = new List<OrderQuality>();
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@theorderid", theorderid);
            // The subquery takes one id among the rows for this order (LIMIT 1 with no ORDER BY).
            // The outer query then returns every row with that id, filtered on id alone. When the
            // order has no rows, the subquery yields NULL and the list comes back empty.
            MySQLClass.cmd1.CommandText = "SELECT * FROM OrderQuality WHERE id = (SELECT id FROM OrderQuality WHERE theorderid = @theorderid LIMIT 1);";
        // The query runs outside the try block, so query errors reach the caller. An error while
        // reading is swallowed and returns the rows read so far.
        var Reader = MySQLClass.cmd1.ExecuteReader();
            try
            {
                int i = 0;
                while (Reader.Read())
                {
                    OrderQuality O = new OrderQuality();
                // Columns are read by position, so the SELECT * order must match the table
                // definition: Id, theOrderId, cmb1 to cmb7, then the ten text columns. The index
                // is reset for each row; for example, position 9 is dhan.
                i = 0;
                O.Id = Reader.GetInt64(i++);
                O.theOrderId = Reader.GetInt64(i++);
                O.cmb1 = Reader.GetInt32(i++);
                O.cmb2 = Reader.GetInt32(i++);
                O.cmb3 = Reader.GetInt32(i++);
                O.cmb4 = Reader.GetInt32(i++);
                O.cmb5 = Reader.GetInt32(i++);
                O.cmb6 = Reader.GetInt32(i++);
                O.cmb7 = Reader.GetInt32(i++);
                O.dhan = Reader.GetValue<string>(i++);
                O.profile = Reader.GetValue<string>(i++);
                O.lamaa = Reader.GetValue<string>(i++);
                O.DId = Reader.GetValue<string>(i++);
                O.DQntIn = Reader.GetValue<string>(i++);
                O.DQntOut = Reader.GetValue<string>(i++);
                O.DCalc = Reader.GetValue<string>(i++);
                O.DQnt = Reader.GetValue<string>(i++);
                O.DJanzer = Reader.GetValue<string>(i++);
                O.DTime = Reader.GetValue<string>(i++);
                List.Add(O);
                }
            }
            catch (Exception) { }
            finally
            {
                // The reader was assigned before the try block, so it can be closed here without a
                // null check.
                Reader.Close();
            }


            return List;


        }

        /// <summary>
        /// Because the key includes theOrderId, the same Id can appear once for each order. The
        /// text columns hold at most 30 characters each.
        /// </summary>
        public static string StrQuery =
            "CREATE TABLE IF NOT EXISTS OrderQuality (" +
            "Id BIGINT," +
            "theOrderId BIGINT," +
            "cmb1 INT," +
            "cmb2 INT," +
            "cmb3 INT," +
            "cmb4 INT," +
            "cmb5 INT," +
            "cmb6 INT," +
            "cmb7 INT," +
            "dhan VARCHAR(30)," +
            "profile VARCHAR(30)," +
            "lamaa VARCHAR(30)," +
            "DId VARCHAR(30)," +
            "DQntIn VARCHAR(30)," +
            "DQntOut VARCHAR(30)," +
            "DCalc VARCHAR(30)," +
            "DQnt VARCHAR(30)," +
            "DJanzer VARCHAR(30)," +
            "DTime VARCHAR(30)," +
            "PRIMARY KEY(Id,theOrderId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
        #endregion




        #region statisticalFunc




        #endregion

        #region Functions

        #endregion
    }


}
