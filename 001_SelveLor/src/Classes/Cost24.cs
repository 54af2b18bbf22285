/*
 * Cost24 rows are stored, changed, deleted and read back here, through a MySqlCommand that
 * defaults to the shared MySQLClass.cmd1 when none is passed. CostType and FormType are written as
 * their enum names, which fit the ENUM columns that StrQuery declares. RetrieveCost24 selects the
 * rows for one InvOrdId and form type and fills each one by column position. After closing the
 * reader, it uses the same command to replace each row's Money with the full record loaded by its
 * MoneyId. FillCost24 reads columns by position, so their order must stay the same as in StrQuery.
 */
using SelveLor.Classes.Database;
using SelveLor.Itqan2024.Global24;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using static SelveLor.Global.Enums;
using FormType = SelveLor.Itqan2024.Global24.FormType;

namespace SelveLor.Classes
{
    public class Cost24
    {
        public long Id { get; set; }
        public string CostString { get; set; }
        public CostType CostType { get; set; }
        public Money money { get; set; }
        public string Items { get; set; }
        public string Note { get; set; }
        public FormType FormType { get; set; }
        public long InvOrdId { get; set; }
        /// <summary>
        /// Money is created here so that INSERT and UPDATE can read money.MoneyId even when no
        /// Money was set. The enum defaults match the column defaults in StrQuery.
        /// </summary>
        public Cost24()
        {
            Id = 0;
            this.Items = CostString = Note = "";
            CostType = CostType.Total;
            InvOrdId = 0;
            FormType = FormType.Invoice;
            money = new Money();
        }
        /// <summary>
        /// On success, Id becomes the key that the database generated. Any exception returns false
        /// and leaves Id unchanged.
        /// </summary>
        public bool INSERT(MySqlCommand cmd1 = null)
        {
            try
            {
                if (cmd1 == null) cmd1 = MySQLClass.cmd1;
                cmd1.CommandText = "INSERT INTO Cost24 (CostString,CostType,MoneyId,Items,Note,FormType,InvOrdId) " +
                    " VALUES ( @CostString," +
                    $"'{CostType}'," +
                    $"'{money.MoneyId}'," +
                    "@Items," +
                    "@Note," +
                    $"'{FormType}'," +
                    $"'{InvOrdId}');";

                // Both statements run in one ExecuteScalar call, and the value it returns is the
                // result of the trailing SELECT LAST_INSERT_ID(). That value is the new row's key.
                cmd1.CommandText += $"SELECT LAST_INSERT_ID();";
                // The command may be shared, so parameters left by an earlier call are cleared
                // before the three text parameters are added.
                cmd1.Parameters.Clear();
                cmd1.Parameters.AddWithValue("@CostString", CostString);
                cmd1.Parameters.AddWithValue("@Items", Items);
                cmd1.Parameters.AddWithValue("@Note", Note);
                Id = Convert.ToInt64(cmd1.ExecuteScalar());
                return true;
            }
            catch
            {
            }
            return false;
        }
        /// <summary>
        /// Every column of the row matching Id is overwritten. The method returns true even when no
        /// row has that Id, because the affected count is not checked.
        /// </summary>
        public bool UPDATE(MySqlCommand cmd1 = null)
        {
            try
            {
                if (cmd1 == null) cmd1 = MySQLClass.cmd1;
                cmd1.CommandText = $"UPDATE Cost24 SET CostString = @CostString, " +
                    $"CostType = '{CostType}', " +
                    $"MoneyId = '{money.MoneyId}', " +
                    $"Items = @Items, " +
                    $"Note = @Note, " +
                    $"FormType = '{FormType}', " +
                    $"InvOrdId = '{InvOrdId}' " +
                    $"WHERE Id = '{Id}';";
                cmd1.Parameters.Clear();
                cmd1.Parameters.AddWithValue("@CostString", CostString);
                cmd1.Parameters.AddWithValue("@Items", Items);
                cmd1.Parameters.AddWithValue("@Note", Note);
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch
            {
            }
            return false;
        }
        /// <summary>
        /// Id keeps its value after the row is removed.
        /// </summary>
        public bool Delete(MySqlCommand cmd1 = null)
        {
            try
            {
                if (cmd1 == null) cmd1 = MySQLClass.cmd1;
                cmd1.CommandText = "DELETE FROM Cost24 WHERE Id = '" + Id.ToString() + "';";
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch
            {
            }
            return false;
        }
        /// <summary>
        /// Columns are read by ordinal in StrQuery's order. Enum names are parsed ignoring case,
        /// and Enum.Parse throws on a name not in the enum. Only MoneyId is set on money here;
        /// RetrieveCost24 loads the rest.
        /// </summary>
        static private Cost24 FillCost24(MySqlDataReader Reader)
        {
            int i = 0;
            Cost24 addCost = new Cost24();
            addCost.Id = Reader.GetInt64(i++);
            addCost.CostString = Reader.GetValue<string>(i++);
            addCost.CostType = (CostType)Enum.Parse(typeof(CostType), Reader.GetValue<string>(i++), true);
            addCost.money.MoneyId = Reader.GetInt64(i++);
            addCost.Items = Reader.GetValue<string>(i++);
            addCost.Note = Reader.GetValue<string>(i++);
            addCost.FormType = (FormType)Enum.Parse(typeof(FormType), Reader.GetValue<string>(i++), true);
            addCost.InvOrdId = Reader.GetInt64(i++);
            return addCost;
        }
        /// <summary>
        /// Table and TableDet are only passed on to Money.retreiveMoney. An exception from
        /// ExecuteReader is not caught here. An exception while reading rows stops the loop, and
        /// the rows already read are still returned.
        /// </summary>
        public static List<Cost24> RetrieveCost24(string InvOrdId, FormType formType, string Table = "money", string TableDet = "moneydet", MySqlCommand cmd1 = null)
        {
            if (cmd1 == null) cmd1 = MySQLClass.cmd1;

            List<Cost24> Tool = new List<Cost24>();
            MySqlDataReader Reader = null;

            
                
                cmd1.CommandText = $"SELECT * FROM Cost24 WHERE InvOrdId = @InvOrdId AND FormType = '{formType}' order by id;";
                cmd1.Parameters.Clear();
                cmd1.Parameters.AddWithValue("@InvOrdId", InvOrdId);
                Reader = cmd1.ExecuteReader();
                try
                {
                    while (Reader.Read())
                    {
                        Tool.Add(FillCost24(Reader));
                    }
                }
                catch { }
                finally { Reader?.Close(); if (Tool != null && Tool.Count > 0) { Tool.ForEach(it => { if (it.money.MoneyId != 0) it.money = Money.retreiveMoney(it.money.MoneyId, cmd1, Table, TableDet); if (it.money == null) it.money = new Money(); }); } }
                return Tool;
            
        }

        /// <summary>
        /// The column order here sets the ordinals that FillCost24 reads. The ENUM value lists are
        /// built from the CostType and FormType enums.
        /// </summary>
        public static string StrQuery = "CREATE TABLE IF NOT EXISTS Cost24" +
            "(Id BIGINT AUTO_INCREMENT," +
            "CostString VARCHAR(300)," +
            $"CostType ENUM({Global.Enums.GetEnumData(typeof(CostType))}) DEFAULT '{CostType.Total}' NOT NULL," +
            "MoneyId BIGINT," +
            "Items TEXT," +
            "Note TEXT," +
            $"FormType ENUM({Global.Enums.GetEnumData(typeof(FormType))}) DEFAULT '{FormType.Invoice}' NOT NULL," +
            "InvOrdId BIGINT," +
            "PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
    }
}
