/*
 * Stores links between an order and a shipment, with the number of items the order takes from that
 * shipment, in the ordershipment table. CRUD methods and readers share MySQLClass.cmd1; the
 * readers can run on another command if one is passed. SumOrderItems adds up items that earlier
 * orders took from a shipment. AllOrderShipment can narrow the list to a comma-separated set of
 * ids through IdListParameters.
 */
using System;
using System.Collections.Generic;
using System.Web;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    public class OrderShipment
    {
        public static string StrQuery = "CREATE TABLE IF NOT EXISTS ordershipment (Id BIGINT AUTO_INCREMENT,OrderId BIGINT,ShId BIGINT,NumItem INT,PRIMARY KEY(Id)) ENGINE = MyISAM DEFAULT CHARSET=utf8;";
        
        public long ID { get; set; }

        public long OrderId { get; set; }

        public long ShId { get; set; }

        public int NumItem { get; set; }
        
        
        
        public bool Insert()
        {
            try
            {
                // All three values are numbers formatted straight into the SQL. The appended
                // SELECT returns the new auto-increment ID; any exception gives false.
                MySQLClass.cmd1.CommandText =
                    " INSERT INTO OrderShipment (OrderId,ShId,NumItem) VALUES " +
                    String.Format("('{0}','{1}','{2}');",OrderId,ShId,NumItem);
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                ID = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool Update()
        {
            try
            {
                MySQLClass.cmd1.CommandText =
                    " UPDATE OrderShipment SET " +
                    " OrderId = '" + OrderId + "', " +
                    " ShId = '" + ShId + "', " +
                    " NumItem = '" + NumItem + "' " +
                    " WHERE ID = '" + ID + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes by the id string passed in; this does not read the object's ID property.
        /// </summary>
        public static bool Delete(string id)
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@id", id);
                MySQLClass.cmd1.CommandText =
                    "DELETE FROM OrderShipment WHERE ID = @id;";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the first link for the order, or null when none exists or the query fails. When
        /// cmd1 is null the shared command is used.
        /// </summary>
        public static OrderShipment RetrieveOrderShipment(string OrderId, MySqlCommand cmd1 = null)
        {
            if(cmd1 == null) cmd1 = MySQLClass.cmd1;
            OrderShipment returnValue = null;
            MySqlDataReader dataReader = null;

            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@OrderId", OrderId);
            cmd1.CommandText = "SELECT * FROM OrderShipment WHERE OrderId = @OrderId;";
            try
            {
                dataReader = cmd1.ExecuteReader();
                if (dataReader.Read())
                {
                    returnValue = new OrderShipment();
                    returnValue.ID = dataReader.GetInt64(0);
                    returnValue.OrderId = dataReader.GetInt64(1);
                    returnValue.ShId = dataReader.GetInt64(2);
                    returnValue.NumItem = dataReader.GetInt32(3);
                }
            }
            catch (Exception ex) { }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
            }
            return returnValue;
        }



        /// <summary>
        /// Sums NumItem over links for this shipment whose OrderId is lower than the given one.
        /// With links for shipment 5 from order 3 (2 items), order 7 (4 items) and order 9 (1
        /// item), OrderId 9 gives 6.
        /// </summary>
        public static double SumOrderItems(string OrderId, string ShipId, MySqlCommand cmd1 = null)
        {
            if(cmd1 == null) cmd1 = MySQLClass.cmd1;
            MySqlDataReader dataReader = null;

            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@OrderId", OrderId);
            cmd1.Parameters.AddWithValue("@ShipId", ShipId);
            cmd1.CommandText = "SELECT SUM(NumItem) FROM OrderShipment WHERE OrderId < @OrderId AND ShId = @ShipId;";
            try
            {
                dataReader = cmd1.ExecuteReader();
                // When nothing matches, SUM yields NULL. That case and any error end at the final
                // return 0.
                if (dataReader.Read())
                    return dataReader.GetDouble(0);
            }
            catch (Exception ex) { }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
            }
            return 0;
        }

        public static List<OrderShipment> AllOrderShipment(bool all = false, string withid = "")
        {
            List<OrderShipment> Ords = new List<OrderShipment>();
            MySQLClass.cmd1.Parameters.Clear();
            // Parameters.Clear runs before IdListParameters is called here, so the @withid
            // parameters it adds are still there when the reader executes.
            MySQLClass.cmd1.CommandText = "SELECT cd.*" +
                                          " FROM OrderShipment AS cd "+
                                          (withid != "" ? " WHERE cd.id in (" + IdListParameters(MySQLClass.cmd1, withid) + ") " : "")+
                                          " ORDER BY id; ";
            using (MySqlDataReader dataReader = MySQLClass.cmd1.ExecuteReader())
            {
            // With all set, a row of zeros is put first, but only when the query returned rows, so
            // an empty result stays empty.
            if (all)
                if (dataReader.HasRows)
                {
                    OrderShipment mainCat = new OrderShipment();
                    mainCat.ID = 0;
                    mainCat.OrderId = 0;
                    mainCat.ShId = 0;
                    mainCat.NumItem = 0;
                    Ords.Add(mainCat);
                }

            while (dataReader.Read())
            {
                OrderShipment ord = new OrderShipment();
                    ord.ID = dataReader.GetInt64(0);
                    ord.OrderId = dataReader.GetInt64(1);
                    ord.ShId = dataReader.GetInt64(2);
                    ord.NumItem = dataReader.GetInt32(3);
                

                Ords.Add(ord);
            }
            dataReader.Close();
            }
            return Ords;
        }

        private static string IdListParameters(MySqlCommand cmd, string ids)
        {
            string[] parts = ids.Split(',');
            string[] names = new string[parts.Length];
            for (int n = 0; n < parts.Length; n++)
            {
                names[n] = "@withid" + n;
                cmd.Parameters.AddWithValue(names[n], parts[n].Trim());
            }
            return string.Join(",", names);
        }
    }
}
