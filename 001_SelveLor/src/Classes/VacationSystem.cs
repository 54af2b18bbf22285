/*
 * Maps rows of the vacationsystem table, each a named scheme with two day counts, and saves or
 * loads them. Insert, update and the list loader run asynchronously on a MySqlCommand the caller
 * passes in, while Delete runs synchronously on the shared MySQLClass.cmd1. Insert, update and
 * Delete report any exception as false. The loader has no handler, so its errors reach the caller.
 */
using SelveLor.Classes.Database;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;

namespace SelveLor.Classes
{
    public class VacationSystem
    {
        public static string StrQuery = @"CREATE TABLE IF NOT EXISTS vacationsystem (Id BIGINT AUTO_INCREMENT,SystemName VARCHAR(100) NOT NULL,NumOfVac double,NumOfVacSick double,PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";

        public long Id { get; set; }
        public string SystemName { get; set; }
        public double NumOfVac { get; set; }
        public double NumOfVacSick { get; set; }

        /// <summary>
        /// An unset scheme gets 14 for both counts and an empty name, which the NOT NULL SystemName
        /// column accepts.
        /// </summary>
        public VacationSystem()
        {
            SystemName = "";
            NumOfVac= NumOfVacSick = 14;
        }

        public async Task<bool> insert(MySqlCommand cmd)
        {
            try
            {
                // Naming the columns leaves Id out so that AUTO_INCREMENT assigns it. The appended
                // SELECT LAST_INSERT_ID() is what ExecuteScalarAsync returns into Id.
                cmd.CommandText = @"INSERT INTO vacationsystem(SystemName,NumOfVac,NumOfVacSick) 
                        VALUES (@SystemName,@NumOfVac,@NumOfVacSick);";
                cmd.CommandText += "SELECT LAST_INSERT_ID();";
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@SystemName", this.SystemName);
                cmd.Parameters.AddWithValue("@NumOfVac", this.NumOfVac);
                cmd.Parameters.AddWithValue("@NumOfVacSick", this.NumOfVacSick);
                this.Id = Convert.ToInt64(await cmd.ExecuteScalarAsync());
                return true;
            }
            catch { }
            return false;
        }

        public async Task<bool> update(MySqlCommand cmd)
        {
            try
            {
                cmd.CommandText = @"update vacationsystem SET
                            SystemName = @SystemName,
                            NumOfVac     = @NumOfVac,
                            NumOfVacSick = @NumOfVacSick
                      WHERE Id = @Id;";
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@SystemName", SystemName);
                cmd.Parameters.AddWithValue("@NumOfVac", NumOfVac);
                cmd.Parameters.AddWithValue("@NumOfVacSick", NumOfVacSick);
                cmd.Parameters.AddWithValue("@Id", this.Id);
                // Returns true even when no row has this Id, because the affected row count is not
                // read.
                await cmd.ExecuteNonQueryAsync();
                return true;
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Takes the id as a string and binds it as is. An id that matches no row deletes nothing
        /// and still returns true.
        /// </summary>
        public static bool Delete(string ID)
        {
            try
            {
                MySQLClass.cmd1.CommandText = " Delete FROM vacationsystem  WHERE id = @ID; ";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@ID", ID);
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch { }
            return false;
        }

        public static async Task<List<VacationSystem>> AllVacations(MySqlCommand cmd)
        {
            List<VacationSystem> list = new List<VacationSystem>();
            // Leaves the command's existing parameters in place, which this query does not use.
            // SELECT * is read by position in CREATE TABLE order, sorted by Id.
            cmd.CommandText = "SELECT * FROM vacationsystem ORDER BY Id ASC;";
            DbDataReader Reader = await cmd.ExecuteReaderAsync();
            while (Reader.Read())
            {
                VacationSystem res = new VacationSystem();
                res.Id = Reader.GetInt64(0);
                res.SystemName = Reader.GetString(1);
                res.NumOfVac = Reader.GetDouble(2);
                res.NumOfVacSick = Reader.GetDouble(3);
                list.Add(res);
            }
            Reader.Close();
            return list;
        }
    }
}
