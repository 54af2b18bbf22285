/*
 * NekoyMoney rows have three columns, Id, NId and MId, and this class inserts, updates, deletes
 * and reads them. Every method works through the shared MySQLClass.cmd1 and sets its CommandText
 * first, so calls must not overlap. Insert stores the generated key in Id, which Update then uses
 * to find the row. retreiveNekoyMoney returns the first row for an NId, and AllNekoyMoney returns
 * every row for it, both reading columns by position as StrQuery orders them.
 */
using SelveLor.Classes.Database;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;

namespace SelveLor.Classes
{
    public class NekoyMoney
    {
        public long Id { get; set; }
        public long NId { get; set; }
        public long MId { get; set; }


        public NekoyMoney()
        {
            this.NId = 0;
            this.MId = 0;
        }

        /// <summary>
        /// Only a MySqlException is ignored, and in that case Id keeps its earlier value. The
        /// appended SELECT LAST_INSERT_ID() makes ExecuteScalar return the new key.
        /// </summary>
        public void Insert()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "INSERT INTO NekoyMoney(NID,MID) VALUES ('" + this.NId.ToString() + "','" + this.MId.ToString() + "');";
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                this.Id = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
            }
            catch (MySqlException) { }
        }

        /// <summary>
        /// Returns true even when no row has this Id. Only a MySqlException produces false.
        /// </summary>
        public bool Update()
        {
            try
            {
                MySQLClass.cmd1.CommandText = " UPDATE NekoyMoney SET " +
                        " NId = '" + this.NId.ToString() + "', " +
                        " MId = '" + this.MId.ToString() + "' " +
                        " WHERE Id = '" + this.Id.ToString() + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException) { return false; }
        }

        /// <summary>
        /// TRUNCATE removes every row in one statement. Any exception is ignored.
        /// </summary>
        public static void DeleteAll()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "TRUNCATE TABLE NekoyMoney;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }
        }

        /// <summary>
        /// The row removed is the one whose key matches the string argument, not this.Id. After a
        /// delete that does not throw, this.Id is set to 0 whichever key was passed.
        /// </summary>
        public void DeleteById(string Id)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "DELETE FROM NekoyMoney WHERE ID = @Id;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@Id", Id);
                MySQLClass.cmd1.ExecuteNonQuery();
                Id = "0";
                this.Id = 0;
            }
            catch { }
        }

        /// <summary>
        /// Returns null when no row has this NId. With several matches and no ORDER BY, which row
        /// comes back is not fixed. An exception from ExecuteReader reaches the caller.
        /// </summary>
        public static NekoyMoney retreiveNekoyMoney(string NId)
        {
            NekoyMoney nekoyMoney = null;
            MySQLClass.cmd1.CommandText = "SELECT * FROM NekoyMoney WHERE NId = @NId;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@NId", NId);
            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            try
            {
                if (Reader.Read())
                {
                    nekoyMoney = new NekoyMoney();
                    nekoyMoney.Id = Reader.GetInt64(0);
                    nekoyMoney.NId = Reader.GetInt64(1);
                    nekoyMoney.MId = Reader.GetInt64(2);
                }
            }
            finally
            {
                Reader.Close();
            }
            return nekoyMoney;
        }

        /// <summary>
        /// Returns an empty list when nothing matches. The reader is closed even if reading throws,
        /// and the exception then reaches the caller.
        /// </summary>
        public static List<NekoyMoney> AllNekoyMoney(string NId)
        {
            List<NekoyMoney> nekoyMoneys = new List<NekoyMoney>();

            MySQLClass.cmd1.CommandText = " SELECT * FROM NekoyMoney WHERE NId = @NId;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@NId", NId);
            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();

            try
            {
                while (Reader.Read())
                {
                    NekoyMoney nekoyMoney = new NekoyMoney();
                    nekoyMoney.Id = Reader.GetInt64(0);
                    nekoyMoney.NId = Reader.GetInt64(1);
                    nekoyMoney.MId = Reader.GetInt64(2);
                    nekoyMoneys.Add(nekoyMoney);
                }
            }
            finally
            {
                Reader.Close();
            }
            return nekoyMoneys;
        }

        /// <summary>
        /// Columns are defined in the order Id, NId, MId, which the readers above rely on as
        /// ordinals 0, 1 and 2.
        /// </summary>
        public static string StrQuery = @"CREATE TABLE IF NOT EXISTS NekoyMoney (" +
                   "Id BIGINT AUTO_INCREMENT," +
                   "NId BIGINT," +
                   "MId BIGINT," +
                   "PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";


    }
}
