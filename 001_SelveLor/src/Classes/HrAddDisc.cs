/*
 * Stores named entries in the HrAddDisc MySQL table and maps them to objects, each with a name, a
 * boolean type, an integer APer and a text AVal. Every instance method loads its own fields into
 * the one shared command MySQLClass.cmd1 and runs a single statement on it, and the static loader
 * reads all rows back through the same command. Because all calls share that command's text and
 * parameters, they must run one at a time. A MySqlException is swallowed and shows up only as a
 * false return or a shorter list.
 */
using SelveLor.Classes.Database;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace SelveLor.Classes
{
    public class HrAddDisc
    {
        /// <summary>
        /// The column order in this DDL is the order that the positional INSERT and REPLACE value
        /// lists and the SELECT * reads below depend on.
        /// </summary>
        public static string StrQuery = "CREATE TABLE IF NOT EXISTS HrAddDisc (Id BIGINT AUTO_INCREMENT,ANAME VARCHAR(30),AType BOOL,APer int,AVal VARCHAR(30),PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";

        public long Id { get; set; }
        public string ANAME { get; set; }
        public bool AType { get; set; }
        public int APer { get; set; }
        public string AVal { get; internal set; }

        public HrAddDisc()
        {
            this.APer = 0;
        }

        /// <summary>
        /// Clears the shared command's parameters before refilling them, so values from an earlier
        /// statement never linger. Every field is bound even when the statement uses only some of
        /// them.
        /// </summary>
        private void AddParameters()
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@Id", this.Id);
            MySQLClass.cmd1.Parameters.AddWithValue("@ANAME", this.ANAME);
            MySQLClass.cmd1.Parameters.AddWithValue("@AType", this.AType);
            MySQLClass.cmd1.Parameters.AddWithValue("@APer", this.APer);
            MySQLClass.cmd1.Parameters.AddWithValue("@AVal", this.AVal);
        }

        public bool insert()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "INSERT INTO HrAddDisc VALUES (@Id,@ANAME,@AType,@APer,@AVal);";
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                AddParameters();
                // With AUTO_INCREMENT, an Id of 0 lets MySQL assign a new key. The appended SELECT
                // makes that key the batch's only result, so ExecuteScalar returns it and it
                // replaces Id.
                Id = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (MySqlException) { }
            return false;
        }

        public bool Replace()
        {
            try
            {
                // REPLACE deletes any row with the same Id and then inserts this one, so it works
                // as an upsert. Unlike insert, it leaves Id as it was.
                MySQLClass.cmd1.CommandText = "Replace INTO HrAddDisc VALUES (@Id,@ANAME,@AType,@APer,@AVal);";
                AddParameters();
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException) { }
            return false;
        }

        public bool update()
        {
            try
            {
                MySQLClass.cmd1.CommandText = " UPDATE HrAddDisc " +
                         " SET ANAME = @ANAME, AType = @AType, " +
                         " APer = @APer, " +
                         " AVal = @AVal " +
                         " WHERE Id = @Id ; ";
                AddParameters();
                // Returns true even when no row has this Id, because the affected row count is not
                // checked.
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException) { }
            return false;
        }

        public bool delete()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "Delete from HrAddDisc WHERE Id = @Id;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@Id", this.Id);
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException) { }
            return false;
        }

        public static List<HrAddDisc> AllHrAddDic()
        {
            List<HrAddDisc> ADList = new List<HrAddDisc>();
            MySqlDataReader Reader = null;
            try
            {
                // SELECT * is read by position in CREATE TABLE order. Rows come grouped by AType,
                // with false sorting before true, and then by id.
                MySQLClass.cmd1.CommandText = "SELECT * FROM HrAddDisc Order by AType,id;";
                Reader = MySQLClass.cmd1.ExecuteReader();
                while (Reader.Read())
                {
                    HrAddDisc A = new HrAddDisc();
                    A.Id = Reader.GetInt64(0);
                    A.ANAME = Reader.GetValue<string>(1);
                    A.AType = Reader.GetBoolean(2);
                    A.APer = Reader.GetInt32(3);
                    // A NULL AVal is read as null, since GetString would fail on it.
                    A.AVal = Reader.IsDBNull(4) ? null : Reader.GetString(4);
                    ADList.Add(A);
                }
            }
            catch (MySqlException) { }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            return ADList;
        }
    }
}
