/*
 * Stores and loads dated notes tied to an item of an order in a MySQL table, one row per note,
 * keyed by an auto-increment Id. Each object mirrors one row: insert fills ID from the database,
 * and update and delete address a row by that id. All methods share the static
 * Database.MySQLClass.cmd1 command, clearing its parameters before binding new ones. Readers map
 * columns by position in the CREATE TABLE order Id, OrderId, ItemId, IDate, INote.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    public class OrderDateConfirm
    {
        public static string StrQuery = @"CREATE TABLE IF NOT EXISTS OrderDateConfirm (Id BIGINT AUTO_INCREMENT,OrderId BIGINT,ItemId VARCHAR(30),IDate DATE,INote VARCHAR(400),PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";

        public long ID { get; set; }
        public long OrderId { get; set; }
        public string ItemId { get; set; }
        public DateTime IDate { get; set; }
        public string INote { get; set; }
        public string[] ItemData { get; set; }

        /// <summary>
        /// Defaults give a freshly built object the current date and empty strings, so it binds
        /// empty text rather than null.
        /// </summary>
        public OrderDateConfirm()
        {
            IDate = DateTime.Now;
            ItemData = new string[] { };
            ItemId = "";
            this.INote = "";
        }

        public bool insert()
        {
			try
			{
				Database.MySQLClass.cmd1.Parameters.Clear();

                Database.MySQLClass.cmd1.CommandText = " INSERT INTO orderdateconfirm (OrderId,ItemId,IDate,INote) VALUES " +
                    @"(@orderid,@itemid,@idate,@inote);";
				// Appending SELECT LAST_INSERT_ID() makes the same command return the new
				// auto-increment id; the INSERT produces no result set, so ExecuteScalar reads
				// that id and it is stored in ID.
				Database.MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@orderid", OrderId);
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@itemid", ItemId);
                // The date is sent as text formatted with
                // Welcome.Globals.GlobalVars.DateOnlyFormat, leaving MySQL to parse it into the
                // DATE column.
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@idate", IDate.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat));
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@inote", INote);
				this.ID = Convert.ToInt64(Database.MySQLClass.cmd1.ExecuteScalar());
				return true;
			}
			catch (MySqlException sqlex)
			{
			}
			return false;
		}

        /// <summary>
        /// Overwrites all four data columns of the row whose Id equals ID; returns true even when
        /// no row matched, false only on MySqlException.
        /// </summary>
        public bool update()
		{
			try
			{
				Database.MySQLClass.cmd1.Parameters.Clear();

                Database.MySQLClass.cmd1.CommandText = " UPDATE orderdateconfirm SET " +
                                                      " OrderId = @orderid, " +
                                                      " ItemId = @itemid, " +
                                                      " IDate = @idate, " +
                                                      " INote = @inote " +
								                      " WHERE ID = @id;";
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@orderid", OrderId);
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@itemid", ItemId);
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@idate", IDate.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat));
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@inote", INote);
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
		/// Static, so it deletes by the given id string without needing a loaded object.
		/// </summary>
		public static bool delete(string id)
		{
			try
			{
				Database.MySQLClass.cmd1.Parameters.Clear();
                Database.MySQLClass.cmd1.CommandText = "DELETE FROM orderdateconfirm WHERE ID = @id;";
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@id", id);
				Database.MySQLClass.cmd1.ExecuteNonQuery();
                return true;
			}
			catch (MySqlException sqlex)
			{
			}
			return false;
		}

        /// <summary>
        /// Returns null when no row has the id; the reader is opened before the try, so the catch
        /// covers only reading the row.
        /// </summary>
        public static OrderDateConfirm Retrieveorderstatus(string IDString)
		{
            //retreive database by ID
            OrderDateConfirm theorderstatus = null;
            Database.MySQLClass.cmd1.Parameters.Clear();
            Database.MySQLClass.cmd1.CommandText = "SELECT * FROM orderdateconfirm WHERE id = @id;";
            Database.MySQLClass.cmd1.Parameters.AddWithValue("@id", IDString);
			MySqlDataReader dr = Database.MySQLClass.cmd1.ExecuteReader();
			try
			{
				if (dr.Read())
				{
					theorderstatus = new OrderDateConfirm();                  
					theorderstatus.ID = dr.GetInt64(0);
                    theorderstatus.OrderId = dr.GetInt64(1);	
                    theorderstatus.ItemId = dr.GetValue<string>(2);	
                    theorderstatus.IDate = dr.GetDateTime(3);
                    theorderstatus.INote = dr.GetValue<string>(4);
				}
			}
			catch (Exception ex)
			{
			}
			dr.Close();
          
            
            return theorderstatus;
		}
		
		/// <summary>
		/// Returns every note of one order in ascending Id, which follows insertion order, or an
		/// empty list when there are none.
		/// </summary>
		public static List<OrderDateConfirm> AllOrderDateConfirm(string orderid)
		{
            //all Objects in database
            List<OrderDateConfirm> rt = new List<OrderDateConfirm>();

            Database.MySQLClass.cmd1.Parameters.Clear();
            Database.MySQLClass.cmd1.CommandText = "SELECT cd.*  FROM orderdateconfirm AS cd "+
                                                 " WHERE cd.orderid = @orderid " +
                                                 " ORDER BY id; ";
            Database.MySQLClass.cmd1.Parameters.AddWithValue("@orderid", orderid);
			MySqlDataReader dr = Database.MySQLClass.cmd1.ExecuteReader();
			try
			{
			while (dr.Read())
			{
                OrderDateConfirm ni = new OrderDateConfirm();
                ni.ID = dr.GetInt64(0);
                ni.OrderId = dr.GetInt64(1);
                ni.ItemId = dr.GetValue<string>(2);
                ni.IDate = dr.GetDateTime(3);
                ni.INote = dr.GetValue<string>(4);

                rt.Add(ni);
			}
			}
			finally
			{
			// Closing in finally frees the shared command for the next call even if a column read
			// throws.
			dr.Close();
			}
			return rt;
		}	
    }
}
