using SelveLor.Classes.Database;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelveLor.Classes
{
    /// <summary>
    /// One row of itemshoesstages, keyed by ID and grouped by RefItemId.
    /// </summary>
    public class ItemsShoesStages
    {
        public long ID { get; set; }
        public string StageName { get; set; }
        public double Cost { get; set; }
        public string MyItems { get; set; }
        public string RefItemId { get; set; }

        /// <summary>
        /// StageName is left null and stored as an empty string by insert and update.
        /// </summary>
        public ItemsShoesStages()
        { 
             MyItems = "";
            RefItemId = "";
        
        }

        public bool insert()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                // Cost is passed as a parameter, so the value stored does not depend on the
                // current culture's decimal separator.
                MySQLClass.cmd1.CommandText = "INSERT INTO itemshoesstages(StageName,Cost,MyItems,RefItemId) VALUES (@StageName,@Cost,@MyItems,@RefItemId);";
                // Both statements run in one call, so ExecuteScalar returns the Id MySQL generated
                // for the new row.
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                MySQLClass.cmd1.Parameters.AddWithValue("@StageName", StageName ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@MyItems", MyItems ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@RefItemId", RefItemId ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@Cost", Cost);
                // Storing the new Id here is what lets update and delete on this same object find
                // the row.
                ID = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());

                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }

        public bool update()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                // Matched by ID alone; RefItemId is not changed by an update.
                MySQLClass.cmd1.CommandText = "UPDATE itemshoesstages SET StageName = @StageName, Cost = @Cost, MyItems = @MyItems WHERE Id = '" + ID.ToString() + "' ";
                MySQLClass.cmd1.Parameters.AddWithValue("@StageName", StageName ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@Cost", Cost);
                MySQLClass.cmd1.Parameters.AddWithValue("@MyItems", MyItems ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {

            }
            return false;
        }

        public bool delete()
        {
            try
            {
                // Uses only ID, which must already be set by insert or by
                // retreiveItemsShoesStages; it sets no parameters.
                MySQLClass.cmd1.CommandText = "Delete from itemshoesstages WHERE Id = '" + ID.ToString() + "'; ";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {

            }
            return false;
        }
        /// <summary>
        /// With the default empty RefItemId only stages stored with an empty RefItemId are
        /// returned.
        /// </summary>
        public static List<ItemsShoesStages> retreiveItemsShoesStages(string RefItemId = "")
        {
            List<ItemsShoesStages> list = new List<ItemsShoesStages>();
            MySqlDataReader rd = null;
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = "SELECT * FROM itemshoesstages WHERE RefItemId = @RefItemId ORDER BY id;";
                MySQLClass.cmd1.Parameters.AddWithValue("@RefItemId", RefItemId ?? "");
                rd = MySQLClass.cmd1.ExecuteReader();
                while (rd.Read())
                {

                    ItemsShoesStages itemshoesstages = new ItemsShoesStages();
                    // Columns are read by position, which assumes the table order StageName, Cost,
                    // MyItems, RefItemId, Id.
                    itemshoesstages.StageName = rd.GetValue<string>(0);
                    itemshoesstages.Cost = rd.GetDouble(1);
                    itemshoesstages.MyItems = rd.GetValue<string>(2);
                    itemshoesstages.RefItemId = rd.GetValue<string>(3);
                    itemshoesstages.ID = rd.GetInt64(4);
                    list.Add(itemshoesstages);
                }
            }
            catch (MySqlException)
            {
            }
            finally
            {
                if (rd != null) rd.Close();
            }
            return list;
        }
        /// <summary>
        /// Returns the cost of the first row matching both RefItemId and stage name; 0 when there
        /// is none or the query fails, which callers cannot tell apart from a real zero cost.
        /// </summary>
        public static double retreiveItemsShoesStagesCost(string RefItemId = "", string Stage = "")
        {
            double Cost = 0;
            MySqlDataReader rd = null;
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = "SELECT Cost FROM itemshoesstages WHERE RefItemId = @RefItemId and StageName = @Stage;";
                MySQLClass.cmd1.Parameters.AddWithValue("@RefItemId", RefItemId ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@Stage", Stage ?? "");
                rd = MySQLClass.cmd1.ExecuteReader();
                if (rd.Read())
                {
                    Cost = rd.GetDouble(0);
                }
            }
            catch (MySqlException)
            {
            }
            finally
            {
                if (rd != null) rd.Close();
            }
            return Cost;
        }
    }
}
