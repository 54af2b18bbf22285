/*
 * Records status entries for items in maintenancelog, each tied to an account and a maintenance id
 * (MaintId). It reads them back singly, as the latest status for one item, or as a table for
 * display. The instance methods save or fill the object's own properties through the shared
 * MySQLClass.cmd1 command, and dates are written with Welcome.Globals.GlobalVars.DateTimeFormat.
 * insert and update return false on MySqlException, while the read methods let errors propagate.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    public class MaintenanceLog
    {
        public long Id { get; set; }
        public string ItemId { get; set; }
        public string ItemString { get; set; }
        public string ItemSerial { get; set; }
        public string AccId { get; set; }
        public string Status { get; set; }
        public string Company { get; set; }
        public DateTime LogDate { get; set; }
        public long MaintId { get; set; }
        /// <summary>
        /// LogDate defaults to the local time at creation, so a log that never sets it is stamped
        /// when the object is made, not when insert runs.
        /// </summary>
        public MaintenanceLog()
        {
            ItemId = "";
            ItemSerial = "";
            AccId = "";
            Status = "";
            Company = "";
            ItemString = "";
            LogDate = DateTime.Now;
        }
        public bool insert()
        {
            try
            {
                MySQLClass.cmd1.CommandText = " INSERT INTO maintenancelog (ItemId,ItemString,ItemSerial,AccId,Status,Company,LogDate,MaintId) VALUES ('" + MySqlHelper.EscapeString(ItemId ?? "") + "', '" + MySqlHelper.EscapeString(ItemString ?? "") + "', '" + MySqlHelper.EscapeString(ItemSerial ?? "") + "', '" + MySqlHelper.EscapeString(AccId ?? "") + "', '" + MySqlHelper.EscapeString(Status ?? "") + "', '" + MySqlHelper.EscapeString(Company ?? "") + "', '" + LogDate.ToString(Welcome.Globals.GlobalVars.DateTimeFormat) + "', '" + MaintId.ToString() + "');";
                // The INSERT and the SELECT run as one batch through ExecuteScalar, which returns
                // the SELECT's value. Id is not in the column list, so the server supplies it. The
                // value LAST_INSERT_ID() returns is stored into MaintId, replacing the value just
                // written, and Id is left as it was.
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                MaintId = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (MySqlException)
            {

                return false;
            }

        }
        public bool update()
        {
            try
            {
                // Matches by Id and overwrites every other column, including MaintId and LogDate,
                // with the object's current values.
                MySQLClass.cmd1.CommandText = " UPDATE maintenancelog SET  ItemId = '" + MySqlHelper.EscapeString(ItemId ?? "") + "',  ItemString = '" + MySqlHelper.EscapeString(ItemString ?? "") + "',  ItemSerial = '" + MySqlHelper.EscapeString(ItemSerial ?? "") + "', AccId = '" + MySqlHelper.EscapeString(AccId ?? "") + "', Status = '" + MySqlHelper.EscapeString(Status ?? "") + "', Company = '" + MySqlHelper.EscapeString(Company ?? "") + "', LogDate = '" + LogDate.ToString(Welcome.Globals.GlobalVars.DateTimeFormat) + "', MaintId = '" + MaintId.ToString() + "' WHERE Id = '" + Id.ToString() + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {

                return false;
            }

        }
        /// <summary>
        /// Loads the row with the given Id into this object, reading columns by position. If no row
        /// matches, every property keeps its previous value.
        /// </summary>
        public void retreiveMaintenanceLog(string ID)
        {
            MySQLClass.cmd1.CommandText = "SELECT * FROM maintenancelog WHERE Id = '" + MySqlHelper.EscapeString(ID ?? "") + "' LIMIT 1;";
            var reader = MySQLClass.cmd1.ExecuteReader();
            if (reader.Read())
            {
                Id = reader.GetInt64(0);
                ItemId = reader.GetValue<string>(1);
                ItemString = reader.GetValue<string>(2);
                ItemSerial = reader.GetValue<string>(3);
                AccId = reader.GetValue<string>(4);
                Status = reader.GetValue<string>(5);
                Company = reader.GetValue<string>(6);
                LogDate = reader.GetDateTime(7);
                MaintId = reader.GetInt64(8);
            }
            reader.Close();
        }
        public void retreiveLastMaintenanceLog(string MaintID,string itemid,string itemserial)
        {
            // The subquery takes the newest logdate across the whole maintenance id, not just this
            // item. Status is therefore set only when this item and serial have a row at that
            // exact time. Example: maintenance 7 logged item A at 10:00 and item B at 11:00;
            // asking for A finds no row, and Status keeps its old value.
            MySQLClass.cmd1.CommandText = "SELECT status FROM maintenancelog WHERE MaintId = '" + MySqlHelper.EscapeString(MaintID ?? "") + "' AND itemid = '" + MySqlHelper.EscapeString(itemid ?? "") + "' AND itemserial = '" + MySqlHelper.EscapeString(itemserial ?? "") + "' AND logdate = (SELECT MAX(logdate) FROM maintenancelog WHERE maintid = '" + MySqlHelper.EscapeString(MaintID ?? "") + "');";
            var reader = MySQLClass.cmd1.ExecuteReader();
            if (reader.Read())
            {
                Status = reader.GetValue<string>(0);
            }
            reader.Close();
        } 
        /// <summary>
        /// The inner join drops logs whose AccId has no row in accounts. Rows come newest first,
        /// with dates cut to the minute by DATE_FORMAT. AccId and ItemId keep their own names
        /// beside the display-aliased columns.
        /// </summary>
        public static DataTable AllMaintenanceLog(string MaintId)
        {
            MySQLClass.cmd1.CommandText = "SELECT Id AS 'الرقم',ml.ItemString AS 'اسم الصنف',ItemSerial AS 'السيريال',AccountString AS 'اسم الزبون',AccId,ItemId,STATUS AS 'الحالة',Company AS 'الشركة',DATE_FORMAT(LogDate,'%Y-%m-%d %H:%i') AS 'التاريخ'  FROM maintenancelog AS ml  JOIN accounts AS ac ON ac.accountid = ml.AccId WHERE ml.maintid = '" + MySqlHelper.EscapeString(MaintId ?? "") + "' order by logdate desc;";
            DataTable table = new DataTable();
            MySqlDataAdapter da = new MySqlDataAdapter(MySQLClass.cmd1);
            da.Fill(table);
            return table;
        }
    }
}
