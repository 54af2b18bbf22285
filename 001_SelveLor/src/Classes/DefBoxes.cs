/*
 * Maps rows of the defboxes table to objects and back through the shared command cmd1 imported
 * from MySQLClass. insert, update and delete write the current property values, while
 * retreiveDefBoxes, AllDefBoxes and CheckExist read rows. Each method overwrites cmd1's
 * CommandText, so calls run one at a time, and a reader must be closed before the next command
 * runs on the same connection. Deletion is soft: it sets isActive to 'N', and AllDefBoxes returns
 * only rows still marked 'Y'. Write methods catch MySqlException and report failure by returning
 * false instead of throwing.
 */
using SelveLor.Classes.Database;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using static SelveLor.Classes.Database.MySQLClass;
using static System.Net.Mime.MediaTypeNames;

namespace SelveLor.Classes
{
    public class DefBoxes
    {
        public long DefBoxesID { get; set; }
        public int UserID { get; set; }
        public int CurrID { get; set; }
        public int Boxtype{ get; set; }
        public long AccID { get; set; }
        public char isActive { get; set; }

        /// <summary>
        /// A new object defaults to active ('Y') with zero ids; DefBoxesID stays 0 until insert or
        /// retreiveDefBoxes sets it.
        /// </summary>
        public DefBoxes()
        {
            this.UserID = 0;
            this.CurrID = 0;
            this.Boxtype = 0;
            this.AccID = 0;
            this.isActive = 'Y';
        }

        public bool insert()
        {
            try
            {
                // Values are written in the column order UserID, CurrID, Boxtype, AccID, isActive;
                // DefBoxesID is left out so the database assigns it.
                cmd1.CommandText = " INSERT INTO defboxes (UserID,CurrID,Boxtype,AccID,isActive) VALUES ('" + UserID.ToString() + "', '" + CurrID.ToString() + "', '" + Boxtype.ToString() + "', '" + AccID.ToString() + "', '" + isActive.ToString() + "');";
                // The second statement runs in the same command, so ExecuteScalar returns
                // LAST_INSERT_ID(), the id just generated on this connection. It is stored back
                // into DefBoxesID so later update or delete calls target the new row.
                cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                this.DefBoxesID = Convert.ToInt64(cmd1.ExecuteScalar());
                
                
                return true;
            }
            catch (MySqlException) { }
            return false;
        }

        public bool update()
        {
            try
            {
                // Rewrites every column of the row whose DefBoxesID matches; if no row matches,
                // nothing changes and the method still returns true.
                cmd1.CommandText = " UPDATE defboxes SET " +
                                   " UserID = '" + this.UserID.ToString() + "', " +
                                   " CurrID = '" + this.CurrID.ToString() + "', " +
                                   " Boxtype = '" + this.Boxtype.ToString() + "', " +
                                   " AccID = '" + this.AccID.ToString() + "', " +
                                   " isActive = '" + this.isActive.ToString() + "' " +
                                   " WHERE DefBoxesID = '" + this.DefBoxesID.ToString() + "';";
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException) { }
            return false;
        }

        public bool delete()
        {
            try
            {
                cmd1.CommandText = " UPDATE defboxes SET " +
                                   " isActive = 'N' " +
                                   " WHERE DefBoxesID = '" + this.DefBoxesID.ToString() + "';";
                cmd1.ExecuteNonQuery();
                // The in-memory flag changes only after the statement succeeds, so on a
                // MySqlException the object keeps its old isActive.
                this.isActive = 'N';
                return true;
            }
            catch (MySqlException) { }
            return false;
        }

        public void retreiveDefBoxes(long ID)
        {
            cmd1.CommandText = "SELECT * FROM defboxes WHERE DefBoxesID = ?ID LIMIT 1;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?ID", ID));
            MySqlDataReader dr = cmd1.ExecuteReader();
            // If no row has this ID, the object is left unchanged, including its old DefBoxesID.
            if (dr.Read())
            {
                this.DefBoxesID = ID;
                // Columns are read by position, which assumes the table's column order is
                // DefBoxesID, UserID, CurrID, Boxtype, AccID, isActive.
                this.UserID = dr.GetInt32(1);
                this.CurrID = dr.GetInt32(2);
                this.Boxtype = dr.GetInt32(3);
                this.AccID = dr.GetInt64(4);
                this.isActive = dr.GetChar(5);
            }
            dr.Close();
        }

        public static List<DefBoxes> AllDefBoxes()
        {
            List<DefBoxes> data = new List<DefBoxes>();
            cmd1.CommandText = "SELECT * FROM  defboxes WHERE isActive = 'Y';";
            MySqlDataReader dr = cmd1.ExecuteReader();
            while (dr.Read())
            {
                DefBoxes acc = new DefBoxes();
                acc.DefBoxesID = dr.GetInt32(0);
                acc.UserID = dr.GetInt32(1);
                acc.CurrID = dr.GetInt32(2);
                acc.Boxtype = dr.GetInt32(3);
                acc.AccID = dr.GetInt64(4);
                // Set directly because the query returns only active rows.
                acc.isActive = 'Y';
                data.Add(acc);
            }
            dr.Close();
            return data;
        }
        public bool CheckExist(string AccountID)
        {
            try
            {

                // EXISTS yields exactly one row holding 1 or 0, so the result is true only when at
                // least one defboxes row, active or not, has this AccID.
                cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM defboxes WHERE AccID = ?AccountID)";
                cmd1.Parameters.Clear();
                cmd1.Parameters.Add(new MySqlParameter("?AccountID", AccountID ?? ""));
                MySqlDataReader dr = cmd1.ExecuteReader();
                if (dr.HasRows)
                {
                    dr.Read();
                    int result = dr.GetInt32(0);
                    dr.Close();
                    if (result == 1)
                        return true;
                    else
                        return false;
                    
                }
            }
            catch (MySqlException) { }
            return false;
        }
    }
}
