/*
 * Maps instalment rows of the billsdet table, each tied to a parent bill by theId and numbered by
 * DetId, and reads and writes them through the shared command MySQLClass.cmd1. insert fills DetId
 * from the generated key. update and delete match on the pair theId and DetId, so both must be set
 * first. Deleting only sets the status to "N", and staticRetreiveBill returns every instalment of
 * one bill.
 */
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    public class BillsDet
    {
        /// <summary>
        /// Id of the parent bill. DTAllBills joins on it, and every statement here filters by it.
        /// </summary>
        public long theId { get; set; }
        /// <summary>
        /// Key generated on insert. update and delete use it together with theId.
        /// </summary>
        public int DetId { get; set; }
        public double COST { get; set; }
        public DateTime PDate { get; set; }
        public string PStatus { get; set; }

        public BillsDet()
        {
            PDate = DateTime.Now;
            // New instalments start as "Y", as new bills do; delete sets "N".
            PStatus = "Y";
            COST = 0;
        }

        public bool insert()
        {
            try
            {
                // COST uses the invariant culture, so 1250.5 is written as "1250.5" whatever the
                // machine's decimal separator. Only PStatus goes through a parameter.
                MySQLClass.cmd1.CommandText = " INSERT INTO billsdet " +
                " (theId," +
                "COST," +
                "PDate," +
                "PStatus) VALUES " +
                " ('" + theId.ToString() + "', " +
                    " '" + COST.ToString(System.Globalization.CultureInfo.InvariantCulture) + "', " +
                " '" + PDate.ToString(GlobalVars.DateOnlyFormat) + "', " +
                " ?PStatus);";
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?PStatus", PStatus ?? ""));
                // The INSERT returns no result set, so ExecuteScalar returns the LAST_INSERT_ID
                // value. Convert.ToInt32 throws if that key is larger than an int, and that
                // exception is not caught here.
                DetId = Convert.ToInt32(MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (MySql.Data.MySqlClient.MySqlException)
            {
                return false;
            }
        }
        public bool update()
        {
            try
            {
                // Rewrites the cost, due date and status of the one instalment matched by theId
                // and DetId. A true result does not mean a row matched.
                MySQLClass.cmd1.CommandText = " UPDATE billsdet SET " +
                "  COST = '" + COST.ToString(System.Globalization.CultureInfo.InvariantCulture) + "', " +
                "  PDate = '" + PDate.ToString(GlobalVars.DateOnlyFormat) + "', " +
                "  PStatus = ?PStatus" +
                "  WHERE theId = '" + theId.ToString() + "' AND detid = '" + DetId.ToString() + "';";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?PStatus", PStatus ?? ""));
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySql.Data.MySqlClient.MySqlException)
            {
                return false;
            }
        }
        public bool delete()
        {
            try
            {
                // Soft delete of a single instalment. The parent bill's BStatus is not touched.
                MySQLClass.cmd1.CommandText = " UPDATE billsdet SET " +
                "  PStatus = 'N'" +
                "  WHERE theId = '" + theId.ToString() + "' AND detid = '" + DetId.ToString() + "';";

                MySQLClass.cmd1.ExecuteNonQuery();
                PStatus = "N";
                return true;
            }
            catch (MySql.Data.MySqlClient.MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Despite its name, returns every instalment whose theId equals ID, in the order the
        /// server returns them, or an empty list when there are none.
        /// </summary>
        public static List<BillsDet> staticRetreiveBill(string ID)
        {
            List<BillsDet> list = new List<BillsDet>();
            MySQLClass.cmd1.CommandText = "SELECT * FROM billsdet WHERE theId = ?ID;"; MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?ID", ID));
            MySql.Data.MySqlClient.MySqlDataReader dataReader = MySQLClass.cmd1.ExecuteReader();
            BillsDet obj = null;
            try
            {

            // The ordinals assume the column order theId, DetId, COST, PDate, PStatus. Each row
            // gets a new object, so the list entries are separate instances.
            while (dataReader.Read())
            {
                obj = new BillsDet();
                obj.theId = dataReader.GetInt64(0);
                obj.DetId = dataReader.GetInt32(1);
                obj.COST = dataReader.GetDouble(2);
                obj.PDate = dataReader.GetDateTime(3);
                obj.PStatus = dataReader.GetValue<string>(4);
                list.Add(obj);
            }
            }
            finally
            {
                dataReader.Close();
            }
            return list;
        }
    }
}
