/*
 * Records links between pairs of orders in a MySQL table and shows, for one order, the orders
 * linked to it. A link is read both ways: AllOrderStatusConnect matches the given id against
 * either FOrderId or SOrderId and reports the other side, joined with its order, account and
 * status. The id columns are text in the schema, so insert and update bind the long properties as
 * strings. All methods share the static Database.MySQLClass.cmd1 command and clear its parameters
 * before binding new ones.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    [Serializable]
    public class OrderStatusConnect
    {
        public static string StrQuery = @"CREATE TABLE IF NOT EXISTS OrderStatusConnect (Id BIGINT AUTO_INCREMENT,FOrderId VARCHAR(100),SOrderId TEXT,PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";

        public long ID { get; set; }
        public long FOrderId { get; set; }
        public long SOrderId { get; set; }

        public OrderStatusConnect()
        {
           
        }

        public bool insert()
        {
			try
			{
				Database.MySQLClass.cmd1.Parameters.Clear();

                Database.MySQLClass.cmd1.CommandText = " INSERT INTO OrderStatusConnect (FOrderId,SOrderId) VALUES " +
                    @"(@forderid,@sorderid);";
                // LAST_INSERT_ID() in the same command lets ExecuteScalar return the new
                // auto-increment id, which is stored in ID.
                Database.MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@forderid", FOrderId.ToString());
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@sorderid", SOrderId.ToString());
				this.ID = Convert.ToInt64(Database.MySQLClass.cmd1.ExecuteScalar());
				return true;
			}
			catch (MySqlException sqlex)
			{
			}
			return false;
		}

        /// <summary>
        /// Rewrites both ends of the link with this ID; returns true even if no row matched.
        /// </summary>
        public bool update()
		{
			try
			{
				Database.MySQLClass.cmd1.Parameters.Clear();

                Database.MySQLClass.cmd1.CommandText = " UPDATE OrderStatusConnect SET " +
                                                      " FOrderId = @forderid, " +
                                                      " SOrderId = @sorderid "+
								                      " WHERE ID = @id;";
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@forderid", FOrderId.ToString());
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@sorderid", SOrderId.ToString());
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@id", ID);
				Database.MySQLClass.cmd1.ExecuteNonQuery();
				
				
				return true;
			}
			catch (MySqlException sqlex)
			{
			}
			return false;
		}
		public static bool delete(string id)
		{
			try
			{
				Database.MySQLClass.cmd1.Parameters.Clear();
                Database.MySQLClass.cmd1.CommandText = "DELETE FROM OrderStatusConnect WHERE ID = @id;";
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
        /// Returns null when no row matches; both link columns are read back with GetInt64.
        /// </summary>
        public static OrderStatusConnect Retrieveorderstatus(string IDString)
		{
            //retreive database by ID
            OrderStatusConnect theorderstatus = null;
            Database.MySQLClass.cmd1.Parameters.Clear();
            Database.MySQLClass.cmd1.CommandText = "SELECT * FROM OrderStatusConnect WHERE id = @id;";
            Database.MySQLClass.cmd1.Parameters.AddWithValue("@id", IDString);
			MySqlDataReader dr = Database.MySQLClass.cmd1.ExecuteReader();
			try
			{
				if (dr.Read())
				{
					theorderstatus = new OrderStatusConnect();                  
					theorderstatus.ID = dr.GetInt64(0);
                    theorderstatus.FOrderId = dr.GetInt64(1);
                    theorderstatus.SOrderId = dr.GetInt64(2);
				}
			}
			catch (Exception ex)
			{
			}
			dr.Close();
          
            
            return theorderstatus;
		}

        /// <summary>
        /// Adds one grid row per order linked to Id, looked up in archivedorders instead of Orders
        /// when Archive is set; tblName only ever takes those two literal values. Column aliases
        /// are built from getLangStr texts, so the headers follow the current language.
        /// </summary>
        public static void AllOrderStatusConnect(DataGridView dgv, string Id, bool Archive = false)
        {
            var tblName = "Orders";
            if (Archive)
                tblName = "archivedorders";

            Database.MySQLClass.cmd1.Parameters.Clear();
            // IF(cd.forderid = @id, cd.sorderid, cd.forderid) picks the other end of each link.
            // Example: for the link (5, 10, 20), Id 10 yields order 20 and Id 20 yields order 10.
            // The LEFT JOIN keeps orders with no status, shown as an empty string, while the inner
            // joins drop links whose order or account row is missing.
            Database.MySQLClass.cmd1.CommandText = "SELECT IF(cd.forderid = @id,cd.sorderid, cd.forderid) as '" + Global.Functions.getLangStr("Order", "") + " " + Global.Functions.getLangStr("Number", "") + "', " +
                                                 " CONCAT('" + Global.Functions.getLangStr("Order", "") + " ',IF(o.OrderType = 'Sell','" + Global.Functions.getLangStr("Sell","") + "','" + Global.Functions.getLangStr("Buy","") + "'), " +
                                                 @" ' " + Global.Functions.getLangStr("Number", "") + " ',IF(cd.forderid = @id,cd.sorderid, cd.forderid))  " +
                                                 @" AS '" + Global.Functions.getLangStr("OrderName", "") + "',  " +
                                                 " acc.accountstring as '" + Global.Functions.getLangStr("AccountName", "") + "'," +
                                                 " DATE_FORMAT(o.orderdate,'%Y-%m-%d') AS '" + Global.Functions.getLangStr("OrderDate", "") + "'," +
                                                 " IFNULL(os.StatusStr,'') AS '" + Global.Functions.getLangStr("Status", "") + "', " +
                                                 " cd.id as '" + "الرقم" + "' " +
                                                 " FROM OrderStatusConnect AS cd JOIN " + tblName + " as o  ON o.orderid = IF(cd.forderid = @id,cd.sorderid, cd.forderid) " +
                                                 " join accounts as acc  ON acc.accountid = o.theaccountid " +
                                                 " LEFT JOIN orderstatus AS os ON os.Id = o.orderstatus  " +
                                                 " WHERE FOrderId = @id OR SOrderId = @id  ORDER BY cd.id; ";
            Database.MySQLClass.cmd1.Parameters.AddWithValue("@id", Id);
            MySqlDataReader dr = null;
            dr = Database.MySQLClass.cmd1.ExecuteReader();
            try
            {
                while (dr.Read())
                {
                    // The grid needs columns ready for these six values in this order: order
                    // number, order name, account, date, status, link id. A read error ends the
                    // loop, keeping the rows added so far.
                    dgv.Rows.Add(dr.GetValue<string>(0), dr.GetValue<string>(1), dr.GetValue<string>(2), dr.GetValue<string>(3), dr.GetValue<string>(4), dr.GetValue<string>(5));
                  

                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                if (dr != null)
                    dr.Close();
            }
        }
        public static List<OrderStatusConnect> Allorderstatus(bool all = false, string withid = "")
		{
            //all Objects in database
            List<OrderStatusConnect> rt = new List<OrderStatusConnect>();
            // Cleared before the loop so parameters left by an earlier call do not mix with the
            // new @withid names.
            Database.MySQLClass.cmd1.Parameters.Clear();
            var inClause = "";
            if (withid != "")
            {
                var ids = withid.Split(',');
                var names = new List<string>();
                for (int i = 0; i < ids.Length; i++)
                {
                    var name = "@withid" + i;
                    names.Add(name);
                    Database.MySQLClass.cmd1.Parameters.AddWithValue(name, ids[i].Trim());
                }
                inClause = " WHERE cd.id in (" + string.Join(",", names) + ") ";
            }
            Database.MySQLClass.cmd1.CommandText = "SELECT cd.*  FROM OrderStatusConnect AS cd " + inClause + " ORDER BY id; ";
			MySqlDataReader dr = Database.MySQLClass.cmd1.ExecuteReader();
			// With all set and rows present, a first entry with every field 0 is added; an empty
			// result gives no such entry.
			if (all && dr.HasRows)
			{
                OrderStatusConnect ni = new OrderStatusConnect();
				ni.ID = 0;
                ni.FOrderId = 0;
                ni.SOrderId = 0;
  
				rt.Add(ni);
            }
			while (dr.Read())
			{
                OrderStatusConnect ni = new OrderStatusConnect();
                ni.ID = dr.GetInt64(0);
                ni.FOrderId = dr.GetInt64(1);
                ni.SOrderId = dr.GetInt64(2);

                rt.Add(ni);
			}
			dr.Close();
			return rt;
		}
	}
}
