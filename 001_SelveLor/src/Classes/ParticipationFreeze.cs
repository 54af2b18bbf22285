/*
 * Keeps freeze periods for an Id in the participationfreeze table: it adds, changes and removes
 * them, checks whether a given day falls inside one, and loads them into a DataTable for display.
 * Every method reuses the shared MySQLClass.cmd1 command and resets its CommandText and parameters
 * before each use. insert writes the generated key back into DetId. update then needs both Id and
 * DetId to find the row. Write methods report failure by returning false; IsFreezed returns false
 * and DGVFreeze returns an empty table instead of throwing.
 */
using System;
using SelveLor.Classes.Database;
using MySql.Data.MySqlClient;

namespace SelveLor.Classes
{
    public class ParticipationFreeze
    {
        public long Id { get; set; }
        public int DetId { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string Note { get; set; }

        public ParticipationFreeze()
        {
            DetId = 0;
            // Both dates get the same instant, so a new freeze covers a single day until the
            // caller sets the range.
            StartDate = EndDate = DateTime.Now;
            Note = "";
        }

        public bool insert()
        {
            try
            {
                // DetId is not written here; the database generates the row's key, and the query
                // after it reads that key back.
                MySQLClass.cmd1.CommandText = " INSERT INTO participationfreeze (Id,StartDate,EndDate,Note) " +
                                              "VALUES ('" + Id.ToString() + "', '" + StartDate.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat) + "', '" + EndDate.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat) + "', " +
                                              "?Note);";
                // The command runs two statements. The INSERT yields no result set, so
                // ExecuteScalar returns the key from this SELECT.
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?Note", Note);
                // After a successful insert, DetId holds the new row's key, which update needs in
                // its WHERE clause.
                DetId = Convert.ToInt32(MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (MySqlException ex)
            {
                return false;
            }
        }
        public bool update()
        {
            try
            {
                // Matching on both Id and DetId limits the change to one freeze period of that Id.
                MySQLClass.cmd1.CommandText = " UPDATE participationfreeze " +
                                              " SET " +
                                              " StartDate = '" + StartDate.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat) + "', " +
                                              " EndDate = '" + EndDate.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat) + "', " +
                                              " Note = ?Note " +
                                              " WHERE Id = '" + Id.ToString() + "' AND DetId = '" + DetId.ToString() + "';";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?Note", Note);
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException ex)
            {
                return false;
            }
        }
        public static bool delete(string Id,string DetId = "")
        {
            try
            {
                MySQLClass.cmd1.CommandText = " delete from participationfreeze " +
                                              " WHERE Id = ?Id " + (string.IsNullOrWhiteSpace(DetId)? " " : " AND DetId = ?DetId ") + ";";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?Id", Id);
                MySQLClass.cmd1.Parameters.AddWithValue("?DetId", DetId);
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException ex)
            {
                return false;
            }
        }

        public static bool IsFreezed(string Id,string date)
        {
            MySqlDataReader reader = null;
            try
            {
                MySQLClass.cmd1.CommandText = " select id from participationfreeze " +
                                              " WHERE Id = ?Id AND DATE(?date) BETWEEN DATE(StartDate) AND DATE(EndDate);";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?Id", Id);
                MySQLClass.cmd1.Parameters.AddWithValue("?date", date);
                reader = MySQLClass.cmd1.ExecuteReader();
                // One matching row is enough. No row, or a database error, falls through to the
                // false at the end.
                if (reader.Read())
                    return true;


            }
            catch (MySqlException ex)
            {

            }
            finally
            {
                // The reader is closed on every path, including the early return, so the shared
                // command can be used again.
                if (reader != null)
                    reader.Close();
            }
            return false;
        }

        public static System.Data.DataTable DGVFreeze(string Id)
        {
            // diff counts days inclusively: a start on the 1st and an end on the 10th gives
            // DATEDIFF 9, plus 1, so 10 days. Rows are ordered by Detid, which is creation order
            // when the keys come from the insert path above.
            MySQLClass.cmd1.CommandText = " SELECT Id,Detid,DATE_FORMAT(StartDate, '%Y-%m-%d') AS 'من تاريخ',DATE_FORMAT(EndDate, '%Y-%m-%d') as 'إلى تاريخ',Note as 'ملاحظة',DATEDIFF(EndDate,StartDate) + 1 AS diff " + System.Environment.NewLine +
                                          " FROM participationfreeze " + System.Environment.NewLine +
                                          " WHERE Id = ?Id ORDER BY Detid; ";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?Id", Id);
            System.Data.DataTable dt = new System.Data.DataTable();
            // Only Fill is guarded. On any exception the caller gets the empty table created above
            // rather than an error.
            try
            {
                MySqlDataAdapter adapter = new MySqlDataAdapter(MySQLClass.cmd1);
                adapter.Fill(dt);
            }
            catch (Exception)
            {
                
            }
            return dt;
        }
    }
}
