/*
 * Maps a bank branch to the banksbranchs table. StrQuery creates the table, and AllBanksBranchs
 * reads one bank's branches. Insert, Update and delete each write one row through the shared
 * MySQLClass.cmd1 after AddParameters binds the fields, and they return false on a MySqlException
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    /// <summary>
    /// A branch of a bank (table banksbranchs).
    /// </summary>
    public class BanksBranchs
    {
        public long Id { get; set; }
        public int BankId { get; set; }
        public string BranchString { get; set; }

        /// <summary>
        /// Creates the table only when it is missing; Id comes from AUTO_INCREMENT and BranchString
        /// holds up to 100 characters.
        /// </summary>
        public static string StrQuery = "CREATE TABLE IF NOT EXISTS BanksBranchs (Id BIGINT AUTO_INCREMENT,BankId INT,BranchString VARCHAR(100),PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";

        public BanksBranchs()
        {
            BranchString = "";
        }

        private void AddParameters()
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@Id", Id);
            MySQLClass.cmd1.Parameters.AddWithValue("@BankId", BankId);
            MySQLClass.cmd1.Parameters.AddWithValue("@BranchString", BranchString ?? "");
        }

        public bool Insert()
        {
            try
            {
                AddParameters();
                MySQLClass.cmd1.CommandText = "INSERT INTO banksbranchs (BankId,BranchString) VALUES (@BankId,@BranchString);SELECT LAST_INSERT_ID();";
                // LAST_INSERT_ID from the second statement is stored back, so a later Update or
                // delete targets the new row.
                Id = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        public bool Update()
        {
            try
            {
                AddParameters();
                MySQLClass.cmd1.CommandText = "UPDATE banksbranchs SET BankId = @BankId, BranchString = @BranchString WHERE Id = @Id;";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        public bool delete()
        {
            try
            {
                AddParameters();
                MySQLClass.cmd1.CommandText = "DELETE FROM banksbranchs WHERE Id = @Id;";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// The bank id is bound as text, with null becoming empty, and rows come back in Id order;
        /// unlike the writes, a database error here is not caught.
        /// </summary>
        public static List<BanksBranchs> AllBanksBranchs(string bankId)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@BankId", bankId ?? "");
            MySQLClass.cmd1.CommandText = "SELECT Id,BankId,BranchString FROM banksbranchs WHERE BankId = @BankId ORDER BY Id;";
            List<BanksBranchs> list = new List<BanksBranchs>();
            using (MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader())
            {
                while (reader.Read())
                    list.Add(new BanksBranchs { Id = reader.GetValue<long>(0), BankId = reader.GetValue<int>(1), BranchString = reader.GetValue<string>(2) });
            }
            return list;
        }
    }
}
