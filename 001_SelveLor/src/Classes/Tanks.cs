/*
 * Copies rows of the tanks table to Tanks objects and back through the shared command
 * MySQLClass.cmd1, rewriting its text and parameters on each call. insert fills Id from the
 * generated key, and update and delete match on that Id. The readers take columns by position from
 * SELECT *, so they depend on the column order Id, TanksString, Price, Size, AccId, ItemId, Omola,
 * CDate.
 */
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    public class Tanks
    {
        public Int64 Id {get;set;}
        public string TanksString { get; set; }
        public double Price { get; set; }
        public string Size { get; set; }
        public string AccId { get; set; }
        public string ItemId { get; set; }
        public double Omola { get; set; }
        public DateTime CDate { get; set; }

        public Tanks()
        {
            this.TanksString = "";
            this.Price = 0;
            this.Size = "";
            this.AccId = "";
            this.ItemId = "";
            this.Omola = 0;
            // CDate starts at the current local date and time, the numbers at 0 and the strings
            // empty.
            this.CDate = DateTime.Now;
        }

        public Boolean insert()
        {
            try
            {
                // As in the other insert, the trailing SELECT LAST_INSERT_ID() makes ExecuteScalar
                // return the new row's key.
                MySQLClass.cmd1.CommandText = " INSERT INTO tanks (TanksString,Price,Size,AccId,ItemId,Omola,CDate) VALUES " +
                    "(?TanksString, ?Price, ?Size, " +
                    "?AccId, ?ItemId, ?Omola, ?CDate);";
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?TanksString", this.TanksString ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("?Price", this.Price);
                MySQLClass.cmd1.Parameters.AddWithValue("?Size", this.Size ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("?AccId", this.AccId ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("?ItemId", this.ItemId ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("?Omola", this.Omola);
                // CDate is sent as text formatted with GlobalVars.DateOnlyFormat, not as a
                // DateTime value; update binds it the same way.
                MySQLClass.cmd1.Parameters.AddWithValue("?CDate", this.CDate.ToString(GlobalVars.DateOnlyFormat));
                Id = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        public Boolean update()
        {

            try
            {
                // Overwrites every column of the row whose Id matches, so all fields must already
                // hold the intended values; it returns true even when no row matched.
                MySQLClass.cmd1.CommandText =
                    " UPDATE tanks SET  " +
                    " TanksString = ?TanksString, " +
                    " Price = ?Price, " +
                    " Size = ?Size, " +
                    " AccId = ?AccId, " +
                    " ItemId = ?ItemId, " +
                    " Omola = ?Omola, " +
                    " CDate = ?CDate " +
                    " WHERE Id = ?Id;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?TanksString", this.TanksString ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("?Price", this.Price);
                MySQLClass.cmd1.Parameters.AddWithValue("?Size", this.Size ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("?AccId", this.AccId ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("?ItemId", this.ItemId ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("?Omola", this.Omola);
                MySQLClass.cmd1.Parameters.AddWithValue("?CDate", this.CDate.ToString(GlobalVars.DateOnlyFormat));
                MySQLClass.cmd1.Parameters.AddWithValue("?Id", this.Id);
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// A MySqlException is caught by the empty catch and falls through to the false return
        /// below; success returns true inside the try.
        /// </summary>
        public Boolean delete()
        {
            try
            {
                MySQLClass.cmd1.CommandText =
                    " DELETE FROM tanks " +
                    " WHERE Id = ?Id;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?Id", this.Id);
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }

        /// <summary>
        /// Fills this object from the row with the given Id. When no row exists the object keeps
        /// its previous values, and exceptions are not caught.
        /// </summary>
        public void retreiveTanks(Int64 ID)
        {
            MySQLClass.cmd1.CommandText = "SELECT * FROM tanks WHERE Id = ?ID LIMIT 1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ID", ID));
            MySqlDataReader dr = MySQLClass.cmd1.ExecuteReader();
            if (dr.Read())
            {
                // Id is taken from the argument, not from column 0, since the query already
                // matched it.
                this.Id = ID;
                this.TanksString = dr.GetValue<string>(1);
                this.Price = dr.GetDouble(2);
                this.Size = dr.GetValue<string>(3);
                this.AccId = dr.GetValue<string>(4);
                this.ItemId = dr.GetValue<string>(5);
                this.Omola = dr.GetDouble(6);
                this.CDate = dr.GetDateTime(7);
            }
            // Closes the reader before the shared command's connection runs its next statement.
            dr.Close();
        }

        /// <summary>
        /// Returns a new Tanks for the row, or null when no row matches, so callers must check for
        /// null.
        /// </summary>
        public static Tanks staticRetreiveTansk(Int64 ID)
        {
            MySQLClass.cmd1.CommandText = "SELECT * FROM tanks WHERE Id = ?ID LIMIT 1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ID", ID));
            MySqlDataReader dr = MySQLClass.cmd1.ExecuteReader();
            Tanks tank = null;
            if (dr.Read())
            {
                tank = new Tanks();
                tank.Id = ID;
                tank.TanksString = dr.GetValue<string>(1);
                tank.Price = dr.GetDouble(2);
                tank.Size = dr.GetValue<string>(3);
                tank.AccId = dr.GetValue<string>(4);
                tank.ItemId = dr.GetValue<string>(5);
                tank.Omola = dr.GetDouble(6);
                tank.CDate = dr.GetDateTime(7);
            }
            dr.Close();
            return tank;
        }

        /// <summary>
        /// Loads every tanks row into a list. Any exception ends the loop without being reported,
        /// so the list may hold only the rows read before the failure, or none at all.
        /// </summary>
        public static List<Tanks> liTanksInv()
        {
            List<Tanks> liTanks = new List<Tanks>();
            Tanks tanks = null;
            MySqlDataReader dr = null;
            MySQLClass.cmd1.CommandText = "SELECT * FROM tanks;";
            try
            {
                dr = MySQLClass.cmd1.ExecuteReader();
                while (dr.Read())
                {
                    tanks = new Tanks();
                    // Unlike the single-row readers, this one reads Id from column 0.
                    tanks.Id = dr.GetInt64(0);
                    tanks.TanksString = dr.GetValue<string>(1);
                    tanks.Price = dr.GetDouble(2);
                    tanks.Size = dr.GetValue<string>(3);
                    tanks.AccId = dr.GetValue<string>(4);
                    tanks.ItemId = dr.GetValue<string>(5);
                    tanks.Omola = dr.GetDouble(6);
                    tanks.CDate = dr.GetDateTime(7);

                    liTanks.Add(tanks);
                }
            }
            catch { }
            finally
            {
                // dr is still null if ExecuteReader threw, which is why Close is called through
                // the null-conditional operator.
                dr?.Close();
            }
            return liTanks;
        }
    }
}
