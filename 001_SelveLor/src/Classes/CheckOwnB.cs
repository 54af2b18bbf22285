/*
 * Maps rows of the checkownb table to objects and back, through the shared command
 * MySQLClass.cmd1, which every method reuses by overwriting its text and parameters. insert stores
 * a new row and reads the generated key back into CheckOwnBID. update, delete and
 * retreiveCheckOwnB then use that key to find the row. delete only flags a row inactive, and
 * AllChecksOwnB lists just the rows still flagged 'Y'. Each method that opens a reader closes it
 * on its normal path before returning.
 */
using System;
using System.Collections.Generic;
using SelveLor.Classes;
using MySql.Data.MySqlClient;
using System.Data;
using System.Windows.Forms;
using SelveLor.Classes.Database;


namespace SelveLor.Classes
    
{
    public class CheckOwnB
    {
        public long CheckOwnBID { get; set; }
        public long CheckOwnId { get; set; }
        public string CheckOwnDesc { get; set; }
        public int BankID { get; set; }
        public char isActive { get; set; }
        /// <summary>
        /// A new object starts active ('Y'), with numeric fields at zero and CheckOwnBID at 0 until
        /// insert or retreiveCheckOwnB sets it.
        /// </summary>
        public CheckOwnB()
        {
            CheckOwnId = 0;
            CheckOwnDesc = "";
            BankID = 0;
            isActive = 'Y';
        }
        public bool insert()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = " INSERT INTO checkownb (CheckOwnId,CheckOwnDesc,BankID,isActive) VALUES (?CheckOwnId, ?CheckOwnDesc, ?BankID, ?isActive);";
                // Both statements run in one command, and ExecuteScalar returns the value of the
                // trailing SELECT, which is the key MySQL generated for this insert on the same
                // connection.
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?CheckOwnId", this.CheckOwnId));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?CheckOwnDesc", this.CheckOwnDesc));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?BankID", this.BankID));
                // The char is sent as a one-character string, so 'Y' becomes "Y".
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?isActive", this.isActive.ToString()));
                CheckOwnBID = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (MySqlException ex)
            {
                // A database error yields false and leaves CheckOwnBID unchanged.
                return false;
            }
        }
        public bool update()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = " UPDATE checkownb SET " +
                                                " CheckOwnId = ?CheckOwnId, " +
                                                " CheckOwnDesc = ?CheckOwnDesc, " +
                                                " BankID = ?BankID, " +
                                                " isActive = ?isActive " +
                                                " WHERE CheckOwnBID = ?CheckOwnBID;";
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?CheckOwnId", this.CheckOwnId));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?CheckOwnDesc", this.CheckOwnDesc));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?BankID", this.BankID));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?isActive", this.isActive.ToString()));
                // The row is found by CheckOwnBID, so the object must first be inserted or
                // retrieved to carry a real key.
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?CheckOwnBID", this.CheckOwnBID));
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException ex)
            {
                return false;
            }
        }
        public bool delete()
        {
            try
            {
                // This is a soft delete: the row stays and only isActive becomes 'N'. The key is
                // written into the SQL text, so 42 gives WHERE CheckOwnBID = '42'.
                var SqlUpdate = " UPDATE checkownb SET " +
                                                " isActive = 'N' " +
                                                " WHERE CheckOwnBID = '" + this.CheckOwnBID + "';";
                MySQLClass.cmd1.CommandText = SqlUpdate;
                MySQLClass.cmd1.ExecuteNonQuery();
                // The object's flag is changed only after the statement succeeds.
                this.isActive = 'N';
                return true;
            }
            catch (MySqlException ex)
            {
                return false;
            }
        }
        public void retreiveCheckOwnB(long ID)
        {
            
            MySQLClass.cmd1.CommandText = " SELECT * FROM checkownb WHERE CheckOwnBID = ?ID LIMIT 1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ID", ID));
            MySqlDataReader read = MySQLClass.cmd1.ExecuteReader();
            // If no row matches, every field keeps its previous value.
            if (read.Read())
            {
                this.CheckOwnBID = ID;
                // The ordinals 1 to 4 follow the table's column order as returned by SELECT *:
                // CheckOwnBID, CheckOwnId, CheckOwnDesc, BankID, isActive.
                this.CheckOwnId = read.GetInt64(1);
                this.CheckOwnDesc = read.GetValue<string>(2);
                this.BankID = read.GetInt32(3);
                this.isActive = read.GetChar(4);
            }
            read.Close();
        }
        public static List<CheckOwnB> AllChecksOwnB()
        {
            List<CheckOwnB> Items = new List<CheckOwnB>();
            // Only active rows are read, so the list is empty when every row is flagged 'N'.
            MySQLClass.cmd1.CommandText = " SELECT * FROM  checkownb WHERE isActive = 'Y';";
            MySqlDataReader read = MySQLClass.cmd1.ExecuteReader();
            while (read.Read())
            {
                var item = new CheckOwnB();
                item.CheckOwnBID = read.GetInt64(0);
                item.CheckOwnId = read.GetInt64(1);
                item.CheckOwnDesc = read.GetValue<string>(2);
                item.BankID = read.GetInt32(3);
                // The flag is set directly because the query already limits the rows to 'Y'.
                item.isActive = 'Y';

                Items.Add(item);
            }
            read.Close();
            return Items;

        }
        public static bool CheckExist(string AccountOwnID, string BankID)
        {
            MySqlDataReader dr = null;
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                // Inactive rows count too, so a soft-deleted owner and bank pair still reports
                // true.
                MySQLClass.cmd1.CommandText = " SELECT EXISTS(SELECT 1 FROM checkownb WHERE " +
                    "CheckOwnId = ?AccountOwnID AND BankID = ?BankID) AS 'res'";
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?AccountOwnID", AccountOwnID));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?BankID", BankID));
                dr = MySQLClass.cmd1.ExecuteReader();
                // EXISTS yields a single row holding 1 or 0, so a result of 1 gives true and 0
                // gives false.
                if (dr.HasRows)
                {
                    dr.Read();
                    int Res = dr.GetInt32(0);
                    dr.Close();
                    if (Res == 1) return true;
                    else return false;
                }
                return false;
            }
            catch (Exception ex)
            {
                // On any failure the reader is closed if it was opened, and the answer is false.
                if (dr != null)
                    dr.Close();
                return false;
            }
        }
    }
}
