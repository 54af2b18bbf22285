/*
 * Keeps a MySQL table of rows pairing a DateStr label with a NumOfDays count, keyed by an
 * auto-increment Id. insert, update and delete write one row through the shared
 * Database.MySQLClass.cmd1 command, and RetrieveOrderOutDate reads one back. AllOrderOutDate
 * returns the rows as objects, optionally led by a localized show-all entry, while
 * AllOrderStringIds returns the same rows as two parallel string lists.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    public class OrderOutDate
    {
        public static string StrQuery = @"CREATE TABLE IF NOT EXISTS OrderOutDate (Id BIGINT AUTO_INCREMENT,DateStr VARCHAR(100),NumOfDays INT,PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;"; 

        public long ID { get; set; }
        public string DateStr { get; set; }
        public int NumOfDays { get; set; }

        public OrderOutDate()
        {
        }

        public bool insert()
        {
			try
			{
				Database.MySQLClass.cmd1.Parameters.Clear();

                Database.MySQLClass.cmd1.CommandText = " INSERT INTO orderoutdate (DateStr,NumOfDays) VALUES (@datestr,@numofdays);";
				// LAST_INSERT_ID() runs in the same command, so ExecuteScalar returns the id of
				// this insert and it is stored in ID.
				Database.MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@datestr", DateStr);
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@numofdays", NumOfDays);
				this.ID = Convert.ToInt64(Database.MySQLClass.cmd1.ExecuteScalar());
				return true;
			}
			catch (MySqlException sqlex)
			{
			}
			return false;
		}

        /// <summary>
        /// Rewrites DateStr and NumOfDays for the row with this ID; returns true even if no row
        /// matched.
        /// </summary>
        public bool update()
		{
			try
			{
				Database.MySQLClass.cmd1.Parameters.Clear();

                Database.MySQLClass.cmd1.CommandText = " UPDATE OrderOutDate SET " +
                                                      " DateStr = @datestr, " +
                                                      " NumOfDays = @numofdays " +
								                      " WHERE ID = @id;";
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@datestr", DateStr);
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@numofdays", NumOfDays);
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@id", ID);
				Database.MySQLClass.cmd1.ExecuteNonQuery();
				
				
				return true;
			}
			catch (MySqlException sqlex)
			{
			}
			return false;
		}
		/// <summary>
		/// Unlike the static delete methods of the other tables here, this one deletes by the
		/// object's own ID.
		/// </summary>
		public bool delete()
		{
			try
			{
				Database.MySQLClass.cmd1.Parameters.Clear();
                Database.MySQLClass.cmd1.CommandText = "DELETE FROM orderoutdate WHERE ID = @id;";
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@id", ID);
				Database.MySQLClass.cmd1.ExecuteNonQuery();
                return true;
			}
			catch (MySqlException sqlex)
			{
			}
			return false;
		}

		/// <summary>
		/// Returns null when no row matches; column 2 is read with GetInt32 to match the INT
		/// column.
		/// </summary>
		public static OrderOutDate RetrieveOrderOutDate(string IDString)
		{
            //retreive database by ID
            OrderOutDate theOrderOutDate = null;
            Database.MySQLClass.cmd1.Parameters.Clear();
            Database.MySQLClass.cmd1.CommandText = "SELECT * FROM orderoutdate WHERE id = @id;";
            Database.MySQLClass.cmd1.Parameters.AddWithValue("@id", IDString);
			MySqlDataReader dr = Database.MySQLClass.cmd1.ExecuteReader();
			try
			{
				if (dr.Read())
				{
					theOrderOutDate = new OrderOutDate();                  
					theOrderOutDate.ID = dr.GetInt64(0);
                    theOrderOutDate.DateStr = dr.GetValue<string>(1);
                    theOrderOutDate.NumOfDays = dr.GetInt32(2);
				}
			}
			catch (Exception ex)
			{
			}
			dr.Close();

            return theOrderOutDate;
		}

        /// <summary>
        /// With all set and at least one row present, a placeholder comes first: ID 0, DateStr from
        /// getLangStr("ShowAll", ""), NumOfDays 0. HasRows is tested before any Read, so an empty
        /// table gives an empty list with no placeholder. Example: rows (1, X, 3) and (2, Y, 7)
        /// with all true give three entries, the placeholder then ids 1 and 2.
        /// </summary>
        public static List<OrderOutDate> AllOrderOutDate(bool all = false)
		{
            //all Objects in database
            List<OrderOutDate> rt = new List<OrderOutDate>();

            Database.MySQLClass.cmd1.CommandText = "SELECT cd.*  FROM orderoutdate AS cd  " +
                                                 " ORDER BY id; ";
			MySqlDataReader dr = Database.MySQLClass.cmd1.ExecuteReader();
			if (all && dr.HasRows)
			{
				OrderOutDate ni = new OrderOutDate();
				ni.ID = 0;
				ni.DateStr = Global.Functions.getLangStr("ShowAll","");
                ni.NumOfDays = 0;

				rt.Add(ni);
            }
			while (dr.Read())
			{
                OrderOutDate ni = new OrderOutDate();
                ni.ID = dr.GetInt64(0);
                ni.DateStr = dr.GetValue<string>(1);
                ni.NumOfDays = dr.GetInt32(2);

                rt.Add(ni);
			}
			dr.Close();
			return rt;
        }

        /// <summary>
        /// Returns a two-element array: index 0 holds the DateStr values and index 1 the matching
        /// ids as strings, both in id order, so position i in one list pairs with position i in the
        /// other.
        /// </summary>
        public static List<string>[] AllOrderStringIds()
        {
            //all Objects in database
            List<string> rt = new List<string>();
            List<string> rtId = new List<string>();
            Database.MySQLClass.cmd1.CommandText = "SELECT cd.*  FROM orderoutdate AS cd  " +
                                                 " ORDER BY id; ";
            MySqlDataReader dr = Database.MySQLClass.cmd1.ExecuteReader();
           
            while (dr.Read())
            {
                rtId.Add(dr.GetInt64(0).ToString());
                rt.Add(dr.GetValue<string>(1));
            }
            dr.Close();
            return new List<string>[] { rt, rtId };
        }
    }
}
